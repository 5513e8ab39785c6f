/*
 * Serializable on/off switches for component drawings, covering measure chains and null points,
 * bore diameters, marking and machine angles, offsets, border measures and upwood in side and top
 * view. Ten flags start true. Only mChangeMeasureNullPoint, mShowSenkelriss, mShowHorizLineMeasure
 * and mShowBorderMeasure start false.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class ComponentDrawingSettingsDlg
    {
        public bool mChangeMeasureNullPoint = false; 
        public bool mDisplayMeasureChain = true;     
        public bool mDisplayMeasureNull = true;      
        public bool mDisplayBoreDiameter = true;     
        public bool mShowSenkelriss = false;         
        public bool mShowMarkingAngle = true;        
        public bool mShowMachineAngle = true;        
        public bool mShowHorizLineMeasure = false;    
        public bool mShowBorderMeasure = false;       
        public bool mShowHorizOffset = true;         
        public bool mShowInclinedOffset = true;     
        public bool mShowUpwoodOnSideView = true; 
        public bool mShowUpwoodOnTopview = true;     
        public bool mOnBoring = true;                
    }
}
