/*
 * Splits an arc, given by radius and angle in radians, into equal straight wall segments. The user
 * edits either the segment count or the segment chord length, and each edit recomputes the other
 * so the segments divide the angle exactly. Each change then makes the command rebuild the preview
 * through CreateRoundWallObj.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Commands.Wall;


namespace Beaver.Forms.Wall
{
	public class RoundWallPropertiesDlg : BeaverBaseForm
	{
		private CmdCreateWallSegments mCommand = null;
		private double	mRadius = 0, mAngle = 0, mLength = 0; 
		public int mCount = 0;
		private System.ComponentModel.IContainer components = null;
		private DoubleEdit.DoubleBox dbSegLength;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbStartHalf;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DoubleEdit.DoubleBox dbSegCount;

		public RoundWallPropertiesDlg(MDIParent parent, CmdCreateWallSegments cmd, double radius, double angle )
			: base( parent)
		{
			InitializeComponent();
			buttonFromStandardVisible = buttonStandardVisible = false;

			mCommand = cmd;
			this.mAngle = angle;
			this.mRadius = radius;
		}

		public bool StartHalf
		{
			get { return chbStartHalf.Checked; }
		}

		private void RoundWallPropertiesDlg_Load( object sender, System.EventArgs e)
		{
			// The initial count is about one segment per 0.2 rad, rounded. For example, an angle
			// of 1.5708 gives 7.854 + 0.51, truncated to 8. With radius 5000 the chord is
			// 2·5000·sin(1.5708/16) ≈ 980.2.
			dbSegCount.dValue = this.mCount = (int)((mAngle / 0.2) + 0.51);
			dbSegLength.dValue = mRadius * Math.Sin(mAngle / (mCount * 2)) * 2;
		}

		private void dbSegLength_Leave(object sender, EventArgs e)
		{
			// A length is accepted only if it changed by more than 0.001, is positive, and is at
			// most the diameter, which keeps the Asin argument within [-1, 1].
			if (Math.Abs(dbSegLength.dValue - mLength) > 0.001 && dbSegLength.dValue > 0 && dbSegLength.dValue <= mRadius * 2)
			{
				mLength = dbSegLength.dValue;

				// Länge der Segmente setzen
				double value = Math.Asin(mLength * 0.5 / mRadius) * 2;
				dbSegCount.dValue = this.mCount = Math.Max(1, (int)((mAngle / value) + 0.51));
				dbSegLength.dValue = mLength = mRadius * Math.Sin(mAngle / (mCount * 2)) * 2;

				// Vorschau der Rundwand anzeigen
				mCommand.CreateRoundWallObj(mCount, chbStartHalf.Checked);
			}
		}

		private void dbSegCount_Leave(object sender, EventArgs e)
		{
			// Wert nur ändern, wenn ungleich mCount ist und größer 0 ist
			if ((int)dbSegCount.dValue != mCount && dbSegCount.dValue > 0)
			{
				mCount = (int)dbSegCount.dValue;
				mLength = dbSegLength.dValue = mRadius * Math.Sin(mAngle / (mCount * 2)) * 2;

				// Vorschau der Rundwand anzeigen
				mCommand.CreateRoundWallObj(mCount, chbStartHalf.Checked);
			}
		}

		private void chbStartHalf_CheckedChanged(object sender, EventArgs e)
		{
			// Rebuilds the preview with the current count.
			mCommand.CreateRoundWallObj(mCount, chbStartHalf.Checked);
		}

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoundWallPropertiesDlg));
            this.dbSegLength = new DoubleEdit.DoubleBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chbStartHalf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbSegCount = new DoubleEdit.DoubleBox();
            this.SuspendLayout();
            // 
            // dbSegLength
            // 
            this.dbSegLength.decimalPlaces = 0;
            this.dbSegLength.dValue = 0;
            resources.ApplyResources(this.dbSegLength, "dbSegLength");
            this.dbSegLength.MeasureTyp = DoubleEdit.eMeasureTyp.eTypeLength;
            this.dbSegLength.Name = "dbSegLength";
            this.dbSegLength.Leave += new System.EventHandler(this.dbSegLength_Leave);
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
            // chbStartHalf
            // 
            this.chbStartHalf.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbStartHalf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbStartHalf, "chbStartHalf");
            this.chbStartHalf.Name = "chbStartHalf";
            this.chbStartHalf.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbStartHalf.TabStop = false;
            this.chbStartHalf.CheckedChanged += new System.EventHandler(this.chbStartHalf_CheckedChanged);
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // dbSegCount
            // 
            this.dbSegCount.decimalPlaces = 0;
            this.dbSegCount.dValue = 0;
            resources.ApplyResources(this.dbSegCount, "dbSegCount");
            this.dbSegCount.MeasureTyp = DoubleEdit.eMeasureTyp.eTypNoUnit;
            this.dbSegCount.Name = "dbSegCount";
            this.dbSegCount.Leave += new System.EventHandler(this.dbSegCount_Leave);
            // 
            // RoundWallPropertiesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.chbStartHalf);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dbSegCount);
            this.Controls.Add(this.dbSegLength);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoundWallPropertiesDlg";
            this.Load += new System.EventHandler(this.RoundWallPropertiesDlg_Load);
            this.Controls.SetChildIndex(this.dbSegLength, 0);
            this.Controls.SetChildIndex(this.dbSegCount, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.chbStartHalf, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		
	}
}
