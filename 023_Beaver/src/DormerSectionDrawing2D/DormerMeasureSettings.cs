/*
 * Edits which views of a dormer drawing are shown, the position numbers, a fixed scale and the
 * dimension colour, all held on a ViewPropertieDormer object. The constructor copies that object
 * into the controls. Only OK writes the controls back into that same object, which
 * GetViewProperties then returns, so a cancelled dialog leaves it as it was. Standards are saved
 * to, and loaded from, a fresh ViewPropertieDormer built for the same node name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.DormerSectionDrawing2D
{
	/// <summary>
	/// Dialog der Gaubenansicht: Teilansichten, Positionsnummern, fester Maßstab und Maßfarbe.
	/// OK übernimmt die Werte in die Einstellungen (GetViewProperties); mit standards werden die
	/// Standardwerte bearbeitet.
	/// </summary>
	public class DormerMeasureSettings : Beaver.Forms.BeaverBaseForm
	{
		private ViewPropertieDormer mViewProps;
		/// <summary>
		/// Holds the colour chosen so far; the button only displays it, and SaveToObject reads it
		/// from here.
		/// </summary>
		private Color mMeasureColor;

		private FlowLayoutPanel panelOptions;
		private CheckBox checkBoxTopView;
		private CheckBox checkBoxSideLeftView;
		private CheckBox checkBoxSideRightView;
		private CheckBox checkBoxGroundView;
		private CheckBox checkBoxPos;
		private CheckBox checkBoxSetMeasure;
		private NumericUpDown upDownMeasure;
		private Button buttonMeasureColor;

		public DormerMeasureSettings(MDIParent parent, ViewPropertieDormer viewProps, bool standards)
			: base(parent)
		{
			InitializeComponent();
			this.mViewProps = viewProps;
			// When the dialog is itself editing the standards, the buttons to store or load
			// standards are hidden.
			this.buttonStandardVisible = !standards;
			this.buttonFromStandardVisible = !standards;
			SaveObjToDlg(this.mViewProps);
		}

		public ViewPropertieDormer GetViewProperties
		{
			get { return this.mViewProps; }
		}

		private void InitializeComponent()
		{
			this.panelOptions = new System.Windows.Forms.FlowLayoutPanel();
			this.checkBoxTopView = NewCheckBox("Draufsicht");
			this.checkBoxSideLeftView = NewCheckBox("Seitenansicht links");
			this.checkBoxSideRightView = NewCheckBox("Seitenansicht rechts");
			this.checkBoxGroundView = NewCheckBox("Grundriss");
			this.checkBoxPos = NewCheckBox("Positionsnummern");
			this.checkBoxSetMeasure = NewCheckBox("Fester Maßstab 1:");
			this.upDownMeasure = new System.Windows.Forms.NumericUpDown();
			this.buttonMeasureColor = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// upDownMeasure
			// 
			this.upDownMeasure.Minimum = 1;
			this.upDownMeasure.Maximum = 10000;
			this.upDownMeasure.Name = "upDownMeasure";
			// 
			// buttonMeasureColor
			// 
			this.buttonMeasureColor.Size = new System.Drawing.Size(150, 23);
			this.buttonMeasureColor.Text = "Maßfarbe";
			this.buttonMeasureColor.Name = "buttonMeasureColor";
			this.buttonMeasureColor.Click += new System.EventHandler(this.buttonMeasureColor_Click);
			// 
			// panelOptions
			// 
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptions.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.panelOptions.BackColor = System.Drawing.Color.Transparent;
			this.panelOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.checkBoxTopView, this.checkBoxSideLeftView, this.checkBoxSideRightView, this.checkBoxGroundView,
				this.checkBoxPos, this.checkBoxSetMeasure, this.upDownMeasure, this.buttonMeasureColor });
			this.panelOptions.Name = "panelOptions";
			// 
			// DormerMeasureSettings
			// 
			this.ClientSize = new System.Drawing.Size(300, 330);
			this.Controls.Add(this.panelOptions);
			this.panelOptions.BringToFront();
			this.Name = "DormerMeasureSettings";
			this.ResumeLayout(false);
		}

		private static CheckBox NewCheckBox(string text)
		{
			CheckBox box = new System.Windows.Forms.CheckBox();
			box.AutoSize = true;
			box.Text = text;
			return box;
		}

		private void SaveObjToDlg(ViewPropertieDormer props)
		{
			this.checkBoxTopView.Checked = props.showTopView;
			this.checkBoxSideLeftView.Checked = props.showSideLeftView;
			this.checkBoxSideRightView.Checked = props.showSideRightView;
			this.checkBoxGroundView.Checked = props.showGroundView;
			this.checkBoxPos.Checked = props.showPos;
			this.checkBoxSetMeasure.Checked = props.mSetMeasure;
			// NumericUpDown rejects a Value outside Minimum..Maximum, so the stored scale is
			// clamped first: 0 becomes 1 and 25000 becomes 10000.
			this.upDownMeasure.Value = (decimal)Math.Max(1.0, Math.Min(10000.0, props.mValMeasure));
			this.mMeasureColor = props.MeasureColor;
			this.buttonMeasureColor.BackColor = this.mMeasureColor;
		}

		private void SaveToObject(ViewPropertieDormer props)
		{
			props.showTopView = this.checkBoxTopView.Checked;
			props.showSideLeftView = this.checkBoxSideLeftView.Checked;
			props.showSideRightView = this.checkBoxSideRightView.Checked;
			props.showGroundView = this.checkBoxGroundView.Checked;
			props.showPos = this.checkBoxPos.Checked;
			props.mSetMeasure = this.checkBoxSetMeasure.Checked;
			props.mValMeasure = (double)this.upDownMeasure.Value;
			props.MeasureColor = this.mMeasureColor;
		}

		private void buttonMeasureColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = this.mMeasureColor;
				// If the colour dialog is cancelled, the previous colour stays.
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					this.mMeasureColor = dlg.Color;
					this.buttonMeasureColor.BackColor = this.mMeasureColor;
				}
			}
		}

		protected override bool EndOK()
		{
			SaveToObject(this.mViewProps);
			return base.EndOK();
		}

		protected override void SaveStandard()
		{
			ViewPropertieDormer standard = new ViewPropertieDormer(true, this.mViewProps.mNodeName);
			SaveToObject(standard);
			standard.SaveMeToFile();
		}

		protected override void FromStandard()
		{
			// Only the controls receive the standard values; mViewProps changes only when OK is
			// pressed.
			SaveObjToDlg(new ViewPropertieDormer(true, this.mViewProps.mNodeName));
		}
	}
}
