using System;
using System.Collections.Generic;
using _MCppLink = MCppLink;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;

using BeaverDll.Common;

/// <summary>
/// Declared outside any namespace, so it is found without a using directive.
/// </summary>
public delegate void InsertCompDialogClosed(bool isOk);

namespace Beaver
{

    #region Common
    namespace Common
    {
        #region Commondelegates
        /// <summary>
        /// Generic callbacks: Callback takes one value and returns nothing, Callable takes none and
        /// returns one.
        /// </summary>
        public delegate void Callback<T>(T t);
        public delegate T Callable<T>();
        #endregion

        #region TreeType
        public enum eRefplaneTyp
        {
            /// <summary>
            /// nothing is 0, so an unset value means no reference plane.
            /// </summary>
            nothing = 0, // noRefplane
            roof = 1, // refplane is on roof	 
            wallLayer = 2 // refplane is on wall
        }

        #endregion


        #region DiskJockeyStuff
        /// <summary>
        /// eFieldSeperateTyp
        /// </summary>
        public enum eFieldSeperateTyp
        {
            nothing = 0,
            circa = 1,
            fix = 2
        }

        #endregion

        #region Barnummern

        /// <summary>
        /// IdentNummer bind an die Form wir verwendet bei SetMenuToolbarAsWindow
        /// </summary>
        public enum eBarTyp
        {
            /// <summary>
            /// The ids run 0 to 11 without gaps; the members are numbered by hand.
            /// </summary>
            menuBar = 0,
            genToolbar = 1,
            whatToolbar = 2,
            howToolbar = 3,
            rightToolbar = 4,
            sightPropertyBar = 5,
            settingsToolbar = 6,
            pickToolbar = 7,
            toolBarFile = 8,
            toolBarView = 9,
            toolBarSets = 10,
            contextMenu = 11
        }

        #endregion
    }
    #endregion
    #region Common.Exports

    namespace Common
    {
        namespace Exports
        {
            /// <summary>
            /// Internal delegate that gets the line arrays, one PolygonW and a list of PolygonW.
            /// </summary>
            internal delegate void CreatePolygon(List<VecXYZ[]> lines, _MCppLink.PolygonW pts,
            List<_MCppLink.PolygonW> PL);

            #region tesselgeneration
            /// <summary>
            /// This enum has no line member, so values stored as ExportsNew.eObjTesselTyp.line (2)
            /// have no name here.
            /// </summary>
            public enum eObjTesselTyp
            {
                polyLine = 0,
                triangleGroup = 1
            }

            #endregion

            /// <summary>
            /// Explicit int base and values 0 to 9; rafter is the default.
            /// </summary>
            public enum eTimberTyp : int
            {
                rafter = 0,
                valley = 1,
                purlins = 2,
                collars = 3,
                studs = 4,
                logcabin = 5,
                defaults = 6,
                strings = 7,
                roof = 8,
                wall = 9
            }
        }

        namespace ExportsNew
        {
            /// <summary>
            /// Keeps the values 0 and 1 of Exports.eObjTesselTyp and adds line as 2.
            /// </summary>
            public enum eObjTesselTyp
            {
                polyLine = 0,
                triangleGroup = 1,
                line = 2
            }
        }
    }
    #endregion
}

namespace Beaver
{
    /// <summary>
    /// These delegates are handed to native code as Cdecl function pointers; the managed delegate
    /// must stay referenced for as long as the native side may call it, or it can be collected.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool WallCallBackDelegate(ref double wallWidth);

    /// <summary>
    /// The string is marshalled as LPTStr, which is a wide-character string on .NET Framework under
    /// Windows.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool ProfilCallBackDelegate(double timberWidth,
    double timberHeight, [MarshalAs(UnmanagedType.LPTStr)] string profileString);

    /// <summary>
    /// All values are passed by ref so the callback can write them back to the native caller.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool RoofLayerCallBackDelegate(ref double FrontThick,
    ref double FrontSpacing, ref double BoardWidth,
    ref double RoughThick, ref double RoughSpacing,
    ref double InsulationThick, ref double InsulationSpacing,
    ref double CounterThick, ref double CounterSpacing,
    ref double CoveringThick,
    // Hight View
    ref double SightRoofCladdingWidth,
        ref double SightRoofCladdingThick,
    ref double SubBattenWidth,
    ref double RidgeWidth, ref double RidgeHeight);

    /// <summary>
    /// The tile name is passed in; the spacing values go by ref and can be changed by the callback.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool BattenCallBackDelegate(ref double eavesDis,
    ref double battDis, ref double lastBattDis,
    ref double ridgeBattDis, ref double tileWidth,
    ref double vergeLeft, ref double vergeRight,
    [MarshalAs(UnmanagedType.LPTStr)] string tileName);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool MaterialCallBackDelegate(
        [MarshalAs(UnmanagedType.LPTStr)] string material);

    /// <summary>
    /// roofPartial is a raw native pointer, and this code does not handle its lifetime.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool RoofPartialCallBackDelegate(IntPtr roofPartial);

    /// <summary>
    /// typ is passed on as a plain int, and its meaning is not defined here.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool RoofProfileStartCallBackDelegate(IntPtr ptr,
        [MarshalAs(UnmanagedType.LPTStr)] string xmlString,
        int typ);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool SounderCallBackDelegate(int sound);
}

