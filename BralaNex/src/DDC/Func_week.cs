/*
 * Defines the built-in "week" function block as constant metadata served through FunctionBaseClass
 * overrides: its name and title, the "week()" insertion template, a MinFpNb to MaxFpNb range of 1
 * to 6, a TempNb of 0 and its function code. It has no ParameterSuggestion override, so parameter
 * checks are those of the base class.
 */
using System.Text;

namespace BralaNex.DDC
{
   public class Func_week : FunctionBaseClass
   {
       private  const string name = "week";
       private  const string title = "week";
       private  const string show = "week()";
       private  const int    maxFpNb = 6;
       private  const int    minFpNb = 1;
       private  const int    tempNb  = 0;

       /// <summary>
       /// Looked up once per instance from the language resources, so the text follows the language
       /// active when the block was created or cloned.
       /// </summary>
       private string description = Language.LangTools.GetString("Func_week");

       private byte functionCode = 55;

       public override object Clone()
       {
           // A fresh instance is a full copy because every other value is a constant or is set the
           // same way at construction.
           return new Func_week();
       }

       public Func_week() : base()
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
