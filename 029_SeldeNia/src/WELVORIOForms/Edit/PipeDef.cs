/*
 * Holds one pipe definition: a list of points with width, depth, a type code and optional PSF and
 * lap-joint settings. It converts to and from semicolon-separated text. ToString writes type,
 * width and depth, then the four PSF and lap-joint values, then X;Y;Z for each point, and ends
 * with ':'. The string constructor parses that text and also accepts a shorter layout in which
 * points follow the depth directly. Parse errors go to Globals.AddError and leave a partly filled
 * object.
 */
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SeldeNia.HRBForms.Edit
{
    class PipeDef
    {
        internal List<VecXYZ> mPts;
        internal double mWidth;
        internal double mDepth;
        internal int mTyp;
        internal double mPSFWidth = 20.0;
        internal bool mCreatePSF = false;
        internal bool mCreateLapJoint = false;
        internal double mLapJointDepth = 3.0;

        internal PipeDef(List<VecXYZ> pts, double width, double depth, int typ, bool createPSF, double psfWidth, bool createLapJoint, double lapJointDepth)
        {
            // The list is copied, so later adds or removes on the caller's list do not change
            // mPts.
            mPts = new List<VecXYZ>(pts);
            mWidth = width;
            mDepth = depth;
            mTyp = typ;
            mCreatePSF = createPSF;
            mPSFWidth = psfWidth;
            mCreateLapJoint = createLapJoint;
            mLapJointDepth = lapJointDepth;

        }

        internal PipeDef(string data)
        {
            mPts = new List<VecXYZ>();
            FromString(data);
        }

        /// <summary>
        /// Example: typ 1, width 2, depth 3, no PSF, PSF width 20, no lap joint, depth 3 and one
        /// point (0,0,0) give "1;2;3;False;20;False;3;0;0;0;:".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(mTyp);
            sb.Append(";");
            sb.Append(mWidth);
            sb.Append(";");
            sb.Append(mDepth);
            sb.Append(";");
            sb.Append(mCreatePSF);
            sb.Append(";");
            sb.Append(mPSFWidth);
            sb.Append(";");
            sb.Append(mCreateLapJoint);
            sb.Append(";");
            sb.Append(mLapJointDepth);
            sb.Append(";");
            foreach (VecXYZ pt in mPts)
            {
                sb.Append(pt.X);
                sb.Append(";");
                sb.Append(pt.Y);
                sb.Append(";");
                sb.Append(pt.Z);
                sb.Append(";");
            }
            sb.Append(":");
            return sb.ToString();
        }

        void FromString(string data)
        {
            try
            {
                string[] s = data.Split(';');
                // With fewer than three fields nothing is set and mPts stays empty.
                if (s == null || s.Length < 3) return;
                mTyp = Int32.Parse(s[0]);
                mWidth = StaticHelperMethods.GetDoubleOfString(s[1]);
                mDepth = StaticHelperMethods.GetDoubleOfString(s[2]);
                int start = 3;
                // bool values are written as TrueString or FalseString, so a bool literal in field
                // 3 marks the long layout; otherwise coordinates start at field 3.
                if (s[3] == bool.TrueString || s[3] == bool.FalseString)
                {
                    start = 7;
                    mCreatePSF = bool.Parse(s[3]);
                    mPSFWidth = StaticHelperMethods.GetDoubleOfString(s[4]);
                    mCreateLapJoint = bool.Parse(s[5]);
                    mLapJointDepth = StaticHelperMethods.GetDoubleOfString(s[6]);
                }
                // In the example above, fields 7 to 9 form one point, and field 10 (":") ends the
                // loop; an empty field ends it too.
                for (int i = start; i < s.Length; ++i)
                {
                    if (s[i] == ":" || s[i] == "")
                    {
                        break;
                    }
                    else
                    {
                        VecXYZ pt = new VecXYZ();
                        // i is advanced twice inside the body and once by the loop, so each pass
                        // consumes exactly three fields.
                        pt.X = StaticHelperMethods.GetDoubleOfString(s[i++]);
                        pt.Y = StaticHelperMethods.GetDoubleOfString(s[i++]);
                        pt.Z = StaticHelperMethods.GetDoubleOfString(s[i]);
                        mPts.Add(pt);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
