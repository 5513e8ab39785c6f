/*
 * Manages a page made of several partial drawing areas on top of the base D2DGraphics device. It
 * reads the parent control's DPI, converts between pixels and meters, and finds which partial lies
 * under a mouse position. Each D2DPartialGraphics in mPartials holds its own objects and
 * transform. TransferPartialsToDevice copies those objects, passed through each partial's matrix,
 * into the layer groups of mTheExtObjs. The layer routines keep mCurrentPartial, mCurrentLayer and
 * the miPartial/miLayer indices in step, and the layer setters work on whatever group
 * SetCurrentPartial last made current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
	public class D2DMultyGraphics : D2DGraphics
	{
		/// <summary>
		/// Dpi of device
		/// </summary>
		double mDpiX = 1.0, mDpiY = 1.0;

		/// <summary>
		/// Paint floor filling colors on graphic presentation 
		/// </summary>
		public bool mbFillColor;

		public bool mbHatching;

		public bool mbWallHatching;

		/// <summary>
		/// Use floor color from material definition for new floors
		/// </summary>
		public bool bColorFromMat;

		/// <summary>
		/// Single Component Drawing mode
		/// </summary>
		public bool mIsSingleCompDrawing;

		/// <summary>
		/// List of partial graphics.
		/// </summary>
		public List<D2DPartialGraphics> mPartials = new List<D2DPartialGraphics>();

		/// <summary>
		/// List of strings used in the alternative title block
		/// </summary>
		public List<List<string>> TitleBlockFreeText = new List<List<string>>();

		/********************************************************************************/
		public D2DMultyGraphics(Control ParentForm, D2DStyleTables NormStyles ) : base(ParentForm, NormStyles)
		{
			// The Graphics object is only needed to read the DPI and is disposed at once; any
			// exception is swallowed and the 1.0 defaults remain.
			try
			{
				var graphics = theDevice.parent.CreateGraphics();
				mDpiX = graphics.DpiX;
				mDpiY = graphics.DpiY;
				graphics.Dispose();
			}
			catch (Exception)
			{
				
			}
		}

		public D2DMultyGraphics(Control ParentForm, D2DStyleTables NormStyles, PageDimension pageDim) : base(ParentForm, NormStyles)
		{
			try
			{
				var graphics = theDevice.parent.CreateGraphics();
				mDpiX = graphics.DpiX;
				mDpiY = graphics.DpiY;
				graphics.Dispose();
				// mPageDim is assigned only after the DPI read has succeeded; if CreateGraphics
				// throws, it keeps its previous value.
				mPageDim = pageDim;
			}
			catch (Exception)
			{

			}
		}

		/********************************************************************************/
		/// <summary>
		/// Find index in title block with value .
		/// </summary>
		public int findTextInTitleBlock(string val)
		{
			try
			{
				// Rows are matched on their first entry only, and the first matching row wins. An
				// empty or null row throws, which ends the whole search with -1 even if a later
				// row would match.
				for (int i = 0; i < TitleBlockFreeText.Count; ++i)
				{
					if (TitleBlockFreeText[i][0].ToString() == val)
						return i;
				}
			}
			catch (Exception)
			{
			}
			return -1;
		}

		/********************************************************************************/
		public D2DPartialGraphics findPartial(int mouseX, int mouseY)
		{
			try
			{
				// Mouse pixels are converted to meters because partial screen rectangles are kept
				// in meters.
				double xmm = XToMeter(mouseX);
				double ymm = YToMeter(mouseY);

				// Starts at 1 because partial 0 is the fallback for points outside every other
				// partial. The first partial in list order whose rectangle holds the point, with a
				// tolerance of 1e-6 m, wins. An empty list makes mPartials[0] throw, and the
				// method returns null.
				int iPartial = 1;
				for (int pc = mPartials.Count; iPartial < pc; ++iPartial)
				{
					D2DPartialGraphics p = mPartials[iPartial];
					if (p.isInside(xmm, ymm, 0.000001))
						return p;
				}

				return mPartials[0];
			}
			catch { return null; }
		}

		/********************************************************************************/
		public void Add( D2DPartialGraphics partial)
		{
			mPartials.Add(partial);
		}

		/********************************************************************************/
		public double dpiX
		{
			get { return mDpiX; }
		}

		/********************************************************************************/
		public double dpiY
		{
			get { return mDpiY; }
		}

		/********************************************************************************/
		public double XToMeter(int x)
		{
			// "0.025410449132323265" is inch in meter
			
			return ((double)x/mDpiX)*(0.025410449132323265);
		}

		/********************************************************************************/
		public double YToMeter(int y)
		{
			// Divides pixels by DPI to get inches, then scales by the constant; for example, 96
			// pixels at 96 dpi give 1 × 0.025410449132323265 m. XToMeter does the same with mDpiX.
			return ((double)y / mDpiY) * (0.025410449132323265);
		}

		/********************************************************************************/
		public int XToPixel(double x)
		{
			// The reverse of XToMeter, but the int cast truncates: 0.0254 m at 96 dpi gives 95.96,
			// which becomes 95.
			return (int)(mDpiX*x/0.025410449132323265);
		}

		/********************************************************************************/
		public int YToPixel(double y)
		{
			return (int)(mDpiY * y / 0.025410449132323265);
		}

		/********************************************************************************/
		public Size GetClientSize()
		{
			// Uses the parent control's full Width and Height, not its ClientSize.
			return new Size(theDevice.parent.Width, theDevice.parent.Height);
		}

		/********************************************************************************/
		public D2DPartialGraphics this[int i]
		{
			get
			{
				// An index out of range is logged through Globals.AddError and yields null instead
				// of throwing.
				try {return mPartials[i];}
				catch(Exception ex) 
				{
					Globals.AddError(ex);
					return null;
				}
			}
		}

		/********************************************************************************/
		public void TransferPartialsToDevice()
		{
			// With one layer group per partial, partial i is written into the first layer of
			// mTheExtObjs[i]. Otherwise all partials are merged into the first layer of
			// mTheExtObjs[0].
			if (mPartials.Count == mTheExtObjs.Count)
			{
				int i = 0;
				foreach (D2DPartialGraphics p in mPartials)
				{
					if (p.mObjs2D != null)
					{
						LayerObjects theObjs = mTheExtObjs[i][0];
						// A locked layer keeps its content, and the index still advances so later
						// partials stay paired with their own groups.
						if (theObjs.Locked) { ++i; continue; }

						// Clearing first means repeated transfers replace the layer content
						// instead of adding to it.
						theObjs.Clear();
						foreach (Obj2D o in p.mObjs2D)
							theObjs.Add(o.TransCoordinates(p.mTransMatrix, p));
					}
					// A partial without an object list leaves its layer untouched but still uses
					// up an index.
					++i;
				}
			}
			else
			{
				LayerObjects theObjs = mTheExtObjs[0][0];
				if (theObjs.Locked) return;

				theObjs.Clear();
				foreach (D2DPartialGraphics p in mPartials)
				{
					if (p != null && p.mObjs2D != null)
						foreach (Obj2D o in p.mObjs2D)
							theObjs.Add(o.TransCoordinates(p.mTransMatrix, p));
				}
			}
		}

		/// <summary>
		/// Delete a box element in the draw list with the given tree id.
		/// </summary>
		/// <param name="treeID">The tree id.</param>
		/// <returns></returns>
		public bool DeleteBoxElement(int treeID)
		{
			// Returns right after Remove, so the enumerator never moves on over the changed list;
			// only the first object with this tree id is removed.
			foreach (Obj2D obj2d in mTheBoxObjs)
			{
				if (obj2d.mTreeID == treeID)
				{
					mTheBoxObjs.Remove(obj2d);
					return true;
				}
			}
			return false;
		}

		/********************************************************************************/
		/** Build a quad over the drawing area, caused by the objects and partials**/
		public Rect2D GetDrawingBox(D2DPartialGraphics g, bool bEnlarge)
		{
			// Bounds start at ±1e16. If no object of g has a box, the result keeps these values,
			// giving left 1e16 and right -1e16.
			RectangleXY box = null;
			double l = 1.0e+16;
			double b = 1.0e+16;
			double r = -1.0e+16;
			double t = -1.0e+16;

			foreach (Obj2D o in theObjs)
			{
				if (o.partialGraphics == g)
				{
					box = o.GetBox();
					if (box != null)
					{
						if (box.Left < l) l = box.Left;
						if (box.Bottom < b) b = box.Bottom;
						if (box.Right > r) r = box.Right;
						if (box.Top > t) t = box.Top;
					}
				}
			}

			// Objects in hidden layers are skipped, and objects of other partials are ignored in
			// both loops.
			foreach (PartialObjects po in mTheExtObjs)
				foreach (LayerObjects lo in po)
					if (lo.Visible)
						foreach (Obj2D o in lo)
							if (o.partialGraphics == g)
							{
								box = o.GetBox();
								if (box != null)
								{
									if (box.Left < l) l = box.Left;
									if (box.Bottom < b) b = box.Bottom;
									if (box.Right > r) r = box.Right;
									if (box.Top > t) t = box.Top;
								}
							}

			Rect2D retval = null;
			if (bEnlarge)
			{
				// The margin grows with the square root of the larger side: a 4 × 9 box gives
				// sqrt(9) × 0.05 = 0.15 on every side.
				double width = Math.Sqrt(Math.Max(r - l, t - b))*.05;

				retval = new Rect2D(new VecXY(l - width, b - width),
												   new VecXY(r + width, t + width));
			}
			else
				retval = new Rect2D(new VecXY(l, b), new VecXY(r, t));

			retval.partialGraphics = g;
			retval.mPenStyle = D2DStyleTables.SOLID_1;
			retval.mPenIndex = 10;

			return retval;
		}

		/********************************************************************************/
		/** Routines for objects**/
		/** Set current layer**/
		public void SetCurrentPartial(int iPartial)
		{
			// A negative index installs a new detached layer as current and leaves the current
			// group unchanged. An index past the end is clamped to the last group.
			if (iPartial < 0) { mCurrentLayer = new LayerObjects(null, 0, false, true); return; }
			else if (iPartial < mTheExtObjs.Count) mTheExtObjs.miPartial = iPartial;
			else mTheExtObjs.miPartial = mTheExtObjs.Count - 1;

			mCurrentPartial = mTheExtObjs[mTheExtObjs.miPartial];
			// The group's remembered layer index is used when it is in range; otherwise the last
			// layer is used.
			if (mCurrentPartial.miLayer < mCurrentPartial.Count)
				mCurrentLayer = mCurrentPartial[mCurrentPartial.miLayer];
			else mCurrentLayer = mCurrentPartial[mCurrentPartial.Count - 1];
		}

		/********************************************************************************/
		public void SetCurrentLayer()
		{
			mCurrentLayer = mCurrentPartial[mCurrentPartial.miLayer];
			// With mbActivePartial set, the layer records which group is active.
			if (mbActivePartial)
				mCurrentLayer.miPartial = mTheExtObjs.miPartial;
		}

		/********************************************************************************/
		public void SetCurrentLayer(int iLayer)
		{
			LayerObjects lay;

			// A negative index selects the first plain layer (TypeNum 0). If there is none,
			// mCurrentLayer and miLayer stay as they were.
			if (iLayer < 0)
			{
				foreach (LayerObjects lo in mCurrentPartial)
					if (lo.TypeNum == 0)
					{
						mCurrentLayer = lo;
						mCurrentPartial.miLayer = mCurrentPartial.IndexOf(lo);
						break;
					}
			}
			else
			{
				lay = mCurrentPartial[iLayer];
				mCurrentLayer = lay;
				mCurrentPartial.miLayer = iLayer;
			}

			if (mbActivePartial)
				mCurrentLayer.miPartial = mTheExtObjs.miPartial;
		}

		/********************************************************************************/
		public bool SetCurrentLayer(string name)
		{
			// Selects the first layer whose name matches exactly; returning false leaves the
			// current layer unchanged.
			foreach (LayerObjects lo in mCurrentPartial)
			{
				if (lo.Name == name)
				{
					mCurrentLayer = lo;
					mCurrentPartial.miLayer = mCurrentPartial.IndexOf(lo);
					if (mbActivePartial)
						mCurrentLayer.miPartial = mTheExtObjs.miPartial;
					return true;
				}
			}
			return false;
		}

		/********************************************************************************/
		public LayerObjects CreateInternLayer(string name, int typeNum)
		{
			// Returns the new layer only when no internal layer of this type exists. Otherwise it
			// returns null and changes nothing, whereas SetInternLayer hands back the existing
			// layer.
			LayerObjects lay = mCurrentPartial.GetInternLayer(typeNum);
			if (lay == null)
			{
				lay = new LayerObjects(name, typeNum, true, false);
				mCurrentPartial.Add(lay);
				return lay;
			}
			return null;
		}

		/********************************************************************************/
		public LayerObjects SetInternLayer(string name, int typeNum)
		{
			// Makes the internal layer of this type current, creating and appending it on first
			// use.
			mCurrentLayer = mCurrentPartial.GetInternLayer(typeNum);
			if(mCurrentLayer == null)
			{
				mCurrentLayer = new LayerObjects(name, typeNum, true, false);
				mCurrentPartial.Add(mCurrentLayer);
			}
			return mCurrentLayer;
		}

		/********************************************************************************/
		public void RemoveInternLayer(int iTypeNum)
		{
			mCurrentPartial.RemoveInternLayer(iTypeNum);
		}

		/********************************************************************************/
		public void NewLayer(string name)
		{
			mCurrentPartial.Add(new LayerObjects(name, 0, true, false));
		}

		/********************************************************************************/
		public LayerObjects BatteninfoLayer
		{
			get
			{
				// The third layer of the current group counts only when it is named and has
				// TypeNum 1; otherwise the result is null.
				if (mCurrentPartial.Count > 2 && mCurrentPartial[2].Name != null && mCurrentPartial[2].TypeNum == 1)
					return mCurrentPartial[2];
				return null;
			}
		}

		/********************************************************************************/
		public Control parent
		{
			get { return mParent; }
		}
	}
}
