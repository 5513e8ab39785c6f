/*
 * Holds one text-format index and one ARGB colour for each caption category, so labels can be
 * restyled as a group. Obj2DLabel.OverrideTextFormat reads the Index_/Color_ pair that matches a
 * label's filter number. A new instance starts with every colour black and every index 0. The copy
 * constructor duplicates an instance field by field, so the copy can be edited without changing
 * the source.
 */
using System;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
    [Serializable()]
    public class CaptionSettings
    {


        /// <summary>
        /// Each index is copied into a label's mTextInd and passed on as the last argument of its
        /// Object2DDrawFormat. The default constructor assigns none of them, so each starts at 0.
        /// </summary>
        public byte Index_POS;
        public byte Index_LEN_PART;
        public byte Index_LEN_TIMBERWORK;
        public byte Index_LEN_PURLIN;
        public byte Index_LEN_COLLAR;

        public byte Index_TXT_WALL;
        public byte Index_TXT_WALL_APERTURE;
        public byte Index_TXT_ROOF;
        public byte Index_TXT_ROOFEDGE;

        public byte Index_TXT_CNC;

        public byte Index_TXT_HEADLINE;
        public byte Index_TXT_DEFAULT;

        public byte Index_TXT_DIMENSION;

        public byte Index_MES_CHAIN;
        public byte Index_MES_DEFAULT;

        /// <summary>
        /// Colours are stored as ARGB ints and turned back into colours with Color.FromArgb in
        /// OverrideTextFormat. For example, Color.Black.ToArgb() comes back as opaque black.
        /// </summary>
        public int Color_POS;
        public int Color_LEN_PART;
        public int Color_LEN_TIMBERWORK;
        public int Color_LEN_PURLIN;
        public int Color_LEN_COLLAR;

        public int Color_TXT_WALL;
        public int Color_TXT_WALL_APERTURE;
        public int Color_TXT_ROOF;
        public int Color_TXT_ROOFEDGE;

        public int Color_TXT_CNC;

        public int Color_TXT_HEADLINE;
        public int Color_TXT_DEFAULT;

        public int Color_TXT_DIMENSION;

        public int Color_MES_CHAIN;
        public int Color_MES_DEFAULT;

        public CaptionSettings(){
            // ToArgb packs alpha, red, green and blue into one int, and that single value is given
            // to all fifteen colour fields.
            int black = System.Drawing.Color.Black.ToArgb();
            
            Color_POS = black; 
            Color_LEN_PART = black;
            Color_LEN_TIMBERWORK = black;
            Color_LEN_PURLIN = black;
            Color_LEN_COLLAR = black;

            Color_TXT_WALL = black; 
            Color_TXT_WALL_APERTURE = black;
            Color_TXT_ROOF = black;
            Color_TXT_ROOFEDGE = black;

            Color_TXT_CNC = black; 

            Color_TXT_HEADLINE = black;
            Color_TXT_DEFAULT = black; 

            Color_TXT_DIMENSION = black; 

            Color_MES_CHAIN = black; 
            Color_MES_DEFAULT = black; 
        }

        /// <summary>
        /// Copies all thirty fields, which are all value types, so later edits to either instance
        /// don't affect the other. A null cap throws NullReferenceException at the first read. Any
        /// field added to the class must also be copied here, or copies will keep its default
        /// value.
        /// </summary>
        public CaptionSettings(CaptionSettings cap)
        {
            Index_POS = cap.Index_POS;
            Index_LEN_PART = cap.Index_LEN_PART;
            Index_LEN_TIMBERWORK = cap.Index_LEN_TIMBERWORK;
            Index_LEN_PURLIN = cap.Index_LEN_PURLIN;
            Index_LEN_COLLAR = cap.Index_LEN_COLLAR;

            Index_TXT_WALL = cap.Index_TXT_WALL;
            Index_TXT_WALL_APERTURE = cap.Index_TXT_WALL_APERTURE;
            Index_TXT_ROOF = cap.Index_TXT_ROOF;
            Index_TXT_ROOFEDGE = cap.Index_TXT_ROOFEDGE;

            Index_TXT_CNC = cap.Index_TXT_CNC;

            Index_TXT_HEADLINE = cap.Index_TXT_HEADLINE;
            Index_TXT_DEFAULT = cap.Index_TXT_DEFAULT;

            Index_TXT_DIMENSION = cap.Index_TXT_DIMENSION;

            Index_MES_CHAIN = cap.Index_MES_CHAIN;
            Index_MES_DEFAULT = cap.Index_MES_DEFAULT;

            Color_POS = cap.Color_POS;
            Color_LEN_PART = cap.Color_LEN_PART;
            Color_LEN_TIMBERWORK = cap.Color_LEN_TIMBERWORK;
            Color_LEN_PURLIN = cap.Color_LEN_PURLIN;
            Color_LEN_COLLAR = cap.Color_LEN_COLLAR;

            Color_TXT_WALL = cap.Color_TXT_WALL;
            Color_TXT_WALL_APERTURE = cap.Color_TXT_WALL_APERTURE;
            Color_TXT_ROOF = cap.Color_TXT_ROOF;
            Color_TXT_ROOFEDGE = cap.Color_TXT_ROOFEDGE;

            Color_TXT_CNC = cap.Color_TXT_CNC;

            Color_TXT_HEADLINE = cap.Color_TXT_HEADLINE;
            Color_TXT_DEFAULT = cap.Color_TXT_DEFAULT;

            Color_TXT_DIMENSION = cap.Color_TXT_DIMENSION;

            Color_MES_CHAIN = cap.Color_MES_CHAIN;
            Color_MES_DEFAULT = cap.Color_MES_DEFAULT;
        }
    }
}
