/*
 * Builds the node subtree for a chimney. The instance methods read one ChimneyParam and the main
 * window, while the static helpers compute the axis and the ridge height and find or create the
 * section collection node. GetChimneyTree first overwrites the parameter's ridge height from the
 * current storey's roof surfaces and computes the axis. It then creates a help node and a logical
 * chimney client under node 0 of the WALL component, places the chimney box along the axis, and
 * adds two trimmers and two filler pieces under that box after selecting RAFTER. Tree calls that
 * take no node id rely on the node made current just before them, so the order of
 * NODE_SetAsCurrent calls shapes the structure.
 */
using System;
using BeaverDll.Common;
using Beaver.Common.Roof;

namespace Beaver.Common
{
    /// <summary>
    /// Keeps the main window and the chimney parameters given at construction; each call of
    /// GetChimneyTree builds from that same parameter object and writes its ridge height.
    /// </summary>
    public class Chimney
    {
        /// <summary>
        /// Source of the string keys, standard materials and project material definitions used when
        /// placing parts, and passed to the ridge-height search.
        /// </summary>
        private Beaver.MDIParent mMdi;
        /// <summary>
        /// Drives all sizes and attributes; read throughout, while its mdRidgeHeight is overwritten
        /// by GetChimneyTree on each call.
        /// </summary>
        private Beaver.Forms.Defaults.ChimneyParam mParam;

        public Chimney(Beaver.MDIParent par, Beaver.Forms.Defaults.ChimneyParam param)
        {
            mMdi = par;
            mParam = param;
        }

        #region Tree generation

