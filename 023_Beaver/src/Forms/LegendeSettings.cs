/*
 * Holds on/off flags for the items a legend may show for roofs, walls, windows and doors, roof
 * tiles, free timber plates and ceilings. Deserialize reads these flags from one fixed XML file
 * under Globals.mStandardPath into a new instance, and Serialize writes the current instance over
 * that file. Neither method throws: both pass any failure to Globals.AddError.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace Beaver.Forms
{
    [Serializable]
    public class LegendeSettings
    {
        /// <summary>
        /// Every flag starts true, so a fresh instance shows every item. XmlSerializer writes each
        /// public field as an element named after the field, so renaming a field means its saved
        /// value is no longer read back.
        /// </summary>
        public bool bRoofAngel = true;
        public bool bRoofDimension = true;
        public bool bRoofMaterial = true;
        public bool bRoofRauhschalung = true;
        public bool bRoofDaemmung = true;
        public bool bRoofKonterlattung = true;
        public bool bRoofLattung = true;
        public bool bRoofEindeckung = true;
        public bool bRoofSDBrettBreite = true;
        public bool bRoofTileInRoofName = true;
        public bool bRoofTileInRoofFormwork = true;
        public bool bRoofTileInRoofBoardWidth = true;
        public bool bWallNum = true;
        public bool bWallLayerName = true;
        public bool bWallDimension = true;
        public bool bWallMaterial = true;
        public bool bWallThreshold = true;
        public bool bWallRaehm = true;
        public bool bWallCountWindow = true;
        public bool bWallCountDoor = true;
        public bool bWallListWindows = true;
        public bool bWallListDoors = true;
        public bool bWallFiberDirection = true;
        public bool bWinDoorName = true;
        public bool bWinDoorDimension = true;
        public bool bWinDoorParapet = true;
        public bool bWinDoorWingRowCount = true;
        public bool bWinDoorFrame = true;
        public bool bWinDoorWindowBoard = true;
        public bool bWinDoorBorder = true;
        public bool bRoofTileName = true;
        public bool bRoofTileWidth = true;
        public bool bRoofTileAttr = true;
        public bool bTimberFreePlateDimension = true;
        public bool bTimberFreePlateMaterial = true;
        public bool bTimberFreePlateCount = true;
		public bool bCeilingNum = true;
		public bool bCeilingTyp = true;
		public bool bCeilingWidth = true;
		public bool bCeilingVersatz = true;
		public bool bCeilingOverhangFront = true;
		public bool bCeilingOverhangBack = true;
		public bool bCeilingOverhangLeft = true;
		public bool bCeilingOverhangRight = true; 
		public bool bCeilingMaterial = true;
		public bool bCeilingElem = true;
		public bool bCeilingBoundaryElem = true;
		public bool bCeilingDimension1 = true;
		public bool bCeilingDimension = true;
		public bool bCeilingAngle = true;
		public bool bCeilingReferenceLayer = true;
		public bool bCeilingFiberDirection = true;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create the instance before
		/// filling it. Any flag missing from the XML therefore keeps its default of true.
		/// </summary>
		public LegendeSettings()
        {
        }
        public static LegendeSettings Deserialize()
        {
            FileStream file = null;
            try
            {
                // The path is joined by plain concatenation, so mStandardPath has to end with a
                // directory separator.
                if (File.Exists(Globals.mStandardPath + @"XmlFiles\LegendeSettings.xml"))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(LegendeSettings));
                    file = new FileStream(Globals.mStandardPath + @"XmlFiles\LegendeSettings.xml", FileMode.Open);
                    return (LegendeSettings)reader.Deserialize(file);
                }
            }
            catch (Exception ex)
            {
                // Errors such as malformed XML are logged rather than rethrown, and control falls
                // through to return a new all-true instance.
                Globals.AddError(ex);
            }
            finally
            {
                // This also runs after the return above, so the stream is closed whether
                // deserializing succeeded or failed.
                if (file != null)
                {
                    file.Close();
                }
            }
            return new LegendeSettings();
        }
        public void Serialize()
        {
            StreamWriter file = null;
            try
            {
                XmlSerializer writer = new XmlSerializer(typeof(LegendeSettings));
                // Passing false means overwrite, so the whole file is replaced by this instance's
                // values. If the XmlFiles folder does not exist, the constructor throws and the
                // error is only logged.
                file = new StreamWriter(Globals.mStandardPath + @"XmlFiles\LegendeSettings.xml", false);
                writer.Serialize(file, this);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
            }
        }
    }
}
