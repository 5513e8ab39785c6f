/*
 * Base for 2D objects drawn as text labels; it adds a text-format index, an angle and a cached
 * text rectangle to Obj2D's colour and pen state. DrawFormat packs the edge colour, pen, hatch
 * settings and text index into a new Object2DDrawFormat on every read. OverrideTextFormat restyles
 * the label from a CaptionSettings according to its filter number, then drops the cached
 * rectangle, which ResetDrawing also does on its own.
 */
using System;

using BeaverDll.Common;

namespace BeaverDll.View2D
{
    [Serializable()]
    public abstract class Obj2DLabel : Obj2D
    {

        /// <summary>
        /// Set from a CaptionSettings Index_ field by OverrideTextFormat and handed to DrawFormat
        /// as the text format.
        /// </summary>
        public byte mTextInd;
        public double mTextAng;
        /// <summary>
        /// Because of NonSerialized, mTextRect is null after deserialization, the same state that
        /// OverrideTextFormat and ResetDrawing leave it in.
        /// </summary>
        [NonSerialized]
        public RectangleXY mTextRect;

        public override Object2DDrawFormat DrawFormat
        {
            get
            {
                // A new object is built on every read. Only the edge colour is passed, with 0 as
                // the second argument, so mFillColor does not reach this draw format.
                return new Object2DDrawFormat(mEdgeColor.ToArgb(), 0, mPenStyle, mPenIndex, mHatchStyle, mHatchName, mTextInd);
            }
        }

        public override void OverrideTextFormat(CaptionSettings s){

            // Maps the filter number to one caption category. For example, a label with filter
            // LEN_PURLIN gets Index_LEN_PURLIN, and its edge and fill colours both come from
            // Color_LEN_PURLIN. Several filters share a category: POS_NUMBER falls through to
            // POS_TEXT, TXT_WALL_TEXT uses the wall settings, and all six ROOF_ filters use the
            // roof text settings.
            switch(mFilterNumber){

                case Program.POS_NUMBER:

                case Program.POS_TEXT: 
                    mTextInd = s.Index_POS;
                    // Edge and fill receive the same colour, so outline and fill match the caption
                    // colour.
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_POS);
                    break;
                case Program.LEN_PART: 
                    mTextInd = s.Index_LEN_PART;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_LEN_PART);
                    break;
                case Program.LEN_TIMBERWORK:
                    mTextInd = s.Index_LEN_TIMBERWORK;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_LEN_TIMBERWORK);
                    break;
                case Program.LEN_PURLIN:
                    mTextInd = s.Index_LEN_PURLIN;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_LEN_PURLIN);
                    break;
                case Program.LEN_COLLAR:
                    mTextInd = s.Index_LEN_COLLAR;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_LEN_COLLAR);
                    break;
                case Program.TXT_WALL:
                    mTextInd = s.Index_TXT_WALL;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_WALL);
                    break;
                case Program.TXT_WALL_TEXT: 
                    mTextInd = s.Index_TXT_WALL;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_WALL);
                    break;
                case Program.TXT_APERTURE: 
                    mTextInd = s.Index_TXT_WALL_APERTURE;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_WALL_APERTURE);
                    break;
                case Program.TXT_ROOF: 
                    mTextInd = s.Index_TXT_ROOF;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_ROOF);
                    break;
                case Program.TXT_ROOF_CROSS: 
                    mTextInd = s.Index_TXT_ROOFEDGE;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_ROOFEDGE);
                    break;
                case Program.TXT_EQ: 
                    mTextInd = s.Index_TXT_CNC;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_CNC);
                    break;
                case Program.DIMENSION: 
                    mTextInd = s.Index_TXT_DIMENSION;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_DIMENSION);
                    break;
                case Program.TXT_HEADLINE: 
                    mTextInd = s.Index_TXT_HEADLINE;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_HEADLINE);
                    break;
                case Program.TXT_DEFAULT: 
                    mTextInd = s.Index_TXT_DEFAULT;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_DEFAULT);
                    break;
                case Program.ROOF_EQ: 
                case Program.ROOF_WIND: 
                case Program.ROOF_SLOPE: 
                case Program.ROOF_MOUNT: 
                case Program.ROOF_SPECIAL: 
                case Program.ROOF_CUSTOM: 
                    mTextInd = s.Index_TXT_ROOF;
                    mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_TXT_ROOF);
                    break;

                //Ignore
                case Program.WALL_EQ:  
                case Program.WALL_WEAKENING: 
                case Program.WALL_OFFSET: 
                case Program.MES_CHAIN: 
                case Program.MES_FREE_LEN: 
                case Program.MES_ROOF_EDGE_LEN: 
                case Program.MES_ROOF_AREA: 
                // The listed filters and any unknown number return before the rectangle is
                // cleared, so these labels keep their current format, colours and cached
                // rectangle.
                default:
                    return;
            }

            // Reached only after one of the cases has assigned a new index and colour; the cached
            // rectangle is dropped so it is not kept from the old format.
            this.mTextRect = null;
        }

        public override void ResetDrawing()
        {
            // Has the same effect as the end of OverrideTextFormat but leaves the format and
            // colours unchanged.
            mTextRect = null;
        }

        /// <summary>
        /// For a base label, get returns null and set discards the value; derived classes may
        /// override both, so callers must handle a null result.
        /// </summary>
        public virtual stringCollection Text
        {
            get { return null; }
            set { }
        }

    }
}
