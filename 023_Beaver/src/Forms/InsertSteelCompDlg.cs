using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Beaver;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Beaver.Commands;

namespace Beaver.Forms
{
    /// <summary>
    /// Zusammenfassung für InsertSteelCompDlg.
    /// </summary>
    public class InsertSteelCompDlg : ComponentProcessingBaseDlg
    {
        #region define
        private Commands.CmdHowInsertComponentBase mCmd;
        private int mBoxItemType = 1;
        private int mBoxItemSize = 1;

        private System.Xml.XmlDocument mXmlDoc;
        private double mDefaultDistance;

        private System.Collections.Generic.List<string> mStrongNames = new System.Collections.Generic.List<string>();

        // mBeamOrientation: wird für alle Instanzen bestimmt. Sonst verschwinden alle Rotations-Knöpfchen, wenn das 
        // Detail "Stahlform einfügen" fertig ist oder das Stahlfenster geöffnet wird.
        private static Commands.eBeamOrientation mBeamOrientation = Commands.eBeamOrientation.right_angeled;
        private MCppLink.NCTreeStructW mTree;

        private BeaverDll.Common.ComboBoxSuggestionProvider mMatDescs;
        public string msDefaultMatName = "ST37";
        public int mMatGroup = 2;
        BeaverDll.Common.IniAwsFiles mMat;

        private double mHeight = 20;  // cm
        private double mWidth = 20;   // cm
        string mSteelName = "";
        string mSteelSizeName = "";
        string mMaterialName = "";

        private Defaults.InsertSteelCompDlg mDefaults = new Defaults.InsertSteelCompDlg();
        #endregion

        #region constructor
        /// <summary>
        /// Creates a new instance of the <see cref="InsertSteelCompDlg"/> class.
        /// </summary>
        internal InsertSteelCompDlg(Commands.CmdHowInsertComponentBase CallingCmd, MDIParent parent)
            :
            base(parent, null)
        {
            InitializeComponent();

            mCmd = CallingCmd;
            if (mCmd is Commands.CmdHowInsertCompPlaneOrtho ||
                mCmd is Commands.CmdHowInsertCompPlanePara)
            {
                dbleBoxDist.Enabled = true;
            }
            else
            {
                dbleBoxDist.Enabled = false;
            }

            mHeight = Commands.CmdHowInsertComponentBase.mDefaultHeight;
            mWidth = Commands.CmdHowInsertComponentBase.mDefaultHeight;
            mMaterialName = Commands.CmdHowInsertComponentBase.mDefaultSteelMaterial;
            mMatGroup = Commands.CmdHowInsertComponentBase.mDefaultSteelMaterialGroup;
            if (mMatGroup == -1)
                FromStandard();

            Commands.CmdHowInsertComponentBase.InitSteel();
            InitMatComboBoxes();
        }
        public InsertSteelCompDlg(Commands.CmdHowInsertComponentBase CallingCmd, bool isCalledFromNemetschek)
            :
            base(null, new BeaverRes.StringManager(), null, true)
        {
            InitializeComponent();
            mIsCalledFromNemetschek = isCalledFromNemetschek;
            mCmd = CallingCmd;
            if (mCmd is Commands.CmdHowInsertCompPlaneOrtho ||
                mCmd is Commands.CmdHowInsertCompPlanePara)
            {
                dbleBoxDist.Enabled = true;
            }
            else
            {
                dbleBoxDist.Enabled = false;
            }

            mHeight = Commands.CmdHowInsertComponentBase.mDefaultHeight;
            mWidth = Commands.CmdHowInsertComponentBase.mDefaultHeight;
            mMaterialName = Commands.CmdHowInsertComponentBase.mDefaultSteelMaterial;
            mMatGroup = Commands.CmdHowInsertComponentBase.mDefaultSteelMaterialGroup;
            if (mMatGroup == -1)
                FromStandard();

            Commands.CmdHowInsertComponentBase.InitSteel();
            InitMatComboBoxes();
        }

