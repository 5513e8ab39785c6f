/*
 * Edits the parent window's 2D object type filter, which is a list of type numbers. Each of the 14
 * check box rows stands for one fixed number. Load ticks the rows whose numbers are in the
 * parent's list, and EndOK writes the ticked rows back as a new list, or null when none is ticked.
 * Load and GetFilterNumber hold the same row-to-number table, so the two must stay in step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Collections.Generic;

using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System.Linq;
using Newtonsoft.Json;

namespace Beaver.Forms.Elements2D
{
    internal class SelectObjs2dFilterDlg : BeaverBaseForm
    {
        private DevComponents.DotNetBar.Controls.ListViewEx lvObj2dTypes;
        /// <summary>
        /// The same list object the parent held when the dialog opened; the shown code only reads
        /// it, in Load.
        /// </summary>
        private List<int> mObj2dFilter;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSelectAll;
        private System.Windows.Forms.ColumnHeader columnHeader1;

        #region *** Konstruktoren ***
        internal SelectObjs2dFilterDlg(MDIParent parent): base(parent)
        {
            InitializeComponent();
            // InitializeComponent makes these buttons visible, so hiding them must follow it.
            buttonStandardVisible = false;
            buttonFromStandardVisible = false;

            // With no filter on the parent, Load leaves the rows as the designer resources set
            // them.
            if(parent.mObj2dFilter!=null)
                mObj2dFilter = parent.mObj2dFilter;
        }

        private void SelectObjs2dFilterDlg_Load(object sender, EventArgs e)
        {
            if (mObj2dFilter != null)
            {
                // Row 11 is ticked by 81032 alone; 81037, which GetFilterNumber adds alongside it,
                // is not checked here.
                this.lvObj2dTypes.Items[0].Checked = mObj2dFilter.Contains(81011);
                this.lvObj2dTypes.Items[1].Checked = mObj2dFilter.Contains(81002);
                this.lvObj2dTypes.Items[2].Checked = mObj2dFilter.Contains(81012);
                this.lvObj2dTypes.Items[3].Checked = mObj2dFilter.Contains(81004);
                this.lvObj2dTypes.Items[4].Checked = mObj2dFilter.Contains(81040);
                this.lvObj2dTypes.Items[5].Checked = mObj2dFilter.Contains(81030);
                this.lvObj2dTypes.Items[6].Checked = mObj2dFilter.Contains(81054);
                this.lvObj2dTypes.Items[7].Checked = mObj2dFilter.Contains(81038);
                this.lvObj2dTypes.Items[8].Checked = mObj2dFilter.Contains(81039);
                this.lvObj2dTypes.Items[9].Checked = mObj2dFilter.Contains(81031);
                this.lvObj2dTypes.Items[10].Checked = mObj2dFilter.Contains(81033);
                this.lvObj2dTypes.Items[11].Checked = mObj2dFilter.Contains(81032);
                this.lvObj2dTypes.Items[12].Checked = mObj2dFilter.Contains(81035);
                this.lvObj2dTypes.Items[13].Checked = mObj2dFilter.Contains(81034);
            }
        }

        #endregion

        #region *** Events***
        void chbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Ticks or unticks every row together, so unticking this box clears all rows.
            bool b =this.chbSelectAll.Checked;
            foreach(ListViewItem l in this.lvObj2dTypes.Items)
                l.Checked =b;
        }

        protected override bool EndOK()
        {
            // The new list must be assigned before GetFilterNumber runs, because row 11 adds to it
            // directly. For example, rows 0 and 11 ticked give 81011, 81037, 81032 in that order.
            if (lvObj2dTypes.CheckedIndices.Count != 0)
            {
                mMdiParent.mObj2dFilter = new List<int>(14);
                foreach (int i in lvObj2dTypes.CheckedIndices)
                    mMdiParent.mObj2dFilter.Add(GetFilterNumber(i));
            }
            else
                mMdiParent.mObj2dFilter = null;
            // The base handling runs after the filter has been stored on the parent.
            return base.EndOK() ;
        }
        #endregion

        #region *** private Methoden ***
        /// <summary>
        /// Maps a row index to its type number; row 11 also appends 81037 to the parent's filter as
        /// a side effect. An index outside 0 to 13 gives -1.
        /// </summary>
        private int GetFilterNumber(int i)
        {
            switch (i)
            {
                case 0: return 81011;
                case 1: return 81002;
                case 2: return 81012;
                case 3: return 81004;
                case 4: return 81040;
                case 5: return 81030;
                case 6: return 81054;
                case 7: return 81038;
                case 8: return 81039;
                case 9: return 81031;
                case 10: return 81033;
                case 11: mMdiParent.mObj2dFilter.Add(81037); return 81032;
                case 12: return 81035;
                case 13: return 81034;
                default: return -1;
            }
        }

        #endregion

        #region *** Windows Generated Code ***
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectObjs2dFilterDlg));
            this.lvObj2dTypes = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.chbSelectAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // lvObj2dTypes
            // 
            // 
            // 
            // 
            this.lvObj2dTypes.Border.Class = "ListViewBorder";
            this.lvObj2dTypes.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvObj2dTypes.CheckBoxes = true;
            this.lvObj2dTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.lvObj2dTypes, "lvObj2dTypes");
            this.lvObj2dTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvObj2dTypes.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items11"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items12"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvObj2dTypes.Items13")))});
            this.lvObj2dTypes.Name = "lvObj2dTypes";
            this.lvObj2dTypes.UseCompatibleStateImageBehavior = false;
            this.lvObj2dTypes.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // chbSelectAll
            // 
            // 
            // 
            // 
            this.chbSelectAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSelectAll, "chbSelectAll");
            this.chbSelectAll.Name = "chbSelectAll";
            this.chbSelectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbSelectAll.CheckedChanged += new System.EventHandler(chbSelectAll_CheckedChanged);
            // 
            // SelectObjs2dFilterDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chbSelectAll);
            this.Controls.Add(this.lvObj2dTypes);
            this.DoubleBuffered = true;
            this.Name = "SelectObjs2dFilterDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.SelectObjs2dFilterDlg_Load);
            this.Controls.SetChildIndex(this.lvObj2dTypes, 0);
            this.Controls.SetChildIndex(this.chbSelectAll, 0);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
