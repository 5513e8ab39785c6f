/*
 * A dialog that edits one string. The constructor puts the old string in the text box, OK copies
 * the text into ExtraText and sets bOK, and Cancel only closes. The caller then reads the result
 * through GetText and GetOK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for ExtrasDlg.
	/// </summary>
	public class ExtrasDlg : DevComponents.DotNetBar.Office2007Form
	{
		private System.Windows.Forms.Label label1;
		private DevComponents.DotNetBar.Controls.TextBoxX TextNeu;
		private DevComponents.DotNetBar.ButtonX buttonAbbrechen;
		private DevComponents.DotNetBar.ButtonX buttonOK;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both fields are static, so every instance shares them and they keep their values after
		/// the dialog is closed.
		/// </summary>
		private static string ExtraText = "";
		private static bool bOK = false;

		public ExtrasDlg(string oldString, bool swapButtons)
		{
			//
			// Required für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();

			// OK and Cancel trade places here; only in this case is the dialog also kept out of
			// the taskbar and its minimize box removed.
			if(swapButtons)
			{
				Point p1 = this.buttonOK.Location;
				Point p2 = this.buttonAbbrechen.Location;
				this.buttonAbbrechen.Location = new Point(p1.X, p1.Y);
				this.buttonOK.Location = new Point(p2.X, p2.Y);

				this.ShowInTaskbar = false;
				this.MinimizeBox = false;
			}

			TextNeu.Text = oldString;
			// Reset here so that an OK from an earlier dialog does not count as accepted for this
			// one.
			bOK = false;
		}

		public string GetText()
		{
			// Reads the text box itself, so it returns the current text whether OK or Cancel was
			// pressed.
			ExtraText  = TextNeu.Text;
			return ExtraText;
		}

		public bool GetOK()
		{
			return bOK;
		}

		/// <summary>
		/// Bereinigung der verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtrasDlg));
			this.label1 = new System.Windows.Forms.Label();
			this.TextNeu = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.buttonAbbrechen = new DevComponents.DotNetBar.ButtonX();
			this.buttonOK = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// TextNeu
			// 
			// 
			// 
			// 
			this.TextNeu.Border.Class = "TextBoxBorder";
			resources.ApplyResources(this.TextNeu, "TextNeu");
			this.TextNeu.Name = "TextNeu";
			// 
			// buttonAbbrechen
			// 
			this.buttonAbbrechen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonAbbrechen.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.buttonAbbrechen, "buttonAbbrechen");
			this.buttonAbbrechen.Name = "buttonAbbrechen";
			this.buttonAbbrechen.Click += new System.EventHandler(this.buttonAbbrechen_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// ExtrasDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonAbbrechen);
			this.Controls.Add(this.TextNeu);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "ExtrasDlg";
			this.ShowIcon = false;
			this.ResumeLayout(false);

		}


		#endregion


		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			ExtraText  = TextNeu.Text;
			bOK = true;

			this.Close();
		}

		private void buttonAbbrechen_Click(object sender, System.EventArgs e)
		{
			// Leaves bOK false, so GetOK reports the dialog as cancelled.
			this.Close();
		}
	}
}
