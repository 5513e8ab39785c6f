/*
 * Describes one storey: name, wall height, outer and inner wall settings, floor plate and FFB
 * options, and the outer and inner WizardWall lists. Wall thickness and name come from the
 * attached IHrbWall when one is set and from the stored fields otherwise. Outer and inner walls
 * share one index space, with outer walls first, used by GetWizardWall, SetWizardWall and
 * GetWallThick.
 */
using System;
using System.Collections.Generic;
using VelveRix.IHrbWall;
using BeaverDll.Common;

namespace Beaver.Common
{
    [Serializable()]
    public struct WizardStorey
    {
        public double mWallHeight;

        private double mWallThick;

        public string mWallName;

        private double mInnerWallThick; //[24],

        public string mInnerWallName; //[Massivwand],

        public string mStoreyName;

        public double mFloorplateThick;

        public double mFloorPlateBackCut;

        public bool mWithFloorPlate;

        public double mFFBThick;

        public bool mWithFFB;

        public bool mBasicStorey;

        internal IHrbWall mWall;

        internal IHrbWall mInnerWall;//null

        internal List<WizardWall> mWizWalls;

        internal List<WizardWall> mInnerWalls;

        /// <summary>
        /// Both wall lists start null, and the index methods use them without a null check, so the
        /// lists must be assigned before those methods are called.
        /// </summary>
        internal WizardStorey(string storeyName, double wallHeight, double wallThick, string wallName, double floorPlateThick, 
            double floorPlateBackCut, bool withFloorPlate, double FFBThick, bool withFFB, IHrbWall wall)
        {
            mStoreyName = storeyName;
            mWallHeight = wallHeight;
            mWallThick = wallThick;
            mWallName = wallName;
            mWall = wall;
            mFloorplateThick = floorPlateThick;
            mFloorPlateBackCut = floorPlateBackCut;
            mWithFloorPlate = withFloorPlate;
            mFFBThick = FFBThick;
            mWithFFB = withFFB;
            mBasicStorey = false;

            mWizWalls = null;

            mInnerWalls = null;

            mInnerWall = null;
            mInnerWallName = "Massivwand";
            mInnerWallThick = 24;
        }

        public override string ToString()
        {
            return mStoreyName;
        }

        internal string WallName
        {
            get { if (mWall == null) return mWallName; else return mWall.WallName; }
        }

        /// <summary>
        /// Assigning a thickness also detaches mWall, so WallName then falls back to mWallName;
        /// InnerWallThick does the same for the inner wall.
        /// </summary>
        public double WallThick
        {
            get { if (mWall == null) return mWallThick; else return mWall.WallWidth; }
            set { mWall = null; mWallThick = value; }
        }

        public double InnerWallThick
        {
            get { if (mInnerWall == null) return mInnerWallThick; else return mInnerWall.WallWidth; }
            set { mInnerWall = null; mInnerWallThick = value; }
        }

        internal string InnerWallName
        {
            get { if (mInnerWall == null) return mInnerWallName; else return mInnerWall.WallName; }
        }

        /// <summary>
        /// Negative indices and indices past both lists fall back to the first outer wall. Example
        /// with 4 outer and 2 inner walls: idx 5 gives inner wall 1, and idx 7 gives outer wall 0.
        /// </summary>
        internal WizardWall GetWizardWall(int idx)
        {
            if (idx < 0)
                return mWizWalls[0];
            else if (idx < mWizWalls.Count)
                return mWizWalls[idx];
            else
            {
                idx -= mWizWalls.Count;
                if (idx < mInnerWalls.Count)
                    return mInnerWalls[idx];
            }
            return mWizWalls[0];
        }

        /// <summary>
        /// Uses the same index space as GetWizardWall, but a negative or too large index appends to
        /// the outer list instead of replacing a wall.
        /// </summary>
        internal void SetWizardWall(int idx, WizardWall ww)
        {
            if (idx < 0)
                mWizWalls.Add(ww);
            else if (idx < mWizWalls.Count)
                mWizWalls[idx] = ww;
            else
            {
                idx -= mWizWalls.Count;
                if (idx < mInnerWalls.Count)
                    mInnerWalls[idx] = ww;
                else
                    mWizWalls.Add(ww);
            }
        }

        /// <summary>
        /// Every index below the outer count, negative ones included, gets the outer thickness; all
        /// others get the inner thickness.
        /// </summary>
        internal double GetWallThick(int Idx)
        {
            //Idx geht über outer und innerWalls
            if (Idx < mWizWalls.Count)
                return WallThick;
            else
                return InnerWallThick;
        }

        /// <summary>
        /// Only outer walls are checked; openings on inner walls do not count.
        /// </summary>
        internal bool ExistApersInWalls()
        {
            if (mWizWalls == null || mWizWalls.Count == 0)
                return false;
            for (int i = 0; i < mWizWalls.Count; i++)
            {
                if (mWizWalls[i].mApers != null && mWizWalls[i].mApers.Count != 0)
                    return true;
            }
            return false;
        }
    }
}
