/*
 * A dialog that takes a wall length, and for the several-enter command also an angle, and redraws
 * the wall preview of the command it was given. Both constructors store that command, build the
 * controls, load the start values into the boxes and draw a first preview. Editing a box updates
 * mdLenght or mdAngle and redraws. The three buttons move the command's reference positions and
 * then redraw. The form and the command share mPoint1, mPoint2 and the place positions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Beaver.Commands.Wall;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using BeaverDll.Common;

namespace Beaver.Forms.Wall
{
	public class SetWallLenght : BeaverBaseForm
	{
		public SetWallLenght(CmdInsertWallSeveralEnter SeveralEnter, double Lenght)
		{
			this.cmd = SeveralEnter;
			this.InitializeComponent();
			this.boxLenght.dValue = (this.mdLenght = Lenght);
			// The angle shown is the command's mAngle converted by toGRAD87.
			this.doubleBoxAngle.dValue = (this.mdAngle = BeaverDll.Common.doubleObj.toGRAD87( SeveralEnter.mAngle));
			
			this.ShowWall87();
			// These flags are set after InitializeComponent, which turns them on; set any earlier,
			// they would be overwritten.
			this.buttonFromStandardVisible = false;
			
			this.buttonStandardVisible = false;
		}

		public SetWallLenght(CmdHowInsertWallBase wallCmd, double Lenght)
		{
			this.cmd = wallCmd;
			this.InitializeComponent();
			this.boxLenght.dValue = (this.mdLenght = Lenght);
			// This command type has no angle input, so the angle label and box are hidden.
			this.doubleBoxAngle.Visible = false;
			this.lblAngle.Visible = false;
			
			this.ShowWall87();
			this.buttonFromStandardVisible = false;
			
			this.buttonStandardVisible = false;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetWallLenght));
			this.lblLenght = new System.Windows.Forms.Label();
			this.boxLenght = new DoubleEdit.DoubleBox();
			this.doubleBoxAngle = new DoubleEdit.DoubleBox();
			this.lblAngle = new System.Windows.Forms.Label();
			this.groupBoxChangeReferencePoints = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.buChangeEdge = new DevComponents.DotNetBar.ButtonX();
			this.buChangeEndPoint = new DevComponents.DotNetBar.ButtonX();
			this.buChangeStartpoint = new DevComponents.DotNetBar.ButtonX();
			this.groupBoxChangeReferencePoints.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblLenght
			// 
			resources.ApplyResources(this.lblLenght, "lblLenght");
			this.lblLenght.Name = "lblLenght";
			// 
			// boxLenght
			// 
			this.boxLenght.decimalPlaces = 0;
			this.boxLenght.dValue = 0D;
			resources.ApplyResources(this.boxLenght, "boxLenght");
			this.boxLenght.MeasureTyp = DoubleEdit.eMeasureTyp.Meter_3_Dec;
			this.boxLenght.Name = "boxLenght";
			this.boxLenght.Leave += new System.EventHandler(this.boxLenght_Leave);
			// 
			// doubleBoxAngle
			// 
			this.doubleBoxAngle.decimalPlaces = 0;
			this.doubleBoxAngle.dValue = 0D;
			resources.ApplyResources(this.doubleBoxAngle, "doubleBoxAngle");
			this.doubleBoxAngle.MeasureTyp = DoubleEdit.eMeasureTyp.GRAD_0_Dec;
			this.doubleBoxAngle.Name = "doubleBoxAngle";
			this.doubleBoxAngle.Leave += new System.EventHandler(this.doubleBoxAngle_Leave);
			// 
			// lblAngle
			// 
			resources.ApplyResources(this.lblAngle, "lblAngle");
			this.lblAngle.Name = "lblAngle";
			// 
			// groupBoxChangeReferencePoints
			// 
			this.groupBoxChangeReferencePoints.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxChangeReferencePoints.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			this.groupBoxChangeReferencePoints.Controls.Add(this.buChangeEdge);
			this.groupBoxChangeReferencePoints.Controls.Add(this.buChangeEndPoint);
			this.groupBoxChangeReferencePoints.Controls.Add(this.buChangeStartpoint);
			resources.ApplyResources(this.groupBoxChangeReferencePoints, "groupBoxChangeReferencePoints");
			this.groupBoxChangeReferencePoints.Name = "groupBoxChangeReferencePoints";
			this.groupBoxChangeReferencePoints.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.groupBoxChangeReferencePoints.Style.BackColorGradientAngle = 90;
			this.groupBoxChangeReferencePoints.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.groupBoxChangeReferencePoints.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxChangeReferencePoints.Style.BorderBottomWidth = 1;
			this.groupBoxChangeReferencePoints.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.groupBoxChangeReferencePoints.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxChangeReferencePoints.Style.BorderLeftWidth = 1;
			this.groupBoxChangeReferencePoints.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxChangeReferencePoints.Style.BorderRightWidth = 1;
			this.groupBoxChangeReferencePoints.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxChangeReferencePoints.Style.BorderTopWidth = 1;
			this.groupBoxChangeReferencePoints.Style.CornerDiameter = 4;
			this.groupBoxChangeReferencePoints.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxChangeReferencePoints.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupBoxChangeReferencePoints.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupBoxChangeReferencePoints.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupBoxChangeReferencePoints.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// buChangeEdge
			// 
			this.buChangeEdge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buChangeEdge.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.buChangeEdge, "buChangeEdge");
			this.buChangeEdge.Name = "buChangeEdge";
			this.buChangeEdge.Click += new System.EventHandler(this.Click_buChangeEdge);
			// 
			// buChangeEndPoint
			// 
			this.buChangeEndPoint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buChangeEndPoint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.buChangeEndPoint, "buChangeEndPoint");
			this.buChangeEndPoint.Name = "buChangeEndPoint";
			this.buChangeEndPoint.Click += new System.EventHandler(this.Click_buChangeEndPoint);
			// 
			// buChangeStartpoint
			// 
			this.buChangeStartpoint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buChangeStartpoint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.buChangeStartpoint, "buChangeStartpoint");
			this.buChangeStartpoint.Name = "buChangeStartpoint";
			this.buChangeStartpoint.Click += new System.EventHandler(this.Click_buChangeStartpoint);
			// 
			// SetWallLenght
			// 
			resources.ApplyResources(this, "$this");

			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			


			this.buttonStandardVisible = true;
			this.Controls.Add(this.groupBoxChangeReferencePoints);
			this.Controls.Add(this.doubleBoxAngle);
			this.Controls.Add(this.lblAngle);
			this.Controls.Add(this.boxLenght);
			this.Controls.Add(this.lblLenght);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetWallLenght";
			this.Controls.SetChildIndex(this.lblLenght, 0);
			this.Controls.SetChildIndex(this.boxLenght, 0);
			this.Controls.SetChildIndex(this.lblAngle, 0);
			this.Controls.SetChildIndex(this.doubleBoxAngle, 0);
			this.Controls.SetChildIndex(this.groupBoxChangeReferencePoints, 0);
			this.groupBoxChangeReferencePoints.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private void boxLenght_Leave(object sender, EventArgs e)
		{
			this.TabIndex = 0;
			if (this.boxLenght.bValueOK)
			{
				// A redraw happens only for a valid value that differs by more than 0.01. For
				// example, 250 to 250.005 is ignored.
				double lenght = Math.Abs(this.boxLenght.dValue - this.mdLenght);
				if (lenght > 0.01)
				{
					this.mdLenght = this.boxLenght.dValue;
					this.ShowWall87();
				}
			}
		}
		/// <summary>
		/// The current mPoint1-to-mPoint2 direction is kept and mPoint2 is moved to mdLenght times
		/// 0.01 along it. For example, a length of 250 puts it 2.5 units from mPoint1. Errors are
		/// logged, not thrown.
		/// </summary>
		private void ShowWall87()
		{
			try
			{
				if (this.cmd != null)
				{
					EqRay dirRay = new EqRay(true, this.cmd.mPoint1, this.cmd.mPoint2);
					dirRay.Dir.Normalize();
					VecXYZ aDir = new VecXYZ(dirRay.Dir);
					double Lenght = this.mdLenght;
					this.mRefEdge = new EqRay(true, this.cmd.mPoint1, this.cmd.mPoint1 + aDir * (Lenght * 0.01));
					this.cmd.mPoint2 = this.cmd.mPoint1 + aDir * (Lenght * 0.01);
					this.cmd.ShowPreviewWall(this.mRefEdge, CmdHowInsertWallBase.mDefaultRot);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		/// <summary>
		/// Cycles the start position through 0, 1, 2 and back to 0, and sets the end position to
		/// match.
		/// </summary>
		private void Click_buChangeEdge(object sender, EventArgs e)
		{
			CmdHowInsertWallBase cmdHowInsertWallBase = this.cmd;
			int mPlacePosStart = cmdHowInsertWallBase.mPlacePosStart;
			cmdHowInsertWallBase.mPlacePosStart = mPlacePosStart + 1;
			if (this.cmd.mPlacePosStart > 2)
			{
				this.cmd.mPlacePosStart = 0;
			}
			this.cmd.mPlacePosEnd = this.cmd.mPlacePosStart;
			this.ShowWall87();
		}
		private void Click_buChangeEndPoint(object sender, EventArgs e)
		{
			CmdHowInsertWallBase cmdHowInsertWallBase = this.cmd;
			int mPlacePosEnd = cmdHowInsertWallBase.mPlacePosEnd;
			cmdHowInsertWallBase.mPlacePosEnd = mPlacePosEnd + 1;
			if (this.cmd.mPlacePosEnd > 2)
			{
				this.cmd.mPlacePosEnd = 0;
			}
			this.ShowWall87();
		}
		private void Click_buChangeStartpoint(object sender, EventArgs e)
		{
			CmdHowInsertWallBase cmdHowInsertWallBase = this.cmd;
			int mPlacePosStart = cmdHowInsertWallBase.mPlacePosStart;
			cmdHowInsertWallBase.mPlacePosStart = mPlacePosStart + 1;
			if (this.cmd.mPlacePosStart > 2)
			{
				this.cmd.mPlacePosStart = 0;
			}
			this.ShowWall87();
		}
		private void doubleBoxAngle_Leave(object sender, EventArgs e)
		{
			this.TabIndex = 1;
			// The angle is compared exactly, so any change triggers Preview_Arc.
			if (this.doubleBoxAngle.dValue != this.mdAngle)
			{
				this.mdAngle = this.doubleBoxAngle.dValue;
				this.cmd.Preview_Arc(this.mdAngle);
			}
		}
		private Label lblLenght;
		private IContainer components = null;
		private DoubleEdit.DoubleBox boxLenght;
		/// <summary>
		/// The reference edge of the last preview, from mPoint1 to the new mPoint2.
		/// </summary>
		public EqRay mRefEdge;
		public double mdLenght;
		public double mdAngle;
		private DoubleEdit.DoubleBox doubleBoxAngle;
		private System.Windows.Forms.Label lblAngle;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxChangeReferencePoints;
		private DevComponents.DotNetBar.ButtonX buChangeEdge;
		private DevComponents.DotNetBar.ButtonX buChangeEndPoint;
		private DevComponents.DotNetBar.ButtonX buChangeStartpoint;
		private CmdHowInsertWallBase cmd;
	}
}
