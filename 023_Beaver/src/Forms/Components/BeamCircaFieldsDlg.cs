/*
 * Edits a field arrangement parameter for a roof surface through a sketch-based form and keeps the
 * dialog's own copy of it in the inherited mParam. Load registers the number boxes on the sketch
 * and then fills every control from mParam through InitControls. Each Leave or CheckedChanged
 * handler writes a changed value back into mParam and calls ShowBeams, which lets the base
 * recalculate and then refreshes the beam count and axis measure boxes. SaveStandard and
 * FromStandard store and restore the parameter as XML, and circaParams hands a copy of the result
 * to the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Beaver.Commands.Components;
using Beaver.Common.Roof;
using Beaver.Forms.Defaults;
using beaverSketch;
using BeaverDll.Common;
using DoubleEdit;
using System.Xml.Serialization;

namespace Beaver.Forms.Components
{
  public partial class BeamCircaFieldsDlg : BeamFieldsBaseDlg
  {
    /// <summary>The new is called from a dialog calling explicitly the dialog constructor instead of a cmds dialog creation function.</summary>
    /// <param name="cmd">Supervising command object used for dictionary lookups. Possibly <b>null</b>.</param>
    /// <param name="param">Field arrangement parameter of supervising command object. Possibly <b>null</b>.</param>
    /// <param name="surPoly2D">The outer boundary of the roof surface.</param>
    public BeamCircaFieldsDlg(Commands.Components.CmdHowInsertCompFields cmd, RafterCircaFieldsParam param, RoofSurface surPoly2D)
      : base(cmd, param, surPoly2D)
    {
      // This call is required by the designer.
      InitializeComponent();
      // Cloning means edits touch only the dialog's copy, so the caller's object stays unchanged.
      // When param is null, mParam keeps whatever the base constructor set.
      if (param != null)
        mParam = param.Clone();

      // These assignments run after InitializeComponent, so they override the designer's true
      // values and hide both standard buttons.
      buttonFromStandardVisible = false;
      buttonStandardVisible = false;
    }

    /// <summary>The new is called from a dialog calling explicitly the dialog constructor instead of a cmds dialog creation function.</summary>
    /// <param name="cmd">Supervising command object used for dictionary lookups. Possibly <b>null</b>.</param>
    /// <param name="param">Field arrangement parameter of supervising command object. Possibly <b>null</b>.</param>
    /// <param name="surPoly2D">The outer boundary of the roof surface.</param>
    public BeamCircaFieldsDlg(Commands.Components.CmdHowInsertCompFields cmd, RafterCircaFieldsParam param, RoofSurface surPoly2D, bool isCalledFromNemetschek)
      : base(cmd, param, surPoly2D, isCalledFromNemetschek)
    {
      // This call is required by the designer.
      InitializeComponent();
      if (param != null)
        mParam = param.Clone();

      buttonFromStandardVisible = false;
      buttonStandardVisible = false;
    }

    /// <summary>
    /// Each number box gets its own SketchCrtl before AddElem places it with its label on the main
    /// sketch. InitControls runs only after registration. Any exception goes to Globals.AddError
    /// instead of breaking the form load.
    /// </summary>
    private void RafterCircaFields_Load(object sender, EventArgs e)
    {
      try
      {
        #region Init controls
        doubleBoxStartCorner.sketchObj = new SketchCrtl();
        doubleBoxEndCorner.sketchObj = new SketchCrtl();
        doubleBoxOhMeasure.sketchObj = new SketchCrtl();
        doubleBoxFieldbroad.sketchObj = new SketchCrtl();
        doubleBoxFsS.sketchObj = new SketchCrtl();
        doubleBoxFsE.sketchObj = new SketchCrtl();

        // Only six boxes are registered here. doubleBoxToTheSparre and doubleBoxAboutOhMeasure are
        // not added to the sketch.
        sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxStartCorner, 65, 171, 8, labelStartCorner);
        sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxEndCorner, 110, 216, 8, labelEndCorner);
        sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxOhMeasure, 118, 44, 8, labelOhMeasure);
        sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxFieldbroad, 147, 26, 8, labelFieldbroad);
        sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxFsS, 89, 78, 8, labelFsS);
        sketchCrtlRafterCircaFieldsParam.AddElem(doubleBoxFsE, 207, 78, 8, labelFsE);

        InitControls();
        #endregion

      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Everything that reads cirPara depends on mParam holding a RafterCircaFieldsParam, because
    /// the as cast yields null for any other type.
    /// </summary>
    private RafterCircaFieldsParam cirPara {
      get
      {
        return mParam as RafterCircaFieldsParam;
      }
    }

    /// <summary>
    /// Overwrites the XML file under Globals.standardPath, because append is false. It also stores
    /// a separate clone in CmdHowRafterFields.mParamCirca, so that static field does not share an
    /// object with the dialog.
    /// </summary>
    protected override void SaveStandard()
    {
      StreamWriter writer = null;
      try
      {
        XmlSerializer dlgSerializer = new XmlSerializer(typeof(RafterCircaFieldsParam));
        writer = new System.IO.StreamWriter(Globals.standardPath + "XmlFiles\\RafterCircaFieldsParamDlg.xml", false);
        dlgSerializer.Serialize(writer, cirPara);
        Beaver.Commands.Roofs.Rafter.CmdHowRafterFields.mParamCirca = cirPara.Clone();
      }
      catch (Exception exc)
      {
        Globals.AddError(exc);
      }
      finally
      {
        if (writer != null)
          writer.Close();
      }
    }

    /// <summary>
    /// Reads from Globals.mStandardPath and returns silently if the file is missing. Otherwise it
    /// replaces mParam with the deserialized object and refills the controls. Both branches of the
    /// mIsCalledFromNemetschek test open the same file in the same mode.
    /// </summary>
    protected override void FromStandard()
    {
      FileStream filStr = null;
      try
      {
        if(!File.Exists(Globals.mStandardPath + "XmlFiles\\RafterCircaFieldsParamDlg.xml"))
          return;

        XmlSerializer dlgSerializer = new XmlSerializer(typeof(RafterCircaFieldsParam));
        if (!mIsCalledFromNemetschek)
        {
          filStr = new System.IO.FileStream(Globals.mStandardPath + "XmlFiles\\RafterCircaFieldsParamDlg.xml", System.IO.FileMode.Open);
        }
        else
        {
          filStr = new System.IO.FileStream(Globals.mStandardPath + "XmlFiles\\RafterCircaFieldsParamDlg.xml", System.IO.FileMode.Open);
        }

        mParam = (RafterCircaFieldsParam)dlgSerializer.Deserialize(filStr);
        filStr.Close();
        InitControls();
      }
      catch (Exception exc)
      {
        Globals.AddError(exc);
      }
      finally
      {
        if (filStr != null)
          filStr.Close();
      }
    }

    /// <summary>
    /// The field width and axis measure boxes are disabled because the code derives their values.
    /// Field width comes from the start and end positions, and ShowBeams refreshes the axis
    /// measure. Measures are rounded to mDigits, but the beam count is shown unrounded.
    /// </summary>
    protected override void InitControls()
    {
      checkBoxFixStart.Checked = mParam.mFixStart;
      checkBoxFixEnd.Checked = mParam.mFixEnd;

      doubleBoxFieldbroad.Enabled = false;
      doubleBoxOhMeasure.Enabled = false;

      doubleBoxStartCorner.dValue = Math.Round(mParam.mStartPosCM, mDigits);
      doubleBoxEndCorner.dValue = Math.Round(mParam.mEndPosCM, mDigits);
      doubleBoxAboutOhMeasure.dValue = Math.Round(cirPara.mAboutAxisMeasure, mDigits);
      doubleBoxOhMeasure.dValue = Math.Round(mParam.AxisMeasure, mDigits);
      doubleBoxToTheSparre.dValue = mParam.mCntBeams;
      doubleBoxFieldbroad.dValue = Math.Round(mParam.Fieldbroad, mDigits);

      base.InitControls();
    }

    /// <summary>Show the calculated beams</summary>
    protected override void ShowBeams()
    {
      // The base recalculation must run first so that mCntBeams and AxisMeasure are current before
      // they are copied into the boxes.
      base.ShowBeams();

      doubleBoxToTheSparre.dValue = mParam.mCntBeams;
      doubleBoxOhMeasure.dValue = Math.Round(mParam.AxisMeasure, mDigits);
    }

    #region Events

    private void doubleBoxStartCorner_Leave(object sender, EventArgs e)
    {
      // The parameter changes only if the box holds a valid value that differs from the stored one
      // by more than 0.001. For example, typing 120.0004 over a stored 120 changes nothing and
      // triggers no recalculation.
      if (doubleBoxStartCorner.bValueOK && (Math.Abs(doubleBoxStartCorner.dValue - mParam.mStartPosCM) > 1e-3))
      {
        mParam.mStartPosCM = doubleBoxStartCorner.dValue;
        // The width is the absolute difference, so the order of the ends does not matter. For
        // example, start 30 and end 450 give 420, and so do start 450 and end 30.
        SetDoubleBoxValue(doubleBoxFieldbroad, Math.Abs(mParam.mStartPosCM - mParam.mEndPosCM));
        ShowBeams();
      }
    }

    private void doubleBoxEndCorner_Leave(object sender, EventArgs e)
    {
      if (doubleBoxEndCorner.bValueOK && (Math.Abs(doubleBoxEndCorner.dValue - mParam.mEndPosCM) > 1e-3))
      {
        mParam.mEndPosCM = doubleBoxEndCorner.dValue;
        SetDoubleBoxValue(doubleBoxFieldbroad, Math.Abs(mParam.mStartPosCM - mParam.mEndPosCM));
        ShowBeams();
      }
    }

    private void doubleBoxAboutAxisMeasure_Leave(object sender, EventArgs e)
    {
      if (doubleBoxAboutOhMeasure.bValueOK && (Math.Abs(doubleBoxAboutOhMeasure.dValue - cirPara.mAboutAxisMeasure) > 1e-3))
      {
        cirPara.mAboutAxisMeasure = doubleBoxAboutOhMeasure.dValue;
        // Whenever the about-axis measure changes, mCntSep is set to -1 before ShowBeams
        // recalculates.
        cirPara.mCntSep = -1;
        ShowBeams();
      }
    }

    private void doubleBoxToTheSparre_Leave(object sender, EventArgs e)
    {
      // This box is compared with and written to mCntSep, while InitControls and ShowBeams fill it
      // from mCntBeams.
      if (doubleBoxToTheSparre.bValueOK && (Math.Abs(doubleBoxToTheSparre.dValue - mParam.mCntSep) > 1e-3))
      {
        mParam.mCntSep = doubleBoxToTheSparre.dValue;
        ShowBeams();
      }
    }

    private void checkBoxFixStart_CheckedChanged(object sender, EventArgs e)
    {
      // InitControls sets Checked from mFixStart, which can raise this event. The comparison then
      // finds the values equal, so that refresh triggers no extra ShowBeams.
      if (checkBoxFixStart.Checked != mParam.mFixStart)
      {
        mParam.mFixStart = checkBoxFixStart.Checked;
        ShowBeams();
      }
    }

    private void checkBoxFixEnd_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxFixEnd.Checked != mParam.mFixEnd)
      {
        mParam.mFixEnd = checkBoxFixEnd.Checked;
        ShowBeams();
      }
    }
    #endregion

    #region Klassenmethoden [A..Z]
    #region public methods [A..Z]
    /// <summary>
    /// Returns a clone, so the caller cannot change the dialog's working parameter through the
    /// returned object.
    /// </summary>
    public RafterCircaFieldsParam circaParams
    {
      get { return cirPara.Clone(); }
    }

    #endregion
    #endregion
  }
}
