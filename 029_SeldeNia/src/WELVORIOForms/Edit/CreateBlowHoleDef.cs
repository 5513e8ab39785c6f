using System;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace SeldeNia.HRBForms.Edit
{
    /// <summary>
    /// Defaults of the blow hole dialog (diameter, depth, distance to the summer, free placing), kept
    /// in XmlFiles\CreateBlowHoleDef.xml under the standard path
    /// </summary>
    [Serializable]
    public class CreateBlowHoleDef
    {
        public double mWidth = 0.0;
        public double mDepth = 0.0;
        public double mSummerDis = 0.0;
        public bool mPlaceType = false;

        private static string FileName
        {
            get { return Globals.mStandardPath + "\\" + @"XmlFiles\CreateBlowHoleDef.xml"; }
        }

        public CreateBlowHoleDef()
        {
        }

        /// <summary>
        /// With load the values saved last are read; without a saved file the defaults stay
        /// </summary>
        public CreateBlowHoleDef(bool load)
        {
            if (!load || !File.Exists(FileName)) return;
            try
            {
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    CreateBlowHoleDef def = (CreateBlowHoleDef)new XmlSerializer(typeof(CreateBlowHoleDef)).Deserialize(fs);
                    mWidth = def.mWidth;
                    mDepth = def.mDepth;
                    mSummerDis = def.mSummerDis;
                    mPlaceType = def.mPlaceType;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Saves the values as the defaults of the next call
        /// </summary>
        public void SerializeMe()
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(FileName, false))
                {
                    new XmlSerializer(typeof(CreateBlowHoleDef)).Serialize(sw, this);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
    }
}
