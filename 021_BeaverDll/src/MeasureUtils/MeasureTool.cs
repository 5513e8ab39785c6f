/*
 * Provides static helpers for measurement lines: ordering two base points, turning a length into
 * display text under a MeasureFormatPara, and adjusting a line's endpoints against a reference
 * point. GetText expects the length in metres: it multiplies by 100 before passing it to the
 * format's centimetre conversion and also treats metres as the base in its m_cm branch.
 */
using BeaverDll.Common;
using System;
using System.Globalization;

namespace BeaverDll.MeasureUtils
{/// <summary>
/// 测量辅助库
/// </summary>
	public class MeasureTool
	{
		/// <summary>
		/// 左上点优先定位定标基点：左下和上中点(底部两点，不能偏上)<para></para>
		/// 返回true表示输入点对发生了换位（p1和p2交换），false表示未改变p1、p2の值
		/// </summary>
		public static bool OrientateBasePoints(ref VecXY p1, ref VecXY p2)
		{
			// The 2D overload lifts both points to Z = 0, reuses the 3D ordering and copies the
			// possibly swapped results back.
			VecXYZ p1XYZ = new VecXYZ(p1.X, p1.Y, 0.0);
			VecXYZ p2XYZ = new VecXYZ(p2.X, p2.Y, 0.0);
			bool swapped = OrientateBasePoints(ref p1XYZ, ref p2XYZ);
			p1 = new VecXY(p1XYZ.X, p1XYZ.Y);
			p2 = new VecXY(p2XYZ.X, p2XYZ.Y);
			return swapped;
		}
		/// <summary>
		/// 左上点优先定位定标基点：左下和上中点(底部两点，不能偏上)<para></para>
		/// 返回true表示输入点对发生了换位（p1和p2交换），false表示未改变p1、p2の值
		/// </summary>
		public static bool OrientateBasePoints(ref VecXYZ p1, ref VecXYZ p2)
		{
			// Points are swapped when p2 lies left of p1, or when the X values match within 1e-6
			// and p2 is lower. Afterwards p1 is the leftmost point, and the lower one on a tie.
			double dif = p2.X - p1.X;

			if (Math.Abs(dif) < 0.000001)
			{//X值相同时，比较y值
				if (p2.Y - p1.Y < -0.000001)
				{
					VecXYZ.Exchange(ref p1, ref p2);
					return true;
				}
				return false;
			}
			if (dif < -0.000001)
			{
				VecXYZ.Exchange(ref p1, ref p2);
				return true;
			}

			return false;
		}

