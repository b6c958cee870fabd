/*
 * Starts the Windows Forms application with visual styles enabled and runs the fmBancetPioneer
 * form until it closes.
 */
using System;
using System.Windows.Forms;

namespace bacsharp
{
    public class bacsharp
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TalsaVia.RallaTra.fmBancetPioneer());
        }
    }
}
