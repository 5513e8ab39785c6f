/*
 * Holds a polygon as an ordered list of edges, each a start/end pair from CAreaEdgeNemeW; the list
 * starts empty, and Dispose releases nothing.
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
	public class CAreaPolygonNemeW : IDisposable
	{
		public CAreaPolygonNemeW()
		{
			this.m_Edges = new List<CAreaEdgeNemeW>();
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

		public List<CAreaEdgeNemeW> m_Edges;
	}
}
