/*
 * Shows a modal options dialog for a host plugin, collecting a tree selection, an address, four
 * material lists, a short save name and an executable path. The constructor stores the host, its
 * tree and the current storey, building section and layer IDs, builds the controls and fills the
 * selection tree in project mode. The Load handler then creates the project-data dialog that
 * supplies the address choices and fills the combo box, address fields and material lists from it
 * and from the XML manager. mSelComboItem ties the combo box, the address fields and the stored
 * standard together. mTree works through a current node, so every read is preceded by
 * NODE_SetAsCurrent. Callers read the results through the public getters after the dialog closes.
 */
using MCppLink;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using BeaverDll.Common;
using BeaverDll.Forms;


namespace AuftragPlusNet.Forms
{
	/// <summary>
	/// Zusammenfassung für OptionsDlg.
	/// </summary>
	public class OptionsDlg : System.Windows.Forms.Form
	{
		private TabControl tabControl;
		private TabPage tPSelection;
		private TabPage tPMaterial;
		private ElreRel.CalmevexSelectionTreeView TreeViewSeletion;
		private GroupBox gBFirstSelection;
		private CheckBox cbCheckedAll;
		private System.Windows.Forms.CheckBox cbLayer;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Host tree read through a cursor: name and client calls act on whichever node was last
		/// set current.
		/// </summary>
		private MCppLink.NCTreeStructW mTree;
		private Button buCancel;
		private Button buOk;
		private System.Windows.Forms.TabPage tPAdress;
		private System.Windows.Forms.ComboBox comboBoxAdress;
		private System.Windows.Forms.GroupBox gbAdress;
		private System.Windows.Forms.Button buProjektData;
		private System.Windows.Forms.GroupBox gbMaterialGroups;
		private System.Windows.Forms.GroupBox gbNH;
		private System.Windows.Forms.ListView listViewNH;
		private System.Windows.Forms.Button buNH_Add;
		private System.Windows.Forms.Button buNH_Delete;
		private System.Windows.Forms.GroupBox gbKVH;
		private System.Windows.Forms.Button buKVH_delete;
		private System.Windows.Forms.ListView listViewKVH;
		private System.Windows.Forms.GroupBox gbProfil;
		private System.Windows.Forms.Button buProfil_delete;
		private System.Windows.Forms.ListView listViewProfil;
		private System.Windows.Forms.GroupBox gbBSH;
		private System.Windows.Forms.Button buBSH_delete;
		private System.Windows.Forms.ListView listViewBSH;
		private AuftragPlusNet.Options.ListsStringManager mStrMan;
		private System.Windows.Forms.GroupBox gbAdressShow;
		private System.Windows.Forms.Label lbTitel;
		private System.Windows.Forms.Label llFirstName;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.Label lbStreet;
		private System.Windows.Forms.Label lbCountry;
		private System.Windows.Forms.Label lbPLZ;
		private System.Windows.Forms.Label lbTown;
		/// <summary>
		/// Host object supplying the tree, the current storey, building section and layer, and the
		/// project file path.
		/// </summary>
		private VelveRix.IPluginHost mRaltalia;
		/// <summary>
		/// Created in OptionsDlg_Load; FillComboBox and FillAdressField return false until it
		/// exists.
		/// </summary>
		private BeaverDll.Forms.ProjektDataInfoDlg mProjektDataDlg;
		private AuftragPlusNet.Options.XMLManager mXmlMan;
		private Button buFromStandard;
		private Button buAsStandard;
    private Button buProfil_Add;
    private Button buBSH_Add;
    private Button buKVH_Add;
    private Label lbMaterialWarning;
    private GroupBox gbSaveName;
    private TextBox tbSaveName;
    private ToolTip MyToolTip;
    private CheckBox cbUseSelectedAdress;
		private TextBox txtSetStreet;
		private TextBox txtSetTown;
		private TextBox txtSetPLZ;
		private TextBox txtSetName;
		private TextBox txtSetCountry;
		private TextBox txtSetFirstName;
		private TextBox txtSetTitle;
  private TabPage tPElsavia;
  private Button btnPath;
  private TextBox txtElsaviaPath;
  private Label labelElsavia;
		/// <summary>
		/// Address block index: 0 project, 1 builder, 2 planer, 3 structure planer, per
		/// FillComboBox and FillAdressField.
		/// </summary>
		private int mSelComboItem;

		#region --------- Jump to Layer or Project ---------
		/// <summary>
		/// Current IDs are read in the constructor before the tree is built, so the node builders
		/// can colour the matching nodes; -1 matches no node.
		/// </summary>
		private int				mCurrStry		= -1;
		private int				mCurrBldSecID	= -1;
		private int				mCurrLayNum		= -1;
		#endregion

	public OptionsDlg(VelveRix.IPluginHost raltalia, 
			AuftragPlusNet.Options.ListsStringManager strMan,
			AuftragPlusNet.Options.XMLManager xml)
    {
      try
			{
			if (raltalia == null) { return; }
			this.mRaltalia = raltalia;
			this.mTree = raltalia.getNCTreeStruct;
			this.mStrMan = strMan;
			// These IDs must be read before InitTreeViewProject runs, because that method compares
			// node IDs against them.
			mCurrBldSecID = raltalia.getCurrentBulidSection.Id;
			mCurrLayNum = raltalia.getCurrentLayer.LayerNumber;
			mCurrStry = raltalia.getCurrentStorey.StoreyID;
			this.mXmlMan = xml;
			// The stored index is read before InitializeComponent, but the combo box is only
			// filled later in OptionsDlg_Load.
			if (mXmlMan != null)
				mSelComboItem = this.mXmlMan.XMLAdressAttribut;
			
			InitializeComponent();

				// The path is applied after InitializeComponent, because txtElsaviaPath does not
				// exist before that call.
				if (this.mXmlMan != null &&
					this.mXmlMan.ReadElsaviaXml() &&
					this.mXmlMan.GetElsaviaPathNode() != null)
				{
					String sPath = mXmlMan.XMLElsaviaPathAttribut;
					this.txtElsaviaPath.Text = sPath;
				}
			InitTreeViewProject();
      // Selecting the first node only when one exists avoids indexing an empty collection if the
      // project lookup returned false.
      if (TreeViewSeletion.Nodes != null && TreeViewSeletion.Nodes.Count > 0)
        TreeViewSeletion.SelectedNode = TreeViewSeletion.Nodes[0];
      TreeViewSeletion.ExpandAll();

      // The check box captions depend on their Checked state, so they are set once here and again
      // after each click.
      SetBtnTextAll(cbCheckedAll);
			SetBtnTextLayer(cbLayer);

			}
      catch
			{
			}

    }

