/*
 * Serializable trim-and-notch settings: recess, corner shape code, depth, Z length, width, radius
 * 1.8 and an ARF flag that starts true.
 */
using System;

using BeaverDll.Common;
using BeaverDll;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class TrimAndNotchDlg
	{
		public double mdRecess;

		public int miCornerShape;

		public double mdDepth = 4.0;

		public double mdLenZ = 18.0;

		public double mdWidth = 10.0;

		public double mdRadius = 1.8;

		public bool mbARF = true;
	}
}
