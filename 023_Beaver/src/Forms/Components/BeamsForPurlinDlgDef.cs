/*
 * Stores the settings of a dialog as public fields with built-in defaults, and saves or restores
 * them through an XML file under Globals.mStandardPath. Passing true to the constructor reads that
 * file and copies each stored value onto the new instance. SerializeMe writes the current values
 * back to the same path. Both directions send any exception to Globals.AddError instead of
 * throwing, so a failed load leaves the defaults in place and a failed save leaves the file as it
 * was or partly written.
 */
using BeaverDll.Common;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Beaver.Forms.Components
{
    [Serializable]
    public class BeamsForPurlinDlgDef
    {
        /// <summary>
        /// These initializers are the values a plain new instance has. They also remain whenever
        /// the XML file is absent, unreadable or lacks an element for a field.
        /// </summary>
        public bool mCreateHeadSupport = true;
        public double mHeadSupportWidth = 10.0;
        public double mHeadSupportHeight = 10.0;
        public double mHeadSupporting = 80.0;
        public double mHeadSupportingVertical = 80.0;
        public int mHeadSupportSide = 1;

        public bool mCreateSill = true;
        public double mSillHeight = 10.0;

        public double mCrossbarHeight = 10.0;
        public int mCrossBarCount = 1;
        public int mCrossBarSide = 1;
        public double mCrossBarStartHeight = 25.0;
        public bool mWithCrossBarStartHeight = false;

        public int mStudCount = 4;

        public double mSupportHeight = 10.0;
        public double mSupportTop = 50.0;
        public double mSupportBottom = 150.0;
        public bool mCreateSupportStart = true;
        public bool mCreateSupportEnd = true;

        public double mPegWidth = 4.0;
        public double mPegDepth = 5.0;
        public double mPegAddDepth = 0.5;
        public string mMaterial = "NH II";

        public bool mHeadSupportFirstStud = false;
        public bool mHeadSupportLastStud = false;
        public double mHeadSupportMove = 0.0;
        public bool mHeadSupportCreatePeg = false;
        public double mSillMove = 0.0;

        public double mCrossBarMove = 0.0;
        public bool mCrossBarCreatePeg = false;

        public double mStudMove = 0.0;
        public bool mStudCreatePeg = false;

        public double mSupportMove = 0.0;
        public bool mSupportCreatePeg = false;
        public double mPegOffset = 0.0;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build the instance it fills.
        /// This constructor leaves every field at its initializer.
        /// </summary>
        public BeamsForPurlinDlgDef()
        {
        }

        /// <summary>
        /// With false this acts like the parameterless constructor. With true the file values
        /// overwrite the defaults right after the initializers run.
        /// </summary>
        public BeamsForPurlinDlgDef(bool deserialize)
        {
            if (deserialize)
            {
                DeseriallizeMe();
            }
        }

        void DeseriallizeMe()
        {
            FileStream fs = null;
            try
            {
                // A missing file is not an error. The method returns quietly and the instance
                // keeps its defaults.
                if (!File.Exists(Globals.mStandardPath + "XmlFiles\\BeamsForPurlinDlgDef.xml"))
                {
                    return;
                }
                var serializer = new XmlSerializer(typeof(BeamsForPurlinDlgDef)) {};
                fs = new FileStream(Globals.mStandardPath + "XmlFiles\\BeamsForPurlinDlgDef.xml", FileMode.Open);
                // XmlSerializer cannot fill an existing object, so it builds a separate instance
                // whose values are then copied onto this one. If the XML is malformed, Deserialize
                // throws before any copy, so no field is changed.
                var def = (BeamsForPurlinDlgDef)serializer.Deserialize(fs);
                // The copy list must name each field by hand. A field added to the class but not
                // listed here would be saved by SerializeMe but never restored.
                mCreateHeadSupport = def.mCreateHeadSupport;
                mHeadSupportWidth = def.mHeadSupportWidth;
                mHeadSupportHeight = def.mHeadSupportHeight;
                mHeadSupporting = def.mHeadSupporting;
                mHeadSupportingVertical = def.mHeadSupportingVertical;
                mHeadSupportSide = def.mHeadSupportSide;
                mHeadSupportFirstStud = def.mHeadSupportFirstStud;
                mHeadSupportLastStud = def.mHeadSupportLastStud;
                mHeadSupportMove = def.mHeadSupportMove;
                mHeadSupportCreatePeg = def.mHeadSupportCreatePeg;

                mCreateSill = def.mCreateSill;
                mSillHeight = def.mSillHeight;
                mSillMove = def.mSillMove;
                
                mCrossbarHeight = def.mCrossbarHeight;
                mCrossBarCount = def.mCrossBarCount;
                mCrossBarSide = def.mCrossBarSide;
                mCrossBarStartHeight = def.mCrossBarStartHeight;
                mWithCrossBarStartHeight = def.mWithCrossBarStartHeight;
                mCrossBarMove = def.mCrossBarMove;
                mCrossBarCreatePeg = def.mCrossBarCreatePeg;

                mStudCount = def.mStudCount;
                mStudMove = def.mStudMove;
                mStudCreatePeg = def.mStudCreatePeg;

                mSupportHeight = def.mSupportHeight;
                mSupportTop = def.mSupportTop;
                mSupportBottom = def.mSupportBottom;
                mCreateSupportStart = def.mCreateSupportStart;
                mCreateSupportEnd = def.mCreateSupportEnd;
                mSupportMove = def.mSupportMove;
                mSupportCreatePeg = def.mSupportCreatePeg;
                
                mPegWidth = def.mPegWidth;
                mPegDepth = def.mPegDepth;
                mPegAddDepth = def.mPegAddDepth;
                mPegOffset = def.mPegOffset;
                mMaterial = def.mMaterial;


            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Closing in finally releases the file handle even when deserialization throws.
                fs?.Close();
            }

        }

        public void SerializeMe()
        {
            StreamWriter sw = null;
            try
            {
                var serializer = new XmlSerializer(typeof(BeamsForPurlinDlgDef)) {};
                // StreamWriter creates or overwrites the file. If the XmlFiles folder does not
                // exist, this throws and the error is only logged.
                sw = new StreamWriter(Globals.mStandardPath + "XmlFiles\\BeamsForPurlinDlgDef.xml");
                // Every public field of this instance is written, including those the loader
                // copies back.
                serializer.Serialize(sw, this);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                sw?.Close();
            }
        }

    }
}
