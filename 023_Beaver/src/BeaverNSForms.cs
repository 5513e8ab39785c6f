/*
 * Declares small enums and two refresh delegates that forms, buttons and export code share. They
 * cover wall corners, save targets, plugin info categories, boring kinds, rafter support-height
 * modes, colour scheme names and dormer position fixing. There is no logic or state here, only
 * values to compare and callback signatures.
 */
namespace Beaver
{
    /// <summary>
    /// Definiert die Ecken, bei denen man die Mauerstaerke aendern kann
    /// </summary>
    public enum eCorner
    {
        /// <summary>
        /// The corners start at 1, so 0 selects neither corner.
        /// </summary>
        CornerA = 1,

        /// <summary>
        /// bei positiven Azimut
        /// </summary>
        CornerB = 2
    };

    namespace Intern
    {
        #region Export
        public enum eSaveType
        {
            Allplan = 0,
            WoodCon = 1,
            CNC = 2,
            XMLValues = 3
        }
        #endregion
    }

    namespace Intern.Plugin
    {
        #region Datentypen
        public enum eInfoDataTyp
        {
            infoGenerell = 0,
            infoBuildingOwner = 1,
            infoArchitect = 2,
            infoStressAnalysts = 3
        }
        #endregion
    }

    namespace Buttons
    {
        public enum eKindOfBohring
        {
            twoPoints = 0,
            vertPlane = 1,
            paraPlaneCross = 2,
            paraPlaneAlong = 3,
            drillPattn = 4
        }

        namespace Roof
        {
            public enum eOffsetSupportHightRafter
            {
                eSingle = 0,
                eMulty = 1,
                eSurface = 2
            }
        }
    }

    namespace Forms
    {
        /// <summary>
        /// Handlers receive the whole D3DSolidModel instead of separate lines or an index.
        /// </summary>
        public delegate void IsReadyToRefreshJoistHandler(BeaverDll.View3D.D3DSolidModel model);
        public delegate void IsReadyToRefreshPreviewHandler(int i);
    }

    namespace Forms.Generell
    {
        #region Metrocolorenum
        /// <summary>
        /// Default is 0 and each later name counts up by one. Inserting a name in the middle
        /// therefore shifts every value after it.
        /// </summary>
        public enum eMetroColors
        {
            Default,
            Brown,
            DarkRed,
            Orange,
            BlackMaroon,
            BlackSky,
            BlackClouds,
            BlackLilac,
            Bordeaux,
            Rust,
            Espresso,
            PowderRed,
            BlueishBrown,
            SilverGreen,
            MaroonSilver,
            SkyGreen,
            DarkBrown,
            Latte,
            GrayOrange,
            EarlyRed,
            EarlyMaroon,
            EarlyOrange,
            SilverBlues,
            RetroBlue,
            LatteRed,
            LatteDarkSteel,
            SimplyBlue,
            WashedBlue,
            WashedWhite,
            NapaRed,
            Blue,
            Magenta,
            DarkBlue,
            Red,
            Green
        }
        #endregion
    }

    namespace Forms.Roof.Defaults
    {
        #region Datentypen Defaults
        public enum eDormerPositionFix
        {
            /// <summary>
            /// The three values 0 to 2 are explicit.
            /// </summary>
            ground = 0,
            opening = 1,
            parapet = 2
        }
        #endregion
    }
}
