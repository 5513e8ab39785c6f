/*
 * Dialog that asks for a starting wall number of at least 1 and returns the chosen number through
 * Value.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SeldeNia.HRBForms;

namespace SeldeNia.HRBForms.Edit
{
    public class StartWallNumberDlg : HrbBaseForm
    {
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.Editors.IntegerInput integerInput1;
        private System.ComponentModel.IContainer components = null;

        public StartWallNumberDlg(Plugin parent, int startNumber)
            : base(parent)
        {
            InitializeComponent();
            // InitializeComponent makes the standard buttons visible, so they are hidden only
            // after it has run.
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;

            integerInput1.Value = startNumber;
        }

        /// <summary>
        /// Returns whatever the input holds, which is the number passed in if the user left it
        /// unchanged.
        /// </summary>
        public int Value
        {
            get { return integerInput1.Value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartWallNumberDlg));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // integerInput1
            // 
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput1.InputMouseWheelEnabled = false;
            resources.ApplyResources(this.integerInput1, "integerInput1");
            this.integerInput1.MinValue = 1;
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Value = 1;
            // 
            // StartWallNumberDlg
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.integerInput1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartWallNumberDlg";
            this.panelVisible = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;



            this.Controls.SetChildIndex(this.integerInput1, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);

            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
