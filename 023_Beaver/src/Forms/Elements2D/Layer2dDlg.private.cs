/*
 * Builds the dialog's controls: a tree with Name, Visible and Locked columns, whose cells the main
 * file indexes as 0, 1 and 2, and a picture box for the layer preview. It also wires the tree's
 * cell-edit and key-up events to their handlers.
 */
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace Beaver.Forms.Elements2D
{
    partial class Layer2dDlg
    {
        /// <summary>
        /// Holds the form's components; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Layer2dDlg));
            this.treeLayers = new DevComponents.AdvTree.AdvTree();
            this.columnName = new DevComponents.AdvTree.ColumnHeader();
            this.columnVisible = new DevComponents.AdvTree.ColumnHeader();
            this.columnLocked = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.treeLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeLayers
            // 
            this.treeLayers.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeLayers.AllowDrop = true;
            this.treeLayers.BackColor = System.Drawing.SystemColors.Window;
            this.treeLayers.BackgroundStyle.Class = "TreeBorderKey";
            this.treeLayers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeLayers.CellEdit = true;
            this.treeLayers.Columns.Add(this.columnName);
            this.treeLayers.Columns.Add(this.columnVisible);
            this.treeLayers.Columns.Add(this.columnLocked);
            resources.ApplyResources(this.treeLayers, "treeLayers");
            this.treeLayers.DragDropEnabled = false;
            this.treeLayers.DragDropNodeCopyEnabled = false;
            this.treeLayers.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeLayers.Name = "treeLayers";
            this.treeLayers.NodesConnector = this.nodeConnector1;
            this.treeLayers.NodeStyle = this.elementStyle1;
            this.treeLayers.PathSeparator = ";";
            this.treeLayers.Styles.Add(this.elementStyle1);
            this.treeLayers.AfterCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.treeLayers_AfterCellEdit);
            this.treeLayers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeLayers_KeyUp);
            // 
            // columnName
            // 
            this.columnName.Name = "columnName";
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.Width.Absolute = 200;
            // 
            // columnVisible
            // 
            this.columnVisible.Name = "columnVisible";
            resources.ApplyResources(this.columnVisible, "columnVisible");
            this.columnVisible.Width.Absolute = 50;
            // 
            // columnLocked
            // 
            this.columnLocked.Name = "columnLocked";
            resources.ApplyResources(this.columnLocked, "columnLocked");
            this.columnLocked.Width.Absolute = 50;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // Layer2dDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.treeLayers);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Layer2dDlg";
            this.Controls.SetChildIndex(this.treeLayers, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.treeLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.AdvTree.AdvTree treeLayers;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.ColumnHeader columnName;
        private DevComponents.AdvTree.ColumnHeader columnVisible;
        private DevComponents.AdvTree.ColumnHeader columnLocked;
        private PictureBox pictureBox1;
    }
}
