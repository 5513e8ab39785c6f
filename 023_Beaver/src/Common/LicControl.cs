/*
 * Static helpers that catch any exception, report it through Globals.AddError and then fall back
 * to a default result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Beaver.Common
{
    public class LicControl
    {

        public LicControl()
        {

        }
        /// <summary>
        /// Returns false for every lic; the catch returns the same value.
        /// </summary>
        public static bool IsCommandLicended(int lic)
        {
            try
            {
                return false;
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
                return false;
            }
        }

        /// <summary>
        /// Finds the first digit from 1 to 9, leaving the last character out of the search. If that
        /// digit is below 3, the text before the first dot is replaced by "3". For example,
        /// "V2.5.1" finds 2, cuts at index 2 and returns "3.5.1". An empty string makes the search
        /// throw, so the input comes back through the catch.
        /// </summary>
        private static string GetRemainingStringFromFirstDotAndReplace2with3(string versionText)
        {
            try
            {
                char[] numbers = new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9' };
                int firstNumber = versionText.IndexOfAny(numbers, 0, versionText.Length - 1);

                //es gibt keine zahl
                if (firstNumber < 0)
                {
                    return versionText;
                }

                int versionNumber = int.Parse(versionText[firstNumber].ToString());

                //zahl überprüfen
                if (3 > versionNumber)
                {
                    //Den überolüssigen String löschen
                    //Kein Punkt vorhanden
                    int firstDot = versionText.IndexOf(".", 0, versionText.Length - 1);

                    if (firstDot < 0)
                    {
                        return versionText;
                    }

                    string newString = versionText.Remove(0, firstDot);

                    //Zahl austauschen
                    return "3" + newString;
                }

                return versionText;
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
                return versionText;
            }
        }
    }
}
