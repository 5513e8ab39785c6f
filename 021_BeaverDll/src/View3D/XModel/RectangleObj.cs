/*
 * Holds a 3D rectangle marker at one point, stored as the P of an EqPlane, with a pixel cross
 * length and a colour, and builds from it either a device render object or a projected 2D
 * rectangle. Each builder returns null unless the box type is box_running_rectangle, and logs any
 * exception via Globals.AddError.
 */
namespace BeaverDll.View3D.XModel
{
	using BeaverDll.Common;
	using BeaverDll.View3D.XDevice;
	using BeaverDll.View2D;

	using System;
	using System.Drawing;
	/// <summary>
	/// Rectangle marker in the 3D view.
	/// </summary>
	public class RectangleObj : MBaseObj
	{
		private int mCrossLengthInPixel = 12;


        private System.Drawing.Color mColor = System.Drawing.Color.Red;

        public RectangleObj(BeaverDll.Common.VecXYZ point)
		{
            mBoxTyp = eBoxTypes.box_running_rectangle;

			mIdentPoint = new EqPlane(point, new VecXYZ());
		}

        public RectangleObj(BeaverDll.Common.VecXYZ point, System.Drawing.Color color)
        {
            mBoxTyp = eBoxTypes.box_running_rectangle;

            mIdentPoint = new EqPlane(point, new VecXYZ());

            mColor = color;
        }

        public override BaseObj CreateD3DSolidDeviceObj(View3D.D3DSolidDevice solidDevice)
		{
			try
			{
				if (mBoxTyp == eBoxTypes.box_running_rectangle)
				{
					RunningRectangleObj t = new RunningRectangleObj(solidDevice);
					// Length and material are set only after Create succeeds; otherwise the method
					// returns null.
					if (t.Create(this))
					{
						t.mCrossLengthInPixel = this.mCrossLengthInPixel;
						t.mMaterialItem = solidDevice.GetBoxMaterialItem(mColor);
						return t;
					}
				}

			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return null;
			}

			return null;
		}


		public override Obj2D CreateObj2D(BeaverDll.Common.Matrix43 matrix3dTo2d)
		{
			try
			{
				if (mBoxTyp == eBoxTypes.box_running_rectangle)
				{
					VecXYZ pt = matrix3dTo2d.MultPoint(this.mIdentPoint.P);
					// Half the cross length is passed, so the default 12 gives 6 (integer
					// division, 13 also gives 6); the second colour is transparent.
					return new Obj2DRectangle(
							new VecXY(pt.X, pt.Y),
							mCrossLengthInPixel / 2,
							mColor,
							Color.Transparent
							);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return null;
			}

			return null;
		}



		public int crossLengthInPixel
		{
			get { return mCrossLengthInPixel; }
			set { mCrossLengthInPixel = value; }
		}
	}

	
}
