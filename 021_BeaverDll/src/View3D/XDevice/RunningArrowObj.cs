using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Arrow from a start point along a vector, with a head of mArrowLengthInPixel by
    /// mArrowWidthInPixel. With mFixLengthInPixel set the arrow keeps that screen length.
    /// </summary>
    public class RunningArrowObj : RunningBaseObj
    {
        public int mArrowLengthInPixel = 12;
        public int mArrowWidthInPixel = 8;
        public int mFixLengthInPixel;
        private VecXYZ mOrg;
        private VecXYZ mDir;
        private int mArgb;
        private string mText;

        public RunningArrowObj(D3DSolidDevice device) : base(device)
        {
        }

        /// <summary>
        /// Axis arrow of a fixed screen length; a null org is the origin. text names the axis.
        /// </summary>
        public RunningArrowObj(D3DSolidDevice device, VecXYZ org, VecXYZ dir, Color color, string text, int lengthInPixel) : base(device)
        {
            mOrg = org ?? new VecXYZ();
            mDir = new VecXYZ(dir);
            mArgb = color.ToArgb();
            mText = text;
            mFixLengthInPixel = lengthInPixel;
        }

        public override bool Create(MBaseObj TObj)
        {
            ArrowObj arrow = TObj as ArrowObj;
            if (arrow == null || arrow.mIdentPoint == null)
                return false;
            mTreeID = arrow.mTreeID;
            mBoxTyp = arrow.mBoxTyp;
            mOrg = new VecXYZ(arrow.mIdentPoint.P);
            mDir = new VecXYZ(arrow.mIdentPoint.N);
            return mDir.Length() > 0;
        }

        protected override int GetArgb()
        {
            return mArgb != 0 ? mArgb : base.GetArgb();
        }

        protected override List<VecXYZ> GetLines()
        {
            double len = mDir.Length();
            if (len <= 0)
                return null;
            VecXYZ n = mDir * (1.0 / len);
            if (mFixLengthInPixel > 0)
                len = PixelLength(mFixLengthInPixel);
            VecXYZ tip = mOrg + n * len;
            VecXYZ back = tip - n * PixelLength(mArrowLengthInPixel);
            VecXYZ side = Perpendicular(n) * (PixelLength(mArrowWidthInPixel) * 0.5);
            return new List<VecXYZ> { mOrg, tip, tip, back + side, tip, back - side };
        }
    }
}
