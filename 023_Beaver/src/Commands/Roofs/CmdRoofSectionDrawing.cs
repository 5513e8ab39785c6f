/*
 * Builds a section drawing for a chosen roof surface, either as a new 2D child window or, when
 * show2D is false, in a modal 3D dialog. Starting at step 1, the user picks a roof-rim node from a
 * filtered list. Any other start step takes the project's current roof surface and goes straight
 * to step 2. A click in step 1 stores the picked ID, moves to step 2 and adds a button for
 * choosing components. The next confirmation calls CreateDrawing, which maps the picked node to a
 * partial surface through FindPartialID. After component selection in step 3, the 2D drawing
 * contains only the highlighted components.
 */
using System;
using System.Windows.Forms;

using MCppLink;
using BeaverDll;

using Beaver.Common.Roof;
using Beaver.Undo;
using Beaver.SectionDrawing2D;
using Beaver.Intern.Views;
using BeaverDll.Common;
using Beaver.Buttons;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Common;
using Beaver.Commands.Edit;






namespace Beaver.Commands.Roofs
{
    public class CmdRoofSectionDrawing : CmdEditComponentBase
    {
        private int mSurfaceID;
        private int mStartStep = 1;
        private NCTreeStructW tree;
        private bool mShow2D = true;

        /// <summary>
        /// Without a main window or tree, the constructor returns with no steps set up and tree
        /// left null.
        /// </summary>
        public CmdRoofSectionDrawing(MDIParent parent, int iStartStep, bool show2D)
            : base(parent, false)
        {
            if (mMdiParent == null)
                return;

            if (mMdiParent.NcTree == null)
                return;

            tree = mMdiParent.NcTree;

            mStartStep = iStartStep;
            mShow2D = show2D;

            mTextFunction = mMdiParent.StrMan.FindStringByKey("Profilzeichnung");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachprofil-Sel");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
            if (mStartStep == 1)
                SetStepOne();
            else
            {
                // If no current roof surface is found, mSurfaceID stays 0 and FindPartialID
                // decides whether a drawing is possible.
                MBaseObj obj = Mdi.project.FindRoofSurface(true);
                if (obj != null)
                    mSurfaceID = obj.mTreeID;

                SetStepTwo();
            }

        }

        public void SetStepOne()
        {
            if (mMdiParent == null)
                return;

            TreeCNC_Roof.ShowSurfaces(mMdiParent, false);

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();

            mStep = 1;
            ShowCurrendStatus();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.enabled;
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.roofrim, 1);
            // The unpick filter is cleared, and picking is limited to the listed node numbers.
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] {

                80400,
                80410,
                80411,
                80412,
                80413,
                80414,
                80415 });
        }

        /// <summary>
        /// A node not under a 80200 node maps to its parent in the 80110 to 80119 range. Under such
        /// a node, an 80127 parent is looked for. If it exists, the first node in that range under
        /// the 80127 node's parent is returned. If that first node has number 80117, a message is
        /// shown and -1 is returned. If no 80127 parent exists, the same range search as above is
        /// used. -1 signals failure to CreateDrawing.
        /// </summary>
        private int FindPartialID(int nodeID)
        {
            int klGaube = 80200;

            int gaubenID = tree.NODE_FindParent(nodeID, klGaube, klGaube);
            if (gaubenID < 0)
                return tree.NODE_FindParent(nodeID, 80110, 80119);
            else
            {
                gaubenID = tree.NODE_FindParent(nodeID, 80127, 80127);
                if (gaubenID > 0)
                {
                    if (!tree.NODE_SetAsCurrent(gaubenID))
                        return -1;

                    longArrayW mG = tree.BOUGH_GetTreeIDArray(tree.NODE_GetParentID(), 80110, 80119);

                    if (mG.Count < 1)
                        return -1;

                    if (!tree.NODE_SetAsCurrent(mG.ItemVal(0)))
                        return -1;


                    if (tree.NODE_GetMachineNumber() == 80117)
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("NO-Zeich-RGaube"));
                        return -1;
                    }

                    return mG.ItemVal(0);
                }

                return tree.NODE_FindParent(nodeID, 80110, 80119);
            }

        }

        private bool CreateDrawing()
        {
            try
            {
                int id = FindPartialID(mSurfaceID);

                if (id < 0)
                    return false;

                if (mShow2D)
                {
                    ChildViewName cn = new ChildViewName(mMdiParent, false, id);

                    ChildRoofSectionDrawing2D newChild;

                    // When components are highlighted, a new model is built from the tessellated
                    // objects of just those boxes and shares the cache's material collection;
                    // without highlights the drawing gets a null model.
                    if (mMdiParent.D3DModelCache.boxCollection.Count > 0)
                    {
                        D3DSolidModel d3dModel = new D3DSolidModel();

                        foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
                            d3dModel.objCollection.Add(mMdiParent.view.FindTesselObj(obj.mTreeID));

                        d3dModel.matCollection = mMdiParent.D3DModelCache.matCollection;

                        newChild = new ChildRoofSectionDrawing2D(id, eViewTypes.SectionLeft, d3dModel, mMdiParent.NcTree);
                    }
                    else
                        newChild = new ChildRoofSectionDrawing2D(id, eViewTypes.SectionLeft, null, mMdiParent.NcTree);

                    newChild.printManager = mMdiParent.project.PrinterDefaults;
                    cn.mVisualAngles = newChild.mVisualAngles;
                    cn.mD3DModel = newChild.mD3DModel;

                    // Naming the window must succeed before the child is added; otherwise the
                    // drawing is dropped, and the caller returns to step 1.
                    if (!cn.SetWindowName(newChild.printManager))
                        return false;

                    newChild.Text = cn.WindowName;
                    newChild.mViewNumber = cn.ViewNumber;
                    newChild.SetViewInfo(null, 82006, cn.mViewInfo.viewCaption);

                    mMdiParent.AddChild(newChild, true);
                    mMdiParent.ShowDialogInMenu(newChild.Text);
                    mMdiParent.ChangeName();
                }
                else
                {
                    using (RoofSection3DView dlg = new RoofSection3DView(this.Mdi, id))
                    {
                        dlg.ShowDialog();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private void GoBack()
        {

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (cmdArgs.isMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        case 0:
                            mMdiParent.CommandsClear(true);
                            break;
                        case 1:
                            mMdiParent.howToolbar.Hide();
                            SetStepOne();
                            break;
                    }
                }
                else if (mStep == 1)
                {
                    mStep = 2;

                    mSurfaceID = cmdArgs.mCurrentTreeID;

                    mMdiParent.ClearHowToolbar(true);

                    AddToolBarButton(mMdiParent.StrMan.sel.BauT_Sel, "Images.Btn_View1Baut.ico");
                }
                else
                {
                    // Highlights are cleared only when confirming from step 2; after component
                    // selection in step 3 they are kept so CreateDrawing can read them.
                    if (mStep == 2)
                    {
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.RefreshBoxes();
                    }
                    mMdiParent.howToolbar.Hide();
                    if (!CreateDrawing())
                        SetStepOne();
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Moves to step 3 and removes the pick filter, so that several components of the roof-rim
        /// type can be clicked for the drawing.
        /// </summary>
        protected override void SelectComponent_Click(object sender, EventArgs e)
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 3;
            mTextStep3 = mMdiParent.StrMan.sel.BauT_Ausw;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.MultyClick, eBoxTypes.roofrim, true);
        }
    }
}
