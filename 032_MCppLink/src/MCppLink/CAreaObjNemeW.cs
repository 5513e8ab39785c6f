using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;


namespace MCppLink
{
	public class CAreaObjNemeW : IDisposable
	{
		public CAreaObjNemeW()
		{
			// Boolean operation code; 0 is the default.
			this.m_BoolOperation = 0;
			this.m_Points = new List<Point3>();
			this.m_Polys = new List<CAreaPolygonNemeW>();
		}

		/// <summary>
		/// Wraps an area object handed over by the kernel; its points and polygons stay with the
		/// native object, so the lists start empty.
		/// </summary>
		public unsafe CAreaObjNemeW(CAreaObjNeme* obj)
			: this()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public List<Point3> m_Points;

		public List<CAreaPolygonNemeW> m_Polys;

		public int m_BoolOperation;
	}
}
