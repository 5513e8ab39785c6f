/*
 * Describes the XML layout of a roof file and reads it into objects with XmlSerializer. The root
 * element holds roof elements and chimneys; each roof element holds sections, and each section
 * holds creases and per-type dormer and chimney lists, with roof lights nested under creases.
 * DeserializeObjekt is the single entry point: it builds the whole tree in one call and hands back
 * an empty root instead of an exception when the file is absent or unreadable.
 */
using BeaverDll.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DRABETRO
{
    /// <summary>
    /// No XmlRoot attribute is given, so XmlSerializer expects the document element to be named
    /// root, matching the class name.
    /// </summary>
    [Serializable]
    public class root
    {
        [XmlElement("roof")]
        public List<Element> elem = new List<Element>();

        /// <summary>
        /// Root-level chimneys use the lowercase element name chimney, while Section.ListChimney
        /// reads a separate capitalized Chimney element, since XML names are case-sensitive.
        /// </summary>
        [XmlElement("chimney")]
        public List<Chimney> chimneys = new List<Chimney>();

        /// <summary>
        /// Returns the parsed tree, or a new empty root when the file does not exist or
        /// deserialization throws; in the throwing case the exception is first passed to
        /// Globals.AddError, so callers need not catch.
        /// </summary>
        public static root DeserializeObjekt(string path)
        {
            FileStream fs = null;
            try
            {
                XmlSerializer Serializer = new XmlSerializer(typeof(root));
                if (File.Exists(path))
                {
                    // The using block closes the stream on both the return path and an exception
                    // path before the catch runs.
                    using (fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        return ((root)Serializer.Deserialize(fs));
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return new root();
        }
    }
    /// <summary>
    /// Four x values, four y values and a single z1, all read as attributes; any attribute missing
    /// from the XML stays at 0.
    /// </summary>
    [Serializable]
    public class Chimney
    {
        [XmlAttribute("x1")]
        public double x1;

        [XmlAttribute("x2")]
        public double x2;

        [XmlAttribute("x3")]
        public double x3;

        [XmlAttribute("x4")]
        public double x4;

        [XmlAttribute("y1")]
        public double y1;

        [XmlAttribute("y2")]
        public double y2;

        [XmlAttribute("y3")]
        public double y3;

        [XmlAttribute("y4")]
        public double y4;

        [XmlAttribute("z1")]
        public double z1;
    }

    /// <summary>
    /// Shared attributes and front line of every dormer type; subclasses add their own attributes,
    /// and Section selects the subclass by the element name each list is bound to.
    /// </summary>
    [Serializable]
    public class Dormer
    {
        [XmlAttribute("Pitch")]
        public double pitch;

        [XmlAttribute("Overhang")]
        public double overhang;

        [XmlAttribute("EavesHeight")]
        public double eavesHeight;

        /// <summary>
        /// Initialized here so a dormer without a FrontLine element still has a line, with all
        /// coordinates at 0.
        /// </summary>
        [XmlElement("FrontLine")]
        public FrontLine fLine = new FrontLine();
    }

    [Serializable]
    public class DormerGable : Dormer
    {
        [XmlAttribute("PitchLeft")]
        public double PitchL;

        [XmlAttribute("PitchRight")]
        public double PitchR;

        [XmlAttribute("VergeOverhangLeft")]
        public double VerOverhangLeft;

        [XmlAttribute("VergeOverhangRight")]
        public double VerOverhangRight;
    }

    public class DormerHip : Dormer
    {
        [XmlAttribute("OverhangLeft")]
        public double OverhangL;

        [XmlAttribute("OverhangRight")]
        public double OverhangR;

        [XmlAttribute("EavesHeightLeft")]
        public double EavesHeightL;

        [XmlAttribute("EavesHeightRight")]
        public double EavesHeighR;

        [XmlAttribute("PitchLeft")]
        public double PitchL;

        [XmlAttribute("PitchRight")]
        public double PitchR;
    }

    public class DormerShed : Dormer
    {
        [XmlAttribute("OverhangLeft")]
        public double OverhangL;

        [XmlAttribute("OverhangRight")]
        public double OverhangR;
    }

    /// <summary>
    /// DRABETRO Trapezoidal dormer
    /// </summary>
    public class DormerTrapezoidal : Dormer
    {
        [XmlAttribute("Width")]
        public double TrapWidth;

        [XmlAttribute("WidthTop")]
        public double TrapWidthTop;

        [XmlAttribute("PitchLeft")]
        public double PitchL;

        [XmlAttribute("PitchRight")]
        public double PitchR;
    }

    public class DormerSec : Dormer
    {
    }

    public class DormerTriangle : Dormer
    {
        [XmlAttribute("PitchLeft")]
        public double PitchL;

        [XmlAttribute("PitchRight")]
        public double PitchR;
    }

    public class DormerBat : Dormer
    {
    }

    /// <summary>
    /// DRABETRO Front line (side) of the section (DORMER)
    /// </summary>
    public class FrontLine
    {
        [XmlAttribute("x1")]
        public double x1;

        [XmlAttribute("y1")]
        public double y1;

        [XmlAttribute("x2")]
        public double x2;

        [XmlAttribute("y2")]
        public double y2;
    }

    [Serializable]
    public class Element
    {
        [XmlAttribute("atticfloorlevel")]
        public double atfloorlevel;

        [XmlAttribute("name")]
        public string name = "";

        [XmlElement("section")]
        public List<Section> sections = new List<Section>();
    }

    [Serializable]
    public class Section
    {
        [XmlAttribute("x")]
        public double x;

        [XmlAttribute("y")]
        public double y;

        [XmlAttribute("x2")]
        public double x2;

        [XmlAttribute("y2")]
        public double y2;

        /// <summary>
        /// Each list collects repeated elements of its name directly under section, with no wrapper
        /// element around them.
        /// </summary>
        [XmlElement("crease")]
        public List<Crease> SectionCrease = new List<Crease>();

        [XmlElement("DormerHip")]
        public List<DormerHip> ListDormerHip = new List<DormerHip>();

        [XmlElement("DormerShed")]
        public List<DormerShed> ListDormerShed = new List<DormerShed>();

        [XmlElement("DormerTrapezoidal")]
        public List<DormerTrapezoidal> ListDormerTrapezoidal = new List<DormerTrapezoidal>();

        [XmlElement("DormerTriangle")]
        public List<DormerTriangle> ListDormerTriangle = new List<DormerTriangle>();

        [XmlElement("DormerGable")]
        public List<DormerGable> ListDormerGable = new List<DormerGable>();


        [XmlElement("Chimney")]
        public List<Chimney> ListChimney = new List<Chimney>();
    }

    [Serializable]
    public class Crease
    {
        [XmlAttribute("overhang")]
        public double overhang;

        [XmlAttribute("height")]
        public double height;

        /// <summary>
        /// When the pitch attribute is absent the field keeps 45 from this initializer, unlike the
        /// other attributes, which default to 0.
        /// </summary>
        [XmlAttribute("pitch")]
        public double pitch = 45;

        /// <summary>
        /// Roof lights are read from window elements nested inside the crease.
        /// </summary>
        [XmlElement("window")]
        public List<DRABETRORoofLight> RoofLights = new List<DRABETRORoofLight>();
    }
}
