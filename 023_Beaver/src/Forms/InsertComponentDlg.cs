/*
 * Edits the name, machine number, cross section and placing orientation of a beam between two
 * points and feeds them to the inserting command. Width, height and rotation live in static fields
 * of CmdHowInsertComponentBase, and the orientation in a static field here, so all instances and
 * the command share one set of values that lasts between openings. Each change of width, height,
 * orientation or position redraws the running beam through RefreshPreview. EndOK writes name,
 * machine number and type back, and SaveStandard and FromStandard move the values through an XML
 * file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DoubleEdit;
using BeaverRes;
using BeaverDll.Common;
using Beaver.Commands;

namespace Beaver.Forms
{
    /// <summary>
    /// Dialog for inserting a beam between the picked points: name and type of the beam, cross
    /// section, placing orientation and the position buttons of the command. Width, height and
    /// rotation are the command's defaults (CmdHowInsertComponentBase), so the running preview
    /// and the placed beam use what the dialog shows. Without a command (called for the defaults
    /// only) OK just keeps the values.
    /// </summary>
    public class InsertComponentDlg : BeaverBaseForm
    {
        #region controls
        protected ucCompentTypeSelection ucCompentTypeSelection1;
        protected PictureBox picBoxPreview;
        protected ToolTip toolTip;
        protected Label lblMatKurzName;
        protected GroupPanel gbProps;
        protected GroupPanel gbPosition;
        protected GroupPanel gbRotation;
        protected GroupPanel grbEdge;
        protected Label lbName;
        protected ComboBoxEx comboCompName;
        protected Label lbTypName;
        protected ComboBoxEx comboTypName;
        /// <summary>
        /// The four orientation choices are radio-style check boxes built by NewRadio.
        /// </summary>
        protected CheckBoxX rbRechtwinklig;
        protected CheckBoxX rbSenkrecht;
        protected CheckBoxX rbVerticalMiddel;
        protected CheckBoxX rbVerticalNot;
        protected Label lbOffsetZ;
        protected DoubleBox dbOffsetZ;
        protected Label lbDistance;
        /// <summary>
        /// Shows the beam length in cm; it is disabled in InitializeComponent, so it only displays
        /// the value.
        /// </summary>
        protected DoubleBox boxDistance;
        protected ButtonX btnZ;
        protected ButtonX btnStart;
        protected ButtonX btnEnd;
        protected ButtonX btnEdge;
        protected ButtonX ToCant;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// true until the dialog was confirmed once; until then the commands place the running
        /// beam with the stored defaults
        /// </summary>
        public static bool mFirstCall = true;

        /// <summary>
        /// component type name of the last confirmed beam (empty for a plain timber)
        /// </summary>
        public static string mCompoTypeName = "";

        /// <summary>
        /// width in cm; the command's default, so preview and placing use the same value
        /// </summary>
        public static double mDefaultWidth
        {
            get { return CmdHowInsertComponentBase.mDefaultWidth; }
            set { CmdHowInsertComponentBase.mDefaultWidth = value; }
        }

        /// <summary>
        /// height in cm
        /// </summary>
        public static double mDefaultHeight
        {
            get { return CmdHowInsertComponentBase.mDefaultHeight; }
            set { CmdHowInsertComponentBase.mDefaultHeight = value; }
        }

        /// <summary>
        /// rotation about the beam axis in radians
        /// </summary>
        public static double mDefaultRot
        {
            get { return CmdHowInsertComponentBase.mDefaultRot; }
            // The rotation is passed to Place_RunningBeam unchanged, unlike width and height,
            // which are divided by 100.
            set { CmdHowInsertComponentBase.mDefaultRot = value; }
        }

        /// <summary>
        /// Because it is static, the orientation chosen last is ticked again the next time any
        /// instance opens.
        /// </summary>
        private static eBeamOrientation mOrientation = eBeamOrientation.right_angeled;

        /// <summary>
        /// inserting command; null when the dialog only edits the defaults
        /// </summary>
        protected CmdHowInsertComponentBase mCmd;

        /// <summary>
        /// length of the beam in cm (dialog units)
        /// </summary>
        protected double Distance;

        /// <summary>
        /// Maps beam type names to machine numbers. It stays null in the host constructor and when
        /// parent is null, and EndOK and SaveStandard then keep the command's stored machine
        /// number.
        /// </summary>
        private ComboBoxSuggestionProvider mDescs;

        /// <summary>
        /// Only builds the controls: with no command, no type list and no InitValues, the Leave
        /// handlers are not attached.
        /// </summary>
        protected InsertComponentDlg()
        {
            InitializeComponent();
        }

        public InsertComponentDlg(CmdHowInsertComponentBase cmd, MDIParent parent)
            : base(parent)
        {
            InitializeComponent();
            this.mCmd = cmd;
            // Without a parent there is no string manager, so the name combo gets no type list.
            if (parent != null)
            {
                this.mDescs = CreateBeamTypComboBox(parent.StrMan, this.comboCompName, eComponentTyp.timber);
            }
            // InitValues runs after mCmd is set because it reads the command's points and enables
            // the position groups only when a command exists.
            this.InitValues();
        }

        /// <summary>
        /// No type list is built here, so the machine number is never taken from the chosen name.
        /// </summary>
        public InsertComponentDlg(CmdHowInsertComponentBase cmd, bool isCalledFromNemetschek)
            : base(isCalledFromNemetschek)
        {
            InitializeComponent();
            this.mCmd = cmd;
            this.InitValues();
            // in the host the command places the timber when the dialog closes
            this.FormClosed += new FormClosedEventHandler(this.InsertComponentDlg_FormClosed);
        }

        private void InsertComponentDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The command is told whether the dialog closed without being canceled.
            if (this.mCmd != null)
                this.mCmd.InsertCompDlgClosed(!this.canceled);
        }

        /// <summary>
        /// Fills the combo box with the beam types (key: machine number, value: name) of the
        /// component kind: the plain beam and the types of BeaverDll.MachineNumbers, and hands
        /// back the provider that maps names and machine numbers.
        /// </summary>
        public static ComboBoxSuggestionProvider CreateBeamTypComboBox(StringManager strMan, ComboBox combo, eComponentTyp typ)
        {
            ComboBoxSuggestionProvider descs = new ComboBoxSuggestionProvider();
            // The plain beam gets key 10001. A MachineNumbers field with the same value is skipped
            // in the loop, so that key is never added twice.
            descs.DefaultKey = 10001;
            descs.DefaultValue = strMan.FindStringByKey("Balken");
            descs.Add(descs.DefaultKey, descs.DefaultValue);
            // Each public static int field becomes an entry whose text is looked up with the field
            // name as key; fields of other types are ignored.
            foreach (FieldInfo info in typeof(BeaverDll.MachineNumbers).GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                object val = info.GetValue(null);
                if (val is int && (int)val != descs.DefaultKey)
                {
                    descs.Add((int)val, strMan.FindStringByKey(info.Name));
                }
            }
            descs.ConnectToComboBox(combo);
            return descs;

        }

        #region properties
        public string ComponentName
        {
            get { return this.comboCompName.Text; }
        }

        public double ComponentWidth
        {
            // Width and height read the shared defaults, not the boxes, so a typed value shows
            // here only after Leave or EndOK has stored it.
            get { return mDefaultWidth; }
        }

        public double ComponentHeight
        {
            get { return mDefaultHeight; }
        }

        public int MachineNumber
        {
            // This is the number EndOK last stored, not one worked out from the current name.
            get { return CmdHowInsertComponentBase.mMachine; }
        }

        public string MaterialName
        {
            get { return CmdHowInsertComponentBase.mDefaultTimberMaterial; }
        }

        public eBeamOrientation placingOrientation
        {
            get { return mOrientation; }
        }
        #endregion

        /// <summary>
        /// Fills the controls from the shared defaults. Ticking a radio here fires
        /// rbOrientation_CheckedChanged, which writes the same orientation back and redraws.
        /// </summary>
        private void InitValues()
        {
            this.comboCompName.Text = CmdHowInsertComponentBase.mDefaultTimberName;
            this.ucCompentTypeSelection1.dbWidth.dValue = mDefaultWidth;
            this.ucCompentTypeSelection1.dbHeight.dValue = mDefaultHeight;
            // The Leave handlers are attached here, not in InitializeComponent, so only the
            // constructors that call InitValues attach them.
            this.ucCompentTypeSelection1.DBWidth_Leave += new EventHandler(this.boxWidth_Leave);
            this.ucCompentTypeSelection1.DBHeight_Leave += new EventHandler(this.boxHeight_Leave);
            this.lblMatKurzName.Text = CmdHowInsertComponentBase.mDefaultTimberMaterial;
            // Any orientation other than the three vertical ones ticks the right-angled button.
            switch (mOrientation)
            {
                case eBeamOrientation.vertikal_full_cut:
                    this.rbSenkrecht.Checked = true;
                    break;
                case eBeamOrientation.vertikal_middle_cut:
                    this.rbVerticalMiddel.Checked = true;
                    break;
                case eBeamOrientation.vertikal_not_cut:
                    this.rbVerticalNot.Checked = true;
                    break;
                default:
                    this.rbRechtwinklig.Checked = true;
                    break;
            }
            if (this.mCmd != null && this.mCmd.startP != null && this.mCmd.endP != null)
            {
                // The point distance times 100 gives cm: points 2.5 apart give 250. Without both
                // points the length stays 0.
                this.boxDistance.dValue = this.Distance = this.mCmd.startP.GetDistanceTo(this.mCmd.endP) * 100.0;
            }
            // Without a command there is nothing to move or preview.
            this.gbPosition.Enabled = this.grbEdge.Enabled = this.mCmd != null;
        }

        /// <summary>
        /// Places the running beam of the command with the dialog's cross section.
        /// </summary>
        protected virtual void RefreshPreview()
        {
            // Returns without drawing when there is no command or no parent, or before both points
            // exist, as in the dialog that only edits the defaults.
            if (this.mCmd == null || this.mMdiParent == null || this.mCmd.startP == null || this.mCmd.endP == null)
            {
                return;
            }
            // The orientation is not among the arguments, so it is handed over through the
            // command's field before placing.
            this.mCmd.mBeamOrientation = mOrientation;
            this.mMdiParent.view.ClearBoxes();
            // Width and height in cm are divided by 100 into the command's units: 12 cm becomes
            // 0.12.
            this.mCmd.Place_RunningBeam(this.mCmd.startP, this.mCmd.endP, mDefaultWidth / 100.0, mDefaultHeight / 100.0,
                mDefaultRot, this.mCmd.mRefPlane);
            this.mMdiParent.view.RefreshBoxes();
        }

        protected virtual void boxWidth_Leave(object sender, EventArgs e)
        {
            // A change of 0.001 or less counts as none: leaving the box at 12.0004 when the
            // default is 12 neither stores nor redraws.
            if (Math.Abs(this.ucCompentTypeSelection1.dbWidth.dValue - mDefaultWidth) > 0.001)
            {
                mDefaultWidth = this.ucCompentTypeSelection1.dbWidth.dValue;
                this.RefreshPreview();
            }
        }

        protected virtual void boxHeight_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(this.ucCompentTypeSelection1.dbHeight.dValue - mDefaultHeight) > 0.001)
            {
                mDefaultHeight = this.ucCompentTypeSelection1.dbHeight.dValue;
                this.RefreshPreview();
            }
        }

        protected virtual void btnEdge_Click(object sender, EventArgs e)
        {
            // mCmd is used without a check because these buttons sit in gbPosition and grbEdge,
            // which InitValues disables when there is no command.
            this.mCmd.MoveEdge();
            this.RefreshPreview();
        }

        /// <summary>
        /// turns the beam by 90 degrees about its axis
        /// </summary>
        protected virtual void ToCant_Click(object sender, EventArgs e)
        {
            this.mCmd.Canting(90.0);
            this.RefreshPreview();
        }

        private void btnZ_Click(object sender, EventArgs e)
        {
            this.mCmd.MoveZ();
            this.RefreshPreview();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            this.mCmd.MoveStart();
            this.RefreshPreview();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.mCmd.MoveEnd();
            this.RefreshPreview();
        }

        private void rbOrientation_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking the previous radio also fires this handler; that call returns, so only the
            // newly ticked button sets the orientation and redraws.
            if (!((CheckBoxX)sender).Checked)
            {
                return;
            }
            // Any sender other than the three vertical buttons, that is rbRechtwinklig, means
            // right-angled.
            if (sender == this.rbSenkrecht)
                mOrientation = eBeamOrientation.vertikal_full_cut;
            else if (sender == this.rbVerticalMiddel)
                mOrientation = eBeamOrientation.vertikal_middle_cut;
            else if (sender == this.rbVerticalNot)
                mOrientation = eBeamOrientation.vertikal_not_cut;
            else
                mOrientation = eBeamOrientation.right_angeled;
            this.RefreshPreview();
        }

        protected override bool EndOK()
        {
            // The boxes are copied even when they were never left, so a value typed last still
            // counts.
            mDefaultWidth = this.ucCompentTypeSelection1.dbWidth.dValue;
            mDefaultHeight = this.ucCompentTypeSelection1.dbHeight.dValue;
            CmdHowInsertComponentBase.mDefaultTimberName = this.comboCompName.Text;
            if (this.mDescs != null)
            {
                CmdHowInsertComponentBase.mMachine = this.mDescs.GetKey(this.comboCompName.Text);
            }
            // For the timber dimension type the type name is stored empty; otherwise it is the
            // selection's type name.
            mCompoTypeName = this.ucCompentTypeSelection1.GetComponentDimType() == eComponentDimType.timber
                ? "" : this.ucCompentTypeSelection1.ComponentTypeName;
            mFirstCall = false;
            // Always accepts: no input is rejected here.
            return true;
        }

        /// <summary>
        /// stores the values in XmlFiles\InsertComponentDlg.xml, which the command reads at start
        /// </summary>
        protected override void SaveStandard()
        {
            // Any failure, such as a missing XmlFiles folder, is logged and the dialog goes on;
            // FileMode.Create overwrites an older file.
            try
            {
                Beaver.Forms.Defaults.InsertComponentDlg setting = new Beaver.Forms.Defaults.InsertComponentDlg();
                setting.mdWidth = this.ucCompentTypeSelection1.dbWidth.dValue;
                setting.mdHeight = this.ucCompentTypeSelection1.dbHeight.dValue;
                setting.msName = this.comboCompName.Text;
                // The machine number comes from the current name when a type list exists,
                // otherwise from the command's stored value.
                setting.miMachineNumber = this.mDescs != null ? this.mDescs.GetKey(this.comboCompName.Text) : CmdHowInsertComponentBase.mMachine;
                setting.mBeamOrientation = mOrientation;
                setting.msMatName = CmdHowInsertComponentBase.mDefaultTimberMaterial;
                setting.mDimType = this.ucCompentTypeSelection1.GetComponentDimType();
                setting.mTypeName = this.ucCompentTypeSelection1.ComponentTypeName;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.InsertComponentDlg));
                using (FileStream write = new FileStream(Globals.standardPath + "XmlFiles\\InsertComponentDlg.xml", FileMode.Create))
                {
                    xmlSerializer.Serialize(write, setting);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected override void FromStandard()
        {
            try
            {
                if (!File.Exists(Globals.standardPath + "XmlFiles\\InsertComponentDlg.xml"))
                {
                    // With no file, the controls keep what InitValues put there.
                    return;
                }
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.InsertComponentDlg));
                Beaver.Forms.Defaults.InsertComponentDlg setting;
                using (FileStream read = new FileStream(Globals.standardPath + "XmlFiles\\InsertComponentDlg.xml", FileMode.Open))
                {
                    setting = (Beaver.Forms.Defaults.InsertComponentDlg)xmlSerializer.Deserialize(read);
                }
                // The boxes are set directly, so the shared width and height change only at the
                // next Leave or EndOK, and the preview drawn below still uses the old ones.
                this.ucCompentTypeSelection1.dbWidth.dValue = setting.mdWidth;
                this.ucCompentTypeSelection1.dbHeight.dValue = setting.mdHeight;
                this.comboCompName.Text = setting.msName;
                // Only width, height, name and orientation are applied; the machine number,
                // material and type in the file are not.
                mOrientation = setting.mBeamOrientation;
                // Each tick fires rbOrientation_CheckedChanged, which rewrites mOrientation with
                // the same value.
                this.InitOrientation();
                this.RefreshPreview();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void InitOrientation()
        {
            this.rbSenkrecht.Checked = mOrientation == eBeamOrientation.vertikal_full_cut;
            this.rbVerticalMiddel.Checked = mOrientation == eBeamOrientation.vertikal_middle_cut;
            this.rbVerticalNot.Checked = mOrientation == eBeamOrientation.vertikal_not_cut;
            // The right-angled button is ticked exactly when none of the vertical cases matches,
            // so one button is always ticked.
            this.rbRechtwinklig.Checked = !this.rbSenkrecht.Checked && !this.rbVerticalMiddel.Checked && !this.rbVerticalNot.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                // The container owns the tooltip, so disposing it disposes the tooltip as well.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every radio sits at x 8 with width 176; the callers pass y 4, 26, 48 and 70, which puts
        /// them 22 pixels apart.
        /// </summary>
        private static CheckBoxX NewRadio(string name, string text, int y)
        {
            CheckBoxX rb = new CheckBoxX();
            rb.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            rb.Location = new Point(8, y);
            rb.Size = new Size(176, 20);
            rb.Name = name;
            rb.Text = text;
            return rb;
        }

        /// <summary>
        /// The position buttons are 84 wide; callers place them 92 apart, at x 8, 100 and 192.
        /// </summary>
        private static ButtonX NewButton(string name, string text, int x, int y)
        {
            ButtonX btn = new ButtonX();
            btn.Location = new Point(x, y);
            btn.Size = new Size(84, 24);
            btn.Name = name;
            btn.Text = text;
            return btn;
        }

        /// <summary>
        /// Layout is suspended while the controls are built. The four radios share one
        /// CheckedChanged handler in gbRotation, the three move buttons sit in gbPosition, and the
        /// edge and cant buttons sit in grbEdge.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip(this.components);
            this.ucCompentTypeSelection1 = new ucCompentTypeSelection();
            this.picBoxPreview = new PictureBox();
            this.lblMatKurzName = new Label();
            this.gbProps = new GroupPanel();
            this.gbPosition = new GroupPanel();
            this.gbRotation = new GroupPanel();
            this.grbEdge = new GroupPanel();
            this.lbName = new Label();
            this.comboCompName = new ComboBoxEx();
            this.lbTypName = new Label();
            this.comboTypName = new ComboBoxEx();
            this.rbRechtwinklig = NewRadio("rbRechtwinklig", "rechtwinklig", 4);
            this.rbSenkrecht = NewRadio("rbSenkrecht", "senkrecht, ganz geschnitten", 26);
            this.rbVerticalMiddel = NewRadio("rbVerticalMiddel", "senkrecht, Mitte geschnitten", 48);
            this.rbVerticalNot = NewRadio("rbVerticalNot", "senkrecht, nicht geschnitten", 70);
            this.lbOffsetZ = new Label();
            this.dbOffsetZ = new DoubleBox();
            this.lbDistance = new Label();
            this.boxDistance = new DoubleBox();
            this.btnZ = NewButton("btnZ", "Höhe", 8, 4);
            this.btnStart = NewButton("btnStart", "Anfang", 100, 4);
            this.btnEnd = NewButton("btnEnd", "Ende", 192, 4);
            this.btnEdge = NewButton("btnEdge", "Kante", 8, 4);
            this.ToCant = NewButton("ToCant", "Kanten", 100, 4);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).BeginInit();
            this.gbProps.SuspendLayout();
            this.gbPosition.SuspendLayout();
            this.gbRotation.SuspendLayout();
            this.grbEdge.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbProps
            // 
            this.gbProps.Location = new Point(8, 8);
            this.gbProps.Size = new Size(300, 210);
            this.gbProps.Name = "gbProps";
            this.gbProps.Text = "Bauteil";
            this.lbName.Location = new Point(8, 8);
            this.lbName.Size = new Size(80, 20);
            this.lbName.Text = "Name";
            this.comboCompName.Location = new Point(92, 6);
            this.comboCompName.Size = new Size(196, 21);
            this.comboCompName.Name = "comboCompName";
            this.lbTypName.Location = new Point(8, 34);
            this.lbTypName.Size = new Size(80, 20);
            this.lbTypName.Text = "Typ";
            this.comboTypName.Location = new Point(92, 32);
            this.comboTypName.Size = new Size(196, 21);
            this.comboTypName.Name = "comboTypName";
            this.ucCompentTypeSelection1.Location = new Point(4, 58);
            this.ucCompentTypeSelection1.Size = new Size(290, 100);
            this.ucCompentTypeSelection1.Name = "ucCompentTypeSelection1";
            this.lbDistance.Location = new Point(8, 164);
            this.lbDistance.Size = new Size(80, 20);
            this.lbDistance.Text = "Länge";
            this.boxDistance.Location = new Point(92, 162);
            this.boxDistance.Size = new Size(80, 20);
            this.boxDistance.Name = "boxDistance";
            this.boxDistance.Enabled = false;
            this.lblMatKurzName.Location = new Point(180, 164);
            this.lblMatKurzName.Size = new Size(108, 20);
            this.lblMatKurzName.Name = "lblMatKurzName";
            this.gbProps.Controls.Add(this.lbName);
            this.gbProps.Controls.Add(this.comboCompName);
            this.gbProps.Controls.Add(this.lbTypName);
            this.gbProps.Controls.Add(this.comboTypName);
            this.gbProps.Controls.Add(this.ucCompentTypeSelection1);
            this.gbProps.Controls.Add(this.lbDistance);
            this.gbProps.Controls.Add(this.boxDistance);
            this.gbProps.Controls.Add(this.lblMatKurzName);
            // 
            // picBoxPreview
            // 
            this.picBoxPreview.Location = new Point(316, 16);
            this.picBoxPreview.Size = new Size(120, 120);
            this.picBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
            this.picBoxPreview.Name = "picBoxPreview";
            // 
            // gbRotation
            // 
            this.gbRotation.Location = new Point(8, 224);
            this.gbRotation.Size = new Size(196, 118);
            this.gbRotation.Name = "gbRotation";
            this.gbRotation.Text = "Ausrichtung";
            this.gbRotation.Controls.Add(this.rbRechtwinklig);
            this.gbRotation.Controls.Add(this.rbSenkrecht);
            this.gbRotation.Controls.Add(this.rbVerticalMiddel);
            this.gbRotation.Controls.Add(this.rbVerticalNot);
            this.rbRechtwinklig.CheckedChanged += new EventHandler(this.rbOrientation_CheckedChanged);
            this.rbSenkrecht.CheckedChanged += new EventHandler(this.rbOrientation_CheckedChanged);
            this.rbVerticalMiddel.CheckedChanged += new EventHandler(this.rbOrientation_CheckedChanged);
            this.rbVerticalNot.CheckedChanged += new EventHandler(this.rbOrientation_CheckedChanged);
            // 
            // gbPosition
            // 
            this.gbPosition.Location = new Point(212, 224);
            this.gbPosition.Size = new Size(288, 56);
            this.gbPosition.Name = "gbPosition";
            this.gbPosition.Text = "Lage";
            this.gbPosition.Controls.Add(this.btnZ);
            this.gbPosition.Controls.Add(this.btnStart);
            this.gbPosition.Controls.Add(this.btnEnd);
            this.btnZ.Click += new EventHandler(this.btnZ_Click);
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            this.btnEnd.Click += new EventHandler(this.btnEnd_Click);
            // 
            // grbEdge
            // 
            this.grbEdge.Location = new Point(212, 286);
            this.grbEdge.Size = new Size(288, 56);
            this.grbEdge.Name = "grbEdge";
            this.grbEdge.Text = "Kante";
            this.lbOffsetZ.Location = new Point(192, 8);
            this.lbOffsetZ.Size = new Size(20, 20);
            this.lbOffsetZ.Text = "Z";
            this.dbOffsetZ.Location = new Point(212, 6);
            this.dbOffsetZ.Size = new Size(64, 20);
            this.dbOffsetZ.Name = "dbOffsetZ";
            this.grbEdge.Controls.Add(this.btnEdge);
            this.grbEdge.Controls.Add(this.ToCant);
            this.grbEdge.Controls.Add(this.lbOffsetZ);
            this.grbEdge.Controls.Add(this.dbOffsetZ);
            this.btnEdge.Click += new EventHandler(this.btnEdge_Click);
            this.ToCant.Click += new EventHandler(this.ToCant_Click);
            // 
            // InsertComponentDlg
            // 
            this.ClientSize = new Size(508, 390);
            this.Controls.Add(this.gbProps);
            this.Controls.Add(this.picBoxPreview);
            this.Controls.Add(this.gbRotation);
            this.Controls.Add(this.gbPosition);
            this.Controls.Add(this.grbEdge);
            this.Name = "InsertComponentDlg";
            this.Text = "Balken einfügen";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).EndInit();
            this.gbProps.ResumeLayout(false);
            this.gbPosition.ResumeLayout(false);
            this.gbRotation.ResumeLayout(false);
            this.grbEdge.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
