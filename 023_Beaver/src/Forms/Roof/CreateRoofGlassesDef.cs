/*
 * Holds the settings for creating roof glass panes and stores them as XML at Globals.mStandardPath
 * plus "XmlFiles\CreateRoofGlassesDef.xml". Constructing with true loads that file if it exists,
 * and SerializeMe writes the current values back to the same path. GetEnlargement looks up a
 * per-edge-type value through two parallel lists. Failures while loading, saving or looking up are
 * passed to Globals.AddError and never thrown to the caller.
 */
#region Using List

using System;
using BeaverDll.Common;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.IO;

#endregion
namespace Beaver.Forms.Roof 
{
    [Serializable]
	public class CreateRoofGlassesDef
	{
		#region Definition

		#region New Surface Dialog

        public string mName = "Glasplatte";
        public string mMaterial = "NH II";
        public string mVisuMat = "Standard";

        /// <summary>
        /// Die Dicke der Scheibe in cm
        /// </summary>
        public double mThick = 1d;

        /// <summary>
        /// Die Glasüberhöhung am Sparren in cm
        /// </summary>
        public double mRafter = 2d;

        /// <summary>
        /// Liste der einzustellenden Glasüberhöhungen
        /// </summary>
        public List<int> mEdgesKey = new List<int>();
        /// <summary>
        /// Parallel to mEdgesKey: the value at index i belongs to the key at index i, so both lists
        /// must keep the same order and length.
        /// </summary>
        public List<double> mEdgesValue = new List<double>();

		#endregion

		#region Constructors

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to build instances, and it
		/// keeps the field defaults.
		/// </summary>
		public CreateRoofGlassesDef()
		{
		}

        public CreateRoofGlassesDef(bool deserialize)
        {
            if (deserialize)
            {
                DeseriallizeMe();
            }
        }

        private void DeseriallizeMe()
        {
            FileStream lFStream = null;
            try
            {
                string lPath = Globals.mStandardPath + "XmlFiles\\CreateRoofGlassesDef.xml";
                if (!File.Exists(lPath))
                {
                    // When the file is missing, the defaults set by the field initializers stay in
                    // place.
                    return;
                }
                XmlSerializer xmls = new XmlSerializer(typeof(CreateRoofGlassesDef));
                lFStream = new FileStream(lPath, FileMode.Open);
                // A constructor cannot replace this, so a separate instance is deserialized and
                // its fields are copied over; the lists are taken by reference.
                CreateRoofGlassesDef lCRGDef = (CreateRoofGlassesDef)xmls.Deserialize(lFStream);
                this.mName = lCRGDef.mName;
                this.mMaterial = lCRGDef.mMaterial;
                this.mVisuMat = lCRGDef.mVisuMat;
                this.mThick = lCRGDef.mThick;
                this.mRafter = lCRGDef.mRafter;
                this.mEdgesKey = lCRGDef.mEdgesKey;
                this.mEdgesValue = lCRGDef.mEdgesValue;
                return;
            }
            catch (Exception pExc)
            {
                Globals.AddError(pExc);
                return;
            }
            finally
            {
                if (lFStream != null)
                {
                    lFStream.Close();
                }
            }
        }

        public void SerializeMe()
        {
            StreamWriter lFStream = null;
            try
            {
                string lPath = Globals.mStandardPath + "XmlFiles\\CreateRoofGlassesDef.xml";
                XmlSerializer xmls = new XmlSerializer(typeof(CreateRoofGlassesDef));
                // With append set to false, any existing file is overwritten, not extended.
                lFStream = new StreamWriter(lPath, false);
                xmls.Serialize(lFStream, this);
                return;
            }
            catch (Exception pExc)
            {
                Globals.AddError(pExc);
                return;
            }
            finally
            {
                if (lFStream != null)
                {
                    lFStream.Close();
                }
            }
        }

		#endregion

        public double GetEnlargement(int typ)
        {
            try
            {
                if ((mEdgesKey == null) ||
                    (mEdgesValue == null))
                {
                    return 0d;
                }
                if (mEdgesKey.Contains(typ))
                {
                    // Duplicate keys resolve to the first match. For keys [3, 5] and values [1.5,
                    // 2.0], typ 5 gives index 1 and returns 2.0. A value list shorter than the key
                    // list throws here, and the catch below then returns 0.
                    return mEdgesValue[mEdgesKey.IndexOf(typ)];
                }
            }
            catch (Exception pExc)
            {
                Globals.AddError(pExc);
            }
            // An unknown edge type, or a failed lookup, yields 0.
            return 0d;
        }

		#endregion
	}
}
