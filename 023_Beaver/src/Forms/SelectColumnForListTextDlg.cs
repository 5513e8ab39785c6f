/*
 * Shows a two-column tree in which each row names a column for a list text. Every row except the
 * position row has a check box in its second cell, and all of these start checked. After showing
 * the dialog, the caller reads each row's text and check state through paired properties. Because
 * these properties query the tree controls directly, they must be read before the form is
 * disposed. The standard-value buttons are hidden.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace Beaver.Forms
{
    public class SelectColumnForListTextDlg : BeaverBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The tree's first column is 150 wide and holds the row text. The second is 80 wide and
        /// holds the check boxes.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        /// <summary>
        /// This row has no second cell, which is why no property reads a check state for it.
        /// </summary>
        private DevComponents.AdvTree.Node nPos;
        private DevComponents.AdvTree.Node nName;
        private DevComponents.AdvTree.Node nWidth;
        private DevComponents.AdvTree.Node nHeight;
        private DevComponents.AdvTree.Node nLength;
        private DevComponents.AdvTree.Node nMat;
        private DevComponents.AdvTree.ColumnHeader colHeaderTakeOver;
        private DevComponents.AdvTree.Cell cell1;
        private DevComponents.AdvTree.Cell cell2;
        private DevComponents.AdvTree.Cell cell3;
        private DevComponents.AdvTree.Cell cell4;
        private DevComponents.AdvTree.Cell cell5;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader3;
        private DevComponents.AdvTree.Node nCnt;
        private DevComponents.AdvTree.Cell cell6;

        /// <summary>
        /// InitializeComponent turns the standard buttons on, so hiding them has to come after that
        /// call.
        /// </summary>
        public SelectColumnForListTextDlg()
        {
            InitializeComponent();
            AsStandardButton.Visible = false;
            buttonFromStandardVisible = false;
        }
        /// <summary>
        /// The row text is applied from the form's resources in InitializeComponent.
        /// </summary>
        public string sName
        {
            get
            {
                return nName.Text;
            }
        }
        /// <summary>
        /// Cells[1] is the check box cell added in InitializeComponent. Index 0 is the row's own
        /// text cell.
        /// </summary>
        public bool bName
        {
            get
            {
                return nName.Cells[1].Checked;
            }
        }
        public string sCnt
        {
            get
            {
                return nCnt.Text;
            }
        }
        public bool bCnt
        {
            get
            {
                return nCnt.Cells[1].Checked;
            }
        }
        public string sWidth
        {
            get
            {
                return nWidth.Text;
            }
        }
        public bool bWidth
        {
            get
            {
                return nWidth.Cells[1].Checked;
            }
        }
        public string sHeight
        {
            get
            {
                return nHeight.Text;
            }
        }
        public bool bHeight
        {
            get
            {
                return nHeight.Cells[1].Checked;
            }
        }
        public string sLength
        {
            get
            {
                return nLength.Text;
            }
        }
        public bool bLength
        {
            get
            {
                return nLength.Cells[1].Checked;
            }
        }
        public string sMaterial
        {
            get
            {
                return nMat.Text;
            }
        }
        public bool bMaterial
        {
            get
            {
                return nMat.Cells[1].Checked;
            }
        }

        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectColumnForListTextDlg));
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.colHeaderTakeOver = new DevComponents.AdvTree.ColumnHeader();
            this.nPos = new DevComponents.AdvTree.Node();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.nName = new DevComponents.AdvTree.Node();
            this.cell1 = new DevComponents.AdvTree.Cell();
            this.nCnt = new DevComponents.AdvTree.Node();
            this.cell6 = new DevComponents.AdvTree.Cell();
            this.nWidth = new DevComponents.AdvTree.Node();
            this.cell2 = new DevComponents.AdvTree.Cell();
            this.nHeight = new DevComponents.AdvTree.Node();
            this.cell3 = new DevComponents.AdvTree.Cell();
            this.nLength = new DevComponents.AdvTree.Node();
            this.cell4 = new DevComponents.AdvTree.Cell();
            this.nMat = new DevComponents.AdvTree.Node();
            this.cell5 = new DevComponents.AdvTree.Cell();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.SuspendLayout();
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.Columns.Add(this.columnHeader2);
            this.advTree1.Columns.Add(this.colHeaderTakeOver);
            this.advTree1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.advTree1, "advTree1");
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nPos,
            this.nName,
            this.nCnt,
            this.nWidth,
            this.nHeight,
            this.nLength,
            this.nMat});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Styles.Add(this.elementStyle1);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnHeader2";
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            this.columnHeader2.Width.Absolute = 150;
            // 
            // colHeaderTakeOver
            // 
            this.colHeaderTakeOver.Name = "colHeaderTakeOver";
            resources.ApplyResources(this.colHeaderTakeOver, "colHeaderTakeOver");
            this.colHeaderTakeOver.Width.Absolute = 80;
            // 
            // nPos
            // 
            this.nPos.Checked = true;
            this.nPos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nPos.DragDropEnabled = false;
            this.nPos.Name = "nPos";
            this.nPos.Style = this.elementStyle1;
            resources.ApplyResources(this.nPos, "nPos");
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // nName
            // 
            this.nName.Cells.Add(this.cell1);
            this.nName.DragDropEnabled = false;
            this.nName.Name = "nName";
            resources.ApplyResources(this.nName, "nName");
            // 
            // cell1
            // 
            this.cell1.CheckBoxVisible = true;
            this.cell1.Checked = true;
            this.cell1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cell1.Name = "cell1";
            this.cell1.StyleMouseOver = null;
            // 
            // nCnt
            // 
            this.nCnt.Cells.Add(this.cell6);
            this.nCnt.Name = "nCnt";
            resources.ApplyResources(this.nCnt, "nCnt");
            // 
            // cell6
            // 
            this.cell6.CheckBoxVisible = true;
            this.cell6.Checked = true;
            this.cell6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cell6.Name = "cell6";
            this.cell6.StyleMouseOver = null;
            // 
            // nWidth
            // 
            this.nWidth.Cells.Add(this.cell2);
            this.nWidth.DragDropEnabled = false;
            this.nWidth.Name = "nWidth";
            resources.ApplyResources(this.nWidth, "nWidth");
            // 
            // cell2
            // 
            this.cell2.CheckBoxVisible = true;
            this.cell2.Checked = true;
            this.cell2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cell2.Name = "cell2";
            this.cell2.StyleMouseOver = null;
            // 
            // nHeight
            // 
            this.nHeight.Cells.Add(this.cell3);
            this.nHeight.DragDropEnabled = false;
            this.nHeight.Name = "nHeight";
            resources.ApplyResources(this.nHeight, "nHeight");
            // 
            // cell3
            // 
            this.cell3.CheckBoxVisible = true;
            this.cell3.Checked = true;
            this.cell3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cell3.Name = "cell3";
            this.cell3.StyleMouseOver = null;
            // 
            // nLength
            // 
            this.nLength.Cells.Add(this.cell4);
            this.nLength.DragDropEnabled = false;
            this.nLength.Name = "nLength";
            resources.ApplyResources(this.nLength, "nLength");
            // 
            // cell4
            // 
            this.cell4.CheckBoxVisible = true;
            this.cell4.Checked = true;
            this.cell4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cell4.Name = "cell4";
            this.cell4.StyleMouseOver = null;
            // 
            // nMat
            // 
            this.nMat.Cells.Add(this.cell5);
            this.nMat.DragDropEnabled = false;
            this.nMat.Name = "nMat";
            this.nMat.NodesColumns.Add(this.columnHeader1);
            this.nMat.NodesColumns.Add(this.columnHeader3);
            resources.ApplyResources(this.nMat, "nMat");
            // 
            // cell5
            // 
            this.cell5.CheckBoxVisible = true;
            this.cell5.Checked = true;
            this.cell5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cell5.Name = "cell5";
            this.cell5.StyleMouseOver = null;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            this.columnHeader1.Width.Absolute = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            this.columnHeader3.Width.Absolute = 150;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // SelectColumnForListTextDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.advTree1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectColumnForListTextDlg";
            this.Controls.SetChildIndex(this.advTree1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
