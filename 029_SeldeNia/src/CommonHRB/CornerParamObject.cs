/*
 * Converts corner definitions between CornerParamObject fields and XML, and finds them by name in
 * a file whose root element is HRBCorners. CreateCornerXmlElement writes one CornerDef element:
 * scalar attributes, ten LayToLay children, and ExStud1/ExStud2 groups holding one child per stud
 * entry. CornerFromXmlElement reads that same layout back. The loaders open a file, walk the
 * HRBCorners children and match on the name attribute. Writer and reader both depend on the shared
 * conversion helpers: numbers use de-DE formatting and flags are "1"/"0", so values only
 * round-trip when both sides go through them. Most helpers print the exception, wait for console
 * input and return a neutral value ("", 0.0, -1, false or null); the corner converters and the
 * document listing report through Globals.AddError instead.
 */
using BeaverDll.Common;
using HRBDefaults = SeldeNia.HRBDefaults;
using System.Windows.Forms;
using System.Xml;
using System;
using System.Globalization;
using System.Collections.Generic;




namespace SeldeNia.CommonHRB
{
    public partial class CornerParamObject
    {
        /// <summary>
        /// Static, so one value is shared by every instance; only the tab-suffixed listing in
        /// GetAllXmlCornerDefs(string, bool) reads it, and it must be assigned before that call.
        /// </summary>
        [NonSerialized]
        internal static HRBDefaults.DefaultHRBValues mParentDefs;

        /// <summary>
        /// Numeric code for the "typ" attribute: arris gives "0", val gives "1", and every
        /// other value gives "2".
        /// </summary>
        public static string EnumToString(HRBDefaults.ConnectionType cType)
        {

	        if (cType == HRBDefaults.ConnectionType.arris)
		        return "0";
	        else if (cType == HRBDefaults.ConnectionType.val)
	        {
		        return "1";
	        }
            // The numeric typ code is written by CreateCornerXmlElement but not read anywhere
            // here; CornerFromXmlElement restores the type from the connectionType name instead.
            return "2";
        }
        /// <summary>
        /// Pairs with StringToBool, which accepts only an exact "1" as true, so flags must be
        /// written in this form and not as "true"/"false".
        /// </summary>
        public static string BoolToString(bool val)
        {
            if (val) return "1";
            return "0";
        }
        /// <summary>
        /// Builds one stud entry (the caller passes "W1" or "W2" as the name) with attributes cStW,
        /// ex, exW, exT and offX, the same keys the ExStud loops in CornerFromXmlElement read.
        /// Returns null when doc is null or element creation fails.
        /// </summary>
        static XmlElement BuildXML_ExStud_SubElement(XmlDocument doc, string elemName, double studW,
                                                     bool isExStud, double exStudWidth, double exStudThick, double offX)
        {
            if (doc == null) return null;

            try
            {
                XmlElement elem = doc.CreateElement(elemName);

                elem.SetAttribute("cStW", DoubleToString(studW));
                elem.SetAttribute("ex", BoolToString(isExStud));
                elem.SetAttribute("exW", DoubleToString(exStudWidth));
                elem.SetAttribute("exT", DoubleToString(exStudThick));
                elem.SetAttribute("offX", DoubleToString(offX));

                return elem;
            }
            catch (Exception e)
            {
                // After printing, Console.Read blocks until a character arrives on standard input,
                // so the null is returned only once input is available.
                Console.WriteLine(e);
                Console.Read();
                return null;
            }
        }