// Neue Namesapce für die FormModul
namespace Beaver.Forms
{
    #region Modul Generell
    /// <summary>
    /// none is 0, so an unset block command type means none.
    /// </summary>
    public enum eBlockCommandType
    {
        none = 0,
        sliNr = 1,
        cncNr = 2
    };
    #endregion

    /// <summary>
    /// Handacticons
    /// </summary>
    public enum eHeadProfileTyp
    {
        /// <summary>
        /// Values 0 to 9 are explicit; free is 8 and nothing is 9, after the fixed profile kinds.
        /// </summary>
        simple = 0,
        konkav = 1,
        konvex = 2,
        konvex_konkav = 3,
        konkav_konvex = 4,
        cambered = 5,
        roundArch = 6,
        simple_morecuts = 7,

        /// <summary>
        /// Userspec. Hand Action
        /// </summary>
        free = 8,
        nothing = 9,
        /// <summary>
        /// Named by the head cut of TreeCNC but not in the source: numbered below zero.
        /// </summary>
        schaef = -1
    }
    public delegate void DoRefreshHandler(object sender);

    /// <summary>
    /// Enum für Unterschiedlich PunktDlg
    /// </summary>
    public enum eXYZDlgTyp
    {
        /// <summary>
        /// X,Y,Z
        /// </summary>
        xyz = 0,
        /// <summary>
        /// X,Z
        /// </summary>
        plane = 1,
        /// <summary>
        /// Azimut,Laenge
        /// </summary>
        koords = 2
    }
    // ich benutze hier den Namespace, weil die Datentypen nur von 
    // den Forms genutzt und nicht von den Commands und 
    // sich deshalb von denen unterscheiden
    namespace Roof
    {
        #region Datentypen
        /// <summary>
        /// fix_and_fix_hori allows a height change only by EndsFix, as noted on that member.
        /// </summary>
        public enum eCurvedSurType
        {
            /// <summary>
            /// Die Surface ist fixiert
            /// </summary>
            fix = 0,
            /// <summary>
            /// Die linke und rechte Kante ist fixiert
            /// </summary>
            fix_and_fix = 1,
            /// <summary>
            /// Die linke und rechte Kante ist fixiert
            /// wichtig : Hoehe darf NUR um EndsFix geaendert werden
            /// </summary>
            fix_and_fix_hori = 2,
            /// <summary>
            /// Das rechte Ende ist ueberhaengend fixiert
            /// </summary>
            overhangFix = 3,
            /// <summary>
            /// Die Dachfirsthoehe wird fix gehalten
            /// </summary>
            heightFix = 4
        };

        public enum eOffsetSupportHight
        {
            /// <summary>
            /// error is -1, so default(eOffsetSupportHight) is rightangle and not error.
            /// </summary>
            error = -1,
            rightangle = 0,
            lotangle = 1
        }

        public enum eEavesCut
        {
            rect = 0,
            hori = 1,
            vert = 2
        }
        #endregion
    }
    namespace Generell
    {
        /// <summary>
        /// Gets the found CNC numbers and saw list numbers as two separate lists.
        /// </summary>
        public delegate void IsReadyToRefreshFoundTimbers(List<int> cncNums, List<int> listNums);

        #region Generell.Suche

        /// <summary>
        /// Suchbegriff
        /// </summary>
        public enum eSearchType
        {
            CNC_Nummer = 0,
            Saegelisten_Pos_Nummer = 1
        }
        #endregion
    }
    namespace Defaults
    {
        /// <summary>
        /// Der Struct enthaelt die Variablen, 
        /// welche in diesem Dialog eingstellt werden
        /// </summary>
        public struct ParamsJoint
        {
            /// <summary>
            /// gesamte Laenge eines Elements
            /// </summary>
            public double dL;

            /// <summary>
            /// Breite eines Elements
            /// </summary>
            public double dB;

            /// <summary>
            /// Haehe eines Elements
            /// </summary>
            public double dT;

            /// <summary>
            /// Laenge von der Spitze der Schwalbe
            /// </summary>
            public double dQ;
            /// <summary>
            /// dA and dV are used as the names stand.
            /// </summary>
            public double dA;
            public double dV;

            /// <summary>
            /// gibt an, ob das Verbindungselement erzeugt wird
            /// </summary>
            public bool bGenerate;

