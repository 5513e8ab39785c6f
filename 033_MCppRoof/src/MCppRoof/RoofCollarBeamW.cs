/*
 * Keeps the settings of a collar beam as managed fields, read from a native CNetCollarBeam. One
 * constructor wraps an existing native object and copies every value out of it, without owning it.
 * The other allocates unmanaged memory and constructs a native object in it, which the wrapper
 * owns. Every property setter stores its value and then calls TransData. Dispose(true) runs
 * InitData, which frees the native memory only when this wrapper allocated it.
 */
using System;
using System.Runtime.InteropServices;
using MCppLink;
namespace MCppRoof
{
    public partial class RoofCollarBeamW : IDisposable
    {
        /// <summary>
        /// Native collar beam behind this wrapper; null once InitData has run.
        /// </summary>
        unsafe private CNetCollarBeam* m_pRoofCollarBeamPtr;
        /// <summary>
        /// True only after the parameterless constructor, which allocated the native object;
        /// InitData frees the pointer only when this is set.
        /// </summary>
        private bool mDoDisposeUnmanaged = false;
        private double mHeight;
        private double mWidth;
        private double mGroove;
        private double mUpHeight;
        private double mBackCut;
        private double mBackCutOpposide;
        private double mRidgeBack;
        /// <summary>
        /// Integer codes use -1 as their initial value, set by Init.
        /// </summary>
        private int mTyp;
        private int mArt;
        private int mPosition;
        private int mPurlinNumber;
        private bool mIsCreate = false;
        private bool mCreateInsul = false;
        private bool mBorderInsul = false;
        
