using System;
using Beaver.Commands;

namespace Beaver.Forms
{
	/// <summary>
	/// dialog for the angle (in degrees) of a running command
	/// </summary>
	public class AuxLineAngleDlg : AuxLineParaDlg
	{
		public double mAngle;

		public AuxLineAngleDlg(CmdMdiBase cmd, double angle)
			: base(cmd, angle, null, false)
		{
			mAngle = angle;
			this.FormClosing += delegate { if (isOK) mAngle = mDistance; };
		}

		/// <summary>
		/// a typed angle goes to the command's arc preview, in degrees
		/// </summary>
		protected override void RefreshPreview(int i, double val)
		{
			mCmd.Preview_Arc(val);
		}
	}
}
