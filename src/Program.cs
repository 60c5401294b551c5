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
            // Any exception that reaches here ends the application, after its message is shown.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmNotePad());
            }
            catch (Exception ex)
            {
                Messages.clsMessages.ShowErrorMsg(ex.ToString());
            }
        }
    }
}
