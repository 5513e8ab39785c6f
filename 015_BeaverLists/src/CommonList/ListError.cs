/*
 * Collects error texts in one static list shared by all callers and caps how many the Add methods
 * accept. Later it writes them, followed by the messages held by the native tree-structure
 * wrapper, to a text file. The Add methods only append and only WriteErrorsToFile empties the
 * list, so errors build up across operations until the next write.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using MCppLink;
using BeaverDll.Common;

namespace BeaverLists.CommonList
{
    public class ListError
    {
        #region members
        /// <summary>
        /// Shared by every caller in the process; it grows through the Add methods and through the
        /// native messages merged in by WriteErrorsToFile, and is emptied only there.
        /// </summary>
        private static errorStrings mErrorList = new errorStrings();
        #endregion

        #region Methodes
        [Conditional("TRACE")]
        public static void WriteMsg(string msg)
        {
        }
        private static void ShowError(string mess)
        {
            MessageBox.Show(mess + " Hello Coders, there is something wrong!!!");
        }
        /// <summary>
        /// Returns false on every path, so a catch block can write "return
        /// ListError.AddErrorToList(ex)" to report failure in one step. The list stops at 502
        /// entries: with 500 stored the message is added (501), the next call adds the marker line
        /// instead (502), and every later call is dropped without trace.
        /// </summary>
        public static bool AddErrorToList(Exception ex)
        {
            if (mErrorList.Count > 501)
            {
                return false;
            }
            if (mErrorList.Count > 500)
            {
                mErrorList.Add("far too many errors, tired of counting");
                return false;
            }
            mErrorList.Add(ex.ToString());
            return false;
        }
        /// <summary>
        /// Same cap and the same false result as the exception overload, but stores the given text
        /// unchanged.
        /// </summary>
        public static bool AddErrorToList(string mess)
        {
            if (mErrorList.Count > 501)
            {
                return false;
            }
            if (mErrorList.Count > 500)
            {
                mErrorList.Add("far too many errors, tired of counting");
                return false;
            }
            mErrorList.Add(mess);
            return false;
        }

        /// <summary>
        /// Writes the collected errors, including those of the C++ part, to a file
        /// </summary>
        public static bool WriteErrorsToFile(string FileName)
        {
            StreamWriter outFile = null;
            try
            {
                // The managed count is taken before the native messages are appended, so the loop
                // below knows after which line the "C++ Exceptions:" heading belongs; the native
                // entries are not subject to the 500-entry cap.
                int beaverErrs = mErrorList.Count;
                int count = NCTreeStructW.ErrorListGetCnt();
                for (int i = 0; i < count; i++)
                {
                    string mess = NCTreeStructW.ErrorListGetItem(i);
                    if (mess != null)
                        mErrorList.Add(mess);
                }
                if (mErrorList.Count > 0)
                {
                    // File.CreateText replaces any existing file. No file is created at all when
                    // neither the managed nor the native list holds an entry.
                    outFile = File.CreateText(FileName);
                    outFile.WriteLine("BeaverList Exceptions:");
                    int counter = 0;
                    foreach (string item in mErrorList)
                    {
                        outFile.WriteLine(item);
                        // Places the heading right after the last managed line. For example, with
                        // 2 managed and 3 native entries it is written after the item at index 1;
                        // with no managed entries the counter never equals -1, so native lines
                        // follow the first heading directly.
                        if (counter == beaverErrs - 1)
                        {
                            outFile.WriteLine("C++ Exceptions:");
                        }
                        counter++;
                    }
                    outFile.WriteLine();
                }
                mErrorList.Clear();
                return true;
            }
            catch
            {
                // The list is emptied on failure too, so the errors collected so far are dropped
                // when the write fails.
                mErrorList.Clear();
                return false;
            }
            finally
            {
                if (outFile != null)
                {
                    outFile.Flush();
                    outFile.Close();
                }
            }
        }
        public static bool CreateDebugFile(string FileName, stringCollection texts)
        {
            // The file is opened before the try, so an exception while opening reaches the caller
            // instead of turning into false; appending means each call adds one block of lines
            // ending with "End".
            StreamWriter outFile = File.AppendText(FileName);
            try
            {
                foreach (string item in texts)
                {
                    outFile.WriteLine(item);
                }
                outFile.WriteLine("End");
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                outFile.Flush();
                outFile.Close();
            }
        }
        #endregion

        #region private class errorStrings

        /// <summary>
        /// Typed string list on CollectionBase: Add returns the index of the new item, and the
        /// indexer casts each stored object back to string.
        /// </summary>
        private class errorStrings : System.Collections.CollectionBase
        {
            public int Add(string ErrorString)
            {
                return List.Add(ErrorString);
            }
            public string this[int i]
            {
                get
                {
                    return (string)List[i];
                }
                set
                {
                    List[i] = value;
                }
            }
        }
        #endregion
    }
}
