/*
 * Provides a button that can switch between several images and acts like a radio button among
 * MButtons in the same panels. Hovering a button with at least two images starts a 200 ms timer
 * that opens a ChocolateForm beside it. The popup reads this button's ToolTips, per-image enable
 * flags, version indices and the btnRect/chocRect pair, and a choice there sets ImageIndex and
 * raises Click through CallClick. Clicking checks this button and unchecks non-toggle sibling
 * MButtons, while a toggle button found under a form only flips its own state. Painting adds
 * custom borders, a corner triangle when more images exist, and a version mark.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.CodeDom.Compiler;
using BeaverDll.Common;

namespace BeaverMultiButton
{
	/// <summary>
	/// Button that offers several images in a popup and behaves like a radio button among its siblings.
	/// </summary>
	public class MButton: System.Windows.Forms.Button
	{		
		/// <summary>
		/// Exposes the protected OnClick so the popup can raise this button's Click after a choice.
		/// </summary>
		public void CallClick(EventArgs e)
		{
			this.OnClick(e);
		}
		#region construct
		/// <summary>
		/// Row count handed to the popup, which overrides it for 2 to 4 images.
		/// </summary>
		int mLines = 3;
		private System.ComponentModel.IContainer components;
		ChocolateForm mChocolateForm;
		/// <summary>
		/// Screen rectangles computed when the pointer leaves; the popup reads them through btnRect
		/// and chocRect to decide whether to close.
		/// </summary>
		Rectangle mBtnRect;
		Rectangle mChocRect;		
		string mTipText="";
		string mOwnTText;
		bool mbSelected;
		bool mbPushed;
		bool mbToggle;
		intCollection mVersionBtnIDX;
		/// <summary>
		/// One flag per image, 1 for enabled and 0 for disabled; while null, every image counts as
		/// enabled.
		/// </summary>
		intCollection mEnables;
		public MButton()
		{
			InitializeComponent();
			mVersionBtnIDX = new intCollection();
		}
		#endregion construct

		#region enums and struct
		#endregion enums and struct
		#region public and protected members

		#endregion public and protected members
		#region private and internal members
		/// <summary>
		/// Builds the popup only once per opening, then stops the timer so later ticks do nothing.
		/// </summary>
		private void myTimerTicks(object obj, EventArgs ea)
		{
			if( mChocolateForm == null )
			{
				mChocolateForm = new ChocolateForm(ImageList, mLines, this);
				mChocolateForm.Closing += new CancelEventHandler(chocoClosing);
				Point p = Location;
				// (Width + 1, 0) in client coordinates puts the popup's top-left just right of the
				// button and level with its top.
				p.X = Size.Width+1;	
				p.Y = Size.Height-Size.Height;	
				p = PointToScreen(p);
				mChocolateForm.Location = p;
				setTipText();
				myTickerOpen.Stop();
				mChocolateForm.ShowInTaskbar = false;
				mChocolateForm.Show();
			}
		}
		private System.Windows.Forms.Timer myTickerOpen;
		private System.Windows.Forms.ToolTip mToolTip;
		/// <summary>
		/// Sets the hover flag that paintSelected draws as a raised border.
		/// </summary>
		public bool Unchecked
		{
			set 
			{
				mbSelected = value;
				Invalidate();
			}
			get{ return mbSelected;}
		}
		/// <summary>
		/// Sets the pushed flag that paintPushed draws as a sunken border.
		/// </summary>
		public bool Checked
		{
			set 
			{
				mbPushed = value;
				Invalidate();
			}
			get{ return mbPushed;}
		}
		public Rectangle btnRect
		{
			get
			{
				return new Rectangle(mBtnRect.X, mBtnRect.Y, mBtnRect.Width, mBtnRect.Height);
			}
		}
		public Rectangle chocRect
		{
			get
			{
				return new Rectangle(mChocRect.X, mChocRect.Y, mChocRect.Width, mChocRect.Height);
			}
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MButton));
			this.myTickerOpen = new System.Windows.Forms.Timer(this.components);
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// myTickerOpen
			// 
			
			this.myTickerOpen.Interval = 200;
			this.myTickerOpen.Tick += new EventHandler(myTimerTicks);
			// 
			// mToolTip
			// 
			
			mToolTip.AutoPopDelay = 5000;
			mToolTip.InitialDelay = 500;
			mToolTip.ReshowDelay = 100;
			mToolTip.ShowAlways = true;
			// 
			// MButton
			// 
			
			resources.ApplyResources(this, "$this");
			this.ForeColor = Color.Transparent;
			this.MouseLeave+=new EventHandler(myMouseLeave);
			this.Paint +=new PaintEventHandler(multiBtn_Paint);
			this.MouseMove+=new MouseEventHandler(myMouseMoved);
			this.Click +=new EventHandler(multiBtnClick);
			this.MouseHover +=new EventHandler(onMyMouseHover);
			this.MouseEnter +=new EventHandler(myMouseEnter);
			this.ResumeLayout(false);

		}
		public string ToolTips
		{
			get{ return mTipText;}
			set{mTipText = value;}
		}
		public bool isToggle
		{
			get{ return mbToggle;}
			set{mbToggle = value;}
		}
		/// <summary>
		/// Never returns null; when the field is null, an empty collection is returned.
		/// </summary>
		public intCollection VersionBtns
		{
			get
			{
				if( this.mVersionBtnIDX != null )
					return this.mVersionBtnIDX;
				else
					return new intCollection();
			}
			set{ mVersionBtnIDX = value;}
		}
		/// <summary>
		/// Index -1 rebuilds the list with one entry per image, all set to the given state, and
		/// leaves it empty when there is no ImageList. Exceptions, such as an index below -1, are
		/// swallowed.
		/// </summary>
		public void ItemsSetEnable( int index, bool enable )
		{
			try
			{
				if( index == -1 )
				{
					mEnables = null;
					if( mEnables == null)
						mEnables = new intCollection();
					int uint_Em_enable = 0;
					if( enable )
						uint_Em_enable = 1;
					if( ImageList != null && ImageList.Images != null)
					{
						int max = ImageList.Images.Count;
						for( int i = 0; i < max; i++ )
							mEnables.Add(uint_Em_enable);
					}
					return;
				}
				if( mEnables == null)
					mEnables = new intCollection();
				// Missing entries are filled as enabled; e.g. an empty list with ItemsSetEnable(3,
				// false) becomes 1, 1, 1, 0.
				if( index >= mEnables.Count )
				{
					for( int i = mEnables.Count; i <= index; i++ )
						mEnables.Add(1);
				}
				if( enable )
					mEnables[index].mVal = 1;
				else
					mEnables[index].mVal = 0;
			}
			catch
			{
				return;
			}
		}
		/// <summary>
		/// Any null list, out-of-range index or exception counts as enabled.
		/// </summary>
		public bool ItemsGetEnable( int index)
		{
			try
			{
				// 
				// If the indexCollection is null retunr true; 
				// 
				if( mEnables == null )
					return true;
				// 
				// If the index is not valid return true. 
				// If the index is out of range return true; 
				// 
				if( index < 0 || index >= mEnables.Count )
					return true;
				// 
				// Return the state (true or false) of the object. 
				// 
				return mEnables[index].mVal == 1;
			}
			catch
			{
			}
			return true;
		}

		private void onMyMouseHover(object sender, EventArgs ea)
		{
		}

		private void myMouseMoved(object sender, MouseEventArgs mea)
		{
		}

		/// <summary>
		/// With fewer than two images no popup opens, so the button's own ToolTips text is shown
		/// directly.
		/// </summary>
		private void myMouseEnter(object sender, System.EventArgs e)
		{
			Unchecked = true;
			if( mChocolateForm == null && ImageList != null && ImageList.Images.Count>1)
			{
				myTickerOpen.Start();
			}
			if( ImageList == null || ImageList.Images.Count < 2 )
			{
				mOwnTText = ToolTips;
				mToolTip.SetToolTip(this, mOwnTText);
			}
		}

		/// <summary>
		/// Leaving closes the popup only if the pointer is outside both the popup and the strip
		/// linking them; otherwise the popup's close timer decides later.
		/// </summary>
		private void myMouseLeave(object sender, System.EventArgs e)
		{
			Unchecked = false;
			myTickerOpen.Stop();
			{
				if( mChocolateForm != null )
				{
					mChocRect   = mChocolateForm.RectangleToScreen(mChocolateForm.ClientRectangle);
					Rectangle btnRect = this.RectangleToScreen(this.ClientRectangle);
					Point topLeftBtn = new Point(btnRect.X, btnRect.Y);
					// The strip runs from the button's left edge to 3 pixels past the popup's
					// client area, with the button's height; e.g. a button at x 100 and a popup
					// client area at x 130 gives width 33.
					int width = mChocRect.X-topLeftBtn.X+3;
					int height = this.Height;
					mBtnRect = new Rectangle(topLeftBtn, new Size(width, height));
					if( !mChocRect.Contains(Control.MousePosition))
					{ 
						if( !mBtnRect.Contains(Control.MousePosition))
						{
							mChocolateForm.Close();
						
							mChocolateForm = null;
						}
						else
						{
							mChocolateForm.StartCloseTimer();
						}
					}
					else
					{
						mChocolateForm.StartCloseTimer();
					}
				}
			}
		}

		/// <summary>
		/// Clearing the reference lets the next hover build a fresh popup.
		/// </summary>
		private void chocoClosing(object sender, CancelEventArgs e)
		{
			if( mChocolateForm != null )
				mChocolateForm = null;
		}

		/// <summary>
		/// Unchecks every non-toggle MButton other than this one in the panel and its nested
		/// panels.
		/// </summary>
		private void DoUncheck(Panel panel)
		{
			if( panel != null)
			{
				if (panel is HowPanel && !isToggle )
				{
					bool found = false;
					foreach(object o in panel.Controls)
						if( o == this )
						{
							found = true;
							break;
						}
					// A HowPanel that does not directly hold this button has all its controls
					// removed before the scan.
					if(!found)
						panel.Controls.Clear();
				}
				foreach(System.Windows.Forms.Control c in panel.Controls )
				{
					if ( c is MButton)
					{
						MButton b = (MButton) c;
						if( !b.isToggle && b != this)
							(b).Checked = false;
					}
					if ( c is Panel)
						DoUncheck((Panel) c );
				}
			}
		}

		/// <summary>
		/// Only panels directly on the form are scanned, so MButtons placed straight on the form
		/// are not unchecked.
		/// </summary>
		private void DoUncheck(Form form)
		{
			foreach(System.Windows.Forms.Control c in form.Controls )
			{
				if ( c is Panel)
					DoUncheck((Panel) c );
			}
		}
		
		/// <summary>
		/// Walks up the parent chain to the nearest Form, or returns null when there is none.
		/// </summary>
		private System.Windows.Forms.Control Find_MDI_Parent(System.Windows.Forms.Control  current)
		{
			Control parent = current.Parent;
			if( parent == null )
				return null;
			if ( parent is Form )
				return parent;
			else
				return Find_MDI_Parent(parent);
		}
		void paintSelected( Graphics g )
		{
			int border = 0;
			g.DrawLine(Pens.White, border, border, border, this.Height-border-1); // left
			g.DrawLine(Pens.Black, border, this.Height-border-1, this.Width-border-1, this.Height-border-1); // bund
			g.DrawLine(Pens.Black, this.Width-border-1, this.Height-border-1, this.Width-border-1, border); //right
			g.DrawLine(Pens.White, this.Width-border-1, border, border, border); //top
		}
		void paintPushed( Graphics g )
		{
			int border = 0;
			g.DrawLine(Pens.Black, border, border, border, this.Height-border-1); // left
			g.DrawLine(Pens.White, border, this.Height-border-1, this.Width-border-1, this.Height-border-1); // bund
			g.DrawLine(Pens.White, this.Width-border-1, this.Height-border-1, this.Width-border-1, border); //right
			g.DrawLine(Pens.Black, this.Width-border-1, border, border, border); //top
		}
		/// <summary>
		/// The mark is drawn only when the current ImageIndex appears in the version list, using
		/// the same shape as the popup's version mark.
		/// </summary>
		void paintVersion(Graphics g)
		{
			if( g != null )
			{
				int index = 4;
				int v = 5;
				int off = 1;
				int btnX = this.ClientRectangle.X;
				int btnY = this.ClientRectangle.Y;
				Point p1 = new Point(btnX+index-off, btnY+this.Height-index);
				Point p2 = new Point(btnX+this.Width/2-off, btnY+index);
				Point p3 = new Point(btnX+this.Width-index-off, p1.Y);
				Point p4 = new Point(p1.X+index, p1.Y-v);
				Point p5 = new Point(p3.X-index+off, p3.Y-v);
				if( mVersionBtnIDX != null )
					foreach(intObj idx in mVersionBtnIDX)
						if( this.ImageIndex == idx.mVal )
						{
							g.DrawLine(Pens.Black, p1, p2);
							g.DrawLine(Pens.Black, p2, p3);
							g.DrawLine(Pens.Black, p4, p5);
							p1.X+=off;
							p2.X+=off;
							p3.X+=off;
							p4.Y-=off;
							p5.Y-=off;
							g.DrawLine(Pens.White, p1, p2);
							g.DrawLine(Pens.White, p2, p3);
							g.DrawLine(Pens.White, p4, p5);
						}
			}
		}

		void multiBtn_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			if( !mbToggle )
			{
				if( mbSelected ) 
					paintSelected(g);
				if( mbPushed ) 
					paintPushed(g);
				if( ImageList != null && ImageList.Images.Count >= 2 ) 
				{
					Graphics gs = e.Graphics;
					SolidBrush s = new SolidBrush(Color.Black);
					// The corner triangle's legs are a third of the height; e.g. height 24 gives d
					// = 8 and points (Right-1, 15), (Right-9, 23) and (Right-1, 23).
					int d = this.Height / 3;
					int off = 1;
					Point p1 = new Point(this.ClientRectangle.Right - off, this.ClientRectangle.Bottom - d - off);
					Point p2 = new Point(this.ClientRectangle.Right - d - off, this.ClientRectangle.Bottom - off);
					Point p3 = new Point(this.ClientRectangle.Right - off, this.ClientRectangle.Bottom - off);

					Point [] p = {p1, p2, p3};
					gs.FillPolygon(s, p);
				}
			}
			else
			{
				if( mbSelected ) 
					paintSelected(g);
				if( mbPushed ) 
					paintPushed(g);
			}
			// paint version buttons
			paintVersion(g);
		}

		/// <summary>
		/// An ImageIndex of -1 yields the popup's fallback text.
		/// </summary>
		void setTipText()
		{
			mOwnTText = mChocolateForm.GetTipText(this.ImageIndex);
			mToolTip.SetToolTip(this, mOwnTText);
		}
		/// <summary>
		/// Closes any open popup first, then applies radio or toggle behaviour.
		/// </summary>
		void multiBtnClick(object sender, EventArgs e)
		{
			MButton mb = (MButton) sender;
			if( mChocolateForm != null )
			{
				mChocolateForm.Close();
				mChocolateForm = null;
			}
			Control parent = this.Parent;
			// Inside a HowPanel the button is always checked, even when it is a toggle, and only
			// that panel is scanned.
			if( parent is HowPanel )
			{
				Checked = true;
				DoUncheck((Panel) parent);
				return;
			}
			Control parentForm = Find_MDI_Parent(this);
			if( parentForm != null )
			{
				// Under a form, a non-toggle button is checked and its siblings unchecked, while a
				// toggle button only flips; with no form ancestor nothing changes.
				if( !mb.isToggle ) 
				{
					Checked = true;
					DoUncheck((Form) parentForm);
				}
				else
					Checked = !Checked;
			}
		}
		#endregion private and internal methodes
	}
}
