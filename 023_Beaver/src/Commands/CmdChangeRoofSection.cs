/*
 * Runs an interactive, step-driven command that edits the profile of a roof. The start mode given
 * to the constructor decides the path. Modes 1 and 3 wait for the user to pick a roof solid, while
 * other non-negative modes open the profile dialog at once through SetStepTwo. Mode 3 then asks
 * for a batten and adjusts the ridge height in SetStepFour. OnCmdComeBack receives every click and
 * moves mStep forward, or back on a right click. SetChangeProfil rebuilds a roof style from a
 * helper tree; if mRoofStyle is non-null it keeps the style there, otherwise it applies and
 * disposes the style itself.
 */
using System;
using System.Windows.Forms;


using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll;

using BeaverRes;

using MCppLink;
using MCppRoof;


namespace Beaver.Commands
{
    public class CmdChangeRoofSection : CmdMdiBaseWithCancel
    {
        #region Felder        
        /// <summary>
        /// Roof style shared by SetStepFour and SetChangeProfil. While it is non-null,
        /// SetChangeProfil stores its conflated style here and returns instead of showing a dialog.
        /// SetStepFour disposes it in its finally block.
        /// </summary>
        RoofStyleW mRoofStyle = null;
        /// <summary>
        /// Start mode: 1 and 3 begin with picking, and 3 selects the batten path that ends in
        /// SetStepFour. A negative value leaves the command without any step set up, and SetStepTwo
        /// resets the mode to 1.
        /// </summary>
        int miStartStep = 1;

        /// <summary>
        /// Tree the command reads and edits; unless the parent is null, the constructor replaces
        /// this empty instance with the caller's tree.
        /// </summary>
        NCTreeStructW mTree = new NCTreeStructW(false);
        MObjCollection mGroupObjs = new MObjCollection();
        #endregion
        #region Konstruktoren


