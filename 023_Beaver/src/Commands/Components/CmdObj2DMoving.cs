namespace Beaver.Commands.Components
{
    using System;
    using System.Windows.Forms;
    using Beaver.Commands;
    using BeaverRes;
    using Beaver;
    using Beaver.Buttons;
    using MCppLink;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll;

    /// <summary>
    /// Command that moves selected 2D objects; step 1 picks objects with a layer-aware box, step 2
    /// hands the buffered selection to the move buttons.
    /// </summary>
    public class CmdObj2DMoving : CmdMeasureMovingBase
    {
        public intCollection mOverridePickFilter;

        public CmdObj2DMoving( intCollection pickFilter, MDIParent parent) : base(parent)
        {
            if (mMdiParent == null) return;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("2D-Obj-Versch");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("2D-Obj-Sel");
            mOverridePickFilter = pickFilter;
            SetStep1();
        }
        public CmdObj2DMoving( intCollection pickFilter, MDIParent parent, int iStartStep) : base(parent, iStartStep)
        {
            if (mMdiParent == null) return;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("2D-Obj-Versch");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("2D-Obj-Sel");
            mOverridePickFilter = pickFilter;
            SetStep1();
        }
        protected override void SetStep1()
        {
            // When started past step 1, the current selection is copied into mSelObjs and the pick
            // step is skipped, so no pick filter is set up on this path. mStartStep is then reset
            // so that a later return to step 1 selects normally.
            if (mStartStep > 1)
            {
                mSelObjs.Clear();
                CmdCopyComponents.CreateSelObjBuffer(mMdiParent, ref mSelObjs, false);
                SetStep2();
                mStartStep = 1;
                return;
            }
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            // This null check comes after mMdiParent.view is already used above, so it cannot protect
            // those calls.
            if (mMdiParent == null) return;
            mStep = 1;
            ShowCurrendStatus();
            mSelObjs.Clear();
            mMdiParent.currentHowBtns = new HowSelect(this, 0, eSelectDialogTypes.multyChange, eBoxTypes.LayerSpezial);

            // set the pickfilter to have the possibility to select the layer with the box
            intCollection 
                allFilter = new intCollection(new[] { 
                    81011,  // layer 3D-Model
                    81004,  // layer Komponente
                    81003,  // layer Teilkomponente
                    81002,  // layer Plattenkomponente
                    81012,   // surface 2D-Model
                });
            // A null or empty override filter is treated as "everything": it is replaced with the
            // full layer/surface list, so the box can still select layers.
            if (mOverridePickFilter == null)
                mOverridePickFilter = new intCollection(allFilter); // dann bedeutet der filter alles
            if (mOverridePickFilter.Count <= 0)
               mOverridePickFilter = new intCollection(allFilter); // dann bedeutet der filter alles
            // A copy is stored so later changes to the cache filter do not alter
            // mOverridePickFilter; the unpick filter is cleared so nothing is excluded.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mOverridePickFilter);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
        }

        protected override void SetStep2()
        {
            if (mMdiParent == null) return;
            mStep = 2;
            // The 2D object buffer must be built before HowObj2DMoving is created, which works on
            // that buffer.
            CreateObj2DBufferAndCheckTheObjs();
            mMdiParent.currentHowBtns = new HowObj2DMoving(this);
        }
    }
}
