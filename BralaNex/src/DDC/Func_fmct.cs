/*
 * Supplies the fmct function block's fixed metadata to FunctionBaseClass. That covers name and
 * title "fmct", a display template with four argument slots, a localized description, 4 to 5
 * inputs, 8 temporary variables and byte code 57. Unlike Func_and it does not override
 * ParameterSuggestion, so the base class implementation answers for it. Clone returns a new
 * instance, which carries the same values because all of them come from constants and field
 * initializers.
 */
using System;

namespace BralaNex.DDC
{
    /// <summary>
    /// fmct方塊
    /// </summary>
    public class Func_fmct : FunctionBaseClass
    {
        #region string的常數定義
        private const string name = "fmct"; //fmct在設定中的名稱
        private const string title = "fmct";//fmct在設定中的名稱
        /// <summary>
        /// The template shows three commas, so four slots, which matches minFpNb even though up to
        /// five inputs are accepted.
        /// </summary>
        private const string show = "fmct(,,,)"; //fmct在設定中的名稱
        /// <summary>
        /// Read from LangTools when the instance is created, so each clone fetches it again.
        /// </summary>
        private string description = Language.LangTools.GetString("Func_fmct");
        #endregion

        #region int常數
        private const int maxFpNb = 5;      //fmct的最大輸入數
        private const int minFpNb = 4;      //fmct的最小輸入數
        /// <summary>
        /// Reported through TempNb; the and block reports 0 here.
        /// </summary>
        private const int tempNb = 8;       //fmct中聲明的變數數量
        #endregion

        #region Byte Code
        /// <summary>
        /// Returned unchanged by FunctionCode; nothing in this class assigns it after construction.
        /// </summary>
        private byte functionCode = 57;
        #endregion

        /// <summary>
        /// 複製fmct方塊
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new Func_fmct();
        }

        #region 覆寫抽象類別
        /// <summary>
        /// 方塊名稱
        /// </summary>
        public override string Name
        {
            get { return name; }
        }
        /// <summary>
        /// 方塊名稱
        /// </summary>
        public override string Title
        {
            get { return title; }
        }
        /// <summary>
        /// 顯示在程式裡的模樣
        /// </summary>
        public override string Show
        {
            get { return show; }
        }
        /// <summary>
        /// 方塊的描述
        /// </summary>
        public override string Description
        {
            get { return description; }
        }
        /// <summary>
        /// 最大輸入數
        /// </summary>
        public override int MaxFpNb
        {
            get { return maxFpNb; }
        }
        /// <summary>
        /// 最小輸入數
        /// </summary>
        public override int MinFpNb
        {
            get { return minFpNb; }
        }
        /// <summary>
        /// Byte Code
        /// </summary>
        public override byte FunctionCode
        {
            get { return functionCode; }
        }
        /// <summary>
        /// 中間所要用到的暫存器的數量
        /// </summary>
        public override int TempNb
        {
            get { return tempNb; }
        }
        #endregion
    }
}
