/*
 * Shows a popup grid of buttons, one per image in the owning MButton's ImageList, and applies the
 * chosen image back to that MButton. The constructor splits the MButton's ToolTips into one text
 * per image, sizes the form, and places PartialButton cells row by row, marking the current image
 * as pushed and version images with an extra painted mark. Clicking a cell sets the MButton's
 * ImageIndex, checks it and raises its Click before closing the popup. Closing on mouse exit
 * depends on btnRect and chocRect, which the MButton computes when the pointer leaves it; the form
 * either closes at once or starts timerClose to check again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;

namespace BeaverMultiButton
{
	/// <summary>
	/// Popup window that shows the alternative images of an MButton as a grid of buttons.
	/// </summary>
	public class ChocolateForm : System.Windows.Forms.Form
	{
		#region construct
		
		/// <summary>
		/// Indexed as [column, line]; cells past the last image stay null, which is why the loops
		/// over it check for null.
		/// </summary>
		private PartialButton[,] mButtons;
		private IContainer components;
		private ImageList mImageList;
		private int mCntLines;
		/// <summary>
		/// Image indices that get the version mark; the MButton's VersionBtns getter never returns
		/// null, so this is always assigned.
		/// </summary>
		public intCollection BtnsOff;
		private MButton mMultibtn;
		private string[] toolTipText;
		
		public ChocolateForm(ImageList imageList, int cntLines, MButton father)
		{
			mImageList = imageList;
			mCntLines = cntLines;
			mMultibtn = father;
			if( father.VersionBtns != null )
				BtnsOff = father.VersionBtns;
			int currIndex = father.ImageIndex;
			int width = mMultibtn.Width;
			int height = mMultibtn.Height;
			int btnWidth = width+1;
			int btnHeigth = height+1;

			int imageWidth = mImageList.ImageSize.Width;
			int imageHeight = mImageList.ImageSize.Height;
			int cntImages = mImageList.Images.Count;
			// With no images the constructor returns before InitializeComponent, so no cells,
			// handlers or close timer are created.
			if( cntImages < 1 ) 
				return;
			toolTipText = new string[cntImages];
			for( int i = 0; i < cntImages; i++ )
				toolTipText[i] = "";
			string chocoTipText = father.ToolTips;
			fillArray(chocoTipText);
			InitializeComponent();
			this.LocationChanged += new EventHandler(chocoLocationChanged);
			this.Load +=new EventHandler(chocoLoad);
			this.MouseLeave += new EventHandler(chocoMouseLeave);
			this.MouseMove += new MouseEventHandler(chocoMouseMoved);
			// Columns are the image count divided by the row count, rounded up once the fraction
			// reaches 0.2; e.g. 7 images over 3 rows gives 2.33 + 0.8 = 3.13, so 3 columns.
			double dvar = (double)cntImages/(double)mCntLines;
			int cntBtns = (int)(dvar+0.8);
			// Small counts override that layout: 2 images become one row of 2, and 3 or 4 images
			// become a 2 by 2 grid.
			switch( cntImages ) 
			{
				case 2:
					mCntLines = 1;
					cntBtns = 2;
					break;

				case 3:
				case 4:
					mCntLines = 2;
					cntBtns = 2;
					break;

				default:
					cntBtns = (int)(dvar+0.8);
					break;
			}
			// Each cell is one pixel larger than the MButton, plus a small margin; e.g. a 24x24
			// button with 3 columns and 3 rows gives 25-pixel cells and a 78x78 client area.
			ClientSize = new Size( btnWidth*cntBtns+3, btnHeigth*mCntLines+3 );
			mButtons = new PartialButton [cntBtns, mCntLines];
			int imageIndex = 0;
			for( int lineCounter = 0; lineCounter < mCntLines; lineCounter++ ) 
			{
				// Cells fill row by row, so the cell at (column, line) shows image line * columns
				// + column, and filling stops at the last image even if the grid has spare cells.
				for( int colCounter = 0; colCounter < cntBtns && imageIndex < cntImages; imageIndex++, colCounter++ ) 
				{
					mButtons[colCounter, lineCounter] = new PartialButton(imageIndex);
					mButtons[colCounter, lineCounter].Size = new Size(width +1,height+1);
					mButtons[colCounter, lineCounter].Location = new Point(colCounter*(btnWidth)+2, lineCounter*(btnHeigth)+2);
					mButtons[colCounter, lineCounter].ImageList = mImageList;
					mButtons[colCounter, lineCounter].ImageIndex = imageIndex;
					mButtons[colCounter, lineCounter].FlatStyle = FlatStyle.Flat;
					mButtons[colCounter, lineCounter].ForeColor = Color.Transparent;
					mButtons[colCounter, lineCounter].myToolTip.SetToolTip(mButtons[colCounter, lineCounter], toolTipText[imageIndex]);
					mButtons[colCounter, lineCounter].Enabled = mMultibtn.ItemsGetEnable(imageIndex);
					// A cell whose image index appears in BtnsOff gets an extra Paint handler that
					// draws the version mark.
					if( BtnsOff != null )
					{
						foreach( intObj idx in BtnsOff )
							if( mButtons[colCounter, lineCounter].ImageIndex == idx.mVal )
								mButtons[colCounter, lineCounter].Paint += new PaintEventHandler(PartialBtn_PaintVersion);
					}
					// The cell for the MButton's current image starts in the sunken pushed state.
					if( mButtons[colCounter, lineCounter].ImageIndex == currIndex )
					{
						mButtons[colCounter, lineCounter].pushed = true;
						mButtons[colCounter, lineCounter].myToolTip.SetToolTip(mButtons[colCounter, lineCounter], toolTipText[currIndex]);
					}
					mButtons[colCounter, lineCounter].Click += new EventHandler(chocoClick);
					mButtons[colCounter, lineCounter].MouseLeave += new EventHandler(chocoMouseLeave);
					this.Controls.Add(mButtons[colCounter, lineCounter]);
				}
			}
		}
		public void StartCloseTimer()
		{
			timerClose.Start();
		}
		

		
		private void chocoLoad(object sender, EventArgs e)
		{
		}
		private void chocoLocationChanged(object sender, EventArgs e)
		{

		}
		private void chocoMouseMoved(object sender, MouseEventArgs e)
		{
		}
		private void chocoMouseLeave(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Splits the text on '\n', one line per image; e.g. "Red\nGreen\nBlue" with two images
		/// gives "Red" and "Green", and the second newline stops the loop because its index would
		/// pass the last image.
		/// </summary>
		private void fillArray(string arrayText)
		{
			int index = 0;
			
			for( int i = 0; i < arrayText.Length; i++ )
			{
				char c = arrayText[i];
				if( c == '\n' )
				{
					index++;
					if( index > (mImageList.Images.Count-1) )
						return;
				}
				else
					toolTipText[index] += c.ToString();
			}
		}

		#endregion construct

		
		#region enums and struct
		#endregion enums and struct
		#region public and protected members
		#endregion public and protected members
		#region private and internal members

		#region Windows Form Designer generated code code
		private System.Windows.Forms.Timer timerClose;
		
#pragma warning disable IDE0067 // Dispose objects before losing scope
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerClose = new System.Windows.Forms.Timer(this.components);

			this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);

			//
			// ChocolateForm
			//
#pragma warning restore IDE0067 // Dispose objects before losing scope
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(56, 48);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ChocolateForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

			this.Load +=new EventHandler(ChocolateForm_Load);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns timerClose, so disposing it also disposes the timer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		/// <summary>
		/// CallClick runs the MButton's own Click handlers as well as any others, so its sibling
		/// unchecking happens before this popup closes.
		/// </summary>
		private void chocoClick(object sender, EventArgs e)
		{
			PartialButton b = (PartialButton) sender;
			mMultibtn.ImageIndex = b.mImageIndex;
			mMultibtn.Text = "";
			mMultibtn.Checked = true;
			mMultibtn.CallClick(e);
			this.Close();
			this.DestroyHandle();
		}
		/// <summary>
		/// Keeps the popup open while the pointer is over the button, the strip linking it to the
		/// popup, or the popup itself, and closes it once the pointer is outside both.
		/// </summary>
		private void timerClose_Tick(object sender, System.EventArgs e)
		{
			if( !mMultibtn.btnRect.Contains(Control.MousePosition) )
				if( !mMultibtn.chocRect.Contains(Control.MousePosition) )
				{
					timerClose.Stop();
					this.Close();
				}
		}

		/// <summary>
		/// A negative index, or one the array cannot supply, returns the fallback text rather than
		/// throwing.
		/// </summary>
		public string GetTipText( int index )
		{
			try
			{
				if( index < 0 ) 
					return "No tooltyp";
				else 
					return toolTipText[index];
			}
			catch
			{
				return "No tooltyp";
			}
		}
		private void ChocolateForm_Load(object sender, EventArgs e)
		{
			this.BringToFront();
		}
		/// <summary>
		/// Draws the mark on the Graphics of the cell being painted, once for each non-null enabled
		/// cell, taking each cell's location minus the 2-pixel margin as its origin.
		/// </summary>
		private void PartialBtn_PaintVersion(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			foreach( PartialButton b in mButtons )
				if( b != null && b.Enabled )
				{
					int index = 4;
					int v = 5;
					int off = 1;
					int btnX = b.Location.X - 2;
					int btnY = b.Location.Y - 2;
					// The mark is a black triangle with a crossbar, redrawn in white one pixel
					// over for an etched look; for a 25x25 cell at origin 0 the points are (3,21),
					// (11,4), (20,21) and the bar runs (7,16) to (17,16).
					Point p1 = new Point(btnX+index-off, btnY+b.Height-index);
					Point p2 = new Point(btnX+b.Width/2-off, btnY+index);
					Point p3 = new Point(btnX+b.Width-index-off, p1.Y);
					Point p4 = new Point(p1.X+index, p1.Y-v);
					Point p5 = new Point(p3.X-index+off, p3.Y-v);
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
		/// <summary>
		/// A flat button that remembers its image index and draws its own raised hover border and
		/// sunken pushed border.
		/// </summary>
		public class PartialButton : Button
		{
			public int mImageIndex = -1;
			public ToolTip myToolTip;
			bool mbPushed;
			bool mbSelected;
			
			private void InitializeComponent()
			{
			}
			
			public PartialButton(int imageIndex)
			{
				mImageIndex = imageIndex;	
				myToolTip = new ToolTip();
				this.MouseHover += new EventHandler(PartialButton_MouseHover);
				this.Paint += new PaintEventHandler(PartialButton_Paint);
				this.MouseLeave += new EventHandler(PartialButton_MouseLeave);
				
			}
		
			void PartialButton_MouseHover(object sender, EventArgs e)
			{
				isSelected = true;
			}
		
			/// <summary>
			/// Leaving a cell closes the popup at once when the pointer is outside both rectangles;
			/// otherwise it starts the form's close timer. Any exception, such as a parent that is
			/// not a ChocolateForm, is logged.
			/// </summary>
			void PartialButton_MouseLeave(object sender, EventArgs e)
			{
				isSelected = false;
				try 
				{
					ChocolateForm frm = (ChocolateForm)Parent;
					if( !frm.mMultibtn.btnRect.Contains(Control.MousePosition) )
						if( !frm.mMultibtn.chocRect.Contains(Control.MousePosition) )
							frm.Close();
						else
							frm.StartCloseTimer();
					else
						frm.StartCloseTimer();
				} 
				catch( Exception exc )
				{
					Globals.AddError(exc);
				}
			}

			/// <summary>
			/// A disabled cell is washed over with the parent's back colour and gets no border;
			/// when a cell is both pushed and hovered, the raised border is drawn last and shows.
			/// </summary>
			void PartialButton_Paint(object sender, PaintEventArgs e)
			{
				if( !Enabled )
				{
					Graphics g = e.Graphics;
					Color c = Parent.BackColor;
					// Only the alpha is halved, so the fill is the parent colour at half opacity.
					Brush b = new SolidBrush(Color.FromArgb((int)(0.5*c.A),(int)(c.R),(int)(c.G),(int)(c.B)));
					g.FillRectangle(b, 1, 1, Width-1, Height-1);
					return;
				}
				if( mbPushed ) 
				{
					int border = 0;
					Graphics g =e.Graphics;
					g.DrawLine(Pens.Black, border, border, border, this.Height-border-1); // left
					g.DrawLine(Pens.White, border, this.Height-border-1, this.Width-border-1, this.Height-border-1); // bund
					g.DrawLine(Pens.White, this.Width-border-1, this.Height-border-1, this.Width-border-1, border); //right
					g.DrawLine(Pens.Black, this.Width-border-1, border, border, border); //top
				}
				if( mbSelected ) 
				{
					int border = 0;
					Graphics g = e.Graphics;
					g.DrawLine(Pens.White, border, border, border, this.Height-border-1); // left
					g.DrawLine(Pens.Black, border, this.Height-border-1, this.Width-border-1, this.Height-border-1); // bund
					g.DrawLine(Pens.Black, this.Width-border-1, this.Height-border-1, this.Width-border-1, border); //right
					g.DrawLine(Pens.White, this.Width-border-1, border, border, border); //top
				}
			}
			/// <summary>
			/// Setting either flag invalidates the cell so the border is redrawn.
			/// </summary>
			public System.Boolean pushed
			{
				set 
				{
					mbPushed = value;
					this.Invalidate();
				}
				get{ return mbPushed;}
			}

			public System.Boolean isSelected
			{
				set 
				{
					mbSelected = value;
					this.Invalidate();
				}
				get{ return mbSelected;}
			}

		}
		#endregion private and internal methodes
	}
}
