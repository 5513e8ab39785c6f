/*
 * Holds the settings of one angle or valley rafter: a type code, three cut flags, a section size,
 * an edge ray and two roof planes. It turns them into a placed rafter with saw operations. GetAxis
 * works in a local frame whose X runs along the edge. It derives the placement axis there, and as
 * side effects it sets mMinThickness and may swap mPlane1 and mPlane2. GetRafterTree calls GetAxis
 * before placing anything, so its saw cuts use the planes in the order GetAxis left them. Clone
 * makes a copy that keeps every field value.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FormsCode = System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;

namespace Beaver.Commands.Roofs.Rafter
{
    public class AngleRafterParam
    {
        /// <summary>
        /// LeftRaf 80306
        /// RightRaf 80307
        /// LeftVall 80308
        /// RightVall 80309
        /// </summary>
        public int mTyp = 80306;
        public bool mGMove = true;
        /// <summary>
        /// When true, GetRafterTree skips the main saw cut along the axis and GetAxis ignores
        /// mAddDMove.
        /// </summary>
        public bool mDMove = false;
        /// <summary>
        /// When true, and both plane Tags hold doubleObj values, a second saw pass is added below
        /// the rafter and GetAxis recomputes mMinThickness from shifted plane traces.
        /// </summary>
        public bool mBotGroove = false;
        public int mTreeID = -1;
        /// <summary>
        /// Ray along the intersection of the two roof planes; GetAxis returns null while it is
        /// null, and its length sets the length of the returned axis.
        /// </summary>
        public EqRay mEdge = null;
        /// <summary>
        /// The Tag of each plane may carry a doubleObj whose mVal GetAxis turns into a thickness
        /// and GetRafterTree uses as an offset; GetAxis reads N from both planes without a null
        /// check.
        /// </summary>
        public EqPlane mPlane1 = null;
        public EqPlane mPlane2 = null;
        /// <summary>
        /// X is the section width used for the plane traces in GetAxis, and Y is the height used
        /// for the bottom groove offset; both are passed as the section when the component is
        /// placed.
        /// </summary>
        public VecXY mSize = new VecXY(12, 24);

        /// <summary>
        /// Расстояние найденное ранее и сохраненное 
        /// для корректировки при перерасчете
        /// </summary>
        public double mMinThickness = 0;

        /// <summary>
        /// Припуск добавляемый к запилу по длине
        /// </summary>
        public double mAddDMove = 0;

        //***************************************************************
        public AngleRafterParam Clone()
        {
            // mMinThickness is copied as well, but GetAxis resets it to zero before recalculating,
            // so the copied value only lasts until the next GetAxis call.
            AngleRafterParam pRes = new AngleRafterParam();
            pRes.mTyp = this.mTyp;
            pRes.mGMove = this.mGMove;
            pRes.mDMove = this.mDMove;
            pRes.mAddDMove = this.mAddDMove;
            pRes.mBotGroove = this.mBotGroove;
            pRes.mTreeID = this.mTreeID;

            // A null edge or plane stays null in the copy, while a null mSize leaves the copy with
            // the default 12 by 24 size.
            if (this.mEdge != null)
                pRes.mEdge = EqRay.Clone(this.mEdge);

            if (this.mPlane1 != null)
                pRes.mPlane1 = EqPlane.Clone(this.mPlane1);

            if (this.mPlane2 != null)
                pRes.mPlane2 = EqPlane.Clone(this.mPlane2);

            if (this.mSize != null)
                pRes.mSize = new VecXY(this.mSize);

            pRes.mMinThickness = this.mMinThickness;

            return pRes;
        }
        //***************************************************************
        public static intCollection GetEdgeTypeCol()
        {
            // Returns the four type codes in the same order as the list on mTyp.
            intCollection pRes = new intCollection()
            { 80306, 80307,
                80308, 80309};

            return pRes;
        }
        //***************************************************************
        public bool IsValleyRafter()
        {
            // Any code other than 80306 and 80307 counts as a valley, including codes outside
            // GetEdgeTypeCol.
            return (mTyp == 80306 ||
                mTyp == 80307) ? false : true;
        }
        //***************************************************************
        public NCTreeStructW GetRafterTree(out int id)
        {
            // Set before the try so every early return and every caught exception leave the caller
            // with -1 unless placement already assigned an id.
            id = -1;
            try
            {
                NCTreeStructW tree = new NCTreeStructW(true);
                
                // Must run first: it can swap mPlane1 and mPlane2 and it updates mMinThickness,
                // and the cuts below read the planes afterwards.
                EqRay axis = GetAxis();
                if (axis == null)
                    return null;

                bool bOK = false;
                string sRafterName = "";

                // Both branches select the same component; only the placed name differs.
                if (IsValleyRafter())
                {
                    sRafterName = SetString.mValleyRafter;
                    bOK = tree.NODE_SelectComponent("Rafter");
                }
                else
                {
                    sRafterName = SetString.mAngleRafter;
                    bOK = tree.NODE_SelectComponent("Rafter");
                }

                if (!bOK)
                    return null;

                 // The axis start and end points become the component ends, so any shift GetAxis
                 // applied through Xq, AnD and mAddDMove moves the whole rafter.
                 id = tree.NODE_PlaceComponent(sRafterName, 
                     axis.Org.convertW(), axis.NewP2.convertW(), 0, 
                     mSize.X, mSize.Y);

                if (!tree.NODE_SetAsCurrent(id))
                    return null;

                if (IsValleyRafter())
                    tree.NODE_SetMachineNumber(10020);
                else
                    tree.NODE_SetMachineNumber(10019);

                // Values are stored as ToString text, so AddDMove is written in the current
                // culture's number format.
                tree.NODE_AttribSet("GMove", mGMove.ToString(), false);
                tree.NODE_AttribSet("DMove", mDMove.ToString(), false);
                tree.NODE_AttribSet("BotGroove", mBotGroove.ToString(), false);
                tree.NODE_AttribSet("AddDMove", mAddDMove.ToString(), false);

                // The main cut runs along the axis and is bounded by the two roof planes; it is
                // omitted when mDMove is set.
                if (!mDMove)
                tree.CNC_PlaceSawAlong(id, BeaverDll.Common.EqRay.Convert(axis),
                    BeaverDll.Common.EqPlane.Convert(mPlane1),
                    BeaverDll.Common.EqPlane.Convert(mPlane2),
                    0, false, 0, 0);

                if (mBotGroove)
                {
                    // If either Tag is not a doubleObj, the groove is silently skipped and the
                    // tree is still returned.
                    doubleObj pObj1 = mPlane1.Tag as doubleObj;
                    doubleObj pObj2 = mPlane2.Tag as doubleObj;
                    
                    if (pObj1 != null && pObj2 != null)
                    {
                        // Each plane is moved parallel by the negated Tag value of that plane, so
                        // the groove depth follows the same values GetAxis used for thickness.
                        BeaverDll.Common.EqPlane EQ2 = BeaverDll.Common.EqPlane.CloneParallel(mPlane2, -1 * pObj2.mVal);
                        BeaverDll.Common.EqPlane EQ1 = BeaverDll.Common.EqPlane.CloneParallel(mPlane1, -1 * pObj1.mVal);                    

                        // Builds a frame from the axis end points combined with a translation of
                        // -mSize.Y in Z, so with a height of 24 the groove ray sits 24 units off
                        // the axis.
                        BeaverDll.Common.Matrix43 GLOB2CS = BeaverDll.Common.Matrix43.Translation(0, 0, -mSize.Y) *
                            BeaverDll.Common.Matrix43.FromTwoPoints(axis.Org, axis.NewP2);

                        // Only the line through local X 10 and X 100 matters, giving a ray
                        // parallel to the axis in the shifted frame.
                        BeaverDll.Common.EqRay GExSys = new BeaverDll.Common.EqRay(true,
                            GLOB2CS.MultPointX(10), GLOB2CS.MultPointX(100));

                        tree.CNC_PlaceSawAlong(id, BeaverDll.Common.EqRay.Convert(GExSys),
                        BeaverDll.Common.EqPlane.Convert(EQ2),
                        BeaverDll.Common.EqPlane.Convert(EQ1),
                        0, false, 0, 0);
                    }
                }
                return tree;
            }
            catch(Exception ex)
            {
				// Errors are logged and null is returned; id may already hold a placed component
				// at this point.
				Globals.AddError(ex); return null;
            }
        }
        //***************************************************************
        private void ExchangePlanes(ref VecXYZ N1, ref VecXYZ N2)
        {
            // Swaps the member planes and the local normals together, so N1 keeps matching mPlane1
            // after GetAxis mirrors the section.
            EqPlane EQTmp = EqPlane.Clone(mPlane1);
            mPlane1 = EqPlane.Clone(mPlane2);
            mPlane2 = EqPlane.Clone(EQTmp);

            VecXYZ NTmp = new VecXYZ(N1);
            N1 = new VecXYZ(N2);
            N2 = new VecXYZ(NTmp);
        }
        //***************************************************************
        public EqRay GetAxis()
        {
            try
            {
                // Returns null without touching mMinThickness when no edge is set.
                if (mEdge == null)
                    return null;

                // направляющий вектор линии пересечения плоскостей
                double x = mEdge.Dir.Length();
                VecXYZ XNew = VecXYZ.Normalize(mEdge.Dir);

                // НОВАЯ СИСТЕМА КООРДИНАТ
                BeaverDll.Common.Matrix43 NEW2GLOB = null;

                // два варианта X может смотреть вправо (влево) и вниз (вверх)

                // X смотрит в право (назад)
                if (XNew.Z > 0.000001)
                {
                    NEW2GLOB = BeaverDll.Common.Matrix43.FromTwoPoints(mEdge.Org, mEdge.NewP2);
                }
                // Х смотрит влево(вперед)
                else
                {
                    NEW2GLOB = BeaverDll.Common.Matrix43.FromTwoPoints(mEdge.NewP2, mEdge.Org);
                    XNew *= -1;
                }

                double sqrt = Math.Sqrt(XNew.X * XNew.X + XNew.Y * XNew.Y);
                // Pitch is in radians; for the example above, atan2(0.8, 0.6) is about 0.927, so
                // cos(fPitch) is 0.6.
                double fPitch = Math.Atan2(XNew.Z, sqrt); // угол врезания

                // ПЕРЕХОД В НОВУЮ СИСТЕМУ КООРДИНАТ

                BeaverDll.Common.Matrix43 GLOB2NEW = BeaverDll.Common.Matrix43.Invert(NEW2GLOB);

                // Normals are moved into the local frame without normalizing; only their Y and Z
                // parts are used below to draw plane traces in the cross-section.
                VecXYZ N1Ex = GLOB2NEW.MultNormalNotNormalize(mPlane1.N);
                VecXYZ N2Ex = GLOB2NEW.MultNormalNotNormalize(mPlane2.N);

                // Reset so each call derives the thickness from scratch; the branches below may
                // raise or lower it.
                mMinThickness = 0;
                double fH1 = 0, fH2 = 0, Ang11 = 0, Ang22 = 0, fW1 = 0, fW2 = 0;
                
                // The traces of the two planes in the cross-section start at local Y 0 and Y
                // mSize.X; their crossing decides which side the section must be mirrored to.
                EqRay Plane1OnXZ = new EqRay(0, 0, N1Ex.Z, -N1Ex.Y);
                EqRay Plane2OnXZ = new EqRay(mSize.X, 0, -N2Ex.Z, N2Ex.Y);                

                VecXYZ Cross = EqRay.InterSectionTwoRays(Plane1OnXZ, Plane2OnXZ);

                // Parallel traces give no crossing, and the axis is not built.
                if (Cross == null)
                    return null;

                // центр совмещения пилы выбираем в зависимости от его положения
                // относительно размеров заготовки
                double Xq = 0;
                // Размер необходимый для припуска от центра пилы
                double X0 = Cross.Y;

                double AnD = 0;
                double fAdd = 0;

                // разворот системы Тупой угол вперед
                if (IsValleyRafter())
                {
                    // For a valley, a crossing above 0.0001 means the traces are re-drawn from the
                    // opposite edges and the planes swapped; the angle branch mirrors when the
                    // crossing is below -0.0001.
                    if (X0 > 0.0001)
                    {
                        EqRay EN1 = new EqRay(mSize.X, 0, N1Ex.Z, -N1Ex.Y);
                        Plane2OnXZ = new EqRay(0, 0, -N2Ex.Z, N2Ex.Y);
                        Cross = EqRay.InterSectionTwoRays(EN1, Plane2OnXZ);
                        ExchangePlanes(ref N1Ex, ref N2Ex);
                    }

                    if (mPlane1.Tag != null && mPlane2.Tag != null)
                    {
                        // Example: a Tag of 20 on a plane pitched 60 degrees gives fW1 = 20 / 0.5
                        // = 40, and with cos(fPitch) 0.6, fH1 = 24; the larger of fH1 and fH2
                        // becomes the thickness.
                        Ang11 = (180 / Math.PI) * EqPlane.Pitch(mPlane1.N);
                        Ang22 = (180 / Math.PI) * EqPlane.Pitch(mPlane2.N);
                        fW1 = ((doubleObj)(mPlane1.Tag)).mVal / Math.Cos(Ang11 * Math.PI / 180);
                        double fW2Tag =((doubleObj)(mPlane2.Tag)).mVal / Math.Cos(Ang22 * Math.PI / 180);
                        fH1 = fW1 * Math.Cos(fPitch);
                        fH2 = fW2Tag * Math.Cos(fPitch);
                        mMinThickness = Math.Max(fH1, fH2);
                    }

                    // Without mGMove both traces pass through the origin and are cut by verticals
                    // at plus and minus half the width; fW2 keeps the highest crossing, or 0 if
                    // all are lower or missing.
                    if (!mGMove)
                    {
                        EqRay E1_XZ = new EqRay(0, 0, N1Ex.Z, -N1Ex.Y);
                        Plane2OnXZ = new EqRay(0, 0, -N2Ex.Z, N2Ex.Y);
                        EqRay E1_XZv = new EqRay(-0.5 * mSize.X, 0, 0, 1);
                        EqRay E2_XZv = new EqRay(0.5 * mSize.X, 0, 0, 1);

                        VecXYZ Cr1 = BeaverDll.Common.EqRay.InterSectionTwoRays(E1_XZ, E1_XZv);
                        VecXYZ Cr2 = BeaverDll.Common.EqRay.InterSectionTwoRays(Plane2OnXZ, E1_XZv);

                        VecXYZ Cr3 = BeaverDll.Common.EqRay.InterSectionTwoRays(E1_XZ, E2_XZv);
                        VecXYZ Cr4 = BeaverDll.Common.EqRay.InterSectionTwoRays(Plane2OnXZ, E2_XZv);

                        fW2 = 0;
                        if (Cr1 != null)
                        {
                            fW2 = Math.Max(fW2, Cr1.Y);
                        }
                        if (Cr2 != null)
                        {
                            fW2 = Math.Max(fW2, Cr2.Y);
                        }
                        if (Cr3 != null)
                        {
                            fW2 = Math.Max(fW2, Cr3.Y);
                        }
                        if (Cr4 != null)
                        {
                            fW2 = Math.Max(fW2, Cr4.Y);
                        }
                        fAdd = fW2;
                        double _fTmp = 0;
                        // The less steep plane (by degree pitch) decides which vertical crossing,
                        // Cr1 or Cr4, adjusts the thickness and becomes fW1.
                        if (Ang11 <= Ang22)
                        {
                            _fTmp = fH1 - Cr1.Y + Cr4.Y;
                            mMinThickness = Math.Max(_fTmp, fH2);
                            fW1 = Cr1.Y;
                        }
                        else
                        {
                            _fTmp = fH2 - Cr4.Y + Cr1.Y;
                            mMinThickness = Math.Max(_fTmp, fH1);
                            fW1 = Cr4.Y;
                        }
                        if (mDMove)
                        {
                            // With mDMove the raise fW2 is taken out of the thickness and the axis
                            // is not shifted in depth.
                            mMinThickness = mMinThickness - fW2;
                            fW2 = 0;
                        }
                        AnD = fW2;
                    }
                    else
                    {
                        // расстояние до оси бруса
                        Xq = 0.5*mSize.X - Cross.X;
                        
                        if (mDMove)
                        {
                            AnD = 0;
                            mMinThickness = mMinThickness + Cross.Y;
                        }
                        else
                            AnD = -1 * Cross.Y;
                    }

                    // если есть второй паз то делаем доп. операцию

                    if (mBotGroove)
                    {
                        // The groove plane traces are raised by fH1 and fH2 at the two half-width
                        // edges, and their crossing Q1 gives the new thickness.
                        if (mGMove)
                        {
                            fH1 = fH1 - Cross.Y;
                            fH2 = fH2 - Cross.Y;
                        }
                        else
                        {
                            if (Ang11 <= Ang22)
                            {
                                fH1 = fH1 + fW1;
                                fH2 = fH2 + fAdd;
                            }
                            else
                            {
                                fH1 = fH1 + fAdd;
                                fH2 = fH2 + fW1;
                            }
                        }
                        EqRay EP1 = new EqRay(-0.5 * mSize.X, fH1, N1Ex.Z, -N1Ex.Y);
                        EqRay EP2 = new EqRay( 0.5 * mSize.X, fH2, -N2Ex.Z, N2Ex.Y);
                        VecXYZ Q1 = BeaverDll.Common.EqRay.InterSectionTwoRays(EP1, EP2);
                        if (mGMove)
                            mMinThickness = Q1.Y - Cross.Y;
                        else
                            mMinThickness = Q1.Y + fAdd;                       
                    }
                }
                else // AngleRafter
                {
                    // разворот системы
                    if (X0 < -0.0001)
                    {

                        EqRay EN1 = new EqRay(mSize.X, 0, N1Ex.Z, -N1Ex.Y);
                        Plane2OnXZ = new EqRay(0, 0, -N2Ex.Z, N2Ex.Y);
                        Cross = EqRay.InterSectionTwoRays(EN1, Plane2OnXZ);
                        ExchangePlanes(ref N1Ex, ref N2Ex);
                    }

                    // если GMove или DMove
                    if (mGMove || mDMove)
                    {
                        // Without GMove or DMove, Xq stays 0 and the verticals below sit at
                        // exactly plus and minus half the width.
                        Xq = 0.5 * mSize.X - Cross.X;
                    }

                    if (mDMove)
                        AnD = -Cross.Y;

                    if (mPlane1.Tag != null && mPlane2.Tag != null)
                    {
                        Ang11 = (180 / Math.PI) * EqPlane.Pitch(mPlane1.N);
                        Ang22 = (180 / Math.PI) * EqPlane.Pitch(mPlane2.N);
                        fW1 = ((doubleObj)(mPlane1.Tag)).mVal / Math.Cos(Ang11 * Math.PI / 180);
                        double fW2Tag =((doubleObj)(mPlane2.Tag)).mVal / Math.Cos(Ang22 * Math.PI / 180);
                        fH1 = fW1 * Math.Cos(fPitch);
                        fH2 = fW2Tag * Math.Cos(fPitch);
                        mMinThickness = Math.Max(fH1, fH2);
                    }
                    if (!mGMove && !mDMove)
                    {
                        EqRay E1_XZ = new EqRay(0, 0, N1Ex.Z, -N1Ex.Y);
                        Plane2OnXZ = new EqRay(0, 0, -N2Ex.Z, N2Ex.Y);
                        EqRay E1_XZv = new EqRay(-0.5 * mSize.X + Xq, 0, 0, 1);
                        EqRay E2_XZv = new EqRay(0.5 * mSize.X + Xq, 0, 0, 1);

                        VecXYZ Cr1 = BeaverDll.Common.EqRay.InterSectionTwoRays(E1_XZ, E1_XZv);
                        VecXYZ Cr2 = BeaverDll.Common.EqRay.InterSectionTwoRays(Plane2OnXZ, E2_XZv);

                        fH1 = fH1 - Cr1.Y;
                        fH2 = fH2 - Cr2.Y;
                        // The thickness is what remains of each tag height above the trace
                        // crossing on its own side, taking the larger side.
                        mMinThickness = Math.Max(fH1, fH2);
                    }
                    else
                    {
                        if (!mDMove)
                            mMinThickness = mMinThickness + Cross.Y;                       
                    }
                }
                // The length allowance lowers the axis in local Z. For example, AnD -3 with
                // mAddDMove 2 gives Z -5; with mDMove the allowance is dropped.
                double fTol = mAddDMove;                
                // номинальный запил по длине
                if (mDMove)
                    fTol = 0;

                // Both ends get the same sideways and depth shift and are mapped back to global
                // coordinates, spanning the edge length x in the orientation chosen above.
                VecXYZ AA = NEW2GLOB.MultPoint(new VecXYZ(0, Xq, AnD - fTol));
                VecXYZ BB = NEW2GLOB.MultPoint(new VecXYZ(x, Xq, AnD - fTol));

                return new EqRay(true, AA, BB);
            }
            catch (Exception ex)
            {
				Globals.AddError(ex); return null;
            }            
        }
        //***************************************************************
    }
}
