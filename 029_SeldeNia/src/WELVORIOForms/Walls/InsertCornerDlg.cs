using System;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;

namespace SeldeNia.HRBForms.Walls
{
    /// <summary>
    /// Choice of the corner definition that joins two walls. The command builds the corner again
    /// whenever the choice or the reflection changes.
    /// </summary>
    public class InsertCornerDlg : HrbBaseForm
    {
        /// <summary>
        /// Set by the command once the corner was created for the first time
        /// </summary>
        public bool mToCreateCorner = false;
        internal ListBox connectionList;
        internal CheckBox chbReflectCorner;
        private Label labelWalls;

        public InsertCornerDlg(Plugin parent, bool isCalledFromNemetschek, string wallName1, string wallName2)
            : base(isCalledFromNemetschek, parent)
        {
            InitializeComponent();
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            try
            {
                labelWalls.Text = wallName1 + " - " + wallName2;
                stringCollection corners = mPlugInHRB.HRBDefaultVals.GetAllXmlCorners();
                for (int i = 0; corners != null && i < corners.Count; i++)
                    connectionList.Items.Add(corners[i]);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Name of the chosen corner definition
        /// </summary>
        public string ConnectionName
        {
            get { return connectionList.SelectedItem == null ? "" : connectionList.SelectedItem.ToString(); }
        }

        private void InitializeComponent()
        {
            this.labelWalls = new Label();
            this.connectionList = new ListBox();
            this.chbReflectCorner = new CheckBox();
            this.SuspendLayout();
            // 
            // labelWalls
            // 
            this.labelWalls.Dock = DockStyle.Top;
            this.labelWalls.Name = "labelWalls";
            // 
            // connectionList
            // 
            this.connectionList.Dock = DockStyle.Fill;
            this.connectionList.Name = "connectionList";
            // 
            // chbReflectCorner
            // 
            this.chbReflectCorner.Dock = DockStyle.Bottom;
            this.chbReflectCorner.Name = "chbReflectCorner";
            this.chbReflectCorner.Text = "Reflect";
            // 
            // InsertCornerDlg
            // 
            this.ClientSize = new System.Drawing.Size(300, 260);
            this.Controls.Add(this.connectionList);
            this.Controls.Add(this.chbReflectCorner);
            this.Controls.Add(this.labelWalls);
            this.Name = "InsertCornerDlg";
            this.ResumeLayout(false);
        }
    }
}
