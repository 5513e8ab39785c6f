using System.Collections;
using System.Collections.Generic;

namespace MCppLink
{
	/// <summary>
	/// Enumeration over the polygons (lets callers fill the array with a collection initializer)
	/// and moving all of them by one matrix.
	/// </summary>
	public partial class PolygonArrayW : IEnumerable<PolygonW>
	{
		/// <summary>
		/// Moves every polygon's points in place by M.
		/// </summary>
		public void Trans(Matrix43W M)
		{
			foreach (PolygonW poly in this.mPolys)
				poly.Trans(M);
		}

		/// <summary>
		/// The summed area of all polygons.
		/// </summary>
		public double ComputeArea()
		{
			double area = 0.0;
			foreach (PolygonW poly in this.mPolys)
				area += poly.ComputeArea();
			return area;
		}

		public IEnumerator<PolygonW> GetEnumerator()
		{
			return this.mPolys.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
