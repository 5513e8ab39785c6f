/*
 * Shows a dialog for a window or view name, and in some modes also a plan number, a drawing scale
 * and printer settings. Each of the three constructors picks a mode by hiding or sizing controls.
 * In the print mode the dialog holds a PrintManager and an object bounding box, and ComputeMeasure
 * re-fits the scale whenever the printer, the page setup or the orientation changes. On Load the
 * printer list is filled and the next free plan number is proposed. On OK, EndOK checks the
 * entered number against open and closed views and settles the final scale in mMeasureManuell.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Beaver.Common;
using BeaverDll.Common;
using DevComponents.DotNetBar.Controls;
using DoubleEdit;

namespace Beaver.Forms.Generell;

/// <summary>
/// Summary description for SetWindowNameDlg.
/// </summary>
internal class SetWindowNameDlg : BeaverBaseForm
{
    private Label lblAutoName;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private Container components;

    private DoubleBox doubleBoxMeasureManuell;
    private DoubleBox doubleBoxMeasureAuto;
    private Label label4;
    private Label label3;
    private Label calcMeasure;
    private Label manuelMeasure;
    private TextBoxX tBoxAutoName;
    private GroupPanel Measure;
    private CheckBoxX radioHoch;
    private CheckBoxX radioQuer;
    private ButtonX butPrinter;

    /// <summary>
    /// Scale the caller reads after OK; EndOK keeps it between 1 and 1000 and falls back first to
    /// the automatic scale and then to 50.
    /// </summary>
    internal double mMeasureManuell;

    internal PrintManager mPM;

    private ComboBoxEx cboPrinters;
    /// <summary>
    /// Stays null when no objects were passed, and then printer or orientation changes never
    /// recompute the scale.
    /// </summary>
    private RectangleXY mObjsBox;
    private Label label1;
    private TextBoxX tBoxViewNumber;

    public BeaverDll.eViewTypes mViewType;

    internal SetWindowNameDlg(string sOldWindowName, MDIParent parent)
        : base(parent)
    {
        //
        // Required 		 for Windows  Form Designer support
        InitializeComponent();

        // Rename-only mode: the measure panel and all printer controls are hidden, and the height
        // is pinned to 120 by setting both MinimumSize and MaximumSize.
        buttonFromStandardVisible = false;
        buttonStandardVisible = false;

        Text = mMdiParent.StrMan.FindStringByKey("ChangeWinName");
        lblAutoName.Text = mMdiParent.StrMan.FindStringByKey("WindowName");

        tBoxAutoName.Text = sOldWindowName;
        Measure.Visible = false;
        var s = new Size(Size.Width, 120);
        MinimumSize = s;
        MaximumSize = s;
        Size = s;
        tBoxAutoName.ReadOnly = false;
        butPrinter.Visible = false;
        cboPrinters.Visible = false;
        radioHoch.Visible = false;
        radioQuer.Visible = false;
    }

    /// <summary>
    /// Measure mode without printer handling: both boxes start from the given scale, so accepting
    /// unchanged returns dMeasureAuto.
    /// </summary>
    internal SetWindowNameDlg(MDIParent parent, string caption, double dMeasureAuto)
        : base(parent)
    {
        //
        // Required 		 for Windows  Form Designer support
        //
        InitializeComponent();

        buttonFromStandardVisible = false;
        buttonStandardVisible = false;


        tBoxAutoName.Text = caption;
        doubleBoxMeasureAuto.dValue = dMeasureAuto;
        doubleBoxMeasureManuell.dValue = dMeasureAuto;

        // A zero scale means there is nothing to show, so the panel is hidden and the form is
        // pinned to the short height.
        if (dMeasureAuto == 0.0)
        {
            Measure.Visible = false;
            var s = new Size(Size.Width, 120);
            MaximumSize = s;
            MinimumSize = s;
            Size = s;
        }

        butPrinter.Visible = false;
        cboPrinters.Visible = false;
        radioHoch.Visible = false;
        radioQuer.Visible = false;
        label1.Visible = false;
        tBoxViewNumber.Visible = false;
        // An empty caption falls back to the text of the parent's user-defined view button.
        if (tBoxAutoName.Text == "")
            tBoxAutoName.Text = mMdiParent.btnUserdefinedView.Text;
    }

    /// <summary>
    /// Print mode: the printer controls stay visible, so LoadPrinters fills them on Load, and a
    /// non-null objsBox enables automatic scale fitting.
    /// </summary>
    internal SetWindowNameDlg(MDIParent parent, string caption, PrintManager pm, RectangleXY objsBox,

                              BeaverDll.eViewTypes viewType)
        : base(parent)
    {
        //
        // Required 		 for Windows  Form Designer support
        //
        InitializeComponent();

        buttonFromStandardVisible = false;
        buttonStandardVisible = false;
        tBoxAutoName.Text = caption;
        mPM = pm;
        mViewType = viewType;

        // When the page dimension is not flagged landscape, width and height are swapped before
        // the first fit, and this changes the passed PrintManager's page dimension.
        if (!pm.pageDimension.landscape)
        {
            var d = mPM.pageDimension.heightMeter;
            mPM.pageDimension.heightMeter = mPM.pageDimension.widthMeter;
            mPM.pageDimension.widthMeter = d;
        }

        if (objsBox != null)
        {
            mObjsBox = objsBox;
            var meas = ComputeMeasure(mPM, mObjsBox, mViewType);
            doubleBoxMeasureAuto.dValue = meas;
            doubleBoxMeasureManuell.dValue = meas;
        }
        else
        {
            // No objects and no caption means a new view that gets the default name and a manual
            // scale of 10; with a caption but no objects the scale panel is disabled.
            if (caption == null)
            {
                tBoxAutoName.Text = mMdiParent.btnUserdefinedView.Text;
                doubleBoxMeasureManuell.dValue = 10;
            }
            else
                Measure.Enabled = false;
        }

        if (tBoxAutoName.Text == "")
            tBoxAutoName.Text = mMdiParent.btnUserdefinedView.Text;
    }

    /// <summary>
    /// Clean up any resources being used.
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(SetWindowNameDlg));
        lblAutoName = new System.Windows.Forms.Label();
        doubleBoxMeasureManuell = new DoubleEdit.DoubleBox();
        doubleBoxMeasureAuto = new DoubleEdit.DoubleBox();
        label4 = new System.Windows.Forms.Label();
        label3 = new System.Windows.Forms.Label();
        manuelMeasure = new System.Windows.Forms.Label();
        calcMeasure = new System.Windows.Forms.Label();
        tBoxAutoName = new DevComponents.DotNetBar.Controls.TextBoxX();
        Measure = new DevComponents.DotNetBar.Controls.GroupPanel();
        radioHoch = new DevComponents.DotNetBar.Controls.CheckBoxX();
        radioQuer = new DevComponents.DotNetBar.Controls.CheckBoxX();
        butPrinter = new DevComponents.DotNetBar.ButtonX();
        cboPrinters = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        label1 = new System.Windows.Forms.Label();
        tBoxViewNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
        Measure.SuspendLayout();
        SuspendLayout();

        //
        // lblAutoName
        //
        resources.ApplyResources(lblAutoName, "lblAutoName");
        lblAutoName.Name = "lblAutoName";
        //
        // doubleBoxMeasureManuell
        //
        doubleBoxMeasureManuell.CreateMeasureText = true;
        doubleBoxMeasureManuell.decimalPlaces = 0;
        doubleBoxMeasureManuell.dValue = 0.0;
        resources.ApplyResources(doubleBoxMeasureManuell, "doubleBoxMeasureManuell");
        doubleBoxMeasureManuell.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
        doubleBoxMeasureManuell.Name = "doubleBoxMeasureManuell";
        //
        // doubleBoxMeasureAuto
        //
        doubleBoxMeasureAuto.CreateMeasureText = true;
        doubleBoxMeasureAuto.decimalPlaces = 0;
        doubleBoxMeasureAuto.dValue = 0.0;
        resources.ApplyResources(doubleBoxMeasureAuto, "doubleBoxMeasureAuto");
        doubleBoxMeasureAuto.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
        doubleBoxMeasureAuto.Name = "doubleBoxMeasureAuto";
        //
        // label4
        //
        label4.BackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(label4, "label4");
        label4.Name = "label4";
        //
        // label3
        //
        label3.BackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(label3, "label3");
        label3.Name = "label3";
        //
        // manuelMeasure
        //
        manuelMeasure.BackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(manuelMeasure, "manuelMeasure");
        manuelMeasure.Name = "manuelMeasure";
        //
        // calcMeasure
        //
        calcMeasure.BackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(calcMeasure, "calcMeasure");
        calcMeasure.Name = "calcMeasure";
        //
        // tBoxAutoName
        //
        this.tBoxAutoName.Border.Class = "TextBoxBorder";
        this.tBoxAutoName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(tBoxAutoName, "tBoxAutoName");
        tBoxAutoName.Name = "tBoxAutoName";
        //
        // Measure
        //
        Measure.CanvasColor = System.Drawing.SystemColors.Control;
        Measure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        Measure.Controls.Add(manuelMeasure);
        Measure.Controls.Add(calcMeasure);
        Measure.Controls.Add(label3);
        Measure.Controls.Add(doubleBoxMeasureManuell);
        Measure.Controls.Add(label4);
        Measure.Controls.Add(doubleBoxMeasureAuto);
        resources.ApplyResources(Measure, "Measure");
        Measure.Name = "Measure";
        this.Measure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.Measure.Style.BackColorGradientAngle = 90;
        this.Measure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.Measure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.Measure.Style.BorderBottomWidth = 1;
        this.Measure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.Measure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.Measure.Style.BorderLeftWidth = 1;
        this.Measure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.Measure.Style.BorderRightWidth = 1;
        this.Measure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.Measure.Style.BorderTopWidth = 1;
        this.Measure.Style.CornerDiameter = 4;
        this.Measure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.Measure.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.Measure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.Measure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        this.Measure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.Measure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        //
        // radioHoch
        //
        this.radioHoch.BackColor = System.Drawing.Color.Transparent;
        this.radioHoch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.radioHoch.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        resources.ApplyResources(radioHoch, "radioHoch");
        radioHoch.Name = "radioHoch";
        this.radioHoch.CheckedChanged += new System.EventHandler(this.radioQuer_CheckedChanged);
        //
        // radioQuer
        //
        this.radioQuer.BackColor = System.Drawing.Color.Transparent;
        this.radioQuer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.radioQuer.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        radioQuer.Checked = true;
        radioQuer.CheckState = System.Windows.Forms.CheckState.Checked;
        radioQuer.CheckValue = "Y";
        resources.ApplyResources(radioQuer, "radioQuer");
        radioQuer.Name = "radioQuer";
        this.radioQuer.CheckedChanged += new System.EventHandler(this.radioQuer_CheckedChanged);
        //
        // butPrinter
        //
        butPrinter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        butPrinter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        resources.ApplyResources(butPrinter, "butPrinter");
        butPrinter.Name = "butPrinter";
        butPrinter.Click += new System.EventHandler(this.butPrinter_Click);
        //
        // cboPrinters
        //
        this.cboPrinters.DisplayMember = "Text";
        this.cboPrinters.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cboPrinters.FormattingEnabled = true;
        resources.ApplyResources(cboPrinters, "cboPrinters");
        cboPrinters.Name = "cboPrinters";
        this.cboPrinters.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

        //
        // label1
        //
        resources.ApplyResources(label1, "label1");
        label1.Name = "label1";
        //
        // tBoxViewNumber
        //
        this.tBoxViewNumber.Border.Class = "TextBoxBorder";
        this.tBoxViewNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(tBoxViewNumber, "tBoxViewNumber");
        tBoxViewNumber.Name = "tBoxViewNumber";
        //
        // SetWindowNameDlg
        //
        resources.ApplyResources(this, "$this");
        this.buttonCancelVisible = true;
        this.buttonFromStandardVisible = true;
        buttonStandardVisible = true;
        Controls.Add(tBoxViewNumber);
        Controls.Add(label1);
        Controls.Add(cboPrinters);
        Controls.Add(butPrinter);
        Controls.Add(radioHoch);
        Controls.Add(radioQuer);
        Controls.Add(Measure);
        Controls.Add(tBoxAutoName);
        Controls.Add(lblAutoName);
        DoubleBuffered = true;

        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SetWindowNameDlg";
        ShowIcon = false;
        Load += new System.EventHandler(this.SetWindowNameDlg_Load);
        Controls.SetChildIndex(lblAutoName, 0);
        Controls.SetChildIndex(tBoxAutoName, 0);
        Controls.SetChildIndex(Measure, 0);
        Controls.SetChildIndex(radioQuer, 0);
        Controls.SetChildIndex(radioHoch, 0);
        Controls.SetChildIndex(butPrinter, 0);
        Controls.SetChildIndex(cboPrinters, 0);
        Controls.SetChildIndex(label1, 0);
        Controls.SetChildIndex(tBoxViewNumber, 0);
        Measure.ResumeLayout(false);
        Measure.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    internal string TheNewName
    {
        get { return tBoxAutoName.Text; }
    }

    internal string TheViewNumber
    {
        get { return tBoxViewNumber.Text; }
    }

    /// <summary>
    /// Returns false and keeps the dialog open when the user declines to reuse a plan number that
    /// already exists.
    /// </summary>
    protected override bool EndOK()
    {
        var k = 0;
        // Walks the window menu from the top and stops at the first item with BeginGroup set, so
        // that separator item must follow the window entries.
        while (mMdiParent.WindowMenu.SubItems[k].BeginGroup == false)
        {
            var bFound = false;
            var s = mMdiParent.WindowMenu.SubItems[k].Text;
            foreach (ChildViewBase frm in mMdiParent.MdiChildren)
            {
                var sViewNr = mMdiParent.NcTree.NODE_AttribGet("ViewNr", frm.mViewTreeID);
                // The view number comes from the tree attribute, then mViewNumber, then the text
                // before the first colon, so a window titled "12: Ground floor" with neither set
                // yields "12".
                if (frm.mViewTreeID < 0 || sViewNr == null || sViewNr == "") sViewNr = frm.mViewNumber;
                if (sViewNr == null || sViewNr == "") sViewNr = frm.Text.Split(':')[0].Trim();
                if (frm.Text == s)
                {
                    if (tBoxViewNumber.Text == sViewNr)
                        if (MessageBox.Show(mMdiParent.StrMan.FindStringByKey("PlanNrExists"), "", MessageBoxButtons.YesNo) ==
                            DialogResult.No)
                            return false;
                    bFound = true;
                    break;
                }
            }

            // An open window was matched, so the closed-view lookup below is skipped for this menu
            // entry.
            if (bFound)
            {
                k++;
                continue;
            }

            // A menu entry without an open window is looked up in the closed-view list, and its
            // tree node is compared only if it can be made current.
            var i = mMdiParent.comData.mClosedViewList.Find(s);
            if (mMdiParent.NcTree.NODE_SetAsCurrent(i))
            {
                var sViewNr = mMdiParent.NcTree.NODE_AttribGet("ViewNr", i);
                if (tBoxViewNumber.Text == sViewNr)
                    if (MessageBox.Show(mMdiParent.StrMan.FindStringByKey("PlanNrExists"), "", MessageBoxButtons.YesNo) ==
                        DialogResult.No)
                        return false;
            }

            k++;
        }

        base.EndOK();

        mMeasureManuell = doubleBoxMeasureManuell.dValue;
        // Example: a manual 0 falls back to an automatic 250; if the automatic value is 5000, that
        // too is out of range and the result is 50.
        if (Math.Abs(mMeasureManuell) < 0.9999 || Math.Abs(mMeasureManuell) > 1000.01)
            mMeasureManuell = doubleBoxMeasureAuto.dValue;
        if (Math.Abs(mMeasureManuell) < 0.9999 || Math.Abs(mMeasureManuell) > 1000.01)
            mMeasureManuell = 50;
        return true;
    }


    private void LoadPrinters()
    {
        try
        {
            // Only the print mode leaves the combo visible, so in the other modes no printers are
            // loaded.
            if (cboPrinters.Visible == false)
                return;

            foreach (var s in PrinterSettings.InstalledPrinters) cboPrinters.Items.Add(s);
            // Selecting index 0 throws when no printer is installed; the catch logs it and the
            // change handler stays unattached.
            cboPrinters.SelectedIndex = 0;
            // Without stored settings the default printer is used, with a landscape page.
            if (mPM.printerSettings == null)
            {
                mPM.printerSettings = new PrinterSettings();
                mPM.pageSettings = new PageSettings();
                mPM.pageSettings.Landscape = true;
            }

            var printerName = mPM.printerSettings.PrinterName;
            var k = 0;
            foreach (var o in cboPrinters.Items)
            {
                if (printerName == o.ToString())
                {
                    cboPrinters.SelectedIndex = k;
                    break;
                }

                k++;
            }

            // The handler is attached only after the initial selection, so loading the list does
            // not recompute the scale.
            cboPrinters.SelectedIndexChanged += cboPrinters_SelectedIndexChanged;
        }
        catch (Exception ex)
        {
            Globals.AddError(ex);
        }
    }

    private void cboPrinters_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Choosing a printer takes that printer's default page in the orientation chosen by the
            // radio buttons. After the settings are applied, the fitted scale is recomputed.
            var p = new PrinterSettings();
            p.PrinterName = cboPrinters.SelectedItem.ToString();
            var pg = new PageSettings(p);
            pg.Landscape = radioQuer.Checked;
            SetPrintManagerSettings(p, pg);
        }
        catch (Exception ex)
        {
            Globals.AddError(ex);
        }
    }

    private void SetPrintManagerSettings(PrinterSettings settings, PageSettings ps)
    {
        try
        {
            // Takes the printer and page settings, snaps the page to its nearest norm for folds,
            // and then re-fits the scale; the new scale replaces any value typed into the manual
            // box.
            mPM.TransferFromPageSettings(settings, ps);
            mPM.pageDimension.GetFoldsFromNearestNorm();
            if (mObjsBox != null)
            {
                var meas = ComputeMeasure(mPM, mObjsBox, mViewType);
                // The automatic box is made writable only for this update and then returned to
                // read-only.
                doubleBoxMeasureAuto.ReadOnly = false;
                doubleBoxMeasureAuto.dValue = meas;
                doubleBoxMeasureAuto.ReadOnly = true;
                doubleBoxMeasureManuell.dValue = meas;
            }
        }
        catch (Exception ex)
        {
            Globals.AddError(ex);
        }
    }

    /// <summary>
    /// Both radio buttons share this handler; only the event from radioQuer swaps the page, so a
    /// single orientation change swaps width and height once rather than twice.
    /// </summary>
    private void radioQuer_CheckedChanged(object sender, EventArgs e)
    {
        var cBox = sender as CheckBoxX;
        if (cBox == null)
            return;
        if (cBox == radioQuer) //new Landscape-Value
        {
            var d = mPM.pageDimension.heightMeter;
            mPM.pageDimension.heightMeter = mPM.pageDimension.widthMeter;
            mPM.pageDimension.widthMeter = d;
            if (mObjsBox != null)
            {
                var meas = ComputeMeasure(mPM, mObjsBox, mViewType);
                doubleBoxMeasureAuto.ReadOnly = false;
                doubleBoxMeasureAuto.dValue = meas;
                doubleBoxMeasureAuto.ReadOnly = true;
                doubleBoxMeasureManuell.dValue = meas;
            }
        }
    }

    private void butPrinter_Click(object sender, EventArgs e)
    {
        try
        {
            var pgs = new PageSetupDialog();
            pgs.AllowMargins = true;
            pgs.AllowOrientation = true;
            pgs.AllowPaper = true;
            pgs.AllowPrinter = true;
            // The dialog edits a clone of the stored printer settings, so cancelling leaves mPM
            // untouched.
            if (mPM.printerSettings == null)
                pgs.PrinterSettings = new PrinterSettings();
            else
                pgs.PrinterSettings = (PrinterSettings)mPM.printerSettings.Clone();
            pgs.PageSettings = new PageSettings(pgs.PrinterSettings);
            pgs.PageSettings.Landscape = radioQuer.Checked;
            pgs.PageSettings.Margins = mPM.pageDimension.GetMargins();

            if (pgs.ShowDialog() == DialogResult.OK)
            {
                SetPrintManagerSettings(pgs.PrinterSettings, pgs.PageSettings);
                // The handlers are detached while the radios are synced because the applied page
                // settings already carry the orientation, and another swap would invert it.
                radioHoch.CheckedChanged -= radioQuer_CheckedChanged;
                radioQuer.CheckedChanged -= radioQuer_CheckedChanged;
                radioQuer.Checked = pgs.PageSettings.Landscape;
                radioHoch.Checked = !pgs.PageSettings.Landscape;
                radioHoch.CheckedChanged += radioQuer_CheckedChanged;
                radioQuer.CheckedChanged += radioQuer_CheckedChanged;

                //compare the right printer
                if (cboPrinters.SelectedItem.ToString() != mPM.printerSettings.PrinterName)
                {
                    for (var i = 0; i < cboPrinters.Items.Count; i++)
                    {
                        if (cboPrinters.Items[i].ToString() == mPM.printerSettings.PrinterName)
                        {
                            cboPrinters.SelectedIndexChanged -= cboPrinters_SelectedIndexChanged;
                            cboPrinters.SelectedIndex = i;
                            cboPrinters.SelectedIndexChanged += cboPrinters_SelectedIndexChanged;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Globals.AddError(ex);
        }
    }

    /// <summary>
    /// Tries scales from 5 upward in steps of 5 and returns the first one at which the scaled box
    /// plus a margin fits strictly inside the inner frame in both directions. Example: a box 20 by
    /// 10 against a frame 0.4 by 0.28 with margin 0.02: at 50 the width 0.4 + 0.02 does not fit,
    /// and at 55 the width 0.3836 and the height 0.2018 fit, so 55 is returned. If nothing fits
    /// below 4000, 4000 is returned.
    /// </summary>
    public static double ComputeMeasure(PrintManager PM, RectangleXY ObjsBox, BeaverDll.eViewTypes viewType)
    {
        //compute a fit in measure
        var fitmdr = 5.0; //begin
        var inFrame = PM.pageDimension.GetInnerFrameInMeter();
        double hRand, wRand, xMdr = 0.0, yMdr;

        // PlanSet_Sec adds 0.06 in both directions, PlanSet_FromNc adds 0.03 only in height (the
        // width margin stays 0), and every other view type adds 0.02 in both.
        if (viewType == BeaverDll.eViewTypes.PlanSet_Sec)
            xMdr = yMdr = 0.06;
        else if (viewType == BeaverDll.eViewTypes.PlanSet_FromNc)
            yMdr = 0.03;
        else
            yMdr = xMdr = 0.02;

        while (fitmdr < 4000)
        {
            wRand = ObjsBox.Width / fitmdr + xMdr;
            hRand = ObjsBox.Height / fitmdr + yMdr;
            if (wRand < inFrame.Width && hRand < inFrame.Height)
                break;
            fitmdr += 5.0;
        }

        return fitmdr;
    }

    internal bool SetMeasureVisible
    {
        set
        {
            Measure.Visible = value;
            // Hiding moves the form and the printer controls by a relative 96 pixels, so each
            // false assignment shifts them up again, while true restores fixed positions and a
            // height of 256.
            if (value == false)
            {
                Size = new Size(Size.Width, Size.Height - 96);
                radioHoch.Location = new Point(radioHoch.Location.X, radioHoch.Location.Y - 96);
                cboPrinters.Location = new Point(cboPrinters.Location.X, cboPrinters.Location.Y - 96);
                radioQuer.Location = new Point(radioQuer.Location.X, radioQuer.Location.Y - 96);
                butPrinter.Location = new Point(butPrinter.Location.X, butPrinter.Location.Y - 96);
            }
            else
            {
                Size = new Size(Size.Width, 256);
                radioHoch.Location = new Point(radioHoch.Location.X, 158);
                cboPrinters.Location = new Point(cboPrinters.Location.X, 158);
                radioQuer.Location = new Point(radioQuer.Location.X, 187);
                butPrinter.Location = new Point(butPrinter.Location.X, 187);
            }
        }
    }

    /// <summary>
    /// Proposes the next plan number as the highest existing number plus one, using the same menu
    /// walk as EndOK. A non-numeric number of an open window is skipped. For closed views, parse
    /// failures are swallowed and that entry is skipped.
    /// </summary>
    private void SetWindowNameDlg_Load(object sender, EventArgs e)
    {
        // The printer list is loaded before the number scan so that the combo is filled by the
        // time the form appears.
        LoadPrinters();
        var planNr = 0;

        var k = 0;
        while (mMdiParent.WindowMenu.SubItems[k].BeginGroup == false)
        {
            var bFound = false;
            var s = mMdiParent.WindowMenu.SubItems[k].Text;
            foreach (ChildViewBase frm in mMdiParent.MdiChildren)
            {
                var sViewNr = mMdiParent.NcTree.NODE_AttribGet("ViewNr", frm.mViewTreeID);
                if (frm.mViewTreeID < 0 || sViewNr == null || sViewNr == "") sViewNr = frm.mViewNumber;
                if (sViewNr == null || sViewNr == "") sViewNr = frm.Text.Split(':')[0].Trim();
                if (frm.Text == s)
                {
                    // Example: open windows numbered "3" and "A" and a closed view with ViewNr "7"
                    // give 7, and the box proposes 8.
                    if (int.TryParse(sViewNr, out var nr))
                        planNr = Math.Max(planNr, nr);
                    bFound = true;
                    break;
                }
            }

            if (bFound)
            {
                k++;
                continue;
            }

            try
            {
                var i = mMdiParent.comData.mClosedViewList.Find(s);
                if (mMdiParent.NcTree.NODE_SetAsCurrent(i))
                {
                    var sViewNr = mMdiParent.NcTree.NODE_AttribGet("ViewNr", i);
                    if (sViewNr != null)
                        if (sViewNr.Length > 0)
                            planNr = Math.Max(planNr, int.Parse(sViewNr));
                        else
                            planNr = Math.Max(planNr, int.Parse(s.Split(':')[0].Trim()));
                }
            }
            catch (Exception)
            {
            }

            k++;
        }

        tBoxViewNumber.Text = (planNr + 1).ToString();
    }
}
