using System;


namespace MCppLink
{
	/// <summary>
	/// A point passed to and from the tree. It is the native CXYZ wrapper Point3 under the name
	/// the callers use, so it can be handed to every tree call that takes a Point3.
	/// </summary>
	public partial class XYZW : Point3
	{
		public XYZW() : base()
		{
		}

		public XYZW(double x, double y, double z) : base(x, y, z)
		{
		}

		/// <summary>
		/// Sets Z, the third double of the native CXYZ block.
		/// </summary>
		public unsafe void SetZ(double z)
		{
			double* p = (double*)this.GetDataPtr();
			if (p != null)
			{
				p[2] = z;
			}
		}
	}
}
