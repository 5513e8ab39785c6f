/*
 * Edits a loading area in place, with one text box for the name and four number fields for the
 * integer sizes, laid out row by row. The values are only written to the area in EndOK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Generell
{
    /// <summary>
    /// Edits a loading area (name, length, width, height of the floor, loading height). The values
    /// are written into the area handed in when the dialog closes with OK.
    /// </summary>
    public class LoadingAreaDlg : HrbBaseForm
    {
        private WELVORIOLadeplan.LoadingArea mArea;
        private TextBox mTbName = new TextBox();
        private NumericUpDown[] mNums = new NumericUpDown[4];

        public LoadingAreaDlg(WELVORIOLadeplan.LoadingArea area)
        {
            mArea = area;
            string[] labels = { "Name", "Länge", "Breite", "Höhe", "Ladehöhe" };
            // Index 0 is a placeholder for the name row, so values lines up with labels; mNums
            // holds rows 1 to 4 at index i - 1.
            int[] values = { 0, area.Length, area.Width, area.Height, area.LoadingHeight };
            for (int i = 0; i < labels.Length; i++)
            {
                Label lbl = new Label();
                lbl.Text = labels[i];
                // Each row is 28 pixels lower, and labels sit 3 pixels below their inputs, e.g.
                // row 4 has its label at 127 and its input at 124.
                lbl.SetBounds(12, 15 + i * 28, 80, 21);
                Controls.Add(lbl);
                Control input;
                if (i == 0)
                {
                    mTbName.Text = area.Name;
                    input = mTbName;
                }
                else
                {
                    NumericUpDown num = new NumericUpDown();
                    num.Maximum = int.MaxValue;
                    num.Value = values[i];
                    mNums[i - 1] = num;
                    input = num;
                }
                input.SetBounds(100, 12 + i * 28, 120, 21);
                Controls.Add(input);
            }
            ClientSize = new Size(240, 200);
        }

        protected override bool EndOK()
        {
            mArea.Name = mTbName.Text;
            // The decimal values are cast back to int, dropping any fraction.
            mArea.Length = (int)mNums[0].Value;
            mArea.Width = (int)mNums[1].Value;
            mArea.Height = (int)mNums[2].Value;
            mArea.LoadingHeight = (int)mNums[3].Value;
            return true;
        }
    }
}
