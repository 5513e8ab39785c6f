/*
 * Previews a rounded, concave or chamfered corner at one polygon vertex, or a round hole when no
 * polygon is given, and pushes each preview into the tree's plate and the 3D view. The constructor
 * clones the polygon and can first collapse a run of points into one via FindContour. Load, the
 * radio buttons and the two Leave handlers all end in Rounding or a Trim method followed by
 * ShowPreview. Each trim rebuilds mPoly2 from mPoly, so mPoly keeps the unmodified outline and
 * StartPoint and Count compare the two.
 */
namespace Beaver.Forms.Edit
{
	using System;
	using System.Windows.Forms;

	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;

	using BeaverDll;
	using BeaverDll.Common;
	using BeaverDll.View3D.XModel;

	using MCppLink;

	public partial class PlateRoundingDlg : BeaverBaseForm
	{
		NCTreeStructW mTree;
		PolygonW mPoly;
		XYZW mPos;
		double mDepth;
		int mIdx;
		int mIO;
		/// <summary>
		/// Id of the hole placed by the last Rounding call without a polygon; Rounding deletes it
		/// before placing the next one, and it starts at -1.
		/// </summary>
		public int mHoleId = -1;

		public PlateRoundingDlg(				
				MDIParent parent, 
				NCTreeStructW tree, PolygonW poly, 
				int i, int io, 
				XYZW P, string contours)
			: base(parent)
		{
			InitializeComponent();

			FromStandardButton.Visible = false;
			AsStandardButton.Visible = false;

			mTree = tree;
			mIdx = i;
			mPos = P;
			mIO = io;
			// Any io other than -1 becomes 1, so mIO is always -1 or 1 and can be flipped by
			// negation in the trims.
			if (mIO != -1) {
				mIO = 1;
			}

			if (poly != null) {
				mPoly = poly.Clone();
			}

			if (contours != null) {
				// Runs after cloning and before Load, so FindContour may shorten mPoly and move
				// mIdx before any trim uses them.
				FindContour(contours, mPoly[mIdx]);
			}
		}

		private void PlateRoundingDlg_Load(object sender, EventArgs e)
		{
			// Without a polygon the dialog places a hole with a depth; with one, depth is ignored
			// and the corner type group is used.
			dbDepth.Enabled = mPoly == null;
			dbRadius.dValue = mRadius;

			if (mPoly == null) {
				grpCornerType.Enabled = false;
				labRadius.Text = mMdiParent.StrMan.FindStringByKey("Diameter");
				Rounding();
			} else {
				// Checking a button fires rdbCornerType_CheckedChanged, which draws the first
				// corner preview.
				rdbConvex.Checked = true;
			}
		}

		#region mType, Um Änderung der Art des Anlaufs zu übernehmen

		int mType = -1;

		private void rdbCornerType_CheckedChanged(object sender, EventArgs e)
		{
			CheckBoxX chk = (CheckBoxX)sender;

			// The TabIndex serves as the corner type id; a TabIndex of 2 selects TrimConcave,
			// every other goes to TrimConvex, which handles the chamfer itself.
			if (chk.Checked && chk.TabIndex != mType) {
				mType = chk.TabIndex;

				if (mType == 2) {
					TrimConcave(dbRadius.dValue);
				} else {
					TrimConvex(dbRadius.dValue);
				}
				
				ShowPreview();
			}
		}

		#endregion

		/// <summary>
		/// Static, so the last radius is kept for the next dialog opened in the same process.
		/// </summary>
		static double mRadius = 10.0;

		private void dbRadius_Leave(object sender, EventArgs e)
		{
			// Only a changed value triggers Rounding, so leaving the box without editing does not
			// rebuild the preview.
			if (mRadius != dbRadius.dValue) {
				mRadius = dbRadius.dValue;
				Rounding();
			} 

			if (dbDepth.Enabled) {
				dbDepth.Focus();
				dbDepth.SelectAll();
			} else {
				dbRadius.Focus();
				dbRadius.SelectAll();
			}
		}

		private void dbDepth_Leave(object sender, EventArgs e)
		{
			if (mDepth != dbDepth.dValue) {
				mDepth = dbDepth.dValue;
				Rounding();
			}

			dbRadius.Focus();
			dbRadius.SelectAll();
		}

