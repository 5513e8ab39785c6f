/*
 * Holds a serializable project model and fills timber items with computed quantity attributes. A
 * project has a client address, a building made of storeys, build sections and timbers, and a list
 * of layers. The CreateAttributes methods of BaseTimber take dimensions or polygons, append
 * volume, length, area and perimeter values to mAttribs, and then hand any AttributeW list to
 * CreateListedAttributes, which parses each entry into mFreeAttribs. Every method catches its own
 * exceptions and reports them through Globals.AddError instead of throwing. Attributes appended
 * before a failure therefore stay in the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using BeaverDll.Common;
using MCppLink;

namespace ObnoRex
{
    /// <summary>
    /// Plain address record. Every field starts as an empty string rather than null.
    /// </summary>
    [Serializable]
    public class Adress
    {
        public string Vorname = "";
        public string Nachname = "";
        public string Anrede = "";
        public string PLZ = "";
        public string Ort = "";
        public string Strasse = "";
        public string Land = "";
    }

    [Serializable]
    public class Project
    {
        public string Name = "";
        public Adress Bauherr = new Adress();
        public Building mBuild = new Building();
        public List<Layer> mLayers = new List<Layer>();

        /// <summary>
        /// Internal, so XmlSerializer skips it when a Project is written. It stays null until
        /// ReadAttribList succeeds.
        /// </summary>
        internal List<TheAttribute> mListedAttribs;

        /// <summary>
        /// Returns true only when the XML file exists and deserializes into the attribute list. A
        /// missing file returns false and leaves mListedAttribs untouched. Any exception is logged
        /// and also returns false. The finally block closes the stream on every path that opened
        /// it.
        /// </summary>
        public bool ReadAttribList()
        {
            FileStream file = null;
            try
            {
                // The file name is appended directly, so standardPath must already end with a path
                // separator.
                string path = Globals.standardPath + "XmlFiles/UserDefinedAttributes.xml";
                if (!File.Exists(path))
                    return false;
                XmlSerializer deserialize = new XmlSerializer(typeof(List<TheAttribute>));
                file = new FileStream(path, FileMode.Open);
                mListedAttribs = (List<TheAttribute>)(deserialize.Deserialize(file));

                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
            return false;
        }
    }

    [Serializable]
    public class Building
    {
        public string Name = "";
        public List<Storey> mStoreys = new List<Storey>();
    }

    [Serializable]
    public class Storey
    {
        public string Name = "";

        public List<BuildSection> mBuildSecs = new List<BuildSection>();

        /// <summary>
        /// True as soon as one build section has Use set. An empty section list or one where every
        /// section has Use cleared gives false.
        /// </summary>
        internal Boolean IsToUse()
        {
            try
            {
                foreach (BuildSection bSec in mBuildSecs)
                    if (bSec.Use)
                        return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

    }

    [Serializable]
    public class BuildSection
    {
        public string Name = "";
        /// <summary>
        /// Starts as true, so a new section counts for Storey.IsToUse until it is switched off.
        /// </summary>
        public Boolean Use = true;
        public List<BaseTimber> mTims = new List<BaseTimber>();

        // die vom User festgelegten neuen Attribute
        public List<TheAttribute> mAttribs = new List<TheAttribute>();
    }

    [Serializable]
    public class Layer
    {
        public bool Use = false;
        public string Name = "";
        /// <summary>
        /// Stays -1 until a real number is assigned.
        /// </summary>
        public int LayerNumber = -1;
    }



    /// <summary>
    /// mAttribs receives the computed quantities and mFreeAttribs the parsed user attributes. The
    /// methods only append and never clear, so calling them twice on one timber duplicates entries.
    /// </summary>
    [Serializable]
    public class BaseTimber
    {
        #region Felder
        public string Name = "Timber";
        public int ID = -1;
        public int Typ = 0;
        public int Layer = -1;
        public string Material = "NULL";
        public string MaterialLong = "";

        public List<TheAttribute> mAttribs = new List<TheAttribute>();
        public List<TheAttribute> mFreeAttribs = new List<TheAttribute>();

        #endregion Felder
        #region Methoden

        /// <summary>
        /// Chooses the attribute type for each entry from its unit and the shape of cVal, in this
        /// order: text unit, a comma after the first character, a semicolon-separated record, and
        /// otherwise a plain integer. A parse failure or a record that is too short throws, which
        /// ends the loop. Entries before the failure stay in mFreeAttribs and later ones are
        /// dropped. The int and double parsing uses the current culture.
        /// </summary>
        internal void CreateListedAttributes(List<AttributeW> atts)
        {
            try
            {
                foreach (AttributeW att in atts)
                {
                    TheAttribute newAtt;
                    // dies ist ein STRING!
                    if (att.iUnit == (int)Units.text)
                    {
                        newAtt = new TheAttributeString(att.cName, (Units)att.iUnit, att.cVal);
                    }
                    else
                    if ((att.cVal.ToString().IndexOf(',') > 0) && 
                        !att.cName.Contains('/'))   // das erste ist der 8.3, dann kommt 8.3-8.3 oder 8.3/8.3
                    {
                        // Keeps only the integer part before the comma and adds one. For example,
                        // cVal "3,5" becomes the integer 4. The comma must sit at index 1 or
                        // later, and names containing '/' skip this branch.
                        newAtt = new TheAttributeInt(att.cName, (BeaverDll.Common.Units)att.iUnit, int.Parse(att.cVal.ToString().Substring(0, att.cVal.ToString().IndexOf(','))) + 1);
                    }
                    else
                    {
                        // Semicolon records need at least four fields: field 2 picks the type and
                        // field 3 holds the value. For example, "a;b;piece;12" gives the integer
                        // 12, "a;b;text;oak" gives the string "oak", and any other field 2 parses
                        // field 3 as a double. Fewer than four fields throws, and the exception
                        // handler catches it.
                        if (att.cVal.IndexOf(';') > 0)
                        {
                            List<object> split = new List<object>();
                            string[] splitted = att.cVal.Split(';');
                            for (int i = 0; i < splitted.Length; i++)
                                split.Add(splitted[i]);
                            if (split[2].ToString() == "text")
                            {
                                newAtt = new TheAttributeString(att.cName, (BeaverDll.Common.Units)att.iUnit, split[3].ToString());
                            }
                            else if (split[2].ToString() == "piece")
                                newAtt = new TheAttributeInt(att.cName, (BeaverDll.Common.Units)att.iUnit, int.Parse(split[3].ToString()));
                            else
                                newAtt = new TheAttributeDouble(att.cName, (BeaverDll.Common.Units)att.iUnit, double.Parse(split[3].ToString()));
                        }
                        else
                        {
                            // The fallback needs cVal to be a whole integer. A value such as "2.5"
                            // throws here and stops the remaining entries.
                            newAtt = new TheAttributeInt(att.cName, (BeaverDll.Common.Units)att.iUnit, int.Parse(att.cVal.ToString()));
                        }

                    }
                    mFreeAttribs.Add(newAtt);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Adds seven length and volume attributes for a bar-shaped timber, then the listed
        /// attributes. Example with width 0.1, height 0.2 and len 3: the volume is 0.06, the three
        /// plain lengths are 3, the sawmill length is 3.1, and the sawmill volume is 0.02 × 3.1 =
        /// 0.062.
        /// </summary>
        internal void CreateAttributesTimber(double width, double height, double len, List<AttributeW> atts, List<TheAttribute> listed, Plugin mPlug)
        {
            try
            {
                // Holds width times height, which is the cross-section. The two volume attributes
                // multiply it by a length.
                double vol = width * height;

                TheAttributeDouble newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("VolZim"), (Units)Units.volume);
                newAtt.Value = vol * len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("GesLZim"), (Units)Units.length);
                newAtt.Value = len;
                mAttribs.Add(newAtt);

                // Typ only chooses which resource string labels the length. Every branch gets the
                // value len. Any Typ not listed falls through to the SonstLaeng label.
                if (Typ == 10007)
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SchiLaeng"), (Units)Units.length);
                }
                else
                    if (Typ == 10008)
                    {
                        newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("PfettLaeng"), (Units)Units.length);
                    }
                    else
                        if ((Typ == 10010) || (Typ == 10024) || (Typ == 10025))
                        {
                            newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("ZangLaeng"), (Units)Units.length);
                        }
                        else
                            if ((Typ == 10006) || (Typ == 10026) || (Typ == 10027))
                            {
                                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SparrLaeng"), (Units)Units.length);
                            }
                            else
                                if ((Typ == 10121) || (Typ == 10124) || (Typ == 10131))
                                {
                                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("StaeLaeng"), (Units)Units.length);
                                }
                                else if ((Typ == 10123) || (Typ == 10122))
                                {
                                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SchweRaeLaeng"), (Units)Units.length);
                                }
                                else
                                    if ((Typ == 10130) || (Typ == 10125))
                                    {
                                        newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("BruLaeng"), (Units)Units.length);
                                    }
                                    else
                                    {
                                        newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SonstLaeng"), (Units)Units.length);
                                    }


                newAtt.Value = len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("GesBaLaeng"), (Units)Units.length);
                newAtt.Value = len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("VolumenSaegewerk"), (Units)Units.volume);
                // Sawmill quantities add 0.1 to len, in len's own unit, before multiplying.
                newAtt.Value = vol * (len + 0.1);
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("GesamtlaengeSaegewerk"), (Units)Units.length);
                newAtt.Value = len + 0.1;
                mAttribs.Add(newAtt);

                // With no AttributeW list, the computed attributes are kept and only the listed
                // ones are skipped.
                if (atts == null)
                    return;
                CreateListedAttributes(atts);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }


        /// <summary>
        /// Adds plate length, area and volume, then the listed attributes.
        /// </summary>
        internal void CreateAttributesTimberPlate(double width, double height, double len, List<AttributeW> atts, List<TheAttribute> listed, Plugin mPlug)
        {
            try
            {
                // The plate area uses len and height, while width acts as thickness. The volume
                // is the area times the thickness.
                double flaeche = len * height;
                TheAttributeDouble newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("PlattLaenge"), (Units)Units.length);
                newAtt.Value = len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("PlattFl"), (Units)Units.area);
                newAtt.Value = flaeche;
                mAttribs.Add(newAtt);

                // Example with len 2, height 1.25 and width 0.02: the area is 2.5 and the volume
                // is 2.5 × 0.02 = 0.05.
                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("PlattVol"), (Units)Units.volume);
                newAtt.Value = flaeche * width;
                mAttribs.Add(newAtt);

                if (atts == null)
                    return;
                CreateListedAttributes(atts);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }



        /// <summary>
        /// Adds net area, gross area and perimeter for one face, each named with faceName appended.
        /// Areas come from the polygon in units where 10000 equals one square metre, and the
        /// results are converted to m² and m. Both areas, but not the perimeter, are raised by
        /// percentAddition percent.
        /// </summary>
        internal void CreateAttributesPolygon(double width, double minHoleSize, PolygonW poly,
            PolygonArrayW holes, List<AttributeW> atts, List<TheAttribute> listed, string faceName, Plugin mPlug, double percentAddition)
        {
            try
            {
                double flaecheNetto = 0;
                double flaecheBrutto;
                double umfang;

                minHoleSize *= 10000;

                if (holes != null)
                {
                    PolygonArrayW holesToBool = new PolygonArrayW();
                    for (int i = 0; i < holes.Count; i++)
                    {
                        // Holes smaller than the threshold are ignored. A hole lying fully inside
                        // the face has its area subtracted directly, which drives flaecheNetto
                        // negative. Other holes are collected for a boolean difference.
                        if (holes.Item(i).ComputeArea() >= minHoleSize)
                            if (poly.IsPolygoneInside(holes.Item(i)))
                                flaecheNetto -= holes.Item(i).ComputeArea();
                            else
                                holesToBool.Add(holes.Item(i));
                    }
                    if (holesToBool.Count > 0)
                    {
                        // The areas of the pieces that remain after subtracting the collected
                        // holes are added. They are combined with any inside-hole areas already
                        // subtracted.
                        PolygonArrayW net = PolygonW.BoolDifference(poly, holesToBool, true, 1);
                        if (net != null)
                            for (int i = 0; i < net.Count; i++)
                            {
                                flaecheNetto += net.Item(i).ComputeArea();
                            }
                    }
                }
                flaecheBrutto = poly.ComputeArea();
                // A net value of zero or below means no positive area came from the boolean
                // difference, so the gross area is added. Example: a face of 10000 with one inside
                // hole of 2000 gives -2000, then 8000. With no holes the net value starts at 0 and
                // becomes the gross area.
                if (flaecheNetto <= 0)
                    flaecheNetto += flaecheBrutto;
                umfang = poly.ComputePerimeter();

                flaecheBrutto *= 0.0001;  // ! we need m² for output
                flaecheNetto *= 0.0001;
                umfang *= 0.01; // ! we need m for output

                // Percentage surcharge. For example, 8 m² with percentAddition 5 becomes 8 + 0.08
                // × 5 = 8.4 m².
                flaecheNetto += (flaecheNetto / 100.0) * percentAddition;
                flaecheBrutto += (flaecheBrutto / 100.0) * percentAddition;

                TheAttributeDouble newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("Netto") + faceName, (Units)Units.area);
                newAtt.Value = flaecheNetto;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("Brutto") + faceName, (Units)Units.area);
                newAtt.Value = flaecheBrutto;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("Umfang") + faceName, (Units)Units.length);
                newAtt.Value = umfang;
                mAttribs.Add(newAtt);

                if (atts == null)
                    return;
                CreateListedAttributes(atts);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Reuses CreateAttributesPolygon without holes and with no surcharge, so net and gross
        /// area are equal and the listed attributes are added there. Brue and Laibung follow. The
        /// polygon needs at least three points, otherwise Item(2) throws and only the logging
        /// happens.
        /// </summary>
        internal void CreateAttributesWallAperture(double width, double minHoleSize, PolygonW poly,
            List<AttributeW> atts, List<TheAttribute> listed, string faceName, Plugin mPlug)
        {
            try
            {
                CreateAttributesPolygon(width, minHoleSize, poly, null, atts, listed, faceName, mPlug, 0);

                // Brue is the 3D length of the edge from point 1 to point 2. Laibung is the rest
                // of the 3D perimeter. Example with an opening of 100 by 200 whose edge 1–2 is 100
                // long: the perimeter is 600, Brue is 1.0 and Laibung is 5.0.
                double brue = GetEdgeLength(poly.Item(1), poly.Item(2));
                TheAttributeDouble newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("Brue"), (Units)Units.length);
                newAtt.Value = brue * 0.01;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("Laibung"), (Units)Units.length);
                newAtt.Value = (ComputePerimeter3D(poly) - brue) * 0.01;
                mAttribs.Add(newAtt);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Adds gross area and outline perimeter for a set of polygons. A null or empty set returns
        /// before anything is added, including the listed attributes.
        /// </summary>
        internal void CreateAttributesTetra(PolygonArrayW tetra,
            List<AttributeW> atts, List<TheAttribute> listed, string faceName, Plugin mPlug)
        {
            try
            {
                double brutto = 0;
                double umfang = 0;

                if ((tetra == null) || (tetra.Count < 1))
                    return;

                // zuerst den umfang berechnen
                for (int i = 0; i < tetra.Count; i++)
                {
                    PolygonW poly = tetra.Item(i);
                    umfang += ComputePerimeter3D(poly);
                    for (int j = 0; j < tetra.Count; j++)
                    {
                        if (j == i)
                            continue;
                        PolygonW polyJ = tetra.Item(j);
                        // gibt es zwischen den beiden polys gleiche seiten?
                        for (int k = 0; k < polyJ.Count; k++)
                        {
                            // An edge of polyJ counts as shared when both of its endpoints match
                            // vertices of poly within 0.001. The check looks at vertex positions
                            // only, not at which vertices poly connects.
                            if (IsPointOnPolygonPoint(poly, polyJ.Item(k)))
                            {
                                int nextP = k + 1;
                                if (k == polyJ.Count - 1)
                                    nextP = 0;
                                if (IsPointOnPolygonPoint(poly, polyJ.Item(nextP)))
                                {
                                    umfang -= GetEdgeLength(polyJ.Item(k), polyJ.Item(nextP));
                                }
                            }
                        }
                    }
                }

                // jetzt die flächen der polys errechnen
                for (int i = 0; i < tetra.Count; i++)
                {
                    PolygonW poly = tetra.Item(i);
                    Matrix43 transMatrix = Matrix43.ComputeTransformMatrix(new EqPlane(
                        new VecXYZ(poly.Item(0)),
                        new VecXYZ(poly.Item(1)),
                        new VecXYZ(poly.Item(2))).N, null, 0, true).Transpose();

                    poly.Trans(transMatrix.ConvertW());

                    brutto += poly.ComputeArea();
                }
                brutto *= 0.0001;  // ! we need m² for output
                umfang *= 0.01; // ! we need m for output

                TheAttributeDouble newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("Brutto") + faceName, (Units)Units.area);
                newAtt.Value = brutto;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("Umfang") + faceName, (Units)Units.length);
                newAtt.Value = umfang;
                mAttribs.Add(newAtt);

                if (atts == null)
                    return;
                CreateListedAttributes(atts);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Computes the same attributes as CreateAttributesTimber: cross-section times length, the
        /// Typ-dependent length label, and the sawmill values with 0.1 added.
        /// </summary>
        internal void CreateAttributesWall(double width, double height, double len, List<AttributeW> atts, List<TheAttribute> listed, Plugin mPlug)
        {
            try
            {
                double vol = width * height;

                TheAttributeDouble newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("VolZim"), (Units)Units.volume);
                newAtt.Value = vol * len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("GesLZim"), (Units)Units.length);
                newAtt.Value = len;
                mAttribs.Add(newAtt);

                // Same Typ-to-label mapping as in CreateAttributesTimber. A change to one chain
                // does not affect the others.
                if (Typ == 10007)
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SchiLaeng"), (Units)Units.length);
                }
                else
                    if (Typ == 10008)
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("PfettLaeng"), (Units)Units.length);
                }
                else
                        if ((Typ == 10010) || (Typ == 10024) || (Typ == 10025))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("ZangLaeng"), (Units)Units.length);
                }
                else
                            if ((Typ == 10006) || (Typ == 10026) || (Typ == 10027))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SparrLaeng"), (Units)Units.length);
                }
                else
                                if ((Typ == 10121) || (Typ == 10124) || (Typ == 10131))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("StaeLaeng"), (Units)Units.length);
                }
                else if ((Typ == 10123) || (Typ == 10122))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SchweRaeLaeng"), (Units)Units.length);
                }
                else
                                    if ((Typ == 10130) || (Typ == 10125))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("BruLaeng"), (Units)Units.length);
                }
                else
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SonstLaeng"), (Units)Units.length);
                }


                newAtt.Value = len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("GesBaLaeng"), (Units)Units.length);
                newAtt.Value = len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("VolumenSaegewerk"), (Units)Units.volume);
                newAtt.Value = vol * (len + 0.1);
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("GesamtlaengeSaegewerk"), (Units)Units.length);
                newAtt.Value = len + 0.1;
                mAttribs.Add(newAtt);

                if (atts == null)
                    return;
                CreateListedAttributes(atts);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Also computes the same attributes as CreateAttributesTimber, including the Typ label
        /// chain and the 0.1 sawmill addition.
        /// </summary>
        internal void CreateAttributesMakro(double width, double height, double len, List<AttributeW> atts, List<TheAttribute> listed, Plugin mPlug)
        {
            try
            {
                double vol = width * height;

                TheAttributeDouble newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("VolZim"), (Units)Units.volume);
                newAtt.Value = vol * len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("GesLZim"), (Units)Units.length);
                newAtt.Value = len;
                mAttribs.Add(newAtt);

                // The Typ-to-label mapping here is a separate copy of the timber and wall chains.
                if (Typ == 10007)
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SchiLaeng"), (Units)Units.length);
                }
                else
                    if (Typ == 10008)
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("PfettLaeng"), (Units)Units.length);
                }
                else
                        if ((Typ == 10010) || (Typ == 10024) || (Typ == 10025))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("ZangLaeng"), (Units)Units.length);
                }
                else
                            if ((Typ == 10006) || (Typ == 10026) || (Typ == 10027))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SparrLaeng"), (Units)Units.length);
                }
                else
                                if ((Typ == 10121) || (Typ == 10124) || (Typ == 10131))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("StaeLaeng"), (Units)Units.length);
                }
                else if ((Typ == 10123) || (Typ == 10122))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SchweRaeLaeng"), (Units)Units.length);
                }
                else
                                    if ((Typ == 10130) || (Typ == 10125))
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("BruLaeng"), (Units)Units.length);
                }
                else
                {
                    newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("SonstLaeng"), (Units)Units.length);
                }


                newAtt.Value = len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("GesBaLaeng"), (Units)Units.length);
                newAtt.Value = len;
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("VolumenSaegewerk"), (Units)Units.volume);
                newAtt.Value = vol * (len + 0.1);
                mAttribs.Add(newAtt);

                newAtt = new TheAttributeDouble(mPlug.mResMan.GetString("GesamtlaengeSaegewerk"), (Units)Units.length);
                newAtt.Value = len + 0.1;
                mAttribs.Add(newAtt);

                if (atts == null)
                    return;
                CreateListedAttributes(atts);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// True when p lies within 0.001, by 3D distance in the polygon's units, of any vertex of
        /// poly. An empty polygon gives false.
        /// </summary>
        private bool IsPointOnPolygonPoint(PolygonW poly, PolyPointW p)
        {
            try
            {
                for (int i = 0; i < poly.Count; i++)
                {
                    if (GetEdgeLength(poly.Item(i), p) < 0.001)
                        return true;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        private double GetEdgeLength(PolyPointW p1, PolyPointW p2)
        {
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2) + Math.Pow(p2.Z - p1.Z, 2));
        }

        /// <summary>
        /// Sums the edges between consecutive points and adds the closing edge back to the first
        /// point only when there are at least three points. A two-point polygon yields its single
        /// segment once. One or zero points yield 0. Example: triangle edges of 3 and 4 plus a
        /// closing edge of 5 give 12.
        /// </summary>
        private double ComputePerimeter3D(PolygonW p)
        {
            try
            {
                double per = 0;
                PolyPointW pLast = null;
                int count = p.Count - 1;

                for (int i = 0; i < count; i++)
                {
                    pLast = p.Item(i + 1);
                    per += GetEdgeLength(p.Item(i), pLast);
                }
                if (count > 1)
                    per += GetEdgeLength(p.Item(0), pLast);

                return per;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return 0;
        }
        #endregion Methoden
    }
}
