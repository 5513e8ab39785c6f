/*
 * Gives the plugin one place to load, save and delete wall, corner and connection definitions, and
 * to turn partition, layer, corner and placard values into display labels or integers and back.
 * The instance methods pass each call to an XMLMan that the constructor builds with a reference
 * back to this object, adding the plugin where deletes or corner saves need it. The static
 * converters get their labels from the plugin's resource manager, so text they write is later read
 * back by comparing against the same lookups. WoodPlateApertureParam stores three aperture
 * settings as one semicolon-separated string and reads them back from it.
 */
using System;
using System.IO;
using System.Xml;
using BeaverDll.Common;
using VelveRix;
using SeldeNia.HrbWalls;
using SeldeNia.CommonHRB;
using DevComponents.AdvTree;
using IHrbWall = VelveRix.IHrbWall;

namespace SeldeNia.HRBDefaults
{
    /// <summary>
    /// Holds the parent plugin and the XML manager for the lifetime of the instance; only getWalls
    /// writes mFileName, so that field reads empty until getWalls has run once.
    /// </summary>
    public class DefaultHRBValues
    {

        #region members

        private XMLMan mXmlMan;
        private Plugin mPlug = null;
        public string mFileName = "";

        /// <summary>
        /// These are compile-time constants, so C# copies their values into every assembly that
        /// refers to them; changing a value means rebuilding those callers too.
        /// </summary>
        public const string WALL_NR = "WandNr";
        public const string APER_PLACARD = "Placard";
        public const string APER_CNT = "AperCount";
        public const string UNDER_APER = "UnderAper";
        public const string ABOVE_APER = "AboveAper";
        public const string TIMBER_MAT = "BauteilMat";
        public const string TIMBER_WIDTH = "Breite";
        public const string TIMBER_HIGH = "Hoehe";
        public const string LAYER_ABOVE = "SchichtUeOb";
        public const string PARTITION = "Teilung";
        public const string FIRST_PARTITION = "ErsteTeilung";
        public const string PARTITION_TYP = "TeilungsTyp";
        public const string SUMMER_CNT = "AnzahlRaehm";
        public const string SILL_CNT = "AnzahlSchwelle";
        public const string SUMMER_HIGH = "HoeheRaehm";
        public const string SILL_HIGH = "HoeheSchwelle";
        public const string SUMMER_ROOF_CNT = "DachRaehme";
        public const string REF_LAYER = "Ref-Schicht";
        public const string AREA = "Area";
        public const string LOG_APER_PARAM = "LogParam";
        public const string APER_ENLARGEMENT = "Enlarge";
        public const string APER_WOODPLATE = "awp";
        
        
        #endregion
        #region constructors
        public DefaultHRBValues(Plugin parentPlug)
        {
            // With a null plugin the constructor returns before creating mXmlMan, so every
            // instance method that forwards to it needs a non-null plugin here.
            if (parentPlug == null)
                return;

            mPlug = parentPlug;
            // The manager gets this object, not just the plugin, so it can reach the plugin
            // through ParentPlug.
            mXmlMan = new XMLMan(this);
        }

        #endregion

