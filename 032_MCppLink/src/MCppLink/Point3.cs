using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;


namespace MCppLink
{
	public partial class Point3 : IDisposable
	{
		public unsafe void* GetDataPtr()
		{
			return (void*)this.m_pXYZ;
		}

		/// <summary>
		/// Disposing and finalizing take different release paths.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				this.ahv();
			}
			else
			{
				this.ahw();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Finalization is suppressed only after the explicit release has finished.
			GC.SuppressFinalize(this);
		}

		private unsafe CXYZ* m_pXYZ;
	}
}
