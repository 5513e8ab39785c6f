/*
 * Shows three given coordinates in read-only text boxes; the standard default buttons are hidden.
 */
using System.Windows.Forms;

namespace Beaver.Forms.Dxf_Forms
{
    /// <summary>
    /// Zeigt die Koordinaten eines gewählten Punkts (TosCad-Messpunkte).
    /// </summary>
    public class XYZDlg : BeaverBaseForm
    {
        private Label lblX;
        private Label lblY;
        private Label lblZ;
        private TextBox txtX;
        private TextBox txtY;
        private TextBox txtZ;

        public XYZDlg(double x, double y, double z)
        {
            InitializeComponent();
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            // Shows up to four decimals without trailing zeros, so 1.23456 appears as 1.2346 and
            // 2.0 as 2.
            txtX.Text = x.ToString("0.####");
            txtY.Text = y.ToString("0.####");
            txtZ.Text = z.ToString("0.####");
        }

        private void InitializeComponent()
        {
            this.lblX = new Label();
            this.lblY = new Label();
            this.lblZ = new Label();
            this.txtX = new TextBox();
            this.txtY = new TextBox();
            this.txtZ = new TextBox();
            this.SuspendLayout();
            // 
            // lblX, lblY, lblZ
            // 
            this.lblX.Location = new System.Drawing.Point(12, 15);
            this.lblX.Size = new System.Drawing.Size(20, 20);
            this.lblX.Text = "X";
            this.lblY.Location = new System.Drawing.Point(12, 41);
            this.lblY.Size = new System.Drawing.Size(20, 20);
            this.lblY.Text = "Y";
            this.lblZ.Location = new System.Drawing.Point(12, 67);
            this.lblZ.Size = new System.Drawing.Size(20, 20);
            this.lblZ.Text = "Z";
            // 
            // txtX, txtY, txtZ
            // 
            this.txtX.Location = new System.Drawing.Point(40, 12);
            this.txtX.ReadOnly = true;
            this.txtX.Size = new System.Drawing.Size(150, 20);
            this.txtY.Location = new System.Drawing.Point(40, 38);
            this.txtY.ReadOnly = true;
            this.txtY.Size = new System.Drawing.Size(150, 20);
            this.txtZ.Location = new System.Drawing.Point(40, 64);
            this.txtZ.ReadOnly = true;
            this.txtZ.Size = new System.Drawing.Size(150, 20);
            // 
            // XYZDlg
            // 
            this.ClientSize = new System.Drawing.Size(210, 140);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.lblZ);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.txtZ);
            this.Name = "XYZDlg";
            this.Text = "XYZ";
            this.ResumeLayout(false);
        }
    }
}
