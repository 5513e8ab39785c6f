/*
 * Keeps the last settings of the console dialog and stores them as XML in XmlFiles\ConsoleDef.xml
 * under Globals.mStandardPath. The bool constructor loads that file on request, and SerializeMe
 * writes the whole object back, replacing the file. Both directions log errors through
 * Globals.AddError instead of throwing, and a missing file leaves the defaults in place.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// Übnergaberecord für Console-dialog mit letzten Einstellungen
    /// </summary>
    public class ConsoleDef
    {
        public string mMaterial = "NH II";
        public int mComputeOption;
        public int mHoriCut;
        public int mVertCut;
        public double mVertHeight=10.0;
        public double mVertWidth=8.0;
        public double mHoriHeight=12.0;
        public double mHoriWidth=6.0;
        public double mComputeVal=60.0;
        public double mStartHigh;
        public double mHoriBackCut;
        public double mVertBackCut;
        public bool mCreate = true;
        public bool mCutOnHori;

        public ConsoleDef()
        { }

        /// <summary>
        ///  für die Serialisierung
        /// </summary>
        /// <param name="deSerialize"></param>
        public ConsoleDef(bool deSerialize)
        {
            // Passing false gives plain defaults, the same as the parameterless constructor, which
            // XmlSerializer also needs in order to create instances.
            if (deSerialize == true)
                DeSerializeMe();
        }
        /// <summary>
        /// Serialisierung
        /// </summary>

        public void SerializeMe()
        {
            StreamWriter textWriter = null;
            try
            {
                XmlSerializer serializer = new
                XmlSerializer(typeof(ConsoleDef));
                // The false argument truncates any existing file instead of appending to it.
                textWriter = new StreamWriter(Globals.mStandardPath + "XmlFiles\\ConsoleDef.xml", false);
                serializer.Serialize(textWriter, this);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                // Closing in finally releases the file even when serialization throws.
                if (textWriter != null)
                    textWriter.Close();
            }
        }
        /// <summary>
        /// Deserialisierung
        /// </summary>
        public void DeSerializeMe()
        {
            FileStream fs = null;
            try
            {
                // A missing file, for example on first run, is not an error: the fields just keep
                // their current values.
                if (File.Exists(Globals.mStandardPath + "XmlFiles\\ConsoleDef.xml") == true)
                {
                    XmlSerializer serial = new XmlSerializer(typeof(ConsoleDef));

                    fs = new FileStream(Globals.mStandardPath + "XmlFiles\\ConsoleDef.xml", FileMode.Open);
                    // Deserialize returns a new object, so the file is read into a temporary
                    // instance and its values are copied into this one.
                    ConsoleDef o = (ConsoleDef)serial.Deserialize(fs);

                    // Every field is copied back by hand, so a new field must be added here as
                    // well or its saved value is lost on reload.
                    this.mMaterial=o.mMaterial ;
                    this.mComputeOption=o.mComputeOption ;
                    this.mHoriCut=o.mHoriCut ;
                    this.mVertCut=o.mVertCut ;
                    this.mCreate=o.mCreate ;
                    this.mCutOnHori=o.mCutOnHori ;
                    this.mComputeVal=o.mComputeVal ;
                    this.mHoriBackCut=o.mHoriBackCut ;
                    this.mVertBackCut=o.mVertBackCut ;
                    this.mStartHigh=o.mStartHigh ;
                    this.mHoriHeight=o.mHoriHeight ;
                    this.mHoriWidth=o.mHoriWidth ;
                    this.mVertHeight=o.mVertHeight ;
                    this.mVertWidth=o.mVertWidth ;
                }
            }
            catch (Exception e)
            {
                // A malformed file throws before any copy, so the fields keep their values and the
                // error is only logged.
                Globals.AddError(e);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }
    }
}
