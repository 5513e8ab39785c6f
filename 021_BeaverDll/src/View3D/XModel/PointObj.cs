/*
 * Holds a 3D point marker, stored as the P of an EqPlane, with a pixel size and a colour, and
 * builds from it either a device render object or a projected 2D point; both builders log any
 * exception via Globals.AddError and return null.
 */
namespace BeaverDll.View3D.XModel
{
	using BeaverDll.Common;
	using BeaverDll.View3D.XDevice;
	using BeaverDll.View2D;

	using System;
	using System.Drawing;
	/// <summary>
	/// Point marker in the 3D view.
	/// </summary>
	public class PointObj : MBaseObj
	{
		private int mSizeInPixel = 4;

		public int sizeInPixel
		{
			get { return mSizeInPixel; }
			set { mSizeInPixel = value; }
		}

		private System.Drawing.Color mColor = System.Drawing.Color.Red;

		public PointObj(BeaverDll.Common.VecXYZ point)
		{
		mBoxTyp = eBoxTypes.box_running_point;

			mIdentPoint = new EqPlane (point,new VecXYZ() );
		}

		public override BaseObj CreateD3DSolidDeviceObj(View3D.D3DSolidDevice solidDevice)
		{
			try
			{
				if (mBoxTyp == eBoxTypes.box_running_point)
				{
					RunningPointObj t = new RunningPointObj(solidDevice);
					// Only a successful Create yields an object; size and material are copied
					// afterwards, so a failed Create falls through to return null.
					if (t.Create(this))
					{
						t.mSizeInPixel = this.mSizeInPixel;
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
				VecXYZ pt = matrix3dTo2d.MultPoint(this.mIdentPoint.P);
				// The 2D point gets twice the pixel size, e.g. 4 gives 8.
				return new Obj2DPoint(pt.X, pt.Y, mSizeInPixel * 2);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return null;
			}

		}

		public Color color
		{
			get { return mColor; }
			set
			{
				mColor = value;
			}
		}
	}

	
}
