/*
 * A settings dialog that shows and edits numeric and on/off options for laps, kerfs, an "SW" group
 * and a peg-angle-hole group. Each public property reads or writes its value straight from a
 * DoubleBox or CheckBoxX control, so the controls are the only store of state. SaveAsStandard
 * copies all properties into a TrimAndNotchDefault and writes it as XML under
 * Globals.mStandardPath, and SaveFormStandard reads that file back into the properties. The Load
 * handler first pulls in the stored values and then sets which groups are enabled. The
 * CheckedChanged handlers keep the SW and peg options exclusive of each other and disable the lap
 * group while either is on.
 */
using DevComponents.DotNetBar;
using BeaverDll.Common;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DoubleEdit;

namespace SeldeNia.HRBForms.Edit
{
    /// <summary>
    /// Zusammenfassung für TrimAndNotchDlg.
    /// </summary>
    public class TrimAndNotchDlg : HrbBaseForm
    {
        /// <summary>
        /// Holds cbComplete, lblKerf and dbKerf; the form enables it only while cbKerf is checked,
        /// both on load and whenever that box changes.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpKerf;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbComplete;
        private DevComponents.DotNetBar.LabelX lblKerf;
        private DoubleEdit.DoubleBox dbKerf;
        private DevComponents.DotNetBar.LabelX lblWidth;
        private DoubleEdit.DoubleBox dbWidth;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbKerf;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbSummerSills;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAper;
        private DoubleEdit.DoubleBox dbAperWidth;
        private DevComponents.DotNetBar.LabelX lbAperWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLapApers;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLapSummerSill;
        /// <summary>
        /// Outer lap panel that contains gpLapSummerSill, gpKerf, cbKerf and gpLapApers, so
        /// disabling it disables all lap and kerf inputs together.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpLap;
        /// <summary>
        /// Contains the SW inputs (outside flag, offset, cone, depth, width); enabled only while
        /// chbCreateSW is checked.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpSW;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSWOutside;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateSW;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DoubleEdit.DoubleBox dbOffsetSW;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DoubleEdit.DoubleBox dbKonus;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DoubleEdit.DoubleBox dbDepthSW;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DoubleEdit.DoubleBox dbWidthSW;
        /// <summary>
        /// Contains the three Z inputs (width, depth, additional depth); enabled only while
        /// chbCreatePegAngHole is checked.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel gpPegAngHole;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DoubleEdit.DoubleBox dbWidthZ;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DoubleEdit.DoubleBox dbDepthZ;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DoubleEdit.DoubleBox dbAddDepthZ;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreatePegAngHole;
        private DevComponents.DotNetBar.LabelX lblEnlarge;
        private DoubleEdit.DoubleBox dbEnlargeLap;
        private DevComponents.DotNetBar.LabelX lblEnlargeAper;
        private DoubleEdit.DoubleBox dbEnlargeAperLap;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls without passing a Plugin to the base form.
        /// </summary>
        public TrimAndNotchDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the owning plugin to HrbBaseForm before the controls are created.
        /// </summary>
        public TrimAndNotchDlg(Plugin parent)
            : base(parent)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Like every numeric property below, this has no backing field: the getter returns
        /// whatever the DoubleBox currently holds, and the setter writes into that box.
        /// </summary>
        public double LapWidth
        {
            get
            {
                return dbWidth.dValue;
            }
            set
            {
                dbWidth.dValue = value;
            }
        }
        public double LapEnlarge
        {
            get
            {
                return dbEnlargeLap.dValue;
            }
            set
            {
                dbEnlargeLap.dValue = value;
            }
        }
        public double LapEnlargeAper
        {
            get
            {
                return dbEnlargeAperLap.dValue;
            }
            set
            {
                dbEnlargeAperLap.dValue = value;
            }
        }
        public double LapAperWidth
        {
            get
            {
                return dbAperWidth.dValue;
            }
            set
            {
                dbAperWidth.dValue = value;
            }
        }
        public double KerfWidth
        {
            get
            {
                return dbKerf.dValue;
            }
            set
            {
                dbKerf.dValue = value;
            }
        }
        /// <summary>
        /// Reads or sets cbKerf; the enabled state of gpKerf is kept in step by
        /// cbKerf_CheckedChanged and by the Load handler.
        /// </summary>
        public bool AsKerf
        {
            get
            {
                return cbKerf.Checked;
            }
            set
            {
                cbKerf.Checked = value;
            }
        }
        public bool KerfComplete
        {
            get
            {
                return cbComplete.Checked;
            }
            set
            {
                cbComplete.Checked = value;
            }
        }
        public bool LapSummerSill
        {
            get
            {
                return cbSummerSills.Checked;
            }
            set
            {
                cbSummerSills.Checked = value;
            }
        }
        public bool LapApers
        {
            get
            {
                return cbAper.Checked;
            }
            set
            {
                cbAper.Checked = value;
            }
        }

