/*
 * Carries the settings for a chimney opening, with defaults for a new chimney: chimney size,
 * trimmer and filling-wood sizes at rafter and collar, copy and create flags, and joint
 * parameters. Clone hands out a separate instance for the values it sets.
 * LoadParamFromModifyChimney overwrites the fields from the attributes of an existing chimney node
 * in an NCTreeStructW, so that chimney can be edited. As a side effect the loader makes that node
 * the tree's current node, so any later read that relies on the current node sees the chimney.
 */
using System;
using BeaverDll.Common;
using Beaver.Common;
using DoubleEdit;
using MCppLink;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class ChimneyParam
    {
        public double mBasicDimension = 100;
        public double mChimneyLengthens = 60;
        public double mChimneySpread = 40;
        public double mHeightoverRoofridge = 70;
        public double mTrimmerAbove = 10;
        public double mTrimmerDown = 10;
        public double mTrimmerHeight = 14;
        public double mTrimmerSpread = 12;
        /// <summary>
        /// The ...AtCollar fields hold a second set of trimmer and filling-wood sizes, which the
        /// loader reads from attributes separate from the rafter-level ones above.
        /// </summary>
        public double mTrimmerTopAtCollar = 10;
        public double mTrimmerBottomAtCollar = 10;
        public double mTrimmerHeightAtCollar = 14;
        public double mTrimmerWidthAtCollar = 12;
        public double mDistanceToCorner = 150;
        public double mFillingWoodHeight = 12;
        public double mFillingWoodLeft = 8;
        public double mFillingWoodRight = 8;
        public double mFillingWoodSpread = 8;
        public double mFillingWoodHeightAtCollar = 12;
        public double mFillingWoodLeftAtCollar = 8;
        public double mFillingWoodRightAtCollar = 8;
        public double mFillingWoodWidthAtCollar = 8;

        public int mChimneyPlacePos;
        public double mdChimneyBeamPlaceHeight = 260.0;
        public double mdRidgeHeight = 400;
        public double mdChimneyAngle;
        /// <summary>
        /// The copy and create flags all start true, and the loader overwrites each one from a
        /// boolean attribute.
        /// </summary>
        public bool mbCopyBeamHeight = true;
        public bool mbCopyBeamHeightFiller = true;
        public bool mbCopyBHCollar = true;
        public bool mbCopyBHCollarFiller = true;
        public bool mbCreateFillerExchange = true;
        public bool mbCreateRafterExchange = true;
        public bool mbCreateFillerRaf = true;
        public bool mbCreateFillerCol = true;
        /// <summary>
        /// The loader always sets bGenerate from the J attribute, but sets bDovetail, bWithFiller
        /// and the sizes B, T, A and V only when a joint is present.
        /// </summary>
        public ParamsJoint mJointParams;


        /// <summary>
        /// Builds a fresh instance and assigns the fields listed below one by one. mJointParams is
        /// assigned as it is, so whether the clone shares it depends on whether ParamsJoint is a
        /// value type or a reference type.
        /// </summary>
        public ChimneyParam Clone()
        {
            ChimneyParam chimneyParam = new ChimneyParam();
            chimneyParam.mBasicDimension = this.mBasicDimension;
            chimneyParam.mTrimmerAbove = this.mTrimmerAbove;
            chimneyParam.mTrimmerDown = this.mTrimmerDown;
            chimneyParam.mTrimmerHeight = this.mTrimmerHeight;
            chimneyParam.mTrimmerSpread = this.mTrimmerSpread;
            chimneyParam.mDistanceToCorner = this.mDistanceToCorner;
            chimneyParam.mFillingWoodHeight = this.mFillingWoodHeight;
            chimneyParam.mFillingWoodLeft = this.mFillingWoodLeft;
            chimneyParam.mFillingWoodRight = this.mFillingWoodRight;
            chimneyParam.mFillingWoodSpread = this.mFillingWoodSpread;
            chimneyParam.mChimneyLengthens = this.mChimneyLengthens;
            chimneyParam.mChimneySpread = this.mChimneySpread;
            chimneyParam.mHeightoverRoofridge = this.mHeightoverRoofridge;
            chimneyParam.mChimneyPlacePos = this.mChimneyPlacePos;
            chimneyParam.mbCopyBeamHeight = this.mbCopyBeamHeight;
            chimneyParam.mdChimneyAngle = this.mdChimneyAngle;
            chimneyParam.mTrimmerTopAtCollar = this.mTrimmerTopAtCollar;
            chimneyParam.mTrimmerBottomAtCollar = this.mTrimmerBottomAtCollar;
            chimneyParam.mTrimmerHeightAtCollar = this.mTrimmerHeightAtCollar;
            chimneyParam.mTrimmerWidthAtCollar = this.mTrimmerWidthAtCollar;
            chimneyParam.mbCopyBHCollar = this.mbCopyBHCollar;
            chimneyParam.mFillingWoodHeightAtCollar = this.mFillingWoodHeightAtCollar;
            chimneyParam.mFillingWoodLeftAtCollar = this.mFillingWoodLeftAtCollar;
            chimneyParam.mFillingWoodRightAtCollar = this.mFillingWoodRightAtCollar;
            chimneyParam.mFillingWoodWidthAtCollar = this.mFillingWoodWidthAtCollar;
            chimneyParam.mbCreateFillerExchange = this.mbCreateFillerExchange;
            chimneyParam.mbCreateRafterExchange = this.mbCreateRafterExchange;
            chimneyParam.mbCreateFillerRaf = this.mbCreateFillerRaf;
            chimneyParam.mbCreateFillerCol = this.mbCreateFillerCol;
            chimneyParam.mJointParams = this.mJointParams;

            return chimneyParam;
        }

        /// <summary>
        /// Returns false without touching any field when the id is negative or the node cannot be
        /// made current. Returns true after reading the node, or false after logging through
        /// Globals.AddError if any read throws.
        /// </summary>
        public bool LoadParamFromModifyChimney(NCTreeStructW tree, int iChimneyID)
        {
            try
            {
                // A negative id is rejected before the tree is touched.
                if (iChimneyID < 0)
                    return false;

                // The reads below pass only the tree and a key, never the id, so they depend on
                // this node being current.
                if (!tree.NODE_SetAsCurrent(iChimneyID))
                    return false;

                // Each value is taken exactly as read, with no range check.
                this.mBasicDimension = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyBasicDimension);
                this.mChimneyLengthens = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyLengthens);
                this.mChimneySpread = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneySpread);
                this.mDistanceToCorner = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyDistanceToCorner);
                this.mFillingWoodHeight = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyFillingWoodHeight);
                this.mFillingWoodLeft = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyFillingWoodLeft);
                this.mFillingWoodRight = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyFillingWoodRight);
                this.mFillingWoodSpread = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyFillingWoodSpread);
                this.mHeightoverRoofridge = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyHeightoverRoofridge);
                this.mTrimmerAbove = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyTrimmerAbove);
                this.mTrimmerDown = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyTrimmerDown);
                this.mTrimmerHeight = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyTrimmerHeight);
                this.mTrimmerSpread = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyTrimmerSpread);
                this.mChimneyPlacePos = TreeCNC.GetAttibuteLong(tree, SRoof.ChimneyPlacePos);
                this.mbCopyBeamHeight = TreeCNC.GetAttributeBool(tree, SRoof.ChimneyCopyBeamHeight);
                this.mdChimneyAngle = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyAngle);
                this.mTrimmerTopAtCollar = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyTrimmerTopAtCollar);
                this.mTrimmerBottomAtCollar = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyTrimmerBottomAtCollar);
                this.mTrimmerHeightAtCollar = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyTrimmerHeightAtCollar);
                this.mTrimmerWidthAtCollar = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyTrimmerWidthAtCollar);
                this.mbCopyBHCollar = TreeCNC.GetAttributeBool(tree, SRoof.ChimneyCopyBHCollar);
                this.mFillingWoodHeightAtCollar = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyFillingWoodHeightAtCollar);
                this.mFillingWoodLeftAtCollar = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyFillingWoodLeftAtCollar);
                this.mFillingWoodRightAtCollar = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyFillingWoodRightAtCollar);
                this.mFillingWoodWidthAtCollar = TreeCNC.GetAttibuteDouble(tree, SRoof.ChimneyFillingWoodWidthAtCollar);
                this.mbCreateFillerCol = TreeCNC.GetAttributeBool(tree, SRoof.ChimneyCreateFillerCollar);
                this.mbCreateFillerRaf = TreeCNC.GetAttributeBool(tree, SRoof.ChimneyCreateFillerRafter);
                this.mbCreateFillerExchange = TreeCNC.GetAttributeBool(tree, SRoof.ChimneyCreateFillerExchange);
                this.mbCreateRafterExchange = TreeCNC.GetAttributeBool(tree, SRoof.ChimneyCreateRafterExchange);

                // These two filler copy flags use literal attribute keys instead of SRoof
                // constants.
                this.mbCopyBeamHeightFiller = TreeCNC.GetAttributeBool(tree, "CHCopyBHRafFiller");
                this.mbCopyBHCollarFiller = TreeCNC.GetAttributeBool(tree, "CHCopyBHColFiller");

                // An empty J attribute means no joint: bGenerate becomes false and every other
                // joint field keeps its previous value.
                string sJointBeginParams = TreeCNC.GetAttibuteString(tree, "J");
                this.mJointParams.bGenerate = sJointBeginParams.Length > 0;
                if (this.mJointParams.bGenerate)
                {
                    // The string length decides the joint form: a J value of exactly 5 characters
                    // gives bDovetail false, and any other non-empty length, for example 6, gives
                    // true.
                    this.mJointParams.bDovetail = !(sJointBeginParams.Length == 5);
                    // The F attribute counts as filler only if its text equals true.ToString(),
                    // which is "True"; the comparison is case-sensitive, so "true" or "1" give
                    // false.
                    this.mJointParams.bWithFiller = (tree.NODE_AttribGet("F").cVal == true.ToString());
                    this.mJointParams.dB = TreeCNC.GetAttibuteDouble(tree, "B");
                    this.mJointParams.dT = TreeCNC.GetAttibuteDouble(tree, "T");
                    this.mJointParams.dA = TreeCNC.GetAttibuteDouble(tree, "A");
                    this.mJointParams.dV = TreeCNC.GetAttibuteDouble(tree, "V");
                }

                return true;
            }
            catch (Exception e)
            {
                // Any exception is logged and turned into false. Fields assigned before the throw
                // keep their new values, so the object can hold a mix of loaded and earlier
                // values.
                Globals.AddError(e);
                return false;
            }
        }
    }
}
