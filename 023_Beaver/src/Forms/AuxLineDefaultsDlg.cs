using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Beaver.Forms
{
    /// <summary>
    /// Chooses the colour of the auxiliary lines (and of the grid). The picker starts with the
    /// colour handed in; "as standard" stores it in the defaults (mAuxLineDefaultDlg), from which
    /// the program takes the colour at start.
    /// </summary>
    public class AuxLineDefaultsDlg : BeaverBaseForm
    {
        private Label lblColor;
        private ColorPickerButton colorPickerAux;

        public AuxLineDefaultsDlg(MDIParent parent, Color color)
            : base(parent)
        {
            InitializeComponent();
            this.colorPickerAux.SelectedColor = color;
        }

        /// <summary>
        /// the chosen colour
        /// </summary>
        public Color auxColor
        {
            get { return this.colorPickerAux.SelectedColor; }
        }

        protected override void SaveStandard()
        {
            if (this.defaultValues != null)
            {
                this.defaultValues.mAuxLineDefaultDlg.mColor = this.colorPickerAux.SelectedColor;
            }
        }

        protected override void FromStandard()
        {
            if (this.defaultValues != null)
            {
                this.colorPickerAux.SelectedColor = this.defaultValues.mAuxLineDefaultDlg.mColor;
            }
        }

        private void InitializeComponent()
        {
            this.lblColor = new Label();
            this.colorPickerAux = new ColorPickerButton();
            this.SuspendLayout();
            // 
            // lblColor
            // 
            this.lblColor.Location = new Point(12, 16);
            this.lblColor.Size = new Size(120, 20);
            this.lblColor.Name = "lblColor";
            this.lblColor.Text = "Farbe";
            // 
            // colorPickerAux
            // 
            this.colorPickerAux.Location = new Point(140, 12);
            this.colorPickerAux.Size = new Size(60, 24);
            this.colorPickerAux.Name = "colorPickerAux";
            // 
            // AuxLineDefaultsDlg
            // 
            this.ClientSize = new Size(420, 90);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.colorPickerAux);
            this.Name = "AuxLineDefaultsDlg";
            this.Text = "Hilfslinien";
            this.ResumeLayout(false);
        }
    }
}
