/*
 * Two-step 2D object move built on CmdHowMeasureMovingBase with the obj2D type. It sets the step
 * texts and the pick settings for both steps.
 */
namespace Beaver.Commands.Components
{
	using BeaverDll;
	using Beaver.Commands.Measure;

	public class CmdHowObj2DMoving : CmdHowMeasureMovingBase
	{
		public CmdHowObj2DMoving(CmdMdiBase parentCmd) : base(eMeasureMoveType.obj2D, parentCmd)
		{
			this.mTextFunction = base.mMdiParent.StrMan.FindStringByKey("2D-Obj-Versch");
			this.mTextStep1 = base.mMdiParent.StrMan.FindStringByKey("Anf-Pt-Sel");
			this.mTextStep2 = base.mMdiParent.StrMan.com.Absetz_Pt_Klick;
			// base.SetStep1() calls the base class version directly, not the override below.
			base.SetStep1();
		}

		protected override void SetStep1()
		{
			base.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.TypPolygon;
			base.mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
			// In step 1 only, a CmdObj2DMoving parent may supply mOverridePickFilter, which
			// replaces the cleared pick filter.
			if (base.mParentCmd is CmdObj2DMoving)
			{
				CmdObj2DMoving mParentCmd = (CmdObj2DMoving) base.mParentCmd;
				if (mParentCmd.mOverridePickFilter != null)
				{
					base.mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection(mParentCmd.mOverridePickFilter);
				}
			}
			base.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(new int[] { 600, 60003 });
			if (base.mMdiParent != null)
			{
				base.mStep = 1;
				base.ShowCurrendStatus();
			}
		}

		protected override void SetStep2()
		{
			base.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.TypPolygon;
			// The pick filter is cleared again, so an override from step 1 does not carry into
			// step 2.
			base.mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
			base.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new BeaverDll.Common.intCollection(new int[] { 600, 60003 });
			if (base.mMdiParent != null)
			{
				base.mStep = 2;
				base.ShowCurrendStatus();
			}
		}
	}
}
