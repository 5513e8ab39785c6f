using System;
using System.Drawing.Printing;
using BeaverDll;
using BeaverDll.View2D;

namespace Beaver.Common
{
	/// <summary>
	/// print settings of a view or of the project: printer, page, page dimension and the scale
	/// </summary>
	public class PrintManager
	{
		public PrinterSettings printerSettings = new PrinterSettings();
		public PageSettings pageSettings = new PageSettings();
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

		public int GetPageCountForPrintQuery(PrinterSettings set, bool landscape, bool drawPageBorder)
		{
			return 1;
		}

		public void Print_2DChild(PrintPageEventArgs e, ChildViewBase2D child)
		{
			mPrintedPages++;
			e.HasMorePages = false;
		}
	}
}