        private bool mbCheckCollar_Pur;
        private bool mbCheckCollar_Rafter;
        private double mdDiameter_C_Pur;
        private double mdDiameter_C_Raf;
        private bool mbCheckCollar_Without_Pur;
        /// <summary>
        /// pCollar is dereferenced straight away, so it must not be null. Init runs first and sets
        /// defaults, then each field is overwritten from the native getters. Ownership stays with
        /// the caller, so disposing this wrapper leaves the native memory alone.
        /// </summary>
        unsafe public RoofCollarBeamW(CNetCollarBeam *pCollar)
        {
            Init();
            mTyp = pCollar->GetTyp();
            mArt = pCollar->GetArt();
            mPosition = pCollar->GetPosition();
            mPurlinNumber = pCollar->GetPurlinNumber();
            mHeight = pCollar->GetHeight();
            mWidth = pCollar->GetWidth();
            mGroove = pCollar->GetGroove();
            mUpHeight = pCollar->GetUpHeight();
            mBackCut = pCollar->GetBackCut();
            mBackCutOpposide = pCollar->GetBackCutOpposide();
            mRidgeBack = pCollar->GetRidgeBack();
            mIsCreate = pCollar->GetIsCreate();

            mbCheckCollar_Pur = pCollar->GetCheckCollar_Pur(); 
            mbCheckCollar_Rafter = pCollar->GetCheckCollar_Rafter();
            mdDiameter_C_Pur = pCollar->GetDiameter_C_Pur(); 
            mdDiameter_C_Raf = pCollar->GetDiameter_C_Raf();
            mbCheckCollar_Without_Pur = pCollar->GetCheckCollar_Without_Pur();
            mCreateInsul = pCollar->GetCreateInsul();
            mBorderInsul = pCollar->GetBorderInsul();

            mDoDisposeUnmanaged = false;
            m_pRoofCollarBeamPtr = pCollar;
            // Keeps the wrapper reachable until all native calls above are done.
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Allocates a block the size of CNetCollarBeam and constructs the native object in it. The
        /// fields keep the Init defaults and are not read back from the new object.
        /// </summary>
        unsafe public RoofCollarBeamW()
        {
            Init();
            mDoDisposeUnmanaged = true;
            CNetCollarBeam* temp2 = (CNetCollarBeam*)(void*)Marshal.AllocHGlobal(sizeof(CNetCollarBeam));
            // constructed turns true only after Construct returns. If Construct throws, the
            // finally frees the raw block before the exception moves on; after success the block
            // belongs to m_pRoofCollarBeamPtr.
            bool constructed = false;
            try
            {
                m_pRoofCollarBeamPtr = (temp2 == null) ? null : temp2->Construct();
                constructed = true;
            }
            finally
            {
                if (!constructed && temp2 != null)
                {
                    CNetCollarBeam* temp = temp2;
                    Marshal.FreeHGlobal((IntPtr)temp);
                }
            }
            GC.KeepAlive(this);
        }
   
        /// <summary>
        /// Shared defaults for both constructors: the codes become -1, the measures 0.0 and the
        /// flags false. The wrapping constructor then overwrites all of them.
        /// </summary>
        private void Init()
        {
            mTyp = -1;
            mArt = -1;
            mPosition = -1;
            mPurlinNumber = -1;
            mHeight = 0.0;
            mWidth = 0.0;
            mGroove = 0.0;
            mUpHeight = 0.0;
            mBackCut = 0.0;
            mBackCutOpposide = 0.0;
            mRidgeBack = 0.0;
            mIsCreate = false;
            mbCheckCollar_Pur = false;
            mbCheckCollar_Rafter = false;
            mdDiameter_C_Pur = 0.0;
            mdDiameter_C_Raf = 0.0;
            mCreateInsul = false;
            mBorderInsul = false;
        }
        /// <summary>
        /// Each setter here and below first stores the value and then calls TransData. Setting five
        /// properties one after another therefore makes five TransData calls.
        /// </summary>
        public double Height
        {
            get{ return this.mHeight;}
            set{ 
                this.mHeight=value;
                TransData();}
        }
        public double Width
        {
            get { return this.mWidth; }
            set { 
                this.mWidth = value;
                TransData();
            }
        }
        public double Groove
        {
            get { return this.mGroove; }
            set { 
                this.mGroove = value;
                TransData();
            }
        }
        public double UpHeight
        {
            get { return this.mUpHeight; }
            set { 
                this.mUpHeight = value;
                TransData();
            }
        }
        public double BackCut
        {
            get { return this.mBackCut; }
            set { 
                this.mBackCut = value;
                TransData();
            }
        }
        public double BackCutOpposide
        {
            get { return this.mBackCutOpposide; }
            set { 
                this.mBackCutOpposide = value;
                TransData();
            }
        }
        public double RidgeBack
        {
            get { return this.mRidgeBack; }
            set { 
                this.mRidgeBack = value;
                TransData();
            }
        }

        public int Typ
        {
            get { return this.mTyp; }
            set { 
                this.mTyp = value;
                TransData();
            }
        }
        public int Art
        {
            get { return this.mArt; }
            set { 
                this.mArt = value;
                TransData();
            }
        }
        public int Position
        {
            get { return this.mPosition; }
            set { 
                this.mPosition = value;
                TransData();
            }
        }
        public int PurlinNumber
        {
            get { return this.mPurlinNumber; }
            set { 
                this.mPurlinNumber = value;
                TransData();
            }
        }
        public bool IsCreate
        {
            get { return this.mIsCreate; }
            set { 
                this.mIsCreate = value;
                TransData();
            }
        }
        public bool CreateInsul
        {
            get { return this.mCreateInsul; }
            set
            {
                this.mCreateInsul = value;
                TransData();
            }
        }
        public bool BorderInsul
        {
            get { return this.mBorderInsul; }
            set
            {
                this.mBorderInsul = value;
                TransData();
            }
        }
       
        /// <summary>
        /// Fixed key strings for the properties. ArtName and SArt both return "Art". SCreateInsul,
        /// SBorderInsul and SCheckCollar_Without_Pur return keys that differ from their property
        /// names.
        /// </summary>
        public static string TypName() {return "Typ";}
        public static string ArtName(){return "Art";}
        public static string SArt() {return "Art";}
        public static string SPosition() {return "Position";}
        public static string SPurlinNumber(){return "PurlinNumber";}
        public static string SHeight(){return "Height";}
        public static string SWidth(){return "Width";}
        public static string SGroove(){return "Groove";}
        public static string SUpHeight(){return "UpHeight";}
        public static string SBackCut(){return "BackCut";}
        public static string SBackCutOpposide(){return "BackCutOpposide";}
        public static string SRidgeBack(){return "RidgeBack";}
        public static string SIsCreate(){return "IsCreate";}
        public static string SCreateInsul() { return "CreIns"; }
        public static string SBorderInsul() { return "BorderIns"; }
        /// <summary>
        /// Diameter and check-collar properties follow the same store-then-TransData pattern.
        /// </summary>
        public double dDiameter_C_Pur
        {
            get { return this.mdDiameter_C_Pur; }
            set { 
                this.mdDiameter_C_Pur = value;
                TransData();
            }
        }
        public double dDiameter_C_Raf
        {
            get { return this.mdDiameter_C_Raf; }
            set { 
                this.mdDiameter_C_Raf = value;
                TransData();
            }
        }
        public bool bCheckCollar_Rafter
        {
            get { return this.mbCheckCollar_Rafter; }
            set { 
                this.mbCheckCollar_Rafter = value;
                TransData();
            }
        }
        public bool bCheckCollar_Pur
        {
            get { return this.mbCheckCollar_Pur; }
            set { 
                this.mbCheckCollar_Pur = value;
                TransData();
            }
        }
        public bool bCheckCollar_Without_Pur
        {
            get { return this.mbCheckCollar_Without_Pur; }
            set { 
                this.mbCheckCollar_Without_Pur = value;
                TransData();
            }
        }
        /// <summary>
        /// More key strings. SCheckCollar_Without_Pur returns "Without_Pur", not the full property
        /// name.
        /// </summary>
        public static string SCheckCollar_Pur(){return "CheckCollar_Pur";}
        public static string SCheckCollar_Rafter(){return "CheckCollar_Rafter";}
        public static string SDiameter_C_Pur(){return "Diameter_C_Pur";}
        public static string SDiameter_C_Raf(){return "Diameter_C_Raf";}
        public static string SCheckCollar_Without_Pur(){return "Without_Pur";}

        /// <summary>
        /// Frees the native object only when this wrapper allocated it; the pointer is cleared either
        /// way, so a second call does nothing.
        /// </summary>
        private unsafe void InitData()
        {
          CNetCollarBeam* ptr = this.m_pRoofCollarBeamPtr;
          if (ptr != null && this.mDoDisposeUnmanaged)
          {
            Marshal.FreeHGlobal((IntPtr)ptr);
          }
          this.m_pRoofCollarBeamPtr = null;
        }

        /// <summary>
        /// Only Dispose(true) releases anything. Dispose(false) returns without touching the native
        /// pointer.
        /// </summary>
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                InitData();
                return;
            }
        }
        /// <summary>
        /// Runs the releasing path and then takes the object off the finalization queue.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        

    }


}