        #region properties
        public Plugin ParentPlug
        {
            get
            {
                return mPlug;
            }
        }
        #endregion
        #region methods
        public HRBWall LoadXmlWall(string wallName, bool outside)
        {
            return mXmlMan.LoadWallFromXml(wallName, outside);
        }
        public string LoadXmlGroup(string wallName, bool outside)
        {
            return mXmlMan.LoadXmlGroup(wallName, outside);
        }
        public HRBWall LoadXmlWall(string wallName)
        {
            return mXmlMan.LoadXmlWall(wallName);
        }
        public bool SaveWallsToXML(Node rootNode)
        {
            return mXmlMan.SaveWallsToXML(rootNode);
        }
        /// <summary>
        /// An empty result is turned into null rather than returned as an empty collection, so
        /// callers must check for null; outside_Inside is passed by ref so the manager can fill it
        /// alongside the names.
        /// </summary>
        public stringCollection AllXmlWallNamesAndTypes(ref stringCollection outside_Inside)
        {
            stringCollection wallColl = mXmlMan.XmlWallNamesAndTypesToColl(ref outside_Inside);
            if (wallColl.Count < 1)
                return null;
            return wallColl;
        }
        public XmlDocument getWalls()
        {
            // mFileName is copied from the manager only after the load, so it names the file that
            // this call read.
            XmlDocument  doc = mXmlMan.getWalls();
            mFileName = mXmlMan.mFileName;
            return doc;
        }
        public stringCollection GetAllXmlCorners()
        {
            return mXmlMan.GetAllXmlCornerDefs();
        }
        public stringCollection GetAllXmlCorners(bool withTypes)
        {
            return mXmlMan.GetAllXmlCornerDefs(withTypes);
        }
        public stringCollection GetNamesOfConnectionTypes()
        {
            return mXmlMan.GetNamesOfConnectionTypes();
        }
        public bool SaveWallDefinitionsXml()
        {
            try
            {
                return true;
            }
            catch
            {
                return false;
            }
        }
        public bool SaveWallDefinitionsXml(HRBWall theWall, string groupName, bool fromSelectDefDlg)
        {
            try
            {
                // An empty group name is replaced with "Standard" before saving; a null group name
                // is not replaced.
                if (groupName == "")
                    groupName = "Standard";
                // Any exception from the manager is caught and reported as false, so callers see a
                // failed save but not its cause.
                return  mXmlMan.SaveWallToXml(theWall, groupName, fromSelectDefDlg);
            }
            catch
            {
                return false;
            }
        }
        public bool SaveCornerDefinitionXml(CornerParamObject theCorner, bool fromSelCornDlg)
        {
            try
            {
                return mXmlMan.SaveCornerToXml(theCorner, fromSelCornDlg);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Both delete overloads call the same manager method and differ only in the last flag,
        /// which the method names tie to whether messages are shown.
        /// </summary>
        public bool DeleteWallDefinintionXml(string name, bool isOutside)
        {
            return mXmlMan.DeleteWallFromXml(name, isOutside, mPlug, true);
        }
        public bool DeleteWallDefinintionXml_WithOutMessages(string name, bool isOutside)
        {
            return mXmlMan.DeleteWallFromXml(name, isOutside, mPlug, false);
        }
        public bool DeleteXmlConnectionDefinition(string name)
        {
            return mXmlMan.DeleteConnectionDefinitionFromXml(name, mPlug);
        }
        public bool DeleteXmlConnectionDefinition(string name, bool del)
        {
            return mXmlMan.DeleteConnectionDefinitionFromXml(name, mPlug, del);
        }
        private string SetPathToXml(string VisDir)
        {
            // Joins the given directory with the fixed subfolder using Windows backslashes; VisDir
            // should not end in a separator, or the path gets a double backslash.
            string Pfad = VisDir+"\\Standard\\XmlFiles\\";
            if(Directory.Exists(Pfad))
                return Pfad;
            

            // A missing directory gives an empty string rather than an exception, so callers must
            // test for "".
            return "";
        }
        public bool SaveCornerDefinitionXml(CornerParamObject Corner)
        {

            return mXmlMan.SaveCornerDefXml(Corner,mPlug);

        }
        public CornerParamObject LoadCornerFromXml(string CornerName)
        {

            return mXmlMan.LoadCornerDefinitionFromXml(CornerName);
        }
        #region convert to string and from string methods
        /// <summary>
        /// Any value other than the three listed, eNo included, gets the Horizontal label, so eNo
        /// cannot be told apart from eHorizontal in the text.
        /// </summary>
        public static string PartitionTypAsString(IHrbWall.eIPartition typ, Plugin thePlug)
            {
                string TypAsString = "";
                switch (typ)
                {
                    case IHrbWall.eIPartition.eHorizontal: TypAsString = thePlug.GetStringFromResMan("Horizontal"); break;
                    case IHrbWall.eIPartition.eVertical: TypAsString = thePlug.GetStringFromResMan("Vertikal"); break;
                    case IHrbWall.eIPartition.eAngle: TypAsString = thePlug.GetStringFromResMan("Angle"); break;
                    default: TypAsString = thePlug.GetStringFromResMan("Horizontal"); break;
                }
                return TypAsString;
            }
        public static IHrbWall.eIPartition PartitionTypFromString(string typ, Plugin thePlug)
        {
            IHrbWall.eIPartition retVal = IHrbWall.eIPartition.eHorizontal;
            // The comparison ignores case, so text like "horizontal" still matches the localized
            // "Horizontal" label; text that matches no label falls back to eHorizontal.
            if (String.Compare(typ, thePlug.GetStringFromResMan("Horizontal"), true) ==0)
                return IHrbWall.eIPartition.eHorizontal;
            if (String.Compare(typ, thePlug.GetStringFromResMan("Vertikal"), true) == 0)
                return IHrbWall.eIPartition.eVertical;
            if (String.Compare(typ, thePlug.GetStringFromResMan("Angle"), true) == 0)
                return IHrbWall.eIPartition.eAngle;

            return retVal;
        }
        public static IHrbWall.eIPartition PartitionTypFromString_Old(string typ, Plugin thePlug)
        {
            // Unlike PartitionTypFromString, this version compares case-sensitively and returns
            // eNo when nothing matches; each later match overwrites an earlier one.
            IHrbWall.eIPartition retVal = IHrbWall.eIPartition.eNo;
            if (typ == thePlug.GetStringFromResMan("Horizontal"))
                retVal = IHrbWall.eIPartition.eHorizontal;
            if (typ == thePlug.GetStringFromResMan("Vertikal"))
                retVal = IHrbWall.eIPartition.eVertical;
            if (typ == thePlug.GetStringFromResMan("Angle"))
                retVal = IHrbWall.eIPartition.eAngle;

            return retVal;
        }

        /// <summary>
        /// Unknown layer types get the Stud label, the same fallback that LayerTypeFromString uses
        /// when it finds no match.
        /// </summary>
        public static string LayerTypAsString(IHrbWall.eILayerTypes typ, Plugin thePlug)
            {
                string TypAsString = "";
               
                switch (typ)
                {
                    case IHrbWall.eILayerTypes.eStud: TypAsString = thePlug.GetStringFromResMan("Stud"); break;
                    case IHrbWall.eILayerTypes.eBoard: TypAsString = thePlug.GetStringFromResMan("Board"); break;
                    case IHrbWall.eILayerTypes.eLogCabin: TypAsString = thePlug.GetStringFromResMan("LogCabin"); break;
                    case IHrbWall.eILayerTypes.eCladding: TypAsString = thePlug.GetStringFromResMan("Cladding"); break;
                    case IHrbWall.eILayerTypes.eUnivers: TypAsString = thePlug.GetStringFromResMan("Univers"); break;
                    case IHrbWall.eILayerTypes.eBattens: TypAsString = thePlug.GetStringFromResMan("Battens"); break;
                    case IHrbWall.eILayerTypes.eWoodPlate: TypAsString = thePlug.GetStringFromResMan("WoodPlate"); break;
                    default: TypAsString = thePlug.GetStringFromResMan("Stud"); break;
                }
                return TypAsString;
            }
        /// <summary>
        /// Checks fixed lowercase-initial keys first; for example "board" gives eBoard, while
        /// "Board" misses every key because == is case-sensitive and goes on to the resource lookup
        /// below.
        /// </summary>
        public static IHrbWall.eILayerTypes LayerTypeFromString(string typ)
        {
            IHrbWall.eILayerTypes retVal = IHrbWall.eILayerTypes.eStud;
            if (typ == "stud")
                retVal = IHrbWall.eILayerTypes.eStud;
            else
            if (typ == "board")
                retVal = IHrbWall.eILayerTypes.eBoard;
            else
            if (typ == "logCabin")
                retVal = IHrbWall.eILayerTypes.eLogCabin;
            else
            if (typ == "cladding")
                retVal = IHrbWall.eILayerTypes.eCladding;
            else
            if (typ == "univers")
                retVal = IHrbWall.eILayerTypes.eUnivers;
            else
            if (typ == "battens")
                retVal = IHrbWall.eILayerTypes.eBattens;
            else
            if (typ == "woodPlate")
                retVal = IHrbWall.eILayerTypes.eWoodPlate;
            else
            {
                // Text matching none of the fixed keys is compared against resource labels through
                // a new Plugin(0), so a localized label such as the one LayerTypAsString writes
                // can still be read back.
                Plugin p = new Plugin(0);
                return LayerTypeFromString(typ, p);
            }
            return retVal;
        }
        public static IHrbWall.eILayerTypes LayerTypeFromString(string typ, Plugin thePlug)
        {
            // Starts at eStud, so text that matches none of the seven labels comes back as eStud.
            IHrbWall.eILayerTypes retVal = IHrbWall.eILayerTypes.eStud;
            if (typ == thePlug.GetStringFromResMan("Stud"))
                retVal = IHrbWall.eILayerTypes.eStud;
            else
                if (typ == thePlug.GetStringFromResMan("Board"))
                    retVal = IHrbWall.eILayerTypes.eBoard;
            else
                if (typ == thePlug.GetStringFromResMan("LogCabin"))
                    retVal = IHrbWall.eILayerTypes.eLogCabin;
            else
                if (typ == thePlug.GetStringFromResMan("Cladding"))
                    retVal = IHrbWall.eILayerTypes.eCladding;
            else
                if (typ == thePlug.GetStringFromResMan("Univers"))
                    retVal = IHrbWall.eILayerTypes.eUnivers;
            else
                if (typ == thePlug.GetStringFromResMan("Battens"))
                    retVal = IHrbWall.eILayerTypes.eBattens;
            else
                if (typ == thePlug.GetStringFromResMan("WoodPlate"))
                    retVal = IHrbWall.eILayerTypes.eWoodPlate;

            return retVal;
        }
        /// <summary>
        /// Horizontal, vertical and angle map to 0, 1 and 2; every other value also maps to 0, so
        /// eNo turns into the same number as eHorizontal.
        /// </summary>
        public static int PartitionTypAsInt(IHrbWall.eIPartition typ)
        {
            int TypAsInt = 0;
            switch (typ)
            {
                case IHrbWall.eIPartition.eHorizontal: TypAsInt = 0; break;
                case IHrbWall.eIPartition.eVertical: TypAsInt = 1; break;
                case IHrbWall.eIPartition.eAngle: TypAsInt = 2; break;
                default: TypAsInt = 0; break;
            }
            return TypAsInt;
        }
        /// <summary>
        /// Gives the seven layer types the numbers 0 to 6 in the order stud, board, log cabin,
        /// cladding, univers, battens, wood plate; unknown values also give 0, the same as stud.
        /// </summary>
        public static int LayerTypAsInt(IHrbWall.eILayerTypes typ)
        {
            int TypAsInt = 0;
            switch (typ)
            {
                case IHrbWall.eILayerTypes.eStud:
                    TypAsInt = 0; 
                    break;
                case IHrbWall.eILayerTypes.eBoard: 
                    TypAsInt = 1;
                    break;
                case IHrbWall.eILayerTypes.eLogCabin:
                    TypAsInt = 2;
                    break;
                case IHrbWall.eILayerTypes.eCladding: 
                    TypAsInt = 3; 
                    break;
                case IHrbWall.eILayerTypes.eUnivers:
                    TypAsInt = 4;
                    break;
                case IHrbWall.eILayerTypes.eBattens: // lattung
                    TypAsInt = 5;
                    break;
                case IHrbWall.eILayerTypes.eWoodPlate: TypAsInt = 6;
                    break;
                default: TypAsInt = 0; break;
            }
            return TypAsInt;
        }
        public static string WallOutSide_InSideToString(string AW, Plugin thePlug)
	    {
        	string side = thePlug.GetStringFromResMan("OuterWall");
		    // Only the exact string "0" counts as an inner wall; "1", "", null or any other text
		    // gives the outer wall label.
		    if(AW == "0")
			    side = thePlug.GetStringFromResMan("InnerWall");
        	return side;
	    }
        public static bool BoolFromString(string AW)
	    {
        	// Only the exact string "1" is true; "true", "True" or " 1" all give false.
        	if(AW == "1")
			    return true;
		    else
			    return false;
	    }
        /// <summary>
        /// Accepts the names "Hip" and "Val" as well as the older numeric codes "1" and "0"; any
        /// other text, null included, gets the Hip label.
        /// </summary>
        public static string CornerTypToString(string typ, Plugin thePlug)
	    {
        	string retvl = "";
            switch (typ)
            {
                case "Hip": retvl = thePlug.GetStringFromResMan("Hip"); break;
                case "Val": retvl = thePlug.GetStringFromResMan("Val"); break;
                //Old from files opened from earlier versions
                case "1": retvl = thePlug.GetStringFromResMan("Hip"); break;
                case "0": retvl = thePlug.GetStringFromResMan("Val"); break;
                default: retvl = thePlug.GetStringFromResMan("Hip"); break;
            }
		    return retvl;
	    }
        public static bool MakeBoolFromHipValString(string hipVal)
	    {
            // Mirrors CornerTypToString: only "Val" or "0" give false, so an unknown or empty
            // value counts as hip (true), which matches the Hip default there.
            if (hipVal == "Val" || hipVal == "0")
			    return false;
		    else
			    return true;
	    }
        #endregion
        /// <summary>
        /// The numbers 1 to 8 pick left/right, then inside/outside, then the plain or "_shot"
        /// forms, for example 3 gives left_outside and 6 gives right_inside_shot; 0, negatives and
        /// anything above 8 give nothing.
        /// </summary>
        public static eAperPlacard GetPlacardTyp(int iTyp)
        {
            switch (iTyp)
            {
                case 1:
                    return eAperPlacard.left_inside;
                case 2:
                    return eAperPlacard.right_inside;
                case 3:
                    return eAperPlacard.left_outside;
                case 4:
                    return eAperPlacard.right_outside;
                case 5:
                    return eAperPlacard.left_inside_shot;
                case 6:
                    return eAperPlacard.right_inside_shot;
                case 7:
                    return eAperPlacard.left_outside_shot;
                case 8:
                    return eAperPlacard.right_outside_shot;
                default:
                    return eAperPlacard.nothing;
            }


        }

        #endregion
    }

    /// <summary>
    /// Keeps whether a wood-plate aperture is separate and how far its lintel and parapet are
    /// enlarged; with the parameterless constructor these start as false, 10 and 0.
    /// </summary>
    public class WoodPlateApertureParam
    {
        public bool mSeparate = false;
        public double mLintelEnlarge = 10;
        public double mParabetEnlarge = 0;

        public WoodPlateApertureParam() { }
        /// <summary>
        /// A null or empty string keeps the field defaults, since SetFromString returns before
        /// parsing.
        /// </summary>
        public WoodPlateApertureParam(string values)
        {
            SetFromString(values);
        }
        public override string ToString()
        {
            // Writes the three fields in a fixed order joined by ';'; the defaults come out as
            // "False;10;0", and SetFromString reads the fields back in the same order.
            System.Text.StringBuilder values = new System.Text.StringBuilder();

            values.Append(mSeparate);
            values.Append(";");
            // The doubles are appended with the current culture's formatting, so in a culture that
            // uses a comma as the decimal separator 10.5 is written as "10,5".
            values.Append(mLintelEnlarge);
            values.Append(";");
            values.Append(mParabetEnlarge);

            return values.ToString();
        }
        public void SetFromString(string v)
        {
            // Returning early keeps the current values, so an empty string leaves the object as it
            // was.
            if (v == null || v == string.Empty)
                return;
            string[] strArr = v.Split(';');

            // Boolean.Parse accepts only "True" or "False" in any letter case, with surrounding
            // spaces allowed, and throws on other text such as "1".
            mSeparate = Boolean.Parse(strArr[0]);
            // The string must have at least three ';'-separated parts; with fewer, indexing strArr
            // throws IndexOutOfRangeException, and extra parts are ignored.
            mLintelEnlarge = StaticHelperMethods.GetDoubleOfString(strArr[1]);
            mParabetEnlarge = StaticHelperMethods.GetDoubleOfString(strArr[2]);
                
        }

    }
}
