/*
 * Shows a warning whose text comes either from an RTF file through the constructors or from
 * SetMessageAndDialogText. The title is docked at the top, the message fills the middle and the
 * button panel is docked at the bottom. btnCancel is public so that a caller can show it; it then
 * closes with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver.Forms.Generell
{
	/// <summary>
	/// Warnhinweis: zeigt eine RTF-Datei oder einen Meldungstext mit Überschrift und Symbol. OK
	/// schließt mit DialogResult.OK; btnCancel ist nur sichtbar, wenn der Aufrufer es einschaltet.
	/// </summary>
	public class WarningF5InfoDlg : DevComponents.DotNetBar.Office2007Form
	{
		private Label lblTitle;
		private RichTextBox rtbMessage;
		private Panel pnlButtons;
		private DevComponents.DotNetBar.ButtonX btnOK;
		public DevComponents.DotNetBar.ButtonX btnCancel;

		public WarningF5InfoDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A missing or unreadable file leaves the text empty; the error goes to the log.
		/// </summary>
		public WarningF5InfoDlg(string rtfFileName)
			: this()
		{
			// Any exception from LoadFile, such as a file that is not valid RTF, is caught and
			// logged, and the dialog still opens.
			try
			{
				if (File.Exists(rtfFileName))
					rtbMessage.LoadFile(rtfFileName);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public WarningF5InfoDlg(string rtfFileName, string title)
			: this(rtfFileName)
		{
			// The title is set after the chained constructors have tried the file, so it shows
			// even when loading failed.
			lblTitle.Text = title;
		}

		/// <summary>
		/// Überschrift und Meldung; cursorHeight ist der Abstand über der Meldung in Pixeln.
		/// </summary>
		public void SetMessageAndDialogText(string title, string message, Font font, int cursorHeight)
		{
			lblTitle.Text = title;
			rtbMessage.Font = font;
			rtbMessage.Text = message;
			rtbMessage.Margin = new Padding(3, cursorHeight, 3, 3);
		}

		public void SetIconOnLabelAndTitle(Icon icon)
		{
			this.Icon = icon;
			// icon must not be null; the label gets a bitmap made from it, while the form keeps
			// the icon itself.
			lblTitle.Image = icon.ToBitmap();
			lblTitle.ImageAlign = ContentAlignment.MiddleLeft;
		}

		/// <summary>
		/// rtbMessage is added before the title and the panel, so the docked title and panel take
		/// their edges first and the Fill box gets the space left between them.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.rtbMessage = new System.Windows.Forms.RichTextBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Size = new System.Drawing.Size(460, 32);
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTitle.Name = "lblTitle";
			// 
			// rtbMessage
			// 
			this.rtbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbMessage.ReadOnly = true;
			this.rtbMessage.Name = "rtbMessage";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(290, 8);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Name = "btnOK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(375, 8);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Visible = false;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Size = new System.Drawing.Size(460, 40);
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Name = "pnlButtons";
			// 
			// WarningF5InfoDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(460, 300);
			this.Controls.Add(this.rtbMessage);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "WarningF5InfoDlg";
			this.ResumeLayout(false);
		}
	}
}
