/*
 * Starts the application by running the main form on the message loop. Any exception that escapes
 * Run is shown in a message box titled with the product name, and then Main returns.
 */
using System;
using System.Windows.Forms;

namespace ModCopyAndRename
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new ModCopyAndRenameMain());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
