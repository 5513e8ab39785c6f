/*
 * Creates one checkbox per entry of sOptionTexts and ties each box by its index to one boolean
 * field of the settings object. SaveObjToDlg copies the object into the boxes, and SaveToObject
 * copies the boxes back into the object. The constructor and FromStandard load the object from the
 * XML file, and OK writes it back through SaveStandard. LoadStandardValues is static, so other
 * code can read the same settings without opening the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace Beaver.Forms.Generell
{
	/// <summary>
	/// Einstellungen der Bauteilzeichnung: jede Option schaltet ein Element der Zeichnung ein oder
	/// aus. Die Werte sind die Standardwerte (XmlFiles\ComponentDrawingSettingsDlg.xml), aus denen
	/// jede neue Bauteilzeichnung liest; OK speichert sie dorthin.
	/// </summary>
	public class ComponentDrawingSettingsDlg : BeaverBaseForm
	{
		private Beaver.Forms.Defaults.ComponentDrawingSettingsDlg mSettings;
		private FlowLayoutPanel panelOptions;
		private CheckBox[] mBoxes;

		/// <summary>
		/// The position of each text fixes its box index and the field at the same position in
		/// SaveObjToDlg and SaveToObject. A new option must be added at the same place in all
		/// three, or boxes and fields drift apart.
		/// </summary>
		private static readonly string[] sOptionTexts = new string[]
		{
			"Maß-Nullpunkt wechseln",
			"Maßkette anzeigen",
			"Maß-Nullpunkt anzeigen",
			"Bohrungsdurchmesser anzeigen",
			"Senkelriss anzeigen",
			"Anreißwinkel anzeigen",
			"Maschinenwinkel anzeigen",
			"Horizontale Linienmaße anzeigen",
			"Randmaße anzeigen",
			"Horizontalen Versatz anzeigen",
			"Geneigten Versatz anzeigen",
			"Überholz in der Seitenansicht",
			"Überholz in der Draufsicht",
			"Maße an Bohrungen",
		};

		public ComponentDrawingSettingsDlg(MDIParent parent)
			: base(parent)
		{
			InitializeComponent();
			this.mSettings = LoadStandardValues();
			if (this.mSettings == null)
				this.mSettings = new Beaver.Forms.Defaults.ComponentDrawingSettingsDlg();
			SaveObjToDlg(this.mSettings);
		}

		private void InitializeComponent()
		{
			this.panelOptions = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// panelOptions
			// 
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptions.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.panelOptions.BackColor = System.Drawing.Color.Transparent;
			this.panelOptions.Name = "panelOptions";
			this.mBoxes = new CheckBox[sOptionTexts.Length];
			for (int i = 0; i < sOptionTexts.Length; i++)
			{
				this.mBoxes[i] = new System.Windows.Forms.CheckBox();
				this.mBoxes[i].AutoSize = true;
				this.mBoxes[i].Text = sOptionTexts[i];
				this.panelOptions.Controls.Add(this.mBoxes[i]);
			}
			// 
			// ComponentDrawingSettingsDlg
			// 
			this.ClientSize = new System.Drawing.Size(320, 420);
			this.Controls.Add(this.panelOptions);
			this.panelOptions.BringToFront();
			this.Name = "ComponentDrawingSettingsDlg";
			this.ResumeLayout(false);
		}

		private void SaveObjToDlg(Beaver.Forms.Defaults.ComponentDrawingSettingsDlg s)
		{
			// The order must match sOptionTexts. With 14 values and 14 boxes every index exists,
			// but a longer array would run past mBoxes.
			bool[] values = new bool[]
			{
				s.mChangeMeasureNullPoint, s.mDisplayMeasureChain, s.mDisplayMeasureNull, s.mDisplayBoreDiameter,
				s.mShowSenkelriss, s.mShowMarkingAngle, s.mShowMachineAngle, s.mShowHorizLineMeasure,
				s.mShowBorderMeasure, s.mShowHorizOffset, s.mShowInclinedOffset, s.mShowUpwoodOnSideView,
				s.mShowUpwoodOnTopview, s.mOnBoring
			};
			for (int i = 0; i < values.Length; i++)
				this.mBoxes[i].Checked = values[i];
		}

		private void SaveToObject(Beaver.Forms.Defaults.ComponentDrawingSettingsDlg s)
		{
			s.mChangeMeasureNullPoint = this.mBoxes[0].Checked;
			s.mDisplayMeasureChain = this.mBoxes[1].Checked;
			s.mDisplayMeasureNull = this.mBoxes[2].Checked;
			s.mDisplayBoreDiameter = this.mBoxes[3].Checked;
			s.mShowSenkelriss = this.mBoxes[4].Checked;
			s.mShowMarkingAngle = this.mBoxes[5].Checked;
			s.mShowMachineAngle = this.mBoxes[6].Checked;
			s.mShowHorizLineMeasure = this.mBoxes[7].Checked;
			s.mShowBorderMeasure = this.mBoxes[8].Checked;
			s.mShowHorizOffset = this.mBoxes[9].Checked;
			s.mShowInclinedOffset = this.mBoxes[10].Checked;
			s.mShowUpwoodOnSideView = this.mBoxes[11].Checked;
			s.mShowUpwoodOnTopview = this.mBoxes[12].Checked;
			s.mOnBoring = this.mBoxes[13].Checked;
		}

		protected override bool EndOK()
		{
			// A failed write is only logged by SaveStandard and does not stop base.EndOK from
			// running.
			SaveStandard();
			return base.EndOK();
		}

		protected override void FromStandard()
		{
			// A missing or unreadable file yields the class defaults rather than null, so the
			// boxes are then reset to those defaults.
			Beaver.Forms.Defaults.ComponentDrawingSettingsDlg s = LoadStandardValues();
			if (s != null)
			{
				this.mSettings = s;
				SaveObjToDlg(this.mSettings);
			}
		}

		protected override void SaveStandard()
		{
			StreamWriter sWriter = null;
			try
			{
				// The boxes are copied into mSettings first, so the serialised object matches what
				// the dialog shows.
				SaveToObject(this.mSettings);
				XmlSerializer xmlSer = new XmlSerializer(typeof(Beaver.Forms.Defaults.ComponentDrawingSettingsDlg));
				// false overwrites any existing file. The path is the same one LoadStandardValues
				// reads.
				sWriter = new StreamWriter(Globals.mStandardPath + @"XmlFiles\ComponentDrawingSettingsDlg.xml", false);
				xmlSer.Serialize(sWriter, this.mSettings);
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
			finally
			{
				// Closing in finally releases the file even when Serialize throws.
				if (sWriter != null)
					sWriter.Close();
			}
		}

		/// <summary>
		/// Die gespeicherten Standardwerte; ohne lesbare Datei die Voreinstellungen der Klasse.
		/// </summary>
		public static Beaver.Forms.Defaults.ComponentDrawingSettingsDlg LoadStandardValues()
		{
			string path = Globals.mStandardPath + @"XmlFiles\ComponentDrawingSettingsDlg.xml";
			try
			{
				// A missing file silently yields defaults. A file that fails to deserialise is
				// logged and also falls back to defaults.
				if (File.Exists(path))
					using (FileStream file = new FileStream(path, FileMode.Open))
						return (Beaver.Forms.Defaults.ComponentDrawingSettingsDlg)new XmlSerializer(typeof(Beaver.Forms.Defaults.ComponentDrawingSettingsDlg)).Deserialize(file);
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
			return new Beaver.Forms.Defaults.ComponentDrawingSettingsDlg();
		}
	}
}
