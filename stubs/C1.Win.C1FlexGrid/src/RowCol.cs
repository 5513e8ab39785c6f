// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
namespace C1.Win.C1FlexGrid
{
    /// <summary>What a grid row and a grid column share.</summary>
    public abstract class RowCol
    {
        internal C1FlexGrid mGrid;

        public object UserData { get; set; }
        public bool AllowEditing { get; set; } = true;
        public bool AllowMerging { get; set; }
        public bool Visible { get; set; } = true;
        public CellStyle Style { get; set; }

        /// <summary>This row's or column's own style, made on first use.</summary>
        public CellStyle StyleNew
        {
            get { return Style ?? (Style = new CellStyle(string.Empty)); }
        }

        /// <summary>The style the cells are shown with: the own style, else the grid's Normal style.</summary>
        public CellStyle StyleDisplay
        {
            get { return Style ?? (mGrid == null ? null : mGrid.Styles.Normal); }
        }
        public string Format { get; set; }
        public string ComboList { get; set; }
        public TextAlignEnum TextAlign { get; set; } = TextAlignEnum.LeftCenter;
        public TextAlignEnum TextAlignFixed { get; set; } = TextAlignEnum.LeftCenter;
        public C1FlexGrid Grid { get { return mGrid; } }
        public abstract int Index { get; }
        public abstract object this[int index] { get; set; }

        /// <summary>The text of the first cell, "" when it is empty.</summary>
        public string Caption
        {
            get { return System.Convert.ToString(this[0]); }
            set { this[0] = value; }
        }
    }
}
