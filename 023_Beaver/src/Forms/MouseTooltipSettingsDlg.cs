using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms
{
	// Token: 0x02000126 RID: 294
	internal partial class MouseTooltipSettingsDlg : Office2007Form
	{
		// Token: 0x06000F34 RID: 3892 RVA: 0x00056418 File Offset: 0x00054618
		internal MouseTooltipSettingsDlg(int posF, int posComp)
		{
			this.InitializeComponent();
			this.mFunctionMousePos = posF;
			this.mComponentMousePos = posComp;
			// Both members must be set first. Checking a button here fires
			// rbPosMouse_CheckedChanged, which writes the same code back into the selected type's
			// member.
			this.SetPositionToRadioButton();
		}

		// Token: 0x17000364 RID: 868
		// (get) Token: 0x06000F35 RID: 3893 RVA: 0x00056439 File Offset: 0x00054639
		internal int TooltipPosition
		{
			get
			{
				return this.mFunctionMousePos;
			}
		}

		// Token: 0x17000365 RID: 869
		// (get) Token: 0x06000F36 RID: 3894 RVA: 0x00056441 File Offset: 0x00054641
		internal int ComponentTooltipPosition
		{
			get
			{
				return this.mComponentMousePos;
			}
		}

		// Token: 0x06000F38 RID: 3896 RVA: 0x0005644C File Offset: 0x0005464C
		private void SetPositionToMember()
		{
			// Stays -1 when no position button is checked.
			int num = -1;
			if (this.rbPosMouse.Checked)
			{
				num = 0;
			}
			else if (this.tbPosLeftTop.Checked)
			{
				num = 1;
			}
			else if (this.tbPosLeftBot.Checked)
			{
				num = 2;
			}
			else if (this.tbPosRightTop.Checked)
			{
				num = 3;
			}
			else if (this.tbPosRightBot.Checked)
			{
				num = 4;
			}
			else if (this.tbPosTask.Checked)
			{
				num = 5;
			}
			// Only the selected tooltip type takes the new code. The other type keeps its own
			// stored position.
			if (this.rdbComp.Checked)
			{
				this.mComponentMousePos = num;
			}
			if (this.rdbFunc.Checked)
			{
				this.mFunctionMousePos = num;
			}
		}

		// Token: 0x06000F39 RID: 3897 RVA: 0x000564E4 File Offset: 0x000546E4
		private void SetPositionToRadioButton()
		{
			int num = this.mComponentMousePos;
			// Only the position of the tooltip type that is currently selected is shown; component
			// is the default.
			if (this.rdbFunc.Checked)
			{
				num = this.mFunctionMousePos;
			}
			// Codes run from 0 (mouse) through 1-4 (corners) to 5 (task area), matching
			// SetPositionToMember. Any other value, such as -1, leaves the previously checked
			// button as it was, and the member keeps its value until the user picks a position.
			switch (num)
			{
			case 0:
				this.rbPosMouse.Checked = true;
				return;
			case 1:
				this.tbPosLeftTop.Checked = true;
				return;
			case 2:
				this.tbPosLeftBot.Checked = true;
				return;
			case 3:
				this.tbPosRightTop.Checked = true;
				return;
			case 4:
				this.tbPosRightBot.Checked = true;
				return;
			case 5:
				this.tbPosTask.Checked = true;
				return;
			default:
				return;
			}
		}

		// Token: 0x06000F3A RID: 3898 RVA: 0x00056574 File Offset: 0x00054774
		private void rdbFunc_CheckedChanged(object sender, EventArgs e)
		{
			// Switching radio buttons also raises this event for the button being unchecked.
			// Reacting only to the checked one avoids running the update twice.
			if (!(sender as CheckBoxX).Checked)
			{
				return;
			}
			this.SetPositionToRadioButton();
		}

		// Token: 0x06000F3B RID: 3899 RVA: 0x0005658E File Offset: 0x0005478E
		private void rbPosMouse_CheckedChanged(object sender, EventArgs e)
		{
			if (!(sender as CheckBoxX).Checked)
			{
				return;
			}
			this.SetPositionToMember();
		}

		// Token: 0x040009A3 RID: 2467
		private int mFunctionMousePos;

		// Token: 0x040009A4 RID: 2468
		private int mComponentMousePos = -1;
	}
}
