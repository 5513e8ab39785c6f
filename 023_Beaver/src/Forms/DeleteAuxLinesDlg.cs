/*
 * Marks auxiliary-line entries under a start node of the tree for deletion, using their width
 * against a threshold. ValueChecked fetches the matching tree IDs and measures each one through
 * FormularCut. It keeps those strictly smaller or strictly larger than the value, highlights them
 * in the view and collects them in DeleteIDs. The list is rebuilt when a radio button becomes
 * checked, when the value box loses focus, and once in the constructor. After OK the caller reads
 * DeleteIDs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverDll.Common;

namespace Beaver.Forms
{
    public class DeleteAuxLinesDlg : Office2007Form
    {
        protected MDIParent mMdiParent = null;
        /// <summary>
        /// IDs chosen by the last ValueChecked run; read by the caller after an OK result.
        /// </summary>
        public longArrayW DeleteIDs = null;
        /// <summary>
        /// Root of the recursive tree search; -1 until the constructor sets it.
        /// </summary>
        private int mStartSearchID = -1;
        private longArrayW mFilter = new longArrayW();

        /// <param name="parent">Parent window</param>
        /// <param name="startSearchID">for tree id - recursive search </param>
        public DeleteAuxLinesDlg(MDIParent parent, int startSearchID)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            // Starts as Cancel, so closing any way other than OK reports Cancel.
            this.DialogResult = DialogResult.Cancel;
            mMdiParent = parent;
            mStartSearchID = startSearchID;
            dbValue.dValue = 1;
            // Only tree entries of these two kinds are searched.
            mFilter.Add(70001);
            mFilter.Add(70101);
            // Runs the search once so the default choice (smaller than 1) is highlighted when the
            // dialog first shows.
            ValueChecked(null, null);
        }

        private void ValueChecked(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Switching radio buttons fires CheckedChanged on both; only the newly checked one
                // goes on, so the search runs once. The value box's Leave event has a different
                // sender and always goes on.
                if (sender is CheckBoxX && !(sender as CheckBoxX).Checked)
                    return;
                if (DeleteIDs != null)
                    DeleteIDs.ClearArrayList();
                else
                    DeleteIDs = new longArrayW();
                // Old highlights are removed before new ones are set.
                mMdiParent.view.ClearBoxes();
                longArrayW id = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mStartSearchID, mFilter);
                if (id.Count > 0)
                {
                    for (int pos = 0; pos < id.Count; pos++)
                    {
                        FormularCut drawer = new FormularCut(mMdiParent.NcTree, id.ItemVal(pos), ePageTypes.Noting);
                        if (rbSmaller.Checked)
                        {
                            // Comparisons are strict: with a threshold of 1, an entry whose sizeX
                            // is exactly 1 is picked by neither option.
                            if (drawer.sizeX < dbValue.dValue)
                                AddToListAndHilight(id.ItemVal(pos));
                        }
                        else if (rbBigger.Checked)
                        {
                            if (drawer.sizeX > dbValue.dValue)
                                AddToListAndHilight(id.ItemVal(pos));
                        }
                    }
                    mMdiParent.view.RefreshBoxes();
                }
            }
            catch (Exception excep)
            {
                Globals.AddError(excep);
            };
        }

        /// <summary>
        /// A failure for one ID is swallowed so the loop keeps going with the rest.
        /// </summary>
        private void AddToListAndHilight(int id)
        {
            try
            {
                DeleteIDs.Add(id);
                mMdiParent.view.SetBoxElement(id);
            }
            catch (Exception)
            { };
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnAbort_Click(object sender, System.EventArgs e)
        {
            // The result stays Cancel from the constructor.
            this.Close();
        }

        #region "Windows Form Designer generated code"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbSmaller;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbBigger;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DoubleEdit.DoubleBox dbValue;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX btnAbort;

        /// <summary>
        /// rbSmaller starts checked, and the value box shows whole numbers as a length in
        /// centimetres.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteAuxLinesDlg));
            this.rbSmaller = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbBigger = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbValue = new DoubleEdit.DoubleBox();
            this.btnAbort = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // rbSmaller
            this.rbSmaller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbSmaller.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbSmaller.Checked = true;
            this.rbSmaller.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbSmaller.CheckValue = "Y";
            resources.ApplyResources(this.rbSmaller, "rbSmaller");
            this.rbSmaller.Name = "rbSmaller";
            this.rbSmaller.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbSmaller.CheckedChanged += new System.EventHandler(this.ValueChecked);
            // rbBigger
            this.rbBigger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbBigger.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbBigger, "rbBigger");
            this.rbBigger.Name = "rbBigger";
            this.rbBigger.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbBigger.CheckedChanged += new System.EventHandler(this.ValueChecked);
            // btnOK
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // labelX1
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // dbValue
            this.dbValue.decimalPlaces = 0;
            this.dbValue.dValue = 0D;
            resources.ApplyResources(this.dbValue, "dbValue");
            this.dbValue.MeasureTyp = DoubleEdit.eMeasureTyp.LengthCM;
            this.dbValue.Name = "dbValue";
            this.dbValue.Leave += new System.EventHandler(this.ValueChecked);
            // btnAbort
            this.btnAbort.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // DeleteAuxLinesDlg
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dbValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rbBigger);
            this.Controls.Add(this.rbSmaller);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteAuxLinesDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