        /// <summary>
        /// Kerf inputs are usable only while the kerf option is checked.
        /// </summary>
        private void cbKerf_CheckedChanged(object sender, System.EventArgs e)
        {
            gpKerf.Enabled = cbKerf.Checked;
        }

        public double SWKonus
        {
            get
            {
                return dbKonus.dValue;
            }
            set
            {
                dbKonus.dValue = value;
            }
        }
        public double SWWidth
        {
            get
            {
                return dbWidthSW.dValue;
            }
            set
            {
                dbWidthSW.dValue = value;
            }
        }
        public double SWOffset
        {
            get
            {
                return dbOffsetSW.dValue;
            }
            set
            {
                dbOffsetSW.dValue = value;
            }
        }
        public double SWDeepth
        {
            get
            {
                return dbDepthSW.dValue;
            }
            set
            {
                dbDepthSW.dValue = value;
            }
        }
        /// <summary>
        /// Reads or sets chbCreateSW; chbCreateSW_CheckedChanged is the place that makes this
        /// exclusive with ZCreate.
        /// </summary>
        public bool SWCreate
        {
            get
            {
                return chbCreateSW.Checked;
            }
            set
            {
                chbCreateSW.Checked = value;
            }
        }
        public bool SWOutside
        {
            get
            {
                return chbSWOutside.Checked;
            }
            set
            {
                chbSWOutside.Checked = value;
            }
        }
        public double ZAddDepth
        {
            get
            {
                return dbAddDepthZ.dValue;
            }
            set
            {
                dbAddDepthZ.dValue = value;
            }
        }
        public double ZWidth
        {
            get
            {
                return dbWidthZ.dValue;
            }
            set
            {
                dbWidthZ.dValue = value;
            }
        }
        public double ZDepth
        {
            get
            {
                return dbDepthZ.dValue;
            }
            set
            {
                dbDepthZ.dValue = value;
            }
        }
        public bool ZCreate
        {
            get
            {
                return chbCreatePegAngHole.Checked;
            }
            set
            {
                chbCreatePegAngHole.Checked = value;
            }
        }

