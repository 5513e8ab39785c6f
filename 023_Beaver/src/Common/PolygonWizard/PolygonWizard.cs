/*
 * Builds a polygon template from the "Form" section of an INI file. Entries named with a leading
 * "P" give points, and entries named with a leading "M" give named measures. A point coordinate is
 * either a number literal or a measure name, which is looked up in a measure dictionary when the
 * point is resolved. Points can therefore be resolved against the template's own measures or
 * against an edited copy from Measures(). The constructor also draws the resolved polygon once
 * into a 256x256 preview image and caches it.
 */
using Beaver.Common.PolygonWizard;
using BeaverDll.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;

// ReSharper disable All

namespace Beaver.Common.PolygonWizard
{
    public class Template
    {
        private readonly string _mName;
        private readonly Dictionary<string, GenericPoint<string, string>> _mPoints;
        private readonly Image _mPreview;
        private readonly Dictionary<string, double> _mMeasures;
        private readonly IniSection _mIniSection;

        /// <summary>
        /// IsMatch finds "M" followed by digits anywhere in the coordinate string. A match is then
        /// looked up as the whole string in the measures dictionary.
        /// </summary>
        private static readonly Regex MEASURE_EXPRESSION = new Regex("M[0-9]+");

        /// <summary>
        /// Order matters here: Preview(file) resolves points through _mPoints and _mMeasures, so
        /// both must be set before it runs.
        /// </summary>
        public Template(IniFile file)
        {
            IniSection section = file.SelectSection("Form");

            this._mName = section.SelectEntry("Name").GetString();
            this._mIniSection = section;
            this._mPoints = this.FetchCustomPoints(section);
            this._mMeasures = this.ResolveMeasures(section);
            this._mPreview = this.Preview(file);
        }

        public Dictionary<string, GenericPoint<string, string>> Points()
        {
            return _mPoints;
        }

        public string Name()
        {
            return _mName;
        }

        public IniSection Section()
        {
            return _mIniSection;
        }

        /// <summary>
        /// Passing null returns the cached preview. Any other file renders a fresh image from the
        /// current points, regardless of that file's content.
        /// </summary>
        public Image Preview(IniFile file)
        {
            if (file == null)
            {
                return this._mPreview;
            }

            List<PointF> points = this.ResolvePoints().ConvertAll(vector => new PointF((float)vector.fX, (float)vector.fY));
            // The size is the largest X and Y measured from the origin, not a bounding box, e.g.
            // points (10,5) and (40,20) give a 40x20 bitmap. A width or height below 1 after
            // truncation makes the Bitmap constructor throw.
            SizeF size = this.Size(points);

            Bitmap bitmap = new Bitmap((int)size.Width, (int)size.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Pen blackPen = new Pen(Color.Black, 1f);

                graphics.InterpolationMode = InterpolationMode.High;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // With factor 1 and width and height equal to the polygon size, both offsets work
                // out to 0, e.g. 40/2 - 40/2*1 = 0.
                var polygon = this.Center(points.ToArray(), 1, size, size.Width, size.Height);

                // Flips the Y axis so that Y grows upward. With a maximum Y of 20, a point at y=5
                // is drawn at 15.
                this.Invert(polygon);

                graphics.DrawPolygon(blackPen, polygon);
                blackPen.Dispose();

                // Always scaled to 256x256, which stretches non-square polygons.
                return bitmap.GetThumbnailImage(256, 256, null, IntPtr.Zero);
            }
        }

        public List<VecXY> ResolvePoints()
        {
            return this.ResolvePoints(this._mMeasures);
        }

        /// <summary>
        /// Points come out in the dictionary's enumeration order, which is the order DrawPolygon
        /// connects them. Literals go through double.Parse with the current culture. A measure name
        /// missing from measures throws KeyNotFoundException.
        /// </summary>
        public List<VecXY> ResolvePoints(Dictionary<string, double> measures)
        {
            List<VecXY> holder = new List<VecXY>();

            foreach (GenericPoint<string, string> value in this._mPoints.Values)
            {
                double x = MEASURE_EXPRESSION.IsMatch(value.X) ? measures[value.X] : double.Parse(value.X);
                double y = MEASURE_EXPRESSION.IsMatch(value.Y) ? measures[value.Y] : double.Parse(value.Y);

                holder.Add(new VecXY(x, y));
            }

            return holder;
        }