		private void Rounding()
		{
			// Radii below 0.5 are ignored and the previous preview stays.
			if (mRadius < 0.5) {
				return;
			}

			if (mPoly == null) {
				mTree.BOUGH_Delete(mHoleId, true, false);
				mTree.CNC_SelectMachineUnit("CNC_Loch_rund");

				mTree.CNC_UnitSetParameter("D", mRadius);
				mTree.CNC_UnitSetParameter("T", dbDepth.dValue);
				mTree.CNC_SetReferencePage(mIdx);

				mHoleId = mTree.CNC_PlaceMachineUnit(mPos);
			} else {
				if (rdbConcave.Checked) {
					TrimConcave(mRadius);
				} else {
					TrimConvex(mRadius);
				}
			}

			ShowPreview();
		}

		public PolygonW mPoly2;
		public string mContour;
	
		private void TrimConvex(double r)
		{
			int i = mIdx;
			bool isConcave = mPoly.IsPointConcave(i);

			VecXY T1 = new VecXY(mPoly[i-1], mPoly[i]);
			T1.Normalize();

			VecXY r1;
			if (isConcave) {
				r1 = new VecXY(T1.Y * r, -T1.X * r);
			} else {
				r1 = new VecXY(-T1.Y * r, T1.X * r);
			}

			VecXY T2 = new VecXY(mPoly[i], mPoly[i+1]);
			T2.Normalize();

			VecXY dT = T2 - T1;
			// Distance from the corner to each tangent point. For a 90° corner with T1=(1,0),
			// T2=(0,1) and a convex vertex, r1=(0,r), dT=(-1,1), so len = -r / -1 = r.
			double len = (r1.Y * dT.X - r1.X * dT.Y) / (T1.Y * dT.X - T1.X * dT.Y);
			T1 *= -len;
			T2 *= len;

			VecXY PA = new VecXY(mPoly[i]);
			VecXY P28 = PA + T1;
			VecXY P29 = PA + T2;

			mPoly2 = mPoly.Clone();
			mPoly2.RemoveAt(i);
			
			if (rdbChamfer.Checked) {
				// Both chamfer points get Typ Int32.MaxValue, as do points that do not coincide
				// with an existing neighbour.
				mPoly2.Insert(i++, new PolyPointW(P28.X, P28.Y, 0.0, Int32.MaxValue));
				mPoly2.Insert(i, new PolyPointW(P29.X, P29.Y, 0.0, Int32.MaxValue));
				return;
			}
			
			// Arc centre, r away from the first tangent point along r1.
			VecXY P27 = P28 + r1;

			double a1 = VecXY.ComputeLineAngle(new VecXY(-r1.X, -r1.Y), false);
			
			double a2 = VecXY.ComputeLineAngle(P29 - P27, false);

			if (!isConcave && a2 < a1) {
				a2 += Math.PI * 2.0;
			} else if (isConcave && a1 < a2) {
				a1 += Math.PI * 2.0;
			}

			double da = Math.Abs(a2-a1);
			// Segment count grows with the square root of the radius and with the swept angle:
			// r=10 and a quarter turn give (int)(4.47 * 0.5 * 5 + 0.5) = 11 segments, so 10
			// intermediate points follow after n--.
			int n = (int)(Math.Sqrt(2.0 * r) * da / Math.PI * 5.0 + 0.5);

			da /= n;
			n--;

			if (mPoly2[i - 1].CompareLocation(new PolyPointW(P28.X, P28.Y, 0.0), 0.01)) {
				mPoly2.Insert(
					i++, new PolyPointW(
						P28.X, P28.Y, 0.0, 0.0));
			} else {
				mPoly2.Insert(
					i++, new PolyPointW(
						P28.X, P28.Y, 0.0, Int32.MaxValue));
			}
				
			int io = mIO;
			if (isConcave) {
				da = -da;
				io = -mIO;
			}
			for (int j = 0; j < n; j++) {
				a1 += da;
				mPoly2.Insert(
					i, new PolyPointW(
						P27.X + Math.Cos(a1) * r, 
						P27.Y + Math.Sin(a1) * r, 
						0.0, 0.0));
				i++;
			}

			mPoly2.Insert(
				i, new PolyPointW(
					P29.X, P29.Y, 0.0, -r * io));

			if (mPoly2[i+1].CompareLocation(new PolyPointW(P29.X, P29.Y, 0.0), 0.01)) {
				// A following point at the same spot as the arc end has its Typ reset to 0.
				mPoly2[i + 1].Typ = 0.0;
			}
		}

