/*
 * Defines the built-in "oneshot" function block as constant metadata served through
 * FunctionBaseClass overrides: the "oneshot()" template, exactly one parameter because MinFpNb and
 * MaxFpNb are both 1, a TempNb of 1 and its function code. It has no ParameterSuggestion override,
 * so parameter checks are those of the base class.
 */
using System.Text;

namespace BralaNex.DDC
{
   public class Func_oneshot : FunctionBaseClass
   {
       private  const string name = "oneshot";
       private  const string title = "oneshot";
       private  const string show = "oneshot()";
       private  const int    maxFpNb = 1;
       private  const int    minFpNb = 1;
       private  const int    tempNb  = 1;

       /// <summary>
       /// Fetched from the language resources when the instance is built, so it reflects the
       /// language current at that moment.
       /// </summary>
       private string description = Language.LangTools.GetString("Func_oneshot");

       private byte functionCode = 32;

       public override object Clone()
       {
           // Cloning builds a new instance, which matches the original because no field here
           // changes after construction.
           return new Func_oneshot();
       }

       public Func_oneshot() : base()
       {
           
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
