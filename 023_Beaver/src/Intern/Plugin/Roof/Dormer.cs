/*
 * Wraps a roof style and a dormer parameter set behind the plugin's dormer interfaces, with one
 * class per dormer shape. Each shape's constructor fills a new DormersBaseParam with its type and
 * width. It builds three reference rays from the start point, width and depth, and asks a new
 * RoofStyleW for that shape's partial roofs, keeping the sections, creases or wing parameters it
 * needs. Properties then read and write the parameter fields, mapping enums to stored integers;
 * some shapes also push values into the roof's wing parameters so both stay in step.
 */
using VelveRix;
using VelveRix.IRoof;
using MCppRoof;
using MCppLink;
using Beaver.Forms.Roof.Defaults;
using Beaver.Commands.Roofs.Dormers;
namespace Beaver.Intern.Plugin.Roof
{
  /// <summary>
  /// Shared base for all dormer shapes. Nearly every property dereferences mDormerParam and some
  /// dereference mStyle, and neither is set here. Each derived constructor must assign both before
  /// any property is used.
  /// </summary>
  public class Dormer : IDormer
  {
    /// <summary>
    /// Roof style owned by this dormer. It is created in each derived constructor and produces all
    /// partial roofs. It also holds the eaves break and window height flags, which are not kept in
    /// mDormerParam.
    /// </summary>
    protected RoofStyleW mStyle;
    /// <summary>
    /// Parent window handed to every Section and Style wrapper. DormerArc and DormerTriangle take
    /// no parent, so for them this stays null.
    /// </summary>
    protected MDIParent mMDI;
    /// <summary>
    /// Parameter record behind almost every property here. Replacing it from outside disconnects
    /// nothing in the roof objects, since only the wing-parameter setters copy values across.
    /// </summary>
    public DormersBaseParam mDormerParam;
    /// <summary>
    /// Start point and depth of the reference rays. Field initializers run before a derived
    /// constructor body, so these values are already in place when the rays are built.
    /// </summary>
    protected double mdStartX = 0;
    protected double mdStartY = 0;
    protected double mdDepth = 200;
    /// <summary>
    /// Three rays outlining the dormer's footprint. With width 100 and the defaults, the left ray
    /// is built from (0,200,0 / 0,-200,0), the front from (0,0,0 / 100,0,0) and the right from
    /// (100,0,0 / 0,200,0). Read as start point plus offset, the left ray ends where the front
    /// starts and the front ends where the right starts.
    /// </summary>
    protected EqRayW mReflineLeft;
    protected EqRayW mReflineRight;
    protected EqRayW mReflineFront;
    public Dormer() { }
    public bool Move(double xPos, double yPos, bool compute)
    {
      return true;
    }
    /// <summary>
    /// Builds a new Style wrapper on each access around the same mStyle, so changes made through
    /// any returned wrapper land on the one shared style.
    /// </summary>
    public IStyle RoofStyle { get { return new Style(mStyle, mMDI); } }
    public IXYZ Pos { get { return null; } }
    /// <summary>
    /// Read-only here. The width is fixed by the derived constructor, which also used it to size
    /// the front and right rays.
    /// </summary>
    public double dWidth { get { return mDormerParam.mdWidth; } }
    public double dLenghtMeasure { get { return mDormerParam.mdLenghtMeasure; } set { mDormerParam.mdLenghtMeasure = value; } }
    public double dGroundMeasure { get { return mDormerParam.mdGroundMeasure; } set { mDormerParam.mdGroundMeasure = value; } }
    public double dParapetRightAngle { get { return mDormerParam.mdParapetRightAngle; } set { mDormerParam.mdParapetRightAngle = value; } }
    public double dParapetLotAngle { get { return mDormerParam.mdParapetLotAngle; } set { mDormerParam.mdParapetLotAngle = value; } }
    public double dParapetHeight { get { return mDormerParam.mdParapetHeight; } set { mDormerParam.mdParapetHeight = value; } }
    public double dWindowsHeight { get { return mDormerParam.mdWindowsHeight; } set { mDormerParam.mdWindowsHeight = value; } }
    public double dWallWidth { get { return mDormerParam.mdWallWidth; } set { mDormerParam.mdWallWidth = value; } }
    public double dWallHeight { get { return mDormerParam.mdWallHeight; } set { mDormerParam.mdWallHeight = value; } }
    public bool dWallInfPur { get { return mDormerParam.mbWallInfPur; } set { mDormerParam.mbWallInfPur = value; } }
    public double dRafterSideDistance { get { return mDormerParam.mdSideDistance; } set { mDormerParam.mdSideDistance = value; } }
    public double dRoofHoleHeight { get { return mDormerParam.mdRoofHoleHeight; } set { mDormerParam.mdRoofHoleHeight = value; } }
    public bool bSetRoofHoleHeight { get { return mDormerParam.mbCheckRoofHoleHeight; } set { mDormerParam.mbCheckRoofHoleHeight = value; } }
    /// <summary>
    /// These two flags live on the roof style rather than on mDormerParam, so they are not carried
    /// by the parameter record.
    /// </summary>
    public bool bSetEavesBreak { get { return mStyle.WithEavesBreak; } set { mStyle.WithEavesBreak = value; } }
    public bool bSetWindowsHeightFix { get { return mStyle.WindowsHeightFix; } set { mStyle.WindowsHeightFix = value; } }
    /// <summary>
    /// The getter treats only a stored 1 as RoofProjection; any other integer reads as
    /// WallProjection. Setting WallProjection stores 0.
    /// </summary>
    public eDormerParapetProjection eParapet
    {
      get
      {
        if (mDormerParam.miParapet == 1) return eDormerParapetProjection.RoofProjection;
        return eDormerParapetProjection.WallProjection;
      }
      set
      {
        if (value == eDormerParapetProjection.RoofProjection) mDormerParam.miParapet = 1;
        else mDormerParam.miParapet = 0;
      }
    }
    /// <summary>
    /// Stored as 1 for MiddleFront and 2 for Center; everything else, including unknown stored
    /// values such as 5, reads as Front. Writing Front stores 0, so a read followed by a write
    /// turns an unknown value into 0.
    /// </summary>
    public eDormerPosition ePositionPoint
    {
      get
      {
        if (mDormerParam.miPositionPoint == 1) return eDormerPosition.MiddleFront;
        if (mDormerParam.miPositionPoint == 2) return eDormerPosition.Center;
        return eDormerPosition.Front;
      }
      set
      {
        if (value == eDormerPosition.MiddleFront) mDormerParam.miPositionPoint = 1;
        else if (value == eDormerPosition.Center) mDormerParam.miPositionPoint = 2;
        else mDormerParam.miPositionPoint = 0;
      }
    }
    public string StDormerName { get { return mDormerParam.mDormerName; } set { mDormerParam.mDormerName = value; } }
    public bool bPostCreate { get { return mDormerParam.mbPostCreate; } set { mDormerParam.mbPostCreate = value; } }
    public double dPostWidth { get { return mDormerParam.mdPostWidth; } set { mDormerParam.mdPostWidth = value; } }
    public double dPostHeight { get { return mDormerParam.mdPostHeight; } set { mDormerParam.mdPostHeight = value; } }
    public double dPostSideAddition { get { return mDormerParam.mdPostSideAddition; } set { mDormerParam.mdPostSideAddition = value; } }
    public double dPostZeroLevelAdd { get { return mDormerParam.mdPostZeroLevelAdd; } set { mDormerParam.mdPostZeroLevelAdd = value; } }
    /// <summary>
    /// Codes 1 to 3 select the batten-based undersides and any other stored value reads as
    /// Horizontal. Setting Horizontal writes 0.
    /// </summary>
    public eDormerPostUnderside ePostUnderside
    {
      get
      {
        if (mDormerParam.miRadioPostUnderside == 1) return eDormerPostUnderside.At_the_heights_of_the_battens;
        if (mDormerParam.miRadioPostUnderside == 2) return eDormerPostUnderside.From_battens_height_minus_height_of_insulation;
        if (mDormerParam.miRadioPostUnderside == 3) return eDormerPostUnderside.At_top_of_battens;
        return eDormerPostUnderside.Horizontal;
      }
      set
      {
        if (value == eDormerPostUnderside.At_the_heights_of_the_battens) mDormerParam.miRadioPostUnderside = 1;
        else if (value == eDormerPostUnderside.From_battens_height_minus_height_of_insulation) mDormerParam.miRadioPostUnderside = 2;
        else if (value == eDormerPostUnderside.At_top_of_battens) mDormerParam.miRadioPostUnderside = 3;
        else mDormerParam.miRadioPostUnderside = 0;
      }
    }
    public bool bLintelCreate { get { return mDormerParam.mbLintelCreate; } set { mDormerParam.mbLintelCreate = value; } }
    public double dLintelWidth { get { return mDormerParam.mdLintelWidth; } set { mDormerParam.mdLintelWidth = value; } }
    public double dLintelHeight { get { return mDormerParam.mdLintelHeight; } set { mDormerParam.mdLintelHeight = value; } }
    public double dLintelCutPurlin { get { return mDormerParam.mdLintelCutPurlin; } set { mDormerParam.mdLintelCutPurlin = value; } }
    public double dLintelSideAddition { get { return mDormerParam.mdLintelSideAddition; } set { mDormerParam.mdLintelSideAddition = value; } }
    /// <summary>
    /// Outside is 1 and Interior is 2. Any other value reads as Centrically, and setting
    /// Centrically stores 0. The setter tests Interior first, but since each enum value maps to one
    /// code, the order does not change the result.
    /// </summary>
    public eDormerLintelPosition eLintelPosition
    {
      get
      {
        if (mDormerParam.miRadioLintelPosition == 1) return eDormerLintelPosition.Outside;
        if (mDormerParam.miRadioLintelPosition == 2) return eDormerLintelPosition.Interior;
        return eDormerLintelPosition.Centrically;
      }
      set
      {
        if (value == eDormerLintelPosition.Interior) mDormerParam.miRadioLintelPosition = 2;
        else if (value == eDormerLintelPosition.Outside) mDormerParam.miRadioLintelPosition = 1;
        else mDormerParam.miRadioLintelPosition = 0;
      }
    }
    public bool bParapedCreate { get { return mDormerParam.mbParapedCreate; } set { mDormerParam.mbParapedCreate = value; } }
    public bool bParapedEssayRoofCut { get { return mDormerParam.mbParapedEssayRoofCut; } set { mDormerParam.mbParapedEssayRoofCut = value; } }
    public double dParapedWidth { get { return mDormerParam.mdParapedWidth; } set { mDormerParam.mdParapedWidth = value; } }
    public double dParapedThickness { get { return mDormerParam.mdParapedThickness; } set { mDormerParam.mdParapedThickness = value; } }
    public double dParapedSideAddition { get { return mDormerParam.mdParapedSideAddition; } set { mDormerParam.mdParapedSideAddition = value; } }
    /// <summary>
    /// Only 1 means Outside; 0 and any other stored value read as Interior.
    /// </summary>
    public eDormerParapedPosition eParapedPosition
    {
      get
      {
        if (mDormerParam.miRadioParapedPosition == 1) return eDormerParapedPosition.Outside;
        return eDormerParapedPosition.Interior;
      }
      set
      {
        if (value == eDormerParapedPosition.Outside) mDormerParam.miRadioParapedPosition = 1;
        else mDormerParam.miRadioParapedPosition = 0;
      }
    }
    public int iArconID { get { return mDormerParam.mArconID; } set { mDormerParam.mArconID = value; } }
    /// <summary>
    /// Sets the side, hip, attached and penthouse rafter flags together to the same value. Each
    /// derived class exposes only some of these flags through its own properties.
    /// </summary>
    public void RaftersToCreate(bool create)
    {
      mDormerParam.mbCheckCreateExSidesRafter = create;
      mDormerParam.mbCheckCreateRafterHip = create;
      mDormerParam.mbCheckCreateRafterAttached = create;
      mDormerParam.mbCheckCreateRafterPenthouse = create;
    }
  }
  /// <summary>
  /// Gable dormer: a verge partial roof on the front ray plus a partial roof spanning the left and
  /// right rays.
  /// </summary>
  public class DormerGable : Dormer, IDormerGable
  {
    RoofSectionW mSectionLeft;
    RoofSectionW mSectionRight;
    RoofSectionW mSectionVerge;
    RoofPartialBaseW mPartialEx;
    RoofPartialBaseW mPartialV;
    RoofCreaseW mCreaseVerge;
    /// <summary>
    /// Order matters. The rays must exist before the partial roofs are made from them, and each
    /// section is fetched from its partial before a crease is added to it.
    /// </summary>
    public DormerGable(double dWidth, MDIParent parent)
    {
      mMDI = parent;
      mDormerParam = new DormersBaseParam();
      mDormerParam.mDormerTyp = eDormerTypes.DormerSaddel;
      mDormerParam.mdWidth = dWidth;
      mReflineLeft = new EqRayW(mdStartX, mdStartY + mdDepth, 0, 0, -mdDepth, 0);
      mReflineRight = new EqRayW(mdStartX + dWidth, mdStartY, 0, 0, mdDepth, 0);
      mReflineFront = new EqRayW(mdStartX, mdStartY, 0, dWidth, 0, 0);
      mStyle = new RoofStyleW();
      // The verge partial is built on the front ray, and its first crease is cached once in
      // mCreaseVerge rather than looked up on each Verge access.
      mPartialV = mStyle.NewPartialRoofVerge(mReflineFront, 50, 10, -1);
      mSectionVerge = mPartialV.GetRoofSectionLeft();
      mCreaseVerge = mSectionVerge.GetCrease(0);
      // One partial roof is created from both side rays; its left and right sections each get one
      // new crease.
      mPartialEx = mStyle.NewPartialRoofEx(mReflineLeft, mReflineRight);
      mSectionLeft = mPartialEx.GetRoofSectionLeft();
      mSectionLeft.NewCrease();
      mSectionRight = mPartialEx.GetRoofSectionRight();
      mSectionRight.NewCrease();
    }
    /// <summary>
    /// Each access builds a new Section wrapper around the same underlying section and the MDI
    /// parent.
    /// </summary>
    public ISection SectionLeft { get { return new Section(mSectionLeft, mMDI); } }
    public ISection SectionRight { get { return new Section(mSectionRight,mMDI); } }
    public IVerge Verge { get { return new Verge(mCreaseVerge); } }
    public double dRafterAttachedDistance { get { return mDormerParam.mdRafterAttachedDistance; } set { mDormerParam.mdRafterAttachedDistance = value; } }
    public bool bCreateRafterAttached { get { return mDormerParam.mbCheckCreateRafterAttached; } set { mDormerParam.mbCheckCreateRafterAttached = value; } }
    public bool bCreatePlankAttached { get { return mDormerParam.mbCheckCreatePlankAttached; } set { mDormerParam.mbCheckCreatePlankAttached = value; } }
  }
  /// <summary>
  /// Shed dormer: a hip partial roof on the front ray gives the shed surface, and separate verge
  /// partials sit on the left and right rays.
  /// </summary>
  public class DormerShed : Dormer, IDormerShed
  {
    RoofSectionW mSectionVergeLeft;
    RoofSectionW mSectionVergeRight;
    RoofSectionW mSectionFront;
    RoofPartialBaseW mPartialShed;
    RoofPartialBaseW mPartialVergeL;
    RoofPartialBaseW mPartialVergeR;
    public DormerShed(double dWidth, MDIParent parent)
    {
      mMDI = parent;
      mDormerParam = new DormersBaseParam();
      mDormerParam.mDormerTyp = eDormerTypes.DormerShed;
      mDormerParam.mdWidth = dWidth;
      mReflineLeft = new EqRayW(mdStartX, mdStartY + mdDepth, 0, 0, -mdDepth, 0);
      mReflineRight = new EqRayW(mdStartX + dWidth, mdStartY, 0, 0, mdDepth, 0);
      mReflineFront = new EqRayW(mdStartX, mdStartY, 0, dWidth, 0, 0);
      mStyle = new RoofStyleW();
      // The shed surface comes from a hip partial on the front ray; its left section gets one
      // crease.
      mPartialShed = mStyle.NewPartialRoofHip(mReflineFront);
      mSectionFront = mPartialShed.GetRoofSectionLeft();
      mSectionFront.NewCrease();
      // Both verges use the same 50, 10, -1 arguments as the gable verge, differing only in the
      // ray they follow.
      mPartialVergeL = mStyle.NewPartialRoofVerge(mReflineLeft, 50, 10, -1);
      mSectionVergeLeft = mPartialVergeL.GetRoofSectionLeft();
      mPartialVergeR = mStyle.NewPartialRoofVerge(mReflineRight, 50, 10, -1);
      mSectionVergeRight = mPartialVergeR.GetRoofSectionLeft();
    }
    public ISection SectionShed { get { return new Section(mSectionFront, mMDI); } }
    /// <summary>
    /// Crease 0 is looked up on every access instead of being cached as in DormerGable.
    /// </summary>
    public IVerge VergeRight { get { return new Verge(mSectionVergeRight.GetCrease(0)); } }
    public IVerge VergeLeft { get { return new Verge(mSectionVergeLeft.GetCrease(0)); } }
    public double dRafterPenthouseDistance { get { return mDormerParam.mdRafterPenthouseDistance; } set { mDormerParam.mdRafterPenthouseDistance = value; } }
    public bool bCreateRafterPenthouse { get { return mDormerParam.mbCheckCreateRafterPenthouse; } set { mDormerParam.mbCheckCreateRafterPenthouse = value; } }
    public bool bPenthouseTakeFromMain { get { return mDormerParam.mbCheckPenthouseTakeFromMain; } set { mDormerParam.mbCheckPenthouseTakeFromMain = value; } }
  }
  /// <summary>
  /// Hip dormer: combines the hip partial on the front ray from the shed dormer with the two-sided
  /// partial roof from the gable dormer.
  /// </summary>
  public class DormerHip : Dormer, IDormerHip
  {
    RoofSectionW mSectionLeft;
    RoofSectionW mSectionRight;
    RoofSectionW mSectionHip;
    RoofPartialBaseW mPartialEx;
    RoofPartialBaseW mPartialHip;
    public DormerHip(double dWidth, MDIParent parent)
    {
      mMDI = parent;
      mDormerParam = new DormersBaseParam();
      mDormerParam.mdWidth = dWidth;
      mDormerParam.mDormerTyp = eDormerTypes.DormerHip;
      mReflineLeft = new EqRayW(mdStartX, mdStartY + mdDepth, 0, 0, -mdDepth, 0);
      mReflineRight = new EqRayW(mdStartX + dWidth, mdStartY, 0, 0, mdDepth, 0);
      mReflineFront = new EqRayW(mdStartX, mdStartY, 0, dWidth, 0, 0);
      mStyle = new RoofStyleW();
      // Each of the three sections gets exactly one new crease after it is fetched, matching the
      // sections returned by SectionLeft, SectionRight and SectionHip.
      mPartialHip = mStyle.NewPartialRoofHip(mReflineFront);
      mSectionHip = mPartialHip.GetRoofSectionLeft();
      mSectionHip.NewCrease();
      mPartialEx = mStyle.NewPartialRoofEx(mReflineLeft, mReflineRight);
      mSectionLeft = mPartialEx.GetRoofSectionLeft();
      mSectionLeft.NewCrease();
      mSectionRight = mPartialEx.GetRoofSectionRight();
      mSectionRight.NewCrease();
    }
    public ISection SectionLeft { get { return new Section(mSectionLeft, mMDI); } }
    public ISection SectionRight { get { return new Section(mSectionRight, mMDI); } }
    public ISection SectionHip { get { return new Section(mSectionHip, mMDI); } }
    public double dRafterAttachedDistance { get { return mDormerParam.mdRafterAttachedDistance; } set { mDormerParam.mdRafterAttachedDistance = value; } }
    public bool bCreateRafterAttached { get { return mDormerParam.mbCheckCreateRafterAttached; } set { mDormerParam.mbCheckCreateRafterAttached = value; } }
    public bool bCreatePlankAttached { get { return mDormerParam.mbCheckCreatePlankAttached; } set { mDormerParam.mbCheckCreatePlankAttached = value; } }
    public double dRafterHipDistance { get { return mDormerParam.mdRafterHipDistance; } set { mDormerParam.mdRafterHipDistance = value; } }
    public bool bCreateRafterHip { get { return mDormerParam.mbCheckCreateRafterHip; } set { mDormerParam.mbCheckCreateRafterHip = value; } }

  }
  /// <summary>
  /// Arc dormer: a single arc partial roof on the front ray. Its wing arc parameters mirror three
  /// of the dormer parameters.
  /// </summary>
  public class DormerArc : Dormer, IDormerArc
  {
    RoofSectionW mSectionVerge;
    RoofPartialBaseW mPartialArc;
    WingArcParamW mWingParam;
    /// <summary>
    /// Takes no MDI parent, so mMDI stays null. The left and right rays are built here but only the
    /// front ray is passed to the roof style.
    /// </summary>
    public DormerArc(double dWidth)
    {
      mDormerParam = new DormersBaseParam();
      mDormerParam.mdWidth = dWidth;
      mDormerParam.mDormerTyp = eDormerTypes.DormerArc;
      mReflineLeft = new EqRayW(mdStartX, mdStartY + mdDepth, 0, 0, -mdDepth, 0);
      mReflineRight = new EqRayW(mdStartX + dWidth, mdStartY, 0, 0, mdDepth, 0);
      mReflineFront = new EqRayW(mdStartX, mdStartY, 0, dWidth, 0, 0);
      mStyle = new RoofStyleW();
      mPartialArc = mStyle.NewPartialRoofArcDormer(mReflineFront, 50, 20, 0, 0, 0);
      mSectionVerge = mPartialArc.GetRoofSectionLeft();
      // The arc parameters are kept so that later property setters can update the roof directly;
      // they are null-checked on every write.
      mWingParam = mPartialArc.WingArcParam;
    }
    public IVerge Verge { get { return new Verge(mSectionVerge.GetCrease(0)); } }
    /// <summary>
    /// The setter writes both mDormerParam and the arc parameters, but the getter reads only
    /// mDormerParam. For example, after setting 120, reading returns 120 whether or not the arc
    /// parameters were present.
    /// </summary>
    public double dArcEavesHeight 
    { 
      get { return mDormerParam.mdArcEavesHeight; }
      set
      {
        mDormerParam.mdArcEavesHeight = value;
        if (mWingParam != null)
          mWingParam.EavesHeight = value;
      }
    }
    /// <summary>
    /// Same two-way write as dArcEavesHeight. This property maps to the parameter named
    /// EavesOverhang on the arc parameters.
    /// </summary>
    public double dArcEavesProjection 
    { 
      get { return mDormerParam.mdArcEavesOverhang; } 
      set
      {
        if (mWingParam != null)
          mWingParam.EavesOverhang = value;
        mDormerParam.mdArcEavesOverhang = value;
      }
    }
    public double dArcPrick 
    { 
      get { return mDormerParam.mdArcPrick; }
      set
      {
        if (mWingParam != null)
          mWingParam.Prick = value;
        mDormerParam.mdArcPrick = value;
      }
    }
  }
  /// <summary>
  /// Triangle dormer: a single triangle partial roof on the front ray. Creases 1 and 2 of its
  /// section carry the left and right wing pitch and rafter sizes.
  /// </summary>
  public class DormerTriangle : Dormer, IDormerTriangle
  {
    RoofSectionW mSectionVerge;
    RoofPartialBaseW mPartialTri;
    WingParamW mWingParam;
    /// <summary>
    /// Takes no MDI parent, so mMDI stays null. Only the front ray is passed to the roof style.
    /// </summary>
    public DormerTriangle(double dWidth)
    {
      mDormerParam = new DormersBaseParam();
      mDormerParam.mdWidth = dWidth;
      mDormerParam.mDormerTyp = eDormerTypes.DormerTriangle;
      mReflineLeft = new EqRayW(mdStartX, mdStartY + mdDepth, 0, 0, -mdDepth, 0);
      mReflineRight = new EqRayW(mdStartX + dWidth, mdStartY, 0, 0, mdDepth, 0);
      mReflineFront = new EqRayW(mdStartX, mdStartY, 0, dWidth, 0, 0);
      mStyle = new RoofStyleW();
      mPartialTri = mStyle.NewPartialRoofTriangleDormer(mReflineFront, 0, 0, 0, 0, 0);
      mSectionVerge = mPartialTri.GetRoofSectionLeft();
      // For each index 0, 1 and 2, adds a crease when GetCrease returns null for it. Verge reads
      // crease 0, while the pitch setters and SetRafterMeasure read creases 1 and 2.
      for (int i = 0; i < 3; i++) 
        if (mSectionVerge.GetCrease(i) == null) 
          mSectionVerge.NewCrease();
      mWingParam = mPartialTri.WingParam;
    }
    public IVerge Verge { get { return new Verge(mSectionVerge.GetCrease(0)); } }
    /// <summary>
    /// Left wing pitch is stored on the wing parameters and copied onto crease 1 when that crease
    /// exists.
    /// </summary>
    public double dWingPitchLeft
    {
      // Reads back only from the wing parameters and falls back to 45 when they are missing. A
      // value set while mWingParam is null therefore reaches crease 1 but is not returned.
      get { return mWingParam == null ? 45 : mWingParam.PitchLeft; }
      set 
      {
        if (mWingParam != null)
          mWingParam.PitchLeft = value;
        if (mSectionVerge != null)
        {
          RoofCreaseW c = mSectionVerge.GetCrease(1);
          if (c != null) c.Pitch = value;
        }
      }
    }
    /// <summary>
    /// Mirrors dWingPitchLeft, but uses PitchRight and crease 2.
    /// </summary>
    public double dWingPitchRight
    {
      get { return mWingParam == null ? 45 : mWingParam.PitchRight; }
      set
      {
        if (mWingParam != null)
          mWingParam.PitchRight = value;
        if (mSectionVerge != null)
        {
          RoofCreaseW c = mSectionVerge.GetCrease(2);
          if (c != null) c.Pitch = value;
        }
      }
    }
    /// <summary>
    /// These three properties are stored only in mDormerParam and are not pushed into the roof
    /// objects.
    /// </summary>
    public bool bCreateWingsRafter { get { return mDormerParam.mbCheckCreateExSidesRafter; } set { mDormerParam.mbCheckCreateExSidesRafter = value; } }
    public bool bCreateWingsValleyBeam { get { return mDormerParam.mbCheckCreateExSidesValleyBeam; } set { mDormerParam.mbCheckCreateExSidesValleyBeam = value; } }
    public double dWingsRafterDistance { get { return mDormerParam.mdExSidesRafterDistance; } set { mDormerParam.mdExSidesRafterDistance = value; } }
    /// <summary>
    /// Applies the same rafter width, rafter height and batten roof distance to both wing creases,
    /// 1 and 2. It expects both creases to exist, which the constructor loop is meant to provide.
    /// </summary>
    public void SetRafterMeasure(double width, double height, double roofdistance)
    {
      mSectionVerge.GetCrease(1).RafterWidth = width;
      mSectionVerge.GetCrease(1).RafterHeight = height;
      mSectionVerge.GetCrease(1).GetBattens().RoofDistance = roofdistance;
      mSectionVerge.GetCrease(2).RafterWidth = width;
      mSectionVerge.GetCrease(2).RafterHeight = height;
      mSectionVerge.GetCrease(2).GetBattens().RoofDistance = roofdistance;
    }
  }
  /// <summary>
  /// Trapezoid dormer: a single trapezoid partial roof on the front ray, whose section forms the
  /// shed surface. Several properties are copied into the wing parameters.
  /// </summary>
  public class DormerTrapezoid : Dormer, IDormerTrapezoid
  {
    RoofPartialBaseW mPartialTra;
    RoofSectionW mSectionShed;
    WingParamW mWingParam;
    /// <summary>
    /// Only the front ray feeds the trapezoid partial. The single section gets one crease, and the
    /// wing parameters are kept for the setters below.
    /// </summary>
    public DormerTrapezoid(double dWidth, MDIParent parent)
    {
      mMDI = parent;
      mDormerParam = new DormersBaseParam();
      mDormerParam.mdWidth = dWidth;
      mDormerParam.mDormerTyp = eDormerTypes.DormerTrapezoid;
      mReflineLeft = new EqRayW(mdStartX, mdStartY + mdDepth, 0, 0, -mdDepth, 0);
      mReflineRight = new EqRayW(mdStartX + dWidth, mdStartY, 0, 0, mdDepth, 0);
      mReflineFront = new EqRayW(mdStartX, mdStartY, 0, dWidth, 0, 0);
      mStyle = new RoofStyleW();
      mPartialTra = mStyle.NewPartialRoofTrapezDormer(mReflineFront);
      mSectionShed = mPartialTra.GetRoofSectionLeft();
      mSectionShed.NewCrease();
      mWingParam = mPartialTra.WingParam;
    }
    public ISection Section { get { return new Section(mSectionShed, mMDI); } }
    public double dRafterPenthouseDistance { get { return mDormerParam.mdRafterPenthouseDistance; } set { mDormerParam.mdRafterPenthouseDistance = value; } }
    /// <summary>
    /// Stored in mDormerParam and, when wing parameters exist, also copied to SectionWidthTop. The
    /// getter reads only mDormerParam.
    /// </summary>
    public double dPenthouseRidgeWidth
    {
      get { return mDormerParam.mdPenthouseRidgeWidth; }
      set 
      { 
        mDormerParam.mdPenthouseRidgeWidth = value;
        if (mWingParam != null)
          mWingParam.SectionWidthTop = value;
      }
    }
    public bool bCreateRafterPenthouse { get { return mDormerParam.mbCheckCreateRafterPenthouse; } set { mDormerParam.mbCheckCreateRafterPenthouse = value; } }
    public bool bPenthouseRafterTakeFromMain { get { return mDormerParam.mbCheckPenthouseTakeFromMain; } set { mDormerParam.mbCheckPenthouseTakeFromMain = value; } }
    /// <summary>
    /// Copied to IsWidthTop, so the roof learns whether the top width from dPenthouseRidgeWidth
    /// applies.
    /// </summary>
    public bool bPenthouseCreateDiffWidth
    {
      get { return mDormerParam.mbPenthouseCreateDiffWidth; }
      set
      {
        mDormerParam.mbPenthouseCreateDiffWidth = value;
        if (mWingParam != null)
          mWingParam.IsWidthTop = value;
      }
    }
    /// <summary>
    /// A single pitch value sets both the left and the right wing. Setting 40, for example, stores
    /// 40 in mDormerParam and writes 40 to both PitchLeft and PitchRight.
    /// </summary>
    public double dWingsPitch 
    { 
      get { return mDormerParam.mdTrapezoidWingsPitch; } 
      set 
      { 
        mDormerParam.mdTrapezoidWingsPitch = value;
        if (mWingParam != null)
        {
          mWingParam.PitchLeft = value;
          mWingParam.PitchRight = value;
        }
      } 
    }
    /// <summary>
    /// The wing rafter width, height and distance are stored only in mDormerParam; no wing
    /// parameter is updated.
    /// </summary>
    public double dWingsRafterWidth { get { return mDormerParam.mdTrapezoidRafterWidth; } set { mDormerParam.mdTrapezoidRafterWidth = value; } }
    public double dWingsRafterHeight { get { return mDormerParam.mdTrapezoidRafterHeight; } set { mDormerParam.mdTrapezoidRafterHeight = value; } }
    public double dWingsRafterDistance { get { return mDormerParam.mdTrapezoidRafterDistance; } set { mDormerParam.mdTrapezoidRafterDistance = value; } }
    public double dWingsValleyBeamHeight { get { return 0; } set { } }
    public double dWingsValleyBeamWidth { get { return 0; } set { } }
    public double dWingsValleyRafterHeight { get { return 0; } set { } }
    public double dWingsValleyRafterWidth { get { return 0; } set { } }
    /// <summary>
    /// One flag marks both wings as supporting on the wing parameters, and mDormerParam keeps the
    /// same value.
    /// </summary>
    public bool bWingsSupporting 
    { 
      get { return mDormerParam.mbTrapezoidWingsSupporting; } 
      set 
      { 
        mDormerParam.mbTrapezoidWingsSupporting = value;
        if (mWingParam != null)
        {
          mWingParam.WingLeftIsSupporting = value;
          mWingParam.WingRightIsSupporting = value;
        }
      } 
    }
    public bool bWingsRafterCreate { get { return mDormerParam.mbTrapezoidWingsRafterCreate; } set { mDormerParam.mbTrapezoidWingsRafterCreate = value; } }
    public bool bWingsSetFirstRafterParapet { get { return mDormerParam.mbTrapezoidWingsSetRafterParapet; } set { mDormerParam.mbTrapezoidWingsSetRafterParapet = value; } }
  }
}
