/*
 * Backs a dialog built on ComponentPreviewBaseDlg. It can be opened in two ways: from an MDI
 * parent with a child view, or from a tree and a solid model. Both constructors build the designer
 * controls, set the window caption and then fill the extras combo box. The private fields hold
 * state for the rest of the partial class: defaults, several flags, two reference points, a target
 * plane and a target id. They also hold every control that InitializeComponent creates.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverRes;

using MCppLink;
using Beaver.Forms.Defaults;


namespace Beaver.Forms
{
    public partial class StongTieConnectionDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// This field is static, so its value is shared by every instance of the dialog. A value
        /// left by one open dialog is the starting value seen by the next.
        /// </summary>
        private static int miDirType;

        /// <summary>
        /// This is written with its full namespace because Beaver.Forms.Defaults also declares a
        /// type named StongTieConnectionDlg. The bare name inside this class would resolve to the
        /// dialog itself.
        /// </summary>
        private Beaver.Forms.Defaults.StongTieConnectionDlg mDefaults;
        private bool bInvalidateBuffer;
        /// <summary>
        /// Starts as true, unlike the other flags, which start as false.
        /// </summary>
        private bool mDoNotCompute = true;
        /// <summary>
        /// Stays false with the MDI constructor. Only the tree-and-model constructor sets it to
        /// true.
        /// </summary>
        private bool mSwapButtons;
        /// <summary>
        /// Both reference points are created when the dialog is built, so they are never null from
        /// construction on.
        /// </summary>
        private VecXYZ mRefPoint2 = new VecXYZ();
        private VecXYZ mRefPoint3 = new VecXYZ();
        private BeaverDll.Common.EqPlane mTargetPlane;
        /// <summary>
        /// Starts at -1, not at the default of 0.
        /// </summary>
        private int mTargetID = -1;
        /// <summary>
        /// InitializeComponent creates the controls declared from here on. None of them exist until
        /// it has run, including comboBoxExtras, which InitCombobox fills.
        /// </summary>
        private Label label1;
        private Label label2;
        private PictureBox pictureBox1;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private PictureBox pictureBox4;
        private Label label26;
        private Label label27;
        private PictureBox pictureBox3;
        private Label label28;
        private PictureBox pictureBox5;
        private Label label35;
        private Label label36;
        private ComboBox comboBoxSize;
        private DoubleEdit.DoubleBox doubleBoxbA1;
        private DoubleEdit.DoubleBox doubleBoxtA1;
        private DoubleEdit.DoubleBox doubleBoxaFq;
        private DoubleEdit.DoubleBox doubleBoxaFu;
        private DoubleEdit.DoubleBox doubleBoxaSl;
        private DoubleEdit.DoubleBox doubleBoxbS;
        private DoubleEdit.DoubleBox doubleBoxbA2;
        private DoubleEdit.DoubleBox doubleBoxtA2;
        private DoubleEdit.DoubleBox doubleBoxd2;
        private DoubleEdit.DoubleBox doubleBoxd1;
        private DoubleEdit.DoubleBox doubleBoxaFo;
        private DoubleEdit.DoubleBox doubleBoxaFl;
        private DoubleEdit.DoubleBox doubleBoxlFp;
        private DoubleEdit.DoubleBox doubleBoxhFp;
        private DoubleEdit.DoubleBox doubleBoxdFp;
        private DoubleEdit.DoubleBox doubleBoxdSp;
        private DoubleEdit.DoubleBox doubleBoxhSp;
        private DoubleEdit.DoubleBox doubleBoxlSp;
        private ComboBox comboBoxExtras;
        private TextBox textBoxTypName;
        private DoubleEdit.DoubleBox doubleBoxTypSize;
        private DoubleEdit.DoubleBox doubleBoxExtrasAmount;
        private IContainer components;
        private Label labelaFq;
        private TextBox textBoxBemerkung;
        private ListBox listBoxExtras;
        private ComboBox comboBoxSelectedName;
        private Label labelStatus;
        private Label label41;
        private DoubleEdit.DoubleBox doubleBoxtS;
        private Label label42;
        private Label labelaFo;
        private Label labelaFl;
        private beaverSketch.SketchCrtl sketchCrtlSlotTop;
        private beaverSketch.SketchCrtl sketchCrtlSlotCut;
        private Label labeltS;
        private Label labelbA1;
        private Label labeltA1;
        private Label labelaFu;
        private Label labelaSl;
        private Label labelbS;
        private Label labelhA2;
        private Label labelbA2;
        private Label labeltA2;
        private Label labeld2;
        private Label labeld1;
        private Label labellFp;
        private Label labeldFp;
        private Label labelhFp;
        private Label labeldSp;
        private Label labelhSp;
        private Label labellSp;
        private beaverSketch.SketchCrtl sketchCrtlConn1;
        private beaverSketch.SketchCrtl sketchCrtlConn2;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelAllgemein;
        private DevComponents.DotNetBar.TabItem Allgemein;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxDirection;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonAlong;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonCross;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTurn;
        private DevComponents.DotNetBar.ButtonX buttonDeleteConnection;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTypicalJoint;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelBohrbild;
        private DevComponents.DotNetBar.TabItem Bohrbild;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox5;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox6;
        private Label labelaBo;
        private Label labeldB;
        private Label labelaB;
        private DoubleEdit.DoubleBox doubleBoxColumns;
        private Label labelaBl;
        private DoubleEdit.DoubleBox doubleBoxLines;
        private Label label40;
        private DoubleEdit.DoubleBox doubleBoxaBo1;
        private Label label39;
        private DoubleEdit.DoubleBox doubleBoxaB1;
        private Label label38;
        private DoubleEdit.DoubleBox doubleBoxaBl1;
        private Label label37;
        private DoubleEdit.DoubleBox doubleBoxaB2;
        private Label label5;
        private DoubleEdit.DoubleBox doubleBoxaBo2;
        private DoubleEdit.DoubleBox doubleBoxaB5;
        private DoubleEdit.DoubleBox doubleBoxaBl2;
        private DoubleEdit.DoubleBox doubleBoxaBo5;
        private DoubleEdit.DoubleBox doubleBoxaB3;
        private DoubleEdit.DoubleBox doubleBoxaBl5;
        private DoubleEdit.DoubleBox doubleBoxaBo3;
        private DoubleEdit.DoubleBox doubleBoxDiameterdB;
        private DoubleEdit.DoubleBox doubleBoxaBl3;
        private DoubleEdit.DoubleBox doubleBoxaB4;
        private Label label15;
        private DoubleEdit.DoubleBox doubleBoxaBo4;
        private Label label14;
        private DoubleEdit.DoubleBox doubleBoxaBl4;
        private Label label13;
        private Label label11;
        private Label label12;
        private beaverSketch.SketchCrtl sketchCrtldrilltemplate;
        private PictureBox pictureBoxBohrbild;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelSchlitzung;
        private DevComponents.DotNetBar.TabItem Schlitzung;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTurnSlot;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonDouble;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonSingle;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxARF;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelVerbindungen;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox7;
        private DevComponents.DotNetBar.TabItem Verbindungen;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox9;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox10;
        private DevComponents.DotNetBar.ButtonX buttonSaveConnection;
        private DevComponents.DotNetBar.ButtonX buttonDeleteExtras;
        private DevComponents.DotNetBar.ButtonX buttonAddExtras;
        private DoubleEdit.DoubleBox doubleBoxhA2;

        /// <summary>
        /// Builds the dialog inside an MDI parent for the given child view. The caller supplies the
        /// caption.
        /// </summary>
        public StongTieConnectionDlg(MDIParent parent, ChildViewBase ChildView, string sCaption)
          : base(parent, ChildView)
        {
            // Must run before anything touches a control. InitCombobox depends on comboBoxExtras,
            // and it would still be null before this call.
            this.InitializeComponent();
            // The caption passed in replaces whatever text the designer code set on the form.
            this.Text = sCaption;
            this.InitCombobox();
        }

        /// <summary>
        /// Builds the dialog from a tree structure and a solid model. A new StringManager is handed
        /// to the base class, and the caption is read from it rather than supplied by the caller.
        /// </summary>
        public StongTieConnectionDlg(
          NCTreeStructW tree,
          BeaverDll.View3D.D3DSolidModel model)
          : base(model, tree, new BeaverRes.StringManager())
        {
            this.InitializeComponent();
            // Set before InitCombobox runs. It marks this construction path for the rest of the
            // class.
            this.mSwapButtons = true;
            // Reads the caption from the string manager's com entry, so it follows the manager's
            // strings rather than a literal.
            this.Text = this.mStringMan.com.Fun_Verb_Sys;
            this.InitCombobox();
        }

        /// <summary>
        /// Appends nine entries to comboBoxExtras and then selects the first one. It never clears
        /// the list, so a second call on the same instance would add the nine entries again. Both
        /// constructors call it once, after InitializeComponent.
        /// </summary>
        private void InitCombobox()
        {
            // Each entry joins a name looked up by key with a fixed suffix. For example, the
            // BeamPlug key plus " d=8" gives that name followed by " d=8". Only the name part
            // depends on the string manager; the size and grade text stays as written.
            this.comboBoxExtras.Items.Add((object)(this.mStringMan.FindStringByKey("BeamPlug") + " d=8"));
            this.comboBoxExtras.Items.Add((object)(this.mStringMan.FindStringByKey("BeamPlug") + " d=10"));
            this.comboBoxExtras.Items.Add((object)(this.mStringMan.FindStringByKey("BeamPlug") + " d=12"));
            this.comboBoxExtras.Items.Add((object)(this.mStringMan.FindStringByKey("BeamPlug") + " d=14"));
            // The two CrestNail entries differ only in the second number of their suffix, 50 and
            // 60.
            this.comboBoxExtras.Items.Add((object)(this.mStringMan.FindStringByKey("CrestNail") + " 4.0 x 50"));
            this.comboBoxExtras.Items.Add((object)(this.mStringMan.FindStringByKey("CrestNail") + " 4.0 x 60"));
            this.comboBoxExtras.Items.Add((object)(this.mStringMan.FindStringByKey("Screw") + " 5.0 x 40"));
            // The last two entries use the Material key, with two different grade texts as
            // suffixes.
            this.comboBoxExtras.Items.Add((object)(this.mStringMan.FindStringByKey("Material") + " S 250 GD + Z 275"));
            this.comboBoxExtras.Items.Add((object)(this.mStringMan.FindStringByKey("Material") + " ALMgSi 0.7 F 26"));
            // Index 0 is always valid here because the nine additions above run first. The combo
            // box therefore opens showing the first BeamPlug entry instead of an empty selection.
            this.comboBoxExtras.SelectedIndex = 0;
        }
    }
}
