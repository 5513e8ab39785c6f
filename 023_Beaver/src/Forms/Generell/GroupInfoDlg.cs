namespace Beaver.Forms.Generell {
	using System;
	using System.Windows.Forms;
	using DevComponents.DotNetBar.Controls;

	/// <summary>
	/// Hinweis vor dem Erstellen einer Gruppe: Ja erstellt die Gruppe, Nein nicht; checkBoxX1
	/// blendet den Hinweis künftig aus.
	/// </summary>
	public class GroupInfoDlg : BeaverBaseAskForm {
		public CheckBoxX checkBoxX1;

		public GroupInfoDlg() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.SuspendLayout();
			// 
			// checkBoxX1
			// 
			this.checkBoxX1.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxX1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.checkBoxX1.Name = "checkBoxX1";
			this.checkBoxX1.Text = "Nicht mehr anzeigen";
			// 
			// GroupInfoDlg
			// 
			this.Controls.Add(this.checkBoxX1);
			this.SetQuestion("Aus den markierten Bauteilen wird eine Gruppe erstellt.");
			this.Name = "GroupInfoDlg";
			this.ResumeLayout(false);
		}
	}
}
