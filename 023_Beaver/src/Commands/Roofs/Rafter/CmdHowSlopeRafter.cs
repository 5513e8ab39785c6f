using System;
using System.Windows.Forms;

using Beaver;
using Beaver.Commands;
using Beaver.Common.Roof;
using Beaver.Forms.Roof;

using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll;
using MCppLink;

namespace Beaver.Commands.Roofs.Rafter
{
    /// <summary>
    /// Diese Funktion dient zur Erstellung von Sparren am Satteldachbereich.
    /// User kann die Position, die Breite und die Einbauart von dem Sparren wählen.
    /// </summary>
	internal class CmdHowSlopeRafter : CmdHowRafterSingle
	{
        /// <summary>
        /// This is static, so the placement settings are shared by every instance and carry over
        /// from one run of the command to the next. The first constructor creates it only once, so
        /// choices made in the dialog are kept. The treeID constructor always replaces it with a
        /// fresh instance.
        /// </summary>
        public static FieldSeperateParam mParamSlopeSingle;
        VecXYZ mPoint2 = null;
        int mTreeID = -1;

        #region constructor

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="parentCmd">Handler vom appCmdBase.</param>
        /// <param name="commandText">Command-Name.</param>
        internal CmdHowSlopeRafter(CmdMdiBase parentCmd, string commandText): base(parentCmd)
        {
            mTextFunction = commandText;
            mTextStep2 = mStrMan.FindStringByKey("Start-Pt-Sel");
            mTextStep3 = mStrMan.FindStringByKey("Ziel-Pt-Sel");
            mTextStep4 = mStrMan.FindStringByKey("CLICK-Best");
            mTextStep5 = mStrMan.FindStringByKey("Dialog");
            
            if (mParamSlopeSingle == null)
            {
                mParamSlopeSingle = new FieldSeperateParam();
                mParamSlopeSingle.mBeamOrientation = eBeamOrientation.vertikal_full_cut;
            }
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="parentCmd">Handler vom appCmdBase.</param>
        /// <param name="commandText">Command-Name.</param>
        /// <param name="treeID">Tree ID von Satteldachbereich.</param>
        internal CmdHowSlopeRafter(CmdMdiBase parentCmd, string commandText, int treeID) : base(parentCmd)
        {
            mTextFunction = commandText;
            mTextStep2 = mStrMan.FindStringByKey("Start-Pt-Sel");
            mTextStep3 = mStrMan.FindStringByKey("Ziel-Pt-Sel");
            mTextStep4 = mStrMan.FindStringByKey("CLICK-Best");
            mTextStep5 = mStrMan.FindStringByKey("Dialog");
            mParamSlopeSingle = new FieldSeperateParam();


            if (mProjectTree.NODE_SetAsCurrent(treeID))
            {
                mTreeID = treeID;

                MCppLink.AttributeW attribW = mProjectTree.NODE_AttribGet("placeType");

                int placeType = 0;
                if (attribW != null)
                {
                    placeType = int.Parse(attribW.cVal);
                }

                if (placeType == 0)
                {
                    mParamSlopeSingle.mBeamOrientation = eBeamOrientation.right_angled_slope;
                }
                else if (placeType == 1)
                {
                    mParamSlopeSingle.mBeamOrientation = eBeamOrientation.vertikal_full_cut;
                }
                else
                {
                    mParamSlopeSingle.mBeamOrientation = eBeamOrientation.vertikal_not_cut;
                }

                FormularCut formularCut = new FormularCut(mProjectTree, treeID, ePageTypes.ePageType_A);

                EqRay refLine = formularCut.GetAxis();
                // Both end points are pulled inward by a quarter of Dir from each end of the
                // existing element's axis. If NewP2 is Org + Dir, the new axis is the middle half
                // of the old one.
                mPoint = refLine.Org + refLine.Dir * 0.25;
                mPoint2 = refLine.NewP2 - refLine.Dir * 0.25;

                // cmdHowSatteldachbereich で作成されたボードのIDを取得
                int začneBough = mProjectTree.NODE_FindParent(mTreeID, eTreeTypes.eTreeType_SATTELBEREICH);
                mSurfaceID = mProjectTree.BOUGH_GetTreeIDArray(začneBough, eTreeTypes.eTreeType_DACH_FACE, eTreeTypes.eTreeType_DACH_FACE).ItemVal(0);

                MCppLink.PolygonW surPoly3DW = mProjectTree.PLATE_GetPolygon(mSurfaceID);
                // For placeType 0, the axis is moved into the surface's local frame with Z set to
                // 0. There it is clipped against the surface polygon, then transformed back with
                // the forward matrix. Only the first clipped segment is used.
                if (placeType == 0)
                {
                    mProjectTree.NODE_SetAsCurrent(mSurfaceID);
                    Matrix43 invertMatrix = new Matrix43(mProjectTree.NODE_GetCurrentMatrixInv());
                    VecXYZ pt1 = invertMatrix.MultPoint(mPoint);
                    VecXYZ pt2 = invertMatrix.MultPoint(mPoint2);
                    EqRayArrayW t_rayArrayW = new EqRayArrayW();
                    t_rayArrayW.Add(new EqRayW(pt1.X, pt1.Y, 0, pt2.X - pt1.X, pt2.Y - pt1.Y, 0));
                    t_rayArrayW = MCppLink.PolygonW.ClippLines(t_rayArrayW, surPoly3DW, new PolygonArrayW(), 1.0);
                    mPoint = new VecXYZ(t_rayArrayW.Item(0).OrgX, t_rayArrayW.Item(0).OrgY, 0);
                    mPoint2 = new VecXYZ(t_rayArrayW.Item(0).OrgX + t_rayArrayW.Item(0).DirX, t_rayArrayW.Item(0).OrgY + t_rayArrayW.Item(0).DirY, 0);
                    invertMatrix = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());
                    mPoint = invertMatrix.MultPoint(mPoint);
                    mPoint2 = invertMatrix.MultPoint(mPoint2);
                }

                // The polygon is moved into world coordinates only after the clipping. The
                // clipping above needs the polygon in its local frame.
                surPoly3DW.Trans(mProjectTree.NODE_GetMatrix(mSurfaceID));

                mRefPlane = new EqPlane(new VecXYZ(surPoly3DW.Item(0)),
                    new VecXYZ(surPoly3DW.Item(1)),
                    new VecXYZ(surPoly3DW.Item(2)));

                // The plane and both points are kept at 1/100 scale from here on, so 250 becomes
                // 2.5. dlg_FormClosed and Place_RunningBeam multiply by 100 before they build the
                // axis.
                mRefPlane *= 0.01;
                mPoint *= 0.01;
                mPoint2 *= 0.01;

                // 1 is the middle placement. SwitchIPlace leaves this value unchanged, and the
                // offset branches only handle 0 and 2.
                miPlace = 1;


                mParamSlopeSingle.mBeamHeight = formularCut.sizeZ;
                mParamSlopeSingle.mBeamWidth = formularCut.sizeY;

                // When converting an existing element, the point picking steps are skipped and the
                // dialog opens at once.
                SetStep5();
            }
            else
            {
                mParamSlopeSingle.mBeamOrientation = eBeamOrientation.vertikal_full_cut;
            }
        }
        #endregion

