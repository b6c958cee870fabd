/*
 * Holds a ProjectCommand together with a name and a text, all set by the constructor and exposed
 * as public fields.
 */
namespace BralaNex.Project
{
    public class ProjectControlClass
    {
        public ProjectCommand command;
        public string name;
        public string text;

        public ProjectControlClass(ProjectCommand cmd, string nm, string txt)
        {
            this.command = cmd;
            this.name = nm;
            this.text = txt;
        }
    }
}
