// Stand-in for DevComponents DotNetBar's Metro.ColorTables.MetroColorGeneratorParameters: the
// canvas and base colour a style manager colours its controls from, or one of the named colour
// sets. The stand-in's controls draw the Windows Forms way, so a named set carries only its name.
using System.Drawing;

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        /// <summary>
        /// A named set built here keeps only its name: CanvasColor and BaseColor stay Color.Empty,
        /// while the library's named sets carry real canvas and base colours.
        /// </summary>
        private MetroColorGeneratorParameters(string themeName)
        {
            ThemeName = themeName;
        }

        public Color CanvasColor { get; }
        public Color BaseColor { get; }
        public string ThemeName { get; }

        /// <summary>
        /// Each named property builds a new instance on every read, holding nothing but the name
        /// given below, so no colours of the library's set with that name come with it.
        /// </summary>
        public static MetroColorGeneratorParameters BlackClouds
        {
            get { return new MetroColorGeneratorParameters("BlackClouds"); }
        }

        public static MetroColorGeneratorParameters BlackLilac
        {
            get { return new MetroColorGeneratorParameters("BlackLilac"); }
        }

        public static MetroColorGeneratorParameters BlackMaroon
        {
            get { return new MetroColorGeneratorParameters("BlackMaroon"); }
        }

        public static MetroColorGeneratorParameters BlackSky
        {
            get { return new MetroColorGeneratorParameters("BlackSky"); }
        }

        public static MetroColorGeneratorParameters Blue
        {
            get { return new MetroColorGeneratorParameters("Blue"); }
        }

        public static MetroColorGeneratorParameters BlueishBrown
        {
            get { return new MetroColorGeneratorParameters("BlueishBrown"); }
        }

        public static MetroColorGeneratorParameters Bordeaux
        {
            get { return new MetroColorGeneratorParameters("Bordeaux"); }
        }

        public static MetroColorGeneratorParameters Brown
        {
            get { return new MetroColorGeneratorParameters("Brown"); }
        }

        public static MetroColorGeneratorParameters DarkBlue
        {
            get { return new MetroColorGeneratorParameters("DarkBlue"); }
        }

        public static MetroColorGeneratorParameters DarkBrown
        {
            get { return new MetroColorGeneratorParameters("DarkBrown"); }
        }

        public static MetroColorGeneratorParameters DarkRed
        {
            get { return new MetroColorGeneratorParameters("DarkRed"); }
        }

        public static MetroColorGeneratorParameters Default
        {
            get { return new MetroColorGeneratorParameters("Default"); }
        }

        public static MetroColorGeneratorParameters EarlyMaroon
        {
            get { return new MetroColorGeneratorParameters("EarlyMaroon"); }
        }

        public static MetroColorGeneratorParameters EarlyOrange
        {
            get { return new MetroColorGeneratorParameters("EarlyOrange"); }
        }

        public static MetroColorGeneratorParameters EarlyRed
        {
            get { return new MetroColorGeneratorParameters("EarlyRed"); }
        }

        public static MetroColorGeneratorParameters Espresso
        {
            get { return new MetroColorGeneratorParameters("Espresso"); }
        }

        public static MetroColorGeneratorParameters GrayOrange
        {
            get { return new MetroColorGeneratorParameters("GrayOrange"); }
        }

        public static MetroColorGeneratorParameters Green
        {
            get { return new MetroColorGeneratorParameters("Green"); }
        }

        public static MetroColorGeneratorParameters Latte
        {
            get { return new MetroColorGeneratorParameters("Latte"); }
        }

        public static MetroColorGeneratorParameters LatteDarkSteel
        {
            get { return new MetroColorGeneratorParameters("LatteDarkSteel"); }
        }

        public static MetroColorGeneratorParameters LatteRed
        {
            get { return new MetroColorGeneratorParameters("LatteRed"); }
        }

        public static MetroColorGeneratorParameters Magenta
        {
            get { return new MetroColorGeneratorParameters("Magenta"); }
        }

        public static MetroColorGeneratorParameters MaroonSilver
        {
            get { return new MetroColorGeneratorParameters("MaroonSilver"); }
        }

        public static MetroColorGeneratorParameters NapaRed
        {
            get { return new MetroColorGeneratorParameters("NapaRed"); }
        }

        public static MetroColorGeneratorParameters Orange
        {
            get { return new MetroColorGeneratorParameters("Orange"); }
        }

        public static MetroColorGeneratorParameters PowderRed
        {
            get { return new MetroColorGeneratorParameters("PowderRed"); }
        }

        public static MetroColorGeneratorParameters Red
        {
            get { return new MetroColorGeneratorParameters("Red"); }
        }

        public static MetroColorGeneratorParameters RetroBlue
        {
            get { return new MetroColorGeneratorParameters("RetroBlue"); }
        }

        public static MetroColorGeneratorParameters Rust
        {
            get { return new MetroColorGeneratorParameters("Rust"); }
        }

        public static MetroColorGeneratorParameters SilverBlues
        {
            get { return new MetroColorGeneratorParameters("SilverBlues"); }
        }

        public static MetroColorGeneratorParameters SilverGreen
        {
            get { return new MetroColorGeneratorParameters("SilverGreen"); }
        }

        public static MetroColorGeneratorParameters SimplyBlue
        {
            get { return new MetroColorGeneratorParameters("SimplyBlue"); }
        }

        public static MetroColorGeneratorParameters SkyGreen
        {
            get { return new MetroColorGeneratorParameters("SkyGreen"); }
        }

        public static MetroColorGeneratorParameters WashedBlue
        {
            get { return new MetroColorGeneratorParameters("WashedBlue"); }
        }

        public static MetroColorGeneratorParameters WashedWhite
        {
            get { return new MetroColorGeneratorParameters("WashedWhite"); }
        }
    }
}