        #region mouse click functions
        /// <summary>
        /// Funktion zu SS3-Step (Punkt 3: Beschreibung siehe SetStep1 oben).
        /// </summary>
        protected void SetStep3()
        {
            mStep = 3;
            // Steps 3 and 4 switch picking to the LOT pick type for the end point.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickTypes_LOT;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Funktion zu SS3-Step (Punkt 4: Beschreibung siehe SetStep1 oben).
        /// </summary>
        protected override void SetStep4()
        {
            mStep = 4;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickTypes_LOT;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Funktion zu SS3-Step (Punkt 5: Beschreibung siehe SetStep1 oben).
        /// </summary>
        private void SetStep5()
        {
            mStep = 5;
            ShowCurrendStatus();

            SlopeRafterDlg slopeSingleDlg;
            if (mTreeID == -1)
            {
                slopeSingleDlg = new SlopeRafterDlg(mMdiParent);
            }
            else
            {
                // A converted element passes its orientation, read from placeType, into the
                // dialog.
                slopeSingleDlg = new SlopeRafterDlg(mMdiParent, mParamSlopeSingle.mBeamOrientation);
            }
            slopeSingleDlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
            slopeSingleDlg.TopMost = true;
            // The dialog is modeless and shown on top. Placement continues in dlg_FormClosed, so
            // the command UI and Escape are locked until the dialog closes.
            slopeSingleDlg.Show(mMdiParent.ActiveChild);

            mMdiParent.SetWhatBarEnable(false, true);
            mMdiParent.SetCommandsEnable(false);
            mMdiParent.mIsChildviewEscapeKeyAllowed = false;
        }

        /// <summary>
        /// Event-Funktion wenn Dialog geschlossen wird.
        /// </summary>
        /// <param name="sender">Objekt, mit dem das Dialog geschlossen wird.</param>
        /// <param name="e">FormClosedEventHandler.</param>
        private void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // abbruch
                if ((sender as SlopeRafterDlg).canceled)
                {
                    return;
                }

                // This is the plane at full scale, matching the axis built from mPoint * 100
                // below.
                EqPlane t_refPlaneT = mRefPlane * 100;

                #region Anfangs-, und Endpunkt austauschen, wenn z-Koordinate von mPoint größer als z-Koordinate von mPoint2.
                bool t_swithFlag = false;
                // The start point is made the lower one. Swapping the points reverses the axis
                // direction, so left and right placement (0 and 2) are swapped as well to keep the
                // beam on the same physical side. The flag restores miPlace after placing.
                if (mPoint.Z > mPoint2.Z)
                {
                    VecXYZ t_pt = mPoint;
                    mPoint = mPoint2;
                    mPoint2 = t_pt;
                    SwitchIPlace();
                    t_swithFlag = true;
                }
                #endregion

                #region eine Ebene erstellen, und auf diese Ebene mPoint und mPoint2 klippen
                if (mTreeID != -1)
                {
                    // Each point is projected vertically onto the roof plane, along a line through
                    // the point and the point 1 higher in Z. This is done only for a converted
                    // element.
                    mPoint = mRefPlane.Intersection(mPoint,
                        new VecXYZ(mPoint.X, mPoint.Y, mPoint.Z + 1));
                    mPoint2 = mRefPlane.Intersection(mPoint2,
                        new VecXYZ(mPoint2.X, mPoint2.Y, mPoint2.Z + 1));
                }
                #endregion

                // erstmal Mittelachse erstellen. Ein Punkt wird unter Berücksichtigung von mHeight und miPlace nachvariert.
                EqRay t_reline = new EqRay(true, mPoint * 100, mPoint2 * 100);

                if (mTreeID != -1)
                {
                    // For a converted element, the axis collection must be filled here. The
                    // mouse-driven path fills it in Place_RunningBeam, and the right_angled_slope
                    // branch below reads mAxisCol[0] from that preview.
                    mParamSlopeSingle.mAxisCol = new EqRayCollection();
                    mParamSlopeSingle.mAxisCol.Add(t_reline);
                }

                #region Sparren-Art für spitzwinkeligen Sparren
                if (mParamSlopeSingle.mBeamOrientation == eBeamOrientation.right_angled_slope)
                {
                    // wenn es aus Road auf dem Dach gezeichnet wird.
                    if (mTreeID == -1)
                    {
                        // spitzwinkeliges Sparren wird addiert (halbe BeamWith) nach Mittelachse.
                        VecXYZ t_Dir = VecXYZ.Normalize(EqPlane.GetInterRay(new EqPlane(t_reline.Org, VecXYZ.Normalize(t_reline.Dir)), t_refPlaneT).Dir);
                        // The offset direction lies in the roof plane and is perpendicular to the
                        // axis. It is scaled to half the beam width, so with a width of 12 the
                        // origin moves by 6.
                        t_Dir = t_Dir * mParamSlopeSingle.mBeamWidth * 0.5;

                        VecXYZ t_org = t_reline.Org + t_Dir;
                        VecXYZ t_org2 = t_reline.Org - t_Dir;

                        // ein Endpunkt soll näher an mPoint liegen.
                        if (mParamSlopeSingle.mAxisCol[0].Org.GetDistanceTo(t_org) <
                            mParamSlopeSingle.mAxisCol[0].Org.GetDistanceTo(t_org2))
                        {
                            t_reline.Org = t_org;
                        }
                        else
                        {
                            t_reline.Org = t_org2;
                        }
                    }
                }
                #endregion

                #region Sparren-Art für rechteckwinkeliges Sparren
                // Sparren-Art für rechteckwinkeliges Sparren.
                else
                {
                    /// Achse kurz nach links, oder nach rechts nach Höhe verschieben, wenn miPlace = 0 oder 2 (für links, rechts).
                    /// und nach unten oder nach oben verschieben, und zwar nach der Art von dem Sparren (über Fuge, oder nicht geschnitten).

                    // Cut-Objekt für Boden erstellen.
                    // achtung!!! vertikal bedeutet hier senkrecht zur Dachebene. 
                    // Also wenn Sparren über Fuge kommen soll, soll Achse um diese Höhe nach oben verschieben.

                    if (miPlace == 0)
                    {
                        // 0 shifts the axis by half the width to one side and 2 to the other. For
                        // 1 the axis stays centred.
                        t_reline = EqRay.MoveParallelXY(t_reline.Org, t_reline.Dir, mParamSlopeSingle.mBeamWidth * 0.5);
                    }
                    else if (miPlace == 2)
                    {
                        t_reline = EqRay.MoveParallelXY(t_reline.Org, t_reline.Dir, -mParamSlopeSingle.mBeamWidth * 0.5);
                    }


                    VecXYZ t_P2 = t_reline.NewP2;

                    // The possibly shifted axis is dropped vertically back onto the roof plane at
                    // both ends.
                    EqRay t_ray = new EqRay(true,
                        t_refPlaneT.Intersection(t_reline.Org, new VecXYZ(t_reline.Org.X, t_reline.Org.Y, t_reline.Org.Z + 1 )),
                        t_refPlaneT.Intersection(t_P2, new VecXYZ(t_P2.X, t_P2.Y, t_P2.Z + 1 )));

                    EqRay t_moveRay = EqRay.MoveParallelXY(t_ray.Org, t_ray.Dir, mParamSlopeSingle.mBeamWidth * 0.5);
                    // This is the perpendicular distance from the plane of a point half a width to
                    // the side. Dividing by the cosine of the pitch turns it into a vertical
                    // length. For example, a distance of 10 at a pitch of 60 degrees gives 10 /
                    // 0.5 = 20.
                    double t_z = t_refPlaneT.DistanceToPointAbs(t_moveRay.Org);
                    // Dach-Steigung bestimmen.
                    double t_angle = EqPlane.Pitch(mRefPlane.N);

                    // Länge bestimmen.
                    double t_dblLen = Math.Abs(t_z / Math.Cos(t_angle));

                    // vertikal_full_cut raises the origin by that length and vertikal_not_cut
                    // lowers it. Any other orientation leaves it on the plane.
                    if (mParamSlopeSingle.mBeamOrientation == eBeamOrientation.vertikal_full_cut)
                    {
                        t_ray.Org.Z = t_ray.Org.Z + t_dblLen;
                    }
                    else if(mParamSlopeSingle.mBeamOrientation == eBeamOrientation.vertikal_not_cut)
                    {
                        t_ray.Org.Z = t_ray.Org.Z - t_dblLen;
                    }

                    
                    t_reline.Org = t_ray.Org;
                }
                #endregion

                // Any preview or earlier axis is discarded, so exactly one axis is passed to
                // PlaceBeams.
                mParamSlopeSingle.mAxisCol.Clear();
                mParamSlopeSingle.mAxisCol.Add(t_reline);

                if (PlaceBeams(mParamSlopeSingle, mMdiParent.StrMan.FindStringByKey("Sparren")) == true)
                {
                    // When converting, the old element's subtree is copied into a separate tree
                    // before DeleteBough. This lets the undo item restore the element. The undo
                    // item is registered only if it was not disposed.
                    if (mTreeID != -1)
                    {
                        MCppLink.NCTreeStructW t_NcTree = new MCppLink.NCTreeStructW(false);
                        t_NcTree.BOUGH_InsertNode(0, true, mProjectTree, mTreeID);
                        Beaver.Undo.UndoNcTreeObj undoitem = new Beaver.Undo.UndoNcTreeObj(mProjectTree, Beaver.Undo.eUndoTyp.Delete);
                        undoitem.text = mTextFunction;
                        undoitem.AddPartialTree(t_NcTree, mTreeID, mProjectTree.NODE_GetParentID(mTreeID, eTreeTypes.eTreeType_VARIABLE));
                        mMdiParent.view.DeleteBough(mTreeID, false, true);
                        if (!undoitem.disposed)
                            mMdiParent.AddUndo(undoitem);
                    }

                    mMdiParent.view.RefreshSolidModel(false);
                }

                // The original miPlace is restored, so the next rafter starts with the placement
                // the user chose.
                if (t_swithFlag)
                {
                    SwitchIPlace();
                }
            }
            catch (Exception t_e)
            {
                Globals.AddError(t_e);
            }
            finally
            {
                // These calls re-enable the bars, the commands and Escape that SetStep5 disabled.
                // Because they are in finally, this also happens on cancel and after an exception.
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.SetCommandsEnable(true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                
                // The command always returns to surface picking, whatever the result.
                SetStep1();
            }
        }

        /// <summary>
        /// unter Berücksichtigung von miPlace wird die Werte getauscht.
        /// 0->2, 2->0.
        /// </summary>
        private void SwitchIPlace()
        {
            // Only 0 and 2 are exchanged. Any other value, such as the centre value 1, stays
            // unchanged.
            if(miPlace == 0)
            {
                miPlace = 2;
            }
            else if(miPlace == 2)
            {
                miPlace = 0;
            }
        }
        #endregion

        #region mouse move functions
        /// <summary>
        /// Funktion die ausgeführt wird, wenn zu Grundkoordinateeaystem bewegt wird.
        /// Zuerst müssen Fangpunkt an dem Grundkoordinaten-system ermittelft werden (Calc_RunningPoint) und danach kann Sparren erstellt (Place_RunningBeam) und wird gezeichnet.
        /// </summary>
        /// <param name="sender">Objekt, das die CoordinateError ausgelöst hat</param>
        /// <param name="e">Argument</param>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            try
            {
                MDIParent t_mdi = this.Mdi;

                mChildView = (ChildViewBase)sender;
                if (mChildView == null)
                {
                    return;
                }

                // If the mouse is dragging (middle mouse button), or right mouse is clicked, then data won't be calculated.
                if (!mChildView.IsBeingDragged && mMouseButtonRigth == false)
                {
                    // The live preview is computed only while the end point is being chosen.
                    switch (mStep)
                    {
                        case 3:
                            t_mdi.view.ClearBoxes();///* invalidated
                            t_mdi.view.ClearRunningObjs();///* invalidated
                            if (Calc_RunningPoint(ref mCurrWP, ref mCurrOP) == true)
                            {
                                Place_RunningPoint(mCurrWP, mCurrOP);
                                Place_RunningBeam();
                            }
                            t_mdi.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception t_e)
            {
                Globals.AddError(t_e);
            }
        }
        #endregion

        #region mouse click functions
        /// <summary>
        /// Funktion die ausgeführt wird, wenn der Benutzer mit der Maus klickt.
        /// Abhängig zu der linken, oder rechten Maustaste wird die Funktion dementsprechend ausgeführt. 
        /// Linke Maustaste: Hier kann Dach ausgewählt und Punkt  einzeichnet werden.
        /// Rechte Maustaste: About
        /// </summary>
        /// <param name="sender">Objekt, in dem geklickt wird.</param>
        /// <param name="e">Argument</param>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            /// In SetStep1 muss Dachfläche (Beginnende und endende Punkte des Sparrens) ausgewählt werden. Wird eine Dachfläche ausgewählt, wird diese Dachfläche 
            /// in mRefPlane-Variable gespeichert, und somit wird SetStep2() gestellt. Mit Rechter Maustaste können die zuvor gewählten Datein gelöscht werden. 

            mChildView = (ChildViewBase)sender;
            if (mChildView == null) return; ///* to exit from this function */

            if (mChildView.IsBeingDragged == false && mMouseButtonRigth == true)
            {
                // A right click first steps back one step and then re-enters that step. Going back
                // from step 1 leaves the command.
                switch (--mStep)
                {
                    case 0:
                        Mdi.view.ClearBoxes();///* invalidated
                        Mdi.view.ClearRunningObjs();///* invalidated
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
                        Mdi.SetOneCommandBack(mChildView);
                        break;
                    case 1:
                        SetStep1();
                        break;
                    case 2:
                        SetStep2();
                        break;
                    case 3:
                        SetStep3();
                        break;
                    case 4:
                        SetStep4();
                        break;
                }
                return;
            }

            if (mChildView.IsBeingDragged == true)
            {
                return; ///* to exit from this function */
            }

            switch (mStep)
            {
                case 1:
                    {
                        mRefline = null;

                        mSurPoly = GetPlatePolygon(mCurrentTreeID);
                        if (mSurPoly != null)
                        {
                            mSurfaceID = mCurrentTreeID;

                            int t_i3Parent = eTreeTypes.eTreeType_DACHBEREICH;
                            int t_iRef = -1;

                            // A surface with more than three vertices takes its roof area from a
                            // parent of that type. A smaller surface looks for the first such node
                            // under its roof. In both cases t_iRef stays -1 if nothing is found.
                            if (mSurPoly.Count() > 3)
                            {
                                t_iRef = mProjectTree.NODE_FindParent(mSurfaceID, t_i3Parent, t_i3Parent);
                                // This sets the start flag on this command's parameters and the
                                // end flag on the base class's static single-rafter parameters.
                                mParamSlopeSingle.mFixStart = CmdHowRafterSingle.mParamSingle.mFixEnd = true;
                            }
                            else
                            {
                                // [Start] soft speichern
                                t_iRef = mProjectTree.NODE_GetParentID(mSurfaceID, eTreeTypes.eTreeType_ROOF);
                                longArrayW t_aryAnchor = mProjectTree.BOUGH_GetTreeIDArray(t_iRef,
                                    t_i3Parent, t_i3Parent);
                                if (t_aryAnchor.Count != 0)
                                {
                                    t_iRef = t_aryAnchor.ItemVal(0);
                                }
                                // [End] soft speichern 
                            }

                            // The command moves to step 2 only when a roof area was found.
                            // Otherwise the click has no effect.
                            if (t_iRef >= 0)
                            {
                                mRefline = ProjectData.GetRefline(mMdiParent.NcTree,
                                    t_iRef);
                                SetStep2();
                            }
                        }
                        break;
                    }

                case 2:
                    {
                        if (mCurrOP != null)
                        {
                            // The current point is copied, so later mouse moves that change
                            // mCurrOP do not move the stored start point.
                            mPoint = new VecXYZ(mCurrOP);
                            SetStep3();
                        }
                        break;
                    }

                case 3:
                    {
                        if (mCurrOP != null)
                        {
                            mPoint2 = new VecXYZ(mCurrOP);
                            SetStep4();
                        }
                        break;
                    }

                case 4:
                    {
                        SetStep5();
                        break;
                    }
            }

        }
        #endregion

        #region mouse running functions
        /// <summary>
        /// Mausposition in 3D-Position zu Grundkoordinatesystem umwandeln, Fangpunkt holen, und klipp Punkt auf die Ebene
        /// </summary>
        /// <param name="WP">3D-Koordinate, auf die geklippt wird</param>
        /// <param name="PointOnPlane">Punkt, von dem an Ek-Koordinate gezeichnet wird, in diesem Projekt immer gleich mWP.</param>
        /// <returns>Ist wahr, wenn 3D-Koordinate von der Mausposition berechnet wird. </returns>
        protected override bool Calc_RunningPoint(ref VecXYZ WP, ref VecXYZ PointOnPlane)
        {
            try
            {
                if (this.mRefPlane != null)
                {
                    // [start] OP answer, if WP is clicked on a plane
                    if (Get_RunningCursorPointsOnPlane(this.mRefPlane, this.mRefPlane.N, ref WP, ref PointOnPlane))
                    {
                        // if WP is not on the plane, WP will be projected. 
                        PointOnPlane = this.mRefPlane.Intersection(WP, new VecXYZ(WP.X, WP.Y, WP.Z + 1));

                        return true;
                        // [end]                  
                    }
                    else
                    {
                        return false;
                    }

                }
                return false;
            }
            catch (Exception t_e)
            {
                Globals.AddError(t_e);
                return false;
            }
        }

        /// <summary>
        /// Funktion zum Zeichnung von Running-Sparren.
        /// </summary>
        public override void Place_RunningBeam()
        {
            try
            {
                // If mRefline is not calculated, then no beam can be constructed.
                if (this.mRefline == null)
                {
                    return;
                }

                // In step 2, only the start point is being picked, so the base class preview is
                // used.
                if (this.mStep == 2)
                {
                    base.Place_RunningBeam();
                    return;
                }

                // mPoint and mCurrOP are at 1/100 scale, so they are scaled back up to build the
                // axis.
                EqRay t_reline = new EqRay(true, mPoint * 100, mCurrOP * 100 );
                EqRay t_spitzReline = new EqRay(false, t_reline.Org, t_reline.Dir);

                if(miPlace == 0)
                {
                    t_spitzReline = EqRay.MoveParallelXY(t_reline.Org, t_reline.Dir, mParamSlopeSingle.mBeamWidth * 0.5);
                }
                else if(miPlace == 2)
                {
                    t_spitzReline = EqRay.MoveParallelXY(t_reline.Org, t_reline.Dir, -mParamSlopeSingle.mBeamWidth * 0.5);
                }
                
                // Wenn kein t_spitzReline ermittelt werden kann, wird kein Sparren gezeichnet.
                if(t_spitzReline == null)
                {
                    return;
                }

                // spitzwinkeliges Sparren wird addiert (halbe BeamWith) nach Mittelachse.
                if (mParamSlopeSingle.mBeamOrientation == eBeamOrientation.right_angled_slope)
                {
                    // This matches the offset used when placing, so the preview and the placed
                    // beam land on the same side.
                    EqPlane t_beamPlane = new EqPlane(t_reline.Org, VecXYZ.Normalize(t_reline.Dir));
                    EqPlane t_refPlaneT = this.mRefPlane * 100;

                    VecXYZ t_Dir = VecXYZ.Normalize(EqPlane.GetInterRay(t_beamPlane, t_refPlaneT).Dir);

                    t_Dir = t_Dir * mParamSlopeSingle.mBeamWidth * 0.5;

                    VecXYZ t_org = t_reline.Org + t_Dir;
                    VecXYZ t_org2 = t_reline.Org - t_Dir;

                    // ein Endpunkt soll näher an t_spitzRay liegen.
                    if (t_spitzReline.Org.GetDistanceTo(t_org) < t_spitzReline.Org.GetDistanceTo(t_org2))
                    {
                        t_reline.Org = t_org;
                    }
                    else
                    {
                        t_reline.Org = t_org2;
                    }
                }
                // rechteckwinkeliges Sparren
                else
                {
                    t_reline = t_spitzReline;
                }


                mParamSlopeSingle.mAxisCol = new EqRayCollection();
                mParamSlopeSingle.mAxisCol.Add(t_reline);
                this.Place_RunningBeams(this.Model, mParamSlopeSingle, this.mSurPoly);
            }
            catch (Exception t_e)
            {
                Globals.AddError(t_e);
            }
        }
        #endregion

        /// <summary>
        /// Diese FunBoardktion wird aufgerufen, wenn Sparrenobjekt gezeichet wird.
        /// Wenn Satteldachbereich ausgewählt ist, wird Ausschnitt am Satteldachbereich gemacht. Wird eine andere Plate aus Road ausgewählt, wird kein Ausschnitt an der Plate gemacht, und darüber ein Sparren platziert.
        /// </summary>
        /// <param name="model">Die Modelle in der View.</param>
        /// <param name="param">Parameter zu Sparrenerstellung.</param>
        /// <param name="surPoly2D">Dach-Fläche .</param>
		private void Place_RunningBeams(D3DSolidModel model, FieldSeperateParam param, RoofSurface surPoly2D)
		{
            try
            {
                MBaseObj solid = null;

                // Widths, heights, positions and lengths are converted to the 1/100 display scale.
                double beamWidth = param.mBeamWidth * 0.01;    //--Width 
                double beamHeight = param.mBeamHeight * 0.01;   //----Height
                // This shifts the solid by half its height along its local Z axis.
                Matrix43 moveMat = Matrix43.Translation(0, 0, -0.5 * beamHeight);

                Matrix43 invM = new Matrix43(surPoly2D.matrix43W, 0.01);
                Matrix43 revM = Matrix43.Invert(invM);

                foreach (EqRay axis in param.mAxisCol)
                {
                    Matrix43 m = null;
                    // Only right_angeled converts the axis into the surface's frame before
                    // building the matrix. All other orientations use the world axis directly.
                    if (param.mBeamOrientation == eBeamOrientation.right_angeled)
                    {
                        // kConvertAbsToRelativeCoordinates
                        VecXYZ orgPoint = revM.MultPoint(axis.Org * 0.01);
                        VecXYZ p2 = revM.MultPoint(axis.NewP2 * 0.01);
                        m = moveMat * (Matrix43.FromTwoPoints(orgPoint, p2)) * invM;
                    }
                    else
                    {
                        m = moveMat * (Matrix43.FromTwoPoints(axis.Org * 0.01, axis.NewP2 * 0.01));
                    }


                    // The solid's length is the full axis length, scaled.
                    double len = axis.Dir.Length() * 0.01;
					solid = SolidTesselObj.CreateSelectionSolid(m, len, beamWidth, beamHeight);

					if (solid != null)
					{
						solid.mBoxTyp = eBoxTypes.eBoxType_Zimmerei;
						solid.mMaterialItem = 0;
						model.boxCollection.Add(solid);
					}
                }
			}
            catch (Exception t_e)
            {
                Globals.AddError(t_e);
            }
		}
	}
}
