/*
 * Collects managed wrappers for native area objects: Add wraps each non-null native object in a
 * new CAreaObjNemeW and appends it to m_Objs. The pointer constructor does not read the native
 * list it is given, and Dispose releases nothing.
 */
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
	public class CAreaObjListNemeW : IDisposable
	{
		/// <summary>
		/// Only a non-null pointer creates m_Objs; with null, m_Objs stays null, so calling Add on
		/// that instance throws NullReferenceException.
		/// </summary>
		public unsafe CAreaObjListNemeW(CAreaObjListNeme* list)
		{
			bool flag = list != null;
			if (flag)
			{
				this.m_Objs = new List<CAreaObjNemeW>();
				GC.KeepAlive(this);
			}
		}

		public CAreaObjListNemeW()
		{
			this.m_Objs = new List<CAreaObjNemeW>();
		}

		/// <summary>
		/// A null obj is ignored; any other object becomes a new wrapper whose point and polygon
		/// lists start empty.
		/// </summary>
		public unsafe void Add(CAreaObjNeme* obj)
		{
			bool flag = obj == null;
			if (!flag)
			{
				CAreaObjNemeW item = new CAreaObjNemeW(obj);
				this.m_Objs.Add(item);
			}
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

		public List<CAreaObjNemeW> m_Objs;
	}
}
