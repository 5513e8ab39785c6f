/*
 * Plain serializable data holders for a wing layout. An ApertureWingRow owns a list of
 * ApertureWing objects and pushes its height down to them, and each ApertureWing owns a list of
 * ApertureWingOpen entries placed by top and left offsets. Copying runs top-down: the row copy
 * builds new wings through the ApertureWing copy constructor, which in turn builds new
 * ApertureWingOpen objects. Copied rows, wings and opens can therefore be edited without touching
 * the source, apart from the polygon point list, which the copy shares. ApertureWingOpen also
 * converts to and from a semicolon-separated string of five fields: GetStringForTree writes it and
 * the string constructor reads it.
 */
using MCppLink;
using System;
using System.Collections.Generic;
using VelveRix.IHrbWall;
using BeaverDll.Common;


namespace SeldeNia.HrbWalls
{
  [Serializable()]
  public class ApertureWing
  {
    /// <summary>
    /// Default wing size. SetForm derives the form measures from these two values, and
    /// ApertureWingRow.Height overwrites mHeight for every wing in its row.
    /// </summary>
    private double mWidth = 101;
    private double mHeight = 150;
    /// <summary>
    /// Form measures are public fields. SetForm resets them to half of Width and Height when the
    /// form changes, e.g. a 101 by 150 wing gives 50.5 and 75.
    /// </summary>
    public double mWidthForm = 101;
    public double mHeightForm = 150;
    public HRBDefaults.eAperPlacard mPlacard = SeldeNia.HRBDefaults.eAperPlacard.nothing;
    private HRBDefaults.eApertureForm mForm = HRBDefaults.eApertureForm.rectangle;
    private bool mHasAlpha = false;
    private bool mHasBeta = false;
    private bool mSwingWing = false;
    private int mCntVertBar = 0;
    private int mCntHoriBar = 0;
    private bool mSetAsWindow = false;
    private bool mCreateOpener = true;
    private bool mIsIndividually = false;
    private double mFrameWidth = 7.0;
    private double mFrameHeight = 7.0;    
    private bool mCreateDoorHandleRod = false;
    private double mValueDoorHandleRod = 30;
    private double mApertureOpenProz = 0.0;
    /// <summary>
    /// Stays null until assigned. The copy constructor hands this same list instance to the copy,
    /// so both wings see the same points.
    /// </summary>
    private List<VecXYZ> mPolyPnts = null;
    /// <summary>
    /// Owned list of opens that copies rebuild with new ApertureWingOpen objects, although the
    /// Opens setter stores whatever list is passed in.
    /// </summary>
    private System.Collections.Generic.List<ApertureWingOpen> mOpens = new List<ApertureWingOpen>();

    public ApertureWing()
    { }

    /// <summary>
    /// Copies every setting field by field. A null source leaves all defaults in place instead of
    /// throwing.
    /// </summary>
    public ApertureWing(ApertureWing wing)
    {
      if (wing == null)
        return;

      mWidth = wing.Width;
      mHeight = wing.Height;
      mPlacard = wing.mPlacard;
      mSwingWing = wing.SwingWing;
      mHasAlpha = wing.mHasAlpha;
      mHasBeta = wing.mHasBeta;
      mForm = wing.mForm;
      mHeightForm = wing.mHeightForm;
      mWidthForm = wing.mWidthForm;
      mCntHoriBar = wing.mCntHoriBar;
      mCntVertBar = wing.mCntVertBar;
      mSetAsWindow = wing.mSetAsWindow;
      mCreateOpener = wing.mCreateOpener;
      mIsIndividually = wing.mIsIndividually;
      mFrameHeight = wing.mFrameHeight;
      mFrameWidth = wing.mFrameWidth;      
      mCreateDoorHandleRod = wing.CreateDoorHandleRod;
      mValueDoorHandleRod = wing.ValueDoorHandleRod;
      mApertureOpenProz = wing.ApertureOpenProz;
      // Only the list reference is copied here, unlike mOpens below, which gets a new list of
      // copied entries.
      mPolyPnts = wing.PolyPnts;
      foreach (ApertureWingOpen dum in wing.Opens)
        mOpens.Add(new ApertureWingOpen(dum));
    }
    //####################################################################################

    public ApertureWing Clone()
    {
      // Clone is the copy constructor applied to this, with the same sharing of PolyPnts.
      ApertureWing noDoorClone = new ApertureWing(this);
      return noDoorClone;
    }
    //########################Properties#########################