        public VecXY ResolvePoint(GenericPoint<string, string> point, Dictionary<string, double> measures)
        {
            double x = MEASURE_EXPRESSION.IsMatch(point.X) ? measures[point.X] : double.Parse(point.X);
            double y = MEASURE_EXPRESSION.IsMatch(point.Y) ? measures[point.Y] : double.Parse(point.Y);

            return new VecXY(x, y);
        }

        /// <summary>
        /// Takes every entry whose name starts with "M", whether or not it fits the M-plus-digits
        /// pattern. A repeated name makes Add throw.
        /// </summary>
        public Dictionary<string, double> ResolveMeasures(IniSection section)
        {
            Dictionary<string, double> holder = new Dictionary<string, double>();

            foreach (IniEntry entry in section.mEntrys)
            {
                if (!entry.entryName.StartsWith("M"))

                    continue;

                holder.Add(entry.entryName, entry.GetDouble());
            }

            return holder;
        }

        public Dictionary<string, double> Measures()
        {
            // Returns a copy, so callers can change measures for ResolvePoint without altering the
            // template.
            return this._mMeasures.Clone();
        }

        /// <summary>
        /// Each "P" entry must hold at least two values, with X as the first and Y as the second.
        /// Extra values are ignored.
        /// </summary>
        private Dictionary<string, GenericPoint<string, string>> FetchCustomPoints(IniSection section)
        {
            Dictionary<string, GenericPoint<string, string>> holder = new Dictionary<string, GenericPoint<string, string>>();

            foreach (IniEntry entry in section.mEntrys)
            {
                if (!entry.entryName.StartsWith("P"))
                    continue;

                GenericPoint<string, string> point = new GenericPoint<string, string>
                {
                    X = entry.GetStrings()[0],
                    Y = entry.GetStrings()[1]
                };

                holder.Add(entry.entryName, point);
            }

            return holder;
        }

        private SizeF Size(List<PointF> points)
        {
            // Starts from 0x0, so negative coordinates never shrink or extend the size.
            SizeF size = new SizeF();

            foreach (PointF point in points)
            {
                if (point.X > size.Width)
                {
                    size.Width = point.X;
                }

                if (point.Y > size.Height)
                {
                    size.Height = point.Y;
                }
            }

            return size;
        }

        private PointF[] Center(PointF[] source, double factor, SizeF polygonSize, double width, double height)
        {
            // The offset moves the polygon's midpoint onto the canvas midpoint, with the polygon
            // size scaled by factor.
            double offsetx = width  / 2 - polygonSize.Width  / 2 * factor;
            double offsety = height / 2 - polygonSize.Height / 2 * factor;

            for (int i = 0; i < source.Length; i++)
            {
                PointF point = source[i];

                point.X += (float)offsetx;
                point.Y += (float)offsety;

                source[i] = point;
            }

            return source;
        }

        /// <summary>
        /// The height is recomputed from the points as they stand when Invert is called, after
        /// centering.
        /// </summary>
        private void Invert(PointF[] source)
        {
            SizeF size = this.Size(new List<PointF>(source));

            for (int i = 0; i < source.Length; i++)
            {
                PointF point = source[i];

                point.Y *= -1;
                point.Y += size.Height;

                source[i] = point;
            }
        }
    }

    public static class CommonExtensions
    {
        /// <summary>
        /// Makes a shallow copy: the result has the same keys and values but the default key
        /// comparer, not the source's comparer.
        /// </summary>
        public static Dictionary<TK, TV> Clone<TK, TV>(this Dictionary<TK, TV> dictionary)
        {
            Dictionary<TK, TV> holder = new Dictionary<TK, TV>();

            foreach (var pair in dictionary)
            {
                holder.Add(pair.Key, pair.Value);
            }

            return holder;
        }
    }
}
