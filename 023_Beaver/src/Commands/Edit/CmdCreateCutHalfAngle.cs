/*
 * Trims two cut components along a plane that splits the angle between them. Each of the two
 * components is picked with a separate click. Step three builds the cut forms of both and
 * intersects their XZ planes, or their XY planes if that fails, to get a shared ray. It then asks
 * TreeCNC for the half-angle plane. If no plane comes back, a message is shown and the command
 * restarts. Otherwise a three-point object built from the ray and the plane normal is appended to
 * the box collection, and TrimComponentDlg opens on it.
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

    public class CmdCreateCutHalfAngle : CmdEditComponentBase
    {
        public CmdCreateCutHalfAngle(MDIParent parent) : base(parent)
        {
            this.mTextFunction = this.mMdiParent.StrMan.com.Fun_Anpass + " " + this.mMdiParent.StrMan.FindStringByKey("bisectionSpinalCorrection");
            this.mTextStep1 = "1. " + this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.mTextStep2 = "2. " + this.mMdiParent.StrMan.sel.BauT_Ausw;
            this.SetStepOne();
        }

        public override void SetStepOne()
        {
            try
            {
                this.mStep = 1;
                // Leftover boxes from an earlier round are cleared only when countBoxElements is
                // nonzero.
                if (this.mMdiParent.countBoxElements != 0)
                {
                    this.mMdiParent.view.ClearBoxes();
                    this.mMdiParent.view.RefreshBoxes();
                }
                this.HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.Cut, 1);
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
                    // After the first pick is accepted, the same click helper is installed again
                    // to take the second component.
                    this.HowCommandStart = new CmdHowSelectOnClick(this, BeaverDll.eBoxTypes.Cut, 1);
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
                // Entries 0 and 1 of the box collection are read as the two clicked components,
                // and both use the Kappen page type.
                FormularCut cut = new FormularCut(this.mMdiParent.NcTree, boxCollection[0].mTreeID, BeaverDll.Common.ePageTypes.Kappen);
                FormularCut cut2 = new FormularCut(this.mMdiParent.NcTree, boxCollection[1].mTreeID, BeaverDll.Common.ePageTypes.Kappen);
                EqPlane plane = cut.GetPlaneXZ(0.0);
                EqPlane plane2 = cut2.GetPlaneXZ(0.0);
                EqRay ray = EqPlane.GetInterRay(plane, plane2);
                // A null ray from the XZ planes triggers a second try with the XY planes of the
                // same two cuts. The second result is not checked here.
                if (ray == null)
                {
                    plane = cut.GetPlaneXY(0.0);
                    plane2 = cut2.GetPlaneXY(0.0);
                    ray = EqPlane.GetInterRay(plane, plane2);
                }
                
                // Both tree IDs and both mIdentPoint values are passed in. The method returns null
                // when it gives no plane, and that case is handled next.
                EqPlane planeHalfAngle = Beaver.Common.TreeCNC.ComputeCutHalfAngles(this.mMdiParent.NcTree, boxCollection[0].mTreeID, boxCollection[1].mTreeID, boxCollection[0].mIdentPoint, boxCollection[1].mIdentPoint);

                if (null == planeHalfAngle)
                {
                    // The message uses the AlignCompWrong string with the command's function text
                    // as the caption. The boxes are then cleared and the command restarts without
                    // opening a dialog.
                    DevComponents.DotNetBar.MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("AlignCompWrong"), this.mTextFunction, MessageBoxButtons.OK);
                    this.mMdiParent.view.ClearBoxes();
                    this.mMdiParent.view.RefreshBoxes();
                    this.SetStepOne();
                }
                else
                {
                    // The three points are the ray origin, the second ray point, and the origin
                    // moved along the half-angle normal, all scaled by 0.01. For example, an
                    // origin of (100, 0, 0) with a normal of (0, 0, 1) gives a third point of
                    // (100, 0, 1) times 0.01, which is (1, 0, 0.01).
                    SolidTesselObj item = new SolidTesselObj(ray.Org * 0.01, ray.NewP2 * 0.01, (ray.Org + planeHalfAngle.N) * 0.01)
                    {
                        mTreeID = -1
                    };
                    // The object is appended after the picked components and carries a tree ID of
                    // -1.
                    boxCollection.Add(item);
                    // The dialog is given a fixed count of 2, whereas the plane-based trim
                    // commands pass mSelectedCnt1.
                    using (TrimComponentDlg dlg = new TrimComponentDlg(this.mMdiParent, this.mChildView, 2))
                    {
                        dlg.ShowDialog();
                        if (!dlg.canceled)
                        {
                            // A confirmed dialog refreshes the model with true, and the boxes are
                            // cleared in either case.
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
