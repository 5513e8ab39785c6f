/*
 * Builds a circle in two clicks, center first and then a second point. Right clicks walk back one
 * step, and the third step opens the parameter dialog with both points.
 */
using System;
using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View2D;

namespace Beaver.Commands
{
	/// <summary>
	/// Summary description for CmdCreateCircle_Center_Radius.
	/// </summary>
	public class CmdCreateCircle_Center_Radius :
		CmdCreateCircle2D
	{
		#region constructor

		public CmdCreateCircle_Center_Radius(MDIParent parent) : 
			base(parent)
		{
			mTextFunction = parent.StrMan.FindStringByKey("DrawCircle_M_R");
			mTextStep1    = parent.StrMan.FindStringByKey("SetCenter");
			SetStep1();
		}

		#endregion

		#region on events

		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
				if(mMouseButtonMiddle)
					return;
                
				// A right click lowers the step. Reaching 0 resets the command, reaching 1 only
				// refreshes the prompt, and other values do nothing.
				if(mMouseButtonRigth)
				{
					switch(--mStep) 
					{
						case 0:
							ResetCommand();
							break;
						case 1:
							ShowCurrendStatus();
							break;
					}
					return;
				}
				switch(++mStep) 
				{
					case 2:
						ShowCurrendStatus();
						break;
					// After the second point is placed, the dialog receives the center mP1 and the
					// point mP2.
					case 3:
						ShowParamDlg(mP1,mP2);
						break;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		/// <summary>
		/// Mouse moves go straight to the inherited OnMouseMove.
		/// </summary>
		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseMove(sender,e);
		}

		#endregion
	}
}
