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
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Forms.MDIParentMain());
        }
    }
}
