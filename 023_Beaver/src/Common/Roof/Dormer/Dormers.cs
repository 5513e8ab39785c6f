using System;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;
using Beaver.Forms.Roof.Defaults;

namespace Beaver.Common.Roof.Dormer
{
	/// <summary>
	/// dormers of a roof
	/// </summary>
	public class Dormers
	{
		private bool mIsCalledFromDormebex;
		private StringManager mStrMan;

		public Dormers(bool isCalledFromDormebex, StringManager strMan)
		{
			mIsCalledFromDormebex = isCalledFromDormebex;
			mStrMan = strMan;
		}
	
		/// <summary>
		/// Depth of the dormer plan when the style it is built from has no side reference line: the
		/// built-in dormers (DefaultDormersValues) are laid 600 deep.
		/// </summary>
		private const double DORMER_DEPTH = 600;

		/// <summary>
		/// Depth of the two side walls, as DefaultDormersValues gives the built-in dormers.
		/// </summary>
		private const double WALL_DEPTH = 200;

		/// <summary>
		/// Arc dormer: the arc partial on the front line with the verge values of the style's crease
		/// 0; the arc itself (prick, eaves height and overhang) comes from the values.
		/// </summary>
		public RoofStyleW CreateDormerArc(DormersBaseParam values, RoofStyleW dormer)
		{
			try
			{
				if (values == null)
					return null;
				RoofStyleW style = NewStyle(dormer);
				EqRayW front, right, left;
				GetReflines(dormer, values.mdWidth, -1, out front, out right, out left);

				RoofCreaseW a0 = GetCrease0(GetSection(dormer, 0, false));
				RoofPartialBaseW part = a0 == null
					? style.NewPartialRoofArcDormer(front, 50, 20, 0, 0, 0)
					: style.NewPartialRoofArcDormer(front, a0.EavesOverhang, a0.EavesOverhang2, a0.VergeOffset_Ridge, a0.VergeOffset_Right, a0.VergeArt);
				if (part == null)
					return null;
				WingArcParamW wing = part.WingArcParam;
				if (wing != null)
				{
					wing.EavesHeight = values.mdArcEavesHeight;
					wing.EavesOverhang = values.mdArcEavesOverhang;
					wing.Prick = values.mdArcPrick;
				}
				SetWalls(style, values);
				return style;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Bat dormer: the bat partial on the front line with the creases of the style; the wings
		/// take width, segments and support from the values, as ReadXmlDormers builds it.
		/// </summary>
		public RoofStyleW CreateDormerBat(DormersBaseParam values, RoofStyleW dormer)
		{
			try
			{
				if (values == null)
					return null;
				RoofStyleW style = NewStyle(dormer);
				EqRayW front, right, left;
				GetReflines(dormer, values.mdWidth, -1, out front, out right, out left);

				RoofPartialBaseW part = style.NewPartialRoofBatDormer(front);
				if (part == null || !CopySection(part.GetRoofSectionLeft(), GetSection(dormer, 0, false)))
					return null;
				WingParamW wing = part.WingParam;
				if (wing != null)
				{
					wing.IsWidthTop = values.mbPenthouseCreateDiffWidth;
					wing.WidthLeft = values.mdBatWingWidth;
					wing.WidthRight = values.mdBatWingWidth;
					wing.SectionWidthTop = values.mdPenthouseRidgeWidth;
					wing.WingLeftIsSupporting = values.mbBatWingsSupporting;
					wing.WingRightIsSupporting = values.mbBatWingsSupporting;
					wing.WingSegment = values.miBatWingsSeg;
				}
				SetWalls(style, values);
				return style;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Hip dormer: a hip on the front line and the two side faces on the side lines, each with
		/// the creases of the style's matching section.
		/// </summary>
		public RoofStyleW CreateDormerHip(DormersBaseParam values, RoofStyleW dormer)
		{
			try
			{
				if (values == null)
					return null;
				RoofStyleW style = NewStyle(dormer);
				EqRayW front, right, left;
				GetReflines(dormer, values.mdWidth, 1, out front, out right, out left);

				RoofPartialBaseW hip = style.NewPartialRoofHip(front);
				if (hip == null || !CopySection(hip.GetRoofSectionLeft(), GetSection(dormer, 0, false)))
					return null;
				if (!NewSides(style, dormer, right, left))
					return null;
				SetWalls(style, values);
				return style;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Saddle dormer: a verge on the front line and the two roof faces on the side lines, each
		/// with the creases of the style's matching section.
		/// </summary>
		public RoofStyleW CreateDormerSaddel(DormersBaseParam values, RoofStyleW dormer)
		{
			try
			{
				if (values == null)
					return null;
				RoofStyleW style = NewStyle(dormer);
				EqRayW front, right, left;
				GetReflines(dormer, values.mdWidth, 1, out front, out right, out left);

				if (NewVerge(style, front, GetSection(dormer, 0, false)) == null)
					return null;
				if (!NewSides(style, dormer, right, left))
					return null;
				SetWalls(style, values);
				return style;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Shed dormer: the sloped face on the front line with the creases of the style, and a verge
		/// on each side line.
		/// </summary>
		public RoofStyleW CreateDormerShed(DormersBaseParam values, RoofStyleW dormer)
		{
			try
			{
				if (values == null)
					return null;
				RoofStyleW style = NewStyle(dormer);
				EqRayW front, right, left;
				GetReflines(dormer, values.mdWidth, 1, out front, out right, out left);

				RoofPartialBaseW shed = style.NewPartialRoofHip(front);
				if (shed == null || !CopySection(shed.GetRoofSectionLeft(), GetSection(dormer, 0, false)))
					return null;
				if (NewVerge(style, right, GetSection(dormer, 1, false)) == null ||
					NewVerge(style, left, GetSection(dormer, 2, false)) == null)
					return null;
				SetWalls(style, values);
				return style;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Trapezoid dormer: the trapezoid partial on the front line with the creases of the style;
		/// the wings take pitch, top width and support from the values, as ReadXmlDormers builds it.
		/// </summary>
		public RoofStyleW CreateDormerTrapezoid(DormersBaseParam values, RoofStyleW dormer)
		{
			try
			{
				if (values == null)
					return null;
				RoofStyleW style = NewStyle(dormer);
				EqRayW front, right, left;
				GetReflines(dormer, values.mdWidth, -1, out front, out right, out left);

				RoofPartialBaseW part = style.NewPartialRoofTrapezDormer(front);
				if (part == null || !CopySection(part.GetRoofSectionLeft(), GetSection(dormer, 0, false)))
					return null;
				WingParamW wing = part.WingParam;
				if (wing != null)
				{
					wing.IsWidthTop = values.mbPenthouseCreateDiffWidth;
					wing.PitchLeft = values.mdTrapezoidWingsPitch;
					wing.PitchRight = values.mdTrapezoidWingsPitch;
					wing.SectionWidthTop = values.mdPenthouseRidgeWidth;
					wing.WingLeftIsSupporting = values.mbTrapezoidWingsSupporting;
					wing.WingRightIsSupporting = values.mbTrapezoidWingsSupporting;
				}
				SetWalls(style, values);
				return style;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Triangle dormer: the triangle partial on the front line with the verge values and creases
		/// of the style; creases 1 and 2 are the wings, whose pitches the wing takes over.
		/// </summary>
		public RoofStyleW CreateDormerTriangle(DormersBaseParam values, RoofStyleW dormer)
		{
			try
			{
				if (values == null)
					return null;
				RoofStyleW style = NewStyle(dormer);
				EqRayW front, right, left;
				GetReflines(dormer, values.mdWidth, -1, out front, out right, out left);

				RoofSectionW sec = GetSection(dormer, 0, false);
				RoofCreaseW a0 = GetCrease0(sec);
				RoofPartialBaseW part = a0 == null
					? style.NewPartialRoofTriangleDormer(front, 0, 0, 0, 0, 0)
					: style.NewPartialRoofTriangleDormer(front, a0.EavesOverhang, a0.EavesOverhang2, a0.VergeOffset_Ridge, a0.VergeOffset_Right, a0.VergeArt);
				if (part == null)
					return null;
				RoofSectionW sNew = part.GetRoofSectionLeft();
				if (!CopySection(sNew, sec))
					return null;
				WingParamW wing = part.WingParam;
				if (wing != null)
				{
					RoofCreaseW newLeft = sNew.GetCrease(1);
					RoofCreaseW newRight = sNew.GetCrease(2);
					RoofPartialBaseW srcPart = dormer != null ? dormer.GetPartialRoof(0) : null;
					WingParamW srcWing = srcPart != null ? srcPart.WingParam : null;
					if (newLeft != null && newRight != null)
					{
						wing.PitchLeft = newLeft.Pitch;
						wing.PitchRight = newRight.Pitch;
					}
					else if (srcWing != null)
					{
						wing.PitchLeft = srcWing.PitchLeft;
						wing.PitchRight = srcWing.PitchRight;
					}
				}
				SetWalls(style, values);
				return style;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// A new, empty dormer style with the two switches the dialog sets on the style it hands in.
		/// </summary>
		private static RoofStyleW NewStyle(RoofStyleW dormer)
		{
			RoofStyleW style = new RoofStyleW();
			if (dormer != null)
			{
				style.WithEavesBreak = dormer.WithEavesBreak;
				style.WindowsHeightFix = dormer.WindowsHeightFix;
			}
			return style;
		}

		/// <summary>
		/// Reference lines of the dormer plan, laid as for the built-in dormers: the front from (0,0)
		/// along x over the dormer width, the right side from the front's end back, the left side
		/// from the back to (0,0). The depth is the length of the left reference line of partial
		/// sidePartial of the style (none: -1), else DORMER_DEPTH.
		/// </summary>
		private static void GetReflines(RoofStyleW dormer, double width, int sidePartial, out EqRayW front, out EqRayW right, out EqRayW left)
		{
			double depth = DORMER_DEPTH;
			RoofSectionW side = sidePartial >= 0 ? GetSection(dormer, sidePartial, false) : null;
			EqRayW sideRef = side != null ? side.GetRefline() : null;
			if (sideRef != null && EqRay.Clone(sideRef).Dir.Length() > 0.1)
				depth = EqRay.Clone(sideRef).Dir.Length();
			front = new EqRayW(0, 0, 0, width, 0, 0);
			right = new EqRayW(width, 0, 0, 0, depth, 0);
			left = new EqRayW(0, depth, 0, 0, -depth, 0);
		}

		private static RoofSectionW GetSection(RoofStyleW dormer, int partial, bool right)
		{
			if (dormer == null || partial >= dormer.CntPartials())
				return null;
			RoofPartialBaseW part = dormer.GetPartialRoof(partial);
			if (part == null)
				return null;
			return right ? part.GetRoofSectionRight() : part.GetRoofSectionLeft();
		}

		private static RoofCreaseW GetCrease0(RoofSectionW sec)
		{
			if (sec == null || sec.CntCreases() < 1)
				return null;
			return sec.GetCrease(0);
		}

		/// <summary>
		/// The new section gets a crease and then the creases of the style's section, as
		/// ReadXmlDormers rebuilds a dormer; without a source it keeps the new crease.
		/// </summary>
		private static bool CopySection(RoofSectionW dest, RoofSectionW src)
		{
			if (dest == null)
				return false;
			dest.NewCrease();
			return src == null || dest.CopyCrease(src, true);
		}

		/// <summary>
		/// A verge on refline with overhangs and verge offsets of the style's verge crease; without
		/// one with the overhangs of the built-in dormers.
		/// </summary>
		private static RoofPartialBaseW NewVerge(RoofStyleW style, EqRayW refline, RoofSectionW src)
		{
			RoofCreaseW a0 = GetCrease0(src);
			if (a0 == null)
				return style.NewPartialRoofVerge(refline, 50, 10, -1);
			return style.NewPartialRoofVerge(refline, a0.EavesOverhang, a0.EavesOverhang2, -1, a0.VergeOffset_Ridge, a0.VergeOffset_Right, a0.VergeArt);
		}

		/// <summary>
		/// The two side faces (partial 1 of the hip and saddle dormer) on the right and left side
		/// lines, each with the creases of the style's matching section.
		/// </summary>
		private static bool NewSides(RoofStyleW style, RoofStyleW dormer, EqRayW right, EqRayW left)
		{
			RoofPartialBaseW ex = style.NewPartialRoofEx(right, left);
			return ex != null
				&& CopySection(ex.GetRoofSectionLeft(), GetSection(dormer, 1, false))
				&& CopySection(ex.GetRoofSectionRight(), GetSection(dormer, 1, true));
		}

		/// <summary>
		/// The three dormer walls (left side, front, right side) as DefaultDormersValues lays them,
		/// over the dormer width and with the wall settings of the values.
		/// </summary>
		private static void SetWalls(RoofStyleW style, DormersBaseParam values)
		{
			style.NewWall(values.mdWallWidth, 0, WALL_DEPTH, 0, 0);
			style.NewWall(values.mdWallWidth, 0, 0, values.mdWidth, 0);
			style.NewWall(values.mdWallWidth, values.mdWidth, 0, values.mdWidth, WALL_DEPTH);
			style.SetWallInfo(values.mdWallHeight, values.mdWallWidth, values.mbWallInfPur, values.mbCreateWalls, values.mbCreateWalls);
		}

		public static NCTreeStructW CreateRoofStyleForAdjustment(MDIParent mdi, ref RoofStyleW roofBase)
		{
			return null;
		}

		/// <summary>
		/// Höhe der Zwischenpfette der Dachseite crease (die Vorgabedachstile der Gauben haben eine)
		/// </summary>
		public static void setInfPurlin(RoofCreaseW crease, int index, double value)
		{
			if (crease == null || index != 0)
				return;
			RoofPurlinW purlin = crease.GetInfPurlin();
			if (purlin != null)
				purlin.PositionHeight = value;
		}
}
}