        public CmdChangeRoofSection(MDIParent parent, NCTreeStructW NcTree, int iStartStep)
            : base(parent)
        {
            // Without a parent nothing can be shown, so the command keeps its field defaults and
            // does nothing.
            if (mMdiParent == null)
                return;
            // Keeps the roof toolbar content if it is already showing, and resets the toolbars
            // otherwise.
            if (!(mMdiParent.currentWhatbar is Whatbars.RoofWhatbarContent))
                mMdiParent.resetToolbars();
            Common.Roof.TreeCNC_Roof.ShowSurfaces(mMdiParent, iStartStep != 3);
            this.miStartStep = iStartStep;
            this.mTextFunction = Beaver.SetString.mStAlterProfil;
            this.mTextStep1 = Beaver.SetString.mStRoofProfilSel;
            this.mTree = NcTree;
            // A negative start mode stops after the texts are set, so no pick filter or step is
            // prepared.
            if (this.miStartStep < 0)
                return;

            if (miStartStep == 1 || miStartStep == 3)
            {
                SetStepOne();
                if (miStartStep == 3)
                {
                    mRoofStyle = new RoofStyleW();
                    mTextStep2 = mMdiParent.StrMan.FindStringByKey("SelRidgeBatten");
                    mTextStep3 = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu; 
                    // Mode 3 needs LinForm nodes shown in the single-component view for the batten
                    // pick. The filter is added, and the solid model rebuilt, only when the filter
                    // is not present yet.
                    if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find((int)eSideView.eSingleComponent, (int)TreeCNCTreeTypes.LinForm))
                    {
                        mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter((int)eSideView.eSingleComponent, (int)TreeCNCTreeTypes.LinForm);
                        mMdiParent.view.UpdateSolidModel(false);
                    }

                }
            }
            else
                SetStepTwo();			

        }
        #endregion
        #region Hilfsfunktionen
        #region SetStepOne
        /// <summary>
        /// Resets the command to its first pick: it clears the selection boxes, sets mStep to 1 and
        /// limits picking to roof solids, plus board axes outside mode 3. SetStepTwo and
        /// SetStepFour both end here, so the command is ready for the next roof.
        /// </summary>
        public void SetStepOne()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mStep = 1;
            ShowCurrendStatus();


            
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.NodeFilter | ePickTypes.RayArrow;
            mMdiParent.currentHowBtns = new Buttons.HowSelectSingle(this, eSelectDialogTypes.finish, eBoxTypes.SolidModel);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            if (miStartStep == 3)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[]{(int)TreeCNCTreeTypes.RoofSolid });
            }
            else
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[]{
                                                                                  (int)TreeCNCTreeTypes.RoofSolid,
                                                                                  (int)TreeCNCTreeTypes.BoardAxis
                                                                              });
            }
        }
        #endregion
        #region SetStepTwo
        /// <summary>
        /// Runs the profile change for the roof surface the project finds, then returns to picking
        /// in mode 1. Exceptions are logged, not rethrown.
        /// </summary>
        public void SetStepTwo()
        {
            try
            {
                this.mStep = 2;
                ShowCurrendStatus();
                SetChangeProfil();
                // Resetting the mode makes later picks follow the mode-1 path, even when the
                // command started in another mode.
                miStartStep = 1;
                SetStepOne();
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
		}
        #endregion
        #region SetStepThree
        /// <summary>
        /// Prepares the batten pick of mode 3, or runs SetStepFour once mStep has reached 3. From
        /// step 1 it moves to step 2. When a right click comes back into step 2, the earlier batten
        /// box at index 1 is removed, so only the roof solid stays at index 0.
        /// </summary>
        void SetStepThree()
        {
            if (mStep < 3)
            {
                if (mStep == 2 && mMdiParent.D3DModelCache.boxCollection.Count > 1)
                {
                    mMdiParent.D3DModelCache.boxCollection.RemoveAt(1);
                    mMdiParent.view.RefreshBoxes();
                }
                else
                    mStep = 2;
                // Only LinForm nodes can be picked now, so box index 1 will hold the batten that
                // SetStepFour reads.
                mMdiParent.currentHowBtns = new Buttons.HowSelectSingle(this, eSelectDialogTypes.finish, eBoxTypes.SolidModel);
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add((int)TreeCNCTreeTypes.LinForm);
            }
            else
                SetStepFour();
        }
        #endregion
        #region SetStepFour
        /// <summary>
        /// Computes a ridge height from the roof solid in box 0 and the batten in box 1, lets the
        /// user confirm it in a dialog and rebuilds the roof. On every exit the finally block
        /// disposes mRoofStyle and returns to step one. That includes the early return and
        /// exceptions, which are then logged by the catch in OnCmdComeBack.
        /// </summary>
        void SetStepFour()
        {
            try
            {
                // A non-null mRoofStyle makes the SetChangeProfil call below hand its style over
                // instead of opening the profile dialog.
                mRoofStyle = new RoofStyleW();
                mTree.NODE_SetCurrent(mMdiParent.D3DModelCache.boxCollection[1].mTreeID);
                // Parameters 1 and 2 of the batten node feed the height formula below as
                // MarkDistance and MarkHoehe.
                double MarkDistance = mTree.NODE_ParameterGet(-1, 1);
                double MarkHoehe = mTree.NODE_ParameterGet(-1, 2);
                VecXYZ AxisPoint = new VecXYZ(mTree.NODE_GetAxisPoint(-1, false, false, true));

                //convert from WCS to Profil
                int ID = mTree.NODE_FindParent(mMdiParent.D3DModelCache.boxCollection[0].mTreeID, (int)TreeCNCTreeTypes.PartialRoof);
                // The inverted matrix of the roof solid's PartialRoof ancestor maps the batten
                // axis point from world coordinates into that frame, so AxisPoint.Z is measured
                // there.
                AxisPoint = Matrix43.Invert(mTree.NODE_GetMatrix(ID)).MultPoint(AxisPoint);


                // Refills mRoofStyle and returns the parent id of the picked PartialRoof node.
                // That id equals the TreeID of the wanted partial roof in the loop below.
                int curProfilTreeID = SetChangeProfil(mMdiParent.D3DModelCache.boxCollection[0].mTreeID, false);

                RoofPartialBaseW curPartial = null;
                // If no partial matches, the loop leaves the last partial in curPartial;
                // curPartial stays null only when the style has no partials.
                for (int ii = 0; ii != mRoofStyle.CntPartials(); ii++)
                {
                    curPartial = mRoofStyle.GetPartialRoof(ii);
                    if (curPartial.TreeID == curProfilTreeID)
                        break;
                }
                // Only partial roofs of style type 2 are handled; any other type ends the step
                // without changes.
                if (curPartial == null || !(curPartial.GetStyleTyp() == 2))
                    return;

                //angle of current partial roof
                RoofCreaseW curCrease = curPartial.GetRoofSectionLeft().GetCrease(0);
                // Crease pitches are held in degrees and converted to radians for Math.Sin and
                // Math.Cos.
                double DefaultPitch = curCrease.Pitch * Math.PI / 180.0;
                double curRoofDistance = curCrease.GetBattens().RoofDistance;

                //homogenisate distribution          
                int NcTreeIDOfMarkedCrease = mTree.NODE_FindParent(mMdiParent.D3DModelCache.boxCollection[1].mTreeID, (int)TreeCNCTreeTypes.PartialRoof);
                // The batten's PartialRoof ancestor and that node's parent locate the batten's
                // partial roof in mRoofStyle. The ancestor is then compared with the left
                // section's node to choose the left or right crease.
                int TreeIDOfPartialRoof = mTree.NODE_GetParentID(NcTreeIDOfMarkedCrease, 1);

                RoofPartialBaseW curPartial2 = null;
                for (int ii = 0; ii != mRoofStyle.CntPartials(); ii++)
                {
                    curPartial2 = mRoofStyle.GetPartialRoof(ii);
                    if (curPartial2.TreeID == TreeIDOfPartialRoof)
                        break;
                }
                RoofCreaseW curCreaseOfMarkedPartial = null;
                if(curPartial2.GetRoofSectionLeft().lNcTreeNodeID == NcTreeIDOfMarkedCrease)
                    curCreaseOfMarkedPartial = curPartial2.GetRoofSectionLeft().GetCrease(0);
                else
                    curCreaseOfMarkedPartial = curPartial2.GetRoofSectionRight().GetCrease(0);

                double MarkedDefaultPitch;
                RoofBattensW MarkedfirstBattensOfRidge = curCreaseOfMarkedPartial.GetBattens();
                MarkedDefaultPitch = curCreaseOfMarkedPartial.Pitch * Math.PI / 180.0;

                double MarkedRoofDistance;
                MarkedRoofDistance = MarkedfirstBattensOfRidge.RoofDistance;

                

                // Example: AxisPoint.Z = 100, MarkHoehe = 6, MarkDistance = 4, RidgeDistance = 2
                // and both pitches 45° give 100 − 3·0.7071 + 4·0.7071 = 100.71 here. With both
                // roof distances 4, the next line subtracts (4·0.7071 + 4·0.7071) / sin 90° =
                // 5.66, leaving 95.05 for the dialog.
                MarkHoehe = AxisPoint.Z - 0.5 * MarkHoehe * Math.Cos(MarkedDefaultPitch) 
                    + (0.5 * MarkDistance + MarkedfirstBattensOfRidge.RidgeDistance) *
                    Math.Sin(MarkedDefaultPitch);
                
                // The pitches are used crosswise: the current roof distance goes with the marked
                // pitch, and the marked roof distance goes with the current pitch, all over the
                // sine of their sum.
                MarkHoehe -= (curRoofDistance * Math.Sin(MarkedDefaultPitch) + MarkedRoofDistance *
                    Math.Sin(DefaultPitch)) / Math.Sin(DefaultPitch + MarkedDefaultPitch);



                #region Firsthöhe anpassen
                // The dialog works on mRoofStyle and curPartial directly; the tree is rebuilt only
                // when it reports OK.
                using (Beaver.Forms.Roof.ModifyRidgeByBattenDlg addBattens =
                    new Beaver.Forms.Roof.ModifyRidgeByBattenDlg(mMdiParent, mRoofStyle, curPartial, MarkHoehe))
                {
                    addBattens.ShowDialog();
                    if (addBattens.isOK)
                    {
                        // ComputeAndReplace is given the roof style ancestor, and its last
                        // argument is true for Cnc02 machines.
                        TreeIDOfPartialRoof = mTree.NODE_FindParent(TreeIDOfPartialRoof, ProjectData.RoofStylesArray());
                        Common.Roof.TreeRoof TreeRoof = new Common.Roof.TreeRoof(mMdiParent, null);
						TreeRoof.ComputeAndReplace(mRoofStyle, TreeIDOfPartialRoof, mTree.NODE_GetMachineNumber(TreeIDOfPartialRoof) == (int)eMachineNumbers.Cnc02);
                        TreeRoof = null;
                    }
                #endregion
                }
            }
            finally
            {
                mRoofStyle.Dispose();
                SetStepOne();
            }
        }
        #endregion

        #region SetChangeProfil()
        /// <summary>
        /// Changes the profile of the roof surface the project reports, with the dialog shown.
        /// Returns -1 when no surface is found, when that surface has an ancestor of node type
        /// 80200, or on an exception, which is logged.
        /// </summary>
        public int SetChangeProfil()
        {
            try
            {
                MBaseObj obj = Mdi.project.FindRoofSurface();
                if (obj == null)
                    return -1;
                if (Common.TreeCNC.FindParent(this.mTree, obj.mTreeID, 80200) >= 0)
                    return -1;

                return SetChangeProfil(obj.mTreeID, true);
            }
            catch (Exception lException)
            {
                Globals.AddError(lException);
                return -1;
            }

        }

        /// <summary>
        /// Builds a roof style for the partial roof above treeID from a helper tree. It either
        /// stores the style in mRoofStyle and returns the partial roof's parent id, or applies the
        /// style to the tree and returns the anchor id. Returns -1 on a failed lookup, a cancelled
        /// dialog, a declined manual message or an exception.
        /// </summary>
        public int SetChangeProfil(int treeID, bool showRoofAssDlg)
        {
            RoofStyleW os = null;
            try
            {
                if (mMdiParent == null)
                    return -1;
				NCTreeStructW os2 = new NCTreeStructW();
                // This moves mTree's current node. tid, the parent of the PartialRoof ancestor, is
                // the id the matching partial roof carries in the built style.
                int partial = Common.TreeCNC.FindParent(this.mTree, treeID, (int)TreeCNCTreeTypes.PartialRoof);
                if (!mTree.NODE_SetAsCurrent(partial))
                    return -1;
                int tid = mTree.NODE_GetParentID();
                if (tid < 0)
                    return -1;
                int sid = Common.TreeCNC.FindParent(this.mTree, tid, ProjectData.RoofStylesArray());

                // When the roof style lies under a RecoveryholePos node, that node is the anchor
                // for the helper tree and for ComputeAndReplace; otherwise the style node is.
                int RROID = Common.TreeCNC.FindParent(this.mTree, sid, (int)TreeCNCBaseObjTyps.RecoveryholePos);
                int anchorTreeID = sid;
                if (RROID > -1)
                    anchorTreeID = RROID;
                Matrix43W oldRROtransformM = this.mTree.NODE_GetMatrix(Common.TreeCNC.FindParent(this.mTree, anchorTreeID, (int)TreeCNCTreeTypes.RoofPlacement));

                // os2 is a separate tree: a logical node holding the placement matrix, with the
                // anchor's branch from mTree inserted under it.
                int newMatrixNode = os2.NODE_CreateLogicalClient(0, "HelpNode", oldRROtransformM);
                os2.BOUGH_InsertNode(newMatrixNode, true, this.mTree, anchorTreeID);
                
                //rotate manuell Manuelle to Origin
                Common.Roof.TreeCNC_Roof.MoveAllManuellsBackToOrigin(os2, anchorTreeID);

                if (!os2.NODE_SetAsCurrent(sid))
                    return -1;
				bool flag = os2.NODE_GetMachineNumber() == (int)eMachineNumbers.Cnc02;
                // The style array is read from the helper tree at the style node; a null result
                // ends with -1.
                RoofStyleArrayW os3 = ProjectData.CreateRoofStyleArrayFromTree87(os2, false, sid);

                if (os3 == null)
                    return -1;
                // The array's styles are merged into one, then every item and the array are
                // disposed, so os is the only style kept.
                os = RoofStyleW.Conflate(os3);
                for (int i = 0; i < os3.Count; i++)
                    os3.Item(i).Dispose();
                os3.Dispose();
                os3 = null;

                // Hand-over path used by SetStepFour: the caller now owns os, so the finally block
                // skips disposing it.
                if (this.mRoofStyle != null)
                {
                    this.mRoofStyle = os;
                    return tid;
                }

                os.SetRafterAutomatic = false;
                Common.Roof.RoofPartialBase.SetRoofAssButton(os, true, false, true, true);

                RoofPartialBaseW tpart = null;
                // Stops at the first partial whose TreeID equals tid; if none matches, the method
                // returns -1.
                for (int i = 0; i < os.CntPartials() && tpart == null; i++)
                {
                    RoofPartialBaseW os4 = os.GetPartialRoof(i);
                    if (os4.TreeID == tid)
                        tpart = os4;
                }
                if (tpart != null)
                {
                    if (showRoofAssDlg)
                    {
                        string s = "";
                        bool isManuell = Common.Roof.RoofStyleFromTree.IsRoofStyleManuelle(mTree, anchorTreeID);
                        if (isManuell)
                            s = mMdiParent.StrMan.FindStringByKey("Manuell-Vorh");
						tpart.Name = Common.Roof.RoofPartialBase.SetRoofAssProfilName(mMdiParent.StrMan, os2, tid) + "   " + s;
                        os.Compute();
                        os.Compute();
                        ProjectData.InitTheBattenCallBackComplete();
                        if (tpart.ShowDialog((int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn, mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsIn,
                                                (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn, mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsAngIn))
                        {
                            // For manual roofs the user must accept the message before the tree is
                            // rebuilt; declining it returns -1.
                            if (isManuell && !Common.Roof.RoofStyleFromTree.SetMessageManuell(mMdiParent.StrMan, new EventHandler(mMdiParent.highlightManualTimbers)))
                                return -1;
                            Common.Roof.TreeRoof treeRoof = new Common.Roof.TreeRoof(mMdiParent, this.mTextFunction);
						    treeRoof.ComputeAndReplace(os, anchorTreeID, flag);
                            return anchorTreeID;
                        }
                    }
                    else
                    {
                        Common.Roof.TreeRoof treeRoof = new Common.Roof.TreeRoof(mMdiParent, this.mTextFunction);
						treeRoof.ComputeAndReplace(os, anchorTreeID, flag);
                        return anchorTreeID;
                    }
                }
                return -1;
            }
            catch (Exception lException)
            {
                Globals.AddError(lException);
                return -1;
            }
            finally
            {
                // os and the batten callback helper are released only when the style was not
                // handed to mRoofStyle.
                if (this.mRoofStyle == null)
                {
                    if (os != null)
                    {
                        os.Dispose();
                        os = null;
                    }
                    ProjectData.ReleaseCallBackHelper();
                }
            }
		}
		#endregion
		#region GoBack
		/// <summary>
		/// Ends this command: clears the selection boxes and returns control through
		/// SetOneCommandBack.
		/// </summary>
		void GoBack()
		{
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			mMdiParent.SetOneCommandBack(mChildView);
		}
		#endregion

        #endregion
        /// <summary>
        /// Drives the steps from each click. A null sender ends the command, and clicks during a
        /// drag are ignored. A right click lowers mStep and redoes that step: 0 ends the command, 1
        /// repicks the roof and 2 repicks the batten. From step 3, for example, it goes back to
        /// step 2 and removes the batten box.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
            try
            {
                if (sender == null)
                {
                    GoBack();
                    return;
                }
                mChildView = sender;
                if (!sender.IsBeingDragged)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        switch (--mStep)
                        {
                            case 0:
                                GoBack();
                                break;
                            case 1:
                                SetStepOne();
                                break;
                            case 2:
                                SetStepThree();
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A click on nothing before step 3 only rearms the current step's picking.
                        if (cmdArgs.currentTreeID < 0 && mStep < 3)
                        {
                            if (this.mStep == 1)
                                SetStepOne();
                            else
                                SetStepThree();
                        }
                        else
                        {
                            this.mCurrentTreeID = cmdArgs.currentTreeID;
                            if (this.mStep == 1)
                            {
                                // In mode 3 the first pick leads to the batten pick; otherwise the
                                // profile change runs at once.
                                if (this.miStartStep == 3)
                                {
                                    SetStepThree();
                                    return;
                                }
                                SetStepTwo();
                                if (miStartStep == 2)
                                {
                                    mStep = 0;
                                    GoBack();
                                }
                            }
                            else if (this.mStep == 2)
                            {
                                // In mode 3 a batten pick at step 2 sets step 3, so SetStepThree
                                // passes on to SetStepFour.
                                if (this.miStartStep == 3)
                                {
                                    this.mStep = 3;
                                    SetStepThree();
                                }
                            }
                            else if (this.mStep == 3)
                            {
                                SetStepFour();
                            }
                        }
                    }
                 }       
            }
            catch (Exception lException)
            {
                Globals.AddError(lException);
            }
        }
    }
}
