/*
 * Splits or merges timber components in an interactive edit command. Step one selects bough
 * objects under an unpick filter, step two resets that filter and asks for a plane, and step three
 * chooses between two paths. Two distinct boxes with the same filter number and matching
 * orientation, whose offset passes the single-coordinate check, are merged: the second one's
 * children are shifted and moved under the first, the first's axis length is set, the second is
 * deleted, and the change is recorded for undo. Any other selection opens the separation dialog.
 * Each path that completes clears the boxes and restarts at step one.
 */
using System;
using Beaver.Buttons;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Forms.Edit;
using BeaverDll.View3D;

namespace Beaver.Commands.Edit
{
    public class CmdSeparateComponents : CmdEditComponentBase
    {
        //######################################################################

        public CmdSeparateComponents(MDIParent parent)
            : base(parent)
        {
            mTextFunction = mMdiParent.StrMan.com.Fun_Tren;
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Ausw;
            mTextStep2 = mMdiParent.StrMan.sel.TrenFl_Sel;

            SetStepOne();
        }

        //######################################################################

        public override void SetStepOne()
        {
            try
            {
                mStep = 1;

                // ho soll gewählt werden
                mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.boughObject);

                // The base filter from SetUnPickFilter is extended with three more numbers. The
                // filter applies only during selection, because SetStepTwo resets it.
                SetUnPickFilter();
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(40008);//Massholz
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(40007);//Hauptmarker
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(83014);//Dämmung
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        //######################################################################

        public override bool SetStepTwo()
        {
            try
            {
                // The filter reset and the plane selector happen only when the base class accepts
                // the selection.
                bool ret = base.SetStepTwo();
                if (ret)
                {
                    /* bei step 1 waren nicht alle nicht gefilterten noch gefiltert, damit 
                     * nach perfektem Aufklicken eines einzelnen Objektes nicht auch benachbarte 
                     * Objekte ausgewählt wurden. Jetzt kann der Filter wieder zurückgesetzt werden.
                     */
                    ResetUnPickFilter();

                    // Ebene
                    mMdiParent.currentHowBtns = new HowSelectPlane(this, 30);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }

        //######################################################################

        public override void SetStepThree()
        {
            try
            {
                bool isFlush;
                // Boxes 0 and 1 are read before the count is checked, so fewer than two boxes
                // throw and end in the catch below.
                Matrix43 mat1 = mMdiParent.D3DModelCache.boxCollection[0].globalMatrix;
                Matrix43 mat2 = mMdiParent.D3DModelCache.boxCollection[1].globalMatrix;
                int id1 = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
                int id2 = mMdiParent.D3DModelCache.boxCollection[1].mTreeID;

                /* Holzbau sind die beiden Objekte zusammengehörend, in einer Ebene und in einem Abstand mit einem flush zueinader */
                isFlush = mMdiParent.D3DModelCache.boxCollection.Count == 2 && id1 != id2 &&
                   mMdiParent.D3DModelCache.boxCollection[0].mFilterNumber == mMdiParent.D3DModelCache.boxCollection[1].mFilterNumber;
                if (isFlush)
                {
                    /* Sind beide in einer Ebene ? */
                    for (int i = 0; i != 9; ++i)
                    {
                        // The first nine matrix entries are compared with a tolerance of 1e-05.
                        if (Math.Abs(mat1[i] - mat2[i]) > 1e-05)
                        {
                            // If they differ while the first axis of box 0 is perpendicular to the
                            // plane normal of box 1, the command shows a message and restarts
                            // selection. Any other difference only rules out merging and leads to
                            // the dialog.
                            if (Math.Abs(VecXYZ.Dot(new VecXYZ(mat1[0], mat1[1], mat1[2]), mMdiParent.D3DModelCache.boxCollection[1].mIdentPoint.N)) < 1e-05)
                            {
                                System.Windows.Forms.MessageBox.Show(mMdiParent.StrMan.err.Err_MSG_Flu, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.RefreshBoxes();
                                SetStepOne();
                                return;
                            }
                            else
                            {
                                isFlush = false;
                                break;
                            }
                        }
                    }

                    /* Abstand darf nur eine Koordinate betreffen, bei der die Einheit Elementvektor mat1[0,-1] ist */
                    isFlush = isFlush && (mat1[0, -1] * (new VecXYZ(mat2[9] - mat1[9], mat2[10] - mat1[10], mat2[11] - mat1[11]))).Length() < 1e-05;
                }

                if (isFlush == true)
                {
                    VecXYZ i_origin = mat1.NewOrigin;
                    VecXYZ j_origin = mat2.NewOrigin;

                    mat1 = mat1.Transpose();
                    // The parts are ordered by the X of their origins in box 0's transposed frame.
                    // The part with the smaller X stays as id1 and receives the other part, id2,
                    // which is removed; the origins are swapped to match.
                    if (mat1.MultPoint(i_origin).X < mat1.MultPoint(j_origin).X)
                    {
                        id1 = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
                        id2 = mMdiParent.D3DModelCache.boxCollection[1].mTreeID;
                    }
                    else
                    {
                        id1 = mMdiParent.D3DModelCache.boxCollection[1].mTreeID;
                        id2 = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
                        j_origin = i_origin;
                        i_origin = mat2.NewOrigin;
                    }
                    Undo.UndoBaseObj ubo = new Undo.UndoBaseObj();

                    // The replace entry holds a copy of id1's subtree taken before any change. The
                    // delete entry holds a copy of id2 together with its parent ID, so both can be
                    // restored.
                    Undo.UndoNcTreeObj undo0 = new Undo.UndoNcTreeObj(mMdiParent.NcTree, Undo.eUndoTyp.Replace);
                    MCppLink.NCTreeStructW copy_tree = new MCppLink.NCTreeStructW(false);

                    copy_tree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id1);
                    undo0.AddPartialTree(copy_tree, id1, id1); // 1. verändert, Inhalt wird gesetzt  

                    /* Delete-Undo-Objekt */
                    Undo.UndoNcTreeObj undo1 = new Undo.UndoNcTreeObj(mMdiParent.NcTree, Undo.eUndoTyp.Delete);
                    copy_tree = new MCppLink.NCTreeStructW(false);
                    mMdiParent.NcTree.NODE_SetAsCurrent(id1);
                    mMdiParent.NcTree.NODE_CNC_DeleteCuttingUnits(false);
                    mMdiParent.NcTree.NODE_SetAsCurrent(id2);
                    copy_tree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id2);
                    // NODE_GetParentID returns id2's parent because id2 is current, and the axis
                    // point below is also read while id2 is current.
                    undo1.AddPartialTree(copy_tree, id2, mMdiParent.NcTree.NODE_GetParentID()); // 0. gelöscht wird hinzugefügt
                    mMdiParent.NcTree.NODE_CNC_DeleteCuttingUnits(true);
                    // The axis point is scaled by 0.01 to match the matrix origins, and the
                    // results are scaled back by 100 for the tree. dist is the spacing of the two
                    // origins, and id1's axis length becomes the distance from its origin to that
                    // point.
                    VecXYZ p3 = VecXYZ.convert(mMdiParent.NcTree.NODE_GetAxisPoint(-1, true, false, true), 0.01);
                    double dist = i_origin.GetDistanceTo(j_origin) * 100;
                    mMdiParent.NcTree.NODE_ParameterSet(id1, 0 /*RP_AX_LEN*/, i_origin.GetDistanceTo(p3) * 100);
                    MCppLink.longArrayW child_ids_ary = mMdiParent.NcTree.BOUGH_GetTreeIDArray(id2, -1, 0);

                    for (int i = 0; i != child_ids_ary.Count; ++i)
                    {
                        // Each child of id2 is shifted by dist and then inserted under id1.
                        mMdiParent.NcTree.NODE_SetAsCurrent(child_ids_ary.ItemVal(i));
                        mMdiParent.NcTree.NODE_MovementSet(-1, false, true, dist, 0, 0);
                        mMdiParent.NcTree.BOUGH_InsertNode(id1, true, mMdiParent.NcTree, child_ids_ary.ItemVal(i));
                    }

                    // The view objects of both parts are deleted before id2 leaves the tree, and
                    // then id1 is rebuilt with its new children.
                    mMdiParent.view.DeleteBoughObjects(id1);
                    mMdiParent.view.DeleteBoughObjects(id2);
                    mMdiParent.NcTree.BOUGH_Delete(id2, true, false);
                    mMdiParent.view.CreateBoughObjects87(id1);
                    mMdiParent.view.RefreshSolidModel(false);

                    // Only undo parts that are not disposed are added, and the combined entry is
                    // registered only if it is not disposed itself.
                    if (!undo0.disposed)
                        ubo.AddPartial(undo0);
                    if (!undo1.disposed)
                        ubo.AddPartial(undo1);

                    if (!ubo.disposed)
                        mMdiParent.AddUndo(ubo);
                }
                else
                {
                    // This path sets step 9 and clears the extra status text before the separation
                    // dialog opens; the model is redrawn only if the dialog was not cancelled.
                    mStep = 9;
                    mTextStepExt = null;
                    // Statusmeldung in die Statusbar schreiben
                    ShowCurrendStatus();
                    using (var divideBeams = new SeparateComponentsDlg(mMdiParent, mChildView, mSelectedCnt1))
                    {
                        divideBeams.ShowDialog();
                        if (!divideBeams.canceled)
                        {
                            mMdiParent.view.RefreshSolidModel(false);
                        }
                    }
                }
                // Both paths end here, with the boxes cleared and selection restarting at step
                // one.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                SetStepOne();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        protected override void SetUnPickFilter()
        {
            try
            {
                // Hier werden die Filter runtergesetzt
                intCollection ilist = new intCollection();

                // Single numbers come first, then four ranges. Each range loop stops before its
                // end value, so it adds 80400 through 80464 (65 numbers), 90001 through 90005,
                // 80300 through 80312 and 81001 through 81057.
                ilist.Add(70001);// Körper
                ilist.Add(70002);// Clientfläche
                ilist.Add(60003);// Pilzanschnitt
                ilist.Add(82004);// Böschung
                ilist.Add(80501);// Bohrungen	
                ilist.Add(80121);// schräge Flächen	
                ilist.Add(41010);// Rund/Spitz	
                ilist.Add(83011);// Fase
                ilist.Add(30002);// BV-Punkte
                ilist.Add(30003);// BV-Körper	
                ilist.Add(41020);// PVC 

                // range 80400 - 80465
                for (int i = 80400; i != 80465; ++i)
                {
                    ilist.Add(i);// BV-Flächen	
                }
                // range 90001 - 90006
                for (int i = 90001; i != 90006; ++i)
                {
                    ilist.Add(i);// BKF-Flächen	
                }
                // range 80300 - 80313
                for (int i = 80300; i != 80313; ++i)
                {
                    ilist.Add(i);// Zapfen Flächen	
                }
                // range 81001 - 81058
                for (int i = 81001; i != 81058; ++i)
                {
                    ilist.Add(i);// PVC-Flächen	
                }
                // The unpick list replaces any earlier one and the pick filter is cleared;
                // SetStepOne then adds its extra numbers to this same list.
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = ilist;
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

    }
}
