/*
 * Lets the user pick nodes of type 80002 in the current storey that contain at least one node of
 * type 41010, and enter a single length value. Every matching node is listed checked, with its
 * tree ID in the item tag. On OK the tags of the checked items become Ids, and Value reads and
 * writes the number box directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MCppLink;
using DevComponents.DotNetBar;

namespace Beaver.Forms.Edit
{
	public class MarkWallsOnPurlinDlg : BeaverBaseForm
	{
        private List<int> mIds;
		private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.ListViewEx lvBuildSecs;
        private ColumnHeader columnHeader1;
        private LabelX labelX1;        
        private DoubleEdit.DoubleBox doubleBox1;

		internal MarkWallsOnPurlinDlg(MDIParent parent):base(parent)
		{
			//
			// Required for Windows Form-Designer support
			//
			InitializeComponent();
            // The designer turns the standard buttons on; they are hidden again here for this
            // dialog.
            this.buttonFromStandardVisible = this.buttonStandardVisible = false;
		}

		private void MarkWallsOnPurlinDlg_Load(object sender, System.EventArgs e)
		{
			try
			{
				NCTreeStructW tree = mMdiParent.NcTree;
                tree.NODE_SetAsCurrent(mMdiParent.project.CurrentStoreyID);
                // The storey name is appended to the column title loaded from the resources.
                this.lvBuildSecs.Columns[0].Text += tree.NODE_GetName();

				longArrayW houses = tree.BOUGH_GetTreeIDArray(mMdiParent.project.CurrentStoreyID, 80002, 80002);
				for(int i = 0; i<houses.Count; i++)				
				{					
					longArrayW lHelper = tree.BOUGH_GetTreeIDArray(houses.ItemVal(i), 41010, 41010);
					// Nodes whose search returns null or an empty array are left out of the list.
					if(lHelper != null && lHelper.Count != 0)
					{
						tree.NODE_SetAsCurrent(houses.ItemVal(i));
						ListViewItem lvIt = new ListViewItem(tree.NODE_GetName());
						// The tree ID stored here is cast back to int in EndOK.
						lvIt.Tag = houses.ItemVal(i);
						lvIt.Checked = true;
						this.lvBuildSecs.Items.Add(lvIt);
					}					
				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkWallsOnPurlinDlg));
            this.lvBuildSecs = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.doubleBox1 = new DoubleEdit.DoubleBox();
            this.SuspendLayout();
            // 
            // lvBuildSecs
            // 
            // 
            // 
            // 
            this.lvBuildSecs.Border.Class = "ListViewBorder";
            this.lvBuildSecs.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvBuildSecs.CheckBoxes = true;
            this.lvBuildSecs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvBuildSecs.Location = new System.Drawing.Point(6, 40);
            resources.ApplyResources(this.lvBuildSecs, "lvBuildSecs");
            this.lvBuildSecs.Name = "lvBuildSecs";
            this.lvBuildSecs.Size = new System.Drawing.Size(298, 147);
            this.lvBuildSecs.TabIndex = 5;
            this.lvBuildSecs.UseCompatibleStateImageBehavior = false;
            this.lvBuildSecs.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 297;
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(6, 8);
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(204, 23);
            this.labelX1.TabIndex = 6;
            // 
            // doubleBox1
            // 
            this.doubleBox1.decimalPlaces = 0;
            this.doubleBox1.dValue = 0;
            this.doubleBox1.Location = new System.Drawing.Point(216, 10);
            resources.ApplyResources(this.doubleBox1, "doubleBox1");
            this.doubleBox1.MeasureTyp = DoubleEdit.eMeasureTyp.L;
            this.doubleBox1.Name = "doubleBox1";
            this.doubleBox1.Size = new System.Drawing.Size(53, 20);
            this.doubleBox1.TabIndex = 7;
            // 
            // MarkWallsOnPurlinDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.ClientSize = new System.Drawing.Size(309, 226);
            this.Controls.Add(this.doubleBox1);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.lvBuildSecs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MarkWallsOnPurlinDlg";
            this.Load += new System.EventHandler(this.MarkWallsOnPurlinDlg_Load);
            this.Controls.SetChildIndex(this.lvBuildSecs, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.doubleBox1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		protected override bool EndOK()
		{
			try
			{
				// Ids stays null until OK is pressed. The list is rebuilt on each OK, so unchecked
				// items drop out.
				mIds = new System.Collections.Generic.List<int>();
				foreach(ListViewItem item in this.lvBuildSecs.Items)
				{
					if(item.Checked)
					{
						mIds.Add((int)item.Tag);
					}
				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}

			// The base OK still runs when collecting the IDs threw.
			return base.EndOK ();
		}	
    
        public double Value
        {
            get { return doubleBox1.dValue; }
            set { doubleBox1.dValue = value; }
        }

		public List<int> Ids
		{
			get{return mIds;}
		}
	}
}
