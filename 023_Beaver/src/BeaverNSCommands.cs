/*
 * Declares the enums and delegates that the command layer uses to pick modes and pass results
 * back. They cover beam orientation, rotation and move directions, delete filters, roof surface
 * edits, dormers, measuring, auxiliary lines, borings, text lists, export and assignment targets,
 * select dialogs and component kinds. The delegates hand preview lines, picked points and boring
 * points to whoever subscribes. Nothing here holds state or runs logic; callers only cast and
 * compare these values.
 */
using System;

namespace Beaver
{
    #region Commands

    namespace Commands
    {
        #region Bauteilrichtungen
        /// <summary>
        /// Eingriffstyp Rafter
        /// </summary>
        public enum eBeamOrientation
        {
            /// <summary>
            /// The values 0 to 5 are set explicitly, so reordering members does not change what a
            /// stored integer maps to.
            /// </summary>
            global = 0,
            right_angeled = 1,
            vertikal_full_cut = 2,
            vertikal_middle_cut = 3,
            vertikal_not_cut = 4,
            right_angled_slope = 5 // senkrecht 45ig
        }

        #endregion

        namespace Components
        {
            #region Drehung/Verschiebung

            /// <summary>
            /// Drehung
            /// </summary>
            public enum eRotDirection
            {
                eNull = 0,
                eVert = 1,
                eHori = 2
            }

            public enum eRotateAxis
            {
                /// <summary>
                /// The axes start at 1, so default(eRotateAxis), which is 0, matches no named
                /// member.
                /// </summary>
                X = 1,
                Y = 2,
                Z = 3
            }

            /// <summary>
            /// Like eRotateAxis, this starts at 1, so a zero-initialised field holds no named
            /// direction.
            /// </summary>
            public enum eMoveDirTyp
            {
                horizontal = 1,
                vertical = 2
            };

            #endregion
        } // end namespace component
        namespace Delete
        {
            #region Delete

            public enum eElementType
            {
                /// <summary>
                /// DELETE_All is 0 and so is the value an uninitialised eElementType field takes.
                /// </summary>
                DELETE_All = 0,
                DELETE_LINE = 1,
                DELETE_CIRCLE = 2,
                DELETE_RECTANGLE = 3,
                DELETE_POLYGON = 4,
                DELETE_TEXT = 5
            }

            #endregion
        } // end Delete
        namespace Roofs
        {
            /// <summary>
            /// Type of roof surface modifications
            /// </summary>
            public enum eRoofSurfaceModify
            {
                /// <summary>
                /// HowRoofSurface switches on each of these six values to choose its start command.
                /// The default 0 has no member, so it reaches no case and starts no command.
                /// </summary>
                AddSurfacePoint = 1,
                ModifySurfacePoint= 2,
                ModifiyEdgeTyp = 3,
                ModifySurfaceEdge = 4,
                ModifySurfaceEdgePart= 5,
                RoofCurved = 6
            };

            /// <summary>
            /// Enum for beam types
            /// </summary>
            public enum eBeamTyp
            {
                InfPurlin = 0,
                Purlin = 1,
                Rafter = 2,
                Beam = 3
            }
        }
        namespace Roofs.Dormers
        {
            /// <summary>
            /// Enum for Dormer types
            /// </summary>
            public enum eDormerTypes
            {
                /// <summary>
                /// With no explicit values, unknow is 0 and DormerBat is 7, so a new member belongs
                /// at the end to keep stored numbers stable.
                /// </summary>
                unknow,
                DormerHip,
                DormerShed,
                DormerSaddel,
                DormerTriangle,
                DormerTrapezoid,
                DormerArc,
                DormerBat
            }
        }
        namespace Measure
        {
            #region Measureenum

            public enum eMeasureCommandType
            {
                measure_single = 0, // einfache Messung
                measure_multi = 1, // mehrfache Messung
                measure_auto = 2, // im Teilefolge Messung
                measure = 3
            }

