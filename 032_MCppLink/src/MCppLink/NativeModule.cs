namespace MCppLink
{
	/// <summary>
	/// Module-wide state of the geometry core: the comparison tolerance and the native edge
	/// contours.
	/// </summary>
	internal static class NativeModule
	{
		public const double GEO_TOL = 1e-06;

		/// <summary>
		/// The tolerance the geometry functions compare with; Reset_Tolerance restores GEO_TOL.
		/// </summary>
		public static double Tolerance = GEO_TOL;

		public static void SetTolerance(double tol)
		{
			Tolerance = tol;
		}

		public static void ResetTolerance()
		{
			Tolerance = GEO_TOL;
		}

		/// <summary>
		/// A zeroed 168-byte CEdgesXYZ: the tolerance is its first double (set to the module
		/// tolerance), the plane normal the next three.
		/// </summary>
		public static unsafe CEdgesXYZ* CreateEdgesXYZ(double Nx, double Ny, double Nz)
		{
			double* edges = (double*)Module1.AllocateMemory(168uL);
			for (int i = 0; i < 21; i++)
			{
				edges[i] = 0.0;
			}
			edges[0] = Tolerance;
			edges[1] = Nx;
			edges[2] = Ny;
			edges[3] = Nz;
			return (CEdgesXYZ*)edges;
		}

		public static unsafe void DeleteEdgesXYZ(CEdgesXYZ* edges)
		{
			Module1.delete(edges, 168uL);
		}
	}
}
