/*
 * Wraps a GDI+ font with the ascent, descent and height values derived from its font family, and
 * draws aligned, scaled and rotated text at a point. InitD2DFontdata fills the metrics and the
 * shared StringFormat, and DrawText and the scale helpers depend on them. These fields are not
 * serialized, so a deserialized instance needs InitD2DFontdata called again. In DrawText,
 * GetTranslationVector sets the alignment on mStrFormat and returns an offset in font units.
 * DrawText then scales that offset by the zoom factor and builds the transform for the draw call.
 */
using BeaverDll.Common;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace BeaverDll.View2D
{
	/// <summary>
	/// Only mFont and mName are serialized; the metrics and the string format come back empty.
	/// </summary>
	[Serializable()]
	public class D2DFont
	{
		/// <summary>
		/// Gdi+ 字体
		/// </summary>
		public Font mFont;
		/// <summary>
		/// 字体名称
		/// </summary>
		public string mName;
		/// <summary>
		/// 字高(m)
		/// </summary>
		[NonSerialized]
		public float mHeightM;
		/// <summary>
		/// 下伸出
		/// </summary>
		[NonSerialized]
		public float mcyDescent;

		/// <summary>
		/// 上伸出
		/// </summary>
		[NonSerialized]
		private float mcyAscent;

		/// <summary>
		/// 文字位置对齐方式
		/// </summary>
		[NonSerialized]
		private StringFormat mStrFormat;

		/// <summary>
		/// 构造函数
		/// </summary>
		public D2DFont(Font font, string name)
		{
			mFont = font;
			mName = name;
			InitD2DFontdata();
		}

		/// <summary>
		/// Builds a font in another GraphicsUnit but copies the metrics instead of recomputing
		/// them. It shares the same StringFormat object, so alignment or tab stops set on one
		/// instance also affect the other.
		/// </summary>
		public D2DFont(D2DFont f, GraphicsUnit g)
		{
			mFont = new Font(f.mFont.Name, f.mFont.Size, f.mFont.Style, g);
			mName = (string)f.mName.Clone();
			mStrFormat = f.mStrFormat;
			mHeightM = f.mHeightM;
			mcyAscent = f.mcyAscent;
			mcyDescent = f.mcyDescent;
		}

		public D2DFont Clone()
		{
			// The throwaway font only satisfies the constructor; every field is then overwritten.
			// mName takes the font's name rather than this.mName, and the StringFormat reference
			// is shared.
			D2DFont d = new D2DFont(new Font(FontFamily.GenericSerif, 5f), "");
			d.mcyAscent = this.mcyAscent;
			d.mcyDescent = this.mcyDescent;
			d.mHeightM = this.mHeightM;
			d.mName = this.mFont.Name;
			d.mStrFormat = this.mStrFormat;
			d.mFont = new Font(this.mFont.FontFamily, this.mFont.Size, this.mFont.Style, this.mFont.Unit, this.mFont.GdiCharSet, this.mFont.GdiVerticalFont);
			return d;
		}
		/// <summary>
		/// 初始化D2D字体序列化数据
		/// </summary>
		public void InitD2DFontdata()
		{
			mStrFormat = new StringFormat();
			//所有的绘图都可以使用此初始化数据
				float f01 = mFont.Height;
				// Ascent and descent are the font height split by the family's design-unit ratios.
				// For example, line spacing 2000, cell ascent 1600, cell descent 400 and height 20
				// give 16 and 4.
				int ls = mFont.FontFamily.GetLineSpacing(mFont.Style);
				int lsc = mFont.FontFamily.GetCellAscent(mFont.Style);
				int lsd = mFont.FontFamily.GetCellDescent(mFont.Style);
				mHeightM = mFont.Size * 0.02541045f * 0.01f;
				mcyAscent = f01 * lsc / ls;
				mcyDescent = f01 * lsd / ls;

		}

		/// <summary>
		/// 获得文字平移向量
		/// </summary>
		private VecXY GetTranslationVector(eTextPlacePoint TPoint)
		{
			// Each case sets the alignment on the shared mStrFormat and returns an offset.
			// Horizontally, the text moves a quarter of the ascent outward for left and right
			// placement; vertically, the offset is a multiple of the descent. Unlisted values
			// return null.
			switch (TPoint)
			{
				case eTextPlacePoint.bottom_left:
					mStrFormat.Alignment = StringAlignment.Near;
					mStrFormat.LineAlignment = StringAlignment.Far;
					return new VecXY(-mcyAscent * 0.25f, mcyDescent * 1.625f);
				case eTextPlacePoint.bottom_rigth:
					mStrFormat.Alignment = StringAlignment.Far;
					mStrFormat.LineAlignment = StringAlignment.Far;
					return new VecXY(mcyAscent * 0.25f, mcyDescent * 1.625f);
				case eTextPlacePoint.bottom_center:
					mStrFormat.Alignment = StringAlignment.Center;
					mStrFormat.LineAlignment = StringAlignment.Far;
					return new VecXY(0.0f, mcyDescent * 1.625f);
				case eTextPlacePoint.top_left:
					mStrFormat.Alignment = StringAlignment.Near;
					mStrFormat.LineAlignment = StringAlignment.Near;
					return new VecXY(-mcyAscent * 0.25f, -mcyDescent * 0.75f);
				case eTextPlacePoint.top_rigth:
					mStrFormat.Alignment = StringAlignment.Far;
					mStrFormat.LineAlignment = StringAlignment.Near;
					return new VecXY(mcyAscent * 0.25f, -mcyDescent * 0.75f);
				case eTextPlacePoint.top_center:
					mStrFormat.Alignment = StringAlignment.Center;
					mStrFormat.LineAlignment = StringAlignment.Near;
					return new VecXY(0.0f, -mcyDescent * 0.75f);
				case eTextPlacePoint.center_left:
					mStrFormat.Alignment = StringAlignment.Near;
					mStrFormat.LineAlignment = StringAlignment.Center;
					return new VecXY(-mcyAscent * 0.25f, mcyDescent * 0.375f);
				case eTextPlacePoint.center_rigth:
					mStrFormat.Alignment = StringAlignment.Far;
					mStrFormat.LineAlignment = StringAlignment.Center;
					return new VecXY(mcyAscent * 0.25f, mcyDescent * 0.375f);
				case eTextPlacePoint.center:
				case eTextPlacePoint.center_center:
					mStrFormat.Alignment = StringAlignment.Center;
					mStrFormat.LineAlignment = StringAlignment.Center;
					return new VecXY(0.0f, mcyDescent * 0.375f);
				default:
					return null;
			}
		}

		/// <summary>
		/// 由图形设备绘制文字
		/// </summary>
		public void DrawText(Graphics g, string text, eTextPlacePoint Pt, Brush brush, PointF P, float angle, float zoom)
		{
			GraphicsState state = null;
			try
			{
				// The scale maps font units to device pixels through the vertical DPI and zoom,
				// divided by the ascent-minus-descent span used by Scal.
				float scal = (mFont.Size * g.DpiY) * zoom * 0.01f / (mcyAscent - mcyDescent);
				// The graphics state is saved so the finally block restores the caller's transform
				// even if drawing throws.
				state = g.Save();
				//位置变换
				Matrix mat = g.Transform;
				VecXY tl = GetTranslationVector(Pt);
				// The scale, the offset translation and then the rotation about P are all appended
				// after the current transform. Because the offset is scaled before the rotation,
				// placement stays anchored at P.
				mat.Scale(scal, scal, MatrixOrder.Append);
				mat.Translate(P.X + tl.fX * scal, P.Y + tl.fY * scal, MatrixOrder.Append);
				if (angle != 0.0f)
				{
					mat.RotateAt(-angle, P, MatrixOrder.Append);
				}
				//中间有tab链的情况
				if(text.Contains("\t"))
				{
					// Tab stops are spaced four font sizes apart, one per gap between non-empty
					// pieces. With a leading tab and a single piece, the first offset covers the
					// non-text characters; for example, "\t\tAB" has 4 − 2 = 2 such characters,
					// giving an offset of 2f.
					float f = mFont.Size * 4;//跳格距离统一跳4个
					string[] strs = text.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
					float[] ss;
					if (strs.Length > 1)
					{
						ss = new float[strs.Length - 1];
						for (int i = 0; i != ss.Length; i++)
						{
							ss[i] = f;
						}
					}
					else
					{
						ss = new float[1];
					}
					if (text.StartsWith("\t"))
					{
						if (strs.Length > 1)
						{
							mStrFormat.SetTabStops(0, ss);
						}
						else
						{//为了做到向左对齐
							mStrFormat.SetTabStops(f * (text.Length - (strs.Length > 0 ? strs[0].Length : 0)), ss);
						}
					}
					else
					{
						mStrFormat.SetTabStops(0, ss);
					}

					
				}
				g.Transform = mat;
				//绘图
				g.DrawString(text, mFont, brush, 0.0f, 0.0f, mStrFormat);
				g.Flush();
			}
			finally
			{
				if (state != null)
				{
					g.Restore(state);
				}
			}
		}


		/// <summary>
		/// 返回绘制文字的缩放因子
		/// </summary>
		public float Scal
		{
			get
			{
				// The stored height per unit of the ascent-minus-descent span, for callers that
				// size text in model units.
				return mHeightM / (mcyAscent - mcyDescent);
			}
		}

		/// <summary>
		/// 返回文字的空格宽度
		/// </summary>
		public float SpaceX(float DpiX)
		{
			// Half the ascent converted by the same factor as mHeightM and divided by the
			// horizontal DPI.
			return mcyAscent * 0.5f * 0.02541045f / DpiX;
		}

	}
}
