/*
 * Lets the user place a beam-like component by picking a reference plane and two points, showing a
 * running preview solid, and then building the real component in the project tree. Cursor picks go
 * through Calc_RunningStartPoint and Calc_RunningEndPoint, which store mPoint1 and mPoint2.
 * GetAxisFromWorldPoints turns these into an offset axis using the placement codes and the
 * orientation. Place_RunningBeam draws the preview, and CreateComponent places, trims and records
 * the final node. A modeless dialog collects the section and material, and its FormClosed handler
 * calls CreateComponent. The defaults are static, so every instance shares them, and the
 * Create*D3D helpers overwrite the default width and height.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;
using BeaverDll.View3D;
using Beaver.Forms;
using Beaver.Forms.Components;
using Beaver.Common;
using Beaver.Commands.Components;
using System.Xml.Serialization;
using BeaverDll.View3D.XModel;
using Beaver.Undo;
using System.IO;
using DoubleEdit;

namespace Beaver.Commands
{
	/// <summary>
	/// Signature of InsertDlgClosed. The bool is either the flag given to InsertCompDlgClosed, set
	/// to false when creation fails, or the value passed to SendInfo.
	/// </summary>
	public delegate void InsertCompDialogClosed(bool isOk);

	/// <summary>
	/// Holds the picked geometry and the shared preview and creation logic. The virtual members
	/// that do nothing here (both Place_RunningBeam overloads, SetTheStep, GetDistance,
	/// SetDistance, ShowDialogNEM) are left for derived commands.
	/// </summary>
	public class CmdHowInsertComponentBase : CmdHowBase
	{
		/// <summary>
		/// Static defaults are shared by every instance. LoadStandard and each Create*D3D helper
		/// overwrite width and height, so the last writer wins for all commands.
		/// </summary>
		public static double mDefaultWidth = 10.0;
		public static double mDefaultHeight = 20.0;
		public static double mDefaultChamber = 1.0;
		public static double mDefaultQuill = 1.2;
		public static double mDefaultRot = 0.0;
		/// <summary>
		/// Default machine number, which LoadStandard may replace. CreateComponent drops the number
		/// to -1 for joist, sheet and steel, and plates get a fixed number instead.
		/// </summary>
		public static int mMachine = 10001;
		public static string mDefaultStandardComp = "BEAM";
		public static string mDefaultTimberMaterial = "NH II";
		public static string mDefaultTimberName = "BEAM";
		public static string mDefaultSteelMaterial = "S185";
		/// <summary>
		/// Stays -1 until LoadStandard reads a group from the steel settings file.
		/// </summary>
		public static int mDefaultSteelMaterialGroup = -1;
		public static string mDefaultSteelTypeName = "HEA";
		public static string mDefaultSteelSizeName = "200";
		/// <summary>
		/// Cached template solid. Place_RunningBeam builds it once at unit length along X and hands
		/// it with the current length to CreateSelectionSolid for later previews. Both constructors
		/// and InitSteel set it back to null, so the next preview rebuilds it.
		/// </summary>
		public static BeaverDll.View3D.XModel.MBaseObj mDefaultSteelObjNormalLen = null;

		/// <summary>
		/// Chooses which template builder and which tree selection are used. Steel components are
		/// switched to the steel type no matter what this holds.
		/// </summary>
		public static eComponentDimType mDefaultCompoDimType = eComponentDimType.normal;

		/// <summary>
		/// Working plane for picking and orienting the section. When its Tag holds a double,
		/// GetAxisFromWorldPoints adds it to the height offset.
		/// </summary>
		internal EqPlane mRefPlane = null;

		/// <summary>
		/// mPoint1 and mPoint2 are the axis ends. mPlacePoint1 is the start taken from the raw
		/// cursor point rather than the plane-resolved world point.
		/// </summary>
		protected VecXYZ mPlacePoint1 = null;
		protected VecXYZ mPoint1 = null;
		protected VecXYZ mPoint2 = null;
		/// <summary>
		/// Placement codes that MoveStart, MoveEnd and MoveZ cycle through 0, 1, 2. For the ends, 0
		/// keeps the axis on the pick, 1 shifts it sideways by -width/2 and 2 by +width/2. For
		/// height, 0 puts the axis at -height/2, 1 at 0 and 2 at +height/2.
		/// </summary>
		protected int mPlacePosStart = 0;
		protected int mPlacePosEnd = 0;
		public int mPlacePosHeight = 0;
		/// <summary>
		/// Reference edge from Set_RunningReferenceEdgeInPlane. When present, both picked points
		/// are projected onto it with EqRay.SounderPoint.
		/// </summary>
		protected EqRay mRefEdge = null;
		protected VecXYZ mRefDir = null;
		protected VecXYZ mSounderOnEdge = null;
		/// <summary>
		/// True while an insert dialog is open. The Show methods set it, and the FormClosed
		/// handlers clear it in their finally blocks.
		/// </summary>
		public bool mDlgOpen = false;
		/// <summary>
		/// With right_angeled, GetXRotation adds the plane's angle to the section. In the other
		/// modes it returns 0, and the axis height comes from vertical lines intersected with the
		/// working plane.
		/// </summary>
		internal eBeamOrientation mBeamOrientation = eBeamOrientation.right_angeled;

		/// <summary>
		/// Raised by RefreshNemetschek with the model. Nothing is called when no handler is
		/// attached.
		/// </summary>
		public event IsReadyToRefreshJoistHandler IsReadyToRefresh;
		/// <summary>
		/// startP and endP return the stored point objects themselves, so changing them changes the
		/// command's state.
		/// </summary>
		public VecXYZ startP
		{
			get { return mPoint1; }
		}

		public VecXYZ endP
		{
			get { return mPoint2; }
		}

		/// <summary>
		/// Set by the constructors. It selects the dialog, the tree selection and the preview path.
		/// </summary>
		public eComponentTyp mCompoTyp = eComponentTyp.timber;

		//Constructor
		public CmdHowInsertComponentBase(CmdMdiBase parentCmd, eComponentTyp typ) : base(parentCmd)
		{
			mCompoTyp = typ;
			mPlacePosStart = 0;
			mPlacePosEnd = 0;
			mPlacePosHeight = 0;
			mDefaultSteelObjNormalLen = null;
			mDefaultRot = 0.0;
		}

		/// <summary>
		/// Used without a parent command: the base receives the bool plus null tree, string manager
		/// and model. It resets the same state as the other constructor.
		/// </summary>
		public CmdHowInsertComponentBase(bool isCalledFromNemetschek, eComponentTyp typ) : base((NCTreeStructW)null, isCalledFromNemetschek, (BeaverRes.StringManager)null, (D3DSolidModel)null)
		{
			mCompoTyp = typ;
			mPlacePosStart = 0;
			mPlacePosEnd = 0;
			mPlacePosHeight = 0;
			mDefaultSteelObjNormalLen = null;
			mDefaultRot = 0.0;
		}

		/// <summary>
		/// Reads defaults from an XML file under Globals.standardPath: the component file for
		/// timber and round arches, the steel file otherwise. A missing file leaves the defaults as
		/// they are. Deserialize runs before any field is assigned, so a malformed file also
		/// changes nothing, and the exception is swallowed.
		/// </summary>
		private void LoadStandard()
		{//load xml file
			FileStream read = null;
			try
			{
				//load input for timber beam or arch
				if (mCompoTyp == eComponentTyp.timber || mCompoTyp == eComponentTyp.roundArch)
				{
					if (!File.Exists(Globals.standardPath + "XmlFiles\\InsertComponentDlg.xml"))
						return;
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.InsertComponentDlg));
					// FileMode.Open throws if the file disappeared after the Exists check. The
					// empty catch absorbs that.
					read = new FileStream(Globals.standardPath + "XmlFiles\\InsertComponentDlg.xml", System.IO.FileMode.Open);
					Beaver.Forms.Defaults.InsertComponentDlg setting = (Beaver.Forms.Defaults.InsertComponentDlg)xmlSerializer.Deserialize(read);
					mDefaultWidth = setting.mdWidth;
					mDefaultHeight = setting.mdHeight;
					mMachine = setting.miMachineNumber;
					mDefaultTimberName = setting.msName;
					mDefaultTimberMaterial = setting.msMatName;
				}
				else
				{
					if (!File.Exists(Globals.standardPath + "XmlFiles\\InsertSteelCompDlg.xml"))
						return;
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.InsertSteelCompDlg));
					read = new FileStream(Globals.standardPath + "XmlFiles\\InsertSteelCompDlg.xml", System.IO.FileMode.Open);
					Beaver.Forms.Defaults.InsertSteelCompDlg setting = (Beaver.Forms.Defaults.InsertSteelCompDlg)xmlSerializer.Deserialize(read);
					mDefaultWidth = setting.mdWidth;
					mDefaultHeight = setting.mdHeight;
					mMachine = setting.miMashineNumber;
					mDefaultSteelTypeName = setting.msSteelTypeName;
					mDefaultSteelMaterial = setting.msMaterialName;
					mDefaultSteelSizeName = setting.msSteelSizeName;
					mDefaultSteelMaterialGroup = setting.miMatGroup;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Closes the stream on every path, including after a failed Deserialize.
				if (read != null)
					read.Close();
			}
		}

		public void RefreshNemetschek(D3DSolidModel model)
		{
			if (IsReadyToRefresh != null)
			{
				IsReadyToRefresh(model);
			}
		}

		/// <summary>
		/// The axis start and the placement start both refer to the given object.
		/// </summary>
		public void SetPoint1(VecXYZ p1)
		{
			mPoint1 = p1;
			mPlacePoint1 = p1;
		}

		public void SetPoint2(VecXYZ p2)
		{
			mPoint2 = p2;
		}

		public virtual void SetPlane(EqPlane plane)
		{
			mRefPlane = plane;
		}

		public void SetRefEdge(EqRay edge)
		{
			mRefEdge = edge;
		}

		/// <summary>
		/// Makes the next preview rebuild the template solid through Place_RunningBeam.
		/// </summary>
		public static void InitSteel()
		{
			mDefaultSteelObjNormalLen = null;
		}

		/// <summary>
		/// Adds an angle given in degrees to the shared rotation, kept in radians, and wraps to 0
		/// just before a full turn. Four calls with 90 give π/2, π, 3π/2, then 2π; that exceeds 2π
		/// − π/1000 and resets to 0. Negative results are not wrapped.
		/// </summary>
		public void Canting(double dAngleGRAD)
		{
			mDefaultRot = mDefaultRot + dAngleGRAD * System.Math.PI / 180.0;

			if (mDefaultRot > 2.0 * System.Math.PI - System.Math.PI / 1000.0)
				mDefaultRot = 0.0;
		}

		/// <summary>
		/// Cycles the height code 0 → 1 → 2 → 0.
		/// </summary>
		public void MoveZ()
		{
			mPlacePosHeight += 1;
			if (mPlacePosHeight > 2)
				mPlacePosHeight = 0;
		}

		public void MoveStart()
		{
			mPlacePosStart += 1;
			if (mPlacePosStart > 2)
				mPlacePosStart = 0;

		}

		public void MoveEnd()
		{
			mPlacePosEnd += 1;
			if (mPlacePosEnd > 2)
				mPlacePosEnd = 0;
		}
		/// <summary>
		/// Advances the start code and copies it to the end. Equal codes give no skew in
		/// GetAxisFromWorldPoints, so both ends shift to the same side. For example, start 2 and
		/// end 0 become 0 and 0.
		/// </summary>
		public void MoveEdge()
		{
			MoveStart();
			mPlacePosEnd = mPlacePosStart;
		}

		/// <summary>
		/// Exposes the shared static cant angle in radians.
		/// </summary>
		public double XRotation
		{
			get { return mDefaultRot; }
		}

		//********************************************************************
		protected void Place_RunningPlane()
		{
			Place_RunningPlane(ref mRefPlane);

			//set Normal-Vector for the Plane
			if (mChildView != null && mRefPlane != null)
			{
				// Test point one view-direction step from the plane's origin. If DistanceToPoint
				// reports more than 1e-5 for it, the normal is reversed.
				VecXYZ pTest = mRefPlane.P + mChildView.viewRay.Dir;
				double diff = mRefPlane.DistanceToPoint(pTest);
				if (diff > 0.00001)
				{
					mRefPlane.N = mRefPlane.N * -1;
				}
			}
		}

		/// <summary>
		/// Running markers for the start: the raw cursor point in blue, the snapped start mPoint1
		/// in red, and an arrow between them. Nothing is drawn without a cursor point, and drawing
		/// errors are logged, not rethrown.
		/// </summary>
		protected void Place_RunningStartPoint(VecXYZ RealPoint)
		{
			if (RealPoint == null)
				return;

			try
			{
				AddRuningCursorObj(RealPoint, System.Drawing.Color.Blue);
				AddRuningCursorObj(mPoint1, System.Drawing.Color.Red);
				AddRunningArrowObj(RealPoint, mPoint1);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// With UseRefPlane, the cursor is resolved on mRefPlane. The method returns early if there
		/// is no plane or the lookup fails. The world point becomes mPoint1 and the raw point
		/// mPlacePoint1, both projected onto mRefEdge if one is set. Without it, the free cursor
		/// point feeds both. The first such pick creates mRefPlane through that point, with the
		/// normalized view direction as normal.
		/// </summary>
		protected void Calc_RunningStartPoint(bool UseRefPlane, ref VecXYZ RealPoint)
		{
			try
			{
				VecXYZ worldPoint = null;

				if (UseRefPlane)
				{
					if (mRefPlane != null)
					{
						if (!Get_RunningCursorPointsOnPlane(ref RealPoint, ref worldPoint))
							return;

						if (worldPoint != null)
						{
							mPoint1 = new VecXYZ(worldPoint);
							mPlacePoint1 = new VecXYZ(RealPoint);
							if (mRefEdge != null)
							{
								mPoint1 = EqRay.SounderPoint(mRefEdge, mPoint1);
								mPlacePoint1 = EqRay.SounderPoint(mRefEdge, mPlacePoint1);
							}
						}
					}
				}
				else
				{
					Get_RunningCursorPoint(ref RealPoint);
					if (RealPoint != null)
					{
						if (mRefPlane == null)
							mRefPlane = new EqPlane(RealPoint, VecXYZ.Normalize(mChildView.viewRay.Dir));

						mPoint1 = new VecXYZ(RealPoint);
						mPlacePoint1 = new VecXYZ(RealPoint);
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Updates mPoint2 from the cursor. RealPoint is cleared first and only the plane path
		/// fills it again, so on the free path the caller always gets null back.
		/// </summary>
		protected void Calc_RunningEndPoint(bool UseRefPlane, ref VecXYZ RealPoint)
		{
			try
			{
				VecXYZ worldPoint = null;

				RealPoint = null;
				if (UseRefPlane)
				{
					if (!Get_RunningCursorPointsOnPlane(ref RealPoint, ref worldPoint))
						return;

					if (worldPoint != null)
					{
						mPoint2 = new VecXYZ(worldPoint);
						// On the plane path, ortho snapping uses TransformOrtho with mRefPlane
						// before any edge projection.
						if (CmdMdiBase.mMoveOrtho)
							mPoint2.TransformOrtho(mRefPlane);

						if (mRefEdge != null)
						{
							mPoint2 = EqRay.SounderPoint(mRefEdge, mPoint2);
						}
					}
				}
				else
				{
					Get_RunningCursorPoint(ref worldPoint);

					if (worldPoint != null)
					{
						mPoint2 = new VecXYZ(worldPoint);
					}
					else
					{
						// With no cursor point, the view ray is intersected with mRefPlane
						// instead. If that also gives null, mPoint2 keeps its previous value.
						worldPoint = mChildView.viewRay.InterSection(mRefPlane);
						if (worldPoint != null)
						{
							mPoint2 = new VecXYZ(worldPoint);
						}
					}

					// Free-path ortho snaps to the dominant direction from mPoint1. Take mPoint1
					// at (0,0,0). For (3,1,5), |dz| = 5 exceeds the plan distance √10 ≈ 3.16, so X
					// and Y are copied and the end becomes (0,0,5). For (3,1,0), |dy| 1 is below
					// |dx| 3, so Y is copied, giving (3,0,0).
					if (CmdMdiBase.mMoveOrtho)
					{
						double xEntf = mPoint2.X - mPoint1.X;
						double yEntf = mPoint2.Y - mPoint1.Y;
						double dr = Math.Sqrt((xEntf) * (xEntf) + (yEntf) * (yEntf));

						if (Math.Abs(mPoint2.Z - mPoint1.Z) > dr)
						{
							mPoint2.X = mPoint1.X;
							mPoint2.Y = mPoint1.Y;
						}
						else
						{
							if (Math.Abs(yEntf) < Math.Abs(xEntf))
								mPoint2.Y = mPoint1.Y;
							else
								mPoint2.X = mPoint1.X;
						}
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		public virtual void Place_RunningBeam(D3DSolidModel model)
		{

		}

		public virtual void Place_RunningBeam(D3DSolidModel model, VecXYZ point)
		{

		}

		/// <summary>
		/// Preview for the current picks. The section solid goes between mPoint1 and mPoint2, then
		/// the red end marker and the axis arrow are drawn. The blue cursor marker and its arrow
		/// are added only with a raw point. Non-right_angeled modes without a raw point show just
		/// the solid.
		/// </summary>
		protected void Place_RunningBeam(VecXYZ RealPoint, double Width, double Height, double XRot, EqPlane WorkingPlane)
		{
			if (mPoint2 != null)
			{
				Place_RunningBeam(mPoint1, mPoint2, Width, Height, XRot, WorkingPlane);

				if (RealPoint != null || mBeamOrientation == eBeamOrientation.right_angeled)
				{
					AddRuningCursorObj(mPoint2, System.Drawing.Color.Red);
					AddRunningArrowObj(mPoint1, mPoint2);

					if (RealPoint != null)
					{
						AddRunningArrowObj(RealPoint, mPoint2);
						AddRuningCursorObj(RealPoint, System.Drawing.Color.Blue);
					}
				}
			}
		}

		/// <summary>
		/// Same steps as the overload that follows, but the solid goes into the given model instead
		/// of the parent's cache, and a null model returns at once. The log-type template here runs
		/// along the bare unit axis.
		/// </summary>
		public void Place_RunningBeam(VecXYZ p1, VecXYZ p2, double Width, double Height, double XRot, EqPlane WorkingPlane,
									  D3DSolidModel model)
		{
			try
			{
				if (model == null)
					return;
				//calculate length of beam should be greater than 0.0000001 * 100cm = 0.00001cm
				if (p1.GetDistanceTo(p2) < 0.0001)
					return;

				//Auf (p1,p2) der Querschnitt abtragen und mit Normalenrichtung des Arbeitsplans verdrehen

				EqRay DisplaySegment = new EqRay(true, p1, p2);

				// The offset axis already includes the placement codes and orientation. m combines
				// a rotation about X by XRot (plus the plane angle in right_angeled mode) with the
				// frame running from Org to NewP2.
				EqRay axisLocal = GetAxisFromWorldPoints(DisplaySegment, XRot, Width, Height, WorkingPlane);

				if (mBeamOrientation == eBeamOrientation.right_angeled)
					XRot = GetXRotation(axisLocal, mRefPlane) + XRot;

				Matrix43 m = Matrix43.RotationX(Math.Cos(XRot), Math.Sin(XRot));

				m = m * Matrix43.FromTwoPoints(axisLocal.Org, axisLocal.NewP2);

				// The axis length, passed to CreateSelectionSolid as the solid's extent.
				double dir = axisLocal.Dir.Length();

				MBaseObj boxSel = null;

				eComponentDimType typ = mDefaultCompoDimType;

				if (mCompoTyp == eComponentTyp.steel) //if steel, using standard length
					typ = eComponentDimType.steel;

				// Round arches always preview as a plain Width × Height box.
				if (mCompoTyp == eComponentTyp.roundArch)
					boxSel = SolidTesselObj.CreateSelectionSolid(m, dir, Width, Height);
				else
				{
					// Every non-normal type needs the cached template, built once along the unit X
					// axis and reused until reset. For steel components the name is type plus
					// size, so the defaults give "HEA" + "200" = "HEA200". Non-steel components
					// use InsertComponentDlg.mCompoTypeName instead.
					switch (typ)
					{
						case eComponentDimType.steel:
							if (mDefaultSteelObjNormalLen == null)
							{
								string typName = mDefaultSteelTypeName + mDefaultSteelSizeName;
								if (mCompoTyp != eComponentTyp.steel)
									typName = InsertComponentDlg.mCompoTypeName;//we are not using the typename in case of TimberBeam

								mDefaultSteelObjNormalLen = CreateSteelD3D(typName, new EqRay(true, 0, 0, 0, 1, 0, 0));
							}
							break;
						case eComponentDimType.joist:
							if (mDefaultSteelObjNormalLen == null)
							{
								mDefaultSteelObjNormalLen = CreateJoistD3D(InsertComponentDlg.mCompoTypeName, new EqRay(true, 0, 0, 0, 1, 0, 0));
							}
							break;
						case eComponentDimType.sheet:
							if (mDefaultSteelObjNormalLen == null)
							{
								mDefaultSteelObjNormalLen = CreateSheetD3D(InsertComponentDlg.mCompoTypeName, new EqRay(true, 0, 0, 0, 1, 0, 0));
							}
							break;
						case eComponentDimType.RockBalls:
						case eComponentDimType.log:
						case eComponentDimType.longLog:
						case eComponentDimType.timberCrate:
						case eComponentDimType.rubbleCabion:
						case eComponentDimType.longTimberLoh:
							if (mDefaultSteelObjNormalLen == null)
							{
								// Width and height are multiplied by 100, the same factor given to
								// convertW elsewhere.
								mDefaultSteelObjNormalLen = CreateLogCabionD3D(InsertComponentDlg.mCompoTypeName,
							   new EqRay(true, 0, 0, 0, 1, 0, 0), Width * 100, Height * 100);
							}
							break;
					}

					// normal uses a box of the given section. Every other type passes the cached
					// template and the length instead of width and height.
					if (typ == eComponentDimType.normal)
					{
						boxSel = SolidTesselObj.CreateSelectionSolid(m, dir, Width, Height);
					}
					else
					{
						boxSel = SolidTesselObj.CreateSelectionSolid(m, mDefaultSteelObjNormalLen, dir);
					}
				}

				if (boxSel != null)
				{
					boxSel.mBoxTyp = eBoxTypes.selected;
					boxSel.mMaterialItem = 0;
					model.boxCollection.Add(boxSel);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Same steps as the overload above, but the solid is added to the parent's D3DModelCache.
		/// The log template's axis runs from X 0.1 to 0.9 and is shifted by half the width in Y and
		/// half the height in Z.
		/// </summary>
		public void Place_RunningBeam(VecXYZ p1, VecXYZ p2, double Width, double Height, double XRot, EqPlane WorkingPlane)
		{
			try
			{
				//calculate length of beam should be greater than 0.0000001 * 100cm = 0.00001cm
				if (p1.GetDistanceTo(p2) < 0.0001)
					return;

				//Auf (p1,p2) der Querschnitt abtragen und mit Normalenrichtung des Arbeitsplans verdrehen

				EqRay DisplaySegment = new EqRay(true, p1, p2);

				EqRay axisLocal = GetAxisFromWorldPoints(DisplaySegment, XRot, Width, Height, WorkingPlane);

				if (mBeamOrientation == eBeamOrientation.right_angeled)
					XRot = GetXRotation(axisLocal, mRefPlane) + XRot;

				Matrix43 m = Matrix43.RotationX(Math.Cos(XRot), Math.Sin(XRot));

				m = m * Matrix43.FromTwoPoints(axisLocal.Org, axisLocal.NewP2);

				double dir = axisLocal.Dir.Length();

				MBaseObj boxSel = null;

				eComponentDimType typ = mDefaultCompoDimType;

				if (mCompoTyp == eComponentTyp.steel) //if steel, using standard length
					typ = eComponentDimType.steel;

				if (mCompoTyp == eComponentTyp.roundArch)
					boxSel = SolidTesselObj.CreateSelectionSolid(m, dir, Width, Height);
				else
				{
					switch (typ)
					{
						case eComponentDimType.steel:
							if (mDefaultSteelObjNormalLen == null)
							{
								string typName = mDefaultSteelTypeName + mDefaultSteelSizeName;
								if (mCompoTyp != eComponentTyp.steel)
									typName = InsertComponentDlg.mCompoTypeName;//we are not using the typename in case of TimberBeam

								mDefaultSteelObjNormalLen = CreateSteelD3D(typName, new EqRay(true, 0, 0, 0, 1, 0, 0));
							}
							break;
						case eComponentDimType.joist:
							if (mDefaultSteelObjNormalLen == null)
							{
								mDefaultSteelObjNormalLen = CreateJoistD3D(InsertComponentDlg.mCompoTypeName, new EqRay(true, 0, 0, 0, 1, 0, 0));
							}
							break;
						case eComponentDimType.sheet:
							if (mDefaultSteelObjNormalLen == null)
							{
								mDefaultSteelObjNormalLen = CreateSheetD3D(InsertComponentDlg.mCompoTypeName, new EqRay(true, 0, 0, 0, 1, 0, 0));
							}
							break;
						case eComponentDimType.RockBalls:
						case eComponentDimType.log:
						case eComponentDimType.longLog:
						case eComponentDimType.timberCrate:
						case eComponentDimType.rubbleCabion:
						case eComponentDimType.longTimberLoh:
							if (mDefaultSteelObjNormalLen == null)
							{
								mDefaultSteelObjNormalLen = CreateLogCabionD3D(InsertComponentDlg.mCompoTypeName,
								new EqRay(true, 0.1, -Width * 0.5, -Height * 0.5, 0.9, -Width * 0.5, -Height * 0.5), Width * 100, Height * 100);
							}
							break;
					}
					if (typ == eComponentDimType.normal)
					{
						boxSel = SolidTesselObj.CreateSelectionSolid(m, dir, Width, Height);
					}
					else
					{
						boxSel = SolidTesselObj.CreateSelectionSolid(m, mDefaultSteelObjNormalLen, dir);
					}
				}

				if (boxSel != null)
				{
					boxSel.mBoxTyp = eBoxTypes.selected;
					boxSel.mMaterialItem = 0;
					mMdiParent.D3DModelCache.boxCollection.Add(boxSel);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Resolves the cursor on mRefPlane. right_angeled mode, and planes whose normal has |Z|
		/// below 1e-6 (vertical planes), use the plain overload. Other modes on sloped or level
		/// planes also pass the world Z axis. The last two branches need mRefPlane to be set.
		/// </summary>
		protected bool Get_RunningCursorPointsOnPlane(ref VecXYZ CursorWorld, ref VecXYZ DesPoint)
		{
			bool iRet = false;

			if (mBeamOrientation == eBeamOrientation.right_angeled)
			{
				iRet = Get_RunningCursorPointsOnPlane(mRefPlane, ref CursorWorld, ref DesPoint);
			}
			else if (Math.Abs(mRefPlane.N.Z) < 0.000001)
			{
				iRet = Get_RunningCursorPointsOnPlane(mRefPlane, ref CursorWorld, ref DesPoint);
			}
			else
			{
				iRet = Get_RunningCursorPointsOnPlane(mRefPlane, new VecXYZ(0, 0, 1), ref CursorWorld, ref DesPoint);
			}

			return iRet;
		}

		/// <summary>
		/// Turns the picked segment into the beam axis. The height code picks a Z offset: with
		/// Height 0.2, code 0 gives -0.1, code 1 gives 0 and code 2 gives +0.1. When a working
		/// plane is given, a double in mRefPlane.Tag is added. right_angeled works in the plane's
		/// local frame, while global and vertical modes work in world coordinates and lift the ends
		/// onto the plane. Any exception yields null.
		/// </summary>
		public EqRay GetAxisFromWorldPoints(EqRay DisplaySegment, double rotX, double Width, double Height, EqPlane WorkingPlane)
		{
			try
			{
				Matrix43 WorkingPlaneMatrix = Matrix43.Init();

				EqRay axisLocal = null;

				double heightPos = -Height * 0.5;

				switch (mPlacePosHeight)
				{
					case 1: heightPos = 0; break;
					case 2: heightPos = Height * 0.5; break;
					default:
						break;
				}

				if (WorkingPlane != null)
				{
					if (mRefPlane.Tag is double)
						heightPos = heightPos + (double)mRefPlane.Tag;

					eBeamOrientation p = mBeamOrientation;
					switch (p)
					{
						case eBeamOrientation.global:
							Matrix43 m = Matrix43.Init();

							// axis0 is the side-offset axis at zero height. Vertical lines through
							// its ends hit the working plane, and the Z gaps ptFeld1 and ptFeld2
							// lift the bottom axis axis1 (local Z -Height/2) onto the plane.
							EqRay axis0 = GetAxisFromWorldPoints(m, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width, 0);

							VecXYZ servP = axis0.NewP1;
							VecXYZ servP2 = axis0.NewP2;

							VecXYZ ptFeld1 = new VecXYZ();
							VecXYZ ptFeld2 = new VecXYZ();

							VecXYZ zDir = new VecXYZ(0, 0, 1);
							VecXYZ pToInter = VecXYZ.IntersectionLinePlane(servP, servP + zDir, WorkingPlane.P, WorkingPlane.N);
							VecXYZ pToInter2 = VecXYZ.IntersectionLinePlane(servP2, servP2 + zDir, WorkingPlane.P, WorkingPlane.N);

							if (pToInter != null && pToInter2 != null)
							{
								ptFeld1 = pToInter - servP;
								ptFeld2 = pToInter2 - servP2;
							}

							EqRay axis1 = GetAxisFromWorldPoints(m, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width, -Height * 0.5);

							VecXYZ diff = axis1.NewP1;
							VecXYZ diff2 = axis1.NewP2;

							diff.Z = diff.Z + ptFeld1.Z;
							diff2.Z = diff2.Z + ptFeld2.Z;
							VecXY tempdir = new VecXY(diff2.X - diff.X, diff2.Y - diff.Y);

							double rele = tempdir.Length();
							if (rele > 0.000001)
							{
								if (pToInter != null && pToInter2 != null)
								{
									double newx = tempdir.X / rele;
									double newy = tempdir.Y / rele;

									VecXYZ newpt = new VecXYZ(0.5 * Width * -newy, 0.5 * Width * newx, 0);

									VecXYZ newp12 = diff + newpt;

									pToInter = VecXYZ.IntersectionLinePlane(diff, diff + zDir, WorkingPlane.P, WorkingPlane.N);

									pToInter2 = VecXYZ.IntersectionLinePlane(newp12, newp12 + zDir, WorkingPlane.P, WorkingPlane.N);

									double newZ = pToInter2.Z - pToInter.Z;

									if (mBeamOrientation == eBeamOrientation.vertikal_full_cut)
									{
										diff.Z = diff.Z + Math.Abs(newZ);
										diff2.Z = diff2.Z + Math.Abs(newZ);
									}
									else if (mBeamOrientation == eBeamOrientation.vertikal_not_cut)
									{
										diff.Z = diff.Z - Math.Abs(newZ);
										diff2.Z = diff2.Z - Math.Abs(newZ);
									}
								}
							}

							axisLocal = new EqRay(true, diff, diff2);
							break;

						// Vertical modes lift the bottom axis onto the plane the same way.
						// full_cut then raises both ends by the cross-slope rise |newZ1| and
						// not_cut lowers them by it, while middle_cut keeps the lifted axis.
						case eBeamOrientation.vertikal_full_cut:
						case eBeamOrientation.vertikal_not_cut:
						case eBeamOrientation.vertikal_middle_cut:
							Matrix43 m2 = Matrix43.Init();

							EqRay axis2 = GetAxisFromWorldPoints(m2, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width, 0);

							VecXYZ servP3 = axis2.NewP1;
							VecXYZ servP21 = axis2.NewP2;

							VecXYZ ptFeld12 = new VecXYZ();
							VecXYZ ptFeld21 = new VecXYZ();

							VecXYZ zDir1 = new VecXYZ(0, 0, 1);
							VecXYZ pToInter1 = VecXYZ.IntersectionLinePlane(servP3, servP3 + zDir1, WorkingPlane.P, WorkingPlane.N);
							VecXYZ pToInter21 = VecXYZ.IntersectionLinePlane(servP21, servP21 + zDir1, WorkingPlane.P, WorkingPlane.N);

							if (pToInter1 != null && pToInter21 != null)
							{
								ptFeld12 = pToInter1 - servP3;
								ptFeld21 = pToInter21 - servP21;
							}

							EqRay axis11 = GetAxisFromWorldPoints(m2, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width, -Height * 0.5);

							VecXYZ diff11 = axis11.NewP1;
							VecXYZ diff21 = axis11.NewP2;

							diff11.Z = diff11.Z + ptFeld12.Z;
							diff21.Z = diff21.Z + ptFeld21.Z;
							// tempdir1 is the axis's plan direction, and (-y, x) turns it
							// sideways. For Width 0.2 and a plane rising 0.1 per unit across the
							// axis, newpt lies 0.1 to the side and newZ1 = 0.01, so full_cut adds
							// 0.01 to both ends.
							VecXY tempdir1 = new VecXY(diff21.X - diff11.X, diff21.Y - diff11.Y);

							const double eps = 1e-6;

							double rele1 = tempdir1.Length();
							// Axes with a plan length of 1e-6 or less, such as vertical ones, skip
							// the cross-slope adjustment.
							if (rele1 > eps)
							{
								if (pToInter1 != null && pToInter21 != null)
								{
									double newx = tempdir1.X / rele1;
									double newy = tempdir1.Y / rele1;

									VecXYZ newpt = new VecXYZ(0.5 * Width * -newy, 0.5 * Width * newx, 0);

									VecXYZ newp12 = diff11 + newpt;

									pToInter1 = VecXYZ.IntersectionLinePlane(diff11, diff11 + zDir1, WorkingPlane.P, WorkingPlane.N);

									pToInter21 = VecXYZ.IntersectionLinePlane(newp12, newp12 + zDir1, WorkingPlane.P, WorkingPlane.N);
									double newZ1 = pToInter21.Z - pToInter1.Z;

									if (mBeamOrientation == eBeamOrientation.vertikal_full_cut)
									{
										diff11.Z = diff11.Z + Math.Abs(newZ1);
										diff21.Z = diff21.Z + Math.Abs(newZ1);
									}
									else if (mBeamOrientation == eBeamOrientation.vertikal_not_cut)
									{
										diff11.Z = diff11.Z - Math.Abs(newZ1);
										diff21.Z = diff21.Z - Math.Abs(newZ1);
									}
								}
							}

							axisLocal = new EqRay(true, diff11, diff21);
							break;

						case eBeamOrientation.right_angeled:
						default:
							// right_angeled and any unlisted mode work in the plane's frame, so
							// the side and height offsets are applied in its local coordinates.
							WorkingPlaneMatrix = Matrix43.Invert(EqPlane.GetMatrixInvers(WorkingPlane));
							axisLocal = GetAxisFromWorldPoints(WorkingPlaneMatrix, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width,
															   heightPos);
							break;
					}

				}
				else
				{
					axisLocal = GetAxisFromWorldPoints(WorkingPlaneMatrix, DisplaySegment, mPlacePosStart, mPlacePosEnd, Width, heightPos);
				}

				//Rotate the axisLocal around the X-axis by rotX
				if (Math.Abs(rotX) > 0.0001)
				{
					// Rotation about the picked segment: a rotation about X by rotX is conjugated
					// with the segment's frame. Angles up to 1e-4 are skipped.
					Matrix43 m43 = Matrix43.FromTwoPoints(DisplaySegment.Org, DisplaySegment.NewP2);
					Matrix43 mInvers = Matrix43.Invert(m43);

					mInvers = mInvers * Matrix43.RotationX(Math.Cos(rotX), Math.Sin(rotX));

					mInvers = mInvers * m43;

					axisLocal = EqRay.TransCoordinates(axisLocal, mInvers);
				}

				return axisLocal;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Maps the segment into the frame given by WorkingPlaneMatrix using its inverse. It shifts
		/// each end sideways by its code (0 none, 1 -width/2, 2 +width/2) and skews the shift when
		/// the codes differ. It then applies ZOffset along the new axis's local Z and maps the
		/// result back. Errors are logged and return null.
		/// </summary>
		public static EqRay GetAxisFromWorldPoints(Matrix43 WorkingPlaneMatrix, EqRay DisplaySegment,
												   int lPlacePosBegin, int lPlacePosEnd,
												   double dWidth, double ZOffset)
		{
			try
			{
				Matrix43 m = Matrix43.Invert(WorkingPlaneMatrix);

				EqRay axisL = new EqRay(true, m.MultPoint(DisplaySegment.Org), m.MultPoint(DisplaySegment.NewP2));

				double startOffset = 0.0, endOffset = 0.0,
					stretch = 0.0;

				switch (lPlacePosBegin)
				{
					case 1: startOffset = -dWidth / 2; break;
					case 2: startOffset = +dWidth / 2; break;
					default:
						startOffset = 0; break;
				}

				switch (lPlacePosEnd)
				{
					case 1: endOffset = -dWidth / 2; break;
					case 2: endOffset = +dWidth / 2; break;
					default:
						endOffset = 0; break;
				}

				// Different codes make a skewed axis with stretch = asin((endOffset − startOffset)
				// / plan length). Example: dWidth 0.2, begin 1, end 2, plan length 2 gives offsets
				// -0.1 and +0.1, sinx = 0.1 and stretch ≈ 0.1002 rad. A ratio of 1 or more caps
				// stretch at π/2. A plan length below 1e-6 returns the unshifted axis.
				if (lPlacePosBegin != lPlacePosEnd)
				{
					double entf = axisL.Dir.LengthXY();
					if (entf < 0.000001)
						return EqRay.Clone(axisL);

					double sinx = (endOffset - startOffset) / entf;

					if (Math.Abs(sinx) < 1)
						stretch = Math.Asin(sinx);
					else
						stretch = Math.PI / 2.0;
				}
				else
					stretch = 0;

				// crot is the plan heading of the segment. mRot, built from cos and sin of -crot,
				// carries the offsets, defined for an X-aligned axis, to that heading.
				double crot = Math.Atan2(axisL.Dir.Y, axisL.Dir.X);

				Matrix43 mRot = Matrix43.RotationZ(Math.Cos(-crot), Math.Sin(-crot));

				double cosy = Math.Cos(stretch);
				double siny = Math.Sin(stretch);

				// The end shift has the opposite sign and is subtracted, so equal codes move both
				// ends to the same side. With stretch 0 and offsets of -0.1, both ends move by
				// (0,-0.1,0) before rotation.
				VecXYZ AxisP1Translation = new VecXYZ(startOffset * -siny, startOffset * cosy, 0);
				VecXYZ AxisP2Translation = new VecXYZ(-endOffset * -siny, -endOffset * cosy, 0);

				//NotNormalize is important, otherwise the Length of AxisP2Translation would be 1.0 or 0.0
				AxisP1Translation = mRot.MultNormalNotNormalize(AxisP1Translation);
				AxisP2Translation = mRot.MultNormalNotNormalize(AxisP2Translation);

				VecXYZ newp1 = axisL.Org + AxisP1Translation;
				VecXYZ newp2 = axisL.NewP2 - AxisP2Translation;

				if (Math.Abs(ZOffset) > 0.001) // Nu auch andere Versätze möglich
				{
					// Conjugating the translation with the axis frame moves both ends by ZOffset
					// along the axis's local Z, not world Z. Offsets of 0.001 or less are ignored.
					Matrix43 mInvers = Matrix43.FromTwoPoints(newp1, newp2);

					Matrix43 m43 = Matrix43.Invert(mInvers) * Matrix43.Translation(0, 0, ZOffset) * mInvers;

					newp1 = m43.MultPoint(newp1);
					newp2 = m43.MultPoint(newp2);

				}

				return new EqRay(true, WorkingPlaneMatrix.MultPoint(newp1), WorkingPlaneMatrix.MultPoint(newp2));

			}
			catch (Exception e)
			{
				Globals.AddError(e);

				return null;
			}
		}

		//********************************************************************
		protected BeaverDll.View3D.XModel.MBaseObj CreateSteelD3D(string steelName, EqRay axis)
		{
			try
			{
				NCTreeStructW solidTree = new NCTreeStructW(false);

				if (solidTree.NODE_SelectSteel(steelName))
				{
					solidTree.SetPlacingTyp(false);
					XYZW p1 = axis.Org.convertW(100.0);
					XYZW p2 = axis.NewP2.convertW(100.0);
					int newID = solidTree.NODE_PlaceComponent(steelName, p1, p2, 0.0, 0, 0);

					if (newID > 0)
					{
						if (solidTree.SOLID_Compute(newID))
						{
							if (solidTree.NODE_SetAsCurrent(newID))
							{
								MaterialDefaults matDefs;
								if (mMdiParent == null)
									matDefs = new MaterialDefaults();
								else
									matDefs = mMdiParent.project.MatDefs;

								matDefs.SetMaterialInTree(solidTree);

								FormularCut fCut = new FormularCut(solidTree, newID, BeaverDll.Common.ePageTypes.SolidFacade);

								mDefaultWidth = fCut.sizeY;
								mDefaultHeight = fCut.sizeZ;
								if (solidTree.SOLID_CollectionCreate(newID) > 0)
								{
									solidTree.SOLID_CollectionGetCntMaterials();
									return BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(solidTree, 0);
								}
							}
						}
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Same sequence as CreateSteelD3D with a joist selection, including the overwrite of the
		/// shared default width and height.
		/// </summary>
		protected BeaverDll.View3D.XModel.MBaseObj CreateJoistD3D(string joistName, EqRay axis)
		{
			try
			{
				NCTreeStructW solidTree = new NCTreeStructW(false);

				if (solidTree.NODE_SelectJoist(joistName))
				{
					solidTree.SetPlacingTyp(false);
					XYZW p1 = axis.Org.convertW(100.0);
					XYZW p2 = axis.NewP2.convertW(100.0);
					int newID = solidTree.NODE_PlaceComponent(joistName, p1, p2, 0.0, 0, 0);

					if (newID > 0)
					{
						if (solidTree.SOLID_Compute(newID))
						{
							if (solidTree.NODE_SetAsCurrent(newID))
							{
								MaterialDefaults matDefs;
								if (mMdiParent == null)
									matDefs = new MaterialDefaults();
								else
									matDefs = mMdiParent.project.MatDefs;

								matDefs.SetMaterialInTree(solidTree);

								FormularCut fCut = new FormularCut(solidTree, newID, BeaverDll.Common.ePageTypes.SolidFacade);

								mDefaultWidth = fCut.sizeY;
								mDefaultHeight = fCut.sizeZ;
								if (solidTree.SOLID_CollectionCreate(newID) > 0)
								{
									solidTree.SOLID_CollectionGetCntMaterials();
									return BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(solidTree, 0);
								}
							}
						}
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Same sequence as CreateSteelD3D with a sheet selection, including the overwrite of the
		/// shared default width and height.
		/// </summary>
		protected BeaverDll.View3D.XModel.MBaseObj CreateSheetD3D(string sheetName, EqRay axis)
		{
			try
			{
				NCTreeStructW solidTree = new NCTreeStructW(false);

				if (solidTree.NODE_SelectSheet(sheetName))
				{
					solidTree.SetPlacingTyp(false);
					XYZW p1 = axis.Org.convertW(100.0);
					XYZW p2 = axis.NewP2.convertW(100.0);
					int newID = solidTree.NODE_PlaceComponent(sheetName, p1, p2, 0.0, 0, 0);

					if (newID > 0)
					{
						if (solidTree.SOLID_Compute(newID))
						{
							if (solidTree.NODE_SetAsCurrent(newID))
							{
								MaterialDefaults matDefs;
								if (mMdiParent == null)
									matDefs = new MaterialDefaults();
								else
									matDefs = mMdiParent.project.MatDefs;

								matDefs.SetMaterialInTree(solidTree);

								FormularCut fCut = new FormularCut(solidTree, newID, BeaverDll.Common.ePageTypes.SolidFacade);

								mDefaultWidth = fCut.sizeY;
								mDefaultHeight = fCut.sizeZ;
								if (solidTree.SOLID_CollectionCreate(newID) > 0)
								{
									solidTree.SOLID_CollectionGetCntMaterials();
									return BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(solidTree, 0);
								}
							}
						}
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Same sequence for log-type components, with two differences. The tree is built with true
		/// and the component parameters are set before placing. The placed name is fixed, and width
		/// and height are passed through.
		/// </summary>
		protected BeaverDll.View3D.XModel.MBaseObj CreateLogCabionD3D(string logTypeName, EqRay axis, double width, double height)
		{
			try
			{
				NCTreeStructW solidTree = new NCTreeStructW(true);

				if (solidTree.NODE_SelectComponent(logTypeName))
				{
					// Free logs take no parameters, logCabin3 only the chamfer, logCabin4
					// only the splitter rounding, and all other logs quill, groove and
					// chamfer.
					if (mDefaultCompoDimType != eComponentDimType.RockBalls)
					{
						// The parameter branches test the shared static mDefaultCompoDimType, not
						// logTypeName.
						if (mDefaultCompoDimType != eComponentDimType.timberCrate)
						{
							if (mDefaultCompoDimType != eComponentDimType.rubbleCabion)
							{
								solidTree.NODE_ComponentSetParameter("QZ", mDefaultQuill);
								solidTree.NODE_ComponentSetParameter("GZ", mDefaultQuill + 0.1);
								solidTree.NODE_ComponentSetParameter("FB", mDefaultChamber);
							}
							else
							{
								solidTree.NODE_ComponentSetParameter("RS", 3);//Splitter Rundung
							}
						}
						else
						{
							solidTree.NODE_ComponentSetParameter("FB", mDefaultChamber);
						}
					}

					solidTree.SetPlacingTyp(false);
					XYZW p1 = axis.Org.convertW(100.0);
					XYZW p2 = axis.NewP2.convertW(100.0);
					int newID = solidTree.NODE_PlaceComponent("Bohle", p1, p2, 0.0, width, height);

					if (newID > 0)
					{
						if (solidTree.SOLID_Compute(newID))
						{
							if (solidTree.NODE_SetAsCurrent(newID))
							{
								MaterialDefaults matDefs;
								if (mMdiParent == null)
									matDefs = new MaterialDefaults();
								else
									matDefs = mMdiParent.project.MatDefs;

								matDefs.SetMaterialInTree(solidTree);

								FormularCut fCut = new FormularCut(solidTree, newID, BeaverDll.Common.ePageTypes.SolidFacade);

								mDefaultWidth = fCut.sizeY;
								mDefaultHeight = fCut.sizeZ;
								if (solidTree.SOLID_CollectionCreate(newID) > 0)
								{
									solidTree.SOLID_CollectionGetCntMaterials();
									return BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(solidTree, 0);
								}
							}
						}
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Places the real component and returns its node id, or -1 on failure. Width and Height
		/// arrive scaled by 100 and are divided back for the axis, whose ends convertW(100.0) then
		/// scales again. The flow is: select by type, place, set material, layer and machine
		/// number, trim both ends, optionally cut along two planes, then compute the solid and
		/// record it in view and undo history.
		/// </summary>
		protected int CreateComponent(string CompName, double Width, double Height, double XRot,
									  EqPlane WorkingPlane, SolidObjMaterialW Material, string steelTypeName, int machineNumber)
		{
			try
			{
				// In along-cut placement with start code 0, the subclass's ComputeMoveZ runs with
				// the unscaled section before the axis is computed.
				if (this is CmdHowInsertComp2Planes2PointsAlongCut && mPlacePosStart == 0) //place rectangled and aligned to the cut
				{
					(this as CmdHowInsertComp2Planes2PointsAlongCut).ComputeMoveZ(Width / 100, Height / 100, XRot);
				}

				// The right_angeled rotation is added only when a working plane is given, matching
				// what Place_RunningBeam shows in its preview.
				EqRay axis = GetAxisFromWorldPoints(new EqRay(true, mPoint1, mPoint2), XRot, Width / 100, Height / 100, WorkingPlane);

				// Right-angled orientations add the plane rotation here, as the preview does.
				if (WorkingPlane != null && mBeamOrientation == eBeamOrientation.right_angeled)
					XRot = GetXRotation(axis, WorkingPlane) + XRot;

				XYZW p1 = axis.Org.convertW(100.0);
				XYZW p2 = axis.NewP2.convertW(100.0);

				// The new node goes under the view's current placing parent, or under node 0 in
				// NEM mode. If either node cannot be made current, the method returns -1.
				if (!IsCalledFromNemetschek)
				{
					if (!mProjectTree.NODE_SetAsCurrent(mChildView.currentPlacingParentID))
						return -1;
				}
				else if (!mProjectTree.NODE_SetAsCurrent(0))
					return -1;

				// Only the non-NEM path creates the undo record, and only that path fills and
				// registers it later.
				UndoNcTreeObj ed = null;
				if (!IsCalledFromNemetschek)
				{
					ed = new UndoNcTreeObj(this.mProjectTree, eUndoTyp.Place);
					ed.text = mTextFunction;
				}

				// ok starts true only for plates. Timber and plates then take it from the
				// component selection. That selection uses mDefaultStandardComp, except in non-NEM
				// mode with a non-negative mSegmentsCross, where the round-beam component is used.
				bool ok = mCompoTyp == eComponentTyp.plate;
				switch (mCompoTyp)
				{
					case eComponentTyp.timber:
					case eComponentTyp.plate:
					{
						if (IsCalledFromNemetschek || mMdiParent.mProject.defaultValues.mSegmentsCross < 0) //if Element orthogonal to cut keep standard
							ok = mProjectTree.NODE_SelectComponent(mDefaultStandardComp);
						else
							ok = mProjectTree.NODE_SelectComponent("ROUNDBEAM");//use roundbeam due to automatic orthogonal trim on roofing plans
						break;
					}
				}

				eComponentDimType typ = mDefaultCompoDimType;
				if (mCompoTyp == eComponentTyp.steel)
					typ = eComponentDimType.steel;

				// Joist, sheet and steel select by steelTypeName and drop the machine number to
				// -1. Other non-normal types keep ok from the earlier switch and shift the axis
				// origin: half the width sideways, then back by half the height. Width/2·0.01
				// undoes the scale by 100.
				switch (typ)
				{
					case eComponentDimType.joist:
						ok = mProjectTree.NODE_SelectJoist(steelTypeName);
						machineNumber = -1;
						break;
					case eComponentDimType.sheet:
						ok = mProjectTree.NODE_SelectSheet(steelTypeName);
						machineNumber = -1;
						break;
					case eComponentDimType.steel:
						ok = mProjectTree.NODE_SelectSteel(steelTypeName);
						machineNumber = -1;
						break;
					case eComponentDimType.normal:
						break;
					default:
						if (mProjectTree.NODE_SelectComponent(steelTypeName))
						{
							if (WorkingPlane != null)
							{
								// planefrom contains the axis and the working-plane normal, so its
								// normal points sideways. The height shift then uses mRefPlane's
								// normal.
								EqPlane planefrom = new EqPlane(axis.Org, axis.NewP2, axis.Org + WorkingPlane.N);

								planefrom.N.Normalize();

								VecXYZ translate = planefrom.N * (Width / 2 * 0.01);

								axis.Org = axis.Org + translate;

								translate = mRefPlane.N * (Height / 2 * 0.01);

								axis.Org = axis.Org - translate;
							}
							else
							{
								// Without a working plane, the side normal comes from a vertical
								// plane through the axis. The height direction is the line where
								// that plane meets the plane perpendicular to the axis.
								EqPlane planefrom = new EqPlane(axis.Org, axis.NewP2, new VecXYZ(axis.Org.X, axis.Org.Y, axis.Org.Z + 1));

								planefrom.N.Normalize();

								VecXYZ translate = planefrom.N * (Width / 2 * 0.01);

								axis.Org = axis.Org + translate;
								EqPlane planeto = new EqPlane(axis.Org, axis.Dir);
								planeto.N.Normalize();

								EqRay ab = EqPlane.GetInterRay(planefrom, planeto);
								ab.Dir.Normalize();

								translate = ab.Dir * (Height / 2 * 0.01);

								axis.Org = axis.Org - translate;
							}

							p1 = axis.Org.convertW(100.0);
							p2 = axis.NewP2.convertW(100.0);

							// Same parameter choice as in CreateLogCabionD3D, here set on the
							// project tree.
							if (mDefaultCompoDimType != eComponentDimType.RockBalls)
							{
								if (mDefaultCompoDimType != eComponentDimType.timberCrate)
								{
									if (mDefaultCompoDimType != eComponentDimType.rubbleCabion)
									{
										mProjectTree.NODE_ComponentSetParameter("QZ", mDefaultQuill);
										mProjectTree.NODE_ComponentSetParameter("GZ", mDefaultQuill + 0.1);
										mProjectTree.NODE_ComponentSetParameter("FB", mDefaultChamber);
									}
									else
									{
										mProjectTree.NODE_ComponentSetParameter("RS", 3);//Splitter
									}
								}
								else
								{
									mProjectTree.NODE_ComponentSetParameter("FB", mDefaultChamber);
								}
							}
						}
						break;
				}

				if (ok)
				{
					mProjectTree.SetPlacingTyp(false);
					int newID = mProjectTree.NODE_PlaceComponent(CompName, p1, p2, -XRot, Width, Height);
					if (newID > 0)
					{
						if (mProjectTree.NODE_SetAsCurrent(newID))
						{
							if (Material != null)
								mProjectTree.NODE_SetMaterial(Material);

							if (!IsCalledFromNemetschek)
								mProjectTree.NODE_SetWallLayerNumber(mChildView.currentWallLayer);
						}

						// Plates get a fixed machine number. Other components get the given number
						// unless it is -1, and both ends are then trimmed. The trim planes pass
						// through Org and NewP2 (scaled by 100), with the placed node's +X and -X
						// as normals.
						if (mCompoTyp == eComponentTyp.plate)
						{
							mProjectTree.NODE_SetMachineNumber(10501);
						}
						else
						{
							if (machineNumber != -1)
								mProjectTree.NODE_SetMachineNumber(machineNumber);

							// v1 and v2 are the node's local ±X directions in world space, left
							// unnormalized.
							Matrix43 m = new Matrix43(mProjectTree.NODE_GetCurrentMatrix());

							VecXYZ v1 = m.MultNormalNotNormalize(new VecXYZ(1, 0, 0));
							VecXYZ v2 = m.MultNormalNotNormalize(new VecXYZ(-1, 0, 0));
							int err = 0;

							TreeCNC treeCnc = new TreeCNC(mProjectTree);
							treeCnc.TrimComponent(newID, new EqPlane(axis.Org * 100.0, v1), new EqPlane(axis.Org * 100.0, v1), null, true, 0.0, out err);
							treeCnc.TrimComponent(newID, new EqPlane(axis.NewP2 * 100.0, v2), new EqPlane(axis.NewP2 * 100.0, v2), null, true, 0.0, out err);

							// Along-cut mode cuts the component between the subclass's two planes,
							// and mToSwitch swaps their order. The cut uses a plane with
							// mRefPlane's normal through the origin, nudged towards mPoint1 by
							// 0.005·Height, which is half the section height after undoing the
							// scale by 100.
							if (this is CmdHowInsertComp2Planes2PointsAlongCut && mPlacePosStart == 0)
							{
								CmdHowInsertComp2Planes2PointsAlongCut alongCut = this as CmdHowInsertComp2Planes2PointsAlongCut;
								VecXYZ shift = mPoint1 - axis.Org;
								shift.Normalize();
								shift = shift * (0.005 * Height);

								if (!alongCut.mToSwitch)
									treeCnc.CutAlongComponent(newID, new EqPlane((axis.Org + shift) * 100.0, mRefPlane.N), alongCut.mPlane1 * 100.0, alongCut.mPlane2 * 100.0, out err);
								else
									treeCnc.CutAlongComponent(newID, new EqPlane((axis.Org + shift) * 100.0, mRefPlane.N), alongCut.mPlane2 * 100.0, alongCut.mPlane1 * 100.0, out err);
							}
						}

						// Only non-NEM mode copies the node into a partial tree for undo and adds
						// its solid to the view. newID is returned even when computing the solid
						// fails.
						if (mProjectTree.SOLID_Compute(newID) && mProjectTree.SOLID_CollectionCreate(newID) > 0)
						{
							mProjectTree.SOLID_CollectionGetCntMaterials();

							if (!IsCalledFromNemetschek)
							{
								NCTreeStructW partial = null;
								int parentid = -1;
								partial = new NCTreeStructW(false);
								parentid = partial.BOUGH_InsertNode(0, true, Mdi.NcTree, newID);

								MBaseObj boxSel = MBaseObj.CreateFromSolid(Mdi.NcTree, 0);

								if (boxSel != null)
								{
									Mdi.view.AddTesselObj(boxSel);
									ed.AddPartialTree(partial, parentid, newID);
									Mdi.AddUndo(ed);
								}
							}
						}

						return newID;
					}
				}

				return -1;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return -1;
			}
		}

		/// <summary>
		/// Dialog entry for NEM mode, offered for timber and steel only; other types get null. The
		/// shown form is returned to the caller.
		/// </summary>
		protected Form ShowInsertDialogNEM(EqPlane WorkingPlane, NCTreeStructW tree)
		{
			switch (mCompoTyp)
			{
				case eComponentTyp.timber:
					return ShowInsertDialogTimberNEM(WorkingPlane, tree);
				case eComponentTyp.steel:
					return ShowInsertDialogSteelNEM(WorkingPlane, tree);
				default:
					return null;
			}
		}

		/// <summary>
		/// Chooses the dialog by component type. The dialogs are modeless and the called methods
		/// return false, so the outcome is handled in the FormClosed handlers.
		/// </summary>
		protected bool ShowInsertDialog(EqPlane WorkingPlane)
		{
			switch (mCompoTyp)
			{
				case eComponentTyp.timber:
				case eComponentTyp.plate:
					return ShowInsertDialogTimber(WorkingPlane, false);
				case eComponentTyp.roundArch:
					return ShowInsertDialogTimber(WorkingPlane, true);
				case eComponentTyp.steel:
					return ShowInsertDialogSteel(WorkingPlane);
				default:
					return false;
			}
		}

		/// <summary>
		/// Opens the steel dialog modeless and topmost, and stores the plane for CreateComponent.
		/// While it is open, SetWhatBarEnable(false, true) applies and the child view's Escape key
		/// is blocked, until dlgSteel_FormClosed restores both.
		/// </summary>
		protected bool ShowInsertDialogSteel(EqPlane WorkingPlane)
		{
			try
			{
				InsertSteelCompDlg dlg = new InsertSteelCompDlg(this, Mdi);

				mRefPlane = WorkingPlane;
				dlg.FormClosed += new FormClosedEventHandler(dlgSteel_FormClosed);

				dlg.TopMost = true;
				mDlgOpen = true;

				//disable MainWindows
				mMdiParent.SetWhatBarEnable(false, true);
				mMdiParent.mIsChildviewEscapeKeyAllowed = false;
				dlg.Show();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}

			return false;
		}

		/// <summary>
		/// Picks the arch dialog, the angle dialog for CmdHowInsertCompPlaneAngle commands, or the
		/// plain component dialog. It then opens that dialog the same way as the steel dialog.
		/// </summary>
		protected bool ShowInsertDialogTimber(EqPlane WorkingPlane, bool bIsArch)
		{
			try
			{
				InsertComponentDlg dlg;

				if (bIsArch)
					dlg = new InsertRoundArchDlg(this, Mdi, WorkingPlane);
				else if (this is CmdHowInsertCompPlaneAngle)
					dlg = new InsertComponentAngleDlg(this, Mdi);
				else
					dlg = new InsertComponentDlg(this, Mdi);

				mRefPlane = WorkingPlane;
				dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);

				dlg.TopMost = true;
				mDlgOpen = true;

				//disable MainWindows
				mMdiParent.SetWhatBarEnable(false, true);
				mMdiParent.mIsChildviewEscapeKeyAllowed = false;
				dlg.Show();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}

			return false;
		}

		/// <summary>
		/// Clears the preview first. On cancel it steps the command back; otherwise it places the
		/// steel component with the shared cant angle and the dialog's section. The finally block
		/// restores the window state and mDlgOpen on every path, including the early returns.
		/// </summary>
		private void dlgSteel_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				if (sender == null)
					return;

				InsertSteelCompDlg dlg = sender as InsertSteelCompDlg;
				if (dlg == null)
					return;

				Mdi.view.ClearBoxes();
				Mdi.view.ClearRunningObjs();
				Mdi.view.RefreshBoxes();
				Mdi.view.RefreshRunnings();

				if (dlg.canceled)
				{
					mMdiParent.SetOneCommandBack(mChildView);
					return;
				}

				//set last variables for next show InsertDialog
				mBeamOrientation = dlg.placingOrientation;

				SolidObjMaterialW newMat = mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(dlg.materialName, "Standard");

				// The dialog's steel size is passed as the width and height.
				if (CreateComponent(dlg.SteelName, dlg.SteelWidth, dlg.SteelHeight, mDefaultRot, mRefPlane, newMat, dlg.SteelTypName, -1) > 0)
				{
					mMdiParent.view.RefreshSolidModel(false);
				}

				SetTheStep();
			}
			catch (Exception en)
			{
				Globals.AddError(en);
			}
			finally
			{
				mMdiParent.SetWhatBarEnable(true, true);
				mMdiParent.mIsChildviewEscapeKeyAllowed = true;
				mDlgOpen = false;
			}
		}

		/// <summary>
		/// Places a component only when the dialog was not canceled and a name was entered. Arches
		/// are built by the dialog and added through CreateModelObject. Other types go through
		/// CreateComponent with the dialog's values. Preview cleanup and SetTheStep run after a
		/// cancel as well.
		/// </summary>
		private void dlg_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				if (sender == null)
					return;

				InsertComponentDlg dlg = sender as InsertComponentDlg;
				if (dlg == null)
					return;

				if (!dlg.canceled)
				{
					if (dlg.ComponentName.Length != 0)
					{
						//set last variables for next show InsertDialog
						mBeamOrientation = dlg.placingOrientation;
						double rotX = mDefaultRot;
						SolidObjMaterialW newMat = mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(dlg.MaterialName, "Standard");

						int result = 0;
						if (dlg is InsertRoundArchDlg)
						{
							if (CreateModelObject((dlg as InsertRoundArchDlg).CreateRoundArch(newMat)))
							{
								mMdiParent.view.RefreshSolidModel(false);
							}
						}
						else
						{
							result = CreateComponent(dlg.ComponentName, dlg.ComponentWidth, dlg.ComponentHeight, rotX, mRefPlane, newMat, InsertComponentDlg.mCompoTypeName, dlg.MachineNumber);
						}

						if (result > 0)
						{
							mMdiParent.view.RefreshSolidModel(false);
						}
					}
				}

				Mdi.view.ClearBoxes();
				Mdi.view.ClearRunningObjs();
				Mdi.view.RefreshBoxes();

				SetTheStep();
			}
			catch (Exception en)
			{
				Globals.AddError(en);
			}
			finally
			{
				mMdiParent.SetWhatBarEnable(true, true);
				mMdiParent.mIsChildviewEscapeKeyAllowed = true;
				mDlgOpen = false;
			}
		}

		protected virtual void SetTheStep()
		{

		}

		/// <summary>
		/// Stores the tree that CreateComponent will use, then shows the timber dialog. In NEM mode
		/// the dialog is built with the bool constructor instead of the parent window.
		/// </summary>
		protected Form ShowInsertDialogTimberNEM(EqPlane WorkingPlane, NCTreeStructW tree)
		{
			try
			{
				mProjectTree = tree;

				InsertComponentDlg dlg;

				if (this.IsCalledFromNemetschek)
					dlg = new InsertComponentDlg(this, true);
				else
					dlg = new InsertComponentDlg(this, Mdi);

				dlg.TopMost = true;
				dlg.Show();
				dlg.KeyPreview = true;

				return dlg;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return null;
			}
		}

		protected Form ShowInsertDialogSteelNEM(EqPlane WorkingPlane, NCTreeStructW tree)
		{
			try
			{
				mProjectTree = tree;
				InsertSteelCompDlg dlg = new InsertSteelCompDlg(this, true);

				dlg.TopMost = true;
				dlg.KeyPreview = true;
				dlg.Show();

				return dlg;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return null;
			}
		}

		/// <summary>
		/// Angle that turns the section to follow RefPlane, computed only in right_angeled mode (0
		/// otherwise). p3 = p2 + normal spans a plane through the axis and the normal. The X angle
		/// from CalcRotations is shifted by -π/2 and then -π, so rot.X = π/2 gives -π, and a null
		/// rot also gives -π. Axes shorter than 0.001 give 0, and errors are logged and give 0.
		/// </summary>
		public double GetXRotation(EqRay Axis, EqPlane RefPlane)
		{
			try
			{
				if (mBeamOrientation != eBeamOrientation.right_angeled)
					return 0;

				double xRot = 0.0;

				VecXYZ p1 = Axis.NewP1;
				VecXYZ p2 = Axis.NewP2;

				//vermeide falschen 2. Punkt,
				//vor allem nützlich bei senkrechten Trägern bei denen in der
				//Ansicht der Durschnittspunkt des Strahls mit dem Boden liegt
				//und dort die 2. Ebene aufgespannt wird. Dieser Punkt ist lokal immer anders,
				//weil das Koordinatensystem jedes mal anders liegt.
				VecXYZ p3 = p2 + RefPlane.N;

				if (p1.GetDistanceTo(p2) < 0.001)
					return xRot;

				VecXYZ rot = VecXYZ.CalcRotations(p1, p2, p3, false);

				if (rot != null)
					xRot = rot.X - Math.PI / 2.0;

				xRot = xRot - Math.PI;

				return xRot;
			}
			catch (Exception e1)
			{
				Globals.AddError(e1);
				return 0;
			}
		}

		/// <summary>
		/// Toggles between right_angeled and vertikal_full_cut. Any other mode goes back to
		/// right_angeled.
		/// </summary>
		public void ChangeBeamOrientation()
		{
			if (mBeamOrientation != eBeamOrientation.right_angeled)
				mBeamOrientation = eBeamOrientation.right_angeled;
			else
				mBeamOrientation = eBeamOrientation.vertikal_full_cut;
		}

		/// <summary>
		/// Redraws the preview for a given axis after clearing boxes and running objects. The
		/// orientation is stored, so it also applies to later placements.
		/// </summary>
		public virtual void ShowPreviewBeam(EqRay Axis, double Width, double Height, double XRot, eBeamOrientation orientation)
		{
			try
			{
				MDIParent main = Mdi;

				main.view.ClearBoxes();

				main.view.ClearRunningObjs();

				mBeamOrientation = orientation;

				VecXYZ p2 = Axis.NewP2;
				Place_RunningBeam(Axis.Org, p2, Width, Height, XRot, mRefPlane);
				AddRunningArrowObj(Axis.Org, p2);

				main.view.RefreshBoxes();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Returns an unbounded ray along the current model edge, or null when there is none.
		/// </summary>
		protected override EqRay ClippEdge(VecXYZ InterPoint)
		{
			if (mCurrentModelEdge == null)
				return null;

			return new EqRay(false, mCurrentModelEdge.Org, mCurrentModelEdge.Dir);
		}

		/// <summary>
		/// Fills mRefEdge, mRefDir and mSounderOnEdge from the cursor within mRefPlane. Errors are
		/// logged.
		/// </summary>
		protected void Place_RunningReferenceEdgeInPlane()
		{
			try
			{
				Set_RunningReferenceEdgeInPlane(true, mRefPlane, ref mRefEdge, ref mRefDir, ref mSounderOnEdge);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Both getter and setter go through new VecXYZ instances, unlike startP and endP, which
		/// hand out the stored objects.
		/// </summary>
		public VecXYZ NewStartP
		{
			get { return new VecXYZ(mPoint1); }
			set { mPoint1 = new VecXYZ(value); }
		}

		public VecXYZ NewEndP
		{
			get { return new VecXYZ(mPoint2); }
			set { mPoint2 = new VecXYZ(value); }
		}

		public virtual double GetDistance()
		{
			return 0.0;

		}

		public virtual void SetDistance(double dVal)
		{
			return;
		}

		/// <summary>
		/// Shows the step text only when it is not empty, with mTextStepExt appended.
		/// </summary>
		public override void ShowCurrendStatus()
		{
			mMdiParent.SetStatusBarText_Function(mTextFunction);
			string txt = getStepText(mStep);
			if (txt.Length > 0)
				mMdiParent.SetStatusBarText_ToDo(txt + mTextStepExt);
		}

		public virtual Form ShowDialogNEM(NCTreeStructW tree)
		{
			return null;
		}

		public event InsertCompDialogClosed InsertDlgClosed;
		/// <summary>
		/// Completes the NEM timber dialog. When confirmed, it places a timber component from the
		/// static defaults with a fixed machine number and reports false if placement fails. Other
		/// types keep the flag. InsertDlgClosed is then raised with the result.
		/// </summary>
		public void InsertCompDlgClosed(bool isOk)
		{
			try
			{
				if (isOk)
				{
					if (mCompoTyp == eComponentTyp.timber)
					{
						double rotX = mDefaultRot;
						SolidObjMaterialW newMat = mProjectTree.StandardMaterialCreateFrom(mDefaultTimberMaterial, "Standard");
						if (CreateComponent(mDefaultTimberName, mDefaultWidth, mDefaultHeight, rotX, mRefPlane, newMat, InsertComponentDlg.mCompoTypeName, 10001) <= 0)
							isOk = false;
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				isOk = false;
			}

			InsertDlgClosed(isOk);
		}

		/// <summary>
		/// Adds an existing node of the parent's tree to the view with undo. The node is copied
		/// into a partial tree first. If its solid fails to compute, false is returned without
		/// registering undo. Otherwise solid 0 is added to the view, the undo record is completed
		/// and it is registered unless disposed.
		/// </summary>
		public bool CreateModelObject(int newID)
		{
			try
			{
				NCTreeStructW created = new NCTreeStructW(false);

				UndoNcTreeObj ed = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
				created.BOUGH_InsertNode(0, true, mMdiParent.NcTree, newID);

				if (!mMdiParent.NcTree.SOLID_Compute(newID))
					return false;

				mMdiParent.NcTree.SOLID_CollectionCreate(newID);

				mMdiParent.view.AddTesselObj(BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(mMdiParent.NcTree, 0));

				//Das noch unkoplette UNDO-Object füllen
				ed.AddPartialTree(created, newID, newID);

				if (!ed.disposed)
					mMdiParent.AddUndo(ed);

				return true;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}
		}

		/// <summary>
		/// Clears and refreshes the running objects, then forwards bAction, but only when
		/// InsertDlgClosed has a handler.
		/// </summary>
		public void SendInfo(bool bAction)
		{
			if (InsertDlgClosed != null)
			{
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshRunnings();

				InsertDlgClosed(bAction);
			}
		}
	}
}
