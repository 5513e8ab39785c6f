/*
 * Splits a wall at its middle without a point pick or offset dialog. One wall pick resolves the
 * wall and calls SetSecondStep directly. That step places the cut plane at the midpoint of the
 * wall ray, with its normal along the ray, and runs the inherited SeparateWall.
 */
using System;
using System.Windows.Forms;
using SeldeNia.CommonHRB;
using BeaverDll.Common;

namespace SeldeNia.HrbCommands.Edit
{
    class CmdSeparateWallMiddle : CmdSeparateWall
    {

        public CmdSeparateWallMiddle(Plugin parentPlug, string commandText)
            : base(parentPlug, commandText)
        {
            mStepText2 = mPlugInHRB.GetStringFromResMan("Assert");
        }

        /// <summary>
        /// Follows the base step 1 but splits at once instead of moving to step 2; this override
        /// never sets mCmdStep to 2.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                if (mRaltaliaRef.getNCTreeStruct == null)
                {
                    SetStepsBack(1);
                    return;
                }

                //timber finder over native ncStructure
                mTf = new TimberFinderFromTree(mRaltaliaRef.getNCTreeStruct, mPlugInHRB);

                PickParameter pm = mRaltaliaRef.currentPickedObj;
                if (pm == null)
                    return;

                mWallID = pm.mCurrentTreeID;
                if (mWallID < 0)
                    return;

                if (!mTf.FindHRBWallFromPickedID(ref mWallID))
                    return;

                SetSecondStep();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void SetSecondStep()
        {
            try
            {
                EqRay w = mTf.GetWallPoints(mWallID);
                // Half the direction vector gives both the midpoint and the normal; e.g. origin
                // (0,0,0) and Dir (4000,0,0) give a plane through (2000,0,0) with normal (1,0,0).
                VecXYZ newpoint = w.Dir * 0.5;
                mCutPlane = new EqPlane(w.Org + newpoint, VecXYZ.Normalize(newpoint));
                SeparateWall();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Previews are cleared and the members reset even when SeparateWall throws.
                mRaltaliaRef.ClearBoxesFromPlugin();
                mRaltaliaRef.ClearRunningsFromPlugin();
                mRaltaliaRef.RefreshBoxesFromPlugin();
                SetMembersBack();
            }
        }

        /// <summary>
        /// Only step 1 has a preview, which is the wall under the cursor.
        /// </summary>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        PickParameter pp = mRaltaliaRef.currentPickedObj;
                        if (pp != null && pp.mCurrentTreeID > 0)
                        {
                            HighligthTheWall(pp, ref mWallID);
                            return;
                        }
                        mRaltaliaRef.ClearBoxesFromPlugin();
                        mRaltaliaRef.ClearRunningsFromPlugin();
                        break;
                    default:
                        break;
                }
                mRaltaliaRef.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
