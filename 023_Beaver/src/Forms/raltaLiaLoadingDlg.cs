using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Beaver.Forms
{
	internal class raltaLiaLoadingDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelABL03;
        private Timer timerABL;
        private System.ComponentModel.IContainer components;
        private Label labelCopyright;

		internal raltaLiaLoadingDlg(MDIParent parent)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
            labelABL03.Visible = false;
			// When the loader has no start image, the form keeps the white BackColor set in
			// InitializeComponent.
			Image image = parent.mImageLoader.StartImage;

			if(image != null)
				this.BackgroundImage = image;
		}


		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(raltaLiaLoadingDlg));
            this.labelABL03 = new System.Windows.Forms.Label();
            this.timerABL = new System.Windows.Forms.Timer(this.components);
            this.labelCopyright = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelABL03
            // 
            this.labelABL03.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelABL03, "labelABL03");
            this.labelABL03.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(93)))), ((int)(((byte)(179)))));
            this.labelABL03.Name = "labelABL03";
            // 
            // timerABL
            // 
            this.timerABL.Interval = 500;
            this.timerABL.Tick += new System.EventHandler(this.timerABL_Tick);
            // 
            // labelCopyright
            // 
            this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Name = "labelCopyright";
            // 
            // raltaLiaLoadingDlg
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelABL03);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "raltaLiaLoadingDlg";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}
		#endregion

        private void timerABL_Tick(object sender, EventArgs e)
        {
        }
	}
}
