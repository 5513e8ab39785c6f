/*
 * A dialog that collects the measurements and options for a new window opening, either from typed
 * values or from a macro model picked in a file tree, and writes them into the Window exposed by
 * NewWindow. The constructor fills the macro tree and copies an existing Window into the controls
 * through FieldsDataSet. When the base form calls EndOK, it rejects an empty name or one already
 * in the StandardWindows list, and otherwise copies the control values into mNewWindow. The macro
 * checkbox and the frame checkbox exclude each other, and mWillWithVisu and mWillWithMakro
 * remember which one to restore. Height, parapet and lintel stay linked through dbl_Leave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MCppLink;

using BeaverDll;
using BeaverDll.Common;
using BeaverView3DCrtl;

using DevComponents.AdvTree;

using SeldeNia.CommonHRB;
using SeldeNia.HRBDefaults;
using SeldeNia.HrbWalls;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms.Apertures;

namespace SeldeNia.HRBForms.Apertures
{
    public class CreateNewWindowDlg : HrbBaseForm
    {
        #region Fields

        private IContainer components;
        public bool mMiddle = false;

        private ToolTip toolTip1;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnAsStandard;
        private DevComponents.DotNetBar.ButtonX btnFromStandard;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private TabItem tabItem2;
        private Node node1;
        private ElementStyle elementStyle1;
        private NodeConnector nodeConnector1;
        private System.Windows.Forms.SplitContainer splitContainer1;

        
        private DevComponents.DotNetBar.Controls.TextBoxX tbxPath;

        /// <summary>
        /// Wall identifier passed to the log-cabin dialog, the layer lookup and the log-cabin
        /// parameter lookup. It starts at -1.
        /// </summary>
        private int mWallID = -1;
        public bool mIsOnLoad = true;
        public bool mFront = true;
        public bool mStartA = true;
        /// <summary>
        /// Root folder of the macro tree, relative to the startup folder. It becomes the root
        /// node's Name and is handed to LoadADVTree as a DirectoryInfo.
        /// </summary>
        private string dPath = Application.StartupPath + "\\..\\Makro\\"; // der Pfad zur HRB-Makrobibliothek.
        /// <summary>
        /// Null until the log-cabin dialog returns OK or FieldsDataSet copies the window's
        /// parameters. EndOK falls back to the wall lookup while it is null.
        /// </summary>
        private LogcabinApertureParam[] mLogParams = null;

        /// <summary>
        /// Source of the names that isInList treats as already taken.
        /// </summary>
        private StandardWindows mStandardWindows;

        /// <summary>
        /// Project tree handed to the log-cabin dialog, the layer list and the parameter lookup; it
        /// starts as null.
        /// </summary>
        NCTreeStructW mProjectTree = null;
        /// <summary>
        /// EndOK fills this instance and NewWindow returns the same reference, so callers read the
        /// result after the dialog closes with OK.
        /// </summary>
        Window mNewWindow = new Window();
        /// <summary>
        /// Gibt das erstellte Fenster zurück.
        /// </summary>
        public Window NewWindow
        {
            get { return mNewWindow; }
            set { mNewWindow = value; }
        }
        
        /// <summary>
        /// Directory nodes carry the Tag "D". A macro file node's Tag is replaced by its loaded
        /// NCTreeStructW the first time it is selected.
        /// </summary>
        private AdvTree AdvTListMakro;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMakroUse;
        /// <summary>
        /// Parameter aus MacroNECO für die Breite
        /// </summary>
        private double mMakroParaWy = 0;
        /// <summary>
        /// Parameter aus MacroNECO für die Länge
        /// </summary>
        private double mMakroParaLx = 0;
        /// <summary>
        /// Boolean welches dazu dient die Blenden Zeichnung mit der Makrozeichnung gleichzeitig darstellen zu lassen.
        /// </summary>
        private bool mWillWithVisu = false;
        /// <summary>
        /// Boolean welches dazu dient die Makrozeichnung mit der Blendenzeichnung gleichzeitig darstellen zu lassen.
        /// </summary>
        private bool mWillWithMakro = false;
        /// <summary>
        /// Its text is the window name; EndOK refuses an empty value or a duplicate.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX tbxName;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Bildkontroll Steuerung
        /// </summary>
        private BeaverView3DCrtl.BeaverView3DControl bv3dcVorschau;
        /// <summary>
        /// Checkbox welches dazu dient die Stiche der Blenden FÜr das Visulle Modell zu erstellen
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX cBoxVisu;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPlacard;
        /// <summary>
        /// Placard position buttons, mapped by EndOK onto eAperPlacard. If none of the first three
        /// is checked, right_outside is used.
        /// </summary>
        public DevComponents.DotNetBar.Controls.CheckBoxX rdbR_outside;
        public DevComponents.DotNetBar.Controls.CheckBoxX rdbR_inside;
        public DevComponents.DotNetBar.Controls.CheckBoxX rdbL_inside;
        public DevComponents.DotNetBar.Controls.CheckBoxX rdbL_outside;
        private DevComponents.DotNetBar.Controls.GroupPanel grpWinMeasure;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblParapet;
        private System.Windows.Forms.Label lblLintel;
        /// <summary>
        /// The designer defaults are height 101, parapet 90 and lintel 191, which already satisfy
        /// lintel = height + parapet as dbl_Leave computes it.
        /// </summary>
        public DoubleEdit.DoubleBox dblWidth;
        public DoubleEdit.DoubleBox dblHeight;
        public DoubleEdit.DoubleBox dblParapet;
        private DoubleEdit.DoubleBox dblLintel;
        public DoubleEdit.DoubleBox dblDistance;
        /// <summary>
        /// When checked, the parapet is fixed and the lintel is derived; EndOK stores this as
        /// FixParapetHeight.
        /// </summary>
        private System.Windows.Forms.RadioButton rbParapetHeight;
        private System.Windows.Forms.RadioButton rbFallHeight;
        private System.Windows.Forms.Label lblDistance;
        private DevComponents.DotNetBar.ButtonX btnEnlarge;
        private DevComponents.DotNetBar.ButtonX btnLogcabin;
        /// <summary>
        /// Controls whether EndOK stores a placard at all; it also shows or hides grpPlacard.
        /// </summary>
        public DevComponents.DotNetBar.Controls.CheckBoxX chbCreatePlacard;
        private DevComponents.DotNetBar.Controls.GroupPanel grbFiller;
        private DevComponents.Editors.IntegerInput iiSideStud;
        private DevComponents.Editors.IntegerInput iiFiller;
        private System.Windows.Forms.Label lblSideStudWidth;
        private System.Windows.Forms.Label lblFillerWidth;
        private DoubleEdit.DoubleBox dblFillerWidth;
        private DoubleEdit.DoubleBox dblSideStudWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel grbExchange;
        private DevComponents.Editors.IntegerInput iiParabet;
        private DevComponents.Editors.IntegerInput iiLintel;
        private System.Windows.Forms.Label lblParabetWidth;
        private System.Windows.Forms.Label lblLintelWidthHeight;
        private DoubleEdit.DoubleBox dblLintelWidth;
        private DoubleEdit.DoubleBox dblParabetWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel grbRelationSide;
        public DevComponents.DotNetBar.Controls.CheckBoxX rdbBack;
        public DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddle;
        public DevComponents.DotNetBar.Controls.CheckBoxX rdbFront;
        private DevComponents.DotNetBar.Controls.GroupPanel grbAB;
        public DevComponents.DotNetBar.Controls.CheckBoxX rdbB;
        public DevComponents.DotNetBar.Controls.CheckBoxX rdbA;
        /// <summary>
        /// Bar and frame-offset settings, shown only while cBoxVisu is checked.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpBar;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFrameCenter;
        private System.Windows.Forms.Label lbFrameDisplace;
        private DoubleEdit.DoubleBox dbFrameDisplace;
        private DevComponents.Editors.IntegerInput iiHoriBar;
        private DevComponents.Editors.IntegerInput iiVertBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        #endregion

        /// <summary>
        /// InitializeComponent must run first because every following step uses its controls.
        /// </summary>
        public CreateNewWindowDlg(StandardWindows mSW,Plugin mPlugIn, Window aktWindow)
        {
            try
            {
                InitializeComponent();

                btnEnlarge.Visible = false;
                btnLogcabin.Visible = false;

                this.mPlugInHRB = mPlugIn;
                this.mStandardWindows = mSW;

                // Hides the base form's standard buttons for this dialog.
                this.buttonFromStandardVisible = false;
                this.buttonStandardVisible = false;
                
                // Clearing removes the designer's placeholder node so that the folder root becomes
                // Nodes[0], which Expand and FieldsDataSet rely on.
                AdvTListMakro.Nodes.Clear();
                Node n = new Node(mPlugInHRB.GetStringFromResMan("Bauteile"));
                n.Name = dPath;
                // "D" marks a directory node, which the selection handler refuses as a macro.
                n.Tag = "D";
                AdvTListMakro.Nodes.Add(n);

                // The loader is an optional delegate; without it the tree holds only the root
                // node.
                if (mPlugInHRB.Raltalia.LoadADVTree != null)
                    mPlugInHRB.Raltalia.LoadADVTree(new DirectoryInfo(dPath), n);

                AdvTListMakro.Nodes[0].Expand();
                // Runs after the tree is filled because SelectNode searches it to reselect a
                // stored macro. Any exception is logged and the dialog is still created.
                FieldsDataSet(aktWindow);

            }
            catch (Exception excep)
            {
                Globals.AddError(excep);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Vom Designer generiert

        /// <summary>
        /// Designer-generated layout. It sets the default measures, limits the integer counters to
        /// 0..10, and wires the Leave, CheckedChanged, Click, SelectedIndexChanged and Load
        /// handlers used below.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateNewWindowDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnAsStandard = new DevComponents.DotNetBar.ButtonX();
            this.btnFromStandard = new DevComponents.DotNetBar.ButtonX();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.AdvTListMakro = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.bv3dcVorschau = new BeaverView3DCrtl.BeaverView3DControl();
            this.tbxPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cbMakroUse = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.gpBar = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbFrameCenter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbFrameDisplace = new System.Windows.Forms.Label();
            this.dbFrameDisplace = new DoubleEdit.DoubleBox();
            this.iiHoriBar = new DevComponents.Editors.IntegerInput();
            this.iiVertBar = new DevComponents.Editors.IntegerInput();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cBoxVisu = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpPlacard = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbR_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbR_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbL_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbL_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpWinMeasure = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbFallHeight = new System.Windows.Forms.RadioButton();
            this.lblWidth = new System.Windows.Forms.Label();
            this.rbParapetHeight = new System.Windows.Forms.RadioButton();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblParapet = new System.Windows.Forms.Label();
            this.lblLintel = new System.Windows.Forms.Label();
            this.dblWidth = new DoubleEdit.DoubleBox();
            this.dblHeight = new DoubleEdit.DoubleBox();
            this.dblParapet = new DoubleEdit.DoubleBox();
            this.dblLintel = new DoubleEdit.DoubleBox();
            this.dblDistance = new DoubleEdit.DoubleBox();
            this.lblDistance = new System.Windows.Forms.Label();
            this.btnEnlarge = new DevComponents.DotNetBar.ButtonX();
            this.btnLogcabin = new DevComponents.DotNetBar.ButtonX();
            this.chbCreatePlacard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grbFiller = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.iiSideStud = new DevComponents.Editors.IntegerInput();
            this.iiFiller = new DevComponents.Editors.IntegerInput();
            this.lblSideStudWidth = new System.Windows.Forms.Label();
            this.lblFillerWidth = new System.Windows.Forms.Label();
            this.dblFillerWidth = new DoubleEdit.DoubleBox();
            this.dblSideStudWidth = new DoubleEdit.DoubleBox();
            this.grbExchange = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.iiParabet = new DevComponents.Editors.IntegerInput();
            this.iiLintel = new DevComponents.Editors.IntegerInput();
            this.lblParabetWidth = new System.Windows.Forms.Label();
            this.lblLintelWidthHeight = new System.Windows.Forms.Label();
            this.dblLintelWidth = new DoubleEdit.DoubleBox();
            this.dblParabetWidth = new DoubleEdit.DoubleBox();
            this.grbRelationSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbBack = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grbAB = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbA = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbxName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label1 = new System.Windows.Forms.Label();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AdvTListMakro)).BeginInit();
            this.tabControlPanel1.SuspendLayout();
            this.gpBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiHoriBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiVertBar)).BeginInit();
            this.grpPlacard.SuspendLayout();
            this.grpWinMeasure.SuspendLayout();
            this.grbFiller.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiSideStud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFiller)).BeginInit();
            this.grbExchange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiParabet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLintel)).BeginInit();
            this.grbRelationSide.SuspendLayout();
            this.grbAB.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnOK.Name = "btnOK";
            this.btnOK.TabStop = false;
            // 
            // btnAsStandard
            // 
            this.btnAsStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAsStandard, "btnAsStandard");
            this.btnAsStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAsStandard.Name = "btnAsStandard";
            this.btnAsStandard.TabStop = false;
            // 
            // btnFromStandard
            // 
            this.btnFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFromStandard, "btnFromStandard");
            this.btnFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnFromStandard.Name = "btnFromStandard";
            this.btnFromStandard.TabStop = false;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLine;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem2);
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.splitContainer1);
            this.tabControlPanel2.Controls.Add(this.tbxPath);
            this.tabControlPanel2.Controls.Add(this.cbMakroUse);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItem2;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.AdvTListMakro);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.bv3dcVorschau);
            // 
            // AdvTListMakro
            // 
            this.AdvTListMakro.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.AdvTListMakro.AllowDrop = true;
            this.AdvTListMakro.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.AdvTListMakro.BackgroundStyle.Class = "TreeBorderKey";
            this.AdvTListMakro.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.AdvTListMakro, "AdvTListMakro");
            this.AdvTListMakro.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.AdvTListMakro.Name = "AdvTListMakro";
            this.AdvTListMakro.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.AdvTListMakro.NodesConnector = this.nodeConnector1;
            this.AdvTListMakro.NodeStyle = this.elementStyle1;
            this.AdvTListMakro.PathSeparator = ";";
            this.AdvTListMakro.Styles.Add(this.elementStyle1);
            this.AdvTListMakro.SelectedIndexChanged += new System.EventHandler(this.AdvTListMakro_SelectedIndexChanged);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            resources.ApplyResources(this.node1, "node1");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // bv3dcVorschau
            // 
            resources.ApplyResources(this.bv3dcVorschau, "bv3dcVorschau");
            this.bv3dcVorschau.BackColor = System.Drawing.Color.AliceBlue;
            this.bv3dcVorschau.backColorD3D = System.Drawing.Color.AliceBlue;
            this.bv3dcVorschau.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bv3dcVorschau.command = null;
            this.bv3dcVorschau.displayMode = BeaverDll.eDisplayModes.vorschau;
            this.bv3dcVorschau.IsCalledFromDormebex = false;
            this.bv3dcVorschau.Name = "bv3dcVorschau";
            this.bv3dcVorschau.objectOrigin = fXYZ1;
            this.bv3dcVorschau.mRefPoint = null;
            this.bv3dcVorschau.ShowContextMenu = true;
            this.bv3dcVorschau.visualDirection = visualAngles1;
            this.bv3dcVorschau.zoomFactor = 1F;
            // 
            // tbxPath
            // 
            // 
            // 
            // 
            this.tbxPath.Border.Class = "TextBoxBorder";
            this.tbxPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbxPath, "tbxPath");
            this.tbxPath.Name = "tbxPath";
            // 
            // cbMakroUse
            // 
            this.cbMakroUse.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbMakroUse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbMakroUse, "cbMakroUse");
            this.cbMakroUse.Name = "cbMakroUse";
            this.cbMakroUse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbMakroUse.CheckedChanged += new System.EventHandler(this.cbMakroUse_CheckedChanged);
            this.cbMakroUse.CursorChanged += new System.EventHandler(this.cbMakroUse_CheckedChanged);
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Name = "tabItem2";
            resources.ApplyResources(this.tabItem2, "tabItem2");
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.gpBar);
            this.tabControlPanel1.Controls.Add(this.cBoxVisu);
            this.tabControlPanel1.Controls.Add(this.grpPlacard);
            this.tabControlPanel1.Controls.Add(this.grpWinMeasure);
            this.tabControlPanel1.Controls.Add(this.btnEnlarge);
            this.tabControlPanel1.Controls.Add(this.btnLogcabin);
            this.tabControlPanel1.Controls.Add(this.chbCreatePlacard);
            this.tabControlPanel1.Controls.Add(this.grbFiller);
            this.tabControlPanel1.Controls.Add(this.grbExchange);
            this.tabControlPanel1.Controls.Add(this.grbRelationSide);
            this.tabControlPanel1.Controls.Add(this.grbAB);
            this.tabControlPanel1.Controls.Add(this.tbxName);
            this.tabControlPanel1.Controls.Add(this.label1);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // gpBar
            // 
            this.gpBar.BackColor = System.Drawing.Color.Transparent;
            this.gpBar.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpBar.Controls.Add(this.chbFrameCenter);
            this.gpBar.Controls.Add(this.lbFrameDisplace);
            this.gpBar.Controls.Add(this.dbFrameDisplace);
            this.gpBar.Controls.Add(this.iiHoriBar);
            this.gpBar.Controls.Add(this.iiVertBar);
            this.gpBar.Controls.Add(this.label2);
            this.gpBar.Controls.Add(this.label3);
            resources.ApplyResources(this.gpBar, "gpBar");
            this.gpBar.Name = "gpBar";
            // 
            // 
            // 
            this.gpBar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpBar.Style.BackColorGradientAngle = 90;
            this.gpBar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpBar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBar.Style.BorderBottomWidth = 1;
            this.gpBar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpBar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBar.Style.BorderLeftWidth = 1;
            this.gpBar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBar.Style.BorderRightWidth = 1;
            this.gpBar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBar.Style.BorderTopWidth = 1;
            this.gpBar.Style.CornerDiameter = 4;
            this.gpBar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpBar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpBar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpBar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbFrameCenter
            // 
            this.chbFrameCenter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbFrameCenter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbFrameCenter, "chbFrameCenter");
            this.chbFrameCenter.Name = "chbFrameCenter";
            this.chbFrameCenter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbFrameCenter.CheckedChanged += new System.EventHandler(this.chbFrameCenter_CheckedChanged);
            // 
            // lbFrameDisplace
            // 
            this.lbFrameDisplace.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lbFrameDisplace, "lbFrameDisplace");
            this.lbFrameDisplace.Name = "lbFrameDisplace";
            // 
            // dbFrameDisplace
            // 
            this.dbFrameDisplace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbFrameDisplace.decimalPlaces = 0;
            this.dbFrameDisplace.dValue = 10D;
            resources.ApplyResources(this.dbFrameDisplace, "dbFrameDisplace");
            this.dbFrameDisplace.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dbFrameDisplace.Name = "dbFrameDisplace";
            // 
            // iiHoriBar
            // 
            // 
            // 
            // 
            this.iiHoriBar.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiHoriBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiHoriBar.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiHoriBar, "iiHoriBar");
            this.iiHoriBar.MaxValue = 10;
            this.iiHoriBar.MinValue = 0;
            this.iiHoriBar.Name = "iiHoriBar";
            this.iiHoriBar.ShowUpDown = true;
            this.iiHoriBar.Value = 1;
            // 
            // iiVertBar
            // 
            // 
            // 
            // 
            this.iiVertBar.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiVertBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiVertBar.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiVertBar, "iiVertBar");
            this.iiVertBar.MaxValue = 10;
            this.iiVertBar.MinValue = 0;
            this.iiVertBar.Name = "iiVertBar";
            this.iiVertBar.ShowUpDown = true;
            this.iiVertBar.Value = 1;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cBoxVisu
            // 
            this.cBoxVisu.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cBoxVisu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cBoxVisu, "cBoxVisu");
            this.cBoxVisu.Name = "cBoxVisu";
            this.cBoxVisu.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cBoxVisu.CheckedChanged += new System.EventHandler(this.cBoxVisu_CheckedChanged);
            // 
            // grpPlacard
            // 
            this.grpPlacard.BackColor = System.Drawing.Color.Transparent;
            this.grpPlacard.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPlacard.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPlacard.Controls.Add(this.rdbR_outside);
            this.grpPlacard.Controls.Add(this.rdbR_inside);
            this.grpPlacard.Controls.Add(this.rdbL_inside);
            this.grpPlacard.Controls.Add(this.rdbL_outside);
            resources.ApplyResources(this.grpPlacard, "grpPlacard");
            this.grpPlacard.Name = "grpPlacard";
            // 
            // 
            // 
            this.grpPlacard.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPlacard.Style.BackColorGradientAngle = 90;
            this.grpPlacard.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPlacard.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlacard.Style.BorderBottomWidth = 1;
            this.grpPlacard.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPlacard.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlacard.Style.BorderLeftWidth = 1;
            this.grpPlacard.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlacard.Style.BorderRightWidth = 1;
            this.grpPlacard.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlacard.Style.BorderTopWidth = 1;
            this.grpPlacard.Style.CornerDiameter = 4;
            this.grpPlacard.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPlacard.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPlacard.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPlacard.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPlacard.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbR_outside
            // 
            // 
            // 
            // 
            this.rdbR_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbR_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbR_outside, "rdbR_outside");
            this.rdbR_outside.Name = "rdbR_outside";
            this.rdbR_outside.TabStop = false;
            // 
            // rdbR_inside
            // 
            // 
            // 
            // 
            this.rdbR_inside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbR_inside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbR_inside, "rdbR_inside");
            this.rdbR_inside.Name = "rdbR_inside";
            this.rdbR_inside.TabStop = false;
            // 
            // rdbL_inside
            // 
            // 
            // 
            // 
            this.rdbL_inside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbL_inside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbL_inside.Checked = true;
            this.rdbL_inside.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbL_inside.CheckValue = "Y";
            resources.ApplyResources(this.rdbL_inside, "rdbL_inside");
            this.rdbL_inside.Name = "rdbL_inside";
            this.rdbL_inside.TabStop = false;
            // 
            // rdbL_outside
            // 
            // 
            // 
            // 
            this.rdbL_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbL_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbL_outside, "rdbL_outside");
            this.rdbL_outside.Name = "rdbL_outside";
            this.rdbL_outside.TabStop = false;
            // 
            // grpWinMeasure
            // 
            this.grpWinMeasure.BackColor = System.Drawing.Color.Transparent;
            this.grpWinMeasure.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpWinMeasure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpWinMeasure.Controls.Add(this.rbFallHeight);
            this.grpWinMeasure.Controls.Add(this.lblWidth);
            this.grpWinMeasure.Controls.Add(this.rbParapetHeight);
            this.grpWinMeasure.Controls.Add(this.lblHeight);
            this.grpWinMeasure.Controls.Add(this.lblParapet);
            this.grpWinMeasure.Controls.Add(this.lblLintel);
            this.grpWinMeasure.Controls.Add(this.dblWidth);
            this.grpWinMeasure.Controls.Add(this.dblHeight);
            this.grpWinMeasure.Controls.Add(this.dblParapet);
            this.grpWinMeasure.Controls.Add(this.dblLintel);
            this.grpWinMeasure.Controls.Add(this.dblDistance);
            this.grpWinMeasure.Controls.Add(this.lblDistance);
            resources.ApplyResources(this.grpWinMeasure, "grpWinMeasure");
            this.grpWinMeasure.Name = "grpWinMeasure";
            // 
            // 
            // 
            this.grpWinMeasure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpWinMeasure.Style.BackColorGradientAngle = 90;
            this.grpWinMeasure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpWinMeasure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWinMeasure.Style.BorderBottomWidth = 1;
            this.grpWinMeasure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpWinMeasure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWinMeasure.Style.BorderLeftWidth = 1;
            this.grpWinMeasure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWinMeasure.Style.BorderRightWidth = 1;
            this.grpWinMeasure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpWinMeasure.Style.BorderTopWidth = 1;
            this.grpWinMeasure.Style.CornerDiameter = 4;
            this.grpWinMeasure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpWinMeasure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpWinMeasure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpWinMeasure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpWinMeasure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbFallHeight
            // 
            resources.ApplyResources(this.rbFallHeight, "rbFallHeight");
            this.rbFallHeight.Name = "rbFallHeight";
            this.rbFallHeight.UseVisualStyleBackColor = true;
            this.rbFallHeight.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // lblWidth
            // 
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            // 
            // rbParapetHeight
            // 
            resources.ApplyResources(this.rbParapetHeight, "rbParapetHeight");
            this.rbParapetHeight.Checked = true;
            this.rbParapetHeight.Name = "rbParapetHeight";
            this.rbParapetHeight.TabStop = true;
            this.rbParapetHeight.UseVisualStyleBackColor = true;
            this.rbParapetHeight.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // lblHeight
            // 
            resources.ApplyResources(this.lblHeight, "lblHeight");
            this.lblHeight.Name = "lblHeight";
            // 
            // lblParapet
            // 
            resources.ApplyResources(this.lblParapet, "lblParapet");
            this.lblParapet.Name = "lblParapet";
            // 
            // lblLintel
            // 
            resources.ApplyResources(this.lblLintel, "lblLintel");
            this.lblLintel.Name = "lblLintel";
            // 
            // dblWidth
            // 
            this.dblWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblWidth.decimalPlaces = 0;
            this.dblWidth.dValue = 101D;
            resources.ApplyResources(this.dblWidth, "dblWidth");
            this.dblWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dblWidth.Name = "dblWidth";
            // 
            // dblHeight
            // 
            this.dblHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblHeight.decimalPlaces = 0;
            this.dblHeight.dValue = 101D;
            resources.ApplyResources(this.dblHeight, "dblHeight");
            this.dblHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dblHeight.Name = "dblHeight";
            this.dblHeight.Leave += new System.EventHandler(this.dbl_Leave);
            // 
            // dblParapet
            // 
            this.dblParapet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblParapet.decimalPlaces = 0;
            this.dblParapet.dValue = 90D;
            resources.ApplyResources(this.dblParapet, "dblParapet");
            this.dblParapet.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dblParapet.Name = "dblParapet";
            this.dblParapet.Leave += new System.EventHandler(this.dbl_Leave);
            // 
            // dblLintel
            // 
            this.dblLintel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblLintel.decimalPlaces = 0;
            this.dblLintel.dValue = 191D;
            resources.ApplyResources(this.dblLintel, "dblLintel");
            this.dblLintel.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dblLintel.Name = "dblLintel";
            this.dblLintel.Leave += new System.EventHandler(this.dbl_Leave);
            // 
            // dblDistance
            // 
            this.dblDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblDistance.decimalPlaces = 0;
            this.dblDistance.dValue = 0D;
            resources.ApplyResources(this.dblDistance, "dblDistance");
            this.dblDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dblDistance.Name = "dblDistance";
            // 
            // lblDistance
            // 
            resources.ApplyResources(this.lblDistance, "lblDistance");
            this.lblDistance.Name = "lblDistance";
            // 
            // btnEnlarge
            // 
            this.btnEnlarge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEnlarge.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnEnlarge, "btnEnlarge");
            this.btnEnlarge.Name = "btnEnlarge";
            this.btnEnlarge.TabStop = false;
            this.btnEnlarge.Click += new System.EventHandler(this.btnEnlarge_Click);
            // 
            // btnLogcabin
            // 
            this.btnLogcabin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLogcabin.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnLogcabin, "btnLogcabin");
            this.btnLogcabin.Name = "btnLogcabin";
            this.btnLogcabin.TabStop = false;
            this.btnLogcabin.Click += new System.EventHandler(this.btnLogcabin_Click);
            // 
            // chbCreatePlacard
            // 
            this.chbCreatePlacard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCreatePlacard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCreatePlacard.Checked = true;
            this.chbCreatePlacard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCreatePlacard.CheckValue = "Y";
            resources.ApplyResources(this.chbCreatePlacard, "chbCreatePlacard");
            this.chbCreatePlacard.Name = "chbCreatePlacard";
            this.chbCreatePlacard.TabStop = false;
            this.chbCreatePlacard.CheckedChanged += new System.EventHandler(this.chbCreatePlacard_CheckedChanged);
            // 
            // grbFiller
            // 
            this.grbFiller.BackColor = System.Drawing.Color.Transparent;
            this.grbFiller.CanvasColor = System.Drawing.SystemColors.Control;
            this.grbFiller.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbFiller.Controls.Add(this.iiSideStud);
            this.grbFiller.Controls.Add(this.iiFiller);
            this.grbFiller.Controls.Add(this.lblSideStudWidth);
            this.grbFiller.Controls.Add(this.lblFillerWidth);
            this.grbFiller.Controls.Add(this.dblFillerWidth);
            this.grbFiller.Controls.Add(this.dblSideStudWidth);
            resources.ApplyResources(this.grbFiller, "grbFiller");
            this.grbFiller.Name = "grbFiller";
            // 
            // 
            // 
            this.grbFiller.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbFiller.Style.BackColorGradientAngle = 90;
            this.grbFiller.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbFiller.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbFiller.Style.BorderBottomWidth = 1;
            this.grbFiller.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbFiller.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbFiller.Style.BorderLeftWidth = 1;
            this.grbFiller.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbFiller.Style.BorderRightWidth = 1;
            this.grbFiller.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbFiller.Style.BorderTopWidth = 1;
            this.grbFiller.Style.CornerDiameter = 4;
            this.grbFiller.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbFiller.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbFiller.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbFiller.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grbFiller.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iiSideStud
            // 
            // 
            // 
            // 
            this.iiSideStud.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSideStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiSideStud.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiSideStud, "iiSideStud");
            this.iiSideStud.MaxValue = 10;
            this.iiSideStud.MinValue = 0;
            this.iiSideStud.Name = "iiSideStud";
            this.iiSideStud.ShowUpDown = true;
            // 
            // iiFiller
            // 
            // 
            // 
            // 
            this.iiFiller.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiFiller.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiFiller, "iiFiller");
            this.iiFiller.MaxValue = 10;
            this.iiFiller.MinValue = 0;
            this.iiFiller.Name = "iiFiller";
            this.iiFiller.ShowUpDown = true;
            this.iiFiller.Value = 1;
            // 
            // lblSideStudWidth
            // 
            this.lblSideStudWidth.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblSideStudWidth, "lblSideStudWidth");
            this.lblSideStudWidth.Name = "lblSideStudWidth";
            // 
            // lblFillerWidth
            // 
            this.lblFillerWidth.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblFillerWidth, "lblFillerWidth");
            this.lblFillerWidth.Name = "lblFillerWidth";
            // 
            // dblFillerWidth
            // 
            this.dblFillerWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblFillerWidth.decimalPlaces = 0;
            this.dblFillerWidth.dValue = 6D;
            resources.ApplyResources(this.dblFillerWidth, "dblFillerWidth");
            this.dblFillerWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dblFillerWidth.Name = "dblFillerWidth";
            // 
            // dblSideStudWidth
            // 
            this.dblSideStudWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblSideStudWidth.decimalPlaces = 0;
            this.dblSideStudWidth.dValue = 6D;
            resources.ApplyResources(this.dblSideStudWidth, "dblSideStudWidth");
            this.dblSideStudWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dblSideStudWidth.Name = "dblSideStudWidth";
            // 
            // grbExchange
            // 
            this.grbExchange.BackColor = System.Drawing.Color.Transparent;
            this.grbExchange.CanvasColor = System.Drawing.SystemColors.Control;
            this.grbExchange.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbExchange.Controls.Add(this.iiParabet);
            this.grbExchange.Controls.Add(this.iiLintel);
            this.grbExchange.Controls.Add(this.lblParabetWidth);
            this.grbExchange.Controls.Add(this.lblLintelWidthHeight);
            this.grbExchange.Controls.Add(this.dblLintelWidth);
            this.grbExchange.Controls.Add(this.dblParabetWidth);
            resources.ApplyResources(this.grbExchange, "grbExchange");
            this.grbExchange.Name = "grbExchange";
            // 
            // 
            // 
            this.grbExchange.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbExchange.Style.BackColorGradientAngle = 90;
            this.grbExchange.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbExchange.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbExchange.Style.BorderBottomWidth = 1;
            this.grbExchange.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbExchange.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbExchange.Style.BorderLeftWidth = 1;
            this.grbExchange.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbExchange.Style.BorderRightWidth = 1;
            this.grbExchange.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbExchange.Style.BorderTopWidth = 1;
            this.grbExchange.Style.CornerDiameter = 4;
            this.grbExchange.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbExchange.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbExchange.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbExchange.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grbExchange.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iiParabet
            // 
            // 
            // 
            // 
            this.iiParabet.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiParabet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiParabet.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiParabet, "iiParabet");
            this.iiParabet.MaxValue = 10;
            this.iiParabet.MinValue = 0;
            this.iiParabet.Name = "iiParabet";
            this.iiParabet.ShowUpDown = true;
            this.iiParabet.Value = 1;
            // 
            // iiLintel
            // 
            // 
            // 
            // 
            this.iiLintel.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLintel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.iiLintel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiLintel, "iiLintel");
            this.iiLintel.MaxValue = 10;
            this.iiLintel.MinValue = 0;
            this.iiLintel.Name = "iiLintel";
            this.iiLintel.ShowUpDown = true;
            this.iiLintel.Value = 1;
            // 
            // lblParabetWidth
            // 
            this.lblParabetWidth.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblParabetWidth, "lblParabetWidth");
            this.lblParabetWidth.Name = "lblParabetWidth";
            // 
            // lblLintelWidthHeight
            // 
            this.lblLintelWidthHeight.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblLintelWidthHeight, "lblLintelWidthHeight");
            this.lblLintelWidthHeight.Name = "lblLintelWidthHeight";
            // 
            // dblLintelWidth
            // 
            this.dblLintelWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblLintelWidth.decimalPlaces = 0;
            this.dblLintelWidth.dValue = 6D;
            this.dblLintelWidth.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.dblLintelWidth, "dblLintelWidth");
            this.dblLintelWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dblLintelWidth.Name = "dblLintelWidth";
            // 
            // dblParabetWidth
            // 
            this.dblParabetWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblParabetWidth.decimalPlaces = 0;
            this.dblParabetWidth.dValue = 6D;
            resources.ApplyResources(this.dblParabetWidth, "dblParabetWidth");
            this.dblParabetWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Allgemein;
            this.dblParabetWidth.Name = "dblParabetWidth";
            // 
            // grbRelationSide
            // 
            this.grbRelationSide.BackColor = System.Drawing.Color.Transparent;
            this.grbRelationSide.CanvasColor = System.Drawing.SystemColors.Control;
            this.grbRelationSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbRelationSide.Controls.Add(this.rdbBack);
            this.grbRelationSide.Controls.Add(this.rdbMiddle);
            this.grbRelationSide.Controls.Add(this.rdbFront);
            resources.ApplyResources(this.grbRelationSide, "grbRelationSide");
            this.grbRelationSide.Name = "grbRelationSide";
            // 
            // 
            // 
            this.grbRelationSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbRelationSide.Style.BackColorGradientAngle = 90;
            this.grbRelationSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbRelationSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbRelationSide.Style.BorderBottomWidth = 1;
            this.grbRelationSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbRelationSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbRelationSide.Style.BorderLeftWidth = 1;
            this.grbRelationSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbRelationSide.Style.BorderRightWidth = 1;
            this.grbRelationSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbRelationSide.Style.BorderTopWidth = 1;
            this.grbRelationSide.Style.CornerDiameter = 4;
            this.grbRelationSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbRelationSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbRelationSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbRelationSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grbRelationSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbBack
            // 
            // 
            // 
            // 
            this.rdbBack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbBack.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbBack, "rdbBack");
            this.rdbBack.Name = "rdbBack";
            this.rdbBack.TabStop = false;
            // 
            // rdbMiddle
            // 
            // 
            // 
            // 
            this.rdbMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbMiddle, "rdbMiddle");
            this.rdbMiddle.Name = "rdbMiddle";
            this.rdbMiddle.TabStop = false;
            // 
            // rdbFront
            // 
            // 
            // 
            // 
            this.rdbFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbFront.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbFront.Checked = true;
            this.rdbFront.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbFront.CheckValue = "Y";
            resources.ApplyResources(this.rdbFront, "rdbFront");
            this.rdbFront.Name = "rdbFront";
            this.rdbFront.TabStop = false;
            // 
            // grbAB
            // 
            this.grbAB.BackColor = System.Drawing.Color.Transparent;
            this.grbAB.CanvasColor = System.Drawing.SystemColors.Control;
            this.grbAB.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbAB.Controls.Add(this.rdbB);
            this.grbAB.Controls.Add(this.rdbA);
            resources.ApplyResources(this.grbAB, "grbAB");
            this.grbAB.Name = "grbAB";
            // 
            // 
            // 
            this.grbAB.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbAB.Style.BackColorGradientAngle = 90;
            this.grbAB.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbAB.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbAB.Style.BorderBottomWidth = 1;
            this.grbAB.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbAB.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbAB.Style.BorderLeftWidth = 1;
            this.grbAB.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbAB.Style.BorderRightWidth = 1;
            this.grbAB.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbAB.Style.BorderTopWidth = 1;
            this.grbAB.Style.CornerDiameter = 4;
            this.grbAB.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbAB.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbAB.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grbAB.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grbAB.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbB
            // 
            // 
            // 
            // 
            this.rdbB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbB, "rdbB");
            this.rdbB.Name = "rdbB";
            this.rdbB.TabStop = false;
            // 
            // rdbA
            // 
            // 
            // 
            // 
            this.rdbA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbA.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbA.Checked = true;
            this.rdbA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbA.CheckValue = "Y";
            resources.ApplyResources(this.rdbA, "rdbA");
            this.rdbA.Name = "rdbA";
            this.rdbA.TabStop = false;
            // 
            // tbxName
            // 
            // 
            // 
            // 
            this.tbxName.Border.Class = "TextBoxBorder";
            this.tbxName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbxName, "tbxName");
            this.tbxName.Name = "tbxName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // CreateNewWindowDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CreateNewWindowDlg";
            this.panelVisible = true;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CreateNewWindowDlg_Load);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AdvTListMakro)).EndInit();
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.gpBar.ResumeLayout(false);
            this.gpBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiHoriBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiVertBar)).EndInit();
            this.grpPlacard.ResumeLayout(false);
            this.grpWinMeasure.ResumeLayout(false);
            this.grpWinMeasure.PerformLayout();
            this.grbFiller.ResumeLayout(false);
            this.grbFiller.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiSideStud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFiller)).EndInit();
            this.grbExchange.ResumeLayout(false);
            this.grbExchange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiParabet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLintel)).EndInit();
            this.grbRelationSide.ResumeLayout(false);
            this.grbAB.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Keeps lintel = height + parapet. In parapet mode the lintel is derived, for example 101
        /// + 90 = 191. In fall-height mode the parapet is derived, for example 191 - 101 = 90. If
        /// neither radio button is checked, nothing changes. It is also called directly with null
        /// arguments after programmatic changes.
        /// </summary>
        private void dbl_Leave(object sender, EventArgs e)
        {
            if (rbParapetHeight.Checked)
            {
                double wert = dblHeight.dValue + dblParapet.dValue;
                dblLintel.dValue = wert;
            }
            else if (rbFallHeight.Checked)
            {
                double wert = dblLintel.dValue - dblHeight.dValue;
                dblParapet.dValue = wert;
            }
        }
        /// <summary>
        /// Funktion Launcht das Eingabefenster mit den Blendenanhäufungs Parametern
        /// </summary>
        private void btnLogcabin_Click(object sender, EventArgs e)
        {
            LogcabinParamDlg form = null;
            try
            {
                // Chooses the dialog constructor by the inherited caller flag; only one overload
                // receives the project tree.
                if (!IsCalledFromNemetschek)
                    form = new LogcabinParamDlg(this.mPlugInHRB, this.mWallID, mLogParams, IsCalledFromNemetschek);
                else
                    form = new LogcabinParamDlg(mProjectTree, this.mPlugInHRB, this.mWallID, mLogParams, IsCalledFromNemetschek);

                // TopMost is dropped while the child dialog is modal so that it can appear above
                // this form, and it is restored afterwards.
                this.TopMost = false;
                form.ShowDialog();
                this.TopMost = true;
                // Parameters are taken only on OK; cancelling keeps the previous mLogParams, null
                // included.
                if (form.DialogResult == DialogResult.OK)
                    mLogParams = form.LogParams;

            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
            finally
            {
                // Disposed in finally, so the child form is released even when it throws.
                if (form != null) form.Dispose();
                form = null;
            }
        }
        private void chbCreatePlacard_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbCreatePlacard.Checked)
                grpPlacard.Visible = true;
            else
                grpPlacard.Visible = false;
        }

        private void btnEnlarge_Click(object sender, EventArgs e)
        {
            // The layer names and the window's existing enlargement list are handed to the
            // enlargement dialog.
            List<string> layerList = StaticHelperMethods.GetLayerNameList(this.mProjectTree, mWallID);
            using (ApertureEnlargementDlg apertureEnlargementDlg = new ApertureEnlargementDlg(this.mPlugInHRB, true, false,
                layerList, mNewWindow.mEnlargements, (List<ApertureEnlargement>)null, this.IsCalledFromNemetschek))
            {
                // Opacity 0 hides this form while the child dialog is open; it is set again when
                // the dialog closes.
                Opacity = 0;
                apertureEnlargementDlg.ShowDialog();
                Opacity = 100;
            }
        }

        /// <summary>
        /// Scans every standard window with a case-sensitive string comparison. On a match it shows
        /// a message and returns true. If the scan throws, the error is logged and the name counts
        /// as free.
        /// </summary>
        private bool isInList(string name)
        {
            try
            {
                bool inList = false;
                for (int i = 0; i < mStandardWindows.ListWindows.Count; i++)
                {
                    if (mStandardWindows.ListWindows[i].Name == name)
                    {
                        inList = true;
                    }
                }
                if (inList)
                {
                    this.TopMost = false;
                    DevComponents.DotNetBar.MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("StandardExist") + "\n\r" + mPlugInHRB.GetStringFromResMan("NeuEingeben"), "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    this.TopMost = true;
                }
                return inList;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        protected override bool EndOK()
        {
            // Called by the base form on OK. Returning false keeps the dialog open, either for an
            // empty name (message "GiveName") or for a duplicate.
            if (this.tbxName.Text != "")
            {
                if (isInList(this.tbxName.Text))
                    return false;

                mNewWindow.Name = this.tbxName.Text;
                mNewWindow.Height = this.dblHeight.dValue;
                mNewWindow.Width = this.dblWidth.dValue;
                mNewWindow.Parapet = this.dblParapet.dValue;
                // The position in the wall is always reset to 0 here.
                mNewWindow.PositionInWall = 0;
                mNewWindow.FixParapetHeight = this.rbParapetHeight.Checked;
                mNewWindow.ParabetWidth = this.dblParabetWidth.dValue;
                mNewWindow.LintelWidth = this.dblLintelWidth.dValue;
                mNewWindow.SideStudWidth = this.dblSideStudWidth.dValue;
                mNewWindow.FillerWidth = this.dblFillerWidth.dValue;
                mNewWindow.ParabetCnt = this.iiParabet.Value;
                mNewWindow.LintelCnt = this.iiLintel.Value;
                mNewWindow.SideStudCnt = this.iiSideStud.Value;
                mNewWindow.FillerCnt = this.iiFiller.Value;
                mNewWindow.mVertBarCount = this.iiVertBar.Value;
                mNewWindow.mHoriBarCount = this.iiHoriBar.Value;
                mNewWindow.mFrameCenter = chbFrameCenter.Checked;
                mNewWindow.mFrameDisplacement = dbFrameDisplace.dValue;
                // The macro path is stored only while the macro checkbox is checked; otherwise it
                // is an empty string.
                mNewWindow.MakroPath = cbMakroUse.Checked ? tbxPath.Text : "";

                mNewWindow.WithFrame = this.cBoxVisu.Checked;
                // A placard is stored only when the checkbox is both checked and enabled and the
                // inherited caller flag is false; every other case stores nothing.
                if (chbCreatePlacard.Checked && chbCreatePlacard.Enabled && !this.IsCalledFromNemetschek)
                {
                    if (rdbL_inside.Checked)
                        mNewWindow.mPlacard = eAperPlacard.left_inside;
                    else if (rdbL_outside.Checked)
                        mNewWindow.mPlacard = eAperPlacard.left_outside;
                    else if (rdbR_inside.Checked)
                        mNewWindow.mPlacard = eAperPlacard.right_inside;
                    else
                        mNewWindow.mPlacard = eAperPlacard.right_outside;
                }
                else
                {
                    mNewWindow.mPlacard = eAperPlacard.nothing;
                }
                #region mLogParams Existiert ?
                // Without parameters from the log-cabin dialog or from FieldsDataSet, they are
                // looked up from the wall.
                if (this.mLogParams == null)
                {
                    mNewWindow.mLogParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mProjectTree, this.mWallID);
                }
                else
                {
                    mNewWindow.mLogParams = this.mLogParams;
                }
                #endregion
                return true;
            }

            this.TopMost = false;
            DevComponents.DotNetBar.MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("GiveName"));
            this.TopMost = true;
            return false;
        }
        /// <summary>
        /// Funktion setzt das Makromodell in der Vorschau und ein wahlweise in den Bearbeitungsbereich
        /// </summary>
        /// <param name="sPath">Pfad zum Makro</param>
        /// <param name="setBox">Makro im Bearbeitungsbereich einsetzen</param>
        private void setWindow(string sPath, bool setBox)
        {
            NCTreeStructW tree = new NCTreeStructW();
            tree.LoadFromXML(sPath);
            int i = 0;
            if (tree != null)
            {
                double x = 0, y = 0, z = 0;
                XYZW min1 = new XYZW(0, 0, 0);
                XYZW max2 = new XYZW(0, 0, 0);
                mMakroParaLx = 0; mMakroParaWy = 0;
                // The extra increment lets the loop step over one index that cannot be made
                // current. The loop ends when two consecutive indices fail.
                while (tree.NODE_SetAsCurrent(i))
                {
                    if (tree.NODE_GetBox(true, min1, max2,false))
                    {
                        x = max2.GetX() - min1.GetX();
                        y = max2.GetY() - min1.GetY();
                        z = max2.GetZ() - min1.GetZ();
                        if (mMakroParaLx < x)
                            mMakroParaLx = x;
                        if (mMakroParaWy < y)
                            mMakroParaWy = y;
                        if (mMakroParaWy < z)
                            mMakroParaWy = z;
                    }
                    i++;
                    if (!tree.NODE_SetAsCurrent(i))
                    {
                        i++;
                    }
                }
                // The extents are computed before this check, so the CheckedChanged handler it
                // triggers copies the new values into the fields.
                if (setBox && !cbMakroUse.Checked)
                    cbMakroUse.Checked = true;
               
                bv3dcVorschau.ShowNcTree(tree, new fXYZ(0, 0, 0), new VisualAngles(19, 19), 0);
                // Set again here, because if the checkbox was already checked no event fired.
                dblHeight.dValue = mMakroParaWy;
                dblWidth.dValue = mMakroParaLx;
                // Focusing dblHeight and then the tree raises dblHeight's Leave event, which
                // recomputes the derived parapet or lintel.
                dblHeight.Select();
                AdvTListMakro.Select();
            }
        }

        /// <summary>
        /// Checked: copies the macro extents into height and width, recomputes the linked value,
        /// locks both fields and clears the frame option. Unchecked: restores the frame option if
        /// it was remembered, unlocks the fields and moves the tree selection up a level. Errors
        /// are logged.
        /// </summary>
        private void cbMakroUse_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbMakroUse.Checked)
                {
                    dblHeight.dValue = mMakroParaWy;
                    dblWidth.dValue = mMakroParaLx;
                    dbl_Leave(null, null);
                    // The flags are set before cBoxVisu is unchecked, because its handler reads
                    // mWillWithMakro.
                    mWillWithVisu = false;
                    mWillWithMakro = true;
                    this.dblHeight.Enabled = false;
                    this.dblWidth.Enabled = false;
                    this.cBoxVisu.Checked = false;
                }
                else
                {
                    if (mWillWithVisu != cBoxVisu.Checked)
                    {
                        if (!cBoxVisu.Checked)
                            cBoxVisu.Checked = mWillWithVisu;
                    }
                    this.dblHeight.Enabled = true;
                    this.dblWidth.Enabled = true;
                    // Selecting the parent raises SelectedIndexChanged; for a directory parent
                    // this clears the preview and disables this checkbox. SelectedNode must not be
                    // null here, otherwise the error is logged.
                    AdvTListMakro.SelectedNode = AdvTListMakro.SelectedNode.Parent;
                    mWillWithMakro = false;
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        /// <summary>
        /// Checked: remembers whether a macro was in use, clears the macro option and shows the bar
        /// settings. Unchecked: checks the macro option again if it was remembered, and hides the
        /// bar settings.
        /// </summary>
        private void cBoxVisu_CheckedChanged(object sender, EventArgs e)
        {
            if (cBoxVisu.Checked)
            {
                mWillWithMakro = cbMakroUse.Checked;
                cbMakroUse.Checked = false;
                mWillWithVisu = true;
                gpBar.Visible = true;
            }
            else
            {
                if (mWillWithMakro)
                {
                    cbMakroUse.Checked = mWillWithMakro;
                }
                gpBar.Visible = false;
            }
        }

        private void AdvTListMakro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the cache and showing an empty model blanks the preview before anything new
            // is loaded.
            bv3dcVorschau.D3DModelCache.Clear();
            bv3dcVorschau.ClearRunningObjs();
            bv3dcVorschau.ShowD3DModel(new BeaverDll.View3D.D3DSolidModel(), (fXYZ)null, (VisualAngles)null, 1);
            // Both TagString and a string Tag are tested for the directory marker "D".
            if (AdvTListMakro.SelectedNode == null || AdvTListMakro.SelectedNode.TagString == "D" || (AdvTListMakro.SelectedNode.Tag as string) == "D")
            {
                cbMakroUse.Enabled = false;
                cbMakroUse.Checked = false;
            }
            else
            {
                cbMakroUse.Enabled = true;
                string sPath = AdvTListMakro.SelectedNode.Name;
                NCTreeStructW tree = new NCTreeStructW();
                if (!(AdvTListMakro.SelectedNode.Tag is NCTreeStructW))
                {
                    tree.LoadFromXML(sPath);
                    if (tree == null)
                    {
                        MessageBox.Show(mPlugInHRB.GetStringFromResMan("WrongType"), "" , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cbMakroUse.Enabled = false;
                        cbMakroUse.Checked = false;
                        return;
                    }
                    // Only a file whose first node reports machine number 30002 is accepted; any
                    // other shows "WrongTypeChange" and disables the macro option.
                    tree.NODE_SetAsCurrent(0);
                    int mType = tree.NODE_GetMachineNumber();
                    if (mType != 30002)
                    {
                        MessageBox.Show(mPlugInHRB.GetStringFromResMan("WrongTypeChange"), "" , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cbMakroUse.Enabled = false;
                        cbMakroUse.Checked = false;
                        return;
                    }
                    // Caching the tree in Tag skips the type check on later selections of the same
                    // node. setWindow still reads the file from sPath.
                    AdvTListMakro.SelectedNode.Tag = tree;
                }
                else
                    tree = AdvTListMakro.SelectedNode.Tag as NCTreeStructW;

               
                tbxPath.Text = sPath;
                setWindow(sPath, true);
            }

        }
        /// <summary>
        /// Aktiviert einen Node mit name von n aus (rekursiv).
        /// </summary>
        /// <param name="n">Ausgangsnode.</param>
        /// <param name="name">Name des zu findenden Nodes.</param>
        private void SelectNode(Node n, string name)
        {
            for (int i = 0; i < n.Nodes.Count; i++)
            {
                Node tmp = n.Nodes[i];
                if (tmp.Name.Equals(this.tbxPath.Text))
                {
                    this.AdvTListMakro.SelectedNode = tmp;
                    return;
                }
                else
                {
                    if (tmp.TagString == "D" && tmp.HasChildNodes)
                    {
                        this.SelectNode(tmp, name);
                    }
                }
            }
        }
        /// <summary>
        /// Rückgabe des Makronamen aus einem Pfad.
        /// </summary>
        /// <param name="p">Path.</param>
        /// <returns>Makroname.</returns>
        private static string getName(string p)
        {
            string[] strA = p.Split('\\');
            if (strA[strA.Length - 1] == string.Empty)
                return strA[strA.Length - 2].Split('.')[0];
            else
                return strA[strA.Length - 1].Split('.')[0];
        }

        private void FieldsDataSet(Window win)
        {
            try
            {
                // The name is always reset to "NewWindow", so EndOK's duplicate check starts from
                // that value.
                this.tbxName.Text = "NewWindow";
                dblHeight.dValue = win.Height;
                dblWidth.dValue = win.Width;
                dblParapet.dValue = win.Parapet;
                // The lintel is rebuilt from the window as parapet + height, for example 90 + 101
                // = 191.
                dblLintel.dValue = win.Parapet + win.Height;
                if (win.FixParapetHeight)
                {
                    this.rbParapetHeight.Checked = win.FixParapetHeight;
                    // Called directly because setting Checked to a value it already has raises no
                    // event, yet the field enablement must still be applied.
                    rb_CheckedChanged(this.rbParapetHeight, null);
                }
                else
                {
                    this.rbFallHeight.Checked = true;
                    rb_CheckedChanged(this.rbParapetHeight, null);
                }
                dblParabetWidth.dValue = win.ParabetWidth;
                dblLintelWidth.dValue = win.LintelWidth;
                dblSideStudWidth.dValue = win.SideStudWidth;
                dblFillerWidth.dValue = win.FillerWidth;
                iiParabet.Value = win.ParabetCnt;
                iiLintel.Value = win.LintelCnt;
                iiFiller.Value = win.FillerCnt;
                iiSideStud.Value = win.SideStudCnt;
                iiVertBar.Value = win.mVertBarCount;
                iiHoriBar.Value = win.mHoriBarCount;
                dbFrameDisplace.dValue = win.mFrameDisplacement;
                chbFrameCenter.Checked = win.mFrameCenter;
                // A macro is restored only when the window has no frame, since the two options
                // exclude each other.
                if (win.MakroPath != "" && !win.WithFrame)
                {
                    this.tbxPath.Text = win.MakroPath;
                    SelectNode(this.AdvTListMakro.Nodes[0], win.MakroPath);
                }
                // Setting cBoxVisu raises its handler, which may clear the macro option chosen
                // just above.
                this.gpBar.Visible = this.cBoxVisu.Checked = win.WithFrame;
                switch (win.mPlacard)
                {
                    // Only nothing clears the placard checkbox; every other value checks one
                    // position button and leaves the checkbox as it is.
                    case eAperPlacard.nothing:
                        this.chbCreatePlacard.Checked = false;
                        break;
                    case eAperPlacard.left_inside:
                        this.rdbL_inside.Checked = true;
                        break;
                    case eAperPlacard.left_outside:
                        this.rdbL_outside.Checked = true;
                        break;
                    case eAperPlacard.right_inside:
                        this.rdbR_inside.Checked = true;
                        break;
                    case eAperPlacard.right_outside:
                        this.rdbR_outside.Checked = true;
                        break;
                }
                #region Logcabin Parameter überschreiben wenn vorhanden.
                // If the window has no log-cabin parameters, they are looked up from the wall.
                // Whichever branch runs, the assignment that follows leaves mLogParams equal to
                // win.mLogParams.
                if (win.mLogParams == null)
                {
                    win.mLogParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mProjectTree, this.mWallID);
                }
                else if (mLogParams != null && win.mLogParams == null)
                {
                    win.mLogParams = mLogParams;
                }
                else
                {
                    this.mLogParams = win.mLogParams;
                }
                this.mLogParams = win.mLogParams;
                #endregion
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void CreateNewWindowDlg_Load(object sender, EventArgs e)
        {
            // Changing the width by one and back makes the preview control go through a resize
            // once the form is shown.
            bv3dcVorschau.Width -= 1;
            bv3dcVorschau.Width += 1;
            // The A/B and front/middle/back groups are hidden, so those buttons keep their
            // designer defaults.
            this.grbAB.Visible = false;
            this.grbRelationSide.Visible = false;
        }

        /// <summary>
        /// Both height-mode radio buttons share this handler. An event from a button being
        /// unchecked is ignored. The handler enables the field that may be edited, sets both
        /// buttons explicitly and recomputes the derived value.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbSender = sender as RadioButton;
            if (rbSender.Checked)
            {
                if (rbSender.Name == "rbFallHeight")
                {
                    dblParapet.Enabled = false;
                    dblLintel.Enabled = true;
                    rbParapetHeight.Checked = false;
                    rbFallHeight.Checked = true;
                }
                else if (rbSender.Name == "rbParapetHeight")
                {
                    dblLintel.Enabled = false;
                    dblParapet.Enabled = true;
                    rbFallHeight.Checked = false;
                    rbParapetHeight.Checked = true;
                }
                dbl_Leave(null, null);
            }
        }

        /// <summary>
        /// With centring on, the displacement field is disabled, although EndOK still stores its
        /// value.
        /// </summary>
        private void chbFrameCenter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbFrameCenter.Checked)
            {
                dbFrameDisplace.Enabled = false;
                lbFrameDisplace.Enabled = false;
            }
            else
            {
                dbFrameDisplace.Enabled = true;
                lbFrameDisplace.Enabled = true;
            }
        }

    }
}
