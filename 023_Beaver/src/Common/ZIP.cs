using System;
using System.Collections.Generic;
using System.IO;

namespace Beaver.Common
{
    public class ZIP
    {
        public ZIP()
        {
        }

        /// <summary>
        /// Filled by ReadZIP and never cleared, so calling ReadZIP twice lists each file twice.
        /// </summary>
        public List<string> mZIPStringCollection = new List<string>();

        public void ReadZIP(string FilePath)
        {
            java.io.FileInputStream mFIStream = new java.io.FileInputStream(FilePath);
            java.util.zip.ZipInputStream mZIPStream = new java.util.zip.ZipInputStream(mFIStream);
            java.util.zip.ZipEntry mZEntry;
            while ((mZEntry = mZIPStream.getNextEntry()) != null)
            {
                // Folder entries are left out; their folders are made when a file inside them is
                // extracted.
                if (!mZEntry.isDirectory())
                {
                    mZIPStringCollection.Add(mZEntry.getName());
                }
            }
            mZIPStream.close();
            mFIStream.close();
        }
        public void ExtractZIP(string FilePath, string OutPath)
        {
            var mBuffer = new sbyte[1024];
            int mLength;
            foreach (var Item in mZIPStringCollection)
            {
                var mString = Item.ToString();

                // The archive is reopened and scanned from the start for every listed name, so
                // extraction reads the file once per entry; duplicate names in the list are
                // extracted again and overwrite.
                java.io.FileInputStream mFIStream = new java.io.FileInputStream(FilePath);
                java.util.zip.ZipInputStream mZIPStream = new java.util.zip.ZipInputStream(mFIStream);
                java.util.zip.ZipEntry mZEntry;
                while ((mZEntry = mZIPStream.getNextEntry()) != null)
                {
                    if (mString == mZEntry.getName())
                    {
                        if (!IsInsideFolder(OutPath, mString))
                        {
                            continue;
                        }
                        // Index 0 means a name like "/x", which IsInsideFolder already rejects as
                        // rooted, so only names with a real folder part create subfolders here.
                        int mStringIndex = mString.LastIndexOf('/');
                        if (mStringIndex > 0)
                        {
                            DirectoryInfo mDierectoryInfo = new
                            DirectoryInfo(OutPath + mString.Substring(0, mStringIndex));
                            if (!mDierectoryInfo.Exists)
                            {
                                mDierectoryInfo.Create();
                            }
                        }
                        DirectoryInfo mDirectoryInfo = new DirectoryInfo(OutPath);
                        if (!mDirectoryInfo.Exists)
                        {
                            mDirectoryInfo.Create();
                        }
                        java.io.FileOutputStream mFOStream =
                        new java.io.FileOutputStream(OutPath + mString);
                        // read returns -1 only at the end of the current entry, so this copies
                        // just this entry's bytes; a zero-length read is written as nothing and
                        // the loop goes on.
                        while ((mLength = mZIPStream.read(mBuffer)) >= 0)
                        {
                            mFOStream.write(mBuffer, 0, mLength);
                        }
                        mFOStream.close();
                    }
                }
                mZIPStream.close();
                mFIStream.close();
            }
        }
        private static bool IsInsideFolder(string OutPath, string EntryName)
        {
            // Rooted names and any ".." segment, with either slash, are skipped before any folder
            // or file is created.
            if (Path.IsPathRooted(EntryName))
            {
                return false;
            }
            foreach (var mPart in EntryName.Split('/', '\\'))
            {
                if (mPart == "..")
                {
                    return false;
                }
            }
            // OutPath is joined by plain concatenation, so it must end with a separator; "out"
            // plus "a.txt" gives "outa.txt", which still starts with the full "out" path.
            string mBase = Path.GetFullPath(string.IsNullOrEmpty(OutPath) ? "." : OutPath);
            string mTarget = Path.GetFullPath(OutPath + EntryName);
            return mTarget.StartsWith(mBase, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Extract ZIP File
        /// </summary>
        /// <param name="FilePath">ZIP File Path</param>
        /// <param name="OutPath">Extract Output Path</param>
        public void AutoExtractZIP(string FilePath, string OutPath)
        {
            ReadZIP(FilePath);
            ExtractZIP(FilePath, OutPath);
        }

    }
}
