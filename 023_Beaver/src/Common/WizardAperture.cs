/*
 * Describes one wall opening that WizardWall.PlaceAperturesToWall turns into a window when mType
 * is 0 and into a door otherwise.
 */
namespace Beaver.Common
{
    public struct WizardAperture
    {
        internal int mType;
        internal double mWidth;
        internal double mHeight;
        internal double mParabet;
        internal double mPosition;
        internal bool mWithBars;

        /// <summary>
        /// Only the type is given; size, parapet and position get fixed defaults, and bars are off.
        /// </summary>
        internal WizardAperture(int type)
        {
            mType = type;
            mWidth = 113.5;
            mHeight = 126;
            mParabet = 90;
            mPosition = 100;
            mWithBars = false;
        }

        internal WizardAperture(WizardAperture aper)
        {
            mType = aper.mType;
            mWidth = aper.mWidth;
            mHeight = aper.mHeight;
            mParabet = aper.mParabet;
            mPosition = aper.mPosition;
            mWithBars = aper.mWithBars;
        }
    }
}
