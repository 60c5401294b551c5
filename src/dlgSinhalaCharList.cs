/*
 * Shows a borderless popup at the text cursor where the user picks a Sinhala character for a typed
 * Latin letter, or picks from a fixed list of modifier keys. Load reads the list type and the
 * typed key code. A letter with several candidate base characters fills the main list, a letter
 * with one candidate goes straight to its combinations with vowel suffixes, and list type "M"
 * shows the modifiers. Both lists sit at the same spot and only one is visible at a time;
 * blMainCharFound records which one, and Shown repeats that choice. Key handlers on the lists move
 * the selection, switch from letters to combinations, and close the dialog by setting
 * DialogResult, leaving the result in SelectedSinChar.
 */
namespace SinhalaNotePad
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class dlgSinhalaCharList : Form
    {
        /// <summary>
        /// Where Load places the popup. SetBounds on this top-level form takes it as screen
        /// coordinates, and nothing moves the form after Load.
        /// </summary>
        private System.Drawing.Point ptCursorPoints = Point.Empty;
        /// <summary>
        /// Looks up Sinhala text for Latin key strings, and the key string for Sinhala text. It is
        /// built from strFontName, which the constructors assign before creating it.
        /// </summary>
        private DAL.clsDataAccess clsDA;
        private IContainer components;
        private ListBox lbCharModifiers;
        private ListBox lbMainChars;
        /// <summary>
        /// True when the list of alternative letters is the one shown, and false when the
        /// combinations or modifiers are shown. Load and Shown read it to decide which list stays
        /// visible and takes focus.
        /// </summary>
        private bool blMainCharFound;
        /// <summary>
        /// Character code of the typed key, compared with 'a'..'z' and 'A'..'Z' rather than with
        /// Keys values. If it is left at 0, no letter matches and Load cancels the dialog.
        /// </summary>
        private int intTypedKeyCode;
        private float flFontSize;
        /// <summary>
        /// Multiplies flFontSize in SetFont; the default of 1 keeps the given size.
        /// </summary>
        private float flZoomFactor = 1f;
        /// <summary>
        /// An empty value selects letter mode and "M" selects the modifier list; Load cancels on
        /// any other value.
        /// </summary>
        private string strCharListType = "";
        private string strFontName = "";
        /// <summary>
        /// The typed key as a one-character string, set through TypedKeyCode. The handlers compare
        /// its upper case with Keys names, which are single capitals for letters, to detect the
        /// same letter pressed again.
        /// </summary>
        private string strLastPressedKey = "";
        private string strSelectedSinChar = "";
        private int rtbTop;

        public dlgSinhalaCharList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the list boxes that SetFont
        /// assigns to, and the name, size and zoom are stored before SetFont reads them.
        /// float.Parse uses the current culture and throws on text that is not a number, and that
        /// happens before clsDA exists.
        /// </summary>
        public dlgSinhalaCharList(Point CursorPoints, int RTBTop, string FontName, string fontSize, float ZoomFactor)
        {
            this.InitializeComponent();
            this.ptCursorPoints = CursorPoints;
            this.rtbTop = RTBTop;
            this.strFontName = FontName;
            this.flFontSize = float.Parse(fontSize);
            this.flZoomFactor = ZoomFactor;
            this.SetFont();
            // clsDA is created only here and in the other full constructor. The parameterless
            // constructor leaves it null, so any letter lookup throws and Load cancels.
            this.clsDA = new DAL.clsDataAccess(this.strFontName);
        }

        /// <summary>
        /// Same steps as the other full constructor, but it also stores the list type, so passing
        /// "M" opens the modifier list.
        /// </summary>
        public dlgSinhalaCharList(Point CursorPoints, int RTBTop, string ListType, string FontName, string fontSize, float ZoomFactor)
        {
            this.InitializeComponent();
            this.ptCursorPoints = CursorPoints;
            this.rtbTop = RTBTop;
            this.strCharListType = ListType;
            this.strFontName = FontName;
            this.flFontSize = float.Parse(fontSize);
            this.flZoomFactor = ZoomFactor;
            this.SetFont();
            this.clsDA = new DAL.clsDataAccess(this.strFontName);
        }


        /// <summary>
        /// Both lists are moved to the form's origin and the form takes the modifier list's size.
        /// SetBounds then moves the form to ptCursorPoints and keeps that size. Setting
        /// DialogResult on a modal form closes it, so each Cancel branch here ends the dialog.
        /// </summary>
        private void dlgSinhalaCharList_Load(object sender, EventArgs e)
        {
            try
            {
                this.lbCharModifiers.Top = 0;
                this.lbCharModifiers.Left = 0;
                this.lbMainChars.Top = 0;
                this.lbMainChars.Left = 0;
                this.Width = this.lbCharModifiers.Width;
                this.Height = this.lbCharModifiers.Height;
                this.SetBounds(this.ptCursorPoints.X, this.ptCursorPoints.Y, this.Width, this.Height);
                if (this.strCharListType == "")
                {
                    // A false result means the key is not a letter or has no choices, as for 'q'
                    // with count 0, so the dialog is cancelled.
                    if (this.PopulateAndShowMainCharacters(this.intTypedKeyCode))
                    {
                        if (this.blMainCharFound)
                        {
                            this.lbCharModifiers.Visible = false;
                            this.lbMainChars.Focus();
                        }
                    }
                    else
                    {
                        base.DialogResult = DialogResult.Cancel;
                    }
                }
                else if (this.strCharListType == "M")
                {
                    this.PopulateListOfModifiers();
                }
                else
                {
                    base.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
                base.DialogResult = DialogResult.Cancel;
            }
        }

        private bool PopulateAndShowMainCharactersX(int KeyCode)
        {
            int intLetterIndex = 0;
            int[] arChoiceCounts = new int[] { 
                1, 3, 2, 5, 2, 1, 3, 1, 1, 1, 
                2, 3, 1, 3, 1, 3, 0, 1, 3, 4, 
                1, 1, 1, 3, 2, 0
             };
            char[][] arChoiceChars = new char[][] { 
                new char[] { 'w' }, new char[] { 'n', 'N', 'U' }, new char[] { 'p', 'P' }, new char[] { 'o', '|', 'O', 'v', 'V' }, new char[] { 'b', 'B' }, new char[] { '*' }, new char[] { '.', '>', 'Õ' }, new char[] { 'y' }, new char[] { 't' }, new char[] { 'c' }, 
                new char[] { 'l', 'L' }, new char[] { ',', '<', '¿' }, new char[] { 'u' }, new char[] { 'k', 'K', 'x' }, new char[] { 'T' }, new char[] { 'm', 'M', '*' }, new char[0], new char[] { 'r' }, new char[] { 'i', 'I', 'Y' }, new char[] { ';', ':', 'g', 'G' }, 
                new char[] { 'W' }, new char[] { 'j' }, new char[] { 'j' }, new char[] { '[', '{', 'R' }, new char[] { 'h', 'H' }, new char[0]
             };
            if (((KeyCode >= 'a') && (KeyCode <= 'z')) || ((KeyCode >= 'A') && (KeyCode <= 'Z')))
            {
                if ((KeyCode >= 'a') && (KeyCode <= 'z'))
                {
                    intLetterIndex = KeyCode - 'a';
                }
                if ((KeyCode >= 'A') && (KeyCode <= 'Z'))
                {
                    intLetterIndex = KeyCode - 'A';
                }
                if (arChoiceCounts[intLetterIndex] > 1)
                {
                    this.lbMainChars.Items.Clear();
                    int index = 0;
                    while (index < arChoiceCounts[intLetterIndex])
                    {
                        this.lbMainChars.Items.Add(arChoiceChars[intLetterIndex][index]);
                        index++;
                    }
                    this.lbMainChars.Visible = !this.lbMainChars.Visible;
                    this.lbMainChars.SelectedIndex = 0;
                    this.lbMainChars.Focus();
                    return true;
                }
                if (arChoiceCounts[intLetterIndex] > 0)
                {
                    this.PopulateListOfCombinations(arChoiceChars[intLetterIndex][0].ToString());
                    this.lbCharModifiers.Visible = true;
                    this.lbCharModifiers.SelectedIndex = 0;
                    this.lbCharModifiers.Focus();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the typed letter to 0..25 regardless of case. For example, 'B' (66 - 65) and 'b'
        /// (98 - 97) both give index 1, with choices "ba", "Ba" and "Mba". Several choices fill the
        /// main list with their lookups, and the first one is preselected. A single choice, such as
        /// "ha" for 'h', goes straight to its combinations. The method returns false for
        /// non-letters and for a count of 0.
        /// </summary>
        private bool PopulateAndShowMainCharacters(int KeyCode)
        {
            int intLetterIndex = 0;
            // Entry i holds how many choices letter i offers ('a' = 0, 'q' = 16), and equals
            // arChoiceKeys[i].Length. For example, 'd' gives index 3, which has 5
            // choices. An entry larger than its row throws IndexOutOfRangeException, which Load
            // reports before cancelling.
            int[] arChoiceCounts = new int[] { 
                1, 3, 2, 5, 2, 1, 3, 1, 2, 2, 
                2, 3, 1, 3, 1, 3, 0, 1, 3, 4, 
                1, 1, 1, 1, 2, 1
             };
            string[][] arChoiceKeys = new string[][] { 
                new string[] { "a" }, new string[] { "ba", "Ba", "Mba" }, new string[] { "cha", "Cha" }, new string[] { "dha", "Ndha", "Dha", "da", "Da" }, new string[] { "e", "ea" }, new string[] { "fa" }, new string[] { "ga", "Ga", "Nga" }, new string[] { "ha" }, new string[] { "ia", "Ia" }, new string[] { "ja", "Ja" }, 
                new string[] { "ka", "Ka" }, new string[] { "la", "La", "Lu" }, new string[] { "ma" }, new string[] { "na", "Na", "A" }, new string[] { "oa" }, new string[] { "pa", "Pa", "fa" }, new string[0], new string[] { "r" }, new string[] { "sa", "sha", "Sha" }, new string[] { "tha", "Tha", "ta", "Ta" }, 
                new string[] { "ua" }, new string[] { "va" }, new string[] { "wa" }, new string[] { "x" }, new string[] { "ya", "Ya" }, new string[] { "z" }
             };
            if (((KeyCode >= 'a') && (KeyCode <= 'z')) || ((KeyCode >= 'A') && (KeyCode <= 'Z')))
            {
                if ((KeyCode >= 'a') && (KeyCode <= 'z'))
                {
                    intLetterIndex = KeyCode - 'a';
                }
                if ((KeyCode >= 'A') && (KeyCode <= 'Z'))
                {
                    intLetterIndex = KeyCode - 'A';
                }
                if (arChoiceCounts[intLetterIndex] > 1)
                {
                    this.lbMainChars.Items.Clear();
                    for (int i = 0; i < arChoiceCounts[intLetterIndex]; i++)
                    {
                        this.lbMainChars.Items.Add(this.clsDA.GetSinhalaCharacter(arChoiceKeys[intLetterIndex][i]));
                    }
                    // Visible is flipped rather than set. From the designer's hidden state it
                    // becomes visible.
                    this.lbMainChars.Visible = !this.lbMainChars.Visible;
                    this.lbMainChars.SelectedIndex = 0;
                    this.lbMainChars.Focus();
                    // Load and Shown read this flag to keep the main list in view and hide the
                    // modifier list.
                    this.blMainCharFound = true;
                    return true;
                }
                if (arChoiceCounts[intLetterIndex] > 0)
                {
                    // The lone key string is expanded by PopulateListOfCombinations. For example,
                    // "ma" for 'm' loses its 'a' and becomes the base "m".
                    this.PopulateListOfCombinations(arChoiceKeys[intLetterIndex][0]);
                    this.lbCharModifiers.Visible = true;
                    this.lbCharModifiers.SelectedIndex = 0;
                    this.lbCharModifiers.Focus();
                    this.blMainCharFound = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the fonts of both lists through SetFont, using the stored size and zoom.
        /// </summary>
        public string CursorFont
        {
            set
            {
                this.strFontName = value;
                this.SetFont();
            }
        }

        /// <summary>
        /// This is the size before zoom. SetFont multiplies it by flZoomFactor, so 12 at zoom 1.5
        /// draws at 18 points.
        /// </summary>
        public float CursorFontSize
        {
            set
            {
                this.flFontSize = value;
                this.SetFont();
            }
        }

        /// <summary>
        /// Only Load reads this value, so it must be set before the form loads to change the
        /// position.
        /// </summary>
        public System.Drawing.Point CursorPoints
        {
            set
            {
                this.ptCursorPoints = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Repeats the visibility and focus choice after the form first appears, because a control
        /// can take focus only once it is visible. In modifier mode blMainCharFound stays false, so
        /// the modifier list gets focus.
        /// </summary>
        private void dlgSinhalaCharList_Shown(object sender, EventArgs e)
        {
            if (this.blMainCharFound)
            {
                this.lbCharModifiers.Visible = false;
                this.lbMainChars.Focus();
            }
            else
            {
                this.lbMainChars.Visible = false;
                this.lbCharModifiers.Focus();
            }
        }

        /// <summary>
        /// Returns a replacement for the pressed character from a fixed table, and characters
        /// without a case come back unchanged. The mapping is not one-to-one; for example, 'M' and
        /// 'P' both give 'M'.
        /// </summary>
        private char GetCharValue(KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case ' ':
                    return ' ';

                case '%':
                    return ']';

                case '(':
                    return ':';

                case '*':
                    return ')';

                case '+':
                    return '¬';

                case '.':
                    return '\'';

                case ':':
                    return '(';

                case '>':
                    return 'e';

                case '?':
                    return '@';

                case '@':
                    return 'f';

                case 'A':
                    return 'd';

                case 'B':
                    return 'N';

                case 'C':
                    return 'P';

                case 'D':
                    return 'V';

                case 'E':
                    return 'B';

                case 'F':
                    return 'F';

                case 'G':
                    return '>';

                case 'H':
                    return 'Y';

                case 'I':
                    return 'S';

                case 'J':
                    return 'J';

                case 'K':
                    return 'L';

                case 'L':
                    return '<';

                case 'M':
                    return 'M';

                case 'N':
                    return 'K';

                case 'O':
                    return 'ò';

                case 'P':
                    return 'M';

                case 'Q':
                    return 'Q';

                case 'S':
                    return 'I';

                case 'T':
                    return 'G';

                case 'U':
                    return '!';

                case 'V':
                    return 'ù';

                case 'W':
                    return 'õ';

                case 'Y':
                    return 'H';

                case 'a':
                    return 'w';

                case 'b':
                    return 'n';

                case 'c':
                    return 'p';

                case 'd':
                    return 'v';

                case 'e':
                    return 'b';

                case 'f':
                    return '*';

                case 'g':
                    return '.';

                case 'h':
                    return 'y';

                case 'i':
                    return 's';

                case 'j':
                    return 'c';

                case 'k':
                    return 'l';

                case 'l':
                    return ',';

                case 'm':
                    return 'u';

                case 'n':
                    return 'k';

                case 'o':
                    return 'T';

                case 'p':
                    return 'm';

                case 'q':
                    return 'q';

                case 'r':
                    return 'r';

                case 's':
                    return 'i';

                case 't':
                    return 'g';

                case 'u':
                    return 'W';

                case 'v':
                    return 'ú';

                case 'w':
                    return 'j';

                case 'x':
                    return 'x';

                case 'y':
                    return 'h';

                case '|':
                    return 'a';
            }
            return e.KeyChar;
        }

        public int RTBTop
        {
            set
            {
                this.rtbTop = value;
            }
        }

        /// <summary>
        /// Stays empty unless a key handler set it, so a dialog that Load cancelled yields empty
        /// text.
        /// </summary>
        public string SelectedSinChar
        {
            get
            {
                return this.strSelectedSinChar;
            }
        }

        /// <summary>
        /// Setting this also records strLastPressedKey. For example, 107 gives "k", which the
        /// handlers match against the name "K" of Keys.K.
        /// </summary>
        public int TypedKeyCode
        {
            get
            {
                return this.intTypedKeyCode;
            }
            set
            {
                this.intTypedKeyCode = value;
                this.strLastPressedKey = ((char)this.intTypedKeyCode).ToString();
            }
        }

        /// <summary>
        /// Both lists get the same position and size and start hidden; Load and the populate
        /// methods decide which one becomes visible. The font set here stays only if SetFont fails.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(dlgSinhalaCharList));
            this.lbCharModifiers = new ListBox();
            this.lbMainChars = new ListBox();
            base.SuspendLayout();
            this.lbCharModifiers.Font = new Font("Wijeya", 20.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbCharModifiers.FormattingEnabled = true;
            this.lbCharModifiers.ItemHeight = 27;
            this.lbCharModifiers.Location = new Point(-2, 0);
            this.lbCharModifiers.Name = "lbCharModifiers";
            this.lbCharModifiers.Size = new Size(82, 220);
            this.lbCharModifiers.TabIndex = 24;
            this.lbCharModifiers.Visible = false;
            this.lbCharModifiers.KeyDown += new KeyEventHandler(this.lbCharModifiers_KeyDown);
            this.lbMainChars.Font = new Font("Wijeya", 20.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lbMainChars.FormattingEnabled = true;
            this.lbMainChars.ItemHeight = 27;
            this.lbMainChars.Location = new Point(-2, 0);
            this.lbMainChars.Name = "lbMainChars";
            this.lbMainChars.Size = new Size(82, 220);
            this.lbMainChars.TabIndex = 25;
            this.lbMainChars.Visible = false;
            this.lbMainChars.SelectedIndexChanged += new EventHandler(this.lbMainChars_SelectedIndexChanged);
            this.lbMainChars.KeyDown += new KeyEventHandler(this.lbMainChars_KeyDown);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(81, 221);
            base.Controls.Add(this.lbMainChars);
            base.Controls.Add(this.lbCharModifiers);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "dlgSinhalaCharList";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Characters List";
            base.Load += new EventHandler(this.dlgSinhalaCharList_Load);
            base.Shown += new EventHandler(this.dlgSinhalaCharList_Shown);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Return, Escape and Backspace each close the dialog with OK, and the caller tells them
        /// apart through SelectedSinChar. Every other key only changes the selection.
        /// </summary>
        private void lbCharModifiers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Trim drops the leading spaces of modifier entries such as "  q".
                this.strSelectedSinChar = this.lbCharModifiers.SelectedItem.ToString().Trim();
                this.lbMainChars.Focus();
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                if ((e.KeyCode == Keys.Escape) || (e.KeyCode == Keys.Back))
                {
                    // This is a one-character string holding the null character, not an empty one,
                    // so a backed-out choice differs from the empty text left by a Load cancel.
                    this.strSelectedSinChar = "\0";
                    this.lbMainChars.Visible = false;
                    base.DialogResult = DialogResult.OK;
                }
                else
                {
                    switch (e.KeyCode)
                    {
                        // Space steps forward and wraps from the last item back to the first.
                        case Keys.Space:
                            if (this.lbCharModifiers.SelectedIndex < (this.lbCharModifiers.Items.Count - 1))
                            {
                                this.lbCharModifiers.SelectedIndex++;
                            }
                            else
                            {
                                this.lbCharModifiers.SelectedIndex = 0;
                            }
                            break;

                        // Only the wrap at each end is set here; other arrow presses are left to
                        // the ListBox.
                        case Keys.Up:
                            if (this.lbCharModifiers.SelectedIndex == 0)
                            {
                                this.lbCharModifiers.SelectedIndex = this.lbCharModifiers.Items.Count - 1;
                            }
                            break;

                        case Keys.Down:
                            if (this.lbCharModifiers.SelectedIndex == (this.lbCharModifiers.Items.Count - 1))
                            {
                                this.lbCharModifiers.SelectedIndex = 0;
                            }
                            break;

                        case Keys.A:
                            if (this.lbCharModifiers.Items.Count >= 3)
                            {
                                this.lbCharModifiers.SelectedIndex = 2;
                            }
                            break;

                        case Keys.E:
                            if (this.lbCharModifiers.Items.Count >= 10)
                            {
                                this.lbCharModifiers.SelectedIndex = 7;
                            }
                            break;

                        case Keys.I:
                            if (this.lbCharModifiers.Items.Count >= 8)
                            {
                                this.lbCharModifiers.SelectedIndex = 5;
                            }
                            break;

                        case Keys.O:
                            if (this.lbCharModifiers.Items.Count >= 12)
                            {
                                this.lbCharModifiers.SelectedIndex = 11;
                            }
                            break;

                        case Keys.R:
                            if (this.lbCharModifiers.Items.Count >= 16)
                            {
                                this.lbCharModifiers.SelectedIndex = 15;
                            }
                            break;

                        case Keys.U:
                            if (this.lbCharModifiers.Items.Count >= 10)
                            {
                                this.lbCharModifiers.SelectedIndex = 9;
                            }
                            break;

                        case Keys.Y:
                            if (this.lbCharModifiers.Items.Count >= 14)
                            {
                                this.lbCharModifiers.SelectedIndex = 13;
                            }
                            break;

                        // A repeat of the typed letter toggles between the first two items; with
                        // 'k' typed, pressing K moves from 0 to 1 and back. A typed letter that
                        // has its own shortcut case above, such as 'a', jumps there instead.
                        default:
                            if (this.strLastPressedKey.ToUpper() == e.KeyCode.ToString())
                            {
                                if (this.lbCharModifiers.SelectedIndex == 1)
                                {
                                    this.lbCharModifiers.SelectedIndex = 0;
                                }
                                else
                                {
                                    this.lbCharModifiers.SelectedIndex = 1;
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Works on the list of alternative letters. Exceptions such as a failed lookup are
        /// reported and the dialog stays open, unlike in Load.
        /// </summary>
        private void lbMainChars_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                bool blShowCombinations = false;
                if (e.KeyCode == Keys.Return)
                {
                    this.strSelectedSinChar = this.lbMainChars.SelectedItem.ToString().Trim();
                    base.DialogResult = DialogResult.OK;
                }
                else if (e.KeyCode == Keys.M)
                {
                    // M is tested before the letter shortcuts, so it always opens the combinations
                    // of the highlighted letter at the first item. GetKeyBoardChars turns the
                    // shown Sinhala text back into a key string for PopulateListOfCombinations.
                    this.lbMainChars.Visible = false;
                    this.PopulateListOfCombinations(this.clsDA.GetKeyBoardChars(this.lbMainChars.SelectedItem.ToString()));
                    this.lbCharModifiers.Visible = true;
                    this.lbCharModifiers.SelectedIndex = 0;
                    this.lbCharModifiers.Focus();
                }
                else if (e.KeyCode == Keys.Space)
                {
                    // Space cycles through the letters with wraparound and leaves the combination
                    // list untouched.
                    if (this.lbMainChars.SelectedIndex < (this.lbMainChars.Items.Count - 1))
                    {
                        this.lbMainChars.SelectedIndex++;
                    }
                    else
                    {
                        this.lbMainChars.SelectedIndex = 0;
                    }
                }
                else if ((e.KeyCode == Keys.Escape) || (e.KeyCode == Keys.Back))
                {
                    this.strSelectedSinChar = "\0";
                    this.lbMainChars.Visible = false;
                    base.DialogResult = DialogResult.OK;
                }
                else
                {
                    // The combination list is rebuilt for every remaining key, arrows included,
                    // before the code knows whether the view will switch. Keys that set no flag
                    // leave it rebuilt but hidden.
                    this.PopulateListOfCombinations(this.clsDA.GetKeyBoardChars(this.lbMainChars.SelectedItem.ToString()));
                    switch (e.KeyCode)
                    {
                        // Same positions as the shortcuts in lbCharModifiers_KeyDown. Here each
                        // shortcut also switches to the combinations, even when the list is too
                        // short for the jump.
                        case Keys.A:
                            if (this.lbCharModifiers.Items.Count >= 3)
                            {
                                this.lbCharModifiers.SelectedIndex = 2;
                            }
                            blShowCombinations = true;
                            break;

                        case Keys.E:
                            if (this.lbCharModifiers.Items.Count >= 10)
                            {
                                this.lbCharModifiers.SelectedIndex = 7;
                            }
                            blShowCombinations = true;
                            break;

                        case Keys.I:
                            if (this.lbCharModifiers.Items.Count >= 8)
                            {
                                this.lbCharModifiers.SelectedIndex = 5;
                            }
                            blShowCombinations = true;
                            break;

                        case Keys.O:
                            if (this.lbCharModifiers.Items.Count >= 12)
                            {
                                this.lbCharModifiers.SelectedIndex = 11;
                            }
                            blShowCombinations = true;
                            break;

                        case Keys.R:
                            if (this.lbCharModifiers.Items.Count >= 16)
                            {
                                this.lbCharModifiers.SelectedIndex = 15;
                            }
                            blShowCombinations = true;
                            break;

                        case Keys.U:
                            if (this.lbCharModifiers.Items.Count >= 10)
                            {
                                this.lbCharModifiers.SelectedIndex = 9;
                            }
                            blShowCombinations = true;
                            break;

                        case Keys.Y:
                            if (this.lbCharModifiers.Items.Count >= 14)
                            {
                                this.lbCharModifiers.SelectedIndex = 13;
                            }
                            blShowCombinations = true;
                            break;

                        default:
                            // Any other key counts only when it repeats the typed letter; for
                            // example, with 'b' typed, pressing B opens the combinations of the
                            // highlighted letter.
                            if (this.strLastPressedKey.ToUpper() == e.KeyCode.ToString())
                            {
                                blShowCombinations = true;
                            }
                            break;
                    }
                    // Only keys that set blShowCombinations switch the view from the letter list to
                    // its combinations. When the same letter as the one first typed is pressed
                    // again, the view starts at the bare form, index 0.
                    if (blShowCombinations)
                    {
                        this.lbMainChars.Visible = false;
                        this.lbCharModifiers.Visible = true;
                        this.lbCharModifiers.Focus();
                        if (this.strLastPressedKey.ToUpper() == e.KeyCode.ToString())
                        {
                            this.lbCharModifiers.SelectedIndex = 0;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Messages.clsMessages.ShowErrorMsg(exception.ToString());
            }
        }

        private void lbMainChars_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void PopulateListOfCombinationsX(string KeyVal)
        {
            try
            {
                this.lbCharModifiers.Items.Clear();
                this.lbCharModifiers.Items.Add(KeyVal);
                if (KeyVal == "W")
                {
                    this.lbCharModifiers.Items.Add(KeyVal + "!");
                }
                else if (((KeyVal != "b") && (KeyVal != "B")) && (KeyVal != "¿"))
                {
                    if (KeyVal == "t")
                    {
                        this.lbCharModifiers.Items.Add(KeyVal + "a");
                    }
                    else
                    {
                        if (KeyVal == "o")
                        {
                            this.lbCharModifiers.Items.Add('Þ');
                        }
                        else if (KeyVal == "|")
                        {
                            this.lbCharModifiers.Items.Add(@"\");
                        }
                        else
                        {
                            this.lbCharModifiers.Items.Add(KeyVal + "d");
                        }
                        if (KeyVal == "r")
                        {
                            this.lbCharModifiers.Items.Add("/");
                            this.lbCharModifiers.Items.Add("?");
                        }
                        else
                        {
                            this.lbCharModifiers.Items.Add(KeyVal + "e");
                            this.lbCharModifiers.Items.Add(KeyVal + "E");
                        }
                        if (KeyVal != "w")
                        {
                            this.lbCharModifiers.Items.Add(KeyVal + "a");
                            if (((KeyVal == "l") || (KeyVal == ";")) || ((KeyVal == ".") || (KeyVal == "N")))
                            {
                                this.lbCharModifiers.Items.Add(KeyVal + "=");
                                this.lbCharModifiers.Items.Add(KeyVal + "+");
                            }
                            else if (KeyVal == "r")
                            {
                                this.lbCharModifiers.Items.Add(KeyVal + "e");
                                this.lbCharModifiers.Items.Add(KeyVal + "E");
                            }
                            else if (KeyVal == "o")
                            {
                                this.lbCharModifiers.Items.Add('ÿ');
                                this.lbCharModifiers.Items.Add('¥');
                            }
                            else if (KeyVal == "|")
                            {
                                this.lbCharModifiers.Items.Add('÷');
                                this.lbCharModifiers.Items.Add('ª');
                            }
                            else
                            {
                                this.lbCharModifiers.Items.Add(KeyVal + "q");
                                this.lbCharModifiers.Items.Add(KeyVal + "Q");
                            }
                            this.lbCharModifiers.Items.Add(KeyVal + "s");
                            this.lbCharModifiers.Items.Add(KeyVal + "S");
                            this.lbCharModifiers.Items.Add("f" + KeyVal);
                            this.lbCharModifiers.Items.Add("f" + KeyVal + "a");
                            this.lbCharModifiers.Items.Add("f" + KeyVal + 'd');
                            this.lbCharModifiers.Items.Add("f" + KeyVal + "d" + "a");
                            if (KeyVal == "o")
                            {
                                this.lbCharModifiers.Items.Add('ø');
                                this.lbCharModifiers.Items.Add("ø" + 'd');
                                this.lbCharModifiers.Items.Add("ø" + "e");
                                this.lbCharModifiers.Items.Add("ø" + "E");
                                this.lbCharModifiers.Items.Add("ø" + "s");
                                this.lbCharModifiers.Items.Add("ø" + "S");
                                this.lbCharModifiers.Items.Add(KeyVal + "DD");
                            }
                            else if (KeyVal != "|")
                            {
                                this.lbCharModifiers.Items.Add(KeyVal + "%");
                                this.lbCharModifiers.Items.Add(KeyVal + "%" + 'd');
                                this.lbCharModifiers.Items.Add(KeyVal + "%e");
                                this.lbCharModifiers.Items.Add(KeyVal + "%E");
                                this.lbCharModifiers.Items.Add(KeyVal + "s%");
                                this.lbCharModifiers.Items.Add(KeyVal + "S%");
                                this.lbCharModifiers.Items.Add(KeyVal + "DD");
                            }
                            this.lbCharModifiers.Items.Add("f" + KeyVal + "!");
                            this.lbCharModifiers.Items.Add("ff" + KeyVal);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.lbCharModifiers.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds the combination list by looking up the key string with each suffix appended.
        /// Every 'a' is first removed from the key, except when the key is "a" itself. So "ka"
        /// becomes "k" and yields lookups "k", "ka", "kaa" and so on through "kroo". "Mba" becomes
        /// "Mb", and "A" keeps its capital because Replace is case-sensitive. At most 27 items
        /// result.
        /// </summary>
        private void PopulateListOfCombinations(string KeyVal)
        {
            // The order of these suffixes fixes the list positions that the key-handler shortcuts
            // select, so reordering them moves every shortcut.
            string[] arSuffixes = new string[] {
                "", "a", "aa", "ae", "aae", "i", "ii", "e", "ee", "u", "uu", 
                "o", "oo", "au", "ai", "ra", "raa", "re", "ree", "ru", "ruu", 
                "rae", "raae", "ri", "rii", "ro", "roo"
             };
            string strSinChar = "";
            try
            {
                this.lbCharModifiers.Items.Clear();
                // "u" gets only two lookups, "u" and "uu", so only the Space, arrow and
                // repeat-letter moves reach its items.
                if (KeyVal == "u")
                {
                    this.lbCharModifiers.Items.Add(this.clsDA.GetSinhalaCharacter("u"));
                    this.lbCharModifiers.Items.Add(this.clsDA.GetSinhalaCharacter("uu"));
                }
                else if (((KeyVal != "i") && (KeyVal != "I")) && (KeyVal != "Lu"))
                {
                    // The check for "i", "I" and "Lu" runs on the raw key, so "ia" still reaches
                    // the loop as "i". Nothing is added for the three excluded keys.
                    if (!KeyVal.Equals("a"))
                    {
                        KeyVal = KeyVal.Replace("a", "");
                    }
                    for (int i = 0; i < arSuffixes.Length; i++)
                    {
                        // Lookups that come back blank are skipped. When that happens, list
                        // positions no longer match arSuffixes indices, and the letter shortcuts in
                        // the key handlers land on different suffixes.
                        strSinChar = this.clsDA.GetSinhalaCharacter(KeyVal + arSuffixes[i]);
                        if (!strSinChar.Trim().Equals(""))
                        {
                            this.lbCharModifiers.Items.Add(strSinChar);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // With no items, as for "i", "I" or "Lu", this assignment throws
                // ArgumentOutOfRangeException out of the method, because finally still runs after
                // the empty catch. Load and lbMainChars_KeyDown then report it. A lookup that
                // throws mid-loop leaves the items added so far.
                this.lbCharModifiers.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the modifier list with 14 fixed key strings for list type "M", and some carry two
        /// leading spaces that Return trims away. Any failure cancels the dialog.
        /// </summary>
        private void PopulateListOfModifiers()
        {
            try
            {
                this.lbCharModifiers.Items.Clear();
                this.lbCharModifiers.Items.Add("f");
                this.lbCharModifiers.Items.Add("d");
                this.lbCharModifiers.Items.Add("e");
                this.lbCharModifiers.Items.Add("E");
                this.lbCharModifiers.Items.Add("a");
                this.lbCharModifiers.Items.Add("  q");
                this.lbCharModifiers.Items.Add("  Q");
                this.lbCharModifiers.Items.Add("  s");
                this.lbCharModifiers.Items.Add("  S");
                this.lbCharModifiers.Items.Add("  =");
                this.lbCharModifiers.Items.Add("  +");
                this.lbCharModifiers.Items.Add("  %");
                this.lbCharModifiers.Items.Add("!");
                this.lbCharModifiers.Items.Add("D");
                // The main list is hidden because the modifiers share its position.
                this.lbCharModifiers.Visible = true;
                this.lbMainChars.Visible = false;
                this.lbCharModifiers.SelectedIndex = 0;
            }
            catch
            {
                base.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Builds one bold font at flFontSize * flZoomFactor and shares it between both lists, then
        /// sets the form height from the main list. A failure, such as a size of 0 that Font
        /// rejects, is swallowed and leaves the earlier font in place.
        /// </summary>
        private void SetFont()
        {
            try
            {
                Font font = new Font(this.strFontName, this.flFontSize * this.flZoomFactor, FontStyle.Bold);
                this.lbCharModifiers.Font = font;
                this.lbMainChars.Font = font;
                this.Height = this.lbMainChars.Height;
            }
            catch
            {
            }
        }
    }
}
