/*
 * Collects the settings for the automatic notching of the log walls: whether only one layer is
 * worked and which, and the length and angles of the cut at the log ends. The notching parameters
 * come from those held by PlaceCogsDlg, or else from the saved standard file. After the dialog
 * closes, the caller reads isOK, nudLayerNum, cogParam and GetAngleCutParam.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Beaver.Common;
using BeaverDll.Common;

namespace Beaver.Forms.Logcabin
{
	/// <summary>
	/// Automatische Verkämmung der Blockbohlen des aktuellen Geschosses: optional nur eine Lage,
	/// dazu der Winkelschnitt an den Bohlenenden. Die Verkämmungsparameter sind die zuletzt im
	/// Verkämmungsdialog (PlaceCogsDlg) bearbeiteten, sonst die gespeicherten Standardwerte.
	/// </summary>
	public class ComputeCogDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		/// <summary>
		/// Set only by the OK button; closing the dialog any other way leaves it false.
		/// </summary>
		public bool isOK = false;
		public LogcabinCogParam cogParam;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbLayer;
		public NumericUpDown nudLayerNum;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbAngleCut;
		private DevComponents.DotNetBar.LabelX lblLength;
		private DevComponents.Editors.DoubleInput dblLength;
		private DevComponents.DotNetBar.LabelX lblAngleAbove;
		private DevComponents.Editors.DoubleInput dblAngleAbove;
		private DevComponents.DotNetBar.LabelX lblAngleUnder;
		private DevComponents.Editors.DoubleInput dblAngleUnder;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public ComputeCogDlg(MDIParent mdi)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
			cogParam = PlaceCogsDlg.mCogParam;
			if (cogParam == null)
				cogParam = ReadStandard();
		}

		/// <summary>
		/// A missing file gives default parameters, and so does a file that cannot be read, after
		/// its error is logged.
		/// </summary>
		private static LogcabinCogParam ReadStandard()
		{
			string path = Globals.mStandardPath + "XmlFiles\\LogcabinCogParam.xml";
			try
			{
				if (File.Exists(path))
					using (FileStream openFile = new FileStream(path, FileMode.Open))
						return (LogcabinCogParam)new XmlSerializer(typeof(LogcabinCogParam)).Deserialize(openFile);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return new LogcabinCogParam();
		}

		/// <summary>
		/// Länge und Winkel des Schnitts an den Bohlenenden, wie im Dialog eingestellt.
		/// </summary>
		public LogcabinAngleCutParam GetAngleCutParam()
		{
			// Reads the controls when called, so it returns what the user left in them before
			// closing. Both angles are capped at 90 by the inputs.
			return new LogcabinAngleCutParam(dblLength.Value, dblAngleAbove.Value, dblAngleUnder.Value, chbAngleCut.Checked);
		}

		private void ComputeCogDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("LogcabinCogAutomatic");
			this.chbLayer.Text = mMdiParent.StrMan.FindStringByKey("OnlyLayer");
			this.chbAngleCut.Text = mMdiParent.StrMan.FindStringByKey("AngleCut");
			this.lblLength.Text = mMdiParent.StrMan.FindStringByKey("Length");
			this.lblAngleAbove.Text = mMdiParent.StrMan.FindStringByKey("AngleAbove");
			this.lblAngleUnder.Text = mMdiParent.StrMan.FindStringByKey("AngleUnder");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
		}

		/// <summary>
		/// The layer number can be edited only while the single-layer box is checked; it starts
		/// disabled, within 1 to 999.
		/// </summary>
		private void chbLayer_CheckedChanged(object sender, EventArgs e)
		{
			nudLayerNum.Enabled = chbLayer.Checked;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			isOK = true;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.chbLayer = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.nudLayerNum = new NumericUpDown();
			this.chbAngleCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblLength = new DevComponents.DotNetBar.LabelX();
			this.dblLength = new DevComponents.Editors.DoubleInput();
			this.lblAngleAbove = new DevComponents.DotNetBar.LabelX();
			this.dblAngleAbove = new DevComponents.Editors.DoubleInput();
			this.lblAngleUnder = new DevComponents.DotNetBar.LabelX();
			this.dblAngleUnder = new DevComponents.Editors.DoubleInput();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.nudLayerNum)).BeginInit();
			this.SuspendLayout();
			// 
			// chbLayer
			// 
			this.chbLayer.Location = new System.Drawing.Point(12, 12);
			this.chbLayer.Name = "chbLayer";
			this.chbLayer.Size = new System.Drawing.Size(180, 23);
			this.chbLayer.CheckedChanged += new System.EventHandler(this.chbLayer_CheckedChanged);
			// 
			// nudLayerNum
			// 
			this.nudLayerNum.Enabled = false;
			this.nudLayerNum.Location = new System.Drawing.Point(200, 12);
			this.nudLayerNum.Minimum = 1;
			this.nudLayerNum.Maximum = 999;
			this.nudLayerNum.Name = "nudLayerNum";
			this.nudLayerNum.Size = new System.Drawing.Size(72, 20);
			// 
			// chbAngleCut
			// 
			this.chbAngleCut.Location = new System.Drawing.Point(12, 48);
			this.chbAngleCut.Name = "chbAngleCut";
			this.chbAngleCut.Size = new System.Drawing.Size(260, 23);
			// 
			// lblLength, dblLength
			// 
			this.lblLength.Location = new System.Drawing.Point(12, 80);
			this.lblLength.Name = "lblLength";
			this.lblLength.Size = new System.Drawing.Size(180, 23);
			this.dblLength.Location = new System.Drawing.Point(200, 80);
			this.dblLength.Name = "dblLength";
			this.dblLength.Size = new System.Drawing.Size(72, 20);
			// 
			// lblAngleAbove, dblAngleAbove
			// 
			this.lblAngleAbove.Location = new System.Drawing.Point(12, 109);
			this.lblAngleAbove.Name = "lblAngleAbove";
			this.lblAngleAbove.Size = new System.Drawing.Size(180, 23);
			this.dblAngleAbove.Location = new System.Drawing.Point(200, 109);
			this.dblAngleAbove.MaxValue = 90;
			this.dblAngleAbove.Name = "dblAngleAbove";
			this.dblAngleAbove.Size = new System.Drawing.Size(72, 20);
			// 
			// lblAngleUnder, dblAngleUnder
			// 
			this.lblAngleUnder.Location = new System.Drawing.Point(12, 138);
			this.lblAngleUnder.Name = "lblAngleUnder";
			this.lblAngleUnder.Size = new System.Drawing.Size(180, 23);
			this.dblAngleUnder.Location = new System.Drawing.Point(200, 138);
			this.dblAngleUnder.MaxValue = 90;
			this.dblAngleUnder.Name = "dblAngleUnder";
			this.dblAngleUnder.Size = new System.Drawing.Size(72, 20);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 176);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 176);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// ComputeCogDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 211);
			this.Controls.Add(this.chbLayer);
			this.Controls.Add(this.nudLayerNum);
			this.Controls.Add(this.chbAngleCut);
			this.Controls.Add(this.lblLength);
			this.Controls.Add(this.dblLength);
			this.Controls.Add(this.lblAngleAbove);
			this.Controls.Add(this.dblAngleAbove);
			this.Controls.Add(this.lblAngleUnder);
			this.Controls.Add(this.dblAngleUnder);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ComputeCogDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.ComputeCogDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudLayerNum)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