        /// <summary>
        /// Uses the origin as place point, so the axis and the corner-distance and basic-dimension
        /// attributes carry the parameter values with no offset.
        /// </summary>
        public MCppLink.NCTreeStructW GetChimneyTree(out int id, bool bSetAttributs)
        {
            VecXYZ PlacePoint = new VecXYZ(0, 0, 0);
            return GetChimneyTree (PlacePoint, out id, bSetAttributs);
        }
        /// <summary>
        /// Returns the new tree, or null when the axis is null, a component or node cannot be made
        /// current, or an exception is caught; id holds the logical chimney client once it exists,
        /// so a null return can still come with that id set.
        /// </summary>
        public MCppLink.NCTreeStructW GetChimneyTree(VecXYZ PlacePoint, out int id, bool bSetAttributs)
        {
            id = -1;  //Erstmal ungültig
            try
            {
                MCppLink.NCTreeStructW tree = new MCppLink.NCTreeStructW(true);

                // ab der Grathöhe platzieren
                FindSurfaceForHeightAboutRidge(mMdi, ref mParam.mdRidgeHeight);

                // Höhe über Grat
                double dHeightOverBeam = mParam.mdRidgeHeight + mParam.mHeightoverRoofridge;

                // Achse ermitteln
                EqRay axis = SetChimneyAxis(mParam, PlacePoint);
                // SetChimneyAxis returns a fallback axis on exceptions, so null here only comes
                // from EqRay.turnAxis returning null.
                if (axis == null) return null;

                // Kamintype erzeugen				 
                // im Wand-Baum erzeugen
                if (tree.NODE_SelectComponent("WALL"))
                {
                    tree.SetPlacingTyp(true); //Only levels in this tree
                    // im Wallbaum
                    if (tree.NODE_SetAsCurrent(0))
                    {
                        // Hilfsknoten anlegen (Chimneys in OpenGL)
                        int hn = tree.NODE_CreateLogicalClient("HelpNode");

                        // Client (Logisch) anlegen
                        id = tree.NODE_CreateLogicalClient(hn, SRoof.Chimney, null);

                        // den Kamin anlegen
                        if (tree.NODE_SetAsCurrent(id))
                        {
                            // Kamin-Maschine setzen und Kamin-Box platzieren
                            tree.NODE_SetMachineNumber(80013);
                            // The box is placed under the logical client made current just above,
                            // with the chimney length and dHeightOverBeam, i.e. the ridge height
                            // found above plus the height over the ridge; a ridge at 912.5 and 100
                            // over it gives 1012.5. Machine number 80013 went to the client, not
                            // to this box.
                            int stroMasterLeaf2 = tree.NODE_PlaceComponent(mMdi.StrMan.FindStringByKey("SchornStein"),
                                                                        axis.Org.convertW(), axis.NewP2.convertW(), 0, mParam.mChimneyLengthens,
                                                                        dHeightOverBeam);
                            // Machine number, material and attributes below all go to the box
                            // leaf, so if it cannot be made current the whole tree is dropped.
                            if (!tree.NODE_SetAsCurrent(stroMasterLeaf2)) return null;
                            // Kamin-Maschine setzen und Kamin-Box platzieren
                            tree.NODE_SetMachineNumber(44001);

                            // Kamin mit Putz umgeben;
                            // Das Material setzen
                            MCppLink.SolidObjMaterialW mat = mMdi.comData.mStandardMaterials.StandardMaterialCreateFrom(mMdi.mProject.MatDefs.GetMatStringByMachine(44001), "Standard");
                            // The material is looked up by the project's material string for
                            // machine number 44001; when none is created the box only gets a gray
                            // color.
                            if (mat != null)
                            {
                                tree.NODE_SetMaterial(mat);
                            }
                            else
                            {
                                // nur eine Farbe (nCAD)
                                TreeCNC.SetComponentColor(tree, stroMasterLeaf2, System.Drawing.Color.Gray, 0);
                            }

                            // Attribute setzen
                            if (bSetAttributs)
                            {
                                // Abstand zur Ecke
                                double tp = mParam.mDistanceToCorner;
                                //Basismaß
                                double tm = mParam.mBasicDimension;
                                // PlacePoint is scaled by 100 and added, the same offset
                                // SetChimneyAxis applies, so the stored values match the axis
                                // reference point before the place-position shift; PlacePoint
                                // (1.5, 2, 0) with distance 30 and basic dimension 50 gives 180
                                // and 250.
                                if (PlacePoint != null)
                                {
                                    tp = PlacePoint.X * 100 + tp;
                                    tm = PlacePoint.Y * 100 + tm;
                                }
                                // Values are stored as text from the default ToString, so doubles
                                // follow the current culture and bools become "True" or "False".
                                tree.NODE_AttribSet(SRoof.ChimneySpread, mParam.mChimneySpread.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyTrimmerAbove, mParam.mTrimmerAbove.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyTrimmerDown, mParam.mTrimmerDown.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyTrimmerHeight, mParam.mTrimmerHeight.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyTrimmerSpread, mParam.mTrimmerSpread.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyLengthens, mParam.mChimneyLengthens.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyHeightoverRoofridge, mParam.mHeightoverRoofridge.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyFillingWoodSpread, mParam.mFillingWoodSpread.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyFillingWoodRight, mParam.mFillingWoodRight.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyFillingWoodLeft, mParam.mFillingWoodLeft.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyFillingWoodHeight, mParam.mFillingWoodHeight.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyDistanceToCorner, tp.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyBasicDimension, tm.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyPlacePos, mParam.mChimneyPlacePos.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyCopyBeamHeight, mParam.mbCopyBeamHeight.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyAngle, mParam.mdChimneyAngle.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyTrimmerTopAtCollar, mParam.mTrimmerTopAtCollar.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyTrimmerBottomAtCollar, mParam.mTrimmerBottomAtCollar.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyTrimmerHeightAtCollar, mParam.mTrimmerHeightAtCollar.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyTrimmerWidthAtCollar, mParam.mTrimmerWidthAtCollar.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyCopyBHCollar, mParam.mbCopyBHCollar.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyFillingWoodHeightAtCollar, mParam.mFillingWoodHeightAtCollar.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyFillingWoodLeftAtCollar, mParam.mFillingWoodLeftAtCollar.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyFillingWoodRightAtCollar, mParam.mFillingWoodRightAtCollar.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyFillingWoodWidthAtCollar, mParam.mFillingWoodWidthAtCollar.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyCreateFillerCollar, mParam.mbCreateFillerCol.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyCreateFillerExchange, mParam.mbCreateFillerExchange.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyCreateRafterExchange, mParam.mbCreateRafterExchange.ToString(), false);
                                tree.NODE_AttribSet(SRoof.ChimneyCreateFillerRafter, mParam.mbCreateFillerRaf.ToString(), false);
                                tree.NODE_AttribSet("CHCopyBHRafFiller", mParam.mbCopyBeamHeightFiller.ToString(), false);
                                tree.NODE_AttribSet("CHCopyBHColFiller", mParam.mbCopyBHCollarFiller.ToString(), false);
                                // The six joint attributes are written only when joint generation
                                // is on; otherwise none of those keys is set on this node.
                                if (mParam.mJointParams.bGenerate)
                                {
                                    tree.NODE_AttribSet("J", mParam.mJointParams.bDovetail.ToString(), false);
                                    tree.NODE_AttribSet("F", mParam.mJointParams.bWithFiller.ToString(), false);
                                    tree.NODE_AttribSet("B", mParam.mJointParams.dB.ToString(), false);
                                    tree.NODE_AttribSet("T", mParam.mJointParams.dT.ToString(), false);
                                    tree.NODE_AttribSet("A", mParam.mJointParams.dA.ToString(), false);
                                    tree.NODE_AttribSet("V", mParam.mJointParams.dV.ToString(), false);
                                }
                            }

                            // Kaminbalken und Kaminkranz liegen im RAFTER-Knoten
                            if (tree.NODE_SelectComponent("RAFTER"))
                            {
                                // KaminBalken
                                CreateTrimmer(ref tree, stroMasterLeaf2);

                                // Kaminkranz
                                CreateFiller(ref tree, stroMasterLeaf2);
                            }
                            // The tree is returned even when RAFTER cannot be selected, leaving a
                            // box with no trimmers or filler; a failure inside CreateTrimmer or
                            // CreateFiller is logged there and does not change this result.
                            return tree;
                        }
                    }
                }
                // Reached when WALL, node 0 or the logical client cannot be made current.
                return null;
            }
            catch (Exception ex)
            {
                // Any exception, including from the material or string lookups, is logged and
                // yields null, while id keeps the value it last got.
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Places two trimmer beams under the chimney box, one in front of and one behind it in
        /// local Y, each running along X across the chimney width plus the left and right
        /// filling-wood widths. Returns -1 if the first beam fails, the first beam's id if only the
        /// second fails, otherwise the second beam's id.
        /// </summary>
        private int CreateTrimmer(ref MCppLink.NCTreeStructW tree, int iChimneyID)
        {
            try
            {
                double mdOriginX = 0;
                double mdOriginY = 0;
                // Coordinates start at origin 0,0 in X and Y and at the chimney beam place height
                // in Z.
                double mdOriginZKanten = mParam.mdChimneyBeamPlaceHeight;
                // jetzt den Kaminbalken platzieren
                MCppLink.SolidObjMaterialW mat = mMdi.comData.mStandardMaterials.StandardMaterialCreateFrom(mMdi.mProject.MatDefs.GetMatStringByMachine(10023), "Standard");

                // Bottom beam start: X at -FillingWoodLeft, Y lowered by TrimmerDown plus half the
                // trimmer width, Z raised by the trimmer height; left 5, down 10, width 12, place
                // height 300 and trimmer height 20 give (-5, -16, 320).
                VecXYZ kbp1 = new VecXYZ(mdOriginX - mParam.mFillingWoodLeft, mdOriginY - mParam.mTrimmerDown - mParam.mTrimmerSpread * 0.5, mdOriginZKanten + mParam.mTrimmerHeight);
                // Same Y and Z, with X ending at ChimneySpread + FillingWoodRight; spread 40 and
                // right 5 make the axis run from -5 to 45, 50 long.
                VecXYZ kbp2 = new VecXYZ(mdOriginX + mParam.mChimneySpread + mParam.mFillingWoodRight, kbp1.Y, kbp1.Z);
                EqRay axisKBal = new EqRay(true, kbp1, kbp2);

                // Kaminbalken Unten anlegen
                if (!tree.NODE_SetAsCurrent(iChimneyID)) return -1;
                tree.SetPlacingTyp(true);
                int stroMasterLeafBU = tree.NODE_PlaceComponent(mMdi.StrMan.FindStringByKey("Trimmer"),
                                                        axisKBal.Org.convertW(), axisKBal.NewP2.convertW(), 0, mParam.mTrimmerSpread, mParam.mTrimmerHeight);

                // Attribute setzen
                if (!tree.NODE_SetAsCurrent(stroMasterLeafBU)) return -1;

                // Machine number and material go to the beam just made current; when no material
                // was created the beam gets no material call.
                tree.NODE_SetMachineNumber(10023);	// Kaminbalken
                if (mat != null) tree.NODE_SetMaterial(mat);

                // Kaminbalken Oben anlegen
                double dy = mParam.mChimneyLengthens + mParam.mTrimmerAbove;
                // Top beam Y is the chimney length plus TrimmerAbove plus half the trimmer width,
                // the mirror of the bottom beam; length 60, above 10 and width 12 give 76.
                kbp1 = new VecXYZ(mdOriginX - mParam.mFillingWoodLeft, dy + mParam.mTrimmerSpread * 0.5, mdOriginZKanten + mParam.mTrimmerHeight);
                kbp2 = new VecXYZ(mdOriginX +
                    mParam.mChimneySpread + mParam.mFillingWoodRight, kbp1.Y, kbp1.Z);
                axisKBal = new EqRay(true, kbp1, kbp2);

                // The bottom beam is current now, so the chimney box must be made current again
                // before placing; failures from here keep the bottom beam's id as the result.
                if (!tree.NODE_SetAsCurrent(iChimneyID)) return stroMasterLeafBU;
                tree.SetPlacingTyp(true);
                int iID = tree.NODE_PlaceComponent(mMdi.StrMan.FindStringByKey("Trimmer"),
                                                        axisKBal.Org.convertW(), axisKBal.NewP2.convertW(), 0, mParam.mTrimmerSpread, mParam.mTrimmerHeight);

                // Attribute setzen
                if (!tree.NODE_SetAsCurrent(iID)) return stroMasterLeafBU;

                tree.NODE_SetMachineNumber(10023);	// Kaminbalken
                if (mat != null) tree.NODE_SetMaterial(mat);

                return iID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // An exception returns -1 even when a beam was already placed.
                return -1;
            }
        }

        /// <summary>
        /// Kaminkranz erzeugen
        /// </summary>
        private int CreateFiller(ref MCppLink.NCTreeStructW tree, int iChimneyID)
        {
            // Places two filler pieces running along local Y on the left and right of the chimney;
            // unlike CreateTrimmer, any failure returns -1, otherwise the result is the right
            // piece's id.
            try
            {
                double mdOriginX = 0;
                double mdOriginY = 0;
                // Filler Z is the beam place height plus the trimmer height, the Z the trimmer
                // axes use; 300 + 20 gives 320.
                double mdOriginZKanten = mParam.mdChimneyBeamPlaceHeight + mParam.mTrimmerHeight;
                // jetzt die Kaminholzr platzieren
                MCppLink.SolidObjMaterialW mat = mMdi.comData.mStandardMaterials.StandardMaterialCreateFrom(mMdi.mProject.MatDefs.GetMatStringByMachine(10022), "Standard");

                // links rechts erzeugen
                VecXYZ kbp1 = new VecXYZ(mdOriginX - mParam.mFillingWoodLeft - mParam.mFillingWoodSpread * 0.5, mdOriginY - mParam.mTrimmerDown, mdOriginZKanten);
                // Both ends share X and Z, and Y runs from -TrimmerDown to ChimneyLengthens +
                // TrimmerAbove, e.g. -10 to 70; the left X is -FillingWoodLeft minus half the
                // filler width, -5 - 4 = -9 for width 8.
                VecXYZ kbp2 = new VecXYZ(kbp1.X, mdOriginY + mParam.mChimneyLengthens + mParam.mTrimmerAbove, kbp1.Z);
                EqRay axisKBal = new EqRay(true, kbp1, kbp2);

                // Kaminholz Unten anlegen
                if (!tree.NODE_SetAsCurrent(iChimneyID)) return -1;
                tree.SetPlacingTyp(true);
                int iBotID = tree.NODE_PlaceComponent(mMdi.StrMan.FindStringByKey("Fuellholz"),
                                                        axisKBal.Org.convertW(), axisKBal.NewP2.convertW(), 0, mParam.mFillingWoodSpread, mParam.mFillingWoodHeight);

                // Attribute setzen
                if (!tree.NODE_SetAsCurrent(
                    iBotID)) return -1;

                tree.NODE_SetMachineNumber(10022);	// Kaminholz
                if (mat != null) tree.NODE_SetMaterial(mat);

                // Kaminholz Oben anlegen
                double dx = mdOriginX + mParam.mChimneySpread;
                double dy = mdOriginY;
                // Right piece X is ChimneySpread + FillingWoodRight plus half the filler width, 40
                // + 5 + 4 = 49, mirroring the left piece over the same Y range.
                kbp1 = new VecXYZ(dx + mParam.mFillingWoodRight + mParam.mFillingWoodSpread * 0.5, dy - mParam.mTrimmerDown, mdOriginZKanten);
                kbp2 = new VecXYZ(kbp1.X, dy + mParam.mChimneyLengthens + mParam.mTrimmerAbove, kbp1.Z);
                axisKBal = new EqRay(true, kbp1, kbp2);

                // The chimney box is made current again so the second piece is created under it
                // rather than under the first piece.
                if (!tree.NODE_SetAsCurrent(iChimneyID)) return -1;
                tree.SetPlacingTyp(true);
                int iTopID = tree.NODE_PlaceComponent(mMdi.StrMan.FindStringByKey("Fuellholz"),
                                                        axisKBal.Org.convertW(), axisKBal.NewP2.convertW(), 0, mParam.mFillingWoodSpread, mParam.mFillingWoodHeight);

                // Attribute setzen
                if (!tree.NODE_SetAsCurrent(iTopID)) return -1;

                tree.NODE_SetMachineNumber(10022);	// Kaminholz					
                if (mat != null) tree.NODE_SetMaterial(mat);

                return iTopID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }


        #endregion Tree generation

        #region Functions

        /// <summary>
        /// den Kaminkranz in einem Tree suchen
        /// </summary>
        public static int FindChimneyBought(MDIParent par)
        {
            try
            {
                // Uses the main window's global tree and current build section; an exception, e.g.
                // from a missing project, is logged and gives -1.
                return FindChimneyBought(par.NcTree, par.project.CurrentBuildSectionID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }
        /// <summary>
        /// den Kamin im gegebenen Knoten suchen und liefern
        /// </summary>
        public static int FindChimneyBought(MCppLink.NCTreeStructW tree, int iCurrentBuildSectionID)
        {
            // Returns the first id BOUGH_GetTreeIDArray yields for the section with machine number
            // 80012, the number CreateChimneyNodeCollection assigns, or -1 for a null or empty
            // list or an exception; further matches are ignored.
            try
            {
                // Logische Knoten suchen
                MCppLink.longArrayW list = tree.BOUGH_GetTreeIDArray(iCurrentBuildSectionID,
                                                80012,
                                                        80012);

                if (list != null && list.Count > 0)
                {
                    int nodeId = list.ItemVal(0);
                    return nodeId;
                }
                return -1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Den Sammelknoten für den Ausschnitt anlegen und nach sich selbst hin setzen.
        /// </summary>
        /// <param name="tree">der Baum</param>
        /// <param name="iCurrentBuildSectionID">der aktuelle Knoten Gebäude-Teil</param>
        /// <returns>die ID des angelegten Knoten oder -1</returns>
        public static int CreateChimneyNodeCollection(MCppLink.NCTreeStructW tree, int iCurrentBuildSectionID)
        {
            // Creates the collection node under the build section and gives it machine number
            // 80012 so FindChimneyBought finds it later; -1 when the section cannot be made
            // current, and also when the new node cannot, though the node created by
            // NODE_CreateLogicalClient is not removed then.
            try
            {
                if (tree.NODE_SetAsCurrent(iCurrentBuildSectionID))
                {
                    int iID = tree.NODE_CreateLogicalClient(SRoof.Chimneys);
                    if (tree.NODE_SetAsCurrent(iID))
                    {
                        tree.NODE_SetMachineNumber(80012);
                        return iID;
                    }
                }
                return -1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// erzeugt eine Gerade aus der Dialog Nutzereingabe
        /// Eingabe ist für die X-Z Ebene
        /// Rückgabe in 3D - X Y
        /// Wenn PlacePoint gesetzt ist, wird die dortige x und y-Koordinate bei der Positionierung berücksichtigt.
        /// </summary>
        public static EqRay SetChimneyAxis(Beaver.Forms.Defaults.ChimneyParam param, VecXYZ PlacePoint)
        {
            // Builds a horizontal axis at Z 0 from the corner distance and basic dimension, both
            // offset by PlacePoint times 100, and shifts its start by the place position relative
            // to that reference point (x, y).
            try
            {
                EqRay axis = null;
                VecXYZ p1 = null;
                VecXYZ p2 = null;
                double dOffsetX = 0;
                double dOffsetY = 0;

                // Koordinatenverschiebung wenn nötig
                if (PlacePoint != null)
                {
                    dOffsetX = PlacePoint.X * 100;
                    dOffsetY = PlacePoint.Y * 100;
                }

                double x = param.mDistanceToCorner + dOffsetX;
                double y = param.mBasicDimension + dOffsetY;
                double z = 0;
                double s = param.mChimneySpread;
                double l = param.mChimneyLengthens;
                // Case 0 and any unknown value start at (x, y); 1 shifts left by the spread, 2
                // left by the spread and down by the length, 3 down by the length, 4 by half of
                // each. With x 50, y 200, spread 40 and length 60, case 4 gives p1 (30, 170, 0)
                // and p2 (70, 170, 0).
                switch (param.mChimneyPlacePos) // 0:Ecke innen, 1:Ecke außen, 2:Traufe außen, 3:Traufe innen, 4:Mitte
                {
                    case 0:
                    default:
                        // links oben
                        p1 = new VecXYZ(x, y, z);
                        // Every case sets p2 to p1 plus the spread in X, so the axis carries width
                        // and direction; the length is passed separately when the box is placed.
                        p2 = new VecXYZ(p1.X + s, p1.Y, p1.Z);
                        axis = new EqRay(true, p1, p2);
                        break;
                    case 1:
                        // rechts oben
                        p1 = new VecXYZ(x - s, y, z);
                        p2 = new VecXYZ(p1.X + s, p1.Y, p1.Z);
                        axis = new EqRay(true, p1, p2);
                        break;
                    case 2:
                        // rechts unten
                        p1 = new VecXYZ(x - s, y - l, z);
                        p2 = new VecXYZ(p1.X + s, p1.Y, p1.Z);
                        axis = new EqRay(true, p1, p2);
                        break;
                    case 3:
                        // links unten
                        p1 = new VecXYZ(x, y - l, z);
                        p2 = new VecXYZ(p1.X + s, p1.Y, p1.Z);
                        axis = new EqRay(true, p1, p2);
                        break;
                    case 4:
                        // Mitte
                        p1 = new VecXYZ(x - s * 0.5, y - l * 0.5, z);
                        p2 = new VecXYZ(p1.X + s, p1.Y, p1.Z);
                        axis = new EqRay(true, p1, p2);
                        break;
                }

                //Achse um den Punkt P drehen
                VecXYZ Q1 = new VecXYZ(x, y, 0);
                // Q1 to Q2 is a vertical line through the reference point (x, y), not through p1,
                // and the angle is turned from degrees into radians, so 90 becomes about 1.5708.
                VecXYZ Q2 = new VecXYZ(x, y, 1);
                EqRay axiszurp2 = new EqRay(true, Q1, Q2);
                return EqRay.turnAxis(axiszurp2, axis, param.mdChimneyAngle * Math.PI / 180);
            }
            catch (Exception ex)
            {
                // On an exception the axis is rebuilt from the raw parameters with no PlacePoint
                // offset, place-position shift or angle, its end offset by the spread in X and the
                // length in Y.
                Globals.AddError(ex);
                VecXYZ p1 = new VecXYZ(param.mDistanceToCorner, param.mBasicDimension, 0);
                VecXYZ p2 = new VecXYZ(p1.X + param.mChimneySpread, p1.Y + param.mChimneyLengthens, p1.Z);
                return new EqRay(true, p1, p2);
            }
        }

        /// <summary>
        /// Die Höhe der letzten Flächen finden, damit der Kamin über der letzten Fläche (Grat) in Dachliegenschaft platziert werden kann. 
        /// </summary>
        public static void FindSurfaceForHeightAboutRidge(MDIParent par, ref double dHeight)
        {
            // Sets dHeight to the highest Z of any point on the roof surfaces GetGlobalSurfaces87
            // returns for the current storey; points at 250, 780 and 912.5 give 912.5.
            try
            {
                // Höchsten Punkt durch das Dach
                double dMaxH = -1e+16;
                RoofSurfaceCollection surfaces = RoofStyleFromTree.GetGlobalSurfaces87(par.NcTree, par.project.CurrentStoreyID, false);
                foreach (RoofSurface srf in surfaces)
                {
                    int iCount = srf.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        dMaxH = Math.Max(srf.Item(i).Z, dMaxH);
                    }
                }
                // With no points the maximum stays at -1e16, and any negative maximum likewise
                // leaves dHeight at the caller's value.
                if (dMaxH < -0) return;
                dHeight = dMaxH;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed with dHeight unchanged, so GetChimneyTree keeps
                // the ridge height already in the parameters.
                Globals.AddError(ex);
            }
        }
        #endregion Functions

    }
}
