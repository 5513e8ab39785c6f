using System;

using Beaver.Common.Roof;
using BeaverDll.Common;

using MCppLink;
using MCppRoof;

namespace Beaver.Commands.Roofs.Rafter
{
    /// <summary>
    /// Sparren von Fläche zu Fläche kopieren: Schritt 1 wählt die Quellfläche, Schritt 2 die
    /// Zielfläche (mit Vorschau), Schritt 4 bestätigt, Schritt 5 setzt die Sparren. Jeder Sparren
    /// der Quelle wird in seiner Grundrisslage in Falllinie auf die Zielfläche übertragen; das
    /// Setzen, Kürzen und das Undo übernimmt CmdHowRafterCopyAtLine.
    /// </summary>
    public class CmdHowRafterCopySS : CmdHowRafterCopyAtLine
    {
        internal CmdHowRafterCopySS(CmdMdiBase parentCmd) : base(parentCmd)
        {
            if (this.mMdiParent == null) return;

            this.mTextFunction = this.Mdi.StrMan.FindStringByKey(MainString.Sparr_Fl_Fl);
            ShowCurrendStatus();
        }

        /// <summary>
        /// Die Zielachsen im 2D-System der Zielfläche: durch den Grundrisspunkt jeder Quellachse in
        /// Richtung der Falllinie (lokal Y), auf das Polygon der Zielfläche geschnitten.
        /// </summary>
        protected override bool SetMirrorAxis()
        {
            try
            {
                mDesRafterAxises = null;
                if (mRoofSur1 == null)
                    return false;

                mRoofSur2 = Common.TreeCNC.GetPlatePolygon87(mProjectTree, mSurfaceID2);
                if (mRoofSur2 == null)
                    return false;

                // Tag bleibt der Index in mSrcRafters (siehe ComputeAxisArray)
                EqRayArrayW rafterAxises = FromRoofAss.ComputeAxisArray(mSrcRafters, false, TreeCNC_Roof.IsSightRoofSurface(mProjectTree, mRoofSur1.TreeID));
                if (rafterAxises == null)
                    return false;

                EqRayArrayW desAxises = new EqRayArrayW();
                for (int i = 0; i < rafterAxises.Count; i++)
                {
                    EqRayW axis = rafterAxises.Item(i);
                    VecXY p = mRoofSur2.mMatrixInv.MultPoint2(new VecXY(axis.OrgX, axis.OrgY));
                    desAxises.Add(new EqRayW(p.X, p.Y, 0, 100, axis.Tag));
                }

                mDesRafterAxises = RoofSurfaceW.ClippLines(desAxises, mRoofSur2, new PolygonArrayW(), 1);
                return mDesRafterAxises != null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                // Vorschau der Sparren auf der Zielfläche unter dem Cursor
                if (mStep == 2 && mChildView != null && !mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    mDesRafterAxises = null;
                    if (this.mRefPlane != null)
                    {
                        mSurfaceID2 = mMirrorAxID = mCurrentTreeID;
                        this.Show_RunningRafters();
                        Mdi.view.RefreshBoxes();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;

            if (!mChildView.IsBeingDragged && mStep == 2 && !this.mMouseButtonRigth)
            {
                // Die Zielfläche gilt, wenn ihre Vorschau Sparren zeigt.
                if (mDesRafterAxises != null)
                    SetStepFour();
                return;
            }
            if (!mChildView.IsBeingDragged && mStep == 4 && this.mMouseButtonRigth)
            {
                // Zurück zur Wahl der Zielfläche (Schritt 3, die Kante, gibt es hier nicht)
                SetStepTwo();
                return;
            }
            base.OnContainerClick(sender, e);
        }
    }
}
