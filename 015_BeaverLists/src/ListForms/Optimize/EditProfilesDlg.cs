/*
 * Lets the user edit optimization profiles held in the project's XML defaults: preferred lengths,
 * length rounding, maximum blend, addition, measure system, and separate width and height
 * rounding. FinishConstruction creates one ProfileVal per child of the "profile" node and fills
 * the combo boxes. On Load, LoadStandardValues reads every profile, selects the one named in the
 * "std" attribute and copies it into the controls through SetControlValuesFromProfile. Control
 * events then write user edits into mCurrentProfile; the mbLoad flag makes several handlers ignore
 * the changes the code itself makes while filling controls. OK, AsStandard and FromStandard save
 * or reload through XmlManager, and exceptions go to ListError instead of propagating.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DoubleEdit;
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.ListForms.GenerellDialogs;
using BeaverLists.Starting;

namespace BeaverLists.ListForms.Optimize
{
	/// <summary>
	/// Summary description for EditProfilesDlg.
	/// </summary>
	public class EditProfilesDlg : BeaverLists.ListForms.GenerellDialogs.ListsBaseDlg 
	{
		/// <summary>
		/// One entry per child of the "profile" node, in document order; other code indexes it by
		/// (int)eOptiProfile, so child order is expected to match the enum with A at index 0.
		/// </summary>
		public ProfileVal[]			mProfiles;
		/// <summary>
		/// The profile whose values are shown; every event handler writes into this object, not
		/// straight into XML.
		/// </summary>
		private ProfileVal			mCurrentProfile = null;
		/// <summary>
		/// Starts true so guarded handlers ignore the events raised while the constructor and
		/// LoadStandardValues fill controls; it becomes false only after a successful load.
		/// </summary>
		bool						mbLoad = true;
		#region Member vars
		private System.Windows.Forms.ComboBox cmbBoxProfiles;
		private System.Windows.Forms.GroupBox grpBoxCrossSec;
		private System.Windows.Forms.GroupBox grpBoxLen;
		private System.Windows.Forms.RadioButton rdioBtnUp;
		private System.Windows.Forms.RadioButton rdioBtnDown;
		private System.Windows.Forms.RadioButton rdioBtnFix;
		private DoubleEdit.DoubleBox dblBoxFix;
		private DoubleEdit.DoubleBox dblBoxPrefLen1;
		#endregion
		private System.Windows.Forms.Label lblPrefLen;
		private System.Windows.Forms.CheckBox checkBxFull;
		private System.Windows.Forms.CheckBox checkBxHalf;
		private System.Windows.Forms.CheckBox checkBxFullLen;
		private System.Windows.Forms.Label lblSelProf;
		private System.Windows.Forms.CheckBox checkBxRoundLen;
		private System.Windows.Forms.Panel pnlRoundLen;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.ComboBox cmbBoxMeasureKind;
		private System.Windows.Forms.Label labelMeasureKind;
		private System.Windows.Forms.ComboBox cmbBoxRoundLen;
		private System.Windows.Forms.ComboBox cmbBoxWidHi;
		private System.Windows.Forms.CheckBox checkBxChangeSec;
		private System.Windows.Forms.Panel panelCrossVals;
		private DoubleEdit.DoubleBox dbMaxBlend;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private DoubleEdit.DoubleBox dblBoxPrefLen6;
		private DoubleEdit.DoubleBox dblBoxPrefLen5;
		private DoubleEdit.DoubleBox dblBoxPrefLen4;
		private DoubleEdit.DoubleBox dblBoxPrefLen3;
		private DoubleEdit.DoubleBox dblBoxPrefLen2;
		private DoubleEdit.DoubleBox dbAddition;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.ComponentModel.Container components = null;

		#region Standard member functions
		/// <summary>
		/// Calls only InitializeComponent, so no profiles are built and the combo boxes stay empty.
		/// </summary>
		public EditProfilesDlg()
		{
			InitializeComponent();
		}
		public EditProfilesDlg(ListProjekt proj)
			:base(proj)
		{
			InitializeComponent();
			FinishConstruction();
		}

		/// <summary>
		/// Each missing link in the project to defaults to XmlManager to "profile" node chain ends
		/// setup silently, leaving mProfiles null.
		/// </summary>
		private void FinishConstruction()
		{
			
			try
			{
				if(mProj == null)
					return;

				if(mProj.ProjDefaults == null )
					return;

				if(mProj.ProjDefaults.XmlMan == null)
					return;

				XmlNode myNode = GetMyStandardNode("profile");

				if(myNode == null)
					return;

				if(myNode.ChildNodes == null)
					return;

				if(myNode.ChildNodes.Count < 1)
					return;
				
				mProfiles = new ProfileVal[myNode.ChildNodes.Count];

				string name = "";
				for(int i = 0; i < mProfiles.Length; i++)
				{
					name = myNode.ChildNodes[i].Name;
					// Only the node name is passed; ProfileVal is given the manager so it can find
					// its own values.
					mProfiles[i] = new ProfileVal(name, mProj.ProjDefaults.XmlMan);
					cmbBoxProfiles.Items.Add(name);
				}

				mCurrentProfile = mProfiles[0];

				// The designer leaves checkBxChangeSec unchecked, so the cross-section panel and
				// the width/height combo start disabled.
				this.panelCrossVals.Enabled = this.cmbBoxWidHi.Enabled = checkBxChangeSec.Checked;
			
					
				// mbLoad is still true here, so the SelectedIndexChanged handler returns without
				// loading a profile.
				if(cmbBoxProfiles.Items.Count > 0)
					cmbBoxProfiles.SelectedIndex = 0;

				Listhelper.FillComboBox(cmbBoxMeasureKind, ListDefaults.MeasureSystemNames(mProj.StringMan));
				Listhelper.FillComboBox(cmbBoxRoundLen, ListDefaults.StringsForRoundingBoxes(mProj.StringMan, true));
				Listhelper.FillComboBox(cmbBoxWidHi, new string[]{mProj.StringMan.FindStringByKey("Width"), mProj.StringMan.FindStringByKey("Hight")});

				// A fallback item keeps SelectedIndex = 0 below from failing on an empty list. For
				// cmbBoxRoundLen a single item also makes its handler ignore selections, because
				// that handler needs exactly two items.
				if(this.cmbBoxMeasureKind.Items.Count < 1)
					this.cmbBoxMeasureKind.Items.Add(mProj.StringMan.FindStringByKey("Retry"));

				if(this.cmbBoxRoundLen.Items.Count < 1)
					this.cmbBoxRoundLen.Items.Add(mProj.StringMan.FindStringByKey("Retry"));

				cmbBoxMeasureKind.SelectedIndex = 0;
				// This combo always has the two items Width and Hight, so index 0 selects Width;
				// handlers compare the selected text with the "Width" string to pick which cross
				// parameter to edit.
				cmbBoxWidHi.SelectedIndex = 0;
			
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}
		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region --> Designer generated code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditProfilesDlg));
			this.cmbBoxProfiles = new System.Windows.Forms.ComboBox();
			this.grpBoxCrossSec = new System.Windows.Forms.GroupBox();
			this.panelCrossVals = new System.Windows.Forms.Panel();
			this.label17 = new System.Windows.Forms.Label();
			this.dblBoxFix = new DoubleEdit.DoubleBox();
			this.rdioBtnFix = new System.Windows.Forms.RadioButton();
			this.rdioBtnDown = new System.Windows.Forms.RadioButton();
			this.rdioBtnUp = new System.Windows.Forms.RadioButton();
			this.checkBxHalf = new System.Windows.Forms.CheckBox();
			this.checkBxFull = new System.Windows.Forms.CheckBox();
			this.checkBxChangeSec = new System.Windows.Forms.CheckBox();
			this.cmbBoxWidHi = new System.Windows.Forms.ComboBox();
			this.grpBoxLen = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.dbAddition = new DoubleEdit.DoubleBox();
			this.label7 = new System.Windows.Forms.Label();
			this.dbMaxBlend = new DoubleEdit.DoubleBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dblBoxPrefLen6 = new DoubleEdit.DoubleBox();
			this.dblBoxPrefLen5 = new DoubleEdit.DoubleBox();
			this.dblBoxPrefLen4 = new DoubleEdit.DoubleBox();
			this.dblBoxPrefLen3 = new DoubleEdit.DoubleBox();
			this.dblBoxPrefLen2 = new DoubleEdit.DoubleBox();
			this.pnlRoundLen = new System.Windows.Forms.Panel();
			this.cmbBoxRoundLen = new System.Windows.Forms.ComboBox();
			this.checkBxRoundLen = new System.Windows.Forms.CheckBox();
			this.lblPrefLen = new System.Windows.Forms.Label();
			this.dblBoxPrefLen1 = new DoubleEdit.DoubleBox();
			this.checkBxFullLen = new System.Windows.Forms.CheckBox();
			this.lblSelProf = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.cmbBoxMeasureKind = new System.Windows.Forms.ComboBox();
			this.labelMeasureKind = new System.Windows.Forms.Label();
			this.grpBoxCrossSec.SuspendLayout();
			this.panelCrossVals.SuspendLayout();
			this.grpBoxLen.SuspendLayout();
			this.pnlRoundLen.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmbBoxProfiles
			// 
			this.cmbBoxProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbBoxProfiles, "cmbBoxProfiles");
			this.cmbBoxProfiles.Name = "cmbBoxProfiles";
			this.cmbBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.cmbBoxProfiles_SelectedIndexChanged);
			// 
			// grpBoxCrossSec
			// 
			this.grpBoxCrossSec.Controls.Add(this.panelCrossVals);
			this.grpBoxCrossSec.Controls.Add(this.checkBxChangeSec);
			this.grpBoxCrossSec.Controls.Add(this.cmbBoxWidHi);
			resources.ApplyResources(this.grpBoxCrossSec, "grpBoxCrossSec");
			this.grpBoxCrossSec.Name = "grpBoxCrossSec";
			this.grpBoxCrossSec.TabStop = false;
			// 
			// panelCrossVals
			// 
			this.panelCrossVals.Controls.Add(this.label17);
			this.panelCrossVals.Controls.Add(this.dblBoxFix);
			this.panelCrossVals.Controls.Add(this.rdioBtnFix);
			this.panelCrossVals.Controls.Add(this.rdioBtnDown);
			this.panelCrossVals.Controls.Add(this.rdioBtnUp);
			this.panelCrossVals.Controls.Add(this.checkBxHalf);
			this.panelCrossVals.Controls.Add(this.checkBxFull);
			resources.ApplyResources(this.panelCrossVals, "panelCrossVals");
			this.panelCrossVals.Name = "panelCrossVals";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// dblBoxFix
			// 
			this.dblBoxFix.decimalPlaces = 0;
			this.dblBoxFix.dValue = 0;
			resources.ApplyResources(this.dblBoxFix, "dblBoxFix");
			this.dblBoxFix.MeasureTyp = DoubleEdit.eMeasureTyp.metric;
			this.dblBoxFix.Name = "dblBoxFix";
			this.dblBoxFix.Leave += new System.EventHandler(this.dblBoxFix_Leave);
			// 
			// rdioBtnFix
			// 
			resources.ApplyResources(this.rdioBtnFix, "rdioBtnFix");
			this.rdioBtnFix.Name = "rdioBtnFix";
			this.rdioBtnFix.Click += new System.EventHandler(this.radios_CrossSec_Click);
			// 
			// rdioBtnDown
			// 
			resources.ApplyResources(this.rdioBtnDown, "rdioBtnDown");
			this.rdioBtnDown.Name = "rdioBtnDown";
			this.rdioBtnDown.Click += new System.EventHandler(this.radios_CrossSec_Click);
			// 
			// rdioBtnUp
			// 
			resources.ApplyResources(this.rdioBtnUp, "rdioBtnUp");
			this.rdioBtnUp.Checked = true;
			this.rdioBtnUp.Name = "rdioBtnUp";
			this.rdioBtnUp.TabStop = true;
			this.rdioBtnUp.Click += new System.EventHandler(this.radios_CrossSec_Click);
			// 
			// checkBxHalf
			// 
			resources.ApplyResources(this.checkBxHalf, "checkBxHalf");
			this.checkBxHalf.Name = "checkBxHalf";
			this.checkBxHalf.Click += new System.EventHandler(this.checkBx_Full_Half_Click);
			// 
			// checkBxFull
			// 
			this.checkBxFull.Checked = true;
			this.checkBxFull.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBxFull, "checkBxFull");
			this.checkBxFull.Name = "checkBxFull";
			this.checkBxFull.Click += new System.EventHandler(this.checkBx_Full_Half_Click);
			// 
			// checkBxChangeSec
			// 
			resources.ApplyResources(this.checkBxChangeSec, "checkBxChangeSec");
			this.checkBxChangeSec.Name = "checkBxChangeSec";
			this.checkBxChangeSec.Click += new System.EventHandler(this.checkBxChangeSec_Click);
			// 
			// cmbBoxWidHi
			// 
			this.cmbBoxWidHi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbBoxWidHi, "cmbBoxWidHi");
			this.cmbBoxWidHi.Name = "cmbBoxWidHi";
			this.cmbBoxWidHi.SelectedIndexChanged += new System.EventHandler(this.cmbBoxWidHi_SelectedIndexChanged);
			// 
			// grpBoxLen
			// 
			this.grpBoxLen.Controls.Add(this.label16);
			this.grpBoxLen.Controls.Add(this.label15);
			this.grpBoxLen.Controls.Add(this.label14);
			this.grpBoxLen.Controls.Add(this.label13);
			this.grpBoxLen.Controls.Add(this.label12);
			this.grpBoxLen.Controls.Add(this.label11);
			this.grpBoxLen.Controls.Add(this.label10);
			this.grpBoxLen.Controls.Add(this.label9);
			this.grpBoxLen.Controls.Add(this.label8);
			this.grpBoxLen.Controls.Add(this.dbAddition);
			this.grpBoxLen.Controls.Add(this.label7);
			this.grpBoxLen.Controls.Add(this.dbMaxBlend);
			this.grpBoxLen.Controls.Add(this.label6);
			this.grpBoxLen.Controls.Add(this.label5);
			this.grpBoxLen.Controls.Add(this.label4);
			this.grpBoxLen.Controls.Add(this.label3);
			this.grpBoxLen.Controls.Add(this.label2);
			this.grpBoxLen.Controls.Add(this.label1);
			this.grpBoxLen.Controls.Add(this.dblBoxPrefLen6);
			this.grpBoxLen.Controls.Add(this.dblBoxPrefLen5);
			this.grpBoxLen.Controls.Add(this.dblBoxPrefLen4);
			this.grpBoxLen.Controls.Add(this.dblBoxPrefLen3);
			this.grpBoxLen.Controls.Add(this.dblBoxPrefLen2);
			this.grpBoxLen.Controls.Add(this.pnlRoundLen);
			this.grpBoxLen.Controls.Add(this.lblPrefLen);
			this.grpBoxLen.Controls.Add(this.dblBoxPrefLen1);
			this.grpBoxLen.Controls.Add(this.checkBxFullLen);
			resources.ApplyResources(this.grpBoxLen, "grpBoxLen");
			this.grpBoxLen.Name = "grpBoxLen";
			this.grpBoxLen.TabStop = false;
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// dbAddition
			// 
			this.dbAddition.decimalPlaces = 0;
			this.dbAddition.dValue = 0;
			resources.ApplyResources(this.dbAddition, "dbAddition");
			this.dbAddition.MeasureTyp = DoubleEdit.eMeasureTyp.metric;
			this.dbAddition.Name = "dbAddition";
			this.dbAddition.Leave += new System.EventHandler(this.dbAddition_Leave);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// dbMaxBlend
			// 
			this.dbMaxBlend.decimalPlaces = 0;
			this.dbMaxBlend.dValue = 0;
			resources.ApplyResources(this.dbMaxBlend, "dbMaxBlend");
			this.dbMaxBlend.MeasureTyp = DoubleEdit.eMeasureTyp.metric;
			this.dbMaxBlend.Name = "dbMaxBlend";
			this.dbMaxBlend.Leave += new System.EventHandler(this.dbMaxBlend_Leave);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// dblBoxPrefLen6
			// 
			this.dblBoxPrefLen6.decimalPlaces = 0;
			this.dblBoxPrefLen6.dValue = 0;
			resources.ApplyResources(this.dblBoxPrefLen6, "dblBoxPrefLen6");
			this.dblBoxPrefLen6.MeasureTyp = DoubleEdit.eMeasureTyp.metric;
			this.dblBoxPrefLen6.Name = "dblBoxPrefLen6";
			this.dblBoxPrefLen6.Tag = "5";
			this.dblBoxPrefLen6.Leave += new System.EventHandler(this.dblBoxAllLength_Leave);
			// 
			// dblBoxPrefLen5
			// 
			this.dblBoxPrefLen5.decimalPlaces = 0;
			this.dblBoxPrefLen5.dValue = 0;
			resources.ApplyResources(this.dblBoxPrefLen5, "dblBoxPrefLen5");
			this.dblBoxPrefLen5.MeasureTyp = DoubleEdit.eMeasureTyp.metric;
			this.dblBoxPrefLen5.Name = "dblBoxPrefLen5";
			this.dblBoxPrefLen5.Tag = "4";
			this.dblBoxPrefLen5.Leave += new System.EventHandler(this.dblBoxAllLength_Leave);
			// 
			// dblBoxPrefLen4
			// 
			this.dblBoxPrefLen4.decimalPlaces = 0;
			this.dblBoxPrefLen4.dValue = 0;
			resources.ApplyResources(this.dblBoxPrefLen4, "dblBoxPrefLen4");
			this.dblBoxPrefLen4.MeasureTyp = DoubleEdit.eMeasureTyp.metric;
			this.dblBoxPrefLen4.Name = "dblBoxPrefLen4";
			this.dblBoxPrefLen4.Tag = "3";
			this.dblBoxPrefLen4.Leave += new System.EventHandler(this.dblBoxAllLength_Leave);
			// 
			// dblBoxPrefLen3
			// 
			this.dblBoxPrefLen3.decimalPlaces = 0;
			this.dblBoxPrefLen3.dValue = 0;
			resources.ApplyResources(this.dblBoxPrefLen3, "dblBoxPrefLen3");
			this.dblBoxPrefLen3.MeasureTyp = DoubleEdit.eMeasureTyp.metric;
			this.dblBoxPrefLen3.Name = "dblBoxPrefLen3";
			this.dblBoxPrefLen3.Tag = "2";
			this.dblBoxPrefLen3.Leave += new System.EventHandler(this.dblBoxAllLength_Leave);
			// 
			// dblBoxPrefLen2
			// 
			this.dblBoxPrefLen2.decimalPlaces = 0;
			this.dblBoxPrefLen2.dValue = 0;
			resources.ApplyResources(this.dblBoxPrefLen2, "dblBoxPrefLen2");
			this.dblBoxPrefLen2.MeasureTyp = DoubleEdit.eMeasureTyp.metric;
			this.dblBoxPrefLen2.Name = "dblBoxPrefLen2";
			this.dblBoxPrefLen2.Tag = "1";
			this.dblBoxPrefLen2.Leave += new System.EventHandler(this.dblBoxAllLength_Leave);
			// 
			// pnlRoundLen
			// 
			this.pnlRoundLen.Controls.Add(this.cmbBoxRoundLen);
			this.pnlRoundLen.Controls.Add(this.checkBxRoundLen);
			resources.ApplyResources(this.pnlRoundLen, "pnlRoundLen");
			this.pnlRoundLen.Name = "pnlRoundLen";
			// 
			// cmbBoxRoundLen
			// 
			resources.ApplyResources(this.cmbBoxRoundLen, "cmbBoxRoundLen");
			this.cmbBoxRoundLen.Name = "cmbBoxRoundLen";
			this.cmbBoxRoundLen.SelectedIndexChanged += new System.EventHandler(this.cmbBoxRoundLen_SelectedIndexChanged);
			// 
			// checkBxRoundLen
			// 
			resources.ApplyResources(this.checkBxRoundLen, "checkBxRoundLen");
			this.checkBxRoundLen.Name = "checkBxRoundLen";
			this.checkBxRoundLen.Click += new System.EventHandler(this.checkboxRoundLen_Click);
			// 
			// lblPrefLen
			// 
			resources.ApplyResources(this.lblPrefLen, "lblPrefLen");
			this.lblPrefLen.Name = "lblPrefLen";
			// 
			// dblBoxPrefLen1
			// 
			this.dblBoxPrefLen1.decimalPlaces = 0;
			this.dblBoxPrefLen1.dValue = 0;
			resources.ApplyResources(this.dblBoxPrefLen1, "dblBoxPrefLen1");
			this.dblBoxPrefLen1.MeasureTyp = DoubleEdit.eMeasureTyp.metric;
			this.dblBoxPrefLen1.Name = "dblBoxPrefLen1";
			this.dblBoxPrefLen1.Tag = "0";
			this.dblBoxPrefLen1.Leave += new System.EventHandler(this.dblBoxAllLength_Leave);
			// 
			// checkBxFullLen
			// 
			resources.ApplyResources(this.checkBxFullLen, "checkBxFullLen");
			this.checkBxFullLen.Checked = true;
			this.checkBxFullLen.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBxFullLen.Name = "checkBxFullLen";
			this.checkBxFullLen.Click += new System.EventHandler(this.check_FullLen_Click);
			// 
			// lblSelProf
			// 
			resources.ApplyResources(this.lblSelProf, "lblSelProf");
			this.lblSelProf.Name = "lblSelProf";
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// cmbBoxMeasureKind
			// 
			this.cmbBoxMeasureKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbBoxMeasureKind, "cmbBoxMeasureKind");
			this.cmbBoxMeasureKind.Name = "cmbBoxMeasureKind";
			this.cmbBoxMeasureKind.SelectedIndexChanged += new System.EventHandler(this.cmbBoxMeasureKind_SelectedIndexChanged);
			// 
			// labelMeasureKind
			// 
			resources.ApplyResources(this.labelMeasureKind, "labelMeasureKind");
			this.labelMeasureKind.Name = "labelMeasureKind";
			// 
			// EditProfilesDlg
			//
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelMeasureKind);
			this.Controls.Add(this.cmbBoxMeasureKind);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.cmbBoxProfiles);
			this.Controls.Add(this.grpBoxCrossSec);
			this.Controls.Add(this.grpBoxLen);
			this.Controls.Add(this.lblSelProf);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditProfilesDlg";
			this.Load += new System.EventHandler(this.EditProfilesDlg_Load);
			this.Controls.SetChildIndex(this.lblSelProf, 0);
			this.Controls.SetChildIndex(this.grpBoxLen, 0);
			this.Controls.SetChildIndex(this.grpBoxCrossSec, 0);
			this.Controls.SetChildIndex(this.cmbBoxProfiles, 0);
			this.Controls.SetChildIndex(this.btnHelp, 0);
			this.Controls.SetChildIndex(this.cmbBoxMeasureKind, 0);
			this.Controls.SetChildIndex(this.labelMeasureKind, 0);
			this.grpBoxCrossSec.ResumeLayout(false);
			this.panelCrossVals.ResumeLayout(false);
			this.panelCrossVals.PerformLayout();
			this.grpBoxLen.ResumeLayout(false);
			this.grpBoxLen.PerformLayout();
			this.pnlRoundLen.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region general dialog functions

		/// <summary>
		/// Reloads values from the hard drive copy instead of the in-memory document.
		/// </summary>
		protected override void FromStandard()
		{
			LoadStandardValues(true);
		}

		/// <summary>
		/// Same save as OK, plus the extra node save that only this path requests.
		/// </summary>
		protected override void AsStandard()
		{
			SaveValuesToXml(true);
		}

		/// <summary>
		/// DialogResult is set only after the save returns, so a thrown exception leaves the dialog
		/// open.
		/// </summary>
		protected override void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				SaveValuesToXml(false);

				this.DialogResult = DialogResult.OK;
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
					
		}
		#endregion

		#region Load/Save 
		/// <summary>
		/// An early return or exception leaves mbLoad true, so the guarded handlers keep ignoring
		/// edits.
		/// </summary>
		private void LoadStandardValues(bool fromHardDrive)
		{
			
			try
			{
				mbLoad = true;

				if(mProj == null)
					return;

				if(mProj.ProjDefaults == null)
					return;

				XmlManager man = mProj.ProjDefaults.XmlMan;
			
				if(man == null)
					return;

				XmlManager useMan = null;
				XmlManager myMan = man; 
				XmlNode node = null;

				if(fromHardDrive)
				{
					// The ref argument supplies the manager that the profile values below are read
					// from.
					node = man.GetNamedNodeFromHardDrive("profile", ref useMan);
					myMan = useMan;
				}
				else
					node = man.GetNamedNode("profile");

				if(node == null)
					return;

				if(node.Attributes == null)
					return;

				// Only the first character of "std" is used as the profile letter; SaveValuesToXml
				// writes it as the enum name, a space and the first preferred length, e.g. profile
				// B with "6000" gives "B 6000".
				XmlAttribute att = node.Attributes["std"];
				// Profile A is used when the attribute is missing.
				eOptiProfile currProf = eOptiProfile.A;

				if(att != null)
					currProf = Get_eProfil_AndSetComboTextAndIndex(att.InnerText);

				if(node.ChildNodes != null)
				{
					if(myMan != null)
					{
						int i = 0;
						// Every profile is refreshed, not just the selected one, so switching
						// profiles later shows loaded values.
						for(i = 0; i < mProfiles.Length; i++)
						{
							ProfileVal prof = mProfiles[i];
							if(prof != null)
								prof.ReadValuesFromXml(myMan);
						}
					}
				}

				mCurrentProfile = mProfiles[(int)currProf];

				SetControlValuesFromProfile(currProf);

				mbLoad = false;

			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Writes all profiles, not only the current one. It changes the "std" attribute only if it
		/// already exists and never creates it.
		/// </summary>
		private void SaveValuesToXml(bool fromStandard)
		{
			try
			{
				if(mProj == null)
					return;

				if(mProj.ProjDefaults == null)
					return;

				if(mProfiles == null)
					return;

				if(mProfiles.Length < 1)
					return;

				XmlManager man = mProj.ProjDefaults.XmlMan;

				if(man == null)
					return;

				if(mCurrentProfile == null)
					return;

				XmlNode myNode = GetMyStandardNode("profile");

				if(myNode == null)
					return;

				if(myNode.Attributes == null)
					return;

				if(myNode.Attributes["std"] == null)
					return;

				if(myNode.ChildNodes == null)
					return;

				string prof = ListDefaults.EnumProfilFromString(mCurrentProfile.mName).ToString() + " " + dblBoxPrefLen1.Text;

				myNode.Attributes["std"].InnerText = prof;

				foreach(ProfileVal val in mProfiles)
				{
					if(val != null)
						val.SaveToXmlRoot(man);
				}

				// Only the set-as-standard path passes the node to
				// SaveIndividualNodeToXmlDocument; OK leaves the change in the in-memory document.
				if(fromStandard)
					man.SaveIndividualNodeToXmlDocument(myNode, true);
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// An empty string or a letter with no matching combo item throws inside the try, and
		/// profile A is returned.
		/// </summary>
		private eOptiProfile Get_eProfil_AndSetComboTextAndIndex(string attVal)
		{
			try
			{
				eOptiProfile prof = ListDefaults.EnumProfilFromString(attVal[0].ToString());

				int index = (int)prof;

				this.cmbBoxProfiles.SelectedItem = this.cmbBoxProfiles.Items[(int)index];
				// mbLoad is true during loading, so this change does not trigger a second load
				// through the profile combo handler.
				this.cmbBoxProfiles.SelectedIndex = index;

				return prof;
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);

				return eOptiProfile.A;
			}
		}

		/// <summary>
		/// With the fixed type, enable turns on the fixed value box and turns off the full/half
		/// pair; any other type does the reverse. For example, clicking Up gives fullUp with enable
		/// true, which disables dblBoxFix and enables both check boxes.
		/// </summary>
		private void SetDoubleBoxesEnabled(bool enable, eRoundTyp typ)
		{
			try
			{
				if(typ == eRoundTyp.fix)
				{
					this.dblBoxFix.Enabled = enable;
					this.checkBxFull.Enabled = this.checkBxHalf.Enabled = !enable;
				}
				else
				{
					this.dblBoxFix.Enabled = !enable;
					this.checkBxFull.Enabled = this.checkBxHalf.Enabled = enable;
				}
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		private void EnableCrossSectionBoxes(bool enable)
		{
			this.panelCrossVals.Enabled = this.cmbBoxWidHi.Enabled = enable;
		}

		private void SetControlValuesFromProfile(eOptiProfile prof)
		{
			try
			{
				mbLoad = true;

				// mdPreferedLenList must hold at least six values, one for each preferred length
				// box.
				mCurrentProfile = mProfiles[(int)prof];

				if(mCurrentProfile == null)
					return;

				this.dblBoxPrefLen1.dValue = mCurrentProfile.mdPreferedLenList[0];
				this.dblBoxPrefLen2.dValue = mCurrentProfile.mdPreferedLenList[1];
				this.dblBoxPrefLen3.dValue = mCurrentProfile.mdPreferedLenList[2];
				this.dblBoxPrefLen4.dValue = mCurrentProfile.mdPreferedLenList[3];
				this.dblBoxPrefLen5.dValue = mCurrentProfile.mdPreferedLenList[4];
				this.dblBoxPrefLen6.dValue = mCurrentProfile.mdPreferedLenList[5];
				

				this.dbMaxBlend.dValue = mCurrentProfile.mdMaxBlend;

				this.dbAddition.dValue = mCurrentProfile.mdAddition;

				int i = 0;
				
				// Maps to the two-item rounding combo: fullUp is index 0, and every other type is
				// index 1, matching cmbBoxRoundLen_SelectedIndexChanged.
				if(mCurrentProfile.mRoundLenTyp == eRoundTyp.fullUp)
					i = 0;

				else
					i = 1;
				
				this.cmbBoxRoundLen.BeginUpdate();
				
				SetComboSelectedIndex(this.cmbBoxRoundLen, i);			

				// Setting Checked in code does not raise Click, so the explicit
				// check_FullLen_Click call below applies the dependent enabling and profile
				// fields.
				this.checkBxRoundLen.Checked = mCurrentProfile.mbRoundLen;
				this.checkBxFullLen.Checked = mCurrentProfile.mbOrderFullLen;

				// Must run after dbMaxBlend is filled: it writes dbMaxBlend back into mdMaxBlend,
				// or sets it to 0 when full length ordering is on.
				this.check_FullLen_Click(null, null);

				this.checkBxChangeSec.Checked = mCurrentProfile.mbRoundCross;
				this.EnableCrossSectionBoxes(mCurrentProfile.mbRoundCross);

				// Only the parameter for the dimension shown in the width/height combo is loaded
				// into the radios and the fixed box.
				if(cmbBoxWidHi.SelectedItem.ToString() == mProj.StringMan.FindStringByKey("Width"))
				{
					this.CheckRadioButton(mCurrentProfile.mWidParam.mUpDownFix);
					dblBoxFix.dValue = mCurrentProfile.mWidParam.mdFix;
				}
				else
				{
					this.CheckRadioButton(mCurrentProfile.mHiParam.mUpDownFix);
					dblBoxFix.dValue = mCurrentProfile.mHiParam.mdFix;
				}

				// mSys is cast to a combo index; values out of range fall back to index 0.
				SetComboSelectedIndex(this.cmbBoxMeasureKind, (int)mCurrentProfile.mSys);

				mbLoad = false;
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
			finally
			{
				this.cmbBoxRoundLen.EndUpdate();
			}
		}

		/// <summary>
		/// Example: with 3 items, idx 5 or -1 becomes 0. With no items, nothing is selected.
		/// </summary>
		private void SetComboSelectedIndex(ComboBox box, int idx)
		{
			if(box.Items.Count - 1 < idx || idx < 0)

				idx = 0;

			if(box.Items.Count < 1)
				return;

			box.SelectedIndex = idx;
		}

		/// <summary>
		/// For a half or full type, the matching check box is set and its partner cleared before
		/// the radio is clicked, because radios_CrossSec_Click reads checkBxFull to build the type.
		/// The fixed type leaves both check boxes as they were.
		/// </summary>
		private void CheckRadioButton(eRoundTyp rTyp)
		{
			RadioButton theRButton = rdioBtnUp;
			CheckBox theChkBox = null;

			switch(rTyp)
			{
				case eRoundTyp.halfUp:
					theRButton = rdioBtnUp;
					theChkBox = checkBxHalf;
					break;

				case eRoundTyp.fullUp:
					theRButton = rdioBtnUp;
					theChkBox = checkBxFull;
					break;

				case eRoundTyp.halfDown:
					theRButton = rdioBtnDown;
					theChkBox = checkBxHalf;
					break;

				case eRoundTyp.fullDown:
					theRButton = rdioBtnDown;
					theChkBox = checkBxFull;
					break;

				case eRoundTyp.fix:
					theRButton = rdioBtnFix;
					break;
			}

			if(theChkBox != null)
			{
				theChkBox.Checked = true;

				checkBxFull.Checked = theChkBox.Equals(checkBxFull);
				checkBxHalf.Checked = !checkBxFull.Checked;
			}

			// PerformClick routes through radios_CrossSec_Click, so the type is stored again and
			// the enabling of the fixed box is updated.
			theRButton.PerformClick();
		}
		#endregion Load/Save
	
		
		#region EventRoutines

		/// <summary>
		/// Builds the type from the clicked radio and checkBxFull, e.g. Down with Full unchecked
		/// gives halfDown. It stores it in the width or height parameter chosen in the combo.
		/// </summary>
		private void radios_CrossSec_Click(object sender, System.EventArgs e)
		{
			try
			{
				RadioButton aRadio = sender as RadioButton;

				if(aRadio == null)
					return;

				if(this.mCurrentProfile == null)
					return;

				eRoundTyp typ = eRoundTyp.fix;

				if(aRadio.Equals(rdioBtnUp))
				{
					if(checkBxFull.Checked)
						typ = eRoundTyp.fullUp;

					else
						typ = eRoundTyp.halfUp;
				}

				if(aRadio.Equals(rdioBtnDown))
				{
					if(checkBxFull.Checked)
						typ = eRoundTyp.fullDown;

					else
						typ = eRoundTyp.halfDown;
				}

				if(aRadio.Equals(rdioBtnFix))
					typ = eRoundTyp.fix;

				if(cmbBoxWidHi.SelectedItem.ToString() == mProj.StringMan.FindStringByKey("Width"))
					mCurrentProfile.mWidParam.mUpDownFix = typ;
				else
					mCurrentProfile.mHiParam.mUpDownFix = typ;

				this.SetDoubleBoxesEnabled(aRadio.Checked, typ);
			
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		private void EditProfilesDlg_Load(object sender, System.EventArgs e)
		{
			LoadStandardValues(false);
		}

		private void cmbBoxProfiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(mbLoad)
					return;

				// The combo text is mapped back to the enum; Nil falls back to profile A.
				eOptiProfile prof = ListDefaults.EnumProfilFromString(cmbBoxProfiles.Text);

				if(prof == eOptiProfile.Nil)
					prof = eOptiProfile.A;


				this.SetControlValuesFromProfile(prof);
			
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		
		}

		/// <summary>
		/// Stores the fixed value in whichever dimension the width/height combo shows.
		/// </summary>
		private void dblBoxFix_Leave(object sender, System.EventArgs e)
		{
			if(mbLoad)
				return;

			try
			{
				if(mCurrentProfile == null)
					return;

				if(cmbBoxWidHi.SelectedItem.ToString() == mProj.StringMan.FindStringByKey("Width"))
					mCurrentProfile.mWidParam.mdFix = (double)dblBoxFix.dValue;
				else
					mCurrentProfile.mHiParam.mdFix = (double)dblBoxFix.dValue;
				
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		private void dblBoxAllLength_Leave(object sender, System.EventArgs e)
		{
			if(mbLoad)
				return;

			try
			{
				DoubleEdit.DoubleBox box = sender as DoubleEdit.DoubleBox;

				if(box == null)
					return;

				if(mCurrentProfile == null)
					return;

				// The designer sets Tag "0" to "5" on the six preferred length boxes; this is the
				// box's index into mdPreferedLenList.
				int iTag = int.Parse(box.Tag.ToString());

				if(!box.Equals(mCurrentProfile.mdPreferedLenList[iTag]))
				{
					// mdMinOrder tracks the smallest entered length. Starting at 0, entering 4000
					// sets it to 4000, then 3000 lowers it to 3000, while a later 5000 leaves it
					// at 3000.
					if(mCurrentProfile.mdMinOrder == 0 || box.dValue < mCurrentProfile.mdMinOrder)
						mCurrentProfile.mdMinOrder = box.dValue;

					mCurrentProfile.mdPreferedLenList[iTag] = box.dValue;
				}
					
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Keeps Full and Half mutually exclusive by setting the other box to the opposite state,
		/// then re-derives the stored rounding type.
		/// </summary>
		private void checkBx_Full_Half_Click(object sender, System.EventArgs e)
		{
			try
			{
				CheckBox aBox = sender as CheckBox;

				if(aBox == null)
					return;

				if(aBox.Equals(checkBxFull))
					checkBxHalf.Checked = !aBox.Checked;

				if(aBox.Equals(checkBxHalf))
					checkBxFull.Checked = !aBox.Checked;

				if(this.mCurrentProfile == null)
					return;

				if(cmbBoxWidHi.SelectedItem.ToString() == mProj.StringMan.FindStringByKey("Width"))
					SetCrossSecParamVals(this.mCurrentProfile.mWidParam);
				else
					SetCrossSecParamVals(this.mCurrentProfile.mHiParam);

			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		private void SetCrossSecParamVals(ProfilCrossParam param)
		{
			try
			{
				// The fixed choice also copies the fixed box value. Otherwise Up or Down is
				// combined with Full or Half into one of four types.
				if(rdioBtnFix.Checked)
				{
					param.mUpDownFix = eRoundTyp.fix;
					param.mdFix = (double)dblBoxFix.dValue;
				}
				else
				{
					if(rdioBtnUp.Checked)
					{
						if(checkBxFull.Checked)
							param.mUpDownFix = eRoundTyp.fullUp;

						else
							param.mUpDownFix = eRoundTyp.halfUp;
					}

					else
					{
						if(checkBxFull.Checked)
							param.mUpDownFix = eRoundTyp.fullDown;

						else
							param.mUpDownFix = eRoundTyp.halfDown;
					}
				}
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Also called with null arguments from SetControlValuesFromProfile, so it must not use
		/// sender.
		/// </summary>
		private void check_FullLen_Click(object sender, System.EventArgs e)
		{
			

			EnableRoundLenAndRoundLenCombo(!checkBxFullLen.Checked);

			// Syncs the rounding check box from the profile without writing the profile.
			DoCheckBoxRoundLen_Click(false);
				
			if(mCurrentProfile == null)
				return;
				
			mCurrentProfile.mbOrderFullLen = checkBxFullLen.Checked;

			// Without full length ordering, max blend takes the box value. The rounding handler
			// then runs, so the blend is kept only when rounding is also off and is otherwise
			// reset to 0.
			if(!mCurrentProfile.mbOrderFullLen)
			{
				this.dbMaxBlend.Enabled = true;
				mCurrentProfile.mdMaxBlend = this.dbMaxBlend.dValue;
				
				this.checkboxRoundLen_Click(null, null);
			}

			else
			{
				this.dbMaxBlend.Enabled = false;
				mCurrentProfile.mdMaxBlend = 0;
			}
		}

		private void EnableRoundLenAndRoundLenCombo(bool enable)
		{
			checkBxRoundLen.Enabled = pnlRoundLen.Enabled = enable;
		}

		private void checkboxRoundLen_Click(object sender, System.EventArgs e)
		{
			DoCheckBoxRoundLen_Click(true);
		}

		/// <summary>
		/// With fromClick the check box state is written to the profile and max blend is enabled or
		/// zeroed. Without it, only the check box is set from the profile.
		/// </summary>
		private void DoCheckBoxRoundLen_Click(bool fromClick)
		{
			if(mCurrentProfile == null)
				return;
				
			if(fromClick)
			{
				mCurrentProfile.mbRoundLen = this.checkBxRoundLen.Checked;

				if(!mCurrentProfile.mbRoundLen)
				{
					this.dbMaxBlend.Enabled = true;
					mCurrentProfile.mdMaxBlend = this.dbMaxBlend.dValue;
				}
				else
				{
					this.dbMaxBlend.Enabled = false;
					mCurrentProfile.mdMaxBlend = 0;
				}
			}

			else
				checkBxRoundLen.Checked = mCurrentProfile.mbRoundLen;
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			helpPictureDlg aDlg = null;

			// A picture file in the program folder takes precedence over the image embedded in the
			// ListMDI assembly.
			if(File.Exists(Globals.mProgramPath + "\\OptiProfHelp.jpg"))
			{
				aDlg = new helpPictureDlg(
					(Image)new Bitmap(Image.FromFile(Globals.mProgramPath + "\\OptiProfHelp.jpg")));
			}
			else
			{
				aDlg = new helpPictureDlg(
					(Image)new Bitmap(typeof(ListMDI), "Images.HlpPics.Prof.JPG"));
			}

			aDlg.Text = mProj.StringMan.FindStringByKey("PrfleSetngs") + " " + mProj.StringMan.FindStringByKey("help");

			aDlg.ShowDialog();
		}

		private void cmbBoxMeasureKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(mCurrentProfile == null)
				return;

			// The shown text is translated back to a measure system enum through the string
			// manager.
			mCurrentProfile.mSys = ListDefaults.EnumMeasureSystemFromBabylon(mProj.StringMan, this.cmbBoxMeasureKind.Text);
		}
		#endregion

		private void cmbBoxRoundLen_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Needs exactly the two rounding choices, so a combo holding only the fallback item is
			// ignored.
			if(cmbBoxRoundLen.Items.Count != 2 || cmbBoxRoundLen.SelectedIndex < 0
				|| this.mCurrentProfile == null)
				return;

			switch(cmbBoxRoundLen.SelectedIndex)
			{
				case 0:
					this.mCurrentProfile.mRoundLenTyp = eRoundTyp.fullUp;
					break;
				case 1:
					this.mCurrentProfile.mRoundLenTyp = eRoundTyp.halfUp;
					break;
				
				default:
					break;
			}
		}

		/// <summary>
		/// Switching between width and height reloads the radios, check boxes and fixed value from
		/// the other dimension's parameter.
		/// </summary>
		private void cmbBoxWidHi_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(mbLoad)
				return;

			checkBxChangeSec.Checked = mCurrentProfile.mbRoundCross;

			if(cmbBoxWidHi.SelectedItem.ToString() == mProj.StringMan.FindStringByKey("Width"))
			{
				this.CheckRadioButton(mCurrentProfile.mWidParam.mUpDownFix);
				dblBoxFix.dValue = mCurrentProfile.mWidParam.mdFix;
			}
			else
			{
				this.CheckRadioButton(mCurrentProfile.mHiParam.mUpDownFix);
				dblBoxFix.dValue = mCurrentProfile.mHiParam.mdFix;
			}
		}

		/// <summary>
		/// The flag is stored per profile, and it enables or disables the whole cross-section panel
		/// together with the width/height combo.
		/// </summary>
		private void checkBxChangeSec_Click(object sender, System.EventArgs e)
		{
			mCurrentProfile.mbRoundCross = checkBxChangeSec.Checked;

			this.EnableCrossSectionBoxes(checkBxChangeSec.Checked);
			
		}

		/// <summary>
		/// Unlike the length boxes, this handler does not check mbLoad.
		/// </summary>
		private void dbAddition_Leave(object sender, System.EventArgs e)
		{
			if(mCurrentProfile == null)
				return;

			mCurrentProfile.mdAddition = dbAddition.dValue;
		}

		private void dbMaxBlend_Leave(object sender, System.EventArgs e)
		{
			mCurrentProfile.mdMaxBlend = dbMaxBlend.dValue;
		}



	}

}
