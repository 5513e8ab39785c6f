/*
 * Holds six flags for the items a text-area legend shows: name, area, scope, material, top edge
 * and lower edge. They are persisted as XML in their own fixed file under Globals.mStandardPath,
 * in the same way LegendeSettings persists its flags.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace Beaver.Forms
{
    [Serializable]
    public class LegendeSettingsTextArea
    {
        /// <summary>
        /// All flags default to true, and any flag missing from the saved XML keeps that default
        /// after Deserialize.
        /// </summary>
        public bool bName = true;
        public bool bArea = true;
        public bool bScope = true;
        public bool bMaterial = true;
        public bool bTopEdge = true;
        public bool bLowerEdge= true;
        

        public LegendeSettingsTextArea()
        {
        }
        /// <summary>
        /// Returns a new all-true instance when the file does not exist or cannot be read. Failures
        /// are only logged through Globals.AddError.
        /// </summary>
        public static LegendeSettingsTextArea Deserialize()
        {
            FileStream file = null;
            try
            {
                if (File.Exists(Globals.mStandardPath + @"XmlFiles\LegendeSettingsTextArea.xml"))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(LegendeSettingsTextArea));
                    file = new FileStream(Globals.mStandardPath + @"XmlFiles\LegendeSettingsTextArea.xml", FileMode.Open);
                    return (LegendeSettingsTextArea)reader.Deserialize(file);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // This runs even after the return inside the try block, so the file handle is
                // released in every case.
                if (file != null)
                {
                    file.Close();
                }
            }
            return new LegendeSettingsTextArea();
        }
        public void Serialize()
        {
            StreamWriter file = null;
            try
            {
                XmlSerializer writer = new XmlSerializer(typeof(LegendeSettingsTextArea));
                // The file is opened with append set to false, so each save replaces the whole
                // file.
                file = new StreamWriter(Globals.mStandardPath + @"XmlFiles\LegendeSettingsTextArea.xml", false);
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
