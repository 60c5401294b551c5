/*
 * Loads encrypted XML data files into DataSets and answers lookups on them: a character map that
 * translates between keyboard sequences and Sinhala characters, the list of character maps, and a
 * word dictionary whose rows hold an ID, a word (SW) and a computed value (SEV). Each file is
 * decrypted through clsSecurity into a TextReader and read with DataSet.ReadXml. Every change is
 * saved by writing the whole DataSet to a MemoryStream and handing it to EncryptFile over the same
 * path. The character lookups need InitDSChars, which the one-argument constructor runs, and the
 * dictionary lookups need InitDSDictionary to have run first.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SinhalaNotepad.Security;
using SinhalaNotePad.Common;

namespace SinhalaNotePad.DAL
{
    class clsDataAccess
    {
        /// <summary>
        /// Name of the character map; InitDSChars turns it into a file name by adding ".enc", so
        /// "X" loads "X.enc" from glbDataFilesPath.
        /// </summary>
        string strCharMap = ""; 
        /// <summary>
        /// Loaded by InitDSChars and read by GetKeyBoardChars and GetSinhalaCharacter; with the
        /// parameterless constructor it stays null, and both lookups then return "" from their
        /// catch blocks.
        /// </summary>
        DataSet dsChars;
        /// <summary>
        /// Loaded only by InitDSDictionary; AddWordToSinglishDictionary, isWordFoundInDic and
        /// getSuggestions all read it, so that call must come first.
        /// </summary>
        DataSet dsDictionary;

        public clsDataAccess()
        {

        }

        public clsDataAccess(string CharMapName)
        {
            strCharMap = CharMapName; 
            InitDSChars();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted Select literal: O'Neil
        /// becomes O''Neil, and null becomes "".
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Used for LIKE patterns, where '*' and '%' are wildcards and '[' and ']' delimit escapes;
        /// each of these is wrapped in brackets so it matches literally, e.g. "a*b" becomes "a[*]b"
        /// and "[" becomes "[[]". Quotes are doubled as in EscapeFilterValue.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (value == null)
                return "";

            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Decrypts the character-maps file on every call and returns all its tables in a new
        /// DataSet; nothing is cached in the fields.
        /// </summary>
        public DataSet GetCharacterMapsDS()

        {
            clsSecurity objSecurity = new clsSecurity();
            TextReader tr = objSecurity.DecryptFile(clsGlobal.glbCharacterMapsFile, clsGlobal.glbKey);

            DataSet ds = new DataSet("DS"); 
            ds.ReadXml(tr);
            tr.Close(); 

            return ds; 
        }

        /// <summary>
        /// Rereads and decrypts the character-maps file on every call, then returns the rows of its
        /// first table whose MapName equals the given name. An empty array means no map matched.
        /// </summary>
        public DataRow[] GetCharacterMapDetails(string CharacterMapName)
        {
            DataRow[] selectedRow;
            TextReader tr; 

            clsSecurity objSecurity = new clsSecurity(); 
            DataSet ds = new DataSet();

            tr = objSecurity.DecryptFile(clsGlobal.glbCharacterMapsFile, clsGlobal.glbKey);

            ds.ReadXml(tr);
            tr.Close(); 

            selectedRow = ds.Tables[0].Select("MapName='"+ EscapeFilterValue(CharacterMapName) + "'");

            return selectedRow; 
        }


        /// <summary>
        /// Reverse lookup: finds the keyboard sequence (EnglishChar) for a Sinhala character.
        /// Select compares strings by the DataTable's rules, which by default ignore case, so the
        /// loop keeps only a row whose value is exactly equal. A missing match, a null argument or
        /// an unloaded map all give "".
        /// </summary>
        public string GetKeyBoardChars(string SinhalaChars)
        {
           string strFilter = "";

            try
            {
               
                strFilter = "SinhalaChar ='" + EscapeFilterValue(SinhalaChars) + "'";

                DataRow[] result = dsChars.Tables[0].Select(strFilter);
                   

                for (int i =0; i<result.Length; i++)
                {
                    if (result[i]["SinhalaChar"].Equals(SinhalaChars.ToString()))
                    {
                        return result[i]["EnglishChar"].ToString(); 
                    }
                }

                return "";
            }
            catch
            {
                return ""; 
            }
        }

        /// <summary>
        /// Maps a typed keyboard sequence to its Sinhala character. The Equals check matters here
        /// because Select would also return rows differing only in case, e.g. "a" and "A", which
        /// can map to different characters.
        /// </summary>
        public string GetSinhalaCharacter(string KeyBoardChars)
        {
            string strFilter = ""; 

            try
            {
                strFilter = "EnglishChar ='" + EscapeFilterValue(KeyBoardChars) + "'";

                DataRow[] result = dsChars.Tables[0].Select(strFilter, "EnglishChar"); 

                for (int i = 0; i < result.Length; i++)
                {
                    if (result[i]["EnglishChar"].Equals(KeyBoardChars.ToString()))
                    {
                        return result[i]["SinhalaChar"].ToString(); 
                    }
                }

                return ""; 
            }
            catch
            {
                return ""; 
            }
        }

        /// <summary>
        /// Replaces dsChars with a fresh load of the map named by strCharMap; calling it again
        /// rereads the file.
        /// </summary>
        public void InitDSChars()
        {
            clsSecurity objSecurity = new clsSecurity();
            TextReader tr = objSecurity.DecryptFile(clsGlobal.glbDataFilesPath + this.strCharMap + ".enc", clsGlobal.glbKey);

            dsChars = new DataSet("DS");           
            dsChars.ReadXml(tr);
            tr.Close(); 
        }

        /// <summary>
        /// Replaces dsDictionary with the current contents of the dictionary file.
        /// ReIndexDictionary and ReGenerateNewDic call it first so they work from what is on disk.
        /// </summary>
        public void InitDSDictionary()
        {
            clsSecurity objSecurity = new clsSecurity();
            TextReader tr = objSecurity.DecryptFile(clsGlobal.glbSinglisDictionaryFile, clsGlobal.glbKey);

            dsDictionary = new DataSet("DS");
            dsDictionary.ReadXml(tr);
            tr.Close();  
        }

        /// <summary>
        /// Adds the word only if no row has exactly the same SW, then rewrites the whole dictionary
        /// file. It returns true for a word that was already present too; false only when an
        /// exception was shown in a message box.
        /// </summary>
        public bool AddWordToSinglishDictionary(string NewSinglishWord)
        {
            try
            {
                string strFilter = "";
                bool isWordFound = false;
                int NewID = 0;

                clsSecurity objSecure = new clsSecurity();

                strFilter = "SW='" + EscapeFilterValue(NewSinglishWord) + "'";
                DataRow[] result = dsDictionary.Tables[0].Select(strFilter);

                foreach (DataRow childRow in result)
                {
                    if(childRow["SW"].ToString().Equals(NewSinglishWord))
                    {
                        isWordFound = true; 
                        break;
                    }
                }

                if (!isWordFound)
                {
                    // IDs follow the row count, so with 10 rows the new word gets ID 11.
                    NewID = dsDictionary.Tables[0].Rows.Count + 1;
                    DataRow dr = dsDictionary.Tables[0].NewRow();
                    dr["ID"] = NewID;
                    dr["SW"] = NewSinglishWord;
                    dr["SEV"] = clsGlobal.Compute(NewSinglishWord);
                    dsDictionary.Tables[0].Rows.Add(dr);
                    dsDictionary.AcceptChanges();

                    MemoryStream ms = new MemoryStream();
                    dsDictionary.WriteXml(ms);
                    objSecure.EncryptFile(ms, Common.clsGlobal.glbSinglisDictionaryFile, Common.clsGlobal.glbKey);
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Works on its own copy read from the file, not on dsDictionary, which keeps its old
        /// contents until InitDSChars' dictionary counterpart, InitDSDictionary, is called. The
        /// file is decrypted before the try block, so a failure there is thrown to the caller
        /// instead of being shown.
        /// </summary>
        public bool BulkWriteToSinglishDictionary(string []SinglishWord )
        {
            DataSet dsSD = new DataSet("SinglishDic"); 
            string strFilter = "";
            DataRow[] result;  
            bool isWordFound = false;
            int NewID = 0; 

            clsSecurity objSecure = new clsSecurity();
            TextReader tr = objSecure.DecryptFile(Common.clsGlobal.glbSinglisDictionaryFile, Common.clsGlobal.glbKey);

            try
            {

                dsSD.ReadXml(tr);
                tr.Close();

                // Recomputes SEV for every existing row, passing the word's length as a second
                // argument, so the file is rewritten with new values even when the array is empty
                // or all its words are present.
                foreach (DataRow dr in dsSD.Tables[0].Rows)
                {
                    dr["SEV"] = clsGlobal.Compute(dr["SW"].ToString(), dr["SW"].ToString().Length);
                }
                
                dsSD.AcceptChanges(); 
                

                for (int i = 0; i < SinglishWord.Length; i++ )
                {
                    // Each new word is added to dsSD before the next is checked, so a word
                    // repeated in the array is added only once.
                    strFilter = "SW='" + EscapeFilterValue(SinglishWord[i].ToString()) + "'"; 
                    result = dsSD.Tables[0].Select(strFilter);
                    
                    foreach (DataRow childRow in result)
                    {
                        if (childRow["SW"].ToString().Equals(SinglishWord[i].ToString()))
                        {
                            isWordFound = true;
                            break;
                        }
                    }

                    
                    if (!isWordFound)
                    {

                        result = dsSD.Tables[0].Select("","ID desc"); 
                        NewID = int.Parse(result[0]["ID"].ToString()) + 1;
                        NewID = dsSD.Tables[0].Rows.Count + 1;

                        // The new row's ID is the row count plus one, so with 40 rows it is 41.
                        DataRow dr = dsSD.Tables[0].NewRow();
                        dr["ID"] = NewID;
                        dr["SW"] = SinglishWord[i].ToString();
                        dr["SEV"] = clsGlobal.Compute(SinglishWord[i].ToString());
                        dsSD.Tables[0].Rows.Add(dr);
                        dsSD.AcceptChanges();
                    }

                   // Reset for the next word, since the flag is declared outside the loop.
                   isWordFound = false; 
                }
                
                MemoryStream ms = new MemoryStream(); 
                dsSD.WriteXml(ms);
                objSecure.EncryptFile(ms, Common.clsGlobal.glbSinglisDictionaryFile, Common.clsGlobal.glbKey);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false; 
            }
        }

        /// <summary>
        /// Exact, case-sensitive membership test on dsDictionary; it has no try block, so an
        /// unloaded dictionary makes it throw.
        /// </summary>
        public bool isWordFoundInDic( string SinglishWord)
        {
            bool isWordFound = false; 

            DataRow[] result = dsDictionary.Tables[0].Select("SW='" + EscapeFilterValue(SinglishWord) + "'"); 

            foreach (DataRow childRow in result)
            {
                if (childRow["SW"].ToString().Equals(SinglishWord))
                {
                    isWordFound = true;
                    break;
                }
            }

            return isWordFound; 
        }

        /// <summary>
        /// Returns every word whose SEV starts with the given value, each followed by a comma: two
        /// matches "amma" and "ammi" give "amma,ammi,", and none gives "".
        /// </summary>
        public string getSuggestions(string strSndExVal)
        {
            string strFilter = "SEV LIKE '" + EscapeLikeValue(strSndExVal) + "%'";
            DataRow[] result;
           
            StringBuilder sbSugg = new StringBuilder();

            result = dsDictionary.Tables[0].Select(strFilter); 
            for (int i = 0; i < result.Length; i++)
            {
                sbSugg.Append(result[i]["SW"].ToString()+",");
            }
            return sbSugg.ToString(); 
        }


        /// <summary>
        /// Reloads the dictionary, sorts all rows by SEV, drops a row when its SW equals that of
        /// the row just before it in that order, renumbers IDs from 1 and saves the result.
        /// Cancelling the prompt returns false with the file untouched.
        /// </summary>
        public bool ReIndexDictionary()
        {
            try
            {
                InitDSDictionary();   
                DataRow[] result;
                DataSet dsNewIndexed = new DataSet("DS");
                DataRow dr;
                string PreviousWord = "";

                // Clone copies the table layout but no rows.
                dsNewIndexed = dsDictionary.Clone();
                // The LIKE '%' filter matches every row; the SEV sort is what brings rows with the
                // same word next to each other.
                result = dsDictionary.Tables[0].Select("ID LIKE '%'", "SEV");

                if (MessageBox.Show("You are about to re-index " + result.Length.ToString() + " words. Press OK to continue.", Messages.clsMessages.strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    return false;

                for (int i = 0; i < result.Length; i++)
                {
                    if (!PreviousWord.Equals(result[i]["SW"].ToString()))
                    {
                        dr = dsNewIndexed.Tables[0].NewRow();
                        // The ID follows the rows kept so far, so skipped duplicates leave no gaps
                        // in the numbering.
                        dr["ID"] = dsNewIndexed.Tables[0].Rows.Count + 1;
                        dr["SW"] = result[i]["SW"].ToString();
                        dr["SEV"] = result[i]["SEV"].ToString();
                        dsNewIndexed.Tables[0].Rows.Add(dr);
                        PreviousWord = result[i]["SW"].ToString(); 
                    }
                }
                dsNewIndexed.AcceptChanges();

                MemoryStream ms = new MemoryStream();
                dsNewIndexed.WriteXml(ms);
                clsSecurity objSecure = new clsSecurity();
                objSecure.EncryptFile(ms, Common.clsGlobal.glbSinglisDictionaryFile, Common.clsGlobal.glbKey);

                InitDSDictionary(); // to refresh the new indexed dictionary in the memory.


                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }


        public bool ReGenerateNewDic()
        {
            try
            {
                InitDSDictionary();

                DataSet dsSmallDic = new DataSet();
                // The plain XML file is read only for its table layout; Clone below keeps that
                // layout and none of its rows.
                dsSmallDic.ReadXml(Application.StartupPath + @"\DataFiles\SmallDic.xml");

                DataSet dsNewSmallDic = new DataSet("DS"); 
                dsNewSmallDic = dsSmallDic.Clone(); 

                // Copies every dictionary row, ID included, without removing duplicates, then
                // writes the encrypted SmallDic.enc beside the XML file.
                foreach (DataRow dr in dsDictionary.Tables[0].Rows)
                {
                    DataRow drNew = dsNewSmallDic.Tables[0].NewRow();
                    drNew["ID"] = dr["ID"].ToString();
                    // Reads the columns SW and SEV, the ones the dictionary is written with.
                    drNew["SW"] = dr["SW"].ToString();
                    drNew["SEV"] = dr["SEV"].ToString();
                    dsNewSmallDic.Tables[0].Rows.Add(drNew); 
                }

                dsNewSmallDic.AcceptChanges();

                clsSecurity objSecure = new clsSecurity();

                MemoryStream ms = new MemoryStream();
                dsNewSmallDic.WriteXml(ms);
                objSecure.EncryptFile(ms, Application.StartupPath + @"\DataFiles\SmallDic.enc", Common.clsGlobal.glbKey);
              
                return true; 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString()); 
                return false;
            }
        }


    }
}
