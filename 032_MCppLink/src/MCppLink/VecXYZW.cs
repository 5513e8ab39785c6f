/*
 * Plain holder for three double components X, Y and Z, set by the constructor and public
 * afterwards.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;


namespace MCppLink
{
	public class VecXYZW
	{
		public VecXYZW(double x, double y, double z)
		{
			this.X = x;
			this.Y = y;
			this.Z = z;
		}

		public double X;

		public double Y;

		public double Z;
	}
}