		/// <summary>
		/// 获取测量线的测量值
		/// </summary>
		public static bool GetText(MeasureFormatPara para, double dLen, ref string text1, ref string text2)
		{
			try
			{
				text1 = null;
				text2 = null;
				switch (para.mMeasureUnit)
				{
					case eMeasureUnit.m_cm:
						{
							// For example, 1.2347 m gives lenCM 123.47, cm1 123 and a tenth digit
							// cm2 = round(4.7) = 5. From 100 cm up, this becomes text1 "1.23" and
							// text2 "5". Below 100 cm, 0.0567 m gives text1 "5" and text2 "7".
							double rls = Math.Round(dLen, 4);
							double lenCM = rls * 100;
							double cm1 = Math.Floor(lenCM);
							double cm2 = (lenCM - cm1) * 10;
							cm2 = Math.Round(cm2, 0);
							cm2 = Math.Floor(cm2);
							// Rounding can turn a tenth of 9.5 or more into 10. For example, 12.96
							// cm carries to cm1 13 with cm2 0, so no tenth text is produced.
							if (cm2 > 9.999999)
							{
								cm1++;
								cm2 -= 10;
							}

							if (lenCM < 100)
							{
								text1 = Convert.ToString(cm1);
								if (cm2 > 0 && cm2 < 10)
								{
									text2 = Convert.ToString(cm2);
								}
							}
							else
							{
								double cm = cm1 * 0.01;
								cm = Math.Floor(cm);
								// cm1 keeps only the centimetres past whole metres, and is padded
								// to two digits. For example, 105 becomes "1.05" and 200 becomes
								// "2.00".
								cm1 = cm1 - (100 * cm);
								cm1 = Math.Floor(cm1);
								text1 = Convert.ToString(cm);
								if (cm1 > 0)
								{
									text1 = text1 + ".";
									if (cm1 < 10)
									{
										text1 = text1 + "0";
									}
									text1 = text1 + Convert.ToString(cm1);
								}
								else
								{
									text1 = text1 + ".00";
								}
								if (cm2 > 0 && cm2 < 10)
								{
									text2 = Convert.ToString(cm2);
								}
							}
						}
						break;
					case eMeasureUnit.inch_foot:
						{
							// inch_foot has no case in ConvertUnitFromCM87, so the value stays in
							// centimetres. Feet and inches are therefore split by 30.48 and 2.54
							// here. For example, 0.4 m gives 40 cm, which is 1 foot plus 3 inches
							// with 1.90 cm left over. At a denominator of 2, 1.90 / 1.27 truncates
							// to 1, giving 1' 3 1/2".
							double inch = para.ConvertUnitFromCM87(dLen * 100);
							int foot = (int)(inch / 30.48);
							double ls = inch - foot * 30.48;
							int inch1 = (int)(ls / 2.54);
							//考虑分数
							int val1 = (int)((ls - inch1 * 2.54) / (2.54 / para.mDecimalInchFoot));
							string str1 = "";
							if (foot != 0)
							{
								str1 = foot.ToString() + "' ";
							}
							string str2 = "";
							if (val1 != 0)
							{
								str2 = " " + val1.ToString() + "/" + para.mDecimalInchFoot.ToString();
							}
							text1 = str1 + inch1.ToString() + str2 + "\"";
						}
						break;
					default:
						{
							// Architectural style pads to the fixed decimal count and plain style
							// drops trailing zeros; for example, 1.5 with two places gives "1.50"
							// versus "1.5". Both use the current culture's separator. A negative
							// decimal count makes Math.Round throw, which the catch turns into
							// false.
							double ratio = Math.Round(para.ConvertUnitFromCM87(dLen * 100), para.mDecimalPlaces);
							if (para.mArchitectMeasure)
							{
								text1 = ratio.ToString("F" + para.mDecimalPlaces.ToString(), NumberFormatInfo.CurrentInfo);
							}
							else
							{
								text1 = ratio.ToString(NumberFormatInfo.CurrentInfo);
							}

						}
						break;
				}
				if (text1 == null) return false;
				return true;
			}
			catch (Exception exp)
			{
				Common.Globals.AddError(exp);
				return false;
			}
		}

		/// <summary>
		/// 构成测量线, 使测量线起点基点最远, 返回测量线是否发生交换
		/// <para>如果 基点NullExt不存在,则根据起点终点位置进行排序:</para>
		/// <para>以左下为起点优先(OrientateBasePoints),上中为次选点,存在交换时返回true</para>
		/// </summary>
		public static bool ArrangeMeasureLineNullExt(ref VecXY LineP1, ref VecXY LineP2, ref VecXY NullExt)
		{
			return ArrangeMeasureLineNullExt(ref LineP1, ref LineP2, ref NullExt, true);
		}
		/// <summary>
		/// 构成测量线, 使测量线起点基点最远, 返回测量线是否发生交换
		/// <para>如果 基点NullExt不存在,则根据起点终点位置进行排序:</para>
		/// <para>bSwitchStartPointIfNullExtOutOfP2为True时以左下为起点优先(OrientateBasePoints),上中为次选点,存在交换时返回true</para>
		/// </summary>
		public static bool ArrangeMeasureLineNullExt(ref VecXY LineP1, ref VecXY LineP2, ref VecXY NullExt, bool bSwitchStartPointIfNullExtOutOfP2)
		{
			VecXY normal = LineP2 - LineP1;
			// A lambda below 0 or above the segment length is treated as NullExt's foot point,
			// tnull, lying outside LineP1–LineP2.
			double lambda = VecXY.GetLambdaSounder(LineP1, LineP2, NullExt);
			VecXY tnull = VecXY.SounderPoint(NullExt, LineP1, LineP2);
			if (lambda < 0 || lambda > (double)normal.Length())
			{//基点在测量线之外时调整, 否则不用调整顺序
				// The endpoint nearer the foot is replaced by it, which stretches the line to
				// reach the reference point. When LineP2 is replaced and the flag is set, the
				// points are exchanged so the foot becomes the start.
				if (tnull.GetDistanceTo(LineP1) < tnull.GetDistanceTo(LineP2))
				{
					LineP1 = new VecXY(tnull);
				}
				else
				{
					LineP2 = new VecXY(tnull);
					if (bSwitchStartPointIfNullExtOutOfP2)
					{
						VecXY.Exchange(ref LineP1, ref LineP2);
					}
				}
				// True is returned whenever an endpoint was replaced, even when no exchange
				// happened.
				return true;
			}
			return false;
		}
	}
}
