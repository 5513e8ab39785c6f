/*
 * Describes a plane by a point (Px, Py, Pz), a normal (Nx, Ny, Nz) and a distance value dDis, all
 * public fields that callers set directly or through the Set methods. The normal is stored as
 * given and is not normalised. The six-argument Set and constructor leave dDis untouched, so it
 * keeps its earlier value, or 0.0 from field initialisation when the plane was built that way.
 * Disposal runs only empty hooks.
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
	public class EqPlaneW : IDisposable
	{
		public EqPlaneW(double px, double py, double pz, double nx, double ny, double nz, double dis)
		{
			this.Set(px, py, pz, nx, ny, nz, dis);
		}

		public EqPlaneW(double px, double py, double pz, double nx, double ny, double nz)
		{
			this.Set(px, py, pz, nx, ny, nz);
		}

		public EqPlaneW()
		{
			this.Pz = 0.0;
			this.Py = 0.0;
			this.Px = 0.0;
			this.Nz = 0.0;
			this.Ny = 0.0;
			this.Nx = 0.0;
			this.dDis = 0.0;
		}

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		public void SetPoint(double x, double y, double z)
		{
			this.Px = x;
			this.Py = y;
			this.Pz = z;
		}

		public void SetNorm(double x, double y, double z)
		{
			this.Nx = x;
			this.Ny = y;
			this.Nz = z;
		}

		public void Set(double px, double py, double pz, double nx, double ny, double nz, double dis)
		{
			this.Px = px;
			this.Py = py;
			this.Pz = pz;
			this.Nx = nx;
			this.Ny = ny;
			this.Nz = nz;
			this.dDis = dis;
		}

		/// <summary>
		/// Unlike the seven-argument overload, this keeps dDis, so changing the point and normal of
		/// an existing plane preserves its distance.
		/// </summary>
		public void Set(double px, double py, double pz, double nx, double ny, double nz)
		{
			this.Px = px;
			this.Py = py;
			this.Pz = pz;
			this.Nx = nx;
			this.Ny = ny;
			this.Nz = nz;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				this.OnDispose();
			}
			else
			{
				this.OnFinalize();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public double Px;

		public double Py;

		public double Pz;

		public double Nx;

		public double Ny;

		public double Nz;

		public double dDis;
	}
}
