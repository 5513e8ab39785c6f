/*
 * Edits a rotation angle for the command in mCmd and refreshes its preview through
 * RefreshPreview1. The dialog and the command coordinate through mCmd.step: -1 while the dialog is
 * showing, 2 after btnEdge hides it, and 1 when it closes. mAngle holds the last angle that was
 * committed, and mbVert holds the state of the horizontal/vertical toggle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WW.Cad.Model;
using Beaver.Commands;

namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for RotateDrawingDlg.
	/// </summary>
	public class RotateDrawingDlg : Beaver.Forms.BeaverBaseForm
	{
		private DevComponents.DotNetBar.LabelX labelX1;
		private DoubleEdit.DoubleBox dbAngle;
		private System.ComponentModel.IContainer components;
		private CmdMdiBase	mCmd;

		private DevComponents.DotNetBar.ButtonX btnCCW;
		private DevComponents.DotNetBar.ButtonX btnCW;
		private DevComponents.DotNetBar.ButtonX btnEdge;
		private DevComponents.DotNetBar.ButtonX btnHV;
		public  double mAngle;
		public bool mbVert;

		public RotateDrawingDlg(CmdMdiBase cmd)
		{
			InitializeComponent();

			// These are set after InitializeComponent, which turns the buttons on, so they end up
			// hidden.
			buttonStandardVisible = false;
			buttonFromStandardVisible = false;
			mCmd = cmd;
		}

		private void dbAngle_Leave(object sender, System.EventArgs e)
		{
			// Any angle within 0.001 of mAngle counts as unchanged, so leaving the box without an
			// edit does not refresh the preview.
			if(Math.Abs(dbAngle.dValue - mAngle)>0.001)
			{
				dbAngle.SelectAll();
				dbAngle.Focus();

				mAngle = dbAngle.dValue;

				if(sender != null)
				{
					mCmd.RefreshPreview1(mAngle);
				}
			}

			// The buttons and OnVisibleChanged pass a null sender, and then the preview always
			// refreshes exactly once, even if the angle did not change.
			if(sender == null)
			{
				mCmd.RefreshPreview1(mAngle);
			}
		}

		private void btnCCW_Click(object sender, System.EventArgs e)
		{
			// Steps by 90° and wraps by 360. For example 270 + 90 = 360 becomes 0.
			dbAngle.dValue += 90;

			if(dbAngle.dValue >= 360)
			{
				dbAngle.dValue -= 360;
			}

			dbAngle_Leave(null, null);
		}

		private void btnCW_Click(object sender, System.EventArgs e)
		{
			// Works like btnCCW_Click in the other direction; for example, -270 - 90 = -360
			// becomes 0.
			dbAngle.dValue -= 90;

			if(dbAngle.dValue <= -360)
			{
				dbAngle.dValue += 360;
			}

			dbAngle_Leave(null, null);
		}

		private void btnEdge_Click(object sender, System.EventArgs e)
		{
			this.Visible = false;

			// Hides the dialog and hands control to the command with step 2. The value left in
			// step decides how OnVisibleChanged restores the angle when the dialog is shown again.
			mCmd.step = 2;

			mCmd.ShowCurrendStatus();
		}

		private void btnHV_Click(object sender, System.EventArgs e)
		{
			// The button's text alignment doubles as the toggle state: Center means horizontal and
			// Left means vertical.
			if(btnHV.TextAlignment == DevComponents.DotNetBar.eButtonTextAlignment.Center)
			{
				btnHV.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
				btnHV.Text = @"|";
				mbVert = true;
			}
			else
			{
				btnHV.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Center;
				btnHV.Text = @"__";
				mbVert = false;
			}

			dbAngle.SelectAll();
			dbAngle.Focus();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if(mbFirstCall)
			{
				mbFirstCall = false;
				mCmd.step = -1;

				return;
			}

			if(this.Visible)
			{
				if(mCmd.step<0)
				{
					mAngle = dbAngle.dValue;
				}
				else
				{
					// Swapping makes the box show mAngle and puts the old box value in mAngle, so
					// dbAngle_Leave sees a difference and commits it. For example, box 30 and
					// mAngle 45 end as box 45, mAngle 45, with the preview at 45.
					double dTmp = dbAngle.dValue;
					dbAngle.dValue = mAngle;
					mAngle = dTmp;


					dbAngle_Leave(null, null);
				}
				mCmd.step = -1;
			}
		}

		protected override void FormIsClosing()
		{
			// Tells the command that the dialog is closing (step 1) before the base class finishes
			// closing.
			mCmd.step = 1;
			mCmd.ShowCurrendStatus();
			mCmd.OnContainerClick(null, null);

			base.FormIsClosing ();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RotateDrawingDlg));
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.dbAngle = new DoubleEdit.DoubleBox();
			this.btnCW = new DevComponents.DotNetBar.ButtonX();
			this.btnCCW = new DevComponents.DotNetBar.ButtonX();
			this.btnEdge = new DevComponents.DotNetBar.ButtonX();
			this.btnHV = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// labelX1
			// 
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// dbAngle
			// 
			this.dbAngle.decimalPlaces = 0;
			this.dbAngle.dValue = 0;
			resources.ApplyResources(this.dbAngle, "dbAngle");
			this.dbAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
			this.dbAngle.Name = "dbAngle";
			this.dbAngle.Leave += new System.EventHandler(this.dbAngle_Leave);
			// 
			// btnCW
			// 
			this.btnCW.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCW.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnCW.Image = global::Beaver.Properties.Resources.Redo;
			resources.ApplyResources(this.btnCW, "btnCW");
			this.btnCW.Name = "btnCW";
			this.btnCW.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.btnCW.TabStop = false;
			this.btnCW.Click += new System.EventHandler(this.btnCW_Click);
			// 
			// btnCCW
			// 
			this.btnCCW.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCCW.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnCCW.Image = global::Beaver.Properties.Resources.Undo;
			resources.ApplyResources(this.btnCCW, "btnCCW");
			this.btnCCW.Name = "btnCCW";
			this.btnCCW.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.btnCCW.TabStop = false;
			this.btnCCW.Click += new System.EventHandler(this.btnCCW_Click);
			// 
			// btnEdge
			// 
			this.btnEdge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEdge.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnEdge, "btnEdge");
			this.btnEdge.Name = "btnEdge";
			this.btnEdge.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.btnEdge.TabStop = false;
			this.btnEdge.Click += new System.EventHandler(this.btnEdge_Click);
			// 
			// btnHV
			// 
			this.btnHV.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnHV.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnHV, "btnHV");
			this.btnHV.Name = "btnHV";
			this.btnHV.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.btnHV.TabStop = false;
			this.btnHV.Click += new System.EventHandler(this.btnHV_Click);
			// 
			// RotateDrawingDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnHV);
			this.Controls.Add(this.btnEdge);
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.dbAngle);
			this.Controls.Add(this.btnCW);
			this.Controls.Add(this.btnCCW);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RotateDrawingDlg";
			this.Controls.SetChildIndex(this.btnCCW, 0);
			this.Controls.SetChildIndex(this.btnCW, 0);
			this.Controls.SetChildIndex(this.dbAngle, 0);
			this.Controls.SetChildIndex(this.labelX1, 0);
			this.Controls.SetChildIndex(this.btnEdge, 0);
			this.Controls.SetChildIndex(this.btnHV, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
