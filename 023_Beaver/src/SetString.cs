/*
 * Holds process-wide, mutable static texts for the roof tools and builds lists that pair numeric
 * component codes with captions. Fields start with the values written at their declarations.
 * InitStrings or InitStringsForNeme then overwrite them from a BeaverRes.StringManager, and the
 * second one sets only a subset. Each Get*CompParts call builds a fresh TwoObjsCollection, and
 * some of them read the static fields at call time, so they use whatever text the last init call
 * left. Each list method catches any exception, records it with Globals.AddError and returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver
{
    /// <summary>
    /// All members are static and an instance has no state, so the fields act as one shared table
    /// for the whole process, and the last init call wins.
    /// </summary>
    public class SetString
    {
        #region Items
        #region 
        /// <summary>
        /// Neither init method assigns mStWalls, so it always keeps this declared text.
        /// </summary>
        public static string mStWalls = "Wände";
        #endregion
        /// <summary>
        /// These two status messages are not assigned by either init method, so they keep their
        /// declared text.
        /// </summary>
        public static string mStatusBarNoFilter = "Warnung, in der aktuellen Ansicht sind keine Elemente ausgewählt!";
        public static string mStatusBarNoAuxLine = "Warnung, in der aktuellen Ansicht sind keine Hilfslinien vorhanden!";

        /// <summary>
        /// Fields declared as empty strings stay empty until InitStrings runs. InitStringsForNeme
        /// fills only some of them, such as mSurface and mBattens, and leaves fields such as
        /// mEditSomething and mNoEntry untouched.
        /// </summary>
        public static string mEditSomething = "";
        public static string mNoEntry = "";
        public static string mSurface = "";
        public static string mSurfaceHole = "";

        public static string mUndoRoofAss = "";

        public static string mStInsertRoof = "";
        public static string mStInsertRoofPlain = "";
        


        public static string mStInsertRoofFinishPoint = "";
        public static string mStInsertRoofDifFinishPoint = "";
        public static string mStInsertRoofPlainTurn = "";

        public static string mStAlterProfil = "";
        public static string mStRoofProfilSel = "";

        public static string mStRoofCombine = "";
        public static string mStRoofFirstSelected = "";
        public static string mStRoofSecondSelected = "";

        public static string mStRoofGridTile = "";
        public static string mStRoofGridTileSelected = "";

        public static string mErrorRoofGridTile = "";
        public static string mErrorRoofConflate = "";

        public static string mBattens = "";
        public static string mBattenRaster = "";
        public static string mSchnitt = "";

        public static string mWall = "";
        public static string mGridTile = "";

        public static string mStEavesPoint = "";
        public static string mStEavesPointDistance = "";
        public static string mStEavesPointAbout = "";

        public static string mStSurfacesSelected = "";
        /// <summary>
        /// These four start as placeholder identifiers, and both init methods replace them through
        /// the keys RauhDachFl, SichtFl, IsolierFl and ZiegelFl. GetRoofSurfaceCompParts looks up
        /// the same keys.
        /// </summary>
        public static string mStUnPlanedSurfaces = "UnPlanedSurface";
        public static string mStPlanedSurfaces = "PlanedSurfaces";
        public static string mStIsolationSurfaces = "IsolationSurfaces";
        public static string mStTileSurfaces = "TileSurfaces";

        /// <summary>
        /// The rafter defaults matter because GetRoofCompParts reads mRafter, mAngleRafter and
        /// mValleyRafter directly. Called before any init, it lists these declared texts and an
        /// empty caption for mValleyRafter.
        /// </summary>
        public static string mAngleRafter = "Gratsparren";
        public static string mValleyRafter = "";
        public static string mRafter = "Sparren";
        public static string mValleyBoard = "Kehlbohle";
        public static string mJackRafterDouble = "Doppelschifter";
        public static string mJackRafterAngle = "Gratschifter";
        public static string mJackRafterValley = "Kehlschifter";
        public static string mBoring = "";

        /// <summary>
        /// Neither init method assigns these two, so they keep their declared values.
        /// </summary>
        public static string mRoofstuctureManuell = "RoofstuctureManuell";
        public static string mRoofStyleManuell = "Manuell";
        #endregion
        /// <summary>
        /// Empty constructor; no member depends on an instance.
        /// </summary>
        public SetString()
        {
            
            
        }

        /// <summary>
        /// Returns the part of path before its last backslash and drops the backslash itself.
        /// Example: C:\dir\file.txt has its last backslash at index 6 and a length of 15, so
        /// Remove(6, 9) yields C:\dir. With no backslash (index -1), or only one at index 0, the
        /// path comes back unchanged. A null path throws when LastIndexOf is called.
        /// </summary>
        public static string clippPathAfterSlash(string path)
        {
            string strReturn = path;

            int last = path.LastIndexOf("\\");

            // The test is greater than zero, not zero or more, so a backslash at index 0 is kept
            // and the result is never reduced to an empty string.
            if ( last > 0 )
            {
                // len counts from the backslash to the end of the string, so Remove cuts the
                // backslash and everything after it.
                int len = path.Length - last;
                strReturn = path.Remove(last, len);
            }

            return strReturn;
        }


        /// <summary>
        /// Fills most static text fields from sMan. It mixes typed resource properties (roof,
        /// genRL, com) with key lookups through FindStringByKey. Call it before any Get*CompParts
        /// method that reads the static fields. Fields it does not set keep their current value.
        /// </summary>
        public static void InitStrings(BeaverRes.StringManager sMan)
        {
            


            mSurface = sMan.roof.Dachflaeche;
            mSurfaceHole = sMan.FindStringByKey("Dachfl-Oeff");

            mUndoRoofAss = sMan.roof.Dach_Ass_Einf;

            mStInsertRoof = sMan.roof.Dach_Einf;
            mStInsertRoofPlain = sMan.roof.Dach_Eben_Einf;
            
            // Each prompt joins two resource parts with no separator in between, so any spacing
            // must come from the resources themselves.
            mStInsertRoofFinishPoint = sMan.genRL.Ziel_Pt + sMan.roof.TST_ZW_Dach;
            mStInsertRoofDifFinishPoint = sMan.genRL.Abst_Ziel + sMan.roof.TST_XW_Dach;
            mStInsertRoofPlainTurn = sMan.com.Eben_BundS_Set + sMan.roof.TST_XYZN_Dach;

            mStAlterProfil = sMan.roof.Profil_Anders;
            mStRoofProfilSel = sMan.roof.Profil_Sel;

            mStRoofCombine = sMan.roof.Dachfl_Verein;
            // Step captions insert a literal step number. If Schritt were "Step" and
            // Verein_Dachfl_Sel were "X", the result would be "Step 1: X". The second step and the
            // grid-tile step follow the same pattern.
            mStRoofFirstSelected = sMan.genRL.Schritt + " 1: " + sMan.roof.Verein_Dachfl_Sel;
            mStRoofSecondSelected = sMan.genRL.Schritt + " 2: " + sMan.roof.Ziel_Dachfl_Sel; 

            mStRoofGridTile = sMan.roof.Rast_Tlg_Erz;
            mStRoofGridTileSelected = sMan.genRL.Schritt + " 1: " + sMan.roof.Dachfl_Sel;

            mErrorRoofGridTile = sMan.roof.Err_Raster;
            mErrorRoofConflate = sMan.roof.Err_Dach_Verein;

            mBattens = sMan.roof.Lattung;
            mBattenRaster = sMan.roof.Raster_Latten;
            mSchnitt = sMan.genRL.Schnitt;

            mGridTile = sMan.roof.Raster_Ziegel;


            mStEavesPoint = sMan.roof.TraufPt_Hinzu;
            mStEavesPointDistance = sMan.roof.LaengsAbst_Click;
            mStEavesPointAbout = sMan.roof.Ueberstand_Click;

            mStSurfacesSelected = sMan.roof.Dachfl_Sel;



            mWall = sMan.genRL.Wand;

            // These overwrite the declared defaults for the rafter and surface names.
            // GetRoofCompParts later reads mRafter, mAngleRafter and mValleyRafter from these
            // fields.
            mValleyRafter = sMan.FindStringByKey("Kehlsparren");
            mAngleRafter = sMan.FindStringByKey("Gratsparren");
            mRafter = sMan.FindStringByKey("Sparren");
            mValleyBoard = sMan.FindStringByKey("Kehlbohle");
            mJackRafterDouble = sMan.FindStringByKey("JackRaf_two_Sides");
            mJackRafterAngle = sMan.FindStringByKey("Hip_JackRaf");
            mJackRafterValley = sMan.FindStringByKey("Angle_JackRaf");
            mNoEntry = sMan.FindStringByKey("Kein-Eintrag");
            mEditSomething = sMan.FindStringByKey("Edit-Some");
            mStUnPlanedSurfaces = sMan.FindStringByKey("RauhDachFl");
            mStPlanedSurfaces = sMan.FindStringByKey("SichtFl");
            mStIsolationSurfaces = sMan.FindStringByKey("IsolierFl");
            mStTileSurfaces = sMan.FindStringByKey("ZiegelFl");
            mBoring = sMan.FindStringByKey("Boring");

        }

        /// <summary>
        /// Uses GetString instead of the typed properties and FindStringByKey. It sets only the
        /// surface, batten, grid, wall, rafter, valley board and surface-type texts. Prompts, step
        /// captions, errors and the jack-rafter names keep whatever an earlier InitStrings call or
        /// the declarations gave them.
        /// </summary>
        public static void InitStringsForNeme(BeaverRes.StringManager sMan)
        {
            mSurface = sMan.GetString("Dachflaeche");
            mSurfaceHole = sMan.GetString("Dachfl-Oeff");

            mBattens = sMan.GetString("Lattung");
            mBattenRaster = sMan.GetString("Raster-Latten");


            mGridTile = sMan.GetString("Raster-Ziegel");
            mWall = sMan.GetString("Wand");

            mValleyRafter = sMan.GetString("Kehlsparren");
            mAngleRafter = sMan.GetString("Gratsparren");
            mRafter = sMan.GetString ("Sparren");
            mValleyBoard = sMan.GetString("Kehlbohle");
            mStUnPlanedSurfaces = sMan.GetString("RauhDachFl");
            mStPlanedSurfaces = sMan.GetString("SichtFl");
            mStIsolationSurfaces = sMan.GetString("IsolierFl");
            mStTileSurfaces = sMan.GetString("ZiegelFl");

        }

        /// <summary>
        /// Builds the roof component list. An entry with key -1 carrying the RoofCompos caption
        /// comes first, then the component codes with their captions in a fixed order. Four
        /// captions come from the static fields mRafter, mAngleRafter, mValleyRafter and mBattens,
        /// so their text depends on which init method ran last. One comes from
        /// SRoof.Roof_Kehlbohle, and the rest are looked up at call time.
        /// </summary>
        public static TwoObjsCollection GetRoofCompParts(BeaverRes.StringManager strMan )
        {

            try
            {
                TwoObjsCollection compParts = new TwoObjsCollection();
                KeyValuePair_ kVPond = null;

                //[A] Dachkonstruktion 
                kVPond = new KeyValuePair_(-1, strMan.FindStringByKey("RoofCompos"));
                compParts.Add(kVPond);

                //  Sparren
                kVPond = new KeyValuePair_(10006, SetString.mRafter);
                compParts.Add(kVPond);

                //  Gratsparren
                kVPond = new KeyValuePair_(10019, SetString.mAngleRafter);
                compParts.Add(kVPond);

                //  Kehlsparren
                kVPond = new KeyValuePair_(10020, SetString.mValleyRafter);
                compParts.Add(kVPond);

                //  Sichtsparren
                kVPond = new KeyValuePair_(10031, strMan.FindStringByKey("Timber_Sight_Rafter"));
                compParts.Add(kVPond);

                //  Gratsichtsparren
                kVPond = new KeyValuePair_(10035, strMan.FindStringByKey("Sight_Angle_Rafter"));
                compParts.Add(kVPond);

                // Kehlsichtsparren
                kVPond = new KeyValuePair_(10036, strMan.FindStringByKey("Sight_Valley_Rafter"));
                compParts.Add(kVPond);

                //  Kehlbohle
                kVPond = new KeyValuePair_(10112, SRoof.Roof_Kehlbohle);
                compParts.Add(kVPond);

                // Zange
                kVPond = new KeyValuePair_(10010, strMan.FindStringByKey("Zange"));
                compParts.Add(kVPond);

                // Pfetten
                kVPond = new KeyValuePair_(10008, strMan.FindStringByKey("Pfette"));
                compParts.Add(kVPond);

                // Knaggen
                kVPond = new KeyValuePair_(10009, strMan.FindStringByKey("Knagge"));
                compParts.Add(kVPond);

                // Lattung
                kVPond = new KeyValuePair_(10203, SetString.mBattens);
                compParts.Add(kVPond);

                // Traufbohle
                kVPond = new KeyValuePair_(10021, strMan.FindStringByKey("Traufbohle"));
                compParts.Add(kVPond);

                // Trimmer
                kVPond = new KeyValuePair_(10023, strMan.FindStringByKey("Trimmer"));
                compParts.Add(kVPond);

                // Füllholz
                kVPond = new KeyValuePair_(10022, strMan.FindStringByKey("Fuellholz"));
                compParts.Add(kVPond);

                // Board-Groove
                kVPond = new KeyValuePair_(10030, strMan.FindStringByKey("Board-Groove"));
                compParts.Add(kVPond);

                // Doubler
                kVPond = new KeyValuePair_(10111, strMan.FindStringByKey("Doubler"));
                compParts.Add(kVPond);

                //[ ] roof-Clad
                kVPond = new KeyValuePair_(10204, strMan.FindStringByKey("roofClad"));
                compParts.Add(kVPond);

                return compParts;
            }
            catch (Exception e)
            {
                // Any failure, such as an exception from the string manager, is logged and becomes
                // a null result, so callers must check for null rather than catch an exception.
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as GetRoofCompParts, but every caption is looked up through FindStringByKey
        /// at call time rather than read from the static fields.
        /// </summary>
        public static TwoObjsCollection GetHrbCompParts(BeaverRes.StringManager strMan)
        {

            try
            {
                TwoObjsCollection compParts = new TwoObjsCollection();
                KeyValuePair_ kVPond = null;

                //[B] HRB-Konstruktion
                kVPond = new KeyValuePair_(-1, strMan.FindStringByKey("HRBCompos"));
                compParts.Add(kVPond);

                //Blockbohle
                kVPond = new KeyValuePair_(10002, strMan.FindStringByKey("Blockbohle"));
                compParts.Add(kVPond);

                //Stiel
                kVPond = new KeyValuePair_(10121, strMan.FindStringByKey("Stiel")); ;
                compParts.Add(kVPond);

                // Platten (hohl)
                kVPond = new KeyValuePair_(10129, strMan.FindStringByKey("Plates"));
                // GetWallCompParts also uses the Plates and SolidPlates captions, but under codes
                // 40002 and 40007, so the same text maps to different codes depending on which
                // list it is in.
                compParts.Add(kVPond);

                // Platten (massiv)
                kVPond = new KeyValuePair_(10128, strMan.FindStringByKey("SolidPlates"));
                compParts.Add(kVPond);

                //Schwelle
                kVPond = new KeyValuePair_(10123, strMan.FindStringByKey("Schwelle"));
                compParts.Add(kVPond);

                //Rähm
                kVPond = new KeyValuePair_(10122, strMan.FindStringByKey("Raehm"));
                compParts.Add(kVPond);

                //Wand-Lattung
                kVPond = new KeyValuePair_(10126, strMan.FindStringByKey("Wall-Batten"));
                compParts.Add(kVPond);

                //Wand-Verschalung
                kVPond = new KeyValuePair_(10127, strMan.FindStringByKey("Wall-Boarding"));
                compParts.Add(kVPond);

                // Vollholz
                kVPond = new KeyValuePair_(10506, strMan.FindStringByKey("Holzmassiv"));
                compParts.Add(kVPond);

                // Sturz
                kVPond = new KeyValuePair_(10125, strMan.FindStringByKey("Lintel"));
                compParts.Add(kVPond);

                // Füllpfosten
                kVPond = new KeyValuePair_(10124, strMan.FindStringByKey("FillerPost"));
                compParts.Add(kVPond);

                // Brüstungsriegel
                kVPond = new KeyValuePair_(10130, strMan.FindStringByKey("Parapet"));
                compParts.Add(kVPond);

                //  Seitenriegel
                kVPond = new KeyValuePair_(10131, strMan.FindStringByKey("SideFiller"));
                compParts.Add(kVPond);

                return compParts;
            }
            catch (Exception e)
            {
                // As in the other list builders, a failure midway discards any entries already
                // added and returns null, not a partial list.
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Lists the remaining component groups, with every caption looked up at call time. The
        /// codes range from 0 to 70031 and are not in numeric order.
        /// </summary>
        public static TwoObjsCollection GetAnyOtherCompParts(BeaverRes.StringManager strMan)
        {
            try
            {
                TwoObjsCollection compParts = new TwoObjsCollection();
                KeyValuePair_ kVPond = null;

                //[C] sonstige Konstruktion
                kVPond = new KeyValuePair_(-1, strMan.FindStringByKey("Other"));
                compParts.Add(kVPond);

                //Bundholz
                kVPond = new KeyValuePair_(10001, strMan.FindStringByKey("BundWood")); ;
                compParts.Add(kVPond);

                //sonstige Holzbauteile
                kVPond = new KeyValuePair_(10198, strMan.FindStringByKey("sonst-BauT"));
                compParts.Add(kVPond);

                //Balkenlage
                kVPond = new KeyValuePair_(10004, strMan.FindStringByKey("Balkenlage"));
                compParts.Add(kVPond);

                //Bodenplatte
                kVPond = new KeyValuePair_(10502, strMan.FindStringByKey("Bodenplatte"));
                compParts.Add(kVPond);

                //Raum
                kVPond = new KeyValuePair_(10504, strMan.FindStringByKey("Room"));
                compParts.Add(kVPond);

                //Schornstein
                kVPond = new KeyValuePair_(44001, strMan.FindStringByKey("SchornStein"));
                compParts.Add(kVPond);

                //Dachfenster
                kVPond = new KeyValuePair_(44000, strMan.FindStringByKey("Dachfenster"));
                compParts.Add(kVPond);

                //Wand
                kVPond = new KeyValuePair_(41000, strMan.FindStringByKey("Wand"));
                compParts.Add(kVPond);

                //Verkleidung
                kVPond = new KeyValuePair_(70031, strMan.FindStringByKey("Placard"));
                compParts.Add(kVPond);

                //Wand-Öffnung
                kVPond = new KeyValuePair_(30001, strMan.FindStringByKey("Wall-Openings"));
                compParts.Add(kVPond);

                //Inaktivbauteil (jedes)
                kVPond = new KeyValuePair_(0, strMan.FindStringByKey("inact-Baut"));
                // The entry just created uses key 0, the only zero key across all the lists; every
                // list's first entry uses -1 instead.
                compParts.Add(kVPond);

                return compParts;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Builds the stair list: an entry with key -1 and the Stair caption first, then six
        /// component codes.
        /// </summary>
        public static TwoObjsCollection GetStairCompParts(BeaverRes.StringManager strMan)
        {
            try
            {
                TwoObjsCollection compParts = new TwoObjsCollection();
                KeyValuePair_ kVPond = null;

                //Treppe
                kVPond = new KeyValuePair_(-1, strMan.FindStringByKey("Stair"));
                compParts.Add(kVPond);
                
                //Wange
                kVPond = new KeyValuePair_(10511, strMan.FindStringByKey("Wange"));
                compParts.Add(kVPond);

                //Stufe
                kVPond = new KeyValuePair_(10512, strMan.FindStringByKey("Stufe"));
                compParts.Add(kVPond);

                //Setzstufe
                kVPond = new KeyValuePair_(10513, strMan.FindStringByKey("Setzstufe"));
                compParts.Add(kVPond);

                //Handlauf
                kVPond = new KeyValuePair_(10514, strMan.FindStringByKey("Handlauf"));
                compParts.Add(kVPond);

                //Sprosse
                kVPond = new KeyValuePair_(10211, strMan.FindStringByKey("Sprosse"));
                compParts.Add(kVPond);

                //Post
                kVPond = new KeyValuePair_(10210, strMan.FindStringByKey("Post"));
                compParts.Add(kVPond);

                return compParts;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Wall layer codes run from 40001 to 40008, skipping 40005, and 40007 is added before
        /// 40006. The Blockbohle and Holzmassiv captions also appear in GetHrbCompParts under codes
        /// 10002 and 10506. Lattung is looked up directly rather than taken from mBattens, so the
        /// init methods do not change this caption.
        /// </summary>
        public static TwoObjsCollection GetWallCompParts(BeaverRes.StringManager strMan)
        {
            try
            {
                TwoObjsCollection compParts = new TwoObjsCollection();
                KeyValuePair_ kVPond = null;

                //Wandschichten
                kVPond = new KeyValuePair_(-1, strMan.FindStringByKey("WallLayers"));
                compParts.Add(kVPond);
                
                //PILLAR
                kVPond = new KeyValuePair_(40001, strMan.FindStringByKey("PILLAR"));
                compParts.Add(kVPond);

                //Plates
                kVPond = new KeyValuePair_(40002, strMan.FindStringByKey("Plates"));
                compParts.Add(kVPond);

                //Blockbohle
                kVPond = new KeyValuePair_(40003, strMan.FindStringByKey("Blockbohle"));
                compParts.Add(kVPond);

                //Verschalung
                kVPond = new KeyValuePair_(40004, strMan.FindStringByKey("Verschalung"));
                compParts.Add(kVPond);

                //SolidPlates
                kVPond = new KeyValuePair_(40007, strMan.FindStringByKey("SolidPlates"));
                compParts.Add(kVPond);

                //Lattung
                kVPond = new KeyValuePair_(40006, strMan.FindStringByKey("Lattung"));
                compParts.Add(kVPond);

                //Holzmassiv
                kVPond = new KeyValuePair_(40008, strMan.FindStringByKey("Holzmassiv"));
                compParts.Add(kVPond);



                return compParts;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }


        /// <summary>
        /// Steel list: an entry with key -1 first, then five component codes, mostly in the 10201
        /// to 10219 range plus 60004.
        /// </summary>
        public static TwoObjsCollection GetSteelCompParts(BeaverRes.StringManager strMan)
        {
            try
            {
                TwoObjsCollection compParts = new TwoObjsCollection();
                KeyValuePair_ kVPond = null;

                kVPond = new KeyValuePair_(-1, strMan.FindStringByKey("Steel-Compos"));
                compParts.Add(kVPond);

                //Schwarten-Latten
                kVPond = new KeyValuePair_(60004, strMan.FindStringByKey("Slid-Batten"));
                compParts.Add(kVPond);

                // Querlattenlatten
                kVPond = new KeyValuePair_(10206, strMan.FindStringByKey("Cross-lath"));
                compParts.Add(kVPond);

                //Anschlussplatte
                kVPond = new KeyValuePair_(10202, strMan.FindStringByKey("Gusset-plate"));
                compParts.Add(kVPond);

                //Stahlträger
                kVPond = new KeyValuePair_(10201, strMan.FindStringByKey("Steel-girder"));
                compParts.Add(kVPond);

                kVPond = new KeyValuePair_(10219, strMan.FindStringByKey("ProfilSheet"));
                compParts.Add(kVPond);

                return compParts;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
            
        }

        /// <summary>
        /// Surface list. Its first four captions use the same keys that InitStrings uses for
        /// mStUnPlanedSurfaces and the related fields, but they are looked up again here instead of
        /// being read from those fields.
        /// </summary>
        public static TwoObjsCollection GetRoofSurfaceCompParts (BeaverRes.StringManager strMan)
        {
            try
            {
                TwoObjsCollection compParts = new TwoObjsCollection();
                KeyValuePair_ kVPond = null;

                kVPond = new KeyValuePair_(-1, strMan.FindStringByKey("Areas"));
                compParts.Add(kVPond);

                //unPlaned Roof Area
                kVPond = new KeyValuePair_(80460, strMan.FindStringByKey("RauhDachFl"));
                compParts.Add(kVPond);

                //Tile Roof Area
                kVPond = new KeyValuePair_(80461, strMan.FindStringByKey("ZiegelFl"));
                compParts.Add(kVPond);

                //ISolation Roof Area
                kVPond = new KeyValuePair_(80462, strMan.FindStringByKey("IsolierFl"));
                compParts.Add(kVPond);

                //Plan Roof Area
                kVPond = new KeyValuePair_(80463, strMan.FindStringByKey("SichtFl"));
                compParts.Add(kVPond);

                //Sägefläche
                kVPond = new KeyValuePair_(10029, strMan.FindStringByKey("SaegeFl"));
                compParts.Add(kVPond);

                //Fläche3D
                kVPond = new KeyValuePair_(83010, strMan.FindStringByKey("Area3D"));
                compParts.Add(kVPond);

                //Dachrinne
                kVPond = new KeyValuePair_(10231, strMan.FindStringByKey("Gutter"));
                compParts.Add(kVPond);

                // Each call returns a newly built collection, so changes a caller makes to it do
                // not carry over to later calls.
                return compParts;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }

        }

    }
}
