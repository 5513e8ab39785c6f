/*
 * Edits the text lines of a 2D label and offers a button that appends the picked component's text
 * as a new line. Each edit rebuilds mTexte and raises DoRefresh, so a listener can follow the text
 * live. Only OK writes the lines back to the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using BeaverDll.View2D;

namespace Beaver.Forms
{
	/// <summary>
	/// dialog for the text lines of a 2D label; font index and colour stay for the next label
	/// </summary>
	public class CaptionDlg : Office2007Form
	{
		/// <summary>
		/// font index and colour of the last label
		/// </summary>
		public static byte mTextIndex = 0;
		public static Color mForeColor = Color.Black;

		public bool isOK = false;
		public stringCollection mTexte;
		/// <summary>
		/// text of the picked component, added as a line by the button "component"
		/// </summary>
		public string solidString;
		public event DoRefreshHandler DoRefresh;

		private MDIParent mMdi;
		private Obj2DLabel mLabel;
		private TextBox mTextBox;
		private Button mButtonSolid;
		private Button mButtonOK;
		private Button mButtonCancel;

		public CaptionDlg(MDIParent mdi, Obj2DLabel label)
		{
			mMdi = mdi;
			mLabel = label;
			InitializeComponent();
			// Assigning Lines sets the box's text, which can raise TextChanged and fill mTexte; no
			// DoRefresh listener can be attached yet inside the constructor.
			if (label != null && label.Text != null)
			{
				string[] lines = new string[label.Text.Count];
				label.Text.CopyTo(lines, 0);
				mTextBox.Lines = lines;
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			mTextBox = new TextBox();
			mTextBox.Multiline = true;
			mTextBox.ScrollBars = ScrollBars.Vertical;
			mTextBox.SetBounds(8, 8, 300, 120);
			mTextBox.TextChanged += new EventHandler(textBox_TextChanged);
			mButtonSolid = new Button();
			mButtonSolid.Text = "...";
			mButtonSolid.SetBounds(8, 136, 40, 24);
			mButtonSolid.Click += new EventHandler(buttonSolid_Click);
			mButtonOK = new Button();
			mButtonOK.Text = "OK";
			mButtonOK.SetBounds(128, 136, 86, 24);
			mButtonOK.Click += new EventHandler(buttonOK_Click);
			mButtonCancel = new Button();
			mButtonCancel.Text = "Cancel";
			mButtonCancel.DialogResult = DialogResult.Cancel;
			mButtonCancel.SetBounds(222, 136, 86, 24);
			this.Controls.Add(mTextBox);
			this.Controls.Add(mButtonSolid);
			this.Controls.Add(mButtonOK);
			this.Controls.Add(mButtonCancel);
			this.CancelButton = mButtonCancel;
			this.ClientSize = new Size(316, 168);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		private void buttonSolid_Click(object sender, EventArgs e)
		{
			// Nothing is appended while solidString is null or empty; a line break goes first only
			// when the box already holds text.
			if (!string.IsNullOrEmpty(solidString))
				mTextBox.AppendText((mTextBox.TextLength > 0 ? Environment.NewLine : "") + solidString);
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			mTexte = new stringCollection(mTextBox.Lines);
			if (DoRefresh != null)
				DoRefresh(this);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// mTexte is rebuilt here as well, so the label gets the current lines even when no
			// edit raised TextChanged.
			mTexte = new stringCollection(mTextBox.Lines);
			if (mLabel != null)
				mLabel.Text = mTexte;
			isOK = true;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
