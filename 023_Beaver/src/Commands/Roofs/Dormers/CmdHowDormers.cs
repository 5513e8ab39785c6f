/*
 * Inserts a new dormer of the chosen type. The constructor picks the status text for the type and
 * starts step 1. SetStepFour reads miSurfaceID, miSectionID, mTyp and the two local points held in
 * the base class and passes them to DormerDlg. After a confirmed dialog, the roof's edge joints
 * are reset and the roof is either recomputed or redrawn, and the command restarts at step 1. The
 * static FromRoofAss.mIsPlaceDormer flag is true only while SetStepFour runs.
 */
using System;
using System.Windows.Forms;
using Beaver.Buttons.Roof;
using Beaver.Common.Roof;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using Beaver.Forms.Roof.Dormers;

namespace Beaver.Commands.Roofs.Dormers;

public class CmdHowDormers : CmdHowDormerBase
{
    public CmdHowDormers(CmdMdiBase parentCmd, eDormerTypes typ)
        : base(parentCmd)
    {
        mTyp = typ;

        // Types not listed here keep whatever mTextFunction the base constructor set.
        switch (mTyp)
        {
            case eDormerTypes.DormerHip:
                mTextFunction = mMdiParent.StrMan.FindStringByKey("Walmgaube-Einf");
                break;
            case eDormerTypes.DormerShed:
                mTextFunction = mMdiParent.StrMan.FindStringByKey("SchleppGbe-Einf");
                break;
            case eDormerTypes.DormerSaddel:
                mTextFunction = mMdiParent.StrMan.FindStringByKey("SattelGbe-Einf");
                break;
            case eDormerTypes.DormerArc:
                mTextFunction = mMdiParent.StrMan.FindStringByKey("RundGbe-Einf");
                break;
            case eDormerTypes.DormerBat:
                mTextFunction = mMdiParent.StrMan.FindStringByKey("FlederGbe-Einf");
                break;
            case eDormerTypes.DormerTriangle:
                mTextFunction = mMdiParent.StrMan.FindStringByKey("SpitzGbe-Einf");
                break;
            case eDormerTypes.DormerTrapezoid:
                mTextFunction = mMdiParent.StrMan.FindStringByKey("TrapezGbe-Einf");
                break;
        }

        SetStepOne();
    }

    protected override void SetStepFour()
    {
        try
        {
            mDormerRoofStyle.Dispose();

            // Missing points default to the origin, so the span test below finds no spread and the
            // width stays 0.
            if (mLokalPoint == null) mLokalPoint = new VecXYZ(0, 0, 0);
            if (mLokalPoint2 == null) mLokalPoint2 = new VecXYZ(0, 0, 0);

            FromRoofAss.mIsPlaceDormer = true;

            var localPoint = mLokalPoint;
            double width = 0;

            // A span of more than 10 in local X gives the dialog a width and uses the left point
            // as origin. For example, X values 500 and 200 give an origin at 200 and a width of
            // 300. Values 500 and 505 give a width of 0 and keep mLokalPoint.
            if (Math.Abs(mLokalPoint2.X - mLokalPoint.X) > 10)
            {
                if (mLokalPoint2.X < mLokalPoint.X)
                {
                    localPoint = mLokalPoint2;
                }

                width = Math.Abs(mLokalPoint2.X - mLokalPoint.X);
            }

            // using var disposes the dialog when the try block ends, before the finally block
            // clears the flag.
            using var dormerDialog = new DormerDlg(mMdiParent, mChildView, localPoint, miSurfaceID, mTyp, width);
            dormerDialog.ShowDialog();
            if (!dormerDialog.canceled)
            {
                // Section ancestor (codes 80110 to 80119) of the stored section; without one the
                // roof is left untouched.
                var treeSection = mProjectTree.NODE_FindParent(miSectionID, 80110, 80119);

                if (treeSection != -1)
                {
                    var roof = mProjectTree.NODE_FindParent(treeSection, 80101, 80103);

                    FromRoofAss.SetRoofEdgeJoints(mProjectTree, roof, true, null, false);

                    // With automatic detail computation, the new bough's solid and the section are
                    // recomputed; otherwise only the displayed solid model is refreshed.
                    if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                    {
                        mMdiParent.NcTree.SOLID_Compute(dormerDialog.miDormersBoughID);

                        var structure = new Structure(mMdiParent.mProject);
                        structure.ComputeRoof(treeSection, true, true, true, true, true);
                    }
                    else
                    {
                        mMdiParent.view.UpdateSolidModel();
                    }
                }
            }

            SetStepOne();
        }
        catch (Exception ee)
        {
            Globals.AddError(ee);
        }
        finally
        {
            // Cleared on every path, including cancel and exceptions, so the flag never stays set
            // after this step.
            FromRoofAss.mIsPlaceDormer = false;
        }
    }
}
