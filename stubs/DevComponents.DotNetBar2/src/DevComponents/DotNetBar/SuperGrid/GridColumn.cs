// Stand-in for DevComponents SuperGrid's GridColumn: a column with its header text and width.
// A column without header text shows its name.
using System;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumn
    {
        private string mHeaderText;

        public GridColumn()
        {
        }

        public GridColumn(string name)
        {
            Name = name;
        }

        public string Name { get; set; } = "";
        public Type DataType { get; set; }
        public int DisplayIndex { get; set; }
        public int Width { get; set; } = 100;
        public Alignment InfoImageAlignment { get; set; }

        public string HeaderText
        {
            get { return mHeaderText ?? Name; }
            set { mHeaderText = value; }
        }
    }
}
