/*
 * Stores default sizes and on/off switches for rafters, inferior purlins, purlins and walls in an
 * XML file under Globals.mStandardPath, and reads them back. SerializeMe writes the current
 * instance. The static Desirialize returns the stored values, or a fresh instance with the
 * initializer values below when the file cannot be read.
 */
using BeaverDll.Common;
using System;
using System.IO;
using System.Xml.Serialization;

namespace DRABETRO
{
    public class DRABETRODefaultValues
    {
        /// <summary>
        /// These are public fields, which is what XmlSerializer writes and reads; an element
        /// missing from the file keeps its initializer value, since the serializer builds the
        /// object first and assigns only the members it finds.
        /// </summary>
        public double mRafterWidth = 8.0;
        public double mRafterHeight = 18.0;
        public double mMaxRafterDis = 80.0;
        public bool mCreateRafter = true;

        public double mInfPurlinWidth = 14.0;
        public double mInfPurlinHeight = 20.0;
        public double mInfPurlinGround = 4.0;
        public bool mCreateInfPurlin = true;

        public double mPurlinWidth = 16.0;
        public double mPurlinHeight = 24.0;
        public double mPurlinPadHeight = 260.0;
        public bool mCreatePurlin = true;

        public double mWallThick = 36.5;
        public bool mCreateWalls = true;

        internal void SerializeMe()
        {
            try
            {
                // This StreamWriter constructor overwrites any existing file; a failure is passed
                // to Globals.AddError and not rethrown.
                using (StreamWriter sw = new StreamWriter(Globals.mStandardPath + @"XmlFiles/DRABETRODefaults.xml"))
                {
                    XmlSerializer xSerializer = new XmlSerializer(typeof(DRABETRODefaultValues));
                    xSerializer.Serialize(sw, this);
                }
            }
            catch (Exception er) { Globals.AddError(er); }
        }
        internal static DRABETRODefaultValues Desirialize()
        {
            try
            {
                if (File.Exists(Globals.mStandardPath + @"XmlFiles/DRABETRODefaults.xml"))
                {
                    using (StreamReader sr = new StreamReader(Globals.mStandardPath + @"XmlFiles/DRABETRODefaults.xml"))
                    {
                        XmlSerializer xSerializer = new XmlSerializer(typeof(DRABETRODefaultValues));
                        DRABETRODefaultValues defaults = (DRABETRODefaultValues)xSerializer.Deserialize(sr);
                        if (defaults != null)
                        {
                            return defaults;
                        }
                    }
                }
            }
            catch (Exception er) { Globals.AddError(er); }
            // Reached on a missing file, a null result or any caught exception, so callers always
            // get an instance.
            return new DRABETRODefaultValues();
        }
    }
}
