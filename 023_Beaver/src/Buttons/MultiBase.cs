/*
 * Defines named integer indices for the timber-edit and roof-edit choices, plus static methods
 * that build newline-separated tooltip text. MultiEdit has 27 indices (0 to 26) and its tooltip
 * text has 27 lines. MultiRoofEdit has 3 indices and 3 lines. The last entries of MultiEdit,
 * GROOVE through LOGHOUSEJOINT, match their tooltip keys by name.
 */
using BeaverDll.Common;

using Beaver.Commands;

using BeaverRes;

namespace Beaver.Buttons
{
    /// <summary>
    /// Only stores the parent window for subclasses. The static tooltip builders take their own
    /// parent argument instead of using this field.
    /// </summary>
    public class MultiBase
    {
        protected MDIParent mMdiParent;
        public MultiBase(MDIParent parent)
        {
            // A null parent leaves mMdiParent at its default null.
            if (parent != null)
            {
                mMdiParent = parent;
            }
        }
    }

    public class MultiEdit : MultiBase
    {
        #region[Constants]
        /// <summary>
        /// Values run 0 to 26 without gaps, in the same order as the lines built by Tooltips_Edit.
        /// Adding a choice means adding a constant and a tooltip line at the same position.
        /// </summary>
        public const int
                TRIM = 0,
                ALONGCUT = 1,
                PEGHOLE = 2,
                LAPJOIN = 3,
                LAPJOINCROSS = 4,
                BEVELSHOULDER = 5,
                LAPJOINKERF = 6,
                TANNERPUNCH = 7,
                SCARFJOIN = 8,
                RAFTERKERF = 9,
                HEARTKERF = 10,
                BOARDGROOVE = 11,
                EAVESBOARD = 12,
                SPLIT_TIMBER = 13,
                DOVETAILJOINT = 14,
                BEAMPROFILE = 15,
                PLANE = 16,
				BEAM_ON_BEARER = 17,
				FREE_MARKER = 18,
				SLOT = 19,
                CIRCUL_RABBET = 20,
                TRIM_AND_NOTCH = 21,
				GROOVE = 22,
				EDGEGROOVE = 23,
                CHAMFER = 24,
                START_MARKER = 25,
                LOGHOUSEJOINT = 26;
                #endregion

        public MultiEdit(MDIParent parent) : base(parent)
        {
        }

        /// <summary>
        /// Reads the strings from parent.StrMan, so a null parent throws a NullReferenceException.
        /// Strings come from three sources: the tTip and com properties and key lookups.
        /// </summary>
        public static string Tooltips_Edit(MDIParent parent)
        {
            StringManager str = parent.StrMan;
            // The character goes only between entries, so there is no trailing newline. An empty
            // string still counts as its own line, keeping the other positions in place.
            char b = '\n';

            return str.tTip.Anschm + b +
                   str.tTip.Abgrat + b +
                   str.tTip.Zapf + b +
                   str.tTip.Eck_Blatt + b +
                   str.tTip.Kreu_Blatt + b +
                   str.tTip.Stirn + b +
                   str.tTip.Aus_Blatt + b +
                   str.tTip.Gerber + b +
                   str.tTip.Hak_Blatt + b +
                   str.tTip.Kerv_Mehr + b +
                   str.tTip.Kerv_Frei + b +
                   str.com.Stell_Brett + b +
                   str.tTip.Trauf_Aus + b +
                   str.com.Fun_Tren + b +
                   str.tTip.Schw_Schw + b +
                   str.tTip.BalKo_Prof + b +
                   str.tTip.HolzT_Hob + b +
                   str.tTip.Neben_Haupt + b +
                   str.tTip.Mark_Frei + b +
                   str.tTip.BauT_Schlitz + b +
                   str.FindStringByKey("Umfalz") + b +
                   str.FindStringByKey("AbschMitBl") + b +
                   str.FindStringByKey("Groove") + b +
                   str.FindStringByKey("EdgeGroove") + b +
                   str.FindStringByKey("Chamfer") + b +
                   str.FindStringByKey("StartMark") + b +
                   str.FindStringByKey("LogHouseJoint");

        }
    }

    public class MultiRoofEdit : MultiBase
    {
        #region[Constants]
        /// <summary>
        /// Three choices, 0 to 2, in the same order as the lines of Tooltips_RoofEdit.
        /// </summary>
        public const int
                ADD_POLYPOINT = 0,
                MOVE_POLYPOINT = 1,
                MODIFY_EDGE = 2;
        #endregion

        public MultiRoofEdit(MDIParent parent) : base(parent)
        {
        }

        /// <summary>
        /// Joins three localized strings with newlines, in constant order.
        /// </summary>
        public static string Tooltips_RoofEdit(MDIParent parent)
        {
            StringManager str = parent.StrMan;
            char b = '\n';

            return str.FindStringByKey("Dachfl-Pt-Hinz") + b +
                   str.FindStringByKey("Dachfl-Pt-Versch") + b +
                   str.FindStringByKey("Modifiy_RoofEdge_Typ");
        }
    }
}
