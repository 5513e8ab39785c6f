/*
 * Asks for a group, an optional subgroup and an element name, offering choices read from an XML
 * tree whose root children are groups named by their first attribute. Inside a group, children
 * with more than one attribute are subgroups and the rest are elements. Leaving the group box
 * fills the subgroup and element lists, and leaving the subgroup box adds that subgroup's
 * elements. Each box shows its watermark as real text in the watermark color, and that text or
 * color marks it as unfilled. Save checks the entries, leaves the results in the public fields and
 * closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using VelveRix;
using DevComponents.DotNetBar;

namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for InputName.
	/// </summary>
	public class InputNameDlg : Office2007Form
	{
		private BeaverRes.StringManager mStrMan;
		private XmlNode mRoot;

		public string mEleName;
		public string mGrpName;
		public string mGrpName2;
		/// <summary>
		/// Becomes true only after the user confirms overwriting an existing element name.
		/// </summary>
		public bool mReplace;

		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbGrpNames;
		private DevComponents.DotNetBar.ButtonX btnSave;
		private DevComponents.DotNetBar.ButtonX btnCancel;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbEleNames;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbGrpNames2;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbFreeContour;

		public InputNameDlg(
			BeaverRes.StringManager strMan, XmlNode root, string caption, bool bSubGroup)
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();

			// A caption switches to group-only mode: the element box is disabled, which also
			// changes how Save treats an unfilled group.
			if (caption != null)
			{
				Text = caption;
				cbEleNames.Enabled = false;
				cbGrpNames2.Enabled = bSubGroup;
			}

			mStrMan = strMan;
			mRoot = root;

			LoadGroups();
		}

		private void LoadGroups()
		{
			// Every child of the root must be an element with at least one attribute, because the
			// foreach cast and Attributes[0] depend on it.
			foreach(XmlElement xEle in mRoot)
			{
				cbGrpNames.Items.Add(xEle.Attributes[0].Value);
			}
		}

		private void InputNameDlg_Shown(object sender, System.EventArgs e)
		{
			cbGrpNames.Text = cbGrpNames.WatermarkText;
			cbGrpNames.Focus();
			cbEleNames.ForeColor = cbEleNames.WatermarkColor;
			cbGrpNames2.Text = cbGrpNames2.WatermarkText;
			cbGrpNames2.ForeColor = cbGrpNames2.WatermarkColor;
			if (cbEleNames.Enabled)
				cbEleNames.Text = cbEleNames.WatermarkText;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (cbEleNames.Enabled)
			{
				// The watermark text counts as empty, so Save refocuses the box instead of
				// closing.
				if (cbEleNames.Text.Length == 0 || cbEleNames.Text == cbEleNames.WatermarkText)
				{
					cbEleNames.Focus();
					return;
				}
				// A typed name equal to an existing element counts as a duplicate, and answering
				// No keeps the dialog open.
				if (cbEleNames.SelectedIndex != -1 ||
					cbEleNames.Items.Contains(cbEleNames.Text))
				{
					BeaverRes.StringManager strMan = new BeaverRes.StringManager();
					if (MessageBox.Show(
						strMan.FindStringByKey("ReplaceElem"), 
						strMan.FindStringByKey("Name-Exists"), 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question
						) == DialogResult.Yes)
					{
						mReplace = true;
					}
					else
					{
						return;
					}
				}
				mEleName = cbEleNames.Text;
			}
			if (cbGrpNames.Text.Length == 0 || 
				cbGrpNames.ForeColor == cbGrpNames.WatermarkColor)
			{
				// In group-only mode a group is required; otherwise an unfilled group falls back
				// to the first listed group (alphabetical, since the list is sorted) or to the
				// localized default name.
				if (!cbEleNames.Enabled)
				{
					cbGrpNames.Focus();
					return;
				}
				if (cbGrpNames.Items.Count != 0)
				{
					mGrpName = cbGrpNames.Items[0].ToString();
				}
				else
				{
					BeaverRes.StringManager strMan = new BeaverRes.StringManager();
					mGrpName = strMan.FindStringByKey("Gruppe");
				}
			}
			else
			{
				mGrpName = cbGrpNames.Text;
				if (cbGrpNames2.SelectedIndex != -1 || 
					cbGrpNames2.ForeColor != cbGrpNames2.WatermarkColor)
				{
					mGrpName2 = cbGrpNames2.Text;
				}
			}
			Close();
		}

		private void cbEleNames_Leave(object sender, System.EventArgs e)
		{
			if (cbEleNames.Text.Length == 0)
			{
				cbEleNames.Text = cbEleNames.WatermarkText;
			}
			if (cbEleNames.Text == cbEleNames.WatermarkText)
			{
				cbEleNames.ForeColor = cbEleNames.WatermarkColor;
			}
			// Syncs SelectedIndex with an exact match, so typing an existing name counts as
			// selecting it.
			cbEleNames.SelectedIndex = cbEleNames.FindStringExact(cbEleNames.Text);
		}

		private void cbGrpNames_Leave(object sender, System.EventArgs e)
		{
			// The dependent lists are cleared first so entries from a previously chosen group do
			// not remain, even when the new text matches no group.
			cbEleNames.Items.Clear();
			cbGrpNames2.Items.Clear();

			if (cbGrpNames.Text.Length == 0)
			{
				cbGrpNames.Text = cbGrpNames.WatermarkText;
			}
			if (cbGrpNames.Text == cbGrpNames.WatermarkText)
			{
				cbGrpNames.ForeColor = cbGrpNames.WatermarkColor;
			}
			cbGrpNames.SelectedIndex = cbGrpNames.FindStringExact(cbGrpNames.Text);

			if (cbGrpNames.SelectedIndex < 0)
				// noch nichts von der ListBox gewählt (oder lesend zugreifen!)
				return;

			foreach(XmlElement xGrp in mRoot)
			{
				if (xGrp.Attributes[0].Value == cbGrpNames.Text)
				{
					foreach(XmlElement xEle in xGrp)
					{
						// Example: group A holding element e1 and a two-attribute child s1 yields
						// subgroups [s1] and elements [e1]; only the first group with a matching
						// name is used.
						if (xEle.Attributes.Count > 1)
						{
							cbGrpNames2.Items.Add(xEle.Attributes[0].Value);
						}
						else
						{
							cbEleNames.Items.Add(xEle.Attributes[0].Value);
						}
					}
					break;
				}
			}
		}

		private void cbGrpNames2_Leave(object sender, System.EventArgs e)
		{
			if (cbGrpNames2.Text.Length == 0)
			{
				cbGrpNames2.Text = cbGrpNames2.WatermarkText;
			}
			if (cbGrpNames2.Text == cbGrpNames2.WatermarkText)
			{
				cbGrpNames2.ForeColor = cbGrpNames2.WatermarkColor;
			}
			cbGrpNames2.SelectedIndex = cbGrpNames2.FindStringExact(cbGrpNames2.Text);

			// Elements are added, not replaced: in the example above, leaving s1 when it contains
			// e2 gives elements [e1, e2].
			if (!cbEleNames.Enabled || cbGrpNames2.SelectedIndex < 0)
				// noch nichts von der ListBox gewählt (oder lesend zugreifen!)
				return;

			foreach(XmlElement xGrp in mRoot)
			{
				if (xGrp.Attributes[0].Value == cbGrpNames.Text)
				{
					foreach(XmlElement xGrp2 in xGrp)
					{
						if (xGrp2.Attributes.Count > 1 &&
							xGrp2.Attributes[0].Value == cbGrpNames2.Text)
						{
							foreach(XmlElement xEle in xGrp2)
							{
								cbEleNames.Items.Add(xEle.Attributes[0].Value);
							}
							break;
						}
					}
					break;
				}
			}
		}

		/// <summary>
		/// Shared Enter handler for all three boxes; the normal color makes the text count as
		/// filled for Save until Leave re-colors a watermark.
		/// </summary>
		private void cbNames_Enter(object sender, System.EventArgs e)
		{
			((DevComponents.DotNetBar.Controls.ComboBoxEx)sender).ForeColor = 
				DefaultForeColor;
		}

		private void chbFreeContour_CheckedChanged(object sender, System.EventArgs e)
		{
			// Free contour puts a localized group name in normal color, so Save accepts it as a
			// real group, and clears the subgroup.
			if (chbFreeContour.Checked)
			{
				cbGrpNames.Enabled = false;
				cbGrpNames.Text = mStrMan.FindStringByKey("FreeContour");
				cbGrpNames.ForeColor = DefaultForeColor;
				cbGrpNames2.Enabled = false;
				cbGrpNames2.Text = "";
				cbEleNames.Focus();
			}
			else
			{
				cbGrpNames.Enabled = true;
				cbGrpNames2.Enabled = true;
				// Re-running the Shown handler restores the watermark placeholders.
				this.InputNameDlg_Shown(null, null);
			}
		}

		public bool IsFreeContour
		{
			get
			{
				return chbFreeContour.Checked;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputNameDlg));
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.cbGrpNames = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.btnSave = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.cbEleNames = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.cbGrpNames2 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.chbFreeContour = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.SuspendLayout();
			// 
			// labelX1
			// 
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// cbGrpNames
			// 
			this.cbGrpNames.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cbGrpNames.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cbGrpNames.Cursor = System.Windows.Forms.Cursors.Default;
			this.cbGrpNames.DisplayMember = "Text";
			this.cbGrpNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			resources.ApplyResources(this.cbGrpNames, "cbGrpNames");
			this.cbGrpNames.Name = "cbGrpNames";
			this.cbGrpNames.Sorted = true;
			this.cbGrpNames.Enter += new System.EventHandler(this.cbNames_Enter);
			this.cbGrpNames.Leave += new System.EventHandler(this.cbGrpNames_Leave);
			// 
			// btnSave
			// 
			this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnSave.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnSave.TabStop = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnCancel.TabStop = false;
			// 
			// labelX2
			// 
			// 
			// 
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			// 
			// cbEleNames
			// 
			this.cbEleNames.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cbEleNames.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			resources.ApplyResources(this.cbEleNames, "cbEleNames");
			this.cbEleNames.DisplayMember = "Text";
			this.cbEleNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbEleNames.Name = "cbEleNames";
			this.cbEleNames.Sorted = true;
			this.cbEleNames.Enter += new System.EventHandler(this.cbNames_Enter);
			this.cbEleNames.Leave += new System.EventHandler(this.cbEleNames_Leave);
			// 
			// labelX3
			// 
			// 
			// 
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			// 
			// cbGrpNames2
			// 
			this.cbGrpNames2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cbGrpNames2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cbGrpNames2.Cursor = System.Windows.Forms.Cursors.Default;
			this.cbGrpNames2.DisplayMember = "Text";
			this.cbGrpNames2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			resources.ApplyResources(this.cbGrpNames2, "cbGrpNames2");
			this.cbGrpNames2.Name = "cbGrpNames2";
			this.cbGrpNames2.Sorted = true;
			this.cbGrpNames2.Enter += new System.EventHandler(this.cbNames_Enter);
			this.cbGrpNames2.Leave += new System.EventHandler(this.cbGrpNames2_Leave);
			// 
			// chbFreeContour
			// 
			this.chbFreeContour.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbFreeContour.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbFreeContour, "chbFreeContour");
			this.chbFreeContour.Name = "chbFreeContour";
			this.chbFreeContour.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbFreeContour.TabStop = false;
			this.chbFreeContour.CheckedChanged += new System.EventHandler(this.chbFreeContour_CheckedChanged);
			// 
			// InputNameDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.chbFreeContour);
			this.Controls.Add(this.cbEleNames);
			this.Controls.Add(this.labelX2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.cbGrpNames2);
			this.Controls.Add(this.labelX3);
			this.Controls.Add(this.cbGrpNames);
			this.Controls.Add(this.labelX1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputNameDlg";
			this.Shown += new System.EventHandler(this.InputNameDlg_Shown);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
