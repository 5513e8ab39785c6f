using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;


namespace MCppLink
{
	public class Control87W : IDisposable
	{
		/// <summary>
		/// The private constructor blocks outside construction.
		/// </summary>
		private Control87W()
		{
		}

		/// <summary>
		/// Switches the FPU to 53-bit precision around the 3D device calls. The managed runtime
		/// keeps its own precision setting, so there is nothing to switch here.
		/// </summary>
		public static void Set53()
		{
		}

		/// <summary>
		/// Switches the FPU back to 64-bit precision; nothing to switch, as for Set53.
		/// </summary>
		public static void Set64()
		{
		}

		private void OnDispose()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				this.OnDispose();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
