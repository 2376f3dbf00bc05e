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
            // Under Mono a service call made on a thread that holds WinForms' synchronization
            // context now and then waits on that (blocked) thread and hangs until it times out.
            // Nothing in the program posts to that context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Forms.MDIParentMain());
        }
    }
}
