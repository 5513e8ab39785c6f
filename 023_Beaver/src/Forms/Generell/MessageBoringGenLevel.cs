namespace Beaver.Forms.Generell {
	using System.Windows.Forms;

	/// <summary>
	/// Rückfrage, bevor die Darstellung der Bohrungen für ein Projekt mit sehr vielen Bohrungen
	/// umgestellt wird: mit OK (Ja) wird umgestellt, mit Abbrechen (Nein) nicht.
	/// </summary>
	public class MessageBoringGenLevel : BeaverBaseForm {
		private Label labelQuestion;

		public MessageBoringGenLevel() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			this.labelQuestion = new Label();
			this.SuspendLayout();
			// 
			// labelQuestion
			// 
			this.labelQuestion.BackColor = System.Drawing.Color.Transparent;
			this.labelQuestion.Dock = DockStyle.Top;
			this.labelQuestion.Size = new System.Drawing.Size(400, 56);
			this.labelQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelQuestion.Name = "labelQuestion";
			this.labelQuestion.Text = "Das Projekt enthält sehr viele Bohrungen; die Umstellung kann länger dauern. Fortfahren?";
			// 
			// MessageBoringGenLevel
			// 
			this.Controls.Add(this.labelQuestion);
			this.buttonStandardVisible = false;
			this.buttonFromStandardVisible = false;
			this.Name = "MessageBoringGenLevel";
			this.ResumeLayout(false);
		}
	}
}