        /// <summary>
        /// Always formats with the de-DE culture, so the decimal separator is a comma on any
        /// machine: 12.5 is written as "12,5". StringToDouble parses with the same culture, which
        /// keeps files portable between machines with different regional settings.
        /// </summary>
        public static string DoubleToString(double dVal)
        {
            return DoubleToString(dVal, new CultureInfo("de-DE"));
        }
        public static string DoubleToString(double dVal, CultureInfo ci)
        {
            try
            {
                return Convert.ToString(dVal, ci);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Read();
            }
            // An empty result reads back as 0.0 through StringToDouble, because an empty string
            // short-circuits to zero there.
            return string.Empty;
        }
        /// <summary>
        /// Writes one layer-to-layer row: num carries the source number and border the destination
        /// number. When reading, a row whose num or border is negative or missing is skipped,
        /// although it still takes up its row index.
        /// </summary>
        static XmlElement BuildXML_LayToLayElement(XmlDocument doc, int SourceNum, int DestNum,
                                                       bool s1, bool s2, double add1, double add2)
        {
            if (doc == null) return null;

            try
            {
                XmlElement elem = doc.CreateElement("LayToLay");

                elem.SetAttribute("num", SourceNum.ToString());
                elem.SetAttribute("border", DestNum.ToString());
                elem.SetAttribute("side1", BoolToString(s1));
                elem.SetAttribute("side2", BoolToString(s2));
                elem.SetAttribute("w1", DoubleToString(add1));
                elem.SetAttribute("w2", DoubleToString(add2));

                return elem;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Read();
                return null;
            }
        }
        /// <summary>
        /// Returns the attribute text, or "" when the attribute is absent, so an absent attribute
        /// cannot be told apart from an empty one. A node without an attribute collection (a
        /// non-element node) ends in the catch and also yields "".
        /// </summary>
        static string GetNamedAttribFromNode(XmlNode node, string attname)
        {
            try
            {
                XmlNode nm = node.Attributes.GetNamedItem(attname);
                if (nm != null)
                    return nm.InnerText;
                return "";
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Read();
                return "";
            }
        }
        // dies ist die gleiche Funktion wie die oben, nur dass drauf geachtet wird für den rückgabewert, ob das Attribut gefunden wird
        static bool GetNamedAttribFromNode(XmlNode node, string attname, ref string retString)
        {
            try
            {
                XmlNode nm = node.Attributes.GetNamedItem(attname);
                if (nm != null)
                {
                    retString = nm.InnerText;
                    return true;
                }
                retString = "";
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine("AAAAAA---  bool GetNamedAttibFromNode --- {0}", e.Message);
                Console.Read();
                retString = "";
                return false;
            }
        }
        /// <summary>
        /// Returns -1 both for a missing attribute and for text that Int32.Parse rejects (not a
        /// number, or outside the int range). A stored -1 therefore looks the same as an error, and
        /// CornerFromXmlElement treats any negative value as an absent row.
        /// </summary>
        static int GetNamedAttribFromNodeToInt(XmlNode node, string attName)
        {
            try
            {
                XmlNode nm = node.Attributes.GetNamedItem(attName);
                if (nm == null) return -1;
                int bAttVal = Int32.Parse(nm.InnerText);
                return bAttVal;
            }
            catch (Exception e)
            {
                Console.WriteLine("AAAAAA---  bool GetNamedAttibFromNodeToInt --- {0}", e.Message);
                Console.Read();
                return -1;
            }
        }

        /// <summary>
        /// An empty string gives 0.0 without parsing; a null string throws on Length and ends in
        /// the catch, which also gives 0.0. Under de-DE the point is the group separator, so "12,5"
        /// parses to 12.5 while "12.5" parses to 125.
        /// </summary>
        static public double StringToDouble(string cVal)
        {
            try
            {
                if (cVal.Length < 1) return 0.0;
                return StringToDouble(cVal, new CultureInfo("de-DE"));
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Read();
                return 0.0;
            }
        }
        static public double StringToDouble(string cVal, CultureInfo ci)
        {
            try
            {
                if (cVal.Length < 1) return 0.0;
                return Convert.ToDouble(cVal, ci);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Read();
                return 0.0;
            }
        }
        /// <summary>
        /// Compares ordinally against "1". Null, "", "0", "true" and anything else give false; a
        /// null input compares as less than "1" rather than throwing.
        /// </summary>
        static public bool StringToBool(string cVal)
        {
            if (String.Compare(cVal, "1", false) == 0)
                return true;
            return false;
        }
        /// <summary>
        /// Matches the enum member names that the "connectionType" attribute stores, not the
        /// numeric "typ" code. Unknown names map to T.
        /// </summary>
        static public HRBDefaults.ConnectionType StringToEnum(string cName)
        {
            if (cName == HRBDefaults.ConnectionType.arris.ToString())
                return HRBDefaults.ConnectionType.arris;
            if (cName == HRBDefaults.ConnectionType.val.ToString())
                return HRBDefaults.ConnectionType.val;
            if (cName == HRBDefaults.ConnectionType.joint.ToString())
                return HRBDefaults.ConnectionType.joint;
            // An absent connectionType attribute comes back as "" from GetNamedAttribFromNode and
            // so also ends up as T.
            return HRBDefaults.ConnectionType.T;
        }

