// Stand-in for WW.Drawing's ArgbColor: a colour given by alpha, red, green and blue.
namespace WW.Drawing
{
    public struct ArgbColor
    {
        public byte A;
        public byte R;
        public byte G;
        public byte B;

        public ArgbColor(int a, int r, int g, int b)
        {
            A = (byte)a;
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
        }

        public int ToArgb()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }
    }
}
