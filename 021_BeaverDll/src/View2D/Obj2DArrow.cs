/*
 * Draws a line with a filled triangular head at its end point, mP2. The head's length and width
 * are given in pixels and turned into world units by the device on each Draw, so the head keeps
 * its screen size at any zoom.
 */
using BeaverDll.Common;
using System;
using System.Drawing;

namespace BeaverDll.View2D;

public class Obj2DArrow : Line2D
{
	private int mFixLengthInPixel;

	private int mArrowLengthInPixel = 12;

	private int mArrowWidthInPixel = 8;

	public int arrowWidthInPixel
	{
		get
		{
			return mArrowWidthInPixel;
		}
		set
		{
			mArrowWidthInPixel = value;
		}
	}

	public int arrowLengthInPixel
	{
		get
		{
			return mArrowLengthInPixel;
		}
		set
		{
			mArrowLengthInPixel = value;
		}
	}

	public int fixLengthInPixel
	{
		get
		{
			return mFixLengthInPixel;
		}
		set
		{
			mFixLengthInPixel = value;
		}
	}

	public Obj2DArrow(VecXY StartP, VecXY EndP, Color ArrowCol)
		: base(StartP, EndP)
	{
		// Edge and fill share the one colour, and Clone passes mFillColor back into this
		// constructor.
		mEdgeColor = (mFillColor = ArrowCol);
	}

	public override void CopyBaseData(Obj2D baseObj)
	{
		base.CopyBaseData(baseObj);
		if (baseObj is Obj2DArrow)
		{
			Obj2DArrow obj2DArrow = (Obj2DArrow)baseObj;
			mArrowLengthInPixel = obj2DArrow.arrowLengthInPixel;
			mArrowWidthInPixel = obj2DArrow.arrowWidthInPixel;
			mFixLengthInPixel = obj2DArrow.fixLengthInPixel;
		}
	}

	public override Obj2D Clone()
	{
		Obj2DArrow obj2DArrow = new Obj2DArrow(mP1, mP2, mFillColor);
		obj2DArrow.CopyBaseData(this);
		return obj2DArrow;
	}

	public override void Draw(Device2D dev)
	{
		// An arrow whose ends are closer than 1E-06 has no direction for its head, so nothing is
		// drawn.
		if (mP1.GetDistanceTo(mP2) < 1E-06)
		{
			return;
		}
		double headLength = dev.GetWorldDistance(mArrowLengthInPixel);
		// The width value is used as the offset to each side of the line, so the head is twice
		// this wide.
		double headHalfWidth = dev.GetWorldDistance(mArrowWidthInPixel);
		VecXY backDir = mP1 - mP2;
		// Angle of the direction from the tip back to mP1. For example mP1 (0,0) and mP2 (10,0)
		// give backAngle π, and the wings rotate to lie behind the tip.
		double backAngle = Math.Atan2(backDir.Y, backDir.X);
		Matrix43 rotation = Matrix43.RotationZ(Math.Cos(0.0 - backAngle), Math.Sin(0.0 - backAngle));
		VecXYZ wing1Offset = new VecXYZ(headLength, headHalfWidth, 0.0);
		VecXYZ wing2Offset = new VecXYZ(headLength, 0.0 - headHalfWidth, 0.0);
		wing1Offset = rotation.MultNormalNotNormalize(wing1Offset);
		wing2Offset = rotation.MultNormalNotNormalize(wing2Offset);
		VecXY wing1 = new VecXY(mP2.X + wing1Offset.X, mP2.Y + wing1Offset.Y);
		VecXY wing2 = new VecXY(mP2.X + wing2Offset.X, mP2.Y + wing2Offset.Y);
		dev.DrawLine(mP1.X, mP1.Y, mP2.X, mP2.Y);
		dev.FillTriangle(mP2, wing1, wing2);
	}
}
