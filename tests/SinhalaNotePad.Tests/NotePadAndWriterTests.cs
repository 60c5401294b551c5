/*
 * These xUnit tests drive the notepad and the Singlish writer through their own controls, on the
 * per-test data copy that TestData sets up. Each UI test starts a fresh notepad with ShowNotePad
 * and opens the writer by clicking its menu item. Typed Singlish text is checked in the writer's
 * display box, and sent text is checked in the editor, in the Skype chat log, or in both. The last
 * two tests call the cipher and the character map lookups directly, without forms.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using SinhalaNotePad.Common;
using SinhalaNotePad.DAL;
using SinhalaNotePad.Messages;
using SinhalaNotepad.Security;
using Xunit;

namespace SinhalaNotePad.Tests
{
    public class NotePadAndWriterTests : TestData
    {
        /// <summary>
        /// Opens the writer by clicking the notepad's menu item, as a user would. Single throws
        /// unless exactly one writer is open, so this relies on TestData.Dispose disposing every
        /// open form between tests.
        /// </summary>
        static frmSinglishWritter OpenWriter(frmNotePad notepad)
        {
            ((ToolStripMenuItem)notepad.MainMenuStrip.Items["mnuSinglishWritter"]).PerformClick();
            return Application.OpenForms.OfType<frmSinglishWritter>().Single();
        }

        [Fact]
        public void StartShowsTheNotepadWithTheFirstMap()
        {
            frmNotePad notepad = ShowNotePad();

            Assert.Equal(clsMessages.strCaption, notepad.Text);
            // The map combo box shows LKLUG, and the editor font carries the same name at size 15.
            Assert.Equal("LKLUG", ((ToolStripComboBox)notepad.MainMenuStrip.Items["cmbCharMaps"]).Text);
            Font font = Find<RichTextBox>(notepad, "rtbNotePad").Font;
            Assert.Equal("LKLUG", font.Name);
            Assert.Equal(15f, font.Size);
        }

        [Fact]
        public void WriterShowsSinhalaAtOnceAndEnterSendsItToTheEditor()
        {
            frmNotePad notepad = ShowNotePad();
            frmSinglishWritter writer = OpenWriter(notepad);
            TextBox txtSinglish = Find<TextBox>(writer, "txtSinglish");

            // A letter with no map entry stays as typed, and the letters after it are converted.
            txtSinglish.Text = "amma,thaaththa";
            Assert.Equal("අම්ම,තාත්ත ", Find<RichTextBox>(writer, "rtbSinChars").Text);

            txtSinglish.Text = "amma kohomadha";
            Assert.Equal("අම්ම කොහොමද ", Find<RichTextBox>(writer, "rtbSinChars").Text);

            // The sending Enter is not typed into the emptied box.
            Assert.True(KeyDown(txtSinglish, Keys.Return).SuppressKeyPress);
            // The editor receives the converted text with its trailing space, and the Singlish box
            // is then cleared.
            Assert.Equal("අම්ම කොහොමද ", Find<RichTextBox>(notepad, "rtbNotePad").Text);
            Assert.Equal("", txtSinglish.Text);

            // Enter on an empty or blank box sends nothing, and is not typed either.
            Assert.True(KeyDown(txtSinglish, Keys.Return).SuppressKeyPress);
            txtSinglish.Text = "  ";
            Assert.True(KeyDown(txtSinglish, Keys.Return).SuppressKeyPress);
            Assert.Equal("අම්ම කොහොමද ", Find<RichTextBox>(notepad, "rtbNotePad").Text);
        }

        [Fact]
        public void WriterDisplaySwitchesKeepTheText()
        {
            frmSinglishWritter writer = OpenWriter(ShowNotePad());
            Find<TextBox>(writer, "txtSinglish").Text = "ratha";

            ComboBox cmbSinFontSize = Find<ComboBox>(writer, "cmbSinFontSize");
            // The size list holds strings, so the selection is the text "24". It resizes both
            // display boxes, whichever of them is currently shown.
            cmbSinFontSize.SelectedItem = "24";
            Assert.Equal(24f, Find<RichTextBox>(writer, "rtbSinChars").Font.Size);
            Assert.Equal(24f, Find<TextBox>(writer, "txtSinChars").Font.Size);

            // The other box takes over the text and the place of the first.
            Find<CheckBox>(writer, "chkTurnOnUnicodeDisplay").Checked = true;
            Assert.Equal("රත ", Find<TextBox>(writer, "txtSinChars").Text);
            Find<TextBox>(writer, "txtSinglish").Text = "raja";
            Assert.Equal("රජ ", Find<TextBox>(writer, "txtSinChars").Text);
            // Unchecking the switch moves the latest text back into the rich text box.
            Find<CheckBox>(writer, "chkTurnOnUnicodeDisplay").Checked = false;
            Assert.Equal("රජ ", Find<RichTextBox>(writer, "rtbSinChars").Text);
        }

        [Fact]
        public void SendToSkypeListsFriendsAndWritesTheChat()
        {
            // The chat log and the friend list sit beside the SKYPE4COMLib assembly, not in the
            // per-test data folder. This test therefore deletes the log before and after, and
            // restores the friend list in finally.
            string strChats = Path.Combine(Path.GetDirectoryName(typeof(SKYPE4COMLib.Skype).Assembly.Location), "SkypeChats.txt");
            File.Delete(strChats);
            frmNotePad notepad = ShowNotePad();
            frmSinglishWritter writer = OpenWriter(notepad);

            Find<CheckBox>(writer, "chkSendToSkype").Checked = true;
            ComboBox cmbSkypeCallerIDs = Find<ComboBox>(writer, "cmbSkypeCallerIDs");
            // Each friend is listed as "name-(handle)", in the order the file gives.
            Assert.Equal(new[] { "Example Friend-(example.friend)", "Other Friend-(other.friend)" }, cmbSkypeCallerIDs.Items.Cast<string>());
            cmbSkypeCallerIDs.SelectedIndex = 1;
            Assert.Equal("Current skype user id: other.friend", Find<Label>(writer, "lblSkypeChatUser").Text);

            Find<TextBox>(writer, "txtSinglish").Text = "amma";
            Find<Button>(writer, "btnSend").PerformClick();
            // Send writes one line, the handle and the converted text joined by a tab, and also
            // appends that text to the editor.
            Assert.Equal(new[] { "other.friend\tඅම්ම " }, File.ReadAllLines(strChats));
            Assert.Equal("අම්ම ", Find<RichTextBox>(notepad, "rtbNotePad").Text);
            File.Delete(strChats);

            // A hyphen in a friend's name does not cut the handle.
            string strFriends = Path.Combine(Path.GetDirectoryName(strChats), "SkypeFriends.txt");
            string strSample = File.ReadAllText(strFriends);
            try
            {
                // The new friend becomes index 2, after the two shipped entries.
                File.AppendAllText(strFriends, "Anne-Marie Perera,anne.perera\n");
                Find<CheckBox>(writer, "chkSendToSkype").Checked = false;
                // Turning the option off and on again reloads the list, so the appended friend
                // appears.
                Find<CheckBox>(writer, "chkSendToSkype").Checked = true;
                cmbSkypeCallerIDs.SelectedIndex = 2;
                Assert.Equal("Current skype user id: anne.perera", Find<Label>(writer, "lblSkypeChatUser").Text);
            }
            finally
            {
                File.WriteAllText(strFriends, strSample);
            }
        }

        [Fact]
        public void CipherRoundTripsAndRefusesAWrongKey()
        {
            clsSecurity objSecurity = new clsSecurity();
            string strFile = Path.Combine(strDataPath, "round.enc");
            MemoryStream ms = new MemoryStream();
            byte[] data = Encoding.UTF8.GetBytes("<DS><T><A>අම්ම</A></T></DS>");
            ms.Write(data, 0, data.Length);

            // The stream is handed over at its end, as the callers do.
            objSecurity.EncryptFile(ms, strFile, clsGlobal.glbKey);
            Assert.Equal("<DS><T><A>අම්ම</A></T></DS>", objSecurity.DecryptFile(strFile, clsGlobal.glbKey).ReadToEnd());
            // The first bytes of the file differ from the plain bytes, so the file does not start
            // with the plain text.
            Assert.NotEqual(data, File.ReadAllBytes(strFile).Take(data.Length).ToArray());
            // A wrong key ends in a CryptographicException rather than returning garbled text.
            Assert.Throws<CryptographicException>(() => objSecurity.DecryptFile(strFile, "wrong key"));
        }

        [Fact]
        public void MapLookupsMatchOnlyTheExactCase()
        {
            clsDataAccess clsDA = new clsDataAccess("LKLUG");

            // Lookups are case-sensitive: "k" and "K" give different letters, and an unmapped "q"
            // gives an empty string.
            Assert.Equal("ක්", clsDA.GetSinhalaCharacter("k"));
            Assert.Equal("ඛ්", clsDA.GetSinhalaCharacter("K"));
            Assert.Equal("", clsDA.GetSinhalaCharacter("q"));
            // Both v and w give ව; the reverse lookup takes the first.
            Assert.Equal("va", clsDA.GetKeyBoardChars("ව"));
            Assert.Equal("Ka", clsDA.GetKeyBoardChars("ඛ"));
            // A sequence with no map entry also gives an empty string.
            Assert.Equal("", clsDA.GetKeyBoardChars("x'"));
        }
    }
}
