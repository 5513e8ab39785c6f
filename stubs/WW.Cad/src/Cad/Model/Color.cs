// Stand-in for WW.Cad.Model.Color: an RGB colour, kept as a true colour or as an AutoCAD colour
// index (ACI) when it is read as one.
using WW.Drawing;

namespace WW.Cad.Model
{
    public struct Color
    {
        public byte R;
        public byte G;
        public byte B;
        /// <summary>
        /// The colour index the colour came from, or -1 for a true colour.
        /// </summary>
        public short ColorIndex;

        public static Color CreateFrom(ArgbColor argb)
        {
            return new Color { R = argb.R, G = argb.G, B = argb.B, ColorIndex = -1 };
        }

        /// <summary>
        /// Index 1 to 255 of the AutoCAD colour table: 1..9 are the named colours, 10..249 go round
        /// the hue circle in steps of 15 degrees with five shades each (odd indices half saturated),
        /// 250..255 are greys.
        /// </summary>
        public static Color CreateFromColorIndex(short index)
        {
            int r, g, b;
            int i = System.Math.Abs((int)index);
            switch (i)
            {
                case 1: r = 255; g = 0; b = 0; break;
                case 2: r = 255; g = 255; b = 0; break;
                case 3: r = 0; g = 255; b = 0; break;
                case 4: r = 0; g = 255; b = 255; break;
                case 5: r = 0; g = 0; b = 255; break;
                case 6: r = 255; g = 0; b = 255; break;
                case 8: r = 128; g = 128; b = 128; break;
                case 9: r = 192; g = 192; b = 192; break;
                default:
                    if (i >= 10 && i <= 249)
                    {
                        double hue = (i / 10 - 1) * 15d;
                        int shade = (i % 10) / 2;
                        double value = new double[] { 1d, 0.8, 0.6, 0.5, 0.3 }[shade];
                        double sat = (i % 2) == 1 ? 0.5 : 1d;
                        HsvToRgb(hue, sat, value, out r, out g, out b);
                    }
                    else if (i >= 250 && i <= 255)
                    {
                        r = g = b = 51 + (i - 250) * 41;
                    }
                    else
                    {
                        r = g = b = 255;
                    }
                    break;
            }
            return new Color { R = (byte)r, G = (byte)g, B = (byte)b, ColorIndex = (short)i };
        }

        private static void HsvToRgb(double hue, double sat, double value, out int r, out int g, out int b)
        {
            double c = value * sat;
            double x = c * (1d - System.Math.Abs((hue / 60d) % 2d - 1d));
            double m = value - c;
            double rr = 0, gg = 0, bb = 0;
            if (hue < 60) { rr = c; gg = x; }
            else if (hue < 120) { rr = x; gg = c; }
            else if (hue < 180) { gg = c; bb = x; }
            else if (hue < 240) { gg = x; bb = c; }
            else if (hue < 300) { rr = x; bb = c; }
            else { rr = c; bb = x; }
            r = (int)System.Math.Round((rr + m) * 255d);
            g = (int)System.Math.Round((gg + m) * 255d);
            b = (int)System.Math.Round((bb + m) * 255d);
        }

        /// <summary>
        /// The colour index that the file's group code 62 gets: the index it came from, else the
        /// nearest of the table (7 stands for white).
        /// </summary>
        public short ToColorIndex()
        {
            if (ColorIndex > 0)
                return ColorIndex;
            short best = 7;
            int bestDist = int.MaxValue;
            for (short i = 1; i <= 255; i++)
            {
                Color c = i == 7 ? new Color { R = 255, G = 255, B = 255 } : CreateFromColorIndex(i);
                int dist = (c.R - R) * (c.R - R) + (c.G - G) * (c.G - G) + (c.B - B) * (c.B - B);
                if (dist < bestDist)
                {
                    bestDist = dist;
                    best = i;
                }
            }
            return best;
        }

        public int ToArgb()
        {
            return (255 << 24) | (R << 16) | (G << 8) | B;
        }
    }
}
