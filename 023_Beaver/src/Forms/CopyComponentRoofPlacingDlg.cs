/*
 * A placement dialog for copying a roof component. The user edits an X/Y offset in centimetres, a
 * rotation angle about Z and two mirror flags, and the preview is updated after each edit. When
 * mIsCalledFromNemetschek is false, the load handler reads the starting values from mParentCmd and
 * ShowRunnings redraws the preview objects directly. Otherwise the dialog raises
 * ReadyToRefreshPreview and a subscriber does the redraw. Callers read the final values through
 * GetTurn, GetDeltaXY, GetCheckTurnX and GetCheckTurnY.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Beaver.Commands.Components;
using BeaverDll.Common;
using DevComponents.DotNetBar.Controls;


namespace Beaver.Forms
{
	public class CopyComponentRoofPlacingDlg:BeaverBaseForm
	{
		#region data
		/// <summary>
		/// Offset in centimetres: the load handler multiplies the parent's distance by 100, and
		/// ShowRunnings scales back by 0.01.
		/// </summary>
		private BeaverDll.Common.VecXYZ mDeltaCM=new BeaverDll.Common.VecXYZ();
		private Beaver.Commands.CmdHowCopyCompBase mParentCmd;
		double mTurn;
		/// <summary>
		/// The mirror handlers compare each check box against these flags and act only when the
		/// state really differs.
		/// </summary>
		bool mCheckTurnX, mCheckTurnY;
		private System.Windows.Forms.Label labelDistanceX;
		private DoubleEdit.DoubleBox doubleBoxDistanceX;
		private DoubleEdit.DoubleBox doubleBoxDistanceY;
		private System.Windows.Forms.Label labelDistanceY;
		private DoubleEdit.DoubleBox doubleturn;
		private System.Windows.Forms.Label labelturn;
		private CheckBoxX checkreflectX;
		private CheckBoxX checkreflectY;
		private DevComponents.DotNetBar.ButtonX buttonChangeRef;
		private System.ComponentModel.IContainer components;
		#endregion

		#region methods

		/// <summary>
		/// raised for every preview when there is no parent command
		/// </summary>
		public event IsReadyToRefreshPreview ReadyToRefreshPreview;

		// DocStringBegin
		internal CopyComponentRoofPlacingDlg(CmdHowInsertRoofBase parentCmd)
		{
			InitializeComponent();
			mParentCmd=parentCmd;
			buttonFromStandardVisible=false;
		}

		/// <summary>
		/// This constructor sets no parent command, so a subscriber to ReadyToRefreshPreview
		/// supplies the previews.
		/// </summary>
		public CopyComponentRoofPlacingDlg(bool isCalledFromNemetschek)
			: base(isCalledFromNemetschek)
		{
			InitializeComponent();
			buttonFromStandardVisible = false;

			if (isCalledFromNemetschek)
			{
				buttonChangeRef.Visible = true;
			}
		}
		// DocStringEnd

		public double GetTurn()
		{
			return mTurn;
		}

		public VecXYZ GetDeltaXY()
		{
			return mDeltaCM;
		}

		public bool GetCheckTurnX()
		{
			return mCheckTurnX;
		}

		public bool GetCheckTurnY()
		{
			return mCheckTurnY;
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyComponentRoofPlacingDlg));
            this.labelDistanceX = new System.Windows.Forms.Label();
            this.doubleBoxDistanceX = new DoubleEdit.DoubleBox();
            this.doubleBoxDistanceY = new DoubleEdit.DoubleBox();
            this.labelDistanceY = new System.Windows.Forms.Label();
            this.doubleturn = new DoubleEdit.DoubleBox();
            this.labelturn = new System.Windows.Forms.Label();
            this.checkreflectX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkreflectY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonChangeRef = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelDistanceX
            // 
            this.labelDistanceX.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelDistanceX, "labelDistanceX");
            this.labelDistanceX.Name = "labelDistanceX";
            // 
            // doubleBoxDistanceX
            // 
            this.doubleBoxDistanceX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistanceX.decimalPlaces = 0;
            this.doubleBoxDistanceX.dValue = 0;
            resources.ApplyResources(this.doubleBoxDistanceX, "doubleBoxDistanceX");
            this.doubleBoxDistanceX.MeasureTyp = DoubleEdit.eMeasureTyp.eLength;
            this.doubleBoxDistanceX.Name = "doubleBoxDistanceX";
            this.doubleBoxDistanceX.Leave += new System.EventHandler(this.doubleBoxDistanceX_TextChanged);
            // 
            // doubleBoxDistanceY
            // 
            this.doubleBoxDistanceY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistanceY.decimalPlaces = 0;
            this.doubleBoxDistanceY.dValue = 0;
            resources.ApplyResources(this.doubleBoxDistanceY, "doubleBoxDistanceY");
            this.doubleBoxDistanceY.MeasureTyp = DoubleEdit.eMeasureTyp.eLength;
            this.doubleBoxDistanceY.Name = "doubleBoxDistanceY";
            this.doubleBoxDistanceY.Leave += new System.EventHandler(this.doubleBoxDistanceY_TextChanged);
            // 
            // labelDistanceY
            // 
            this.labelDistanceY.ForeColor = System.Drawing.Color.Lime;
            resources.ApplyResources(this.labelDistanceY, "labelDistanceY");
            this.labelDistanceY.Name = "labelDistanceY";
            // 
            // doubleturn
            // 
            this.doubleturn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleturn.decimalPlaces = 0;
            this.doubleturn.dValue = 0;
            resources.ApplyResources(this.doubleturn, "doubleturn");
            this.doubleturn.MeasureTyp = DoubleEdit.eMeasureTyp.eAngle;
            this.doubleturn.Name = "doubleturn";
            this.doubleturn.Leave += new System.EventHandler(this.doubleBoxTurn_TextChanged);
            // 
            // labelturn
            // 
            this.labelturn.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelturn, "labelturn");
            this.labelturn.Name = "labelturn";
            // 
            // checkreflectX
            // 
            this.checkreflectX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkreflectX, "checkreflectX");
            this.checkreflectX.Name = "checkreflectX";
            this.checkreflectX.CheckedChanged += new System.EventHandler(this.checkreflectX_CheckedChanged);
            // 
            // checkreflectY
            // 
            this.checkreflectY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkreflectY, "checkreflectY");
            this.checkreflectY.Name = "checkreflectY";
            this.checkreflectY.CheckedChanged += new System.EventHandler(this.checkreflectY_CheckedChanged);
            // 
            // buttonChangeRef
            // 
            this.buttonChangeRef.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonChangeRef.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonChangeRef, "buttonChangeRef");
            this.buttonChangeRef.Name = "buttonChangeRef";
            this.buttonChangeRef.Click += new System.EventHandler(this.buttonChangeRef_Click);
            // 
            // CopyComponentRoofPlacingDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.buttonChangeRef);
            this.Controls.Add(this.checkreflectY);
            this.Controls.Add(this.checkreflectX);
            this.Controls.Add(this.doubleturn);
            this.Controls.Add(this.labelturn);
            this.Controls.Add(this.doubleBoxDistanceY);
            this.Controls.Add(this.labelDistanceY);
            this.Controls.Add(this.doubleBoxDistanceX);
            this.Controls.Add(this.labelDistanceX);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CopyComponentRoofPlacingDlg";
            this.Load += new System.EventHandler(this.CopyComponentRoofPlacingDlg_Load);
            this.Controls.SetChildIndex(this.labelDistanceX, 0);
            this.Controls.SetChildIndex(this.doubleBoxDistanceX, 0);
            this.Controls.SetChildIndex(this.labelDistanceY, 0);
            this.Controls.SetChildIndex(this.doubleBoxDistanceY, 0);
            this.Controls.SetChildIndex(this.labelturn, 0);
            this.Controls.SetChildIndex(this.doubleturn, 0);
            this.Controls.SetChildIndex(this.checkreflectX, 0);
            this.Controls.SetChildIndex(this.checkreflectY, 0);
            this.Controls.SetChildIndex(this.buttonChangeRef, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		/// <summary>
		/// Clears the preview, rotates the source plane by mTurn, then places preview objects at
		/// the offset in metres (250 cm becomes 2.5). Errors go to Globals.AddError, and the
		/// finally block still refreshes the boxes.
		/// </summary>
		private void ShowRunnings()
		{
			mParentCmd.Mdi.view.ClearBoxes();
			mParentCmd.Mdi.view.ClearRunningObjs();
			try
			{
				VecXYZ tmpV=mDeltaCM*0.01; // tmpV in Meter!
				mParentCmd.RotateSrcPlaneZ(mTurn);
				mParentCmd.Place_RunningsToShowTargetDistanceXYZ(tmpV);	
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				mParentCmd.Mdi.view.RefreshBoxes();
			}
		}
		private void CopyComponentRoofPlacingDlg_Load(object sender, EventArgs e)
		{
			try
			{
				if (!mIsCalledFromNemetschek)
				{
					// Converts metres to centimetres for the boxes, for example 1.2 becomes 120.
					mDeltaCM=mParentCmd.placingDistanceLocal*100.0; 
					doubleBoxDistanceX.dValue=mDeltaCM.X;
					doubleBoxDistanceY.dValue=mDeltaCM.Y;
					mTurn=mParentCmd.RotationZAngle();
					doubleturn.dValue=mTurn;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				// The preview is rebuilt in the finally block, so it is shown even if reading the
				// parent's values failed.
				if (!mIsCalledFromNemetschek)
				{
					mParentCmd.Mdi.view.ClearBoxes();
					mParentCmd.Mdi.view.ClearRunningObjs();
					mParentCmd.Place_RunningsToShowTargetDistanceXYZ(null); // Runnings 2.Mal mit Dialogdaten initialisieren
					mParentCmd.Mdi.view.RefreshRunnings();
				}
			}	
		}		

		/// <summary>
		/// Wired to Leave rather than TextChanged. It updates only when the value is valid and
		/// differs by more than 0.01 cm, so leaving an unchanged box triggers no redraw.
		/// </summary>
		private void doubleBoxDistanceX_TextChanged(object sender, EventArgs e)
		{
			if(doubleBoxDistanceX.bValueOK  &&  Math.Abs(doubleBoxDistanceX.dValue-mDeltaCM.X) > 0.01)
			{
				mDeltaCM.X=doubleBoxDistanceX.dValue;

				//direkter Vorblick funkt nicht bei Roof Boxen, weil die falsch plaziert, daher am umpositionierten Head
				if (!mIsCalledFromNemetschek)
				    ShowRunnings();
				else
					RefreshRoofPreview(0);
			}
		}

		private void doubleBoxDistanceY_TextChanged(object sender, EventArgs e)
		{
			if(doubleBoxDistanceY.bValueOK && Math.Abs(doubleBoxDistanceY.dValue-mDeltaCM.Y) > 0.01)
			{
				mDeltaCM.Y=doubleBoxDistanceY.dValue;

				//direkter Vorblick funkt nicht bei Roof Boxen, weil die falsch plaziert, daher am umpositionierten Head
				if (!mIsCalledFromNemetschek)
				    ShowRunnings();
				else
					RefreshRoofPreview(0);
			}
		}

		private void checkreflectX_CheckedChanged(object sender, EventArgs e)
		{
			if (checkreflectX.Checked != mCheckTurnX)
			{
				mCheckTurnX = checkreflectX.Checked;
				if (!mIsCalledFromNemetschek)
				{
					// MirrowRoof takes 0 for X and 1 for Y, and is applied only when the parent is
					// a CmdHowInsertRoofBase.
					if (mParentCmd is CmdHowInsertRoofBase)
					{
						((CmdHowInsertRoofBase)mParentCmd).MirrowRoof(0);
						ShowRunnings();
					}
				}
				else
					RefreshRoofPreview(0);
			}
		}

		private void checkreflectY_CheckedChanged(object sender, EventArgs e)
		{
			if (checkreflectY.Checked != mCheckTurnY)
			{
				mCheckTurnY = checkreflectY.Checked;
				if (!mIsCalledFromNemetschek)
				{
					if (mParentCmd is CmdHowInsertRoofBase)
					{
						((CmdHowInsertRoofBase)mParentCmd).MirrowRoof(1);
						ShowRunnings();
					}
				}
				else
					RefreshRoofPreview(0);
			}
		}

		private void doubleBoxTurn_TextChanged(object sender, EventArgs e)
		{
			if (doubleturn.bValueOK && Math.Abs(doubleturn.dValue - mTurn) > 0.01)
			{
				mTurn = doubleturn.dValue;

				if (!mIsCalledFromNemetschek)
				{
					// Unlike the distance handlers, the redraw here needs the parent to be a
					// CmdHowInsertRoofBase.
					if (mParentCmd is CmdHowInsertRoofBase)
					{
						ShowRunnings();
					}
				}
				else
					RefreshRoofPreview(0);
			}
		}

		protected void RefreshRoofPreview(int i)
		{
			//int i: 0 ==> return back to Command Class, otherwise: some other dlg data have changed! ==>no return back to Command Class!
		    ReadyToRefreshPreview(i);			
		}

		/// <summary>
		/// Passes 1 so the subscriber knows other dialog data changed and does not return to the
		/// command class.
		/// </summary>
		private void buttonChangeRef_Click(object sender, EventArgs e)
		{
			ReadyToRefreshPreview(1);
		}
		#endregion
	}
}
