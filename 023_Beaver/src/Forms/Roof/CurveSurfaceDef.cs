/*
 * Saves and loads curved-surface roof settings (minimum segment, a vertical flag and a surface
 * type) as XML in one fixed file under Globals.mStandardPath. The bool constructor loads the saved
 * values into the new instance, and SerializeMe writes them back. Errors in either direction go to
 * Globals.AddError instead of being thrown.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using BeaverDll.Common;

namespace Beaver.Forms.Roof
{
	public class CurveSurfaceDef
	{
        /// <summary>
        /// Stays 50 when the file is missing or loading fails.
        /// </summary>
        public double mMinSegment = 50;
        public bool mVertUpWood;
        public eCurvedSurType mType;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; this one does not read the file.
		/// </summary>
		public CurveSurfaceDef()
		{
        }

        public CurveSurfaceDef(bool deserialize)
        {
            if (deserialize)
                DeseriallizeMe();
        }

        private void DeseriallizeMe()
        {
            FileStream fs = null;
            try
            {
                string file_name = Globals.mStandardPath + "XmlFiles\\CurveSurfaceDef.xml";
                if (!File.Exists(file_name))
                    return;
                XmlSerializer s = new XmlSerializer(typeof(CurveSurfaceDef));
                fs = new FileStream(Globals.mStandardPath + "XmlFiles\\CurveSurfaceDef.xml", FileMode.Open);
                // The deserializer builds a separate instance, so its fields are copied into this
                // one.
                CurveSurfaceDef def = (CurveSurfaceDef)s.Deserialize(fs);
                mMinSegment = def.mMinSegment;
                mVertUpWood = def.mVertUpWood;
                mType = def.mType;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        public void SerializeMe()
        {
            StreamWriter sw = null;
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(CurveSurfaceDef));
                // Passing false overwrites any existing file.
                sw = new StreamWriter(Globals.mStandardPath + "XmlFiles\\CurveSurfaceDef.xml", false);
                s.Serialize(sw, this);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }
     }
}
