/*
 * Converts romanised Sinhala typed into txtSinglish into Sinhala characters while the user types,
 * and sends the result to the parent editor, a Skype chat, or both. Loading reads an encrypted
 * list of character maps. Picking a map sets the display font, decrypts that map's data and builds
 * the clsDataAccess lookup that ProcessAndGetSinhalaWord queries. Each text change splits the
 * input on spaces, translates every word and writes the result to whichever of two output boxes is
 * visible, and sending reads that same box. Skype chat goes through clsSkype once a user is
 * picked, while a separate Win32 message path keeps its state in HSkype and skypedata.
 */
using SinhalaNotePad.DAL;
using SinhalaNotePad.Common;
using SinhalaNotePad.Messages;
using SinhalaNotepad.Security;
using SKYPE4COMLib;

using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using SinhalaNotePad.SkypeApp;

namespace SinhalaNotePad
{
    public partial class frmSinglishWritter : Form
    {
        /// <summary>
        /// Handle of the Skype window. It stays zero until WndProc receives an attach message with
        /// status Success, and WndProc accepts WM_COPYDATA replies only from this handle.
        /// </summary>
        IntPtr HSkype = IntPtr.Zero;

        /// <summary>
        /// Wrapper behind the visible Skype features: starting Skype, listing users, creating the
        /// chat and sending messages.
        /// </summary>
        public SinhalaNotePad.SkypeApp.clsSkype skypeAxOb = new clsSkype();

        /// <summary>
        /// Replaced by OnCharMapChange with an instance built for the selected map, so every lookup
        /// after a map change uses that map.
        /// </summary>
        clsDataAccess clsDA = new clsDataAccess();

        /// <summary>
        /// Filled by LoadCharacterMaps from the encrypted maps file. Its first table supplies the
        /// map names shown in cmbCharMaps.
        /// </summary>
        DataSet dsCharMaps;
        DataSet dsSelMap;
        /// <summary>
        /// Receives the converted text on send. Only the second constructor sets it.
        /// </summary>
        frmNotePad _parent;

        public frmSinglishWritter()
        {
            InitializeComponent();
        }

        public frmSinglishWritter(frmNotePad form)
        {
            InitializeComponent();
            _parent = form;
        }

