/*
 * A 3D chaining point uses its 2D distance for all drawing geometry and labels it with a separate
 * 3D distance. A negative 3D distance yields empty text. Transforming scales only the 2D distance
 * and keeps mDist3D unchanged.
 */
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;



namespace BeaverDll.View2D {
  // October 2009
  //
  /// <summary>
  /// Laengenmesspunkt einer Schlange im 3D
  /// </summary>
  //
  [Serializable]
  public class MeasurePointChaining3D : MeasurePointChaining {

    #region Data

    public double mDist3D;

    #endregion

    #region Construction/Destruction

    public MeasurePointChaining3D(Obj2DMeasurementChain parent, VecXY P, double dis2, double dis3) :
      base(parent, P, dis2) {
      mDist3D = dis3;
    }

    #endregion

    public override void CreateTheMeasureText()
    {
      if (mDist3D < 0)
      {
        mText = mText2 = "";
        return;
      }
      // mDist3D is formatted as it is, without the parent's scale factor that the 2D version
      // applies.
      MeasureTool.GetText(mParent.mPara, mDist3D, ref mText, ref mText2);
      if (mParent.mPara.mShowUnit && mParent.mPara.mMeasureUnit != eMeasureUnit.m_cm)
        mText += " " + mParent.mPara.mMeasureUnit;
    }

    public override MeasurePointBase Clone()
    {
      MeasurePointChaining3D newObj = new MeasurePointChaining3D(mParent, mViewPoint, mDist, mDist3D);
      newObj.CopyBaseData(this);
      return newObj;
    }

    override public MeasurePointBase TransCoordinates(Obj2DMeasurementChain parent, Matrix43 matrix)
    {
      // The new 2D length is the length of the transformed vector (mDist,0). A uniform scale of 2
      // doubles it.
      MeasurePointChaining3D objNew = new MeasurePointChaining3D(parent, mViewPoint,
        matrix.MultVec2(mDist, 0).Length(), mDist3D);
      objNew.CopyBaseData(this);

      // The constructor copies the point, so this in-place transform leaves this object's
      // mViewPoint untouched.
      matrix.TransPoint(objNew.mViewPoint);
      if (mTextPos != null)
      {
        objNew.mTextPos = matrix.MultPoint2(mTextPos);
        if (objNew.mTextRect != null)
          objNew.mTextRect.trans(matrix);
      }
      return objNew;
    }

  }
}
