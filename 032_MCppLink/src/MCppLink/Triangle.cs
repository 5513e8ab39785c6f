/*
 * Names a triangle by three integer indices, m_T1 to m_T3, and ContainsIndex tests whether an
 * index is one of them; Dispose releases nothing.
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
	public class Triangle : IDisposable
	{
		public Triangle(int t1, int t2, int t3)
		{
			this.m_T1 = t1;
			this.m_T2 = t2;
			this.m_T3 = t3;
		}

		public Triangle()
		{
			this.m_T3 = 0;
			this.m_T2 = 0;
			this.m_T1 = 0;
		}

		/// <summary>
		/// Checks the corners in order and returns true at the first match, or false if none match.
		/// For a triangle (3, 7, 9) and idx 7 it stops at m_T2. The default triangle (0, 0, 0)
		/// contains index 0.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsIndex(int idx)
		{
			bool flag = this.m_T1 == idx;
			bool result;
			if (flag)
			{
				result = true;
			}
			else
			{
				bool flag2 = this.m_T2 == idx;
				if (flag2)
				{
					result = true;
				}
				else
				{
					bool flag3 = this.m_T3 == idx;
					if (flag3)
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
			return result;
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

		public int m_T1;

		public int m_T2;

		public int m_T3;
	}
}
