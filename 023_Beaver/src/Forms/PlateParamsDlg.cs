/*
 * Collects the parameters for creating a plate or a hole: a name, a thickness or depth, a plate
 * type and a material. Three constructors set the dialog up for a hole opened from the MDI parent,
 * for a plate command that may be a hole (cmd.mbDiff), and for a base plate command. In plate
 * mode, thickness, button and type changes are also wired to the command's UpdatePreview. The type
 * number and material name are static, so each new dialog starts from the last choice. After the
 * dialog closes, the caller reads the results through the public properties.
 */
using System;                              
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;             
using DevComponents.DotNetBar.Controls;
using Beaver.Commands;
using Beaver.Commands.Generell;            
using Beaver.Commands.Material;

namespace Beaver.Forms
{
    /// <summary>
    /// Zusammenfassung für PlateParamsDlg.
    /// </summary>
    public class PlateParamsDlg : BeaverBaseForm  
    {

        /// <summary>
        /// Shared by all instances and kept across dialogs. A leading "?" marks a transparent
        /// ("Glas") material; MatName strips it and Transparent tests for it.
        /// </summary>
        private static string mMatName;
        # region Member

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
        protected ToolTip toolTip;
        private TextBoxX tbName;
        private LabelX labelX1;
        /// <summary>
        /// Holds the plate thickness, or the hole depth when labelVaria is relabelled to "Depth".
        /// </summary>
        private DoubleEdit.DoubleBox dbThickness;
        private LabelX labelVaria;
        private CheckBoxX chbTypeArea;
        private ButtonX btnMove;
        private GroupPanel grpPropertys;
        private PictureBox pictureBox1;
        private GroupPanel grpPlateType;
        private CheckBoxX chbTypeWood;
        private CheckBoxX chbTypeUni;
        private LabelX lblMaterial;
        private CheckBoxX chbRecess;
        private CheckBoxX chbInline;
        private CheckBoxX chbTypeRoom;
        private CheckBoxX chbTypePSF;
        /// <summary>
        /// Public and static, so the last chosen plate type is the default for the next dialog. It
        /// is kept in step with the radio buttons by chbPlateType_CheckedChanged.
        /// </summary>
        public static int mTypeNumber = MatDefinition.cMatGipsfaser;


        # region Konstruktoren
        public PlateParamsDlg(MDIParent parent, Double depth)
            : base(parent)
        {
            this.InitializeComponent();
            // InitializeComponent turns both standard buttons on, so hiding them must come after
            // that call.
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;
            this.Text = mMdiParent.StrMan.FindStringByKey("CreHole");

            tbName.Text = mMdiParent.StrMan.FindStringByKey("Hole");
            labelVaria.Text = mMdiParent.StrMan.FindStringByKey("Depth") + " :";
            grpPlateType.Visible = false;
            btnMove.Visible = false;
            pictureBox1.Visible = false;
            grpPlateType.Visible = false;
            // The depth is only shown here; chbInline_CheckedChanged cannot re-enable it because
            // chbRecess is hidden.
            dbThickness.Enabled = false;
            chbRecess.Visible = false;
            // Inline definition is offered only for a zero depth; dbThickness_Leave keeps this
            // rule when the value changes.
            this.chbInline.Enabled = (depth == 0);
            dbThickness.dValue = depth;
        }
        
