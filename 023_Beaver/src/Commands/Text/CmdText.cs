/*
 * Holds small value types for timber, cladding, curved parts and list options, plus two text
 * commands. CmdText installs the text toolbar and buttons and, on a right click, restores single
 * picking before returning to the previous command. CmdTextMoving lets the user pick a text object
 * in step 1 and sets up the move buttons in step 2.
 */
using System;
using System.Collections.Generic;
using MCppLink;
using BeaverDll.Common;
using Beaver.Buttons;
using Beaver.Whatbars;
using BeaverDll;
using BeaverDll.View3D.XModel;
using Beaver.Undo;

namespace Beaver.Commands.Text
{
    internal struct TimberValues
    {
        public double mWidth;
        public double mLength;
        public double mHeight;
        public string mName;
        public string mMaterial;
        public int mCNC;
        public int mSLI;

        public TimberValues(double width, double len, double height, string name, string material, int cnc, int sli)
        {
            mWidth = width;
            mLength = len;
            mHeight = height;
            mName = name;
            mMaterial = material;
            mCNC = cnc;
            mSLI = sli;
        }
        /// <summary>
        /// Integers and strings must match exactly, sizes within 0.01: width 100.0 equals 100.005
        /// but not 100.02.
        /// </summary>
        public bool IsEqual(TimberValues tv)
        {
            if (tv.mCNC != this.mCNC) return false;
            if (tv.mSLI != this.mSLI) return false;
            if (this.mMaterial != tv.mMaterial) return false;
            if (this.mName != tv.mName) return false;
            if (Math.Abs(this.mWidth - tv.mWidth) > 0.01) return false;
            if (Math.Abs(this.mLength - tv.mLength) > 0.01) return false;
            if (Math.Abs(this.mHeight - tv.mHeight) > 0.01) return false;
            return true;
        }
    }
    /// <summary>
    /// A struct that holds lists: copies share the same mIds and mLens lists but have separate
    /// scalar fields.
    /// </summary>
    internal struct CladdingOpt
    {
        public double mRawLen;
        public double mLen;
        public List<int> mIds;
        public List<double> mLens;
        public bool mMoreLength;

        public CladdingOpt(double rawLen, double len)
        {
            mRawLen = rawLen;
            mLen = len;
            mIds = new List<int>();
            mMoreLength = false;
            mLens = new List<double>();
        }
        /// <summary>
        /// Being a struct method, calling it on a copy, such as a list element read by index,
        /// changes only that copy.
        /// </summary>
        public void SetMoreLength(bool val)
        {
            mMoreLength = val;
        }
    }
    internal struct CurvedValues
    {
        public double mWidth;
        public double mLenght;
        public double mBandWidth;
        public double mHafterDis;
        public string mMaterial;

        public CurvedValues(double width, double len, double bandWidth, double hafterDis, string material)
        {
            mWidth = width;
            mLenght = len;
            mBandWidth = bandWidth;
            mHafterDis = hafterDis;
            mMaterial = material;
        }

        /// <summary>
        /// Spacings below 0.1 give 0; otherwise the count is truncated, so length 1000 with spacing
        /// 300 gives 3.
        /// </summary>
        public int GetHafterCnt()
        {
            if (mHafterDis < .1) return 0;
            return (int)(mLenght / mHafterDis);
        }
        /// <summary>
        /// Only width, length and band width are compared, each within 0.01; spacing and material
        /// are ignored.
        /// </summary>
        public bool IsEqual(CurvedValues tv)
        {
            if (Math.Abs(this.mWidth - tv.mWidth) > 0.01) return false;
            if (Math.Abs(this.mLenght - tv.mLenght) > 0.01) return false;
            if (Math.Abs(this.mBandWidth - tv.mBandWidth) > 0.01) return false;
            return true;
        }
    }
    internal struct ListOpt
    {
        internal bool Name;
        internal bool Cnt;
        internal bool Width;
        internal bool Height;
        internal bool Length;
        internal bool Material;

        internal ListOpt(bool value)
        {
            // Sets all six column flags to the same value.
            Name = Cnt = Width = Height = Length = Material = value;
        }
        internal ListOpt(bool name, bool cnt, bool width, bool height, bool length, bool material)
        {
            Name = name;
            Cnt = cnt;
            Width = width;
            Height = height;
            Length = length;
            Material = material;
        }
    }
    public class CmdText : CmdMdiBase
    {
        public CmdText(MDIParent parent)
            : base(parent)
        {
            // The toolbars are reset only when the current whatbar is not already the text one.
            if (mMdiParent.currentWhatbar as TextWhatbarContent == null)
                mMdiParent.resetToolbars();

            mStep = 0;
            mMdiParent.currentHowBtns = new HowText(this);

        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                // Left clicks are handled by the HowText buttons, not here; a right click restores
                // single picking before going back one command.
                if (!sender.IsBeingDragged && cmdArgs.isMouseButtonRigth)
                {
                    Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.pickSingle;

                    Mdi.SetOneCommandBack(mChildView);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
    }

    public class CmdTextMoving : CmdMeasureMovingBase
    {
        public CmdTextMoving(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent == null) return;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Txt-Versch");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Text-Sel");

            SetStep1();
        }
        /// <summary>
        /// Same setup as the other constructor, except that the base class receives the start step.
        /// </summary>
        public CmdTextMoving(MDIParent parent, int iStartStep)
            : base(parent, iStartStep)
        {
            if (mMdiParent == null) return;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Txt-Versch");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Text-Sel");
            SetStep1();
        }

        protected override void SetStep1()
        {
            base.SetStep1();
            // Set after base.SetStep1, so this filter is the one in force once step 1 is ready,
            // and only machine number 81011 can be picked.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { 81011 });
        }

        protected override void SetStep2()
        {
            if (mMdiParent == null) return;
            mStep = 2;

            // The 2D buffer is built before the move buttons are created, so HowTextMoving starts
            // with it in place.
            CreateObj2DBufferAndCheckTheObjs();
            mMdiParent.currentHowBtns = new HowTextMoving(this);
        }

    }
}
