using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;

namespace Beaver.Common
{
	/// <summary>
	/// print settings of a view or of the project: printer, page, page dimension and the scale
	/// </summary>
	[Serializable()]
	public class PrintManager
	{
		// printer and page go into the view's data by their names: the runtime's printer settings
		// may hold parts that are not serializable
		[NonSerialized()]
		public PrinterSettings printerSettings = new PrinterSettings();
		[NonSerialized()]
		public PageSettings pageSettings = new PageSettings();
		private string mPrinterName;
		private string mPaperName;
		public PageDimension pageDimension = new PageDimension(ePrintPageTypes.A4Q);
		/// <summary>
		/// scale of the print (1:x)
		/// </summary>
		public double mSetMasure = 25.0;
		/// <summary>
		/// the scale is set by hand to mManSetWert
		/// </summary>
		public bool mManSet = false;
		public double mManSetWert = 25.0;
		private int mPrintedPages = 0;

		public PrintManager()
		{
		}

		[OnSerializing()]
		private void OnSerializing(StreamingContext context)
		{
			mPrinterName = printerSettings == null ? null : printerSettings.PrinterName;
			// without an installed printer the page has no paper to name
			mPaperName = printerSettings != null && printerSettings.IsValid ? pageSettings.PaperSize.PaperName : null;
		}

		[OnDeserialized()]
		private void OnDeserialized(StreamingContext context)
		{
			printerSettings = null;
			pageSettings = new PageSettings();
			if (mPrinterName != null)
			{
				printerSettings = new PrinterSettings();
				printerSettings.PrinterName = mPrinterName;
				pageSettings = new PageSettings(printerSettings);
				if (printerSettings.IsValid)
					foreach (PaperSize paper in printerSettings.PaperSizes)
						if (paper.PaperName == mPaperName)
							pageSettings.PaperSize = paper;
			}
		}

		public PrintManager Clone()
		{
			PrintManager ret = (PrintManager)this.MemberwiseClone();
			// a printer that is not installed is dropped (null), and the clone stays without one
			ret.printerSettings = printerSettings == null ? null : (PrinterSettings)printerSettings.Clone();
			ret.pageSettings = (PageSettings)pageSettings.Clone();
			ret.pageDimension = pageDimension.Clone();
			return ret;
		}

		/// <summary>
		/// takes printer and page; the page dimension follows the paper size (1/100 inch) and margins
		/// </summary>
		public void TransferFromPageSettings(PrinterSettings printer, PageSettings ps)
		{
			printerSettings = printer;
			pageSettings = ps;
			pageSettings.PrinterSettings = printer;
			double w = ps.PaperSize.Width * 0.000254;
			double h = ps.PaperSize.Height * 0.000254;
			if (ps.Landscape)
			{
				double t = w;
				w = h;
				h = t;
			}
			pageDimension.SetPageDimensionTypeFromWidthHeight(w, h);
			pageDimension.SetMarginsFromPageSettings(ps);
		}

		public void StartPrint()
		{
			mPrintedPages = 0;
		}

		/// <summary>
		/// pages the sheet takes on the printer's paper, printed 1:1: with the page border the whole
		/// sheet, else the part inside the margins; 0 when the printer gives no paper
		/// </summary>
		public int GetPageCountForPrintQuery(PrinterSettings set, bool landscape, bool drawPageBorder)
		{
			PaperSize paper = set.DefaultPageSettings.PaperSize;
			double w = paper.Width * 0.0002541045;
			double h = paper.Height * 0.0002541045;
			if (landscape)
			{
				double t = w;
				w = h;
				h = t;
			}
			if (w <= 0 || h <= 0)
				return 0;
			RectangleXY sheet = drawPageBorder ? pageDimension.GetOuterFrameInMeter() : pageDimension.GetInnerFrameInMeter();
			// the printable area is a little less than the paper
			int across = (int)Math.Ceiling((sheet.Width - PageDimension.CONST_PrintableAreaReduction) / w);
			int down = (int)Math.Ceiling((sheet.Height - PageDimension.CONST_PrintableAreaReduction) / h);
			return Math.Max(1, across) * Math.Max(1, down);
		}

		/// <summary>
		/// draws the next sheet of the 2D view onto the page, 1:1 in the printer's pixels; the
		/// sheets lie one below the other, each one page
		/// </summary>
		public void Print_2DChild(PrintPageEventArgs e, ChildViewBase2D child)
		{
			Graphics g = e.Graphics;
			g.PageUnit = GraphicsUnit.Pixel;
			D2DMultyGraphics view = child.mGraphics;
			Rectangle printRect = view.pageDimension.GetOuterFrameInPixel(g.DpiX, g.DpiY);
			Rectangle pageRect = new Rectangle(0, 0, (int)(e.PageBounds.Width * g.DpiX / 100), (int)(e.PageBounds.Height * g.DpiY / 100));
			RectangleXY worldBox = view.pageDimension.GetOuterFrameInMeter();
			D2DGraphics print = new D2DGraphics(view, e, pageSettings, printRect, pageRect, worldBox);
			print.theDevice.mIsPrint = true;
			// sheet n lies n sheet heights below the first
			print.Trans(Matrix32.Translation(0, mPrintedPages * worldBox.Height));
			print.theDevice.SetDevice(g);
			print.Draw(g);
			mPrintedPages++;
			e.HasMorePages = mPrintedPages < view.mSheetCount;
		}
	}
}