        public PlateParamsDlg(Beaver.Commands.CmdCreatePlate cmd, Double dThick, Boolean allowDepth)
            : base(cmd.Mdi)
        {
            this.InitializeComponent();
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;


            if (cmd.mbDiff)
            {
                this.Text = mMdiParent.StrMan.FindStringByKey("CreHole");
                // A hole with no depth field and zero thickness needs no properties, so the whole
                // group is hidden. The early return also skips the mbCopy preview below.
                if (!allowDepth && dThick == 0)
                {
                    this.grpPropertys.Visible = false;
                    return;
                }
                this.btnMove.Visible = false;
                this.pictureBox1.Visible = false;
                this.grpPlateType.Visible = false;
                this.dbThickness.Visible = allowDepth;
                this.labelVaria.Visible = allowDepth;
                this.chbInline.Visible = dThick != 0;
                // The name is locked when a depth may be entered but the current thickness is
                // zero.
                this.tbName.Enabled = !(allowDepth && dThick == 0);
                if (allowDepth)
                {
                    this.labelVaria.Text = mMdiParent.StrMan.FindStringByKey("Depth") + " :";
                }
                else
                {
                    // With the depth row hidden, the inline checkbox is moved up to y = 75 so that
                    // it takes that row's place.
                    this.chbInline.Location = new Point(this.chbInline.Location.X, 75);
                }
            }
            else
            {
                this.chbInline.Visible = false;
                this.chbRecess.Visible = false;
                dbThickness.dValue = dThick;
                // Wood, uni and room types need a non-zero thickness, for example 12 enables them
                // and 0 disables them. Only the area and PSF buttons stay usable at zero.
                this.chbTypeWood.Enabled = this.chbTypeUni.Enabled = (dThick != 0);
                this.chbTypeRoom.Enabled = this.chbTypeUni.Enabled;
                if (!this.chbTypeUni.Enabled)
                {
                    // Forcing the type before the selection below makes a zero-thickness plate
                    // start with chbTypeArea checked.
                    mTypeNumber = MatDefinition.cMatGipsker;
                }

                // Checking a button here fires chbPlateType_CheckedChanged, which writes
                // mTypeNumber back. A material name is looked up from the project's definitions
                // only if none is stored yet.
                if (mTypeNumber == MatDefinition.cMatGipsfaser)
                {
                    this.chbTypeUni.Checked = true;
                    if (mMatName == null)
                    {
                        mMatName = mMdiParent.mProject.mMatDefs.GetMatStringByMachine(MatDefinition.cMatGipsfaser);
                    }
                }
                else if (mTypeNumber == MatDefinition.cMatHokuActiva)
                {
                    chbTypeRoom.Checked = true;
                    if (mMatName == null)
                    {
                        mMatName = mMdiParent.mProject.mMatDefs.GetMatStringByMachine(MatDefinition.cMatGipsfaser);
                    }
                }
                else if (mTypeNumber == MatDefinition.cMatHolzSpanplatte)
                {
                    this.chbTypeWood.Checked = true;
                    if (mMatName == null)
                    {
                        mMatName = mMdiParent.mProject.mMatDefs.GetMatStringByMachine(MatDefinition.cMatHolzSpanplatte);
                    }
                }
                else if (mTypeNumber == MatDefinition.cMatGipsker)
                {
                    this.chbTypeArea.Checked = true;
                    if (mMatName == null)
                    {
                        mMatName = mMdiParent.mProject.mMatDefs.GetMatStringByMachine(MatDefinition.cMatGipsker);
                    }
                }
                else
                {
                    // Only the PSF branch leaves mMatName as it is, so it may still be null here.
                    this.chbTypePSF.Checked = true;
                }
                ViewManager.RefreshMaterialPreview(this.pictureBox1, mMatName);
                this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                this.lblMaterial.Text = mMatName;

                // These are added after the designer's dbThickness_Leave handler, so the type
                // buttons are adjusted before the command redraws its preview.
                this.dbThickness.Leave += new System.EventHandler(cmd.UpdatePreview);
                this.btnMove.Click += new System.EventHandler(cmd.UpdatePreview);
                this.chbTypePSF.CheckedChanged += new System.EventHandler(cmd.UpdatePreview);
            }
            if (cmd.mbCopy)
            {
                // A copy starts with a preview at once instead of waiting for user input.
                cmd.UpdatePreview(null, null);
            }
        }