    public double Width
    {
      get { return this.mWidth; }
      set { mWidth = value; }
    }

    public double Height
    {
      get { return this.mHeight; }
      set { mHeight = value; }
    }

    public bool SwingWing
    {
      get { return this.mSwingWing; }
      set { mSwingWing = value; }
    }

    public bool CreateOpener
    {
      get { return this.mCreateOpener; }
      set { mCreateOpener = value; }
    }

    public bool SetAsWindow
    {
      get { return this.mSetAsWindow; }
      set { mSetAsWindow = value; }
    }

    public int CountVertBar
    {
      get { return this.mCntVertBar; }
      set { mCntVertBar = value; }
    }

    public int CountHoriBar
    {
      get { return this.mCntHoriBar; }
      set { mCntHoriBar = value; }
    }

    public bool IsIndividually
    {
      get { return this.mIsIndividually; }
      set { mIsIndividually = value; }
    }

    public double FrameWidth
    {
      get { return this.mFrameWidth; }
      set { mFrameWidth = value; }
    }

    public double FrameHeight
    {
      get { return this.mFrameHeight; }
      set { mFrameHeight = value; }
    }

    public bool CreateDoorHandleRod
    {
      get { return this.mCreateDoorHandleRod; }
      set { this.mCreateDoorHandleRod = value; }
    }

    public double ValueDoorHandleRod
    {
      get { return this.mValueDoorHandleRod; }
      set { mValueDoorHandleRod = value; }
    }

    public double ApertureOpenProz
    {
      get { return mApertureOpenProz; }
      set { mApertureOpenProz = value; }
    }

    public List<VecXYZ> PolyPnts
    {
      get { return mPolyPnts; }
      set { mPolyPnts = value; }
    }

    //####################################################################################

    public string GetFormName()
    {
      // Arc and arcBottom share one name, as do trapezLeft and trapezRight. Any form value not
      // tested here reports the free-form name.
      if (mForm == HRBDefaults.eApertureForm.rectangle)
        return Plugin.StringRectangle;
      else if (mForm == HRBDefaults.eApertureForm.triangle)
        return Plugin.StringTriangle;
      else if (mForm == HRBDefaults.eApertureForm.rhomb)
        return Plugin.StringRhomb;
      else if (mForm == HRBDefaults.eApertureForm.circle)
        return Plugin.StringCircle;
      else if (mForm == HRBDefaults.eApertureForm.arcBottom || mForm == HRBDefaults.eApertureForm.arc)
        return Plugin.StringArc;
      else if (mForm == HRBDefaults.eApertureForm.trapezLeft || mForm == HRBDefaults.eApertureForm.trapezRight)
        return Plugin.StringTrapez;
      else
        return Plugin.StringFree;
    }
    //############################################################
    public HRBDefaults.eApertureForm Form
    {
      get { return this.mForm; }
      set { mForm = value; }
    }
    //############################################################
    public bool HasAngleAlpha
    {
      get { return mHasAlpha; }
      set { mHasAlpha = value; }
    }

    //############################################################

    public bool HasAngleBeta
    {
      get { return mHasBeta; }
      set { mHasBeta = value; }
    }
    //############################################################
    public void SetForm(HRBDefaults.eApertureForm form, bool updateMeasure)
    {
      // Measures are reset only when the form actually changes and the caller asks for it, so
      // setting the same form again keeps edited form measures. Example: switching rectangle to
      // triangle on a 101 by 150 wing sets mWidthForm to 50.5 and mHeightForm to 75.
      if ((mForm != form) && updateMeasure)
      {
        mHeightForm = mHeight * 0.5;
        mWidthForm = mWidth * 0.5;
      }
      // The form is stored in every case, even when updateMeasure is false.
      mForm = form;
    }
    //####################################################

    public List<ApertureWingOpen> Opens
    {
      get { return mOpens; }
      set { mOpens = value; }
    }
  }
  //#####################################################################################

  [Serializable()]
  public class ApertureWingOpen
  {
    /// <summary>
    /// Defaults used by the parameterless constructor, and kept by the string constructor for any
    /// field it does not reach.
    /// </summary>
    private double mWidth = 30.0;
    private double mHeight = 50.0;
    private double mPosTop = 10.0;
    private double mPosLeft = 10.0;
    private HRBDefaults.eApertureOpenForm mForm = HRBDefaults.eApertureOpenForm.rectangle;

