namespace Beaver.Forms.Generell {
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using BeaverDll;
	using BeaverDll.Common;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;

	/// <summary>
	/// Zusammenfassung für PlanProgSelectDlg.
	/// </summary>
	public class PlanProgSelectDlg : BeaverBaseAskForm {
		private Label labelPath;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private GroupPanel groupBox1;
        private ButtonX BtnSearch;
		/// <summary>
		/// Static on purpose: the chosen path and the don't-show flag outlive the dialog and are
		/// shared by every instance, so each constructor or selection overwrites them for all
		/// readers of exePath and DontShow.
		/// </summary>
		public static string mExePath = "";
		public static bool mbNoShow = false;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxNoShow;

		/// <summary>
		/// Takes a path chosen by the caller: it is written into the shared static mExePath and
		/// shown in the label, and the label's TextChanged handler then enables Yes only when the
		/// path ends in ".exe".
		/// </summary>
		public PlanProgSelectDlg(MDIParent parent, string progPath) : base(parent) {
			InitializeComponent();
			buttonCancelVisible = false;
			mExePath = progPath;
			labelPath.Text = progPath;
		}

		public PlanProgSelectDlg(MDIParent parent) : base(parent) {
			InitializeComponent();

			CreateLayOut();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanProgSelectDlg));
            this.labelPath = new System.Windows.Forms.Label();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.BtnSearch = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxNoShow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPath
            // 
            this.labelPath.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPath, "labelPath");
            this.labelPath.Name = "labelPath";
            this.labelPath.TextChanged += new System.EventHandler(this.labelPath_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.groupBox1.Controls.Add(this.BtnSearch);
            this.groupBox1.Controls.Add(this.labelPath);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // 
            // 
            this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox1.Style.BackColorGradientAngle = 90;
            this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderBottomWidth = 1;
            this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderLeftWidth = 1;
            this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderRightWidth = 1;
            this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderTopWidth = 1;
            this.groupBox1.Style.Class = "";
            this.groupBox1.Style.CornerDiameter = 4;
            this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox1.StyleMouseDown.Class = "";
            // 
            // 
            // 
            this.groupBox1.StyleMouseOver.Class = "";
            // 
            // BtnSearch
            // 
            this.BtnSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.BtnSearch, "BtnSearch");
            this.BtnSearch.Name = "BtnSearch";
            this.BtnSearch.Click += new System.EventHandler(this.Click_BtnSearch);
            // 
            // checkBoxNoShow
            // 
            // 
            // 
            // 
            this.checkBoxNoShow.BackgroundStyle.Class = "";
            resources.ApplyResources(this.checkBoxNoShow, "checkBoxNoShow");
            this.checkBoxNoShow.Name = "checkBoxNoShow";
            this.checkBoxNoShow.CheckedChanged += new System.EventHandler(this.checkBoxNoShow_CheckedChanged);
            // 
            // PlanProgSelectDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.Controls.Add(this.checkBoxNoShow);
            this.Controls.Add(this.groupBox1);
            this.Name = "PlanProgSelectDlg";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.checkBoxNoShow, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		public string exePath {
			get {
				return mExePath;
			}
		}

		public bool DontShow {
			get {
				return mbNoShow;
			}
		}

		/// <summary>
		/// Yes starts disabled and is enabled only once the label text ends in ".exe". With no
		/// stored defaults, or a stored path not ending in ".exe", the label shows the "unknown"
		/// text and mExePath keeps its earlier value.
		/// </summary>
		private void CreateLayOut() {
			YesButtonEnable = false;
			string notspecified = mMdiParent.StrMan.proj.Unbekannt;
			if (defaultValues != null) {
				// An empty stored path leaves the label at its designer text; only a non-empty
				// path that is not an exe is replaced with the "unknown" text.
				if (defaultValues.mPlaningProgPath.Length > 0) {
					if (defaultValues.mPlaningProgPath.EndsWith(".exe")) {
						labelPath.Text = defaultValues.mPlaningProgPath;
						mExePath = defaultValues.mPlaningProgPath;
					} else {
						labelPath.Text = notspecified;
					}
				}
			} else {
				labelPath.Text = notspecified;
			}
			//Es soll das Eingabefenster mit der Abfrage, ob das Programm zur Aufstellungsplanung aufgerufen werden soll, angezeigt werden.
			string str = mMdiParent.StrMan.FindStringByKey("Plan-Prog-Start");
			SetQuestion(str); // Aufstellungsmittel-Planung starten ?
			this.buttonCancelVisible = false;
		}

		/// <summary>
		/// Reaktion auf den Button "SucheProg"
		/// </summary>
		/// <param name="sender">Standardparameter für ein Click-Event.</param>
		/// <param name="e">Standardparameter für ein Click-Event.</param>
		private void Click_BtnSearch(object sender, System.EventArgs e) {
			string dateiTyp, programm; //Lokale Stringvariable
			dateiTyp = mMdiParent.StrMan.genRL.Datei_Typ; //Es wird der Stringvariable "dateiTyp" der Eintrag des Stringmanagers zugewiesen mit der ID "BA-datei_typ".
			programm = mMdiParent.StrMan.genRL.Anwendung; //Es wird der Stringvariable "programm" der Eintrag des Stringmanagers zugewiesen mit der ID "BA-anwendung". Diese bezeichnen im RessourceManager den String "Programm"
			OpenFileDialog dlg = new OpenFileDialog(); //Legt ein Objekt an, mit dem der Dialog zum Suchen von .exe-Dateien geöffnet werden kann.
			dlg.ShowHelp = true; //Eigenschaft die angibt, ob ein Hilfeschalter im Dialogfeld aangezeigt wird.
			// Reads defaultValues only when set, like CreateLayOut, so the button also works
			// without stored defaults.
			if (defaultValues != null && defaultValues.mPlaningProgPath.Length > 0) {
				dlg.InitialDirectory = System.IO.Directory.GetParent(defaultValues.mPlaningProgPath).FullName; //Der Pfad, der vom Programm angezeigt wird, wird zu beginn des Dialogs abgefragt.
			} else {
				dlg.InitialDirectory = @"C:";
			}
			dlg.ValidateNames = true; //Auswahl des Dateinamens wird für die Anzeige vorbereitet.
			dlg.Filter = programm + "(*.exe)|*.exe|" + dateiTyp + "(*.*)|*.*"; //Eigenschaft die den Dateityp wählt der im Drop-Down-Menu des Dailogs erscheint
			dlg.FilterIndex = 0;
			dlg.Title = mMdiParent.StrMan.FindStringByKey("Prog-Sel");

			//Öffnet die Eigenschaft des Dialog-Fensters "Programm auswählen" ...
			if (dlg.ShowDialog(this) == DialogResult.OK) {
				// Writes the same path to the static field and, when set, the stored defaults, so the
				// next dialog starts in this program's folder.
				mExePath = dlg.FileName;
				if (defaultValues != null) defaultValues.mPlaningProgPath = dlg.FileName;
				labelPath.Text = dlg.FileName;
			} else {
				/*Ist der Dateipfad für eine exe-Datei nicht erkannt worden, wird einfach der angegebene Pfad übernommen.**/
				if (dlg.FileName.EndsWith(".exe")) {
					mExePath = dlg.FileName;
					if (defaultValues != null) defaultValues.mPlaningProgPath = dlg.FileName;
					labelPath.Text = dlg.FileName;
				}
			}
		}

		private void checkBoxNoShow_CheckedChanged(object sender, EventArgs e) {
            CheckBoxX cb = (CheckBoxX)sender;
			// Ticking "don't show again" disables No, so the dialog can only be left with Yes.
			mbNoShow = cb.Checked;
			NoButtonEnable = !mbNoShow;
		}
        /// <summary>
        /// If the programm path is unset then the buttons are not enabled.
        /// </summary>
		private void labelPath_TextChanged(object sender, EventArgs e) {
			// The label text is the sole gate for Yes: without an .exe path, No is relabelled as
			// cancel so the user can still leave.
			if (!labelPath.Text.EndsWith(".exe")) {
				string stringNoQuestion = mMdiParent.StrMan.FindStringByKey("Abbrechen");
				YesButtonEnable = false;
				NoButtonText = stringNoQuestion;
			} else {
				string stringNoQuestion = mMdiParent.StrMan.genRL.Nein;
				NoButtonText = stringNoQuestion;
				YesButtonEnable = true;
			}
		}
	} //eof class
} // eof namespace