        private void InitMatComboBoxes()
        {
            cmbMatGroup.SelectedIndexChanged -= new EventHandler(cmbBoxMat_SelectedIndexChanged);
            bool Finally = false;
            try
            {
                LoadMaterialFromFile();

                int iMatGroupAnz = mMat.mMatGroup.Count;
                int temp = 0;

                for (int i = 0; i < iMatGroupAnz; i++)
                {
                    cmbMatGroup.Items.Add(mMat.mMatGroup[i].msName);
                    if (mMat.mMatGroup[i].miNr == mMatGroup)
                        temp = i;
                }

                string sName = mMaterialName;
                cmbMatGroup.SelectedIndexChanged += new EventHandler(cmbBoxMat_SelectedIndexChanged);
                Finally = true;

                cmbMatGroup.SelectedIndex = temp;
                for (int i = 0; i < cmbBoxMat.Items.Count; i++)
                    if (cmbBoxMat.Items[i].ToString() == sName)
                    {
                        cmbBoxMat.SelectedIndex = i;
                        break;
                    }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            finally
            {
                if (!Finally)
                    cmbMatGroup.SelectedIndexChanged += new EventHandler(cmbBoxMat_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        bool mIsCalledFromNemetschek;

        private bool LoadMaterialFromFile()
        {
            mMat = new BeaverDll.Common.IniAwsFiles();
            mMat.LoadMaterial();
            return true;
        }

        #endregion

        #region control elemente
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ButtonX ToCant;
        private DevComponents.DotNetBar.ButtonX btnEdge;
        private DevComponents.DotNetBar.ButtonX btnEnd;
        private DevComponents.DotNetBar.ButtonX btnZ;
        private DevComponents.DotNetBar.ButtonX btnStart;

        // Hauptgruppe Stahlform:
        private System.Windows.Forms.Label labelDistLen;
        private DoubleEdit.DoubleBox dbleBoxDist;
        private System.Windows.Forms.Label lblTypName;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblMat;

        // variable steel component parameters
        private System.Windows.Forms.ComboBox cmbBoxMat;
        private System.Windows.Forms.ComboBox cmbBoxSize;
        private System.Windows.Forms.ComboBox cmbBoxType;
        public BeaverView3DCrtl.BeaverView3DControl beaverView3DControl1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;

        DevComponents.DotNetBar.ButtonX buttonOk;
        DevComponents.DotNetBar.ButtonX buttonCancel;

        DevComponents.DotNetBar.ButtonX buttonFromStandard;
        DevComponents.DotNetBar.ButtonX buttonAsStandard;

        private DevComponents.DotNetBar.Controls.GroupPanel grBoxRotate;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnNoShave;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnHalfShave;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnFullShave;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnPerpend;

        private DevComponents.DotNetBar.Controls.GroupPanel grBoxProperties;
        private DevComponents.DotNetBar.Controls.GroupPanel grBoxPos;
        private System.Windows.Forms.ComboBox cmbMatGroup;
        private System.Windows.Forms.Label lbMatGroup;
        #endregion

        #region eventhandler

        private void FillTypeBox(string defaultName)
        {
            try
            {
                cmbBoxType.Items.Clear();

                XmlNode xmlNodeSteels = mXmlDoc.FirstChild;
                if (xmlNodeSteels != null)
                {
                    XmlNodeList xmlNodeList = xmlNodeSteels.ChildNodes;
                    foreach (XmlNode xmlNode in xmlNodeSteels)
                    {
                        XmlAttributeCollection xmlACol = xmlNode.Attributes;
                        XmlNode xmlNodeName = xmlACol.GetNamedItem("name");
                        XmlNode xmlStrongName = xmlACol.GetNamedItem("strongName");
                        cmbBoxType.Items.Add(xmlNodeName.InnerText);
                        mStrongNames.Add(xmlStrongName.InnerText);
                    }

                    // zuletzt eingestellt anzeigen
                    if (defaultName != null)
                    {
                        int idx = FindTextItem(cmbBoxType, defaultName);
                        if (idx >= 0)
                            mBoxItemType = idx;
                    }

                    cmbBoxType.Text = cmbBoxType.Items[mBoxItemType].ToString();
                    mSteelName = cmbBoxType.Text;
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        private XmlNode FindTypeNode(string typName)
        {
            try
            {
                XmlNode xmlNodeSteels = mXmlDoc.FirstChild;
                if (xmlNodeSteels != null)
                {
                    XmlNodeList xmlNodeList = xmlNodeSteels.ChildNodes;

                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        XmlAttributeCollection xmlACol = xmlNode.Attributes;
                        XmlNode xmlText = xmlACol.GetNamedItem("name");
                        if (xmlText.InnerText.CompareTo(typName) == 0)
                            return xmlNode;
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return null;
        }
        private int FindTextItem(ComboBox cmb, string text)
        {
            int iPos = 0;
            foreach (object obj in cmb.Items)
            {
                if (obj.ToString().CompareTo(text) == 0)
                    return iPos;
                iPos++;
            }
            return -1;
        }
        private void FillSizeBox(string defaultSizeText)
        {
            try
            {
                cmbBoxSize.Items.Clear();

                XmlNode xmlNodeSteel = FindTypeNode(cmbBoxType.Text);
                if (xmlNodeSteel != null)
                {
                    foreach (XmlNode xmlNode in xmlNodeSteel.ChildNodes)
                    {
                        XmlNode xmlText = xmlNode.Attributes.GetNamedItem("nh");
                        if (xmlText != null)
                        {
                            cmbBoxSize.Items.Add(xmlText.InnerText);
                        }
                    }

                    // zuletzt eingestellt anzeigen
                    mBoxItemSize = 0;
                    if (defaultSizeText != null)
                    {
                        int idx = FindTextItem(cmbBoxSize, defaultSizeText);
                        if (idx > 0)
                            mBoxItemSize = idx;
                    }

                    cmbBoxSize.Text = cmbBoxSize.Items[mBoxItemSize].ToString();
                    mSteelSizeName = cmbBoxSize.Text;
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        protected Beaver.Commands.eBeamOrientation GetOri(int num)
        {
            Beaver.Commands.eBeamOrientation temp = Beaver.Commands.eBeamOrientation.right_angeled;
            switch (num)
            {
                case 0:
                    temp = Beaver.Commands.eBeamOrientation.right_angeled;
                    break;
                case 1:
                    temp = Beaver.Commands.eBeamOrientation.vertikal_full_cut;
                    break;
                case 2:
                    temp = Beaver.Commands.eBeamOrientation.vertikal_middle_cut;
                    break;
                case 3:
                    temp = Beaver.Commands.eBeamOrientation.vertikal_not_cut;
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Ausserhalb von capLib wird ein eigenes D3DComponent.
        /// ShowPreview im aktivierten Dialog verwenden.
        /// </summary>
        private void ShowPreview()
        {
            try
            {
                mTree = new MCppLink.NCTreeStructW();
                string sAufruf = SteelTypName;
                if (mTree.NODE_SelectSteel(sAufruf))
                {
                    int currNode = mTree.NODE_PlaceComponent(sAufruf, new MCppLink.XYZW(), new MCppLink.XYZW(25, 0, 0), 0, 0, 0);

                    if (mTree.SOLID_Compute(0))
                    {
                        mTree.NODE_SetAsCurrent(currNode);
                        BeaverDll.Common.FormularCut cut = new BeaverDll.Common.FormularCut(mTree, currNode, BeaverDll.Common.ePageTypes.stahl);
                        mHeight = cut.sizeZ;
                        mWidth = cut.sizeY;
                        MCppLink.SolidObjMaterialW mMat = mTree.StandardMaterialCreateFrom(mMaterialName, "Standard");
                        mTree.NODE_SetMaterial(mMat);
                        mTree.SOLID_CollectionCreate(0);
                        mTree.SOLID_CollectionCreateMaterials();
                        BeaverDll.Common.fXYZ org = new BeaverDll.Common.fXYZ(0.125f, 0f, 0f);
                        BeaverDll.Common.VisualAngles ang = new BeaverDll.Common.VisualAngles(BeaverDll.eViewTypes.vt_front_angeled);
                        beaverView3DControl1.ShowNcTree(mTree, org, ang, 0f);
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        private void InsertSteelCompDlg_Load(object sender, System.EventArgs e)
        {
            try
            {
                mXmlDoc = new System.Xml.XmlDocument();
                string szFileName = BeaverDll.Common.Globals.mStandardPath + "Steels.xml";
                mXmlDoc.Load(szFileName);

                FillTypeBox(Commands.CmdHowInsertComponentBase.mDefaultSteelTypeName);
                FillSizeBox(Commands.CmdHowInsertComponentBase.mDefaultSteelSizeName);

                if (mCmd != null)
                {
                    mDefaultDistance = Math.Abs(mCmd.GetDistance() * 100);
                    if (dbleBoxDist.Enabled)
                    {
                        dbleBoxDist.dValue = mDefaultDistance;
                    }
                }
                ShowPreview();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        private void cmbBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ComboBox cmbSender = (ComboBox)sender;
                if (mBoxItemType != cmbSender.SelectedIndex)
                {
                    mBoxItemType = cmbSender.SelectedIndex;
                    mSteelName = cmbSender.Text;
                    FillSizeBox(null);
                    ShowPreview();
                    RefreshPreview();
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        private void cmbBoxSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ComboBox cmbSender = (ComboBox)sender;
                if (mBoxItemSize != cmbSender.SelectedIndex)
                {
                    mBoxItemSize = cmbSender.SelectedIndex;
                    mSteelSizeName = cmbSender.Text;
                    ShowPreview();
                    RefreshPreview();
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        private void cmbBoxMat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                mMaterialName = msDefaultMatName = cmbBoxMat.Text;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        private void cmbMatGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                mMatDescs = new BeaverDll.Common.ComboBoxSuggestionProvider();
                mMatDescs.DefaultKey = 0;
                mMatDescs.DefaultValue = msDefaultMatName;

                for (int i = 0; i < mMat.mMatGroup.Count; i++)
                {
                    if (mMat.mMatGroup[i].msName == cmbMatGroup.SelectedItem.ToString())
                    {
                        mMatGroup = mMat.mMatGroup[i].miNr;
                        break;
                    }
                }
                int iMaxCount = mMat.mMaterial.Count;
                if (mMat.mMaterial.Count > 0)
                {
                    for (int i = 0; i < iMaxCount; i++)
                    {
                        if (mMat.mMaterial[i].miGruppe == mMatGroup)
                        {
                            mMatDescs.Add(i, mMat.mMaterial[i].msName);
                        }
                    }
                }
                else
                {
                    BeaverDll.Common.DataSetMat temp = new BeaverDll.Common.DataSetMat();
                    temp.msName = mMatDescs.DefaultValue;
                    mMat.mMaterial.Add(temp);
                    mMatDescs.Add(0, temp.msName);
                }
                mMatDescs.ConnectToComboBox(cmbBoxMat);
                cmbBoxMat.Text = cmbBoxMat.Items[0].ToString();
                mMaterialName = msDefaultMatName = cmbBoxMat.Text;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        private void MouseHover_CmbType(object sender, EventArgs e)
        {
            XmlNode xmlNodeSteel = FindTypeNode(cmbBoxType.Text);
            if (xmlNodeSteel != null)
            {
                string xmlText = xmlNodeSteel.Attributes.GetNamedItem("name2").InnerText;
                toolTip1.SetToolTip(cmbBoxType, xmlText);
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Beaver.Forms.InsertSteelCompDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.buttonOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonFromStandard = new DevComponents.DotNetBar.ButtonX();
            this.buttonAsStandard = new DevComponents.DotNetBar.ButtonX();
            this.dbleBoxDist = new DoubleEdit.DoubleBox();
            this.labelDistLen = new System.Windows.Forms.Label();
            this.cmbBoxMat = new System.Windows.Forms.ComboBox();
            this.cmbBoxSize = new System.Windows.Forms.ComboBox();
            this.cmbBoxType = new System.Windows.Forms.ComboBox();
            this.lblMat = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblTypName = new System.Windows.Forms.Label();
            this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grBoxRotate = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBtnNoShave = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBtnHalfShave = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBtnFullShave = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBtnPerpend = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grBoxProperties = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbMatGroup = new System.Windows.Forms.Label();
            this.grBoxPos = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnEnd = new DevComponents.DotNetBar.ButtonX();
            this.btnZ = new DevComponents.DotNetBar.ButtonX();
            this.btnStart = new DevComponents.DotNetBar.ButtonX();
            this.btnEdge = new DevComponents.DotNetBar.ButtonX();
            this.ToCant = new DevComponents.DotNetBar.ButtonX();
            this.cmbMatGroup = new System.Windows.Forms.ComboBox();
            this.grBoxRotate.SuspendLayout();
            this.grBoxProperties.SuspendLayout();
            this.grBoxPos.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOk.Name = "buttonOk";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonFromStandard
            // 
            this.buttonFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonFromStandard, "buttonFromStandard");
            this.buttonFromStandard.Name = "buttonFromStandard";
            // 
            // buttonAsStandard
            // 
            this.buttonAsStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAsStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonAsStandard, "buttonAsStandard");
            this.buttonAsStandard.Name = "buttonAsStandard";
            // 
            // dbleBoxDist
            // 
            this.dbleBoxDist.decimalPlaces = 0;
            this.dbleBoxDist.dValue = 0D;
            resources.ApplyResources(this.dbleBoxDist, "dbleBoxDist");
            this.dbleBoxDist.MeasureTyp = DoubleEdit.eMeasureTyp.mtSize;
            this.dbleBoxDist.Name = "dbleBoxDist";
            this.dbleBoxDist.Leave += new System.EventHandler(this.dbleBoxDist_TextChanged);
            // 
            // labelDistLen
            // 
            this.labelDistLen.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDistLen, "labelDistLen");
            this.labelDistLen.Name = "labelDistLen";
            // 
            // cmbBoxMat
            // 
            resources.ApplyResources(this.cmbBoxMat, "cmbBoxMat");
            this.cmbBoxMat.Name = "cmbBoxMat";
            this.cmbBoxMat.SelectedIndexChanged += new System.EventHandler(this.cmbBoxMat_SelectedIndexChanged);
            // 
            // cmbBoxSize
            // 
            this.cmbBoxSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBoxSize, "cmbBoxSize");
            this.cmbBoxSize.Name = "cmbBoxSize";
            this.cmbBoxSize.SelectedIndexChanged += new System.EventHandler(this.cmbBoxSize_SelectedIndexChanged);
            // 
            // cmbBoxType
            // 
            this.cmbBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBoxType, "cmbBoxType");
            this.cmbBoxType.Name = "cmbBoxType";
            this.cmbBoxType.SelectedIndexChanged += new System.EventHandler(this.cmbBoxType_SelectedIndexChanged);
            this.cmbBoxType.MouseHover += new System.EventHandler(this.MouseHover_CmbType);
            // 
            // lblMat
            // 
            this.lblMat.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblMat, "lblMat");
            this.lblMat.Name = "lblMat";
            // 
            // lblSize
            // 
            this.lblSize.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.Name = "lblSize";
            // 
            // lblTypName
            // 
            this.lblTypName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTypName, "lblTypName");
            this.lblTypName.Name = "lblTypName";
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.backColorD3D = System.Drawing.Color.White;
            this.beaverView3DControl1.command = null;
            this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.DrawBlackModelAndWhiteEdges;
            this.beaverView3DControl1.IsCalledFromDormebex = false;
            this.beaverView3DControl1.Name = "beaverView3DControl1";
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.ShowContextMenu = true;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            this.beaverView3DControl1.zoomFactor = 1F;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 300;
            this.toolTip1.AutoPopDelay = 3000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 10;
            // 
            // grBoxRotate
            // 
            this.grBoxRotate.BackColor = System.Drawing.Color.Transparent;
            this.grBoxRotate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grBoxRotate.Style.BackColorGradientAngle = 90;
            this.grBoxRotate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grBoxRotate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxRotate.Style.BorderBottomWidth = 1;
            this.grBoxRotate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grBoxRotate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxRotate.Style.BorderLeftWidth = 1;
            this.grBoxRotate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxRotate.Style.BorderRightWidth = 1;
            this.grBoxRotate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxRotate.Style.BorderTopWidth = 1;
            this.grBoxRotate.Style.CornerDiameter = 4;
            this.grBoxRotate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grBoxRotate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grBoxRotate.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grBoxRotate.CanvasColor = System.Drawing.SystemColors.Control;
            this.grBoxRotate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.grBoxRotate.Controls.Add(this.radioBtnNoShave);
            this.grBoxRotate.Controls.Add(this.radioBtnHalfShave);
            this.grBoxRotate.Controls.Add(this.radioBtnFullShave);
            this.grBoxRotate.Controls.Add(this.radioBtnPerpend);
            resources.ApplyResources(this.grBoxRotate, "grBoxRotate");
            this.grBoxRotate.Name = "grBoxRotate";
            this.grBoxRotate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grBoxRotate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBtnNoShave
            // 
            this.radioBtnNoShave.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnNoShave.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopLeft;
            this.radioBtnNoShave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.radioBtnNoShave, "radioBtnNoShave");
            this.radioBtnNoShave.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBtnNoShave.Name = "radioBtnNoShave";
            this.radioBtnNoShave.TabStop = false;
            // 
            // radioBtnHalfShave
            // 
            this.radioBtnHalfShave.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnHalfShave.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopLeft;
            this.radioBtnHalfShave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.radioBtnHalfShave, "radioBtnHalfShave");
            this.radioBtnHalfShave.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBtnHalfShave.Name = "radioBtnHalfShave";
            this.radioBtnHalfShave.TabStop = false;
            // 
            // radioBtnFullShave
            // 
            this.radioBtnFullShave.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnFullShave.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopLeft;
            this.radioBtnFullShave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.radioBtnFullShave, "radioBtnFullShave");
            this.radioBtnFullShave.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBtnFullShave.Name = "radioBtnFullShave";
            this.radioBtnFullShave.TabStop = false;
            // 
            // radioBtnPerpend
            // 
            this.radioBtnPerpend.BackColor = System.Drawing.Color.Transparent;
            this.radioBtnPerpend.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopLeft;
            this.radioBtnPerpend.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.radioBtnPerpend, "radioBtnPerpend");
            this.radioBtnPerpend.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBtnPerpend.Checked = true;
            this.radioBtnPerpend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioBtnPerpend.CheckValue = "Y";
            this.radioBtnPerpend.Name = "radioBtnPerpend";
            this.radioBtnPerpend.TabStop = false;
            // 
            // grBoxProperties
            // 
            this.grBoxProperties.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grBoxProperties.Style.BackColorGradientAngle = 90;
            this.grBoxProperties.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grBoxProperties.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxProperties.Style.BorderBottomWidth = 1;
            this.grBoxProperties.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grBoxProperties.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxProperties.Style.BorderLeftWidth = 1;
            this.grBoxProperties.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxProperties.Style.BorderRightWidth = 1;
            this.grBoxProperties.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxProperties.Style.BorderTopWidth = 1;
            this.grBoxProperties.Style.CornerDiameter = 4;
            this.grBoxProperties.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grBoxProperties.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grBoxProperties.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grBoxProperties.CanvasColor = System.Drawing.SystemColors.Control;
            this.grBoxProperties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.grBoxProperties.Controls.Add(this.lbMatGroup);
            this.grBoxProperties.Controls.Add(this.cmbBoxMat);
            this.grBoxProperties.Controls.Add(this.lblTypName);
            this.grBoxProperties.Controls.Add(this.cmbBoxSize);
            this.grBoxProperties.Controls.Add(this.lblSize);
            this.grBoxProperties.Controls.Add(this.cmbBoxType);
            this.grBoxProperties.Controls.Add(this.lblMat);
            resources.ApplyResources(this.grBoxProperties, "grBoxProperties");
            this.grBoxProperties.Name = "grBoxProperties";
            this.grBoxProperties.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grBoxProperties.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbMatGroup
            // 
            this.lbMatGroup.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbMatGroup, "lbMatGroup");
            this.lbMatGroup.Name = "lbMatGroup";
            // 
            // grBoxPos
            // 
            this.grBoxPos.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grBoxPos.Style.BackColorGradientAngle = 90;
            this.grBoxPos.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grBoxPos.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxPos.Style.BorderBottomWidth = 1;
            this.grBoxPos.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grBoxPos.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxPos.Style.BorderLeftWidth = 1;
            this.grBoxPos.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxPos.Style.BorderRightWidth = 1;
            this.grBoxPos.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBoxPos.Style.BorderTopWidth = 1;
            this.grBoxPos.Style.CornerDiameter = 4;
            this.grBoxPos.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grBoxPos.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grBoxPos.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grBoxPos.CanvasColor = System.Drawing.SystemColors.Control;
            this.grBoxPos.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.grBoxPos.Controls.Add(this.dbleBoxDist);
            this.grBoxPos.Controls.Add(this.labelDistLen);
            resources.ApplyResources(this.grBoxPos, "grBoxPos");
            this.grBoxPos.Name = "grBoxPos";
            this.grBoxPos.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grBoxPos.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupPanel1.Controls.Add(this.btnEnd);
            this.groupPanel1.Controls.Add(this.btnZ);
            this.groupPanel1.Controls.Add(this.btnStart);
            this.groupPanel1.Controls.Add(this.btnEdge);
            this.groupPanel1.Controls.Add(this.ToCant);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnEnd
            // 
            this.btnEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEnd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnEnd, "btnEnd");
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.TabStop = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEdge_Click);
            // 
            // btnZ
            // 
            this.btnZ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnZ.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnZ, "btnZ");
            this.btnZ.Name = "btnZ";
            this.btnZ.TabStop = false;
            this.btnZ.Click += new System.EventHandler(this.btnEdge_Click);
            // 
            // btnStart
            // 
            this.btnStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.TabStop = false;
            this.btnStart.Click += new System.EventHandler(this.btnEdge_Click);
            // 
            // btnEdge
            // 
            this.btnEdge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEdge.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnEdge, "btnEdge");
            this.btnEdge.Name = "btnEdge";
            this.btnEdge.TabStop = false;
            this.btnEdge.Click += new System.EventHandler(this.btnEdge_Click);
            // 
            // ToCant
            // 
            this.ToCant.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ToCant.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.ToCant, "ToCant");
            this.ToCant.Name = "ToCant";
            this.ToCant.TabStop = false;
            this.ToCant.Click += new System.EventHandler(this.ToCant_Click);
            // 
            // cmbMatGroup
            // 
            resources.ApplyResources(this.cmbMatGroup, "cmbMatGroup");
            this.cmbMatGroup.Name = "cmbMatGroup";
            this.cmbMatGroup.SelectedIndexChanged += new System.EventHandler(this.cmbMatGroup_SelectedIndexChanged);
            // 
            // InsertSteelCompDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cmbMatGroup);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.grBoxPos);
            this.Controls.Add(this.grBoxProperties);
            this.Controls.Add(this.grBoxRotate);
            this.Controls.Add(this.beaverView3DControl1);
            this.DoubleBuffered = true;
            this.Name = "InsertSteelCompDlg";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InsertSteelCompDlg_FormClosed);
            this.Load += new System.EventHandler(this.InsertSteelCompDlg_Load);
            this.grBoxRotate.ResumeLayout(false);
            this.grBoxProperties.ResumeLayout(false);
            this.grBoxPos.ResumeLayout(false);
            this.grBoxPos.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void FromStandard()
        {
            FileStream fs = null;
            try
            {
                if (!File.Exists(BeaverDll.Common.Globals.standardPath + "XmlFiles\\InsertSteelCompDlg.xml"))
                    return;

                System.Xml.Serialization.XmlSerializer mySerializer = new
                    System.Xml.Serialization.XmlSerializer(typeof(Defaults.InsertSteelCompDlg));
                fs = new FileStream(BeaverDll.Common.Globals.standardPath + "XmlFiles\\InsertSteelCompDlg.xml", FileMode.Open);
                mDefaults = (Defaults.InsertSteelCompDlg)mySerializer.Deserialize(fs);


                mWidth = mDefaults.mdWidth;
                mHeight = mDefaults.mdHeight;
                mSteelName = cmbBoxType.Text = mDefaults.msSteelName;
                mSteelSizeName = cmbBoxSize.Text = mDefaults.msSteelSizeName;
                mMaterialName = cmbBoxMat.Text = mDefaults.msMaterialName;
                bool bWriteInit = mMatGroup != -1 ? true : false;
                mMatGroup = mDefaults.miMatGroup;
                if (bWriteInit)
                    RefreshPreview();

            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        protected override void ReplaceComponents()
        {
        }

        #region process callback of base dlg functions
        protected override bool EndOK()
        {
            mSteelSizeName.Trim();
            Commands.CmdHowInsertComponentBase.mDefaultSteelSizeName = mSteelSizeName;
            Commands.CmdHowInsertComponentBase.mDefaultSteelTypeName = mStrongNames[mBoxItemType];
            Commands.CmdHowInsertComponentBase.mDefaultSteelMaterial = mMaterialName;
            Commands.CmdHowInsertComponentBase.mDefaultHeight = mHeight;
            Commands.CmdHowInsertComponentBase.mDefaultWidth = mWidth;
            Commands.CmdHowInsertComponentBase.mDefaultSteelMaterialGroup = mMatGroup;
            return true;
        }
        protected override bool SaveAsStandard()
        {
            StreamWriter sw = null;
            try
            {
                mDefaults.mdWidth = mWidth;
                mDefaults.mdHeight = mHeight;

                mDefaults.miMashineNumber = 10201;
                mDefaults.msSteelTypeName = mStrongNames[mBoxItemType];
                mDefaults.msSteelName = cmbBoxType.Text;
                mDefaults.msSteelSizeName = cmbBoxSize.Text;
                mDefaults.msMaterialName = mMaterialName = cmbBoxMat.Text;
                mDefaults.miMatGroup = mMatGroup;

                System.Xml.Serialization.XmlSerializer mySerializer = new
                    System.Xml.Serialization.XmlSerializer(typeof(Defaults.InsertSteelCompDlg));

                sw = new StreamWriter(BeaverDll.Common.Globals.standardPath +
                    "XmlFiles\\InsertSteelCompDlg.xml",
                            false);
                mySerializer.Serialize(sw, mDefaults);
                return true;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return true;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        private void RefreshPreview()
        {
            if (mCmd != null)
            {
                if (dbleBoxDist.Enabled)
                {
                    mCmd.SetDistance(mDefaultDistance * 0.01);
                }
                Commands.CmdHowInsertComponentBase.mDefaultSteelSizeName = mSteelSizeName;
                Commands.CmdHowInsertComponentBase.mDefaultSteelTypeName = mStrongNames[mBoxItemType];
                Commands.CmdHowInsertComponentBase.mDefaultSteelObjNormalLen = null;
                BeaverDll.Common.EqRay aa = new BeaverDll.Common.EqRay(true, mCmd.NewStartP, mCmd.NewEndP);
                if (!mIsCalledFromNemetschek)
                {
                    mCmd.ShowPreviewBeam(aa, mWidth * 0.01, mHeight * 0.01, mCmd.XRotation, placingOrientation);
                }
                else
                {
                    mCmd.mBeamOrientation = placingOrientation;
                    BeaverDll.View3D.D3DSolidModel aNcTree = new BeaverDll.View3D.D3DSolidModel();

                    mCmd.Place_RunningBeam(aa.Org, aa.NewP2, mWidth / 100, mHeight / 100, mCmd.XRotation, mCmd.mRefPlane, aNcTree);

                    mCmd.RefreshNemetschek(aNcTree);
                }
            }
        }

        private void dbleBoxDist_TextChanged(object sender, System.EventArgs e)
        {
            if (dbleBoxDist.bValueOK && Math.Abs(dbleBoxDist.dValue - mDefaultDistance) > 0.01)
            {
                mDefaultDistance = dbleBoxDist.dValue;
                RefreshPreview();
            }
        }

        #endregion

        #region access to variables
        public string materialName
        {
            get
            {
                return mMaterialName;
            }
        }
        public string SteelName
        {
            get
            {
                mSteelName.Trim();
                mSteelSizeName.Trim();
                return mSteelName + "_" + mSteelSizeName;
            }
        }
        public string SteelTypName
        {
            get
            {
                // offizielle Bezeichnung ohne Länge
                string temp = mStrongNames[mBoxItemType];
                temp.Trim();
                mSteelSizeName.Trim();
                return temp + mSteelSizeName;
            }
        }
        public Commands.eBeamOrientation placingOrientation
        {
            get
            {
                return mBeamOrientation;
            }
            set
            {
                mBeamOrientation = value;
            }
        }
        public double SteelWidth
        {
            get
            {
                return mWidth;
            }
        }
        public double SteelHeight
        {
            get
            {
                return mHeight;
            }
        }
        #endregion

        private void ToCant_Click(object sender, System.EventArgs e)
        {
            if (mCmd != null)
            {
                mCmd.Canting(90);
            }
            RefreshPreview();
        }

        private void btnEdge_Click(object sender, System.EventArgs e)
        {
            ButtonX cmdKnopf = sender as ButtonX;
            if (mCmd != null)
            {
                if (cmdKnopf == btnZ)
                {
                    mCmd.MoveZ();
                }
                else if (cmdKnopf == btnEdge)
                {
                    mCmd.MoveEdge();
                }
                else if (cmdKnopf == btnStart)
                {
                    mCmd.MoveStart();
                }
                else if (cmdKnopf == btnEnd)
                {
                    mCmd.MoveEnd();
                }
                else return;
            }
            RefreshPreview();
        }

        private void InsertSteelCompDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if ((mCmd != null) && mIsCalledFromNemetschek)
                mCmd.InsertCompDlgClosed(!canceled);
        }
    }
}
