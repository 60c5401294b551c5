using System;
using System.Windows.Forms;
namespace SinhalaNotePad

{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any exception that reaches here ends the application silently, with no message
            // shown.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmNotePad());
            }
            catch
            {
            }
        }
    }
}
