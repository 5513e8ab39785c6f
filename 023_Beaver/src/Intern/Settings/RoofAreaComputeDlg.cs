/*
 * Builds one input per public bool or double field of Forms.Defaults.RoofAreaComputeDlg and edits
 * the object that Clone() returns for the program defaults. mInputs pairs each field with its
 * control. Load labels the inputs; OK writes every value into mValues and puts it in place of the
 * defaults. Cancel discards it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Beaver.Intern.Settings
{
	/// <summary>
	/// Werte der Dachflächenberechnung (Überstände an Traufe und Ortgang für rohe Schalung, Ziegel
	/// und Dämmung, Eckblenden, Traufbretter) aus den Programmvoreinstellungen; mit OK werden sie
	/// übernommen. Je Feld von Forms.Defaults.RoofAreaComputeDlg ein Eingabefeld.
	/// </summary>
	public class RoofAreaComputeDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private Forms.Defaults.RoofAreaComputeDlg mValues;
		private List<KeyValuePair<FieldInfo, Control>> mInputs = new List<KeyValuePair<FieldInfo, Control>>();
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public RoofAreaComputeDlg(MDIParent mdi)
		{
			// mValues must be set before InitializeComponent, which reads it to fill the inputs.
			this.mMdiParent = mdi;
			mValues = mdi.project.defaultValues.mRoofAreaComputeDlg.Clone();
			InitializeComponent();
		}

		private void RoofAreaComputeDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("RoofAreaComputing");
			foreach (KeyValuePair<FieldInfo, Control> input in mInputs)
				if (input.Value is CheckBox)
					input.Value.Text = mMdiParent.StrMan.FindStringByKey(input.Key.Name.Substring(1));
				else
					input.Value.Parent.Controls[input.Value.Name + "Label"].Text = mMdiParent.StrMan.FindStringByKey(input.Key.Name.Substring(1));
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			foreach (KeyValuePair<FieldInfo, Control> input in mInputs)
			{
				if (input.Value is CheckBox)
					input.Key.SetValue(mValues, ((CheckBox)input.Value).Checked);
				else
					input.Key.SetValue(mValues, ((DevComponents.Editors.DoubleInput)input.Value).Value);
			}
			mMdiParent.project.defaultValues.mRoofAreaComputeDlg = mValues;
			this.Close();
		}

		/// <summary>
		/// Each bool or double field takes a 29-pixel row starting at y 12, and other fields get no
		/// row; with three fields y ends at 99, the buttons sit at 107 and the client height is
		/// 142. Double inputs accept -1000 to 1000.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			int y = 12;
			foreach (FieldInfo field in typeof(Forms.Defaults.RoofAreaComputeDlg).GetFields())
			{
				if (field.FieldType == typeof(bool))
				{
					DevComponents.DotNetBar.Controls.CheckBoxX chb = new DevComponents.DotNetBar.Controls.CheckBoxX();
					chb.Checked = (bool)field.GetValue(mValues);
					chb.Location = new System.Drawing.Point(12, y);
					chb.Name = "chb" + field.Name;
					chb.Size = new System.Drawing.Size(260, 23);
					this.Controls.Add(chb);
					mInputs.Add(new KeyValuePair<FieldInfo, Control>(field, chb));
				}
				else if (field.FieldType == typeof(double))
				{
					DevComponents.DotNetBar.LabelX lbl = new DevComponents.DotNetBar.LabelX();
					lbl.Location = new System.Drawing.Point(12, y);
					lbl.Name = "dbl" + field.Name + "Label";
					lbl.Size = new System.Drawing.Size(180, 23);
					this.Controls.Add(lbl);
					DevComponents.Editors.DoubleInput dbl = new DevComponents.Editors.DoubleInput();
					dbl.MinValue = -1000;
					dbl.MaxValue = 1000;
					dbl.Value = (double)field.GetValue(mValues);
					dbl.Location = new System.Drawing.Point(200, y);
					dbl.Name = "dbl" + field.Name;
					dbl.Size = new System.Drawing.Size(72, 20);
					this.Controls.Add(dbl);
					mInputs.Add(new KeyValuePair<FieldInfo, Control>(field, dbl));
				}
				else
					continue;
				y += 29;
			}
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, y + 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, y + 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// RoofAreaComputeDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, y + 43);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RoofAreaComputeDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.RoofAreaComputeDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
