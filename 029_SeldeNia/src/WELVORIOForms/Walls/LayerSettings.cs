/*
 * Holds one set of wall layer options: several flags, two numeric offsets and a count. It is
 * marked serializable, and its copy constructor and Clone build separate copies of every field.
 */
using System;

namespace SeldeNia.HRBForms.Walls
{
    [Serializable]
    public class LayerSettings
    {
        /// <summary>
        /// A default instance starts with LayerAdjust and BorderOrRoof true, the other flags false
        /// and the numbers zero. The parameterless constructor and the Clone fallback both return
        /// exactly these values.
        /// </summary>
        bool mLayerAdjust = true;
        bool mUseInside = false;
        bool mBorderOrRoof = true;
        bool mWithOutRoof = false;
        double mBorderAbove = 0;
        bool mBorderAboveFromLayer = false;
        double mRoofDisplacement = 0;
        int mLintelCount = 0;

        public LayerSettings() { }

        /// <summary>
        /// Copies all eight values through the properties. A null org throws NullReferenceException
        /// at the first read.
        /// </summary>
        public LayerSettings(LayerSettings org)
        {
            mLayerAdjust = org.LayerAdjust;
            mUseInside = org.UseInside;
            mBorderOrRoof = org.BorderOrRoof;
            mWithOutRoof = org.WithOutRoof;
            mBorderAbove = org.BorderAbove;
            mRoofDisplacement = org.RoofDisplacement;
            mLintelCount = org.LintelCount;
            mBorderAboveFromLayer = org.BorderAboveFromLayer;
        }
        /// <summary>
        /// LayerAdjust has no parameter and is always set to true here, so a caller that needs it
        /// false must set the property afterwards. Note that borderAboveFromLayer comes last, out
        /// of field order.
        /// </summary>
        public LayerSettings(bool useInside, bool borderOfRoof, bool withOutRoof, double borderAbove, double roofDisplacement, int lintelCnt, bool borderAboveFromLayer)
        {
            mLayerAdjust = true;
            mUseInside = useInside;
            mBorderOrRoof = borderOfRoof;
            mWithOutRoof = withOutRoof;
            mBorderAbove = borderAbove;
            mRoofDisplacement = roofDisplacement;
            mLintelCount = lintelCnt ;
            mBorderAboveFromLayer = borderAboveFromLayer;
        }

        /// <summary>
        /// Any exception raised while copying is passed to Globals.AddError, and a default instance
        /// is returned instead. The caller then gets a non-null object that has lost the original
        /// values.
        /// </summary>
        public LayerSettings Clone()
        {
            try
            {
                return new LayerSettings(this);
            }
            catch (Exception e) { BeaverDll.Common.Globals.AddError(e); }
            return new LayerSettings();
        }

        //是否根据图层使用内/外侧
        public bool LayerAdjust
        {
            get { return mLayerAdjust; }
            set { mLayerAdjust = value; }
        }
        //是否使用内侧
        public bool UseInside
        {
            get { return mUseInside; }
            set { mUseInside = value; }
        }
        // 边框或屋顶，true为边框，false为屋顶
        public bool BorderOrRoof
        {
            get { return mBorderOrRoof; }
            set { mBorderOrRoof = value; }
        }
        public bool WithOutRoof
        {
            get { return mWithOutRoof; }
            set { mWithOutRoof = value; }
        }
        public double BorderAbove
        {
            get { return mBorderAbove; }
            set { mBorderAbove = value; }
        }
        public bool BorderAboveFromLayer
        {
            get { return mBorderAboveFromLayer; }
            set { mBorderAboveFromLayer = value; }
        }
        public double RoofDisplacement
        {
            get { return mRoofDisplacement; }
            set { mRoofDisplacement = value; }
        }
        // 过梁组合数
        public int LintelCount
        {
            get { return mLintelCount; }
            set { mLintelCount = value; }
        }
    }
}
