/*
 * Holds shared lookup tables, data file paths and a phonetic key routine for romanised (Singlish)
 * words. Compute turns a word into a code made of its leading consonant and vowel spelling, a
 * colon, and Soundex-like digits for the rest, so spellings that differ only in letters sharing a
 * digit give the same code. The table order matters because Compute takes the first entry in list
 * order that matches. The file paths are built from Application.StartupPath when the class is
 * first used.
 */
namespace SinhalaNotePad.Common
{
    using System;
    using System.Text;
    using System.Security;
    using System.Windows.Forms;

    static public class clsGlobal
    {
        /// <summary>
        /// Vowel spellings Compute strips after the leading consonant, each tried once in this
        /// order against the shrinking word; because "aa" comes before "a", a leading "aa" is taken
        /// whole.
        /// </summary>
        static public string[] arVowelsNSoundsForSoundex = new string[] { 
                                            "rae", "ro", "ra", "ru", "ri", "ro"
                                            , "aa", "ee", "ii", "ae", "au", "ai"
                                            , "ra", "re"
                                            , "a", "e", "u", "o", "i"};

        /// <summary>
        /// Leading consonant spellings; Compute keeps the first entry in this order that prefixes
        /// the word, so "ksh" is tried before "k" and "ksha" gives the pattern "ksh" rather than
        /// "k".
        /// </summary>
        static public string[] arKeyBoardCharsForSoundex = new string[] { "ksh"
                                            , "ii", "Ng", "ee", "th", "Th", "sh", "Sh"
                                            , "bh", "Mb", "Nb", "ch", "Ch", "Nch"
                                            , "Nd", "dh", "Dh", "Ndh", "NDh"
                                            , "a", "A", "b", "B", "d", "D", "e", "f"
                                            , "g", "G", "h", "i", "I", "j", "k", "K"
                                            , "l", "L", "m", "n", "N", "o", "oo", "p"
                                            , "P", "r", "R", "s", "t", "T", "u", "v"
                                            , "w", "y", "Y", "j"};

        static public string[] arVowelsNSounds = new string[] {
                                                                "a", "aa", "e", "ee",
                                                                "i", "ii", "u", "uu",
                                                                "o", "oo", "ae", "aae",
                                                                "au", "ai", "ra", "raa",
                                                                "re", "ree", "ru", "rae",
                                                                "raae", "ri", "rii", "ruu",
                                                                "ro", "roo" };

        /// <summary>
        /// Paths are joined with backslashes onto Application.StartupPath, so the data files are
        /// expected in a DataFiles folder beside the executable.
        /// </summary>
        static public string glbCharacterMapsFile = Application.StartupPath + @"\DataFiles\CharacterMaps.enc";
        static public string glbSinglisDictionaryFile = Application.StartupPath + @"\DataFiles\SinglishDictionary.enc";
        static public string glbDataFilesPath = Application.StartupPath + @"\DataFiles\";
        static public string glbSinUTFMapFile = Application.StartupPath + @"\DataFiles\SinhalaUnicode.enc";

        static public string glbKey = "T©ž÷û";

        public struct SpecialSinhalaChars
        {
            public string Comma;
            public string FullStop;
            public string ExclamationMark;
            public string QuestionMark;
        }

        /// <summary>
        /// Uses a code length of 8, which counts the leading pattern and colon as well as the
        /// digits.
        /// </summary>
        static public string Compute(string word)
        {
            return Compute(word, 8);
        }

