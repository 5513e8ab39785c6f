/*
 * Holds serializable drawing data for a 2D object (format, points, type) and for a text label. It
 * also defines a grip marker that draws a square sized through the device and hit-tests against
 * the marker's view-space position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
    //Пераметры отображения объекта на экране
    [Serializable()]
    public class TmpObj2D
    {
        public Object2DDrawFormat mFormat;
        public List<VecXY> mPoints;
        public int mType;
        public TmpObj2D(Object2DDrawFormat format, List<VecXY> points, int type)
        {
            mFormat = format;
            // The list reference is stored as given, so later changes to the caller's list show up
            // in mPoints.
            mPoints = points;
            mType = type;
        }
    }

    //Параметры текстовой метки
    [Serializable()]
    public  class TmpTextObj
    {
        public stringCollection mText;
        public VecXY mP1;
        public VecXY mP2;
        public Common.RectangleXY mRect;
        public double mAngle;
        public byte mTextInd;
        public byte mPenInd;
        public bool mShowLine;
        public TmpTextObj(stringCollection text, VecXY P1, VecXY P2, RectangleXY rect,double angle, byte textInd, byte penInd, bool showLine)
        {
            mP1 = P1;
            mP2 = P2;
            mRect = rect;
            mText = text;
            mAngle = angle;
            mTextInd = textInd;
            mPenInd = penInd;
            mShowLine = showLine;
        }
    }

    //Маркер для выделения свойств примитивов на экране
    public class GripPoint : Obj2D
    {
        public VecXY mPoint;      //базовая точка
        public Obj2D mObjRef;     //объект, к которому относится маркер
        public int mIndent;       //порядковый номер маркера текущего объекта
        public GripPoint(VecXY P, Obj2D ObjRef, int ind) 
        {
            mPoint = P;
            mObjRef = ObjRef;
            mIndent = ind;
        }
        public override void Draw(View2D.Device2D dev)
        {
            // r is the world distance the device returns for 8, used as both sides of the filled
            // square at mPoint.
            double r = dev.GetWorldDistance(8);
            dev.FillRect(new Common.RectangleXY(mPoint,r,r));
        }
        public bool IsPicked(View2D.Device2D dev,double x, double y)
        {
            // The test runs in view coordinates with inclusive ±4 bounds on both axes. For
            // p=(100,50), the input (104,46) is picked and (105,50) is not.
            Point p = dev.GetViewPoint(mPoint);
            return x>=p.X-4 && x<=p.X+4 && y>=p.Y-4 && y<=p.Y+4;
        }
    }
}
