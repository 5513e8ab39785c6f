/*
 * Fills the combo box with the layer names that the project lists for the active child view and
 * preselects the current layer. EndOK returns the chosen position and its text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Beaver.Commands;

namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Wählt die Lage, der die gewählten Bauteile zugeordnet werden, aus den Lagen der aktiven
    /// Ansicht, vorbelegt mit der aktuellen. LayerIndex und LayerName gelten, wenn isOK gesetzt ist.
    /// </summary>
    class ToAssignLayerDlg : BeaverBaseForm
    {
        public int LayerIndex = -1;
        public string LayerName = "";
        private ComboBox cboLayer;

        internal ToAssignLayerDlg(CmdMdiBase cmd)
            : base(cmd.Mdi)
        {
            InitializeComponent();
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            this.Text = cmd.textOfFunction;

            List<string> layers = mMdiParent.project.LayerFillList((ChildViewBase)mMdiParent.ActiveChild, false);
            // A null list leaves the combo box empty, and EndOK then always returns false.
            if (layers != null)
            {
                foreach (string name in layers)
                    cboLayer.Items.Add(name);
            }
            // CurrentLayer is used directly as the combo position and is applied only when it is
            // below the item count.
            if (mMdiParent.project.CurrentLayer < cboLayer.Items.Count)
                cboLayer.SelectedIndex = mMdiParent.project.CurrentLayer;
        }

        /// <summary>
        /// Ohne gewählte Lage bleibt der Dialog offen.
        /// </summary>
        protected override bool EndOK()
        {
            if (cboLayer.SelectedIndex < 0)
                return false;
            // LayerIndex is the position in this list, and LayerName is read from the same item.
            LayerIndex = cboLayer.SelectedIndex;
            LayerName = cboLayer.Items[LayerIndex].ToString();
            return true;
        }

        private void InitializeComponent()
        {
            this.cboLayer = new ComboBox();
            this.SuspendLayout();
            // 
            // cboLayer
            // 
            this.cboLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboLayer.Location = new System.Drawing.Point(12, 12);
            this.cboLayer.Name = "cboLayer";
            this.cboLayer.Size = new System.Drawing.Size(300, 21);
            // 
            // ToAssignLayerDlg
            // 
            this.ClientSize = new System.Drawing.Size(324, 90);
            this.Controls.Add(this.cboLayer);
            this.Name = "ToAssignLayerDlg";
            this.ResumeLayout(false);
        }
    }
}
