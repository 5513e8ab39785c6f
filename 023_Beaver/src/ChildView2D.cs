/*
 * Builds a 2D view of the node tree held by beaverMDI and lays annotation objects over it:
 * captions, length and dimension labels, position marks, stair outlines and area figures.
 * RefreshSolidModel fills partial 0 with hidden-surface 2D objects, and LayoutSetGraphics then
 * places that partial on the page. Each public Refresh method clears one internal layer chosen by
 * number through SetInternLayer and calls a private generator. It then calls SetCurrentLayer and
 * repaints. A generator walks tree nodes and projects their points through the view matrix, a 0.01
 * scale and the partial's transMatrix. It appends the resulting objects to mGraphics.theExtObjs.
 * Almost every helper moves the tree's current node with NODE_SetAsCurrent, so any read of node
 * data must come after the call that selects that node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Intern.Views;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver {
    /// <summary>
    /// Members such as mGraphics, mVisualAngles, mValidID, mProjectTree, mCaptionSettings and
    /// beaverMDI that are used but not declared here are inherited from ChildViewBase2D.
    /// </summary>
    public class ChildView2D : ChildViewBase2D {
        /// <summary>
        /// Result of CalcSliMarks: created when at least one mark was added, nothing_to_create when
        /// a qualifying node has no SLI attribute, and error when neither happened or an exception
        /// was caught.
        /// </summary>
        private enum eReturnStatus {
            created,
            error,
            nothing_to_create
        }

        #region Private Member

        /// <summary>
        /// Passed to the hidden-surface computation in RefreshSolidModel and Refresh2D to limit
        /// which components are projected; it is not assigned in this class.
        /// </summary>
        internal DisplayFilter mComponentFilter;
        /// <summary>
        /// Passed with mComponentFilter to the hidden-surface computations, and also to the
        /// replace-object path of RefreshSolidModel.
        /// </summary>
        internal DisplayFilter mLayerFilter;
        /// <summary>
        /// Cache for referencePlane: filled by CalcRefPlane on first access and not cleared
        /// anywhere in this class, so later view changes keep the first plane.
        /// </summary>
        protected EqPlane mRefPlane;
        /// <summary>
        /// Created by InitializeComponent and given the form-level tooltip text from resources.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// Container that owns toolTip1; Dispose releases it when disposing is true.
        /// </summary>
        private IContainer components;

        #endregion

        #region Constructor + Destructor

        /// <summary>
        /// Calls base(0) and ignores t; it sets no view angles and creates no graphics, so the
        /// caller must supply both before the view is used.
        /// </summary>
        public ChildView2D(int t) : base(0) {
        }

        /// <summary>
        /// Creates a layout-type view with its own D2DMultyGraphics built from the parent's norm
        /// styles; InitializeComponent is not called on this path.
        /// </summary>
        public ChildView2D(MDIParent parent) {
            mVisualAngles = new VisualAngles(BeaverDll.eViewTypes.View_type_layout);
            mGraphics = new D2DMultyGraphics(this, parent.comData.mNormStyles);
        }

        /// <summary>
        /// Leaves mGraphics unset, so InitializeGraphics later takes its page border, title block
        /// and layout flags from the project defaults.
        /// </summary>
        public ChildView2D() {
            mVisualAngles = new VisualAngles();
        }

        /// <summary>
        /// For a user view the given matrix defines the view and validID names the node the view is
        /// tied to (later read by RefreshArea3DMeasure and SaveViewToTree); other types use the
        /// standard angles for eViewTyp.
        /// </summary>
        public ChildView2D(eViewTypes eViewTyp, Matrix43 viewMat, int validID) {
            if (eViewTyp == eViewTypes.View_type_user) {
                mValidID = validID;
                // The origin is scaled by 0.01 to match the 0.01 scale applied to all tree points
                // before the page transform; for example an origin of (250, 100, 0) becomes (2.5,
                // 1, 0).
                viewMat.SetOrigin(viewMat.M41 * 0.01, viewMat.M42 * 0.01, viewMat.M43 * 0.01);
                mVisualAngles = new VisualAngles(viewMat);
            } else {
                mVisualAngles = new VisualAngles(eViewTyp);
            }

            InitializeComponent();
        }

        /// <summary>
        /// Builds a norm-type view; the designer controls are created only when
        /// initTheGroundToolBar is true.
        /// </summary>
        public ChildView2D(bool initTheGroundToolBar) {
            mVisualAngles = new VisualAngles(BeaverDll.eViewTypes.View_type_norm);

            if (initTheGroundToolBar) {
                InitializeComponent();
            }
        }

        #endregion

        /// <summary>
        /// Load handler: without a parent it returns before base.Child_OnLoad runs. Otherwise it
        /// either builds the caption text or restores the view from the tree, then sets the icon
        /// and hands over to the base.
        /// </summary>
        protected override void Child_OnLoad(object sender, EventArgs e) {
            // ShowIcon is switched off only when no icon resource was loaded, so the title bar
            // shows no empty icon slot.
            if (Icon == null) {
                ShowIcon = false;
            }

            // Without beaverMDI neither tree loading nor the base load logic runs.
            if (beaverMDI == null) {
                return;
            }

            if (beaverMDI == null) {
                return;
            }

            // A view tree ID of zero or less means the view has no stored node, so only the
            // caption text is built; TheText's return value is unused, but it fills mTheIcon
            // through its ref argument for SetViewIcon.
            if (mViewTreeID <= 0) {
                TheText();
            }
            else {
                // A positive mViewTreeID means a stored view node exists; its basic settings are
                // read back into mVisualAngles.
                LoadViewFromTreeBasics(beaverMDI, false, mVisualAngles);
            }

            SetViewIcon();
            base.Child_OnLoad(sender, e);
        }

        /// <summary>
        /// Decides visibility of a node by its layer number. It is used by
        /// IsParentBuildsectionToShow when mLayerVis is set. Any exception, such as an index beyond
        /// mLayerColl, is logged through Globals.AddError and reported as hidden.
        /// </summary>
        private bool IsLayerVisible(int nodeID) {
            try {
                if (beaverMDI == null || mLayerColl == null) {
                    return false;
                }

                // With TransStoreyAndBuildSec set, every node counts as visible and the tree is
                // not consulted.
                if (TransStoreyAndBuildSec) {
                    return true;
                }

                // Makes nodeID the current node, which callers that keep using the tree afterwards
                // must take into account.
                if (!beaverMDI.NcTree.NODE_SetAsCurrent(nodeID)) {
                    return false;
                }

                int i = beaverMDI.NcTree.NODE_GetLayerNumber();
                if (i < 0) {
                    return false;
                }

                // When the project shows only one layer, a node passes only if its layer number
                // equals CurrentLayer; mLayerColl is then not consulted.
                if (!beaverMDI.project.AllLayersVisible) {
                    if (i == beaverMDI.project.CurrentLayer) {
                        return true;
                    }

                    return false;
                }

                // Otherwise the layer's own LayerVis flag in mLayerColl, indexed by layer number,
                // decides.
                int count = mLayerColl.Count;
                if (i > count) {
                    return false;
                }

                return mLayerColl[i].LayerVis;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Visibility gate used by every label generator in this class. In layer mode it defers
        /// entirely to IsLayerVisible. Otherwise the node's nearest ancestor with machine number
        /// 80001 must be a visible entry in mStoreyColl, and its 80002 ancestor must be a visible
        /// entry in that storey's BuildCol. Each must also be the current one when the project
        /// restricts display to the current storey or build section.
        /// </summary>
        private bool IsParentBuildsectionToShow(int nodeID) {
            try {
                if (beaverMDI == null || mStoreyColl == null) {
                    return false;
                }

                if (nodeID < 0) {
                    return false;
                }

                // mLayerVis switches the whole test to layers, so storey and build-section flags
                // are ignored in that mode.
                if (mLayerVis) {
                    return IsLayerVisible(nodeID);
                }

                // Example: a node under storey 9 with AllStoreysVisible false and CurrentStoreyID
                // 7 is rejected at the check after the loop, even when storey 9 is flagged
                // visible.
                int storeyID = beaverMDI.NcTree.NODE_FindParent(nodeID, 80001);
                if (storeyID < 0) {
                    return false;
                }

                int count = mStoreyColl.Count;
                int storeyIndex = -1;
                for (int i = 0; i < count; i++) {
                    // Only the first storey with a matching ID is checked. If it is hidden, the
                    // loop stops and storeyIndex stays -1.
                    if (mStoreyColl[i].StoreyID == storeyID) {
                        if (!mStoreyColl[i].StoreyVis) {
                            break;
                        }

                        storeyIndex = i;
                        break;
                    }
                }

                if (storeyIndex < 0) {
                    return false;
                }

                // Only the current storey passes when AllStoreysVisible is off.
                if (!beaverMDI.project.AllStoreysVisible && beaverMDI.project.CurrentStoreyID != mStoreyColl[storeyIndex].StoreyID) {
                    return false;
                }

                // The build section is looked up inside the storey already found, so a section ID
                // belonging to a different storey is not matched.
                int buildSectionID = beaverMDI.NcTree.NODE_FindParent(nodeID, 80002);
                if (buildSectionID < 0) {
                    return false;
                }

                int buildSectionCount = mStoreyColl[storeyIndex].BuildCol.Count;
                int buildSectionIndex = -1;
                for (int j = 0; j < buildSectionCount; j++) {
                    // Same rule for the build section: the first match decides, and a hidden match
                    // leaves buildSectionIndex at -1.
                    if (mStoreyColl[storeyIndex].BuildCol[j].BuildID == buildSectionID) {
                        if (!mStoreyColl[storeyIndex].BuildCol[j].BuildVis) {
                            break;
                        }

                        buildSectionIndex = j;
                        break;
                    }
                }

                if (buildSectionIndex < 0) {
                    return false;
                }

                // Same restriction as for storeys: with AllBuildSectionsVisible off only
                // CurrentBuildSectionID passes.
                if (!beaverMDI.project.AllBuildSectionsVisible && beaverMDI.project.CurrentBuildSectionID != mStoreyColl[storeyIndex].BuildCol[buildSectionIndex].BuildID) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Serves two callers: with walls true it adds one name-and-length label per visible wall
        /// node; with walls false it hands each visible wall to MakeApertureObjFromWall for its
        /// opening labels. Returns false on missing inputs, a missing ID list or an exception, and
        /// true otherwise even when nothing was added.
        /// </summary>
        private bool CalcWallProps(MDIParent MDI, D2DPartialGraphics gPartial, VisualAngles visuAngs, bool walls, bool showShort = false) {
            try {
                if (MDI == null || MDI.NcTree == null || visuAngs == null || gPartial == null || mGraphics == null) {
                    return false;
                }

                NCTreeStructW tree = MDI.NcTree;
                // Queries the range 41000 to 41010 below the root node 0.
                longCollectionW longCollectionW = tree.BOUGH_GetTreeIDs(0, 41000, 41010);
                if (longCollectionW == null) {
                    return false;
                }

                // View matrix of the given angles; every axis point is multiplied by it before the
                // 0.01 scale and the page transform.
                Matrix43 matrix = visuAngs.GetViewMatrix();
                // Fails the whole call when the root node cannot be made current.
                if (!tree.NODE_SetAsCurrent(0)) {
                    return false;
                }

                // One brush and one pair of prefixes are prepared once and shared by all labels
                // created in this call.
                SolidBrush solidBrush = new SolidBrush(Color.FromArgb(CaptionSettings.Color_TXT_WALL));
                // The two prefixes are looked up from the string table by the keys "iw" and "aw"
                // and are used only in short mode.
                string innerWallPrefix = mMdi.StrMan.FindStringByKey("iw");
                string outerWallPrefix = mMdi.StrMan.FindStringByKey("aw");
                for (int i = 0; i < longCollectionW.GetCount(); i++) {
                    int item = longCollectionW.GetItem(i);
                    if (!tree.NODE_SetAsCurrent(item) || !IsParentBuildsectionToShow(item)) {
                        continue;
                    }

                    string text = tree.NODE_GetName();
                    // Short mode replaces the name with a prefix plus the name's last
                    // space-separated word; for example a name ending in " 3" becomes the chosen
                    // prefix followed by "3".
                    if (showShort) {
                        string[] nameWords = text.Split(' ');
                        // The prefix depends on whether the attribute AussenWand has the text
                        // "true"; a missing attribute takes the "iw" prefix.
                        if (mMdi.NcTree.NODE_AttribGet("AussenWand")?.cVal == "true") {
                            text = outerWallPrefix + nameWords[nameWords.Length - 1];
                        }

                        else {
                            text = innerWallPrefix + nameWords[nameWords.Length - 1];
                        }
                    }

                    // Only the two end values of the queried range pass; nodes with a machine
                    // number strictly between 41000 and 41010 are skipped.
                    int machineNumber = tree.NODE_GetMachineNumber();
                    if (machineNumber != 41000 && machineNumber != 41010) {
                        continue;
                    }

                    // WY scaled by 0.01; it is only used on the aperture path, where
                    // MakeApertureObjFromWall receives it.
                    double wallWidthM = Common.TreeCNC.GetParameter(tree, "WY") * 0.01;
                    double valueLX = Common.TreeCNC.GetParameter(tree, "LX");
                    // Walls without axis points produce no label.
                    if (walls) {
                        XYZW axisP1 = new XYZW();
                        XYZW axisP2 = new XYZW();
                        if (tree.NODE_GetAxisPoints(axisP1, axisP2)) {
                            // Projection path shared by the generators: axis point, then view
                            // matrix, then 0.01 scale, then transMatrix of the partial, reduced to
                            // X and Y.
                            VecXYZ viewP1 = matrix.MultPoint(new VecXYZ(axisP1.GetX(), axisP1.GetY(), axisP1.GetZ()));
                            VecXYZ viewP2 = matrix.MultPoint(new VecXYZ(axisP2.GetX(), axisP2.GetY(), axisP2.GetZ()));
                            // After this step the points are page coordinates of the partial,
                            // which is the space the offsets below are measured in.
                            VecXY pageP1 = new VecXY(gPartial.transMatrix.MultPoint(viewP1 * 0.01));
                            VecXY pageP2 = new VecXY(gPartial.transMatrix.MultPoint(viewP2 * 0.01));
                            int index = CaptionSettings.Index_TXT_WALL;
                            // Starting offset of the label from the shifted line;
                            // CheckDirectionFromString may negate it.
                            double labelOffset = -0.003;
                            LineXY lineXY = new LineXY(pageP1, pageP2);
                            VecXY normalDir = lineXY.GetVerticalDir();
                            // When GetVerticalDir yields null, a default VecXY is used so the
                            // shift below can still be computed.
                            if (normalDir == null) {
                                normalDir = new VecXY();
                            }

                            // The axis is moved sideways by 0.003 divided by masure, so the
                            // visible gap depends on the partial's scale; for example with masure
                            // 0.5 the shift length is 0.006.
                            VecXY shift = VecXY.Normalize(normalDir) * (0.003 / gPartial.masure);
                            VecXY shiftedP1 = lineXY.mP1 + shift;
                            VecXY shiftedP2 = lineXY.mP2 + shift;
                            VecXY oppositeP1 = lineXY.mP1 - shift;
                            VecXY oppositeP2 = lineXY.mP2 - shift;
                            LineXY shiftedLine = new LineXY(shiftedP1, shiftedP2);
                            LineXY line = new LineXY(oppositeP1, oppositeP2);
                            // The label reads name, " : ", then LX formatted by
                            // ProjectData.ConvertToText.
                            text = text + " : " + ProjectData.ConvertToText(valueLX, false);
                            // Must run before the label is built. It may swap shiftedLine's endpoints
                            // and negate labelOffset so the text is not drawn upside down.
                            bool isChanged = CheckDirectionFromString(shiftedLine, ref labelOffset);
                            // The label is built from the line after any endpoint swap, so it runs
                            // left to right or bottom to top.
                            Obj2DWallProps obj2DWallProps = new Obj2DWallProps(text, index, eTextPlacePoint.Centered, new VecXY(shiftedLine.mP1.X, shiftedLine.mP1.Y), new VecXY(shiftedLine.mP2.X, shiftedLine.mP2.Y), labelOffset, solidBrush, showShort);
                            // Sets the anchor at the midpoint of the line moved by the negated
                            // offset.
                            ComputePlacepoint(obj2DWallProps, shiftedLine, labelOffset, isChanged);
                            // The tree ID is stored negated, as on every generated object in this
                            // class.
                            obj2DWallProps.treeID = -item;
                            obj2DWallProps.partialGraphics = gPartial;
                            mGraphics.theExtObjs.Add(obj2DWallProps);
                        }
                    }

                    else {
                        // Aperture mode: the wall ID and its scaled width are handed on, and no
                        // wall label is made.
                        MakeApertureObjFromWall(item, MDI, gPartial, visuAngs, wallWidthM);
                    }
                }

                return true;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds labels for a wall's openings. It takes the first descendant in the range 40000 to
        /// 40009 and reads its 30001 nodes, falling back to nodes 30002 to 30003 directly under the
        /// wall. Each opening with axis points gets one label offset from its axis by half its HZ
        /// value.
        /// </summary>
        private void MakeApertureObjFromWall(int wallId, MDIParent MDI, D2DPartialGraphics gPartial, VisualAngles visuAngs, double wallWidthM) {
            if (MDI == null || MDI.NcTree == null || gPartial == null || visuAngs == null || mGraphics == null) {
                return;
            }

            NCTreeStructW tree = MDI.NcTree;
            if (!tree.NODE_SetAsCurrent(wallId)) {
                return;
            }

            MovementW matrix = tree.NODE_MovementGet(0);
            if (matrix != null && matrix.lTyp == 2) {
                _ = matrix.dValZ;
            }

            // Only the first entry of this array is used; a wall with none returns without labels.
            longArrayW longArrayW = tree.BOUGH_GetTreeIDArray(wallId, 40000, 40009);
            if (longArrayW == null || longArrayW.Count < 1) {
                return;
            }

            // The 30001 nodes are searched below this first child, not below the wall itself.
            int id = longArrayW.ItemVal(0);
            // A null result triggers the fallback search under the wall; an empty but non-null
            // collection does not, and leads to the return below.
            longCollectionW longCollectionW = tree.BOUGH_GetTreeIDs(id, 30001, 30001);
            if (longCollectionW == null) {
                // Fallback: machine numbers 30002 to 30003 directly under the wall.
                longCollectionW = tree.BOUGH_GetTreeIDs(wallId, 30002, 30003);
            }

            Matrix43 viewMatrix = visuAngs.GetViewMatrix();
            if (longCollectionW == null || longCollectionW.GetCount() < 1) {
                return;
            }

            SolidBrush solidBrush = new SolidBrush(Color.FromArgb(mCaptionSettings.Color_TXT_WALL_APERTURE));
            string ukCaption = MDI.StrMan.FindStringByKey("uk");
            for (int i = 0; i < longCollectionW.GetCount(); i++) {
                int item = longCollectionW.GetItem(i);
                if (!tree.NODE_SetAsCurrent(item)) {
                    continue;
                }

                string text = tree.NODE_GetName();
                // The label name is chosen in order: a non-empty TypName attribute, else a
                // non-empty Name attribute, else the node name.
                AttributeW nameAttrib = tree.NODE_AttribGet("Name");
                AttributeW typNameAttrib = tree.NODE_AttribGet("TypName");
                if (typNameAttrib != null && typNameAttrib.cVal.Length > 0) {
                    text = typNameAttrib.cVal;
                }

                else if (nameAttrib != null && nameAttrib.cVal.Length > 0) {
                    text = nameAttrib.cVal;
                }

                tree.NODE_GetMachineNumber();
                XYZW axisP1 = new XYZW();
                XYZW axisP2 = new XYZW();
                if (!tree.NODE_GetAxisPoints(axisP1, axisP2)) {
                    continue;
                }

                // HZ is scaled by 0.01 and decides how far the label line is moved from the axis.
                double valueHZ = Common.TreeCNC.GetParameter(tree, "HZ") / 100.0;
                double valueWY = Common.TreeCNC.GetParameter(tree, "WY");
                double valueLX = Common.TreeCNC.GetParameter(tree, "LX");
                // The text gets a space, LX, a slash and WY, each formatted with ConvertToText.
                text = text + " " + ProjectData.ConvertToText(valueLX, false) + "/" + ProjectData.ConvertToText(valueWY, false);
                // With exactly two movements the second one is read, otherwise the first; the same
                // rule is used in GetMoveVector.
                int movementCount = tree.NODE_MovementGetCnt();
                MovementW movementW = null;
                movementW = movementCount != 2 ? tree.NODE_MovementGet(0) : tree.NODE_MovementGet(1);
                // Movements of type 2 add nothing; any other type appends the "uk" caption and the
                // movement's Z value.
                if (movementW != null && movementW.lTyp != 2) {
                    text = text + " " + ukCaption + ": " + ProjectData.ConvertToText(movementW.dValZ, false);
                }

                VecXYZ viewP1 = viewMatrix.MultPoint(new VecXYZ(axisP1.GetX(), axisP1.GetY(), axisP1.GetZ()));
                VecXYZ viewP2 = viewMatrix.MultPoint(new VecXYZ(axisP2.GetX(), axisP2.GetY(), axisP2.GetZ()));
                VecXY pageP1 = new VecXY(gPartial.transMatrix.MultPoint(viewP1 * 0.01));
                VecXY pageP2 = new VecXY(gPartial.transMatrix.MultPoint(viewP2 * 0.01));
                int index = CaptionSettings.Index_TXT_WALL_APERTURE;
                LineXY lineXY = new LineXY(pageP1, pageP2);
                VecXY normalDir = lineXY.GetVerticalDir();
                if (normalDir == null) {
                    normalDir = new VecXY();
                }

                // Shift length is half the scaled HZ divided by masure; for example HZ 200 gives
                // valueHZ 2.0 and a shift of 1.0 / masure.
                VecXY shift = VecXY.Normalize(normalDir) * (valueHZ * 0.5 * 1.0 / gPartial.masure);
                VecXY shiftedP1 = lineXY.mP1 + shift;
                VecXY shiftedP2 = lineXY.mP2 + shift;
                LineXY line = new LineXY(shiftedP1, shiftedP2);
                // Fixed starting offset for opening labels, negated by CheckDirectionFromString
                // when the line is swapped.
                double dist = -0.0055;
                bool isChanged = CheckDirectionFromString(line, ref dist);
                // Openings are anchored RightBelow unless ComputePlacepoint switches them to
                // RightAbove.
                Obj2DWallApertureProps obj2DWallApertureProps = new Obj2DWallApertureProps(text, index, eTextPlacePoint.RightBelow, new VecXY(line.mP1.X, line.mP1.Y), new VecXY(line.mP2.X, line.mP2.Y), dist, solidBrush);
                // isNoWall makes a swapped line switch the text anchor to RightAbove, so the label
                // stays on the same side after the flip.
                ComputePlacepoint(obj2DWallApertureProps, line, dist, isChanged, isNoWall: true);
                obj2DWallApertureProps.treeID = -item;
                obj2DWallApertureProps.partialGraphics = gPartial;
                mGraphics.theExtObjs.Add(obj2DWallApertureProps);
            }
        }

        /// <summary>
        /// Absolute comparison with tolerance 0.0001: 1.00005 and 1.0 count as equal, 1.0002 and
        /// 1.0 do not.
        /// </summary>
        private bool IsEqualFour(double a, double b) {
            double tolerance = 0.0001;
            if (Math.Abs(a - b) < tolerance) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets a text object's anchor. It moves the line parallel by the negated dist, falling
        /// back to the original line when LineMoveParallel yields null. The midpoint of the result
        /// becomes placeCoordinate. Errors are logged and leave the object unchanged.
        /// </summary>
        private void ComputePlacepoint(Obj2DTextMM textObj, LineXY line, double dist, bool isChanged, bool isNoWall = false) {
            try {
                if (textObj == null || line == null) {
                    return;
                }

                // The offset is negated here, so a dist of -0.003 moves the line by +0.003 in
                // LineMoveParallel's own sign convention.
                LineXY lineXY = LineXY.LineMoveParallel(line, 0.0 - dist);
                if (lineXY != null) {
                    line = lineXY;
                }

                // Only callers that pass isNoWall have the anchor changed; wall, roof-edge and
                // plate labels keep the anchor given at construction.
                if (isNoWall && isChanged) {
                    textObj.textPlacePoint = eTextPlacePoint.RightAbove;
                }

                // Example: a moved line from (0, 0.003) to (2, 0.003) gives the anchor (1, 0.003).
                textObj.placeCoordinate = (line.mP1 + line.mP2) * 0.5;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Normalises a label line in place so text is not drawn upside down. It swaps the
        /// endpoints when the line runs downwards (equal X), right to left (equal Y) or with
        /// decreasing X. It returns whether it swapped and negates dist on a swap so the label
        /// stays on the same side. Callers then read the line's endpoints again.
        /// </summary>
        private bool CheckDirectionFromString(LineXY line, ref double dist) {
            try {
                if (line == null) {
                    return false;
                }

                bool mustFlip = false;
                // Equal X within IsEqualFour's tolerance and falling Y: a downward vertical is
                // flipped to run upwards.
                if (IsEqualFour(line.mP1.X, line.mP2.X) && line.mP1.Y > line.mP2.Y) {
                    mustFlip = true;
                }

                else if (IsEqualFour(line.mP1.X, line.mP2.X) && line.mP1.Y < line.mP2.Y) {
                }

                else if (IsEqualFour(line.mP1.Y, line.mP2.Y) && line.mP1.X < line.mP2.X) {
                }

                else if (IsEqualFour(line.mP1.Y, line.mP2.Y) && line.mP1.X > line.mP2.X) {
                    mustFlip = true;
                }

                else if (line.mP1.X > line.mP2.X && line.mP1.Y > line.mP2.Y) {
                    mustFlip = true;
                }

                else if (line.mP1.X > line.mP2.X && line.mP1.Y < line.mP2.Y) {
                    mustFlip = true;
                }

                // Example: (5, 2) to (1, 3) with dist -0.003 becomes (1, 3) to (5, 2) with dist
                // 0.003.
                if (mustFlip) {
                    VecXY intersectionPoint = new VecXY(line.mP1);
                    line.mP1 = line.mP2;
                    line.mP2 = intersectionPoint;
                    dist *= -1.0;
                }

                // Lines with increasing X, upward verticals and left-to-right horizontals come
                // back unchanged with false.
                return mustFlip;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Labels roof reference lines in a layout view. It collects machine-number-80121 nodes
        /// that already have a 2D object in theObjs and pass the visibility gate. Each gets its
        /// parent's name placed along the line from its origin to the point at its length on the
        /// local X axis. Returns false for non-layout views, missing inputs or an exception.
        /// </summary>
        private bool PlacePartialRoofNames87(D2DPartialGraphics partialGraph, VisualAngles visuAngs) {
            if (beaverMDI == null || partialGraph == null || visuAngs == null || mGraphics == null) {
                return false;
            }

            try {
                NCTreeStructW tree = beaverMDI.NcTree;
                if (tree == null) {
                    return false;
                }

                // Only layout views get these labels; other view types return false without adding
                // anything.
                if (visuAngs.viewTyp != BeaverDll.eViewTypes.View_type_layout) {
                    return false;
                }

                if (!tree.NODE_SetAsCurrent(Common.TreeCNC.INIT)) {
                    return false;
                }

                // ShowReflines runs before the 2D object lookup below, which only keeps IDs that
                // have an object in theObjs.
                Commands.Roofs.CmdHowReflineBase.ShowReflines(beaverMDI);
                intCollection intCollection = new intCollection();
                // All 80121 nodes below the root; the array is used without a null check.
                longArrayW longArrayW = tree.BOUGH_GetTreeIDArray(0, 80121, 80121);
                for (int i = 0; i < longArrayW.Count; i++) {
                    int reflineID = longArrayW.ItemVal(i);
                    // A reference line is labelled only when the current graphics already holds an
                    // object with its ID and its storey and build section are shown.
                    if (mGraphics.theObjs.Find(reflineID) != null && IsParentBuildsectionToShow(reflineID)) {
                        intCollection.Add(reflineID);
                    }
                }

                foreach (intObj refline in intCollection) {
                    if (!tree.NODE_SetAsCurrent(refline.mVal)) {
                        continue;
                    }

                    // The node's parameter read with (-1, 0) is used as a length along the node's
                    // local X axis to find the line's end point.
                    double lineLength = tree.NODE_ParameterGet(-1, 0);
                    Matrix43W matrix = tree.NODE_GetCurrentMatrix();
                    if (matrix == null) {
                        continue;
                    }

                    Matrix43 nodeMatrix = new Matrix43(matrix);
                    int parentID = tree.NODE_GetParentID();
                    VecXY origin = nodeMatrix.GetOrigin();
                    // End point = the node matrix applied to (lineLength, 0, 0); the start is the
                    // matrix origin.
                    VecXY lineEnd = new VecXY(nodeMatrix.MultPointX(lineLength));
                    // Same 0.01 scale and page transform as the other generators, but without a
                    // view matrix, so these points are taken directly from the node matrix.
                    VecXY pageStart = new VecXY(partialGraph.transMatrix.MultPoint(origin * 0.01));
                    VecXY pageEnd = new VecXY(partialGraph.transMatrix.MultPoint(lineEnd * 0.01));
                    int index = CaptionSettings.Index_TXT_ROOF;
                    double labelDist = 0.001;
                    if (!tree.NODE_SetAsCurrent(parentID)) {
                        continue;
                    }

                    string text = tree.NODE_GetName();
                    // For parents with machine number 80111 or 80113 the name gets ".1" when this
                    // line is the parent's first client ID and ".2" otherwise.
                    if (tree.NODE_GetMachineNumber() == 80111 || tree.NODE_GetMachineNumber() == 80113) {
                        text = ((tree.NODE_ClientGetID(0) != refline.mVal) ? (text + ".2") : (text + ".1"));
                    }

                    // Label anchored LeftAbove at a fixed distance of 0.001, drawn black.
                    Obj2DRoofNames obj2DRoofNames = new Obj2DRoofNames(text, index, eTextPlacePoint.LeftAbove, pageStart, pageEnd, labelDist, Brushes.Black);
                    obj2DRoofNames.treeID = -refline.mVal;
                    // Filter number 81018 matches the layer number RefreshRoofLabeling clears.
                    obj2DRoofNames.filterNumber = 81018;
                    obj2DRoofNames.partialGraphics = partialGraph;
                    mGraphics.theExtObjs.Add(obj2DRoofNames);
                }

                return true;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds one red label per visible roof-edge node that has axis points. The label holds the
        /// node name and the distance between the projected axis points. It sits on a line moved
        /// 0.05 / masure sideways, and its offset depends on the roof-edge caption index. Returns
        /// false when inputs are missing, no edges remain after filtering, the root cannot be
        /// selected, or an exception occurs.
        /// </summary>
        private bool CalcRoofEdgeProps(MDIParent MDI, D2DPartialGraphics gPartial, VisualAngles visuAngs) {
            try {
                if (MDI == null || MDI.NcTree == null || visuAngs == null || gPartial == null || mGraphics == null) {
                    return false;
                }

                NCTreeStructW tree = MDI.NcTree;
                longArrayW longArrayW = new longArrayW();
                // The loop adds the 14 machine numbers 80299 to 80312; 80313 is excluded by the
                // strict bound.
                for (int i = 80299; i < 80313; i++) {
                    longArrayW.Add(i);
                }

                // The resulting IDs pass through FilterValidRoofEdgeIds, and a null result ends
                // the method with false.
                longArrayW edgeIDs = tree.BOUGH_GetTreeIDArray(0, longArrayW);
                edgeIDs = FilterValidRoofEdgeIds(edgeIDs);
                if (edgeIDs == null) {
                    return false;
                }

                Matrix43 matrix = visuAngs.GetViewMatrix();
                if (!tree.NODE_SetAsCurrent(0)) {
                    return false;
                }

                // Each edge must be selectable and pass IsParentBuildsectionToShow before its name
                // and axis are read.
                for (int j = 0; j < edgeIDs.Count; j++) {
                    int edgeID = edgeIDs.ItemVal(j);
                    if (!tree.NODE_SetAsCurrent(edgeID) || !IsParentBuildsectionToShow(edgeID)) {
                        continue;
                    }

                    string name = tree.NODE_GetName();
                    XYZW axisP1 = new XYZW();
                    XYZW axisP2 = new XYZW();
                    if (tree.NODE_GetAxisPoints(axisP1, axisP2)) {
                        VecXYZ viewP1 = matrix.MultPoint(new VecXYZ(axisP1.GetX(), axisP1.GetY(), axisP1.GetZ()));
                        VecXYZ viewP2 = matrix.MultPoint(new VecXYZ(axisP2.GetX(), axisP2.GetY(), axisP2.GetZ()));
                        VecXY pageP1 = new VecXY(gPartial.transMatrix.MultPoint(viewP1 * 0.01));
                        VecXY pageP2 = new VecXY(gPartial.transMatrix.MultPoint(viewP2 * 0.01));
                        int index = CaptionSettings.Index_TXT_ROOFEDGE;
                        double dist = 0.003;
                        // The offset grows with the caption index: 0 gives 0.0025, each step adds
                        // 0.0005 up to 0.005 at index 5, and any other index gives 0.003. For
                        // example index 3 gives 0.004.
                        switch (index) {
                            case 0:
                                dist = 0.0025;
                                break;
                            case 1:
                                dist = 0.003;
                                break;
                            case 2:
                                dist = 0.0035;
                                break;
                            case 3:
                                dist = 0.004;
                                break;
                            case 4:
                                dist = 0.0045;
                                break;
                            case 5:
                                dist = 0.005;
                                break;
                            default:
                                dist = 0.003;
                                break;
                        }

                        LineXY pageLine = new LineXY(pageP1, pageP2);
                        // Sideways shift of 0.05 / masure, larger than the 0.003 used for wall
                        // labels.
                        VecXY shift = VecXY.Normalize(pageLine.GetVerticalDir()) * (0.05 / gPartial.masure);
                        VecXY shiftedP1 = pageLine.mP1 + shift;
                        VecXY shiftedP2 = pageLine.mP2 + shift;
                        LineXY shiftedLine = new LineXY(shiftedP1, shiftedP2);
                        // The length is measured between the view-space points before the 0.01
                        // scale, so it is in tree units like the other lengths passed to
                        // ConvertToText.
                        name = name + " " + ProjectData.ConvertToText(viewP1.GetDistanceTo(viewP2), false);
                        // Swapping may negate dist; the negated value is the one used below.
                        bool isChanged = CheckDirectionFromString(shiftedLine, ref dist);
                        Obj2DRoofEdgeProps obj2DRoofEdgeProps = new Obj2DRoofEdgeProps(name, index, eTextPlacePoint.Centered, new VecXY(shiftedLine.mP1.X, shiftedLine.mP1.Y), new VecXY(shiftedLine.mP2.X, shiftedLine.mP2.Y), dist, Brushes.Red);
                        // Ancestor two levels above the edge; the machine-number test after this
                        // call reads that ancestor by ID.
                        int ancestorID = tree.NODE_GetParentID(edgeID, 2);
                        if (tree.NODE_GetMachineNumber(ancestorID) == 80455) {
                            // Under an 80455 ancestor the offset is reversed and shortened: dist
                            // 0.004 becomes -0.0024, which ComputePlacepoint negates again,
                            // putting the label on the other side of the line at 60 percent
                            // distance.
                            ComputePlacepoint(obj2DRoofEdgeProps, shiftedLine, (0.0 - dist) * 0.6, isChanged);
                        }

                        else {
                            ComputePlacepoint(obj2DRoofEdgeProps, shiftedLine, dist, isChanged);
                        }

                        obj2DRoofEdgeProps.treeID = -edgeID;
                        obj2DRoofEdgeProps.partialGraphics = gPartial;
                        mGraphics.theExtObjs.Add(obj2DRoofEdgeProps);
                    }
                }

                return true;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the X and Y of a node's movement. It reads the second movement when there are
        /// exactly two and the first otherwise. A zero vector is returned for a missing tree, a
        /// node that cannot be selected, a movement of type 2, or an exception.
        /// </summary>
        private VecXY GetMoveVector(NCTreeStructW tree, int nodeID) {
            VecXY moveVector = new VecXY();
            try {
                if (tree == null) {
                    return moveVector;
                }

                if (!tree.NODE_SetAsCurrent(nodeID)) {
                    return moveVector;
                }

                int movementCount = tree.NODE_MovementGetCnt();
                MovementW movementW = null;
                // Same movement choice as in MakeApertureObjFromWall, so both read the same entry
                // for a given node.
                movementW = movementCount != 2 ? tree.NODE_MovementGet(0) : tree.NODE_MovementGet(1);
                if (movementW != null && movementW.lTyp != 2) {
                    moveVector.X = movementW.dValX;
                    moveVector.Y = movementW.dValY;
                }

                return moveVector;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return moveVector;
            }
        }

        /// <summary>
        /// Replaces " ," with "." and splits on '.', for example "A 1 ,B 2" becomes ["A 1", "B 2"].
        /// A null input ends in the catch and returns null.
        /// </summary>
        public string[] GetStrings(string Text) {
            try {
                // Only a comma preceded by a space is turned into a separator; "A 1,B 2" stays in
                // one part.
                string text = Text.Replace(" ,", ".");
                char[] separator = new char[1] {
                    '.'
                };
                // The count limit equals the input length, which is never fewer than the number of
                // parts, so every separator splits.
                string[] parts = text.Split(separator, Text.Length);
                return parts;
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Converts with the current culture; any failure, including a null or non-numeric string,
        /// gives 0.0.
        /// </summary>
        private double toDouble(string val) {
            try {
                return Convert.ToDouble(val);
            }
            catch {
                return 0.0;
            }
        }

        /// <summary>
        /// Parses each part from GetStrings as "label number" and keeps the text after the first
        /// space. For example "A 1 ,B 2" gives [1, 2]. A single unparsable part makes the whole
        /// result null, as does an empty or null split.
        /// </summary>
        public double[] GetDoubles(string Text) {
            try {
                string[] strings = GetStrings(Text);
                if (strings != null && strings.Length != 0) {
                    double[] values = new double[strings.Length];
                    for (int i = 0; i < strings.Length; i++) {
                        // Leading and trailing spaces are trimmed so the first inner space
                        // separates label from number.
                        string text = strings[i].TrimStart(' ').TrimEnd(' ');
                        // A part with no space gives -1 here, so Substring(0) parses the whole
                        // part.
                        int startIndex = text.IndexOf(" ", 0, text.Length);
                        string numberText = text.Substring(startIndex + 1);
                        values[i] = double.Parse(numberText);
                    }

                    return values;
                }

                return null;
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Builds CNC marks or CNC texts from a node attribute. It first collects the distinct tree
        /// IDs of suitable 2D objects in the current partial together with their material colours.
        /// Then, for each node carrying attName, it projects a line through the node's box. isText
        /// decides between a rotated text and a position mark, and position marks are spread apart
        /// by ArrangePosMark. Returns false only on an exception.
        /// </summary>
        public bool GenerateCncMarks(NCTreeStructW tree, D2DPartialGraphics partGraph, VisualAngles visAngles, string attName, ePosMarkPosition markPos, double offset, int type, bool isText) {
            try {
                int colorIndex = -1;
                List<int> treeIDs = new List<int>();
                List<Color> colors = new List<Color>();
                // mGraphics[mPartialItem] is the current partial, so only its objects are
                // considered.
                foreach (Obj2D mObjs2D in mGraphics[mPartialItem].mObjs2D) {
                    // Objects with filter numbers 10000 to 10240, 10505 or 10506 qualify.
                    if ((mObjs2D.mFilterNumber >= 10000 && mObjs2D.mFilterNumber <= 10240) || (mObjs2D.mFilterNumber == 10506 || mObjs2D.mFilterNumber == 10505)) {
                        if (mObjs2D.boxTyp != eBoxTypes.BOX_WINDOW_TYP && mObjs2D.boxTyp != eBoxTypes.BOX_WINDOW_GLASS_TYP && treeIDs.IndexOf(mObjs2D.mTreeID) < 0) {
                            treeIDs.Add(mObjs2D.mTreeID);
                            // colors is kept index-aligned with treeIDs. colorIndex below indexes it.
                            colors.Add(beaverMDI.mProject.MatDefs.getColor(mObjs2D.mFilterNumber));
                        }
                    }
                }

                // The offset is scaled into page units: for example offset 50 with mMasure 0.5
                // gives 50 * 0.01 / 0.5 = 1.0.
                offset *= 0.01 / partGraph.mMasure;
                // View matrix followed by the partial's page transform, so one multiplication maps
                // a scaled tree point to the page.
                Matrix43 matrix = visAngles.GetViewMatrix() * partGraph.mTransMatrix;
                XYZW p = new XYZW();
                XYZW p2 = new XYZW();
                foreach (int item in treeIDs) {
                    double num2;
                    double midZ;
                    VecXY vecXY;
                    VecXY pageEnd;
                    VecXY direction;
                    // colorIndex advances before any continue, so it stays aligned with colors even for
                    // nodes that are skipped.
                    colorIndex++;
                    tree.NODE_SetAsCurrent(item);
                    // Nodes without the attribute are skipped, but colorIndex has already moved
                    // past them.
                    string text = tree.NODE_AttribGet(attName, -1);
                    if (text == null) {
                        continue;
                    }

                    // The first argument is true for every position except Centered, and p and p2
                    // receive the box corners.
                    tree.NODE_GetBox(markPos != ePosMarkPosition.Centered, p, p2);
                    // For the non-centred positions the two corners are reduced to the box's
                    // middle in Y and Z and moved into model space with the node matrix, giving
                    // the box's centre line along X.
                    if (markPos != ePosMarkPosition.Centered) {
                        num2 = (p.GetY() + p2.GetY()) * 0.5;
                        midZ = (p.GetZ() + p2.GetZ()) * 0.5;
                        p = tree.NODE_GetCurrentMatrix().MultPoint(p.GetX(), num2, midZ);
                        p2 = tree.NODE_GetCurrentMatrix().MultPoint(p2.GetX(), num2, midZ);
                    }

                    // Both ends go through the same 0.01 scale and combined matrix; direction is
                    // their normalised difference.
                    vecXY = matrix.MultPoint2(p.GetX() * 0.01, p.GetY() * 0.01, p.GetZ() * 0.01);
                    pageEnd = matrix.MultPoint2(p2.GetX() * 0.01, p2.GetY() * 0.01, p2.GetZ() * 0.01);
                    direction = pageEnd - vecXY;
                    direction.Normalize();
                    // Text mode ignores markPos and offset; placement comes from the attribute
                    // fields.
                    if (isText) {
                        // num2 is reused to hold the text angle in degrees, taken from the
                        // projected direction.
                        num2 = Math.Atan2(direction.Y, direction.X) / Math.PI * 180.0;
                        string[] fields = text.Split(new string[1] {
                            ";"
                        }, StringSplitOptions.None);
                        // Example attribute "A12;x;150;1": the text is "A12", it is shifted 150 *
                        // 0.01 / mMasure along the direction, and field 3 "1" gives Centered;
                        // field 1 is not read.
                        direction *= double.Parse(fields[2]) * 0.01 / partGraph.mMasure;
                        eTextPlacePoint placePoint;
                        // Field 3 "0" gives RightBelow, "1" gives Centered and any other value
                        // RightAbove.
                        if (fields[3] == "0") {
                            placePoint = eTextPlacePoint.RightBelow;
                        }

                        else if (fields[3] == "1") {
                            placePoint = eTextPlacePoint.Centered;
                        }

                        else {
                            placePoint = eTextPlacePoint.RightAbove;
                        }

                        Obj2DTextMM obj2DTextMM = new Obj2DTextMM(fields[0], CaptionSettings.Index_TXT_CNC, placePoint, new VecXYZ(vecXY.X + direction.X, vecXY.Y + direction.Y, 0.0), num2, new SolidBrush(Color.FromArgb(CaptionSettings.Color_TXT_CNC)));
                        obj2DTextMM.filterNumber = 81019;
                        obj2DTextMM.partialGraphics = partGraph;
                        mGraphics.theExtObjs.Add(obj2DTextMM);
                    }

                    else {
                        // LowerLeft moves the mark back from the start by offset, RightAbove moves
                        // it forward past the end, and any other position uses the midpoint.
                        if (markPos == ePosMarkPosition.LowerLeft) {
                            vecXY = new VecXY(vecXY.X - direction.X * offset, vecXY.Y - direction.Y * offset);
                        }

                        else if (markPos == ePosMarkPosition.RightAbove) {
                            vecXY = new VecXY(pageEnd.X + direction.X * offset, pageEnd.Y + direction.Y * offset);
                        }

                        else {
                            vecXY = new VecXY((vecXY.X + pageEnd.X) * 0.5, (vecXY.Y + pageEnd.Y) * 0.5);
                        }

                        // type is passed through as the mark's number, as RefreshPosNumbers passes
                        // 81036 for the short-key variant.
                        Obj2DPosMark obj2DPosMark = new Obj2DPosMark(vecXY, type);
                        obj2DPosMark.text = text;
                        obj2DPosMark.mTextInd = CaptionSettings.Index_POS;
                        obj2DPosMark.partialGraphics = partGraph;
                        obj2DPosMark.mTreeID = -item;
                        obj2DPosMark.mEdgeColor = (obj2DPosMark.mFillColor = colors[colorIndex]);
                        obj2DPosMark.CreateRectangle(mGraphics.theDevice);
                        mGraphics.theExtObjs.Add(obj2DPosMark);
                        // The mark is added to theExtObjs before ArrangePosMark runs, and
                        // ArrangePosMark then compares it against that same layer.
                        ArrangePosMark(obj2DPosMark, mGraphics.theExtObjs);
                    }
                }

                return true;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Moves a newly added mark out of the way. It finds the first other mark whose text
        /// rectangle overlaps, shifts obj by the smaller clearing move, and lets ArrangePosMarks
        /// push any marks the shift now hits. The foreach casts every entry to Obj2DPosMark, so the
        /// layer must contain only position marks.
        /// </summary>
        protected void ArrangePosMark(Obj2DPosMark obj, LayerObjects layer) {
            // Width and 99 percent of the height of obj's text rectangle; the 0.99 and 0.495
            // factors let rectangles that merely touch count as not overlapping.
            double width = obj.mTextRect.Width;
            // overlapHeight is also passed on to ArrangePosMarks as the height limit for every
            // later test.
            double overlapHeight = obj.mTextRect.Height * 0.99;
            foreach (Obj2DPosMark item in layer) {
                if (item != obj) {
                    VecXY centerOffset = obj.mTextRect.centerPt - item.mTextRect.centerPt;
                    // Overlap test: vertical centre gap at most 0.99 of obj's height and
                    // horizontal gap at most 0.495 of the two widths.
                    if (!(Math.Abs(centerOffset.Y) > overlapHeight) && !(Math.Abs(centerOffset.X) > 0.495 * (width + item.mTextRect.Width))) {
                        double moveX;
                        double moveY;
                        // Same height: obj moves down by its own height. Same X (next branch): obj
                        // moves left by half of both widths.
                        if (Math.Abs(centerOffset.Y) < 1E-05) {
                            moveX = 0.0;
                            moveY = 0.0 - obj.mTextRect.Height;
                        }

                        else if (Math.Abs(centerOffset.X) < 1E-05) {
                            moveX = -0.5 * (width + item.mTextRect.Width);
                            moveY = 0.0;
                        }

                        else {
                            // Example: centre offset (0.3, 0.2), both widths 1 and height 0.5 give
                            // moveX 0.7 and moveY 0.3; the smaller, vertical move wins, and the
                            // new gap of 0.5 clears the 0.495 limit.
                            moveX = 0.5 * Math.Sign(centerOffset.X) * (width + item.mTextRect.Width) - centerOffset.X;
                            moveY = obj.mTextRect.Height * Math.Sign(centerOffset.Y) - centerOffset.Y;
                            if (Math.Abs(moveX) < Math.Abs(moveY)) {
                                moveY = 0.0;
                            }

                            else {
                                moveX = 0.0;
                            }
                        }

                        // The move is applied to mOriginPoint, so any earlier move of obj is
                        // replaced rather than added; the text rectangle is shifted by the same
                        // amount.
                        obj.mMovedPoint = new VecXY(obj.mOriginPoint.X + moveX, obj.mOriginPoint.Y + moveY);
                        obj.mTextRect.mPointMin.X += moveX;
                        obj.mTextRect.mPointMin.Y += moveY;
                        obj.mTextRect.mPointMax.X += moveX;
                        obj.mTextRect.mPointMax.Y += moveY;
                        // Only the first overlapping mark is handled directly; the break leaves
                        // the rest to ArrangePosMarks.
                        ArrangePosMarks(obj, layer, width, overlapHeight);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes every other mark that overlaps obj away from it and then repeats the check for
        /// each mark it moved. It uses obj's width a and the fixed height limit h. Unlike
        /// ArrangePosMark it adds moves to an existing mMovedPoint and does not stop at the first
        /// hit.
        /// </summary>
        protected void ArrangePosMarks(Obj2DPosMark obj, LayerObjects layer, double a, double h) {
            foreach (Obj2DPosMark item in layer) {
                if (item != obj) {
                    // The offset is taken from obj to item, so the move below pushes item away
                    // from obj rather than moving obj.
                    VecXY centerOffset = item.mTextRect.centerPt - obj.mTextRect.centerPt;
                    if (!(Math.Abs(centerOffset.Y) > h) && !(Math.Abs(centerOffset.X) > 0.495 * (a + item.mTextRect.Width))) {
                        double moveX;
                        double moveY;
                        if (Math.Abs(centerOffset.Y) < 1E-05) {
                            moveX = 0.0;
                            moveY = 0.0 - obj.mTextRect.Height;
                        }

                        else if (Math.Abs(centerOffset.X) < 1E-05) {
                            moveX = -0.5 * (a + item.mTextRect.Width);
                            moveY = 0.0;
                        }

                        else {
                            moveX = 0.5 * Math.Sign(centerOffset.X) * (a + item.mTextRect.Width) - centerOffset.X;
                            moveY = obj.mTextRect.Height * Math.Sign(centerOffset.Y) - centerOffset.Y;
                            if (Math.Abs(moveX) < Math.Abs(moveY)) {
                                moveY = 0.0;
                            }

                            else {
                                moveX = 0.0;
                            }
                        }

                        // A mark moved for the first time starts from its origin point; a mark
                        // already moved keeps its earlier shift and gets this one added.
                        if (item.mMovedPoint == null) {
                            item.mMovedPoint = new VecXY(item.mOriginPoint.X + moveX, item.mOriginPoint.Y + moveY);
                        }

                        else {
                            item.mMovedPoint.X += moveX;
                            item.mMovedPoint.Y += moveY;
                        }

                        item.mTextRect.mPointMin.X += moveX;
                        item.mTextRect.mPointMin.Y += moveY;
                        item.mTextRect.mPointMax.X += moveX;
                        item.mTextRect.mPointMax.Y += moveY;
                        // The moved mark becomes the new obstacle and its own width is used, while
                        // the height limit h stays that of the first mark.
                        ArrangePosMarks(item, layer, item.mTextRect.Width, h);
                    }
                }
            }
        }

        /// <summary>
        /// Creates sawing-list marks from the node attribute AttribName. It collects the distinct
        /// tree IDs of qualifying 2D objects and projects a point on each node's axis: offset from
        /// the start, offset back from the end, or the midpoint. A mark is added wherever the
        /// attribute holds a value other than "-1". When a qualifying node lacks the attribute, the
        /// result becomes nothing_to_create and all collected IDs are returned through
        /// IdsToDelAttribs.
        /// </summary>
        private eReturnStatus CalcSliMarks(NCTreeStructW tree, D2DPartialGraphics gPartial, VisualAngles visuAngs, string AttribName, ePosMarkPosition Position, double Offset, ref intCollection IdsToDelAttribs) {
            try {
                // An empty attribute name or any missing parent, graphics, angles or beaverMDI
                // gives error without touching the layer.
                if (AttribName == "" || MdiParent == null || mGraphics == null || visuAngs == null || beaverMDI == null) {
                    return eReturnStatus.error;
                }

                Matrix43 matrix = visuAngs.GetViewMatrix();
                intCollection idCollection = new intCollection();
                List<Color> colors = new List<Color>();
                int machineNumber;
                int colorIndex = -1;
                // Unlike GenerateCncMarks this walks theObjs, not only the current partial's list.
                foreach (Obj2D mObjs2D in mGraphics.theObjs) {
                    machineNumber = mObjs2D.filterNumber;
                    // Collected filters are 10000..10151, 10204, 10205 and 10209. Each tree ID is
                    // collected once, and colors holds the matching colour.
                    if (((machineNumber < 10000 || machineNumber > 10151) && machineNumber != 10209 && machineNumber != 10204 && machineNumber != 10205) || idCollection.IndexOf(mObjs2D.treeID) >= 0) {
                        continue;
                    }

                    idCollection.Add(new intObj(mObjs2D.treeID));
                    colors.Add(beaverMDI.mProject.MatDefs.getColor(machineNumber));
                }

                // Starts as error, so a run in which no node produces a mark or the
                // missing-attribute state returns error without an exception.
                eReturnStatus result = eReturnStatus.error;
                foreach (intObj IdsToDelAttrib in idCollection) {
                    colorIndex++;
                    if (!tree.NODE_SetAsCurrent(IdsToDelAttrib.mVal)) {
                        continue;
                    }

                    XYZW axisP1 = new XYZW();
                    XYZW axisP2 = new XYZW();
                    if (tree.NODE_GetAxisPoints(axisP1, axisP2)) {
                        VecXYZ viewP1 = matrix.MultPoint(new VecXYZ(axisP1.GetX(), axisP1.GetY(), axisP1.GetZ()));
                        VecXYZ viewP2 = matrix.MultPoint(new VecXYZ(axisP2.GetX(), axisP2.GetY(), axisP2.GetZ()));
                        VecXYZ markPoint;
                        // The offset is applied in view space before the 0.01 scale, so an Offset
                        // of 20 moves the point 20 tree units along the axis, or 0.2 after
                        // scaling.
                        if (Position == ePosMarkPosition.LowerLeft) {
                            VecXYZ direction = viewP2 - viewP1;
                            direction.Normalize();
                            markPoint = viewP1 + direction * Offset;
                        }

                        else if (Position == ePosMarkPosition.RightAbove) {
                            VecXYZ backDirection = viewP1 - viewP2;
                            backDirection.Normalize();
                            markPoint = viewP2 + backDirection * Offset;
                        }

                        else {
                            markPoint = viewP1 + (viewP2 - viewP1) * 0.5;
                        }

                        // Scaled to the same units as the other generators before the optional
                        // page transform.
                        markPoint *= 0.01;
                        AttributeW attributeW = tree.NODE_AttribGet(AttribName);
                        if (attributeW != null) {
                            // An attribute value of "-1" produces no mark and leaves the result as
                            // it was.
                            if (attributeW.cVal != "-1") {
                                // Without a partial the point stays in scaled view coordinates.
                                if (gPartial != null) {
                                    markPoint = gPartial.transMatrix.MultPoint(markPoint);
                                    double masure = gPartial.masure;
                                }

                                // Each mark carries number 81006, the same layer number
                                // RefreshSliNumbers clears.
                                Obj2DPosMark obj2DPosMark = new Obj2DPosMark(new VecXY(markPoint.X, markPoint.Y), 81006);
                                obj2DPosMark.text = attributeW.cVal;
                                obj2DPosMark.treeID = -IdsToDelAttrib.mVal;
                                obj2DPosMark.textInd = CaptionSettings.Index_POS;
                                obj2DPosMark.frameType = eObj2DTextFrameTypes.ConnectionToPoint;
                                obj2DPosMark.partialGraphics = gPartial;
                                if (colors[colorIndex] != Color.Empty) {
                                    obj2DPosMark.mEdgeColor = colors[colorIndex];
                                }

                                mGraphics.theExtObjs.Add(obj2DPosMark);
                                // Once nothing_to_create is set it stays set; later marks do not
                                // change it back to created.
                                if (result != eReturnStatus.nothing_to_create) {
                                    result = eReturnStatus.created;
                                }
                            }
                        }

                        else if (tree.NODE_SetAsCurrent(IdsToDelAttrib.mVal)) {
                            // Missing attribute: only nodes numbered 10000 to 10240, except 10203
                            // and 10126 to 10129, switch the result to nothing_to_create.
                            machineNumber = tree.NODE_GetMachineNumber();
                            if (machineNumber >= 10000 && machineNumber <= 10240 && machineNumber != 10203 && machineNumber != 10126 && machineNumber != 10127 && machineNumber != 10128 && machineNumber != 10129) {
                                result = eReturnStatus.nothing_to_create;
                            }
                        }
                    }
                }

                // The whole collected ID list, not only the nodes that lacked the attribute, is
                // handed to the caller.
                if (result == eReturnStatus.nothing_to_create) {
                    IdsToDelAttribs = idCollection;
                }

                return result;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return eReturnStatus.error;
            }
        }

        /// <summary>
        /// Returns a model object for a node's shape. It walks all descendants with machine numbers
        /// 0 to 4999, deletes every one not in the kept set, and sets HGs to 0 on 1100 nodes. If
        /// anything changed it recomputes the solid and builds a new object from it; otherwise it
        /// returns the cached tessellation. The given tree is modified, which is why
        /// ShowRafterLength passes its own copy.
        /// </summary>
        private MBaseObj GetXModelObj(NCTreeStructW tree, int treeID) {
            try {
                bool treeChanged = false;
                // The ID array is taken before the loop, so deletions inside the loop do not
                // shorten it.
                longArrayW longArrayW = tree.BOUGH_GetTreeIDArray(treeID, 0, 4999);
                for (int i = 0; i != longArrayW.Count; i++) {
                    tree.NODE_SetAsCurrent(longArrayW.ItemVal(i));
                    // The default case deletes the node; machine numbers listed with break are
                    // kept unchanged.
                    switch (tree.NODE_GetMachineNumber()) {
                        default:
                            tree.BOUGH_Delete(longArrayW.ItemVal(i), true, false);
                            treeChanged = true;
                            break;
                        case 100:
                        case 103:
                        case 500:
                        case 501:
                        case 900:
                        case 901:
                        case 1001:
                        case 1200:
                        case 1300:
                        case 1700:
                        case 1701:
                        case 1704:
                        case 1705:
                            break;
                        // Nodes numbered 1100 are kept with HGs reset to 0.0, which also counts as
                        // a change.
                        case 1100:
                            tree.NODE_ParameterSet("HGs", 0.0);
                            treeChanged = true;
                            break;
                    }
                }

                // Solid and collection are recomputed for treeID, and the object is built from the
                // solid with index 0.
                if (treeChanged) {
                    tree.SOLID_Compute(treeID);
                    tree.SOLID_CollectionCreate(treeID);
                    return MBaseObj.CreateFromSolid(tree, 0);
                }

                // Unchanged nodes use the shared model cache, so the cache's tessellation is
                // returned for them.
                return beaverMDI.D3DModelCache.FindTesselObj(treeID);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Adds two labels per plate node (machine number 10506) in layout views, one on each side
        /// of the wall axis the plate belongs to. The text comes from the plate's LayerValueOption
        /// attribute. Works on a copy of the tree so the later node selections do not move the main
        /// tree's current node. Returns false when the view, display filter or plate list rules it
        /// out, or on an exception.
        /// </summary>
        private bool ShowWoodPlate(MDIParent MDI, D2DPartialGraphics gPartial, VisualAngles visuAngs) {
            try {
                if (gPartial == null || MDI == null || visuAngs == null || mGraphics == null) {
                    return false;
                }

                // Only layout views are handled, judged by the partial's own view angles rather
                // than visuAngs.
                if (gPartial.mViewAngles.viewTyp != BeaverDll.eViewTypes.View_type_layout) {
                    return false;
                }

                // The active view's display filter must contain 10506, otherwise nothing is
                // created.
                if (!MDI.ActiveChildViewBase.mDisplayFilter.Find(0, 10506)) {
                    return false;
                }

                // Copy of the whole tree, inserted from the root's first client ID.
                NCTreeStructW nCTreeStructW = new NCTreeStructW();
                MDI.NcTree.NODE_SetAsCurrent(0);
                nCTreeStructW.BOUGH_InsertNode(0, true, MDI.NcTree, MDI.NcTree.NODE_ClientGetID(0));
                longArrayW machineNumbers = new longArrayW();
                machineNumbers.Add(10506);
                Color color = Color.FromArgb(mCaptionSettings.Color_TXT_DEFAULT);
                longArrayW plateIDs = nCTreeStructW.BOUGH_GetTreeIDArray(0, machineNumbers);
                if (plateIDs == null || plateIDs.Count < 1) {
                    return false;
                }

                SolidBrush solidBrush = new SolidBrush(color);
                for (int i = 0; i < plateIDs.Count; i++) {
                    int plateID = plateIDs.ItemVal(i);
                    // A plate needs a 2D object in the partial and a visible storey and build
                    // section.
                    if (!IsParentBuildsectionToShow(plateID) || gPartial.mObjs2D.Find(plateID) == null) {
                        continue;
                    }

                    // The plate's 41010 ancestor supplies the axis line and the WY width.
                    int wallID = nCTreeStructW.NODE_FindParent(plateID, 41010);
                    if (!nCTreeStructW.NODE_SetAsCurrent(wallID)) {
                        continue;
                    }

                    XYZW axisP1 = new XYZW();
                    XYZW axisP2 = new XYZW();
                    if (!nCTreeStructW.NODE_GetAxisPoints(axisP1, axisP2)) {
                        continue;
                    }

                    LineXY lineXY = new LineXY(gPartial.transMatrix.MultPointTo2D(new VecXYZ(axisP1.GetX() * 0.01, axisP1.GetY() * 0.01, axisP1.GetZ() * 0.01)), gPartial.transMatrix.MultPointTo2D(new VecXYZ(axisP2.GetX() * 0.01, axisP2.GetY() * 0.01, axisP2.GetZ() * 0.01)));
                    // WY scaled by 0.01, used below to push the second label past the wall's
                    // thickness.
                    double wallWidthM = Common.TreeCNC.GetParameter(nCTreeStructW, "WY") * 0.01;
                    if (nCTreeStructW.NODE_SetAsCurrent(plateID)) {
                        // Read from mMdi.NcTree by ID plateID. The IDs match those of the copy.
                        string text = mMdi.NcTree.NODE_AttribGet("LayerValueOption", plateID);
                        if (text == null) {
                            continue;
                        }

                        string firstLabel = "";
                        string secondLabel = "";
                        // Four ';'-separated fields: field 0 flags the second side, field 1 the
                        // first side, fields 2 and 3 add extra text for second and first. For
                        // example "1;0;;X" gives the "notVisible" string plus " (X)" for the first
                        // label and the plain "visible" string for the second.
                        string[] fields = text.Split(';');
                        bool secondVisible = fields[0] == "1";
                        bool firstVisible = fields[1] == "1";
                        string secondExtraText = fields[2];
                        string firstExtraText = fields[3];
                        if (firstVisible) {
                            firstLabel = mMdi.StrMan.FindStringByKey("visible");
                        }

                        else {
                            firstLabel = mMdi.StrMan.FindStringByKey("notVisible");
                        }

                        if (firstExtraText != "") {
                            firstLabel = firstLabel + " (" + firstExtraText + ")";
                        }

                        if (secondVisible) {
                            secondLabel = mMdi.StrMan.FindStringByKey("visible");
                        }

                        else {
                            secondLabel = mMdi.StrMan.FindStringByKey("notVisible");
                        }

                        if (secondExtraText != "") {
                            secondLabel = secondLabel + " (" + secondExtraText + ")";
                        }

                        // Same axis projection as lineXY, but without a view matrix; only the
                        // partial's transform is used.
                        VecXY pageP1 = gPartial.transMatrix.MultPointTo2D(new VecXYZ(axisP1.GetX() * 0.01, axisP1.GetY() * 0.01, axisP1.GetZ() * 0.01));
                        VecXY pageP2 = gPartial.transMatrix.MultPointTo2D(new VecXYZ(axisP2.GetX() * 0.01, axisP2.GetY() * 0.01, axisP2.GetZ() * 0.01));
                        int index = CaptionSettings.Index_TXT_DEFAULT;
                        double labelOffset = -0.003;
                        LineXY pageLine = new LineXY(pageP1, pageP2);
                        VecXY normalDir = pageLine.GetVerticalDir();
                        if (normalDir == null) {
                            normalDir = new VecXY();
                        }

                        VecXY shift = VecXY.Normalize(normalDir) * (0.003 / gPartial.masure);
                        VecXY shiftedP1 = pageLine.mP1 + shift;
                        VecXY shiftedP2 = pageLine.mP2 + shift;
                        LineXY line = new LineXY(shiftedP1, shiftedP2);
                        // The swap state and the possibly negated offset apply to both labels of
                        // this plate.
                        bool isChanged = CheckDirectionFromString(line, ref labelOffset);
                        Obj2DTextMM obj2DTextMM = new Obj2DTextMM(firstLabel, index, eTextPlacePoint.Centered, new VecXY(line.mP1.X, line.mP1.Y), new VecXY(line.mP2.X, line.mP2.Y), labelOffset, solidBrush);
                        ComputePlacepoint(obj2DTextMM, line, labelOffset, isChanged);
                        obj2DTextMM.treeID = -plateID;
                        obj2DTextMM.partialGraphics = gPartial;
                        mGraphics.theExtObjs.Add(obj2DTextMM);
                        // The second label goes to the opposite side, further out by the wall
                        // width: for example an offset of -0.003 becomes 0.003, and with
                        // wallWidthM 0.2 and mMasure 50 it grows to 0.007.
                        labelOffset = 0.0 - labelOffset;
                        if (labelOffset < 0.0) {
                            labelOffset -= wallWidthM / gPartial.mMasure;
                        }

                        else {
                            labelOffset += wallWidthM / gPartial.mMasure;
                        }

                        // Same line and flip state as the first label; only the text and offset
                        // differ.
                        obj2DTextMM = new Obj2DTextMM(secondLabel, index, eTextPlacePoint.Centered, new VecXY(line.mP1.X, line.mP1.Y), new VecXY(line.mP2.X, line.mP2.Y), labelOffset, solidBrush);
                        ComputePlacepoint(obj2DTextMM, line, labelOffset, isChanged);
                        obj2DTextMM.treeID = -plateID;
                        obj2DTextMM.partialGraphics = gPartial;
                        mGraphics.theExtObjs.Add(obj2DTextMM);
                    }
                }

                return true;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds one length or dimension label per visible rafter node. The length is the longer of
        /// two model edges found along the rafter's top-face axes. The dimension is the WY/HZ pair.
        /// Nodes come from a copy of the tree because GetXModelObj deletes nodes from the tree it
        /// receives. Returns false when both flags are off, the display filter excludes the rafter
        /// groups, no rafters exist, or an exception occurs.
        /// </summary>
        private bool ShowRafterLength(MDIParent MDI, D2DPartialGraphics gPartial, VisualAngles visuAngs, bool length, bool dimension) {
            try {
                if ((!length && !dimension) || gPartial == null || MDI == null || visuAngs == null || mGraphics == null) {
                    return false;
                }

                // Display filter item 0 must be shown, and the filter must contain 10006 or 10031.
                if (!MDI.ActiveChildViewBase.mDisplayFilter.GetDisplayFilterItem(0).mShow) {
                    return false;
                }

                // The two filter numbers each enable a separate group of machine numbers below.
                if (!MDI.ActiveChildViewBase.mDisplayFilter.Find(0, 10006) && !MDI.ActiveChildViewBase.mDisplayFilter.Find(0, 10031)) {
                    return false;
                }

                // Copy of the main tree; GetXModelObj and NODE_SetAsCurrent act on this copy only.
                NCTreeStructW nCTreeStructW = new NCTreeStructW();
                MDI.NcTree.NODE_SetAsCurrent(0);
                nCTreeStructW.BOUGH_InsertNode(0, true, MDI.NcTree, MDI.NcTree.NODE_ClientGetID(0));
                Matrix43 matrix = visuAngs.GetViewMatrix();
                matrix *= gPartial.transMatrix;
                Color color;
                longArrayW machineNumbers = new longArrayW();
                // 10006 in the filter adds its group of five machine numbers, 10031 adds its group
                // of four; both groups can be active together.
                if (MDI.ActiveChildViewBase.mDisplayFilter.Find(0, 10006)) {
                    machineNumbers.Add(10007);
                    machineNumbers.Add(10011);
                    machineNumbers.Add(10006);
                    machineNumbers.Add(10026);
                    machineNumbers.Add(10027);
                }

                if (MDI.ActiveChildViewBase.mDisplayFilter.Find(0, 10031)) {
                    machineNumbers.Add(10032);
                    machineNumbers.Add(10031);
                    machineNumbers.Add(10033);
                    machineNumbers.Add(10034);
                }

                color = Color.FromArgb(mCaptionSettings.Color_LEN_PART);
                longArrayW rafterIDs = nCTreeStructW.BOUGH_GetTreeIDArray(0, machineNumbers);
                if (rafterIDs == null || rafterIDs.Count < 1) {
                    return false;
                }

                SolidBrush brush = new SolidBrush(color);
                for (int i = 0; i < rafterIDs.Count; i++) {
                    int rafterID = rafterIDs.ItemVal(i);
                    // The visibility test uses the main tree's data by ID, while selection uses
                    // the copy.
                    if (!IsParentBuildsectionToShow(rafterID) || !nCTreeStructW.NODE_SetAsCurrent(rafterID)) {
                        continue;
                    }

                    // GetXModelObj may delete descendants of this rafter from the copy and
                    // recompute its solid.
                    MBaseObj modelObj = GetXModelObj(nCTreeStructW, rafterID);
                    if (modelObj == null) {
                        continue;
                    }

                    // Nodes without a top page (result below 1) are skipped.
                    int topPage = NcCollisionCollectionW.GetTopPage(nCTreeStructW, rafterID);
                    if (topPage < 1) {
                        continue;
                    }

                    // Two axes on the top page, at Y 0 and at sizeY, scaled by 0.01 to match the
                    // model coordinates.
                    FormularCut formularCut = new FormularCut(nCTreeStructW, rafterID, FormularCut.Page(topPage));
                    EqRay rayInLine = formularCut.GetAxis(0.0, 0.0) * 0.01;
                    EqRay sizeYAxis = formularCut.GetAxis(formularCut.sizeY, 0.0) * 0.01;
                    // Each axis is matched to the model's vertices with tolerance 0.0001; either
                    // match failing skips the rafter.
                    EqRay edgeFromModel = GetEdgeFromModel(modelObj, rayInLine, 0.0001);
                    EqRay sizeYEdge = GetEdgeFromModel(modelObj, sizeYAxis, 0.0001);
                    if (edgeFromModel == null || sizeYEdge == null) {
                        continue;
                    }

                    // The longer of the two edges, scaled back by 100; for example edges of 4.2
                    // and 4.35 give 435.
                    double edgeLength = Math.Max(edgeFromModel.Dir.Length(), sizeYEdge.Dir.Length()) * 100.0;
                    string text = "";
                    if (length) {
                        text = ProjectData.ConvertToText(edgeLength, false);
                    }

                    double WY;
                    double HZ;
                    // Dimension text is added only when both WY and HZ parameters exist, preceded
                    // by "/" when a length is already present.
                    if (dimension && GetTimberDimension(nCTreeStructW, rafterID, out WY, out HZ)) {
                        if (length) {
                            text += "/";
                        }

                        text += ProjectData.ConvertToText(WY, false);
                        text += "/";
                        text += ProjectData.ConvertToText(HZ, false);
                    }

                    int index = CaptionSettings.Index_LEN_PART;
                    double dist = -0.0005;
                    VecXY firstP1 = new VecXY(matrix.MultPoint(edgeFromModel.Org));
                    VecXY firstP2 = new VecXY(matrix.MultPoint(edgeFromModel.NewP2));
                    VecXY secondP1 = new VecXY(matrix.MultPoint(sizeYEdge.Org));
                    VecXY secondP2 = new VecXY(matrix.MultPoint(sizeYEdge.NewP2));
                    // Endpoints are ordered so each line runs towards larger page X.
                    LineXY line = ((firstP2.X - firstP1.X > 0.0) ? new LineXY(firstP1, firstP2) : new LineXY(firstP2, firstP1));
                    LineXY secondLine = ((secondP2.X - secondP1.X > 0.0) ? new LineXY(secondP1, secondP2) : new LineXY(secondP2, secondP1));
                    nCTreeStructW.NODE_SetAsCurrent(rafterID);
                    Obj2DPartProps obj2DPartProps = new Obj2DPartProps(text, index, line, secondLine, dist, brush);
                    obj2DPartProps.treeID = -rafterID;
                    obj2DPartProps.partialGraphics = gPartial;
                    mGraphics.theExtObjs.Add(obj2DPartProps);
                }

                return true;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds length and dimension labels for one timber group chosen by typ, read from the main
        /// tree. A node qualifies when it has a 2D object in graphics2D.theObjs, an active
        /// tessellation and a top page. Its length is the X extent of its local box, and the label
        /// class and placement depend on typ. Returns false when both flags are off, typ is
        /// unknown, no nodes match, or an exception occurs.
        /// </summary>
        private bool ShowTimberLength(MDIParent MDI, D2DPartialGraphics gPartial, VisualAngles visuAngs, eAutomaticTextTyp typ, bool length, bool dimension) {
            try {
                if ((!length && !dimension) || gPartial == null || MDI == null || visuAngs == null || mGraphics == null) {
                    return false;
                }

                NCTreeStructW tree = MDI.NcTree;
                Matrix43 matrix = visuAngs.GetViewMatrix();
                matrix *= gPartial.transMatrix;
                Color color;
                byte index;
                string ukCaption = "";
                eTextPlacePoint placePoint = eTextPlacePoint.RightBelow;
                longArrayW machineNumbers = new longArrayW();
                // typ picks the machine numbers, caption index and colour; only Purlin reads the
                // "uk" caption.
                switch (typ) {
                    case eAutomaticTextTyp.TimberWork:
                        machineNumbers.Add(10004);
                        machineNumbers.Add(10023);
                        machineNumbers.Add(10022);
                        machineNumbers.Add(10001);
                        index = CaptionSettings.Index_LEN_TIMBERWORK;
                        color = Color.FromArgb(CaptionSettings.Color_LEN_TIMBERWORK);
                        break;
                    case eAutomaticTextTyp.Purlin:
                        machineNumbers.Add(10008);
                        index = CaptionSettings.Index_LEN_PURLIN;
                        color = Color.FromArgb(CaptionSettings.Color_LEN_PURLIN);
                        ukCaption = MDI.StrMan.FindStringByKey("uk");
                        break;
                    // Collarbeam and Ridgestrap share one node list; the switch at the end tells
                    // them apart by their fourth ancestor.
                    case eAutomaticTextTyp.Collarbeam:
                    case eAutomaticTextTyp.Ridgestrap:
                        machineNumbers.Add(10010);
                        machineNumbers.Add(10024);
                        machineNumbers.Add(10025);
                        index = CaptionSettings.Index_LEN_COLLAR;
                        color = Color.FromArgb(CaptionSettings.Color_LEN_COLLAR);
                        break;
                    case eAutomaticTextTyp.RoofCladding:
                        machineNumbers.Add(10205);
                        machineNumbers.Add(10204);
                        index = CaptionSettings.Index_LEN_TIMBERWORK;
                        color = Color.FromArgb(CaptionSettings.Color_LEN_TIMBERWORK);
                        break;
                    default:
                        return false;
                }

                // Unlike ShowRafterLength this uses the main tree, so current-node changes here
                // affect it directly.
                longArrayW timberIDs = tree.BOUGH_GetTreeIDArray(0, machineNumbers);
                if (timberIDs == null || timberIDs.Count < 1) {
                    return false;
                }

                SolidBrush brush = new SolidBrush(color);
                for (int i = 0; i < timberIDs.Count; i++) {
                    int timberID = timberIDs.ItemVal(i);
                    tree.NODE_SetAsCurrent(timberID);
                    // Only nodes already drawn in graphics2D get a label.
                    if (graphics2D.theObjs.Find(timberID) == null) {
                        continue;
                    }

                    // The tessellation must exist and be active in the main view.
                    MBaseObj modelObj = MDI.view.FindTesselObj(timberID);
                    if (modelObj == null || !modelObj.mIsActiveToView) {
                        continue;
                    }

                    int topPage = NcCollisionCollectionW.GetTopPage(tree, timberID);
                    if (topPage < 1) {
                        continue;
                    }

                    FormularCut formularCut = new FormularCut(tree, timberID, FormularCut.Page(topPage));
                    EqRay firstAxis = formularCut.GetAxis(0.0, 0.0) * 0.01;
                    EqRay secondAxis = formularCut.GetAxis(formularCut.sizeY, 0.0) * 0.01;
                    double dist = -0.0005;
                    VecXY firstP1 = new VecXY(matrix.MultPoint(firstAxis.Org));
                    VecXY firstP2 = new VecXY(matrix.MultPoint(firstAxis.NewP2));
                    VecXY secondP1 = new VecXY(matrix.MultPoint(secondAxis.Org));
                    VecXY secondP2 = new VecXY(matrix.MultPoint(secondAxis.NewP2));
                    // Lines are ordered left to right like the rafter lines.
                    LineXY line = ((firstP2.X - firstP1.X > 0.0) ? new LineXY(firstP1, firstP2) : new LineXY(firstP2, firstP1));
                    LineXY secondLine = ((secondP2.X - secondP1.X > 0.0) ? new LineXY(secondP1, secondP2) : new LineXY(secondP2, secondP1));
                    bool showLength = length;
                    // When both projected axes are shorter than 0.001 the piece is seen end-on, so
                    // the length is left out even if requested.
                    if (line.Dir.Length() < 0.001 && secondLine.Dir.Length() < 0.001) {
                        showLength = false;
                    }

                    XYZW pMax = new XYZW();
                    XYZW pMin = new XYZW();
                    // The length is the box's X extent; the box's Y and Z extents are used for the
                    // dimension when WY or HZ is missing.
                    tree.NODE_GetBox(true, pMin, pMax, false);
                    string labelText = "";
                    if (showLength) {
                        labelText = ProjectData.ConvertToText(pMax.GetX() - pMin.GetX(), false);
                    }

                    // Roof cladding never shows a dimension.
                    if (dimension && typ != eAutomaticTextTyp.RoofCladding) {
                        if (showLength) {
                            labelText += "/";
                        }

                        // Missing WY or HZ parameters fall back to the box extents in Y and Z.
                        if (!GetTimberDimension(tree, timberID, out var WY, out var HZ)) {
                            WY = pMax.GetY() - pMin.GetY();
                            HZ = pMax.GetZ() - pMin.GetZ();
                        }

                        labelText += ProjectData.ConvertToText(WY, false);
                        labelText += "/";
                        labelText += ProjectData.ConvertToText(HZ, false);
                    }

                    // A cladLen attribute is appended after " / "; its value is parsed with
                    // double.Parse in the current culture.
                    if (typ == eAutomaticTextTyp.RoofCladding) {
                        AttributeW attributeW = tree.NODE_AttribGet("cladLen");
                        if (attributeW != null) {
                            labelText = labelText + " / " + ProjectData.ConvertToText(double.Parse(attributeW.cVal), false);
                        }
                    }

                    // The "uk" height is appended only for purlins whose first axis has no Z
                    // component, that is whose axis lies flat.
                    if (typ == eAutomaticTextTyp.Purlin && Math.Abs(0.0 - firstAxis.Dir.Z) < 0.0001) {
                        labelText += " ";
                        labelText += ukCaption;
                        labelText += ": ";
                        labelText += ProjectData.ConvertToText(formularCut.GetAxis(0.0, formularCut.sizeZ).Org.Z, false);
                    }

                    // Every type except the three named cases, TimberWork among them, gets an
                    // Obj2DTimberWorkProps label.
                    switch (typ) {
                        default: {
                            Obj2DTimberWorkProps obj2DTimberWorkProps = new Obj2DTimberWorkProps(labelText, index, line, secondLine, dist, brush);
                            obj2DTimberWorkProps.treeID = -timberID;
                            obj2DTimberWorkProps.partialGraphics = gPartial;
                            mGraphics.theExtObjs.Add(obj2DTimberWorkProps);
                            break;
                        }
                        case eAutomaticTextTyp.RoofCladding: {
                            // The label is moved from the first line towards the second by half
                            // their distance; GetVerticalDir gives the perpendicular.
                            double distanePointLine = VecXY.GetDistanePointLine(line.mP1, line.mP2, secondLine.mP1);
                            VecXY pullVector = line.GetVerticalDir();
                            pullVector.Normalize();
                            pullVector *= distanePointLine * 0.5;
                            VecXYZ placeCoordinate;
                            // placePoint is RightBelow on entry, so this branch is the one taken:
                            // centred at the midpoint, pulled halfway towards secondLine.
                            if (placePoint == eTextPlacePoint.RightBelow) {
                                placePoint = eTextPlacePoint.Centered;
                                placeCoordinate = new VecXYZ(line.mP1 + line.Dir * 0.5);
                            }
                            else if (placePoint == eTextPlacePoint.Centered) {
                                placePoint = eTextPlacePoint.RightAbove;
                                placeCoordinate = new VecXYZ(line.mP1 + line.Dir * 0.3);
                            }
                            else {
                                placePoint = eTextPlacePoint.RightBelow;
                                placeCoordinate = new VecXYZ(line.mP1 + line.Dir * 0.7);
                            }

                            placeCoordinate.X -= pullVector.X;
                            placeCoordinate.Y -= pullVector.Y;
                            // Text angle in degrees from the first line's direction.
                            double aPlaceTextAngle = Math.Atan2(line.Dir.Y, line.Dir.X) / Math.PI * 180.0;
                            Obj2DRoofCladdingProps obj2DRoofCladdingProps = new Obj2DRoofCladdingProps(labelText, index, placePoint, placeCoordinate, aPlaceTextAngle, brush);
                            obj2DRoofCladdingProps.treeID = -timberID;
                            obj2DRoofCladdingProps.partialGraphics = gPartial;
                            mGraphics.theExtObjs.Add(obj2DRoofCladdingProps);
                            break;
                        }
                        case eAutomaticTextTyp.Purlin: {
                            Obj2DPurlinProps obj2DPurlinProps = new Obj2DPurlinProps(labelText, index, line, secondLine, dist, brush);
                            obj2DPurlinProps.treeID = -timberID;
                            obj2DPurlinProps.partialGraphics = gPartial;
                            mGraphics.theExtObjs.Add(obj2DPurlinProps);
                            break;
                        }
                        // A collar label is created only when the node's fourth ancestor has
                        // machine number 80130.
                        case eAutomaticTextTyp.Collarbeam: {
                            tree.NODE_SetCurrent(tree.NODE_GetParentID(timberID, 4));
                            tree.NODE_GetName();
                            if (tree.NODE_GetMachineNumber() != 80130) {
                                break;
                            }
                            Obj2DCollarProps obj2DCollarProps = new Obj2DCollarProps(labelText, index, line, secondLine, dist, brush);
                            obj2DCollarProps.treeID = -timberID;
                            obj2DCollarProps.partialGraphics = gPartial;
                            mGraphics.theExtObjs.Add(obj2DCollarProps);
                            break;
                        }
                        // The ridgestrap label needs the opposite result: a fourth ancestor that
                        // is not 80130.
                        case eAutomaticTextTyp.Ridgestrap:
                            tree.NODE_SetCurrent(tree.NODE_GetParentID(timberID, 4));
                            if (tree.NODE_GetMachineNumber() != 80130) {
                                Obj2DCollarProps ridgestrapProps = new Obj2DCollarProps(labelText, index, line, secondLine, dist, brush);
                                ridgestrapProps.treeID = -timberID;
                                ridgestrapProps.partialGraphics = gPartial;
                                mGraphics.theExtObjs.Add(ridgestrapProps);
                            }

                            break;
                    }
                }

                return true;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Finds a model edge lying on a given line. It projects every triangle vertex of a
        /// SolidTesselObj onto the line and keeps the foot points of vertices within dTol of it. It
        /// returns the segment between the extreme foot points. Fewer than two hits, a segment
        /// shorter than 0.00001, an exception or any other object type gives null.
        /// </summary>
        private EqRay GetEdgeFromModel(MBaseObj obj, EqRay rayInLine, double dTol) {
            try {
                if (obj == null || rayInLine == null) {
                    return null;
                }

                double lambda = 0.0;
                VecXYZCollection vecXYZCollection = new VecXYZCollection();
                // Objects that are not SolidTesselObj leave the collection empty and end with
                // null.
                if (obj is SolidTesselObj) {
                    foreach (SolidTesselSurface mSurface in ((SolidTesselObj)obj).mSurfaces) {
                        for (int i = 0; i < mSurface.mCntTriangles; i++) {
                            for (int j = 0; j < 3; j++) {
                                VecXYZ vectorRef = mSurface.mArray[i].getVectorRef(j);
                                // lambda is filled by SounderPoint but recomputed below, so only
                                // the foot point matters here.
                                VecXYZ footPoint = VecXYZ.SounderPoint(vectorRef, rayInLine.Org, rayInLine.Dir, ref lambda);
                                if (vectorRef.GetDistanceTo(footPoint) < Math.Abs(dTol)) {
                                    vecXYZCollection.Add(footPoint);
                                }
                            }
                        }
                    }
                }

                // At least two vertices must lie on the line to form an edge.
                if (vecXYZCollection.Count < 2) {
                    return null;
                }

                // Sentinels larger than any expected parameter, so the first point sets both the
                // minimum and the maximum.
                double minLambda = 1E+16;
                double maxLambda = -1E+16;
                VecXYZ minPoint = new VecXYZ();
                VecXYZ maxPoint = new VecXYZ();
                foreach (VecXYZ item in vecXYZCollection) {
                    lambda = EqRay.GetLambdaSounder(rayInLine, item);
                    if (lambda < minLambda) {
                        minLambda = lambda;
                        minPoint = new VecXYZ(item);
                    }

                    if (lambda > maxLambda) {
                        maxLambda = lambda;
                        maxPoint = new VecXYZ(item);
                    }
                }

                // Example: hits at parameters 0.1, 0.5 and 3.8 give an edge from the point at 0.1
                // to the one at 3.8; identical extremes give null.
                if (minPoint.GetDistanceTo(maxPoint) < 1E-05) {
                    return null;
                }

                // The returned ray runs from the lowest to the highest parameter, so its direction
                // matches rayInLine.
                return new EqRay(true, minPoint, maxPoint);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Computes the reference plane for referencePlane. The plane is perpendicular to the
        /// viewing direction, taken as the view Z axis mapped back into model space. In layout
        /// views it passes through the current build section's level scaled by 0.01; in other views
        /// it passes through the model cache's object centre. Missing inputs or an exception give a
        /// default EqPlane.
        /// </summary>
        private EqPlane CalcRefPlane() {
            try {
                if (MdiParent == null || mVisualAngles == null) {
                    return new EqPlane();
                }

                VecXYZ planeOrigin = new VecXYZ(0.0, 0.0, 0.0);
                // If GetNiveau fails the origin stays at Z 0; for example a level of 250 gives Z
                // 2.5.
                if (mVisualAngles.viewTyp == eViewTypes.View_type_layout) {
                    double niveau = 0.0;
                    if (beaverMDI.project.GetNiveau(beaverMDI.project.CurrentBuildSectionID, ref niveau)) {
                        planeOrigin.Z = niveau / 100.0;
                    }
                }
                else {
                    // Other views use the cached model centre as the plane's point.
                    VecXYZ objectCenter = beaverMDI.mProject.D3DModelCache.ObjectCenter;
                    planeOrigin = new VecXYZ(objectCenter.X, objectCenter.Y, objectCenter.Z);
                }

                // The inverse view matrix turns the screen normal (0, 0, 1) into a model-space
                // normal.
                VecXYZ normal = Matrix43.Invert(mVisualAngles.GetViewMatrix()).MultNormal(new VecXYZ(0.0, 0.0, 1.0));
                return new EqPlane(planeOrigin, normal);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return new EqPlane();
            }
        }

        /// <summary>
        /// Reads the WY and HZ parameters of a node as width and height. Both outputs are 0 first,
        /// and true is returned only when both parameters exist. An exception is logged and gives
        /// false.
        /// </summary>
        private bool GetTimberDimension(NCTreeStructW tree, int timID, out double width, out double height) {
            // Out values are set before the try, so callers can use them even after false.
            width = (height = 0.0);
            try {
                tree.NODE_SetAsCurrent(timID);
                ParameterW wyParam = tree.NODE_ParameterGet("WY");
                ParameterW hzParam = tree.NODE_ParameterGet("HZ");
                if (wyParam == null || hzParam == null) {
                    return false;
                }

                width = wyParam.dVal;
                height = hzParam.dVal;
                return true;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }

            return false;
        }

        #region thegrawers (Get)

        /// <summary>
        /// Clears layer 81019 and rebuilds the CNC texts from the CNC_Text attribute; placement
        /// comes from the attribute, so position and offset are not used in text mode.
        /// </summary>
        public override void RefreshCncText() {
            try {
                // SetInternLayer selects the layer that the following additions to theExtObjs
                // belong with, and Clear removes the previous labels first.
                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Txt-Cnc"), 81019).Clear();
                GenerateCncMarks(mProjectTree, GetProjectLayout(), GetVisualAngles(), "CNC_Text", ePosMarkPosition.LowerLeft, 0.0, 0, isText: true);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Area measurement for a user view tied to mValidID. It outlines the node's polygon and
        /// its sub-polygons with edge lengths, corner angles and one caption per sub-polygon. It
        /// adds a summary caption with gross area, net area (gross minus sub-polygons), perimeter
        /// and material, then the roof tile list. Returns the vertical space used by the summary,
        /// or 0.0 when the partial has no objects or on an exception.
        /// </summary>
        public double RefreshArea3DMeasure() {
            try {
                D2DPartialGraphics d2DPartialGraphics = mGraphics[PartialItem];
                if (d2DPartialGraphics.mObjs2D == null) {
                    return 0.0;
                }

                VecXY captionPoint = null;
                VecXY nextCorner = null;
                List<VecXY> points = new List<VecXY>();
                RectangleXY rectangleXY;
                Color color = Color.FromArgb(CaptionSettings.Color_TXT_ROOF);
                stringCollection stringCollection = new stringCollection();
                string areaPrefix = " " + beaverMDI.StrMan.FindStringByKey("area") + " = ";
                string perimeterPrefix = " " + beaverMDI.StrMan.FindStringByKey("Peri") + " = ";
                double edgeTextAngle;
                double num3 = 0.0;
                double area = 0.0;
                double perimeter = 0.0;
                // Text height of the roof caption font, used to space the summary caption and the
                // per-polygon captions.
                double textHeight = mGraphics.theDevice.normTableStyles.mFontList[CaptionSettings.Index_TXT_ROOF].mHeightM;
                int validID = mValidID;
                mProjectTree.NODE_SetCurrent(validID);
                int machineNumber = mProjectTree.NODE_GetMachineNumber();
                longArrayW machineNumbers = new longArrayW();
                machineNumbers.Add(4005);
                // Machine number 4000 is searched for only when the validated node is outside
                // 40000 to 40006.
                if (machineNumber < 40000 || machineNumber > 40006) {
                    machineNumbers.Add(4000);
                }

                machineNumbers.Add(80451);
                machineNumbers.Add(80452);
                machineNumbers.Add(80453);
                machineNumbers.Add(80454);
                machineNumbers.Add(80455);
                // Sub-polygons of the listed machine numbers below the validated node.
                longArrayW polygonIDs = mProjectTree.BOUGH_GetTreeIDArray(validID, machineNumbers);
                // The validated node is added last, so area and perimeter after the loop are its own
                // area and perimeter.
                polygonIDs.Add(validID);
                // Set for each sub-polygon so that it gets one caption at its first suitable edge.
                bool needsCaption = false;
                // Layer 81044 is cleared and also receives the tile list from CreateRoofTileList.
                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Vermass"), 81044).Clear();
                for (int i = 0; i != polygonIDs.Count; i++) {
                    mProjectTree.NODE_SetCurrent(polygonIDs.ItemVal(i));
                    PolygonW polygonW = mProjectTree.PLATE_GetPolygon();
                    if (polygonW == null) {
                        continue;
                    }

                    // area and perimeter are overwritten per polygon, so after the loop they hold
                    // the validated node's values.
                    area = polygonW.ComputeArea();
                    perimeter = polygonW.ComputePerimeter();
                    // Only sub-polygon areas are added to num3, which becomes the sum to subtract
                    // for the net area.
                    if (polygonIDs.ItemVal(i) != validID) {
                        num3 += area;
                        needsCaption = true;
                    }

                    points.Clear();
                    for (int j = 0; j != polygonW.Count; j++) {
                        points.Add(new VecXY(polygonW.Item(j)));
                    }

                    // The first two points are appended again so points[k + 1] and points[k + 2]
                    // exist for the last edges.
                    points.Add(points[0]);
                    points.Add(points[1]);
                    VecXY corner = null;
                    for (int k = 0; k != polygonW.Count; k++) {
                        VecXY vecXY2 = points[k + 1] - points[k];
                        VecXY prevCorner;
                        // On the first edge all three corners are transformed; afterwards the
                        // window moves on by one and only the next corner is transformed.
                        if (corner == null) {
                            prevCorner = d2DPartialGraphics.mTransMatrix.MultPoint2(points[k] * 0.01);
                            corner = d2DPartialGraphics.mTransMatrix.MultPoint2(points[k + 1] * 0.01);
                            nextCorner = d2DPartialGraphics.mTransMatrix.MultPoint2(points[k + 2] * 0.01);
                        }
                        else {
                            // prevCorner and corner are page points of points[k] and points[k +
                            // 1], matching the edge vector vecXY2.
                            prevCorner = corner;
                            corner = new VecXY(nextCorner);
                            nextCorner = d2DPartialGraphics.mTransMatrix.MultPoint2(points[k + 2] * 0.01);
                        }

                        // The caption goes at the start of the first edge whose Y component is
                        // below -0.1 in tree units, and needsCaption is then reset.
                        if (needsCaption && vecXY2.Y < -0.1) {
                            stringCollection.Clear();
                            stringCollection.Add(mProjectTree.NODE_GetName());
                            stringCollection.Add(areaPrefix + ProjectData.ConvertQuadratToText(area * 0.0001));
                            stringCollection.Add(perimeterPrefix + ProjectData.ConvertToText(perimeter));
                            Obj2DCaption obj2DCaption = new Obj2DCaption(prevCorner, new VecXY(prevCorner.X + 0.001, prevCorner.Y - textHeight - 0.002), stringCollection, 81044);
                            obj2DCaption.mTextInd = CaptionSettings.Index_TXT_ROOF;
                            obj2DCaption.mEdgeColor = (obj2DCaption.mFillColor = color);
                            obj2DCaption.mLineDist *= -1.0;
                            obj2DCaption.partialGraphics = d2DPartialGraphics;
                            mGraphics.theExtObjs.Add(obj2DCaption);
                            needsCaption = false;
                        }

                        // A corner angle is drawn only when DotAbs of the two adjacent edge
                        // vectors exceeds 1e-7.
                        if (VecXY.DotAbs(prevCorner - corner, nextCorner - corner) > 1E-07) {
                            Obj2DMeasureAngle obj2DMeasureAngle = new Obj2DMeasureAngle(corner, prevCorner, nextCorner, corner, mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.eAU_Full360);
                            obj2DMeasureAngle.mFilterNumber = 81044;
                            obj2DMeasureAngle.mShowLineToAnglePoint = false;
                            obj2DMeasureAngle.mTextInd = CaptionSettings.Index_TXT_ROOF;
                            obj2DMeasureAngle.mEdgeColor = (obj2DMeasureAngle.mFillColor = color);
                            obj2DMeasureAngle.partialGraphics = d2DPartialGraphics;
                            mGraphics.theExtObjs.Add(obj2DMeasureAngle);
                        }

                        // Edge text angle in degrees, taken from the unscaled edge vector.
                        edgeTextAngle = Math.Atan2(vecXY2.Y, vecXY2.X) / Math.PI * 180.0;
                        string text = ProjectData.ConvertToText(vecXY2.Length(), false);
                        // The text anchor is the edge midpoint moved 0.0007 along the normalised
                        // (Y, -X) perpendicular of the edge.
                        vecXY2 = new VecXY((prevCorner.X + corner.X) * 0.5, (prevCorner.Y + corner.Y) * 0.5) + VecXY.Normalize(vecXY2.Y, 0.0 - vecXY2.X) * 0.0007;
                        eTextPlacePoint placePoint;
                        // Angles beyond 90.1 or below -89.9 are turned by 180 and anchored
                        // top_left so the text stays upright; for example 135 becomes 315.
                        if (edgeTextAngle > 90.1 || edgeTextAngle < -89.9) {
                            edgeTextAngle += 180.0;
                            placePoint = BeaverDll.View2D.eTextPlacePoint.top_left;
                        }
                        else {
                            placePoint = BeaverDll.View2D.eTextPlacePoint.bottom_left;
                        }

                        Obj2DTextMM obj2DTextMM = new Obj2DTextMM(text, CaptionSettings.Index_TXT_ROOF, placePoint, new VecXYZ(vecXY2), edgeTextAngle, null);
                        obj2DTextMM.mFilterNumber = 81044;
                        obj2DTextMM.mEdgeColor = (obj2DTextMM.mFillColor = color);
                        obj2DTextMM.partialGraphics = d2DPartialGraphics;
                        mGraphics.theExtObjs.Add(obj2DTextMM);
                    }
                }

                // Net area = validated polygon area minus all sub-polygon areas; for example
                // 200000 minus 30000 and 20000 gives 150000, shown as 15 after the 0.0001 factor.
                num3 = area - num3;
                area = Math.Round(area * 0.0001, 3);
                num3 = Math.Round(num3 * 0.0001, 3);
                perimeter = Math.Round(perimeter, 3);
                rectangleXY = d2DPartialGraphics.mObjs2D.GetBox();
                // The summary caption sits above the objects' bounding box, raised by (0.006 + 8
                // text heights) times mMasure before the transform.
                captionPoint = d2DPartialGraphics.mTransMatrix.MultPoint2(rectangleXY.Left, rectangleXY.Top + (0.006 + textHeight * 8.0) * d2DPartialGraphics.mMasure);
                stringCollection.Clear();
                stringCollection.Add(mProjectTree.NODE_GetName());
                stringCollection.Add(" " + beaverMDI.StrMan.FindStringByKey("AreaBru") + " = " + ProjectData.ConvertQuadratToText(area));
                stringCollection.Add(" " + beaverMDI.StrMan.FindStringByKey("AreaNet") + " = " + ProjectData.ConvertQuadratToText(num3));
                stringCollection.Add(" " + beaverMDI.StrMan.FindStringByKey("Peri") + " = " + ProjectData.ConvertToText(perimeter));
                AttributeW attributeW = mProjectTree.NODE_AttribGet("Material");
                if (attributeW != null) {
                    stringCollection.Add("");
                    stringCollection.Add(" " + beaverMDI.StrMan.FindStringByKey("Material") + ": " + attributeW.cVal);
                }

                // The caption has no start point and shows a connection line.
                Obj2DCaption summaryCaption = new Obj2DCaption(null, captionPoint, stringCollection, 81044);
                summaryCaption.showConnectionLine = true;
                summaryCaption.mTextInd = CaptionSettings.Index_TXT_ROOF;
                summaryCaption.mEdgeColor = (summaryCaption.mFillColor = color);
                summaryCaption.mLineDist *= -1.0;
                summaryCaption.partialGraphics = d2DPartialGraphics;
                mGraphics.theExtObjs.Add(summaryCaption);
                // The tile list uses the same colour and partial as the area captions.
                CreateRoofTileList(mValidID, color, d2DPartialGraphics);
                mGraphics.SetCurrentLayer();
                if (mGraphics.mViewBox != null) {
                    Repaint(true);
                }

                // Height taken by the summary block: 0.006 plus nine text heights minus the
                // negated line distance.
                return 0.006 + textHeight * 9.0 - summaryCaption.mLineDist;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return 0.0;
            }
        }

        /// <summary>
        /// Labels area groups in a view. Each GROUP object whose filter number matches filter
        /// (80400 also accepts 80410, 80411, 80414 and 80415) is labelled once per tree ID. The
        /// caption gives gross area, net area after subtracting cut-out polygons, perimeter and,
        /// for roof groups, pitch. Plate groups with filter 10503 get their size instead. Returns
        /// 1.0 when the extended objects are not empty and 0.0 otherwise or on an exception.
        /// </summary>
        public double RefreshArea3DMeasureView(int filter, int obj2dMachine, string textKey, MDIParent mdi) {
            try {
                D2DPartialGraphics d2DPartialGraphics = mGraphics[PartialItem];
                if (d2DPartialGraphics.mObjs2D == null) {
                    return 0.0;
                }

                List<int> labelledIDs = new List<int>();
                Matrix43 matrix = mVisualAngles.GetViewMatrix();
                matrix *= d2DPartialGraphics.transMatrix;
                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey(textKey), obj2dMachine).Clear();
                for (int i = 0; i < d2DPartialGraphics.mObjs2D.Count; i++) {
                    // Only GROUP objects are labelled; their tree ID identifies the polygon node.
                    if (d2DPartialGraphics.mObjs2D[i].typ != eObj2DTypes.GROUP) {
                        continue;
                    }

                    // A non-matching filter number is skipped unless filter is 80400 and the
                    // object's number is one of the four accepted ones.
                    if (d2DPartialGraphics.mObjs2D[i].mFilterNumber != filter && (filter != 80400 || (d2DPartialGraphics.mObjs2D[i].mFilterNumber != 80415 && d2DPartialGraphics.mObjs2D[i].mFilterNumber != 80411 && d2DPartialGraphics.mObjs2D[i].mFilterNumber != 80410 && d2DPartialGraphics.mObjs2D[i].mFilterNumber != 80414))) {
                        continue;
                    }

                    // Several GROUP objects can share a node; the list ensures one caption per
                    // node.
                    int groupNodeID = d2DPartialGraphics.mObjs2D[i].mTreeID;
                    if (labelledIDs.Contains(groupNodeID)) {
                        continue;
                    }

                    labelledIDs.Add(groupNodeID);
                    mProjectTree.NODE_SetCurrent(groupNodeID);
                    Obj2DCaption obj2DCaption = null;
                    stringCollection stringCollection = new stringCollection();
                    double grossArea = 0.0;
                    double perimeter = 0.0;
                    double num4 = 0.0;
                    double pitch = 0.0;
                    longArrayW machineNumbers = new longArrayW();
                    // The filter decides which descendants count as cut-outs; for example 80461
                    // subtracts 80455 nodes.
                    switch (filter) {
                        case 80461:
                            machineNumbers.Add(80455);
                            break;
                        case 80460:
                            machineNumbers.Add(80453);
                            break;
                        case 80463:
                            machineNumbers.Add(80452);
                            break;
                        case 80462:
                            machineNumbers.Add(80454);
                            break;
                        case 80400:
                        case 80411:
                        case 80415:
                        case 80469: {
                            machineNumbers.Add(80451);
                            machineNumbers.Add(80456);
                            machineNumbers.Add(80458);
                            // The pitch comes from the "Pitch" attribute of the group's 80004
                            // ancestor.
                            int roofID = mProjectTree.NODE_FindParent(groupNodeID, 80004);
                            // A missing or unparsable Pitch throws, which ends the whole method
                            // through the catch with 0.0.
                            pitch = double.Parse(mProjectTree.NODE_AttribGet("Pitch", roofID));
                            break;
                        }
                        case 83010:
                            machineNumbers.Add(4000);
                            break;
                        case 10502:
                            machineNumbers.Add(10502);
                            machineNumbers.Add(10501);
                            break;
                        case 10503:
                            machineNumbers.Add(10502);
                            machineNumbers.Add(10501);
                            break;
                        // Filters 40001 to 40008 subtract 30002 and 30003 nodes; any other filter
                        // leaves the list empty, and the group is then skipped.
                        default:
                            if (filter > 40000 && filter < 40009) {
                                machineNumbers.Add(30002);
                                machineNumbers.Add(30003);
                            }

                            break;
                    }

                    // A group with no cut-out rule gets no caption at all.
                    if (machineNumbers.Count == 0) {
                        continue;
                    }

                    // Cut-outs without a polygon add nothing to the sum.
                    longArrayW cutOutIDs = mProjectTree.BOUGH_GetTreeIDArray(groupNodeID, machineNumbers);
                    for (int j = 0; j < cutOutIDs.Count; j++) {
                        mProjectTree.NODE_SetAsCurrent(cutOutIDs.ItemVal(j));
                        PolygonW cutOutPolygon = mProjectTree.PLATE_GetPolygon();
                        num4 += cutOutPolygon?.ComputeArea() ?? 0.0;
                    }

                    mProjectTree.NODE_SetCurrent(groupNodeID);
                    PolygonW polygonW = mProjectTree.PLATE_GetPolygon();
                    if (polygonW == null) {
                        continue;
                    }

                    grossArea = polygonW.ComputeArea();
                    perimeter = polygonW.ComputePerimeter();
                    // num4 turns from the cut-out sum into the net area before both are scaled by
                    // 0.0001 and rounded to three places.
                    num4 = grossArea - num4;
                    grossArea = Math.Round(grossArea * 0.0001, 3);
                    perimeter = Math.Round(perimeter, 3);
                    num4 = Math.Round(num4 * 0.0001, 3);
                    Matrix43 nodeMatrix = new Matrix43(mProjectTree.NODE_GetMatrix(groupNodeID));
                    PolyPointW boxMin = new PolyPointW();
                    PolyPointW boxMax = new PolyPointW();
                    double x = 0.0;
                    double y = 0.0;
                    double z = 0.0;
                    // Non-plate groups: the polygon is moved into model space and the text starts
                    // 10 and 80 tree units inside its box minimum.
                    if (d2DPartialGraphics.mObjs2D[i].mFilterNumber != 10503) {
                        polygonW.Trans(nodeMatrix.ConvertW());
                        polygonW.GetBox(boxMin, boxMax);
                        x = boxMin.X + 10.0;
                        y = boxMin.Y + 80.0;
                        stringCollection.Clear();
                        stringCollection.Add(mProjectTree.NODE_GetName());
                        stringCollection.Add(" " + beaverMDI.StrMan.FindStringByKey("AreaBru") + " = " + ProjectData.ConvertQuadratToText(grossArea));
                        // The net area line appears only when it differs from the gross area and
                        // is not zero.
                        if (grossArea != num4 && num4 != 0.0) {
                            stringCollection.Add(" " + beaverMDI.StrMan.FindStringByKey("AreaNet") + " = " + ProjectData.ConvertQuadratToText(num4));
                        }

                        stringCollection.Add(" " + beaverMDI.StrMan.FindStringByKey("Peri") + " = " + ProjectData.ConvertToText(perimeter));
                        // A non-zero pitch adds a pitch line, as text or in degrees depending on
                        // the angle unit setting, and moves the caption to the box's mid height.
                        if (pitch != 0.0) {
                            if (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.eAU_Full360) {
                                stringCollection.Add(" " + beaverMDI.StrMan.FindStringByKey("Neigung") + " = " + ProjectData.ConvertAngelToPCString(pitch));
                            }
                            else {
                                stringCollection.Add(" " + beaverMDI.StrMan.FindStringByKey("Neigung") + " = " + pitch + "°");
                            }

                            x = boxMin.X + 20.0;
                            y = boxMin.Y + (boxMax.Y - boxMin.Y) * 0.5 + 50.0;
                            z = boxMin.Z + (boxMax.Z - boxMin.Z) * 0.5;
                        }
                        else if (filter == 80461 || filter == 80462) {
                            x = boxMin.X + 20.0;
                            y = boxMax.Y - 30.0;
                            z = boxMax.Z;
                        }
                        else if (filter == 80460 || filter == 80463) {
                            x = boxMin.X + 20.0;
                            y = boxMin.Y + 80.0;
                            z = boxMin.Z;
                        }
                    }
                    else {
                        // Plate groups: the size text uses the box before the node transform, so
                        // it gives the plate's own X and Y extent.
                        polygonW.GetBox(boxMin, boxMax);
                        mProjectTree.NODE_SetAsCurrent(groupNodeID);
                        mProjectTree.NODE_AttribGet("Material");
                        stringCollection.Clear();
                        // Example: a local box from (0, 0) to (250, 120) gives "250/120" after
                        // ConvertToText formatting.
                        stringCollection.Add(ProjectData.ConvertToText(boxMax.X - boxMin.X, false) + "/" + ProjectData.ConvertToText(boxMax.Y - boxMin.Y, false));
                        polygonW.Trans(nodeMatrix.ConvertW());
                        polygonW.GetBox(boxMin, boxMax);
                        x = boxMin.X;
                        y = boxMin.Y + (boxMax.Y - boxMin.Y) * 0.5 + 5.0;
                        z = boxMin.Z + (boxMax.Z - boxMin.Z) * 0.5;
                    }

                    // The chosen point is scaled by 0.01 and projected with view matrix and page
                    // transform.
                    VecXYZ placeTextCoordinate = new VecXYZ(x, y, z);
                    placeTextCoordinate = matrix.MultPoint(placeTextCoordinate * 0.01);
                    obj2DCaption = new Obj2DCaption(null, new VecXY(placeTextCoordinate), stringCollection, obj2dMachine);
                    obj2DCaption.showConnectionLine = true;
                    switch (filter) {
                        case 80400:
                        case 80460:
                        case 80461:
                        case 80462:
                        case 80463:
                        case 80469:
                            obj2DCaption.mTextInd = CaptionSettings.Index_TXT_ROOF;
                            obj2DCaption.mEdgeColor = (obj2DCaption.mFillColor = Color.FromArgb(CaptionSettings.Color_TXT_ROOF));
                            break;
                        case 10502:
                        case 10503:
                        case 83010:
                            obj2DCaption.mTextInd = CaptionSettings.Index_TXT_DEFAULT;
                            obj2DCaption.mEdgeColor = (obj2DCaption.mFillColor = Color.FromArgb(CaptionSettings.Color_TXT_DEFAULT));
                            break;
                        default:
                            obj2DCaption.mTextInd = CaptionSettings.Index_TXT_DEFAULT;
                            obj2DCaption.mEdgeColor = (obj2DCaption.mFillColor = Color.FromArgb(CaptionSettings.Color_TXT_DEFAULT));
                            break;
                    }

                    obj2DCaption.mLineDist *= -1.0;
                    obj2DCaption.partialGraphics = d2DPartialGraphics;
                    mGraphics.theExtObjs.Add(obj2DCaption);
                }

                mGraphics.SetCurrentLayer();
                if (mGraphics.mViewBox != null) {
                    Repaint(true);
                }

                // The result reflects all extended objects, not only the captions made in this
                // call.
                if (mGraphics.theExtObjs.Count == 0) {
                    return 0.0;
                }

                return 1.0;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return 0.0;
            }
        }

        /// <summary>
        /// Builds a tile cutting list below a roof node. Tiles (machine number 80512) are grouped
        /// by name and side lengths within 0.01, and each group is numbered from 1 in first-seen
        /// order. Each tile gets a mark with its group number at its polygon's centre, and a
        /// caption lists the header and one line per group. Errors are logged and stop further
        /// additions.
        /// </summary>
        private void CreateRoofTileList(int roofTileID, Color col, D2DPartialGraphics graph) {
            try {
                NCTreeStructW mTree = mMdi.NcTree;
                mTree.NODE_SetCurrent(roofTileID);
                // When the start node is itself a tile, the search moves up to its 80265 ancestor.
                if (mTree.NODE_GetMachineNumber() == 80512) {
                    roofTileID = mTree.NODE_FindParent(roofTileID, 80265);
                }

                if (roofTileID == -1) {
                    return;
                }

                // All tiles below the roof node, visited in array order, which fixes the group
                // numbering.
                longArrayW tileIDs = mTree.BOUGH_GetTreeIDArray(roofTileID, 80512, 80512);
                List<RoofTile> tiles = new List<RoofTile>();
                tileIDs.mArray.ForEach(delegate(int id) {
                    mTree.NODE_SetCurrent(id);
                    RoofTile roofTile = new RoofTile();
                    roofTile.ids.Add(id);
                    roofTile.name = mTree.NODE_GetName();
                    PolygonW polygonW = mTree.PLATE_GetPolygon();
                    for (int j = 0; j < polygonW.Count; j++) {
                        roofTile.sides.Add(polygonW.GetSideLength(j));
                    }

                    roofTile.poly = polygonW;
                    // IsEqual compares side lengths in order, so a tile whose polygon starts at a
                    // different corner forms its own group.
                    RoofTile sameTile = tiles.Find((RoofTile x) => x.IsEqual(roofTile));
                    if (sameTile != null) {
                        sameTile.ids.Add(id);
                    }
                    else {
                        // A new group takes the next number: the first distinct tile is 1, the
                        // second 2.
                        roofTile.posNr = tiles.Count + 1;
                        tiles.Add(roofTile);
                    }
                });
                stringCollection text = new stringCollection();
                text.Add(mMdi.StrMan.FindStringByKey("cutList"));
                tiles.ForEach(delegate(RoofTile t) {
                    text.Add(t.ToString());
                    t.ids.ForEach(delegate(int id) {
                        PolygonW polygonW = mMdi.NcTree.PLATE_GetPolygon(id);
                        // The midpoint of the polygon's X and Y range times 0.01; for example X
                        // from 100 to 300 gives 2.0.
                        VecXY markPoint = new VecXY((polygonW.Get_Xmax() + polygonW.Get_Xmin()) * 0.005, (polygonW.Get_Ymax() + polygonW.Get_Ymin()) * 0.005);
                        markPoint = graph.mTransMatrix.MultPoint2(markPoint);
                        Obj2DPosMark obj2DPosMark = new Obj2DPosMark(markPoint, 81044);
                        obj2DPosMark.text = t.posNr.ToString();
                        obj2DPosMark.mTextInd = CaptionSettings.Index_TXT_ROOF;
                        obj2DPosMark.mEdgeColor = (obj2DPosMark.mFillColor = col);
                        obj2DPosMark.partialGraphics = graph;
                        mGraphics.theExtObjs.Add(obj2DPosMark);
                    });
                });
                text.Reverse();
                double captionY = 0.01;
                // More than ten caption lines raise the sheet count and move the list below the
                // partial's screen origin.
                if (text.Count > 10) {
                    graphics2D.mSheetCount++;
                    captionY = 0.0 - (graph.screenOriginYMeter + 0.01);
                }

                Obj2DCaption obj2DCaption = new Obj2DCaption(null, new VecXY(0.01, captionY), text, 81044);
                obj2DCaption.showConnectionLine = false;
                obj2DCaption.mTextInd = CaptionSettings.Index_TXT_ROOF;
                obj2DCaption.mEdgeColor = (obj2DCaption.mFillColor = col);
                obj2DCaption.partialGraphics = graph;
                mGraphics.theExtObjs.Add(obj2DCaption);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Draws stair outlines for each visible build section. The first 80267 node's attributes
        /// describe line and arc segments, with a start circle and an end arrow. When sound 7019 is
        /// available, child nodes are labelled beside one polygon side. An empty layer is removed
        /// at the end. This method has no try block, so exceptions reach the caller.
        /// </summary>
        public void CreateStairLabeling(NCTreeStructW tree) {
            intCollection visibleBuildSectionIDs = beaverMDI.mProject.GetVisibleBuildSectionIDs();
            if (visibleBuildSectionIDs.Count == 0) {
                return;
            }

            // Layer 81055 is cleared first; DiscardStairMeasurement removes the same layer.
            LayerObjects layerObjects = mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Stair"), 81055);
            layerObjects.Clear();
            D2DPartialGraphics d2DPartialGraphics = mGraphics[PartialItem];
            Matrix43 matrix;
            VecXY vecXY = null;
            VecXY vecXY2 = null;
            for (int i = 0; i != visibleBuildSectionIDs.Count; i++) {
                // Only the first node returned for the section is used; sections without one are
                // skipped.
                longArrayW longArrayW = tree.BOUGH_GetTreeIDArray(visibleBuildSectionIDs[i].mVal, 80267, 0);
                if (longArrayW.Count == 0 || !tree.NODE_SetAsCurrent(longArrayW.ItemVal(0))) {
                    continue;
                }

                // Position comes from the movement with false and a Z rotation in degrees from the
                // movement with true.
                XYZW xYZW = tree.NODE_MovementGet(-1, false);
                // Degrees to radians; for example 90 becomes π/2 before the rotation matrix is
                // built.
                double num = tree.NODE_MovementGet(-1, true).GetZ() * Math.PI / 180.0;
                matrix = Matrix43.RotationZ(Math.Cos(num), Math.Sin(num));
                matrix.SetOrigin(xYZW.GetX() * 0.01, xYZW.GetY() * 0.01, xYZW.GetZ() * 0.01);
                matrix *= d2DPartialGraphics.mTransMatrix;
                // Attribute indexes 1 through count-2 are read; index 0 and the last attribute are
                // not.
                int num2 = tree.NODE_AttribCnt() - 1;
                for (int j = 1; j != num2; j++) {
                    string[] array = tree.NODE_AttribGet(j).cVal.Split(new string[1] {
                            ";"
                        },
                        StringSplitOptions.None);
                    // Each segment's Y values are negated before scaling by 0.01 and transforming
                    // to the page.
                    vecXY = matrix.MultPoint2(double.Parse(array[0]) * 0.01, (0.0 - double.Parse(array[1])) * 0.01);
                    vecXY2 = matrix.MultPoint2(double.Parse(array[2]) * 0.01, (0.0 - double.Parse(array[3])) * 0.01);
                    // Four fields make a straight line; otherwise fields 4 and 5 give the arc
                    // centre.
                    if (array.Length == 4) {
                        mGraphics.theExtObjs.Add(new Line2D(d2DPartialGraphics, null, vecXY, vecXY2));
                    }
                    else {
                        VecXY p = matrix.MultPoint2(double.Parse(array[4]) * 0.01, (0.0 - double.Parse(array[5])) * 0.01);
                        double num3 = VecXY.ComputeLineAngle(p, vecXY, false);
                        // Sweep = end angle minus start angle, moved into 0 to 2π; for example a
                        // start of 350° and an end of 10° give -340°, then 20°.
                        vecXY.X = VecXY.ComputeLineAngle(p, vecXY2, false) - num3;
                        if (vecXY.X < 0.0) {
                            vecXY.X += Math.PI * 2.0;
                        }

                        mGraphics.theExtObjs.Add(new Arc2D(d2DPartialGraphics, null, p, p.GetDistanceTo(vecXY2), num3, vecXY.X));
                    }

                    // The first segment's start gets a circle of radius 0.0015.
                    if (j == 1) {
                        mGraphics.theExtObjs.Add(new Circle2D(d2DPartialGraphics, null, vecXY, 0.0015));
                    }
                }

                // After the loop vecXY and vecXY2 hold the last segment's start and end, so the
                // arrow points along the last segment.
                vecXY = VecXY.Normalize(vecXY2 - vecXY);
                // The rows are the direction and its perpendicular; the triangle's base lies 4 ×
                // 0.0015 behind the tip and ±0.0015 to the sides, making it 0.006 long and 0.003
                // wide.
                Matrix32 matrix32 = new Matrix32(vecXY.X, vecXY.Y, vecXY.Y, 0.0 - vecXY.X, 0.0, 0.0);
                double num4 = 0.0015;
                Polygon2D polygon2D = new Polygon2D(d2DPartialGraphics, null, new VecXY[3] {
                    vecXY2 + matrix32.MultNormal(-4.0 * num4, num4),
                    vecXY2,
                    vecXY2 + matrix32.MultNormal(-4.0 * num4, 0.0 - num4)
                }, true);
                polygon2D.mFillColor = Color.Black;
                mGraphics.theExtObjs.Add(polygon2D);
                // The child-node labels are added only when sound 7019 is available.
                if (!beaverMDI.mSounder.IsSoundAvailable(7019)) {
                    continue;
                }

                // Children of the current node's first client ID; an empty list returns from the
                // whole method, so the cleanup and SetCurrentLayer at the end are not reached.
                longArrayW = tree.BOUGH_GetTreeIDArray(tree.NODE_ClientGetID(0), -1, 0);
                if (longArrayW.Count == 0) {
                    return;
                }

                for (int k = 0; k != longArrayW.Count; k++) {
                    MBaseObj modelObj = mMdi.D3DModelCache.FindTesselObj(longArrayW.ItemVal(k));
                    if (modelObj == null || !modelObj.mIsActiveToView) {
                        continue;
                    }

                    tree.NODE_SetAsCurrent(longArrayW.ItemVal(k));
                    PolygonW polygonW = tree.PLATE_GetPolygon();
                    matrix = new Matrix43(tree.NODE_GetCurrentMatrix());
                    matrix.SetOrigin(matrix.M41 * 0.01, matrix.M42 * 0.01, matrix.M43 * 0.01);
                    matrix *= d2DPartialGraphics.mTransMatrix;
                    // Finds a polygon side to label: the first point with a non-negative Typ, or
                    // the point after it when that one is also non-negative.
                    int num5 = 0;
                    for (; num5 != polygonW.Count; num5++) {
                        if (!(polygonW.Item(num5).Typ < 0.0)) {
                            if (polygonW.Item(num5 + 1).Typ < 0.0) {
                                break;
                            }

                            num5++;
                            break;
                        }
                    }

                    PolyPointW polyPointW = polygonW.Item(num5);
                    PolyPointW polyPointW2 = polygonW.Item(num5 + 1);
                    vecXY = matrix.MultVec2(polyPointW2.X - polyPointW.X, polyPointW2.Y - polyPointW.Y);
                    vecXY.Normalize();
                    vecXY2 = new VecXY(0.0 - vecXY.Y, vecXY.X);
                    // Midpoint of the chosen side, scaled by 0.005 (half of 0.01).
                    VecXY p2 = matrix.MultPoint2(0.005 * (polyPointW.X + polyPointW2.X), 0.005 * (polyPointW.Y + polyPointW2.Y));
                    // Typ 0 pushes the label along the side by 0.2 / mMasure, any other type by
                    // the same amount backwards; it is also moved 0.1 / mMasure sideways.
                    if (polygonW.Item(num5).Typ == 0.0) {
                        vecXY *= 0.2 / d2DPartialGraphics.mMasure;
                    }
                    else {
                        vecXY *= -0.2 / d2DPartialGraphics.mMasure;
                    }

                    vecXY2 *= 0.1 / d2DPartialGraphics.mMasure;
                    // The label drops the first five characters of the node name and is anchored
                    // LeftCentered.
                    Obj2DTextMM obj2DTextMM = new Obj2DTextMM(tree.NODE_GetName().Substring(5), 0, eTextPlacePoint.LeftCentered, new VecXYZ(p2.X + vecXY.X + vecXY2.X, p2.Y + vecXY.Y + vecXY2.Y, 0.0), 0.0, null);
                    obj2DTextMM.partialGraphics = d2DPartialGraphics;
                    obj2DTextMM.mFilterNumber = 81041;
                    obj2DTextMM.mTextInd = mCaptionSettings.Index_TXT_DEFAULT;
                    obj2DTextMM.mFillColor = Color.FromArgb(mCaptionSettings.Color_TXT_DEFAULT);
                    mGraphics.theExtObjs.Add(obj2DTextMM);
                }
            }

            // An empty stair layer is removed rather than left behind.
            if (layerObjects.Count == 0) {
                mGraphics.RemoveInternLayer(81055);
            }

            mGraphics.SetCurrentLayer();
        }

        /// <summary>
        /// Labels each 3D point object (filter number 70022) of the current partial once per tree
        /// ID with its name and the Z value of its node matrix. The caption sits 0.001 right and up
        /// from an anchor: a symbol's first line start, or the polyline's maximum X and Y. Returns
        /// without change when no build section is visible.
        /// </summary>
        public void Create3DPointLabeling(NCTreeStructW tree) {
            if (beaverMDI.mProject.GetVisibleBuildSectionIDs().Count == 0) {
                return;
            }

            D2DPartialGraphics thePartial = mGraphics[PartialItem];
            List<Obj2D> pointObjs = new List<Obj2D>();
            // Duplicates of the same Obj2D are dropped here, and duplicates of the same tree ID
            // below.
            foreach (Obj2D theObj2DObj in mGraphics.theObjs) {
                if (theObj2DObj.filterNumber == 70022 && theObj2DObj.partialGraphics == thePartial && pointObjs.IndexOf(theObj2DObj) < 0) {
                    pointObjs.Add(theObj2DObj);
                }
            }

            mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Txt-Pt3"), 81053).Clear();
            intCollection intCollection = new intCollection();
            Obj2DCaption obj2DCaption = null;
            foreach (Obj2D item in pointObjs) {
                tree.NODE_SetAsCurrent(item.treeID);
                // The node is selected before the duplicate test, so a skipped duplicate still
                // moves the tree's current node.
                if (intCollection.IndexOf(item.treeID) >= 0) {
                    continue;
                }

                intCollection.Add(new intObj(item.treeID));
                VecXY anchor;
                // Symbols use their first line's start, which requires that first line to be an
                // Obj2DLine.
                if (item is Obj2DSymbol) {
                    anchor = (((Obj2DSymbol)item).Lines[0] as Obj2DLine).NewP1xy;
                }

                else {
                    // Every non-symbol item is cast to Obj2DPolyline; another type throws.
                    anchor = new VecXY(((Obj2DPolyline)item).mPoints.Get_Xmax(), ((Obj2DPolyline)item).mPoints.Get_Ymax());
                }

                VecXY captionPoint = new VecXY(anchor.X + 0.001, anchor.Y + 0.001);
                // Caption text: name, " / ", then the formatted Z translation (Get43) of the
                // current matrix.
                obj2DCaption = new Obj2DCaption(new VecXY(captionPoint.X, captionPoint.Y), new VecXY(captionPoint.X, captionPoint.Y), tree.NODE_GetName() + " / " + ProjectData.ConvertToText(tree.NODE_GetCurrentMatrix().Get43(), false), 70022);
                obj2DCaption.mShowConnectionLine = false;
                obj2DCaption.mTextInd = CaptionSettings.Index_MES_DEFAULT;
                obj2DCaption.mEdgeColor = (obj2DCaption.mFillColor = Color.Black);
                obj2DCaption.filterNumber = 81053;
                obj2DCaption.partialGraphics = thePartial;
                mGraphics.theExtObjs.Add(obj2DCaption);
            }

            mGraphics.SetCurrentLayer();
        }
        #endregion

        #region theGraphics (Set)

        /// <summary>
        /// Stores a copy of the point, or null, which makes LayoutSetGraphics recentre on its next
        /// call.
        /// </summary>
        protected override void SetProjectGraphicPosition(VecXY p) {
            if (p != null) {
                mProjectGraphicPosition = new VecXY(p);
            }
            else {
                mProjectGraphicPosition = null;
            }
        }

        /// <summary>
        /// Attaches a partial to the page. An empty partial is placed at the page centre.
        /// Otherwise, when no position is stored, the content box centre is aligned with the page
        /// centre. Partial 0 then gets that origin, and the partials are transferred to the device
        /// in every case, including a null p.
        /// </summary>
        protected void LayoutSetGraphics(D2DPartialGraphics p) {
            try {
                if (MdiParent == null || mGraphics == null || mPrintData == null) {
                    return;
                }

                double setMasure = mPrintData.mSetMasure;
                if (p != null) {
                    p.mViewAngles = mVisualAngles;
                    // p is added only when there are no partials yet; otherwise it is assumed to
                    // be registered already.
                    if (mGraphics.mPartials.Count == 0) {
                        mGraphics.Add(p);
                    }

                    // An empty partial keeps the page centre as origin and overwrites any stored
                    // position.
                    if (p.mObjs2D.Count == 0) {
                        mProjectGraphicPosition = new VecXY(0.5 * mGraphics.pageDimension.widthMeter, -0.5 * mGraphics.pageDimension.heightMeter);
                    }
                    else if (mProjectGraphicPosition == null) {
                        // The box centre is divided by the set scale so it is comparable to the
                        // page size.
                        RectangleXY box = p.mObjs2D.GetBox();
                        VecXY boxCenter = new VecXY((box.Left + 0.5 * box.Width) / setMasure, (box.Bottom + 0.5 * box.Height) / setMasure);
                        VecXY pageCenter = new VecXY(mGraphics.pageDimension.widthMeter * 0.5, mGraphics.pageDimension.heightMeter * 0.5);
                        double x = pageCenter.X - boxCenter.X;
                        // Example: page 0.42 × 0.297 and box centre (0.1, -0.05) give x 0.11 and y
                        // -0.1485 + 0.05 = -0.0985; user views move down another 0.0115.
                        double y = 0.0 - pageCenter.Y - boxCenter.Y;
                        if (mVisualAngles.viewTyp == eViewTypes.View_type_user) {
                            y -= 0.0115;
                        }

                        mProjectGraphicPosition = new VecXY(x, y);
                    }

                    // The origin is applied to partial 0, not to p.
                    mGraphics[0].SetOrigin(setMasure, mProjectGraphicPosition.X, mProjectGraphicPosition.Y);
                }

                // Runs even when p is null, pushing the existing partials to the device.
                mGraphics.TransferPartialsToDevice();
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// With no anchored objects it adds a full-page partial; with anchored objects it only
        /// clears them, for RefreshLayout to add the title block again. Always returns true.
        /// </summary>
        public virtual bool CreateLayout() {
            if (mGraphics != null) {
                if (mGraphics.theAnchoredObjs.Count == 0) {
                    mGraphics.Add(new D2DPartialGraphics(mGraphics, 0.0, mPrintData.pageDimension.widthMeter, mPrintData.pageDimension.heightMeter, mPrintData.pageDimension.heightMeter));
                }
                else {
                    mGraphics.theAnchoredObjs.Clear();
                }
            }

            return true;
        }

        /// <summary>
        /// Redraws the stair layer from the main tree and repaints.
        /// </summary>
        public override void RefreshStairMeasurement() {
            CreateStairLabeling(beaverMDI.NcTree);
            Repaint(true);
        }

        /// <summary>
        /// Removes layer 81055 from the partial objects and repaints.
        /// </summary>
        public override void DiscardStairMeasurement() {
            mGraphics.thePartialObjs.RemoveInternLayer(81055);
            Repaint(true);
        }

        /// <summary>
        /// Rebuilds the 3D point captions on layer 81053 and repaints.
        /// </summary>
        public override void Refresh3DPointText() {
            Create3DPointLabeling(beaverMDI.NcTree);
            Repaint(true);
        }

        /// <summary>
        /// Removes layer 81053 and repaints.
        /// </summary>
        public override void Discard3DPointText() {
            mGraphics.thePartialObjs.RemoveInternLayer(81053);
            Repaint(true);
        }

        /// <summary>
        /// Rebuilds the graphics while keeping the user's drawing objects. With bTransformLayer,
        /// each old partial's inverse transform is combined with its rebuilt transform so drawings
        /// keep their place relative to the model. Without it, only the partial references of
        /// selected drawing layers are refreshed. The title block is added again at the end.
        /// </summary>
        public override void RefreshLayout(bool bTransformLayer) {
            try {
                DrawingObjects theDrawingObjs = mGraphics.theDrawingObjs;
                List<Matrix43> inverseTransforms = null;
                // Inverse transforms must be taken before InitializeGraphics replaces mGraphics; a
                // null partial keeps a null slot so indexes stay aligned.
                if (bTransformLayer) {
                    inverseTransforms = new List<Matrix43>(mGraphics.mPartials.Count);
                    foreach (D2DPartialGraphics mPartial in mGraphics.mPartials) {
                        if (mPartial != null) {
                            inverseTransforms.Add(mPartial.mTransMatrixInv);
                        }
                        else {
                            inverseTransforms.Add(null);
                        }
                    }
                }

                // InitializeGraphics creates a new D2DMultyGraphics; the saved drawing objects are
                // then put back into it.
                if (InitializeGraphics()) {
                    mGraphics.theDevice.graph = CreateGraphics();
                    mGraphics.theDrawingObjs = theDrawingObjs;
                    mGraphics.SetCurrentPartial(0);
                    RefreshSolidModel(OnScreen: false);
                    // Old inverse times new transform maps each drawing from the old page position
                    // to the new one.
                    if (bTransformLayer) {
                        int partialIndex = 0;
                        foreach (D2DPartialGraphics rebuiltPartial in mGraphics.mPartials) {
                            if (rebuiltPartial != null && inverseTransforms[partialIndex] != null) {
                                // Partials without a saved inverse, or without a rebuilt partial,
                                // get null and are passed to Transform that way.
                                inverseTransforms[partialIndex] *= rebuiltPartial.mTransMatrix;
                            }
                            else {
                                inverseTransforms[partialIndex] = null;
                            }

                            partialIndex++;
                        }

                        mGraphics.theDrawingObjs = theDrawingObjs.Transform(inverseTransforms, mGraphics.mPartials);
                        mGraphics.SetCurrentPartial(0);
                    }
                    else {
                        // Locked layers and layers with TypeNum 0 or above 1 have each object's
                        // partial reference pointed at the rebuilt partial of the same index.
                        foreach (LayerObjects item in theDrawingObjs[0]) {
                            if (item.Locked || item.TypeNum == 0 || item.TypeNum > 1) {
                                foreach (Obj2D layerObj in item) {
                                    layerObj.mPartialRef = mGraphics[layerObj.mPartialItem];
                                }
                            }
                        }
                    }

                    // The standard title block is added after CreateLayout has cleared the
                    // anchored objects.
                    mGraphics.theAnchoredObjs.Add(TitleBlockManager.GetStandardTitleBlock(beaverMDI.mProject, this));
                    Repaint(true);
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Replaces mGraphics with a new instance sized to the print page. It carries over the page
        /// border, title block, layout and wireframe flags and the title block free text from the
        /// old instance. Without an old instance it uses project defaults, and wireframe stays off.
        /// Returns CreateLayout's result, or false on an exception.
        /// </summary>
        protected override bool InitializeGraphics() {
            try {
                bool drawPageBorder;
                bool drawTitleBlock;
                bool isLayout;
                bool drawWireframe = false;
                List<List<string>> titleBlockFreeText = new List<List<string>>();
                // Resetting the stored position makes the next LayoutSetGraphics centre the
                // content again.
                if (mGraphics != null) {
                    mProjectGraphicPosition = null;
                    drawPageBorder = mGraphics.drawPageBorder;
                    drawTitleBlock = mGraphics.drawTitleBlock;
                    isLayout = mGraphics.mIsLayout;
                    drawWireframe = mGraphics.mbDrawWireframe;
                    titleBlockFreeText = mGraphics.TitleBlockFreeText;
                }
                else {
                    drawPageBorder = beaverMDI.mProject.defaultValues.mPageBorder;
                    drawTitleBlock = beaverMDI.mProject.defaultValues.mTitleBlock;
                    isLayout = beaverMDI.mProject.defaultValues.mLayoutView;
                }

                // The new graphics uses the parent's norm styles and the print data's page size.
                mGraphics = new D2DMultyGraphics(this, beaverMDI.comData.mNormStyles, mPrintData.pageDimension);
                mGraphics.drawPageBorder = drawPageBorder;
                mGraphics.drawTitleBlock = drawTitleBlock;
                mGraphics.mIsLayout = isLayout;
                mGraphics.mbDrawWireframe = drawWireframe;
                mGraphics.TitleBlockFreeText = titleBlockFreeText;
                return CreateLayout();
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Recomputes the projected model into partial 0. The first call after
        /// mGraphicIsNotRefreshed is false only sets the flag and repaints, so computation starts
        /// with the next call. Positions the result and, when no position was stored, adds stair
        /// labels (layout) or area figures (user view, on screen).
        /// </summary>
        public override void RefreshSolidModel(bool OnScreen) {
            try {
                // Deferral: the flag is set and the heavy computation is left to a later call.
                if (!mGraphicIsNotRefreshed) {
                    mGraphicIsNotRefreshed = true;
                    Repaint(true);
                    return;
                }

                DisplayFilterItem displayFilterItem = mDisplayFilter.GetDisplayFilterItem(2);
                // Hatching is used only in layout views and only when filter item 2 is shown with
                // hatching on.
                mGraphics.mbHatching = (mGraphics.mbWallHatching = displayFilterItem.mShow && displayFilterItem.mShowHatch && mVisualAngles.viewTyp == eViewTypes.View_type_layout);
                mGraphics.mbFillColor = displayFilterItem.mShow && displayFilterItem.mShowFillColor;
                mGraphics.bColorFromMat = beaverMDI.mProject.defaultValues.mUseColorFromMat;
                mDisplayMode = eDisplayModes.EDM_WIRE_MODEL_COLORED;
                // User views project only the nodes below mValidID with surface colouring.
                if (mVisualAngles.viewTyp == eViewTypes.View_type_user) {
                    longCollectionW id = mProjectTree.BOUGH_GetTreeIDs(mValidID);
                    beaverMDI.D3DModelCache.ComputeSurface2D(ref mGraphics[0].mObjs2D, mGraphics, eDisplayModes.EDM_SURFACE_MODEL_COLORED, mVisualAngles.mViewMatrix, id, mDisplayFilter, false, false, NcTree);
                }
                else if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0) {
                    beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, mDisplayMode, null, mVisualAngles, mGraphics[0].mObjs2D, beaverMDI.ActiveChildViewBase.mDisplayFilter, mLayerFilter);
                }
                else {
                    mGraphics[0].mObjs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, mVisualAngles, mComponentFilter, mLayerFilter);
                }

                // A missing position means a fresh layout: the graphics are placed and the
                // automatic labels are created.
                if (mProjectGraphicPosition == null) {
                    LayoutSetGraphics(mGraphics[0]);
                    if (mVisualAngles.viewTyp == eViewTypes.View_type_layout) {
                        CreateStairLabeling(beaverMDI.NcTree);
                        beaverMDI.menuItemMeasureStair.Checked = true;
                    }
                    else if (OnScreen && mVisualAngles.viewTyp == eViewTypes.View_type_user) {
                        RefreshArea3DMeasure();
                        beaverMDI.menuItemMeasureArea3D.Checked = true;
                    }
                }
                else {
                    mGraphics.TransferPartialsToDevice();
                }

                // A view box is set once, on the first computation.
                if (mGraphics.mViewBox == null) {
                    mGraphics.SetView();
                }

                if (OnScreen) {
                    Repaint(true);
                }
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
        #endregion
        #region UI

        /// <summary>
        /// Writes the view into the tree: the basic node data, ValidID for user views, the print
        /// and caption settings as ViewProps, and then the 2D data. Any failing step before the
        /// attributes stops the save.
        /// </summary>
        public override void SaveViewToTree() {
            try {
                if (mMdi == null) {
                    return;
                }

                NCTreeStructW ncTree = beaverMDI.NcTree;
                if (ncTree == null || !CreateViewNode(ncTree) || !SaveViewToTreeBasics(ncTree)) {
                    return;
                }

                // Only user views store ValidID, which the user-view constructor takes back as
                // validID.
                if (mVisualAngles.viewTyp == eViewTypes.View_type_user) {
                    ncTree.NODE_AttribSet("ValidID", mValidID.ToString());
                }

                // Print data and caption settings are serialised together into one attribute.
                ncTree.NODE_AttribSet("ViewProps", new ViewPropertieBase(mPrintData, mCaptionSettings).SerializeMe());
                SaveViewToTree2D();
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        private void mBtnPageBorder_Click(object sender, EventArgs e) {
            Click_menuPageBorderOnOFF(sender, e);
        }

        /// <summary>
        /// Opens the automatic text dialog modally; the using block disposes it after closing.
        /// </summary>
        protected virtual void ButtonMeasureSetting2D() {
            if (beaverMDI == null) {
                return;
            }

            using (Forms.Edit.AutomaticTextDlg automaticTextDlg = new Forms.Edit.AutomaticTextDlg(beaverMDI)) {
                automaticTextDlg.ShowDialog();
            }
        }

        private void mButtonTitleBlockOnOff_Click(object sender, EventArgs e) {
            Click_menuTitleBlockOnOff(sender, e);
        }

        private void mButtonLayoutOnOff_Click(object sender, EventArgs e) {
            Click_menuItemLayOutOnOff(sender, e);
        }

        /// <summary>
        /// Picks in 2D and maps the result back to model space. A miss leaves plane and edge null
        /// and sets the model point from the view point. A hit is mapped through the hit partial's
        /// inverse page transform and the inverse view matrix. Returns the base result, or -1 on an
        /// exception.
        /// </summary>
        public override int Pick(ref EqPlane InterPoint, ref VecXYZ ModelPoint, ref EqRay ModelEdge, ref Obj2D founded2DObj) {
            founded2DObj = null;
            try {
                // A negative result with no object is treated as a miss; a negative result with an
                // object still takes the transform branch.
                int result = base.Pick(ref InterPoint, ref ModelPoint, ref ModelEdge, ref founded2DObj);
                if (result < 0 && founded2DObj == null) {
                    InterPoint = null;
                    ModelEdge = null;
                    ModelPoint = new VecXYZ(GetViewPoint());
                }
                else {
                    // The inverse page transform comes first, then the inverse view matrix,
                    // reversing the projection order used by the generators.
                    Matrix43 m = mGraphics[founded2DObj.mPartialItem].mTransMatrixInv * Matrix43.Invert(GetVisualAngles().GetViewMatrix());
                    InterPoint = EqPlane.Trans(InterPoint, m);
                    ModelEdge = EqRay.TransCoordinates(ModelEdge, m);
                    ModelPoint = m.MultPoint(ModelPoint);
                }

                return result;
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Recomputes box objects, assigns them all to partial 0, runs the 2D box refresh and
        /// repaints; an empty result leaves TheBoxObjs cleared.
        /// </summary>
        public override void RefreshBoxes() {
            try {
                mGraphics.TheBoxObjs.Clear();
                // The box projection uses the project layout's transform and the current view
                // angles.
                Obj2DList obj2DList = beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfBoxes(mGraphics, mDisplayMode, GetProjectLayout().mTransMatrix, GetVisualAngles());
                if (obj2DList != null && obj2DList.Count != 0) {
                    foreach (Obj2D item in obj2DList) {
                        item.partialGraphics = mGraphics[0];
                    }

                    mGraphics.TheBoxObjs = obj2DList;
                }

                RefreshBoxes2D();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the CNC position marks on layer 81005 from the CNC_Pos attribute, or from
        /// CNC_Pos_S when type is 81036. Repaints only when generation succeeds.
        /// </summary>
        public override void RefreshPosNumbers(NCTreeStructW tree, ePosMarkPosition Position, double Offset, int type, int treeID) {
            try {
                if (mGraphics == null || beaverMDI == null) {
                    return;
                }

                string astrKey = "CNC_Pos";
                // Type 81036 selects the short attribute key; type is also passed on as the mark
                // number.
                if (type == 81036) {
                    astrKey = "CNC_Pos_S";
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Pos-Cnc"), 81005).Clear();
                if (GenerateCncMarks(tree, GetProjectLayout(), GetVisualAngles(), astrKey, Position, Offset, type, isText: false)) {
                    Repaint(true);
                }

                mGraphics.SetCurrentLayer();
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the sawing-list marks on layer 81006. When CalcSliMarks reports
        /// nothing_to_create, the user is asked whether to regenerate. A yes clears the command
        /// list, may delete the SLI_POS attributes and discard the old marks, starts the list run
        /// and computes the marks again.
        /// </summary>
        public override void RefreshSliNumbers(ePosNumTypes PosTyp, ePosMarkPosition Position, double Offset) {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                intCollection IdsToDelAttribs = null;
                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Pos-Sli"), 81006).Clear();
                // Only nothing_to_create leads to the question; error and created go straight to
                // the repaint.
                if (CalcSliMarks(beaverMDI.NcTree, GetProjectLayout(), GetVisualAngles(), "SLI_POS", Position, Offset, ref IdsToDelAttribs) == eReturnStatus.nothing_to_create) {
                    string messageText = beaverMDI.StrMan.FindStringByKey("No-SLI-Nums");
                    string messageCaption = beaverMDI.StrMan.FindStringByKey("SaegelistNr-Anz");
                    if (DevComponents.DotNetBar.MessageBoxEx.Show(messageText, messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        beaverMDI.commandList.Clear();
                        // Attributes are deleted only when more than one ID was collected.
                        if (IdsToDelAttribs != null && IdsToDelAttribs.Count > 1) {
                            foreach (intObj IdsToDelAttrib in IdsToDelAttribs) {
                                if (beaverMDI.NcTree.NODE_SetAsCurrent(IdsToDelAttrib.mVal)) {
                                    beaverMDI.NcTree.NODE_AttribDelete("SLI_POS");
                                }
                            }

                            beaverMDI.view.DiscardPosMarks(false, 81006);
                        }

                        // The list run starts before the second CalcSliMarks, which then reads the
                        // attributes it wrote.
                        beaverMDI.mBeaverLoad.StartBeaverList();
                        CalcSliMarks(beaverMDI.NcTree, GetProjectLayout(), GetVisualAngles(), "SLI_POS", Position, Offset, ref IdsToDelAttribs);
                    }
                }

                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the plate labels on layer 81057 when the view type allows labels; a missing
        /// beaverMDI still repaints.
        /// </summary>
        public override void RefreshWoodPlate() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Holzmassiv"), 81057).Clear();
                ShowWoodPlate(beaverMDI, GetProjectLayout(), visualAngles);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds rafter labels on layer 81009; the length and dimension parts follow the two
        /// menu check states.
        /// </summary>
        public override void RefreshPartProps() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Len-Rafter"), 81009).Clear();
                ShowRafterLength(beaverMDI, GetProjectLayout(), visualAngles, beaverMDI.menuItemPartProps.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds timber labels on layer 81013 for the TimberWork group.
        /// </summary>
        public override void RefreshTimberworkProps() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Len-Beam"), 81013).Clear();
                ShowTimberLength(beaverMDI, GetProjectLayout(), visualAngles, eAutomaticTextTyp.TimberWork, beaverMDI.menuItemTimberworkProps.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds purlin labels on layer 81016, including the "uk" height for flat purlins.
        /// </summary>
        public override void RefreshPurlinLength() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Len-Purlin"), 81016).Clear();
                ShowTimberLength(beaverMDI, GetProjectLayout(), visualAngles, eAutomaticTextTyp.Purlin, beaverMDI.menuItemPurlinLength.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Layer 81017 is shared by collar beams and ridge straps, so clearing it for either means
        /// both must be added again; each group is added only when its menu item is checked.
        /// </summary>
        public override void RefreshCollarbeamLength() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Len-Collar"), 81017).Clear();
                // Ridge straps are added before collar beams, both into the same layer.
                if (beaverMDI.menuItemRidgestrapLength.Checked) {
                    ShowTimberLength(beaverMDI, GetProjectLayout(), visualAngles, eAutomaticTextTyp.Ridgestrap, beaverMDI.menuItemRidgestrapLength.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                }

                if (beaverMDI.menuItemCollarbeamLength.Checked) {
                    ShowTimberLength(beaverMDI, GetProjectLayout(), visualAngles, eAutomaticTextTyp.Collarbeam, beaverMDI.menuItemCollarbeamLength.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                }

                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds both groups without checking the menu items; ShowTimberLength itself returns at
        /// once when both of its flags are off.
        /// </summary>
        public override void ForceRefreashCollarbeamLength() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Len-Collar"), 81017).Clear();
                ShowTimberLength(beaverMDI, GetProjectLayout(), visualAngles, eAutomaticTextTyp.Ridgestrap, beaverMDI.menuItemRidgestrapLength.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                ShowTimberLength(beaverMDI, GetProjectLayout(), visualAngles, eAutomaticTextTyp.Collarbeam, beaverMDI.menuItemCollarbeamLength.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Collar beams are added first only when checked; ridge straps are always passed to
        /// ShowTimberLength, which adds nothing when both of their flags are off.
        /// </summary>
        public override void RefreshRidgestrapLength() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Len-Collar"), 81017).Clear();
                // Re-adds the collar beams that clearing the shared layer removed.
                if (beaverMDI.menuItemCollarbeamLength.Checked) {
                    ShowTimberLength(beaverMDI, GetProjectLayout(), visualAngles, eAutomaticTextTyp.Collarbeam, beaverMDI.menuItemCollarbeamLength.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                }

                ShowTimberLength(beaverMDI, GetProjectLayout(), visualAngles, eAutomaticTextTyp.Ridgestrap, beaverMDI.menuItemRidgestrapLength.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds roof cladding labels on layer 81043.
        /// </summary>
        public override void RefreshRoofCladdingLength() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Len-Roof-Cladd"), 81043).Clear();
                ShowTimberLength(beaverMDI, GetProjectLayout(), visualAngles, eAutomaticTextTyp.RoofCladding, beaverMDI.menuItemRoofCladdingProps.Checked, beaverMDI.menuItemShowDimensionProps.Checked);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds roof edge labels on layer 81015 through CalcRoofEdgeProps.
        /// </summary>
        public override void RefreshRoofEdgeLength() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Len-Roof-Edge"), 81015).Clear();
                CalcRoofEdgeProps(beaverMDI, GetProjectLayout(), visualAngles);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// All label generators are refused for the x and 3D view types; every other type passes.
        /// </summary>
        private bool ValidViewtypForProps(eViewTypes typ) {
            switch (typ) {
                case eViewTypes.View_type_x:
                case eViewTypes.View_type_3D:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Rebuilds wall name labels; short mode uses layer 81021 instead of 81010.
        /// </summary>
        public override void RefreshWallProps(bool showShort) {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                // Short labels keep their own layer number, so the short and long label sets are
                // cleared separately.
                int layerNumber = 81010;
                if (showShort) {
                    layerNumber = 81021;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Txt-Wall-Name"), layerNumber).Clear();
                CalcWallProps(beaverMDI, GetProjectLayout(), visualAngles, walls: true, showShort);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds opening labels on layer 81014 by calling CalcWallProps with walls false.
        /// </summary>
        public override void RefreshWallApertureProps() {
            try {
                if (mGraphics == null) {
                    return;
                }

                if (beaverMDI == null) {
                    Repaint(true);
                    return;
                }

                if (beaverMDI.NcTree == null) {
                    return;
                }

                VisualAngles visualAngles = GetVisualAngles();
                if (!ValidViewtypForProps(visualAngles.viewTyp)) {
                    return;
                }

                mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Txt-Wall-Aper"), 81014).Clear();
                CalcWallProps(beaverMDI, GetProjectLayout(), visualAngles, walls: false);
                mGraphics.SetCurrentLayer();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds roof reference line names on layer 81018; unlike the other refreshers it does
        /// not test mGraphics for null or check the view type here.
        /// </summary>
        public override void RefreshRoofLabeling() {
            if (beaverMDI == null) {
                return;
            }

            mGraphics.SetInternLayer(mMdi.StrMan.FindStringByKey("Txt-Roof-Name"), 81018).Clear();
            PlacePartialRoofNames87(GetProjectLayout(), GetVisualAngles());
            mGraphics.SetCurrentLayer();
            Repaint(true);
        }

        /// <summary>
        /// The view ray for no particular point.
        /// </summary>
        public override EqRay viewRay {
            get { return GetViewRay(null); }
        }

        /// <summary>
        /// The current partial's angles take priority; mVisualAngles is used before graphics exist
        /// or when the partial has none.
        /// </summary>
        public override VisualAngles GetVisualAngles() {
            if (mGraphics != null && mGraphics[PartialItem].mViewAngles != null) {
                return mGraphics[PartialItem].mViewAngles;
            }

            return mVisualAngles;
        }

        /// <summary>
        /// Computed on first access and cached in mRefPlane.
        /// </summary>
        public override EqPlane referencePlane {
            get {
                if (mRefPlane == null) {
                    mRefPlane = CalcRefPlane();
                }

                return mRefPlane;
            }
        }

        /// <summary>
        /// Releases designer components on disposal, and always lets the base dispose through the
        /// finally block.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing && components != null) {
                    components.Dispose();
                }
            }
            finally {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer code: creates the tooltip container and reads form properties from the
        /// resources of ChildView2D.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChildView2D));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // ChildView2D
            //
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ChildView2D";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
        }

        #endregion
        #region RedrawingFunctions

        /// <summary>
        /// Recomputes the projected model for the current view type and repaints. User views
        /// project only mValidID. MultiView2D instances go through RefreshSolidModel. Sectional
        /// drawings use their origin and depth. All other views use the component and layer
        /// filters.
        /// </summary>
        public void Refresh2D() {
            try {
                if (mVisualAngles.viewTyp == eViewTypes.View_type_user) {
                    longCollectionW id = new longCollectionW(0);
                    id.Add(mValidID);
                    GetProjectLayout().mObjs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(graphics2D, displayMode, null, mVisualAngles, mComponentFilter, mLayerFilter, id, onLayout: false);
                }
                else {
                    // The flag is set first so RefreshSolidModel computes at once instead of
                    // deferring.
                    if (this is MultiView2D) {
                        mGraphicIsNotRefreshed = true;
                        RefreshSolidModel(OnScreen: true);
                        return;
                    }

                    // Sectional drawing views must be ChildSectionalDrawing instances, since the
                    // cast has no check; the depth is passed negated.
                    if (mVisualAngles.viewTyp == eViewTypes.View_type_sectional_drawing) {
                        ChildSectionalDrawing childSectionalDrawing = (ChildSectionalDrawing)this;
                        GetProjectLayout().mObjs2D = beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(mGraphics, displayMode, null, null, childSectionalDrawing.mOrigin, mVisualAngles, 0.0 - childSectionalDrawing.mdDepth);
                    }
                    else {
                        GetProjectLayout().mObjs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(graphics2D, displayMode, null, mVisualAngles, mComponentFilter, mLayerFilter);
                    }
                }

                mGraphics.theRunningObjs.Clear();
                mGraphics.TransferPartialsToDevice();
                Repaint(true);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
            }
        }

        #region Properties

        /// <summary>
        /// Returns a new VisualAngles built only from the view type, so a user view's own matrix is
        /// not carried over; without angles a default instance is returned.
        /// </summary>
        public BeaverDll.Common.VisualAngles VisualAngle {
            get {
                if (mVisualAngles == null) {
                    return new BeaverDll.Common.VisualAngles();
                }

                return new BeaverDll.Common.VisualAngles(mVisualAngles.viewTyp);
            }
        }
        #endregion
        /// <summary>
        /// Builds the window text from the tree and view angles and fills mTheIcon through ref;
        /// returns "" without a parent or angles, or on an exception.
        /// </summary>
        protected string TheText() {
            try {
                if (MdiParent == null || mVisualAngles == null) {
                    return "";
                }

                return ChildViewName.TheText(beaverMDI, beaverMDI.NcTree, mVisualAngles, false, -1, ref mTheIcon);
            }
            catch (Exception ex) {
                Globals.AddError(ex);
                return "";
            }
        }

        #endregion

        /// <summary>
        /// Tree ID the view is tied to, set only by the user-view constructor here.
        /// </summary>
        public override int GetValidationID() {
            return mValidID;
        }

        /// <summary>
        /// Group of identical roof tiles for CreateRoofTileList: a representative polygon, its side
        /// lengths, the group number and the IDs of all tiles in the group.
        /// </summary>
        private class RoofTile {
            public PolygonW poly;
            /// <summary>
            /// Overwritten with the group's position when a new group is added to the list.
            /// </summary>
            public int posNr = 1;
            public string name = "Ziegel";
            public List<int> ids = new List<int>();
            public List<double> sides = new List<double>();

            /// <summary>
            /// Tiles match when names are equal and every side length, compared in order, differs
            /// by at most 0.01; lists of different length never match.
            /// </summary>
            public bool IsEqual(RoofTile tile) {
                if (tile.name != name) {
                    return false;
                }

                if (tile.sides.Count != sides.Count) {
                    return false;
                }

                for (int i = 0; i < sides.Count; i++) {
                    // Example: sides 30.004 and 30.0 match, 30.02 and 30.0 do not.
                    if (Math.Abs(sides[i] - tile.sides[i]) > 0.01) {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Builds one list line: number, tab, name, count with "Stk", tab, sizes. Sides are
            /// sorted into vertical, horizontal and diagonal by their direction. Each diagonal side
            /// gives the largest distance from any corner to its line. If any diagonal exists only
            /// the "D" sizes are shown; otherwise "V" sizes come first, then "H" sizes, each list
            /// sorted ascending.
            /// </summary>
            public override string ToString() {
                string sizes = "";
                List<double> vertical = new List<double>();
                List<double> horizontal = new List<double>();
                List<double> diagonal = new List<double>();
                for (int i = 0; i < poly.Count; i++) {
                    VecXYZW sideVector = poly.GetSideVector(i, false);
                    double side = sides[i];
                    // A side counts as vertical when its X component is under 0.01; repeated
                    // lengths within 0.01 are listed once.
                    if (Math.Abs(sideVector.X) < 0.01 && !vertical.Any((double x) => Math.Abs(x - side) < 0.01)) {
                        vertical.Add(side);
                    }
                    else if (Math.Abs(sideVector.Y) < 0.01 && !horizontal.Any((double x) => Math.Abs(x - side) < 0.01)) {
                        horizontal.Add(side);
                    }
                    else if (Math.Abs(sideVector.X) > 0.01 && Math.Abs(sideVector.Y) > 0.01) {
                        // For a diagonal side, every corner's distance to the side's line is
                        // measured and the largest is kept as the width across the tile.
                        PolyPointW point = poly.Item(i);
                        EqRay ray = new EqRay(point.X, point.Y, point.Z, sideVector.X, sideVector.Y, sideVector.Z);
                        // Unlike the V and H lists, diagonal widths are not de-duplicated, so two
                        // equal diagonal sides give two "D" entries.
                        double maxDist = 0.0;
                        for (int k = 0; k < poly.Count; k++) {
                            VecXYZ corner = new VecXYZ(poly.Item(k));
                            VecXYZ foot = EqRay.SounderPoint(ray, corner);
                            if (foot != null) {
                                maxDist = Math.Max(maxDist, foot.GetDistanceTo(corner));
                            }
                        }

                        diagonal.Add(maxDist);
                    }
                }

                vertical.Sort();
                horizontal.Sort();
                diagonal.Sort();
                // Example: a tile with one sloped side shows only " D" and the formatted width; a
                // rectangle with sides 40 wide and 30 high shows " V" with 30 followed by " H"
                // with 40.
                diagonal.ForEach(delegate(double d) {
                    sizes += " D";
                    sizes += ProjectData.ConvertToText(d, false);
                });
                // Vertical and horizontal sizes are shown only when no diagonal width was found.
                if (sizes == string.Empty) {
                    vertical.ForEach(delegate(double d) {
                        sizes += " V";
                        sizes += ProjectData.ConvertToText(d, false);
                    });
                    horizontal.ForEach(delegate(double d) {
                        sizes += " H";
                        sizes += ProjectData.ConvertToText(d, false);
                    });
                }

                // Example with number 2, name "Ziegel" and three tiles: "2", tab, "Ziegel: 3 Stk",
                // tab, then the sizes text.
                return string.Format("{0}\t{1}: {2} Stk\t{3}", posNr, name, ids.Count, sizes);
            }
        }
    }
}
