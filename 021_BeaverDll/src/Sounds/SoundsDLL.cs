/*
 * Wraps one static license manager that checks hardware license keys and the products and features
 * on them, plus an XML list that maps product numbers to display names. s_Init creates the manager
 * and hooks its events. Most queries then need mInitOk or a non-null lm, and they work on
 * mActiveKey, which s_GetKeyID and s_GetProductIdName choose on first use, showing a selection
 * dialog when several keys or products qualify. Product-state changes for the active key are
 * passed to every registered ResetSounds callback. s_Reset disposes the manager and drops the
 * callbacks so s_Init can run again; most failures go to Globals.AddError and yield false, null or
 * 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security;

using Dradeno.Data.Entity.LicensingUtility;
using Dradeno.Data.Entity.LicensingUtility.Enums;

using Logging = Dradeno.Logging;
using EventArg = Dradeno.Data.Entity.LicensingUtility.EventArg;
using BeaverDll.Common;

namespace BeaverDll.Sounds
{
    [Serializable]
    public class HaspProduct
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create each product entry
        /// while reading the file.
        /// </summary>
        public HaspProduct()
        {
        }

        [XmlElement("ProductName")]
        public int id { get; set; }

        [XmlElement("ProductID")]
        public string name { get; set; }
    }

    [Serializable]
    public class HaspProductList
    {
        /// <summary>
        /// XmlSerializer fills this public field with one entry per Product element, adding to the
        /// list created here.
        /// </summary>
        [XmlElement("Product")]
        public List<HaspProduct> mProducts = new List<HaspProduct>();

        public HaspProductList()
        {
        }

        /// <summary>
        /// Linear search where the first entry with a matching id wins if ids repeat; "Product" is
        /// returned when nothing matches, including on an empty list.
        /// </summary>
        public string GetProductNameWithID(int id)
        {
            foreach(HaspProduct hp in mProducts)
            {
                if(hp.id == id)
                    return hp.name;
            }
            return "Product";
        }

        public static HaspProductList DeseriallizeMe()
        {
            try
            {
                // A missing products.xml gives null silently, while read or parse errors show
                // their message in a box and also give null, so callers must handle null.
                if (!System.IO.File.Exists(Application.StartupPath + @"\products.xml"))
                    return null;
                using (System.IO.FileStream reader = new System.IO.FileStream(Application.StartupPath + @"\products.xml", System.IO.FileMode.Open))
                {
                    System.Xml.Serialization.XmlSerializer serialize = new System.Xml.Serialization.XmlSerializer(typeof(HaspProductList));
                    return (HaspProductList)serialize.Deserialize(reader);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return null;
        }

    }


    class SoundControlCalmevex
    {
        /// <summary>
        /// Shared license manager: null before s_Init and after s_Reset; most members below call
        /// into it.
        /// </summary>
        static LicensingUtility.Core.Interfaces.ILicenseManager lm;
        /// <summary>
        /// Empty until a key is chosen by s_GetKeyID; s_Reset leaves it unchanged, so a chosen key
        /// survives a re-initialisation.
        /// </summary>
        internal static string mActiveKey = "";
        private static bool mInitOk = false;
        /// <summary>
        /// Stays true across s_Reset, so the static logging handler is attached at most once
        /// however often s_Init runs.
        /// </summary>
        private static bool mEventIsInited = false;
        private static List<ResetSounds> mResetSound;

        SoundControlCalmevex()
        {
        }

        /// <summary>
        /// The list is created on first use; adding the same delegate twice makes it run twice per
        /// event, and RemoveResetSounds removes one occurrence.
        /// </summary>
        internal static void SetResetSound(ResetSounds rs)
        {
            if (mResetSound == null)
                mResetSound = new List<ResetSounds>();
            mResetSound.Add(rs);
        }

        /// <summary>
        /// Gets if the licenscemanager is inisialized and DLLs were functional (OK)
        /// </summary>
        internal static bool InitedOK
        {
            get { return mInitOk; }
        }

        /// <summary>
        /// resets licensemanager for new inisialization
        /// </summary>
        internal static void s_Reset()
        {
            // The handler is detached before Dispose so the released manager holds no reference
            // back into this class.
            if (lm != null)
            {
                lm.ProductStateChanged -= lm_ProductStateChanged;
                lm.Dispose();
                lm = null;
            }
            // Registered callbacks are dropped, so they must be added again after the next s_Init.
            mResetSound = null;
            mInitOk = false;
        }

        internal static void RemoveResetSounds(ResetSounds rs)
        {
            if (rs == null || mResetSound == null || mResetSound.Count == 0)
                return;
            mResetSound.Remove(rs);
        }

        /// <summary>
        /// gets all HASP-Keys present
        /// </summary>
        /// <returns>List of keys or null</returns>
        internal static List<string> GetKeyList()
        {
            // Returns null until s_Init has reported Ok, so callers can't tell "not initialised"
            // from a manager that returned null.
            if (!mInitOk)
                return null;
            return lm.GetLicenseKeys();
        }

        /// <summary>
        /// initializes the SoundControlCalmevex licensemanager and the connected sounds
        /// </summary>
        internal static LicensingStateCode s_Init(bool doLog)
        {
            // License file path in the Windows folder, passed to the manager's Init.
            string s = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"/license.wlic";
            if (!mEventIsInited && doLog)
            {
                LicensingUtility.Core.LicenseManager.OutputMessageRaised += new EventHandler<Logging.OutputMessageEventArgs>(LicenseManager_OutputMessageRaised);
                mEventIsInited = true;
            }
            // Init hands back the manager through the out parameter and a state code separately;
            // lm may exist even when the code isn't Ok, so the event is hooked whenever lm exists,
            // but mInitOk is true only for Ok.
            LicensingStateCode lsc = LicensingUtility.Core.LicenseManager.Init(ToSecureString("<LICENSE-MANAGER-KEY>"), out lm, s);
            if (lm != null)
            {
                lm.ProductStateChanged += new EventHandler<EventArg.ProductStateChangedEventArgs>(lm_ProductStateChanged);
            }
            mInitOk = (lsc == LicensingStateCode.Ok);
            return lsc;
        }

        private static void LicenseManager_OutputMessageRaised(object sender, Logging.OutputMessageEventArgs e)
        {
            try
            {
                // Null events or messages are ignored, and any logging failure is swallowed so it
                // can't disturb the license manager.
                if (e != null && e.Message != null)
                    WriteLog(e.ToString());
            }
            catch
            {
            }
        }

        static bool sFileLocked = false;
        private static void WriteLog(string statusTxt)
        {
            System.IO.StreamWriter stream = null;
            try
            {
                // Waits up to 50 × 50 ms = 2.5 s for another writer to clear the flag, then writes
                // anyway.
                for (int i = 0; i < 50; i++)
                {
                    if (!sFileLocked)
                        break;
                    System.Threading.Thread.Sleep(50);
                }
                sFileLocked = true;
                // The flag is passed as StreamWriter's append argument: the log is appended to
                // while it is at most 500000 bytes; at 500001 bytes append is false and the file
                // is truncated and started over.
                bool overwriteFile = true;
                if (System.IO.File.Exists(Application.StartupPath + @"\applog.txt") &&
                    new System.IO.FileInfo(Application.StartupPath + @"\applog.txt").Length > 500000)
                    overwriteFile = false;
                stream = new System.IO.StreamWriter(Application.StartupPath + @"\applog.txt", overwriteFile);
                stream.WriteLine(statusTxt);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // The flag is cleared only here, when a writer was actually created.
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    sFileLocked = false;
                }
            }
        }

        static void lm_FeatureStateChanged(object sender, EventArg.FeatureStateChangedEventArgs e)
        {
            try
            {
                // Only changes for the active key count; the thrown exception is caught at once so
                // the change is recorded through Globals.AddError.
                if (e.LicenseKey != mActiveKey)     // is the event changing dedicated to the active dongle
                    return;
                throw new Exception("Product state changed");
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        static void lm_ProductStateChanged(object sender, EventArg.ProductStateChangedEventArgs e)
        {
            // Events for other keys are ignored, so nothing fires until mActiveKey is set.
            if (e.LicenseKey != mActiveKey)
                return;
            if (mResetSound != null)
            {
                // Callbacks run in registration order on the thread that raised the event, and
                // must not add or remove entries while this loop walks the list.
                foreach (ResetSounds rs in mResetSound)
                {
                    rs(e);
                }
            }            
        }

        internal static LicensingStateCode CreateW2K(string fileName)
        {
            // Without an active key nothing is created and DataNotFound is returned.
            if (mActiveKey == null || mActiveKey == String.Empty)
                return LicensingStateCode.DataNotFound;
            byte[] buf;
            // The fingerprint of the active key comes back in buf; the file is written only when
            // the code is Ok, replacing any existing file.
            LicensingStateCode lsc =  LicensingUtility.Core.LicenseManager.CreateFingerprint(ToSecureString("<LICENSE-MANAGER-KEY>"), out buf, null, mActiveKey);
            if (lsc != LicensingStateCode.Ok)
                return lsc;
            System.IO.File.WriteAllBytes(fileName, buf);
            return lsc;
        }

        [SecurityCritical]
        internal static SecureString ToSecureString(String instance)
        {
            // Null input gives null rather than an empty SecureString.
            if (instance == null)
            {
                return null;
            }
            SecureString secure = new SecureString();
            foreach (char c in instance)
            {
                secure.AppendChar(c);
            }
            return secure;
        }

        /// <summary>
        /// queries if a special sound is in the currently selected key and product
        /// </summary>
        /// <returns>flag, if sound is found in key</returns>
        internal static bool s_IsSoundAvailable(int sound, ref string productID, ref string productName)
        {
            try
            {
                if (!mInitOk)
                    return false;
                // An empty product is resolved here and written back through the ref parameters,
                // so a caller that keeps them skips this lookup next time.
                if (productID == null || productID.Length == 0)
                {
                    if (!s_GetProductIdName(ref productID, ref productName))
                        return false;
                }
                // A non-numeric productID throws a FormatException, which is caught below and
                // gives false.
                int prodID = int.Parse(productID);
                // The sound number is checked as a feature ID of the product on the active key.
                return lm.GetFeatureState(mActiveKey, prodID, sound) == LicensingState.Available;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        internal static bool s_GetProductIdName(ref string productID, ref string productName)
        {
            try
            {
                // The key is chosen on first use; if none qualifies, the exception below also sets
                // mInitOk to false, disabling later queries until s_Init runs again.
                if (mActiveKey == null || mActiveKey.Length == 0)
                {
                    mActiveKey = s_GetKeyID();
                    if (mActiveKey == null || mActiveKey.Length == 0)
                        throw new Exception("no valid Key in CalmevexSL existing");
                }
                // When productID is already given nothing is looked up and the method returns
                // false.
                if (productID == null || productID.Length == 0)
                {
                    Dictionary<int, string> products;
                    lm.GetProducts(mActiveKey, out products, SoundControl.version);
                    if (products != null)
                    {
                        List<int> validProds = new List<int>();
                        foreach (KeyValuePair<int, String> i in products)
                        {
                            // A product qualifies only when its feature numbered
                            // SoundControl.version is Available.
                            if (lm.GetFeatureState(mActiveKey, i.Key, SoundControl.version) == LicensingState.Available)
                            {
                                validProds.Add(i.Key);
                            }
                        }
                        if (validProds.Count == 0)
                            throw new Exception("No Product Valid in Calmevex SL");
                        else
                        {
                            if (validProds.Count != 1)      // user have to choose
                            {
                                // Each row holds product ID, product name, "local" and an empty
                                // fourth column for the selection dialog.
                                string[,] userdata = new string[validProds.Count, 4];
                                for (int x = 0; x < validProds.Count; x++)
                                {
                                    string val;
                                    products.TryGetValue(validProds[x], out val);
                                    userdata[x, 0] = validProds[x].ToString();
                                    userdata[x, 1] = val;
                                    userdata[x, 2] = "local";
                                    userdata[x, 3] = "";
                                }
                                using (SelectProductDlg selectDlg = new SelectProductDlg(userdata))
                                {
                                    // The dialog result isn't checked; whatever mProductID and
                                    // mProductName hold afterwards is returned with true.
                                    selectDlg.ShowDialog();
                                    productID = selectDlg.mProductID;
                                    productName = selectDlg.mProductName;
                                    return true;
                                }
                            }
                            else        // we use the first and only product
                            {
                                productID = validProds[0].ToString();
                                products.TryGetValue(validProds[0], out productName);
                                return true;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure here marks the manager as not usable, so s_IsSoundAvailable and
                // GetKeyList then return false or null.
                mInitOk = false;
                Globals.AddError(ex);
            }
            return false;
        }

        internal static Dictionary<int, string> GetProductList(int version)
        {
            try
            {
                if (lm == null)
                    return null;
                // With no active key, a key is chosen only when the manager reports at least one
                // license key.
                if (mActiveKey == null || mActiveKey.Length == 0)
                {
                    List<string> keyIDS = lm.GetLicenseKeys();
                    if (keyIDS == null || keyIDS.Count == 0)
                        return null;
                    else
                    {                        
                        mActiveKey = s_GetKeyID();
                        if (mActiveKey == null || mActiveKey.Length == 0)
                            return null;
                    }
                }
                Dictionary<int, string> prodList;
                lm.GetProducts(mActiveKey, out prodList, version);
                return prodList;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Picks the license key to use: the only key with products for SoundControl.version, or
        /// the user's choice when several have them, or null.
        /// </summary>
        static string s_GetKeyID()
        {
            try
            {
                if (lm == null)
                {
                    // Initialises on demand without attaching the logging handler.
                    if (s_Init(false) != LicensingStateCode.Ok)
                        return null;
                }
                List<string> keyIDS = lm.GetLicenseKeys();
                if (keyIDS == null || keyIDS.Count == 0)
                    return null;
                List<string> validKeys = new List<string>();
                for (int x = 0; x < keyIDS.Count; x++)
                {
                    Dictionary<int, string> prods;
                    lm.GetProducts(keyIDS[x], out prods, SoundControl.version);
                    // A key qualifies when it holds at least one product for SoundControl.version.
                    if (prods != null && prods.Count != 0)
                    {
                        validKeys.Add(keyIDS[x]);
                    }
                }
                if (validKeys.Count == 0)
                    return null;
                else if (validKeys.Count == 1)
                    return validKeys[0];
                else                    // user have to choose 
                {
                    // Each row holds the key ID and a fixed "Calmevex SL" label for the selection
                    // dialog.
                    string[,] userdata = new string[validKeys.Count, 2];
                    for (int x = 0; x < validKeys.Count; x++)
                    {
                        userdata[x, 0] = validKeys[x];
                        userdata[x, 1] = "Calmevex SL";
                    }
                    using (SelectProductDlg selectDlg = new SelectProductDlg(userdata, "Wetokeys"))
                    {
                        selectDlg.ShowDialog();
                        return selectDlg.mProductID;
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        internal static int GetCustomerID()
        {
            if (mActiveKey == null || mActiveKey == "")
                return 0;
            int customerID;
            // Returns 0 both when no key is active and when the lookup fails.
            if (lm.GetHardlockNo(mActiveKey, out customerID))
                return customerID;
            else
                return 0;
        }

        internal static string GetCustomerName()
        {
            if (mActiveKey == null || mActiveKey == "")
                return "";
            string customerName;
            if (lm.GetCustomerName(mActiveKey, out customerName))
                return customerName;
            else
                return "";
        }

        internal static List<short> GetFeatureList(string keyID, int productID)
        {
            try
            {
                // An empty keyID falls back to the active key; the same rule applies in the
                // IsFeatureValid, IsProductValid and IsFeatureExpired methods below.
                if (keyID == null || keyID.Length == 0)
                    keyID = mActiveKey;
                Dictionary<int, string> features = lm.GetFeatures(keyID, productID);
                List<short> featureList = new List<short>();
                foreach(KeyValuePair<int, string> i in features)
                {
                    // Feature IDs are narrowed to short without a range check; in the default
                    // unchecked context 40000 becomes -25536.
                    featureList.Add((short)i.Key);
                }
                return featureList;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        internal static bool IsFeatureValid(string keyID, int productID, int featureID, ref LicensingState state)
        {
            try
            {
                if (keyID == null || keyID.Length == 0)
                    keyID = mActiveKey;
                state = lm.GetFeatureState(keyID, productID, featureID);
                if (state == LicensingState.Available)
                    return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        internal static bool IsProductValid(string keyID, int productID, ref LicensingState state)
        {
            try
            {
                if (keyID == null || keyID.Length == 0)
                    keyID = mActiveKey;
                // Product validity is read as the state of the feature numbered
                // SoundControl.version; state is set through ref even when it isn't Available, and
                // stays unchanged if the call throws.
                state = lm.GetFeatureState(keyID, productID, SoundControl.version);
                if (state == LicensingState.Available)
                    return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        internal static bool IsFeatureExpired(string keyID, int productID, int featureID)
        {
            try
            {
                if (keyID == null || keyID.Length == 0)
                    keyID = mActiveKey;
                LicensingState state = lm.GetFeatureState(keyID, productID, featureID);
                // Both time and usage expiry count; any other state, or an exception, gives false.
                if (state == LicensingState.IsExpiredTime || state == LicensingState.IsExpiredUsage)
                    return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        internal static int GetExpirationDays(int productID, ref bool isTime)
        {
            try
            {
                if (lm == null || mActiveKey == null || mActiveKey == "")
                    return 0;
                DateTime dt;
                if (lm.HasProductExpirationDateUtc(mActiveKey, productID, out dt))
                {
                    isTime = true;
                    // TimeSpan.Days truncates toward zero: 36 h left gives 1, 20 h left gives 0,
                    // and 20 h past also gives 0, so -1 appears only once a full day has passed.
                    TimeSpan ts = dt.Subtract(DateTime.UtcNow);
                    if (ts.Days < 0)
                        return -1;
                    else
                        return ts.Days;
                }
                // isTime false with a return of 0 means the product has no expiration date; on
                // early exits or exceptions isTime is left as passed in.
                isTime = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0;
        }
    }
}
