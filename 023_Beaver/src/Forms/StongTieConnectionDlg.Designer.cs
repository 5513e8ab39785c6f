using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Forms
{
    public partial class StongTieConnectionDlg : ComponentPreviewBaseDlg
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager c = new System.ComponentModel.ComponentResourceManager(typeof(StongTieConnectionDlg));
            BeaverDll.Common.fXYZ a = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles b = new BeaverDll.Common.VisualAngles();
            this.label41 = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxSize = new System.Windows.Forms.ComboBox();
            this.comboBoxSelectedName = new System.Windows.Forms.ComboBox();
            this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
            this.labelaFo = new System.Windows.Forms.Label();
            this.labelaFl = new System.Windows.Forms.Label();
            this.doubleBoxaFo = new DoubleEdit.DoubleBox();
            this.doubleBoxaFl = new DoubleEdit.DoubleBox();
            this.sketchCrtlSlotCut = new beaverSketch.SketchCrtl();
            this.sketchCrtlSlotTop = new beaverSketch.SketchCrtl();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.doubleBoxbA1 = new DoubleEdit.DoubleBox();
            this.doubleBoxtA1 = new DoubleEdit.DoubleBox();
            this.labelbA1 = new System.Windows.Forms.Label();
            this.labeltA1 = new System.Windows.Forms.Label();
            this.labeltS = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.doubleBoxtS = new DoubleEdit.DoubleBox();
            this.doubleBoxaFq = new DoubleEdit.DoubleBox();
            this.labelaFq = new System.Windows.Forms.Label();
            this.doubleBoxaFu = new DoubleEdit.DoubleBox();
            this.labelaFu = new System.Windows.Forms.Label();
            this.labelaSl = new System.Windows.Forms.Label();
            this.labelbS = new System.Windows.Forms.Label();
            this.doubleBoxaSl = new DoubleEdit.DoubleBox();
            this.doubleBoxbS = new DoubleEdit.DoubleBox();
            this.doubleBoxhA2 = new DoubleEdit.DoubleBox();
            this.labelhA2 = new System.Windows.Forms.Label();
            this.doubleBoxbA2 = new DoubleEdit.DoubleBox();
            this.doubleBoxtA2 = new DoubleEdit.DoubleBox();
            this.labelbA2 = new System.Windows.Forms.Label();
            this.labeltA2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.doubleBoxd2 = new DoubleEdit.DoubleBox();
            this.doubleBoxd1 = new DoubleEdit.DoubleBox();
            this.labeld2 = new System.Windows.Forms.Label();
            this.labeld1 = new System.Windows.Forms.Label();
            this.sketchCrtlConn2 = new beaverSketch.SketchCrtl();
            this.sketchCrtlConn1 = new beaverSketch.SketchCrtl();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.labellFp = new System.Windows.Forms.Label();
            this.labeldFp = new System.Windows.Forms.Label();
            this.labelhFp = new System.Windows.Forms.Label();
            this.doubleBoxlFp = new DoubleEdit.DoubleBox();
            this.doubleBoxhFp = new DoubleEdit.DoubleBox();
            this.doubleBoxdFp = new DoubleEdit.DoubleBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.labeldSp = new System.Windows.Forms.Label();
            this.labelhSp = new System.Windows.Forms.Label();
            this.labellSp = new System.Windows.Forms.Label();
            this.doubleBoxdSp = new DoubleEdit.DoubleBox();
            this.doubleBoxhSp = new DoubleEdit.DoubleBox();
            this.doubleBoxlSp = new DoubleEdit.DoubleBox();
            this.label28 = new System.Windows.Forms.Label();
            this.textBoxBemerkung = new System.Windows.Forms.TextBox();
            this.listBoxExtras = new System.Windows.Forms.ListBox();
            this.comboBoxExtras = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.doubleBoxExtrasAmount = new DoubleEdit.DoubleBox();
            this.textBoxTypName = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.doubleBoxTypSize = new DoubleEdit.DoubleBox();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelAllgemein = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxDirection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonAlong = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonCross = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxTurn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonDeleteConnection = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxTypicalJoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.Allgemein = new DevComponents.DotNetBar.TabItem(components);
            this.tabControlPanelBohrbild = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBox5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBox6 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelaBo = new System.Windows.Forms.Label();
            this.labeldB = new System.Windows.Forms.Label();
            this.labelaB = new System.Windows.Forms.Label();
            this.doubleBoxColumns = new DoubleEdit.DoubleBox();
            this.labelaBl = new System.Windows.Forms.Label();
            this.doubleBoxLines = new DoubleEdit.DoubleBox();
            this.label40 = new System.Windows.Forms.Label();
            this.doubleBoxaBo1 = new DoubleEdit.DoubleBox();
            this.label39 = new System.Windows.Forms.Label();
            this.doubleBoxaB1 = new DoubleEdit.DoubleBox();
            this.label38 = new System.Windows.Forms.Label();
            this.doubleBoxaBl1 = new DoubleEdit.DoubleBox();
            this.label37 = new System.Windows.Forms.Label();
            this.doubleBoxaB2 = new DoubleEdit.DoubleBox();
            this.label5 = new System.Windows.Forms.Label();
            this.doubleBoxaBo2 = new DoubleEdit.DoubleBox();
            this.doubleBoxaB5 = new DoubleEdit.DoubleBox();
            this.doubleBoxaBl2 = new DoubleEdit.DoubleBox();
            this.doubleBoxaBo5 = new DoubleEdit.DoubleBox();
            this.doubleBoxaB3 = new DoubleEdit.DoubleBox();
            this.doubleBoxaBl5 = new DoubleEdit.DoubleBox();
            this.doubleBoxaBo3 = new DoubleEdit.DoubleBox();
            this.doubleBoxDiameterdB = new DoubleEdit.DoubleBox();
            this.doubleBoxaBl3 = new DoubleEdit.DoubleBox();
            this.doubleBoxaB4 = new DoubleEdit.DoubleBox();
            this.label15 = new System.Windows.Forms.Label();
            this.doubleBoxaBo4 = new DoubleEdit.DoubleBox();
            this.label14 = new System.Windows.Forms.Label();
            this.doubleBoxaBl4 = new DoubleEdit.DoubleBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.sketchCrtldrilltemplate = new beaverSketch.SketchCrtl();
            this.pictureBoxBohrbild = new System.Windows.Forms.PictureBox();
            this.Bohrbild = new DevComponents.DotNetBar.TabItem(components);
            this.tabControlPanelVerbindungen = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBox9 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonSaveConnection = new DevComponents.DotNetBar.ButtonX();
            this.groupBox10 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonDeleteExtras = new DevComponents.DotNetBar.ButtonX();
            this.buttonAddExtras = new DevComponents.DotNetBar.ButtonX();
            this.groupBox7 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.Verbindungen = new DevComponents.DotNetBar.TabItem(components);
            this.tabControlPanelSchlitzung = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBox3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxTurnSlot = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonDouble = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonSingle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBox8 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.Schlitzung = new DevComponents.DotNetBar.TabItem(components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanelAllgemein.SuspendLayout();
            this.groupBoxDirection.SuspendLayout();
            this.tabControlPanelBohrbild.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBohrbild)).BeginInit();
            this.tabControlPanelVerbindungen.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabControlPanelSchlitzung.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            c.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxSize
            // 
            c.ApplyResources(this.comboBoxSize, "comboBoxSize");
            this.comboBoxSize.Name = "comboBoxSize";
            this.comboBoxSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxSize_SelectedIndexChanged);
            // 
            // comboBoxSelectedName
            // 
            c.ApplyResources(this.comboBoxSelectedName, "comboBoxSelectedName");
            this.comboBoxSelectedName.Name = "comboBoxSelectedName";
            this.comboBoxSelectedName.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectedName_SelectedIndexChanged);
            // 
            // beaverView3DControl1
            // 
            c.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.BackColor = System.Drawing.Color.Transparent;
            this.beaverView3DControl1.backColorD3D = System.Drawing.Color.White;
            this.beaverView3DControl1.command = null;
            this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.partAllTransparent;
            this.beaverView3DControl1.IsCalledFromDormebex = false;
            this.beaverView3DControl1.Name = "beaverView3DControl1";
            this.beaverView3DControl1.objectOrigin = a;
            this.beaverView3DControl1.visualDirection = b;
            this.beaverView3DControl1.zoomFactor = 1F;
            // 
            // labelaFo
            // 
            this.labelaFo.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.labelaFo, "labelaFo");
            this.labelaFo.Name = "labelaFo";
            // 
            // labelaFl
            // 
            this.labelaFl.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.labelaFl, "labelaFl");
            this.labelaFl.Name = "labelaFl";
            // 
            // doubleBoxaFo
            // 
            this.doubleBoxaFo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaFo.decimalPlaces = 0;
            this.doubleBoxaFo.dValue = 0;
            c.ApplyResources(this.doubleBoxaFo, "doubleBoxaFo");
            this.doubleBoxaFo.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaFo.Name = "doubleBoxaFo";
            this.doubleBoxaFo.Leave += new System.EventHandler(this.doubleBoxaFo_Leave);
            // 
            // doubleBoxaFl
            // 
            this.doubleBoxaFl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaFl.decimalPlaces = 0;
            this.doubleBoxaFl.dValue = 0;
            c.ApplyResources(this.doubleBoxaFl, "doubleBoxaFl");
            this.doubleBoxaFl.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaFl.Name = "doubleBoxaFl";
            this.doubleBoxaFl.Leave += new System.EventHandler(this.doubleBoxaFl_Leave);
            // 
            // sketchCrtlSlotCut
            // 
            this.sketchCrtlSlotCut.BackColor = System.Drawing.Color.White;
            c.ApplyResources(this.sketchCrtlSlotCut, "sketchCrtlSlotCut");
            this.sketchCrtlSlotCut.Name = "sketchCrtlSlotCut";
            // 
            // sketchCrtlSlotTop
            // 
            this.sketchCrtlSlotTop.BackColor = System.Drawing.Color.White;
            c.ApplyResources(this.sketchCrtlSlotTop, "sketchCrtlSlotTop");
            this.sketchCrtlSlotTop.Name = "sketchCrtlSlotTop";
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // pictureBox5
            // 
            c.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // doubleBoxbA1
            // 
            this.doubleBoxbA1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxbA1.decimalPlaces = 0;
            this.doubleBoxbA1.dValue = 0;
            c.ApplyResources(this.doubleBoxbA1, "doubleBoxbA1");
            this.doubleBoxbA1.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxbA1.Name = "doubleBoxbA1";
            this.doubleBoxbA1.Leave += new System.EventHandler(this.doubleBoxbA1_Leave);
            // 
            // doubleBoxtA1
            // 
            this.doubleBoxtA1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxtA1.decimalPlaces = 0;
            this.doubleBoxtA1.dValue = 0;
            c.ApplyResources(this.doubleBoxtA1, "doubleBoxtA1");
            this.doubleBoxtA1.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxtA1.Name = "doubleBoxtA1";
            this.doubleBoxtA1.Leave += new System.EventHandler(this.doubleBoxtA1_Leave);
            // 
            // labelbA1
            // 
            c.ApplyResources(this.labelbA1, "labelbA1");
            this.labelbA1.Name = "labelbA1";
            // 
            // labeltA1
            // 
            c.ApplyResources(this.labeltA1, "labeltA1");
            this.labeltA1.Name = "labeltA1";
            // 
            // labeltS
            // 
            c.ApplyResources(this.labeltS, "labeltS");
            this.labeltS.Name = "labeltS";
            // 
            // label42
            // 
            c.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // doubleBoxtS
            // 
            this.doubleBoxtS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxtS.decimalPlaces = 0;
            this.doubleBoxtS.dValue = 0;
            c.ApplyResources(this.doubleBoxtS, "doubleBoxtS");
            this.doubleBoxtS.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxtS.Name = "doubleBoxtS";
            this.doubleBoxtS.Leave += new System.EventHandler(this.doubleBoxtS_Leave);
            // 
            // doubleBoxaFq
            // 
            this.doubleBoxaFq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaFq.decimalPlaces = 0;
            this.doubleBoxaFq.dValue = 0;
            c.ApplyResources(this.doubleBoxaFq, "doubleBoxaFq");
            this.doubleBoxaFq.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaFq.Name = "doubleBoxaFq";
            this.doubleBoxaFq.Leave += new System.EventHandler(this.doubleBoxaFq_Leave);
            // 
            // labelaFq
            // 
            c.ApplyResources(this.labelaFq, "labelaFq");
            this.labelaFq.Name = "labelaFq";
            // 
            // doubleBoxaFu
            // 
            this.doubleBoxaFu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaFu.decimalPlaces = 0;
            this.doubleBoxaFu.dValue = 0;
            c.ApplyResources(this.doubleBoxaFu, "doubleBoxaFu");
            this.doubleBoxaFu.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaFu.Name = "doubleBoxaFu";
            this.doubleBoxaFu.Leave += new System.EventHandler(this.doubleBoxaFu_Leave);
            // 
            // labelaFu
            // 
            c.ApplyResources(this.labelaFu, "labelaFu");
            this.labelaFu.Name = "labelaFu";
            // 
            // labelaSl
            // 
            c.ApplyResources(this.labelaSl, "labelaSl");
            this.labelaSl.Name = "labelaSl";
            // 
            // labelbS
            // 
            c.ApplyResources(this.labelbS, "labelbS");
            this.labelbS.Name = "labelbS";
            // 
            // doubleBoxaSl
            // 
            this.doubleBoxaSl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaSl.decimalPlaces = 0;
            this.doubleBoxaSl.dValue = 0;
            c.ApplyResources(this.doubleBoxaSl, "doubleBoxaSl");
            this.doubleBoxaSl.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaSl.Name = "doubleBoxaSl";
            this.doubleBoxaSl.Leave += new System.EventHandler(this.doubleBoxaSl_Leave);
            // 
            // doubleBoxbS
            // 
            this.doubleBoxbS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxbS.decimalPlaces = 0;
            this.doubleBoxbS.dValue = 0;
            c.ApplyResources(this.doubleBoxbS, "doubleBoxbS");
            this.doubleBoxbS.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxbS.Name = "doubleBoxbS";
            this.doubleBoxbS.Leave += new System.EventHandler(this.doubleBoxbS_Leave);
            // 
            // doubleBoxhA2
            // 
            this.doubleBoxhA2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxhA2.decimalPlaces = 0;
            this.doubleBoxhA2.dValue = 0;
            c.ApplyResources(this.doubleBoxhA2, "doubleBoxhA2");
            this.doubleBoxhA2.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxhA2.Name = "doubleBoxhA2";
            this.doubleBoxhA2.Leave += new System.EventHandler(this.doubleBoxhA2_Leave);
            // 
            // labelhA2
            // 
            c.ApplyResources(this.labelhA2, "labelhA2");
            this.labelhA2.Name = "labelhA2";
            // 
            // doubleBoxbA2
            // 
            this.doubleBoxbA2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxbA2.decimalPlaces = 0;
            this.doubleBoxbA2.dValue = 0;
            c.ApplyResources(this.doubleBoxbA2, "doubleBoxbA2");
            this.doubleBoxbA2.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxbA2.Name = "doubleBoxbA2";
            this.doubleBoxbA2.Leave += new System.EventHandler(this.doubleBoxbA2_Leave);
            // 
            // doubleBoxtA2
            // 
            this.doubleBoxtA2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxtA2.decimalPlaces = 0;
            this.doubleBoxtA2.dValue = 0;
            c.ApplyResources(this.doubleBoxtA2, "doubleBoxtA2");
            this.doubleBoxtA2.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxtA2.Name = "doubleBoxtA2";
            this.doubleBoxtA2.Leave += new System.EventHandler(this.doubleBoxtA2_Leave);
            // 
            // labelbA2
            // 
            c.ApplyResources(this.labelbA2, "labelbA2");
            this.labelbA2.Name = "labelbA2";
            // 
            // labeltA2
            // 
            c.ApplyResources(this.labeltA2, "labeltA2");
            this.labeltA2.Name = "labeltA2";
            // 
            // pictureBox1
            // 
            c.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // doubleBoxd2
            // 
            this.doubleBoxd2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxd2.decimalPlaces = 0;
            this.doubleBoxd2.dValue = 0;
            c.ApplyResources(this.doubleBoxd2, "doubleBoxd2");
            this.doubleBoxd2.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxd2.Name = "doubleBoxd2";
            this.doubleBoxd2.Leave += new System.EventHandler(this.doubleBoxd2_Leave);
            // 
            // doubleBoxd1
            // 
            this.doubleBoxd1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxd1.decimalPlaces = 0;
            this.doubleBoxd1.dValue = 0;
            c.ApplyResources(this.doubleBoxd1, "doubleBoxd1");
            this.doubleBoxd1.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxd1.Name = "doubleBoxd1";
            this.doubleBoxd1.Leave += new System.EventHandler(this.doubleBoxd1_Leave);
            // 
            // labeld2
            // 
            c.ApplyResources(this.labeld2, "labeld2");
            this.labeld2.Name = "labeld2";
            // 
            // labeld1
            // 
            c.ApplyResources(this.labeld1, "labeld1");
            this.labeld1.Name = "labeld1";
            // 
            // sketchCrtlConn2
            // 
            this.sketchCrtlConn2.BackColor = System.Drawing.Color.White;
            c.ApplyResources(this.sketchCrtlConn2, "sketchCrtlConn2");
            this.sketchCrtlConn2.Name = "sketchCrtlConn2";
            // 
            // sketchCrtlConn1
            // 
            this.sketchCrtlConn1.BackColor = System.Drawing.Color.White;
            c.ApplyResources(this.sketchCrtlConn1, "sketchCrtlConn1");
            this.sketchCrtlConn1.Name = "sketchCrtlConn1";
            // 
            // label27
            // 
            c.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            c.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // pictureBox4
            // 
            c.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // labellFp
            // 
            c.ApplyResources(this.labellFp, "labellFp");
            this.labellFp.Name = "labellFp";
            // 
            // labeldFp
            // 
            c.ApplyResources(this.labeldFp, "labeldFp");
            this.labeldFp.Name = "labeldFp";
            // 
            // labelhFp
            // 
            c.ApplyResources(this.labelhFp, "labelhFp");
            this.labelhFp.Name = "labelhFp";
            // 
            // doubleBoxlFp
            // 
            this.doubleBoxlFp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxlFp.decimalPlaces = 0;
            this.doubleBoxlFp.dValue = 0;
            c.ApplyResources(this.doubleBoxlFp, "doubleBoxlFp");
            this.doubleBoxlFp.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxlFp.Name = "doubleBoxlFp";
            this.doubleBoxlFp.Leave += new System.EventHandler(this.doubleBoxlFp_Leave);
            // 
            // doubleBoxhFp
            // 
            this.doubleBoxhFp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxhFp.decimalPlaces = 0;
            this.doubleBoxhFp.dValue = 0;
            c.ApplyResources(this.doubleBoxhFp, "doubleBoxhFp");
            this.doubleBoxhFp.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxhFp.Name = "doubleBoxhFp";
            this.doubleBoxhFp.Leave += new System.EventHandler(this.doubleBoxhFp_Leave);
            // 
            // doubleBoxdFp
            // 
            this.doubleBoxdFp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxdFp.decimalPlaces = 0;
            this.doubleBoxdFp.dValue = 0;
            c.ApplyResources(this.doubleBoxdFp, "doubleBoxdFp");
            this.doubleBoxdFp.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxdFp.Name = "doubleBoxdFp";
            this.doubleBoxdFp.Leave += new System.EventHandler(this.doubleBoxdFp_Leave);
            // 
            // pictureBox3
            // 
            c.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // labeldSp
            // 
            c.ApplyResources(this.labeldSp, "labeldSp");
            this.labeldSp.Name = "labeldSp";
            // 
            // labelhSp
            // 
            c.ApplyResources(this.labelhSp, "labelhSp");
            this.labelhSp.Name = "labelhSp";
            // 
            // labellSp
            // 
            c.ApplyResources(this.labellSp, "labellSp");
            this.labellSp.Name = "labellSp";
            // 
            // doubleBoxdSp
            // 
            this.doubleBoxdSp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxdSp.decimalPlaces = 0;
            this.doubleBoxdSp.dValue = 0;
            c.ApplyResources(this.doubleBoxdSp, "doubleBoxdSp");
            this.doubleBoxdSp.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxdSp.Name = "doubleBoxdSp";
            this.doubleBoxdSp.Leave += new System.EventHandler(this.doubleBoxdSp_Leave);
            // 
            // doubleBoxhSp
            // 
            this.doubleBoxhSp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxhSp.decimalPlaces = 0;
            this.doubleBoxhSp.dValue = 0;
            c.ApplyResources(this.doubleBoxhSp, "doubleBoxhSp");
            this.doubleBoxhSp.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxhSp.Name = "doubleBoxhSp";
            this.doubleBoxhSp.Leave += new System.EventHandler(this.doubleBoxhSp_Leave);
            // 
            // doubleBoxlSp
            // 
            this.doubleBoxlSp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxlSp.decimalPlaces = 0;
            this.doubleBoxlSp.dValue = 0;
            c.ApplyResources(this.doubleBoxlSp, "doubleBoxlSp");
            this.doubleBoxlSp.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxlSp.Name = "doubleBoxlSp";
            this.doubleBoxlSp.Leave += new System.EventHandler(this.doubleBoxlSp_Leave);
            // 
            // label28
            // 
            c.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // textBoxBemerkung
            // 
            c.ApplyResources(this.textBoxBemerkung, "textBoxBemerkung");
            this.textBoxBemerkung.Name = "textBoxBemerkung";
            // 
            // listBoxExtras
            // 
            c.ApplyResources(this.listBoxExtras, "listBoxExtras");
            this.listBoxExtras.Name = "listBoxExtras";
            this.listBoxExtras.DoubleClick += new System.EventHandler(this.listBoxExtras_DoubleClick);
            // 
            // comboBoxExtras
            // 
            c.ApplyResources(this.comboBoxExtras, "comboBoxExtras");
            this.comboBoxExtras.Name = "comboBoxExtras";
            // 
            // label25
            // 
            c.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label24
            // 
            c.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // doubleBoxExtrasAmount
            // 
            this.doubleBoxExtrasAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxExtrasAmount.decimalPlaces = 0;
            this.doubleBoxExtrasAmount.dValue = 0;
            c.ApplyResources(this.doubleBoxExtrasAmount, "doubleBoxExtrasAmount");
            this.doubleBoxExtrasAmount.MeasureTyp = DoubleEdit.eMeasureTyp.None;
            this.doubleBoxExtrasAmount.Name = "doubleBoxExtrasAmount";
            // 
            // textBoxTypName
            // 
            c.ApplyResources(this.textBoxTypName, "textBoxTypName");
            this.textBoxTypName.Name = "textBoxTypName";
            this.textBoxTypName.Leave += new System.EventHandler(this.textBoxTypName_Leave);
            // 
            // label23
            // 
            c.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            c.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // doubleBoxTypSize
            // 
            this.doubleBoxTypSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTypSize.decimalPlaces = 0;
            this.doubleBoxTypSize.dValue = 0;
            c.ApplyResources(this.doubleBoxTypSize, "doubleBoxTypSize");
            this.doubleBoxTypSize.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxTypSize.Name = "doubleBoxTypSize";
            this.doubleBoxTypSize.Leave += new System.EventHandler(this.doubleBoxTypSize_Leave);
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.Controls.Add(this.tabControlPanelAllgemein);
            this.tabControl1.Controls.Add(this.tabControlPanelBohrbild);
            this.tabControl1.Controls.Add(this.tabControlPanelVerbindungen);
            this.tabControl1.Controls.Add(this.tabControlPanelSchlitzung);
            c.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.VS2008Dock;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.Allgemein);
            this.tabControl1.Tabs.Add(this.Bohrbild);
            this.tabControl1.Tabs.Add(this.Schlitzung);
            this.tabControl1.Tabs.Add(this.Verbindungen);
            this.tabControl1.ColorScheme.TabBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            // 
            // tabControlPanelAllgemein
            // 
            this.tabControlPanelAllgemein.Controls.Add(this.groupBoxDirection);
            this.tabControlPanelAllgemein.Controls.Add(this.buttonDeleteConnection);
            this.tabControlPanelAllgemein.Controls.Add(this.label41);
            this.tabControlPanelAllgemein.Controls.Add(this.checkBoxTypicalJoint);
            this.tabControlPanelAllgemein.Controls.Add(this.labelStatus);
            this.tabControlPanelAllgemein.Controls.Add(this.beaverView3DControl1);
            this.tabControlPanelAllgemein.Controls.Add(this.comboBoxSelectedName);
            this.tabControlPanelAllgemein.Controls.Add(this.label2);
            this.tabControlPanelAllgemein.Controls.Add(this.comboBoxSize);
            this.tabControlPanelAllgemein.Controls.Add(this.label1);
            c.ApplyResources(this.tabControlPanelAllgemein, "tabControlPanelAllgemein");
            this.tabControlPanelAllgemein.Name = "tabControlPanelAllgemein";
            this.tabControlPanelAllgemein.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanelAllgemein.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanelAllgemein.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelAllgemein.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanelAllgemein.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelAllgemein.Style.GradientAngle = 90;
            this.tabControlPanelAllgemein.TabItem = this.Allgemein;
            // 
            // groupBoxDirection
            // 
            this.groupBoxDirection.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxDirection.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxDirection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxDirection.Controls.Add(this.radioButtonAlong);
            this.groupBoxDirection.Controls.Add(this.radioButtonCross);
            this.groupBoxDirection.Controls.Add(this.checkBoxTurn);
            c.ApplyResources(this.groupBoxDirection, "groupBoxDirection");
            this.groupBoxDirection.Name = "groupBoxDirection";
            this.groupBoxDirection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxDirection.Style.BackColorGradientAngle = 90;
            this.groupBoxDirection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxDirection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDirection.Style.BorderBottomWidth = 1;
            this.groupBoxDirection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxDirection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDirection.Style.BorderLeftWidth = 1;
            this.groupBoxDirection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDirection.Style.BorderRightWidth = 1;
            this.groupBoxDirection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxDirection.Style.BorderTopWidth = 1;
            this.groupBoxDirection.Style.Class = "";
            this.groupBoxDirection.Style.CornerDiameter = 4;
            this.groupBoxDirection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxDirection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxDirection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxDirection.StyleMouseDown.Class = "";
            this.groupBoxDirection.StyleMouseOver.Class = "";
            // 
            // radioButtonAlong
            // 
            this.radioButtonAlong.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonAlong.BackgroundStyle.Class = "";
            this.radioButtonAlong.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            c.ApplyResources(this.radioButtonAlong, "radioButtonAlong");
            this.radioButtonAlong.Name = "radioButtonAlong";
            this.radioButtonAlong.TabStop = false;
            this.radioButtonAlong.CheckedChanged += new System.EventHandler(this.radioButtonAlongCross_CheckedChanged);
            // 
            // radioButtonCross
            // 
            this.radioButtonCross.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonCross.BackgroundStyle.Class = "";
            this.radioButtonCross.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioButtonCross.Checked = true;
            this.radioButtonCross.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioButtonCross.CheckValue = "Y";
            c.ApplyResources(this.radioButtonCross, "radioButtonCross");
            this.radioButtonCross.Name = "radioButtonCross";
            this.radioButtonCross.TabStop = false;
            this.radioButtonCross.CheckedChanged += new System.EventHandler(this.radioButtonAlongCross_CheckedChanged);
            // 
            // checkBoxTurn
            // 
            this.checkBoxTurn.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxTurn.BackgroundStyle.Class = "";
            c.ApplyResources(this.checkBoxTurn, "checkBoxTurn");
            this.checkBoxTurn.Name = "checkBoxTurn";
            this.checkBoxTurn.TabStop = false;
            this.checkBoxTurn.CheckedChanged += new System.EventHandler(this.checkBoxTurn_CheckedChanged);
            // 
            // buttonDeleteConnection
            // 
            this.buttonDeleteConnection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDeleteConnection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            c.ApplyResources(this.buttonDeleteConnection, "buttonDeleteConnection");
            this.buttonDeleteConnection.Name = "buttonDeleteConnection";
            this.buttonDeleteConnection.Click += new System.EventHandler(this.buttonDeleteConnection_Click);
            // 
            // checkBoxTypicalJoint
            // 
            this.checkBoxTypicalJoint.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxTypicalJoint.BackgroundStyle.Class = "";
            c.ApplyResources(this.checkBoxTypicalJoint, "checkBoxTypicalJoint");
            this.checkBoxTypicalJoint.Name = "checkBoxTypicalJoint";
            this.checkBoxTypicalJoint.CheckedChanged += new System.EventHandler(this.checkBoxTypicalJoint_CheckedChanged);
            // 
            // Allgemein
            // 
            this.Allgemein.AttachedControl = this.tabControlPanelAllgemein;
            this.Allgemein.Name = "Allgemein";
            c.ApplyResources(this.Allgemein, "Allgemein");
            this.Allgemein.Click += new System.EventHandler(this.tabAllgemein_Click);
            // 
            // tabControlPanelBohrbild
            // 
            this.tabControlPanelBohrbild.Controls.Add(this.groupBox5);
            this.tabControlPanelBohrbild.Controls.Add(this.groupBox6);
            this.tabControlPanelBohrbild.Controls.Add(this.sketchCrtldrilltemplate);
            this.tabControlPanelBohrbild.Controls.Add(this.pictureBoxBohrbild);
            c.ApplyResources(this.tabControlPanelBohrbild, "tabControlPanelBohrbild");
            this.tabControlPanelBohrbild.Name = "tabControlPanelBohrbild";
            this.tabControlPanelBohrbild.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanelBohrbild.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanelBohrbild.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelBohrbild.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanelBohrbild.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelBohrbild.Style.GradientAngle = 90;
            this.tabControlPanelBohrbild.TabItem = this.Bohrbild;
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox5.Controls.Add(this.labelaFo);
            this.groupBox5.Controls.Add(this.labelaFl);
            this.groupBox5.Controls.Add(this.doubleBoxaFl);
            this.groupBox5.Controls.Add(this.doubleBoxaFo);
            c.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox5.Style.BackColorGradientAngle = 90;
            this.groupBox5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox5.Style.BorderBottomWidth = 1;
            this.groupBox5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox5.Style.BorderLeftWidth = 1;
            this.groupBox5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox5.Style.BorderRightWidth = 1;
            this.groupBox5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox5.Style.BorderTopWidth = 1;
            this.groupBox5.Style.Class = "";
            this.groupBox5.Style.CornerDiameter = 4;
            this.groupBox5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox5.StyleMouseDown.Class = "";
            this.groupBox5.StyleMouseOver.Class = "";
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox6.Controls.Add(this.labelaBo);
            this.groupBox6.Controls.Add(this.labeldB);
            this.groupBox6.Controls.Add(this.labelaB);
            this.groupBox6.Controls.Add(this.doubleBoxColumns);
            this.groupBox6.Controls.Add(this.labelaBl);
            this.groupBox6.Controls.Add(this.doubleBoxLines);
            this.groupBox6.Controls.Add(this.label40);
            this.groupBox6.Controls.Add(this.doubleBoxaBo1);
            this.groupBox6.Controls.Add(this.label39);
            this.groupBox6.Controls.Add(this.doubleBoxaB1);
            this.groupBox6.Controls.Add(this.label38);
            this.groupBox6.Controls.Add(this.doubleBoxaBl1);
            this.groupBox6.Controls.Add(this.label37);
            this.groupBox6.Controls.Add(this.doubleBoxaB2);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.doubleBoxaBo2);
            this.groupBox6.Controls.Add(this.doubleBoxaB5);
            this.groupBox6.Controls.Add(this.doubleBoxaBl2);
            this.groupBox6.Controls.Add(this.doubleBoxaBo5);
            this.groupBox6.Controls.Add(this.doubleBoxaB3);
            this.groupBox6.Controls.Add(this.doubleBoxaBl5);
            this.groupBox6.Controls.Add(this.doubleBoxaBo3);
            this.groupBox6.Controls.Add(this.doubleBoxDiameterdB);
            this.groupBox6.Controls.Add(this.doubleBoxaBl3);
            this.groupBox6.Controls.Add(this.doubleBoxaB4);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.doubleBoxaBo4);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.doubleBoxaBl4);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.label12);
            c.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox6.Style.BackColorGradientAngle = 90;
            this.groupBox6.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox6.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox6.Style.BorderBottomWidth = 1;
            this.groupBox6.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox6.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox6.Style.BorderLeftWidth = 1;
            this.groupBox6.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox6.Style.BorderRightWidth = 1;
            this.groupBox6.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox6.Style.BorderTopWidth = 1;
            this.groupBox6.Style.Class = "";
            this.groupBox6.Style.CornerDiameter = 4;
            this.groupBox6.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox6.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox6.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox6.StyleMouseDown.Class = "";
            this.groupBox6.StyleMouseOver.Class = "";
            // 
            // labelaBo
            // 
            this.labelaBo.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.labelaBo, "labelaBo");
            this.labelaBo.Name = "labelaBo";
            // 
            // labeldB
            // 
            this.labeldB.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.labeldB, "labeldB");
            this.labeldB.Name = "labeldB";
            // 
            // labelaB
            // 
            this.labelaB.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.labelaB, "labelaB");
            this.labelaB.Name = "labelaB";
            // 
            // doubleBoxColumns
            // 
            this.doubleBoxColumns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxColumns.decimalPlaces = 0;
            this.doubleBoxColumns.dValue = 2;
            c.ApplyResources(this.doubleBoxColumns, "doubleBoxColumns");
            this.doubleBoxColumns.MeasureTyp = DoubleEdit.eMeasureTyp.None;
            this.doubleBoxColumns.Name = "doubleBoxColumns";
            this.doubleBoxColumns.Leave += new System.EventHandler(this.doubleBoxColumns_Leave);
            // 
            // labelaBl
            // 
            this.labelaBl.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.labelaBl, "labelaBl");
            this.labelaBl.Name = "labelaBl";
            // 
            // doubleBoxLines
            // 
            this.doubleBoxLines.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLines.decimalPlaces = 0;
            this.doubleBoxLines.dValue = 5;
            c.ApplyResources(this.doubleBoxLines, "doubleBoxLines");
            this.doubleBoxLines.MeasureTyp = DoubleEdit.eMeasureTyp.None;
            this.doubleBoxLines.Name = "doubleBoxLines";
            this.doubleBoxLines.Leave += new System.EventHandler(this.doubleBoxLines_Leave);
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // doubleBoxaBo1
            // 
            this.doubleBoxaBo1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBo1.decimalPlaces = 0;
            this.doubleBoxaBo1.dValue = 0;
            c.ApplyResources(this.doubleBoxaBo1, "doubleBoxaBo1");
            this.doubleBoxaBo1.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBo1.Name = "doubleBoxaBo1";
            this.doubleBoxaBo1.Leave += new System.EventHandler(this.doubleBoxaBo1_Leave);
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // doubleBoxaB1
            // 
            this.doubleBoxaB1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaB1.decimalPlaces = 0;
            this.doubleBoxaB1.dValue = 0;
            c.ApplyResources(this.doubleBoxaB1, "doubleBoxaB1");
            this.doubleBoxaB1.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaB1.Name = "doubleBoxaB1";
            this.doubleBoxaB1.Leave += new System.EventHandler(this.doubleBoxaB1_Leave);
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // doubleBoxaBl1
            // 
            this.doubleBoxaBl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBl1.decimalPlaces = 0;
            this.doubleBoxaBl1.dValue = 0;
            c.ApplyResources(this.doubleBoxaBl1, "doubleBoxaBl1");
            this.doubleBoxaBl1.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBl1.Name = "doubleBoxaBl1";
            this.doubleBoxaBl1.Leave += new System.EventHandler(this.doubleBoxaBl1_Leave);
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // doubleBoxaB2
            // 
            this.doubleBoxaB2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaB2.decimalPlaces = 0;
            this.doubleBoxaB2.dValue = 0;
            c.ApplyResources(this.doubleBoxaB2, "doubleBoxaB2");
            this.doubleBoxaB2.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaB2.Name = "doubleBoxaB2";
            this.doubleBoxaB2.Leave += new System.EventHandler(this.doubleBoxaB2_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // doubleBoxaBo2
            // 
            this.doubleBoxaBo2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBo2.decimalPlaces = 0;
            this.doubleBoxaBo2.dValue = 0;
            c.ApplyResources(this.doubleBoxaBo2, "doubleBoxaBo2");
            this.doubleBoxaBo2.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBo2.Name = "doubleBoxaBo2";
            this.doubleBoxaBo2.Leave += new System.EventHandler(this.doubleBoxaBo2_Leave);
            // 
            // doubleBoxaB5
            // 
            this.doubleBoxaB5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaB5.decimalPlaces = 0;
            this.doubleBoxaB5.dValue = 0;
            c.ApplyResources(this.doubleBoxaB5, "doubleBoxaB5");
            this.doubleBoxaB5.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaB5.Name = "doubleBoxaB5";
            this.doubleBoxaB5.Leave += new System.EventHandler(this.doubleBoxaB5_Leave);
            // 
            // doubleBoxaBl2
            // 
            this.doubleBoxaBl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBl2.decimalPlaces = 0;
            this.doubleBoxaBl2.dValue = 0;
            c.ApplyResources(this.doubleBoxaBl2, "doubleBoxaBl2");
            this.doubleBoxaBl2.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBl2.Name = "doubleBoxaBl2";
            this.doubleBoxaBl2.Leave += new System.EventHandler(this.doubleBoxaBl2_Leave);
            // 
            // doubleBoxaBo5
            // 
            this.doubleBoxaBo5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBo5.decimalPlaces = 0;
            this.doubleBoxaBo5.dValue = 0;
            c.ApplyResources(this.doubleBoxaBo5, "doubleBoxaBo5");
            this.doubleBoxaBo5.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBo5.Name = "doubleBoxaBo5";
            this.doubleBoxaBo5.Leave += new System.EventHandler(this.doubleBoxaBo5_Leave);
            // 
            // doubleBoxaB3
            // 
            this.doubleBoxaB3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaB3.decimalPlaces = 0;
            this.doubleBoxaB3.dValue = 0;
            c.ApplyResources(this.doubleBoxaB3, "doubleBoxaB3");
            this.doubleBoxaB3.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaB3.Name = "doubleBoxaB3";
            this.doubleBoxaB3.Leave += new System.EventHandler(this.doubleBoxaB3_Leave);
            // 
            // doubleBoxaBl5
            // 
            this.doubleBoxaBl5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBl5.decimalPlaces = 0;
            this.doubleBoxaBl5.dValue = 0;
            c.ApplyResources(this.doubleBoxaBl5, "doubleBoxaBl5");
            this.doubleBoxaBl5.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBl5.Name = "doubleBoxaBl5";
            this.doubleBoxaBl5.Leave += new System.EventHandler(this.doubleBoxaBl5_Leave);
            // 
            // doubleBoxaBo3
            // 
            this.doubleBoxaBo3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBo3.decimalPlaces = 0;
            this.doubleBoxaBo3.dValue = 0;
            c.ApplyResources(this.doubleBoxaBo3, "doubleBoxaBo3");
            this.doubleBoxaBo3.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBo3.Name = "doubleBoxaBo3";
            this.doubleBoxaBo3.Leave += new System.EventHandler(this.doubleBoxaBo3_Leave);
            // 
            // doubleBoxDiameterdB
            // 
            this.doubleBoxDiameterdB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDiameterdB.decimalPlaces = 0;
            this.doubleBoxDiameterdB.dValue = 0;
            c.ApplyResources(this.doubleBoxDiameterdB, "doubleBoxDiameterdB");
            this.doubleBoxDiameterdB.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxDiameterdB.Name = "doubleBoxDiameterdB";
            this.doubleBoxDiameterdB.Leave += new System.EventHandler(this.doubleBoxDiameterdB_Leave);
            // 
            // doubleBoxaBl3
            // 
            this.doubleBoxaBl3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBl3.decimalPlaces = 0;
            this.doubleBoxaBl3.dValue = 0;
            c.ApplyResources(this.doubleBoxaBl3, "doubleBoxaBl3");
            this.doubleBoxaBl3.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBl3.Name = "doubleBoxaBl3";
            this.doubleBoxaBl3.Leave += new System.EventHandler(this.doubleBoxaBl3_Leave);
            // 
            // doubleBoxaB4
            // 
            this.doubleBoxaB4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaB4.decimalPlaces = 0;
            this.doubleBoxaB4.dValue = 0;
            c.ApplyResources(this.doubleBoxaB4, "doubleBoxaB4");
            this.doubleBoxaB4.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaB4.Name = "doubleBoxaB4";
            this.doubleBoxaB4.Leave += new System.EventHandler(this.doubleBoxaB4_Leave);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // doubleBoxaBo4
            // 
            this.doubleBoxaBo4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBo4.decimalPlaces = 0;
            this.doubleBoxaBo4.dValue = 0;
            c.ApplyResources(this.doubleBoxaBo4, "doubleBoxaBo4");
            this.doubleBoxaBo4.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBo4.Name = "doubleBoxaBo4";
            this.doubleBoxaBo4.Leave += new System.EventHandler(this.doubleBoxaBo4_Leave);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // doubleBoxaBl4
            // 
            this.doubleBoxaBl4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxaBl4.decimalPlaces = 0;
            this.doubleBoxaBl4.dValue = 0;
            c.ApplyResources(this.doubleBoxaBl4, "doubleBoxaBl4");
            this.doubleBoxaBl4.MeasureTyp = DoubleEdit.eMeasureTyp.TimberSize;
            this.doubleBoxaBl4.Name = "doubleBoxaBl4";
            this.doubleBoxaBl4.Leave += new System.EventHandler(this.doubleBoxaBl4_Leave);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            c.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // sketchCrtldrilltemplate
            // 
            this.sketchCrtldrilltemplate.BackColor = System.Drawing.Color.White;
            c.ApplyResources(this.sketchCrtldrilltemplate, "sketchCrtldrilltemplate");
            this.sketchCrtldrilltemplate.Name = "sketchCrtldrilltemplate";
            // 
            // pictureBoxBohrbild
            // 
            c.ApplyResources(this.pictureBoxBohrbild, "pictureBoxBohrbild");
            this.pictureBoxBohrbild.Name = "pictureBoxBohrbild";
            this.pictureBoxBohrbild.TabStop = false;
            // 
            // Bohrbild
            // 
            this.Bohrbild.AttachedControl = this.tabControlPanelBohrbild;
            this.Bohrbild.Name = "Bohrbild";
            c.ApplyResources(this.Bohrbild, "Bohrbild");
            // 
            // tabControlPanelVerbindungen
            // 
            this.tabControlPanelVerbindungen.Controls.Add(this.groupBox9);
            this.tabControlPanelVerbindungen.Controls.Add(this.groupBox10);
            this.tabControlPanelVerbindungen.Controls.Add(this.groupBox7);
            c.ApplyResources(this.tabControlPanelVerbindungen, "tabControlPanelVerbindungen");
            this.tabControlPanelVerbindungen.Name = "tabControlPanelVerbindungen";
            this.tabControlPanelVerbindungen.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanelVerbindungen.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanelVerbindungen.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelVerbindungen.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanelVerbindungen.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelVerbindungen.Style.GradientAngle = 90;
            this.tabControlPanelVerbindungen.TabItem = this.Verbindungen;
            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.Color.Transparent;
            this.groupBox9.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox9.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox9.Controls.Add(this.buttonSaveConnection);
            this.groupBox9.Controls.Add(this.label23);
            this.groupBox9.Controls.Add(this.textBoxTypName);
            this.groupBox9.Controls.Add(this.doubleBoxTypSize);
            this.groupBox9.Controls.Add(this.label22);
            c.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox9.Style.BackColorGradientAngle = 90;
            this.groupBox9.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox9.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox9.Style.BorderBottomWidth = 1;
            this.groupBox9.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox9.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox9.Style.BorderLeftWidth = 1;
            this.groupBox9.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox9.Style.BorderRightWidth = 1;
            this.groupBox9.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox9.Style.BorderTopWidth = 1;
            this.groupBox9.Style.Class = "";
            this.groupBox9.Style.CornerDiameter = 4;
            this.groupBox9.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox9.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox9.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox9.StyleMouseDown.Class = "";
            this.groupBox9.StyleMouseOver.Class = "";
            // 
            // buttonSaveConnection
            // 
            this.buttonSaveConnection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSaveConnection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            c.ApplyResources(this.buttonSaveConnection, "buttonSaveConnection");
            this.buttonSaveConnection.Name = "buttonSaveConnection";
            this.buttonSaveConnection.TabStop = false;
            this.buttonSaveConnection.Click += new System.EventHandler(this.buttonSaveConnection_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.BackColor = System.Drawing.Color.Transparent;
            this.groupBox10.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox10.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox10.Controls.Add(this.buttonDeleteExtras);
            this.groupBox10.Controls.Add(this.buttonAddExtras);
            this.groupBox10.Controls.Add(this.label28);
            this.groupBox10.Controls.Add(this.textBoxBemerkung);
            this.groupBox10.Controls.Add(this.doubleBoxExtrasAmount);
            this.groupBox10.Controls.Add(this.listBoxExtras);
            this.groupBox10.Controls.Add(this.label24);
            this.groupBox10.Controls.Add(this.label25);
            this.groupBox10.Controls.Add(this.comboBoxExtras);
            c.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox10.Style.BackColorGradientAngle = 90;
            this.groupBox10.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox10.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox10.Style.BorderBottomWidth = 1;
            this.groupBox10.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox10.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox10.Style.BorderLeftWidth = 1;
            this.groupBox10.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox10.Style.BorderRightWidth = 1;
            this.groupBox10.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox10.Style.BorderTopWidth = 1;
            this.groupBox10.Style.Class = "";
            this.groupBox10.Style.CornerDiameter = 4;
            this.groupBox10.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox10.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox10.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox10.StyleMouseDown.Class = "";
            this.groupBox10.StyleMouseOver.Class = "";
            // 
            // buttonDeleteExtras
            // 
            this.buttonDeleteExtras.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDeleteExtras.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            c.ApplyResources(this.buttonDeleteExtras, "buttonDeleteExtras");
            this.buttonDeleteExtras.Name = "buttonDeleteExtras";
            this.buttonDeleteExtras.TabStop = false;
            this.buttonDeleteExtras.Click += new System.EventHandler(this.buttonDeleteExtras_Click);
            // 
            // buttonAddExtras
            // 
            this.buttonAddExtras.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAddExtras.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            c.ApplyResources(this.buttonAddExtras, "buttonAddExtras");
            this.buttonAddExtras.Name = "buttonAddExtras";
            this.buttonAddExtras.TabStop = false;
            this.buttonAddExtras.Click += new System.EventHandler(this.buttonAddExtras_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox7.Controls.Add(this.sketchCrtlConn2);
            this.groupBox7.Controls.Add(this.sketchCrtlConn1);
            this.groupBox7.Controls.Add(this.doubleBoxlSp);
            this.groupBox7.Controls.Add(this.label27);
            this.groupBox7.Controls.Add(this.doubleBoxhSp);
            this.groupBox7.Controls.Add(this.label26);
            this.groupBox7.Controls.Add(this.doubleBoxdSp);
            this.groupBox7.Controls.Add(this.pictureBox4);
            this.groupBox7.Controls.Add(this.labellSp);
            this.groupBox7.Controls.Add(this.labellFp);
            this.groupBox7.Controls.Add(this.labelhSp);
            this.groupBox7.Controls.Add(this.labeldFp);
            this.groupBox7.Controls.Add(this.labeldSp);
            this.groupBox7.Controls.Add(this.labelhFp);
            this.groupBox7.Controls.Add(this.pictureBox3);
            this.groupBox7.Controls.Add(this.doubleBoxlFp);
            this.groupBox7.Controls.Add(this.doubleBoxdFp);
            this.groupBox7.Controls.Add(this.doubleBoxhFp);
            c.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox7.Style.BackColorGradientAngle = 90;
            this.groupBox7.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox7.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox7.Style.BorderBottomWidth = 1;
            this.groupBox7.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox7.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox7.Style.BorderLeftWidth = 1;
            this.groupBox7.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox7.Style.BorderRightWidth = 1;
            this.groupBox7.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox7.Style.BorderTopWidth = 1;
            this.groupBox7.Style.Class = "";
            this.groupBox7.Style.CornerDiameter = 4;
            this.groupBox7.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox7.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox7.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox7.StyleMouseDown.Class = "";
            this.groupBox7.StyleMouseOver.Class = "";
            // 
            // Verbindungen
            // 
            this.Verbindungen.AttachedControl = this.tabControlPanelVerbindungen;
            this.Verbindungen.Name = "Verbindungen";
            c.ApplyResources(this.Verbindungen, "Verbindungen");
            // 
            // tabControlPanelSchlitzung
            // 
            this.tabControlPanelSchlitzung.Controls.Add(this.groupBox3);
            this.tabControlPanelSchlitzung.Controls.Add(this.groupBox4);
            this.tabControlPanelSchlitzung.Controls.Add(this.groupBox1);
            this.tabControlPanelSchlitzung.Controls.Add(this.groupBox2);
            this.tabControlPanelSchlitzung.Controls.Add(this.groupBox8);
            this.tabControlPanelSchlitzung.Controls.Add(this.sketchCrtlSlotCut);
            this.tabControlPanelSchlitzung.Controls.Add(this.sketchCrtlSlotTop);
            this.tabControlPanelSchlitzung.Controls.Add(this.pictureBox1);
            this.tabControlPanelSchlitzung.Controls.Add(this.label36);
            this.tabControlPanelSchlitzung.Controls.Add(this.pictureBox5);
            this.tabControlPanelSchlitzung.Controls.Add(this.label35);
            c.ApplyResources(this.tabControlPanelSchlitzung, "tabControlPanelSchlitzung");
            this.tabControlPanelSchlitzung.Name = "tabControlPanelSchlitzung";
            this.tabControlPanelSchlitzung.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanelSchlitzung.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanelSchlitzung.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelSchlitzung.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanelSchlitzung.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelSchlitzung.Style.GradientAngle = 90;
            this.tabControlPanelSchlitzung.TabItem = this.Schlitzung;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox3.Controls.Add(this.labeltS);
            this.groupBox3.Controls.Add(this.labelbS);
            this.groupBox3.Controls.Add(this.doubleBoxbS);
            this.groupBox3.Controls.Add(this.label42);
            this.groupBox3.Controls.Add(this.doubleBoxaSl);
            this.groupBox3.Controls.Add(this.doubleBoxtS);
            this.groupBox3.Controls.Add(this.labelaSl);
            this.groupBox3.Controls.Add(this.doubleBoxaFq);
            this.groupBox3.Controls.Add(this.labelaFu);
            this.groupBox3.Controls.Add(this.labelaFq);
            this.groupBox3.Controls.Add(this.doubleBoxaFu);
            this.groupBox3.Controls.Add(this.checkBoxTurnSlot);
            c.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox3.Style.BackColorGradientAngle = 90;
            this.groupBox3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderBottomWidth = 1;
            this.groupBox3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderLeftWidth = 1;
            this.groupBox3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderRightWidth = 1;
            this.groupBox3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderTopWidth = 1;
            this.groupBox3.Style.Class = "";
            this.groupBox3.Style.CornerDiameter = 4;
            this.groupBox3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox3.StyleMouseDown.Class = "";
            this.groupBox3.StyleMouseOver.Class = "";
            // 
            // checkBoxTurnSlot
            // 
            this.checkBoxTurnSlot.BackgroundStyle.Class = "";
            c.ApplyResources(this.checkBoxTurnSlot, "checkBoxTurnSlot");
            this.checkBoxTurnSlot.Name = "checkBoxTurnSlot";
            this.checkBoxTurnSlot.TabStop = false;
            this.checkBoxTurnSlot.CheckedChanged += new System.EventHandler(this.checkBoxTurnSlot_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox4.Controls.Add(this.doubleBoxbA1);
            this.groupBox4.Controls.Add(this.labeltA1);
            this.groupBox4.Controls.Add(this.doubleBoxtA1);
            this.groupBox4.Controls.Add(this.labelbA1);
            c.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox4.Style.BackColorGradientAngle = 90;
            this.groupBox4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox4.Style.BorderBottomWidth = 1;
            this.groupBox4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox4.Style.BorderLeftWidth = 1;
            this.groupBox4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox4.Style.BorderRightWidth = 1;
            this.groupBox4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox4.Style.BorderTopWidth = 1;
            this.groupBox4.Style.Class = "";
            this.groupBox4.Style.CornerDiameter = 4;
            this.groupBox4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox4.StyleMouseDown.Class = "";
            this.groupBox4.StyleMouseOver.Class = "";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox1.Controls.Add(this.radioButtonDouble);
            this.groupBox1.Controls.Add(this.radioButtonSingle);
            this.groupBox1.Controls.Add(this.checkBoxARF);
            c.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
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
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox1.StyleMouseDown.Class = "";
            this.groupBox1.StyleMouseOver.Class = "";
            // 
            // radioButtonDouble
            // 
            this.radioButtonDouble.BackgroundStyle.Class = "";
            this.radioButtonDouble.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            c.ApplyResources(this.radioButtonDouble, "radioButtonDouble");
            this.radioButtonDouble.Name = "radioButtonDouble";
            this.radioButtonDouble.TabStop = false;
            // 
            // radioButtonSingle
            // 
            this.radioButtonSingle.BackgroundStyle.Class = "";
            this.radioButtonSingle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            c.ApplyResources(this.radioButtonSingle, "radioButtonSingle");
            this.radioButtonSingle.Name = "radioButtonSingle";
            this.radioButtonSingle.TabStop = false;
            this.radioButtonSingle.CheckedChanged += new System.EventHandler(this.radioButtonSingle_CheckedChanged);
            // 
            // checkBoxARF
            // 
            this.checkBoxARF.BackgroundStyle.Class = "";
            c.ApplyResources(this.checkBoxARF, "checkBoxARF");
            this.checkBoxARF.Name = "checkBoxARF";
            this.checkBoxARF.TabStop = false;
            this.checkBoxARF.CheckedChanged += new System.EventHandler(this.checkBoxARF_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox2.Controls.Add(this.doubleBoxhA2);
            this.groupBox2.Controls.Add(this.labeltA2);
            this.groupBox2.Controls.Add(this.labelhA2);
            this.groupBox2.Controls.Add(this.labelbA2);
            this.groupBox2.Controls.Add(this.doubleBoxbA2);
            this.groupBox2.Controls.Add(this.doubleBoxtA2);
            c.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox2.Style.BackColorGradientAngle = 90;
            this.groupBox2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderBottomWidth = 1;
            this.groupBox2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderLeftWidth = 1;
            this.groupBox2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderRightWidth = 1;
            this.groupBox2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderTopWidth = 1;
            this.groupBox2.Style.Class = "";
            this.groupBox2.Style.CornerDiameter = 4;
            this.groupBox2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox2.StyleMouseDown.Class = "";
            this.groupBox2.StyleMouseOver.Class = "";
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.Color.Transparent;
            this.groupBox8.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox8.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox8.Controls.Add(this.doubleBoxd2);
            this.groupBox8.Controls.Add(this.labeld1);
            this.groupBox8.Controls.Add(this.doubleBoxd1);
            this.groupBox8.Controls.Add(this.labeld2);
            c.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox8.Style.BackColorGradientAngle = 90;
            this.groupBox8.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox8.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox8.Style.BorderBottomWidth = 1;
            this.groupBox8.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox8.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox8.Style.BorderLeftWidth = 1;
            this.groupBox8.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox8.Style.BorderRightWidth = 1;
            this.groupBox8.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox8.Style.BorderTopWidth = 1;
            this.groupBox8.Style.Class = "";
            this.groupBox8.Style.CornerDiameter = 4;
            this.groupBox8.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox8.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox8.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox8.StyleMouseDown.Class = "";
            this.groupBox8.StyleMouseOver.Class = "";
            // 
            // Schlitzung
            // 
            this.Schlitzung.AttachedControl = this.tabControlPanelSchlitzung;
            this.Schlitzung.Name = "Schlitzung";
            c.ApplyResources(this.Schlitzung, "Schlitzung");
            // 
            // StongTieConnectionDlg
            // 
            c.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "StongTieConnectionDlg";
            this.Load += new System.EventHandler(this.StongTieConnectionDlg_Load);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanelAllgemein.ResumeLayout(false);
            this.groupBoxDirection.ResumeLayout(false);
            this.tabControlPanelBohrbild.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBohrbild)).EndInit();
            this.tabControlPanelVerbindungen.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabControlPanelSchlitzung.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
