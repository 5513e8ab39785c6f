/*
 * Builds the 2D annotations of a wall view: fibre direction symbols for wood plates, stud length
 * and profile captions, insulation area and volume captions, and position marks. PlaceStudValues
 * checks that graphics and the tree exist and hands off to CalcStudValues. CalcStudValues gathers
 * TimberInfo records into mInfoCol and mAddedInfoCol, numbers them through SetLogPosNumber_CNC or
 * FindAndSetLogPosNum, and adds the resulting text and mark objects to
 * mGraphics.theAutoMeasureObjs. createCNC builds position marks from CNC_Pos attributes into a
 * separate layer. Many steps first make a node current in NcTree and then read its name,
 * attributes or movement, so that call order must be kept.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BeaverDll;
using BeaverDll.View2D;
using BeaverDll.Common;
using BeaverRes;
using BeaverExplorer;
using MCppLink;
using Beaver.Intern.Views;
using Beaver.Common;

namespace Beaver
{
    public partial class ChildWallView2D : Beaver.ChildView2D
    {
        #region Material

        /// <summary>
        /// Adds fibre direction symbols for a wood plate wall layer to p.Objs2D. It first adds the
        /// first matching symbol found under the layer's 10506 nodes, recording it in mSymbolID. It
        /// then replaces the symbols added from the parents of mValidIDs2, which are tracked in
        /// mSymbolID2. Any exception is logged and ends the method.
        /// </summary>
        private void SetWoodPlateInfos(int wallLayerID, D2DPartialGraphics p)
        {
            try
            {
                // Only layers whose machine number is 40008 get these symbols. Every other layer
                // returns here without changing p.
                int nodeMach = mMdi.NcTree.NODE_GetMachineNumber(wallLayerID);
                if (nodeMach != 40008)
                    return;

                // The 10506 child nodes of the layer are the candidates that are searched for
                // fibre direction symbol nodes.
                longArrayW ids = mMdi.NcTree.BOUGH_GetTreeIDArray(wallLayerID, 10506, 10506);

                // The clone keeps the filter's type while Clear empties its items. The loop then
                // re-adds each layer item with its id, show flag and transparency, and a one-entry
                // list {70031}, the same type id queried below for symbol nodes.
                DisplayFilter f = mLayerFilter.Clone();

                f.Clear();

                for (int i = 0; i < mLayerFilter.Count; i++)
                {
                    f.Add(new DisplayFilterItem(mLayerFilter[i].mID, mLayerFilter[i].mShow, mLayerFilter[i].mTransparent,
                        new List<int>() { 70031 }));
                }

          
                // Hidden surface objects computed for the view angles of p with the rebuilt filter
                // and the mValidIDs set. Symbols are taken from this list by matching mTreeID.
                var objs = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null,
                    p.mViewAngles, f, null, mValidIDs, false);

                // Reset so that the break below reacts only to a symbol found in this call.
                mSymbolID = 0;

                for (var i = 0; i < ids.Count; i++)
                {
                    var id = ids.ItemVal(i);
                    longArrayW mattypes = mMdi.NcTree.BOUGH_GetTreeIDArray(id, 70031, 70031);

                    for (int j = 0; j < mattypes.Count; j++)
                    {
                        mMdi.NcTree.NODE_SetAsCurrent(mattypes.mArray[j]);

                        // A node counts as a fibre direction symbol when its name equals the
                        // localized string for the key "FiberDirection". Other 70031 nodes are
                        // skipped.
                        if (mMdi.NcTree.NODE_GetName() == mMdi.StrMan.FindStringByKey("FiberDirection"))
                        {
                            // bool.Parse throws when the Inside attribute is not "True" or "False"
                            // in any letter case. The empty catch then skips this node. A symbol
                            // is used only when its Inside flag matches the side the view shows
                            // (mViewInside).
                            try
                            {
                                if (mViewInside == bool.Parse(mMdi.NcTree.NODE_AttribGet("Inside").cVal))
                                {
                                    for (int n = 0; n < objs.Count; n++)
                                    {
                                        if (objs[n].mTreeID == mattypes.mArray[j])
                                        {
                                            mSymbolID = mattypes.mArray[j];
                                            p.Objs2D.Add(objs[n]);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }

                            // After a symbol has been recorded, the scan of this node's 70031
                            // children stops at the first fibre direction node reached.
                            if (mSymbolID > 0)
                            {
                                break;
                            }
                        }
                    }
                    // remove symbol
                    if (mSymbolID2.Count > 0)
                    {
                        // Symbols added by the previous pass are looked up by their recorded ids
                        // and taken out of p.Objs2D before new ones are added. Without this step
                        // the same symbol objects would pile up in the list on each call.
                        for (int i2 = 0; i2 < mSymbolID2.Count; i2++)
                        {
                            Obj2D obj = p.Objs2D.Find(mSymbolID2[i2]);
                            if (obj != null)
                            {
                                p.Objs2D.Remove(obj);
                            }
                        }
                        // A fresh list is assigned, so mSymbolID2 holds only the ids added by the
                        // pass below.
                        mSymbolID2 = new List<int>();
                    }
                    // Second hidden surface pass over the mValidIDs2 set, with the same filter and
                    // view angles as the first pass.
                    var objs2 = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null,
                        p.mViewAngles, f, null, mValidIDs2, false);

                    List<int> done = new List<int>();
                    // Collects the distinct parents of type 40000 to 40009 of each id in
                    // mValidIDs2. Ids without such a parent (result 0 or less) are dropped.
                    // Example: ids whose parents are 7, 7 and 9 give done = {7, 9}. When
                    // mValidIDs2 is null the loop does not run and no symbols are added.
                    for (int i2 = 0; mValidIDs2 != null && i2 < mValidIDs2.GetCount(); i2++)
                    {
                        int tree2 = mMdi.NcTree.NODE_FindParent(mValidIDs2.GetItem(i2), 40000, 40009);
                        if (!done.Contains(tree2) && tree2 > 0)
                        {
                            done.Add(tree2);
                        }
                    }

                    // Same symbol test as above for each collected parent, but the Inside
                    // attribute is checked for null instead of relying on a catch. Every match is
                    // kept and recorded in mSymbolID2, rather than only the first.
                    for (int i2 = 0; i2 < done.Count; i2++)
                    {
                        longArrayW mattypes2 = mMdi.NcTree.BOUGH_GetTreeIDArray(done[i2], 70031, 70031);

                        for (int j2 = 0; j2 < mattypes2.Count; j2++)
                        {
                            mMdi.NcTree.NODE_SetAsCurrent(mattypes2.mArray[j2]);

                            if (mMdi.NcTree.NODE_GetName() == mMdi.StrMan.FindStringByKey("FiberDirection"))
                            {
                                AttributeW attribute2 = mMdi.NcTree.NODE_AttribGet("Inside");
                                if (attribute2 != null)
                                {
                                    if (mViewInside == bool.Parse(attribute2.cVal))
                                    {
                                        for (int n = 0; n < objs2.Count; n++)
                                        {
                                            if (objs2[n].mTreeID == mattypes2.mArray[j2])
                                            {
                                                mSymbolID2.Add(mattypes2.mArray[j2]);
                                                p.Objs2D.Add(objs2[n]);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs any failure from the tree or model cache. The symbols added up to that
                // point stay in p.Objs2D.
                Globals.AddError(e);
            }
        }

        #endregion Material

        #region CalcStudValues

        /// <summary>
        /// Entry point for recalculating stud captions. It does nothing when mGraphics is null,
        /// when beaverMDI is null, or when its tree is null. Otherwise it passes the project
        /// layout, the current view angles and the active wall layer on to CalcStudValues.
        /// </summary>
        public virtual void PlaceStudValues(ePosMarkPosition Position, intCollection nodeIDs, bool set)
        {
            try
            {
                if (mGraphics == null)
                {
                    return;
                }

                if (beaverMDI != null)
                {
                    if (beaverMDI.NcTree == null)
                    {
                        return;
                    }
                    CalcStudValues(beaverMDI.NcTree, GetProjectLayout(), mVisualAngles, Position, activeWallLayerID, set);
                }

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Returns a timber's in-plane angle in degrees, for rotating its caption. The timber axis
        /// from FormularCut is moved into wall coordinates with mat, and the endpoints are ordered
        /// left to right by X. Because dx is never negative, Atan2 keeps the result between -90 and
        /// 90.
        /// </summary>
        protected double GetTimberAngle(NCTreeStructW tree, int timberID, Matrix43 mat)
        {
            FormularCut schnitterr = new FormularCut(tree, timberID, ePageTypes.NESTING);
            EqRay axis = schnitterr.GetAxis();
            // The endpoints are mapped by the matrix passed in. CalcStudValues passes the inverted
            // wall matrix, so X and Z here are in wall coordinates.
            VecXYZ A = mat.MultPoint(axis.Org);
            VecXYZ E = mat.MultPoint(axis.NewP2);

            double ax = A.X;
            double ex = E.X;
            double az = A.Z;
            double ez = E.Z;
            // Swaps the endpoints when E lies left of A, so that ax is not greater than ex. This
            // keeps the caption angle from depending on which end the axis starts at.
            if (ex < ax)
            {
                ex = A.X;
                ax = E.X;
                ez = A.Z;
                az = E.Z;
            }

            // Both branches give the same dx. Only the sign of dz flips for the inside view, which
            // mirrors the angle. Example: A=(0,0,0) and E=(100,0,100) give 45 degrees from outside
            // and -45 degrees from inside.
            double dx, dz;
            if (mViewInside)
            {
                dx = Math.Abs(ax - ex);
                dz = az - ez;
            }
            else
            {
                dx = Math.Abs(ex - ax);
                dz = ez - az;
            }

            // Converts radians to degrees.
            return Math.Atan2(dz, dx) * 180.0 / Math.PI;
        }

        /// <summary>
        /// Computes the wall's measurement rays and, when enabled, the insulation captions once.
        /// With set true it also rebuilds the timber info collections, assigns position numbers and
        /// adds a caption or position mark for each timber in mInfoCol. It returns false when the
        /// layer cannot be made current or an exception occurs, and true otherwise.
        /// </summary>
        protected virtual bool CalcStudValues(NCTreeStructW tree, D2DPartialGraphics gPartial, VisualAngles visuAngs, ePosMarkPosition Position, int activeWallLayerID, bool set)
        {
            try
            {
                double fontDistWall = 1;
                double angle = 0;
                // The layer must be the current node, because the wall layer number and machine
                // number below are read from the current node.
                if (!beaverMDI.NcTree.NODE_SetAsCurrent(activeWallLayerID))
                    return false;

                byte defColor3 = CaptionSettings.Index_TXT_DIMENSION;
                Color txtColor3 = Color.FromArgb(CaptionSettings.Color_TXT_DIMENSION);

                int iWallLayerNumber = beaverMDI.NcTree.NODE_GetWallLayerNumber();
                int Mach = beaverMDI.NcTree.NODE_GetMachineNumber();

                // The wall matrix is inverted so that GetTimberAngle can bring timber axes from
                // model space into wall space.
                Matrix43 mat = new Matrix43(beaverMDI.NcTree.NODE_GetMatrix(activeWallID));

                mat = Matrix43.Invert(mat);

                // The timbers of the layer are its children with type ids 10000 to 19999. A second
                // list is read from the additional layer only when it is a different node.
                longArrayW studids = beaverMDI.NcTree.BOUGH_GetTreeIDArray(activeWallLayerID, 10000, 19999);

                longArrayW addStudids = null;
                if (activeAddWallLayerID != activeWallLayerID)
                {
                    addStudids = beaverMDI.NcTree.BOUGH_GetTreeIDArray(activeAddWallLayerID, 10000, 19999);
                }

                Matrix43 visual = visuAngs.GetViewMatrix();
                // In selection mode, timbers from both layers are kept only if mValidIDs contains
                // them. The result replaces studids, so the list can now also hold timbers of the
                // additional layer. The parent check in the loop after set keeps those out of
                // mInfoCol.
                if (mOnlySelectionTimbers)
                {
                    longArrayW check = new longArrayW();

                    for (int i = 0; i < studids.Count; i++)
                    {
                        int id = studids.ItemVal(i);

                        if (mValidIDs.Find(id) != -1)
                        {
                            check.Add(id);
                        }
                    }

                    if (addStudids != null)
                    {
                        for (int i = 0; i < addStudids.Count; i++)
                        {
                            int id = addStudids.ItemVal(i);

                            if (mValidIDs.Find(id) != -1)
                            {
                                check.Add(id);
                            }
                        }
                    }

                    studids = check;

                    // The filtered timber list limits which timbers the wall and layer rays are
                    // built from. Passing null leaves that choice to mWallMeasure.
                    mWallMeasure.GetWallandLayerRays(activeWallID, activeWallLayerID, this, studids, beaverMDI.D3DModelCache);
                }
                else
                {
                    mWallMeasure.GetWallandLayerRays(activeWallID, activeWallLayerID, this, null, beaverMDI.D3DModelCache);
                }

                if (mWallViewProps.showDaemAreaVol)
                {
                    // mIsDaemmFlSet makes the insulation captions get added only once while the
                    // flag stays true. Later calls skip this block.
                    if (mIsDaemmFlSet == false)
                    {
                        mIsDaemmFlSet = true;
                        longArrayW treeID = beaverMDI.NcTree.BOUGH_GetTreeIDArray(activeWallLayerID, 83010, 83010);

                        for (int i = 0; i < treeID.Count; i++)
                        {
                            int curTe = treeID.ItemVal(i);

                            var cccAngle = 90;

                            tree.NODE_SetAsCurrent(curTe);

                            // WY, LX and HZ are read from the current node, so the node must be
                            // made current first. The factors turn centimetre products into square
                            // and cubic metres. Example: WY=60, LX=250 and HZ=16 give "1.500m2 /
                            // 0.240m3".
                            var WY = TreeCNC.GetParameter(tree, "WY");
                            var HZ = TreeCNC.GetParameter(tree, "HZ");
                            var LX = TreeCNC.GetParameter(tree, "LX");

                            var valFL = WY * LX * 0.0001;         // m²
                            var valVol = WY * LX * HZ * 0.000001; // m³
                            res = valFL.ToString("0.000") + "m2" + " / " + valVol.ToString("0.000") + "m3";
                            BeaverDll.View2D.eTextPlacePoint position = eTextPlacePoint.BOTTOMCENTER;

                            XYZW editPoint1edit = new XYZW();
                            XYZW editPoint2edit = new XYZW();
                            if (tree.NODE_GetBox(curTe, visual.ConvertW(), editPoint1edit, editPoint2edit))
                            {

                                // Both points lie at the X middle of the view-space box. One uses
                                // the Y and Z of the first box corner and the other those of the
                                // second corner.
                                VecXYZ posRepro1 = new VecXYZ(editPoint1edit.GetX() + (editPoint2edit.GetX() - editPoint1edit.GetX()) / 2, editPoint1edit.GetY(), editPoint1edit.GetZ());
                                VecXYZ posRepro2 = new VecXYZ(editPoint1edit.GetX() + (editPoint2edit.GetX() - editPoint1edit.GetX()) / 2, editPoint2edit.GetY(), editPoint2edit.GetZ());

                                VecXYZ posRepro3;

                                // The text point is set fontDistWall (1) units from the first
                                // point toward the second. Scaling by 0.01 then moves it into
                                // drawing units before the partial graphics transform is applied.
                                VecXYZ posRepro = posRepro2 - posRepro1;
                                posRepro.Normalize();
                                posRepro3 = posRepro1 + posRepro * fontDistWall;

                                posRepro3 *= 0.01;

                                if (gPartial != null)
                                {
                                    posRepro3 = gPartial.transMatrix.MultPoint(posRepro3);
                                }

                                VecXYZ posRepro4 = new VecXYZ(posRepro3.X, posRepro3.Y, 0);
                                Obj2DTextMM txt = new Obj2DTextMM(res, CaptionSettings.Index_MES_DEFAULT, position, posRepro4, cccAngle, null);

                                txt.partialGraphics = graphics2D[0];
                                txt.treeID = curTe;
                                txt.mFilterNumber = 81020;

                                // mLayerCol is indexed by the wall layer number minus one, so the
                                // number must be 1 or more and within the colour table.
                                if (mWallViewProps.mUseLayerColor)
                                    txt.mEdgeColor = txt.mFillColor = Color.FromArgb(mWallViewProps.mLayerCol[iWallLayerNumber - 1]);

                                mGraphics.theAutoMeasureObjs.Add(txt);

                                // mInfoCol here is still the collection from the previous
                                // calculation, because it is only recreated after the set check
                                // below.
                                if (mInfoCol != null)
                                {
                                    if (mInfoCol.oneItemHasJoint == true && mWallViewProps.showLength)
                                    {
                                        HeadlineJoint();
                                    }
                                }
                            }
                        }
                    }
                }

                // With set false, only the rays and insulation captions are updated. The timber
                // collections and captions from the last full run are kept.
                if (!set)
                {
                    return true;
                }

                // Both collections are recreated on each full run. Timbers are added only when
                // TimberValues returns a record and the node can be made current.
                mInfoCol = new TimberInfoCollection();
                mAddedInfoCol = new TimberInfoCollection();
                for (int i = 0; i < studids.Count; i++)
                {
                    int studid = studids.ItemVal(i);

                    // Only timbers whose 40000 to 40009 parent is the active layer go into
                    // mInfoCol. This excludes timbers from the additional layer that the selection
                    // filter may have merged into studids.
                    if (beaverMDI.NcTree.NODE_FindParent(studid, 40000, 40009) == activeWallLayerID)
                    {
                        TimberInfo ti = mWallMeasure.TimberValues(studid, Mach);

                        if (ti != null)
                        {
                            if (beaverMDI.NcTree.NODE_SetAsCurrent(studid))
                            {
                                // A timber counts as jointed when it has children of type 500 or
                                // 501. The collection flag then records that at least one of its
                                // items has a joint.
                                longArrayW idss = beaverMDI.NcTree.BOUGH_GetTreeIDArray(studid, 500, 501);
                                if (idss != null)
                                {
                                    if (idss.Count > 0)
                                    {
                                        ti.hasJoint = true;
                                        mInfoCol.oneItemHasJoint = true;
                                    }
                                }

                                // Duplicate stud ids are skipped, so each timber appears in the
                                // collection at most once.
                                if (!mInfoCol.Contains(ti.studID))
                                {
                                    mInfoCol.Add(ti);
                                }
                            }
                        }
                    }
                }

                // Timbers of the additional layer go into mAddedInfoCol without the parent check.
                // That collection gets no captions in this method.
                if (addStudids != null)
                {
                    for (int i = 0; i < addStudids.Count; i++)
                    {
                        int studid = addStudids.ItemVal(i);

                        TimberInfo ti = mWallMeasure.TimberValues(studid, Mach);

                        if (ti != null)
                        {
                            if (beaverMDI.NcTree.NODE_SetAsCurrent(studid))
                            {
                                longArrayW idss = beaverMDI.NcTree.BOUGH_GetTreeIDArray(studid, 500, 501);
                                if (idss != null)
                                {
                                    if (idss.Count > 0)
                                    {
                                        ti.hasJoint = true;
                                        mAddedInfoCol.oneItemHasJoint = true;
                                    }
                                }

                                if (!mAddedInfoCol.Contains(ti.studID))
                                {
                                    mAddedInfoCol.Add(ti);
                                }
                            }
                        }
                    }
                }

                // Position numbers are assigned only for machine numbers 40003, 40004 and 90003.
                // For 40004 and 90003 the layer's TeilungsTyp attribute must also equal
                // "horizontal".
                if (mWallViewProps.showPos)
                {
                    if (Mach == 40003 ||
                        Mach == 40004 ||
                        Mach == 90003)
                    {
                        bool isRackJoist = true;
                        if (Mach == 40004 || Mach == 90003)
                        {
                            isRackJoist = tree.NODE_AttribGet("TeilungsTyp", activeWallLayerID) == "horizontal";
                        }

                        if (isRackJoist && mInfoCol != null)
                        {
                            if (mInfoCol.Count > 0)
                            {
                                // Whether the first timber has a CNC_Pos attribute decides the
                                // numbering scheme for the whole collection: numbers from the CNC
                                // data, or numbers derived from matching dimensions.
                                if (tree.NODE_AttribGet("CNC_Pos", mInfoCol[0].studID) != null)
                                {
                                    SetLogPosNumber_CNC(mInfoCol);
                                }
                                else
                                {
                                    FindAndSetLogPosNum(mInfoCol);
                                }
                            }

                        }
                    }
                }

                // X, Y and lastPos carry the movement and anchor of the previous timber, so that
                // the captions of close neighbours can be staggered. The first timber is compared
                // against (0, 0).
                double X = 0;
                double Y = 0;

                BeaverDll.View2D.eTextPlacePoint lastPos = BeaverDll.View2D.eTextPlacePoint.TOPCENTER;

                for (int i = 0; i < mInfoCol.Count; i++)
                {                    
                    int studid = mInfoCol[i].studID;
                    // The angle is computed before the timber is made current, because
                    // GetTimberAngle works from the tree and id alone.
                    angle = GetTimberAngle(tree, studid, mat);
                    if (tree.NODE_SetAsCurrent(studid))
                    {
                        double x2 = 0;
                        double y2 = 0;

                        double x3 = 0;
                        double y3 = 0;

                        double length = mInfoCol[i].length;

                        string mLen = ProjectData.ConvertToText(length, false);
                        string mHei = ProjectData.ConvertToText(mInfoCol[i].height, false);
                        string mWid = ProjectData.ConvertToText(mInfoCol[i].width, false);
                        string mTD3 = Convert.ToString(mInfoCol[i].mLogPos);

                        string mTB = null;

                        string profileSymbol = " ◩";
                        string jointPrefix = "";

                        string textLength = mLen;
                        string textProfile = profileSymbol + mHei + "/" + mWid;

                        BeaverDll.View2D.eTextPlacePoint placepoint3 = eTextPlacePoint.BOTTOMCENTER;

                        // Movement 1 of the current timber gives its X and Y offsets. Without a
                        // movement, both are taken as 0.
                        var mMovement = beaverMDI.NcTree.NODE_MovementGet(1);
                        if (mMovement != null)
                        {
                            x2 = mMovement.dValX;
                            y2 = mMovement.dValY;
                        }
                        else
                            x2 = y2 = 0;

                        x3 = x2 - X;
                        y3 = y2 - Y;

                        // && binds tighter than ||. The baseline anchor is chosen when the X step
                        // from the previous timber is in (0, 10], or when the Y step is nonzero,
                        // at most 10, and the previous caption was not already on the baseline.
                        // Example: previous X=0 and this X=8 give BASELINE.
                        if (Math.Abs(x3) <= 10 && x3 > 0 || y3 <= 10 && Math.Abs(y3) > 0 && lastPos != eTextPlacePoint.BASELINE)
                            placepoint3 = eTextPlacePoint.BASELINE;

                        lastPos = placepoint3;

                        X = x2;
                        Y = y2;

                        XYZW editPoint1edit = new XYZW();
                        XYZW editPoint2edit = new XYZW();
                        if (tree.NODE_GetAxisPoints(editPoint1edit, editPoint2edit))
                        {
                            VecXYZ editPoint1 = visual.MultPoint(new VecXYZ(editPoint1edit.GetX(), editPoint1edit.GetY(), editPoint1edit.GetZ()));
                            VecXYZ editPoint2 = visual.MultPoint(new VecXYZ(editPoint2edit.GetX(), editPoint2edit.GetY(), editPoint2edit.GetZ()));

                            VecXYZ posRepro1;

                            // Left places the text one unit in from the first axis point, and
                            // Right one unit in from the second. Any other position uses the
                            // midpoint of the axis.
                            if (Position == ePosMarkPosition.ePMP_Left)
                            {
                                VecXYZ posRepro = editPoint2 - editPoint1;
                                posRepro.Normalize();
                                posRepro1 = editPoint1 + posRepro * fontDistWall;
                            }
                            else if (Position == ePosMarkPosition.ePMP_Right)
                            {
                                VecXYZ posRepro = editPoint1 - editPoint2;
                                posRepro.Normalize();
                                posRepro1 = editPoint2 + posRepro * fontDistWall;
                            }
                            else
                            {
                                posRepro1 = editPoint1 + (editPoint2 - editPoint1) * 0.5;
                            }

                            // The 0.01 factor brings view coordinates into drawing units, and the
                            // partial graphics transform then places them on the sheet. Z is
                            // dropped for the 2D objects.
                            posRepro1 *= 0.01;

                            if (gPartial != null)
                            {
                                posRepro1 = gPartial.transMatrix.MultPoint(posRepro1);
                            }

                            VecXYZ posRepro2_3 = new VecXYZ(posRepro1.X, posRepro1.Y, 0);
                            VecXY pos21 = new VecXY(posRepro1.X, posRepro1.Y);

                            // Hiding positions clears the number text. For 40003 timbers this can
                            // leave no text at all, and such a timber is then skipped.
                            if (mWallViewProps.showPos == false)
                                mTD3 = null;

                            if (Mach == 40002)
                                textProfile = "x" + mHei + "/" + mWid;

                            // Machines other than 40003 get a plain text caption only when
                            // mSounder reports 7001 as available. Otherwise they get no caption in
                            // this loop.
                            if (Mach != 40003
                                && mMdi.mSounder.IsSoundAvailable(7001))
                            {
                                // Timbers shorter than 150 use the baseline centre anchor,
                                // whatever was chosen above.
                                if (length < 150)
                                    placepoint3 = eTextPlacePoint.BASELINECENTER;

                                if (mWallViewProps.showLength == false)
                                    textLength = "";

                                if (mWallViewProps.showDim == false)
                                    textProfile = "";

                                // "[Z] " marks a jointed timber, but only while lengths are shown.
                                if (mInfoCol[i].hasJoint && mWallViewProps.showLength)
                                    jointPrefix = "[Z] ";

                                res = jointPrefix + textLength + textProfile;

                                // When length and profile are both hidden and the timber has no
                                // joint prefix, res is empty and no caption is added.
                                if (res.Length > 0)
                                {
                                    Obj2DTextMM txt2 = new Obj2DTextMM(res, CaptionSettings.Index_MES_DEFAULT, placepoint3, posRepro2_3, angle, null);

                                    txt2.partialGraphics = graphics2D[0];
                                    txt2.mFilterNumber = 81020;

                                    if (mWallViewProps.mUseLayerColor)
                                        txt2.mEdgeColor = txt2.mFillColor = Color.FromArgb(mWallViewProps.mLayerCol[iWallLayerNumber - 1]);
                                    else
                                        txt2.mEdgeColor = txt2.mFillColor = txtColor3;

                                    mGraphics.theAutoMeasureObjs.Add(txt2);

                                    if (mInfoCol.oneItemHasJoint && mWallViewProps.showLength)
                                    {
                                        HeadlineJoint();
                                    }
                                }
                            }
                            else if (Mach == 40003)
                            {
                                if (mWallViewProps.showProfil == false)
                                    textProfile = null;

                                if (mWallViewProps.showLogLength == false)
                                    textLength = null;

                                // For 40003 the length and profile go into the extra text after a
                                // leading space. When both are hidden and there is no position
                                // number, the timber gets no mark.
                                if (textLength != null || textProfile != null)
                                {
                                    mTB = " " + textLength + textProfile;
                                }
                                else
                                {
                                    if (mTD3 == null)
                                        continue;
                                }

                                Obj2DPosMark PosMark = new Obj2DPosMark();
                                PosMark.treeID = studid;
                                PosMark.filterNumber = 81005;

                                // A position number is drawn in a pill frame. Without one, the
                                // mark uses an empty frame and carries only the extra text.
                                if (mTD3 != null)
                                {
                                    PosMark.text = mTD3;
                                    PosMark.frameType = eObj2DTextFrameTypes.eOTFT_pill;
                                }
                                else
                                    PosMark.frameType = eObj2DTextFrameTypes.eOTFT_empty;

                                PosMark.extraText = mTB;
                                PosMark.originPoint = pos21;
                                PosMark.partialGraphics = gPartial;
                                PosMark.textInd = defColor3;

                                if (mWallViewProps.mUseLayerColor)
                                    PosMark.mEdgeColor = PosMark.mFillColor = Color.FromArgb(mWallViewProps.mLayerCol[iWallLayerNumber - 1]);
                                else
                                    PosMark.mEdgeColor = PosMark.mFillColor = txtColor3;

                                mGraphics.theAutoMeasureObjs.Add(PosMark);
                            }
                        }
                    }
                }
                // Reached after every timber in mInfoCol has been processed, including those
                // skipped by continue.
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        #endregion Calc

        #region PosMark CNC
        /// <summary>
        /// Builds position marks for every timber that has a CNC_Pos attribute and adds them to
        /// layer, creating the internal "Pos-Cnc" layer with filter 81005 when none is passed. It
        /// returns the layer, or null when creation fails or an exception is logged.
        /// </summary>
        protected LayerObjects createCNC(D2DPartialGraphics gPartial, TimberInfoCollection timberInfos, LayerObjects layer)
        {
            try
            {
                if (layer == null)
                {
                    layer = mGraphics.CreateInternLayer(mMdi.StrMan.FindStringByKey("Pos-Cnc"), 81005);

                    if (layer == null)
                    {
                        return null;
                    }
                }
                // The device is given a Graphics object from this control before CreateRectangle
                // is called on the marks.
                if (mGraph == null)
                {
                    mGraph = this.CreateGraphics();
                    mGraphics.theDevice.graph = mGraph;
                }
                // Maps model points into sheet coordinates of the partial graphics in one step:
                // view matrix first, then the partial transform.
                Matrix43 mat = mVisualAngles.GetViewMatrix() * gPartial.mTransMatrix;

                VecXY tmp;
                VecXY tmp2;
                VecXY tmp3;

                double newY;
                double newZ;

                XYZW edit1 = new XYZW();
                XYZW edit2 = new XYZW();

                Obj2DPosMark PosMark = null;

                double posMarkOffset = mMdi.mProject.defaultValues.mPosMarkOffset;
                // The project offset is scaled by 0.01 and divided by the partial scale. Example:
                // offset 20 with mMasure 0.5 gives 0.4 drawing units.
                posMarkOffset *= 0.01 / gPartial.mMasure;

                foreach (TimberInfo ti in timberInfos)
                {
                    mMdi.NcTree.NODE_SetAsCurrent(ti.studID);
                    AttributeW wattr4 = mMdi.NcTree.NODE_AttribGet("CNC_Pos");

                    if (wattr4 != null)
                    {
                        // The boolean argument is true exactly when a left or right position is
                        // configured, the same case that the centring step below handles.
                        mMdi.NcTree.NODE_GetBox(mMdi.mProject.defaultValues.mPosMarkPosition != ePosMarkPosition.ePMP_None, edit1, edit2);
                        // For left or right placement, both box corners are moved to the box's Y
                        // and Z centre and then into model space with the current node's matrix.
                        // The two points then run along the timber's centre line.
                        if (mMdi.mProject.defaultValues.mPosMarkPosition != ePosMarkPosition.ePMP_None)
                        {
                            newY = (edit1.GetY() + edit2.GetY()) / 2;
                            newZ = (edit1.GetZ() + edit2.GetZ()) / 2;

                            edit1 = mMdi.NcTree.NODE_GetCurrentMatrix().MultPoint(edit1.GetX(), newY, newZ); ;
                            edit2 = mMdi.NcTree.NODE_GetCurrentMatrix().MultPoint(edit2.GetX(), newY, newZ); ;
                        }

                        // Both ends are scaled by 0.01 and projected to 2D. tmp3 is the unit
                        // direction from the first end to the second.
                        tmp = mat.MultPoint2(edit1.GetX() * 0.01, edit1.GetY() * 0.01, edit1.GetZ() * 0.01);
                        tmp2 = mat.MultPoint2(edit2.GetX() * 0.01, edit2.GetY() * 0.01, edit2.GetZ() * 0.01);
                        tmp3 = tmp2 - tmp;
                        tmp3.Normalize();

                        // Left puts the mark posMarkOffset before the first end, Right puts it
                        // posMarkOffset past the second end, and every other setting uses the
                        // midpoint of the two ends.
                        if (mMdi.mProject.defaultValues.mPosMarkPosition == ePosMarkPosition.ePMP_Left)
                        {
                            tmp = new VecXY(tmp.X - tmp3.X * posMarkOffset, tmp.Y - tmp3.Y * posMarkOffset);
                        }
                        else if (mMdi.mProject.defaultValues.mPosMarkPosition == ePosMarkPosition.ePMP_Right)
                        {
                            tmp = new VecXY(tmp2.X + tmp3.X * posMarkOffset, tmp2.Y + tmp3.Y * posMarkOffset);
                        }
                        else
                        {
                            tmp = new VecXY((tmp.X + tmp2.X) / 2, (tmp.Y + tmp2.Y) / 2);
                        }

                        PosMark = new Obj2DPosMark(tmp, 81005);
                        PosMark.text = wattr4.cVal;

                        PosMark.mTextInd = CaptionSettings.Index_POS;
                        PosMark.partialGraphics = gPartial;

                        // The mark stores the negated stud id. Its colour comes from the material
                        // definition for the machine number of the current timber node.
                        PosMark.mTreeID = -ti.studID;
                        PosMark.mEdgeColor = PosMark.mFillColor = mMdi.mProject.MatDefs.getColor(mMdi.NcTree.NODE_GetMachineNumber());
                        PosMark.CreateRectangle(mGraphics.theDevice);

                        layer.Add(PosMark);

                        // The mark is already in the layer when ArrangePosMark is called with it
                        // and that layer.
                        ArrangePosMark(PosMark, layer);
                    }
                }
                return layer;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }
        #endregion PosMark

        #region Logposnum

        /// <summary>
        /// Gives each timber a position number so that timbers with equal length, width and height
        /// share a number. New dimension sets get the next number in order of first appearance.
        /// Example: dimensions A, A, B, A, C give 1, 1, 2, 1, 3. An empty collection throws on the
        /// first index, and the exception is logged.
        /// </summary>
        protected void FindAndSetLogPosNum(TimberInfoCollection timCol)
        {
            try
            {
                int count = timCol.Count;
                // counter holds the highest number given out so far. It starts at 1 because the
                // first timber always gets 1.
                timCol[0].mLogPos = 1;

                int counter = 1;
                for (int i = 0; i < count; i++)
                {
                    if (i >= 1)
                    {
                        var len111 = timCol[i - 1].length;
                        var len222 = timCol[i].length;
                        var wid111 = timCol[i - 1].width;
                        var wid222 = timCol[i].width;
                        var hei111 = timCol[i - 1].height;
                        var hei222 = timCol[i].height;
                        // All three dimensions are compared with exact equality. A timber matching
                        // its direct predecessor copies that number without searching further
                        // back.
                        if (len111 != len222 || wid111 != wid222 || hei111 != hei222)
                        {
                            bool increasePosNum = false;
                            // Searches all earlier timbers, nearest first, for equal dimensions.
                            // Each miss provisionally writes counter + 1, and a later match
                            // overwrites it with the earlier number and clears the flag.
                            for (int x = i - 1; x >= 0; x--)
                            {
                                var len222xxx = len222;
                                var len111xxx = timCol[x].length;
                                var wid222xxx = wid222;
                                var wid111xxx = timCol[x].width;
                                var hei222xxx = hei222;
                                var hei111xxx = timCol[x].height;
                                if (len222xxx == len111xxx && wid222xxx == wid111xxx && hei222xxx == hei111xxx)
                                {
                                    timCol[i].mLogPos = timCol[x].mLogPos;
                                    increasePosNum = false;
                                    break;
                                }
                                else
                                {
                                    timCol[i].mLogPos = counter + 1;
                                    increasePosNum = true;
                                }
                            }
                            // The counter grows only when no earlier timber matched, so the
                            // numbers stay consecutive without gaps.
                            if (increasePosNum)
                            {
                                counter += 1;
                            }
                        }
                        else
                        {
                            timCol[i].mLogPos = timCol[i - 1].mLogPos;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Numbers assigned before the exception are kept.
                Globals.AddError(e);
            }
        }
        #endregion Logposnum
    }
}
