/*
 * Wraps one reference page of an NC tree node. It converts between the page numbers 1 to 6 and the
 * page enum, and finds the opposite page. On construction it copies the page's sizes and its
 * forward and inverse 4x3 matrices. The ray, plane and axis getters then push fixed local points
 * through the forward matrix, so a page must have been found before any of them is called.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using MCppLink;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using DevComponents.DotNetBar;

namespace BeaverDll.Common
{
	public class FormularCut
	{
		double mdLx;
		double mdWy;
		double mdHz;

		/// <summary>
		/// Numbers 1 to 6 select a side page; any other number, including 0, falls back to the axis
		/// page.
		/// </summary>
		static public ePageTypes Page(int num)
		{
			ePageTypes pt = ePageTypes.axis;

			switch (num)
			{
				case 1: pt = ePageTypes.left_1; break;
				case 2: pt = ePageTypes.bottom_2; break;
				case 3: pt = ePageTypes.right_3; break;
				case 4: pt = ePageTypes.top_4; break;
				case 5: pt = ePageTypes.front_5; break;
				case 6: pt = ePageTypes.back_6; break;
				default:
					break;
			}

			return pt;
		}
		
		/// <summary>
		/// Inverse of Page for the six side pages; axis and any other value give 0, which Page
		/// turns back into axis.
		/// </summary>
		static public int Number(ePageTypes page)
		{
			int number = 0;
			switch (page)
			{
				case ePageTypes.left_1: number = 1; break;
				case ePageTypes.bottom_2: number = 2; break;
				case ePageTypes.right_3: number = 3; break;
				case ePageTypes.top_4: number = 4; break;
				case ePageTypes.front_5: number = 5; break;
				case ePageTypes.back_6: number = 6; break;
				default: break;
			}
			
			return number;
		}

		/// <summary>
		/// Pages 1 to 4 form a ring where the opposite page is two steps on, wrapping past 4:
		/// 1-&gt;3, 2-&gt;4, 3-&gt;5-&gt;1, 4-&gt;6-&gt;2. Pages 5 and 6 swap: 5-&gt;6,
		/// 6-&gt;7-&gt;5.
		/// </summary>
		static public int GetOpposide(int pageNum)
		{
			//Gegenüberliegende Seite die anhand der pageNum ermittelt wird.
			int iGegenseite = 0;
			if (pageNum < 5)
			{
				iGegenseite = pageNum + 2;
				if (iGegenseite > 4) { iGegenseite -= 4; }
			}
			else
			{
				iGegenseite = pageNum + 1;
				if (iGegenseite > 6) { iGegenseite = 5; }
			}
			return iGegenseite;
		}

		/// <summary>
		/// Stays -1 when the tree returns no reference page, which also leaves both matrices null.
		/// </summary>
		int mID = -1;
		ePageTypes mPage;
		Matrix43 mat;
		Matrix43 matInv;
		
		/// <summary>
		/// The axis page of the node.
		/// </summary>
		public FormularCut(NCTreeStructW ncTree, int id)
			: this(ncTree, id, ePageTypes.axis)
		{
		}

		public FormularCut(NCTreeStructW ncTree, int id, ePageTypes page)
		{
			// The axis page is requested as number 0, because Number maps axis to 0.
			NodeRefpageW refpage = ncTree.NODE_GetReferencePageTrans(id, Number(page));
			if (refpage != null)
			{
				mPage = page;
				mID = id;
				mdLx = refpage.mLx;
				mdWy = refpage.mWy;
				mdHz = refpage.mHz;

				// Built element by element, rows 1 to 4 and columns 1 to 3, so the managed matrix
				// holds the values read at construction.
				mat = new Matrix43(refpage.mpMatrix.Get11(), refpage.mpMatrix.Get12(), refpage.mpMatrix.Get13(),
									refpage.mpMatrix.Get21(), refpage.mpMatrix.Get22(), refpage.mpMatrix.Get23(),
									refpage.mpMatrix.Get31(), refpage.mpMatrix.Get32(), refpage.mpMatrix.Get33(),
									refpage.mpMatrix.Get41(), refpage.mpMatrix.Get42(), refpage.mpMatrix.Get43());

				matInv = new Matrix43(refpage.mpMatrixInv.Get11(), refpage.mpMatrixInv.Get12(), refpage.mpMatrixInv.Get13(),
									refpage.mpMatrixInv.Get21(), refpage.mpMatrixInv.Get22(), refpage.mpMatrixInv.Get23(),
									refpage.mpMatrixInv.Get31(), refpage.mpMatrixInv.Get32(), refpage.mpMatrixInv.Get33(),
									refpage.mpMatrixInv.Get41(), refpage.mpMatrixInv.Get42(), refpage.mpMatrixInv.Get43());
			}
		}
		public FormularCut(NCTreeStructW ncTree, int id, ePageTypes page, double h)
		{
			NodeRefpageW refpage = ncTree.NODE_GetReferencePageTrans(id, Number(page));
			if (refpage != null)
			{
				mPage = page;
				mID = id;
				mdLx = refpage.mLx; 
				// Zero sizes are replaced here, width by 1 and height by the caller's h; the
				// constructor above keeps zeros.
				mdWy = refpage.mWy; if (mdWy == 0) { mdWy = 1; }
				mdHz = refpage.mHz; if (mdHz == 0) { mdHz = h; }

				mat = new Matrix43(refpage.mpMatrix.Get11(), refpage.mpMatrix.Get12(), refpage.mpMatrix.Get13(), 
									refpage.mpMatrix.Get21(), refpage.mpMatrix.Get22(), refpage.mpMatrix.Get23(), 
									refpage.mpMatrix.Get31(), refpage.mpMatrix.Get32(), refpage.mpMatrix.Get33(), 
									refpage.mpMatrix.Get41(), refpage.mpMatrix.Get42(), refpage.mpMatrix.Get43());

				matInv = new Matrix43(refpage.mpMatrixInv.Get11(), refpage.mpMatrixInv.Get12(), refpage.mpMatrixInv.Get13(),
									refpage.mpMatrixInv.Get21(), refpage.mpMatrixInv.Get22(), refpage.mpMatrixInv.Get23(),
									refpage.mpMatrixInv.Get31(), refpage.mpMatrixInv.Get32(), refpage.mpMatrixInv.Get33(),
									refpage.mpMatrixInv.Get41(), refpage.mpMatrixInv.Get42(), refpage.mpMatrixInv.Get43());
			}
		}
		
		public EqRay GetVertialRay()
		{
			// Runs from the page origin towards the image of local point (0,0,1), one unit along
			// local Z.
			EqRay ray = new EqRay(mat.MultPoint(new VecXYZ()), mat.MultPoint(new VecXYZ(0, 0, 1)));
			return ray;
		}

		public EqRay GetHorizontalRay()
		{
			EqRay ray = new EqRay(mat.MultPoint(new VecXYZ()), mat.MultPoint(new VecXYZ(0, 1, 0)));
			return ray;
		}

		public EqPlane GetPlaneXY(double dDistanceZ = 0)
		{
			// The point lies dDistanceZ along local Z, and the normal goes through MultNormal
			// rather than MultPoint; the XZ and YZ variants follow the same pattern.
			EqPlane p = new EqPlane(mat.MultPoint(new VecXYZ(0, 0, dDistanceZ)), mat.MultNormal(new VecXYZ(0, 0, 1)));
			return p;
		}

		public EqPlane GetPlaneXZ(double dDistanceY)
		{
			EqPlane p = new EqPlane(mat.MultPoint(new VecXYZ(0, dDistanceY, 0)), mat.MultNormal(new VecXYZ(0, 1, 0)));
			return p;
		}

		public EqPlane GetPlaneYZ(double dDistanceX)
		{
			EqPlane p = new EqPlane(mat.MultPoint(new VecXYZ(dDistanceX, 0, 0)), mat.MultNormal(new VecXYZ(1, 0, 0)));
			return p;
		}

		public EqRay GetAxis()
		{
			// Spans the full page length, from the local origin to (mdLx,0,0): with mdLx 500 the
			// ray ends 500 units along local X.
			EqRay ray = new EqRay(mat.MultPoint(new VecXYZ()), mat.MultPoint(new VecXYZ(mdLx, 0, 0)));
			return ray;
		}

		public EqRay GetAxis(double dy, double dz = 0)
		{
			EqRay ray = new EqRay(mat.MultPoint(new VecXYZ(0, dy, dz)), mat.MultPoint(new VecXYZ(mdLx, dy, dz)));
			return ray;
		}

		public double sizeY { get { return mdWy; } }
		public double sizeZ { get { return mdHz; } }
		public double sizeX { get { return mdLx; } }

		public Matrix43 matrix { get { return mat; } }
		public Matrix43 matrixInvers { get { return matInv; } }

		public int id { get { return mID; } }
		public ePageTypes page { get { return mPage; } }
	}
}
