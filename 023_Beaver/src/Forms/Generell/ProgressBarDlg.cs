/*
 * Shows a fixed dialog window with no control box and no taskbar entry, holding a text label and a
 * progress bar that the caller drives directly through the public progBar field and SetLabelText.
 */
namespace Beaver.Forms.Generell {
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using BeaverDll;

	/// <summary>
	/// Zusammenfassung für ProgressBarDlg.
	/// </summary>
	public class ProgressBarDlg : Office2007Form	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Public so callers can set the value and advance the bar themselves; InitializeComponent
		/// sets Step to 10.
		/// </summary>
		public DevComponents.DotNetBar.Controls.ProgressBarX progBar;

		/// <summary>
		/// Der Konstruktor für das Initialisieren des Ladebalken-Fensters.
		/// </summary>
		public ProgressBarDlg() {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressBarDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.progBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progBar
            // 
            resources.ApplyResources(this.progBar, "progBar");
            this.progBar.Name = "progBar";
            this.progBar.Step = 10;
            // 
            // ProgressBarDlg
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.progBar);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressBarDlg";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}

		#endregion

		public void SetLabelText(string text) {
			this.label1.Text = text;
			// Refresh repaints the form at once, so the new label text appears even while the
			// caller keeps the UI thread busy with its own work.
			this.Refresh();
		}
	} //eof class
} // eof namespace
