/*
 * Describes a polygon face by indices: m_Pts lists point indices, m_Tex texture indices and
 * m_NeighborEdges one flag per entry. Each list is copied from the caller's list at construction.
 * A null argument, or one that the chosen constructor does not take, gives an empty list, so all
 * three fields are non-null until disposal. No check ties the lengths of the three lists together.
 * Dispose clears every list and then sets it to null.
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
	public class Face : IDisposable
	{
		/// <summary>
		/// Copies element by element rather than keeping the caller's lists, so later edits to pts,
		/// tex or neighborEdges do not reach the face, and edits to the face do not reach them.
		/// </summary>
		public Face(List<int> pts, List<int> tex, List<bool> neighborEdges)
		{
			this.m_Pts = new List<int>();
			if (pts != null)
			{
				foreach (int pt in pts)
				{
					this.m_Pts.Add(pt);
				}
			}
			this.m_Tex = new List<int>();
			if (tex != null)
			{
				foreach (int texIndex in tex)
				{
					this.m_Tex.Add(texIndex);
				}
			}
			this.m_NeighborEdges = new List<bool>();
			if (neighborEdges != null)
			{
				this.m_NeighborEdges.AddRange(neighborEdges);
			}
		}

		public Face(List<int> pts, List<int> tex)
		{
			this.m_Pts = new List<int>();
			if (pts != null)
			{
				foreach (int pt in pts)
				{
					this.m_Pts.Add(pt);
				}
			}
			this.m_Tex = new List<int>();
			if (tex != null)
			{
				foreach (int texIndex in tex)
				{
					this.m_Tex.Add(texIndex);
				}
			}
			this.m_NeighborEdges = new List<bool>();
		}

		public Face(List<int> pts)
		{
			this.m_Pts = new List<int>();
			if (pts != null)
			{
				foreach (int pt in pts)
				{
					this.m_Pts.Add(pt);
				}
			}
			this.m_Tex = new List<int>();
			this.m_NeighborEdges = new List<bool>();
		}

		public Face()
		{
			this.m_Pts = new List<int>();
			this.m_Tex = new List<int>();
			this.m_NeighborEdges = new List<bool>();
		}

		/// <summary>
		/// Clears each list before dropping it, so a caller that still holds a reference taken from
		/// the public fields sees it emptied. Afterwards the fields are null, and reading from them
		/// throws NullReferenceException.
		/// </summary>
		private void ClearOnDispose()
		{
			List<bool> neighborEdges = this.m_NeighborEdges;
			if (neighborEdges != null)
			{
				neighborEdges.Clear();
			}
			this.m_NeighborEdges = null;
			List<int> tex = this.m_Tex;
			if (tex != null)
			{
				tex.Clear();
			}
			this.m_Tex = null;
			List<int> pts = this.m_Pts;
			if (pts != null)
			{
				pts.Clear();
			}
			this.m_Pts = null;
		}

		private void ClearOnFinalize()
		{
			List<bool> neighborEdges = this.m_NeighborEdges;
			if (neighborEdges != null)
			{
				neighborEdges.Clear();
			}
			this.m_NeighborEdges = null;
			List<int> tex = this.m_Tex;
			if (tex != null)
			{
				tex.Clear();
			}
			this.m_Tex = null;
			List<int> pts = this.m_Pts;
			if (pts != null)
			{
				pts.Clear();
			}
			this.m_Pts = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				this.ClearOnDispose();
			}
			else
			{
				this.ClearOnFinalize();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public List<int> m_Pts;

		public List<int> m_Tex;

		public List<bool> m_NeighborEdges;
	}
}
