using System;
using System.Drawing;
using System.Windows.Forms;
using C1.C1PrintDocument;
using BeaverLists.CommonList;

namespace BeaverLists.ListForms
{
    /// <summary>
    /// The print preview of one list, shown as a child of the list window. It shows the pages of
    /// the list's print document and saves them as a PDF file.
    /// </summary>
    public class ListPrintPreview : Form
    {
        private ListMDI mParent;
        private int mListType;
        private C1PrintDocument mDoc;
        private PrintPreviewControl mPreview;

        public ListPrintPreview(ListMDI parent, string text, int listType)
        {
            mParent = parent;
            mListType = listType;
            this.Text = text;
            mPreview = new PrintPreviewControl();
            mPreview.Dock = DockStyle.Fill;
            mPreview.UseAntiAlias = true;
            this.Controls.Add(mPreview);
        }

        /// <summary>
        /// The list type (eListType as int) this preview was made from.
        /// </summary>
        public int ListType
        {
            get { return mListType; }
        }

        /// <summary>
        /// Shows the pages of prntDoc in this window, as an MDI child of the list window.
        /// </summary>
        public void SetDocumentAndShowPreview(C1PrintDocument prntDoc)
        {
            mDoc = prntDoc;
            mPreview.Document = prntDoc.CreatePrintDocument();
            if (mParent != null)
                this.MdiParent = mParent;
            this.Show();
        }

        /// <summary>
        /// Asks for a file name and saves the previewed pages to it as a PDF file.
        /// </summary>
        public void SaveMyDocumentToPdf()
        {
            if (mDoc == null)
                return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "PDF (*.pdf)|*.pdf";
                dlg.FileName = this.Text + ".pdf";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                mDoc.ExportToPDF(dlg.FileName);
            }
        }

        /// <summary>
        /// Without grid lines: the table and its cells draw no borders.
        /// </summary>
        public static void SetBordersAndLines(RenderTable tbl)
        {
            tbl.Style.Borders.AllEmpty = null;
            foreach (TableRow row in tbl.Body.Rows)
                for (int i = 0; i < tbl.Columns.Count; i++)
                    row.Cell(i).Style.Borders.AllEmpty = null;
        }

        /// <summary>
        /// Gives the table its font and a small cell padding; with grid lines every cell gets a
        /// thin black frame, without them no borders are drawn.
        /// </summary>
        public static void SetFontPaddingAndBorders(RenderTable tbl, Font font, bool gridLines)
        {
            tbl.StyleTableCell.Font = font;
            tbl.StyleTableCell.Padding.Top = 1;
            tbl.StyleTableCell.Padding.Bottom = 1;
            if (gridLines)
                tbl.Style.Borders.AllEmpty = new LineDef(Color.Black, 1);
            else
                SetBordersAndLines(tbl);
        }
    }
}
