/*
 * Provides a panel that floats inside a parent control. It has a title strip holding a close
 * button, a caption label and a collapse/expand button, plus a grip in the bottom-right corner for
 * resizing. DoConstruction must be called after the constructor: it lays out the child controls
 * and stores the parent whose client area bounds dragging and resizing. A mouse press on the
 * panel, label or grip records the press point. Later left-button moves over the label shift the
 * panel, and moves over the grip resize it. A move is ignored when the pointer comes within 24
 * pixels of the parent's client edges.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace FloatControl
{
	public class Floater : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Set only by DoConstruction. If it stays null, LeavesMouseParent throws inside its try
		/// and returns true, so dragging and resizing do nothing.
		/// </summary>
		private Control mParentControl = null;
		private System.Windows.Forms.Panel mButtonPanel;
		private System.Windows.Forms.Button mButtonClose;
		private System.Windows.Forms.Panel mSizeGrip;
		private System.Windows.Forms.Label mFloatText;
		/// <summary>
		/// Pointer position at the last press, relative to the control that was pressed. Move
		/// handlers measure their offsets from it.
		/// </summary>
		private Point mMouseDownPoint = new Point(20,20);
		private int mMinWidth = 60;
		private int mMinHeigth = 24+12;
		/// <summary>
		/// Height saved on collapse and restored on expand.
		/// </summary>
		private int mOldHi = 60;
		private System.Windows.Forms.Button mBtnMinMax;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True while expanded, false while collapsed to mMinHeigth.
		/// </summary>
		private bool mbMax = true;

		public Floater()
		{
			components = new System.ComponentModel.Container();
			InitializeComponent();
		}

		/// <summary>
		/// Returns false if any layout step throws. With the default 250 by 176 size, the button
		/// panel is 246 wide, the label sits at x 17 and is 246-14-16-8 = 208 wide, the min/max
		/// button sits at x 227, and the grip sits at (234,160).
		/// </summary>
		public bool DoConstruction(System.Windows.Forms.Control Parent)
		{
			try
			{
				mParentControl = Parent;
				mbMax = true;
				// Captured before LoadMinMaxIconAndSetHeight, which sets Height to mOldHi while
				// expanded, so the panel keeps its current height.
				mOldHi = this.Height;
				mButtonClose.Location = new Point(1,1);
				mButtonPanel.Width = this.Width-4;
				mButtonPanel.Location = new Point(2,2);
				this.Controls.Add(mButtonPanel);
				mButtonPanel.Controls.Add(mButtonClose);
				mFloatText.Location = new Point(mButtonClose.Location.X+mButtonClose.Width+2,0);
				mFloatText.Width = mButtonPanel.Width-mButtonClose.Width-mBtnMinMax.Width-8;
				mButtonPanel.Controls.Add(mFloatText);
				mBtnMinMax.Location = new Point(mButtonPanel.Location.X+mButtonPanel.Width-mBtnMinMax.Width-5,1);
				mButtonPanel.Controls.Add(mBtnMinMax);
				mSizeGrip.Location = new Point(this.Width-mSizeGrip.Width,this.Height-mSizeGrip.Height);
				this.Controls.Add(mSizeGrip);
				LoadMinMaxIconAndSetHeight();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public string FloatText
		{
			get
			{
				return this.mFloatText.Text;
			}
			set
			{
				if(value == null)
				{
					this.mFloatText.Text = "";
					return;
				}
				this.mFloatText.Text = value;
			}
		}

		public int FloaterMinWidth
		{
			get
			{
				return mMinWidth;
			}
			set
			{
				// Values below 20 are clamped to 20.
				if(value < 20)
				{
					mMinWidth = 20;
					return;
				}
				mMinWidth = value;
			}
		}

		public int FloaterMinHeigth
		{
			get
			{
				return mMinHeigth;
			}
			set
			{
				if(value < 24+12)
				{
					mMinHeigth = 24+12;
					return;
				}
				mMinHeigth = value;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Floater));
			this.mButtonPanel = new System.Windows.Forms.Panel();
			this.mButtonClose = new System.Windows.Forms.Button();
			this.mSizeGrip = new System.Windows.Forms.Panel();
			this.mFloatText = new System.Windows.Forms.Label();
			this.mBtnMinMax = new System.Windows.Forms.Button();
			// 
			// mButtonPanel
			// 
			this.mButtonPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mButtonPanel.BackColor = System.Drawing.SystemColors.Control;
			this.mButtonPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mButtonPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mButtonPanel.Location = new System.Drawing.Point(487, 17);
			this.mButtonPanel.Name = "mButtonPanel";
			this.mButtonPanel.Size = new System.Drawing.Size(246, 20);
			this.mButtonPanel.TabIndex = 0;
			//
			// mButtonClose
			// 
			this.mButtonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mButtonClose.Location = new System.Drawing.Point(608, 17);
			this.mButtonClose.Name = "mButtonClose";
			this.mButtonClose.Size = new System.Drawing.Size(14, 16);
			this.mButtonClose.TabIndex = 0;
			this.mButtonClose.Text = "X";
			this.mButtonClose.Click += new System.EventHandler(this.mButtonClose_Click);
			// 
			// mSizeGrip
			// 
			this.mSizeGrip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mSizeGrip.BackColor = System.Drawing.Color.Transparent;
			this.mSizeGrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSizeGrip.BackgroundImage")));
			this.mSizeGrip.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.mSizeGrip.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mSizeGrip.Location = new System.Drawing.Point(17, 17);
			this.mSizeGrip.Name = "mSizeGrip";
			this.mSizeGrip.Size = new System.Drawing.Size(16, 16);
			this.mSizeGrip.TabIndex = 0;
			this.mSizeGrip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mSizeGrip_MouseUp);
			this.mSizeGrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mSizeGrip_MouseMove);
			this.mSizeGrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_OnHandle);
			// 
			// mFloatText
			// 
			this.mFloatText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mFloatText.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.mFloatText.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mFloatText.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.mFloatText.Location = new System.Drawing.Point(380, 17);
			this.mFloatText.Name = "mFloatText";
			this.mFloatText.Size = new System.Drawing.Size(200, 20);
			this.mFloatText.TabIndex = 0;
			this.mFloatText.Text = "Test";
			this.mFloatText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.mFloatText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_OverHandle);
			this.mFloatText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_OnHandle);
			// 
			// mBtnMinMax
			// 
			this.mBtnMinMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mBtnMinMax.BackColor = System.Drawing.Color.Transparent;
			this.mBtnMinMax.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.mBtnMinMax.ForeColor = System.Drawing.Color.Transparent;
			this.mBtnMinMax.Location = new System.Drawing.Point(728, 17);
			this.mBtnMinMax.Name = "mBtnMinMax";
			this.mBtnMinMax.Size = new System.Drawing.Size(16, 16);
			this.mBtnMinMax.TabIndex = 0;
			this.mBtnMinMax.Click += new System.EventHandler(this.mBtnMinMax_Click);
			// 
			// Floater
			// 
			this.BackColor = System.Drawing.Color.Moccasin;
			this.Size = new System.Drawing.Size(250, 176);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_OnHandle);

		}
		#endregion

		#region internal Methord;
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
		
		/// <summary>
		/// Loads the embedded up or down icon for the button. When collapsing, it saves the current
		/// height and shrinks the panel to mMinHeigth; when expanding, it restores the saved
		/// height. Returns false on any exception.
		/// </summary>
		private bool LoadMinMaxIconAndSetHeight()
		{
			try
			{
				Icon mIcon = null;
				if(mbMax == true)
				{
					mIcon = new Icon(typeof(Floater),"MyIcons.up.ico");
				}
				else
				{
					mIcon = new Icon(typeof(Floater),"MyIcons.down.ico");
				}
				if(mIcon == null)
				{
					return false;
				}
				this.mBtnMinMax.BackgroundImage = mIcon.ToBitmap();
				if(mbMax == false)
				{
					mOldHi = this.Height;
					this.Height = mMinHeigth;
				}
				else
				{
					this.Height = mOldHi;
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		private bool LeavesMouseParent(System.Windows.Forms.Panel sender,int x,int y)
		{
			try
			{
				if(sender == null)
				{
					return true;
				}
				Control mParent = this.mParentControl;
				Point relativePt = 
					mParent.PointToClient(sender.PointToScreen(new Point(x,y)));
				// Margin in pixels. For a parent client area 400 wide, a point at x 380 exceeds
				// 400-24 = 376, so the method returns true.
				int mCha = 24;
				if(relativePt.X < mParent.ClientRectangle.Left + mCha
					|| relativePt.Y < mParent.ClientRectangle.Top + mCha
					|| relativePt.X > mParent.ClientRectangle.Right - mCha
					|| relativePt.Y > mParent.ClientRectangle.Bottom - mCha)
				{
					return true;
				}								
				return false;
			}
			catch
			{
				return true;
			}
		}
		#endregion
		#region Event Handle;
		private void mButtonClose_Click(object sender, System.EventArgs e)
		{
			this.BringToFront();
			this.Hide();
		}

		private void MouseDown_OnHandle(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e == null || sender == null)
			{
				return;
			}
			this.BringToFront();
			this.mMouseDownPoint.X = e.X;
			this.mMouseDownPoint.Y = e.Y;
		}

		private void MouseMove_OverHandle(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if((e.Button == MouseButtons.Left) 
				&& (this.Parent != null))
			{
				if(LeavesMouseParent(this.mButtonPanel,e.X, e.Y))
				{
					return;
				}
				// The label moves with the panel, so each move event's offset from the press point
				// is the step still to apply.
				this.Left += e.X - mMouseDownPoint.X;
				this.Top += e.Y - mMouseDownPoint.Y;
			}
		}

		private void mSizeGrip_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if((e.Button == MouseButtons.Left) 
				&& (this.Parent != null))
			{
				if(LeavesMouseParent(this.mSizeGrip,e.X, e.Y))
				{
					return;
				}
				// For example, with width 250, a press at x 8 and a move to x 12, newWidth is 254.
				int newWidth = this.Width + (e.X - mMouseDownPoint.X);
				int newHeight = this.Height;
				newHeight += (e.Y - mMouseDownPoint.Y);
				// The comparison is strict, so a size exactly at the minimum is snapped to the
				// minimum.
				bool widthOk = newWidth > mMinWidth ? true: false;
				bool heightOk = newHeight > mMinHeigth ? true: false;
				if(widthOk == true)
				{
					this.Width += e.X - mMouseDownPoint.X;
				}
				else
				{
					this.Width = mMinWidth;
				}
				if(heightOk == true)
				{
					this.Height += (e.Y - mMouseDownPoint.Y);
				}
				else
				{
					this.Height = mMinHeigth;
				}
			}
		}

		private void mSizeGrip_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// On release, a width below 30 or a height below 60 snaps to the configured minimum.
			if(this.Width < 30)
			{
				this.Width = mMinWidth;
			}
			if(this.Height <  (36+24))
			{
				this.Height = mMinHeigth;
			}
		}

		private void mBtnMinMax_Click(object sender, System.EventArgs e)
		{
			this.BringToFront();
			// Flipped before the call, because LoadMinMaxIconAndSetHeight reads the new state.
			mbMax = !mbMax;
			LoadMinMaxIconAndSetHeight();
		}
		#endregion
	}
}
