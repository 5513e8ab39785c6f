using System;

using Beaver.Common;
using BeaverDll.Common;

namespace Beaver.Forms
{
    /// <summary>
    /// Lap joint with enlargement: each selected component is first lengthened (or cut) to the
    /// far face of the first supporting component, then the lap joint of LapJointKerfDlg is
    /// placed with its values.
    /// </summary>
    public class EnlargeWithLapJointDlg : LapJointKerfDlg
    {
        private int mCntSelected;

        public EnlargeWithLapJointDlg(MDIParent parent, ChildViewBase childView, int cntSelected1) : base(parent, childView, cntSelected1)
        {
            mCntSelected = cntSelected1;
            Name = "EnlargeWithLapJointDlg";
        }

        protected override void DoInBuffer()
        {
            try
            {
                if (mCntCompo > mCntSelected)
                {
                    TreeCNC tc = new TreeCNC(TBuffer());
                    int support = mBufferIDs[mCntSelected];
                    for (int i = 0; i != mCntSelected; i++)
                    {
                        EqRay axis = new FormularCut(TBuffer(), mBufferIDs[i], ePageTypes.axis).GetAxis();
                        VecXYZ keep = mCompoDirs[i].P * 100.0;
                        double lambdaKeep = EqRay.GetLambdaSounder(axis, keep);
                        // The face of the support farthest from the picked point along the axis.
                        EqPlane farPlane = null;
                        double farDis = -1.0;
                        for (int page = 1; page <= 4; page++)
                        {
                            EqPlane face = new FormularCut(TBuffer(), support, FormularCut.Page(page)).GetPlaneXY();
                            VecXYZ inter = axis.InterSection(face);
                            if (inter == null)
                                continue;
                            double dis = Math.Abs(EqRay.GetLambdaSounder(axis, inter) - lambdaKeep);
                            if (dis > farDis)
                            {
                                farDis = dis;
                                farPlane = face;
                            }
                        }
                        int ncID;
                        if (farPlane != null)
                            tc.TrimComponent(mBufferIDs[i], new EqPlane(keep, new VecXYZ()), farPlane, null, false, 0.0, out ncID);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            base.DoInBuffer();
        }
    }
}
