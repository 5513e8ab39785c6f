/*
 * Holds a symbol made of line rays placed by the matrix mMatrix, and converts it into the other
 * forms the viewer uses. Create fills it from a Symbol3DObjW, scaling coordinates by 0.01. The
 * stored rays then feed the Direct3D object, the 2D line set, the bounding box and the selection
 * box. Clipping keeps or drops the whole symbol depending on where its matrix origin lies relative
 * to the cut planes. The collision test checks only the first ray against a solid.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XDevice;
using MCppLink;
using SharpDX;
using System;
using System.Drawing;


namespace BeaverDll.View3D.XModel
{
    // Beschreibt ein Symbol aus Linien

    public class SymbolObj : MBaseObj
    {
        /// <summary>
        /// Stays null until Create or the copy constructor sets it, yet NormalXZ, NormalXY and
        /// CreateBoxElement dereference it.
        /// </summary>
        public Matrix43 mMatrix = null;
        public EqRayCollection mTheLines = new EqRayCollection();

        public SymbolObj()
        {
        }
        /// <summary>
        /// The same colour is used for both the Direct3D lines and the 2D lines.
        /// </summary>
        public System.Drawing.Color mColor = System.Drawing.Color.Red;

        //Copy-Konstruktor
        public SymbolObj(SymbolObj obj)
        {
            // Deep copy: the matrix and every ray are cloned, so edits to the copy do not reach
            // the source geometry.
            mFilterNumber = obj.mFilterNumber;
            mWallLayerNumber = obj.mWallLayerNumber;
            mLayerNumber = obj.mLayerNumber;
            mTreeID = obj.mTreeID;
            mMaterialItem = obj.mMaterialItem;
            mBoxTyp = obj.mBoxTyp;
            mMatrix = Matrix43.Clone(obj.mMatrix);
            mColor = obj.mColor;
            foreach (EqRay lineOrg in obj.mTheLines)
                mTheLines.Add(EqRay.Clone(lineOrg));
        }
        public override MBaseObj Clone()
        {
            return new SymbolObj(this);
        }
        public override MBaseObj Clipp(Matrix43 PlaneTopMatrix, Matrix43 PlaneTopMatrixInv, EqPlane ClippPlaneTop, EqPlane ClippPlaneBottom)
        {
            // The (M31, M32, M33) vector is dotted with the top plane normal. If the absolute
            // value is not above 1e-5, which includes NaN, the symbol is dropped.
            if (!(Math.Abs(VecXYZ.Dot(new VecXYZ(globalMatrix.M31, globalMatrix.M32, globalMatrix.M33), ClippPlaneTop.N)) > 0.00001))
                return null;

            // Plane distance d = P·N, and the origin X is kept when X·N - d > 0. Example:
            // N=(0,0,1) and P=(0,0,2) give d=2, so an origin at z=3 is kept and one at z=1 is not.
            double TopDistance = VecXYZ.Dot(ClippPlaneTop.P, ClippPlaneTop.N);
            // With a bottom plane the origin must pass both tests. Nothing is cut partially; the
            // result is a full clone or null.
            if (ClippPlaneBottom != null)
            {
                double BottomDistance = VecXYZ.Dot(ClippPlaneBottom.P, ClippPlaneBottom.N);
                if (VecXYZ.Dot(globalMatrix.NewOrigin, ClippPlaneTop.N) - TopDistance > 0 && VecXYZ.Dot(globalMatrix.NewOrigin, ClippPlaneBottom.N) - BottomDistance > 0)
                    return Clone();
            }
            else
            {
                if (VecXYZ.Dot(globalMatrix.NewOrigin, ClippPlaneTop.N) - TopDistance > 0)
                    return Clone();
            }

            return null;
        }
        public bool Create(Symbol3DObjW symW)
        {
            int iRayCount = symW.mCntRays;
            // An empty source is rejected before any field is written, leaving the object
            // unchanged.
            if (iRayCount < 1)
                return false;
            mMaterialItem = (short)symW.mMmatItem;
            mTreeID = symW.mTreeId;
            mFilterNumber = symW.mMachine;
            mWallLayerNumber = (short)symW.mWallLayer;
            mLayerNumber = (short)symW.mLayer;
            // Source ray values are multiplied by 0.01, so 250 becomes 2.5. The matrix is built
            // with the same 0.01 argument.
            mMatrix = new Matrix43(symW.mMatrix, 0.01);
            for (int i = 0; i < iRayCount; i++)
            {
                EqRayW src = symW.Ray(i);
                // Null rays are skipped, and if all of them are null the method still returns true
                // with no lines.
                if (src == null)
                    continue;
                EqRay edge = new EqRay(src.OrgX * 0.01, src.OrgY * 0.01, src.OrgZ * 0.01, src.DirX * 0.01, src.DirY * 0.01, src.DirZ * 0.01);
                mTheLines.Add(edge);
            }
            return true;
        }


        public override BaseObj CreateD3DSolidDeviceObj(D3DSolidDevice solidDevice)
        {

            // A thrown exception is logged through Globals.AddError and returned as null, and a
            // false Create also gives null.
            try
            {
                XDevice.SymbolObj obj = new XDevice.SymbolObj(solidDevice, mColor.ToArgb());
                if (obj.Create(this) == true)
                    return obj;
                else
                    return null;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }

        /// <summary>
        /// This only widens PMin and PMax, so the caller must seed them. It returns false when
        /// there are no lines, leaving the bounds untouched.
        /// </summary>
        public override bool GetBox(ref VecXYZ PMin, ref VecXYZ PMax, bool withLine)
        {
            bool bBoxInit = false;
            foreach (EqRay linienZeiger in mTheLines)
            {
                VecXYZ NewP2 = linienZeiger.NewP2;
                PMin.Min(linienZeiger.Org);
                PMin.Min(NewP2);
                PMax.Max(linienZeiger.Org);
                PMax.Max(NewP2);
                bBoxInit = true;
            }
            return bBoxInit;
        }


        public override BeaverDll.View2D.Obj2D CreateObj2D(Matrix43 matrix3dTo2d)
        {
            try
            {
                BeaverDll.View2D.Obj2DSymbol solidObj2d = new BeaverDll.View2D.Obj2DSymbol();
                foreach (EqRay linienZeiger in mTheLines)
                {
                    // Both endpoints of each ray are mapped by the 3D-to-2D matrix and become one
                    // 2D line in mColor.
                    VecXYZ Start = matrix3dTo2d.MultPoint(linienZeiger.Org);
                    VecXYZ End = matrix3dTo2d.MultPoint(linienZeiger.NewP2);
                    BeaverDll.View2D.Obj2DLine nLine = new BeaverDll.View2D.Obj2DLine(Start, End, mColor, false);
                    solidObj2d.Add(nLine);
                }
                return solidObj2d;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }
        }


        // Normale-Vorderansicht des Symbols als XZ-Koordinate
        public VecXYZ NormalXZ
        {
            get
            {
                // The local Y axis (0,1,0) is mapped through MultNormal.
                return mMatrix.MultNormal(new VecXYZ(0, 1, 0));
            }
        }



        // Normale-Draufsicht des Symbols als XY-Koordinate
        public VecXYZ NormalXY
        {
            // The local Z axis (0,0,1) is mapped through MultNormal.
            get { return mMatrix.MultNormal(new VecXYZ(0, 0, 1)); }
        }


        public override Matrix43 globalMatrix
        {
            // A copy is returned so callers cannot change mMatrix through it.
            get { return Matrix43.Clone(mMatrix); }
        }


        public override MBaseObj CreateBoxElement(eBoxTypes typ, VecXYZ InterPoint, eBorderThickness border)
        {

            MBaseObj newObjBox = null;
            // Any exception here yields null without logging, unlike the other methods.
            try
            {
                // Seeds of ±1e16 let the first ray replace both corners.
                VecXYZ PMin = new VecXYZ(1e+16, 1e+16, 1e+16);
                VecXYZ PMax = new VecXYZ(-1.0 * 1e+16, -1.0 * 1e+16, -1.0 * 1e+16);
                if (!GetBox(ref PMin, ref PMax, false))
                    return null;
                // Box length is the XY distance of the corners, so (0,0,0) and (3,4,9) give 5; Z
                // is ignored.
                double boundingBoxLength = (VecXYZ.GetDistanceXY(PMin, PMax));

                VecXYZ PArrowMin;
                double PArrowDistance = 1.0;
                double objInterX = 1.0;
                // InterPoint is mapped through the inverted mMatrix. If its X is below half the
                // box length the arrow points to -X, otherwise +X. Without InterPoint, objInterX
                // stays 1, so a box longer than 2 gets -X.
                if (InterPoint != null)
                    objInterX = mMatrix.Invert().MultPoint(InterPoint).X;
                if (objInterX < boundingBoxLength * 0.5) PArrowDistance *= -1;
                PArrowMin = mMatrix.MultVec(PArrowDistance, 0, 0);

                // Only these four box types produce a box; every other type returns null.
                if ((typ == eBoxTypes.box_and || typ == eBoxTypes.box_highlight || typ == eBoxTypes.box_grid || typ == eBoxTypes.box_and_arrow))
                {
                    newObjBox = SolidTesselObj.CreateSelectionBox(mMatrix, boundingBoxLength, 0.025, border);
                    // For arrow boxes, filter numbers other than 41010 return a bare MBaseObj that
                    // holds only the tree id, in place of the box.
                    if (typ == eBoxTypes.box_and_arrow)
                    {
                        //Pfeiltyp
                        if (mFilterNumber != 41010)         //Rechteckkanal
                            return new MBaseObj(mTreeID);
                        // The ident plane is built from InterPoint and the ±X arrow vector.
                        newObjBox.mIdentPoint = new EqPlane(InterPoint, PArrowMin);
                    }
                    newObjBox.mBoxTyp = typ; newObjBox.mFilterNumber = mFilterNumber; newObjBox.mTreeID = mTreeID;
                }
                else
                    return null;

            }
            catch { return null; }

            return newObjBox;
        }


        public override bool IsCollisionWithSolid(SolidTesselObj obj, bool completeInside)
        {

            try
            {

                if (obj == null) return false;

                // Only mTheLines[0] is tested, and an empty list throws, which is logged and gives
                // false. In completeInside mode the result is the negation of
                // IntersectionWithLine; otherwise it is passed through.
                if (completeInside)
                {
                    //Beide Enden müssen im zurückgelieferten Festökörper liegen
                    if (!obj.IntersectionWithLine(mTheLines[0].NewP1, mTheLines[0].NewP2, completeInside))
                        return true;
                }
                else
                {
                    //Eines der Enden muss im zurückgelieferten Festökörper liegen
                    if (obj.IntersectionWithLine(mTheLines[0].NewP1, mTheLines[0].NewP2, completeInside))
                        return true;
                }
            }
            catch (Exception exc) { Globals.AddError(exc); }
            return false;
        }
    }
}
