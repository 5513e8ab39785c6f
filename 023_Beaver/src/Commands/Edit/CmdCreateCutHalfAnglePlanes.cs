/*
 * Trims several components against the plane that bisects two picked planes. Step one lets the
 * user pick the components. Step two resets the unpick filter and installs a plane selector. Step
 * three requires exactly two extra entries after the components; otherwise the last pick is
 * dropped and step two runs again. When the two planes intersect, both plane entries are replaced
 * by one three-point object spanning the intersection ray and the sum of their normals.
 * TrimComponentDlg then opens with the component count, and the command restarts at step one.
 */
namespace Beaver.Commands.Edit
{
    using Beaver.Buttons;
    using Beaver.Common;
    using Beaver.Forms;
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll.View3D.XModel;
    using System;
    using System.Windows.Forms;

    public class CmdCreateCutHalfAnglePlanes : CmdEditComponentBase
    {
        public CmdCreateCutHalfAnglePlanes(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.com.Fun_Anpass + this.mMdiParent.StrMan.FindStringByKey("bisectionSpinal");
            this.mTextStep1 = "1. " + this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.mTextStep2 = "2. " + this.mMdiParent.StrMan.sel.Ziel_Eben_Sel;
            // Step three gets a confirmation text, where the other commands leave mTextStep3
            // unset.
            this.mTextStep3 = this.mMdiParent.StrMan.keeCom.CLICK_Best;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                this.mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, BeaverDll.eBoxTypes.Cut, base.IntitializeBtnCut());
                base.SetUnPickFilter();
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }

        public override bool SetStepTwo()
        {
            try
            {
                if (base.SetStepTwo())
                {
                    base.ResetUnPickFilter();
                    // The plane selector is installed only when the base step left mStep at 2.
                    if (this.mStep == 2)
                    {
                        this.mMdiParent.currentHowBtns = new HowSelectPlane(this, 2);
                    }
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
            return true;
        }

        public override void SetStepThree()
        {
            try
            {
                this.mStep = 9;
                this.mTextStepExt = null;
                this.ShowCurrendStatus();
                MObjCollection boxCollection = this.mMdiParent.project.D3DModelCache.boxCollection;
                // The collection must hold the picked components plus two planes. With 3
                // components, a count of 5 passes, while a count of 4 shows Select2Flat.
                if (boxCollection.Count != (this.mSelectedCnt1 + 2))
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(this.mMdiParent.StrMan.FindStringByKey("Select2Flat"), this.mTextFunction, MessageBoxButtons.OK);
                    // Only the entry at index mSelectedCnt1 is removed before step two runs again.
                    boxCollection.RemoveAt(this.mSelectedCnt1);
                    this.SetStepTwo();
                }
                else
                {
                    SolidTriangle triangle = new SolidTriangle();
                    EqPlane plane1 = boxCollection[this.mSelectedCnt1].mIdentPoint;
                    EqPlane plane2 = boxCollection[this.mSelectedCnt1 + 1].mIdentPoint;
                    EqRay interRay = EqPlane.GetInterRay(plane1, plane2);
                    // If GetInterRay returns null, both plane entries stay in the collection and
                    // the dialog opens with them unchanged.
                    if (interRay != null)
                    {
                        // Removing at the same index twice drops both planes, because the second
                        // plane shifts down into that slot after the first removal.
                        boxCollection.RemoveAt(this.mSelectedCnt1);
                        boxCollection.RemoveAt(this.mSelectedCnt1);
                        // Sum of the two normals. For example, (1, 0, 0) plus (0, 1, 0) gives (1,
                        // 1, 0), which lies halfway between them when both normals have the same
                        // length.
                        VecXYZ org = plane1.N + plane2.N;
                        // These points are used as they are, without the 0.01 scaling applied in
                        // the cut half-angle command.
                        SolidTesselObj item = new SolidTesselObj(interRay.Org, interRay.NewP2, interRay.Org + org);
                        boxCollection.Add(item);
                    }
                    using (TrimComponentDlg dlg = new TrimComponentDlg(this.mMdiParent, this.mChildView, this.mSelectedCnt1))
                    {
                        dlg.ShowDialog();
                        if (!dlg.canceled)
                        {
                            this.mMdiParent.view.RefreshSolidModel(true);
                        }
                    }
                    this.mMdiParent.view.ClearBoxes();
                    this.mMdiParent.view.RefreshBoxes();
                    this.SetStepOne();
                }
            }
            catch (Exception exception)
            {
                BeaverDll.Common.Globals.AddError(exception);
            }
        }
    }
}
