/*
 * Serializable template settings: a boring type and diameter, then for each axis a count with edge
 * and axis distances, where Y has two edge values (bottom and top) and X has one.
 */
using System;
using DevComponents.DotNetBar;
using DoubleEdit;
using Beaver.Common;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class FreeBoringTemplateDlg
    {
        public int mBoringTyp = 0;
        public double mDia = 1.2;

        public int mNumInX = 5;
        public double mEx1Edge = 6;
        public double mExAxis = 6;

        public int mNumInY = 5;
        public double mEdgeYB = 4;
        public double mEdgeYT = 4;
        public double mEyAxis = 4;
    }
}
