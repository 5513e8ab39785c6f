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
    /// <summary>
    /// Picks a roof profile and opens its section drawing as a 2D child window or a modal 3D view.
    /// </summary>
    public class CmdRoofSectionDrawing : CmdEditComponentBase
    {
        private int mSurfaceID;
        private int mStartStep = 1;
        private NCTreeStructW tree;
        private bool mShow2D = true;

        public CmdRoofSectionDrawing(MDIParent parent, int iStartStep, bool show2D)
            : base(parent, false)
        {
            if (eg == null)
                return;

            if (eg.NcTree == null)
                return;

            tree = eg.NcTree;

            mStartStep = iStartStep;
            mShow2D = show2D;

            mTextFunction = eg.StrMan.FindStringByKey("Profilzeichnung");
            mTextStep1 = eg.StrMan.FindStringByKey("Dachprofil-Sel");
            mTextStep2 = eg.StrMan.FindStringByKey("CLICK-Best");
            // A start step other than 1 takes the surface from the current selection; mSurfaceID
            // stays 0 if none is found, and FindPartialID then decides.
            if (mStartStep == 1)
                SetStepOne();
            else
            {
                MBaseObj obj = Mdi.project.FindRoofSurface(true);
                if (obj != null)
                    mSurfaceID = obj.mTreeID;

                SetStepTwo();
            }

        }

        public void SetStepOne()
        {
            if (eg == null)
                return;

            TreeCNC_Roof.ShowSurfaces(eg, false);

            eg.view.ClearBoxes();
            eg.view.ClearRunningObjs();
            eg.view.RefreshBoxes();

            mStep = 1;
            ShowCurrendStatus();
            eg.D3DModelCache.mParameter.mPickTyp = ePickTypes.enabled;
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.roofrim, 1);
            eg.D3DModelCache.mParameter.mUnPickFilter = null;
            // Only roof profile types can be picked in step 1.
            eg.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] {

                80400,
                80410,
                80411,
                80412,
                80413,
                80414,
                80415 });
        }

        /// <summary>
        /// Returns the 80110-80119 partial branch for a node. Inside an 80200 dormer the first
        /// partial under the 80127 parent's parent is used. Type 80117 is refused with a message,
        /// and -1 is returned.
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
                        DevComponents.DotNetBar.MessageBoxEx.Show(eg.StrMan.FindStringByKey("NO-Zeich-RGaube"));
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
                    ChildViewName cn = new ChildViewName(eg, false, id);

                    ChildRoofSectionDrawing2D newChild;

                    // The boxes hit by the component selection in step 3 become a separate model
                    // sharing the main materials, so the 2D view shows only those parts; with
                    // none, the view gets no model.
                    if (eg.D3DModelCache.boxCollection.Count > 0)
                    {
                        D3DSolidModel d3dModel = new D3DSolidModel();

                        foreach (MBaseObj obj in eg.D3DModelCache.boxCollection)
                            d3dModel.objCollection.Add(eg.view.FindTesselObj(obj.mTreeID));

                        d3dModel.matCollection = eg.D3DModelCache.matCollection;

                        newChild = new ChildRoofSectionDrawing2D(id, eViewTypes.SectionLeft, d3dModel, eg.NcTree);
                    }
                    else
                        newChild = new ChildRoofSectionDrawing2D(id, eViewTypes.SectionLeft, null, eg.NcTree);

                    newChild.printManager = eg.project.PrinterDefaults;
                    cn.mVisualAngles = newChild.mVisualAngles;
                    cn.mD3DModel = newChild.mD3DModel;

                    // If the window cannot be named, no child is added and the caller goes back to
                    // step 1.
                    if (!cn.SetWindowName(newChild.printManager))
                        return false;

                    newChild.Text = cn.WindowName;
                    newChild.mViewNumber = cn.ViewNumber;
                    newChild.SetViewInfo(null, 82006, cn.mViewInfo.viewCaption);

                    eg.AddChild(newChild, true);
                    eg.ShowDialogInMenu(newChild.Text);
                    eg.ChangeName();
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

            eg.view.ClearBoxes();
            eg.view.RefreshBoxes();
            eg.SetOneCommandBack(mChildView);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (cmdArgs.isMouseButtonRigth)
                {
                    // A right click from step 1 clears all commands; from step 2 it goes back to
                    // picking.
                    switch (--mStep)
                    {
                        case 0:
                            eg.CommandsClear(true);
                            break;
                        case 1:
                            eg.howToolbar.Hide();
                            SetStepOne();
                            break;
                    }
                }
                else if (mStep == 1)
                {
                    // The first click only stores the profile and offers the component button; the
                    // drawing is made on the next confirm.
                    mStep = 2;

                    mSurfaceID = cmdArgs.mCurrentTreeID;

                    eg.ClearHowToolbar(true);

                    AddToolBarButton(eg.StrMan.sel.BauT_Sel, "Images.Btn_View1Baut.ico");
                }
                else
                {
                    // Pending selection boxes are cleared in step 2 only; in step 3 they are still
                    // read by CreateDrawing.
                    if (mStep == 2)
                    {
                        eg.view.ClearBoxes();
                        eg.view.RefreshBoxes();
                    }
                    eg.howToolbar.Hide();
                    if (!CreateDrawing())
                        SetStepOne();
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected override void SelectComponent_Click(object sender, EventArgs e)
        {
            eg.view.ClearBoxes();
            eg.view.RefreshBoxes();
            mStep = 3;
            mTextStep3 = eg.StrMan.sel.BauT_Ausw;
            // Picking is opened to every object for the multi-click component selection.
            eg.D3DModelCache.mParameter.mPickFilter = null;
            eg.currentHowBtns = new HowSelect(this, eSelectDialogTypes.MultyClick, eBoxTypes.roofrim, true);
        }
    }
}