        /// <summary>
        /// Order matters: the map list must be loaded before index 0 is selected, and the Sinhala
        /// font size must be set before OnCharMapChange parses it. If the file lists no maps,
        /// setting index 0 throws, and the catch shows the error instead of failing the load.
        /// </summary>
        private void frmSinglishWritter_Load(object sender, EventArgs e)
        {
            try
            {
                LoadCharacterMaps();
                cmbSinFontSize.Text = "15";
                cmbEngFontSize.Text = "8.25";
                // Selecting index 0 raises SelectedIndexChanged, which already runs
                // OnCharMapChange. The next line runs it a second time.
                cmbCharMaps.SelectedIndex = 0;
                OnCharMapChange();
            }
            catch (Exception ex)
            {
                clsMessages.ShowErrorMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the Sinhala text for one space-free word. On any exception it shows the error
        /// and returns "", so the word drops out of the output.
        /// </summary>
        private string ProcessAndGetSinhalaWord(string SinglishWord)
        {
            try
            {
                string strSinWord = "";
                StringBuilder str = new StringBuilder("");
                string strCharCode = "";
                int i;

                // Greedy longest-prefix match: try the whole remaining word first, then one letter
                // shorter, until the map returns a code. An empty word skips the loop and yields
                // "". If no prefix of the remainder matches, its first letter is kept as typed and
                // the rest is matched again.
                for (i = SinglishWord.Length - 1; i >= 0; i--)
                {
                    strSinWord = SinglishWord.Substring(0, i + 1);
                    strCharCode = clsDA.GetSinhalaCharacter(strSinWord);

                    if (strCharCode != "")
                    {
                        str.Append(strCharCode);

                        // Example: if the map knows "k" and "a" but not "ka", then "ka" first
                        // fails as a whole, "k" matches, the remainder becomes "a", and i is set
                        // to 1 so the loop's decrement retries "a" in full.
                        if (SinglishWord.Length > strSinWord.Length)
                        {
                            SinglishWord = SinglishWord.Substring(strSinWord.Length);
                            if (SinglishWord.Length > 0)
                                i = SinglishWord.Length;
                        }
                        else
                        {
                            // The whole remainder matched. With i at 0, the loop's decrement ends
                            // the loop.
                            i = 0;
                        }
                    }
                    else if (i == 0)
                    {
                        str.Append(SinglishWord[0]);
                        SinglishWord = SinglishWord.Substring(1);
                        // Setting i to the new length lets the decrement start again at the full
                        // remainder. When the remainder is empty, i becomes 0 and the loop ends.
                        i = SinglishWord.Length;
                    }
                }

                return str.ToString();
            }
            catch (Exception ex)
            {
                clsMessages.ShowErrorMsg(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Decrypts the maps file with the global key and reads it as XML. The MapName column of
        /// the first table, in row order, becomes the combo items. Any failure propagates to the
        /// caller.
        /// </summary>
        private void LoadCharacterMaps()
        {
            clsSecurity objSec = new clsSecurity();
            dsCharMaps = new DataSet("DS");

            TextReader txtReader = objSec.DecryptFile(clsGlobal.glbCharacterMapsFile, clsGlobal.glbKey);
            dsCharMaps.ReadXml(txtReader);
            txtReader.Close();

            cmbCharMaps.Items.Clear();

            foreach (DataRow dr in dsCharMaps.Tables[0].Rows)
            {
                cmbCharMaps.Items.Add(dr["MapName"].ToString());
            }

        }

        /// <summary>
        /// The selected map name serves three purposes: font family for both output boxes, file
        /// name of the map data (data path + name + ".enc"), and argument to the new clsDataAccess.
        /// The current input is then translated again so the output reflects the new map at once.
        /// </summary>
        private void OnCharMapChange()
        {
            clsSecurity objSec = new clsSecurity();
            TextReader txtReader;
            // The size is the one the Sinhala font size box shows (15 from Load).
            Font fntTextBox = new Font(cmbCharMaps.Text, float.Parse(cmbSinFontSize.Text.ToString()), FontStyle.Bold);
            rtbSinChars.Font = fntTextBox;
            txtSinChars.Font = fntTextBox;


            dsSelMap = new DataSet();

            txtReader = objSec.DecryptFile(clsGlobal.glbDataFilesPath + cmbCharMaps.Text.ToString() + ".enc", clsGlobal.glbKey);
            dsSelMap.ReadXml(txtReader);
            txtReader.Close();

            clsDA = new clsDataAccess(cmbCharMaps.Text.ToString());

            txtSCROnChange();
        }

        /// <summary>
        /// Splits on single spaces, so a run of spaces yields empty words that translate to "".
        /// Each word gets one trailing space, which keeps the original spacing. Empty input still
        /// produces a single space.
        /// </summary>
        private void txtSCROnChange()
        {
            try
            {
                string strSinglishText = txtSinglish.Text;
                string[] strSplitedWords;
                StringBuilder strBuild = new StringBuilder();
                int i;

                strSplitedWords = strSinglishText.Split(' ');

                strBuild = new StringBuilder();
                // The rich box is always cleared, but it is refilled only when it is the visible
                // output. While the plain box is shown, the rich box stays empty until
                // chkTurnOnUnicodeDisplay copies text back into it.
                rtbSinChars.Text = "";

                for (i = 0; i < strSplitedWords.Length; i++)
                {
                    strBuild.Append(ProcessAndGetSinhalaWord(strSplitedWords[i].ToString()) + ' ');
                }

                if (!chkTurnOnUnicodeDisplay.Checked)
                {
                    rtbSinChars.Text = strBuild.ToString();
                }
                else
                {
                    txtSinChars.Text = strBuild.ToString();
                }

            }
            catch (Exception ex)
            {
                clsMessages.ShowErrorMsg(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the visible output box's text. Skype comes first: if Skype is checked and no chat
        /// user is set, the method returns before anything goes to the editor. The input is cleared
        /// only when the Skype send succeeded or Skype was not used. Clearing it raises
        /// TextChanged, which resets the output.
        /// </summary>
        private void SendTypedText()
        {
            // Starts true so that a send without Skype counts as successful and still clears the
            // input.
            bool flSkypeSent = true;

            try
            {

                if (chkSendToSkype.Checked)
                {
                    //check if the skype user was selected
                    if (lblSkypeChatUser.Text.Equals(""))
                    {
                        clsMessages.ShowErrorMsg("Please select a Skype user first!");
                        return;
                    }

                    if (!chkTurnOnUnicodeDisplay.Checked)
                    {
                        flSkypeSent = SendSkypeMessage(rtbSinChars.Text);
                    }
                    else
                    {
                        flSkypeSent = SendSkypeMessage(txtSinChars.Text);
                    }
                }

                if (chkSendToSNP.Checked)
                {
                    
                        if (!chkTurnOnUnicodeDisplay.Checked)
                        {
                            // A null _parent (parameterless constructor) throws here, and the
                            // catch reports the error.
                            _parent.SinhalaTextToEditor = rtbSinChars.Text;
                        }
                        else
                        {
                            _parent.SinhalaTextToEditor = txtSinChars.Text;
                        }
                }

            


                if (flSkypeSent)
                {
                    txtSinglish.Text = "";
                    txtSinglish.Focus();
                }
                else
                {
                    clsMessages.ShowErrorMsg("Error: Failed to send the message to Skype!");
                }
            }
            catch (Exception ex)
            {
                clsMessages.ShowErrorMsg(ex.ToString());
            }

        }


        #region skye orginal code



        /// <summary>
        /// A handle of -1 sends the message to all top-level windows.
        /// </summary>
        public static readonly IntPtr HWND_BROADCAST = new IntPtr(-1);
        /// <summary>
        /// The standard Win32 value of WM_COPYDATA, the message that carries a CopyDataStruct
        /// between processes.
        /// </summary>
        public static readonly UInt32 WM_COPYDATA = 74;

        //Windows messaging stuff
        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage")]
        private static extern uint RegisterWindowMessage(string lpString);

        [Flags]
        public enum SendMessageTimeoutFlags : uint
        {
            SMTO_NORMAL = 0x0,
            SMTO_BLOCK = 0x1,
            SMTO_ABORTIFHUNG = 0x2,
            SMTO_NOTIMEOUTIFNOTHUNG = 0x8
        }

        [DllImport("user32.dll", EntryPoint = "SendMessageTimeout")]
        public static extern IntPtr SendMessageTimeout(IntPtr windowHandle, uint Msg, IntPtr wParam, IntPtr lParam, SendMessageTimeoutFlags flags, uint timeout, out IntPtr result);

        [DllImport("user32.dll", EntryPoint = "SendMessageTimeout")]
        public static extern IntPtr SendMessageTimeout(IntPtr windowHandle, uint Msg, IntPtr wParam, ref CopyDataStruct lParam, SendMessageTimeoutFlags flags, uint timeout, out IntPtr result);

        //Messaging schtuff
        public struct CopyDataStruct
        {
            public string ID;
            public int Length;
            public string Data;
        }

        /// <summary>
        /// Status codes delivered in LParam of the attach message and handled by WndProc.
        /// </summary>
        public enum SkypeAttachStatus : uint
        {
            Success = 0x0,
            PendingAuthorizaion = 0x1,
            Refused = 0x2,
            NotAvailable = 0x3,
            Available = 0x8001
        };

        /// <summary>
        /// IDs returned by RegisterWindowMessage in ConnectSkype. They stay 0 until then.
        /// </summary>
        public uint APIDiscover = 0;
        public uint APIAttach = 0;

        public struct databuffer
        {
            public string data;
            public bool valid;
        }//databuffer 

        /// <summary>
        /// Reply buffer shared by WndProc (writer) and WaitForSkype, PopulateSkypeCallerIDs and
        /// GetSkypeMsgItem (readers). The valid flag tells the waiters that a reply has arrived.
        /// </summary>
        public databuffer skypedata;


        #region skype function

        /// <summary>
        /// Registers the two named messages, clears the buffer and broadcasts a discover request
        /// carrying this form's handle, waiting at most 100 ms per window. It then blocks until
        /// WndProc marks a reply as valid.
        /// </summary>
        private void ConnectSkype()
        {
            APIDiscover = RegisterWindowMessage("SkypeControlAPIDiscover");
            APIAttach = RegisterWindowMessage("SkypeControlAPIAttach");

            skypedata.valid = false;
            skypedata.data = String.Empty;

            IntPtr res;
            SendMessageTimeout(HWND_BROADCAST, APIDiscover, this.Handle, IntPtr.Zero, SendMessageTimeoutFlags.SMTO_NORMAL, 100, out res);

            WaitForSkype("");
        }//function

        /// <summary>
        /// Pumps the message loop so WndProc can run. It loops until a reply is valid and contains
        /// target; an empty target matches any reply. With no reply, it never returns.
        /// </summary>
        private void WaitForSkype(string target)
        {
            do { Application.DoEvents(); } while (!skypedata.valid || !skypedata.data.Contains(target));
        }

        protected override void WndProc(ref Message m)
        {
            // Attach replies are answered here with result 1 and are not passed to the base
            // handler.
            if (m.Msg == APIAttach)
            {
                SkypeAttachStatus status = (SkypeAttachStatus)(uint)m.LParam;

                textBox1.Text += "Status=" + status + Environment.NewLine;

                if (status == SkypeAttachStatus.Success)
                    HSkype = m.WParam;

                if (status == SkypeAttachStatus.Available)
                    skypedata.valid = true;

                m.Result = new IntPtr(1);
            }
            else
            {
                //pass message to default handler
                base.WndProc(ref m);

                //process only if it is from skype
                if ((m.Msg == WM_COPYDATA) && (m.WParam == HSkype))
                {
                    CopyDataStruct cd = (CopyDataStruct)m.GetLParam(typeof(CopyDataStruct));

                    skypedata.data = cd.Data;

                    m.Result = new IntPtr(1);
                    textBox1.Text += "Skype data=" + skypedata.data + Environment.NewLine;
                    skypedata.valid = true;

                }
            }
        }//function

        /// <summary>
        /// Clears the buffer before sending, so the next WaitForSkype waits for the reply to this
        /// command and not to an earlier one. Returns SendMessageTimeout's return value, with a 100
        /// ms timeout.
        /// </summary>
        private IntPtr SendSkypeCommand(String Command)
        {
            skypedata.valid = false;
            skypedata.data = String.Empty;

            CopyDataStruct cds;
            cds.ID = "1";
            cds.Data = Command;
            // One more than the text length, to count the terminating character.
            cds.Length = (cds.Data.Length) + 1;

            IntPtr res;
            IntPtr rv = SendMessageTimeout(HSkype, WM_COPYDATA, this.Handle, ref cds, SendMessageTimeoutFlags.SMTO_NORMAL, 100, out res);

            return rv;
        }//sendskypecommand 

        /// <summary>
        /// Each space-separated token of the last reply becomes one combo item, including any
        /// leading command words.
        /// </summary>
        private void PopulateSkypeCallerIDs()
        {
            cmbSkypeCallerIDs.Items.Clear();
            string strSkypeCallIDs = skypedata.data;
            foreach (string strID in strSkypeCallIDs.Split(' '))
            {
                cmbSkypeCallerIDs.Items.Add(strID.ToString());
            }
        }


        /// <summary>
        /// Returns the space-separated token at the given zero-based position of the last reply. It
        /// throws if the reply has fewer tokens.
        /// </summary>
        private string GetSkypeMsgItem(int ordinal)
        {
            string strSkypeMsg = skypedata.data;

            return strSkypeMsg.Split(' ')[ordinal].ToString();
        }

        /// <summary>
        /// Each command is followed by a wait so that the token read next belongs to that command's
        /// reply. Token 1 of the chat-create reply is used as the chat name.
        /// </summary>
        private void SendToSkype()
        {
            SendSkypeCommand("CHAT CREATE example.user");
            WaitForSkype("");
            string strChatName = GetSkypeMsgItem(1);
            SendSkypeCommand("CHATMESSAGE " + strChatName + " TEST" + txtSinChars.Text);
            WaitForSkype("");
            MessageBox.Show(GetSkypeMsgItem(1));
        }

        #endregion

        #endregion

        private void txtSinglish_TextChanged(object sender, EventArgs e)
        {
            txtSCROnChange();
        }

        /// <summary>
        /// Skips the empty selection, which has no font or map file to load.
        /// </summary>
        private void cmbCharMaps_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!cmbCharMaps.Text.Equals(""))
            {
                OnCharMapChange();
            }
        }

        /// <summary>
        /// Asks for confirmation only when the input holds non-white-space text.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (!txtSinglish.Text.Trim().ToString().Equals(""))
            {
                if (MessageBox.Show("Are you sure want to exit?", clsMessages.strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            this.Close();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SendTypedText();
        }

        private void txtSinglish_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on empty or white-space-only input sends nothing. No Enter is typed into the
            // box, where its line break would hide the next word from the map.
            e.SuppressKeyPress = (e.KeyCode == Keys.Return);
            if ((e.KeyCode == Keys.Return) && (!txtSinglish.Text.Trim().Equals("")))
            {
                SendTypedText();
            }
        }

        private void cmbSinFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Blank text is skipped because float.Parse would throw on it. The font family again
            // comes from the selected map name.
            if (!cmbSinFontSize.Text.Trim().Equals(""))
            {
                Font fntTextBox = new Font(cmbCharMaps.Text, float.Parse(cmbSinFontSize.Text.ToString()), FontStyle.Bold);
                rtbSinChars.Font = fntTextBox;
                txtSinChars.Font = fntTextBox;
            }
        }

        private void cmbEngFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            Font fntTextBox = new Font("Microsoft Sans Serif", float.Parse(cmbEngFontSize.Text.ToString()), FontStyle.Bold);
            txtSinglish.Font = fntTextBox;
        }

        /// <summary>
        /// Copies the text into the box being shown, so the newly visible box holds the latest
        /// translation, which txtSCROnChange wrote only to the box visible at the time.
        /// </summary>
        private void chkTurnOnUnicodeDisplay_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTurnOnUnicodeDisplay.Checked)
            {
                txtSinChars.Visible = true;
                txtSinChars.Text = rtbSinChars.Text;
                rtbSinChars.Visible = false;
            }
            else
            {
                txtSinChars.Visible = false;
                rtbSinChars.Visible = true;
                rtbSinChars.Text = txtSinChars.Text;
            }
        }

        /// <summary>
        /// If starting Skype fails, the box is unchecked again. That raises this handler once more
        /// with Checked false, which hides the user controls.
        /// </summary>
        private void chkSendToSkype_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSendToSkype.Checked)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    InitiateSkype();
                    lblSkypeChatUser.Visible = true;
                    cmbSkypeCallerIDs.Visible = true;
                    label5.Visible = true;
                }
                catch (Exception ex)
                {
                    chkSendToSkype.Checked = false;
                    clsMessages.ShowErrorMsg(ex.Message.ToString());
                }
                finally
                {
                    this.Cursor = Cursors.Arrow;
                }
            }
            else
            {
                lblSkypeChatUser.Visible = false;
                cmbSkypeCallerIDs.Visible = false;
                label5.Visible = false;
            }
        }

