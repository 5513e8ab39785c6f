namespace BeaverDll.Forms
{
    partial class ProjektDataInfoDlg
    {
        #region Windows-Formular-Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjektDataInfoDlg));
            this.btnExportBuilder = new DevComponents.DotNetBar.ButtonX();
            this.btnImportBuilder = new DevComponents.DotNetBar.ButtonX();
            this.txtBoxFileName = new System.Windows.Forms.TextBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.tbRemarksProj = new System.Windows.Forms.TextBox();
            this.labelProChanged = new System.Windows.Forms.Label();
            this.labelProLastset = new System.Windows.Forms.Label();
            this.labelProRemark = new System.Windows.Forms.Label();
            this.lblproMade = new System.Windows.Forms.Label();
            this.tBoxProjName = new System.Windows.Forms.TextBox();
            this.tbProHNr = new System.Windows.Forms.TextBox();
            this.tbProStrasse = new System.Windows.Forms.TextBox();
            this.tbProZusatz = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelProDate = new System.Windows.Forms.Label();
            this.labelProName = new System.Windows.Forms.Label();
            this.tbRemarksBuilder = new System.Windows.Forms.TextBox();
            this.cboTitleBuilder = new System.Windows.Forms.ComboBox();
            this.labelBldRemark = new System.Windows.Forms.Label();
            this.tbBauNName = new System.Windows.Forms.TextBox();
            this.labelBldAdresses = new System.Windows.Forms.Label();
            this.labelBldName = new System.Windows.Forms.Label();
            this.tbRemarksPlaner = new System.Windows.Forms.TextBox();
            this.labelFltRemark = new System.Windows.Forms.Label();
            this.tbRemarksConstructor = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabCont = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelBuilder = new DevComponents.DotNetBar.TabControlPanel();
            this.tbBauVName = new System.Windows.Forms.TextBox();
            this.groupBoxBldAdress = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbBauLand = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbBauFax = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.tbBauTel = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.tbBauLand = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbBauOrt = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbBauPLZ = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbBauHNr = new System.Windows.Forms.TextBox();
            this.tbBauZusatz = new System.Windows.Forms.TextBox();
            this.tbBauStrasse = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.tbBauMail = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tabBuilder = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelPlaner = new DevComponents.DotNetBar.TabControlPanel();
            this.btnImportPlaner = new DevComponents.DotNetBar.ButtonX();
            this.btnExportPlaner = new DevComponents.DotNetBar.ButtonX();
            this.label13 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tbPlanVName = new System.Windows.Forms.TextBox();
            this.tbPlanNName = new System.Windows.Forms.TextBox();
            this.cboTitlePlaner = new System.Windows.Forms.ComboBox();
            this.groupBoxFltAdress = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbPlanLand = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbPlanFax = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.tbPlanTel = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.tbPlanLand = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tbPlanOrt = new System.Windows.Forms.TextBox();
            this.tbPlanPLZ = new System.Windows.Forms.TextBox();
            this.tbPlanHNr = new System.Windows.Forms.TextBox();
            this.tbPlanZusatz = new System.Windows.Forms.TextBox();
            this.tbPlanStrasse = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.tbPlanMail = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tabPlaner = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelProject = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxProAdress = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbProLand = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbProMail = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tbProFax = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.tbProTel = new System.Windows.Forms.TextBox();
            this.lbTel = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbProOrt = new System.Windows.Forms.TextBox();
            this.tbProPLZ = new System.Windows.Forms.TextBox();
            this.tbProLand = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabProject = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelConstructPlaner = new DevComponents.DotNetBar.TabControlPanel();
            this.btnImportFramePlaner = new DevComponents.DotNetBar.ButtonX();
            this.btnExportFramePlaner = new DevComponents.DotNetBar.ButtonX();
            this.label31 = new System.Windows.Forms.Label();
            this.tbTragVName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbTragNName = new System.Windows.Forms.TextBox();
            this.cboTitleConstructr = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbTragLand = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbTragLand = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbTragFax = new System.Windows.Forms.TextBox();
            this.tbTragOrt = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTragTel = new System.Windows.Forms.TextBox();
            this.tbTragPLZ = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbTragHNr = new System.Windows.Forms.TextBox();
            this.tbTragZusatz = new System.Windows.Forms.TextBox();
            this.tbTragStrasse = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.tbTragMail = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.tabConstructPlaner = new DevComponents.DotNetBar.TabItem(this.components);
            this.checkBox1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buStandardSave = new DevComponents.DotNetBar.ButtonX();
            this.buFromStandard = new DevComponents.DotNetBar.ButtonX();
            this.buCancel = new DevComponents.DotNetBar.ButtonX();
            this.buOK = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.tabCont)).BeginInit();
            this.tabCont.SuspendLayout();
            this.tabControlPanelBuilder.SuspendLayout();
            this.groupBoxBldAdress.SuspendLayout();
            this.tabControlPanelProject.SuspendLayout();
            this.groupBoxProAdress.SuspendLayout();
            this.tabControlPanelConstructPlaner.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControlPanelPlaner.SuspendLayout();
            this.groupBoxFltAdress.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBoxFileName
            // 
            this.txtBoxFileName.BackColor = System.Drawing.Color.White;
            this.txtBoxFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtBoxFileName, "txtBoxFileName");
            this.txtBoxFileName.Name = "txtBoxFileName";
            this.txtBoxFileName.ReadOnly = true;
            this.txtBoxFileName.Tag = "";
            // 
            // labelFileName
            // 
            this.labelFileName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelFileName, "labelFileName");
            this.labelFileName.Name = "labelFileName";
            // 
            // tbRemarksProj
            // 
            this.tbRemarksProj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRemarksProj, "tbRemarksProj");
            this.tbRemarksProj.Name = "tbRemarksProj";
            this.tbRemarksProj.Tag = "remark";
            // 
            // labelProChanged
            // 
            this.labelProChanged.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelProChanged, "labelProChanged");
            this.labelProChanged.Name = "labelProChanged";
            // 
            // labelProLastset
            // 
            this.labelProLastset.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelProLastset, "labelProLastset");
            this.labelProLastset.Name = "labelProLastset";
            // 
            // labelProRemark
            // 
            this.labelProRemark.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelProRemark, "labelProRemark");
            this.labelProRemark.Name = "labelProRemark";
            // 
            // lblproMade
            // 
            this.lblproMade.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblproMade, "lblproMade");
            this.lblproMade.Name = "lblproMade";
            // 
            // tBoxProjName
            // 
            this.tBoxProjName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tBoxProjName, "tBoxProjName");
            this.tBoxProjName.Name = "tBoxProjName";
            this.tBoxProjName.Tag = "name";
            // 
            // tbProHNr
            // 
            this.tbProHNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProHNr, "tbProHNr");
            this.tbProHNr.Name = "tbProHNr";
            this.tbProHNr.Tag = "HNr";
            // 
            // tbProStrasse
            // 
            this.tbProStrasse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProStrasse, "tbProStrasse");
            this.tbProStrasse.Name = "tbProStrasse";
            this.tbProStrasse.Tag = "Strasse";
            // 
            // tbProZusatz
            // 
            this.tbProZusatz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProZusatz, "tbProZusatz");
            this.tbProZusatz.Name = "tbProZusatz";
            this.tbProZusatz.Tag = "Zusatz";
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
            // labelProDate
            // 
            this.labelProDate.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelProDate, "labelProDate");
            this.labelProDate.Name = "labelProDate";
            // 
            // labelProName
            // 
            this.labelProName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelProName, "labelProName");
            this.labelProName.Name = "labelProName";
            // 
            // tbRemarksBuilder
            // 
            this.tbRemarksBuilder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRemarksBuilder, "tbRemarksBuilder");
            this.tbRemarksBuilder.Name = "tbRemarksBuilder";
            this.tbRemarksBuilder.Tag = "remark";
            // 
            // cboTitleBuilder
            // 
            this.cboTitleBuilder.Items.AddRange(new object[] {
            resources.GetString("cboTitleBuilder.Items"),
            resources.GetString("cboTitleBuilder.Items1"),
            resources.GetString("cboTitleBuilder.Items2")});
            resources.ApplyResources(this.cboTitleBuilder, "cboTitleBuilder");
            this.cboTitleBuilder.Name = "cboTitleBuilder";
            this.cboTitleBuilder.Tag = "title";
            // 
            // labelBldRemark
            // 
            this.labelBldRemark.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBldRemark, "labelBldRemark");
            this.labelBldRemark.Name = "labelBldRemark";
            // 
            // tbBauNName
            // 
            this.tbBauNName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauNName, "tbBauNName");
            this.tbBauNName.Name = "tbBauNName";
            this.tbBauNName.Tag = "nname";
            // 
            // labelBldAdresses
            // 
            this.labelBldAdresses.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBldAdresses, "labelBldAdresses");
            this.labelBldAdresses.Name = "labelBldAdresses";
            // 
            // labelBldName
            // 
            this.labelBldName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBldName, "labelBldName");
            this.labelBldName.Name = "labelBldName";
            // 
            // tbRemarksPlaner
            // 
            this.tbRemarksPlaner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRemarksPlaner, "tbRemarksPlaner");
            this.tbRemarksPlaner.Name = "tbRemarksPlaner";
            this.tbRemarksPlaner.Tag = "remark";
            // 
            // labelFltRemark
            // 
            this.labelFltRemark.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelFltRemark, "labelFltRemark");
            this.labelFltRemark.Name = "labelFltRemark";
            // 
            // tbRemarksConstructor
            // 
            this.tbRemarksConstructor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbRemarksConstructor, "tbRemarksConstructor");
            this.tbRemarksConstructor.Name = "tbRemarksConstructor";
            this.tbRemarksConstructor.Tag = "remark";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabCont
            // 
            this.tabCont.BackColor = System.Drawing.Color.Transparent;
            this.tabCont.CanReorderTabs = false;
            this.tabCont.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(220)))), ((int)(((byte)(226))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(189)))), ((int)(((byte)(199))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(217)))), ((int)(((byte)(223))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235))))), 1F)});
            this.tabCont.ColorScheme.TabItemBorderLight = System.Drawing.SystemColors.ActiveCaption;
            this.tabCont.ColorScheme.TabItemHotBackground = System.Drawing.SystemColors.ActiveCaption;
            this.tabCont.ColorScheme.TabItemHotBackground2 = System.Drawing.SystemColors.ActiveCaption;
            this.tabCont.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(237)))), ((int)(((byte)(255))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(232)))), ((int)(((byte)(255))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255))))), 1F)});
            this.tabCont.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 1F)});
            this.tabCont.Controls.Add(this.tabControlPanelPlaner);
            this.tabCont.Controls.Add(this.tabControlPanelProject);
            this.tabCont.Controls.Add(this.tabControlPanelBuilder);
            this.tabCont.Controls.Add(this.tabControlPanelConstructPlaner);
            resources.ApplyResources(this.tabCont, "tabCont");
            this.tabCont.Name = "tabCont";
            this.tabCont.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabCont.SelectedTabIndex = 0;
            this.tabCont.Style = DevComponents.DotNetBar.eTabStripStyle.VS2008Document;
            this.tabCont.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabCont.Tabs.Add(this.tabProject);
            this.tabCont.Tabs.Add(this.tabBuilder);
            this.tabCont.Tabs.Add(this.tabPlaner);
            this.tabCont.Tabs.Add(this.tabConstructPlaner);
            // 
            // tabControlPanelBuilder
            // 
            this.tabControlPanelBuilder.Controls.Add(this.btnImportBuilder);
            this.tabControlPanelBuilder.Controls.Add(this.tbBauVName);
            this.tabControlPanelBuilder.Controls.Add(this.btnExportBuilder);
            this.tabControlPanelBuilder.Controls.Add(this.cboTitleBuilder);
            this.tabControlPanelBuilder.Controls.Add(this.tbRemarksBuilder);
            this.tabControlPanelBuilder.Controls.Add(this.tbBauNName);
            this.tabControlPanelBuilder.Controls.Add(this.groupBoxBldAdress);
            this.tabControlPanelBuilder.Controls.Add(this.labelBldAdresses);
            this.tabControlPanelBuilder.Controls.Add(this.labelBldRemark);
            this.tabControlPanelBuilder.Controls.Add(this.labelBldName);
            this.tabControlPanelBuilder.Controls.Add(this.label22);
            resources.ApplyResources(this.tabControlPanelBuilder, "tabControlPanelBuilder");
            this.tabControlPanelBuilder.Name = "tabControlPanelBuilder";
            this.tabControlPanelBuilder.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanelBuilder.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanelBuilder.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelBuilder.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanelBuilder.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelBuilder.Style.GradientAngle = 90;
            this.tabControlPanelBuilder.TabItem = this.tabBuilder;
            // 
            // btnExportBuilder
            // 
            this.btnExportBuilder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExportBuilder.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnExportBuilder, "btnExportBuilder");
            this.btnExportBuilder.Name = "btnExportBuilder";
            this.btnExportBuilder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnExportBuilder.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImportBuilder
            // 
            this.btnImportBuilder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImportBuilder.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnImportBuilder, "btnImportBuilder");
            this.btnImportBuilder.Name = "btnImportBuilder";
            this.btnImportBuilder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnImportBuilder.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // tbBauVName
            // 
            this.tbBauVName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauVName, "tbBauVName");
            this.tbBauVName.Name = "tbBauVName";
            this.tbBauVName.Tag = "name";
            // 
            // groupBoxBldAdress
            // 
            this.groupBoxBldAdress.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxBldAdress.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxBldAdress.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.groupBoxBldAdress.Controls.Add(this.cbBauLand);
            this.groupBoxBldAdress.Controls.Add(this.tbBauFax);
            this.groupBoxBldAdress.Controls.Add(this.label34);
            this.groupBoxBldAdress.Controls.Add(this.tbBauTel);
            this.groupBoxBldAdress.Controls.Add(this.label37);
            this.groupBoxBldAdress.Controls.Add(this.label28);
            this.groupBoxBldAdress.Controls.Add(this.tbBauLand);
            this.groupBoxBldAdress.Controls.Add(this.label14);
            this.groupBoxBldAdress.Controls.Add(this.tbBauOrt);
            this.groupBoxBldAdress.Controls.Add(this.label15);
            this.groupBoxBldAdress.Controls.Add(this.tbBauPLZ);
            this.groupBoxBldAdress.Controls.Add(this.label16);
            this.groupBoxBldAdress.Controls.Add(this.tbBauHNr);
            this.groupBoxBldAdress.Controls.Add(this.tbBauZusatz);
            this.groupBoxBldAdress.Controls.Add(this.tbBauStrasse);
            this.groupBoxBldAdress.Controls.Add(this.label20);
            this.groupBoxBldAdress.Controls.Add(this.label21);
            this.groupBoxBldAdress.Controls.Add(this.tbBauMail);
            this.groupBoxBldAdress.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBoxBldAdress, "groupBoxBldAdress");
            this.groupBoxBldAdress.Name = "groupBoxBldAdress";
            this.groupBoxBldAdress.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxBldAdress.Style.BackColorGradientAngle = 90;
            this.groupBoxBldAdress.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxBldAdress.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBldAdress.Style.BorderBottomWidth = 1;
            this.groupBoxBldAdress.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxBldAdress.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBldAdress.Style.BorderLeftWidth = 1;
            this.groupBoxBldAdress.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBldAdress.Style.BorderRightWidth = 1;
            this.groupBoxBldAdress.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBldAdress.Style.BorderTopWidth = 1;
            this.groupBoxBldAdress.Style.CornerDiameter = 4;
            this.groupBoxBldAdress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxBldAdress.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxBldAdress.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxBldAdress.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxBldAdress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbBauLand
            // 
            this.cbBauLand.DisplayMember = "Text";
            this.cbBauLand.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBauLand.FormattingEnabled = true;
            resources.ApplyResources(this.cbBauLand, "cbBauLand");
            this.cbBauLand.Name = "cbBauLand";
            this.cbBauLand.Sorted = true;
            this.cbBauLand.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.cbBauLand.Tag = "Land";
            this.cbBauLand.SelectedIndexChanged += new System.EventHandler(this.cbBauLand_SelectedIndexChanged);
            // 
            // tbBauFax
            // 
            this.tbBauFax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauFax, "tbBauFax");
            this.tbBauFax.Name = "tbBauFax";
            this.tbBauFax.Tag = "Fax";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // tbBauTel
            // 
            this.tbBauTel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauTel, "tbBauTel");
            this.tbBauTel.Name = "tbBauTel";
            this.tbBauTel.Tag = "Telefon";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // tbBauLand
            // 
            this.tbBauLand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauLand, "tbBauLand");
            this.tbBauLand.Name = "tbBauLand";
            this.tbBauLand.Tag = "Land";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // tbBauOrt
            // 
            this.tbBauOrt.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbBauOrt.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbBauOrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauOrt, "tbBauOrt");
            this.tbBauOrt.Name = "tbBauOrt";
            this.tbBauOrt.Tag = "Ort";
            this.tbBauOrt.Click += new System.EventHandler(this.tb_Click);
            this.tbBauOrt.Enter += new System.EventHandler(this.tb_Enter);
            this.tbBauOrt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_KeyUp);
            this.tbBauOrt.Leave += new System.EventHandler(this.tbBauOrt_Leave);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // tbBauPLZ
            // 
            this.tbBauPLZ.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbBauPLZ.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbBauPLZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauPLZ, "tbBauPLZ");
            this.tbBauPLZ.Name = "tbBauPLZ";
            this.tbBauPLZ.Tag = "PLZ";
            this.tbBauPLZ.Click += new System.EventHandler(this.tb_Click);
            this.tbBauPLZ.Enter += new System.EventHandler(this.tb_Enter);
            this.tbBauPLZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_KeyUp);
            this.tbBauPLZ.Leave += new System.EventHandler(this.tbBauPLZ_Leave);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // tbBauHNr
            // 
            this.tbBauHNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauHNr, "tbBauHNr");
            this.tbBauHNr.Name = "tbBauHNr";
            this.tbBauHNr.Tag = "HNr";
            // 
            // tbBauZusatz
            // 
            this.tbBauZusatz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauZusatz, "tbBauZusatz");
            this.tbBauZusatz.Name = "tbBauZusatz";
            this.tbBauZusatz.Tag = "Zusatz";
            // 
            // tbBauStrasse
            // 
            this.tbBauStrasse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauStrasse, "tbBauStrasse");
            this.tbBauStrasse.Name = "tbBauStrasse";
            this.tbBauStrasse.Tag = "Strasse";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // tbBauMail
            // 
            this.tbBauMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbBauMail, "tbBauMail");
            this.tbBauMail.Name = "tbBauMail";
            this.tbBauMail.Tag = "Mail";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // tabBuilder
            // 
            this.tabBuilder.AttachedControl = this.tabControlPanelBuilder;
            this.tabBuilder.Name = "tabBuilder";
            resources.ApplyResources(this.tabBuilder, "tabBuilder");
            // 
            // tabControlPanelProject
            // 
            this.tabControlPanelProject.Controls.Add(this.groupBoxProAdress);
            this.tabControlPanelProject.Controls.Add(this.tbRemarksProj);
            this.tabControlPanelProject.Controls.Add(this.labelProRemark);
            this.tabControlPanelProject.Controls.Add(this.txtBoxFileName);
            this.tabControlPanelProject.Controls.Add(this.labelProName);
            this.tabControlPanelProject.Controls.Add(this.labelFileName);
            this.tabControlPanelProject.Controls.Add(this.labelProDate);
            this.tabControlPanelProject.Controls.Add(this.tBoxProjName);
            this.tabControlPanelProject.Controls.Add(this.labelProChanged);
            this.tabControlPanelProject.Controls.Add(this.lblproMade);
            this.tabControlPanelProject.Controls.Add(this.labelProLastset);
            resources.ApplyResources(this.tabControlPanelProject, "tabControlPanelProject");
            this.tabControlPanelProject.Name = "tabControlPanelProject";
            this.tabControlPanelProject.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanelProject.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanelProject.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelProject.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanelProject.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelProject.Style.GradientAngle = 90;
            this.tabControlPanelProject.TabItem = this.tabProject;
            // 
            // groupBoxProAdress
            // 
            this.groupBoxProAdress.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxProAdress.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxProAdress.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.groupBoxProAdress.Controls.Add(this.cbProLand);
            this.groupBoxProAdress.Controls.Add(this.tbProMail);
            this.groupBoxProAdress.Controls.Add(this.label36);
            this.groupBoxProAdress.Controls.Add(this.tbProFax);
            this.groupBoxProAdress.Controls.Add(this.label35);
            this.groupBoxProAdress.Controls.Add(this.tbProTel);
            this.groupBoxProAdress.Controls.Add(this.lbTel);
            this.groupBoxProAdress.Controls.Add(this.label32);
            this.groupBoxProAdress.Controls.Add(this.label9);
            this.groupBoxProAdress.Controls.Add(this.tbProOrt);
            this.groupBoxProAdress.Controls.Add(this.tbProPLZ);
            this.groupBoxProAdress.Controls.Add(this.tbProHNr);
            this.groupBoxProAdress.Controls.Add(this.tbProZusatz);
            this.groupBoxProAdress.Controls.Add(this.tbProStrasse);
            this.groupBoxProAdress.Controls.Add(this.label4);
            this.groupBoxProAdress.Controls.Add(this.label5);
            this.groupBoxProAdress.Controls.Add(this.label6);
            this.groupBoxProAdress.Controls.Add(this.tbProLand);
            this.groupBoxProAdress.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBoxProAdress, "groupBoxProAdress");
            this.groupBoxProAdress.Name = "groupBoxProAdress";
            this.groupBoxProAdress.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxProAdress.Style.BackColorGradientAngle = 90;
            this.groupBoxProAdress.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxProAdress.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxProAdress.Style.BorderBottomWidth = 1;
            this.groupBoxProAdress.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxProAdress.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxProAdress.Style.BorderLeftWidth = 1;
            this.groupBoxProAdress.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxProAdress.Style.BorderRightWidth = 1;
            this.groupBoxProAdress.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxProAdress.Style.BorderTopWidth = 1;
            this.groupBoxProAdress.Style.CornerDiameter = 4;
            this.groupBoxProAdress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxProAdress.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxProAdress.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxProAdress.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxProAdress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbProLand
            // 
            this.cbProLand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbProLand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbProLand.DisplayMember = "Text";
            this.cbProLand.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbProLand.FormattingEnabled = true;
            resources.ApplyResources(this.cbProLand, "cbProLand");
            this.cbProLand.Name = "cbProLand";
            this.cbProLand.Sorted = true;
            this.cbProLand.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.cbProLand.Tag = "Land";
            this.cbProLand.SelectedIndexChanged += new System.EventHandler(this.cbProLand_SelectedIndexChanged);
            // 
            // tbProMail
            // 
            this.tbProMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProMail, "tbProMail");
            this.tbProMail.Name = "tbProMail";
            this.tbProMail.Tag = "Mail";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // tbProFax
            // 
            this.tbProFax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProFax, "tbProFax");
            this.tbProFax.Name = "tbProFax";
            this.tbProFax.Tag = "Fax";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // tbProTel
            // 
            this.tbProTel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProTel, "tbProTel");
            this.tbProTel.Name = "tbProTel";
            this.tbProTel.Tag = "Telefon";
            // 
            // lbTel
            // 
            resources.ApplyResources(this.lbTel, "lbTel");
            this.lbTel.Name = "lbTel";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tbProOrt
            // 
            this.tbProOrt.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbProOrt.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbProOrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProOrt, "tbProOrt");
            this.tbProOrt.Name = "tbProOrt";
            this.tbProOrt.Tag = "Ort";
            this.tbProOrt.Click += new System.EventHandler(this.tb_Click);
            this.tbProOrt.Enter += new System.EventHandler(this.tb_Enter);
            this.tbProOrt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_KeyUp);
            this.tbProOrt.Leave += new System.EventHandler(this.tbProOrt_Leave);
            // 
            // tbProPLZ
            // 
            this.tbProPLZ.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbProPLZ.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbProPLZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProPLZ, "tbProPLZ");
            this.tbProPLZ.Name = "tbProPLZ";
            this.tbProPLZ.Tag = "PLZ";
            this.tbProPLZ.Click += new System.EventHandler(this.tb_Click);
            this.tbProPLZ.Enter += new System.EventHandler(this.tb_Enter);
            this.tbProPLZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_KeyUp);
            this.tbProPLZ.Leave += new System.EventHandler(this.tbProPLZ_Leave);
            // 
            // tbProLand
            // 
            this.tbProLand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbProLand, "tbProLand");
            this.tbProLand.Name = "tbProLand";
            this.tbProLand.Tag = "Land";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tabProject
            // 
            this.tabProject.AttachedControl = this.tabControlPanelProject;
            this.tabProject.Name = "tabProject";
            resources.ApplyResources(this.tabProject, "tabProject");
            // 
            // tabControlPanelConstructPlaner
            // 
            this.tabControlPanelConstructPlaner.Controls.Add(this.btnImportFramePlaner);
            this.tabControlPanelConstructPlaner.Controls.Add(this.btnExportFramePlaner);
            this.tabControlPanelConstructPlaner.Controls.Add(this.label31);
            this.tabControlPanelConstructPlaner.Controls.Add(this.tbTragVName);
            this.tabControlPanelConstructPlaner.Controls.Add(this.label12);
            this.tabControlPanelConstructPlaner.Controls.Add(this.tbTragNName);
            this.tabControlPanelConstructPlaner.Controls.Add(this.cboTitleConstructr);
            this.tabControlPanelConstructPlaner.Controls.Add(this.tbRemarksConstructor);
            this.tabControlPanelConstructPlaner.Controls.Add(this.label1);
            this.tabControlPanelConstructPlaner.Controls.Add(this.label11);
            this.tabControlPanelConstructPlaner.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabControlPanelConstructPlaner, "tabControlPanelConstructPlaner");
            this.tabControlPanelConstructPlaner.Name = "tabControlPanelConstructPlaner";
            this.tabControlPanelConstructPlaner.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanelConstructPlaner.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanelConstructPlaner.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelConstructPlaner.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanelConstructPlaner.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelConstructPlaner.Style.GradientAngle = 90;
            this.tabControlPanelConstructPlaner.TabItem = this.tabConstructPlaner;
            // 
            // btnImportFramePlaner
            // 
            this.btnImportFramePlaner.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImportFramePlaner.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnImportFramePlaner, "btnImportFramePlaner");
            this.btnImportFramePlaner.Name = "btnImportFramePlaner";
            this.btnImportFramePlaner.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnImportFramePlaner.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExportFramePlaner
            // 
            this.btnExportFramePlaner.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExportFramePlaner.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnExportFramePlaner, "btnExportFramePlaner");
            this.btnExportFramePlaner.Name = "btnExportFramePlaner";
            this.btnExportFramePlaner.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnExportFramePlaner.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // tbTragVName
            // 
            this.tbTragVName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragVName, "tbTragVName");
            this.tbTragVName.Name = "tbTragVName";
            this.tbTragVName.Tag = "name";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tbTragNName
            // 
            this.tbTragNName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragNName, "tbTragNName");
            this.tbTragNName.Name = "tbTragNName";
            this.tbTragNName.Tag = "nname";
            // 
            // cboTitleConstructr
            // 
            this.cboTitleConstructr.Items.AddRange(new object[] {
            resources.GetString("cboTitleConstructr.Items"),
            resources.GetString("cboTitleConstructr.Items1"),
            resources.GetString("cboTitleConstructr.Items2")});
            resources.ApplyResources(this.cboTitleConstructr, "cboTitleConstructr");
            this.cboTitleConstructr.Name = "cboTitleConstructr";
            this.cboTitleConstructr.Tag = "title";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.groupBox1.Controls.Add(this.cbTragLand);
            this.groupBox1.Controls.Add(this.tbTragLand);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbTragFax);
            this.groupBox1.Controls.Add(this.tbTragOrt);
            this.groupBox1.Controls.Add(this.label42);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbTragTel);
            this.groupBox1.Controls.Add(this.tbTragPLZ);
            this.groupBox1.Controls.Add(this.label43);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.tbTragHNr);
            this.groupBox1.Controls.Add(this.tbTragZusatz);
            this.groupBox1.Controls.Add(this.tbTragStrasse);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.tbTragMail);
            this.groupBox1.Controls.Add(this.label41);
            resources.ApplyResources(this.groupBox1, "groupBox1");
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
            this.groupBox1.Style.CornerDiameter = 4;
            this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbTragLand
            // 
            this.cbTragLand.DisplayMember = "Text";
            this.cbTragLand.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTragLand.FormattingEnabled = true;
            resources.ApplyResources(this.cbTragLand, "cbTragLand");
            this.cbTragLand.Name = "cbTragLand";
            this.cbTragLand.Sorted = true;
            this.cbTragLand.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.cbTragLand.Tag = "Land";
            this.cbTragLand.SelectedIndexChanged += new System.EventHandler(this.cbTragLand_SelectedIndexChanged);
            // 
            // tbTragLand
            // 
            this.tbTragLand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragLand, "tbTragLand");
            this.tbTragLand.Name = "tbTragLand";
            this.tbTragLand.Tag = "Land";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbTragFax
            // 
            this.tbTragFax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragFax, "tbTragFax");
            this.tbTragFax.Name = "tbTragFax";
            this.tbTragFax.Tag = "Fax";
            // 
            // tbTragOrt
            // 
            this.tbTragOrt.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbTragOrt.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbTragOrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragOrt, "tbTragOrt");
            this.tbTragOrt.Name = "tbTragOrt";
            this.tbTragOrt.Tag = "Ort";
            this.tbTragOrt.Click += new System.EventHandler(this.tb_Click);
            this.tbTragOrt.Enter += new System.EventHandler(this.tb_Enter);
            this.tbTragOrt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_KeyUp);
            this.tbTragOrt.Leave += new System.EventHandler(this.tbTragOrt_Leave);
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbTragTel
            // 
            this.tbTragTel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragTel, "tbTragTel");
            this.tbTragTel.Name = "tbTragTel";
            this.tbTragTel.Tag = "Telefon";
            // 
            // tbTragPLZ
            // 
            this.tbTragPLZ.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbTragPLZ.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbTragPLZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragPLZ, "tbTragPLZ");
            this.tbTragPLZ.Name = "tbTragPLZ";
            this.tbTragPLZ.Tag = "PLZ";
            this.tbTragPLZ.Click += new System.EventHandler(this.tb_Click);
            this.tbTragPLZ.Enter += new System.EventHandler(this.tb_Enter);
            this.tbTragPLZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_KeyUp);
            this.tbTragPLZ.Leave += new System.EventHandler(this.tbTragPLZ_Leave);
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbTragHNr
            // 
            this.tbTragHNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragHNr, "tbTragHNr");
            this.tbTragHNr.Name = "tbTragHNr";
            this.tbTragHNr.Tag = "HNr";
            // 
            // tbTragZusatz
            // 
            this.tbTragZusatz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragZusatz, "tbTragZusatz");
            this.tbTragZusatz.Name = "tbTragZusatz";
            this.tbTragZusatz.Tag = "Zusatz";
            // 
            // tbTragStrasse
            // 
            this.tbTragStrasse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragStrasse, "tbTragStrasse");
            this.tbTragStrasse.Name = "tbTragStrasse";
            this.tbTragStrasse.Tag = "Strasse";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // tbTragMail
            // 
            this.tbTragMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbTragMail, "tbTragMail");
            this.tbTragMail.Name = "tbTragMail";
            this.tbTragMail.Tag = "Mail";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // tabConstructPlaner
            // 
            this.tabConstructPlaner.AttachedControl = this.tabControlPanelConstructPlaner;
            this.tabConstructPlaner.Name = "tabConstructPlaner";
            resources.ApplyResources(this.tabConstructPlaner, "tabConstructPlaner");
            // 
            // tabControlPanelPlaner
            // 
            this.tabControlPanelPlaner.Controls.Add(this.btnImportPlaner);
            this.tabControlPanelPlaner.Controls.Add(this.btnExportPlaner);
            this.tabControlPanelPlaner.Controls.Add(this.label13);
            this.tabControlPanelPlaner.Controls.Add(this.label17);
            this.tabControlPanelPlaner.Controls.Add(this.label23);
            this.tabControlPanelPlaner.Controls.Add(this.tbPlanVName);
            this.tabControlPanelPlaner.Controls.Add(this.tbRemarksPlaner);
            this.tabControlPanelPlaner.Controls.Add(this.labelFltRemark);
            this.tabControlPanelPlaner.Controls.Add(this.tbPlanNName);
            this.tabControlPanelPlaner.Controls.Add(this.cboTitlePlaner);
            this.tabControlPanelPlaner.Controls.Add(this.groupBoxFltAdress);
            resources.ApplyResources(this.tabControlPanelPlaner, "tabControlPanelPlaner");
            this.tabControlPanelPlaner.Name = "tabControlPanelPlaner";
            this.tabControlPanelPlaner.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.tabControlPanelPlaner.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.tabControlPanelPlaner.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelPlaner.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabControlPanelPlaner.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelPlaner.Style.GradientAngle = 90;
            this.tabControlPanelPlaner.TabItem = this.tabPlaner;
            // 
            // btnImportPlaner
            // 
            this.btnImportPlaner.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImportPlaner.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnImportPlaner, "btnImportPlaner");
            this.btnImportPlaner.Name = "btnImportPlaner";
            this.btnImportPlaner.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnImportPlaner.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExportPlaner
            // 
            this.btnExportPlaner.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExportPlaner.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnExportPlaner, "btnExportPlaner");
            this.btnExportPlaner.Name = "btnExportPlaner";
            this.btnExportPlaner.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnExportPlaner.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // tbPlanVName
            // 
            this.tbPlanVName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanVName, "tbPlanVName");
            this.tbPlanVName.Name = "tbPlanVName";
            this.tbPlanVName.Tag = "name";
            // 
            // tbPlanNName
            // 
            this.tbPlanNName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanNName, "tbPlanNName");
            this.tbPlanNName.Name = "tbPlanNName";
            this.tbPlanNName.Tag = "nname";
            // 
            // cboTitlePlaner
            // 
            this.cboTitlePlaner.Items.AddRange(new object[] {
            resources.GetString("cboTitlePlaner.Items"),
            resources.GetString("cboTitlePlaner.Items1"),
            resources.GetString("cboTitlePlaner.Items2")});
            resources.ApplyResources(this.cboTitlePlaner, "cboTitlePlaner");
            this.cboTitlePlaner.Name = "cboTitlePlaner";
            this.cboTitlePlaner.Tag = "title";
            // 
            // groupBoxFltAdress
            // 
            this.groupBoxFltAdress.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxFltAdress.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxFltAdress.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.groupBoxFltAdress.Controls.Add(this.cbPlanLand);
            this.groupBoxFltAdress.Controls.Add(this.tbPlanFax);
            this.groupBoxFltAdress.Controls.Add(this.label39);
            this.groupBoxFltAdress.Controls.Add(this.tbPlanTel);
            this.groupBoxFltAdress.Controls.Add(this.label40);
            this.groupBoxFltAdress.Controls.Add(this.label33);
            this.groupBoxFltAdress.Controls.Add(this.tbPlanLand);
            this.groupBoxFltAdress.Controls.Add(this.label29);
            this.groupBoxFltAdress.Controls.Add(this.tbPlanOrt);
            this.groupBoxFltAdress.Controls.Add(this.tbPlanPLZ);
            this.groupBoxFltAdress.Controls.Add(this.tbPlanHNr);
            this.groupBoxFltAdress.Controls.Add(this.tbPlanZusatz);
            this.groupBoxFltAdress.Controls.Add(this.tbPlanStrasse);
            this.groupBoxFltAdress.Controls.Add(this.label30);
            this.groupBoxFltAdress.Controls.Add(this.label25);
            this.groupBoxFltAdress.Controls.Add(this.label26);
            this.groupBoxFltAdress.Controls.Add(this.label27);
            this.groupBoxFltAdress.Controls.Add(this.tbPlanMail);
            this.groupBoxFltAdress.Controls.Add(this.label38);
            resources.ApplyResources(this.groupBoxFltAdress, "groupBoxFltAdress");
            this.groupBoxFltAdress.Name = "groupBoxFltAdress";
            this.groupBoxFltAdress.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxFltAdress.Style.BackColorGradientAngle = 90;
            this.groupBoxFltAdress.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxFltAdress.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFltAdress.Style.BorderBottomWidth = 1;
            this.groupBoxFltAdress.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxFltAdress.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFltAdress.Style.BorderLeftWidth = 1;
            this.groupBoxFltAdress.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFltAdress.Style.BorderRightWidth = 1;
            this.groupBoxFltAdress.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxFltAdress.Style.BorderTopWidth = 1;
            this.groupBoxFltAdress.Style.CornerDiameter = 4;
            this.groupBoxFltAdress.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxFltAdress.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxFltAdress.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxFltAdress.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxFltAdress.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbPlanLand
            // 
            this.cbPlanLand.DisplayMember = "Text";
            this.cbPlanLand.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPlanLand.FormattingEnabled = true;
            resources.ApplyResources(this.cbPlanLand, "cbPlanLand");
            this.cbPlanLand.Name = "cbPlanLand";
            this.cbPlanLand.Sorted = true;
            this.cbPlanLand.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.cbPlanLand.Tag = "Land";
            this.cbPlanLand.SelectedIndexChanged += new System.EventHandler(this.cbPlanLand_SelectedIndexChanged);
            // 
            // tbPlanFax
            // 
            this.tbPlanFax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanFax, "tbPlanFax");
            this.tbPlanFax.Name = "tbPlanFax";
            this.tbPlanFax.Tag = "Fax";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // tbPlanTel
            // 
            this.tbPlanTel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanTel, "tbPlanTel");
            this.tbPlanTel.Name = "tbPlanTel";
            this.tbPlanTel.Tag = "Telefon";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // tbPlanLand
            // 
            this.tbPlanLand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanLand, "tbPlanLand");
            this.tbPlanLand.Name = "tbPlanLand";
            this.tbPlanLand.Tag = "Land";
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // tbPlanOrt
            // 
            this.tbPlanOrt.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbPlanOrt.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbPlanOrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanOrt, "tbPlanOrt");
            this.tbPlanOrt.Name = "tbPlanOrt";
            this.tbPlanOrt.Tag = "Ort";
            this.tbPlanOrt.Click += new System.EventHandler(this.tb_Click);
            this.tbPlanOrt.Enter += new System.EventHandler(this.tb_Enter);
            this.tbPlanOrt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_KeyUp);
            this.tbPlanOrt.Leave += new System.EventHandler(this.tbPlanOrt_Leave);
            // 
            // tbPlanPLZ
            // 
            this.tbPlanPLZ.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tbPlanPLZ.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tbPlanPLZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanPLZ, "tbPlanPLZ");
            this.tbPlanPLZ.Name = "tbPlanPLZ";
            this.tbPlanPLZ.Tag = "PLZ";
            this.tbPlanPLZ.Click += new System.EventHandler(this.tb_Click);
            this.tbPlanPLZ.Enter += new System.EventHandler(this.tb_Enter);
            this.tbPlanPLZ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_KeyUp);
            this.tbPlanPLZ.Leave += new System.EventHandler(this.tbPlanPLZ_Leave);
            // 
            // tbPlanHNr
            // 
            this.tbPlanHNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanHNr, "tbPlanHNr");
            this.tbPlanHNr.Name = "tbPlanHNr";
            this.tbPlanHNr.Tag = "HNr";
            // 
            // tbPlanZusatz
            // 
            this.tbPlanZusatz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanZusatz, "tbPlanZusatz");
            this.tbPlanZusatz.Name = "tbPlanZusatz";
            this.tbPlanZusatz.Tag = "Zusatz";
            // 
            // tbPlanStrasse
            // 
            this.tbPlanStrasse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanStrasse, "tbPlanStrasse");
            this.tbPlanStrasse.Name = "tbPlanStrasse";
            this.tbPlanStrasse.Tag = "Strasse";
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // tbPlanMail
            // 
            this.tbPlanMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPlanMail, "tbPlanMail");
            this.tbPlanMail.Name = "tbPlanMail";
            this.tbPlanMail.Tag = "Mail";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // tabPlaner
            // 
            this.tabPlaner.AttachedControl = this.tabControlPanelPlaner;
            this.tabPlaner.Name = "tabPlaner";
            resources.ApplyResources(this.tabPlaner, "tabPlaner");
            // 
            // checkBox1
            // 
            this.checkBox1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // buStandardSave
            // 
            this.buStandardSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buStandardSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buStandardSave, "buStandardSave");
            this.buStandardSave.Name = "buStandardSave";
            // 
            // buFromStandard
            // 
            this.buFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buFromStandard, "buFromStandard");
            this.buFromStandard.Name = "buFromStandard";
            // 
            // buCancel
            // 
            this.buCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buCancel, "buCancel");
            this.buCancel.Name = "buCancel";
            this.buCancel.Click += new System.EventHandler(this.buCancel_Click);
            // 
            // buOK
            // 
            this.buOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buOK, "buOK");
            this.buOK.Name = "buOK";
            this.buOK.Click += new System.EventHandler(this.buOK_Click);
            // 
            // ProjektDataInfoDlg
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buCancel;
            this.Controls.Add(this.buOK);
            this.Controls.Add(this.buCancel);
            this.Controls.Add(this.buFromStandard);
            this.Controls.Add(this.buStandardSave);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.tabCont);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjektDataInfoDlg";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ProjektDataInfoDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabCont)).EndInit();
            this.tabCont.ResumeLayout(false);
            this.tabControlPanelBuilder.ResumeLayout(false);
            this.tabControlPanelBuilder.PerformLayout();
            this.groupBoxBldAdress.ResumeLayout(false);
            this.groupBoxBldAdress.PerformLayout();
            this.tabControlPanelProject.ResumeLayout(false);
            this.tabControlPanelProject.PerformLayout();
            this.groupBoxProAdress.ResumeLayout(false);
            this.groupBoxProAdress.PerformLayout();
            this.tabControlPanelConstructPlaner.ResumeLayout(false);
            this.tabControlPanelConstructPlaner.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControlPanelPlaner.ResumeLayout(false);
            this.tabControlPanelPlaner.PerformLayout();
            this.groupBoxFltAdress.ResumeLayout(false);
            this.groupBoxFltAdress.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #region Variablen Deklarationen
        private BeaverDll.Common.ProjectInfoData mInfoData;
        private string mRaltaliaFile;
        private System.Windows.Forms.TextBox txtBoxFileName;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.Label labelProChanged;
        private System.Windows.Forms.Label labelProLastset;
        private System.Windows.Forms.Label labelProRemark;
        private System.Windows.Forms.Label lblproMade;
        private System.Windows.Forms.TextBox tBoxProjName;
        private System.Windows.Forms.TextBox tbProHNr;
        private System.Windows.Forms.TextBox tbProStrasse;
        private System.Windows.Forms.TextBox tbProZusatz;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelProDate;
        private System.Windows.Forms.Label labelProName;
        private System.Windows.Forms.TextBox tbRemarksBuilder;
        private System.Windows.Forms.ComboBox cboTitleBuilder;
        private System.Windows.Forms.Label labelBldRemark;
        private System.Windows.Forms.TextBox tbBauNName;
        private System.Windows.Forms.Label labelBldAdresses;
        private System.Windows.Forms.Label labelBldName;
        private System.Windows.Forms.TextBox tbRemarksPlaner;
        private System.Windows.Forms.Label labelFltRemark;
        private System.Windows.Forms.TextBox tbRemarksConstructor;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.TabControl tabCont;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelProject;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxProAdress;
        private DevComponents.DotNetBar.TabItem tabProject;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelConstructPlaner;
        private DevComponents.DotNetBar.TabItem tabConstructPlaner;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelPlaner;
        private DevComponents.DotNetBar.TabItem tabPlaner;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelBuilder;
        private DevComponents.DotNetBar.TabItem tabBuilder;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxBldAdress;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxFltAdress;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox1;
        public DevComponents.DotNetBar.ButtonX buStandardSave;
        public DevComponents.DotNetBar.ButtonX buFromStandard;
        private DevComponents.DotNetBar.ButtonX buCancel;
        private DevComponents.DotNetBar.ButtonX buOK;
        private System.Windows.Forms.TextBox tbProLand;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbProOrt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbProPLZ;
        private System.Windows.Forms.TextBox tbBauLand;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbBauOrt;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbBauPLZ;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbBauHNr;
        private System.Windows.Forms.TextBox tbBauZusatz;
        private System.Windows.Forms.TextBox tbBauStrasse;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbTragLand;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTragOrt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbTragPLZ;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbTragHNr;
        private System.Windows.Forms.TextBox tbTragZusatz;
        private System.Windows.Forms.TextBox tbTragStrasse;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tbPlanLand;
        private System.Windows.Forms.TextBox tbPlanOrt;
        private System.Windows.Forms.TextBox tbPlanPLZ;
        private System.Windows.Forms.TextBox tbPlanHNr;
        private System.Windows.Forms.TextBox tbPlanZusatz;
        private System.Windows.Forms.TextBox tbPlanStrasse;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tbBauVName;
        private System.Windows.Forms.TextBox tbPlanVName;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tbPlanNName;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox cboTitlePlaner;
        private System.Windows.Forms.TextBox tbTragVName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbTragNName;
        private System.Windows.Forms.ComboBox cboTitleConstructr;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox tbRemarksProj;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tbBauMail;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbBauFax;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox tbBauTel;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox tbProMail;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox tbProFax;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox tbProTel;
        private System.Windows.Forms.Label lbTel;
        private System.Windows.Forms.TextBox tbPlanMail;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox tbPlanFax;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox tbPlanTel;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox tbTragMail;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox tbTragFax;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox tbTragTel;
        private System.Windows.Forms.Label label43;
        private BeaverRes.StringManager mResMan;
        private DevComponents.DotNetBar.ButtonX btnImportFramePlaner;
        private DevComponents.DotNetBar.ButtonX btnExportFramePlaner;
        private DevComponents.DotNetBar.ButtonX btnImportBuilder;
        private DevComponents.DotNetBar.ButtonX btnExportBuilder;
        private DevComponents.DotNetBar.ButtonX btnImportPlaner;
        private DevComponents.DotNetBar.ButtonX btnExportPlaner;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbProLand;
        private MCppLink.NCTreeStructW mTree;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbBauLand;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbPlanLand;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbTragLand;
        private System.Collections.Generic.List<Language> mLanguageList = new System.Collections.Generic.List<Language>();
        private bool mIsLoad = true;
        private Language mAktLangProj;
        private Language mAktLangBau;
        private Language mAktLangPlan;
        private Language mAktLangTrag;
        private string mDefStrLang = "Deutschland";
        #endregion

        #endregion
    }
}
