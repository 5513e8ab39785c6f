/*
 * Holds the settings for inserting a rafter doubler, with defaults set in the field initializers,
 * and stores them as XML in InsertRafterDoublerDef.xml under the XmlFiles folder of
 * Globals.mStandardPath. Passing true to the constructor loads that file and copies each stored
 * value over the defaults. SerializeMe writes the public instance fields back to the same file.
 * Loading and saving both hand any exception to Globals.AddError instead of throwing, so a failed
 * load leaves the defaults in place.
 */
namespace Beaver.Forms.Roof
{
    using System;

    using System.IO;
    using BeaverDll.Common;
    using BeaverRes;
    using MCppRoof;
    using System.Xml.Serialization;

    /// <summary>
    /// define Insert Rafter Doubler
    /// </summary>
    [Serializable]
    public class InsertRafterDoublerDef
    {
        /// <summary>
        /// Because it is static, XmlSerializer neither writes nor reads it; it only supplies the
        /// localized default for mName.
        /// </summary>
        public static StringManager mStrMan = new StringManager();

        public string mName = mStrMan.GetString(@"Doubler");

        public double mWidth = 6;

        public double mHeight = 16;

        public double mDistance = 2;

        public double mAdditionTop = -.5;

        public double mAdditionBottom = 4;

        public double mAdditionRefline = 100;

        public bool mCheckRefline = true;

        public string mMatName = @"NH II";        // Name of material that will placed

        public bool mAsFirring;

        public double mEavesFirringDis = 100;

        public eEavesCut mFirringCut;

        public double mFirringAngle = 15;

        public bool mUseFirringDistance = true;

        public bool mWithHorizontalOverhang;

        public double mHorizontalOverhang = 25;

        /// <summary>
        /// XmlSerializer creates instances through this parameterless constructor, so this
        /// constructor must not load the file; otherwise each Deserialize call inside
        /// DeseriallizeMe would start another load and recurse without end.
        /// </summary>
        public InsertRafterDoublerDef() : this(false) { }

        public InsertRafterDoublerDef(bool deserialize )
        {
            if (deserialize)
            {
                this.DeseriallizeMe();
            }
        }

        private void DeseriallizeMe()
        {
            FileStream stream1 = null;
            try
            {
                // With no saved file, the defaults from the field initializers stay in place.
                if (!File.Exists(Globals.mStandardPath + "XmlFiles" + "\\" + "InsertRafterDoublerDef.xml"))
                {
                    return;
                }
                XmlSerializer serializer1 = new XmlSerializer(typeof(InsertRafterDoublerDef));
                stream1 = new FileStream(Globals.mStandardPath + "XmlFiles" + "\\" + "InsertRafterDoublerDef.xml", FileMode.Open);
                // The stored values arrive in a new instance, and a constructor cannot replace
                // this, so each field is copied over by hand; a field added to the class must also
                // be added to this list, or its saved value is ignored on load.
                InsertRafterDoublerDef def1 = (InsertRafterDoublerDef)serializer1.Deserialize((Stream)stream1);
                this.mName = def1.mName;
                this.mWidth = def1.mWidth;
                this.mHeight = def1.mHeight;
                this.mDistance = def1.mDistance;
                this.mAdditionTop = def1.mAdditionTop;
                this.mAdditionBottom = def1.mAdditionBottom;
                this.mAdditionRefline = def1.mAdditionRefline;
                this.mCheckRefline = def1.mCheckRefline;
                this.mMatName = def1.mMatName;
                this.mAsFirring = def1.mAsFirring;
                this.mEavesFirringDis = def1.mEavesFirringDis;
                this.mFirringCut = def1.mFirringCut;
                this.mFirringAngle = def1.mFirringAngle;
                this.mUseFirringDistance = def1.mUseFirringDistance;
                this.mWithHorizontalOverhang = def1.mWithHorizontalOverhang;
                this.mHorizontalOverhang = def1.mHorizontalOverhang;
            }
            catch (Exception exception1)
            {
                Globals.AddError(exception1);
            }
            finally
            {
                if (stream1 != null)
                {
                    stream1.Close();
                }
            }
        }

        public void SerializeMe()
        {
            StreamWriter writer1 = null;
            try
            {
                XmlSerializer serializer1 = new XmlSerializer(typeof(InsertRafterDoublerDef));
                // Passing false overwrites any existing file instead of appending to it.
                writer1 = new StreamWriter(Globals.mStandardPath + "XmlFiles" + "\\" + "InsertRafterDoublerDef.xml", false);
                serializer1.Serialize((TextWriter)writer1, this);
            }
            catch (Exception exception1)
            {
                Globals.AddError(exception1);
            }
            finally
            {
                if (writer1 != null)
                {
                    writer1.Close();
                }
            }
        }

    }
}
