/*
 * Runs an interactive text move in two clicks, built on the shared measure-moving command. The
 * constructor loads the prompt strings and starts step 1. Step 1 accepts point picks only on text
 * objects; step 2 drops that type filter for the target point. Both steps exclude normal and
 * Reference groups from picking.
 */
using BeaverDll;

namespace Beaver.Commands.Text
{
    public class CmdHowTextMoving : Commands.Measure.CmdHowMeasureMovingBase
    {
        public CmdHowTextMoving(CmdMdiBase parentCmd)
            : base(eMeasureMoveType.Text, parentCmd)
        {
            mTextFunction = mMdiParent.StrMan.FindStringByKey("MaszLinie-Versch");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Anf-Pt-Sel");
            mTextStep2 = mMdiParent.StrMan.com.Absetz_Pt_Klick;
            // Entering step 1 here sets the text-only pick filter before the first click arrives.
            SetStep1();
        }

        protected override void SetStep1()
        {
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
            // Only 2D text objects pass this filter, so the first click picks the text.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection(new int[] { (int)eObj2DTypes.text });
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = 
                new BeaverDll.Common.intCollection(new int[] { (int)eGroupType.normal, (int)eGroupType.Reference });

            if (mMdiParent == null)
                return;
            mStep = 1;
            this.ShowCurrendStatus();
        }

        protected override void SetStep2()
        {
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
            // Clearing the type filter lets the second click land on any object type.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter =
                new BeaverDll.Common.intCollection(new[] { (int)eGroupType.normal, (int)eGroupType.Reference });

            if (mMdiParent == null)
                return;
            mStep = 2;
            this.ShowCurrendStatus();
        }
    }
}