            /// <summary>
            /// gibt an, ob das Verbindungselement mit Fuellelement erzeugt wird
            /// </summary>
            public bool bWithFiller;

            /// <summary>
            /// gibt an, ob das Verbindungselement im Schwalbenschwanzform erzeugt wird
            /// </summary>
            public bool bDovetail;
        };
    }

    namespace Edit
    {
        #region Compute base dropdown box

        /// <summary>
        /// Dropdown list FormArch/Frame Edit-> Compute base
        /// </summary>
        internal enum eCalculationBase
        {
            /// <summary>
            /// nothing is 0, so an unset calculation base means none.
            /// </summary>
            nothing = 0,
            volume = 1,
            length = 2,
            area = 3
        }
        #endregion

        /// <summary>
        /// Die Ecke kann quadratirsch, gerundet oder abgerundet sein
        /// gibt den Typ einer Ecke bei alle Dialogen an
        /// </summary>
        public enum eCornerShape
        {
            /// <summary>
            /// keine Ecke
            /// </summary>
            Spuare = 0,
            /// <summary>
            /// FF Radius ???
            /// </summary>
            FF_Radius = 1,
            /// <summary>
            /// FF Radius ???
            /// </summary>
            FV_Radius = 2,
            /// <summary>
            /// mit der K2 Linie am erzeugt
            /// </summary>
            Rounded_K2 = 3,
            /// <summary>
            /// Freier Eckenradius eckradi
            /// </summary>
            FreeRadius = 4
        }
        
        /// <summary>
        /// gibt den Typ der Verbindung an, welcher von Verbindungs.Dialog benutzt wird
        /// </summary>
        public enum eConnectType
        {
            /// <summary>
            /// keine Verbindung
            /// </summary>
            nothing = 0,

            /// <summary>
            /// eine gerade Verbindung
            /// </summary>
            blatt = 1,

            /// <summary>
            /// eine Verbindung mit Haken
            /// </summary>
            hakenblatt = 2,

            /// <summary>
            /// ein Kopfzapfen mit oder ohne Querschnittsschaechung
            /// </summary>
            headPeg = 3,

            /// <summary>
            /// eine Verbindung im Schwalbenschwanzform
            /// </summary>
            dovetail = 4
        };
    }
}

namespace Beaver.Forms.Generell
{
    /// <summary>
    /// gibt den Typ im Baum an, welcher vone eine Layer-Gruppe ist
    /// </summary>
    public enum eTreeSection
    {
        Project = 0,
        Storey = 1,
        BuildSection = 2,
        Layers = 3,
        Layer = 4
    }
}

namespace Beaver.Forms.Components
{
    /// <summary>
    /// All three values are out parameters and must be set by the method before it returns.
    /// </summary>
    public delegate void ComputeParams(out double r1, out double r2, out double e);
    /// <summary>
    /// Beschreibt den Modus, ob der Start- oder Endpunkt markiert ist
    /// </summary>
    internal enum eAnglePos
    {
        /// <summary>
        /// Markierung am Startpunkt
        /// </summary>
        start = 0,
        /// <summary>
        /// Markierung am Endpunkt
        /// </summary>
        end = 1
    }
}

namespace Beaver.SectionDrawing2D
{
    public enum eSide
    {
        left = 0,
        right = 1
    }
}

namespace Beaver.Undo
{
    public enum eUndoTyp
    {
        /// <summary>
        /// Null is 0, so a new eUndoTyp value means no undo step.
        /// </summary>
        Null = 0,
        Replace = 1,
        Delete = 2,
        Place = 3
    }
}

namespace Beaver.Common
{
    namespace PolygonWizard
    {
        using System;

        #region Generics

        /// <summary>
        /// Generic Point class for Vertices etc.
        /// </summary>
        /// <typeparam name="TX">data type for X</typeparam>
        /// <typeparam name="TY">data type for Y</typeparam>
        public struct GenericPoint<TX, TY>
        {
            /// <summary>
            /// X position
            /// </summary>
            public TX X;

            /// <summary>
            /// Y position
            /// </summary>
            public TY Y;
        }
        #endregion

        #region Interface
        /// <summary>
        /// Undo is 0 and Redo is 1; Perform receives one of these to choose its direction.
        /// </summary>
        public enum UndoRedoType { Undo = 0, Redo = 1 }

        /// <summary>
        /// The Undo and redo interface describes how the Perform method of a base class able to handle its operations
        /// </summary>
        /// <param name="args">arguments can be lines, vertices</param>
        /// <param name="type">Undo or Redo so the function can work depending on the type</param>
        public interface IUndoAndRedoObject
        {
            /// <summary>
            /// The args array is not typed, so each implementation has to cast the entries it
            /// expects.
            /// </summary>
            bool Perform(object[] args, UndoRedoType type);
        }
        #endregion
    }
}
