/*
 * Gathers small converters and the summing routines behind the list grids. The converters handle
 * CNC number lists, millimetre and hundredth-inch values, wall names that end in a number, and box
 * and polygon measures. The summing methods walk a C1FlexGrid and ask ListGridManager for each
 * data row's values. They group those values by the Material cell, through isPairInCollection,
 * into a TwoObjsCollection of ThreeDoublesObject. They then either append new total and
 * per-material rows (createSum true) or find the label rows left by an earlier run through their
 * localized text in column 0 and overwrite them. Most methods pass exceptions to
 * ListError.AddErrorToList and return its result instead of throwing.
 */
using System;
using System.Collections.Generic;

using C1.Win.C1FlexGrid;
using static BeaverLists.DataSets.Timbers;
using MCppLink;
using BeaverDll.Common;
using System.Windows.Forms;

namespace BeaverLists.CommonList
{
    /// <summary>
    /// The class holds no instance state. Every method is static and can be called without creating
    /// an object; the only changeable members are the three public static flags.
    /// </summary>
    public class Listhelper
    {
        #region Variableen

        /// <summary>
        /// Besides serving as a small tolerance value, this constant is the factor
        /// ComputeAreaVolumeAndMeters87 applies to its summed volume, so changing it rescales every
        /// volume that method returns.
        /// </summary>
        public const double GEO_EPS = 0.000001;

        /// <summary>
        /// Each ColIndexer constant is used as a column key on C1FlexGrid rows, as in
        /// row[Listhelper.ColIndexerMaterial], and must equal the name of the column it addresses.
        /// ColIndexerTotal is also passed to the string manager's FindStringByKey to get label
        /// text.
        /// </summary>
        public const string ColIndexerPosNum = "PosNum";
        public const string ColIndexerPartName = "PartName";
        public const string ColIndexerPart = "Part";
        public const string ColIndexerDescript = "Description";
        public const string ColIndexerCnt = "Pieces";
        public const string ColIndexerLeng = "Length";
        public const string ColIndexerWid = "Width";
        public const string ColIndexerDiaMtr = "Diamtr";
        public const string ColIndexerOtherSpec = "OtherSpecifictn";
        public const string ColIndexerSize = "Size";
        public const string ColIndexerAngle = "Angle";
        public const string ColIndexerHigh = "Hight";
        public const string ColIndexerThick = "Thickness";
        /// <summary>
        /// In the carpenter summing methods this is the column that receives the first of the three
        /// summed values, mdVal1.
        /// </summary>
        public const string ColIndexerLfm = "RngMtrSmall";
        public const string ColIndexerArea = "Area";
        public const string ColIndexerVolume = "Volume";
        public const string ColIndexerMaterial = "Material";
        public const string ColIndexerCncNum = "CncNum";
        public const string ColIndexerOpti = "Opitmiztn";
        public const string ColIndexerRemark = "Remark";
        public const string ColIndexerAmount = "Amount";
        public const string ColIndexerSingleLen = "SingleLen";
        public const string ColIndexerFromStock = "FromStock";
        public const string ColIndexerNumber = "Num";
        public const string ColIndexerFromLenX = "FromThatLen";
        public const string ColIndexerRemainingLen = "Remains";
        public const string ColIndexerVergeR = "VergeRShort";
        public const string ColIndexerVergeL = "VergeLShort";
        public const string ColIndexerVergeAngleL = "AngleVergeLShort";
        public const string ColIndexerVergeAngleR = "AngleVergeRShort";
        public const string ColIndexerEave = "Eaves";
        public const string ColIndexerAngleEaveL = "AngleEaveLShort";
        public const string ColIndexerAngleEaveR = "AngleEaveRShort";
        public const string ColIndexerRidge = "Ridge";
        public const string ColIndexerPentRidge = "PentRidge";
        public const string ColIndexerHip = "Hip";
        public const string ColIndexerValley = "Valley";
        public const string ColIndexerRip = "Rip";
        public const string ColIndexerSusp = "Suspens";
        public const string ColIndexerBatt = "BattenShort";
        public const string ColIndexerCounterBat = "CounterBatShort";
        public const string ColIndexerWallJoint = "WallJoint";
        public const string ColIndexerRough = "Rough";
        public const string ColIndexerSight = "Sight";
        public const string ColIndexerSightRoof = "sightRoof";
        public const string ColIndexerInsulArea = "InsulAreaShort";
        public const string ColIndexerInsulAreaWithoutBeam = "InsulAreaWithoutBeam";
        public const string ColIndexerInsulAreaCollars = "InsulCollarsAreaShort";
        public const string ColIndexerInsulAreaCollarsWithoutBeam = "InsulCollarsAreaWithoutBeam";
        public const string ColIndexerInsulVol = "InsulVolShort";

        public const string ColIndexerTile = "Tile";

        public const string ColIndexerApert = "Apert";
        public const string ColIndexerDormerSide = "DormerSide";

        /// <summary>
        /// This key is used in two ways: its localized text plus ": " labels the grand total rows
        /// in column 0, and the same text is matched again when existing sums are refreshed.
        /// </summary>
        public const string ColIndexerTotal = "Total";
        public const string ColIndexerNil = "Nil";
        public const string ColIndexerWinArea = "WinAreaShort";
        public const string ColIndexerWinFlash = "WinFlashShort";
        public const string ColIndexerDoorArea = "DoorAreaShort";
        public const string ColIndexerDoorFlash = "DoorFlashShort";

        public const string ColIndexerFreeArea = "FreeAreaShort";

        public const string ColIndexerSummary = "Summary";
        public const string ColIndexerFloorArea = "FloorArea";
        public const string ColIndexerCircum = "CircumfrzOutW";

        public const string ColIndexerTyp = "Typ";
        public const string ColIndexerValue = "Value";
        public const string ColIndexerUnit = "Unit";

        public const string ColIndexerLayerNum = "LayerNum";
        public const string ColIndexerAperWin = "ApertWin";
        public const string ColIndexerAperDoor = "ApertDoor";
        public const string ColIndexerAperFree = "AperFree";
        public const string ColIndexerLayerWidth = "LayerWidth";
        public const string ColIndexerPicture = "Picture";


        public const string ColIndexerRoofPartName = "RoofPrtlNameShort";
        public const string ColIndexerWallPartName = "WallPrtlNameShort";
        public const string ColIndexerLeft = "Left";
        public const string ColIndexerRight = "Right";
        public const string ColIndexerOffSet = "OffSet";
        public const string ColIndexerHorizntl = "Level";
        public const string ColIndexerInPitch = "InPitch";
        public const string ColIndexerMachAng = "MachAng";
        public const string ColIndexerSketchAng = "SketchAng";

        public const string ColIndexerTop = "Top";
        public const string ColIndexerSide = "Side";
        public const string ColIndexerBottom = "Bottom";
        public const string ColIndexerTopPlus = "Top_";
        public const string ColIndexerSidePlus = "Side_";
        public const string ColIndexerBottomPlus = "Bottom_";
        public const string ColIndexerName = "Name";
        /// <summary>
        /// Together with Apert, the columns BRTFL, NETFL and Circumf are the four the 3D-area
        /// summing method fills from mdVal1, mdVal2, mdVal3 and mdTag.
        /// </summary>
        public const string ColIndexerCircumf = "Circumf";
        public const string ColIndexerBRTFL = "BRTFL";
        public const string ColIndexerNETFL = "NETFL";
        public const string ColIndexerSign = "Sign";
        public const string ColIndexerSil = "Sil";
        

        public static bool bNoMessage = false;

        /// <summary>
        /// set this to false if you donot want to save at programm end
        /// </summary>
        
        public static bool bSaveDefaultsOnEnd = true;
        /// <summary>
        /// set this to false if you donot want to save every time something
        /// changes
        /// </summary>
        public static bool bAllwaysSaveDefaults = true;
        
        #endregion


        #region MockUp Functions

