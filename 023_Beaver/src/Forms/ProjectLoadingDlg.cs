/*
 * A loading window with the same white, fixed-size, no-control-box look as the other wait forms.
 * Its background is the parent's loading image when one exists. The designer creates four extra
 * labels, and the constructor hides all four right after InitializeComponent, so only labelWait,
 * whose text comes from resources, stays visible. The timer is owned by the components container,
 * so disposing the form also disposes the timer.
 */
using System;
using WW.Cad.Model;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms;
using MaterialDlg;
using System.Threading;

using Beaver.Common;


namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for ProjectLoadingDlg.
	/// </summary>
	public class ProjectLoadingDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelABL03;
		private System.Windows.Forms.Label labelABL01;
		private System.Windows.Forms.Label labelABL02;
		private System.Windows.Forms.Label labelAblenk;
		/// <summary>
		/// Created through the components container with its Tick wired to timerABL_Tick. The tick
		/// handler performs no action.
		/// </summary>
		private System.Windows.Forms.Timer timerABL;
		private Label labelWait;
		private System.ComponentModel.IContainer components;
		/*English*/
		public ProjectLoadingDlg(MDIParent parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        
			// The four labels are hidden after InitializeComponent because the designer and
			// resource settings would otherwise leave them visible.
			labelABL01.Visible = false;
			labelABL02.Visible = false;
			labelABL03.Visible = false;
			labelAblenk.Visible = false;

         Image bLoading = parent.mImageLoader.LoadingImage;
         if ( bLoading != null )
            this.BackgroundImage = bLoading;
		}

		/*English*//*Do not change this!*/
		protected override void Dispose( bool disposing )
		{
			// components holds timerABL, so this is where the timer is released.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectLoadingDlg));
            this.labelABL03 = new System.Windows.Forms.Label();
            this.labelABL01 = new System.Windows.Forms.Label();
            this.labelABL02 = new System.Windows.Forms.Label();
            this.labelAblenk = new System.Windows.Forms.Label();
            this.timerABL = new System.Windows.Forms.Timer(this.components);
            this.labelWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelABL03
            // 
            this.labelABL03.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelABL03, "labelABL03");
            this.labelABL03.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(93)))), ((int)(((byte)(179)))));
            this.labelABL03.Name = "labelABL03";
            // 
            // labelABL01
            // 
            this.labelABL01.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelABL01, "labelABL01");
            this.labelABL01.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(93)))), ((int)(((byte)(179)))));
            this.labelABL01.Name = "labelABL01";
            // 
            // labelABL02
            // 
            this.labelABL02.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelABL02, "labelABL02");
            this.labelABL02.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(93)))), ((int)(((byte)(179)))));
            this.labelABL02.Name = "labelABL02";
            // 
            // labelAblenk
            // 
            this.labelAblenk.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelAblenk, "labelAblenk");
            this.labelAblenk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(93)))), ((int)(((byte)(179)))));
            this.labelAblenk.Name = "labelAblenk";
            // 
            // timerABL
            // 
            this.timerABL.Tick += new System.EventHandler(this.timerABL_Tick);
            // 
            // labelWait
            // 
            this.labelWait.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelWait, "labelWait");
            this.labelWait.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(93)))), ((int)(((byte)(179)))));
            this.labelWait.Name = "labelWait";
            // 
            // ProjectLoadingDlg
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.labelABL01);
            this.Controls.Add(this.labelABL03);
            this.Controls.Add(this.labelABL02);
            this.Controls.Add(this.labelAblenk);
            this.Controls.Add(this.labelWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ProjectLoadingDlg";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}
		#endregion

		private void timerABL_Tick(object sender, System.EventArgs e)
		{
		}
	}
}