    //##################################################################################

    public ApertureWingOpen()
    { }

    //##################################################################################

    public ApertureWingOpen(string str)
    {
      // Reads width;height;top;left;form in that order with double.Parse and int.Parse under the
      // current culture. Example: "40;60;5;8;1" gives width 40, height 60, top 5, left 8 and form
      // value 1. On a null string, too few fields or a bad number, the exception is swallowed:
      // fields parsed before the failure keep their new values and the rest keep their defaults.
      try
      {
        string[] arr = str.Split(';');
        mWidth = double.Parse(arr[0]);
        mHeight = double.Parse(arr[1]);
        mPosTop = double.Parse(arr[2]);
        mPosLeft = double.Parse(arr[3]);
        // The integer is cast to the enum without a range check, so any parsed integer is stored.
        mForm = (HRBDefaults.eApertureOpenForm)int.Parse(arr[4]);
      }
      catch (Exception) { }
    }

    //##################################################################################

    public ApertureWingOpen(ApertureWingOpen wing)
    {
      // A null source leaves the defaults in place.
      if (wing == null)
        return;
      mWidth = wing.Width;
      mHeight = wing.Height;
      mPosTop = wing.PosTop;
      mPosLeft = wing.PosLeft;
      mForm = wing.mForm;
    }

    //##################################################################################

    public ApertureWingOpen Clone()
    {
      ApertureWingOpen clone = new ApertureWingOpen(this);
      return clone;
    }


    //##################################################################################

    public string GetStringForTree()
    {
      // Writes the same five fields in the order the string constructor reads them, using the
      // current culture's number format, so the output can be passed back into that constructor.
      try
      {
        return mWidth.ToString() + ";" + mHeight.ToString() + ";" + mPosTop.ToString() + ";" + mPosLeft.ToString() + ";" + ((int)mForm).ToString();
      }
      catch (Exception) { }
      return "";
    }

    //###########Properties#########################

    public double Width
    {
      get { return mWidth; }
      set { mWidth = value; }
    }

    public double Height
    {
      get { return mHeight; }
      set { mHeight = value; }
    }

    public double PosTop
    {
      get { return mPosTop; }
      set { mPosTop = value; }
    }

    public double PosLeft
    {
      get { return mPosLeft; }
      set { mPosLeft = value; }
    }

    public HRBDefaults.eApertureOpenForm Form
    {
      get { return mForm; }
      set { mForm = value; }
    }
  }

  //####################################################################################

  [Serializable()]
  public class ApertureWingRow
  {
    /// <summary>
    /// Row height, which the Height setter copies into every wing currently in the list.
    /// </summary>
    private double mHeight = 150.0;
    /// <summary>
    /// Public flag copied by both the copy constructor and Clone; nothing in this class reads it.
    /// </summary>
    public bool mUseSameWingWidth = true;
    private List<ApertureWing> mWings = new List<ApertureWing>();

    public ApertureWingRow()
    { }

    /// <summary>
    /// Copies the wings first and assigns Height last, so every copied wing ends up with the row's
    /// height.
    /// </summary>
    public ApertureWingRow(ApertureWingRow row)
    {
      if (row == null)
        return;
      mUseSameWingWidth = row.mUseSameWingWidth;
      foreach (ApertureWing dum in row.mWings)
        mWings.Add(new ApertureWing(dum));
      this.Height = row.Height;
    }

    public ApertureWingRow Clone()
    {
      // Height is assigned while the clone's list is still empty, so the copied wings keep their
      // own heights rather than taking the row height.
      ApertureWingRow clone = new ApertureWingRow();
      clone.Height = this.Height;
      clone.mUseSameWingWidth = mUseSameWingWidth;

      foreach (ApertureWing dum in this.mWings)
        clone.mWings.Add(new ApertureWing(dum));
      return clone;
    }
    //########################Properties#########################

    public double Height
    {
      get
      {
        return this.mHeight;
      }
      set
      {
        // Pushes the height to each wing present now; wings added later keep their own height
        // until the setter runs again.
        mHeight = value;
        foreach (ApertureWing wingTmp in mWings)
          wingTmp.Height = mHeight;
      }
    }

    public System.Collections.Generic.List<ApertureWing> Wings
    {
      get { return mWings; }
      // Replacing the list does not apply the row height to the new wings.
      set { mWings = value; }
    }
  }
}
