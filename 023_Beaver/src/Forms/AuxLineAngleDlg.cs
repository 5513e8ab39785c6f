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
	}
}
