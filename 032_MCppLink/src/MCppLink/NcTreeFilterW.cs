using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace MCppLink
{
	//////////////////////////////////////////////////////////////////////
	/// <summary>
	/// <para> 
	/// C#-Class to access CNCTreeFilter to be used a Parameter for 
	/// MMachFrame
	/// </para>	
	/// </summary>
	public partial class NcTreeFilterW : IDisposable
	{
		/// <summary>
		/// Owns a native CNCTreeFilter that is allocated and constructed in the constructor below.
		/// </summary>
		private unsafe CNCTreeFilter* m_pFilter;
		
		// !!! Constructor !!!
   		public unsafe NcTreeFilterW()
      	{
			// Reserves 8 bytes of native memory for the filter before running the native
			// construction on it.
			CNCTreeFilter* memory = (CNCTreeFilter*)Module1.AllocateMemory(8ul);
			CNCTreeFilter* filter;
			bool constructed = false;
			try
			{
				// If allocation returns null, construction is skipped and the filter pointer stays
				// null, so callers must allow for that.
				filter = memory != null ? Module1.ConstructTreeFilter(memory) : null;
				constructed = true;
			}
			finally
			{
				// When construction throws, constructed is still false, so the raw memory is freed
				// before the exception leaves; on success ownership moves to m_pFilter.
				if (!constructed)
				{
					Module1.delete((void*)memory, 8ul);
				}
			}
			m_pFilter = filter;
            // Keeps this object reachable until the constructor has finished, so the finalizer
            // cannot run during native setup.
            GC.KeepAlive(this);
      	}
      
		public unsafe void* GetDataPtr()
		{
			// Returns the native pointer, which may be null; it is valid only while this wrapper
			// has not been disposed.
			return m_pFilter;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
					// Release managed resources
					ReleaseManagedResources();
			}
			else
			{
					// Release unmanaged resources. If disposing is false,
					// only the following code is executed.
					ReleaseUnmanagedResources();
			}
		}  

		// Destructor
		~NcTreeFilterW()
		{
			Dispose(false);
		}
		
		/// <summary>
		/// The machine numbers that pass the filter.
		/// </summary>
		private System.Collections.Generic.List<int> mNumbers = new System.Collections.Generic.List<int>();

		public void Add(int number)
		{
			if (!mNumbers.Contains(number))
				mNumbers.Add(number);
		}

		public bool IsIn(int number)
		{
			return mNumbers.Contains(number);
		}

		private unsafe void ReleaseManagedResources()
		{
			mNumbers.Clear();
			ReleaseUnmanagedResources();
		}

		private unsafe void ReleaseUnmanagedResources()
		{
			if (m_pFilter != null)
				Module1.DeleteNcTreeFilter(m_pFilter, 1u);
			m_pFilter = null;
		}

		#region IDisposable Members
		// Implement IDisposable.
		// Do not make this method virtual.
		// A derived class should not be able to override this method.
		public void Dispose()
		{
			Dispose(true);
			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue 
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
