/*
 * Tests for the dictionary features: right-click suggestions, Add to dictionary, Add all words,
 * Re-index, the sound value from clsGlobal.Compute, and dictionary lookups. DictionaryRows
 * decrypts the dictionary file with clsSecurity, so assertions check what was saved to disk and
 * not only the copy in memory. The assertions expect the file to start with 20 rows, so new words
 * get IDs from 21.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SinhalaNotePad.Common;
using SinhalaNotePad.DAL;
using SinhalaNotepad.Security;
using Xunit;

namespace SinhalaNotePad.Tests
{
    public class DictionaryTests : TestData
    {
        static RichTextBox Editor(frmNotePad notepad, string text, int caret)
        {
            RichTextBox rtbNotePad = Find<RichTextBox>(notepad, "rtbNotePad");
            // The text is inserted at the caret, and then the caret is moved to the given position
            // with no selection.
            notepad.SinhalaTextToEditor = text;
            rtbNotePad.Select(caret, 0);
            return rtbNotePad;
        }

        /// <summary>Opens the editor's right-click menu and returns its items.</summary>
        static ToolStripItem[] RightClick(RichTextBox rtbNotePad)
        {
            // Show raises Opening, which builds the items; the items are copied before the menu is
            // closed.
            rtbNotePad.ContextMenuStrip.Show(rtbNotePad, Point.Empty);
            ToolStripItem[] items = rtbNotePad.ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray();
            rtbNotePad.ContextMenuStrip.Close();
            return items;
        }

        DataRow[] DictionaryRows()
        {
            DataSet ds = new DataSet();
            // The decrypted text is read as a DataSet XML file whose first table holds the words.
            ds.ReadXml(new clsSecurity().DecryptFile(clsGlobal.glbSinglisDictionaryFile, clsGlobal.glbKey));
            return ds.Tables[0].Rows.Cast<DataRow>().ToArray();
        }

        [Fact]
        public void ASuggestionReplacesTheWordAndADictionaryWordGetsNone()
        {
            // Caret 7 falls inside "අම්මා", which spans characters 5 to 9, so the menu is built
            // for that word.
            RichTextBox rtbNotePad = Editor(ShowNotePad(), "අම්ම අම්මා", 7);

            ToolStripItem[] items = RightClick(rtbNotePad);
            Assert.Equal(new[] { "අම්ම", "Add to dictionary" }, items.Select(i => i.Text));
            Assert.True(items[1].Enabled);
            items[0].PerformClick();
            // Only the word at the caret was replaced, with the suggestion "අම්ම".
            Assert.Equal("අම්ම අම්ම", rtbNotePad.Text);

            // Position 2 is inside "අම්ම", which is in the dictionary, so there are no suggestions
            // and the add item is disabled.
            rtbNotePad.Select(2, 0);
            items = RightClick(rtbNotePad);
            Assert.Equal(new[] { "Add to dictionary" }, items.Select(i => i.Text));
            Assert.False(items[0].Enabled);
        }

        [Fact]
        public void AnAddedWordIsSavedAndCountsAfterARestart()
        {
            RightClick(Editor(ShowNotePad(), "ලමය", 1)).Single(i => i.Text == "Add to dictionary").PerformClick();

            DataRow added = DictionaryRows().Last();
            // The item order is ID, Singlish word and sound value; ID 21 follows the 20 starting
            // rows.
            Assert.Equal(new object[] { "21", "lamaya", "la:5C" }, added.ItemArray);

            // A new notepad reloads the dictionary from the file, so the saved word is now known.
            ToolStripItem[] items = RightClick(Editor(ShowNotePad(), "ලමය", 1));
            Assert.Equal(new[] { "Add to dictionary" }, items.Select(i => i.Text));
            Assert.False(items[0].Enabled);
        }

        [Fact]
        public void AddAllWordsAddsEachNewWordOnce()
        {
            frmNotePad notepad = ShowNotePad();
            RichTextBox rtbNotePad = Editor(notepad, "අම්ම පොතක්\nපොතක් බල්ලා", 0);

            ((ToolStripMenuItem)notepad.MainMenuStrip.Items["mnuDictionary"]).DropDownItems["mnuAddAllWords"].PerformClick();

            // "amma" was already in the dictionary and "pothak" appears twice, yet only the two
            // new words are added, once each.
            Assert.Equal(new[] { "pothak", "ballaa" }, DictionaryRows().Skip(20).Select(r => r["SW"]));
            Assert.Equal(new[] { "21", "22" }, DictionaryRows().Skip(20).Select(r => r["ID"]));
            // Position 7 is inside "පොතක්", now a dictionary word, so the menu shows only the
            // disabled add item.
            rtbNotePad.Select(7, 0);
            Assert.False(RightClick(rtbNotePad).Single().Enabled);
        }

        [Fact]
        public void ReIndexAsksThenNumbersTheWordsInOrderOfSoundValue()
        {
            frmNotePad notepad = ShowNotePad();
            RightClick(Editor(notepad, "ලමය", 1)).Single(i => i.Text == "Add to dictionary").PerformClick();
            ToolStripItem mnuReIndex = ((ToolStripMenuItem)notepad.MainMenuStrip.Items["mnuDictionary"]).DropDownItems["mnuReIndex"];
            byte[] before = File.ReadAllBytes(clsGlobal.glbSinglisDictionaryFile);

            // Cancelling the confirmation leaves the file byte for byte as it was.
            Assert.True(WithDialog<Form>(() => mnuReIndex.PerformClick(), box => box.DialogResult = DialogResult.Cancel));
            Assert.Equal(before, File.ReadAllBytes(clsGlobal.glbSinglisDictionaryFile));

            Assert.True(WithDialog<Form>(() => mnuReIndex.PerformClick(), box => box.DialogResult = DialogResult.OK));
            DataRow[] rows = DictionaryRows();
            // After OK, the IDs run from 1 to 21 in ordinal order of sound value.
            Assert.Equal(Enumerable.Range(1, 21).Select(i => i.ToString()), rows.Select(r => r["ID"]));
            Assert.Equal(rows.Select(r => (string)r["SEV"]).OrderBy(v => v, System.StringComparer.Ordinal), rows.Select(r => r["SEV"]));
            // The word added last, as ID 21, now stands beside the word of the same sound value.
            Assert.Equal(new[] { "lamayaa", "lamaya" }, rows.Skip(9).Take(2).Select(r => r["SW"]));
        }

        [Fact]
        public void SoundValueDropsNasalPrefixesAndPadding()
        {
            // "amma" and "ammaa" give the same value, so a doubled letter and a final long vowel
            // do not change it.
            Assert.Equal("a:5", clsGlobal.Compute("amma"));
            Assert.Equal("a:5", clsGlobal.Compute("ammaa"));
            Assert.Equal("ko:53", clsGlobal.Compute("kohomadha"));
            Assert.Equal("cha:5", clsGlobal.Compute("chama"));
            Assert.Equal(clsGlobal.Compute("dhara"), clsGlobal.Compute("Ndhara"));
            Assert.Equal(clsGlobal.Compute("bala"), clsGlobal.Compute("Mbala"));
            // A lone vowel and the empty string both give "", which is why the editor menu offers
            // no suggestions for them.
            Assert.Equal("", clsGlobal.Compute("a"));
            Assert.Equal("", clsGlobal.Compute(""));
        }

        [Fact]
        public void FiltersTakeQuotesAndWildcardsLiterally()
        {
            clsDataAccess clsDA = new clsDataAccess("LKLUG");
            clsDA.InitDSDictionary();

            // The result for "a:" includes an empty entry, which is why the editor splits
            // suggestions with RemoveEmptyEntries.
            Assert.Equal(new[] { "", "akka", "amma" }, clsDA.getSuggestions("a:").Split(',').OrderBy(w => w));
            // "*" and "%" are matched as plain characters, so no word matches.
            Assert.Equal("", clsDA.getSuggestions("a*"));
            Assert.Equal("", clsDA.getSuggestions("a'%"));
            // A quote in the word gives false instead of breaking the lookup.
            Assert.False(clsDA.isWordFoundInDic("it's"));
        }

        [Fact]
        public void AWordIsFoundOnlyInItsExactCase()
        {
            clsDataAccess clsDA = new clsDataAccess("LKLUG");
            clsDA.InitDSDictionary();

            Assert.True(clsDA.isWordFoundInDic("amma"));
            Assert.False(clsDA.isWordFoundInDic("Amma"));
            // Because lookups are case-sensitive, "Amma" counts as new even though "amma" exists,
            // and it is appended as its own row.
            Assert.True(clsDA.AddWordToSinglishDictionary("Amma"));
            Assert.True(clsDA.isWordFoundInDic("Amma"));
            Assert.Equal("Amma", DictionaryRows().Last()["SW"]);
        }
    }
}
