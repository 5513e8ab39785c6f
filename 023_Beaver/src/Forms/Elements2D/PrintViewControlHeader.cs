/*
 * Shows a print preview of a title block on a custom-size page, landscape or upright as chosen by
 * two check boxes. Load builds the page settings and hooks PrintPage into the preview's document.
 * PrintPage then walks the nested SplitContainer tree under TitleBlock.SpRoot and hands each
 * TextBoxX cell to GraphicsDraw, either directly or row by row through helperMethod. All three
 * drawing methods share the sAbstand field as a moving pen position: GraphicsDraw draws a cell
 * there, moves it right, and moves it down after a row's last cell. Changing a check box re-runs
 * Load with a null sender, which rebuilds the preview.
 */
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Beaver.Forms.Elements2D
{
    public class PrintViewControlHeader : Office2007Form
    {
        #region *** variables ***

        /// <summary>
        /// Document and page settings handed to the preview; Load replaces both when it is called
        /// with a null sender.
        /// </summary>
        private PrintDocument docToPrint = new PrintDocument();
        private PageSettings ps = new PageSettings();
        private string blattFormat = "DIN A4";
        private float dpiX = 96;
        private float dpiY = 96;
        private int anzZeilen;
        private int anzSpalten;

        private myTitleBlock TitleBlock = new myTitleBlock();
        private string PaperName = "";
        /// <summary>
        /// Page size in hundredths of an inch, set by Load; the docked layout in PrintPage reads
        /// its Height to place the block on the bottom edge.
        /// </summary>
        private System.Drawing.Size WithAndHeight;
        /// <summary>
        /// Top Y of the block, saved by PrintPage so that the held-back right-hand cell can be
        /// drawn at the top after the rows.
        /// </summary>
        int HeightContainer2;
        private Pen p = new Pen(Brushes.Black);
        StringFormat stringFormat = new StringFormat();
        SolidBrush solidBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Drawing cursor shared by PrintPage, helperMethod and GraphicsDraw: X is the left edge of
        /// the next cell and Y is the top of the current row.
        /// </summary>
        Size sAbstand;
        /// <summary>
        /// Re-entry guard for checkBoxX1_CheckedChanged; it is false while that handler sets the
        /// check boxes itself.
        /// </summary>
        bool ok = true;
        private bool shiftKeyDown;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX btnPlus;
        private DevComponents.DotNetBar.ButtonX btnMinus;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbHigh;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbCrosswise;
        private System.Windows.Forms.PrintPreviewControl ppCHeader;
        #endregion

        #region *** constructors ***

        public PrintViewControlHeader(myTitleBlock mtb, string name, int az, int asp)
        {
            InitializeComponent();

            TitleBlock = mtb;
            PaperName = name;
            anzSpalten = asp;
            anzZeilen = az;
        }

        private void PrintViewControlHeader_Load(object sender, EventArgs e)
        {
            try
            {
                // The checkbox handler passes a null sender; creating a fresh document here means
                // the PrintPage handler added below goes onto the new document.
                if (sender == null)
                {
                    this.docToPrint = new System.Drawing.Printing.PrintDocument();
                    this.ps = new PageSettings();
                }

                WithAndHeight = new Size();
                // cbCrosswise gives a landscape 2957 x 2100 page and cbHigh the same page upright.
                // If neither box were checked, the size would stay 0 x 0; the checkbox handler
                // always leaves one of them checked after a click.
                if (cbCrosswise.Checked)
                    WithAndHeight = new Size(2957, 2100);
                else if (cbHigh.Checked)
                    WithAndHeight = new Size(2100, 2957);

                ps.PaperSize = new PaperSize(PaperName, WithAndHeight.Width, WithAndHeight.Height);
                docToPrint.DefaultPageSettings = ps;

                this.ppCHeader.Document = docToPrint;
                this.docToPrint.PrintPage += new PrintPageEventHandler(this.PrintPage);

                // Landscape uses zoom 0.36 and upright uses 0.25; these values replace the zoom on
                // each orientation change, which discards any plus or minus steps.
                if (cbCrosswise.Checked)
                    ppCHeader.Zoom = 0.36;
                else if (cbHigh.Checked)
                    ppCHeader.Zoom = 0.25;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Size s;

            // Docked: the block spans the page width (2975 landscape, 2100 upright) and sits on
            // the bottom edge. For example, landscape with Height 4.5 gives s = 2975 x 450 and a
            // top of 2100 - 450 = 1650.
            if (TitleBlock.isDock)
            {
                s = new Size(0, 0);
                if (cbCrosswise.Checked)
                    s = new Size(2975, Convert.ToInt32(TitleBlock.Height * 100));
                else if (cbHigh.Checked)
                    s = new Size(2100, Convert.ToInt32(TitleBlock.Height * 100));
                sAbstand = new Size(0, WithAndHeight.Height - s.Height);
            }
            else
            {
                // Undocked: the block keeps its own size and goes into the bottom-right corner.
                // For example, Width 18 and Height 4 on the landscape page give s = 1800 x 400,
                // placed at (1157, 1700).
                s = new Size(Convert.ToInt32(TitleBlock.Width * 100), Convert.ToInt32(TitleBlock.Height * 100));
                sAbstand = new Size(ps.PaperSize.Width - s.Width, ps.PaperSize.Height - s.Height);
            }

            HeightContainer2 = (int)((double)sAbstand.Height);

            e.Graphics.DrawRectangle(p, sAbstand.Width, sAbstand.Height, s.Width, s.Height-2);

            SplitContainer sc = TitleBlock.SpRoot;
            TextBoxX tbx = null;
            // A TextBoxX directly in the root's Panel1 is the leftmost cell; it is drawn first and
            // the walk continues into Panel2.
            if (sc.Panel1.Controls[0] is TextBoxX)
            {
                GraphicsDraw(sc.Panel1.Controls[0] as TextBoxX, ref e, false);
                sc = sc.Panel2.Controls[0] as SplitContainer;
            }

            // A TextBoxX in Panel2 is the rightmost cell; it is kept in tbx and drawn after the
            // rows. The walk continues into Panel1, where another leading cell may sit.
            if (sc.Panel2.Controls[0] is TextBoxX)
            {
                tbx = sc.Panel2.Controls[0] as TextBoxX;
                sc = sc.Panel1.Controls[0] as SplitContainer;

                if (sc.Panel1.Controls[0] is TextBoxX)
                {
                    GraphicsDraw(sc.Panel1.Controls[0] as TextBoxX, ref e, false);
                    sc = sc.Panel2.Controls[0] as SplitContainer;
                }
            }

            // X at which every row starts, just right of the leading cells; it is restored before
            // each row because drawing moves the cursor right.
            int Width = sAbstand.Width;

            // Rows form a chain: each level's Panel1 holds one row and its Panel2 holds the rest,
            // except the last level, whose Panel2 is the final row. With anzZeilen = 3, rows 1 and
            // 2 come from Panel1s and row 3 comes from the last Panel2; with anzZeilen below 2, no
            // rows are drawn.
            for (int x = 1; x < anzZeilen; x++)
            {
                Width = sAbstand.Width;

                if (sc == null) break;

                helperMethod(x, sc.Panel1.Controls[0] as SplitContainer, ref e);

                if (x + 1 == anzZeilen)
                {
                    sAbstand.Width = Width;
                    helperMethod(x + 1, sc.Panel2.Controls[0] as SplitContainer, ref e);
                    break;
                }
                else
                    sc = sc.Panel2.Controls[0] as SplitContainer;

                sAbstand.Width = Width;
            }

            // The cursor returns to the block's top, so the held-back right cell is drawn at the
            // top, just right of where the last row ended.
            sAbstand.Height = HeightContainer2;

            if (tbx != null)
                GraphicsDraw(tbx, ref e, false);
        }

        /// <summary>
        /// Draws one row by following Panel2 down a chain of SplitContainers and drawing each
        /// Panel1 TextBoxX. When Panel2 holds something other than a container, that is the row's
        /// last cell; it is drawn with setHeight, so the cursor drops to the next row. A null sc
        /// draws nothing.
        /// </summary>
        private void helperMethod(int zeile, SplitContainer sc, ref PrintPageEventArgs e)
        {
            SplitContainer sc1 = sc;

            while (sc1 != null)
            {
                TextBoxX tbx = sc1.Panel1.Controls[0] as TextBoxX;
                if (tbx != null)
                    GraphicsDraw(tbx, ref e, false);

                if (!(sc1.Panel2.Controls[0] is SplitContainer))
                {
                    TextBoxX tbx1 = sc1.Panel2.Controls[0] as TextBoxX;
                    if (sc1 != null)
                        GraphicsDraw(tbx1, ref e, true);
                    break;
                }
                else
                    sc1 = sc1.Panel2.Controls[0] as SplitContainer;
            }
        }

        /// <summary>
        /// Draws one cell at the cursor: a white box outlined in black, the text box's text, and a
        /// picture if its only child is a PictureBox. It then moves the cursor right by the cell
        /// width and, with setHeight, down by the cell height. A null tbx leaves the cursor
        /// unchanged.
        /// </summary>
        private void GraphicsDraw(TextBoxX tbx, ref PrintPageEventArgs e, bool setHeight)
        {
            Bitmap bImage = null;

            if (tbx == null) return;

            Size _s = new Size(tbx.Width + 2, tbx.Height + 2);
            // Docked cells scale the on-screen size by 3 across and by 3 x 1.3 down, and landscape
            // widens them by a further 1.42. For example, a 100 x 20 box in landscape gives 303 x
            // 1.42 = 430 by 60 x 1.3 = 78, which becomes 434 wide after the 1.01 widening below.
            if (TitleBlock.isDock)
            {
                if (tbx.Controls.Count == 1)
                    _s = new Size((tbx.Width + 1) * 3, (int)((tbx.Height * 3) * 1.3));
                else
                    _s = new Size((tbx.Width + 1) * 3, (int)((tbx.Height * 3) * 1.3));

                if (cbCrosswise.Checked)
                {
                    if (tbx.Controls.Count == 1)
                        _s = new Size((int)(((tbx.Width + 1) * 3)*1.42),(int)((tbx.Height * 3) * 1.3));
                    else
                        _s = new Size((int)(((tbx.Width + 1) * 3)*1.42),(int)((tbx.Height * 3) * 1.3));
                }

                
            }
            _s = new Size((int)(_s.Width*1.01),_s.Height);

            SolidBrush blackBrush = new SolidBrush(Color.White);
            e.Graphics.FillRectangle(blackBrush, sAbstand.Width, sAbstand.Height, _s.Width, _s.Height);
            e.Graphics.DrawRectangle(p, sAbstand.Width, sAbstand.Height, _s.Width, _s.Height);

            Point point = new Point(sAbstand.Width + 5, sAbstand.Height + 1);

            // The font is doubled for print and tripled when docked, to match the enlarged cells.
            Font font = new Font(tbx.Font.Name, tbx.Font.Size * 2, tbx.Font.Style, tbx.Font.Unit, tbx.Font.GdiCharSet, tbx.Font.GdiVerticalFont);
            if (TitleBlock.isDock)
                font = new Font(tbx.Font.Name, tbx.Font.Size * 3, tbx.Font.Style, tbx.Font.Unit, tbx.Font.GdiCharSet, tbx.Font.GdiVerticalFont);

            e.Graphics.DrawString(tbx.Text, font, new SolidBrush(tbx.ForeColor), point, stringFormat);

            if (tbx.Controls.Count == 1)
            {
                PictureBox pb = tbx.Controls[0] as PictureBox;

                if (pb != null)
                {
                    ImageConverter converter = new ImageConverter();
                    // Round-trips the picture through a byte array, which gives a separate Bitmap
                    // to scale.
                    var img = new Bitmap(new MemoryStream((byte[])converter.ConvertTo(pb.Image, typeof(byte[]))));
                    // ContainerLeft and ContainerRight pictures are fitted to 94.5% of the block
                    // height instead of the cell height.
                    if (tbx.Name == "ContainerLeft" || tbx.Name == "ContainerRight")
                    {
                        double bHeight = TitleBlock.Height * 100 * 0.945;
                        bImage = ResizeMe(img, _s.Width, (int)bHeight);
                    }
                    else
                        bImage = ResizeMe(img, _s.Width, _s.Height);

                    Point p2 = new Point(0, 0);
                    // The picture is centred across the cell; vertically only 1% of the leftover
                    // height is added, so it sits near the top.
                    p2 = new Point(sAbstand.Width + (_s.Width - bImage.Width) / 2, sAbstand.Height + (int)((_s.Height - bImage.Height) * 0.01));
                    e.Graphics.DrawImage(bImage, p2);
                }
            }
            sAbstand.Width += _s.Width;

            if (setHeight)
                sAbstand.Height += _s.Height;
        }

        /// <summary>
        /// Fits the image inside maxWidth x maxHeight while keeping its aspect ratio, by using the
        /// smaller ratio; it can also enlarge. For example, 400 x 200 into 434 x 78 gives ratios
        /// 1.085 and 0.39, so the result is 156 x 78.
        /// </summary>
        private static Bitmap ResizeMe(Bitmap srcImg, double maxWidth, double maxHeight)
        {
            double ratioX = (double)maxWidth / srcImg.Width;
            double ratioY = (double)maxHeight / srcImg.Height;
            double ratio = Math.Min(ratioX, ratioY);

            var newWidth = (int)(srcImg.Width * ratio);
            var newHeight = (int)(srcImg.Height * ratio);
            return new Bitmap(srcImg, newWidth, newHeight);
        }

        private void ppCHeader_KeyDown(object sender, KeyEventArgs e)
        {
            shiftKeyDown = e.Shift;
        }

        #endregion

        #region *** Events ***

        private void btnPlus_Click(object sender, EventArgs e)
        {
            ppCHeader.Zoom += 0.01;
        }

        private void btnMinus_Click(object sender, EventArgs e)
        {
            // The 0.01 floor keeps the zoom positive; zooming in has no upper bound.
            ppCHeader.Zoom = Math.Max(ppCHeader.Zoom - 0.01, 0.01);
        }

        private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked below raises this handler again, and clearing ok makes those nested
            // calls do nothing. The clicked box always ends up checked and the other unchecked,
            // even when the user tried to uncheck it.
            if (ok)
            {
                if ((sender as CheckBoxX).Name == "cbHigh")
                {
                    ok = false;
                    this.cbCrosswise.Checked = false;
                    this.cbHigh.Checked = true;
                    ok = true;
                }
                else if ((sender as CheckBoxX).Name == "cbCrosswise")
                {
                    ok = false;
                    this.cbCrosswise.Checked = true;
                    this.cbHigh.Checked = false;
                    ok = true;
                }
                PrintViewControlHeader_Load(null, null);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cbCrosswise starts checked, so the first Load picks the landscape page and replaces the
        /// 0.1 zoom set here with 0.36.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintViewControlHeader));
            this.ppCHeader = new System.Windows.Forms.PrintPreviewControl();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.btnMinus = new DevComponents.DotNetBar.ButtonX();
            this.btnPlus = new DevComponents.DotNetBar.ButtonX();
            this.cbHigh = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCrosswise = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // ppCHeader
            // 
            resources.ApplyResources(this.ppCHeader, "ppCHeader");
            this.ppCHeader.AutoZoom = false;
            this.ppCHeader.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ppCHeader.Name = "ppCHeader";
            this.ppCHeader.Zoom = 0.1;
            this.ppCHeader.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ppCHeader_KeyDown);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnMinus
            // 
            this.btnMinus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMinus.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnMinus.Image = ((System.Drawing.Image)(resources.GetObject("btnMinus.Image")));
            resources.ApplyResources(this.btnMinus, "btnMinus");
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnMinus.Click += new System.EventHandler(this.btnMinus_Click);
            // 
            // btnPlus
            // 
            this.btnPlus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPlus.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPlus.Image = ((System.Drawing.Image)(resources.GetObject("btnPlus.Image")));
            resources.ApplyResources(this.btnPlus, "btnPlus");
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPlus.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // cbHigh
            // 
            this.cbHigh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbHigh, "cbHigh");
            this.cbHigh.Name = "cbHigh";
            this.cbHigh.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbHigh.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // cbCrosswise
            // 
            this.cbCrosswise.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbCrosswise.Checked = true;
            this.cbCrosswise.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCrosswise.CheckValue = "Y";
            resources.ApplyResources(this.cbCrosswise, "cbCrosswise");
            this.cbCrosswise.Name = "cbCrosswise";
            this.cbCrosswise.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbCrosswise.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // PrintViewControlHeader
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonX1;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cbCrosswise);
            this.Controls.Add(this.cbHigh);
            this.Controls.Add(this.btnMinus);
            this.Controls.Add(this.btnPlus);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.ppCHeader);
            this.DoubleBuffered = true;
            this.Name = "PrintViewControlHeader";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PrintViewControlHeader_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
