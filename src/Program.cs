using System;
using System.Windows.Forms;

namespace TorteVik
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: the main window shows the login first.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Mono's service calls made from the UI thread stall until their timeout now and then under
            // the WinForms synchronization context; the plain one serves this program as well.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Forms.MDIParentMain());
        }
    }
}
