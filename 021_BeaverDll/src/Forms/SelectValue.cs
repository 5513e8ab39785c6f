/*
 * Shows a modal list of strings for the user to pick one: the constructor fills the list box in
 * the given order, preselects the first entry and adds OK and Cancel buttons, and the caller reads
 * GetIndex after the dialog closes. Enter or OK closes with OK, Esc or Cancel with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BeaverDll.Forms
{
    /// <summary>
    /// Lets the user pick one of several values. GetIndex is the position of the picked value, or
    /// -1 when none is picked.
    /// </summary>
    public class SelectValue : Form
    {
        private ListBox lbValues;
        private Button btnOk;
        private Button btnCancel;

        public SelectValue(List<string> values, string title)
        {
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new System.Drawing.Size(260, 170);

            lbValues = new ListBox();
            lbValues.SetBounds(10, 10, 240, 115);
            lbValues.Items.AddRange(values.ToArray());
            // An empty list leaves nothing selected, so GetIndex stays -1 even after OK.
            if (values.Count > 0)
                lbValues.SelectedIndex = 0;
            // A double-click accepts only while an entry is selected.
            lbValues.DoubleClick += (s, e) => { if (lbValues.SelectedIndex >= 0) { DialogResult = DialogResult.OK; Close(); } };

            btnOk = new Button();
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(94, 135, 75, 25);

            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(175, 135, 75, 25);

            this.Controls.Add(lbValues);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        public int GetIndex
        {
            // Items keep the order of values, so this indexes straight into the caller's list.
            get { return lbValues.SelectedIndex; }
        }
    }
}
