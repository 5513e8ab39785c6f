// Stand-in for WW.Cad's DxfText: the TEXT entity. Rotation is in radians here and in degrees in
// the file. AlignmentPoint2 is written (group 11) only when it is set.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfText : DxfEntity
    {
        public string Text { get; set; }
        public Point3D AlignmentPoint1 { get; set; }
        public Point3D? AlignmentPoint2 { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public TextHorizontalAlignment HorizontalAlignment { get; set; }
        public TextVerticalAlignment VerticalAlignment { get; set; }

        public DxfText()
        {
            Text = "";
            Height = 1d;
        }

        public DxfText(string text, Point3D position)
            : this(text, position, 1d)
        {
        }

        public DxfText(string text, Point3D position, double height)
        {
            Text = text ?? "";
            AlignmentPoint1 = position;
            Height = height;
        }

        /// <summary>
        /// The text with its %% control codes resolved (%%d, %%p, %%c, %%%) or dropped (%%u, %%o).
        /// </summary>
        public string SimplifiedText
        {
            get
            {
                string text = Text ?? "";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '%' && i + 2 < text.Length && text[i + 1] == '%')
                    {
                        char code = char.ToLowerInvariant(text[i + 2]);
                        switch (code)
                        {
                            case 'd': sb.Append('\u00B0'); i += 2; continue;
                            case 'p': sb.Append('\u00B1'); i += 2; continue;
                            case 'c': sb.Append('\u2300'); i += 2; continue;
                            case '%': sb.Append('%'); i += 2; continue;
                            case 'u':
                            case 'o': i += 2; continue;
                        }
                    }
                    sb.Append(text[i]);
                }
                return sb.ToString();
            }
        }

        internal override string EntityType { get { return "TEXT"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbText");
            w.Point(10, AlignmentPoint1);
            w.Pair(40, Height);
            w.Pair(1, Text ?? "");
            w.Pair(50, Rotation * 180d / System.Math.PI);
            w.Pair(72, (int)HorizontalAlignment);
            if (AlignmentPoint2.HasValue)
                w.Point(11, AlignmentPoint2.Value);
            WriteTail(w);
        }

        internal virtual void WriteTail(DxfWriter w)
        {
            w.Subclass("AcDbText");
            w.Pair(73, (int)VerticalAlignment);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            points.Add(AlignmentPoint1);
            if (AlignmentPoint2.HasValue)
                points.Add(AlignmentPoint2.Value);
        }
    }
}
