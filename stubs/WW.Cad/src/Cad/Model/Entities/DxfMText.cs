// Stand-in for WW.Cad's DxfMText: the MTEXT entity, with its direction as XAxis.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfMText : DxfEntity
    {
        public string Text { get; set; }
        public Point3D InsertionPoint { get; set; }
        public Vector3D XAxis { get; set; }
        public double Height { get; set; }

        public DxfMText()
        {
            Text = "";
            XAxis = new Vector3D(1d, 0d, 0d);
            Height = 1d;
        }

        /// <summary>
        /// The text without its formatting: \P becomes a line break, \~ a space, \\ \{ \} the
        /// character itself; groups in braces and codes such as \f...; \H...; \A1; \L are dropped.
        /// </summary>
        public string SimplifiedText
        {
            get
            {
                string text = Text ?? "";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    if (c == '{' || c == '}')
                        continue;
                    if (c != '\\' || i + 1 >= text.Length)
                    {
                        sb.Append(c);
                        continue;
                    }
                    char code = text[++i];
                    switch (code)
                    {
                        case 'P': sb.Append("\r\n"); break;
                        case '~': sb.Append(' '); break;
                        case '\\':
                        case '{':
                        case '}': sb.Append(code); break;
                        case 'L': case 'l': case 'O': case 'o': case 'K': case 'k': break;
                        default:
                            // Codes with a value run up to the next ';'.
                            int end = text.IndexOf(';', i);
                            if (end >= 0)
                                i = end;
                            break;
                    }
                }
                return sb.ToString();
            }
        }

        internal override string EntityType { get { return "MTEXT"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbMText");
            w.Point(10, InsertionPoint);
            w.Pair(40, Height);
            w.Pair(1, Text ?? "");
            w.Point(11, new Point3D(XAxis.X, XAxis.Y, XAxis.Z));
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            points.Add(InsertionPoint);
        }
    }
}
