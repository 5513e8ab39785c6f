/*
 * Shows two radio-style choices with rdbCompansator checked at start; after the dialog closes, a
 * caller reads ToHighlight to learn whether rdbHighligth was picked.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace SeldeNia.HRBForms.Generell
{
    public class CollisionDetectionDlg : HrbBaseForm
    {
        private IContainer components = null;
        private CheckBoxX rdbCompansator;
        private CheckBoxX rdbHighligth;

        public CollisionDetectionDlg(Plugin plug): base(plug)
        {
            InitializeComponent();
            // These must follow InitializeComponent, which sets both flags true; setting them
            // earlier would be overwritten.
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
        }

        public bool ToHighlight
        {
            // Returns false unless the user switched to rdbHighligth.
            get{ return rdbHighligth.Checked; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollisionDetectionDlg));
            this.rdbCompansator = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbHighligth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // rdbCompansator
            // 
            this.rdbCompansator.BackgroundStyle.Class = "";
            this.rdbCompansator.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbCompansator.Checked = true;
            this.rdbCompansator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbCompansator.CheckValue = "Y";
            resources.ApplyResources(this.rdbCompansator, "rdbCompansator");
            this.rdbCompansator.Name = "rdbCompansator";
            // 
            // rdbHighligth
            // 
            this.rdbHighligth.BackgroundStyle.Class = "";
            this.rdbHighligth.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbHighligth, "rdbHighligth");
            this.rdbHighligth.Name = "rdbHighligth";
            // 
            // CollisionDetectionDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.rdbHighligth);
            this.Controls.Add(this.rdbCompansator);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CollisionDetectionDlg";
            this.panelVisible = true;
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.rdbCompansator, 0);
            this.Controls.SetChildIndex(this.rdbHighligth, 0);
            this.ResumeLayout(false);

        }
    }
}
