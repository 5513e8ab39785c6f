/*
 * Holds the dormer view settings: which part views show, position numbers, a fixed measure scale
 * and the measure colour. They travel as Base64 text of the binary-serialized object, kept either
 * in a tree attribute or as the inner text of a child of the XML file's "root" element named by
 * mNodeName. The constructor and SetMyValues go through DeSerializeMe and copy the fields of the
 * decoded object into this one. SaveMeToFile writes SerializeMe's text back to the file node,
 * creating the node if needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

using BeaverDll.Common;
using Beaver.Common;
using Beaver.Intern.Views;

namespace Beaver.DormerSectionDrawing2D
{
    /// <summary>
    /// Einstellungen der Gaubenansicht: welche Teilansichten gezeigt werden, Positionsnummern,
    /// fester Maßstab und Farbe der Maße. Gespeichert wie die der Wandansicht: im Baum der Ansicht
    /// und als Standard in XmlFiles\ViewProperties.xml unter mNodeName.
    /// </summary>
    [Serializable]
    public class ViewPropertieDormer : ViewPropertieBase
    {
        public List<int> mEntrys = new List<int>();

        public bool showTopView = true;
        public bool showSideLeftView = true;
        public bool showSideRightView = true;
        public bool showGroundView = true;
        public bool showPos = true;

        public bool mSetMeasure = false;
        public double mValMeasure = 50;

        /// <summary>
        /// Kept as an ARGB int, and MeasureColor converts it each way, so the default is the int of
        /// Color.Black.
        /// </summary>
        private int mMeasureColor = Color.Black.ToArgb();

        /// <summary>
        /// With loadFromFile false, or when the file has no node of that name, the field defaults
        /// above stay in place.
        /// </summary>
        public ViewPropertieDormer(bool loadFromFile, string nodeName)
        {
            this.mNodeName = nodeName;
            if (loadFromFile == false) return;

            XmlNode node = GetMyDataNode(this.mNodeName);
            if (node != null)
            {
                this.SetMyValues(node.InnerText);
            }
        }

        public Color MeasureColor
        {
            get { return Color.FromArgb(mMeasureColor); }
            set { mMeasureColor = value.ToArgb(); }
        }

        /// <summary>
        /// An empty or null attString means the stored standard is read from the file instead. A
        /// missing node or any failure in decoding or casting gives a default object, so callers
        /// never get null.
        /// </summary>
        public static ViewPropertieDormer DeSerializeMe(string attString, string nodeName)
        {
            try
            {
                if (attString == null || attString == "")
                {
                    XmlNode dataNode = GetMyDataNode(nodeName);
                    if (dataNode == null)
                        return new ViewPropertieDormer(false, nodeName);
                    attString = dataNode.InnerText;
                }
                MemoryStream dataStream = new MemoryStream(Convert.FromBase64String(attString));
                BinaryFormatter bfs = new BinaryFormatter();
                bfs.Binder = new ViewPropertieBinder();
                ViewPropertieDormer props = (ViewPropertieDormer)bfs.Deserialize(dataStream);
                // The object takes the requested nodeName, whatever name was stored with it.
                props.mNodeName = nodeName;
                dataStream.Close();
                return props;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return new ViewPropertieDormer(false, nodeName);
            }
        }

        public override string SerializeMe()
        {
            try
            {
                BinaryFormatter bfs = new BinaryFormatter();
                MemoryStream dataStream = new MemoryStream();
                bfs.Serialize(dataStream, this);
                byte[] bArr = dataStream.ToArray();
                dataStream.Close();
                // Base64 makes the bytes fit into XML inner text or a tree attribute.
                return Convert.ToBase64String(bArr, 0, bArr.Length);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return "";
            }
        }

        /// <summary>
        /// Loads the file anew on each call. Returns null, logging any exception, when loading
        /// fails or when "root" or the node is missing.
        /// </summary>
        static private XmlNode GetMyDataNode(string nodeName)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(Globals.mStandardPath + mAdditionalPath);
                XmlNode dataOwnerNode = document.SelectSingleNode("root");
                return dataOwnerNode != null ? dataOwnerNode.SelectSingleNode(nodeName) : null;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Each field is copied from a freshly decoded object. A string that fails to decode yields
        /// defaults, which then overwrite the current values; an empty string leaves them
        /// unchanged.
        /// </summary>
        protected override void SetMyValues(string dataString)
        {
            try
            {
                if (dataString == "") return;
                ViewPropertieDormer vp = ViewPropertieDormer.DeSerializeMe(dataString, this.mNodeName);

                this.mEntrys = vp.mEntrys;
                this.showTopView = vp.showTopView;
                this.showSideLeftView = vp.showSideLeftView;
                this.showSideRightView = vp.showSideRightView;
                this.showGroundView = vp.showGroundView;
                this.showPos = vp.showPos;
                this.mSetMeasure = vp.mSetMeasure;
                this.mValMeasure = vp.mValMeasure;
                this.mMeasureColor = vp.mMeasureColor;
                this.mCaptionSettings = vp.mCaptionSettings;
                this.mPrintData = vp.mPrintData;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                // Only mPrintData is reset here; fields copied before the failure keep their new
                // values.
                this.mPrintData = new PrintManager();
            }
        }

        public override void SaveMeToFile()
        {
            try
            {
                XmlNode saveNode = GetMyDataNode(this.mNodeName);
                // The found node belongs to the document that GetMyDataNode loaded, so saving its
                // OwnerDocument writes the change to the file.
                if (saveNode != null)
                {
                    saveNode.InnerText = this.SerializeMe();
                    saveNode.OwnerDocument.Save(Globals.mStandardPath + mAdditionalPath);
                }
                else
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Globals.mStandardPath + mAdditionalPath);
                    saveNode = doc.CreateNode(XmlNodeType.Element, this.mNodeName, "");
                    saveNode.InnerText = this.SerializeMe();
                    // InsertAfter with a null reference node puts the new element first under
                    // root.
                    doc.SelectSingleNode("root").InsertAfter(saveNode, null);
                    doc.Save(Globals.mStandardPath + mAdditionalPath);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
    }
}