    /// <summary> 
    /// Die verwendeten Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
      base.Dispose(disposing);
    }

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDlg));
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tPSelection = new System.Windows.Forms.TabPage();
      this.gBFirstSelection = new System.Windows.Forms.GroupBox();
      this.cbLayer = new System.Windows.Forms.CheckBox();
      this.cbCheckedAll = new System.Windows.Forms.CheckBox();
      this.TreeViewSeletion = new ElreRel.CalmevexSelectionTreeView();
      this.tPAdress = new System.Windows.Forms.TabPage();
      this.gbSaveName = new System.Windows.Forms.GroupBox();
      this.tbSaveName = new System.Windows.Forms.TextBox();
      this.gbAdressShow = new System.Windows.Forms.GroupBox();
      this.txtSetStreet = new System.Windows.Forms.TextBox();
      this.txtSetTown = new System.Windows.Forms.TextBox();
      this.txtSetPLZ = new System.Windows.Forms.TextBox();
      this.txtSetName = new System.Windows.Forms.TextBox();
      this.txtSetCountry = new System.Windows.Forms.TextBox();
      this.txtSetFirstName = new System.Windows.Forms.TextBox();
      this.txtSetTitle = new System.Windows.Forms.TextBox();
      this.lbTown = new System.Windows.Forms.Label();
      this.lbPLZ = new System.Windows.Forms.Label();
      this.lbCountry = new System.Windows.Forms.Label();
      this.lbStreet = new System.Windows.Forms.Label();
      this.lbName = new System.Windows.Forms.Label();
      this.llFirstName = new System.Windows.Forms.Label();
      this.lbTitel = new System.Windows.Forms.Label();
      this.buProjektData = new System.Windows.Forms.Button();
      this.gbAdress = new System.Windows.Forms.GroupBox();
      this.cbUseSelectedAdress = new System.Windows.Forms.CheckBox();
      this.comboBoxAdress = new System.Windows.Forms.ComboBox();
      this.tPMaterial = new System.Windows.Forms.TabPage();
      this.gbMaterialGroups = new System.Windows.Forms.GroupBox();
      this.lbMaterialWarning = new System.Windows.Forms.Label();
      this.gbProfil = new System.Windows.Forms.GroupBox();
      this.buProfil_delete = new System.Windows.Forms.Button();
      this.buProfil_Add = new System.Windows.Forms.Button();
      this.listViewProfil = new System.Windows.Forms.ListView();
      this.gbBSH = new System.Windows.Forms.GroupBox();
      this.buBSH_delete = new System.Windows.Forms.Button();
      this.buBSH_Add = new System.Windows.Forms.Button();
      this.listViewBSH = new System.Windows.Forms.ListView();
      this.gbKVH = new System.Windows.Forms.GroupBox();
      this.buKVH_delete = new System.Windows.Forms.Button();
      this.buKVH_Add = new System.Windows.Forms.Button();
      this.listViewKVH = new System.Windows.Forms.ListView();
      this.gbNH = new System.Windows.Forms.GroupBox();
      this.buNH_Delete = new System.Windows.Forms.Button();
      this.buNH_Add = new System.Windows.Forms.Button();
      this.listViewNH = new System.Windows.Forms.ListView();
      this.tPElsavia = new System.Windows.Forms.TabPage();
      this.btnPath = new System.Windows.Forms.Button();
      this.txtElsaviaPath = new System.Windows.Forms.TextBox();
      this.labelElsavia = new System.Windows.Forms.Label();
      this.buCancel = new System.Windows.Forms.Button();
      this.buOk = new System.Windows.Forms.Button();
      this.buFromStandard = new System.Windows.Forms.Button();
      this.buAsStandard = new System.Windows.Forms.Button();
      this.MyToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.tabControl.SuspendLayout();
      this.tPSelection.SuspendLayout();
      this.gBFirstSelection.SuspendLayout();
      this.tPAdress.SuspendLayout();
      this.gbSaveName.SuspendLayout();
      this.gbAdressShow.SuspendLayout();
      this.gbAdress.SuspendLayout();
      this.tPMaterial.SuspendLayout();
      this.gbMaterialGroups.SuspendLayout();
      this.gbProfil.SuspendLayout();
      this.gbBSH.SuspendLayout();
      this.gbKVH.SuspendLayout();
      this.gbNH.SuspendLayout();
      this.tPElsavia.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      resources.ApplyResources(this.tabControl, "tabControl");
      this.tabControl.Controls.Add(this.tPSelection);
      this.tabControl.Controls.Add(this.tPAdress);
      this.tabControl.Controls.Add(this.tPMaterial);
      this.tabControl.Controls.Add(this.tPElsavia);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      // 
      // tPSelection
      // 
      this.tPSelection.Controls.Add(this.gBFirstSelection);
      resources.ApplyResources(this.tPSelection, "tPSelection");
      this.tPSelection.Name = "tPSelection";
      // 
      // gBFirstSelection
      // 
      this.gBFirstSelection.Controls.Add(this.cbLayer);
      this.gBFirstSelection.Controls.Add(this.cbCheckedAll);
      this.gBFirstSelection.Controls.Add(this.TreeViewSeletion);
      resources.ApplyResources(this.gBFirstSelection, "gBFirstSelection");
      this.gBFirstSelection.Name = "gBFirstSelection";
      this.gBFirstSelection.TabStop = false;
      // 
      // cbLayer
      // 
      resources.ApplyResources(this.cbLayer, "cbLayer");
      this.cbLayer.Name = "cbLayer";
      this.cbLayer.Click += new System.EventHandler(this.cbLayer_Click);
      // 
      // cbCheckedAll
      // 
      resources.ApplyResources(this.cbCheckedAll, "cbCheckedAll");
      this.cbCheckedAll.Name = "cbCheckedAll";
      this.cbCheckedAll.Click += new System.EventHandler(this.cbCheckedAll_Click);
      // 
      // TreeViewSeletion
      // 
      resources.ApplyResources(this.TreeViewSeletion, "TreeViewSeletion");
      this.TreeViewSeletion.AllowCollapsing = false;
      this.TreeViewSeletion.CheckBoxes = true;
      this.TreeViewSeletion.Name = "TreeViewSeletion";
      this.TreeViewSeletion.ShowLines = false;
      this.TreeViewSeletion.ShowPlusMinus = false;
      this.TreeViewSeletion.ShowRootLines = false;
      // 
      // tPAdress
      // 
      this.tPAdress.Controls.Add(this.gbSaveName);
      this.tPAdress.Controls.Add(this.gbAdressShow);
      this.tPAdress.Controls.Add(this.buProjektData);
      this.tPAdress.Controls.Add(this.gbAdress);
      resources.ApplyResources(this.tPAdress, "tPAdress");
      this.tPAdress.Name = "tPAdress";
		  // 
      // gbSaveName
      // 
      this.gbSaveName.Controls.Add(this.tbSaveName);
      resources.ApplyResources(this.gbSaveName, "gbSaveName");
      this.gbSaveName.Name = "gbSaveName";
      this.gbSaveName.TabStop = false;
      // 
      // tbSaveName
      // 
      resources.ApplyResources(this.tbSaveName, "tbSaveName");
      this.tbSaveName.Name = "tbSaveName";
      this.MyToolTip.SetToolTip(this.tbSaveName, resources.GetString("tbSaveName.ToolTip"));
      this.tbSaveName.Leave += new System.EventHandler(this.tbSaveName_Leave);
		  // 
      // gbAdressShow
      // 
      resources.ApplyResources(this.gbAdressShow, "gbAdressShow");
      this.gbAdressShow.Controls.Add(this.txtSetStreet);
      this.gbAdressShow.Controls.Add(this.txtSetTown);
      this.gbAdressShow.Controls.Add(this.txtSetPLZ);
      this.gbAdressShow.Controls.Add(this.txtSetName);
      this.gbAdressShow.Controls.Add(this.txtSetCountry);
      this.gbAdressShow.Controls.Add(this.txtSetFirstName);
      this.gbAdressShow.Controls.Add(this.txtSetTitle);
      this.gbAdressShow.Controls.Add(this.lbTown);
      this.gbAdressShow.Controls.Add(this.lbPLZ);
      this.gbAdressShow.Controls.Add(this.lbCountry);
      this.gbAdressShow.Controls.Add(this.lbStreet);
      this.gbAdressShow.Controls.Add(this.lbName);
      this.gbAdressShow.Controls.Add(this.llFirstName);
      this.gbAdressShow.Controls.Add(this.lbTitel);
      this.gbAdressShow.Name = "gbAdressShow";
      this.gbAdressShow.TabStop = false;
      // 
      // txtSetStreet
      // 
      resources.ApplyResources(this.txtSetStreet, "txtSetStreet");
      this.txtSetStreet.Name = "txtSetStreet";
      // 
      // txtSetTown
      // 
      resources.ApplyResources(this.txtSetTown, "txtSetTown");
      this.txtSetTown.Name = "txtSetTown";
      // 
      // txtSetPLZ
      // 
      resources.ApplyResources(this.txtSetPLZ, "txtSetPLZ");
      this.txtSetPLZ.Name = "txtSetPLZ";
      // 
      // txtSetName
      // 
      resources.ApplyResources(this.txtSetName, "txtSetName");
      this.txtSetName.Name = "txtSetName";
      // 
      // txtSetCountry
      // 
      resources.ApplyResources(this.txtSetCountry, "txtSetCountry");
      this.txtSetCountry.Name = "txtSetCountry";
      // 
      // txtSetFirstName
      // 
      resources.ApplyResources(this.txtSetFirstName, "txtSetFirstName");
      this.txtSetFirstName.Name = "txtSetFirstName";
      // 
      // txtSetTitle
      // 
      resources.ApplyResources(this.txtSetTitle, "txtSetTitle");
      this.txtSetTitle.Name = "txtSetTitle";
      // 
      // lbTown
      // 
      resources.ApplyResources(this.lbTown, "lbTown");
      this.lbTown.Name = "lbTown";
      // 
      // lbPLZ
      // 
      resources.ApplyResources(this.lbPLZ, "lbPLZ");
      this.lbPLZ.Name = "lbPLZ";
      // 
      // lbCountry
      // 
      resources.ApplyResources(this.lbCountry, "lbCountry");
      this.lbCountry.Name = "lbCountry";
      // 
      // lbStreet
      // 
      resources.ApplyResources(this.lbStreet, "lbStreet");
      this.lbStreet.Name = "lbStreet";
      // 
      // lbName
      // 
      resources.ApplyResources(this.lbName, "lbName");
      this.lbName.Name = "lbName";
      // 
      // llFirstName
      // 
      resources.ApplyResources(this.llFirstName, "llFirstName");
      this.llFirstName.Name = "llFirstName";
      // 
      // lbTitel
      // 
      resources.ApplyResources(this.lbTitel, "lbTitel");
      this.lbTitel.Name = "lbTitel";
      // 
      // buProjektData
      // 
      resources.ApplyResources(this.buProjektData, "buProjektData");
      this.buProjektData.Name = "buProjektData";
      this.buProjektData.Click += new System.EventHandler(this.buProjektData_Click);
      // 
      // gbAdress
      // 
      resources.ApplyResources(this.gbAdress, "gbAdress");
      this.gbAdress.Controls.Add(this.cbUseSelectedAdress);
      this.gbAdress.Controls.Add(this.comboBoxAdress);
      this.gbAdress.Name = "gbAdress";
      this.gbAdress.TabStop = false;
      // 
      // cbUseSelectedAdress
      // 
      resources.ApplyResources(this.cbUseSelectedAdress, "cbUseSelectedAdress");
      this.cbUseSelectedAdress.Checked = true;
      this.cbUseSelectedAdress.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbUseSelectedAdress.Name = "cbUseSelectedAdress";
      this.cbUseSelectedAdress.UseVisualStyleBackColor = true;
      this.cbUseSelectedAdress.CheckedChanged += new System.EventHandler(this.cbUseSelectedAdress_CheckedChanged);
      // 
      // comboBoxAdress
      // 
      this.comboBoxAdress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.comboBoxAdress, "comboBoxAdress");
      this.comboBoxAdress.Name = "comboBoxAdress";
      this.comboBoxAdress.SelectedIndexChanged += new System.EventHandler(this.comboBoxAdress_SelectedIndexChanged);
      // 
      // tPMaterial
      // 
      this.tPMaterial.Controls.Add(this.gbMaterialGroups);
      resources.ApplyResources(this.tPMaterial, "tPMaterial");
      this.tPMaterial.Name = "tPMaterial";
      // 
      // gbMaterialGroups
      // 
      resources.ApplyResources(this.gbMaterialGroups, "gbMaterialGroups");
      this.gbMaterialGroups.Controls.Add(this.lbMaterialWarning);
      this.gbMaterialGroups.Controls.Add(this.gbProfil);
      this.gbMaterialGroups.Controls.Add(this.gbBSH);
      this.gbMaterialGroups.Controls.Add(this.gbKVH);
      this.gbMaterialGroups.Controls.Add(this.gbNH);
      this.gbMaterialGroups.Name = "gbMaterialGroups";
      this.gbMaterialGroups.TabStop = false;
      // 
      // lbMaterialWarning
      // 
      this.lbMaterialWarning.ForeColor = System.Drawing.Color.Red;
      resources.ApplyResources(this.lbMaterialWarning, "lbMaterialWarning");
      this.lbMaterialWarning.Name = "lbMaterialWarning";
      // 
      // gbProfil
      // 
      this.gbProfil.Controls.Add(this.buProfil_delete);
      this.gbProfil.Controls.Add(this.buProfil_Add);
      this.gbProfil.Controls.Add(this.listViewProfil);
      resources.ApplyResources(this.gbProfil, "gbProfil");
      this.gbProfil.Name = "gbProfil";
      this.gbProfil.TabStop = false;
      // 
      // buProfil_delete
      // 
      resources.ApplyResources(this.buProfil_delete, "buProfil_delete");
      this.buProfil_delete.Name = "buProfil_delete";
      this.buProfil_delete.Click += new System.EventHandler(this.bu_Delete_Click);
      // 
      // buProfil_Add
      // 
      resources.ApplyResources(this.buProfil_Add, "buProfil_Add");
      this.buProfil_Add.Name = "buProfil_Add";
      this.buProfil_Add.Click += new System.EventHandler(this.bu_AddMaterial_Click);
      // 
      // listViewProfil
      // 
      resources.ApplyResources(this.listViewProfil, "listViewProfil");
      this.listViewProfil.Name = "listViewProfil";
      this.listViewProfil.Sorting = System.Windows.Forms.SortOrder.Ascending;
		  this.listViewProfil.UseCompatibleStateImageBehavior = false;
      this.listViewProfil.View = System.Windows.Forms.View.List;
      this.listViewProfil.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
      this.listViewProfil.Click += new System.EventHandler(this.listView_Click);
      // 
      // gbBSH
      // 
      this.gbBSH.Controls.Add(this.buBSH_delete);
      this.gbBSH.Controls.Add(this.buBSH_Add);
      this.gbBSH.Controls.Add(this.listViewBSH);
      resources.ApplyResources(this.gbBSH, "gbBSH");
      this.gbBSH.Name = "gbBSH";
      this.gbBSH.TabStop = false;
      // 
      // buBSH_delete
      // 
      resources.ApplyResources(this.buBSH_delete, "buBSH_delete");
      this.buBSH_delete.Name = "buBSH_delete";
      this.buBSH_delete.Click += new System.EventHandler(this.bu_Delete_Click);
      // 
      // buBSH_Add
      // 
      resources.ApplyResources(this.buBSH_Add, "buBSH_Add");
      this.buBSH_Add.Name = "buBSH_Add";
      this.buBSH_Add.Click += new System.EventHandler(this.bu_AddMaterial_Click);
      // 
      // listViewBSH
      // 
      resources.ApplyResources(this.listViewBSH, "listViewBSH");
      this.listViewBSH.Name = "listViewBSH";
      this.listViewBSH.Sorting = System.Windows.Forms.SortOrder.Ascending;
		  this.listViewBSH.UseCompatibleStateImageBehavior = false;
      this.listViewBSH.View = System.Windows.Forms.View.List;
      this.listViewBSH.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
      this.listViewBSH.Click += new System.EventHandler(this.listView_Click);
      // 
      // gbKVH
      // 
      this.gbKVH.Controls.Add(this.buKVH_delete);
      this.gbKVH.Controls.Add(this.buKVH_Add);
      this.gbKVH.Controls.Add(this.listViewKVH);
      resources.ApplyResources(this.gbKVH, "gbKVH");
      this.gbKVH.Name = "gbKVH";
      this.gbKVH.TabStop = false;
      // 
      // buKVH_delete
      // 
      resources.ApplyResources(this.buKVH_delete, "buKVH_delete");
      this.buKVH_delete.Name = "buKVH_delete";
      this.buKVH_delete.Click += new System.EventHandler(this.bu_Delete_Click);
      // 
      // buKVH_Add
      // 
      resources.ApplyResources(this.buKVH_Add, "buKVH_Add");
      this.buKVH_Add.Name = "buKVH_Add";
      this.buKVH_Add.Click += new System.EventHandler(this.bu_AddMaterial_Click);
      // 
      // listViewKVH
      // 
      resources.ApplyResources(this.listViewKVH, "listViewKVH");
      this.listViewKVH.Name = "listViewKVH";
      this.listViewKVH.Sorting = System.Windows.Forms.SortOrder.Ascending;
		  this.listViewKVH.UseCompatibleStateImageBehavior = false;
      this.listViewKVH.View = System.Windows.Forms.View.List;
      this.listViewKVH.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
      this.listViewKVH.Click += new System.EventHandler(this.listView_Click);
      // 
      // gbNH
      // 
      this.gbNH.Controls.Add(this.buNH_Delete);
      this.gbNH.Controls.Add(this.buNH_Add);
      this.gbNH.Controls.Add(this.listViewNH);
      resources.ApplyResources(this.gbNH, "gbNH");
      this.gbNH.Name = "gbNH";
      this.gbNH.TabStop = false;
      // 
      // buNH_Delete
      // 
      resources.ApplyResources(this.buNH_Delete, "buNH_Delete");
      this.buNH_Delete.Name = "buNH_Delete";
      this.buNH_Delete.Click += new System.EventHandler(this.bu_Delete_Click);
      // 
      // buNH_Add
      // 
      resources.ApplyResources(this.buNH_Add, "buNH_Add");
      this.buNH_Add.Name = "buNH_Add";
      this.buNH_Add.Click += new System.EventHandler(this.bu_AddMaterial_Click);
      // 
      // listViewNH
      // 
      resources.ApplyResources(this.listViewNH, "listViewNH");
      this.listViewNH.Name = "listViewNH";
      this.listViewNH.Sorting = System.Windows.Forms.SortOrder.Ascending;
		  this.listViewNH.UseCompatibleStateImageBehavior = false;
      this.listViewNH.View = System.Windows.Forms.View.List;
      this.listViewNH.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
      this.listViewNH.Click += new System.EventHandler(this.listView_Click);
      // 
      // tPElsavia
      // 
      this.tPElsavia.Controls.Add(this.btnPath);
      this.tPElsavia.Controls.Add(this.txtElsaviaPath);
      this.tPElsavia.Controls.Add(this.labelElsavia);
      resources.ApplyResources(this.tPElsavia, "tPElsavia");
      this.tPElsavia.Name = "tPElsavia";
      this.tPElsavia.UseVisualStyleBackColor = true;
      // 
      // btnPath
      // 
      resources.ApplyResources(this.btnPath, "btnPath");
      this.btnPath.Name = "btnPath";
      this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
      // 
      // txtElsaviaPath
      // 
      resources.ApplyResources(this.txtElsaviaPath, "txtElsaviaPath");
      this.txtElsaviaPath.Name = "txtElsaviaPath";
      // 
      // labelElsavia
      // 
      resources.ApplyResources(this.labelElsavia, "labelElsavia");
      this.labelElsavia.Name = "labelElsavia";
      // 
      // buCancel
      // 
      resources.ApplyResources(this.buCancel, "buCancel");
      this.buCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buCancel.Name = "buCancel";
      // 
      // buOk
      // 
      resources.ApplyResources(this.buOk, "buOk");
      this.buOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buOk.Name = "buOk";
      // 
      // buFromStandard
      // 
      resources.ApplyResources(this.buFromStandard, "buFromStandard");
      this.buFromStandard.Name = "buFromStandard";
      this.buFromStandard.Click += new System.EventHandler(this.buFromStandard_Click);
      // 
      // buAsStandard
      // 
      resources.ApplyResources(this.buAsStandard, "buAsStandard");
      this.buAsStandard.Name = "buAsStandard";
      this.buAsStandard.Click += new System.EventHandler(this.buAsStandard_Click);
      // 
      // OptionsDlg
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.buFromStandard);
      this.Controls.Add(this.buAsStandard);
      this.Controls.Add(this.buOk);
      this.Controls.Add(this.buCancel);
      this.Controls.Add(this.tabControl);
      this.Name = "OptionsDlg";
      this.Load += new System.EventHandler(this.OptionsDlg_Load);
      this.tabControl.ResumeLayout(false);
      this.tPSelection.ResumeLayout(false);
      this.gBFirstSelection.ResumeLayout(false);
      this.tPAdress.ResumeLayout(false);
      this.gbSaveName.ResumeLayout(false);
      this.gbSaveName.PerformLayout();
      this.gbAdressShow.ResumeLayout(false);
      this.gbAdressShow.PerformLayout();
      this.gbAdress.ResumeLayout(false);
      this.gbAdress.PerformLayout();
      this.tPMaterial.ResumeLayout(false);
      this.gbMaterialGroups.ResumeLayout(false);
      this.gbProfil.ResumeLayout(false);
      this.gbBSH.ResumeLayout(false);
      this.gbKVH.ResumeLayout(false);
      this.gbNH.ResumeLayout(false);
      this.tPElsavia.ResumeLayout(false);
      this.tPElsavia.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    private void OptionsDlg_Load(object sender, System.EventArgs e)
    {
      try
			{
			if (mTree == null) { return; }
			// Node 0 is made current first so the layers client ID is looked up from the root.
			if (!mTree.NODE_SetAsCurrent(0)) { return; }
			int nId = mTree.NODE_ClientGetID((int)eTREECLIENTS.TC_Layers);
			if (!mTree.NODE_SetAsCurrent(nId)) { return; }
			// Without any layer client, layer mode is switched off and unchecked, so the tree
			// stays in project mode.
			if (mTree.NODE_ClientGetCnt() < 1) 
			{ 
				cbLayer.Enabled = false; 
				cbLayer.Checked = false;
			}
			else
			{
				cbLayer.Enabled = true;
			}
			if (mRaltalia == null || mTree == null) { return; }
			VelveRix.IPath iPath = mRaltalia.getPath();
			// The project-data dialog is built from the host's project file; the combo box and
			// address fields below read their data from it, so it must come first.
			this.mProjektDataDlg = new ProjektDataInfoDlg(iPath.GetRaltaliaFile(),mTree);
			FillComboBox();
			FillAdressField();
			FillMaterialListFields();
			ShowDeleteBuMaterial();
			lbMaterialWarning.Visible = false;

			// The save name is set last, from the project file name, and is trimmed to the allowed
			// form.
			SetSaveName();
			
			}
      catch (Exception ex)
			{
			string str = ex.Message;
			}

    }
		//==========
		private bool InitTreeViewProject()
		{
			try
			{
			if (mTree == null) { return false; }
			if (!mTree.NODE_SetAsCurrent(0)) { return false; }
			// The same type value is passed as both bounds, so only IDs of that one type under the
			// root are returned; 80002 then selects the children.
			int nIdStar = 80001;
			longArrayW miE = mTree.BOUGH_GetTreeIDArray(0,nIdStar,nIdStar);
			if (miE == null || miE.Count < 1) { return false; }
			// The tree is cleared only after the top-level lookup succeeded, so a failed lookup
			// leaves the previous nodes in place.
			this.TreeViewSeletion.Nodes.Clear();
			nIdStar = 80002;
			for (int i = 0; i < miE.Count; i ++)
			{

				int id = miE.ItemVal(i);
				// NODE_GetName reads the current node, so each ID is made current before its name
				// is read.
				if (!mTree.NODE_SetAsCurrent(id)) { continue; }
				string name = mTree.NODE_GetName();
				longArrayW miI = mTree.BOUGH_GetTreeIDArray(id,nIdStar,nIdStar);
				// Top-level entries without any child of the second type are left out of the tree.
				if (miI == null || miI.Count < 1) { continue; }
				TreeNode tNode = new TreeNode(name);
				// In project mode Tag holds the tree node ID. In layer mode it holds the client
				// index instead, so readers must check getIsLayer.
				tNode.Tag = id;
				if(id == mCurrStry) { tNode.ForeColor = Color.Blue; }

				// Child nodes are attached before the parent is added; the parent is added
				// whenever AddSubNodesToNode completes without an exception.
				if(AddSubNodesToNode(ref tNode,miI,false))
				this.TreeViewSeletion.Nodes.Add(tNode);
			}
			this.TreeViewSeletion.CheckAllNodes(true);

			return true;
			}
			catch
			{
				return false;
			}
		}
		//==========
		private void InitTreeViewLayers()
		{
			try
			{
			if (mTree == null || !mTree.NODE_SetAsCurrent(0)) { return; }
			// Layer mode lists the children of the layers client as a flat list without sub nodes.
			int nIdStar = mTree.NODE_ClientGetID((int)eTREECLIENTS.TC_Layers);
			if (!mTree.NODE_SetAsCurrent(nIdStar)) { return; }
			int cnt = mTree.NODE_ClientGetCnt();
			if (cnt < 1) { return; }
			this.TreeViewSeletion.Nodes.Clear();

			for (int i = 0; i < cnt; i++)
			{

				// A negative return means that client index could not be made current, so it is
				// skipped.
				int nID = mTree.NODE_ClientSetAsCurrent(i);
				if(nID < 0) { continue; }
				TreeNode tNode = new TreeNode(mTree.NODE_GetName());
				// Tag is the loop index, which is compared with mCurrLayNum; the layer number is
				// therefore taken as the client index.
				tNode.Tag = i;
				if(i == mCurrLayNum) { tNode.ForeColor = Color.Red; }
				this.TreeViewSeletion.Nodes.Add(tNode);
			}

			}
			catch
			{
			}

		}

		//==========
		private bool AddSubNodesToNode(ref TreeNode node, longArrayW ids, bool isLayer)
		{
			try
			{
			if (node == null || mTree == null) { return false; }

			for (int i = 0; i < ids.Count; i ++)
			{

				int nId = ids.ItemVal(i);
				if(!mTree.NODE_SetAsCurrent(nId)) { continue; }
				TreeNode tNode = new TreeNode(mTree.NODE_GetName());
				tNode.Tag = nId;
				if(nId == mCurrBldSecID) { tNode.ForeColor = Color.Red; }
				node.Nodes.Add(tNode);
			}
			return true;
			}
			catch
			{
				return false;
			}
		}
		//========
		private void cbCheckedAll_Click(object sender, System.EventArgs e)
		{
		  // The Click event arrives after Checked has toggled, so caption and node checks follow
		  // the new state.
		  SetBtnTextAll(cbCheckedAll);
			TreeViewSeletion.CheckAllNodes(cbCheckedAll.Checked);
		}
		//========
		private void cbLayer_Click(object sender, System.EventArgs e)
		{
			try
			{
			// Switching mode rebuilds the whole tree, then reapplies the all/none choice, so the
			// check state survives the switch.
			if (cbLayer.Checked)
			{
				InitTreeViewLayers();
			}
			else
			{
				InitTreeViewProject();
			}
			TreeViewSeletion.ExpandAll();
			TreeViewSeletion.CheckAllNodes(cbCheckedAll.Checked);
			SetBtnTextLayer(cbLayer);
			}
			catch
			{
			}
		}
		//========
		private void SetBtnTextAll(CheckBox box)
		{
      if (mStrMan == null) { return; }
			// When unchecked, the caption is the "all" string; when checked, it is the "nothing"
			// string.
			if (box.Checked == false)
				box.Text = mStrMan.FindStringByKey("all");
			else
				box.Text = mStrMan.FindStringByKey("nothing");

		}
		//========
		private void SetBtnTextLayer(CheckBox box)
		{
      if (mStrMan == null) { return; }
			if (box.Checked == false)
				box.Text = mStrMan.FindStringByKey("Layer");
			else
				box.Text = mStrMan.FindStringByKey("BuiltSec");

		}
		//========
		public System.Windows.Forms.TreeNodeCollection TreeViewNodeCollection
		{
			get
			{
				return this.TreeViewSeletion.Nodes;
			}
		}

		public bool getIsLayer
		{
			get
			{
				return this.cbLayer.Checked;
			}
		}

		private bool SetSaveName()
		{
			try
			{
			if (mRaltalia == null) { return false; }
			VelveRix.IPath iPath = mRaltalia.getPath();
			// Takes the project file name without folder or extension, e.g. "Hall-A 17 new", then
			// trims it.
			this.tbSaveName.Text = System.IO.Path.GetFileNameWithoutExtension(iPath.GetRaltaliaFile());
			return TrimSaveName();
			}
			catch
			{
				return false;
			}
		}

		public string getSaveName
		{
			get
			{
				return this.tbSaveName.Text;
			}
		}

		//===========
		private void tbSaveName_Leave(object sender, System.EventArgs e)
		{
			TrimSaveName();  
		}

		//=========
		private bool TrimSaveName()
		{
			try
			{
			string[] specialCharacters = {" ","+","-","/","*","#","~"};
			string text = this.tbSaveName.Text;
			string empty = "";
			foreach (string replace in specialCharacters)
			{
				text = text.Replace(replace, empty);
			}
			if (text.Length < 8)	{ return true; }
			string saveName = text.Remove(8);
			this.tbSaveName.Text = saveName;
			return true;
			}
			catch
			{
				return false;
			}
		}
		//===========
		private bool FillComboBox()
		{
			try
			{
			if (this.mProjektDataDlg == null) { return false; }
			BeaverDll.Common.ProjectInfoData projInfo = this.mProjektDataDlg.getProjektData;
			if (projInfo == null) { return false; }
			// Items are added in the fixed order 0 to 3, which FillAdressField's switch relies on.
			this.comboBoxAdress.Items.Clear();
			this.comboBoxAdress.Items.Add(projInfo.mProjInfo.msName			+ " (" + this.mStrMan.FindStringByKey("Projekt") + ")");
			this.comboBoxAdress.Items.Add(projInfo.mBuilderInfo.msName		+ " (" + this.mStrMan.FindStringByKey("Bauherr") + ")");
			this.comboBoxAdress.Items.Add(projInfo.mPlanerInfo.msName			+ " (" + this.mStrMan.FindStringByKey("Planer") + ")");
			this.comboBoxAdress.Items.Add(projInfo.mStructurePlanerInfo.msName	+ " (" + this.mStrMan.FindStringByKey("Construct") + ")");
			// Setting SelectedIndex raises SelectedIndexChanged, which stores the index again and
			// refills the address fields. An index outside -1..3 throws, and the method then
			// returns false.
			this.comboBoxAdress.SelectedIndex = this.mSelComboItem;
			return true;
			}
			catch
			{
				return false;
			}
		}

		private bool FillAdressField()
		{
			try
			{
			if (this.mProjektDataDlg == null) { return false; }
			BeaverDll.Common.ProjectInfoData projInfo = this.mProjektDataDlg.getProjektData;
			if (projInfo == null) { return false; }
			BeaverDll.Common.DataBlock dataBlock = null;
			switch (this.mSelComboItem)
			{
				// Any index other than 1 to 3, including -1, shows the project block.
				default:
				case 0:
					dataBlock = projInfo.mProjInfo;
					break;
				case 1:
					dataBlock = projInfo.mBuilderInfo;
					break;
				case 2:
					dataBlock = projInfo.mPlanerInfo;
					break;
				case 3:
					dataBlock = projInfo.mStructurePlanerInfo;
					break;
			}
			if (dataBlock == null) { return false; }
			this.txtSetTitle.Text = dataBlock.msTitle;
			this.txtSetFirstName.Text = dataBlock.msName;
			this.txtSetName.Text = dataBlock.msNName;
			// Street and house number are joined with a single space into one field.
			this.txtSetStreet.Text = dataBlock.msStrasse + " " + dataBlock.msHNr;
			this.txtSetCountry.Text = dataBlock.msLand;
			this.txtSetPLZ .Text = dataBlock.msPLZ;
			this.txtSetTown.Text = dataBlock.msOrt;
			return true;
			}
			catch
			{
				return false;
			}
		}
		//==========
		private void buProjektData_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.mProjektDataDlg == null) { return; }
				// The project data is shown modally; this dialog keeps using the same instance
				// afterwards.
				this.mProjektDataDlg.SetVisibleButtons(false,false);
				this.mProjektDataDlg.ShowDialog();
			}
			catch
			{
			}
		}
		//=========
		private void comboBoxAdress_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Keeps mSelComboItem in step with the combo box, so buAsStandard saves the visible
			// choice.
			this.mSelComboItem  = this.comboBoxAdress.SelectedIndex;
			FillAdressField();
		}

		public string getTitle
		{
			get
			{
				return this.txtSetTitle.Text;
			}
		}

		public string getFirstName
		{
			get
			{
				return this.txtSetFirstName.Text;
			}
		}

		public string getName
		{
			get
			{
				return this.txtSetName.Text;
			}
		}

		public string getStreet
		{
			get
			{
				return this.txtSetStreet.Text;
			}
		}

		public string getCountry
		{
			get
			{
				return this.txtSetCountry.Text;
			}
		}

		public string getPLZ
		{
			get
			{
				return this.txtSetPLZ.Text;
			}
		}

		public string getTown
		{
			get
			{
				return this.txtSetTown.Text;
			}
		}
		//=======================
		private bool ShowDeleteBuMaterial()
		{
			try
			{
			bool isShow = false;
			// A delete button is enabled only while its own list has a selection and the focus.
			// During Load no list is focused, so all four start disabled.
			if (listViewNH.SelectedItems.Count > 0 && listViewNH.Focused)
				isShow = true;
			else
				isShow = false;
			buNH_Delete.Enabled = isShow;
			if (listViewBSH.SelectedItems.Count > 0 && listViewBSH.Focused)
				isShow = true;
			else
				isShow = false;
			buBSH_delete.Enabled = isShow;
			if (listViewKVH.SelectedItems.Count > 0 && listViewKVH.Focused)
				isShow = true;
			else
				isShow = false;
			buKVH_delete.Enabled = isShow;
			if (listViewProfil.SelectedItems.Count > 0 && listViewProfil.Focused)
				isShow = true;
			else
				isShow = false;
			buProfil_delete.Enabled = isShow;
			return true;
			}
			catch
			{
				return false;
			}

		}
		//=============
		private bool FillMaterialListFields()
		{
			try
			{
				if (this.mXmlMan == null) { return false; }
				XmlNode mNodeMat = this.mXmlMan.GetMaterialGroupNode();
				if (mNodeMat == null) { return false; }
				// Each child element named NH, BSH, KVH or PROFIL fills its list from its
				// attribute values. Other element names are ignored.
				foreach (XmlNode materialNode in mNodeMat.ChildNodes)
				{
				ListView list = null;
				switch (materialNode.LocalName)
				{
					case "NH":
							 list =	this.listViewNH;
							 break;
					case "BSH":
							 list =	this.listViewBSH;
							 break;
					case "KVH":
							 list =	this.listViewKVH;
							 break;
					case "PROFIL":
							 list =	this.listViewProfil;
							 break;
				}
				if (list != null) 
				{
					// A list is cleared only if its element is present; a list without a matching
					// element keeps its current items.
					list.Items.Clear(); 
					foreach (XmlAttribute attrib in materialNode.Attributes)
					{
					list.Items.Add(attrib.Value); 
					}
					list.Refresh();
				}
				}
				return true;
			}
			catch
			{
				return false;
			}
		}
		//=========
		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowDeleteBuMaterial();
		}
		//=========
		private void bu_Delete_Click(object sender, System.EventArgs e)
		{
			try
			{
				Button bu = sender as Button;
				if (bu == null) { return; }
				ListView list = null;
				string name = bu.Name;
				// The list is chosen by the button's Name set in InitializeComponent, so renaming
				// a button there breaks this mapping.
				switch (name)
				{
				case "buNH_Delete":
					list = this.listViewNH;
					break;
				case "buKVH_delete":
					list = this.listViewKVH;
					break;
				case "buBSH_delete":
					list = this.listViewBSH;
					break;
				case "buProfil_delete":
					list = this.listViewProfil;
					break;
				default:
					return;
				}
				if (list == null) { return; } 
				
				foreach (ListViewItem item in list.SelectedItems)
					item.Remove();
				list.Refresh();
			}
			catch
			{
			}
		}
		//==========
		private void listView_Click(object sender, System.EventArgs e)
		{
			this.lbMaterialWarning.Visible = false;
			ListView list = sender as ListView;
			if (list == null) { return; }
			// Clearing the selection in the other three lists keeps at most one list selected, so
			// only one delete button can be enabled.
			ListView[] lists = {this.listViewNH,this.listViewBSH,this.listViewKVH,this.listViewProfil};
			foreach (ListView thisList in lists)
			{
				if (!list.Equals(thisList)) 
				{
					thisList.SelectedItems.Clear(); 
					thisList.Refresh();
				}
			}
			ShowDeleteBuMaterial();
		}
		//======
		private void bu_AddMaterial_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.lbMaterialWarning.Visible = false;
				Button bu = sender as Button;
				if (bu == null) { return; }
				ListView list = null;
				switch (bu.Name)
				{
				case "buNH_Add":
					list = this.listViewNH;
					break;
				case "buKVH_Add":
					list = this.listViewKVH;
					break;
				case "buBSH_Add":
					list = this.listViewBSH;
					break;
				case "buProfil_Add":
					list = this.listViewProfil;
					break;
				default:
					return;
				}
				if (list == null) { return; } 
				string str = "";
				// Only a name confirmed with OK is added. A name already in the same list,
				// compared by exact case-sensitive text, shows the warning and adds nothing. The
				// other lists are not checked.
				if (AddMaterialAtListview(ref str))
				{
					foreach (ListViewItem item in list.Items)
					{
						if (item.Text.Equals(str))
						{
							ShowLabelMaterial();
							return;
						}
					}
					list.Items.Add(str);
				}
				list.Refresh();
			}
			catch
			{
			}
		}
		//=======
		private void ShowLabelMaterial()
		{
			try
			{
				this.lbMaterialWarning.Visible = true;
			}
			catch
			{
			}
		}
		//========
		private bool AddMaterialAtListview(ref string Material)
		{
			try
			{
				// Leaves Material unchanged and returns false unless the material dialog closes
				// with OK.
				MaterialDlg.ShowMaterialDlg dlg = new MaterialDlg.ShowMaterialDlg();
				if (DialogResult.OK != dlg.ShowDialog()) { return false; }
				Material = dlg.materialName;
				return true;
			}
			catch
			{
				return false;
			}
		}
		//=======
		public stringCollection getMaterialNH
		{
			get
			{
				// Builds a new collection on each call, in the list's ascending sort order.
				stringCollection strNH = new stringCollection();
				foreach(ListViewItem item in this.listViewNH.Items) { strNH.Add(item.Text); }
				return strNH;
			}
		}

		public stringCollection getMaterialBSH
		{
			get
			{
				stringCollection strBSH = new stringCollection();
				foreach(ListViewItem item in this.listViewBSH.Items) { strBSH.Add(item.Text); }
				return strBSH;
			}
		}

		public stringCollection getMaterialKVH
		{
			get
			{
				stringCollection strKVH = new stringCollection();
				foreach(ListViewItem item in this.listViewKVH.Items) { strKVH.Add(item.Text); }
				return strKVH;
			}
		}

		public stringCollection getMaterialPROFIL
		{
			get
			{
				stringCollection strPROFIL = new stringCollection();
				foreach(ListViewItem item in this.listViewProfil.Items) { strPROFIL.Add(item.Text); }
				return strPROFIL;
			}
		}


		private void buAsStandard_Click(object sender, System.EventArgs e)
		{
			try 
			{ 
				if (this.mXmlMan == null) { return; }
				// Stores the current address index and all four lists, then writes the XML, so
				// buFromStandard can restore them later.
				this.mXmlMan.XMLAdressAttribut = this.mSelComboItem;
				this.mXmlMan.SetXMLMaterialAttribut(AuftragPlusNet.Options.eMaterial.meNH, this.listViewNH);
				this.mXmlMan.SetXMLMaterialAttribut(AuftragPlusNet.Options.eMaterial.meKVH, this.listViewKVH);
				this.mXmlMan.SetXMLMaterialAttribut(AuftragPlusNet.Options.eMaterial.meBSH, this.listViewBSH);
				this.mXmlMan.SetXMLMaterialAttribut(AuftragPlusNet.Options.eMaterial.mePROFIL, this.listViewProfil);
				this.mXmlMan.WriteXml();
			}
			catch
			{
			}
		}

		private void buFromStandard_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Reloads the XML and refills the address and material controls from it. The
				// selection tree and save name are left unchanged.
				if (mXmlMan != null) { this.mXmlMan.ReadXml(); }
				if (mXmlMan != null)
				{
					this.mSelComboItem = this.mXmlMan.XMLAdressAttribut;
					FillComboBox();
					FillAdressField();
					FillMaterialListFields();
					ShowDeleteBuMaterial();
				}
			}
			catch
				{}
		}

		private void cbUseSelectedAdress_CheckedChanged(object sender, EventArgs e)
		{
			// When checked, the combo box drives the address and the text boxes are read-only.
			// When unchecked, the boxes can be edited by hand. Checking again refills the boxes
			// and overwrites manual edits.
			comboBoxAdress.Enabled = cbUseSelectedAdress.Checked;

			txtSetCountry.Enabled = !(cbUseSelectedAdress.Checked);
			txtSetFirstName.Enabled = !(cbUseSelectedAdress.Checked);
			txtSetName.Enabled = !(cbUseSelectedAdress.Checked);
			txtSetPLZ.Enabled = !(cbUseSelectedAdress.Checked);
			txtSetStreet.Enabled = !(cbUseSelectedAdress.Checked);
			txtSetTitle.Enabled = !(cbUseSelectedAdress.Checked);
			txtSetTown.Enabled = !(cbUseSelectedAdress.Checked);

			if (comboBoxAdress.Enabled) {FillAdressField();}
		}

		private void btnPath_Click(object sender, EventArgs e)
		{
			try
			{
				System.Windows.Forms.OpenFileDialog od = new OpenFileDialog();
				od.ShowHelp = true;
				od.Filter = "exe-File (*.exe)|*.exe";
				if (od.ShowDialog() != DialogResult.Cancel)
				{
					if (od.FileName.Length > 0)
					{
						this.txtElsaviaPath.Text = od.FileName.ToString();
						// The chosen path goes into the XML manager at once; buAsStandard does not
						// set this value.
						this.mXmlMan.XMLElsaviaPathAttribut = this.txtElsaviaPath.Text;
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Returns the text box value, which comes from the XML in the constructor or from the file
		/// picker.
		/// </summary>
		public String GetElsaviaPath()
		{
			return this.txtElsaviaPath.Text;
		}
	}//class
}//namespace
