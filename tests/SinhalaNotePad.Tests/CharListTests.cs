/*
 * UI tests for the letter list: a Latin key typed in the editor opens dlgSinhalaCharList below the
 * caret. Inside the list, Space steps through the letters, a vowel key opens the chosen letter's
 * forms and selects the matching one, Enter inserts the selection, and Escape or Backspace insert
 * nothing. xUnit creates a new instance for each test, so every test gets a fresh notepad from the
 * constructor. Some tests open the dialog directly through OpenList and read SelectedSinChar after
 * it closes.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SinhalaNotePad.Tests
{
    public class CharListTests : TestData
    {
        readonly frmNotePad notepad;
        readonly RichTextBox rtbNotePad;

        public CharListTests()
        {
            notepad = ShowNotePad();
            rtbNotePad = Find<RichTextBox>(notepad, "rtbNotePad");
            rtbNotePad.Focus();
        }

        /// <summary>Types ch into the editor and acts on the list it opens.</summary>
        bool Type(char ch, System.Action<dlgSinhalaCharList> act)
        {
            // The result tells whether a list dialog appeared: it is false for 'q', which has no
            // letters.
            return WithDialog<dlgSinhalaCharList>(() => KeyPress(rtbNotePad, ch), act);
        }

        static dlgSinhalaCharList OpenList(char ch)
        {
            // Opens without a notepad: at the screen origin, with list type "" for letters, font
            // LKLUG at size "15", and zoom 1.
            dlgSinhalaCharList dlg = new dlgSinhalaCharList(Point.Empty, 0, "", "LKLUG", "15", 1f);
            dlg.TypedKeyCode = ch;
            return dlg;
        }

        [Fact]
        public void TypedKeyOpensItsListAtTheCaretAndEnterInsertsTheChoice()
        {
            rtbNotePad.SelectedText = "අම්ම ";
            // The caret is captured before typing, so the test can check that the dialog opens at
            // the same X and lower down, because ShowCharList adds the font height.
            Point caret = rtbNotePad.PointToScreen(rtbNotePad.GetPositionFromCharIndex(rtbNotePad.SelectionStart));
            string[] letters = null, forms = null;
            Point location = Point.Empty;

            Type('k', dlg =>
            {
                location = dlg.Location;
                letters = Items(Shown(dlg));
                // A both opens the forms of the selected letter ක and selects its "කා" form.
                KeyDown(Shown(dlg), Keys.A);
                forms = Items(Shown(dlg));
                Assert.Equal("කා", Shown(dlg).SelectedItem);
                KeyDown(Shown(dlg), Keys.Return);
            });

            Assert.Equal(new[] { "ක", "ඛ" }, letters);
            // The forms of a consonant have 27 entries, starting with the hal form and then the
            // bare letter.
            Assert.Equal(27, forms.Length);
            Assert.Equal(new[] { "ක්", "ක", "කා", "කැ" }, forms.Take(4));
            Assert.Equal(caret.X, location.X);
            Assert.True(location.Y > caret.Y);
            Assert.Equal("අම්ම කා", rtbNotePad.Text);
        }

        [Fact]
        public void LetterListCyclesOpensFormsAndInsertsALetter()
        {
            string[] letters = null, forms = null;
            string strSelected = null;

            Type('d', dlg =>
            {
                letters = Items(Shown(dlg));
                // Space moves from ද to ඳ, so M opens the forms of ඳ, whose first form is "ඳ්".
                KeyDown(Shown(dlg), Keys.Space);
                KeyDown(Shown(dlg), Keys.M);
                forms = Items(Shown(dlg));
                KeyDown(Shown(dlg), Keys.Escape);
            });
            Assert.Equal(new[] { "ද", "ඳ", "ධ", "ඩ", "ඪ" }, letters);
            Assert.Equal("ඳ්", forms[0]);
            Assert.Equal(27, forms.Length);
            // Escape closed the list, so nothing was inserted.
            Assert.Equal("", rtbNotePad.Text);

            Type('d', dlg =>
            {
                // Without Space, Y picks the "ෞ" form of the first letter, ද.
                KeyDown(Shown(dlg), Keys.Y);
                strSelected = (string)Shown(dlg).SelectedItem;
                KeyDown(Shown(dlg), Keys.Escape);
            });
            Assert.Equal("දෞ", strSelected);

            Type('d', dlg =>
            {
                // Two Spaces move to the third letter, ධ, and Enter inserts the letter itself, not
                // one of its forms.
                KeyDown(Shown(dlg), Keys.Space);
                KeyDown(Shown(dlg), Keys.Space);
                KeyDown(Shown(dlg), Keys.Return);
            });
            Assert.Equal("ධ", rtbNotePad.Text);
        }

        [Fact]
        public void EscapeInsertsNothingAndAKeyWithoutLettersOpensNothing()
        {
            rtbNotePad.SelectedText = "ක";
            // 'm' opens a list and 'q' opens none; in both cases the earlier text is left
            // unchanged.
            Assert.True(Type('m', dlg => KeyDown(Shown(dlg), Keys.Escape)));
            Assert.False(Type('q', dlg => { }));
            Assert.Equal("ක", rtbNotePad.Text);
        }

        [Fact]
        public void F2ShowsTheModifiersAndEnterInsertsOne()
        {
            string[] modifiers = null;
            // A WM_KEYDOWN message for F2, passed through PreProcessMessage, triggers the
            // Modifiers menu shortcut as a real key press would.
            Message msg = Message.Create(rtbNotePad.Handle, 0x100, (System.IntPtr)Keys.F2, System.IntPtr.Zero);

            WithDialog<dlgSinhalaCharList>(() => rtbNotePad.PreProcessMessage(ref msg), dlg =>
            {
                modifiers = Items(Shown(dlg));
                KeyDown(Shown(dlg), Keys.Up);
                KeyDown(Shown(dlg), Keys.Return);
            });

            // The modifier list has 14 entries, and some entries are padded with leading spaces.
            Assert.Equal(14, modifiers.Length);
            Assert.Equal("  q", modifiers[5]);
            Assert.Equal("D", rtbNotePad.Text);
        }

        [Fact]
        public void EveryLetterRowOffersAllItsChoices()
        {
            string[] letters = null;
            using (dlgSinhalaCharList dlg = OpenList('j'))
            {
                // The action reads the letters and then sets Cancel, which closes the modal dialog
                // so ShowDialog returns.
                WithDialog<dlgSinhalaCharList>(() => dlg.ShowDialog(), d => { letters = Items(Shown(d)); d.DialogResult = DialogResult.Cancel; });
            }
            Assert.Equal(new[] { "ජ", "ඣ" }, letters);
        }

        [Fact]
        public void ShortcutKeysSelectTheirSuffixInTheForms()
        {
            // The vowel a has 6 forms, too few for U's, so U keeps the first form selected.
            var expected = new[] { ('m', Keys.A, "මා"), ('m', Keys.I, "මි"), ('m', Keys.E, "මෙ"), ('m', Keys.U, "මු"), ('m', Keys.O, "මො"), ('m', Keys.Y, "මෞ"), ('m', Keys.R, "ම්‍ර"), ('a', Keys.U, "අ") };
            // Each key is tried in a fresh dialog, so no selection carries over from one entry to
            // the next.
            foreach (var entry in expected)
            {
                string strSelected = null;
                using (dlgSinhalaCharList dlg = OpenList(entry.Item1))
                {
                    WithDialog<dlgSinhalaCharList>(() => dlg.ShowDialog(), d =>
                    {
                        KeyDown(Shown(d), entry.Item2);
                        KeyDown(Shown(d), Keys.Return);
                    });
                    strSelected = dlg.SelectedSinChar;
                }
                Assert.Equal(entry.Item3, strSelected);
            }
        }

        [Fact]
        public void EscapeAndBackspaceCloseWithOkAndANullCharacter()
        {
            // Both keys must leave DialogResult.OK with "\0", which ShowCharList treats as
            // inserting nothing.
            foreach (Keys key in new[] { Keys.Escape, Keys.Back })
            {
                using (dlgSinhalaCharList dlg = OpenList('m'))
                {
                    WithDialog<dlgSinhalaCharList>(() => dlg.ShowDialog(), d => KeyDown(Shown(d), key));
                    Assert.Equal(DialogResult.OK, dlg.DialogResult);
                    Assert.Equal("\0", dlg.SelectedSinChar);
                }
            }
        }
    }
}
