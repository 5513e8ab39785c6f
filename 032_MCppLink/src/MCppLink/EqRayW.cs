using System;


namespace MCppLink
{
	/// <summary>
	/// A ray (origin and direction) passed to and from the tree. It is Ray under the name the
	/// callers use, so it can be handed to every tree call that takes a Ray.
	/// </summary>
	public class EqRayW : Ray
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
	}
}
