/*
 * Pairs a short color value with a pen thickness. ColorAndMeasureArray is a serializable holder
 * for ten such pairs.
 */
using System;

namespace Beaver.Forms.Defaults
{
	public struct ColorAndMeasure
	{
		public short color;
		public float penThick;

		public ColorAndMeasure(short argb, float pen)
		{
			color = argb;
			penThick = pen;
		}
	}

	[Serializable]
	public class ColorAndMeasureArray
	{
		public ColorAndMeasure[] mValues;

		public ColorAndMeasureArray()
		{
			// All ten entries start with color 0 and thickness 0.
			mValues = new ColorAndMeasure[10];
		}
	}
}
