// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace C1.C1PrintDocument
{
    /// <summary>Writes a PDF file whose pages each show one JPEG image over the whole page.</summary>
    internal static class PdfWriter
    {
        /// <summary>
        /// Pages reach the file only as JPEG pictures, so their text cannot be selected or
        /// searched, unlike the library's own PDF export, which keeps text and lines as vector
        /// content.
        /// </summary>
        public static void Write(string fileName, List<byte[]> jpegs, int pixW, int pixH, float ptW, float ptH)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                var offsets = new List<long>();
                int n = jpegs.Count;
                // objects: 1 catalog, 2 pages, then per page: page, content, image
                Out(fs, "%PDF-1.4\n");
                offsets.Add(fs.Position);
                Out(fs, "1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n");
                offsets.Add(fs.Position);
                var kids = new StringBuilder();
                for (int i = 0; i < n; i++) kids.Append(3 + 3 * i).Append(" 0 R ");
                Out(fs, "2 0 obj << /Type /Pages /Kids [" + kids + "] /Count " + n + " >> endobj\n");
                string w = ptW.ToString("0.##", CultureInfo.InvariantCulture), h = ptH.ToString("0.##", CultureInfo.InvariantCulture);
                for (int i = 0; i < n; i++)
                {
                    int page = 3 + 3 * i, content = page + 1, image = page + 2;
                    offsets.Add(fs.Position);
                    Out(fs, page + " 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 " + w + " " + h + "] /Resources << /XObject << /Im0 " + image + " 0 R >> >> /Contents " + content + " 0 R >> endobj\n");
                    string draw = "q " + w + " 0 0 " + h + " 0 0 cm /Im0 Do Q";
                    offsets.Add(fs.Position);
                    Out(fs, content + " 0 obj << /Length " + draw.Length + " >> stream\n" + draw + "\nendstream endobj\n");
                    offsets.Add(fs.Position);
                    Out(fs, image + " 0 obj << /Type /XObject /Subtype /Image /Width " + pixW + " /Height " + pixH + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpegs[i].Length + " >> stream\n");
                    fs.Write(jpegs[i], 0, jpegs[i].Length);
                    Out(fs, "\nendstream endobj\n");
                }
                long xref = fs.Position;
                var sb = new StringBuilder();
                sb.Append("xref\n0 ").Append(offsets.Count + 1).Append("\n0000000000 65535 f \n");
                foreach (long o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
                sb.Append("trailer << /Size ").Append(offsets.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
                Out(fs, sb.ToString());
            }
        }

        static void Out(Stream s, string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            s.Write(b, 0, b.Length);
        }
    }
}