		private void TrimConcave(double r)
		{
			int i = mIdx;
			bool isConcave = mPoly.IsPointConcave(i);

			// Here the arc is centred on the corner itself, running from A1 on the previous edge
			// to A2 on the next, both r away from A.
			VecXY A = new VecXY(mPoly[i]);

			VecXY T1 = new VecXY(mPoly[i], mPoly[i - 1]);
			double a1 = VecXY.ComputeLineAngle(T1, false);
			T1.Normalize();

			VecXY A1 = new VecXY(
				A.X + T1.X * r, 
				A.Y + T1.Y * r);

			VecXY T2 = new VecXY(mPoly[i], mPoly[i + 1]);
			double a2 = VecXY.ComputeLineAngle(T2, false);

			if (!isConcave && a1 < a2) {
				a1 += Math.PI * 2.0;
			} else if (isConcave && a2 < a1) {
				a2 += Math.PI * 2.0;
			}

			T2.Normalize();
			VecXY A2 = new VecXY(
				A.X + T2.X * r, 
				A.Y + T2.Y * r);

			double da = a2 - a1;
			int n = (int)(Math.Sqrt(2.0 * r) * Math.Abs(da) / Math.PI * 5.0 + 0.5);

			da /= n;
			n--;

			mPoly2 = mPoly.Clone();
			mPoly2.RemoveAt(i);

			if (mPoly2[i-1].CompareLocation(new PolyPointW(A1.X, A1.Y, 0.0), 0.01)) {
				mPoly2.Insert(
					i++, new PolyPointW(
						A1.X, A1.Y, 0.0, 0.0));
			} else {
				mPoly2.Insert(
					i++, new PolyPointW(
						A1.X, A1.Y, 0.0, Int32.MaxValue));
			}
				
			for (int j = 0; j < n; j++) {
				a1 += da;
				mPoly2.Insert(
					i, new PolyPointW(
						A.X + Math.Cos(a1) * r, 
						A.Y + Math.Sin(a1) * r, 
						0.0, 0.0));
				i++;
			}

			int io = mIO;
			if (isConcave) {
				io = -mIO;
			}
	
			mPoly2.Insert(
				i, new PolyPointW(
					A2.X, A2.Y, 0.0, r*io));

			if (mPoly2[i+1].CompareLocation(new PolyPointW(A2.X, A2.Y, 0.0), 0.01)) {
				mPoly2[i+1].Typ = 0.0;
			}
		}

		private void FindContour(string contours, PolyPointW P)
		{
			string[] parts;
			PolyPointW S;
			int i, j, k;

			// Each ':'-separated record holds a point count k, a start x;y and a replacement x;y.
			foreach (string s in contours.Split(':')) {
				parts = s.Split(';');

				k = int.Parse(parts[0]);
				S = new PolyPointW(
					Double.Parse(parts[1]), 
					Double.Parse(parts[2]), 0.0);

				for (i = 0; i != mPoly.Count; i++) {
					if (mPoly[i].CompareLocation(S, 0.01)) {
						break;
					}
				}

				if (i == mPoly.Count) {
					// A record whose start is not found ends the search; later records are not
					// examined.
					return;
				}

				for (j = 0; j != k; j++) {
					if (mPoly[i+j].CompareLocation(P, 0.01)) {
						break;
					}
				}

				// When the corner P lies in the k points from the start, those k points collapse
				// into the replacement point and mIdx moves to it.
				if (j != k) {
					do {
						mPoly.RemoveAt(i);
						--k;
					} while (k != 0);

					if (i >= mPoly.Count) {
						mPoly.Add(
							new PolyPointW(
								Double.Parse(parts[3]), 
								Double.Parse(parts[4]), 0.0));
					} else {
						mPoly.Insert(
							i, new PolyPointW(
								Double.Parse(parts[3]), 
								Double.Parse(parts[4]), 0.0));
					}

					mIdx = i;
					mContour = s;

					return;
				}
			}
		}			

		private void ShowPreview()
		{
			if (mPoly2 != null) {
				// Index -1 is passed with the trimmed polygon; without a trim the plate is left as
				// is.
				mTree.PLATE_SetPolygon(-1, mPoly2);
			}

			// Erstmal 3D für das neue shape einrichten
			mTree.SOLID_Compute(2);
			mTree.SOLID_CollectionCreate(2);

			mMdiParent.view.ClearBoxes();
			MBaseObj m = MBaseObj.CreateFromSolid(mTree, 0);
			m.mBoxTyp = eBoxTypes.Preview;
			m.mMaterialItem = 0;

			mMdiParent.D3DModelCache.boxCollection.Add(m);
			mMdiParent.view.RefreshBoxes();
		}

		public PolyPointW StartPoint
		{
			// The first point inserted by a trim, the tangent point before the corner.
			get { return mPoly2[mIdx]; }
		}
		public Int32 Count
		{
			get
			{
				// Points now standing in for the original corner: a chamfer removes one and adds
				// two, giving 2; the 11-segment arc adds 12 and gives 12.
				return mPoly2.Count - mPoly.Count + 1;
			}
		}
	}
}