        public PlateParamsDlg(CmdCreateBasePlate cmd, Double dThick, Boolean isBasePlate)
            : base(cmd.Mdi)
        {
            this.InitializeComponent();
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;

            dbThickness.dValue = dThick;
            // Same selection as the plate constructor, but with no PSF branch: every unknown type
            // falls back to the area button and its material.
            if (mTypeNumber == MatDefinition.cMatGipsfaser)
            {
                this.chbTypeUni.Checked = true;
                if (mMatName == null)
                {
                    mMatName = mMdiParent.mProject.mMatDefs.GetMatStringByMachine(MatDefinition.cMatGipsfaser);
                }
            }
            else if (mTypeNumber == MatDefinition.cMatHokuActiva)
            {
                chbTypeRoom.Checked = true;
                if (mMatName == null)
                {
                    mMatName = mMdiParent.mProject.mMatDefs.GetMatStringByMachine(MatDefinition.cMatGipsfaser);
                }
            }
            else if (mTypeNumber == MatDefinition.cMatHolzSpanplatte)
            {
                this.chbTypeWood.Checked = true;
                if (mMatName == null)
                {
                    mMatName = mMdiParent.mProject.mMatDefs.GetMatStringByMachine(MatDefinition.cMatHolzSpanplatte);
                }
            }
            else
            {
                this.chbTypeArea.Checked = true;
                if (mMatName == null)
                {
                    mMatName = mMdiParent.mProject.mMatDefs.GetMatStringByMachine(MatDefinition.cMatGipsker);
                }
            }
            this.lblMaterial.Text = mMatName;

            ViewManager.RefreshMaterialPreview(this.pictureBox1, mMatName);

            this.dbThickness.Leave += new System.EventHandler(cmd.UpdatePreview);
            this.btnMove.Click += new System.EventHandler(cmd.UpdatePreview);
            // A base plate always gets an initial preview.
            cmd.UpdatePreview(null, null);
        }
        # endregion

        # region sonstige Funktionen
        private void PlateParamsDlg_Shown(object sender, EventArgs e)
        {
            // Puts the cursor in the name box when the dialog opens.
            this.tbName.Focus();
        }

        /// <summary>
        /// Shared handler for all type radio buttons (chbRecess is ignored). The first checked button in
        /// this order wins; if none is checked the type becomes blank and the thickness is reset to
        /// 0 and locked.
        /// </summary>
        private void chbPlateType_CheckedChanged(object sender, EventArgs e)
        {
            // chbRecess is wired to this handler in InitializeComponent, but it is not a type
            // button.
            if (sender == this.chbRecess) return;
            if (this.chbTypeUni.Checked) mTypeNumber = MatDefinition.cMatGipsfaser;
            else if (chbTypeRoom.Checked) mTypeNumber = MatDefinition.cMatHokuActiva;
            else if (this.chbTypeWood.Checked) mTypeNumber = MatDefinition.cMatHolzSpanplatte;
            else if (this.chbTypeArea.Checked) mTypeNumber = MatDefinition.cMatGipsker;
            else
            {
                // chbTypePSF is not in the chain above, so checking it leads here: the type
                // becomes blank and the thickness is set to 0 and locked.
                mTypeNumber = MatDefinition.cMatBlanc;
                this.dbThickness.dValue = 0;
            }
            this.dbThickness.Enabled = mTypeNumber != MatDefinition.cMatBlanc;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Dropping TopMost lets the material dialog opened by CmdInitSetMaterial appear in
            // front; it is set again afterwards.
            this.TopMost = false;
            CmdInitSetMaterial cmd = new CmdInitSetMaterial(null, true, mMatName, false);
            if (cmd.GetDialogResult == DialogResult.OK)
            {
                mMatName = cmd.msMatNameKurz;
                this.lblMaterial.Text = mMatName;
                ViewManager.RefreshMaterialPreview(this.pictureBox1, mMatName);
                if (cmd.msVisuMat == "Glas")
                {
                    // The marker is added after the label and preview are updated, so they show
                    // the plain name. For example "X" becomes "?X", Transparent turns true and
                    // MatName returns "X".
                    mMatName = mMatName.Insert(0, "?");
                }
            }
            this.TopMost = true;
        }

        private void dbThickness_Leave(object sender, EventArgs e)
        {
            // The type group is visible only in plate mode. There, a zero thickness disables the
            // thickness-dependent types and falls back to the area type.
            if (grpPlateType.Visible)
            {
                this.chbTypeWood.Enabled = this.chbTypeUni.Enabled = (this.dbThickness.dValue != 0);
                this.chbTypeRoom.Enabled = this.chbTypeUni.Enabled;
                if (!this.chbTypeUni.Enabled)
                {
                    this.chbTypeArea.Checked = true;
                }
            }
            else
            {
                // In hole mode, inline definition is allowed only at depth 0, the same rule the
                // constructors apply.
                this.chbInline.Enabled = (this.dbThickness.dValue == 0);
            }
        }

