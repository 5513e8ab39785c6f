/*
 * Runs a free heart-kerf command that collects four picks in D3DModelCache.boxCollection. Index 0
 * is the component, 1 the supporting face, and 2 and 3 the two side faces. Each left click in
 * OnCmdComeBack raises mStep; at step 5 SetStep5 turns the picks into FreeKerfParam and opens
 * KerfFreeDlg. Right clicks go back one step and drop the later picks. Mouse moves reject a side
 * face whose normal is parallel to the supporting face normal, or three normals that lie in one
 * plane. Otherwise they draw direction arrows at the faces' common point.
 */
using System;
using Beaver;
using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using Beaver.Forms;
using System.Windows.Forms;
using System.Drawing;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Edit
{
    public class CmdHowHeartKerfFree : CmdEditComponentBase
    {
        /// <summary>
        /// The component picked in step 1, kept so OnSendClearCommands knows whether its view must
        /// be restored.
        /// </summary>
        MBaseObj mBoxObj;

        public CmdHowHeartKerfFree(MDIParent parent)
            : base(parent)
        {

            this.mTextFunction = parent.StrMan.tTip.Kerv_Frei ;
            this.mTextStep1 = parent.StrMan.sel.BauT_Kerv_Sel ;
            this.mTextStep2 = parent.StrMan.genRL.AuflagerFl;
            this.mTextStep3 = parent.StrMan.genRL.SeitenFL  + " 1";
            this.mTextStep4 = parent.StrMan.genRL.SeitenFL + " 2";
            this.mTextStep9 = parent.StrMan.genRL.Dialog;
            this.mMdiParent.view.ClearBoxes();
            this.mMdiParent.view.RefreshBoxes();

            this.SetStep1();
        }
        /// <summary>
        /// Draws three arrows from the point where the supporting face and both side faces meet. It
        /// returns false if any step throws, for example when fewer than four boxes exist.
        /// </summary>
        private bool ShowRunningSymbol()
        {
            try
            {
                MBaseObj removeObj = this.mMdiParent.D3DModelCache.boxCollection[1];
                MBaseObj removeObj2 = this.mMdiParent.D3DModelCache.boxCollection[2];
                MBaseObj removeObj3 = this.mMdiParent.D3DModelCache.boxCollection[3];
                // The two rays are where the supporting face meets side face 1 and where it meets
                // side face 2. The first ray meets side face 2 at the corner point ipkt.
                EqRay ray = EqPlane.GetInterRay(removeObj.mIdentPoint, removeObj2.mIdentPoint);
                EqRay ray2 = EqPlane.GetInterRay(removeObj.mIdentPoint, removeObj3.mIdentPoint);
                VecXYZ ipkt = ray.InterSection(removeObj3.mIdentPoint);
                VecXYZ vec = VecXYZ.Normalize(ray.Dir);
                VecXYZ vec2 = VecXYZ.Normalize(ray2.Dir);

                // A direction is reversed when GetLambdaSounder, for a ray from the origin along
                // it, is positive against the other side face's normal. The same test against the
                // supporting face normal decides the direction of the third arrow.
                if (EqRay.GetLambdaSounder(new BeaverDll.Common.EqRay(false, new VecXYZ(), vec), VecXYZ.Normalize(removeObj3.mIdentPoint.N)) > 0)
                {
                    vec *= -1;
                }
                if (EqRay.GetLambdaSounder(new BeaverDll.Common.EqRay(false, new VecXYZ(), vec2), VecXYZ.Normalize(removeObj2.mIdentPoint.N)) > 0)
                {
                    vec2 *= -1;
                }
                // The third arrow is perpendicular to both edge directions.
                VecXYZ vec3 = VecXYZ.Cross(vec, vec2);
                if (EqRay.GetLambdaSounder(new BeaverDll.Common.EqRay(false, new VecXYZ(), VecXYZ.Normalize(removeObj.mIdentPoint.N)), vec3) > 0)
                {
                    vec3 *= -1;
                }
                // Each arrow runs 0.15 units from the corner point along its direction.
                VecXYZ vecxyz4 = ipkt + (vec * 0.15);
                VecXYZ vecxyz5 = ipkt + (vec2 * 0.15);
                VecXYZ to = ipkt + (vec3 * 0.15);

                this.AddRunningArrowObj(ipkt, vecxyz4, Color.Blue);
                this.AddRunningArrowObj(ipkt, vecxyz5, Color.Blue);
                this.AddRunningArrowObj(ipkt, to, Color.Blue);

                return true;
            }
            catch
            {

                return false;
            }


        }
        /// <summary>
        /// ersten Schittt starten 
        /// </summary>
        protected void SetStep1()
        {
            this.mStep = 1;

            this.SetUnPickFilter();
            this.HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.norm, 1);
        }

        /// <summary>
        ///  fünften Schittt starten 
        /// </summary>
        protected void SetStep5()
        {
            // Step 9 is the dialog phase; the status line is refreshed before the modal dialog
            // opens.
            mStep = 9;
            this.mTextStepExt = null;
            this.ShowCurrendStatus();
            Common.FreeKerfParam para = new Common.FreeKerfParam(eFreeKerfPlacingTyp.heart_kerf);
            para.mCompoID1 = this.mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
            para.mSupportingCompoID = this.mMdiParent.D3DModelCache.boxCollection[2].mTreeID;
            para.mSupportingCompoID2 = this.mMdiParent.D3DModelCache.boxCollection[3].mTreeID;
            // The face data are scaled by 100 before being passed to the dialog.
            para.mSupportingArea = this.mMdiParent.D3DModelCache.boxCollection[1].mIdentPoint * 100;
            para.mBorderArea1 = this.mMdiParent.D3DModelCache.boxCollection[2].mIdentPoint * 100;
            para.mBorderArea2 = this.mMdiParent.D3DModelCache.boxCollection[3].mIdentPoint * 100;
            // All four entries are read before this removal, because removing index 1 shifts the
            // side faces down. ChangeBoxType1 then restores the view of the first entry, the
            // component.
            this.mMdiParent.D3DModelCache.boxCollection.RemoveAt(1);
            this.ChangeBoxType1(eBoxTypes.none);
            using (KerfFreeDlg dlg = new KerfFreeDlg(this.mMdiParent, this.mChildView, this.mTextFunction, para))
            {
                dlg.ShowDialog();

                // The model is refreshed and the command restarts whether or not the dialog was
                // cancelled.
                this.mMdiParent.view.RefreshSolidModel(true);


                this.mMdiParent.view.ClearRunningObjs();
                this.mMdiParent.view.ClearBoxes();
                this.mMdiParent.view.RefreshBoxes();
                this.SetStep1();
            }
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            if (cmdArgs.isMouseButtonRigth)
            {
                // Right click: going back from step 1 resets the surface. Reaching step 1 shows
                // the component again and restarts.
                this.mStep--;
                if (this.mStep == 0)
                {
                    this.mMdiParent.ResetRaltaliaSurface();
                }
                else
                {
                    if (this.mStep == 1)
                    {
                        this.ChangeBoxType1(eBoxTypes.selected);
                        this.mMdiParent.view.ClearBoxes();
                        this.SetStep1();
                    }
                    else
                    {
                        this.Counter = 0;
                        // Drops every pick from index mStep - 1 onwards. Example: at step 4 with
                        // three boxes, mStep becomes 3, RemoveAt(2) leaves two boxes, and side
                        // face 1 is asked for again.
                        while (this.mMdiParent.D3DModelCache.boxCollection.Count >= this.mStep)
                        {
                            this.mMdiParent.D3DModelCache.boxCollection.RemoveAt(this.mStep - 1);

                        }
                    }
                }
                if (this.mStep <= 1)
                {
                    return;
                }
            }
            else
            {

                if (this.mStep == 1)
                {
                    // The first click fixes the component as a selection of one box. ObjectRadius
                    // changes sign, and the component is shown as a selected copy.
                    this.mSelectedCnt1 = 1;
                    this.mBoxObj = this.mMdiParent.D3DModelCache.boxCollection[0];
                    this.mMdiParent.D3DModelCache.ObjectRadius *= -1;
                    this.ChangeBoxType2(eBoxTypes.selected);

                }

                mStep++;
            }
            // Steps 2 to 4 each wait for one more face click; the fifth click leads to the dialog.
            if (this.mStep < 5)
            {
                this.HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.moebelflaero, 1);
            }
            else
            {
                this.SetStep5();
            }

        }

        public override void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, MouseEventArgs e)
        {
            this.mMdiParent.view.ClearRunningObjs();
            // Arrows from the last move are cleared first. Nothing is checked when the cursor is
            // over no object or has no hit point.
            if (cmdArgs.mCurrentTreeID < 0 || object.ReferenceEquals(cmdArgs.mCurrentInterPoint, null))
            {
                return;
            }
            if (this.mStep == 3 && this.mMdiParent.D3DModelCache.boxCollection.Count == 3)
            {
                VecXYZ nPoint1 = this.mMdiParent.D3DModelCache.boxCollection[1].mIdentPoint.N;
                VecXYZ nPoint2 = this.mMdiParent.D3DModelCache.boxCollection[2].mIdentPoint.N;
                // At step 3 with three entries, normals whose absolute dot product is within
                // 0.00001 of 1 are parallel, so that face is removed.
                if (Math.Abs(Math.Abs(VecXYZ.Dot(nPoint1, nPoint2)) - 1) < 0.00001)
                {
                    this.mMdiParent.D3DModelCache.boxCollection.RemoveAt(2);

                    return;
                }
            }
            else
                if (this.mStep == 4 && this.mMdiParent.D3DModelCache.boxCollection.Count == 4)
                {
                    VecXYZ nPoint1 = this.mMdiParent.D3DModelCache.boxCollection[1].mIdentPoint.N;
                    VecXYZ nPoint2 = this.mMdiParent.D3DModelCache.boxCollection[2].mIdentPoint.N;

                    VecXYZ nPoint3 = this.mMdiParent.D3DModelCache.boxCollection[3].mIdentPoint.N;
                    // At step 4 with four entries, a triple product near 0 means the three normals
                    // lie in one plane, so the last face is removed. Otherwise the arrows are
                    // drawn.
                    if (Math.Abs(VecXYZ.SpatProduct(nPoint1, nPoint2, nPoint3)) < 0.00001)
                    {
                        this.mMdiParent.D3DModelCache.boxCollection.RemoveAt(3);
                        return;
                    }
                    this.ShowRunningSymbol();


                }
        }

        public override void OnSendClearCommands()
        {
            // After a component was picked, its hidden model object is made visible again before
            // the command is cleared.
            if (!object.ReferenceEquals(this.mBoxObj, null))
            {
                this.ChangeBoxType1(eBoxTypes.none);
            }
        }
    }
}