        private void InitiateSkype()
        {
            skypeAxOb.StartSkype();
            PopulateSkypeUserIDs();
        }

        /// <summary>
        /// Lists whatever clsSkype returns; CreateSkypeChat later expects each entry in the
        /// "Name-(handle)" form.
        /// </summary>
        private void PopulateSkypeUserIDs()
        {
            string[] strSkypeUsers = skypeAxOb.getSkypeUsers();
            cmbSkypeCallerIDs.Items.Clear();

            for (int i = 0; i < strSkypeUsers.Length; i++)
            {
                cmbSkypeCallerIDs.Items.Add(strSkypeUsers[i].ToString());
            }
        }

        private bool SendSkypeMessage(string message)
        {
            return skypeAxOb.sendMessage(message);
        }

        /// <summary>
        /// Creates a chat, sends the plain output box's text and then fills the user combo with
        /// friend handles. The loop reads indices 1 through Count of the friends collection.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                SKYPE4COMLib.Skype skypeOb = new Skype();
                SKYPE4COMLib.Chat chat = new Chat();
                SKYPE4COMLib.ChatMessage message = new ChatMessage();

                chat = skypeOb.CreateChatWith("example.user");
                chat.SendMessage(txtSinChars.Text);
                SKYPE4COMLib.UserCollection users = skypeOb.Friends;
                MessageBox.Show(users.Count.ToString());
                cmbSkypeCallerIDs.Items.Clear();

