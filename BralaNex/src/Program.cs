/*
 * Starts the Windows Forms application and opens the main form, passing a DDC file or project path
 * taken from the first command-line argument.
 */
using System;
using System.Windows.Forms;
using BralaNex.Project;
using BralaNex.DDC;

namespace BralaNex
{
    static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string ddcFile = null, project = null;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Only args[0] is checked. An extension matching neither constant leaves both paths
            // null, and the form opens with no file.
            if (args != null)
            {
                if (args.Length > 0)
                {
                    //Edit specified file
                    if (args[0].EndsWith(UtilityClass.ddcFileExtension))
                        ddcFile = args[0];
                    else if (args[0].EndsWith(UtilityClass.ddcProjectExtension))
                        project = args[0];
                }
            }
            MainForm mainsForm = new MainForm(project, ddcFile);
            Application.Run(mainsForm);
        }

    }
}
