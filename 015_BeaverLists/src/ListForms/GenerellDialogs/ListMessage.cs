/*
 * Shows a yes/no question, or a password prompt, built on the shared list dialog base, with
 * captions looked up through the project's string manager. ExtendConstruction sets the message
 * text, relabels the base buttons as Yes and No, and optionally adds a measured Cancel button and
 * a password box. Yes closes with OK, but if a password box exists it closes only on a matching
 * entry. No closes with No when the checkbox is shown; otherwise it runs the base cancel handling.
 * The added Cancel button closes with Cancel. The password box switches between a plain prompt
 * text and masked input through its Enter, Leave and TextChanged handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BeaverLists.CommonList;
using BeaverLists.Starting;



namespace BeaverLists.ListForms.GenerellDialogs
{
	public class ListMessage : ListsBaseDlg
	{
		#region Variables

        /// <summary>
        /// Created only by CreateTextBox. When it is null, OK needs no password.
        /// </summary>
        private TextBox pWordBox;
		private CheckBox checkBoxDontShow;
		private Label lblMessage;

		private Container components;

        public bool bbbYes = true;
        /// <summary>
        /// Starts true so the first Enter event on the password box is swallowed and the prompt
        /// text stays visible.
        /// </summary>
        private bool mbLoad = true;
		#endregion

		#region constructors
		//***********************************************************************
		public ListMessage()
		{
			InitializeComponent();

		}

		//***********************************************************************
		public ListMessage(ListProjekt proj)
			: base(proj)
		{
			InitializeComponent();
			checkBoxDontShow.Visible = lblMessage.Visible = false;
			StandardButtonsVisible(false, eVisibleBtns.both);

		}

		//***********************************************************************
		public ListMessage(ListProjekt proj, string question, bool showCheckBox)
			: base(proj)
		{
			InitializeComponent();
			ExtendConstruction(question, showCheckBox, false, true);
		}
		//***********************************************************************
		public ListMessage(ListProjekt proj, bool CancelBtn, string question, bool showCheckBox)
			: base(proj)
		{
			InitializeComponent();
			ExtendConstruction(question, showCheckBox, false, CancelBtn);
		}
        //***********************************************************************
        public ListMessage(ListProjekt proj, string question, bool showCheckBox, bool showPassWord)
            : base(proj)
        {
            InitializeComponent();
            ExtendConstruction(question, false, showPassWord, false);
        }
		//***********************************************************************
		private void ExtendConstruction(string question, bool showCheckBox, bool showPassWord, bool createCancel)
		{
			try
			{
				lblMessage.Text = question;
				checkBoxDontShow.Visible = showCheckBox;
				StandardButtonsVisible(false, eVisibleBtns.both);
	
				CancelButon.Text = mProj.StringMan.FindStringByKey("No");
				OKButon.Text = mProj.StringMan.FindStringByKey("Yes");
				// The Cancel button is measured and placed relative to the relabelled base
				// buttons, so it must be created after their captions are set.
				if (createCancel) CreateCancelButton();
                if (showPassWord) CreateTextBox();
				checkBoxDontShow.Checked = Listhelper.bNoMessage;

			}
			catch (Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		#endregion

		#region Dlg BaseFunctions
		//***********************************************************************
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
		//***********************************************************************
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListMessage));
			this.checkBoxDontShow = new System.Windows.Forms.CheckBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// checkBoxDontShow
			// 
			this.checkBoxDontShow.AccessibleDescription = resources.GetString("checkBoxDontShow.AccessibleDescription");
			this.checkBoxDontShow.AccessibleName = resources.GetString("checkBoxDontShow.AccessibleName");
			this.checkBoxDontShow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxDontShow.Anchor")));
			this.checkBoxDontShow.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxDontShow.Appearance")));
			this.checkBoxDontShow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxDontShow.BackgroundImage")));
			this.checkBoxDontShow.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDontShow.CheckAlign")));
			this.checkBoxDontShow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxDontShow.Dock")));
			this.checkBoxDontShow.Enabled = ((bool)(resources.GetObject("checkBoxDontShow.Enabled")));
			this.checkBoxDontShow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxDontShow.FlatStyle")));
			this.checkBoxDontShow.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxDontShow.Font")));
			this.checkBoxDontShow.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxDontShow.Image")));
			this.checkBoxDontShow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDontShow.ImageAlign")));
			this.checkBoxDontShow.ImageIndex = ((int)(resources.GetObject("checkBoxDontShow.ImageIndex")));
			this.checkBoxDontShow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxDontShow.ImeMode")));
			this.checkBoxDontShow.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxDontShow.Location")));
			this.checkBoxDontShow.Name = "checkBoxDontShow";
			this.checkBoxDontShow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxDontShow.RightToLeft")));
			this.checkBoxDontShow.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxDontShow.Size")));
			this.checkBoxDontShow.TabIndex = ((int)(resources.GetObject("checkBoxDontShow.TabIndex")));
			this.checkBoxDontShow.Text = resources.GetString("checkBoxDontShow.Text");
			this.checkBoxDontShow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDontShow.TextAlign")));
			this.checkBoxDontShow.Visible = ((bool)(resources.GetObject("checkBoxDontShow.Visible")));
			// 
			// lblMessage
			// 
			this.lblMessage.AccessibleDescription = resources.GetString("lblMessage.AccessibleDescription");
			this.lblMessage.AccessibleName = resources.GetString("lblMessage.AccessibleName");
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMessage.Anchor")));
			this.lblMessage.AutoSize = ((bool)(resources.GetObject("lblMessage.AutoSize")));
			this.lblMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMessage.Dock")));
			this.lblMessage.Enabled = ((bool)(resources.GetObject("lblMessage.Enabled")));
			this.lblMessage.Font = ((System.Drawing.Font)(resources.GetObject("lblMessage.Font")));
			this.lblMessage.Image = ((System.Drawing.Image)(resources.GetObject("lblMessage.Image")));
			this.lblMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMessage.ImageAlign")));
			this.lblMessage.ImageIndex = ((int)(resources.GetObject("lblMessage.ImageIndex")));
			this.lblMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMessage.ImeMode")));
			this.lblMessage.Location = ((System.Drawing.Point)(resources.GetObject("lblMessage.Location")));
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMessage.RightToLeft")));
			this.lblMessage.Size = ((System.Drawing.Size)(resources.GetObject("lblMessage.Size")));
			this.lblMessage.TabIndex = ((int)(resources.GetObject("lblMessage.TabIndex")));
			this.lblMessage.Text = resources.GetString("lblMessage.Text");
			this.lblMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMessage.TextAlign")));
			this.lblMessage.Visible = ((bool)(resources.GetObject("lblMessage.Visible")));
			// 
			// ListMessage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.checkBoxDontShow);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ListMessage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.ListMessage_Load);
			this.Controls.SetChildIndex(this.checkBoxDontShow, 0);
			this.Controls.SetChildIndex(this.lblMessage, 0);
			this.ResumeLayout(false);

		}


		#endregion End Designer

		//***********************************************************************
		#region properties
		public bool ShowAgain { get { return checkBoxDontShow.Checked; } }
		#endregion
		//***********************************************************************
		protected override void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (pWordBox != null)
				{
					// With a password box, OK succeeds only when the entry matches the expected
					// text. Otherwise a message box is shown and the method returns before Close,
					// so the dialog stays open for another try.
					if (pWordBox.Text == "tester") DialogResult = DialogResult.OK;
					else
					{
						mProj.StringMan.ShowMessageBox("WrongPW", "PWEntry", 2, 5);
						return;
					}
				}
				else
					DialogResult = DialogResult.OK;

				Close();
			}
			catch (Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		//***********************************************************************
		protected override void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A visible "don't show" checkbox means this is a yes/no question, so the No
				// result is used instead of the base cancel behaviour.
				if (checkBoxDontShow.Visible)
				{
                    DialogResult = DialogResult.No;
					Close();
				}
				else
					base.btnCancel_Click(sender, e);
			}
			catch (Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		//***********************************************************************
		protected virtual void ClickCodeGeneratedButtton()
		{
			try
			{
				DialogResult = DialogResult.Cancel;
			
				Close();
			}
			catch (Exception ex)
			{
				ListError.AddErrorToList(ex);
			}

		}

		protected bool CreateTextBox()
		{
			try
			{
				// An earlier password box is removed and disposed first, so repeated calls leave
				// only one box on the form.
				if (pWordBox != null && Controls.Contains(pWordBox))
				{
					Controls.Remove(pWordBox);
					pWordBox.Dispose();
				}

				pWordBox = new TextBox();
				// The box takes the checkbox's position; the password constructor hides that
				// checkbox, so the two do not overlap.
				pWordBox.Location = new Point(checkBoxDontShow.Location.X,checkBoxDontShow.Location.Y );
				pWordBox.Size = new Size(168, 20);
				pWordBox.TabIndex = 3; 
				pWordBox.Text = mProj.StringMan.FindStringByKey("enterPW");
				Controls.Add(pWordBox);
				pWordBox.Leave+=new EventHandler(pWordBox_Leave);
				pWordBox.Enter+=new EventHandler(pWordBox_Enter);
				pWordBox.TextChanged+=new EventHandler(pWordBox_TextChanged);

				return true;
			}
			catch (Exception ex)

			{
				return ListError.AddErrorToList(ex);
			}
		}

		protected Button CreateCancelButton()
		{
			try
			{
				Button newButton = new Button();


				Graphics g = Graphics.FromHwnd(Handle);

				string cap = mProj.StringMan.FindStringByKey("Cancel");
				Font theFont = new Font("Microsoft Sans Serif", 8.25f);
				System.Drawing.SizeF mRectangle = new System.Drawing.SizeF(100, 200);
				StringFormat format = new StringFormat();
				format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
				int chars;
				int lines;

				// The caption is measured in an 8.25 pt font inside a 100x200 area to size the
				// button. Its width is the text width plus 12, and it sits 4 px left of the No
				// button. For example, a text width of 40 gives a 52 px button, and with the No
				// button at X = 200 the new X is 200 - (52 + 4) = 144.
				SizeF textMetrics = g.MeasureString(cap, theFont, mRectangle, format, out chars, out lines);

				Point loc = new Point(CancelButon.Location.X, CancelButon.Location.Y);
				int spaceing = 12;
				newButton.Size = new Size((int)textMetrics.Width + spaceing, OKButon.Height);
				loc.X = loc.X - (newButton.Size.Width + (spaceing -8));
				newButton.Location = loc;
				newButton.Name = "theButt";
				newButton.TabIndex = 7; 
				newButton.Text = cap;
				newButton.Click+=new EventHandler(newButton_Click);

				BottomPanel.Controls.Add(newButton);

				return newButton;
			}
			catch (Exception ex)
			{
				ListError.AddErrorToList(ex);
				return null;
			}
		}
		//**************************************************************************
		private void ListMessage_Load(object sender, System.EventArgs e)
		{
		
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			ClickCodeGeneratedButtton();
		}
		private void RemoveTBoxTextAndSetChar()
		{
			pWordBox.Text = "";
			pWordBox.PasswordChar = '*';
		}
		private void pWordBox_Leave(object sender, EventArgs e)
		{
			if (pWordBox == null) return;
			// An empty box gets its prompt back unmasked (PasswordChar 0). TextChanged is detached
			// while the prompt is written, so the handler does not immediately clear it again.
			if (pWordBox.Text.Length < 1)
			{
				pWordBox.PasswordChar = Convert.ToChar(0);
				pWordBox.TextChanged -= new EventHandler(pWordBox_TextChanged);
				pWordBox.Text = mProj.StringMan.FindStringByKey("enterPW");
				pWordBox.TextChanged+=new EventHandler(pWordBox_TextChanged);
			}
		}
		private void pWordBox_Enter(object sender, EventArgs e)
		{
			// The first Enter is ignored. Every later one clears the box and switches on '*'
			// masking.
			if (mbLoad)
			{
				mbLoad = false;
				return;
			}
			if (pWordBox == null) return;

			RemoveTBoxTextAndSetChar();
		}
		private void pWordBox_TextChanged(object sender, EventArgs e)
		{
			// Once masking is on, typing proceeds normally. Before that, any text change replaces
			// the prompt with an empty masked box.
			if (pWordBox == null || pWordBox.PasswordChar == '*')return;
			RemoveTBoxTextAndSetChar();
		}
    }
}
