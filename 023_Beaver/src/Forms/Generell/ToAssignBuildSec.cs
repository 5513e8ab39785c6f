/*
 * Walks every storey (80001) under the tree root 0 and every build section (80002) under each
 * storey. It fills the combo box and mBuildSecIDs side by side, so combo index i always belongs to
 * mBuildSecIDs[i]. EndOK turns the chosen index back into an ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MCppLink;
using Beaver.Commands;

namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Wählt den Bauabschnitt, dem die gewählten Bauteile zugeordnet werden: alle Bauabschnitte
    /// (80002) aller Geschosse (80001), vorbelegt mit dem aktuellen. mTargetBulidSecID ist
    /// der gewählte, wenn canceled false ist.
    /// </summary>
    class ToAssignBuildSec : BeaverBaseForm
    {
        public int mTargetBulidSecID = -1;
        private ComboBox cboBuildSec;
        /// <summary>
        /// Items are added only together with their combo entry, which keeps both lists the same
        /// length and order.
        /// </summary>
        private List<int> mBuildSecIDs = new List<int>();

        internal ToAssignBuildSec(CmdMdiBase cmd)
            : base(cmd.Mdi)
        {
            InitializeComponent();
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            this.Text = cmd.textOfFunction;

            NCTreeStructW tree = mMdiParent.NcTree;
            longArrayW storeyIDs = tree.BOUGH_GetTreeIDArray(0, 80001, 80001);
            for (int i = 0; i < storeyIDs.Count; i++)
            {
                int storeyID = storeyIDs.ItemVal(i);
                longArrayW buildIDs = tree.BOUGH_GetTreeIDArray(storeyID, 80002, 80002);
                for (int j = 0; j < buildIDs.Count; j++)
                {
                    mBuildSecIDs.Add(buildIDs.ItemVal(j));
                    // Each entry shows the storey name, " - " and the section name, since section
                    // names alone may repeat across storeys.
                    cboBuildSec.Items.Add(tree.NODE_GetName(storeyID) + " - " + tree.NODE_GetName(buildIDs.ItemVal(j)));
                }
            }
            // IndexOf gives -1 when the current section is not in the list, which leaves the combo
            // empty, so EndOK keeps the dialog open until the user picks one.
            cboBuildSec.SelectedIndex = mBuildSecIDs.IndexOf(mMdiParent.project.CurrentBuildSectionID);
        }

        /// <summary>
        /// Ohne gewählten Bauabschnitt bleibt der Dialog offen.
        /// </summary>
        protected override bool EndOK()
        {
            if (cboBuildSec.SelectedIndex < 0)
                return false;
            mTargetBulidSecID = mBuildSecIDs[cboBuildSec.SelectedIndex];
            return true;
        }

        private void InitializeComponent()
        {
            this.cboBuildSec = new ComboBox();
            this.SuspendLayout();
            // 
            // cboBuildSec
            // 
            this.cboBuildSec.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBuildSec.Location = new System.Drawing.Point(12, 12);
            this.cboBuildSec.Name = "cboBuildSec";
            this.cboBuildSec.Size = new System.Drawing.Size(300, 21);
            // 
            // ToAssignBuildSec
            // 
            this.ClientSize = new System.Drawing.Size(324, 90);
            this.Controls.Add(this.cboBuildSec);
            this.Name = "ToAssignBuildSec";
            this.ResumeLayout(false);
        }
    }
}