        /// <summary>
        /// Builds a new object from a CornerDef element. Child elements are dispatched by name
        /// (LayToLay, ExStud1, ExStud2); any other name is ignored, so the order of the children
        /// does not matter except among LayToLay rows.
        /// </summary>
        static public CornerParamObject CornerFromXmlElement(XmlElement CornerDef)
        {
            try
            {
                CornerParamObject csObj               = new CornerParamObject();
                csObj.mCornerName               = GetNamedAttribFromNode(CornerDef, "name");
                // Int32.Parse is strict: a missing cntW1 or cntW2 attribute gives "", which
                // throws, so the whole element fails and the method returns null through the
                // catch.
                csObj.mCntW1                    = Int32.Parse(GetNamedAttribFromNode(CornerDef, "cntW1"));
                csObj.mCntW2                    = Int32.Parse(GetNamedAttribFromNode(CornerDef, "cntW2"));

                csObj.mWallName1                = GetNamedAttribFromNode(CornerDef, "nameW1");
                csObj.mWallName2                = GetNamedAttribFromNode(CornerDef, "nameW2");

                csObj.mConnectionType           = StringToEnum(GetNamedAttribFromNode(CornerDef, "connectionType"));
                csObj.mReflectWall1             = StringToBool(GetNamedAttribFromNode(CornerDef, "reflectWall1"));

                int                         cntChilds           = CornerDef.ChildNodes.Count;
                int                         cnt                 = 0;
                // The foreach casts every child node to XmlElement, so a comment or text child
                // throws an InvalidCastException and the method returns null.
                foreach (XmlElement Element in CornerDef)
                {
                    if (Element.Name == "LayToLay")
                    {
                        int             SourceType          = GetNamedAttribFromNodeToInt(Element, "num");
                        int             DestType            = GetNamedAttribFromNodeToInt(Element, "border");
                        bool            sideConsist1        = StringToBool(GetNamedAttribFromNode(Element, "side1"));
                        bool            sideConsist2        = StringToBool(GetNamedAttribFromNode(Element, "side2"));

                        double          add1                = StringToDouble(GetNamedAttribFromNode(Element, "w1"));
                        double          add2                = StringToDouble(GetNamedAttribFromNode(Element, "w2"));

                        // A skipped row still advances cnt, so the n-th LayToLay element always
                        // maps to row n, and a skipped row keeps whatever values the new object
                        // already holds.
                        if ((SourceType < 0) || (DestType < 0))
                        {
                            cnt++;
                            continue;
                        }
                        // cnt is not bounded here: more LayToLay elements than the arrays have
                        // rows throws, and the whole corner load returns null.
                        csObj.mNumber[cnt, 0]           = SourceType;
                        csObj.mNumber[cnt, 1]           = DestType;
                        csObj.mConsist[cnt, 0]          = sideConsist1;
                        csObj.mConsist[cnt, 1]          = sideConsist2;
                        csObj.mAdd[cnt, 0]              = add1;
                        csObj.mAdd[cnt, 1]              = add2;
                        cnt++;
                        continue;
                    }
                    if (Element.Name == "ExStud1")
                    {
                        // Arrays are re-created with one slot per child of ExStud1. For example,
                        // three W1 children give five parallel arrays of length 3, and any arrays
                        // the new object already held are replaced. The child element names
                        // themselves are not checked.
                        cntChilds                       = Element.ChildNodes.Count;
                        csObj.mCornerStudWidth1         = new double[cntChilds];
                        csObj.mExtraStudWidth1          = new double[cntChilds];
                        csObj.mExtraStudThick1          = new double[cntChilds];
                        csObj.mOffsetX1                 = new double[cntChilds];
                        csObj.mExtraStud1               = new bool[cntChilds];
                        int         cnt1                    = 0;
                        foreach (XmlElement SubElement in Element.ChildNodes)
                        {
                            csObj.mCornerStudWidth1[cnt1]   = StringToDouble(GetNamedAttribFromNode(SubElement, "cStW"));
                            csObj.mExtraStud1[cnt1]         = StringToBool(GetNamedAttribFromNode(SubElement, "ex"));
                            csObj.mExtraStudWidth1[cnt1]    = StringToDouble(GetNamedAttribFromNode(SubElement, "exW"));
                            csObj.mExtraStudThick1[cnt1]    = StringToDouble(GetNamedAttribFromNode(SubElement, "exT"));
                            // cnt1 is advanced only on this last assignment, so all five values of
                            // one child land at the same index.
                            csObj.mOffsetX1[cnt1++]         = StringToDouble(GetNamedAttribFromNode(SubElement, "offX"));
                        }
                        continue;
                    }
                    // Mirrors the ExStud1 branch for the second wall's arrays.
                    if (Element.Name == "ExStud2")
                    {
                        cntChilds                           = Element.ChildNodes.Count;
                        csObj.mCornerStudWidth2             = new double[cntChilds];
                        csObj.mExtraStudWidth2              = new double[cntChilds];
                        csObj.mExtraStudThick2              = new double[cntChilds];
                        csObj.mOffsetX2                     = new double[cntChilds];
                        csObj.mExtraStud2                   = new bool[cntChilds];
                        int         cnt1                    = 0;
                        foreach (XmlElement SubElement in Element.ChildNodes)
                        {
                            csObj.mCornerStudWidth2[cnt1]   = StringToDouble(GetNamedAttribFromNode(SubElement, "cStW"));
                            csObj.mExtraStud2[cnt1]         = StringToBool(GetNamedAttribFromNode(SubElement, "ex"));
                            csObj.mExtraStudWidth2[cnt1]    = StringToDouble(GetNamedAttribFromNode(SubElement, "exW"));
                            csObj.mExtraStudThick2[cnt1]    = StringToDouble(GetNamedAttribFromNode(SubElement, "exT"));
                            csObj.mOffsetX2[cnt1++]         = StringToDouble(GetNamedAttribFromNode(SubElement, "offX"));
                        }
                        continue;
                    }
                }
                return csObj;
            }
            catch(Exception e)
            {
                // Any failure discards the partly filled object; the caller only sees null, with
                // the exception recorded through Globals.AddError.
                Globals.AddError(e);
                return null;
            }
        }
        /// <summary>
        /// Returns null when either argument is null. Otherwise the output is the layout
        /// CornerFromXmlElement expects: scalar attributes first, then LayToLay rows, then the two
        /// stud groups.
        /// </summary>
        public static XmlElement CreateCornerXmlElement(XmlDocument doc, CornerParamObject cpObj)
        {
            if (doc == null || cpObj == null) return null;

            try
            {
                XmlElement cornerDef = doc.CreateElement("CornerDef");

                cornerDef.SetAttribute("name", cpObj.mCornerName);
                // Both the numeric typ code and the enum name are written; only connectionType is
                // used when reading back.
                cornerDef.SetAttribute("typ", EnumToString(cpObj.mConnectionType));
                cornerDef.SetAttribute("cntW1", cpObj.mCntW1.ToString());
                cornerDef.SetAttribute("cntW2", cpObj.mCntW2.ToString());
                cornerDef.SetAttribute("nameW1", cpObj.mWallName1);
                cornerDef.SetAttribute("nameW2", cpObj.mWallName2);
                cornerDef.SetAttribute("connectionType", cpObj.mConnectionType.ToString());
                cornerDef.SetAttribute("reflectWall1", BoolToString(cpObj.mReflectWall1));

                // Always emits exactly ten rows, including rows whose numbers are negative, which
                // the reader then skips. The mNumber, mConsist and mAdd arrays therefore need at
                // least ten rows, or the index error aborts the whole element.
                for (int i = 0; i < 10; i++)
                {
                    XmlElement lay2lay = BuildXML_LayToLayElement(doc, cpObj.mNumber[i, 0], cpObj.mNumber[i, 1],
                                                                       cpObj.mConsist[i, 0], cpObj.mConsist[i, 1],
                                                                       cpObj.mAdd[i, 0], cpObj.mAdd[i, 1]);
                    if (lay2lay != null)
                        cornerDef.AppendChild(lay2lay);
                }

                XmlElement exStud1          = doc.CreateElement("ExStud1");
                // The loop length comes from mExtraStud1, so the other four stud arrays for wall 1
                // must be at least as long. A shorter or null array throws, and the method returns
                // null.
                for (int i = 0; i != cpObj.mExtraStud1.Length; i++)
                {
                    XmlElement          exS1            = BuildXML_ExStud_SubElement(doc, "W1", cpObj.mCornerStudWidth1[i], cpObj.mExtraStud1[i], 
                                                                                    cpObj.mExtraStudWidth1[i], cpObj.mExtraStudThick1[i], cpObj.mOffsetX1[i]);
                    exStud1.AppendChild(exS1);
                }

                XmlElement exStud2          = doc.CreateElement("ExStud2");
                for (int i = 0; i != cpObj.mExtraStud2.Length; i++)
                {
                    XmlElement          exS2            = BuildXML_ExStud_SubElement(doc, "W2", cpObj.mCornerStudWidth2[i], cpObj.mExtraStud2[i],
                                                                                    cpObj.mExtraStudWidth2[i], cpObj.mExtraStudThick2[i], cpObj.mOffsetX2[i]);
                    exStud2.AppendChild(exS2);
                }

                // The stud groups are appended after the LayToLay rows; since the reader
                // dispatches on element names, this order is not required for reading back.
                cornerDef.AppendChild(exStud1);
                cornerDef.AppendChild(exStud2);
                return cornerDef;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Only the name attribute is compared. The first child with a matching name is returned
        /// through the out parameter, and the out parameter is set to null first so it is defined
        /// on every return path, including the exception path.
        /// </summary>
        public static bool CompareCornNameAndTyp(XmlNode corner, string cornerName, out XmlElement SearchCornerAsElem)
        {
            SearchCornerAsElem = null;
            try
            {
                bool            IsElementFound            = false;
                foreach (XmlElement SearchCorner in corner)
                {
                    if (cornerName == GetNamedAttribFromNode(SearchCorner, "name"))
                    {
                        SearchCornerAsElem = SearchCorner;
                        IsElementFound = true;
                        break;
                    }
                }
                return IsElementFound;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Read();
                return false;
            }
        }

        /// <summary>
        /// Returns the document element if it is named HRBCorners, otherwise null, as
        /// SelectSingleNode on the document is evaluated against the root.
        /// </summary>
        static public XmlNode MakeCornerNamesNode(XmlDocument doc)
        {
            try
            {
                if (doc == null) return null;

                XmlNode             retNode             = doc.SelectSingleNode("HRBCorners");
                if (retNode == null) return null;

                return retNode;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Read();
                return null;
            }
        }
        /// <summary>
        /// Loads the file on every call and returns the first corner whose name matches exactly
        /// (case-sensitive), or null when there is no match or any step fails.
        /// </summary>
        static public CornerParamObject LoadCornerDefinitionFromXml(string fName, string CornerName)
        {
            try
            {
                // Paths shorter than three characters are rejected before any file access.
                if ((fName == null) || (fName.Length < 3)) return null;

                XmlDocument         doc                     = new XmlDocument();
                doc.Load(fName);
                if (doc == null) return null;

                XmlNode             nd                      = doc.SelectSingleNode("HRBCorners");
                bool                bRetVal                 = true;

                if (nd != null)
                {
                    foreach (XmlElement SearchCorner in nd)
                    {
                        string          NameToFind          = "";

                        // A child without a name attribute ends the whole search with null, even
                        // if a matching corner follows it later in the file.
                        bRetVal       = GetNamedAttribFromNode(SearchCorner, "name", ref NameToFind);
                        if (!bRetVal)
                            return null;

                        if (NameToFind != CornerName)
                            continue;
                        // The first match wins, so later corners with the same name are never
                        // reached.
                        return CornerFromXmlElement(SearchCorner);
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Read();
                return null;
            }
        }
        /// <summary>
        /// Collects the name attribute of every child of HRBCorners in document order; duplicate
        /// names are kept. A null document throws inside the try and is reported through
        /// Globals.AddError.
        /// </summary>
        static stringCollection GetAllXmlCornerDefs(XmlDocument doc)
        {
            try
            {
                XmlNode         nd                      = doc.SelectSingleNode("HRBCorners");
                if (nd == null) return null;

                stringCollection SCColl = new stringCollection();
                foreach (XmlElement Element in nd)
                {
                    if (Element == null) continue;

                    string          cornerName              = "";
                    if (!GetNamedAttribFromNode(Element, "name", ref cornerName))
                    {
                        // The result is all-or-nothing: a single child without a name discards the
                        // names collected so far and returns null.
                        return null;
                    }
                    SCColl.Add(cornerName);
                }
                return SCColl;
            }
            catch (Exception e)
            {
                Globals.AddError(e.Message);
                return null;
            }
        }
       /// <summary>
       /// With withHipValText false, this loads the file and delegates to the document overload.
       /// With true, each entry becomes the corner name, a tab and a text from HRBDefaults, so
       /// callers can split an entry at the first tab.
       /// </summary>
       static public  stringCollection GetAllXmlCornerDefs(string fName, bool withHipValText)
        {
            try
            {
                if ((fName == null) || (fName.Length < 3)) return null;

                XmlDocument doc = new XmlDocument();
                doc.Load(fName);
                if (doc == null) return null;

                if (!withHipValText)
                    return GetAllXmlCornerDefs(doc);

                XmlNode nd = doc.SelectSingleNode("HRBCorners");
                if (nd == null) return null;

                stringCollection SCColl = new stringCollection();

                bool bRetVal = true;
                char HipSeparationChar = '\t';
                foreach (XmlElement Element in nd)
                {
                    // Children named ExStud are skipped in this branch only; the document overload
                    // does not skip them.
                    if (Element == null || Element.Name == "ExStud") continue;

                    string cornerName = "";
                    string CornerHipString = "";

                    if (!GetNamedAttribFromNode(Element, "name", ref cornerName))
                    {
                        bRetVal = false;
                    }
                    if (!bRetVal)
                    {
                        return null;
                    }

                    // The suffix comes from CornerTypToString using mParentDefs.ParentPlug, so
                    // mParentDefs must already be assigned; if it is null, the exception ends in
                    // the catch and the method returns null.
                    CornerHipString = HRBDefaults.DefaultHRBValues.CornerTypToString("name", mParentDefs.ParentPlug);
                    SCColl.Add(cornerName + HipSeparationChar + CornerHipString);
                }
                return SCColl;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.Read();
                return null;
            }
        }
    }
}
