/*
 * Lets the user move dimension lines: step 1 limits picking to dimension objects, and step 2
 * chooses how the move works and installs buttons that drive this command.
 */
using System.Windows.Forms;
using Beaver.Common;
using Beaver;
using MCppLink;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll;

namespace Beaver.Commands
{
    public class CmdMeasureMoving : CmdMeasureMovingBase
    {
		
		public CmdMeasureMoving(MDIParent parent) : base(parent)
		{
			
			if (mMdiParent == null)
				return;
			this.mTextFunction = mMdiParent.StrMan.FindStringByKey("MaszLinie-Versch");
			this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("Maszlinien-Sel");
			SetStep1();
		}

		public CmdMeasureMoving(MDIParent parent, int iStartStep) : base(parent, iStartStep)
		{
			
			if (mMdiParent == null)
				return;
			this.mTextFunction = mMdiParent.StrMan.FindStringByKey("MaszLinie-Versch");
			this.mTextStep1 = mMdiParent.StrMan.FindStringByKey("Maszlinien-Sel");
			SetStep1();
		}

	

        protected override void SetStep1()
        {
			base.SetStep1();
            // Only objects with these four machine numbers can be picked.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { 81004, 81003, 81002, 81012 });
        }

        protected override void SetStep2()
        {
            if (mMdiParent == null)
                return;
            mStep = 2;

            CreateObj2DBufferAndCheckTheObjs();

            eMeasureMoveType moveTyp = eMeasureMoveType.OnePoint;
            // The point-and-object mode is used when another 2D object is selected or the picked
            // lines are not all in the same direction.
            if (mOtherObj2Dselected || mMeasureLinesInSameDirection == false)
                moveTyp = eMeasureMoveType.OnePoint_Object;

            mMdiParent.currentHowBtns = new Beaver.Buttons.HowMeasureMoving(moveTyp, this);
        }
    }
}
