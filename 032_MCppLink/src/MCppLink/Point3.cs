/*
 * Keeps a 3D point in a native block that the object owns: the constructor allocates it, the
 * getters read it, and Dispose or the finalizer frees it and nulls the pointer. After that, every
 * getter returns 0.0 and GetDataPtr returns null.
 */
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
		/// <summary>
		/// Holds the point in a native CXYZ block: X, Y and Z are its first three doubles.
		/// </summary>
		public unsafe Point3(double x, double y, double z)
		{
			// Asks for 32 bytes, room for four doubles, and zeroes the fourth so the block holds
			// no leftover data.
			CXYZ* ptr = (CXYZ*)Module1.AllocateMemory(32uL);
			*(double*)ptr = x;
			((double*)ptr)[1] = y;
			((double*)ptr)[2] = z;
			((double*)ptr)[3] = 0.0;
			this.m_pXYZ = ptr;
		}

		public Point3()
			: this(0.0, 0.0, 0.0)
		{
		}

		public unsafe double GetX()
		{
			return (this.m_pXYZ == null) ? 0.0 : *(double*)this.m_pXYZ;
		}

		public unsafe double GetY()
		{
			return (this.m_pXYZ == null) ? 0.0 : ((double*)this.m_pXYZ)[1];
		}

		public unsafe double GetZ()
		{
			return (this.m_pXYZ == null) ? 0.0 : ((double*)this.m_pXYZ)[2];
		}

		private unsafe void ahv()
		{
			Module1.delete(this.m_pXYZ, 32uL);
			this.m_pXYZ = null;
		}

		private unsafe void ahw()
		{
			Module1.delete(this.m_pXYZ, 32uL);
			this.m_pXYZ = null;
		}

		/// <summary>
		/// Frees the block when Dispose was never called; Dispose suppresses this finalizer, so on
		/// that path the block is freed only once.
		/// </summary>
		~Point3()
		{
			this.Dispose(false);
		}

		public unsafe void* GetDataPtr()
		{
			return (void*)this.m_pXYZ;
		}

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
			GC.SuppressFinalize(this);
		}

		private unsafe CXYZ* m_pXYZ;
	}
}