        private void chbInline_CheckedChanged(object sender, EventArgs e)
        {
            // The thickness can be edited only when inline is off and the recess option is shown;
            // inline also disables recess.
            this.dbThickness.Enabled = !this.chbInline.Checked && this.chbRecess.Visible;
            this.chbRecess.Enabled = !this.chbInline.Checked;
        }

        # endregion 

        # region Properties
        public double Thickness
        {
            get
            {
                // The sign is dropped, so an entry of -20 is returned as 20.
                return Math.Abs(this.dbThickness.dValue);
            }
        }

        public string ComName
        {
            get
            {
                return this.tbName.Text;
            }
            set
            {
                this.tbName.Text = value;
            }
        }

        public string MatName
        {
            get
            {
                // Removes the one-character "?" transparency marker that pictureBox1_Click may
                // have added.
                if (this.Transparent) return mMatName.Substring(1);
                else return mMatName;
            }
            set
            {
                // Setting the name also refreshes the preview and label, and replaces the static
                // name used by later dialogs.
                mMatName = value;
                ViewManager.RefreshMaterialPreview(this.pictureBox1, mMatName);
                this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                this.lblMaterial.Text = mMatName;
            }
        }

        public Boolean Transparent
        {
            get
            {
                return mMatName.StartsWith("?");
            }
        }

        public int TypeNumber
        {
            get
            {
                return mTypeNumber;
            }
        }

        public bool Recess
        {
            get
            {
                return chbRecess.Checked;
            }
        }

        public bool InlineDefinition
        {
            get
            {
                return chbInline.Checked;
            }
        }
        # endregion

