/*
 * Defines a pen with a nominal width in millimeters that wraps a System.Drawing.Pen. It also
 * supplies a static table of eight standard pens, ordered like the PEN_ constants, and lookups
 * from a pen index to its nominal width.
 */
using BeaverDll.Common;
using System;
using System.Windows.Forms;
using System .Collections;

namespace BeaverDll.View2D
{
	public class D2DPenMM: Pen2D
	{
		public const byte PEN_0_12 = 0;
		public const byte PEN_0_18 = 1;
		public const byte PEN_0_25 = 2;
		public const byte PEN_0_35 = 3;
		public const byte PEN_0_50 = 4;
		public const byte PEN_0_70 = 5;
		public const byte PEN_1_00 = 6;
		public const byte PEN_1_40 = 7;

		private float mWidthInMM = 0.12f;
		private string mPenDescription = "";

		/********************************************************************************/
		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="D2DPenMM"/> Klasse.
		/// </summary>
		/// <param name="widthMM">The width MM.</param>
		/// <param name="penDescription">The pen description.</param>
	    public D2DPenMM (float widthMM, string penDescription)
	    {
			mWidthInMM = widthMM;
			mPenDescription = penDescription;

			// The GDI pen is black and takes widthMM directly as its width, in the units of
			// whatever Graphics draws with it.
			gdiPen = new System.Drawing.Pen(System.Drawing.Color.Black, widthMM);
	    }

		/********************************************************************************/
		public static D2DPenMMCollection InitNormPenTable()
		{
			try
			{
				// Each entry sits at the index of the constant noted beside it. Several drawn
				// widths differ from their labels, for example 0.25f * 1.5f = 0.375 for "0,25 mm"
				// and 0.50 for "0,35 mm".
				return new D2DPenMMCollection{
				   new D2DPenMM( 0.12f, "0,12 mm"), //D2DPenMM.PEN_0_12
				   new D2DPenMM( 0.18f, "0,18 mm"), //D2DPenMM.PEN_0_18
				   new D2DPenMM( 0.25f * 1.5f, "0,25 mm"), //D2DPenMM.PEN_0_25
				   new D2DPenMM( 0.50f, "0,35 mm"), //D2DPenMM.PEN_0_35
				   new D2DPenMM( 0.50f * 1.5f, "0,50 mm"), //D2DPenMM.PEN_0_50
				   new D2DPenMM( 1.00f, "0,70 mm"), //D2DPenMM.PEN_0_70
				   new D2DPenMM( 1.00f * 1.25f, "1,00 mm"), //D2DPenMM.PEN_1_00
				   new D2DPenMM( 1.50f, "1,40 mm") //D2DPenMM.PEN_1_40
			   };
			}
			catch(Exception ex) 
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/********************************************************************************/
		/// <summary>
		/// Gets the width.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns></returns>
		public static double GetWidth(byte item)
		{
			// Returns the nominal label widths, not the drawn widths from InitNormPenTable; any
			// index above PEN_1_40 gives 1.5.
			switch (item)
			{
				case PEN_0_12: return 0.12;
				case PEN_0_18: return 0.18;
				case PEN_0_25: return 0.25;
				case PEN_0_35: return 0.35;
				case PEN_0_50: return 0.5;
				case PEN_0_70: return 0.7;
				case PEN_1_00: return 1;
				case PEN_1_40: return 1.4;
			}

			if(item > PEN_1_40)
				return 1.5;

			return 0.12;
		}

		/********************************************************************************/
		/// <summary>
		/// Gets the width mm.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns></returns>
		public static byte GetWidthMM(byte item)
		{
			try
			{
				// Gives the width in hundredths of a millimeter, rounded by Convert.ToByte:
				// PEN_0_35 gives 35, and an index above PEN_1_40 gives 150.
				return Convert.ToByte(GetWidth(item)*100.0);
			}
			catch(Exception ex) 
			{
				Globals.AddError(ex);
				return 12; //12/100.0
			}
		}

		/********************************************************************************/
		public string penDescription
		{
			get { return mPenDescription; }
		}

		/********************************************************************************/
		public float widthInMM
		{
			get { return mWidthInMM; }
		}
	}
}
