/*
 * Draws text in GDI+ at a physical height in millimetres. It does this by scaling the font from
 * its ascent and descent metrics and the device's vertical DPI. Each D2DTextMM pairs a font with a
 * target height, and InitObject caches the font's ascent and descent. GetScal turns those into a
 * scale factor for a given Graphics and stores a pixel height as a side effect. The instance
 * DrawText chains getScalMatrix, GetTranslationVector and an optional rotation into one transform.
 * The static DrawText instead stretches text to fill a rectangle, and InitNormTextTable builds the
 * nine standard heights into a D2DTextMMCollection.
 */
using Dradeno.Logging;
using BeaverDll.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace BeaverDll.View2D
{
	public class D2DTextMM
	{
		/// <summary>
		/// Indices into the collection from InitNormTextTable, in the same order as its array, so
		/// TEXT_3_5 (3) selects the 3.5 mm entry.
		/// </summary>
		public const byte TEXT_1_2 = 0;
		public const byte TEXT_1_8 = 1;
		public const byte TEXT_2_5 = 2;
		public const byte TEXT_3_5 = 3;
		public const byte TEXT_5_0 = 4;
		public const byte TEXT_7_0 = 5;
		public const byte TEXT_10_0 = 6;
		public const byte TEXT_14_0 = 7;
		public const byte TEXT_20_0 = 8;

		private Font mFont;
		/// <summary>
		/// Overwritten by every GetScal call; GetTranslationVector and GetPlacePointMatrix read it,
		/// so they see the default 10 until GetScal has run for the current Graphics.
		/// </summary>
		private float mHeightInPixel = 10f;
		private float mHeightInMM = 2f;
		private float mDescentInMM;
		private bool mDoubleDescent;

		/// <summary>
		/// Shared by every DrawText call on this instance, so tab stops set for one string stay set
		/// for later strings.
		/// </summary>
		public StringFormat mStrFormat = new StringFormat();

		private float mcyAscent = 4;
		private float mcyDescent = 1;

		private string mTextDescription = "(no default Msg-Text)";

		public D2DTextMM(Font font, float heightMM, bool doubleDescent)
		{
			// Parsing the float's own text gives a double of 2.5 rather than the float's binary
			// expansion (1.2f would widen to 1.2000000476...), so the description shows the short
			// value.
			double sizeDouble = Double.Parse(heightMM.ToString());
			InitObject(font, heightMM, doubleDescent, BeaverDll.Common.doubleObj.ConvertToText(sizeDouble, 1) + " mm");
		}

		public D2DTextMM(Font font, float heightMM, bool doubleDescent, string textDescription)
		{
			InitObject(font, heightMM, doubleDescent, textDescription);
		}

		public void InitObject(Font font, float heightMM, bool doubleDescent, string textDescription)
		{
			mHeightInMM = heightMM;
			mStrFormat.Alignment = StringAlignment.Center;
			mDoubleDescent = doubleDescent;
			mTextDescription = textDescription;
			mFont = font;

			float emHeight = font.GetHeight();
			int lineSpacing = font.FontFamily.GetLineSpacing(font.Style);
			int cellAscent = font.FontFamily.GetCellAscent(font.Style);
			int cellDescent = font.FontFamily.GetCellDescent(font.Style);

			// Ascent and descent are the design-unit fractions of line spacing applied to
			// GetHeight; e.g. height 12, ascent 1600, descent 400, spacing 2000 gives 9.6 and 2.4.
			mcyAscent = (emHeight * cellAscent) / lineSpacing;
			mcyDescent = (emHeight * cellDescent) / lineSpacing;
			// The same descent fraction, applied to the target height in millimetres instead of
			// the font height.
			mDescentInMM = (mHeightInMM * cellDescent) / lineSpacing;
		}

		/// <summary>
		/// Logs and returns null if any construction throws, so callers must handle a null table.
		/// </summary>
		public static D2DTextMMCollection InitNormTextTable()
		{
			try
			{
				Font font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
				D2DTextMM[] textItem = new D2DTextMM[]
					{
					new D2DTextMM(font, 1.2f, true, "1,2 mm"),
					new D2DTextMM(font, 1.8f, true, "1,8 mm"),
					new D2DTextMM(font, 2.5f, true, "2,5 mm"),
					new D2DTextMM(font, 3.5f, true, "3,5 mm"),
					new D2DTextMM(font, 5.0f, true, "5,0 mm"),
					new D2DTextMM(font, 7.0f, true, "7,0 mm"),
					new D2DTextMM(font, 10.0f, true, "10,0 mm"),
					new D2DTextMM(font, 14.0f, true, "14,0 mm"),
					new D2DTextMM(font, 20.0f, true, "20,0 mm")};

				D2DTextMMCollection textMM = new D2DTextMMCollection();
				foreach (D2DTextMM t in textItem)
					textMM.Add(t);

				return textMM;
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
                return null;
			}
		}

		public Font textFont
		{
			get { return mFont; }
		}
		public string textDescription
		{
			get { return mTextDescription; }
		}

		public float heightInMM
		{
			get { return mHeightInMM; }
		}

		public float descentInMM
		{
			get { return mDescentInMM; }
		}

		public bool doubleDescent
		{
			get { return mDoubleDescent; }
		}

		public static float GetScalToMM(Graphics g)
		{
			// Millimetres per device pixel vertically; at 96 dpi about 0.2647.
			return 25.41045f / g.DpiY;
		}

		/// <summary>
		/// Ratio of the target millimetre height to the font's own height in millimetres. With
		/// ascent 9.6, descent 2.4, 96 dpi and doubleDescent set, the font height is 7.2 × 0.2647 ≈
		/// 1.906 mm, so a 2.5 mm entry scales by about 1.312. On error it logs and returns 1.
		/// </summary>
		public float GetScal(Graphics g)
		{
			try
			{
				float scal = 1;
				float oneMM = 25.41045f / g.DpiY;
				// Target height in device pixels (2.5 mm at 96 dpi ≈ 9.44), kept for the placement
				// offsets.
				mHeightInPixel = mHeightInMM / oneMM;
				if (mDoubleDescent)
				{
					float heightInPixel = (mcyAscent - mcyDescent) * oneMM;
					scal = mHeightInMM / heightInPixel;
				}
				else
				{
					float heightInPixel = mcyAscent * oneMM;
					scal = mHeightInMM / heightInPixel;
				}
				return scal;
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
                return 1f;
			}
		}

		public void getScalMatrix(float scal, ref System.Drawing.Drawing2D.Matrix mat)
		{
			if (mDoubleDescent)
			{
				// The translate is appended before the scale, so the upward shift is one unscaled
				// descent and then grows with the text.
				mat.Translate(0, -mcyDescent, MatrixOrder.Append);
				mat.Scale(scal, scal, MatrixOrder.Append);
			}
			else
			{
				mat.Scale(scal, scal, MatrixOrder.Append);
			}
		}

		public SizeF TextSize(Graphics g, string text)
		{
			float scal = GetScal(g);
			SizeF size = g.MeasureString(text, mFont);
			return new SizeF(size.Width * scal, size.Height * scal);
		}

		/// <summary>
		/// Stretches text to fill rect: h makes the ascent (or ascent plus descent) match
		/// rect.Height, and w equals h unless the text would overflow. E.g. height 20, ascent 9.6,
		/// descent 2.4 gives h ≈ 1.667; a measured width of 50 becomes 83.3, which exceeds a width
		/// of 60, so w = 1.2.
		/// </summary>
		public static void DrawText(Graphics g, string text, Font font, Brush brush, bool bNoDescent, System.Drawing.RectangleF rect)
		{
			StringFormat strFormat = StringFormat.GenericDefault;
			strFormat.Alignment = StringAlignment.Center;

			float emHeight = font.GetHeight();
			int lineSpacing = font.FontFamily.GetLineSpacing(font.Style);
			int cellAscent = font.FontFamily.GetCellAscent(font.Style);
			int cellDescent = font.FontFamily.GetCellDescent(font.Style);

			float ascent = (emHeight * cellAscent) / lineSpacing;
			float descent = (emHeight * cellDescent) / lineSpacing;

			// prüfe ob Höhe passt
			float w, h;
			if (bNoDescent)
			{
				h = rect.Height / ascent;
				w = h;
			}
			else
			{
				h = rect.Height / (ascent + descent);
				w = h;
			}

			// prüfe, ob Breite passt
			SizeF size = g.MeasureString(text, font);
			if (size.Width * h > rect.Width)
			{
				w = rect.Width / size.Width;
			}

			// A zero or negative rect size gives a non-positive factor, and nothing is drawn.
			if (w > 0 && h > 0)
			{
				// Matrix verändern
				System.Drawing.Drawing2D.GraphicsState save = g.Save();
				System.Drawing.Drawing2D.Matrix mat = g.Transform;

				// translate to baseline and center
				if (bNoDescent)
				{
					// Lifts the text by half a descent before scaling.
					mat.Translate(0, -0.5f * descent, MatrixOrder.Append);
				}
				mat.Scale(w, h, MatrixOrder.Append);
				// Moves the origin to the rect's top centre; with centred alignment, drawing at
				// 0,0 centres the string horizontally.
				mat.Translate(rect.Left + 0.5f * rect.Width, rect.Top, MatrixOrder.Append);

				g.Transform = mat;
				g.DrawString(text, font, brush, 0, 0, strFormat);

				g.Restore(save);
			}
		}

		public void DrawText(Graphics g, string text, Brush brush,
				float x, float y)
		{
			DrawText(g, text, brush, x, y, 0);
		}

		public void DrawText(Graphics g, string text, Brush brush,
				float x, float y, float angleGRAD)
		{
			// Uses zoom 1 and top_left placement, so (x, y) marks the text's top-left corner.
			DrawText(g, 1f, eTextPlacePoint.top_left, text, brush, x, y, angleGRAD);
		}

		/// <summary>
		/// Adds the placement offset to mat and returns the measured size. Widths are in font
		/// units, so they are multiplied by scal; mHeightInPixel is already in device pixels, so
		/// only fZoomFactor applies. top_center needs no shift because centred alignment already
		/// centres on x.
		/// </summary>
		public void GetPlacePointMatrix(Graphics g, float scal, float fZoomFactor, eTextPlacePoint placePoint,
												string text, ref System.Drawing.Drawing2D.Matrix mat, ref SizeF size)
		{
			size = g.MeasureString(text, mFont);
			switch (placePoint)
			{
				case eTextPlacePoint.top_left:
					mat.Translate(size.Width * scal * 0.5f, 0, MatrixOrder.Append);
					break;
				case eTextPlacePoint.top_rigth:
					mat.Translate(-size.Width * scal * 0.5f, 0, MatrixOrder.Append);
					break;
				case eTextPlacePoint.bottom_left:
					mat.Translate(size.Width * scal * 0.5f, -mHeightInPixel * fZoomFactor, MatrixOrder.Append);
					break;
				case eTextPlacePoint.bottom_rigth:
					mat.Translate(-size.Width * scal * 0.5f, -mHeightInPixel * fZoomFactor, MatrixOrder.Append);
					break;
				case eTextPlacePoint.bottom_center:
					mat.Translate(0, -mHeightInPixel * fZoomFactor, MatrixOrder.Append);
					break;
				case eTextPlacePoint.center_left:
					mat.Translate(size.Width * scal * 0.5f, -mHeightInPixel * fZoomFactor * 0.5f, MatrixOrder.Append);
					break;
				case eTextPlacePoint.center_rigth:
					mat.Translate(-size.Width * scal * 0.5f, -mHeightInPixel * fZoomFactor * 0.5f, MatrixOrder.Append);
					break;
				case eTextPlacePoint.center:
				case eTextPlacePoint.center_center:
					mat.Translate(-0, -mHeightInPixel * fZoomFactor * 0.5f, MatrixOrder.Append);
					break;
				case eTextPlacePoint.top_center:
					break;
			}
		}

		/// <summary>
		/// Same offsets as GetPlacePointMatrix, but unscaled, for the caller to scale. Any
		/// placement not listed yields null.
		/// </summary>
		public VecXY GetTranslationVector(SizeF size, eTextPlacePoint placePoint)
		{
			switch (placePoint)
			{
				case eTextPlacePoint.top_left:
					return new VecXY(size.Width * 0.5f, 0);
				case eTextPlacePoint.top_rigth:
					return new VecXY(-size.Width * 0.5f, 0);
				case eTextPlacePoint.bottom_left:
					return new VecXY(size.Width * 0.5f, -mHeightInPixel);
				case eTextPlacePoint.bottom_rigth:
					return new VecXY(-size.Width * 0.5f, -mHeightInPixel);
				case eTextPlacePoint.bottom_center:
					return new VecXY(0, -mHeightInPixel);
				case eTextPlacePoint.top_center:
					return new VecXY();
				case eTextPlacePoint.center_left:
					return new VecXY(size.Width * 0.5f, -mHeightInPixel * 0.5f);
				case eTextPlacePoint.center_rigth:
					return new VecXY(-size.Width * 0.5f, -mHeightInPixel * 0.5f);
				case eTextPlacePoint.center:
				case eTextPlacePoint.center_center:
					return new VecXY(-0, -mHeightInPixel * 0.5f);
			}
			return null;
		}

		public void DrawText(Graphics g, float zoomFac, eTextPlacePoint placePt, string text, Brush brush, float x, float y, float angle)
		{
			System.Drawing.Drawing2D.GraphicsState save = g.Save();
			try
			{
				// Combines the device-dependent millimetre scale with the caller's zoom.
				float scal = GetScal(g) * zoomFac;
				System.Drawing.Drawing2D.Matrix mat = g.Transform;
				getScalMatrix(scal, ref mat);

				SizeF size = g.MeasureString(text, mFont);
				VecXY trans = GetTranslationVector(size, placePt);
				// Mirrors GetPlacePointMatrix: the x offset is in font units and gets scal, while
				// the y offset is already in pixels and gets only zoomFac. With top_left, width 40
				// and scal 1.31, the centred text moves 26.2 right, so its left edge sits at x.
				mat.Translate(x + trans.fX * scal, y + trans.fY * zoomFac, MatrixOrder.Append);
				
				if(angle != 0)
					mat.RotateAt(-angle, new PointF(x, y), MatrixOrder.Append);

				if (text.Contains("\t"))
				{
					// Each tab advances four times the font size.
					float gainWidth = mFont.Size * 4;
					string[] splitText = text.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
					float[] tabStops;

					if (splitText.Length > 1)
					{
						// One stop for each gap between non-empty pieces.
						tabStops = new float[splitText.Length - 1];
						for (int index = 0; index != tabStops.Length; index++)
							tabStops[index] = gainWidth;
					}
					else
					{
						tabStops = new float[1];
					}


					if (text.StartsWith("\t"))
					{
						if (splitText.Length > 1)
						{
							mStrFormat.SetTabStops(0, tabStops);
						}
						else
						{
							// With only one piece, text.Length minus its length counts the tab
							// characters, so "\t\tA" starts its first stop at 2 × gainWidth.
							mStrFormat.SetTabStops(gainWidth * (text.Length - splitText[0].Length), tabStops);
						}
					}
					else
					{
						mStrFormat.SetTabStops(0, tabStops);
					}
				}

				g.Transform = mat;
				g.DrawString(text, mFont, brush, 0, 0, mStrFormat);
				g.Flush();
			}
			catch (Exception ex)
			{
                Globals.AddError(ex);
                return;
			}
			finally
			{
				// Runs even after a logged exception, so the caller's transform is always put
				// back.
				g.Restore(save);
			}
		}


	}

	/// <summary>
	/// Typed list of D2DTextMM; Add skips null items and returns -1 for them.
	/// </summary>
	public class D2DTextMMCollection : System.Collections.CollectionBase
	{
		//-------Add-----------------------------------------------
		public int Add(D2DTextMM obj)
		{
			if (obj != null)
				return List.Add(obj);
			return -1;
		}

		//-------Index---------------------------------------------
		public D2DTextMM this[int i]
		{
			get { return (D2DTextMM)List[i]; }
			set { List[i] = value; }
		}
	}
}
