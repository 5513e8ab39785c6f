/*
 * Builds an about dialog on the lists base dialog: designer code loads both labels from resources,
 * then the project constructor appends the program version to one label and hides the standard
 * buttons.
 */
namespace BeaverLists.ListForms.GenerellDialogs
{
	using System.Drawing;
	using System.Windows.Forms;

	using BeaverLists.CommonList;

	public class AboutDlg : ListsBaseDlg
	{
		private ListsStringManager mStrMan = null;

		#region Windows Design
		private System.Windows.Forms.Label	lblAbout;
		private System.Windows.Forms.Label  label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Parameterless constructor only builds the designer controls, so the version text and
		/// button setup are skipped.
		/// </summary>
		public AboutDlg() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <param name="parent"></param>
		public AboutDlg(ListMDI parent) : base(parent.TheProjekt)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			if (parent != null)
				mStrMan = parent.TheProjekt.StringMan;

			// Appends to the resource text that InitializeComponent already loaded, so this must
			// run after it.
			lblAbout.Text += Starting.ListStarter.mListVersion;

			StandardButtonsVisible(false, eVisibleBtns.both);
			CancelButon.Visible = false;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Runs after the designer components are released, whether or not disposing is true.
			base.Dispose(disposing);
		}
		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDlg));
            this.lblAbout = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAbout
            // 
            this.lblAbout.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.lblAbout, "lblAbout");
            this.lblAbout.Name = "lblAbout";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // AboutDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAbout);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDlg";
            this.Controls.SetChildIndex(this.lblAbout, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