        # region von Windows generierter Code
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released on an explicit dispose; the base class always
            // runs its own cleanup.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlateParamsDlg));
            this.tbName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbThickness = new DoubleEdit.DoubleBox();
            this.labelVaria = new DevComponents.DotNetBar.LabelX();
            this.chbTypeArea = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnMove = new DevComponents.DotNetBar.ButtonX();
            this.grpPropertys = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpPlateType = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbTypeWood = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTypeUni = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTypeRoom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTypePSF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbInline = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRecess = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grpPropertys.SuspendLayout();
            this.grpPlateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tbName
            // 
            // 
            // 
            // 
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // dbThickness
            // 
            this.dbThickness.CreateMeasureText = true;
            this.dbThickness.decimalPlaces = 0;
            this.dbThickness.dValue = 0D;
            resources.ApplyResources(this.dbThickness, "dbThickness");
            this.dbThickness.MeasureTyp = DoubleEdit.eMeasureTyp.Laenge;
            this.dbThickness.Name = "dbThickness";
            this.dbThickness.Leave += new System.EventHandler(this.dbThickness_Leave);
            // 
            // labelVaria
            // 
            this.labelVaria.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelVaria.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelVaria, "labelVaria");
            this.labelVaria.Name = "labelVaria";
            // 
            // chbTypeArea
            // 
            this.chbTypeArea.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTypeArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTypeArea.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.chbTypeArea, "chbTypeArea");
            this.chbTypeArea.Name = "chbTypeArea";
            this.chbTypeArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbTypeArea.TabStop = false;
            this.chbTypeArea.CheckedChanged += new System.EventHandler(this.chbPlateType_CheckedChanged);
            // 
            // btnMove
            // 
            this.btnMove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMove.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnMove, "btnMove");
            this.btnMove.Name = "btnMove";
            this.btnMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnMove.TabStop = false;
            // 
            // grpPropertys
            // 
            // 
            // 
            // 
            this.grpPropertys.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPropertys.Style.BackColorGradientAngle = 90;
            this.grpPropertys.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPropertys.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPropertys.Style.BorderBottomWidth = 1;
            this.grpPropertys.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPropertys.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPropertys.Style.BorderLeftWidth = 1;
            this.grpPropertys.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPropertys.Style.BorderRightWidth = 1;
            this.grpPropertys.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPropertys.Style.BorderTopWidth = 1;
            this.grpPropertys.Style.CornerDiameter = 4;
            this.grpPropertys.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPropertys.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPropertys.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPropertys.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPropertys.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPropertys.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPropertys.Controls.Add(this.grpPlateType);
            this.grpPropertys.Controls.Add(this.chbInline);
            this.grpPropertys.Controls.Add(this.chbRecess);
            this.grpPropertys.Controls.Add(this.pictureBox1);
            this.grpPropertys.Controls.Add(this.lblMaterial);
            this.grpPropertys.Controls.Add(this.labelVaria);
            this.grpPropertys.Controls.Add(this.dbThickness);
            this.grpPropertys.Controls.Add(this.btnMove);
            this.grpPropertys.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.grpPropertys, "grpPropertys");
            this.grpPropertys.Name = "grpPropertys";
            // 
            // grpPlateType
            // 
            this.grpPlateType.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.grpPlateType.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPlateType.Style.BackColorGradientAngle = 90;
            this.grpPlateType.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPlateType.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlateType.Style.BorderBottomWidth = 1;
            this.grpPlateType.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPlateType.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlateType.Style.BorderLeftWidth = 1;
            this.grpPlateType.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlateType.Style.BorderRightWidth = 1;
            this.grpPlateType.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlateType.Style.BorderTopWidth = 1;
            this.grpPlateType.Style.CornerDiameter = 4;
            this.grpPlateType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPlateType.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPlateType.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPlateType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPlateType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPlateType.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPlateType.Controls.Add(this.chbTypeWood);
            this.grpPlateType.Controls.Add(this.chbTypeUni);
            this.grpPlateType.Controls.Add(this.chbTypeRoom);
            this.grpPlateType.Controls.Add(this.chbTypePSF);
            this.grpPlateType.Controls.Add(this.chbTypeArea);
            this.grpPlateType.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            resources.ApplyResources(this.grpPlateType, "grpPlateType");
            this.grpPlateType.Name = "grpPlateType";
            // 
            // chbTypeWood
            // 
            this.chbTypeWood.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTypeWood.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTypeWood.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.chbTypeWood, "chbTypeWood");
            this.chbTypeWood.Name = "chbTypeWood";
            this.chbTypeWood.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbTypeWood.TabStop = false;
            this.chbTypeWood.CheckedChanged += new System.EventHandler(this.chbPlateType_CheckedChanged);
            // 
            // chbTypeUni
            // 
            this.chbTypeUni.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTypeUni.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTypeUni.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.chbTypeUni, "chbTypeUni");
            this.chbTypeUni.Name = "chbTypeUni";
            this.chbTypeUni.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbTypeUni.TabStop = false;
            this.chbTypeUni.CheckedChanged += new System.EventHandler(this.chbPlateType_CheckedChanged);
            // 
            // chbTypeRoom
            // 
            this.chbTypeRoom.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTypeRoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTypeRoom.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.chbTypeRoom, "chbTypeRoom");
            this.chbTypeRoom.Name = "chbTypeRoom";
            this.chbTypeRoom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbTypeRoom.TabStop = false;
            this.chbTypeRoom.CheckedChanged += new System.EventHandler(this.chbPlateType_CheckedChanged);
            // 
            // chbTypePSF
            // 
            this.chbTypePSF.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTypePSF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbTypePSF.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.chbTypePSF, "chbTypePSF");
            this.chbTypePSF.Name = "chbTypePSF";
            this.chbTypePSF.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbTypePSF.TabStop = false;
            this.chbTypePSF.CheckedChanged += new System.EventHandler(this.chbPlateType_CheckedChanged);
            // 
            // chbInline
            // 
            this.chbInline.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbInline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbInline, "chbInline");
            this.chbInline.Name = "chbInline";
            this.chbInline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbInline.TabStop = false;
            this.chbInline.CheckedChanged += new System.EventHandler(this.chbInline_CheckedChanged);
            // 
            // chbRecess
            // 
            this.chbRecess.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRecess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRecess, "chbRecess");
            this.chbRecess.Name = "chbRecess";
            this.chbRecess.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRecess.TabStop = false;
            this.chbRecess.CheckedChanged += new System.EventHandler(this.chbPlateType_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMaterial, "lblMaterial");
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // PlateParamsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.grpPropertys);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.tbName);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlateParamsDlg";
            this.Shown += new System.EventHandler(this.PlateParamsDlg_Shown);
            this.Controls.SetChildIndex(this.tbName, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.grpPropertys, 0);
            this.grpPropertys.ResumeLayout(false);
            this.grpPropertys.PerformLayout();
            this.grpPlateType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        # endregion
    }
}
