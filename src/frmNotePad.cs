/*
 * Runs the Sinhala editor window. The chosen character map sets the editor font and a clsCommon
 * converter. A Latin letter key, or F2 through the Modifiers item, opens dlgSinhalaCharList below
 * the caret and inserts its choice. The Dictionary menu adds, re-indexes or regenerates words. The
 * right-click menu is rebuilt on each opening from the word at the caret, which it converts to
 * Singlish, checks in the dictionary and uses for sound-value suggestions. That opening stores the
 * word's span and Singlish form in fields that the suggestion and Add to dictionary handlers read
 * later, so those clicks depend on Opening having run first.
 */
using SinhalaNotePad.DAL;
using SinhalaNotePad.Common;
using SinhalaNotePad.Messages;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SinhalaNotePad
{
    public partial class frmNotePad : Form
    {
        // Serves only the dictionary, which is the same for every character map, so it loads no map.
        clsDataAccess clsDA = new clsDataAccess();
        /// <summary>
        /// Rebuilt for each map picked in cmbCharMaps and null until the first pick, so the editor
        /// menu and Add all words need Load to have selected a map.
        /// </summary>
        clsCommon clsCom;

        // The word that the editor's right-click menu was built for.
        int intWordStart;
        int intWordLength;
        /// <summary>
        /// The Singlish form of that word, which Add to dictionary saves; it is empty when the word
        /// converts to nothing, and that keeps the item disabled.
        /// </summary>
        string strMenuSinglishWord = "";

        /// <summary>
        /// Tabs and punctuation are not separators, so they stay inside a word, both for the word
        /// at the caret and for Add all words.
        /// </summary>
        static readonly char[] chWordSeparators = new char[] { ' ', '\r', '\n' };

        public frmNotePad()
        {
            InitializeComponent();
            // The same caption is used on every message box.
            this.Text = clsMessages.strCaption;
        }

        /// <summary>
        /// Write-only: it replaces the current selection, or inserts at the caret when nothing is
        /// selected; the tests use it to put text into the editor.
        /// </summary>
        public string SinhalaTextToEditor
        {
            set { rtbNotePad.SelectedText = value; }
        }

        private void frmNotePad_Load(object sender, EventArgs e)
        {
            try
            {
                // The dictionary is loaded once here, before any map exists, because it does not
                // depend on the map.
                clsDA.InitDSDictionary();
                DataSet dsCharMaps = clsDA.GetCharacterMapsDS();
                foreach (DataRow dr in dsCharMaps.Tables[0].Rows)
                {
                    cmbCharMaps.Items.Add(dr["MapName"].ToString());
                }
                // Moving from no selection to index 0 raises SelectedIndexChanged, which sets the
                // font and creates clsCom; with no map rows this line throws, the error is shown,
                // and clsCom stays null.
                cmbCharMaps.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                clsMessages.ShowErrorMsg(ex.ToString());
            }
        }

        private void cmbCharMaps_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The map's name is also the editor's font family, as in frmSinglishWritter.
                rtbNotePad.Font = new Font(cmbCharMaps.Text, 15.00f);
                clsCom = new clsCommon(cmbCharMaps.Text);
            }
            catch (Exception ex)
            {
                clsMessages.ShowErrorMsg(ex.ToString());
            }
        }

        private void mnuSinglishWritter_Click(object sender, EventArgs e)
        {
            // The window is modeless and is given this form, so several can be open while the
            // editor is still used.
            new frmSinglishWritter(this).Show();
        }

        private void rtbNotePad_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A letter key opens the character list instead of being typed.
            if ((e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= 'A' && e.KeyChar <= 'Z'))
            {
                // Only ASCII letters are captured; digits, punctuation and Sinhala characters are
                // typed as usual.
                e.Handled = true;
                ShowCharList("", e.KeyChar);
            }
        }

        private void mnuModifiers_Click(object sender, EventArgs e)
        {
            // List type "M" asks for the modifier list, and '\0' means that no letter was typed.
            ShowCharList("M", '\0');
        }

        private void ShowCharList(string strListType, char chTypedKey)
        {
            try
            {
                // Just below the caret, on the screen.
                Point p = rtbNotePad.GetPositionFromCharIndex(rtbNotePad.SelectionStart);
                p.Y += rtbNotePad.Font.Height;
                using (dlgSinhalaCharList dlg = new dlgSinhalaCharList(rtbNotePad.PointToScreen(p), rtbNotePad.Top, strListType, rtbNotePad.Font.Name, rtbNotePad.Font.Size.ToString(), rtbNotePad.ZoomFactor))
                {
                    // The typed letter chooses which letters the dialog lists; CharListTests shows
                    // 'k' giving ක and ඛ.
                    dlg.TypedKeyCode = chTypedKey;
                    // The dialog places itself in its Load; Manual keeps it there.
                    dlg.StartPosition = FormStartPosition.Manual;
                    // Escape and Backspace close with OK and a "\0" selection.
                    if (dlg.ShowDialog(this) == DialogResult.OK && dlg.SelectedSinChar != "\0")
                    {
                        // The choice replaces any selection, or is inserted at the caret.
                        SinhalaTextToEditor = dlg.SelectedSinChar;
                    }
                }
            }
            catch (Exception ex)
            {
                clsMessages.ShowErrorMsg(ex.ToString());
            }
        }

        /// <summary>
        /// The selection, if any; else the text between the spaces or line breaks around the caret.
        /// </summary>
        private string GetWordAtCaret()
        {
            // Also records the word's start and length in the fields, which mnuSuggestion_Click
            // later reselects.
            string strText = rtbNotePad.Text;
            intWordStart = rtbNotePad.SelectionStart;
            intWordLength = rtbNotePad.SelectionLength;
            if (intWordLength == 0)
            {
                // For "අම්ම අම්මා" with the caret at 7, there is no separator from 7 onward, so
                // intEnd is -1.
                int intEnd = strText.IndexOfAny(chWordSeparators, intWordStart);
                // Continuing the example, the space at 4 gives a start of 5. At position 0 the
                // backward search is skipped, because its start index would be -1. A caret just
                // before a space finds that space ahead and so takes the word before it.
                intWordStart = (intWordStart == 0) ? 0 : strText.LastIndexOfAny(chWordSeparators, intWordStart - 1) + 1;
                // In the example, length = 10 - 5 = 5, which is the whole second word. A caret
                // between two separators, or in empty text, gives length 0 and an empty word.
                intWordLength = ((intEnd < 0) ? strText.Length : intEnd) - intWordStart;
            }
            // With a selection, the selected text is returned as it is, even if it contains
            // spaces.
            return strText.Substring(intWordStart, intWordLength);
        }

        private void cmsEditor_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // The items are rebuilt on every opening, so old suggestions never remain.
                cmsEditor.Items.Clear();
                strMenuSinglishWord = clsCom.ProcessAndGetSinglishWord(GetWordAtCaret());
                bool blWordFound = clsDA.isWordFoundInDic(strMenuSinglishWord);
                // The sound value is empty for words such as "a" or "", as DictionaryTests shows,
                // and such words get no suggestions.
                string strSndExVal = clsGlobal.Compute(strMenuSinglishWord);

                if (!blWordFound && !strSndExVal.Equals(""))
                {
                    // getSuggestions returns a comma-joined list that can contain empty entries,
                    // and splitting with RemoveEmptyEntries drops them.
                    foreach (string strSuggestion in clsDA.getSuggestions(strSndExVal).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Each suggestion is stored in Singlish and is shown converted back to
                        // Sinhala with the current map.
                        cmsEditor.Items.Add(clsCom.ProcessAndGetSinhalaWord(strSuggestion), null, mnuSuggestion_Click);
                    }
                }

                ToolStripItem mnuAddToDictionary = cmsEditor.Items.Add("Add to dictionary", null, mnuAddToDictionary_Click);
                // The item is always added, so the menu is never empty, but it is disabled for
                // known words and for words that convert to nothing.
                mnuAddToDictionary.Enabled = !blWordFound && !strMenuSinglishWord.Equals("");
                e.Cancel = false;
            }
            catch (Exception ex)
            {
                clsMessages.ShowErrorMsg(ex.ToString());
            }
        }

        private void mnuSuggestion_Click(object sender, EventArgs e)
        {
            // The span recorded when the menu opened is selected, and the suggestion's text
            // replaces it.
            rtbNotePad.Select(intWordStart, intWordLength);
            rtbNotePad.SelectedText = ((ToolStripItem)sender).Text;
        }

        private void mnuAddToDictionary_Click(object sender, EventArgs e)
        {
            // Saves the Singlish form recorded when the menu opened; DictionaryTests shows that
            // the word is written to the encrypted file and is found after a restart.
            clsDA.AddWordToSinglishDictionary(strMenuSinglishWord);
        }

        private void mnuAddAllWords_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> lstSinglishWords = new List<string>();
                foreach (string strWord in rtbNotePad.Text.Split(chWordSeparators, StringSplitOptions.RemoveEmptyEntries))
                {
                    string strSinglish = clsCom.ProcessAndGetSinglishWord(strWord);
                    if (!strSinglish.Equals(""))
                    {
                        // Duplicates and words already in the dictionary stay in this list;
                        // DictionaryTests expects only new words, each added once, to reach the
                        // file.
                        lstSinglishWords.Add(strSinglish);
                    }
                }

                if (clsDA.BulkWriteToSinglishDictionary(lstSinglishWords.ToArray()))
                {
                    // The bulk writer works on its own copy: reload so that the new words count.
                    clsDA.InitDSDictionary();
                }
            }
            catch (Exception ex)
            {
                clsMessages.ShowErrorMsg(ex.ToString());
            }
        }

        private void mnuReIndex_Click(object sender, EventArgs e)
        {
            // As DictionaryTests shows, this asks for confirmation first and leaves the file
            // unchanged on Cancel.
            clsDA.ReIndexDictionary();
        }

        private void mnuReGenerate_Click(object sender, EventArgs e)
        {
            if (clsDA.ReGenerateNewDic())
            {
                // The message is shown only when the regeneration reports success.
                MessageBox.Show("The small dictionary was written to SmallDic.enc.", clsMessages.strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
