/*
 * Value type for a length, two angles and a create flag, plus a quill height that starts at zero
 * and is set later by SetQuillHeightFromTree.
 */
using MCppLink;
using BeaverDll.Common;

namespace Beaver.Common
{
    public struct LogcabinAngleCutParam
    {
        public double mLength;
        public double mAngleAbove;
        public double mAngleUnder;
        public bool mIsCutToCreate;
        public double mQuillHeight;

        public LogcabinAngleCutParam(double len, double angleAbove, double angleUnder, bool isToCreate)
        {
            mLength = len;
            mAngleAbove = angleAbove;
            mAngleUnder = angleUnder;
            mIsCutToCreate = isToCreate;
            mQuillHeight = 0;
        }

        /// <summary>
        /// Any failed step leaves the height at zero: a null tree, a node that cannot be made
        /// current, a machine number other than 10002, or a missing parameter.
        /// </summary>
        public void SetQuillHeightFromTree(NCTreeStructW tree, int logID, ePageTypes bottomPage)
        {
            if (tree == null || tree.NODE_SetAsCurrent(logID) == false)
            {
                mQuillHeight = 0;
                return;
            }

            if (tree.NODE_GetMachineNumber() != 10002)
            {
                mQuillHeight = 0;
                return;
            }

            string QZ = "QZ";
            // Bottom and left pages read QY; all other pages read QZ.
            if (bottomPage == ePageTypes.pageBottom || bottomPage == ePageTypes.pageLeft)
                QZ = "QY";

            ParameterW para = tree.NODE_ParameterGet(QZ);
            if (para == null)
            {
                mQuillHeight = 0;
                return;
            }

            mQuillHeight = para.dVal;
        }
    }
}
