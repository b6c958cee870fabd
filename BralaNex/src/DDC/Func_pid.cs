/*
 * Defines the built-in "pid" function block as constant metadata served through FunctionBaseClass
 * overrides: the "pid(,,)" template, 3 to 7 parameters, a TempNb of 8 and its function code. It
 * also adds a ParameterSuggestion check, whose result the editor receives as a message string,
 * with an empty string meaning the call passed.
 */
using System.Text;

namespace BralaNex.DDC
{
   public class Func_pid : FunctionBaseClass
   {
       private  const string name = "pid";
       private  const string title = "pid";
       private  const string show = "pid(,,)";
       private  const int    maxFpNb = 7;
       private  const int    minFpNb = 3;
       private  const int    tempNb  = 8;

       private string description = Language.LangTools.GetString("Func_pid");

       private byte functionCode = 35;


       public override object Clone()
       {
           return new Func_pid();
       }

       public Func_pid()
           : base()
       {
           
       }

       /// <summary>
       /// Checks run in a fixed order and the first failure is returned. The output must be
       /// numerical, then parameters 2, 3, 4 and 6 are tested against their bounds, and parameter 5
       /// is not range-checked here. Example: if parameters 2 and 6 both fail, only the kp message
       /// comes back.
       /// </summary>
       public override string ParameterSuggestion()
       {

           if (!isOutNumerical)
           {
               return sOutBeNumerical;
           }

           // The bounds are passed as maximum then minimum, so kp is tested against 0 to 100000.
           if (isParameterOutOfRange(2, 100000f, 0f, true))
           {
               return sOutOfRange("kp", 100000f , 0f);
           }

           if (isParameterOutOfRange(3, 100000f, 0f, true))
           {
               return sOutOfRange("ki", 100000f , 0f);
           }

           if (isParameterOutOfRange(4, 100f, 0f, true))
           {
               // i_limit and base (parameter 6) share the range 0 to 100.
               return sOutOfRange("i_limit", 100f , 0f);
           }

           if (isParameterOutOfRange(6, 100f, 0f, true))
           {
               return sOutOfRange("base", 100f , 0f);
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
