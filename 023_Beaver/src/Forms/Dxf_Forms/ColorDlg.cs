/*
 * A modal color picker built from 16x16 PictureBox swatches, where the selected swatch has a
 * FixedSingle border and the others Fixed3D. One constructor keeps the sixteen designer swatches
 * and preselects one by color name. The other removes them and lays out swatches made from the
 * caller's array. Clicks move the selection through the shared currentBox field, and TheColor
 * reads back its BackColor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Forms.Dxf_Forms
{
	public class ColorDlg : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//
		//
		//
		private System.Windows.Forms.PictureBox Red;
		private System.Windows.Forms.PictureBox Black;
		private System.Windows.Forms.PictureBox Gray;
		private System.Windows.Forms.PictureBox Olive;
		private System.Windows.Forms.PictureBox Green;
		private System.Windows.Forms.PictureBox Fuchsia;
		private System.Windows.Forms.PictureBox Puple;
		private System.Windows.Forms.PictureBox Navy;
		private System.Windows.Forms.PictureBox Blue;
		private System.Windows.Forms.PictureBox Maroon;
		private System.Windows.Forms.PictureBox Teal;
		private System.Windows.Forms.PictureBox Lime;
		private System.Windows.Forms.PictureBox Aqua;
		private System.Windows.Forms.PictureBox Yellow;
		private System.Windows.Forms.PictureBox Silver;
		private System.Windows.Forms.PictureBox White;
		private DevComponents.DotNetBar.ButtonX btnOK;
		/// <summary>
		/// The marked swatch. In the array constructor it stays null when no entry equals the given
		/// color, so TheColor falls back to Black.
		/// </summary>
		private System.Windows.Forms.PictureBox currentBox;

		public ColorDlg(Color color)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitTheColorBox(color);
		}

		public ColorDlg(Color color, Color[] colors)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Removed swatches stay referenced by their fields, so Black.BackColor remains
			// readable as the fallback.
			this.Controls.Remove(Red);
			this.Controls.Remove(Black);
			this.Controls.Remove(Gray);
			this.Controls.Remove(Olive);
			this.Controls.Remove(Green);
			this.Controls.Remove(Fuchsia);
			this.Controls.Remove(Puple);
			this.Controls.Remove(Navy);
			this.Controls.Remove(Blue);
			this.Controls.Remove(Maroon);
			this.Controls.Remove(Teal);
			this.Controls.Remove(Lime);
			this.Controls.Remove(Aqua);
			this.Controls.Remove(Yellow);
			this.Controls.Remove(Silver);
			this.Controls.Remove(White);

			//
			//
			//
			int horizontal = 0, rows = 1;
			Point p = new Point(12, 5);
			bool fix = false;

			for(int i = 0; i < colors.Length; i++)
			{
				// Color equality also compares name and known-color state, so Color.Red does not
				// match Color.FromArgb(255, 0, 0). With duplicate matches, each gets the single
				// border and currentBox ends at the last one.
				if(colors[i] == color)
				{
					fix = true;
				}
				this.Controls.Add(CreatePicBox(colors[i], p, fix));
				fix = false;
				// Seven swatches fit in a row, 21 px apart (16 plus 5 gap). The seventh sits at x
				// = 12 + 6 * 21 = 138, and the next row starts at x 12, y 26.
				if(horizontal == 6)
				{
					p = new Point(12, p.Y + 16 + 5);
					horizontal = 0;
					rows++;
				}
				else
				{
					p = new Point(p.X + 16 + 5, p.Y);
					horizontal++;
				}
			}

			// The height grows with the rows. For example, 10 colors give rows = 2 and p.Y = 26,
			// so the height is 82 plus the OK button height.
			this.Size = new Size(Size.Width, p.Y + 24 + rows * 16 + btnOK.Height);
		}

		private PictureBox CreatePicBox(Color c, Point p, bool fix)
		{
			PictureBox box = new PictureBox();
			box.BackColor = c;
			box.Size = new Size(16, 16);
			box.Location = p;
			box.Click += new EventHandler(Color_Click);

			if(fix)
			{
				box.BorderStyle = BorderStyle.FixedSingle;
				currentBox = box;
			}
			else
			{
				box.BorderStyle = BorderStyle.Fixed3D;
			}

			return box;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorDlg));
			this.Red = new System.Windows.Forms.PictureBox();
			this.Olive = new System.Windows.Forms.PictureBox();
			this.Green = new System.Windows.Forms.PictureBox();
			this.Fuchsia = new System.Windows.Forms.PictureBox();
			this.Puple = new System.Windows.Forms.PictureBox();
			this.Navy = new System.Windows.Forms.PictureBox();
			this.Blue = new System.Windows.Forms.PictureBox();
			this.Maroon = new System.Windows.Forms.PictureBox();
			this.Teal = new System.Windows.Forms.PictureBox();
			this.Lime = new System.Windows.Forms.PictureBox();
			this.Aqua = new System.Windows.Forms.PictureBox();
			this.Yellow = new System.Windows.Forms.PictureBox();
			this.Black = new System.Windows.Forms.PictureBox();
			this.Gray = new System.Windows.Forms.PictureBox();
			this.Silver = new System.Windows.Forms.PictureBox();
			this.White = new System.Windows.Forms.PictureBox();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.Red)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Olive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Green)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Fuchsia)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Puple)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Navy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Blue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Maroon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Teal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Lime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Aqua)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Yellow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Black)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Gray)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Silver)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.White)).BeginInit();
			this.SuspendLayout();
			// 
			// Red
			// 
			this.Red.BackColor = System.Drawing.Color.Red;
			this.Red.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Red, "Red");
			this.Red.Name = "Red";
			this.Red.TabStop = false;
			this.Red.Click += new EventHandler(Color_Click);
			// 
			// Olive
			// 
			this.Olive.BackColor = System.Drawing.Color.Olive;
			this.Olive.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Olive, "Olive");
			this.Olive.Name = "Olive";
			this.Olive.TabStop = false;
			this.Olive.Click += new EventHandler(Color_Click);
			// 
			// Green
			//  
			this.Green.BackColor = System.Drawing.Color.Green;
			this.Green.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Green, "Green");
			this.Green.Name = "Green";
			this.Green.TabStop = false;
			this.Green.Click += new EventHandler(Color_Click);
			// 
			// Fuchsia
			// 
			this.Fuchsia.BackColor = System.Drawing.Color.Fuchsia;
			this.Fuchsia.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Fuchsia, "Fuchsia");
			this.Fuchsia.Name = "Fuchsia";
			this.Fuchsia.TabStop = false;
			this.Fuchsia.Click += new EventHandler(Color_Click);
			// 
			// Puple
			// 
			this.Puple.BackColor = System.Drawing.Color.Purple;
			this.Puple.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Puple, "Puple");
			this.Puple.Name = "Puple";
			this.Puple.TabStop = false;
			this.Puple.Click += new EventHandler(Color_Click);
			// 
			// Navy
			// 
			this.Navy.BackColor = System.Drawing.Color.Navy;
			this.Navy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Navy, "Navy");
			this.Navy.Name = "Navy";
			this.Navy.TabStop = false;
			this.Navy.Click += new EventHandler(Color_Click);
			// 
			// Blue
			// 
			this.Blue.BackColor = System.Drawing.Color.Blue;
			this.Blue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Blue, "Blue");
			this.Blue.Name = "Blue";
			this.Blue.TabStop = false;
			this.Blue.Click += new EventHandler(Color_Click);
			// 
			// Maroon
			// 
			this.Maroon.BackColor = System.Drawing.Color.Maroon;
			this.Maroon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Maroon, "Maroon");
			this.Maroon.Name = "Maroon";
			this.Maroon.TabStop = false;
			this.Maroon.Click += new EventHandler(Color_Click);
			// 
			// Teal
			// 
			this.Teal.BackColor = System.Drawing.Color.Teal;
			this.Teal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Teal, "Teal");
			this.Teal.Name = "Teal";
			this.Teal.TabStop = false;
			this.Teal.Click += new EventHandler(Color_Click);
			// 
			// Lime
			// 
			this.Lime.BackColor = System.Drawing.Color.Lime;
			this.Lime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Lime, "Lime");
			this.Lime.Name = "Lime";
			this.Lime.TabStop = false;
			this.Lime.Click += new EventHandler(Color_Click);
			// 
			// Aqua
			// 
			this.Aqua.BackColor = System.Drawing.Color.Aqua;
			this.Aqua.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Aqua, "Aqua");
			this.Aqua.Name = "Aqua";
			this.Aqua.TabStop = false;
			this.Aqua.Click += new EventHandler(Color_Click);
			// 
			// Yellow
			// 
			this.Yellow.BackColor = System.Drawing.Color.Yellow;
			this.Yellow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Yellow, "Yellow");
			this.Yellow.Name = "Yellow";
			this.Yellow.TabStop = false;
			this.Yellow.Click += new EventHandler(Color_Click);
			// 
			// Black
			// 
			this.Black.BackColor = System.Drawing.Color.Black;
			this.Black.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Black, "Black");
			this.Black.Name = "Black";
			this.Black.TabStop = false;
			this.Black.Click += new EventHandler(Color_Click);
			// 
			// Gray
			// 
			this.Gray.BackColor = System.Drawing.Color.Gray;
			this.Gray.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Gray, "Gray");
			this.Gray.Name = "Gray";
			this.Gray.TabStop = false;
			this.Gray.Click += new EventHandler(Color_Click);
			// 
			// Silver
			// 
			this.Silver.BackColor = System.Drawing.Color.Silver;
			this.Silver.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Silver, "Silver");
			this.Silver.Name = "Silver";
			this.Silver.TabStop = false;
			this.Silver.Click += new EventHandler(Color_Click);
			// 
			// White
			// 
			this.White.BackColor = System.Drawing.Color.White;
			this.White.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.White, "White");
			this.White.Name = "White";
			this.White.TabStop = false;
			this.White.Click += new EventHandler(Color_Click);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			// 
			// ColorDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(btnOK);
			this.Controls.Add(White);
			this.Controls.Add(Silver);
			this.Controls.Add(Gray);
			this.Controls.Add(Black);
			this.Controls.Add(Yellow);
			this.Controls.Add(Aqua);
			this.Controls.Add(Lime);
			this.Controls.Add(Teal);
			this.Controls.Add(Maroon);
			this.Controls.Add(Blue);
			this.Controls.Add(Navy);
			this.Controls.Add(Puple);
			this.Controls.Add(Fuchsia);
			this.Controls.Add(Green);
			this.Controls.Add(Olive);
			this.Controls.Add(Red);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ColorDlg";
			this.ShowIcon = false;
			((System.ComponentModel.ISupportInitialize)(this.Red)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Olive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Green)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Fuchsia)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Puple)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Navy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Blue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Maroon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Teal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Lime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Aqua)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Yellow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Black)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Gray)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Silver)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.White)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Restores the old swatch's 3D border before marking the clicked one. A sender that is not
		/// a PictureBox fails the cast and is logged.
		/// </summary>
		private void Color_Click(object sender, EventArgs e)
		{
			try
			{
				if(sender == null)
					return;
				//
				//
				//
				if(currentBox != null)
				{
					currentBox.BorderStyle = BorderStyle.Fixed3D;
				}
				currentBox = (PictureBox)sender;
				currentBox.BorderStyle = BorderStyle.FixedSingle;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		//
		//
		//
		public Color TheColor
		{
			get
			{
				if(currentBox == null)
					return Black.BackColor;
				return currentBox.BackColor;
			}
		}

		private void InitTheColorBox(Color color)
		{
			// Matches Color.Name, so only named known colors preselect. A FromArgb color's name is
			// its hex value and falls to Black. "Purple" maps to the Puple field.
			switch(color.Name)
			{
				case "Red":
					{
						currentBox = Red;
						break;
					}
				case "Maroon":
					{
						currentBox = Maroon;
						break;
					}
				case "Blue":
					{
						currentBox = Blue;
						break;
					}
				case "Navy":
					{
						currentBox = Navy;
						break;
					}
				case "Teal":
					{
						currentBox = Teal;
						break;
					}
				case "Aqua":
					{
						currentBox = Aqua;
						break;
					}
				case "Purple":
					{
						currentBox = Puple;
						break;
					}
				case "Fuchsia":
					{
						currentBox = Fuchsia;
						break;
					}
				case "Green":
					{
						currentBox = Green;
						break;
					}
				case "Olive":
					{
						currentBox = Olive;
						break;
					}
				case "Lime":
					{
						currentBox = Lime;
						break;
					}
				case "Yellow":
					{
						currentBox = Yellow;
						break;
					}
				case "Gray":
					{
						currentBox = Gray;
						break;
					}
				case "Silver":
					{
						currentBox = Silver;
						break;
					}
				case "White":
					{
						currentBox = White;
						break;
					}
				default:
					{
						currentBox = Black;
						break;
					}
			}
			// Every designer swatch starts as Fixed3D, so this single border is what shows the
			// preselection.
			currentBox.BorderStyle = BorderStyle.FixedSingle;
		}
	}//ColorDlg
}//namespace Beaver.Forms.Dxf_Forms
