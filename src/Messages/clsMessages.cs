/*
 * Holds the shared window caption and shows error text in a modal box with an OK button and an
 * error icon.
 */
namespace SinhalaNotePad.Messages
{
    using System.Windows.Forms;

    static public class clsMessages
    {
        static public string strCaption = "Sinhala Notepad V1.0";

        static public void ShowErrorMsg(string strMessage)
        {
            MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
