/*
 * Shows an image in a borderless-style tool window filled by a PictureBox, sizing the window to
 * the image, and closes when the picture is double-clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace BeaverLists.ListForms.GenerellDialogs
{
	public class helpPictureDlg : System.Windows.Forms.Form
	{
        private PictureBox pictureViewer;

        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;

        //***********************************************************************
        public helpPictureDlg()
        {
            InitializeComponent();
        }
        //***********************************************************************
        public helpPictureDlg(Image thePicture)
        {
            InitializeComponent();
            ChangeSizeFromImage(thePicture);
            pictureViewer.Image = thePicture;      
        }

        //***********************************************************************
        private void ChangeSizeFromImage(Image thePicture)
        {
            try
            {
                // The window is the image size plus 20 px in width and 38 px in height for the
                // frame, so a 300x200 image gives a 320x238 window. A null image throws here, is
                // logged, and leaves the designer size.
                Size = new System.Drawing.Size(thePicture.Width + 20, thePicture.Height + 38);
            }
            catch (System.Exception ex)
            {
                CommonList.ListError.AddErrorToList(ex);
            }
        }
        //***********************************************************************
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

		//***********************************************************************
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pictureViewer = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // pictureViewer
            // 
            this.pictureViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureViewer.Location = new System.Drawing.Point(0, 0);
            this.pictureViewer.Name = "pictureViewer";
            this.pictureViewer.Size = new System.Drawing.Size(292, 273);
            this.pictureViewer.TabIndex = 0;
            this.pictureViewer.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureViewer, "zum Schliessen Doppelklicken");
            this.pictureViewer.DoubleClick += new System.EventHandler(this.pictureViewer_DoubleClick);
            // 
            // helpPictureDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.pictureViewer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "helpPictureDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "helpPictureDlg";
            this.ResumeLayout(false);
        }

        private void pictureViewer_DoubleClick(object sender, System.EventArgs e)
        {
            this.Close();
            base.Dispose();
        }
    }
}