        /// <summary>
        /// returns if new value is contained in a String -colleciton of values seperated by; also if it is seperated by an x 
        /// </summary>
        /// <param name="allCncs">String -collection of CNC-Numbers in format 12;13;14 or 1x12;1x13;1x14 or a single number</param>
        /// <param name="newVal">the value to be checked, should be one character or two, i.e. a number as these are stored in AcadCollectorIndexer </param>
        /// <returns>true if the newVal is found in the value collection string allCncs</returns>
        public static bool IsCncNumInString(string allCncs, string newVal)
        {
            // A null allCncs throws when Length is read. The catch then returns whatever
            // ListError.AddErrorToList returns, so the result for null depends on that method.
            try
            {
                if (allCncs.Length < 1) return false;
                // An exact match covers a single plain number, e.g. allCncs "12" with newVal "12".
                if (allCncs == newVal) return true;
                // IndexOf below 1 means there is no ';' at all, or one only at position 0. Such
                // strings are treated as a single entry, and the only form checked further is
                // count x number.
                if (allCncs.IndexOf(";") < 1) 
                {
                    if (allCncs.IndexOf("x") > 0)
                    {
                        // For "1x12", Split gives ["1","12"], so element 1 is compared and "12"
                        // matches. An 'x' at index 0 does not count as this form, and such a
                        // string returns false.
                        if (allCncs.Split('x')[1] == newVal) return true;
                    }
                    return false;
                }

                char mySeperator = ';';
                // Each entry separated by ';' is either a plain number or count x number;
                // "1x12;13" yields the entries "1x12" and "13".
                string[] splits = allCncs.Split(mySeperator);
                if (splits == null || splits.Length < 1) return false;//should anyway have answered true in test of == newVal
                string numStr = "";
                foreach (string s in splits)
                {
                    // An entry without 'x' is the number itself. An entry with one or more 'x'
                    // contributes only the piece after the first 'x', so "1x12" gives "12" and
                    // "2x3x4" gives "3". The comparison is exact, so " 12" with a space does not
                    // match "12".
                    string[] multiSplits = s.Split('x');
                    if (multiSplits.Length == 1)
                    {
                        numStr = multiSplits[0];
                    }
                    else
                    {
                        numStr = multiSplits[1];
                    }
                    if (numStr == newVal)
                        return true;
                }
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
            return false;
        }

        /// <summary>
        /// converts millimeters to hundredths of an inch
        /// </summary>
        /// <param name="milli"></param>
        /// <returns></returns>
        public static int MillimetersTo100thInch(int milli)
        {
            // Divides by a tenth of ListDefaults.UnitInchToCmFactor and rounds by hand. The
            // truncated integer is kept when the dropped fraction is below 0.5, otherwise one is
            // added: 39.37 gives 39 and 39.6 gives 40.
            try
            {
                double conFact = ListDefaults.UnitInchToCmFactor / 10.0;
                double conVar = milli / conFact;
                int convInt = (int)conVar;
                if (Math.Abs(conVar - convInt) < 0.5) return convInt;
                else return convInt + 1;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                // On any exception the result is 100 rather than the input, and a caller cannot
                // tell this from a real conversion.
                return 100;
            }
        }

        /// <summary>
        /// hundreth of inch to millimeters
        /// </summary>
        /// <param name="hundred_th"></param>
        /// <returns></returns>
        public static int InchHundred_thToMillimeter(int hundred_th)
        {
            // Works as the inverse of MillimetersTo100thInch. It multiplies by the same tenth of
            // UnitInchToCmFactor and uses the same truncate-then-add-one rounding.
            try
            {
                double conFact = ListDefaults.UnitInchToCmFactor / 10.0;
                double conVar = hundred_th * conFact;
                int convInt = (int)conVar;
                if (Math.Abs(conVar - convInt) < 0.5) return convInt;
                else return convInt + 1;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                // Returns 100 on failure, the same fallback the other direction uses.
                return 100;
            }
        }

        /// <summary>
        /// Overwrites all four margins in place with MillimetersTo100thInch, so the Margins object
        /// must hold millimetre values, and every call converts them again. MillimetersTo100thInch
        /// catches its own errors and returns 100, so a failed side still lets this method return
        /// true.
        /// </summary>
        public static bool ConvertMarginsToInch(ref System.Drawing.Printing.Margins margins)
        {
            try
            {
                margins.Left = MillimetersTo100thInch(margins.Left);
                margins.Right = MillimetersTo100thInch(margins.Right);
                margins.Top = MillimetersTo100thInch(margins.Top);
                margins.Bottom = MillimetersTo100thInch(margins.Bottom);
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// receives a wallName - string and tries to split the name into text and number
        /// </summary>
        /// <param name="wallName">the total string</param>
        /// <param name="newName">the new text part of the string</param>
        /// <returns>the number part of the string -1 if there is none</returns>
        public static int SplitWallNameAndNumber(string wallName, ref string newName)
        {
            try
            {
                // Only the text after the last space is searched for digits. For "Outer wall 12",
                // raumPoi is 10 and intPart is 11, so newName becomes "Outer wall" and the result
                // is 12.
                char[] cNum = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
                // A name with no space gives -1 here, which IndexOfAny rejects with an exception.
                // Such names end in the catch and return -1 with newName untouched.
                int raumPoi = wallName.LastIndexOf(" ");
                int intPart = wallName.IndexOfAny(cNum, raumPoi);

                // The first digit may sit anywhere after the last space, so "Wall A1" splits into
                // "Wall A" and 1. When no digit is found the result is -1 and newName keeps its
                // value.
                if (intPart > 0)
                {
                    // Length - (Length - intPart) equals intPart, so this drops the text before
                    // the first digit and keeps the rest.
                    string numStr = wallName.Remove(0, wallName.Length - (wallName.Length - intPart));
                    string wallNameStr = wallName.Remove(intPart, wallName.Length - intPart);
                    newName = wallNameStr.Trim();
                    // newName is already set when Parse runs. For "Wall 1a" the parse fails and
                    // the catch returns -1, but newName is left as "Wall".
                    return int.Parse(numStr);
                }
                else return -1;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return -1;
            }
        }   
     
        /// <summary>
        /// Both pairs must each agree within 0.001. Widths 10.0004 and 10.0 match, while 10.002 and
        /// 10.0 do not. A NaN in any argument makes the result false.
        /// </summary>
        public static bool CompareDoubles87(double wid, double hi, double wid2, double hi2)
        {
            try
            {
                if (Math.Abs(wid - wid2) < 0.001 && Math.Abs(hi - hi2) < 0.001) return true;
                else return false;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        #endregion

        #region Methoden zum Mengen summieren

        /// <summary>
        /// Groups every TimberRow of the table by its Material text and adds Length, Qm and Vol
        /// into that material's ThreeDoublesObject as mdVal1, mdVal2 and mdVal3. matsAndVals is
        /// cleared first, or created if null, so afterwards it holds only this table's sums, one
        /// pair per distinct material.
        /// </summary>
        public static bool CollectAreaAndVolumeFromMaterials(TimberDataTable table, ref TwoObjsCollection matsAndVals)
        {
            try
            {
                if (matsAndVals == null) matsAndVals = new TwoObjsCollection();
                matsAndVals.Clear();

                string material = "";
                double rngAshcMtr = 0.0;
                double areaAscMtr = 0.0;
                double volAscMtr = 0.0;
                foreach (TimberRow tb in table)
                {
                    rngAshcMtr = tb.Length;
                    areaAscMtr = tb.Qm;
                    volAscMtr = tb.Vol;

                    material = tb.Material;
                    // isPairInCollection scans the collection linearly, so the grouping costs rows
                    // times materials. Material names must match exactly, case included.
                    KeyValuePair_ pair = isPairInCollection(matsAndVals, material);
                    if (pair != null)
                    {
                        // ThreeDoublesObject is a class (the as cast requires a reference type),
                        // so adding to threeObj changes the sums stored in the pair without
                        // writing the pair back.
                        ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                        if (threeObj != null)
                        {
                            threeObj.mdVal1 += rngAshcMtr;
                            threeObj.mdVal2 += areaAscMtr;
                            threeObj.mdVal3 += volAscMtr;
                        }
                    }
                    else
                    {
                        ThreeDoublesObject threeObj = new ThreeDoublesObject(rngAshcMtr, areaAscMtr, volAscMtr);
                        matsAndVals.Add(new KeyValuePair_(material, threeObj));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Sums linear meters, area and volume for carpenter grids. A first pass over the rows
        /// builds the grand total and the per-material sums. createSum true then appends fresh
        /// total rows; false rewrites the label rows an earlier call left in the grid.
        /// </summary>
        public static bool CollectMaterialsSumsFromAndCreateRowsCarpenter(C1FlexGrid grid,ListDefaults defs, Boolean createSum)
        {
            try
            {
                // matsAndVals collects per-material sums for the whole grid and allThreeObj the
                // grand total. Both are complete before either branch writes any row.
                TwoObjsCollection matsAndVals = new TwoObjsCollection();
                string material = "";
                double area = 0.0;
                double lfm = 0.0;
                double volume = 0.0;

                double rowAreaAscMtr = 0.0;
                double rowRngAscMtr = 0.0;
                double rowVolAscMtr = 0.0;
                ThreeDoublesObject allThreeObj = new ThreeDoublesObject(area, lfm, volume);
                foreach (Row aRow in grid.Rows)
                {
                    // Only rows whose UserData is a TagObject or a string are treated as data
                    // here. Rows for which CalculateRowVolAreaAndLfm87 returns false add nothing.
                    if (aRow.UserData is TagObject || aRow.UserData is string)
                    {
                        if (ListGridManager.CalculateRowVolAreaAndLfm87(grid, aRow, ref rowVolAscMtr, ref rowRngAscMtr, ref rowAreaAscMtr, defs.XmlMan.StrMan))
                        {
                            // Values are taken by argument position. mdVal1 gets the fifth
                            // argument (rowAreaAscMtr) and later fills the Lfm column; mdVal2 gets
                            // the fourth (rowRngAscMtr) for Area; mdVal3 gets the third
                            // (rowVolAscMtr) for Volume. The chained assignments also keep the
                            // row's values in lfm, area and volume for the per-material step.
                            allThreeObj.mdVal1 += lfm = rowAreaAscMtr;
                            allThreeObj.mdVal2 += area = rowRngAscMtr;
                            allThreeObj.mdVal3 += volume = rowVolAscMtr;

                            // A null Material cell throws here, and the outer catch ends the
                            // method through ListError before any row has been added or changed.
                            material = aRow[Listhelper.ColIndexerMaterial].ToString();

                            KeyValuePair_ pair = isPairInCollection(matsAndVals, material);
                            if (pair != null)
                            {
                                ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                if (threeObj != null)
                                {
                                    threeObj.mdVal1 += lfm;
                                    threeObj.mdVal2 += area;
                                    threeObj.mdVal3 += volume;
                                }
                            }
                            else
                            {
                                ThreeDoublesObject threeObj = new ThreeDoublesObject(lfm, area, volume);
                                matsAndVals.Add(new KeyValuePair_(material, threeObj));
                            }
                        }
                    }
                }

                if (createSum)
                {
                    // The rows written below are: an empty row, the grand total row labeled with
                    // the localized Total text plus ": ", another empty row, then the material
                    // rows if there are any.
                    grid.Rows.Add();
                    Row row = ListGridManager.AddSumRowToGridWithIntObj(grid, 1);
                    row.AllowEditing = true;
                    row[0] = defs.XmlMan.StrMan.FindStringByKey(Listhelper.ColIndexerTotal) + ": ";
                    row[Listhelper.ColIndexerLfm] = allThreeObj.mdVal1;
                    row[Listhelper.ColIndexerArea] = allThreeObj.mdVal2;
                    row[Listhelper.ColIndexerVolume] = allThreeObj.mdVal3;
                    row.StyleNew.BackColor = System.Drawing.Color.Wheat;
                    row.AllowEditing = false;
                    grid.Rows.Add();

                    // SumCollOfMats
                    if (matsAndVals != null && matsAndVals.Count > 1)
                    {
                        // With a single material its sum equals the grand total, so material rows
                        // are written only when at least two materials exist.
                        int moveRightCnt = 0;
                        int totMatCnt = 0;
                        foreach (KeyValuePair_ pair in matsAndVals)
                        {
                            ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                            if (threeObj != null)
                            {
                                // Material rows use fixed column indices: the name goes to column
                                // 2 (moveRightCnt 1 pre-incremented) and the three sums to columns
                                // 7, 8 and 9. Only the first material row gets the TotalMat label
                                // in column 0.
                                moveRightCnt = 1;
                                row = ListGridManager.AddSumRowToGridWithIntObj(grid, 2);
                                if (totMatCnt < 1) row[0] = defs.XmlMan.StrMan.FindStringByKey("TotalMat") + ":";
                                row[++moveRightCnt] = (string)pair.mKeyObj;
                                moveRightCnt = 7;
                                row[moveRightCnt] = threeObj.mdVal1;
                                moveRightCnt++;
                                row[moveRightCnt] = threeObj.mdVal2;
                                moveRightCnt++;
                                row[moveRightCnt] = threeObj.mdVal3;
                                row.StyleNew.BackColor = System.Drawing.Color.Wheat;
                                row.AllowEditing = false;
                                totMatCnt++;
                            }
                        }
                    }

                    // After the loop, row refers to the last material row, or to the grand total
                    // row when no material rows were added, so these lines style that last row.
                    row.AllowEditing = false;
                    row.StyleNew.BackColor = System.Drawing.Color.Wheat;
                    row.AllowEditing = false;
                }
                else
                {

                    // Refresh mode appends nothing. The grid is scanned top to bottom, materials
                    // are summed per section into subMatColl, and the label rows found in column 0
                    // decide where sums are written. totCol and munMat stay -1 while their labels
                    // are missing.
                    int totCol = -1;
                    int munMat = -1;

                    TwoObjsCollection subMatColl = new TwoObjsCollection();

                    for (int index = 0; index < grid.Rows.Count; index++)
                    {
                        //does the row have "real data"?
                        Row aRow = grid.Rows[index];
                        // Only TagObject rows feed the subtotals, whereas the first pass also
                        // counted string-tagged rows. The three values are reset before each call
                        // so every row starts from zero. The mapping matches the first pass: area
                        // argument to mdVal1, range to mdVal2, volume to mdVal3.
                        if (aRow.UserData is TagObject)
                        {
                            rowAreaAscMtr = 0.0;
                            rowRngAscMtr = 0.0;
                            rowVolAscMtr = 0.0;
                            if (ListGridManager.CalculateRowVolAreaAndLfm87(grid, grid.Rows[index], ref rowVolAscMtr, ref rowRngAscMtr, ref rowAreaAscMtr, defs.XmlMan.StrMan))
                            {
                                material = grid.Rows[index][Listhelper.ColIndexerMaterial].ToString();

                                KeyValuePair_ pair = isPairInCollection(subMatColl, material);
                                if (pair != null)
                                {
                                    ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                    if (threeObj != null)
                                    {
                                        threeObj.mdVal1 += rowAreaAscMtr;
                                        threeObj.mdVal2 += rowRngAscMtr;
                                        threeObj.mdVal3 += rowVolAscMtr;
                                    }
                                    else continue;//not further
                                }
                                else
                                {
                                    ThreeDoublesObject threeObj = new ThreeDoublesObject(rowAreaAscMtr, rowRngAscMtr, rowVolAscMtr);
                                    subMatColl.Add(new KeyValuePair_(material, threeObj));
                                }
                            }
                        }

                        string val = "";
                        if (grid.Rows[index][0] != null)
                        {
                            val = grid.Rows[index][0].ToString();
                            // The grand total row is recognised after TrimEnd, because it was
                            // written as Total plus ": " with a trailing space.
                            if (val.TrimEnd() == defs.XmlMan.StrMan.FindStringByKey(Listhelper.ColIndexerTotal) + ":")
                            {
                                totCol = index;
                            }
                            else if (val == defs.XmlMan.StrMan.FindStringByKey("TotalMat") + "::")
                            {
                                // A "TotalMat::" label marks the same place as "TotalMat:". It is
                                // shortened by its last character, so later runs see "TotalMat:".
                                munMat = index;
                                grid[index, 0] = val.Substring(0, val.Length - 1);
                            }
                            else if (val == defs.XmlMan.StrMan.FindStringByKey("TotalMat") + ":")
                            {
                                munMat = index;
                            }
                            else if (val == defs.XmlMan.StrMan.FindStringByKey("subTotal") + ":")
                            {
                                // matCnt starts at the subTotal label's own index. For each
                                // material, the row at matCnt is overwritten when its Material
                                // cell is non-null; otherwise a new row is inserted at matCnt,
                                // which pushes the existing row one index down. With the label at
                                // 20 and an empty Material cell, the first material goes into a
                                // new row 20 and the label moves to 21.
                                int matCnt = index;
                                foreach (KeyValuePair_ pair in subMatColl)
                                {
                                    if(matCnt<0) grid[matCnt,Listhelper.ColIndexerNil] = String.Format("{0}","");
                                    ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                    if (threeObj != null)
                                    {
                                        Row subRow = grid.Rows[matCnt];
                                        if (subRow[Listhelper.ColIndexerMaterial] == null)
                                        {
                                            subRow = grid.Rows.Insert(matCnt);
                                        }
                                        subRow.AllowEditing = true;
                                        subRow[Listhelper.ColIndexerMaterial] = (string)pair.mKeyObj;
                                        subRow[Listhelper.ColIndexerLfm] = threeObj.mdVal1;
                                        subRow[Listhelper.ColIndexerArea] = threeObj.mdVal2;
                                        subRow[Listhelper.ColIndexerVolume] = threeObj.mdVal3;

                                        subRow.AllowEditing = false;
                                        subRow.StyleNew.BackColor = System.Drawing.Color.Wheat;
                                        subRow.AllowEditing = false;
                                        matCnt++;
                                    }
                                }
                                // Rows directly below the last written subtotal that still carry
                                // Material text are removed, so material rows left from a run with
                                // more materials disappear. The loop stops at the first Material
                                // that is null, empty or a single space. Running past the last row
                                // throws, and the empty catch ends the loop quietly.
                                try
                                {
                                    while (grid.Rows[matCnt] != null && grid.Rows[matCnt][Listhelper.ColIndexerMaterial] != null &&
                                        grid.Rows[matCnt][Listhelper.ColIndexerMaterial].ToString() != "" && grid.Rows[matCnt][Listhelper.ColIndexerMaterial].ToString() != " ")
                                    {
                                        grid.Rows.Remove(matCnt);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                // A fresh collection starts the next section, so each subTotal
                                // block shows only the materials summed since the previous
                                // subTotal label.
                                subMatColl = new TwoObjsCollection();// all this stuff should be contained twice, so make one more collection
                            }
                        }
                    }

                    // The grand total row gets the first pass's totals. The per-material totals go
                    // to consecutive rows starting at the TotalMat label. In this branch even a
                    // single material is written, unlike the createSum branch.
                    if (totCol != -1)
                    {
                        Row subRow = grid.Rows[totCol];
                        subRow.AllowEditing = true;
                        subRow[Listhelper.ColIndexerLfm] = allThreeObj.mdVal1;
                        subRow[Listhelper.ColIndexerArea] = allThreeObj.mdVal2;
                        subRow[Listhelper.ColIndexerVolume] = allThreeObj.mdVal3;
                        if (matsAndVals != null && matsAndVals.Count >= 1)
                        {
                            foreach (KeyValuePair_ pair in matsAndVals)
                            {
                                ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                if (threeObj != null)
                                {
                                    // munMat advances once per material and overwrites whatever
                                    // rows follow the label. No rows are inserted here, so the
                                    // grid needs enough rows below the label.
                                    Row smalRowRow = grid.Rows[munMat];
                                    smalRowRow.AllowEditing = true;
                                    smalRowRow[Listhelper.ColIndexerMaterial] = (string)pair.mKeyObj;
                                    smalRowRow[Listhelper.ColIndexerLfm] = threeObj.mdVal1;
                                    smalRowRow[Listhelper.ColIndexerArea] = threeObj.mdVal2;
                                    smalRowRow[Listhelper.ColIndexerVolume] = threeObj.mdVal3;
                                    smalRowRow.AllowEditing = false;
                                    munMat++;
                                }//if
                            }
                        }

                        subRow.StyleNew.BackColor = System.Drawing.Color.Wheat;
                        subRow.AllowEditing = false;
                    }
                }//createSumRow
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Steel lists sum only linear meters. Rows tagged with a TagObject or a string are
        /// measured by ListGridManager.CalculateLfm87 and added into mdVal1, while area and volume
        /// stay zero. createSum appends an empty row, a Total row and another empty row; otherwise
        /// the existing Total row is found and its Lfm cell rewritten.
        /// </summary>
        public static bool CollectMaterialsSumsFromAndCreateRowsSteels(C1FlexGrid grid, ListDefaults defs, Boolean createSum)
        {
            try
            {
                double area = 0.0;
                double lfm = 0.0;
                double volume = 0.0;
                double rowRngAscMtr = 0.0;
                ThreeDoublesObject allThreeObj = new ThreeDoublesObject(area, lfm, volume);
                foreach (Row aRow in grid.Rows)
                {
                    if (aRow.UserData is TagObject || aRow.UserData is string)
                    {
                        if (ListGridManager.CalculateLfm87(grid, aRow,ref rowRngAscMtr,defs.XmlMan.StrMan))
                        {
                            allThreeObj.mdVal1 += lfm = rowRngAscMtr;
                        }
                    }
                }

                if (createSum)
                {
                    grid.Rows.Add();
                    Row row1 = ListGridManager.AddSumRowToGridWithIntObj(grid, 1);
                    row1.AllowEditing = true;
                    row1[0] = defs.XmlMan.StrMan.FindStringByKey(Listhelper.ColIndexerTotal) + ": ";
                    row1[Listhelper.ColIndexerLfm] = allThreeObj.mdVal1;
                    row1.StyleNew.BackColor = System.Drawing.Color.Wheat;
                    row1.AllowEditing = false;
                    grid.Rows.Add();
                    row1.AllowEditing = false;
                }
                else
                {
                    int totCol = -1;
                    for (int index = 0; index < grid.Rows.Count; index++)
                    {
                        if ( grid[index,0] != null)
                        {
                            // Unlike the carpenter methods, the match here is exact and includes
                            // the trailing space, i.e. Total plus ": " as written by the createSum
                            // branch. If several rows match, the last one wins.
                            if (grid[index, 0].ToString() == defs.XmlMan.StrMan.FindStringByKey(Listhelper.ColIndexerTotal) + ": ")
                            {
                                totCol = index;
                            }
                        }

                    }
                    // Without a Total row nothing is written, and the method still returns true.
                    if (totCol != -1)
                    {
                        Row row1 = grid.Rows[totCol];
                        row1.AllowEditing = true;
                        row1[Listhelper.ColIndexerLfm] = allThreeObj.mdVal1;
                        row1.AllowEditing = false;
                    }
                }
                return true;    
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Uses the same first pass and label handling as the three-argument carpenter overload,
        /// with these differences. In createSum mode the grand total row is styled and locked only
        /// by the closing lines, and only when no material rows follow it. Subtotal and material
        /// total rows get a CarpentersSummaryRenderer as UserData. Material total rows may be
        /// inserted when the TotalMat label is near the end of the grid.
        /// </summary>
        public static bool CollectMaterialsSumsFromAndCreateRowsCarpenter(C1FlexGrid grid, ListDefaults defs,ISummarizer summerizer,System.Data.DataTable baseDataTable, Boolean createSum)
        {
            try
            {
                TwoObjsCollection matsAndVals = new TwoObjsCollection();
                string material = "";
                double area = 0.0;
                double lfm = 0.0;
                double volume = 0.0;
                double rowAreaAscMtr = 0.0;
                double rowRngAscMtr = 0.0;
                double rowVolAscMtr = 0.0;
                ThreeDoublesObject allThreeObj = new ThreeDoublesObject(area, lfm, volume);
                foreach (Row aRow in grid.Rows)
                {
                    if (aRow.UserData is TagObject || aRow.UserData is string)
                    {
                        if (ListGridManager.CalculateRowVolAreaAndLfm87(grid, aRow, ref rowVolAscMtr, ref rowRngAscMtr, ref rowAreaAscMtr, defs.XmlMan.StrMan))
                        {
                            allThreeObj.mdVal1 += lfm = rowAreaAscMtr;
                            allThreeObj.mdVal2 += area = rowRngAscMtr;
                            allThreeObj.mdVal3 += volume = rowVolAscMtr;

                            material = aRow[Listhelper.ColIndexerMaterial].ToString();

                            KeyValuePair_ pair = isPairInCollection(matsAndVals, material);
                            if (pair != null)
                            {
                                ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                if (threeObj != null)
                                {
                                    threeObj.mdVal1 += lfm;
                                    threeObj.mdVal2 += area;
                                    threeObj.mdVal3 += volume;
                                }
                            }
                            else
                            {
                                ThreeDoublesObject threeObj = new ThreeDoublesObject(lfm, area, volume);
                                matsAndVals.Add(new KeyValuePair_(material, threeObj));
                            }
                        }
                    }
                }

                if (createSum)
                {
                    grid.Rows.Add();//empty line
                    Row row = ListGridManager.AddSumRowToGridWithIntObj(grid, 1);
                    row.AllowEditing = true;
                    row[0] = defs.XmlMan.StrMan.FindStringByKey(Listhelper.ColIndexerTotal) + ": ";
                    row[Listhelper.ColIndexerLfm] = allThreeObj.mdVal1;
                    row[Listhelper.ColIndexerArea] = allThreeObj.mdVal2;
                    row[Listhelper.ColIndexerVolume] = allThreeObj.mdVal3;
                    grid.Rows.Add();//empty line

                    // SumCollOfMats
                    if (matsAndVals != null && matsAndVals.Count > 1)
                    {
                        int moveRightCnt = 0;
                        int totMatCnt = 0;
                        foreach (KeyValuePair_ pair in matsAndVals)
                        {
                            ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                            if (threeObj != null)
                            {
                                moveRightCnt = 1;
                                row = ListGridManager.AddSumRowToGridWithIntObj(grid, 2);
                                if (totMatCnt < 1) row[0] = defs.XmlMan.StrMan.FindStringByKey("TotalMat") + ":";//"Total materials used: ";
                                row[++moveRightCnt] = (string)pair.mKeyObj;
                                moveRightCnt = 7;
                                row[moveRightCnt] = threeObj.mdVal1;
                                moveRightCnt++;
                                row[moveRightCnt] = threeObj.mdVal2;
                                moveRightCnt++;
                                row[moveRightCnt] = threeObj.mdVal3;
                                row.StyleNew.BackColor = System.Drawing.Color.Wheat;
                                row.AllowEditing = false;
                                totMatCnt++;
                            }
                        }
                    }

                    row.AllowEditing = false;
                    row.StyleNew.BackColor = System.Drawing.Color.Wheat;
                    row.AllowEditing = false;
                }
                else
                {
                    // applyIndex marks the grand total row and totMatIndex the first material
                    // total row; each stays -1 while its label is missing.
                    int applyIndex = -1;
                    int totMatIndex = -1;
                    //first read out the "real" data and find position in list for
                    TwoObjsCollection subMatColl = new TwoObjsCollection();
                    for (int index = 0; index < grid.Rows.Count; index++)
                    {
                        //does the row have "real data"?
                        if (grid.Rows[index].UserData is TagObject)
                        {
                            rowAreaAscMtr = 0.0;
                            rowRngAscMtr = 0.0;
                            rowVolAscMtr = 0.0;
                            if (ListGridManager.CalculateRowVolAreaAndLfm87(grid, grid.Rows[index], ref rowVolAscMtr, ref rowRngAscMtr, ref rowAreaAscMtr, defs.XmlMan.StrMan))
                            {
                                material = grid.Rows[index][Listhelper.ColIndexerMaterial].ToString();

                                KeyValuePair_ pair = isPairInCollection(subMatColl, material);
                                if (pair != null)
                                {
                                    ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                    if (threeObj != null)
                                    {
                                        threeObj.mdVal1 += rowAreaAscMtr;
                                        threeObj.mdVal2 += rowRngAscMtr;
                                        threeObj.mdVal3 += rowVolAscMtr;
                                    }
                                    else continue;//not further
                                }
                                else
                                {
                                    ThreeDoublesObject threeObj = new ThreeDoublesObject(rowAreaAscMtr, rowRngAscMtr, rowVolAscMtr);
                                    subMatColl.Add(new KeyValuePair_(material, threeObj));
                                }
                            }
                        }

                        string val = "";
                        if (grid[index, 0] != null)
                        {
                            val = (grid[index, 0].ToString());
                            // Rows whose column 0 text is empty skip only the label checks; their
                            // data was already summed above.
                            if (val == "") continue;

                            if (val.TrimEnd() == defs.XmlMan.StrMan.FindStringByKey(Listhelper.ColIndexerTotal) + ":")
                            {
                                applyIndex = index;
                            }
                            else if (val == defs.XmlMan.StrMan.FindStringByKey("TotalMat") + "::")
                            {
                                totMatIndex = index;
                                grid[index, 0] = val.Substring(0, val.Length - 1);
                            }
                            else if (val == defs.XmlMan.StrMan.FindStringByKey("TotalMat") + ":")
                            {
                                totMatIndex = index;
                            }

                            else if (val == defs.XmlMan.StrMan.FindStringByKey("subTotal") + ":")
                            {
                                int matCnt = index;
                                foreach (KeyValuePair_ pair in subMatColl)
                                {
                                    if (matCnt < 0) grid[matCnt,Listhelper.ColIndexerNil] = String.Format("{0}","");
                                    ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                    if (threeObj != null)
                                    {
                                        Row row = grid.Rows[matCnt];
                                        if (row[Listhelper.ColIndexerMaterial] == null)
                                        {
                                            row = grid.Rows.Insert(matCnt);
                                        }
                                        row.AllowEditing = true;
                                        row[Listhelper.ColIndexerMaterial] = (string)pair.mKeyObj;
                                        row[Listhelper.ColIndexerLfm] = threeObj.mdVal1;
                                        row[Listhelper.ColIndexerArea] = threeObj.mdVal2;
                                        row[Listhelper.ColIndexerVolume] = threeObj.mdVal3;

                                        // On every refresh, the row's UserData is replaced by a
                                        // new CarpentersSummaryRenderer.
                                        row.UserData = new BeaverLists.Printing.CarpentersSummaryRenderer();
                                        row.StyleNew.BackColor = System.Drawing.Color.Wheat;
                                        row.AllowEditing = false;
                                        matCnt++;
                                    }
                                }
                                try
                                {
                                    while (grid.Rows[matCnt] != null && grid.Rows[matCnt][Listhelper.ColIndexerMaterial] != null &&
                                        grid.Rows[matCnt][Listhelper.ColIndexerMaterial].ToString() != "" && grid.Rows[matCnt][Listhelper.ColIndexerMaterial].ToString() != " ")
                                    {
                                        grid.Rows.Remove(matCnt);
                                    }
                                }
                                catch (Exception)
                                {

                                }
                                subMatColl = new TwoObjsCollection();// all this stuff should be contained twice, so make one more collection
                                // Setting totMatIndex to 0 after a subTotal turns off the material
                                // total rewrite below, which checks totMatIndex != 0, unless a
                                // TotalMat label further down sets it again.
                                totMatIndex = 0;
                            }
                        }
                    }
                    if (applyIndex != -1)
                    {
                        Row row = grid.Rows[applyIndex];
                        row.AllowEditing = true;
                        row[Listhelper.ColIndexerLfm] = allThreeObj.mdVal1;
                        row[Listhelper.ColIndexerArea] = allThreeObj.mdVal2;
                        row[Listhelper.ColIndexerVolume] = allThreeObj.mdVal3;
                        if (matsAndVals != null && matsAndVals.Count >= 1)
                        {
                            foreach (KeyValuePair_ pair in matsAndVals)
                            {
                                ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                if (threeObj != null && totMatIndex != 0)
                                {
                                    // Placement depends on where the label sits. At Count - 2 a
                                    // new row is inserted at that index; above that the existing
                                    // row is overwritten; past it the second-to-last row is used.
                                    // Each insert raises Count, so after one insert every further
                                    // material also lands on Count - 2: with 30 rows and the label
                                    // at 28, rows are inserted at 28, 29 and so on.
                                    Row rowSmall;
                                    //if this summenzeile is the last one, we need to add one
                                    if ((grid.Rows.Count - 2) == totMatIndex)
                                    {
                                        rowSmall = grid.Rows.Insert(totMatIndex);
                                        rowSmall.UserData = new intObj(2);// rem all rows with this id should be moved
                                    }
                                    else if ((grid.Rows.Count - 2) > totMatIndex)
                                    {
                                        rowSmall = grid.Rows[totMatIndex];
                                    }
                                    else
                                    {
                                        rowSmall = grid.Rows[grid.Rows.Count - 2];
                                    }
                                    
                                    rowSmall.AllowEditing = true;
                                    rowSmall[Listhelper.ColIndexerMaterial] = (string)pair.mKeyObj;
                                    rowSmall[Listhelper.ColIndexerLfm] = threeObj.mdVal1;
                                    rowSmall[Listhelper.ColIndexerArea] = threeObj.mdVal2;
                                    rowSmall[Listhelper.ColIndexerVolume] = threeObj.mdVal3;
                                    rowSmall.UserData = new BeaverLists.Printing.CarpentersSummaryRenderer();
                                    rowSmall.StyleNew.BackColor = System.Drawing.Color.Wheat;
                                    rowSmall.AllowEditing = false;
                                    totMatIndex++;
                                }
                            }
                        }
                        row.StyleNew.BackColor = System.Drawing.Color.Wheat;
                        row.AllowEditing = false;
                        // Rows after the last written material total that still hold Material text
                        // are removed, so the block shrinks when fewer materials exist than in the
                        // previous run. The Count check keeps the index in range.
                        while (grid.Rows.Count > totMatIndex && grid.Rows[totMatIndex] != null &&
                                             grid.Rows[totMatIndex][Listhelper.ColIndexerMaterial] != null &&
                                             grid.Rows[totMatIndex][Listhelper.ColIndexerMaterial].ToString() != "" && grid.Rows[totMatIndex][Listhelper.ColIndexerMaterial].ToString() != " ")
                        {
                            grid.Rows.Remove(totMatIndex);
                        }//some cases the used material are less than before these lines are added

                    }
                }//createSumRow
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Variant for 3D area lists. ListGridManager.CalculateRowVolThreeDArea supplies four
        /// values plus a piece count per row, and every value is multiplied by that count before it
        /// is added. Sums go to the BRTFL, NETFL, Circumf and Apert columns, with the fourth value
        /// carried in mdTag.
        /// </summary>
        public static bool CollectMaterialsSumsFromAndCreateRowsThreeDArea(C1FlexGrid grid, ListDefaults defs, ISummarizer summerizer, System.Data.DataTable baseDataTable, Boolean createSum)
        {
            try
            {
                TwoObjsCollection matsAndVals = new TwoObjsCollection();
                string material = "";
                double area = 0.0;
                double lfm = 0.0;
                double volume = 0.0;
                double aperture = 0.0;
                double rowAreaAscMtr = 0.0;
                double rowRngAscMtr = 0.0;
                double rowVolAscMtr = 0.0;
                double rowAperAscMtr = 0.0;
                int rowCnt = 0;
                ThreeDoublesObject allThreeObj = new ThreeDoublesObject(area, lfm, volume);
                foreach (Row aRow in grid.Rows)
                {
                    if (aRow.UserData is TagObject || aRow.UserData is string)
                    {
                        if (ListGridManager.CalculateRowVolThreeDArea(grid, aRow, ref rowVolAscMtr, ref rowRngAscMtr, ref rowAreaAscMtr,ref rowCnt,ref rowAperAscMtr, defs.XmlMan.StrMan))
                        {
                            // The grand total and the per-material sums both use the values
                            // multiplied by rowCnt.
                            allThreeObj.mdVal1 += (lfm = rowVolAscMtr) * rowCnt;
                            allThreeObj.mdVal2 += (area = rowRngAscMtr) * rowCnt;
                            allThreeObj.mdVal3 += (volume = rowAreaAscMtr) * rowCnt;
                            allThreeObj.mdTag += (aperture = rowAperAscMtr) * rowCnt;

                            // The kept row values are scaled by the same count, so the material
                            // sums agree with the grand total. For example, rowCnt 3 with
                            // rowVolAscMtr 2.5 adds 7.5 both to allThreeObj.mdVal1 and to the
                            // material's mdVal1.
                            lfm *= rowCnt;
                            area *= rowCnt;
                            volume *= rowCnt;
                            aperture *= rowCnt;

                            material = aRow[Listhelper.ColIndexerMaterial].ToString();

                            KeyValuePair_ pair = isPairInCollection(matsAndVals, material);
                            if (pair != null)
                            {
                                ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                if (threeObj != null)
                                {
                                    threeObj.mdVal1 += lfm;
                                    threeObj.mdVal2 += area;
                                    threeObj.mdVal3 += volume;
                                    threeObj.mdTag += aperture;
                                }
                            }
                            else
                            {
                                ThreeDoublesObject threeObj = new ThreeDoublesObject(lfm, area, volume);
                                // The ThreeDoublesObject constructor takes only three values, so
                                // the aperture is set on mdTag separately.
                                threeObj.mdTag = aperture;
                                matsAndVals.Add(new KeyValuePair_(material, threeObj));
                            }
                        }
                    }
                }
                if (createSum)
                {
                    grid.Rows.Add();
                    Row row = ListGridManager.AddSumRowToGridWithIntObj(grid, 1);
                    row.AllowEditing = true;
                    row[0] = defs.XmlMan.StrMan.FindStringByKey(Listhelper.ColIndexerTotal) + ": ";
                    // Grand totals go to named columns. The material rows below use fixed indices
                    // 2, 7, 8 and 9 and carry no aperture value.
                    row[Listhelper.ColIndexerBRTFL] = allThreeObj.mdVal1;
                    row[Listhelper.ColIndexerNETFL] = allThreeObj.mdVal2;
                    row[Listhelper.ColIndexerCircumf] = allThreeObj.mdVal3;
                    row[Listhelper.ColIndexerApert] = allThreeObj.mdTag;
                    row.StyleNew.BackColor = System.Drawing.Color.Wheat;
                    row.AllowEditing = false;
                    grid.Rows.Add();

                    // SumCollOfMats
                    if (matsAndVals != null && matsAndVals.Count > 1)
                    {
                        int moveRightCnt = 0;
                        int totMatCnt = 0;
                        foreach (KeyValuePair_ pair in matsAndVals)
                        {
                            ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                            if (threeObj != null)
                            {
                                moveRightCnt = 1;
                                row = ListGridManager.AddSumRowToGridWithIntObj(grid, 2);
                                if (totMatCnt < 1) row[0] = defs.XmlMan.StrMan.FindStringByKey("TotalMat") + ":";
                                row[++moveRightCnt] = (string)pair.mKeyObj;
                                moveRightCnt = 7;
                                row[moveRightCnt] = threeObj.mdVal1;
                                moveRightCnt++;
                                row[moveRightCnt] = threeObj.mdVal2;
                                moveRightCnt++;
                                row[moveRightCnt] = threeObj.mdVal3;
                                row.StyleNew.BackColor = System.Drawing.Color.Wheat;
                                row.AllowEditing = false;
                                totMatCnt++;
                            }
                        }
                    }

                    // Only the last row written is locked again here; it was already locked inside
                    // the loop or above.
                    row.AllowEditing = false;
                }
                else
                {

                    // apertSum, lfmSum, areaSum and kuantumSum add up every subtotal written
                    // during this scan.
                    int totCol = -1;
                    double apertSum = 0.0;
                    double lfmSum = 0.0;
                    double areaSum = 0.0;
                    double kuantumSum = 0.0;
                    TwoObjsCollection subMatColl = new TwoObjsCollection();

                    for (int index = 0; index < grid.Rows.Count; index++)
                    {
                        if ((grid.Rows[index].UserData is TagObject ))
                        {
                            rowAreaAscMtr = 0.0;
                            rowRngAscMtr = 0.0;
                            rowVolAscMtr = 0.0;
                            rowAperAscMtr = 0.0;
                            if(ListGridManager.CalculateRowVolThreeDArea(grid,grid.Rows[index],ref rowVolAscMtr,ref rowRngAscMtr,ref rowAreaAscMtr,ref rowCnt,ref rowAperAscMtr,defs.XmlMan.StrMan))
                            {
                                material = grid.Rows[index][Listhelper.ColIndexerMaterial].ToString();

                                KeyValuePair_ pair = isPairInCollection(subMatColl,material);
                                if (pair != null)
                                {
                                    ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                    if (threeObj != null)
                                    {
                                        // Subtotals apply the same count scaling as the first
                                        // pass, e.g. two rows of count 2 and 3 with rowAperAscMtr
                                        // 1.0 each give mdTag 5.0.
                                        threeObj.mdVal1 += rowVolAscMtr * rowCnt;
                                        threeObj.mdVal2 += rowRngAscMtr * rowCnt;
                                        threeObj.mdVal3 += rowAreaAscMtr * rowCnt;
                                        threeObj.mdTag += rowAperAscMtr * rowCnt;
                                    }
                                    else continue;//not further
                                }
                                else
                                {
                                    ThreeDoublesObject threeObj = new ThreeDoublesObject(rowVolAscMtr * rowCnt, rowRngAscMtr * rowCnt, rowAreaAscMtr * rowCnt);
                                    threeObj.mdTag = rowAperAscMtr * rowCnt;
                                    subMatColl.Add(new KeyValuePair_(material, threeObj));
                                }
                            }
                        }

                        string val = "";
                        if (grid[index, 0] != null)
                        {
                            val = grid[index, 0].ToString();
                            // In refresh mode only the aperture cell of the grand total row is
                            // rewritten, using the first pass's mdTag; its other three cells keep
                            // their earlier values.
                            if (val.TrimEnd() == defs.XmlMan.StrMan.FindStringByKey(Listhelper.ColIndexerTotal) + ":")
                            {
                                grid[index, Listhelper.ColIndexerApert] = allThreeObj.mdTag;
                            }
                            else if (val == defs.XmlMan.StrMan.FindStringByKey("TotalMat") + "::")
                            {
                                totCol = index;
                                grid[index,0] = val.Substring(0, val.Length-1);
                            }
                            else if (val == defs.XmlMan.StrMan.FindStringByKey("TotalMat") + ":")
                            {
                                totCol = index;

                            }
                            else if (val == defs.XmlMan.StrMan.FindStringByKey("subTotal") + ":")
                            {
                                int matCnt = index;
                                foreach (KeyValuePair_ pair in subMatColl)
                                {
                                    if (matCnt < 0) grid[matCnt, Listhelper.ColIndexerNil] = String.Format("{0}", "");
                                    ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                    if (threeObj != null)
                                    {
                                        Row subRow = grid.Rows[matCnt];
                                        if (subRow[Listhelper.ColIndexerMaterial] == null)
                                        {
                                            subRow = grid.Rows.Insert(matCnt);
                                        }
                                        subRow.AllowEditing = true;
                                        subRow[Listhelper.ColIndexerMaterial] = (string)pair.mKeyObj;
                                        subRow[Listhelper.ColIndexerBRTFL] = threeObj.mdVal1;
                                        subRow[Listhelper.ColIndexerNETFL] = threeObj.mdVal2;
                                        subRow[Listhelper.ColIndexerCircumf] = threeObj.mdVal3;
                                        subRow[Listhelper.ColIndexerApert] = threeObj.mdTag;
                                        apertSum += threeObj.mdTag;
                                        lfmSum += threeObj.mdVal1;
                                        areaSum += threeObj.mdVal2;
                                        kuantumSum += threeObj.mdVal3;

                                        subRow.AllowEditing = false;
                                        subRow.StyleNew.BackColor = System.Drawing.Color.Wheat;
                                        subRow.AllowEditing = false;
                                        matCnt++;
                                    }
                                }
                                try
                                {
                                    while (grid.Rows[matCnt] != null && grid.Rows[matCnt][Listhelper.ColIndexerMaterial] != null &&
                                        grid.Rows[matCnt][Listhelper.ColIndexerMaterial].ToString() != "" && grid.Rows[matCnt][Listhelper.ColIndexerMaterial].ToString() != " ")
                                    {
                                        grid.Rows.Remove(matCnt);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                subMatColl = new TwoObjsCollection();// all this stuff should be contained twice, so make one more collection
                            }
                        }
                    }
                    // The check is totCol > 0, not != -1, so a TotalMat label in row 0 is not
                    // used. Material totals are rounded to defs.DecimalPoints here while subtotals
                    // are stored unrounded: with 2 decimal points, 3.14159 becomes 3.14.
                    if (totCol > 0)
                    {
                        if (matsAndVals != null && matsAndVals.Count >= 1)
                        {
                            foreach (KeyValuePair_ pair in matsAndVals)
                            {
                                ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                                if (threeObj != null)
                                {
                                    Row subRow;
                                    // A label at Count - 2 gets a new row inserted at that
                                    // position. Each insert raises Count, so every further
                                    // material is inserted too; otherwise rows from the label down
                                    // are overwritten.
                                    if ((grid.Rows.Count - 2) == totCol)
                                    {
                                        subRow = grid.Rows.Insert(totCol);
                                    }
                                    else
                                    {
                                        subRow = grid.Rows[totCol];
                                    }
 
                                    subRow.AllowEditing = true;
                                    subRow[Listhelper.ColIndexerMaterial] = (string)pair.mKeyObj;
                                    subRow[Listhelper.ColIndexerBRTFL] = Math.Round(threeObj.mdVal1, defs.DecimalPoints);
                                    subRow[Listhelper.ColIndexerNETFL] = Math.Round(threeObj.mdVal2, defs.DecimalPoints);
                                    subRow[Listhelper.ColIndexerCircumf] = Math.Round(threeObj.mdVal3, defs.DecimalPoints);
                                    subRow[Listhelper.ColIndexerApert] = Math.Round(threeObj.mdTag, defs.DecimalPoints);
                                    subRow.StyleNew.BackColor = System.Drawing.Color.Wheat;
                                    subRow.AllowEditing = false;
                                    totCol++;
                                }//if
                            }
                        }
                        // Trailing rows that still carry Material text after the last written
                        // total are removed. The Count check stops the loop at the end of the
                        // grid.
                        while (grid.Rows.Count > totCol && grid.Rows[totCol] != null &&
                                           grid.Rows[totCol][Listhelper.ColIndexerMaterial] != null &&
                                           grid.Rows[totCol][Listhelper.ColIndexerMaterial].ToString() != "" && grid.Rows[totCol][Listhelper.ColIndexerMaterial].ToString() != " ")
                        {
                            grid.Rows.Remove(totCol);
                        }//some cases the used material are less than before these lines are added

                    }
                }//createSumRow
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Grid version of the table grouping. Only TagObject rows count, and their Lfm, Area and
        /// Volume cells are unboxed straight to double. A null cell throws NullReferenceException
        /// and any other type throws InvalidCastException; the catch then returns the ListError
        /// result with matsAndVals partly filled.
        /// </summary>
        public static bool CollectAreaAndVolumeFromMaterials(C1FlexGrid grid,ref TwoObjsCollection matsAndVals)
        {
            try
            {
                if (matsAndVals == null) matsAndVals = new TwoObjsCollection();
                matsAndVals.Clear();

                string material = "";
                double rngAshcMtr = 0.0;
                double areaAscMtr = 0.0;
                double volAscMtr = 0.0;
                foreach (Row aRow in grid.Rows)
                {
                    if (aRow.UserData is TagObject)
                    {
                        rngAshcMtr = (double)aRow[Listhelper.ColIndexerLfm];
                        areaAscMtr = (double)aRow[Listhelper.ColIndexerArea];
                        volAscMtr = (double)aRow[Listhelper.ColIndexerVolume];

                        // A null Material is a valid key: isPairInCollection treats null == null
                        // as a match, so all such rows share one pair.
                        material = (string)aRow[Listhelper.ColIndexerMaterial];
                        KeyValuePair_ pair = isPairInCollection(matsAndVals, material);
                        if (pair != null)
                        {
                            ThreeDoublesObject threeObj = pair.mValueObj as ThreeDoublesObject;
                            if (threeObj != null)
                            {
                                threeObj.mdVal1 += rngAshcMtr;
                                threeObj.mdVal2 += areaAscMtr;
                                threeObj.mdVal3 += volAscMtr;
                            }
                        }
                        else
                        {
                            ThreeDoublesObject threeObj = new ThreeDoublesObject(rngAshcMtr, areaAscMtr, volAscMtr);
                            matsAndVals.Add(new KeyValuePair_(material, threeObj));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }
        /// <summary>
        /// a pair contains the material name as first and a three doubles object
        /// as strings are not passed by reference in a structure we need to search throug
        /// the collection and return the value object pointer, then add values to that pointer
        /// </summary>
        /// <param name="col"></param>
        /// <param name="matName"></param>
        /// <returns></returns>
        private static KeyValuePair_ isPairInCollection(TwoObjsCollection col, string matName)
        {
            try
            {
                // Returns the first pair whose key equals matName under ordinal, case-sensitive
                // string equality; an empty collection gives null. A key that is not a string
                // makes the cast throw. The catch then returns null, which callers treat as absent
                // and answer by adding a new pair.
                foreach (KeyValuePair_ pair in col)
                {
                    if (matName == (string)pair.mKeyObj)// because Keyobj is object, we need to cast to string
                    {
                        return pair;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }


        #endregion

        #region Einige allgemeine Hilfsmethoden

        /// <summary>
        /// sets items in a list name combo box
        /// </summary>
        /// <param name="cmbBox"></param>
        /// <param name="projDefs"></param>
        /// <param name="strMan"></param>
        public static void SetListNameComboBoxSelectedItem(ComboBox cmbBox,ListDefaults projDefs,ListsStringManager strMan)
        {
            // Delegates with setStandardListName true, so a name missing from the box also resets
            // the stored standard list to the first item.
            SetListNameComboBoxSelectedItem(cmbBox,projDefs,strMan,true);
        }

        /// <summary>
        /// a generic combo box helper that sets an item
        /// </summary>
        /// <param name="cmbBox"></param>
        /// <param name="projDefs"></param>
        /// <param name="strMan"></param>
        public static void SetListNameComboBoxSelectedItem(ComboBox cmbBox, ListDefaults projDefs, ListsStringManager strMan, bool setStandardListName)
        {
            try
            {
                // The stored StandardList enum is turned into its display name and compared with
                // each item's ToString, and the first equal item is selected.
                string strName = ListDefaults.EnumToListName(projDefs.XmlMan.StandardList, strMan, true);
                foreach (Object obj in cmbBox.Items)
                {
                    if (obj.ToString() == strName)
                    {
                        cmbBox.SelectedItem = strName;
                        break;
                    }
                }
                // The fallback runs only when nothing is selected after the search, so an earlier
                // selection stays when the name is missing. An empty box keeps no selection, and
                // the stored list is left untouched.
                if (cmbBox.SelectedItem == null && cmbBox.Items.Count > 0)
                {
                    cmbBox.SelectedIndex = 0;
                    if (!setStandardListName) return;
                    string strInvalidName = cmbBox.Items[0].ToString();
                    // Writes the first item's enum back into projDefs.XmlMan.StandardList, so the
                    // stored default follows what the box now shows.
                    projDefs.XmlMan.StandardList = ListDefaults.ListNameToEnum(cmbBox.Items[0].ToString(), strMan);
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Copies the array into a stringCollection and passes it to the other overload. A null
        /// array throws in the loop, and the exception is only logged.
        /// </summary>
        public static void FillComboBox(ComboBox box, string[] boxItems)
        {
            try
            {
                stringCollection test = new stringCollection();
                foreach (string s in boxItems)
                {
                    test.Add(s);
                }
                Listhelper.FillComboBox(box, test);
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        public static void FillComboBox(ComboBox box, stringCollection boxItems)
        {
            try
            {
                // Items are appended, not replaced, so filling the same box twice lists every
                // entry twice.
                foreach (string s in boxItems)
                {
                    box.Items.Add(s);
                }
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// computes the new 3 variebles per call renewing the ones handed over as ref
        /// </summary>
        /// <param name="coll"></param>
        /// <param name="areaMtr"></param>
        /// <param name="volumeMtr"></param>
        /// <param name="lfmMtr"></param>
        /// <returns></returns>
        public static bool ComputeAreaVolumeAndMeters87(RowDataCollection coll,
            ref double areaMtr, ref double volumeMtr, ref double lfmMtr)
        {
            try
            {
                // All three outputs are zeroed first, so when the method returns false for a null
                // or empty collection, callers still get 0 in each.
                areaMtr = volumeMtr = lfmMtr = 0.0;
                if (coll == null || coll.Count  < 1) return false;
                int howManyFinals = 0;
                foreach (RowData bh in coll)
                {
                    howManyFinals = bh.MyCount;
                    // Each RowData is treated as a box: surface 2(LW + LH + WH), volume L·W·H and
                    // length L, each multiplied by MyCount.
                    areaMtr += (2.0 * bh.MyLen * bh.MyWid + 2.0 * bh.MyLen * bh.MyHi + 2.0 * bh.MyWid * bh.MyHi) * howManyFinals;
                    volumeMtr += bh.MyLen * bh.MyWid * bh.MyHi * howManyFinals;
                    lfmMtr += (bh.MyLen * howManyFinals);
                }
                // Example of the scaling: L 200, W 10, H 20 and MyCount 2 give area (4000 + 8000 +
                // 400) · 2 = 24800, scaled to 2.48. Volume 80000 becomes 0.08, and length 400
                // becomes 4.0.
                volumeMtr *= GEO_EPS;
                areaMtr *= 0.0001;
                lfmMtr *= 0.01;
                return true;
            }
            catch (Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }

        }
        /// <summary>
        /// this method computes the area of a polygon on a random plain surrounded by 3D - 
        /// points, which number is given in pointCol, this is given in that plane with its point1 and point2,
        /// from which we compute normal and position of plain
        /// </summary>
        /// <param name="pointCol"> the points, at least 3</param>
        /// <param name="point1">some point in that plane</param>
        /// <param name="point2">another point in that plane</param>
        /// <returns>the value of area</returns>
        public static double ComputeGlobalCoordinatesAreaPolyGon87(VecXYZCollection pointCol, VecXYZ point1, VecXYZ point2)
        {
            try
            {
                // Copies the points into a PolygonW in pointCol order. It then moves them by the
                // inverse of the Matrix43 built from point1 and point2, multiplied by
                // RotationX(0.0, 1.0), and lets PolygonW compute the area of the moved polygon.
                // Any failure, including a null pointCol, is logged and gives 0.0, which callers
                // cannot tell apart from a real zero area.
                PolygonW poly = new PolygonW(pointCol.Count);
                foreach (VecXYZ v in pointCol)
                {
                    poly.Add(new PolyPointW(v.X, v.Y, v.Z));
                }
                Matrix43 cutter = Matrix43.FromTwoPoints(point1, point2);
                Matrix43 pitch = Matrix43.RotationX(0.0, 1.0);
                Matrix43 seperator = (Matrix43.Invert(cutter)) * pitch;
                poly.Trans(seperator.ConvertW());
                return poly.ComputeArea();
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return 0.0;
            }
        }

        /// <summary>
        /// converts an int collection to a longArrayW which is handed over to an MCppLink function
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static MCppLink.longArrayW IntCollectionToArrayW(intCollection col)
        {
            try
            {
                MCppLink.longArrayW r = new MCppLink.longArrayW();
                // Null or empty input gives a new empty array rather than null; null is returned
                // only when copying fails.
                if (col == null || col.Count == 0) return new MCppLink.longArrayW();
                foreach (intObj dbl in col)
                {
                    // Each intObj contributes its mVal field to the array.
                    r.Add(dbl.mVal);
                }
                return r;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return null;
            }
        }

        /// <summary>
        /// computation of circumference of a polygon
        /// </summary>
        /// <param name="poly"></param>
        /// <returns>circumference</returns>
        public static double ComputeCircumference(MCppLink.PolygonW poly)
        {
            double sumDist = 0.0;
            // Fewer than three vertices count as no polygon and give 0.0. There is no try block,
            // so exceptions from PolygonW or VecXYZ reach the caller.
            if (poly == null || poly.Count < 3) return sumDist;

            VecXYZ first = new VecXYZ(poly.Item(0));
            VecXYZ pre = new VecXYZ(poly.Item(0));
            for (int index = 1; index < poly.Count; index++)
            {
                VecXYZ now = new VecXYZ(poly.Item(index));
                sumDist += pre.GetDistanceTo(now);
                pre = now;
            }
            // The closing edge from the last vertex back to the first is added separately: a 3 by
            // 4 rectangle gives 3 + 4 + 3 from the loop plus 4 here, 14 in total.
            sumDist += pre.GetDistanceTo(first);
            return sumDist;
        }


        /// <summary>
        /// The method merges the names of the given lists and sums up their numbers
        /// into the first list
        /// </summary>
        /// <param name="mergeNamesNumbers"></param>
        /// <param name="namesAndNumbers"></param>
        public static void mergeStringIntPairLists(ref List<StringIntPair> mergeNamesNumbers, List<StringIntPair> namesAndNumbers)
        {
            // A null mergeNamesNumbers is replaced by a new list. A null namesAndNumbers throws,
            // since there is no try block.
            if (mergeNamesNumbers == null) mergeNamesNumbers = new List<StringIntPair>();
            Boolean found = false;
            foreach (StringIntPair pair2 in namesAndNumbers)
            {
                found = false;
                // Every pair with the same Name is increased, not just the first, so duplicate
                // names already in the target each receive the number. Target [A 2] merged with [A
                // 3, B 1] becomes [A 5, B 1].
                foreach (StringIntPair pair in mergeNamesNumbers)
                {
                    if (pair.Name == pair2.Name)
                    {
                       pair.Number += pair2.Number;
                       found = true;
                    }
                }
                if (!found)
                {
                    // The incoming object itself is added, not a copy. StringIntPair is a class
                    // (its Number is changed through the foreach variable), so later merges into
                    // this entry also change the object still held by namesAndNumbers.
                    mergeNamesNumbers.Add(pair2);
                } 
            }
        }

        /// <summary>
        /// Same merge for pairs that carry two extra doubles. On a Name match, the Number and both
        /// doubles are added: A 2 (1.5, 3.0) merged with A 1 (0.5, 1.0) gives A 3 (2.0, 4.0).
        /// </summary>
        public static void mergeStringIntPairLists(ref List<KeyValue<StringIntPair,KeyValue<double, double>>> mergeNamesNumbers, List<KeyValue<StringIntPair, KeyValue<double, double>>> namesAndNumbers)
        {
            if (mergeNamesNumbers == null) mergeNamesNumbers = new List<KeyValue<StringIntPair, KeyValue<double, double>>>();
            Boolean found = false;
            foreach (KeyValue<StringIntPair, KeyValue<double, double>> pair2 in namesAndNumbers)
            {
                found = false;
                foreach (KeyValue<StringIntPair, KeyValue<double, double>> pair in mergeNamesNumbers)
                {
                    if (pair.mKey.Name == pair2.mKey.Name)
                    {
                        pair.mKey.Number += pair2.mKey.Number;
                        pair.mValue.mKey += pair2.mValue.mKey;
                        pair.mValue.mValue += pair2.mValue.mValue;
                        found = true;
                    }
                }
                if (!found)
                {
                    // Unmatched entries are added by reference, as in the other overload.
                    mergeNamesNumbers.Add(pair2);
                }
            }
        }

        #endregion

    }
}