        /// <summary>
        /// Writes the current dialog values as the stored default. Any exception, such as a missing
        /// XmlFiles folder, is passed to Globals.AddError and not rethrown, so the caller gets no
        /// sign of failure.
        /// </summary>
        protected override void SaveAsStandard()
        {
            StreamWriter myStream = null;
            try
            {
                // A fresh default object is filled field by field, so any field not assigned below
                // would keep its initializer value in the written file.
                TrimAndNotchDefault myTrimAndNotch = new TrimAndNotchDefault();
                myTrimAndNotch.mLapWidth = LapWidth;
                myTrimAndNotch.mLapAperWidth = LapAperWidth;
                myTrimAndNotch.mKerfWidth = KerfWidth;
                myTrimAndNotch.mAsKerf = AsKerf;
                myTrimAndNotch.mKerfComplete = KerfComplete;
                myTrimAndNotch.mLapSummerSill = LapSummerSill;
                myTrimAndNotch.mLapApers = LapApers;
                myTrimAndNotch.mLapEnlarge = LapEnlarge;
                myTrimAndNotch.mLapEnlargeAper = LapEnlargeAper;

                myTrimAndNotch.mCreateSW = SWCreate;
                myTrimAndNotch.mOutsideSW = SWOutside;
                myTrimAndNotch.mOffsetSW = SWOffset;
                myTrimAndNotch.mWidthSW = SWWidth;
                myTrimAndNotch.mKonusSW = SWKonus;
                myTrimAndNotch.mDepthSW = SWDeepth;

                myTrimAndNotch.mCreateZ = ZCreate;
                myTrimAndNotch.mWidthZ = ZWidth;
                myTrimAndNotch.mAddDepthZ = ZAddDepth;
                myTrimAndNotch.mDepthZ = ZDepth;

                XmlSerializer mySerializer = new XmlSerializer(typeof(TrimAndNotchDefault));
                // The false argument overwrites the file instead of appending, so the file only
                // ever holds one serialized object.
                myStream = new StreamWriter(Globals.mStandardPath + "\\XmlFiles\\TrimAndNotchWELVORIO.xml", false);
                mySerializer.Serialize(myStream, myTrimAndNotch);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            finally
            {
                // Runs on both success and failure so the file handle is released even when
                // Serialize throws.
                if (myStream != null) myStream.Close();
            }
        }
        /// <summary>
        /// Despite the name, this reads the stored default from the same XML file and pushes it
        /// into the controls. FileMode.Open throws if the file does not exist; the error is logged
        /// and the controls keep their current values. Because all assignments happen after
        /// Deserialize returns, a broken file leaves the controls untouched rather than half
        /// updated.
        /// </summary>
        protected override void SaveFormStandard()
        {
            FileStream myStream = null;
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(TrimAndNotchDefault));

                myStream = new FileStream(Globals.mStandardPath + "\\XmlFiles\\TrimAndNotchWELVORIO.xml", FileMode.Open);
                // XmlSerializer builds the object with its parameterless constructor and then sets
                // only the elements found in the file, so values missing from an older file fall
                // back to the TrimAndNotchDefault initializers.
                TrimAndNotchDefault myTrimAndNotch = (TrimAndNotchDefault)mySerializer.Deserialize(myStream);

                LapWidth = myTrimAndNotch.mLapWidth;
                LapAperWidth = myTrimAndNotch.mLapAperWidth;
                KerfWidth = myTrimAndNotch.mKerfWidth;
                KerfComplete = myTrimAndNotch.mKerfComplete;
                AsKerf = myTrimAndNotch.mAsKerf;
                LapSummerSill = myTrimAndNotch.mLapSummerSill;
                LapApers = myTrimAndNotch.mLapApers;
                LapEnlarge = myTrimAndNotch.mLapEnlarge;
                LapEnlargeAper = myTrimAndNotch.mLapEnlargeAper;

                SWCreate = myTrimAndNotch.mCreateSW;
                SWOutside = myTrimAndNotch.mOutsideSW;
                SWOffset = myTrimAndNotch.mOffsetSW;
                SWWidth = myTrimAndNotch.mWidthSW;
                SWKonus = myTrimAndNotch.mKonusSW;
                SWDeepth = myTrimAndNotch.mDepthSW;

                ZCreate = myTrimAndNotch.mCreateZ;
                ZWidth = myTrimAndNotch.mWidthZ;
                ZAddDepth = myTrimAndNotch.mAddDepthZ;
                ZDepth = myTrimAndNotch.mDepthZ;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (myStream != null) myStream.Close();
            }
        }

        /// <summary>
        /// The stored defaults must be loaded first, because the enabled states below are computed
        /// from the checkbox values those defaults set. Example: a file with mCreateSW true and
        /// mCreateZ false gives gpSW enabled, gpPegAngHole disabled and gpLap disabled.
        /// </summary>
        private void TrimAndNotchDlg_Load(object sender, EventArgs e)
        {
            SaveFormStandard();

            gpKerf.Enabled = cbKerf.Checked;

            // The kerf width box and its label are disabled while cbComplete is checked.
            dbKerf.Enabled = lblKerf.Enabled = (!cbComplete.Checked);

            gpSW.Enabled = chbCreateSW.Checked;
            gpPegAngHole.Enabled = chbCreatePegAngHole.Checked;
            // gpLap is only ever switched off here, never on, so its designer state stands when
            // neither option is checked.
            if (chbCreatePegAngHole.Checked || chbCreateSW.Checked)
                gpLap.Enabled = false;
        }

        /// <summary>
        /// Keeps the kerf width input disabled while cbComplete is checked, matching the rule
        /// applied in the Load handler.
        /// </summary>
        private void cbComplete_CheckedChanged(object sender, System.EventArgs e)
        {
            dbKerf.Enabled = lblKerf.Enabled = (!cbComplete.Checked);

        }

