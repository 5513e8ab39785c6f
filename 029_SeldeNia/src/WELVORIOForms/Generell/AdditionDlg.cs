/*
 * A dialog that shows a caption and a prompt and lets the user enter one number in a DoubleBox,
 * read and written through Value. When the entry is committed with Tab and holds a valid value,
 * the number is passed to the base form through TriggerDoRefresh.
 */
namespace SeldeNia.HRBForms.Generell
{
    using DevComponents.DotNetBar;
    using DoubleEdit;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class AdditionDlg : HrbBaseForm
    {
        private DoubleBox doubleBox1;
        private LabelX lblText;
        private System.ComponentModel.IContainer components = null;

        public AdditionDlg(Plugin parentPlug) : base(parentPlug)
        {
            this.InitializeComponent();
            // InitializeComponent turns both standard buttons on, so hiding them has to come after
            // that call or they would stay visible.
            base.buttonFromStandardVisible = false;
            base.buttonStandardVisible = false;
        }

        public AdditionDlg(Plugin parentPlug, string caption, string text) : base(parentPlug)
        {
            this.InitializeComponent();
            base.Text = caption;
            // lblText only exists after InitializeComponent has run, so this assignment depends on
            // that call coming first.
            this.lblText.Text = text;
            base.buttonFromStandardVisible = false;
            base.buttonStandardVisible = false;
        }

        protected override bool EndOK()
        {
            return base.EndOK();
        }

        public double Value
        {
            get
            {
                // Returns dValue without checking bValueOK, so an invalid entry still yields
                // whatever dValue holds.
                return this.doubleBox1.dValue;
            }
            set
            {
                this.doubleBox1.dValue = value;
            }
        }

        private void doubleBox1_Leave(object sender, EventArgs e)
        {
            base.TriggerDoRefresh(this.doubleBox1.dValue);
        }

        private void AdditionDlg_Click(object sender, EventArgs e)
        {
            base.TriggerDoRefresh(this.doubleBox1.dValue);
        }

        private void doubleBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only Tab with a valid value triggers a refresh; other keys and invalid input are
            // ignored here.
            if ((e.KeyCode == Keys.Tab) && this.doubleBox1.bValueOK)
            {
                base.TriggerDoRefresh(this.doubleBox1.dValue);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The box starts at 0 with no decimal places and the MM measure type; positions and texts
        /// come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdditionDlg));
            this.doubleBox1 = new DoubleEdit.DoubleBox();
            this.lblText = new DevComponents.DotNetBar.LabelX();
            base.SuspendLayout();

            this.doubleBox1.decimalPlaces = 0;
            this.doubleBox1.dValue = 0D;
            resources.ApplyResources(this.doubleBox1, "doubleBox1");
            this.doubleBox1.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBox1.Name = "doubleBox1";
            this.doubleBox1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.doubleBox1_PreviewKeyDown);

            this.lblText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";

            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.buttonCancelVisible = true;
            base.buttonFromStandardVisible = true;
            base.buttonStandardVisible = true;

            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.doubleBox1);
            base.Controls.Add(this.lblText);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AdditionDlg";
            base.panelVisible = true;
            base.ShowInTaskbar = false;
            base.Controls.SetChildIndex(this.lblText, 0);
            base.Controls.SetChildIndex(this.doubleBox1, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
