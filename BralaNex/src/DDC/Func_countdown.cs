/*
 * Defines the built-in "countdown" function block as constant metadata served through
 * FunctionBaseClass overrides: the "countdown(,)" template, 2 to 3 parameters, a TempNb of 0 and
 * its function code. It also adds a ParameterSuggestion check whose message the editor receives,
 * with an empty string meaning no complaint.
 */
using System.Text;

namespace BralaNex.DDC
{
   public class Func_countdown : FunctionBaseClass
   {
       private  const string name = "countdown";
       private  const string title = "countdown";
       private  const string show = "countdown(,)";
       private  const int    maxFpNb = 3;
       private  const int    minFpNb = 2;
       private  const int    tempNb  = 0;

       private string description = Language.LangTools.GetString("Func_countdown");

       private byte functionCode = 50;

       public override object Clone()
       {
           return new Func_countdown();
       }

       public Func_countdown() : base()
       {
           
       }

       /// <summary>
       /// Returns the first problem found. Parameter 0 being zero is reported before parameter 1
       /// failing the numerical test, so when both are wrong only the zero message appears. A third
       /// parameter, which MaxFpNb allows, is not checked here.
       /// </summary>
       public override string ParameterSuggestion()
       {
           if (isValueZero(0))
           {
               return sValueZero(0);
           }
           // Only parameter 1 is tested, and a failure gives the parameter-specific message rather
           // than the output-wide one that pid uses.
           if (!canOutNumerical(1))
           {
               return sParameterBeNumerical(1);
           }
           return "";
       }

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
   }
}
