/*
 * A wait window that shows a short message on a white, fixed-size form with no control box and no
 * taskbar entry. A caller sets MessageText after constructing the form and before it loads,
 * because the Load handler reads it only once. The constructor uses the parent's loading image as
 * the background when one is available.
 */
using System;
using WW.Cad.Model;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms;
using MaterialDlg;

using Beaver.Common;


namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for ProjectComputeToDlg.
	/// </summary>
	public class ProjectComputeToDlg : System.Windows.Forms.Form
	{
		private Label labelWait;
      /// <summary>
      /// Read only in ProjectComputeToDlg_Load, so changes made after the form has loaded are not
      /// shown. It must not be null, because its Length is read there.
      /// </summary>
      public string MessageText = "";
		private System.ComponentModel.Container components;
		public ProjectComputeToDlg(MDIParent parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // When the loader has no image, the background stays as the resources and the designer
            // set it.
            Image bLoading = parent.mImageLoader.LoadingImage;
            if ( bLoading != null )
               this.BackgroundImage = bLoading;
         
		}
		/*English*//*Do not change this!*/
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
		#region Windows-Designer-generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectComputeToDlg));
            this.labelWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelWait
            // 
            this.labelWait.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelWait, "labelWait");
            this.labelWait.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(93)))), ((int)(((byte)(179)))));
            this.labelWait.Name = "labelWait";
            // 
            // ProjectComputeToDlg
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.labelWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ProjectComputeToDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ProjectComputeToDlg_Load);
            this.ResumeLayout(false);

		}
		#endregion

      private void ProjectComputeToDlg_Load(object sender, EventArgs e)
      {
        // Builds a new Font from the label's current font, so the resource-defined family and size
        // are kept and only italic is added.
        this.labelWait.Font = new Font(this.labelWait.Font, FontStyle.Italic);
        // An empty MessageText falls back to the fixed German default text. Any other value
        // replaces the label text as it is.
        if ( this.MessageText.Length < 1) this.labelWait.Text = "2D-Ansicht wird berechnet.";
        else this.labelWait.Text = this.MessageText;
      }
	}
}