            #endregion
        } // end Measure
        namespace Auxiliary
        {
            #region Auxline

            public enum eAuxLineTypes
            {
                /// <summary>
                /// Numbering starts at 1 here and in eAuxLineDir, so 0 matches neither type nor
                /// direction.
                /// </summary>
                StraightLine = 1, // die Standartgerade
                LineTwoPoints = 2 // die 2Punkt Linie
            }

            public enum eAuxLineDir
            {
                horizontal = 1, // horizontal
                vertical = 2, // vertikal
                plane = 3 // planar
            }

            #endregion
        } // end Auxiliary

        namespace Borings
        {
            #region Bohrungen

            public enum eBoringTemplates
            {
                inline = 0,
                displace_inline = 1,
                displace_half = 2,
                displace_third = 3
            }

            #endregion
        } // end Borings
        namespace Text
        {
            #region Text

            public enum eListType
            {
                nothing = 0,
                listText = 1,
                claddingText = 2,
                legendText = 3,
                legendTextArea = 4,
                curveSheetText = 5
            }
            #endregion

        } // end Text

        #region basicDatentypes

        namespace Generell
        {
            /// <summary>
            /// The Generell namespace is opened twice inside Commands, and C# merges both blocks,
            /// so CmdFinishedSelectHandler lives beside these enums.
            /// </summary>
            public enum eExportType
            {
                Leica = 0,
                Hilti = 1,

                /// <summary>
                /// The four export targets are numbered 0 to 3 in a row.
                /// </summary>
                GeoMax = 2,
                TosCad = 3
            }
            public enum eAssignTyp
            {
                /// <summary>
                ///  zugeordnet wurde nur eine Build - Gruppe
                /// </summary>
                buildSec = 0,
                /// <summary>
                ///  zugeordnet wurde nur ein Schichteinstellung
                /// </summary>
                layer = 1,
                /// <summary>
                ///  zugeordnet wurde eine Build - Gruppe  und eine Layer
                /// </summary>
                buildSecToLayer = 2
            }
        }

        // waehlt den Dialog aus
        public enum eSelectDialogTypes
        {
            /// <summary>
            /// Only MultyClick has a value; the others follow implicitly from 1 to 7.
            /// </summary>
            MultyClick = 0,
            finish,
            change,
            multy,
            changeBreak,
            shiftChange,
            multyChange,
            multyChange2
        }

        public enum eCopyComponentsTypes
        {
            PlanePlane = 1,
            Global = 2
        }
        #endregion

        #region MultiButtonDelegate

        /// <summary>
        /// Beinhaltet den Typ einer Componente
        /// </summary>
        public enum eComponentTyp
        {
            /// <summary>
            /// The values run implicitly from none as 0 to lapJointKerf as 5, so none is the
            /// default of the type.
            /// </summary>
            none,
            timber,
            steel,
            roundArch,
            plate,
            lapJointKerf
        }
        /// <summary>
        /// Subscribers get two separate LineXYZ lists in one call, and both must be read to see the
        /// full preview.
        /// </summary>
        public delegate void IsReadyToRefreshPreviewLines(System.Collections.Generic.List<BeaverDll.Common.LineXYZ> lineCol,
            System.Collections.Generic.List<BeaverDll.Common.LineXYZ> lineColArcObjs);

        #endregion

        namespace Generell
        {
            public delegate void CmdFinishedSelectHandler(System.Collections.Generic.List<BeaverDll.Common.VecXYZ> pnts);
        }

        namespace Borings
        {
            /// <summary>
            /// The boring preview is handed over as exactly three VecXYZ points.
            /// </summary>
            public delegate void IsReadyToRefreshBoringLines(BeaverDll.Common.VecXYZ p1,
                BeaverDll.Common.VecXYZ p2, BeaverDll.Common.VecXYZ p3);
        }
    }

    #endregion
}
