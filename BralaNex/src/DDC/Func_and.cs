/*
 * Describes the "and" function block to the shared FunctionBaseClass code. It supplies a fixed
 * name and symbol, a localized description, 2 to 10 inputs, no temporary variables and byte code
 * 1. Its only behaviour of its own is the suggested parameter text.
 */
using System;

namespace BralaNex.DDC
{
	/// <summary>
	/// 建立and方塊
	/// </summary>
	public class Func_and : FunctionBaseClass
	{
        #region string的常數定義
		private const string name = "and";
        private const string title = "&";
        private const string show = "&";
		/// <summary>
		/// Looked up through LangTools each time an instance is built, so a clone reads the text
		/// again instead of copying it from this object.
		/// </summary>
		private string description = Language.LangTools.GetString("Func_and");
        #endregion

        #region int常數

		private const int maxFpNb = 10;//and的最大輸入數
		private const int minFpNb = 2; //and的最小輸入數
		private const int tempNb = 0;  //and中聲明的變數數量
        #endregion

        #region Byte Code
        private byte functionCode = 1;
        #endregion

        /// <summary>
        /// 複製和方塊
        /// </summary>
        /// <returns></returns>
		public override object Clone()
		{
			// A fresh instance is enough because every field here is a constant or is set by its
			// initializer.
			return new Func_and();
		}

        /// <summary>
        /// And的預設值
        /// </summary>
        /// <returns></returns>
        public override string ParameterSuggestion()
        {
            // Returns sValueZero for the first input, from 0 up to FpNb-1, that isValueZero
            // accepts.
            for (int i = 0; i < FpNb; i++)
            {
                if (isValueZero(i))
                    return sValueZero(i);
            }

            // Reached when FpNb is 0 or no input matched; an empty string means no suggestion.
            return "";
        }

		#region 覆寫抽象類別
		public override string Name 
		{
			get
			{
				return name;
			}
		}

        public override string Title
        {
            get
            {
                return title;
            }
        }

        public override string Show
        {
            get
            {
                return show;
            }
        }

		public override string Description 
		{
			get
			{
				return description;
			}
		}
        public override int MaxFpNb
		{
			get
			{
				return maxFpNb;
			}
		}
        public override int MinFpNb
		{
			get
			{
				return minFpNb;
			}
		}
        public override byte FunctionCode
        {
            get
            {
                return functionCode;
            }
        }
        public override int TempNb
		{
			get
			{
				return tempNb;
			}
		}
		#endregion
	}
}
