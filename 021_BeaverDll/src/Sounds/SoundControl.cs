using System;
using System.Windows.Forms;
using Dradeno.Data.Entity.LicensingUtility.Enums;

namespace BeaverDll.Sounds
{
    /// <summary>
    /// The program's view of its licence: which product of the licence key is in use and which
    /// sounds (modules, e.g. 7000) it holds. All answers come from SoundControlCalmevex; without a
    /// licence every sound is refused.
    /// </summary>
    public class SoundControl
    {
        /// <summary>
        /// Feature id of this release in the licence: the release number of the geometry
        /// wrappers (MCppLink 1.16 gives 16).
        /// </summary>
        public static int version = typeof(MCppLink.NCTreeStructW).Assembly.GetName().Version.Minor;

        static string mProductID = "";
        static string mProductName = "";

        /// <summary>
        /// Appended to the product name where it names the installation.
        /// </summary>
        public static string ProductNameSuffix = "";

        /// <summary>
        /// The licence is read on this machine.
        /// </summary>
        public static string HostName = "localhost";

        bool mDoLog;

        /// <summary>
        /// doLog writes the licence manager's messages to applog.txt.
        /// </summary>
        public SoundControl(bool doLog)
        {
            mDoLog = doLog;
        }

        public static string ProductName
        {
            get { return mProductName ?? ""; }
        }

        /// <summary>
        /// Starts the licence manager if needed and selects the product (the user picks one when
        /// the key holds several). Returns false when there is no valid licence.
        /// </summary>
        public static bool s_InitSoundsWithProduct(bool doLog)
        {
            if (!SoundControlCalmevex.InitedOK)
            {
                if (SoundControlCalmevex.s_Init(doLog) != LicensingStateCode.Ok)
                    return false;
            }
            if (mProductID == null || mProductID.Length == 0)
                return SoundControlCalmevex.s_GetProductIdName(ref mProductID, ref mProductName);
            return true;
        }

        public bool InitSoundsWithProduct()
        {
            return s_InitSoundsWithProduct(mDoLog);
        }

        /// <summary>
        /// True when the selected product of the licence holds the sound.
        /// </summary>
        public static bool s_IsSoundListed(int sound)
        {
            return SoundControlCalmevex.s_IsSoundAvailable(sound, ref mProductID, ref mProductName);
        }

        /// <summary>
        /// bInit starts the licence first when that has not been done yet.
        /// </summary>
        public static bool s_IsSoundAvailable(bool bInit, int sound)
        {
            if (bInit && !SoundControlCalmevex.InitedOK)
                s_InitSoundsWithProduct(false);
            return s_IsSoundListed(sound);
        }

        public bool IsSoundAvailable(int sound)
        {
            return s_IsSoundListed(sound);
        }

        /// <summary>
        /// True when a licence is read and a product of it is selected.
        /// </summary>
        public bool ExistsSounds()
        {
            return SoundControlCalmevex.InitedOK && mProductID != null && mProductID.Length > 0;
        }

        /// <summary>
        /// Asks the licence server for an updated licence. The licence server is not part of this
        /// source and is not reached (stand-in): the answer is always that there is no update.
        /// </summary>
        public static System.Threading.Tasks.Task<bool> CheckForUpdateAsync()
        {
            return System.Threading.Tasks.Task.FromResult(false);
        }

        /// <summary>
        /// Drops the licence and the selected product, so the next query reads the licence again.
        /// </summary>
        public static void s_LogOut()
        {
            SoundControlCalmevex.s_Reset();
            SoundControlCalmevex.mActiveKey = "";
            mProductID = "";
            mProductName = "";
        }

        /// <summary>
        /// Days until the selected product expires: -1 once expired, 0 without an expiry date or
        /// without a licence. bInit starts the licence first when needed.
        /// </summary>
        public static int s_DaysRemaining(bool bInit)
        {
            if (bInit && !SoundControlCalmevex.InitedOK)
                s_InitSoundsWithProduct(false);
            int productID;
            if (!int.TryParse(mProductID, out productID))
                return 0;
            bool isTime = false;
            return SoundControlCalmevex.GetExpirationDays(productID, ref isTime);
        }

        /// <summary>
        /// User number of an old parallel-port hardlock, 0 when there is none.
        /// </summary>
        public static int GetOldHardlockNumber()
        {
            try
            {
                EnsureRibbon ribbon = new EnsureRibbon();
                // Cleaned up here, so the finalizer need not do it again.
                GC.SuppressFinalize(ribbon);
                try
                {
                    return ribbon.GetUserID();
                }
                finally
                {
                    ribbon.Cleanup();
                }
            }
            catch (Exception ex)
            {
                Common.Globals.AddError(ex);
            }
            return 0;
        }

        /// <summary>
        /// Id of the licence key in use; internet tells whether the licence is read from another
        /// host.
        /// </summary>
        public string GetHaspKeyID(out bool internet)
        {
            internet = HostName != "localhost";
            return SoundControlCalmevex.mActiveKey ?? "";
        }

        public string GetCalmevexSLID()
        {
            return SoundControlCalmevex.mActiveKey ?? "";
        }

        /// <summary>
        /// Writes the fingerprint of the key in use to a file the user chooses, to be sent for a
        /// licence (*.c2v).
        /// </summary>
        public bool CreateC2VFile()
        {
            return CreateFingerprintFile("c2v");
        }

        /// <summary>
        /// As CreateC2VFile, as a *.w2k file.
        /// </summary>
        public bool CreateK2WFile()
        {
            return CreateFingerprintFile("w2k");
        }

        bool CreateFingerprintFile(string extension)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = extension.ToUpper() + " (*." + extension + ")|*." + extension;
                dlg.DefaultExt = extension;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                return SoundControlCalmevex.CreateW2K(dlg.FileName) == LicensingStateCode.Ok;
            }
        }
    }
}