                for (int i = 1; i <= users.Count; i++)
                {
                    SKYPE4COMLib.User user = users[i];
                    cmbSkypeCallerIDs.Items.Add(user.Handle.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// A failed chat creation clears the chat label, so SendTypedText refuses Skype sends until
        /// a user is selected successfully.
        /// </summary>
        private void cmbSkypeCallerIDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                CreateSkypeChat();
            }
            catch (Exception ex)
            {
                lblSkypeChatUser.Text = "";
                clsMessages.ShowErrorMsg(ex.Message.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        private void CreateSkypeChat()
        {
            string strSkypeUser = cmbSkypeCallerIDs.Text;
            // The item text is "Full Name-(handle)". The id is the text after the first "-(", with
            // parentheses removed: "A-B-(c)" gives "c". Without a "-(", this throws and the caller
            // clears the chat label.
            string id = strSkypeUser.Split(new string[] { "-(" }, StringSplitOptions.None)[1].ToString();

            id = id.Replace("(", "");
            id = id.Replace(")", "");

            // The label is set only on success, and SendTypedText treats a non-empty label as a
            // ready chat.
            if (skypeAxOb.CreateChat(id))
            {
                lblSkypeChatUser.Text = "Current skype user id: " + id;
            }
            else
            {
                lblSkypeChatUser.Text = "";
            }

        }
    }
}
