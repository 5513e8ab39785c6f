/*
 * Wraps a native partial roof and keeps its name and planning text as managed strings. One
 * constructor allocates and constructs a native object from a data pointer and owns it. The other
 * wraps a pointer it is given and does not own it. The Name and PlanningString setters store the
 * value and call TransData. InitData frees the native memory only when this wrapper owns it, and
 * resets the planning text.
 */
using System;
using System.Runtime.InteropServices;
using MCppLink;

namespace MCppRoof
{
    public partial class RoofPartialBaseW: IDisposable
    {
       /// <summary>
       /// Native partial roof; null after InitData.
       /// </summary>
       unsafe CNetRoofPartialBase* m_pPartial; 
       private bool mDoDisposeUnmanaged;
	   private string mName;
       private string mPlanningString;

       /// <summary>
       /// Type codes for partial roofs. RoofStyleW passes them to NewPartialRoofStyle, partly as
       /// plain literals.
       /// </summary>
       public const  Int32 TYP_MAIN =0;
       public const  Int32 TYP_VERGE=1;
       public const  Int32 TYP_HIP  =2;
       public const  Int32 TYP_EX   =3;
       public const  Int32 TYP_TRAPEZDORMER =4;
       public const  Int32 TYP_BATDORMER=5;
       public const  Int32 TYP_ARCDORMER=6;
       public const  Int32 TYP_TRIANGLEDORMER=7;

	   public bool mCreateAllCollars = true;

	    /// <summary>
	    /// The planning string is read from the new native object and converted only when it is
	    /// non-null; otherwise it stays null. If Construct throws, the inner finally frees the raw
	    /// block.
	    /// </summary>
	    unsafe public RoofPartialBaseW(IntPtr pDataPtr)
        {
           try
           {
                var temp2 = (CNetRoofPartialBase*)(void*)Marshal.AllocHGlobal(sizeof(CNetRoofPartialBase));
                bool constructed = false;
                try
                {
                    m_pPartial = (temp2 == null) ? null : temp2->Construct(pDataPtr.ToPointer());
                    mDoDisposeUnmanaged = true;
                    constructed = true;
                }
                finally
                {
                    if (!constructed && temp2 != null)
                    {
                        var temp = temp2;
                        Marshal.FreeHGlobal((IntPtr)temp);
                    }
                }
                mCreateAllCollars=true;
                char* pPlanning = m_pPartial->GetPlanningString();
                if (pPlanning != null ) mPlanningString = StringW.ConvertTCHAR(pPlanning);
		   }
           finally
           {
               // Keeps the wrapper reachable until the native calls are done, even when one of
               // them throws.
               GC.KeepAlive(this);
           }
	    }
        /// <summary>
        /// Does not take ownership, because mDoDisposeUnmanaged keeps its default false. A null
        /// pointer is accepted and leaves the planning string null.
        /// </summary>
        unsafe public RoofPartialBaseW(CNetRoofPartialBase* pDataPtr)
        {
           m_pPartial = pDataPtr;
           mCreateAllCollars=true;

           if(pDataPtr != null)
           {
               char* pPlanning = pDataPtr->GetPlanningString();
               if (pPlanning != (void*)0) mPlanningString = StringW.ConvertTCHAR(pPlanning);
           }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Frees the native object only when this wrapper allocated it; a wrapped pointer stays
        /// with whoever created it.
        /// </summary>
        unsafe void InitData()
        {
            if (m_pPartial != null && mDoDisposeUnmanaged)
                Marshal.FreeHGlobal((IntPtr)m_pPartial);
            m_pPartial = null;
			// After disposal GetPlanningString returns "" rather than null.
			mPlanningString = "";
        }

        /// <summary>
        /// The raw native pointer. It is IntPtr.Zero after disposal, and ownership does not pass to
        /// the caller.
        /// </summary>
        unsafe public IntPtr GetIntPtr()
        {
            return (IntPtr)m_pPartial;
        }
        public static string TypName(){return "Typ";}
        public string GetName(){return this.mName;}
        public string GetPlanningString(){return this.mPlanningString;}
        public string Name
        {
            set{
                this.mName=value;
                TransData();
            }
        }
        public string PlanningString
        {
            set{
                this.mPlanningString=value;
                TransData();
            }
        }

        /// <summary>
        /// Only Dispose(true) releases; Dispose(false) returns at once.
        /// </summary>
        unsafe protected virtual void Dispose(bool A_0)
        {
            if (!A_0)
            {
                return;
            }
            this.InitData();
        }
 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
   
    }
}
