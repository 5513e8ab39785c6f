/*
 * Holds the drawing style tables: material defaults, fonts, and a pen list whose indices 0 to 3
 * match the values of the four line-style constants.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
	public class D2DStyleTables
	{
		public MaterialDefaults mMatDefs;

		public List<D2DFont> mFontList;
		public List<Pen2D> mPens;

		/** Just the type descriptors **/
		public const int SOLID_1 = 0;
		public const int DASH_4_2_1_2 = 1;
		public const int DASH_2_2 = 2;
		public const int DASH_1_1dot5 = 3;

		public Color mMeasurePointVerticalTextColorLeftSide = Color.Black;
		public Color mMeasurePointVerticalTextColorRightSide = Color.Black;

		/********************************************************************************/
		public D2DStyleTables()
		{
			try
			{
				/** Pens **/
				mPens = new List<Pen2D>();
				// Pens are added in the order SOLID_1, DASH_4_2_1_2, DASH_2_2 and DASH_1_1dot5. A
				// failure is logged, and the list may stay incomplete.
				mPens.Add(new Pen2D(Color.Black , 1, null));
				mPens.Add(new Pen2D(Color.Blue  , 1, new float[]{7, 2, 0.5f, 2}));
				mPens.Add(new Pen2D(Color.Blue  , 1, new float[]{5, 3}));
				mPens.Add(new Pen2D(Color.Blue  , 1, new float[]{0.5f, 0.5f}));
			}
			catch(Exception ex) 
			{
				Globals.AddError(ex);
			}
		}
	}
}
