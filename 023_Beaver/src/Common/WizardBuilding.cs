/*
 * Holds the ordered storeys of a building plus creation flags and a start level, and rotates or
 * mirrors the walls of all storeys. WizardStorey and WizardWall are structs, so each loop copies
 * an element out, changes the copy and writes it back by index. Levels are summed from the end of
 * the list backward. Failures in the wall and level methods go to Globals.AddError instead of
 * being thrown.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;

namespace Beaver.Common
{
    [Serializable()]
    public class WizardBuilding
    {
        public List<WizardStorey> mStoreys;
        public bool mCreatePartition = true;
        public bool mCreateWalls = true;
        public bool mCreatePlates = true;
        internal bool mCreateNewStoreys = true;
        public double mStartNiveau;

        public void AddStorey(WizardStorey st)
        {
            if (mStoreys == null)
                mStoreys = new List<WizardStorey>();
            mStoreys.Add(st);
        }

        /// <summary>
        /// An empty list, or an index below 0 or above Count, appends instead of inserting; an
        /// index equal to Count also ends up at the end.
        /// </summary>
        internal void InsertStorey(WizardStorey st, int index)
        {
            if (mStoreys == null)
                mStoreys = new List<WizardStorey>();
            if (mStoreys.Count == 0 || index > mStoreys.Count || index < 0)
            {
                mStoreys.Add(st);
                return;
            }
            mStoreys.Insert(index, st);
        }

        /// <summary>
        /// The angle is given in degrees and applied around the z axis, so 90 becomes π/2 radians.
        /// Outer and inner walls of every storey are transformed.
        /// </summary>
        internal void RotateWalls(double angle)
        {
            try
            {
                // Rotation um z-Achse
                Matrix43 rotMat = Matrix43.RotationZ((angle / 180.0) * Math.PI);
                //vorhandenen Wände rotieren
                for (int i = 0; i < mStoreys.Count; i++)
                {
                    WizardStorey st = mStoreys[i];
                    if (st.mWizWalls != null)
                    {
                        for (int j = 0; j < st.mWizWalls.Count; j++)
                        {
                            WizardWall w = st.mWizWalls[j];
                            w.Transform(rotMat);
                            st.mWizWalls[j] = w;
                        }
                    }
                    if (st.mInnerWalls != null)
                    {
                        for (int j = 0; j < st.mInnerWalls.Count; j++)
                        {
                            WizardWall w = st.mInnerWalls[j];
                            w.Transform(rotMat);
                            st.mInnerWalls[j] = w;
                        }
                    }
                    mStoreys[i] = st;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Each storey is mirrored about one of its own outer wall axes: the first when xAxis is
        /// true, the last otherwise. Storeys without outer walls are left unchanged, inner walls
        /// included.
        /// </summary>
        internal void MirrorWalls(bool xAxis)
        {
            try
            {
                //vorhandene Wände spiegeln
                for (int i = 0; i < mStoreys.Count; i++)
                {
                    WizardStorey st = mStoreys[i];
                    if (st.mWizWalls == null || st.mWizWalls.Count == 0)
                        continue;
                    EqRay axis = xAxis ? st.mWizWalls[0].mAxis : st.mWizWalls[st.mWizWalls.Count-1].mAxis;
                    if (st.mWizWalls != null)
                    {
                        for (int j = 0; j < st.mWizWalls.Count; j++)
                        {
                            WizardWall w = st.mWizWalls[j];
                            VecXYZ p1 = EqRay.SounderPoint(axis, w.mAxis.Org);
                            VecXYZ p2 = EqRay.SounderPoint(axis, w.mAxis.NewP2);
                            // 2p - P reflects an end point P through its SounderPoint p on the
                            // axis. The reflected end point is passed as the start and the
                            // reflected start as the end, so the wall direction is reversed.
                            w.NewAxis(p2 - w.mAxis.NewP2 + p2 , p1 - w.mAxis.Org + p1);
                            st.mWizWalls[j] = w;
                        }
                    }
                    if (st.mInnerWalls != null)
                    {
                        for (int j = 0; j < st.mInnerWalls.Count; j++)
                        {
                            WizardWall w = st.mInnerWalls[j];
                            VecXYZ p1 = EqRay.SounderPoint(axis, w.mAxis.Org);
                            VecXYZ p2 = EqRay.SounderPoint(axis, w.mAxis.NewP2);
                            w.NewAxis(p2 - w.mAxis.NewP2 + p2 , p1 - w.mAxis.Org + p1);
                            st.mInnerWalls[j] = w;
                        }
                    }
                    mStoreys[i] = st;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Storeys are matched by Equals, which for this struct compares field values, and the
        /// search runs from the last storey. A storey not in the list gets the start level plus all
        /// wall heights.
        /// </summary>
        internal double GetStoreyNiveau(WizardStorey st)
        {
            try
            {
                if (mStoreys == null) return 0;
                double niveau = mStartNiveau;
                for (int i = mStoreys.Count - 1; i >= 0; i--)
                {
                    if (mStoreys[i].Equals(st))
                        return niveau;
                    niveau += mStoreys[i].mWallHeight;
                }
                return niveau;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            return 0;
        }

        /// <summary>
        /// Storey index k gets mStartNiveau plus the wall heights of all storeys after k. Example
        /// with start 0 and heights 250, 260, 270: index 2 gives 0, index 1 gives 270, index 0
        /// gives 530, and an out-of-range index gives 780.
        /// </summary>
        internal double GetStoreyNiveau(int index)
        {
            try
            {
                if (mStoreys == null) return 0;
                double niveau = mStartNiveau;
                for (int i = mStoreys.Count - 1; i >= 0; i--)
                {
                    if (i == index)
                        return niveau;
                    niveau += mStoreys[i].mWallHeight;
                }
                return niveau;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            return 0;
        }

    }
}
