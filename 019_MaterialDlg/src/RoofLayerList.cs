/*
 * Stores named lists of roof layer attribute records and loads or saves a whole list of such lists
 * as XML in one fixed file under Globals.mStandardPath. DeserializeList and SerializeList are
 * instance methods but use none of the instance's fields; they only return or write the
 * List<RoofLayerList> they are given. Failures go to Globals.AddError instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace MaterialDlg
{
    [Serializable]
    public class RoofLayerList
    {
        public string mName = "Attribute";
        public List<RoofLayerAttributes> mrtlist = new List<RoofLayerAttributes>();

        public RoofLayerList() { }


        /// <summary>
        /// Returns null both when the file does not exist and when reading or parsing fails, so
        /// callers must check for null.
        /// </summary>
        public List<RoofLayerList> DeserializeList()
        {
            FileStream fs = null;
            try
            {
                if (File.Exists(Globals.mStandardPath + "XmlFiles\\RoofLayerAttributes.xml"))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(List<RoofLayerList>));
                    fs = new FileStream(Globals.mStandardPath + "XmlFiles\\RoofLayerAttributes.xml", FileMode.Open);
                    return (List<RoofLayerList>)xs.Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs even when Deserialize throws, so the file handle is released on every path.
                if (fs != null) fs.Close();
            }
            return null;
        }

        public void SerializeList(List<RoofLayerList> rtl)
        {
            StreamWriter wr = null;
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<RoofLayerList>));
                // StreamWriter creates the file or overwrites any existing content before
                // serialization starts.
                wr = new StreamWriter(Globals.mStandardPath + "XmlFiles\\RoofLayerAttributes.xml");
                xs.Serialize(wr, rtl);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (wr != null)
                    wr.Close();
            }
        }
    }

    /// <summary>
    /// XmlSerializer builds each record through the parameterless constructor and then sets only
    /// the elements present in the XML, so these initializers act as defaults for missing elements.
    /// </summary>
    [Serializable]
    public class RoofLayerAttributes
    {
        public string absIdx = "";
        public string roofConstName = "NeuerDachaufbau";
        public string group = "";
        public double FrontThick = 3;
        public double FrontSpacing = 3;
        public double BoardWidth = 3;
        public double RoughThick = 3;
        public double RoughSpacing = 3;
        public double InsulationThick = 3;
        public double InsulationSpacing = 3;
        public double CounterThick = 3;
        public double CounterSpacing = 3;
        public double CoveringThick = 3;
        public double SightRoofBoardWidth = 13.5;
        public double SightRoofBoardThick = 2;
        public double SubBattenWidth = 5;
        public bool CreateIsolation = true;
        public bool CreateRough = true;
        public bool CreateSight = true;
        public string RidgeTyp = "First1";
        public double RidgeWidth = 22;
        public double RidgeHeight = 10;

        public RoofLayerAttributes() { }
    }
}
