// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
// The document flows the blocks it is given onto pages of its page settings and prints them
// through System.Drawing.Printing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace C1.C1PrintDocument
{
    public class C1PrintDocument : IDisposable
    {
        class Page
        {
            public RenderObject Header, Footer;
            public float HeaderHeight, FooterHeight;
            public readonly List<KeyValuePair<RenderObject, float>> Blocks = new List<KeyValuePair<RenderObject, float>>();
        }

        readonly List<Page> mPages = new List<Page>();
        float mFlowY;
        int mPrintPage;

        public C1PrintDocument()
        {
            PageSettings = new PageSettings();
            PageSettings.Margins = new Margins(50, 50, 50, 50);
        }

        public event NewPageStartedEventHandler NewPageStarted;
        public event NewPageSetupEventHandler NewPageSetup;

        public PageSettings PageSettings { get; set; }
        public PageBand PageHeader { get; } = new PageBand();
        public PageBand PageFooter { get; } = new PageBand();
        public Font DefaultFont { get; set; } = new Font("Arial", 8f);
        public int PageCount { get { return mPages.Count; } }
        public bool IsEmpty { get { return mPages.Count == 0; } }

        /// <summary>Page size inside the margins, in hundredths of an inch.</summary>
        public SizeF PrintableAreaSize
        {
            get
            {
                Rectangle b = PageSettings.Landscape ? new Rectangle(0, 0, PageSettings.PaperSize.Height, PageSettings.PaperSize.Width) : new Rectangle(0, 0, PageSettings.PaperSize.Width, PageSettings.PaperSize.Height);
                Margins m = PageSettings.Margins;
                return new SizeF(b.Width - m.Left - m.Right, b.Height - m.Top - m.Bottom);
            }
        }

        /// <summary>The printable area less the page header and footer.</summary>
        public SizeF BodyAreaSize
        {
            get { SizeF s = PrintableAreaSize; return new SizeF(s.Width, (float)(s.Height - PageHeader.Height - PageFooter.Height)); }
        }

        /// <summary>Height left on the current page for the next block.</summary>
        public double AvailableBlockFlowHeight
        {
            get { return Math.Max(0, BodyAreaSize.Height - mFlowY); }
        }

        public void StartDoc()
        {
            mPages.Clear();
            NewPage();
        }

        public void EndDoc() { }

        /// <summary>Starts a new page; the handlers set its header and footer.</summary>
        public void NewPage()
        {
            mPages.Add(new Page());
            mFlowY = 0;
            NewPageSetup?.Invoke(this, new NewPageSetupEventArgs(mPages.Count));
            NewPageStarted?.Invoke(this, new NewPageStartedEventArgs(mPages.Count));
            Page p = mPages[mPages.Count - 1];
            p.Header = PageHeader.RenderObject; p.HeaderHeight = (float)PageHeader.Height;
            p.Footer = PageFooter.RenderObject; p.FooterHeight = (float)PageFooter.Height;
        }

        /// <summary>Places a block below the previous one, on a new page when it does not fit.</summary>
        public void RenderBlock(RenderObject ro)
        {
            if (ro == null) return;
            if (mPages.Count == 0) StartDoc();
            float h;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
                h = ro.Measure(g, BodyAreaSize.Width);
            if (mFlowY > 0 && mFlowY + h > BodyAreaSize.Height) NewPage();
            mPages[mPages.Count - 1].Blocks.Add(new KeyValuePair<RenderObject, float>(ro, mFlowY));
            mFlowY += h;
        }

        /// <summary>A printing document over the pages made so far.</summary>
        public PrintDocument CreatePrintDocument()
        {
            PrintDocument pd = new PrintDocument();
            pd.DefaultPageSettings = PageSettings;
            pd.BeginPrint += (s, e) => mPrintPage = 0;
            pd.PrintPage += (s, e) =>
            {
                if (mPrintPage < mPages.Count) DrawPage(e.Graphics, mPages[mPrintPage], e.MarginBounds);
                mPrintPage++;
                e.HasMorePages = mPrintPage < mPages.Count;
            };
            return pd;
        }

        public void Print()
        {
            using (PrintDocument pd = CreatePrintDocument()) pd.Print();
        }

        void DrawPage(Graphics g, Page p, Rectangle bounds)
        {
            if (p.Header != null) p.Header.Draw(g, new RectangleF(bounds.X, bounds.Y, bounds.Width, p.HeaderHeight));
            float top = bounds.Y + p.HeaderHeight;
            foreach (KeyValuePair<RenderObject, float> b in p.Blocks)
                b.Key.Draw(g, new RectangleF(bounds.X, top + b.Value, bounds.Width, bounds.Height - p.HeaderHeight - p.FooterHeight - b.Value));
            if (p.Footer != null) p.Footer.Draw(g, new RectangleF(bounds.X, bounds.Bottom - p.FooterHeight, bounds.Width, p.FooterHeight));
        }

        /// <summary>Writes the pages to a PDF file, each page as one image.</summary>
        public void ExportToPDF(string fileName)
        {
            Rectangle paper = new Rectangle(0, 0, PageSettings.PaperSize.Width, PageSettings.PaperSize.Height);
            if (PageSettings.Landscape) paper = new Rectangle(0, 0, paper.Height, paper.Width);
            Margins m = PageSettings.Margins;
            Rectangle bounds = new Rectangle(m.Left, m.Top, paper.Width - m.Left - m.Right, paper.Height - m.Top - m.Bottom);
            // hundredths of an inch: 150 dpi for the images, 72 points an inch for the page boxes
            const float dpi = 150f;
            var images = new List<byte[]>();
            int pw = (int)(paper.Width * dpi / 100), ph = (int)(paper.Height * dpi / 100);
            foreach (Page p in mPages)
            {
                using (Bitmap bmp = new Bitmap(pw, ph))
                using (Graphics g = Graphics.FromImage(bmp))
                using (var ms = new System.IO.MemoryStream())
                {
                    g.Clear(Color.White);
                    g.ScaleTransform(dpi / 100, dpi / 100);
                    DrawPage(g, p, bounds);
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    images.Add(ms.ToArray());
                }
            }
            PdfWriter.Write(fileName, images, pw, ph, paper.Width * 0.72f, paper.Height * 0.72f);
        }

        public void Dispose() { mPages.Clear(); }
    }
}
