namespace Beaver.Forms
{
	// Token: 0x02000127 RID: 295
	partial class MouseTooltipSettingsDlg
	{
		// Token: 0x06000F42 RID: 3906 RVA: 0x00056995 File Offset: 0x00054B95
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Token: 0x06000F43 RID: 3907 RVA: 0x000569AD File Offset: 0x00054BAD
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(global::Beaver.Forms.MouseTooltipSettingsDlg));
			this.btnOk = new global::DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new global::DevComponents.DotNetBar.ButtonX();
			this.tbPosLeftTop = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tbPosLeftBot = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tbPosRightBot = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tbPosRightTop = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rbPosMouse = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupPanel1 = new global::DevComponents.DotNetBar.Controls.GroupPanel();
			this.tbPosTask = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gbTyp = new global::DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbFunc = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbComp = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupPanel1.SuspendLayout();
			this.gbTyp.SuspendLayout();
			base.SuspendLayout();
			this.btnOk.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOk.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Orange;
			this.btnOk.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			componentResourceManager.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnCancel.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Orange;
			this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.tbPosLeftTop.AntiAlias = false;
			this.tbPosLeftTop.BackColor = global::System.Drawing.Color.Transparent;
			this.tbPosLeftTop.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbPosLeftTop.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			componentResourceManager.ApplyResources(this.tbPosLeftTop, "tbPosLeftTop");
			this.tbPosLeftTop.Name = "tbPosLeftTop";
			this.tbPosLeftTop.CheckedChanged += new global::System.EventHandler(this.rbPosMouse_CheckedChanged);
			this.tbPosLeftBot.AntiAlias = false;
			this.tbPosLeftBot.BackColor = global::System.Drawing.Color.Transparent;
			this.tbPosLeftBot.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbPosLeftBot.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			componentResourceManager.ApplyResources(this.tbPosLeftBot, "tbPosLeftBot");
			this.tbPosLeftBot.Name = "tbPosLeftBot";
			this.tbPosLeftBot.CheckedChanged += new global::System.EventHandler(this.rbPosMouse_CheckedChanged);
			this.tbPosRightBot.AntiAlias = false;
			this.tbPosRightBot.BackColor = global::System.Drawing.Color.Transparent;
			this.tbPosRightBot.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbPosRightBot.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			componentResourceManager.ApplyResources(this.tbPosRightBot, "tbPosRightBot");
			this.tbPosRightBot.Name = "tbPosRightBot";
			this.tbPosRightBot.CheckedChanged += new global::System.EventHandler(this.rbPosMouse_CheckedChanged);
			this.tbPosRightTop.AntiAlias = false;
			this.tbPosRightTop.BackColor = global::System.Drawing.Color.Transparent;
			this.tbPosRightTop.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbPosRightTop.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			componentResourceManager.ApplyResources(this.tbPosRightTop, "tbPosRightTop");
			this.tbPosRightTop.Name = "tbPosRightTop";
			this.tbPosRightTop.CheckedChanged += new global::System.EventHandler(this.rbPosMouse_CheckedChanged);
			this.rbPosMouse.AntiAlias = false;
			this.rbPosMouse.BackColor = global::System.Drawing.Color.Transparent;
			this.rbPosMouse.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.rbPosMouse.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			componentResourceManager.ApplyResources(this.rbPosMouse, "rbPosMouse");
			this.rbPosMouse.Name = "rbPosMouse";
			this.rbPosMouse.CheckedChanged += new global::System.EventHandler(this.rbPosMouse_CheckedChanged);
			this.groupPanel1.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel1.Controls.Add(this.tbPosTask);
			this.groupPanel1.Controls.Add(this.tbPosRightTop);
			this.groupPanel1.Controls.Add(this.rbPosMouse);
			this.groupPanel1.Controls.Add(this.tbPosLeftTop);
			this.groupPanel1.Controls.Add(this.tbPosRightBot);
			this.groupPanel1.Controls.Add(this.tbPosLeftBot);
			componentResourceManager.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbPosTask.AntiAlias = false;
			this.tbPosTask.BackColor = global::System.Drawing.Color.Transparent;
			this.tbPosTask.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.tbPosTask.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			componentResourceManager.ApplyResources(this.tbPosTask, "tbPosTask");
			this.tbPosTask.Name = "tbPosTask";
			this.tbPosTask.CheckedChanged += new global::System.EventHandler(this.rbPosMouse_CheckedChanged);
			this.gbTyp.CanvasColor = global::System.Drawing.SystemColors.Control;
			this.gbTyp.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gbTyp.Controls.Add(this.rdbFunc);
			this.gbTyp.Controls.Add(this.rdbComp);
			componentResourceManager.ApplyResources(this.gbTyp, "gbTyp");
			this.gbTyp.Name = "gbTyp";
			this.gbTyp.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gbTyp.Style.BackColorGradientAngle = 90;
			this.gbTyp.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gbTyp.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbTyp.Style.BorderBottomWidth = 1;
			this.gbTyp.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gbTyp.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbTyp.Style.BorderLeftWidth = 1;
			this.gbTyp.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbTyp.Style.BorderRightWidth = 1;
			this.gbTyp.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gbTyp.Style.BorderTopWidth = 1;
			this.gbTyp.Style.CornerDiameter = 4;
			this.gbTyp.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
			this.gbTyp.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gbTyp.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gbTyp.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gbTyp.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.gbTyp.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.rdbFunc.BackColor = global::System.Drawing.Color.Transparent;
			this.rdbFunc.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.rdbFunc.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			componentResourceManager.ApplyResources(this.rdbFunc, "rdbFunc");
			this.rdbFunc.Name = "rdbFunc";
			this.rdbFunc.CheckedChanged += new global::System.EventHandler(this.rdbFunc_CheckedChanged);
			this.rdbComp.BackColor = global::System.Drawing.Color.Transparent;
			this.rdbComp.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.rdbComp.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbComp.Checked = true;
			this.rdbComp.CheckState = global::System.Windows.Forms.CheckState.Checked;
			this.rdbComp.CheckValue = "Y";
			componentResourceManager.ApplyResources(this.rdbComp, "rdbComp");
			this.rdbComp.Name = "rdbComp";
			this.rdbComp.CheckedChanged += new global::System.EventHandler(this.rdbFunc_CheckedChanged);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Inherit;
			base.Controls.Add(this.gbTyp);
			base.Controls.Add(this.groupPanel1);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOk);
			this.DoubleBuffered = true;
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.Name = "MouseTooltipSettingsDlg";
			this.groupPanel1.ResumeLayout(false);
			this.gbTyp.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		// Token: 0x040009A8 RID: 2472
		private global::System.ComponentModel.IContainer components;

		// Token: 0x040009A9 RID: 2473
		private global::DevComponents.DotNetBar.ButtonX btnOk;

		// Token: 0x040009AA RID: 2474
		private global::DevComponents.DotNetBar.ButtonX btnCancel;

		// Token: 0x040009AB RID: 2475
		private global::DevComponents.DotNetBar.Controls.CheckBoxX tbPosLeftTop;

		// Token: 0x040009AC RID: 2476
		private global::DevComponents.DotNetBar.Controls.CheckBoxX tbPosLeftBot;

		// Token: 0x040009AD RID: 2477
		private global::DevComponents.DotNetBar.Controls.CheckBoxX tbPosRightBot;

		// Token: 0x040009AE RID: 2478
		private global::DevComponents.DotNetBar.Controls.CheckBoxX tbPosRightTop;

		// Token: 0x040009AF RID: 2479
		private global::DevComponents.DotNetBar.Controls.CheckBoxX rbPosMouse;

		// Token: 0x040009B0 RID: 2480
		private global::DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;

		// Token: 0x040009B1 RID: 2481
		private global::DevComponents.DotNetBar.Controls.CheckBoxX tbPosTask;

		// Token: 0x040009B2 RID: 2482
		private global::DevComponents.DotNetBar.Controls.GroupPanel gbTyp;

		// Token: 0x040009B3 RID: 2483
		private global::DevComponents.DotNetBar.Controls.CheckBoxX rdbFunc;

		// Token: 0x040009B4 RID: 2484
		private global::DevComponents.DotNetBar.Controls.CheckBoxX rdbComp;
	}
}
