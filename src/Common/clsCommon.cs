/*
 * Converts words between Sinhala text and keyboard (Singlish) spelling by greedy longest-prefix
 * lookup against a clsDataAccess instance. Both conversion methods repeatedly take the longest
 * leading part of the remaining text that the lookup maps to a non-empty string, append that
 * result and continue with what is left. The second constructor builds the lookup for a named
 * character map, so the map is fixed for the life of an instance.
 */
namespace SinhalaNotePad.Common
{
    using System;
    using System.Text;
    using System.Windows.Forms;

    internal class clsCommon
    {
        private string strCharMapName = "";
        public string CharacterMapName
        {
            set { strCharMapName = value; }
        }

        private DAL.clsDataAccess clsDA = new DAL.clsDataAccess();

        public clsCommon()
        {
            
        }
        /// <summary>
        /// Sets the map name first because the new clsDataAccess is built from strCharMapName; it
        /// replaces the instance made by the field initializer.
        /// </summary>
        public clsCommon(string CharacterMapName)
        {
            this.CharacterMapName = CharacterMapName;
            clsDA = new DAL.clsDataAccess(strCharMapName);
        }

        /// <summary>
        /// This function can be used to convert a Sinhala UTF8 string to keyboard charavters
        /// </summary>
        /// <param name="SinhalaWord"></param>
        /// <returns></returns>
        public string ProcessAndGetSinglishWord(string SinhalaWord)
        {
            string sbKeyString = "";
            StringBuilder sbSource = new StringBuilder("");
            string resultChar = "";
            // Works like ProcessAndGetSinhalaWord below but looks up GetKeyBoardChars, and
            // exceptions from the lookup or a null argument are not caught here.
            for (int iIndex = (SinhalaWord.Length - 1); iIndex >= 0; iIndex--)
            {
                sbKeyString = "";
                sbKeyString = SinhalaWord.Substring(0, (iIndex + 1));
                resultChar = clsDA.GetKeyBoardChars(sbKeyString);
                if ((resultChar != ""))
                {
                    sbSource.Append(resultChar);
                    if ((SinhalaWord.Length > sbKeyString.Length))
                    {
                        SinhalaWord = SinhalaWord.Substring(sbKeyString.Length);
                        if ((SinhalaWord.Length > 0))
                        {
                            iIndex = SinhalaWord.Length;
                        }
                    }
                    else
                    {
                        // The whole remaining word matched, so setting iIndex to 0 lets the loop
                        // decrement end the loop.
                        iIndex = 0;
                    }
                }
            }

            return sbSource.ToString();
        }


        /// <summary>
        /// This function can be used to convert a Singlish string to sinhala
        /// </summary>
        /// <param name="SinglishWord"></param>
        /// <returns></returns>
        public string ProcessAndGetSinhalaWord(string SinglishWord)
        {
            try
            {
                string sbKeyString = "";
                StringBuilder sbSource = new StringBuilder("");
                string resultChar = "";
                // Tries prefixes from longest to shortest. Suppose only "ka" maps: "kaa" fails,
                // "ka" matches and its result is appended, the word becomes "a", and iIndex is set
                // to 1 so the decrement restarts at the full remainder. If no prefix of a
                // remainder maps, the loop runs down to zero and that remainder adds nothing.
                for (int iIndex = SinglishWord.Length - 1; iIndex >= 0; iIndex--)
                {
                    sbKeyString = SinglishWord.Substring(0, iIndex + 1);
                    resultChar = clsDA.GetSinhalaCharacter(sbKeyString);
                    if (resultChar != "")
                    {
                        sbSource.Append(resultChar);
                        if (SinglishWord.Length > sbKeyString.Length)
                        {
                            SinglishWord = SinglishWord.Substring(sbKeyString.Length);
                            if (SinglishWord.Length > 0)
                            {
                                iIndex = SinglishWord.Length;
                            }
                        }
                        else
                        {
                            iIndex = 0;
                        }
                    }
                }
                return sbSource.ToString();
            }
            catch (Exception ex)
            {
                // Any exception, including a null argument at SinglishWord.Length, is shown in a
                // message box and the method then returns an empty string.
                MessageBox.Show(ex.ToString()); ;
            }
            return "";
        }
    }
}
