/*
 * Holds the on/off state of the component tooltip and of each detail it may show, with the
 * checkboxes as the only storage. Each property reads or writes Checked directly, so the values
 * last exactly as long as the form instance does. InitializeComponent builds the controls through
 * NewCheckBox, and the Load handler then fills in the localized captions. The OK button serves as
 * both accept and cancel button and closes the form with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using BeaverRes;

namespace Beaver.Forms
{
	/// <summary>
	/// Einstellungen des Bauteil-Tooltips: ob er erscheint und welche Angaben er zeigt (Material,
	/// Attribute, CNC-Nummer, Gruppe, Stücklistennummer, Geschoss, Bauabschnitt). Das Hauptfenster
	/// hält eine Instanz und zeigt sie bei Bedarf wieder; die Werte bleiben so erhalten.
	/// </summary>
	public class CompTooltipSettings : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Looks up captions by key; it is used only in the Load handler.
		/// </summary>
		private StringManager mStrMan = new StringManager();
		private DevComponents.DotNetBar.Controls.CheckBoxX chbShow;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbMat;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbAttr;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbCnc;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbGroup;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbSnr;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbStorey;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbBuildSec;
		private DevComponents.DotNetBar.ButtonX btnOK;

		public CompTooltipSettings()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The properties have no backing fields: setting one before the form is shown simply sets
		/// the checkbox, and reading one after it closes returns whatever the user left checked.
		/// </summary>
		public bool showCompTooltip { get { return chbShow.Checked; } set { chbShow.Checked = value; } }
		public bool showMat { get { return chbMat.Checked; } set { chbMat.Checked = value; } }
		public bool showAttr { get { return chbAttr.Checked; } set { chbAttr.Checked = value; } }
		public bool showCnc { get { return chbCnc.Checked; } set { chbCnc.Checked = value; } }
		public bool showGroup { get { return chbGroup.Checked; } set { chbGroup.Checked = value; } }
		public bool showSnr { get { return chbSnr.Checked; } set { chbSnr.Checked = value; } }
		public bool showStorey { get { return chbStorey.Checked; } set { chbStorey.Checked = value; } }
		public bool showBuildSec { get { return chbBuildSec.Checked; } set { chbBuildSec.Checked = value; } }

		/// <summary>
		/// Captions are set here rather than in InitializeComponent, so they come from mStrMan's
		/// lookup by key whenever the form loads.
		/// </summary>
		private void CompTooltipSettings_Load(object sender, EventArgs e)
		{
			this.Text = mStrMan.FindStringByKey("CompTooltip");
			this.chbShow.Text = mStrMan.FindStringByKey("ShowTooltip");
			this.chbMat.Text = mStrMan.FindStringByKey("Material");
			this.chbAttr.Text = mStrMan.FindStringByKey("Attribute");
			this.chbCnc.Text = mStrMan.FindStringByKey("CNC");
			this.chbGroup.Text = mStrMan.FindStringByKey("Group");
			this.chbSnr.Text = mStrMan.FindStringByKey("SawListNumber");
			this.chbStorey.Text = mStrMan.FindStringByKey("Storey");
			this.chbBuildSec.Text = mStrMan.FindStringByKey("BuildSection");
			this.btnOK.Text = mStrMan.FindStringByKey("Ok");
		}

		/// <summary>
		/// Creates a checkbox at (x, y) that starts checked and adds it to the form. The width 260
		/// - x + 12 makes every box end at x 272: 260 wide for x 12, and 242 wide for x 30.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX NewCheckBox(string name, int x, int y)
		{
			DevComponents.DotNetBar.Controls.CheckBoxX chb = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chb.Checked = true;
			chb.Location = new System.Drawing.Point(x, y);
			chb.Name = name;
			chb.Size = new System.Drawing.Size(260 - x + 12, 23);
			this.Controls.Add(chb);
			return chb;
		}

		/// <summary>
		/// chbShow sits at x 12, and the seven detail boxes are indented to x 30 and spaced 29
		/// pixels apart from y 41 to y 215, which leaves the OK button at y 252 below them.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			this.chbShow = NewCheckBox("chbShow", 12, 12);
			this.chbMat = NewCheckBox("chbMat", 30, 41);
			this.chbAttr = NewCheckBox("chbAttr", 30, 70);
			this.chbCnc = NewCheckBox("chbCnc", 30, 99);
			this.chbGroup = NewCheckBox("chbGroup", 30, 128);
			this.chbSnr = NewCheckBox("chbSnr", 30, 157);
			this.chbStorey = NewCheckBox("chbStorey", 30, 186);
			this.chbBuildSec = NewCheckBox("chbBuildSec", 30, 215);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(197, 252);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			// 
			// CompTooltipSettings
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(284, 287);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CompTooltipSettings";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.CompTooltipSettings_Load);
			this.ResumeLayout(false);
		}
	}
}
