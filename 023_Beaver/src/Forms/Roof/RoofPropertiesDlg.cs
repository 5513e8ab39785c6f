/*
 * A WinForms dialog for picking four roof drawing colours: batten grid, tile grid, half-tile grid
 * and eaves-point line. Each colour lives only in the BackColor of its swatch label. The
 * constructor loads the swatches from defaultValues when that object exists. Each button passes
 * its swatch colour through GetAnyColor and writes the result back. The read-only properties
 * expose the current swatches, and SaveStandard writes them back into defaultValues.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BeaverDll.Common;

namespace Beaver.Forms.Roof
{
	public class RoofPropertiesDlg : BeaverBaseForm
	{
		private System.Windows.Forms.Label colorlabelBattenGrid;
		private System.Windows.Forms.Label labelColorBattenGrid;
		private System.Windows.Forms.Label colorlabelTileGrid;
		private System.Windows.Forms.Label labelColorTileGrid;
		private System.Windows.Forms.Label labelColorLineEavesPoint;
		private System.Windows.Forms.Label colorlabelLineEavesPoint;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label labelColorHalfTileGrid;
		private System.Windows.Forms.Label colorlabelHalfTileGrid;
		private DevComponents.DotNetBar.ButtonX buColorTileGrid;
		private DevComponents.DotNetBar.ButtonX buColorBattenGrid;
		private DevComponents.DotNetBar.ButtonX buColorLineEavesPoint;
		private DevComponents.DotNetBar.ButtonX buColorHalfTileGrid;

		public RoofPropertiesDlg(MDIParent parent)
			: base(parent)
		{
			InitializeComponent();
			// When defaultValues is null, the swatches keep the colours applied from the form's
			// resources.
			if (defaultValues != null)
			{
				colorlabelBattenGrid.BackColor = defaultValues.mRoofPropertiesDlg.mBattenGridColor;
				colorlabelTileGrid.BackColor = defaultValues.mRoofPropertiesDlg.mTileGridColor;
				colorlabelHalfTileGrid.BackColor = defaultValues.mRoofPropertiesDlg.mHalfTileGridColor;
				colorlabelLineEavesPoint.BackColor = defaultValues.mRoofPropertiesDlg.mLineEavesPointColor;
			}
			// This runs after InitializeComponent, which sets this flag to true, so the later
			// assignment decides the final value.
			buttonFromStandardVisible = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}


		#region Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoofPropertiesDlg));
            this.colorlabelBattenGrid = new System.Windows.Forms.Label();
            this.labelColorBattenGrid = new System.Windows.Forms.Label();
            this.colorlabelTileGrid = new System.Windows.Forms.Label();
            this.labelColorTileGrid = new System.Windows.Forms.Label();
            this.colorlabelLineEavesPoint = new System.Windows.Forms.Label();
            this.labelColorLineEavesPoint = new System.Windows.Forms.Label();
            this.colorlabelHalfTileGrid = new System.Windows.Forms.Label();
            this.labelColorHalfTileGrid = new System.Windows.Forms.Label();
            this.buColorTileGrid = new DevComponents.DotNetBar.ButtonX();
            this.buColorBattenGrid = new DevComponents.DotNetBar.ButtonX();
            this.buColorLineEavesPoint = new DevComponents.DotNetBar.ButtonX();
            this.buColorHalfTileGrid = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // colorlabelBattenGrid
            // 
            resources.ApplyResources(this.colorlabelBattenGrid, "colorlabelBattenGrid");
            this.colorlabelBattenGrid.Name = "colorlabelBattenGrid";
            // 
            // labelColorBattenGrid
            // 
            resources.ApplyResources(this.labelColorBattenGrid, "labelColorBattenGrid");
            this.labelColorBattenGrid.Name = "labelColorBattenGrid";
            // 
            // colorlabelTileGrid
            // 
            resources.ApplyResources(this.colorlabelTileGrid, "colorlabelTileGrid");
            this.colorlabelTileGrid.Name = "colorlabelTileGrid";
            // 
            // labelColorTileGrid
            // 
            resources.ApplyResources(this.labelColorTileGrid, "labelColorTileGrid");
            this.labelColorTileGrid.Name = "labelColorTileGrid";
            // 
            // colorlabelLineEavesPoint
            // 
            resources.ApplyResources(this.colorlabelLineEavesPoint, "colorlabelLineEavesPoint");
            this.colorlabelLineEavesPoint.Name = "colorlabelLineEavesPoint";
            // 
            // labelColorLineEavesPoint
            // 
            resources.ApplyResources(this.labelColorLineEavesPoint, "labelColorLineEavesPoint");
            this.labelColorLineEavesPoint.Name = "labelColorLineEavesPoint";
            // 
            // colorlabelHalfTileGrid
            // 
            resources.ApplyResources(this.colorlabelHalfTileGrid, "colorlabelHalfTileGrid");
            this.colorlabelHalfTileGrid.Name = "colorlabelHalfTileGrid";
            // 
            // labelColorHalfTileGrid
            // 
            resources.ApplyResources(this.labelColorHalfTileGrid, "labelColorHalfTileGrid");
            this.labelColorHalfTileGrid.Name = "labelColorHalfTileGrid";
            // 
            // buColorTileGrid
            // 
            this.buColorTileGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buColorTileGrid.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buColorTileGrid, "buColorTileGrid");
            this.buColorTileGrid.Name = "buColorTileGrid";
            this.buColorTileGrid.Click += new System.EventHandler(this.Click_buColorTileGrid);
            // 
            // buColorBattenGrid
            // 
            this.buColorBattenGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buColorBattenGrid.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buColorBattenGrid, "buColorBattenGrid");
            this.buColorBattenGrid.Name = "buColorBattenGrid";
            this.buColorBattenGrid.Click += new System.EventHandler(this.Click_buColorBattenGrid);
            // 
            // buColorLineEavesPoint
            // 
            this.buColorLineEavesPoint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buColorLineEavesPoint.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buColorLineEavesPoint, "buColorLineEavesPoint");
            this.buColorLineEavesPoint.Name = "buColorLineEavesPoint";
            this.buColorLineEavesPoint.Click += new System.EventHandler(this.buColorLineEavesPoint_Click);
            // 
            // buColorHalfTileGrid
            // 
            this.buColorHalfTileGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buColorHalfTileGrid.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buColorHalfTileGrid, "buColorHalfTileGrid");
            this.buColorHalfTileGrid.Name = "buColorHalfTileGrid";
            this.buColorHalfTileGrid.Click += new System.EventHandler(this.Click_buColorHalfTileGrid);
            // 
            // RoofPropertiesDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.buColorHalfTileGrid);
            this.Controls.Add(this.buColorLineEavesPoint);
            this.Controls.Add(this.buColorBattenGrid);
            this.Controls.Add(this.buColorTileGrid);
            this.Controls.Add(this.labelColorHalfTileGrid);
            this.Controls.Add(this.colorlabelHalfTileGrid);
            this.Controls.Add(this.colorlabelLineEavesPoint);
            this.Controls.Add(this.labelColorLineEavesPoint);
            this.Controls.Add(this.colorlabelTileGrid);
            this.Controls.Add(this.labelColorTileGrid);
            this.Controls.Add(this.colorlabelBattenGrid);
            this.Controls.Add(this.labelColorBattenGrid);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RoofPropertiesDlg";
            this.Controls.SetChildIndex(this.labelColorBattenGrid, 0);
            this.Controls.SetChildIndex(this.colorlabelBattenGrid, 0);
            this.Controls.SetChildIndex(this.labelColorTileGrid, 0);
            this.Controls.SetChildIndex(this.colorlabelTileGrid, 0);
            this.Controls.SetChildIndex(this.labelColorLineEavesPoint, 0);
            this.Controls.SetChildIndex(this.colorlabelLineEavesPoint, 0);
            this.Controls.SetChildIndex(this.colorlabelHalfTileGrid, 0);
            this.Controls.SetChildIndex(this.labelColorHalfTileGrid, 0);
            this.Controls.SetChildIndex(this.buColorTileGrid, 0);
            this.Controls.SetChildIndex(this.buColorBattenGrid, 0);
            this.Controls.SetChildIndex(this.buColorLineEavesPoint, 0);
            this.Controls.SetChildIndex(this.buColorHalfTileGrid, 0);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies each swatch colour into defaultValues, rebuilding it from its A, R, G and B
		/// components. Nothing is written when defaultValues is null.
		/// </summary>
		protected override void SaveStandard()
		{
			if (defaultValues != null)
			{
				Color col = colorlabelBattenGrid.BackColor;
				defaultValues.mRoofPropertiesDlg.mBattenGridColor = new Color();
				defaultValues.mRoofPropertiesDlg.mBattenGridColor = Color.FromArgb(col.A, col.R, col.G, col.B);
				col = colorlabelTileGrid.BackColor;
				defaultValues.mRoofPropertiesDlg.mTileGridColor = new Color();
				defaultValues.mRoofPropertiesDlg.mTileGridColor = Color.FromArgb(col.A, col.R, col.G, col.B);
				col = colorlabelHalfTileGrid.BackColor;
				defaultValues.mRoofPropertiesDlg.mHalfTileGridColor = new Color();
				defaultValues.mRoofPropertiesDlg.mHalfTileGridColor = Color.FromArgb(col.A, col.R, col.G, col.B);
				col = colorlabelLineEavesPoint.BackColor;
				defaultValues.mRoofPropertiesDlg.mLineEavesPointColor = new Color();
				defaultValues.mRoofPropertiesDlg.mLineEavesPointColor = Color.FromArgb(col.A, col.R, col.G, col.B);
			}
		}

		/// <summary>
		/// Reads the swatch directly, so the value reflects a pick made in this dialog even if
		/// SaveStandard has not run.
		/// </summary>
		public Color BattenGridColor
		{
			get { return colorlabelBattenGrid.BackColor; }
		}

		public Color TileGridColor
		{
			get { return colorlabelTileGrid.BackColor; }
		}

		public Color HalfTileGridColor
		{
			get { return colorlabelHalfTileGrid.BackColor; }
		}

		public Color LineEavesPointColor
		{
			get { return colorlabelLineEavesPoint.BackColor; }
		}

		/// <summary>
		/// Returns the colour chosen in a modal ColorDialog that opens preset to col. On cancel, or
		/// on any exception (which is logged through Globals.AddError), it returns col unchanged,
		/// so callers can always assign the result.
		/// </summary>
		private Color GetAnyColor(Color col)
		{
			try
			{
				using (ColorDialog colDlg = new ColorDialog())
				{
					colDlg.Color = col;
					if (colDlg.ShowDialog() != DialogResult.OK)
					{
						return col;
					}
					return colDlg.Color;

				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return col;
			}
		}

		/// <summary>
		/// Pressing Cancel in the colour dialog leaves the swatch as it was, because GetAnyColor
		/// hands back the colour it was given.
		/// </summary>
		private void Click_buColorBattenGrid(object sender, System.EventArgs e)
		{
			colorlabelBattenGrid.BackColor = GetAnyColor(colorlabelBattenGrid.BackColor);
		}

		private void Click_buColorTileGrid(object sender, System.EventArgs e)
		{
			colorlabelTileGrid.BackColor = GetAnyColor(colorlabelTileGrid.BackColor);
		}

		private void Click_buColorHalfTileGrid(object sender, System.EventArgs e)
		{
			colorlabelHalfTileGrid.BackColor = GetAnyColor(colorlabelHalfTileGrid.BackColor);
		}

		private void buColorLineEavesPoint_Click(object sender, System.EventArgs e)
		{
			colorlabelLineEavesPoint.BackColor = GetAnyColor(colorlabelLineEavesPoint.BackColor);
		}

	}
}