        /// <summary>
        /// Checking SW turns the peg option off and disables both the lap and peg groups.
        /// Unchecking SW re-enables the lap group only when the peg option is also off; otherwise
        /// the peg group is enabled and the lap group stays disabled.
        /// </summary>
        private void chbCreateSW_CheckedChanged(object sender, System.EventArgs e)
        {
            gpSW.Enabled = chbCreateSW.Checked;
            if (chbCreateSW.Checked)
            {
                // The chained assignment sets both chbCreatePegAngHole.Checked and gpLap.Enabled
                // to false. If that change raises the peg handler, its else branch sees SW checked
                // and leaves the same end state: gpSW enabled, gpLap disabled.
                gpLap.Enabled = chbCreatePegAngHole.Checked = false;
                gpPegAngHole.Enabled = false;
            }
            else
            {
                if (!chbCreatePegAngHole.Checked)
                    gpLap.Enabled = true;
                else
                {
                    gpPegAngHole.Enabled = true;
                    gpLap.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Mirror of chbCreateSW_CheckedChanged with the roles of the SW and peg options swapped,
        /// so at most one of the two can stay checked through the UI.
        /// </summary>
        private void chbCreatePegAngHole_CheckedChanged(object sender, EventArgs e)
        {
            gpPegAngHole.Enabled = chbCreatePegAngHole.Checked;
            if (chbCreatePegAngHole.Checked)
            {
                // Sets chbCreateSW.Checked and gpLap.Enabled both to false in one statement; gpSW
                // is then disabled explicitly as well.
                gpLap.Enabled = chbCreateSW.Checked = false;
                gpSW.Enabled = false;
            }
            else
            {
                if (!chbCreateSW.Checked)
                    gpLap.Enabled = true;
                else
                {
                    gpSW.Enabled = true;
                    gpLap.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only for an explicit dispose call, not when the
            // form is finalized; the base class always runs afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrimAndNotchDlg));
            this.gpKerf = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbComplete = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblKerf = new DevComponents.DotNetBar.LabelX();
            this.dbKerf = new DoubleEdit.DoubleBox();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.cbKerf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbSummerSills = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAper = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbAperWidth = new DoubleEdit.DoubleBox();
            this.lbAperWidth = new DevComponents.DotNetBar.LabelX();
            this.gpLapApers = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpLapSummerSill = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpLap = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblEnlarge = new DevComponents.DotNetBar.LabelX();
            this.dbEnlargeLap = new DoubleEdit.DoubleBox();
            this.gpSW = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbSWOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.dbOffsetSW = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbKonus = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbDepthSW = new DoubleEdit.DoubleBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthSW = new DoubleEdit.DoubleBox();
            this.chbCreateSW = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpPegAngHole = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthZ = new DoubleEdit.DoubleBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.dbDepthZ = new DoubleEdit.DoubleBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.dbAddDepthZ = new DoubleEdit.DoubleBox();
            this.chbCreatePegAngHole = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblEnlargeAper = new DevComponents.DotNetBar.LabelX();
            this.dbEnlargeAperLap = new DoubleEdit.DoubleBox();
            this.gpKerf.SuspendLayout();
            this.gpLapApers.SuspendLayout();
            this.gpLapSummerSill.SuspendLayout();
            this.gpLap.SuspendLayout();
            this.gpSW.SuspendLayout();
            this.gpPegAngHole.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpKerf
            // 
            this.gpKerf.BackColor = System.Drawing.Color.Transparent;
            this.gpKerf.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpKerf.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gpKerf.Controls.Add(this.cbComplete);
            this.gpKerf.Controls.Add(this.lblKerf);
            this.gpKerf.Controls.Add(this.dbKerf);
            resources.ApplyResources(this.gpKerf, "gpKerf");
            this.gpKerf.Name = "gpKerf";
            this.gpKerf.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpKerf.Style.BackColorGradientAngle = 90;
            this.gpKerf.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpKerf.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpKerf.Style.BorderBottomWidth = 1;
            this.gpKerf.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpKerf.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpKerf.Style.BorderLeftWidth = 1;
            this.gpKerf.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpKerf.Style.BorderRightWidth = 1;
            this.gpKerf.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpKerf.Style.BorderTopWidth = 1;
            this.gpKerf.Style.CornerDiameter = 4;
            this.gpKerf.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpKerf.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpKerf.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpKerf.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpKerf.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbComplete
            // 
            this.cbComplete.BackColor = System.Drawing.Color.Transparent;
            this.cbComplete.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbComplete, "cbComplete");
            this.cbComplete.Name = "cbComplete";
            this.cbComplete.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.cbComplete.CheckedChanged += new System.EventHandler(this.cbComplete_CheckedChanged);
            // 
            // lblKerf
            // 
            this.lblKerf.BackColor = System.Drawing.Color.Transparent;
            this.lblKerf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblKerf, "lblKerf");
            this.lblKerf.Name = "lblKerf";
            // 
            // dbKerf
            // 
            this.dbKerf.CreateMeasureText = true;
            this.dbKerf.decimalPlaces = 0;
            this.dbKerf.dValue = 0;
            resources.ApplyResources(this.dbKerf, "dbKerf");
            this.dbKerf.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbKerf.Name = "dbKerf";
            // 
            // lblWidth
            // 
            this.lblWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            // 
            // dbWidth
            // 
            this.dbWidth.CreateMeasureText = true;
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidth.Name = "dbWidth";
            // 
            // cbKerf
            // 
            this.cbKerf.BackColor = System.Drawing.Color.Transparent;
            this.cbKerf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbKerf, "cbKerf");
            this.cbKerf.Name = "cbKerf";
            this.cbKerf.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.cbKerf.CheckedChanged += new System.EventHandler(this.cbKerf_CheckedChanged);
            // 
            // cbSummerSills
            // 
            this.cbSummerSills.BackColor = System.Drawing.Color.Transparent;
            this.cbSummerSills.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbSummerSills.Checked = true;
            this.cbSummerSills.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSummerSills.CheckValue = "Y";
            resources.ApplyResources(this.cbSummerSills, "cbSummerSills");
            this.cbSummerSills.Name = "cbSummerSills";
            this.cbSummerSills.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // cbAper
            // 
            this.cbAper.BackColor = System.Drawing.Color.Transparent;
            this.cbAper.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAper.Checked = true;
            this.cbAper.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAper.CheckValue = "Y";
            resources.ApplyResources(this.cbAper, "cbAper");
            this.cbAper.Name = "cbAper";
            this.cbAper.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // dbAperWidth
            // 
            this.dbAperWidth.CreateMeasureText = true;
            this.dbAperWidth.decimalPlaces = 0;
            this.dbAperWidth.dValue = 0;
            resources.ApplyResources(this.dbAperWidth, "dbAperWidth");
            this.dbAperWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbAperWidth.Name = "dbAperWidth";
            // 
            // lbAperWidth
            // 
            this.lbAperWidth.BackColor = System.Drawing.Color.Transparent;
            this.lbAperWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbAperWidth, "lbAperWidth");
            this.lbAperWidth.Name = "lbAperWidth";
            // 
            // gpLapApers
            // 
            this.gpLapApers.BackColor = System.Drawing.Color.Transparent;
            this.gpLapApers.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLapApers.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gpLapApers.Controls.Add(this.lblEnlargeAper);
            this.gpLapApers.Controls.Add(this.dbEnlargeAperLap);
            this.gpLapApers.Controls.Add(this.dbAperWidth);
            this.gpLapApers.Controls.Add(this.lbAperWidth);
            resources.ApplyResources(this.gpLapApers, "gpLapApers");
            this.gpLapApers.Name = "gpLapApers";
            this.gpLapApers.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLapApers.Style.BackColorGradientAngle = 90;
            this.gpLapApers.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLapApers.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapApers.Style.BorderBottomWidth = 1;
            this.gpLapApers.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLapApers.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapApers.Style.BorderLeftWidth = 1;
            this.gpLapApers.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapApers.Style.BorderRightWidth = 1;
            this.gpLapApers.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapApers.Style.BorderTopWidth = 1;
            this.gpLapApers.Style.CornerDiameter = 4;
            this.gpLapApers.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLapApers.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpLapApers.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpLapApers.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLapApers.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gpLapSummerSill
            // 
            this.gpLapSummerSill.BackColor = System.Drawing.Color.Transparent;
            this.gpLapSummerSill.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLapSummerSill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gpLapSummerSill.Controls.Add(this.lblEnlarge);
            this.gpLapSummerSill.Controls.Add(this.lblWidth);
            this.gpLapSummerSill.Controls.Add(this.dbEnlargeLap);
            this.gpLapSummerSill.Controls.Add(this.dbWidth);
            resources.ApplyResources(this.gpLapSummerSill, "gpLapSummerSill");
            this.gpLapSummerSill.Name = "gpLapSummerSill";
            this.gpLapSummerSill.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLapSummerSill.Style.BackColorGradientAngle = 90;
            this.gpLapSummerSill.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLapSummerSill.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapSummerSill.Style.BorderBottomWidth = 1;
            this.gpLapSummerSill.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLapSummerSill.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapSummerSill.Style.BorderLeftWidth = 1;
            this.gpLapSummerSill.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapSummerSill.Style.BorderRightWidth = 1;
            this.gpLapSummerSill.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLapSummerSill.Style.BorderTopWidth = 1;
            this.gpLapSummerSill.Style.CornerDiameter = 4;
            this.gpLapSummerSill.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLapSummerSill.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpLapSummerSill.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpLapSummerSill.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLapSummerSill.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gpLap
            // 
            this.gpLap.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpLap.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gpLap.Controls.Add(this.gpLapSummerSill);
            this.gpLap.Controls.Add(this.gpKerf);
            this.gpLap.Controls.Add(this.cbKerf);
            this.gpLap.Controls.Add(this.gpLapApers);
            resources.ApplyResources(this.gpLap, "gpLap");
            this.gpLap.Name = "gpLap";
            this.gpLap.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpLap.Style.BackColorGradientAngle = 90;
            this.gpLap.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpLap.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLap.Style.BorderBottomWidth = 1;
            this.gpLap.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpLap.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLap.Style.BorderLeftWidth = 1;
            this.gpLap.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLap.Style.BorderRightWidth = 1;
            this.gpLap.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpLap.Style.BorderTopWidth = 1;
            this.gpLap.Style.CornerDiameter = 4;
            this.gpLap.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpLap.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpLap.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpLap.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpLap.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblEnlarge
            // 
            this.lblEnlarge.BackColor = System.Drawing.Color.Transparent;
            this.lblEnlarge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblEnlarge, "lblEnlarge");
            this.lblEnlarge.Name = "lblEnlarge";
            // 
            // dbEnlargeLap
            // 
            this.dbEnlargeLap.CreateMeasureText = true;
            this.dbEnlargeLap.decimalPlaces = 0;
            this.dbEnlargeLap.dValue = 0;
            resources.ApplyResources(this.dbEnlargeLap, "dbEnlargeLap");
            this.dbEnlargeLap.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEnlargeLap.Name = "dbEnlargeLap";
            // 
            // gpSW
            // 
            this.gpSW.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSW.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gpSW.Controls.Add(this.chbSWOutside);
            this.gpSW.Controls.Add(this.labelX4);
            this.gpSW.Controls.Add(this.dbOffsetSW);
            this.gpSW.Controls.Add(this.labelX3);
            this.gpSW.Controls.Add(this.dbKonus);
            this.gpSW.Controls.Add(this.labelX2);
            this.gpSW.Controls.Add(this.dbDepthSW);
            this.gpSW.Controls.Add(this.labelX1);
            this.gpSW.Controls.Add(this.dbWidthSW);
            resources.ApplyResources(this.gpSW, "gpSW");
            this.gpSW.Name = "gpSW";
            this.gpSW.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSW.Style.BackColorGradientAngle = 90;
            this.gpSW.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSW.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSW.Style.BorderBottomWidth = 1;
            this.gpSW.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSW.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSW.Style.BorderLeftWidth = 1;
            this.gpSW.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSW.Style.BorderRightWidth = 1;
            this.gpSW.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSW.Style.BorderTopWidth = 1;
            this.gpSW.Style.CornerDiameter = 4;
            this.gpSW.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSW.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpSW.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpSW.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSW.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbSWOutside
            // 
            this.chbSWOutside.BackColor = System.Drawing.Color.Transparent;
            this.chbSWOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSWOutside.Checked = true;
            this.chbSWOutside.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSWOutside.CheckValue = "Y";
            resources.ApplyResources(this.chbSWOutside, "chbSWOutside");
            this.chbSWOutside.Name = "chbSWOutside";
            this.chbSWOutside.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // dbOffsetSW
            // 
            this.dbOffsetSW.CreateMeasureText = true;
            this.dbOffsetSW.decimalPlaces = 0;
            this.dbOffsetSW.dValue = 0;
            resources.ApplyResources(this.dbOffsetSW, "dbOffsetSW");
            this.dbOffsetSW.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbOffsetSW.Name = "dbOffsetSW";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // dbKonus
            // 
            this.dbKonus.CreateMeasureText = true;
            this.dbKonus.decimalPlaces = 0;
            this.dbKonus.dValue = 0;
            resources.ApplyResources(this.dbKonus, "dbKonus");
            this.dbKonus.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbKonus.Name = "dbKonus";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // dbDepthSW
            // 
            this.dbDepthSW.CreateMeasureText = true;
            this.dbDepthSW.decimalPlaces = 0;
            this.dbDepthSW.dValue = 0;
            resources.ApplyResources(this.dbDepthSW, "dbDepthSW");
            this.dbDepthSW.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDepthSW.Name = "dbDepthSW";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // dbWidthSW
            // 
            this.dbWidthSW.CreateMeasureText = true;
            this.dbWidthSW.decimalPlaces = 0;
            this.dbWidthSW.dValue = 0;
            resources.ApplyResources(this.dbWidthSW, "dbWidthSW");
            this.dbWidthSW.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthSW.Name = "dbWidthSW";
            // 
            // chbCreateSW
            // 
            this.chbCreateSW.BackColor = System.Drawing.Color.Transparent;
            this.chbCreateSW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateSW, "chbCreateSW");
            this.chbCreateSW.Name = "chbCreateSW";
            this.chbCreateSW.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chbCreateSW.CheckedChanged += new System.EventHandler(this.chbCreateSW_CheckedChanged);
            // 
            // gpPegAngHole
            // 
            this.gpPegAngHole.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPegAngHole.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.gpPegAngHole.Controls.Add(this.labelX6);
            this.gpPegAngHole.Controls.Add(this.dbWidthZ);
            this.gpPegAngHole.Controls.Add(this.labelX7);
            this.gpPegAngHole.Controls.Add(this.dbDepthZ);
            this.gpPegAngHole.Controls.Add(this.labelX8);
            this.gpPegAngHole.Controls.Add(this.dbAddDepthZ);
            resources.ApplyResources(this.gpPegAngHole, "gpPegAngHole");
            this.gpPegAngHole.Name = "gpPegAngHole";
            this.gpPegAngHole.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPegAngHole.Style.BackColorGradientAngle = 90;
            this.gpPegAngHole.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPegAngHole.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPegAngHole.Style.BorderBottomWidth = 1;
            this.gpPegAngHole.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPegAngHole.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPegAngHole.Style.BorderLeftWidth = 1;
            this.gpPegAngHole.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPegAngHole.Style.BorderRightWidth = 1;
            this.gpPegAngHole.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPegAngHole.Style.BorderTopWidth = 1;
            this.gpPegAngHole.Style.CornerDiameter = 4;
            this.gpPegAngHole.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPegAngHole.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpPegAngHole.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPegAngHole.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPegAngHole.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // dbWidthZ
            // 
            this.dbWidthZ.CreateMeasureText = true;
            this.dbWidthZ.decimalPlaces = 0;
            this.dbWidthZ.dValue = 0;
            resources.ApplyResources(this.dbWidthZ, "dbWidthZ");
            this.dbWidthZ.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthZ.Name = "dbWidthZ";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // dbDepthZ
            // 
            this.dbDepthZ.CreateMeasureText = true;
            this.dbDepthZ.decimalPlaces = 0;
            this.dbDepthZ.dValue = 0;
            resources.ApplyResources(this.dbDepthZ, "dbDepthZ");
            this.dbDepthZ.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDepthZ.Name = "dbDepthZ";
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // dbAddDepthZ
            // 
            this.dbAddDepthZ.CreateMeasureText = true;
            this.dbAddDepthZ.decimalPlaces = 0;
            this.dbAddDepthZ.dValue = 0;
            resources.ApplyResources(this.dbAddDepthZ, "dbAddDepthZ");
            this.dbAddDepthZ.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbAddDepthZ.Name = "dbAddDepthZ";
            // 
            // chbCreatePegAngHole
            // 
            this.chbCreatePegAngHole.BackColor = System.Drawing.Color.Transparent;
            this.chbCreatePegAngHole.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreatePegAngHole, "chbCreatePegAngHole");
            this.chbCreatePegAngHole.Name = "chbCreatePegAngHole";
            this.chbCreatePegAngHole.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.chbCreatePegAngHole.CheckedChanged += new System.EventHandler(this.chbCreatePegAngHole_CheckedChanged);
            // 
            // lblEnlargeAper
            // 
            this.lblEnlargeAper.BackColor = System.Drawing.Color.Transparent;
            this.lblEnlargeAper.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblEnlargeAper, "lblEnlargeAper");
            this.lblEnlargeAper.Name = "lblEnlargeAper";
            // 
            // dbEnlargeAperLap
            // 
            this.dbEnlargeAperLap.CreateMeasureText = true;
            this.dbEnlargeAperLap.decimalPlaces = 0;
            this.dbEnlargeAperLap.dValue = 0;
            resources.ApplyResources(this.dbEnlargeAperLap, "dbEnlargeAperLap");
            this.dbEnlargeAperLap.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEnlargeAperLap.Name = "dbEnlargeAperLap";
            // 
            // TrimAndNotchDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gpPegAngHole);
            this.Controls.Add(this.chbCreatePegAngHole);
            this.Controls.Add(this.cbSummerSills);
            this.Controls.Add(this.cbAper);
            this.Controls.Add(this.gpSW);
            this.Controls.Add(this.chbCreateSW);
            this.Controls.Add(this.gpLap);
            this.Name = "TrimAndNotchDlg";
            this.panelVisible = true;
            this.Load += new System.EventHandler(this.TrimAndNotchDlg_Load);
            this.Controls.SetChildIndex(this.gpLap, 0);
            this.Controls.SetChildIndex(this.chbCreateSW, 0);
            this.Controls.SetChildIndex(this.gpSW, 0);
            this.Controls.SetChildIndex(this.cbAper, 0);
            this.Controls.SetChildIndex(this.cbSummerSills, 0);
            this.Controls.SetChildIndex(this.chbCreatePegAngHole, 0);
            this.Controls.SetChildIndex(this.gpPegAngHole, 0);
            this.gpKerf.ResumeLayout(false);
            this.gpKerf.PerformLayout();
            this.gpLapApers.ResumeLayout(false);
            this.gpLapApers.PerformLayout();
            this.gpLapSummerSill.ResumeLayout(false);
            this.gpLapSummerSill.PerformLayout();
            this.gpLap.ResumeLayout(false);
            this.gpSW.ResumeLayout(false);
            this.gpSW.PerformLayout();
            this.gpPegAngHole.ResumeLayout(false);
            this.gpPegAngHole.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Data holder written and read by XmlSerializer. Its public fields form the file layout,
        /// so renaming a field makes older files skip that value and use the initializer instead.
        /// </summary>
        [System.Serializable]
        public class TrimAndNotchDefault
        {
            /// <summary>
            /// These initializers are the values used when a field is missing from the file. They
            /// never reach the controls unless the file is read.
            /// </summary>
            public double mLapWidth = 1;
            public double mLapAperWidth = 1;
            public double mKerfWidth = 1.5;
            public bool mKerfComplete = true;
            public bool mAsKerf = false;

            public bool mLapApers = true;
            public bool mLapSummerSill = true;
            public double mLapEnlarge = 0;
            public double mLapEnlargeAper = 0;

            public double mWidthSW = 4.5;
            public double mKonusSW = 5;
            public double mOffsetSW = 2;
            public double mDepthSW = 2.8;
            public bool mCreateSW = false;
            public bool mOutsideSW = true;

            public double mWidthZ = 4;
            public double mAddDepthZ = 0.5;
            public double mDepthZ = 4.5;
            public bool mCreateZ = false;
            /// <summary>
            /// XmlSerializer needs this public parameterless constructor to create the object when
            /// reading.
            /// </summary>
            public TrimAndNotchDefault()
            {
            }
        }
    }
}
