/*
 * A fixed-size white wait window that sits on top of other windows, has no control box and no
 * taskbar entry, and shows one label whose text and layout come from the form's resources. The
 * constructor builds the controls and hands any exception to Globals.AddError instead of letting
 * it leave the constructor, so a caller still gets a form object. The Load handler does nothing.
 */
using System;
using WW.Cad.Model;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms;
using MaterialDlg;

using Beaver.Common;
using BeaverDll.Common;

namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for ProjectComputeDlg.
	/// </summary>
	public class ProjectComputeDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// The blue label's text, font and position are taken from the resources entry
        /// "labelWait1", not set in code.
        /// </summary>
        private Label labelWait1;
        private System.ComponentModel.Container components;
        public ProjectComputeDlg()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /*English*//*Do not change this!*/
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
       
		#region Windows-Designer-generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectComputeDlg));
            this.labelWait1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelWait1
            // 
            this.labelWait1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelWait1, "labelWait1");
            this.labelWait1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(93)))), ((int)(((byte)(179)))));
            this.labelWait1.Name = "labelWait1";
            this.labelWait1.UseMnemonic = false;
            // 
            // ProjectComputeDlg
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.labelWait1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ProjectComputeDlg";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ProjectComputeDlg_Load);
            this.ResumeLayout(false);

		}
		#endregion

        private void ProjectComputeDlg_Load(object sender, EventArgs e)
        {

        }
	}
}
