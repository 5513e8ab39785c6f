/*
 * Single-precision 3D point whose GetMin and GetMax overwrite it with the component-wise minimum
 * or maximum of two points.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using MCppLink;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using DevComponents.DotNetBar;

namespace BeaverDll.Common
{
	public class fXYZ
	{
		public float X;
		public float Y;
		public float Z;

		public fXYZ()
		{
			X = 0;
			Y = 0;
			Z = 0;
		}

		public fXYZ(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public fXYZ(fXYZ p)
		{
			// A null source gives the origin.
			if (p != null)
			{
				X = p.X;
				Y = p.Y;
				Z = p.Z;
			}
			else
			{
				X = 0; Y = 0; Z = 0;
			}
		}

		/// <summary>
		/// For (1,5,2) and (3,0,4) this becomes (1,0,2); GetMax would give (3,5,4).
		/// </summary>
		public void GetMin(fXYZ p1, fXYZ p2)
		{
			X = Math.Min(p1.X, p2.X);
			Y = Math.Min(p1.Y, p2.Y);
			Z = Math.Min(p1.Z, p2.Z);
		}

		public void GetMax(fXYZ p1, fXYZ p2)
		{
			X = Math.Max(p1.X, p2.X);
			Y = Math.Max(p1.Y, p2.Y);
			Z = Math.Max(p1.Z, p2.Z);
		}
	}
}
