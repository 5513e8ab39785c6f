/*
 * Holds roof overhang values as eave and verge pairs for three variants (Unplaned, Tile, Iso),
 * plus the endboard width and thickness and an eave-board switch, all kept in public fields.
 */
namespace Beaver.Forms.Defaults
{
    public class RoofAreaComputeDlg 
    {
        public double mUnplaned_OverhangEave;
        public double mUnplaned_OverhangVerge;

        public double mTile_OverhangEave;
        public double mTile_OverhangVerge;

        public double mIso_OverhangEave;
        public double mIso_OverhangVerge;

        public double mEndboardWidth = 15; //Breite der Eckblenden
        public double mEndboardThick = 2;  //Dicke der Eckblenden

        public bool mCreateEaveBoards;

        /// <summary>
        /// Empty; the overhangs start at 0 and the switch at false.
        /// </summary>
        public RoofAreaComputeDlg()
        {

        }

        /// <summary>
        /// Copies all nine fields into a new object; they are value types, so the copy shares no
        /// state with this one.
        /// </summary>
        public RoofAreaComputeDlg Clone()
        {
            return new RoofAreaComputeDlg()
            {
                mUnplaned_OverhangEave = this.mUnplaned_OverhangEave,
                mUnplaned_OverhangVerge = this.mUnplaned_OverhangVerge,

                mTile_OverhangEave = this.mTile_OverhangEave,
                mTile_OverhangVerge = this.mTile_OverhangVerge,

                mIso_OverhangEave  = this.mIso_OverhangEave,
                mIso_OverhangVerge = this.mIso_OverhangVerge,

                mEndboardWidth = this.mEndboardWidth,
                mEndboardThick = this.mEndboardThick,

                mCreateEaveBoards = this.mCreateEaveBoards
            };
        }
    }
}
