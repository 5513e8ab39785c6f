using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using MCppLink;
using System;
using System.Drawing;


namespace BeaverDll.View2D {

  // September 2009
  //
  /// <summary>
  /// Laengenmesspunkte
  /// </summary>
  //
  [Serializable]
  public class MeasurePointBase
  {

    #region public Data

    /// <summary>
    /// Punkt im Koordinatensystem aller Punkte
    /// </summary>
    public VecXY mViewPoint;

    /// <summary>
    /// Die Zeilenkette, welche das vorliegende Mass enthaelt
    /// </summary>
    [NonSerialized]
    public Obj2DMeasurementChain mParent;

    /// <summary>
    /// Textlage bei Positionieren auf der Mitte-Rechts
    /// Unscalierte Lage
    /// </summary>
    [NonSerialized]
    public RectangleXY mTextRect;

    /// <summary>
    /// Wird gespeichert, wenn dem Punkt beim Verschieben manuell ein Text zugewiesen wird.
    /// </summary>
    [NonSerialized]
    protected double mLambdaToText;

    #endregion

    #region public Data


    public string mTextAppendix;
    public bool mIsPointNullExt;
    public bool mShowDottedLineIfOuterPoint = true;

    #endregion

    #region Construction/Destruction

    /// <summary>
    /// Only the owning chain is stored. mParent is not serialized, so it is null after
    /// deserialization until a new parent is set, and showDottedLine and all drawing read it.
    /// </summary>
    public MeasurePointBase(Obj2DMeasurementChain parent)
    {
      mParent = parent;
    }

    #endregion

    #region protected

    /// <summary>
    /// Dotted helper lines are switched for the whole chain, not per point.
    /// </summary>
    protected bool showDottedLine
    {
      get { return mParent.dottedLines; }
    }

    #endregion

    #region public Vererbar Virtual

    /// <summary>
    /// Verschieben des Punktes
    /// </summary>
    /// <param name="newViewPoint"></param>
    virtual public void Move(VecXY newViewPoint)
    {
      // neue Punktkoordinaten merken
      mViewPoint = new VecXY(newViewPoint);
    }

    virtual public void Draw(Device2D dev, ref int textDistFactor, bool invertValue,
                             bool isLineSelect, bool isTextSelect) { }

    /// <summary>
    /// Returns null here. Only subclasses that override it supply a point, so callers must handle
    /// null.
    /// </summary>
    virtual public VecXY GetTheViewPoint()
    {
      return null;
    }

    virtual public bool IsTextDirPositiv()
    {
      return true;
    }

    virtual public void SetLambdaToText(double lambda) { }

    /// <summary>
    /// Returns null here. Callers must handle null for point types that do not override it.
    /// </summary>
    virtual public MeasurePointBase Clone()
    {
      return null;
    }

    virtual public string GetTheTextAppendix()
    {
      return "";
    }

    virtual public bool IsTextAuto()
    {
      return true;
    }

    virtual public void CreateTheMeasureText() { }

    /// <summary>
    /// Copies only the fields shared by all point types. mViewPoint and mParent come from the
    /// copy's constructor, not from here.
    /// </summary>
    virtual public void CopyBaseData(MeasurePointBase baseObj)
    {
      MeasurePointBase src = baseObj as MeasurePointBase;
      this.mLambdaToText = src.mLambdaToText;
      this.mIsPointNullExt = src.mIsPointNullExt;
      this.mShowDottedLineIfOuterPoint = src.mShowDottedLineIfOuterPoint;
    }

    /// <summary>
    /// Wird gebraucht, um aus einem Block Punktkoordinaten zu transformieren
    /// </summary>
    /// <param name="matrix"></param>
    /// <returns></returns>
    virtual public MeasurePointBase TransCoordinates(Obj2DMeasurementChain newParent, Matrix43 matrix)
    {
      return null;
    }
    virtual public void Write(NCTreeStructW tree, int parentID)
    {
    }
    protected int WriteBaseData(NCTreeStructW tree, int parentID)
    {
      // The position is written as the node's matrix, built from the view point and a zero vector,
      // not as an attribute.
      VecXYZ Pos = new VecXYZ(this.mViewPoint);
      VecXYZ vecIn = new VecXYZ();
      Matrix43 tempMat = Matrix43.FromTwoPoints(Pos, vecIn);

      int lcID = tree.NODE_CreateLogicalClient(parentID, "MeasurePoint", tempMat.ConvertW());
      // Only a positive id means the node exists. Otherwise nothing is written, and the id is
      // returned unchanged for the caller to check.
      if (lcID > 0)
      {
        tree.NODE_SetAsCurrent(lcID);
        // The flag is written as "1" or "0".
        int showDottedLineIfOuterPoint = 0;
        if (mShowDottedLineIfOuterPoint) showDottedLineIfOuterPoint = 1;
        tree.NODE_AttribSet("ShowDottedLineIfOuterPoint", showDottedLineIfOuterPoint.ToString());
      }
      return lcID;

    }
    /// <summary>
    /// Color zu Brush konvertieren
    /// </summary>
    /// <param name="co"></param>
    /// <returns></returns>
    protected Brush ConvertColorToBrush(Color co)
    {
      // A new brush is made on every call, and the caller must dispose it.
      SolidBrush brush = new SolidBrush(co);
      return brush;
    }

    #endregion

    #region Properties

    public double LambdaToText
    {
      get { return mLambdaToText; }
    }
    #endregion

    #region public

    #endregion

  }
}
