/*
 * Lists height values collected from several objects, each row labelled with its object's project
 * tree name. The chosen value is read back through HeightQuote.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Forms.Elements2D
{
    public class SelectHeightQuoteDlg : BeaverBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listView1;

        public SelectHeightQuoteDlg(MDIParent parent, List<List<double>> heigthlist, List<MBaseObj> objs)
            : base(parent)
        {
            // InitializeComponent turns the two standard buttons on, so hiding them has to come
            // after it.
            InitializeComponent();
            this.buttonFromStandardVisible = false;
            this.buttonStandardVisible = false;
            InitListView(heigthlist, objs);
        }

        void SelectHeightQuoteDlg_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// heigthlist[i] holds the heights of objs[i], so it needs at least objs.Count entries.
        /// Values are compared by their formatted text across all objects, and a repeat is skipped:
        /// if A and B both have 2.5, only A's row appears. Tag keeps the raw double. Errors are
        /// logged, and the items added so far remain.
        /// </summary>
        void InitListView(List<List<double>> heigthlist, List<MBaseObj> objs)
        {
            try
            {
                List<string> heights = new List<string>();

                for(int i=0;i<objs.Count;i++)
                {
                    List<double> d = heigthlist[i];
                    string name = this.ProjectTree().NODE_GetName(objs[i].mTreeID);
                    d.ForEach
                        (delegate(double dElement)
                        {
                            string s =ProjectData.ConvertToText(dElement, false);
                            if (heights.Contains(s))
                                return;
                            heights.Add(s);
                            ListViewItem l = new ListViewItem(name + ": " + s);
                            l.Tag = dElement;
                            this.listView1.Items.Add(l);
                        }
                        );
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Returns the selected row's value, or the first row's value when none is selected. At
        /// least one row must exist, or the Items[0] access throws.
        /// </summary>
        public double HeightQuote
        {
            get 
            {
                if (this.listView1.SelectedItems.Count == 0)
                    return (double)this.listView1.Items[0].Tag;
                else
                    return (double)this.listView1.SelectedItems[0].Tag;
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectHeightQuoteDlg));
            this.listView1 = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            // 
            // SelectHeightQuoteDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectHeightQuoteDlg";
            this.Load += new System.EventHandler(this.SelectHeightQuoteDlg_Load);
            this.Controls.SetChildIndex(this.listView1, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
