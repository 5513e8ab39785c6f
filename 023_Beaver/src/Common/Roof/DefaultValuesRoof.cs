/*
 * Saves and loads the roof's grid tile spacing defaults as XML, working on the mGridTileSpacingDlg
 * values of the DefaultValues given to the constructor. Writing emits one GridTileSpacing element
 * with nine child elements. Reading finds that element under a given node and sets only the fields
 * whose child element is present. The element names in both methods must match, or values written
 * out will not be read back.
 */
using System;
using System.Xml;

using Beaver.Forms.Defaults;
using BeaverDll.Common;

namespace Beaver.Common.Roof
{
    /// <summary>
    /// Schreibt und liest die Dach-Standardwerte (Latten-, Ziegellattenverteilung) der
    /// DefaultValues im Abschnitt "GridTileSpacing".
    /// </summary>
    public class DefaultValuesRoof
    {
        /// <summary>
        /// Both methods read and write through this object's mGridTileSpacingDlg.
        /// </summary>
        private DefaultValues mDefaults;

        public DefaultValuesRoof(DefaultValues defaults)
        {
            mDefaults = defaults;
        }

        public void WriteGridTileSpacingToXml(XmlTextWriter w)
        {
            // Fetched once, so all nine values come from the same parameter object.
            GridTileSpacingParam p = mDefaults.mGridTileSpacingDlg;
            w.WriteStartElement("GridTileSpacing");
            // The flag is stored as the text 1 or 0.
            w.WriteElementString("CreateHalfTile", (p.mbCreateHalfTile ? 1 : 0).ToString());
            w.WriteElementString("SpacingTyp", p.miSpacingTyp.ToString());
            w.WriteElementString("StartPosition", p.miStartPosition.ToString());
            w.WriteElementString("OverhangTyp", p.miOverhangTyp.ToString());
            // ToString() without a format provider uses the current culture, so the decimal
            // separator depends on the machine's settings.
            w.WriteElementString("FixSpacingLeft", p.mdFixSpacingLeft.ToString());
            w.WriteElementString("FixSpacingRight", p.mdFixSpacingRight.ToString());
            w.WriteElementString("TileDistanceMin", p.mdTileDistanceMin.ToString());
            w.WriteElementString("TileSpacingDistance", p.mdTileSpacingDistance.ToString());
            w.WriteElementString("TileDistanceMax", p.mdTileDistanceMax.ToString());
            // Closes GridTileSpacing only, so the caller must open and close the enclosing
            // elements.
            w.WriteEndElement();
        }

        /// <summary>
        /// A missing section or value keeps the current value.
        /// </summary>
        public void ReadGridTileSpacing(XmlNode nodeDialogs)
        {
            try
            {
                // A relative name, so only a direct child of nodeDialogs matches; without the
                // section nothing is changed.
                XmlNode nodeDlg = nodeDialogs.SelectSingleNode("GridTileSpacing");
                if (nodeDlg == null)
                    return;
                GridTileSpacingParam p = mDefaults.mGridTileSpacingDlg;
                XmlNode tempNode = nodeDlg.SelectSingleNode("CreateHalfTile");
                // Each child is optional; a missing one leaves its field as it was.
                if (tempNode != null)
                    p.mbCreateHalfTile = DefaultValues.ToBool(tempNode.InnerText);
                tempNode = nodeDlg.SelectSingleNode("SpacingTyp");
                if (tempNode != null)
                    p.miSpacingTyp = DefaultValues.ToInt(tempNode.InnerText);
                tempNode = nodeDlg.SelectSingleNode("StartPosition");
                if (tempNode != null)
                    p.miStartPosition = DefaultValues.ToInt(tempNode.InnerText);
                tempNode = nodeDlg.SelectSingleNode("OverhangTyp");
                if (tempNode != null)
                    p.miOverhangTyp = DefaultValues.ToInt(tempNode.InnerText);
                tempNode = nodeDlg.SelectSingleNode("FixSpacingLeft");
                if (tempNode != null)
                    p.mdFixSpacingLeft = DefaultValues.ToDouble(tempNode.InnerText);
                tempNode = nodeDlg.SelectSingleNode("FixSpacingRight");
                if (tempNode != null)
                    p.mdFixSpacingRight = DefaultValues.ToDouble(tempNode.InnerText);
                tempNode = nodeDlg.SelectSingleNode("TileDistanceMin");
                if (tempNode != null)
                    p.mdTileDistanceMin = DefaultValues.ToDouble(tempNode.InnerText);
                tempNode = nodeDlg.SelectSingleNode("TileSpacingDistance");
                if (tempNode != null)
                    p.mdTileSpacingDistance = DefaultValues.ToDouble(tempNode.InnerText);
                tempNode = nodeDlg.SelectSingleNode("TileDistanceMax");
                if (tempNode != null)
                    p.mdTileDistanceMax = DefaultValues.ToDouble(tempNode.InnerText);
            }
            catch (Exception e)
            {
                // Any exception, such as a null nodeDialogs or a failed conversion, is logged and
                // ends the read; fields already set keep their new values.
                Globals.AddError(e);
            }
        }
    }
}