        /// <summary>
        /// Returns an empty string for a word of zero or one character; a null word throws at
        /// word.Length. For "kamala": "k" is stripped as the consonant and "a" as the vowel,
        /// leaving "mala", upper-cased to "MALA"; M gives 5, each A gives 0 and is skipped, L gives
        /// 4, so the buffer "ka:54" is padded to "ka:54000" and returned as "ka:54" once zeros are
        /// removed.
        /// </summary>
        static public string Compute(string word, int length)
        {
            string returnString = "";
            int wordSize = word.Length;
            string ocuredPattern = "";
            string removingPart = "";

            if (wordSize > 1)
            {
                int iPatternLength = 0;
                int wordLength = word.Length;
                int iSyllablePartLength = 0;
                // A leading N or M is dropped before matching, so "Nda" is matched as "da".
                if (word.Substring(0, 1).Equals("N") || word.Substring(0,1).Equals("M"))
                {
                    word = word.Substring(1);
                }
                wordLength = word.Length;
                for (int iIndex = 0; iIndex < arKeyBoardCharsForSoundex.Length; iIndex++)
                {
                    iSyllablePartLength = arKeyBoardCharsForSoundex[iIndex].Length;
                    if (wordLength >= iSyllablePartLength)
                    {
                        removingPart = word.Substring(0, iSyllablePartLength);
                        if (removingPart.Equals(arKeyBoardCharsForSoundex[iIndex]))
                        {
                            ocuredPattern = removingPart;

                            if (word.Length > ocuredPattern.Length)
                            {
                                word = word.Substring(ocuredPattern.Length);
                                break;
                            }
                            else
                            {
                                word = "";
                                break;
                            }
                        }
                    }
                }
                // Single pass: each entry is checked once against the word as already shortened by
                // earlier matches, and every match is appended to ocuredPattern.
                for (int iIndex = 0; iIndex < arVowelsNSoundsForSoundex.Length; iIndex++)
                {
                    iPatternLength = arVowelsNSoundsForSoundex[iIndex].Length;
                    if (word.Length >= iPatternLength)
                    {
                        removingPart = word.Substring(0, iPatternLength);
                        if (removingPart.Equals(arVowelsNSoundsForSoundex[iIndex]))
                        {
                            ocuredPattern = ocuredPattern + removingPart;
                            if (word.Length > removingPart.Length)
                            {
                                word = word.Substring(removingPart.Length);
                            }
                            else
                            {
                                word = "";
                            }
                        }
                    }
                }

                // Replaced before ToUpper so a capital A stays apart from a lowercase a; the
                // resulting 2 is coded as 9 below.
                word = word.Replace("A", "2");

                //Converting the String into Upper Case Letters
                word = word.ToUpper();

                //Replacing the specific case combinations
                word = word.Replace("CH", "J");
                // These run after CH has become J, so "NCH" first turns into "NJ" and then into
                // "J" at the NJ step.
                word = word.Replace("TH", "T");
                word = word.Replace("SH", "S");
                word = word.Replace("NDH", "D");
                word = word.Replace("NG", "G");
                word = word.Replace("MB", "B");
                word = word.Replace("NJ", "J");

                //Getting modified String Length
                wordSize = word.Length;

                char[] charArray = word.ToCharArray();

                StringBuilder tmpValue = new StringBuilder();
                tmpValue.Length = 0;

                string currentCharacter = "0";
                string lastCharacter = "0";

                // The pattern and colon count toward length, so with "ka:" and length 8 at most
                // five digits follow.
                tmpValue.Append(ocuredPattern + ":");

                for (int j = 0; j < wordSize; j++)
                {
                    // A character with no case keeps the previous currentCharacter, which then
                    // equals lastCharacter and adds nothing.
                    switch (charArray[j])
                    {
                        case '1': currentCharacter = "8"; break;
                        case '2': currentCharacter = "9"; break;
                        case 'A': currentCharacter = "0"; break;
                        case 'E': currentCharacter = "0"; break;
                        case 'I': currentCharacter = "0"; break;
                        case 'O': currentCharacter = "0"; break;
                        case 'U': currentCharacter = "0"; break;
                        case 'H': currentCharacter = "0"; break;
                        case 'W': currentCharacter = "B"; break;
                        case 'Y': currentCharacter = "C"; break;
                        case 'B': currentCharacter = "A"; break;
                        case 'F': currentCharacter = "1"; break;
                        case 'P': currentCharacter = "1"; break;
                        case 'V': currentCharacter = "B"; break;
                        case 'C': currentCharacter = "2"; break;
                        case 'G': currentCharacter = "D"; break;
                        case 'J': currentCharacter = "7"; break;
                        case 'K': currentCharacter = "2"; break;
                        case 'Q': currentCharacter = "2"; break;
                        case 'S': currentCharacter = "E"; break;
                        case 'X': currentCharacter = "2"; break;
                        case 'Z': currentCharacter = "2"; break;
                        case 'D': currentCharacter = "3"; break;
                        case 'T': currentCharacter = "8"; break;
                        case 'L': currentCharacter = "4"; break;
                        case 'M': currentCharacter = "5"; break;
                        case 'N': currentCharacter = "9"; break;
                        case 'R': currentCharacter = "6"; break;
                    }
                    // Skips zeros and repeats of the previous code, so "LL" adds a single 4, while
                    // in "LAL" the A resets lastCharacter to 0 and both 4s are kept.
                    if ((!(currentCharacter.Equals(lastCharacter))) && (!(currentCharacter.Equals("0"))))
                    {
                        tmpValue.Append(currentCharacter);
                    }

                    lastCharacter = currentCharacter;
                    // If the pattern and colon alone already exceed length, this equality never
                    // holds and every remaining digit is kept.
                    if (tmpValue.Length == length) break;
                }

                wordSize = tmpValue.Length;
                if (wordSize < length)
                {
                    tmpValue.Append('0', length - wordSize);
                }
                returnString = tmpValue.ToString();
            }
            // Removing every 0 also drops the padding added above, so the returned code has
            // variable length.
            returnString = returnString.Replace("0", "");
            return returnString;
        }
    }
}
