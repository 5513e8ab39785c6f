using System;


namespace MCppLink
{
	/// <summary>
	/// A ray (origin and direction) passed to and from the tree. It is Ray under the name the
	/// callers use, so it can be handed to every tree call that takes a Ray.
	/// </summary>
	public partial class EqRayW : Ray
	{
		public EqRayW() : base()
		{
		}

		public EqRayW(double ox, double oy, double dx, double dy) : base(ox, oy, dx, dy)
		{
		}

		public EqRayW(double ox, double oy, double dx, double dy, int tag) : base(ox, oy, dx, dy, tag)
		{
		}

		public EqRayW(double ox, double oy, double oz, double dx, double dy, double dz) : base(ox, oy, oz, dx, dy, dz)
		{
		}

		public EqRayW(double ox, double oy, double oz, double dx, double dy, double dz, int tag) : base(ox, oy, oz, dx, dy, dz, tag)
		{
		}

		/// <summary>
		/// The start point (the origin) as a new point.
		/// </summary>
		public XYZW p1
		{
			get { return new XYZW(this.OrgX, this.OrgY, this.OrgZ); }
		}

		/// <summary>
		/// The end point (origin plus direction) as a new point.
		/// </summary>
		public XYZW p2
		{
			get { return new XYZW(this.OrgX + this.DirX, this.OrgY + this.DirY, this.OrgZ + this.DirZ); }
		}
	}
}
