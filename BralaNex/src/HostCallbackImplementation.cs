/*
 * Wires the SharpDevelop Dom host callbacks to the main form. Project content is taken from the
 * form, and errors, messages and assembly load failures are shown in message boxes.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.SharpDevelop.Dom;

namespace BralaNex
{
    /// <summary>
    /// host call back
    /// </summary>
    static class HostCallbackImplementation
    {
        /// <summary>
        /// register the host call back
        /// </summary>
        /// <param name="mainForm">主程式</param>
        public static void Register(MainForm mainForm)
        {
            // Plain assignment; the lambda reads myProjectContent on every call, so later changes
            // on the form are seen.
            HostCallback.GetCurrentProjectContent = () =>
            {
                return mainForm.myProjectContent;
            };

            // These handlers are added with +=, so each call to Register adds one more message box
            // per event.
            HostCallback.ShowError += ((message, ex) =>
            {
                MessageBox.Show(message + Environment.NewLine + ex.ToString());
            });

            HostCallback.ShowMessage += ((message) =>
            {
                MessageBox.Show(message);
            });
 
            HostCallback.ShowAssemblyLoadError += ((fileName, include, message) =>
            {
                MessageBox.Show("Error loading code-completion information for " +
                                include + " from " + fileName + ":\r\n" + message + "\r\n");
            });
 
        }
    }
}
