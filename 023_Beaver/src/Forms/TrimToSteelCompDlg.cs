using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeaverRes;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Common;
using MCppLink;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;
using DoubleEdit;
using Beaver.Undo;

namespace Beaver.Forms
{
	/// <summary>
	/// Trims every selected timber member against the last selected component, which is the steel
	/// profile. The TYP_ values are the codes SteelTypeNo returns and DoInBuffer dispatches on; the
	/// cut routines also compare the face number from GetRefPageSteel against TYP_NARROW and TYP_U,
	/// whose values 1 and 3 equal the side-face numbers.
	/// </summary>
	public class TrimToSteelCompDlg : ComponentPreviewBaseDlg
	{
		public const Int32 TYP_WIDE = 0;
		public const Int32 TYP_NARROW = 1;
		public const Int32 TYP_HALF = 2;
		public const Int32 TYP_U = 3;
		public const Int32 TYP_Z = 4;
		public const Int32 TYP_CUTOUTSIDE = 5;
		public const Int32 TYP_GW = 6;

		private int mTargetID = -1;
		private EqPlane mTargetPlane = null;
		private int miSteelLongNo = -1;

		private double mdDistToBar = 1.0;
		private double mdDistToFlaTop = 0.5;
		private double mdDistToFlaBot;
		private double mdDistToFlansh = 0.5;
		private double mdDistToRadius = 0.5;
		private double mdAddLenght;
		private bool mbOutSide;

		/// <summary>
		/// Reference arrows for the preview. Index 0 shows the distance to the bar, 1 the radius, 2
		/// the flange, 3 the flange top and 4 the flange bottom. The Enter handlers depend on this
		/// order when they pick one arrow to show.
		/// </summary>
		private EqRay[] mRefRays = new EqRay[5];

		private Label labelBar;
		private Label labelFlanshSideTop;
		private Label labelFlanshSideBot;
		private Label labelFlansh;
		private DoubleBox dBoxDistToBar;
		private DoubleBox dBoxDistToFlanshTop;
		private DoubleBox dBoxDistToFlanshBot;
		private DoubleBox dBoxDistToFlansh;
		private DoubleBox dBoxDistToRadius;
		private Label labelAddCut;
		private DoubleBox dBoxAddCut;

		private Defaults.TrimToSteelCompDlg mDefaults = new Defaults.TrimToSteelCompDlg();
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxDistance;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxToOutSide;
		private Label labelRadius;


		/// <summary>
		/// Both constructors must keep this order. The controls exist only after
		/// InitializeComponent, and saved defaults then overwrite the hard-coded starting values.
		/// The steel type has to be known before ChangeDlgLayout adapts the controls to it.
		/// </summary>
		internal TrimToSteelCompDlg(MDIParent         parent,
									 ChildViewBase view,
							  string          steelName)
			: base(parent, view)
		{
			for (Int32 i = 0; i < mRefRays.Length; i++)
			{
				mRefRays[i] = new EqRay();
			}

			InitializeComponent();

			dBoxDistToBar.dValue = mdDistToBar;
			dBoxDistToFlanshTop.dValue = mdDistToFlaTop;
			dBoxDistToFlanshBot.dValue = mdDistToFlaBot;
			dBoxDistToFlansh.dValue = mdDistToFlansh;
			dBoxDistToRadius.dValue = mdDistToRadius;
			checkBoxToOutSide.Checked = mbOutSide;
			dBoxAddCut.Enabled = mbOutSide;

			// When no defaults file exists, the field values above stay in effect.
			LoadDefaults();

			string steelTypName = GetSteelTypName();
			// GetSteelTypName reads the last entry of the box collection, so the steel has to be
			// selected last.
			miSteelLongNo = SteelTypeNo(steelTypName);

			ChangeDlgLayout();

			InitializePreview();
		}
		/// <summary>
		/// Same setup sequence as the other constructor, for use with a model and tree instead of
		/// an MDI parent. mMdiParent is then null, which sends ReplaceTrimComponents down the path
		/// without undo.
		/// </summary>
		public TrimToSteelCompDlg(D3DSolidModel         model,
							 NCTreeStructW             tree, 
							 StringManager    strMan,
							 string                   SteelName)
			:base((BeaverDll.View3D.D3DSolidModel)model, tree, strMan)
		{
			for (Int32 i = 0; i < mRefRays.Length; i++)
			{
				mRefRays[i] = new EqRay();
			}

			InitializeComponent();

			dBoxDistToBar.dValue = mdDistToBar;
			dBoxDistToFlanshTop.dValue = mdDistToFlaTop;
			dBoxDistToFlanshBot.dValue = mdDistToFlaBot;
			dBoxDistToFlansh.dValue = mdDistToFlansh;
			dBoxDistToRadius.dValue = mdDistToRadius;
			checkBoxToOutSide.Checked = mbOutSide;
			dBoxAddCut.Enabled = mbOutSide;

			LoadDefaults();

			string steelTypName = GetSteelTypName();
			miSteelLongNo = SteelTypeNo(steelTypName);

			ChangeDlgLayout();

			InitializePreview();
		}


		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrimToSteelCompDlg));
			BeaverDll.Common.fXYZ fxyz1 = new BeaverDll.Common.fXYZ();
			BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
			this.dBoxDistToBar = new DoubleEdit.DoubleBox();
			this.dBoxDistToFlanshTop = new DoubleEdit.DoubleBox();
			this.dBoxDistToFlanshBot = new DoubleEdit.DoubleBox();
			this.dBoxDistToFlansh = new DoubleEdit.DoubleBox();
			this.dBoxDistToRadius = new DoubleEdit.DoubleBox();
			this.labelBar = new System.Windows.Forms.Label();
			this.labelFlanshSideTop = new System.Windows.Forms.Label();
			this.labelFlanshSideBot = new System.Windows.Forms.Label();
			this.labelFlansh = new System.Windows.Forms.Label();
			this.labelRadius = new System.Windows.Forms.Label();
			this.dBoxAddCut = new DoubleEdit.DoubleBox();
			this.labelAddCut = new System.Windows.Forms.Label();
			this.groupBoxDistance = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.checkBoxToOutSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupBoxDistance.SuspendLayout();
			this.SuspendLayout();
			// 
			// beaverView3DControl1
			// 
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.objectOrigin = fxyz1;
			this.beaverView3DControl1.visualDirection = visualAngles1;
			// 
			// dBoxDistToBar
			// 
			this.dBoxDistToBar.decimalPlaces = 0;
			this.dBoxDistToBar.dValue = 1D;
			resources.ApplyResources(this.dBoxDistToBar, "dBoxDistToBar");
			this.dBoxDistToBar.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
			this.dBoxDistToBar.Name = "dBoxDistToBar";
			this.dBoxDistToBar.Leave += new System.EventHandler(this.dBoxDistToBar_Leave);
			this.dBoxDistToBar.Enter += new System.EventHandler(this.dBoxDistToBar_Enter);
			// 
			// dBoxDistToFlanshTop
			// 
			this.dBoxDistToFlanshTop.decimalPlaces = 0;
			this.dBoxDistToFlanshTop.dValue = 0.5D;
			resources.ApplyResources(this.dBoxDistToFlanshTop, "dBoxDistToFlanshTop");
			this.dBoxDistToFlanshTop.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
			this.dBoxDistToFlanshTop.Name = "dBoxDistToFlanshTop";
			this.dBoxDistToFlanshTop.Leave += new System.EventHandler(this.dBoxDistToFlanshTop_Leave);
			this.dBoxDistToFlanshTop.Enter += new System.EventHandler(this.dBoxDistToFlanshTop_Enter);
			// 
			// dBoxDistToFlanshBot
			// 
			this.dBoxDistToFlanshBot.decimalPlaces = 0;
			this.dBoxDistToFlanshBot.dValue = 0.5D;
			resources.ApplyResources(this.dBoxDistToFlanshBot, "dBoxDistToFlanshBot");
			this.dBoxDistToFlanshBot.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
			this.dBoxDistToFlanshBot.Name = "dBoxDistToFlanshBot";
			this.dBoxDistToFlanshBot.Leave += new System.EventHandler(this.dBoxDistToFlanshBot_Leave);
			this.dBoxDistToFlanshBot.Enter += new System.EventHandler(this.dBoxDistToFlanshBot_Enter);
			// 
			// dBoxDistToFlansh
			// 
			this.dBoxDistToFlansh.decimalPlaces = 0;
			this.dBoxDistToFlansh.dValue = 0.5D;
			resources.ApplyResources(this.dBoxDistToFlansh, "dBoxDistToFlansh");
			this.dBoxDistToFlansh.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
			this.dBoxDistToFlansh.Name = "dBoxDistToFlansh";
			this.dBoxDistToFlansh.Leave += new System.EventHandler(this.dBoxDistToFlansh_Leave);
			this.dBoxDistToFlansh.Enter += new System.EventHandler(this.dBoxDistToFlansh_Enter);
			// 
			// dBoxDistToRadius
			// 
			this.dBoxDistToRadius.decimalPlaces = 0;
			this.dBoxDistToRadius.dValue = 1D;
			resources.ApplyResources(this.dBoxDistToRadius, "dBoxDistToRadius");
			this.dBoxDistToRadius.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
			this.dBoxDistToRadius.Name = "dBoxDistToRadius";
			this.dBoxDistToRadius.Leave += new System.EventHandler(this.dBoxDistToRadius_Leave);
			this.dBoxDistToRadius.Enter += new System.EventHandler(this.dBoxDistToRadius_Enter);
			// 
			// labelBar
			// 
			this.labelBar.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelBar, "labelBar");
			this.labelBar.Name = "labelBar";
			// 
			// labelFlanshSideTop
			// 
			this.labelFlanshSideTop.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelFlanshSideTop, "labelFlanshSideTop");
			this.labelFlanshSideTop.Name = "labelFlanshSideTop";
			// 
			// labelFlanshSideBot
			// 
			this.labelFlanshSideBot.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelFlanshSideBot, "labelFlanshSideBot");
			this.labelFlanshSideBot.Name = "labelFlanshSideBot";
			// 
			// labelFlansh
			// 
			this.labelFlansh.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelFlansh, "labelFlansh");
			this.labelFlansh.Name = "labelFlansh";
			// 
			// labelRadius
			// 
			this.labelRadius.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelRadius, "labelRadius");
			this.labelRadius.Name = "labelRadius";
			// 
			// dBoxAddCut
			// 
			this.dBoxAddCut.decimalPlaces = 0;
			this.dBoxAddCut.dValue = 0D;
			resources.ApplyResources(this.dBoxAddCut, "dBoxAddCut");
			this.dBoxAddCut.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
			this.dBoxAddCut.Name = "dBoxAddCut";
			this.dBoxAddCut.Leave += new System.EventHandler(this.dBoxAddCut_TextChanged);
			// 
			// labelAddCut
			// 
			resources.ApplyResources(this.labelAddCut, "labelAddCut");
			this.labelAddCut.Name = "labelAddCut";
			// 
			// groupBoxDistance
			// 
			// 
			// 
			// 
			this.groupBoxDistance.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupBoxDistance.Style.BackColorGradientAngle = 90;
			this.groupBoxDistance.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupBoxDistance.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDistance.Style.BorderBottomWidth = 1;
			this.groupBoxDistance.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBoxDistance.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDistance.Style.BorderLeftWidth = 1;
			this.groupBoxDistance.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDistance.Style.BorderRightWidth = 1;
			this.groupBoxDistance.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxDistance.Style.BorderTopWidth = 1;
			this.groupBoxDistance.Style.CornerDiameter = 4;
			this.groupBoxDistance.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxDistance.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupBoxDistance.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupBoxDistance.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxDistance.Controls.Add(this.dBoxDistToFlanshBot);
			this.groupBoxDistance.Controls.Add(this.dBoxDistToBar);
			this.groupBoxDistance.Controls.Add(this.dBoxDistToFlansh);
			this.groupBoxDistance.Controls.Add(this.labelFlansh);
			this.groupBoxDistance.Controls.Add(this.labelRadius);
			this.groupBoxDistance.Controls.Add(this.labelFlanshSideBot);
			this.groupBoxDistance.Controls.Add(this.dBoxDistToRadius);
			this.groupBoxDistance.Controls.Add(this.labelBar);
			this.groupBoxDistance.Controls.Add(this.labelFlanshSideTop);
			this.groupBoxDistance.Controls.Add(this.dBoxDistToFlanshTop);
			resources.ApplyResources(this.groupBoxDistance, "groupBoxDistance");
			this.groupBoxDistance.Name = "groupBoxDistance";
			this.groupBoxDistance.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// checkBoxToOutSide
			// 
			// 
			// 
			// 
			resources.ApplyResources(this.checkBoxToOutSide, "checkBoxToOutSide");
			this.checkBoxToOutSide.Name = "checkBoxToOutSide";
			this.checkBoxToOutSide.Enter += new System.EventHandler(this.checkBoxToOutSide_Enter);
			this.checkBoxToOutSide.CheckedChanged += new System.EventHandler(this.ToOutside_CheckedChanged);
			// 
			// TrimToSteelCompDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.checkBoxToOutSide);
			this.Controls.Add(this.groupBoxDistance);
			this.Controls.Add(this.labelAddCut);
			this.Controls.Add(this.dBoxAddCut);
			this.Name = "TrimToSteelCompDlg";
			this.Load += new System.EventHandler(this.TrimToSteelCompDlg_Load);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.dBoxAddCut, 0);
			this.Controls.SetChildIndex(this.labelAddCut, 0);
			this.Controls.SetChildIndex(this.groupBoxDistance, 0);
			this.Controls.SetChildIndex(this.checkBoxToOutSide, 0);
			this.groupBoxDistance.ResumeLayout(false);
			this.groupBoxDistance.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region preview
		/// <summary>
		/// Returns false when fewer than two components are buffered, because one timber member
		/// plus the steel is the minimum. The steel is always the last buffer entry; every cut loop
		/// runs only over the entries before it.
		/// </summary>
		protected override bool CreateNcTreeBuffer()
		{
			base.CreateNcTreeBuffer();
			if (mCntCompo > 1)
			{
				mTargetID = mBufferIDs[mCntCompo - 1];
				mTargetPlane = mCompoDirs[mCntCompo - 1];
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// The arrows are rebuilt before the base draws, so they belong to the frame being drawn.
		/// The model center is computed only on the first call; after that the cut routines move it
		/// to the arrow origin.
		/// </summary>
		protected override void ShowNcTree(bool bSetZoom)
		{
			ShowRefPoints();
			if (mbFirstCall)
			{
				mModelCenter = ComputeModelCenter();
			}
			base.ShowNcTree(bSetZoom);
		}
		
		/// <summary>
		/// An unknown steel type (-1) returns early, and the arrows are then not refreshed.
		/// Exceptions from a cut are logged and not rethrown, so the preview stays open.
		/// </summary>
		protected override void DoInBuffer()
		{
			if (mCntCompo < 1)
				return;
			try
			{
				if (miSteelLongNo == 0)
				{
					Cut_Wide_I();
				}
				else 
					if (miSteelLongNo == 1)
				{
					Cut_Narrow_I();
				}
				else 
					if (miSteelLongNo == 2)
				{
					Cut_Half_I();
				}
				else 
					if (miSteelLongNo == 3)
				{
					Cut_U();
				}
				else 
					if (miSteelLongNo == 4)
				{
					Cut_Z();
				}
				else if(miSteelLongNo == 6)
				{
					Cut_GW();
				}
				else 
					if (miSteelLongNo == TYP_CUTOUTSIDE)
				{
					// Closed sections (WQ, KQ, WR, KR, RUND) are trimmed only by a single plane.
					Cut();
				}
				else
				{
					return;
				}
				ShowRefPoints();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		protected override void ReplaceComponents()
		{
			ReplaceTrimComponents();
		}
		/// <summary>
		/// Copies the current box values into the fields and the defaults object, then overwrites
		/// the XML file. The outside flag and the extra cut length are not written to this file.
		/// </summary>
		protected override bool  SaveAsStandard()
		{
			StreamWriter writer = null;
			try
			{
				mDefaults.mdDistToBar = mdDistToBar = dBoxDistToBar.dValue;
				mDefaults.mdDistToFlansh = mdDistToFlansh = dBoxDistToFlansh.dValue;
				mDefaults.mdDistToFlaTop = mdDistToFlaTop = dBoxDistToFlanshTop.dValue;
				mDefaults.mdDistToFlaBot = mdDistToFlaBot = dBoxDistToFlanshBot.dValue;
				mDefaults.mdDistToRadius = mdDistToRadius = dBoxDistToRadius.dValue;

				XmlSerializer ser = new XmlSerializer(typeof(Defaults.TrimToSteelCompDlg));
				writer = new StreamWriter(Globals.standardPath + "XmlFiles\\TrimToSteelCompDlg.xml", false);
				ser.Serialize(writer, mDefaults);
				return true;
			}
			catch (System.Exception ex)
			{
				Globals.AddError(ex);
				return true;
			}
			finally
			{
				if (writer != null)
					writer.Close();
			}
		}
		/// <summary>
		/// Reloads the file and rebuilds the preview. If the file is missing, the values currently
		/// in the boxes remain.
		/// </summary>
		protected override void FromStandard()
		{
			try
			{
				LoadDefaults();				
				InvalidateBuffer();
			}
			catch (System.Exception e)
			{
				Globals.AddError(e);
			}
		}
		#endregion
		#region Hilfsfunktionen
		/// <summary>
		/// Makes the steel node current and takes the name of its first solid. On failure it
		/// returns an empty string, which SteelTypeNo maps to -1.
		/// </summary>
		private string GetSteelTypName()
		{
			try
			{
				ProjectTree().NODE_SetAsCurrent(((MBaseObj)mSolidModel.boxCollection[base.mSolidModel.boxCollection.Count - 1]).mTreeID);
				return ProjectTree().NODE_SolidGetName(0);
			}
			catch (System.Exception e)
			{
				Globals.AddError(e);
				return string.Empty;
			}
		}
		/// <summary>
		/// Finds which face of the steel the clicked plane lies on. Faces are numbered 1 = +Y, 2 =
		/// -Z (normal flipped outward), 3 = -Y (flipped), 4 = +Z. The first face whose normal
		/// points with the click normal by more than 1e-5 wins, and that face is returned in
		/// nPlane. The result is -1 on any exception or when no face matches.
		/// </summary>
		private int GetRefPageSteel(NCTreeStructW tree, int nodeID, EqPlane clickPlane, ref EqPlane nPlane, bool leftSide)
		{
			try
			{
				FormularCut formularCut = new FormularCut(tree, nodeID, ePageTypes.ptNONE);
				EqPlane pageP = null;

				int pageNo = -1;
				for (int ii = 1; ii <= 4; ii++)
				{
					if (ii == 1)
						pageP = formularCut.GetPlaneXZ(0.5 * formularCut.sizeY);
					if (ii == 2)
					{
						pageP = formularCut.GetPlaneXY(-0.5 * formularCut.sizeZ);
						pageP.N = pageP.N * -1.0;
					}
					if (ii == 3)
					{
						pageP = formularCut.GetPlaneXZ(-0.5 * formularCut.sizeY);
						pageP.N = pageP.N * -1.0;
					}
					if (ii == 4)
						pageP = formularCut.GetPlaneXY(0.5 * formularCut.sizeZ);

					EqRay suchRay = new EqRay(false, new VecXYZ(), pageP.N);

					//check Richtung
					if (EqRay.GetLambdaSounder(suchRay, clickPlane.N) > 0.00001)
					{
						nPlane = EqPlane.Clone(pageP);
						pageNo = ii;
						break;
					}
				}
				// A side face with the outside option set is reported as face 2, so the callers
				// use the plain plane trim.
				if (pageNo == 1 || pageNo == 3)
				{
					if (!mbOutSide)
						return pageNo;
					else
						return pageNo = 2;
				}
				else
				{
					if (pageNo == 2 || pageNo == 4)
					{
						//ungefakte Break zu OBEN
						if (nPlane.DistanceToPointAbs(clickPlane.P) > 0.001)
						{
							if (leftSide)
								pageNo = 1;
							else
								pageNo = 3;
							return pageNo;
						}
						else
						{
							//OBEN zu OBEN ungefakt
							//Trimmen zu sich geht nicht
							this.checkBoxToOutSide.Checked = true;
							this.dBoxAddCut.Enabled = true;
						}
					}
				}

				return pageNo;

			}
			catch
			{
				return -1;
			}
		}
		/// <summary>
		/// Variant for use without an MDI parent: it replaces the members in the project tree
		/// directly and records no undo step and no tessellation update.
		/// </summary>
		private void ReplaceTrimComponentsForAllplan()
		{
			int nrOfBuffers = mCntCompo - 1;

			for (int i = 0; i < nrOfBuffers; i++)
			{
				if (mCompoIDs[i] >= 0 && mCompoDirs[i] != null)
				{
					int boxTreeID = ViewManager.GetBoxTreeID(i, mSolidModel);

					if (ProjectTree().BOUGH_Replace(boxTreeID, TBuffer(), mCompoIDs[i]))
					{
						if (ProjectTree().SOLID_Compute(boxTreeID))
						{
							if (ProjectTree().SOLID_CollectionCreate(boxTreeID) > 0)
							{
								MBaseObj.CreateFromSolid(ProjectTree(), 0);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the trimmed buffer bodies back into the project. Each original bough is copied
		/// into a temporary tree before it is replaced, so the undo step can restore it. The undo
		/// entry is added only if the undo object was not disposed.
		/// </summary>
		private void ReplaceTrimComponents()
		{
			if (mMdiParent == null)
			{
				ReplaceTrimComponentsForAllplan();
				return;
			}

			UndoNcTreeObj undoMod = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
			undoMod.text = Text;

			int nrOfBuffers = mCntCompo - 1;

			for (int i = 0; i < nrOfBuffers; i++)
			{
				if (mCompoIDs[i] >= 0 && mCompoDirs[i] != null)
				{
					mMdiParent.view.DeleteTesselObj(mCompoIDs[i]);
					int boxTreeID = mMdiParent.view.GetBoxTreeID(i);

					NCTreeStructW tmpNcTree = new NCTreeStructW(false);
					int tmpNodeInsID = tmpNcTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, boxTreeID);

					if (mMdiParent.NcTree.BOUGH_Replace(boxTreeID, TBuffer(), mCompoIDs[i]))
					{
						if (mMdiParent.NcTree.SOLID_Compute(boxTreeID))
						{
							if (mMdiParent.NcTree.SOLID_CollectionCreate(boxTreeID) > 0)
							{
								MBaseObj partOld = MBaseObj.CreateFromSolid(mMdiParent.NcTree, 0);
								if (partOld != null)
								{
									mMdiParent.view.AddTesselObj(partOld);
									undoMod.AddPartialTree(tmpNcTree, tmpNodeInsID, boxTreeID);
								}
							}
						}
					}
				}
			}

			// The last entry is the steel. Marking it -1 keeps the roof-number update limited to
			// the trimmed timber members.
			mCompoIDs[nrOfBuffers] = -1;
			foreach (Int32 compoID in mCompoIDs)
				if (compoID >= 0)
					mMdiParent.mProject.RoofNumbersAutoCut(compoID);

			if (!undoMod.disposed)
				mMdiParent.AddUndo(undoMod);
		}
		private void Cut_Wide_I()
		{
			FormularCut formularCut = new FormularCut(TBuffer(), mTargetID, ePageTypes.ptNONE);

			if (mTargetPlane == null)
				return;

			VecXYZ vecXYZ = formularCut.matrixInvers.MultPoint(mTargetPlane.P * 100);

			// Wood - Parameter
			TBuffer().NODE_SetAsCurrent(mTargetID);
			double dWide = TreeCNC.GetParameter(TBuffer(), "S");
			double dFlansh = TreeCNC.GetParameter(TBuffer(), "R");
			double sizeY = TreeCNC.GetParameter(TBuffer(), "T");
			double supHeight = formularCut.sizeZ * 0.5 - (sizeY + dFlansh);
			double steelPosY = dWide * 0.5;
			// A web thickness near zero means the profile parameters are missing, so nothing is
			// cut.
			if (dWide < 0.01)
				return;

			double posHorizont = dWide * 0.5 + mdDistToBar;
			bool leftSide = true;
			// The side is taken from the sign of the click's Y in the steel's own frame. Negative
			// Y moves the web plane to the other side of the web.
			if (vecXYZ.Y < 0)
			{
				posHorizont *= -1.0;
				leftSide = false;
			}

			//Bauteilposition
			EqPlane axeMidlle = formularCut.GetPlaneXZ(0);

			//Schnittklasse
			TreeCNC_TrimToSteel trimClass = new TreeCNC_TrimToSteel(TBuffer());
			TrimToSteelParam trimToSteelParam = new TrimToSteelParam(TBuffer());
			// bauteil -x -y, steel -y
			//get Pages
			EqPlane nPlane = null;
			int pageNo = GetRefPageSteel(TBuffer(), mTargetID, mTargetPlane * 100.0, ref nPlane, leftSide);
			if (pageNo < 0)
				return;

			VecXYZ posiTop = new VecXYZ(0.0, 0.0, 1.0);
			VecXYZ posiBot = new VecXYZ(0.0, 0.0, -1.0); ;

			if (pageNo == 1)
			{
				posiTop.Y = -1.0;
				posiBot.Y = -1.0;
			}
			if (pageNo == 3)
			{
				posiTop.Y = +1.0;
				posiBot.Y = +1.0;
				steelPosY *= -1.0;
			}
			EqPlane posiTopP = new EqPlane(new VecXYZ(0.0, steelPosY, supHeight), VecXYZ.Normalize(posiTop));
			EqPlane posiBotP = new EqPlane(new VecXYZ(0.0, steelPosY, -supHeight), VecXYZ.Normalize(posiBot));

			// The planes are built in the steel's local frame and only then moved into the model.
			posiBotP.Trans(formularCut.matrix);
			posiTopP.Trans(formularCut.matrix);

			//Freespec
			double sign = -1.0;
			if (leftSide)
				sign = 1.0;
			//ITop
			trimToSteelParam.mFreeKerfparamTop = CreateFreeKerfParam(sign, 1.0, sizeY, formularCut);

			//IBottom				
			trimToSteelParam.mFreeKerfparamBot = CreateFreeKerfParam(sign, -1.0, sizeY, formularCut);

			//Bohren
			mRefRays[0].Org = axeMidlle.P + axeMidlle.N * (dWide * 0.5) * sign;
			mRefRays[0].Dir = axeMidlle.N * sign * Math.Abs(posHorizont);

			mRefRays[1].Org = posiTopP.P - posiTopP.N * Math.Abs(0.0);
			mRefRays[1].Dir = posiTopP.N * -1.0 * Math.Abs(mdDistToRadius);
			
			//Berandung
			EqPlane borderP = new EqPlane(axeMidlle);
			borderP.InParallelDisplace(formularCut.sizeY * 0.5 * sign);

			mRefRays[2].Org = borderP.P - borderP.N * Math.Abs(0.0);
			mRefRays[2].Dir = borderP.N * sign * Math.Abs(mdDistToFlansh);

			//check Z
			VecXYZ newZ = formularCut.matrixInvers.MultPoint(mRefRays[2].Org);
			// Puts the flange arrow at mid-thickness of the top flange: sizeZ/2 - T/2.
			newZ.Z = formularCut.sizeZ * 0.5 - sizeY * 0.5;
			mRefRays[2].Org = formularCut.matrix.MultPoint(newZ);

			//structure
			EqPlane fi = new EqPlane(trimToSteelParam.mFreeKerfparamTop.mSupportingArea);
			EqPlane ffe = new EqPlane(trimToSteelParam.mFreeKerfparamBot.mSupportingArea);

			//dopelHalberBalken
			mRefRays[3].Org = fi.P - fi.N * Math.Abs(-mdDistToFlaTop);
			mRefRays[3].Dir = fi.N * Math.Abs(mdDistToFlaTop);
			//dopelHalberBalken
			mRefRays[4].Org = ffe.P - ffe.N * Math.Abs(-mdDistToFlaBot);
			mRefRays[4].Dir = ffe.N * Math.Abs(mdDistToFlaBot);

			//Schnittplanes
			axeMidlle.InParallelDisplace(posHorizont);
			trimToSteelParam.FirstPlane = axeMidlle;

			// The radius distance shifts both flange-inside planes against their normals.
			posiTopP.InParallelDisplace(-mdDistToRadius);
			posiBotP.InParallelDisplace(-mdDistToRadius);
			trimToSteelParam.SecondPlane = posiTopP;
			trimToSteelParam.ThirdPlane = posiBotP;

			int buffNo = this.mCntCompo - 1;
			int errorCount = 0;
			string cap1 = mStringMan.err.Axis_Plane_Para + "\n";
			// This text is built while errorCount is still 0, so later failures do not change the
			// number shown.
			string cap2 = errorCount.ToString() + " " + mStringMan.genRL.BauT_Nicht_Anpas;
			for (int i = 0; i < buffNo; i++)
			{
				int newTreeID = -2;
				// Only a click on a side face (1 or 3) uses the profile cut. Top and bottom faces,
				// and outside mode, fall back to a single-plane trim at nPlane.
				if(pageNo == 1 || pageNo == 3)
				{
					newTreeID = trimClass.CutTimberTo_I_Steel(
												this.mBufferIDs[i],
												this.mCompoDirs[i] * 100.0,
												trimToSteelParam);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);

						if (i == buffNo - 1)
						{
							//for Ref. Points Output
							FormularCut formularInsertBuffer = new FormularCut(TBuffer(), this.mBufferIDs[i], ePageTypes.ptNONE);
							// After the last member is cut, every arrow is moved along the steel
							// axis to the X where that member's axis meets the web plane, so the
							// arrows appear at the joint.
							VecXYZ vecAxe_Borders = formularInsertBuffer.GetAxis().InterSection(axeMidlle);
							VecXYZ newECKEvec = formularCut.matrixInvers.MultPoint(vecAxe_Borders);

							//Eck
							VecXYZ newECK = formularCut.matrixInvers.MultPoint(mRefRays[0].Org);
							newECK.X = newECKEvec.X;
							mRefRays[0].Org = formularCut.matrix.MultPoint(newECK);

							for (Int32 ix = 1; ix < mRefRays.Length; ix++)
							{
								newECK = formularCut.matrixInvers.MultPoint(mRefRays[ix].Org);
								newECK.X = newECKEvec.X;
								mRefRays[ix].Org = formularCut.matrix.MultPoint(newECK);
							}
						}
					}
				}
				else
				{
					EqPlane newCutP = new EqPlane();
					newTreeID = trimClass.TrimComponent(
						 this.mBufferIDs[i],
						 this.mCompoDirs[i] * 100.0,
						 nPlane,
						 newCutP,
						 false,
						 mdAddLenght,
						 out newTreeID);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
					}
				}

			}
		}
		private void Cut_Narrow_I()
		{
			FormularCut formularCut = new FormularCut(TBuffer(), mTargetID, ePageTypes.ptNONE);

			if (mTargetPlane == null)
				return;

			VecXYZ vecXYZ = formularCut.matrixInvers.MultPoint(mTargetPlane.P * 100);

			// Wood - Parameter
			TBuffer().NODE_SetAsCurrent(mTargetID);
			double dNarrow = TreeCNC.GetParameter(TBuffer(), "S");
			double dHensel = TreeCNC.GetParameter(TBuffer(), "R");
			double dFlansh = TreeCNC.GetParameter(TBuffer(), "T");
			double supHeight = formularCut.sizeZ * 0.5 - (dFlansh + dHensel);
			double steelPosY = dNarrow * 0.5;
			if (dNarrow < 0.01)
				return;

			double posHorizont = dNarrow * 0.5 + mdDistToBar;
			bool leftSide = true;
			if (vecXYZ.Y < 0)
			{
				posHorizont *= -1.0;
				leftSide = false;
			}

			//Bauteilposition
			EqPlane axeMidlle = formularCut.GetPlaneXZ(0);

			//Schnittklasse
			TreeCNC_TrimToSteel trimClass = new TreeCNC_TrimToSteel(TBuffer());
			TrimToSteelParam trimToSteelParam = new TrimToSteelParam(TBuffer());
			// bauteil -x -y, steel -y
			//get Pages
			EqPlane nPlane = null;
			int pageNo = GetRefPageSteel(TBuffer(), mTargetID, mTargetPlane * 100.0, ref nPlane, leftSide);
			if (pageNo < 0)
				return;

			VecXYZ posiTop = new VecXYZ(0.0, 0.0, 1.0);
			VecXYZ posiBot = new VecXYZ(0.0, 0.0, -1.0); ;

			if (pageNo == 1)
			{
				posiTop.Y = -1.0;
				posiBot.Y = -1.0;
			}
			if (pageNo == 3)
			{
				posiTop.Y = +1.0;
				posiBot.Y = +1.0;
				steelPosY *= -1.0;
			}
			EqPlane posiTopP = new EqPlane(new VecXYZ(0.0, steelPosY, supHeight), VecXYZ.Normalize(posiTop));
			EqPlane posiBotP = new EqPlane(new VecXYZ(0.0, steelPosY, -supHeight), VecXYZ.Normalize(posiBot));

			posiBotP.Trans(formularCut.matrix);
			posiTopP.Trans(formularCut.matrix);

			//Freespec
			double sign = -1.0;
			if (leftSide)
				sign = 1.0;
			//ITop
			trimToSteelParam.mFreeKerfparamTop = CreateFreeKerfParam_Narrow_I(1.0, formularCut, dFlansh);

			//IBottom				
			trimToSteelParam.mFreeKerfparamBot = CreateFreeKerfParam_Narrow_I(-1.0, formularCut, dFlansh);

			//Bohren
			mRefRays[0].Org = axeMidlle.P + axeMidlle.N * Math.Abs(dNarrow * 0.5);
			mRefRays[0].Dir = axeMidlle.N * sign * Math.Abs(posHorizont);

			mRefRays[1].Org = posiTopP.P - posiTopP.N * Math.Abs(0.0);
			mRefRays[1].Dir = posiTopP.N * -1.0 * Math.Abs(mdDistToRadius);

			//Berandung
			EqPlane borderP = new EqPlane(axeMidlle);
			borderP.InParallelDisplace(formularCut.sizeY * 0.5 * sign);

			mRefRays[2].Org = borderP.P - borderP.N * Math.Abs(0.0);
			mRefRays[2].Dir = borderP.N * sign * Math.Abs(mdDistToFlansh);

			//check Z
			VecXYZ newZ = formularCut.matrixInvers.MultPoint(mRefRays[2].Org);
			// Mid-thickness of the flange: sizeZ/2 - T/2.
			newZ.Z = formularCut.sizeZ * 0.5 - dFlansh * 0.5;
			mRefRays[2].Org = formularCut.matrix.MultPoint(newZ);

			//structure
			EqPlane fi = new EqPlane(trimToSteelParam.mFreeKerfparamTop.mSupportingArea);
			EqPlane ffe = new EqPlane(trimToSteelParam.mFreeKerfparamBot.mSupportingArea);

			//dopelHalberBalken
			mRefRays[3].Org = fi.P - fi.N * Math.Abs(-mdDistToFlaTop);
			mRefRays[3].Dir = fi.N * Math.Abs(mdDistToFlaTop);
			//dopelHalberBalken
			mRefRays[4].Org = ffe.P - ffe.N * Math.Abs(-mdDistToFlaBot);
			mRefRays[4].Dir = ffe.N * Math.Abs(mdDistToFlaBot);

			//Schnittplanes
			axeMidlle.InParallelDisplace(posHorizont);
			trimToSteelParam.FirstPlane = axeMidlle;

			posiTopP.InParallelDisplace(-mdDistToRadius);
			posiBotP.InParallelDisplace(-mdDistToRadius);
			trimToSteelParam.SecondPlane = posiTopP;
			trimToSteelParam.ThirdPlane = posiBotP;

			int buffNo = this.mCntCompo - 1;
			int errorCount = 0;
			string cap1 = mStringMan.err.Axis_Plane_Para + "\n";
			string cap2 = errorCount.ToString() + " " + mStringMan.genRL.BauT_Nicht_Anpas;
			for (int i = 0; i < buffNo; i++)
			{
				int newTreeID = -2;
				// TYP_NARROW and TYP_U are 1 and 3, which are the side-face numbers here.
				if(pageNo == TYP_NARROW || pageNo == TYP_U)
				{
					newTreeID = trimClass.CutTimberTo_I_Steel(
												this.mBufferIDs[i],
												this.mCompoDirs[i] * 100.0,
												trimToSteelParam);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);

						if (i == buffNo - 1)
						{
							//for Ref. Points Output
							FormularCut formularInsertBuffer = new FormularCut(TBuffer(), this.mBufferIDs[i], ePageTypes.ptNONE);
							VecXYZ vecAxe_Borders = formularInsertBuffer.GetAxis().InterSection(axeMidlle);
							VecXYZ newECKEvec = formularCut.matrixInvers.MultPoint(vecAxe_Borders);

							//Eck
							VecXYZ newECK = formularCut.matrixInvers.MultPoint(mRefRays[0].Org);
							newECK.X = newECKEvec.X;
							mRefRays[0].Org = formularCut.matrix.MultPoint(newECK);
							// The model center is in view units, so the buffer coordinate is
							// scaled down by 100.
							VecXYZ o = mRefRays[0].Org * 0.01;
							mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

							for (Int32 ix = 1; ix < mRefRays.Length; ix++)
							{
								newECK = formularCut.matrixInvers.MultPoint(mRefRays[ix].Org);
								newECK.X = newECKEvec.X;
								mRefRays[ix].Org = formularCut.matrix.MultPoint(newECK);
							}
						}
					}
				}
				else
				{
					EqPlane newCutP = new EqPlane();
					newTreeID = trimClass.TrimComponent(
						this.mBufferIDs[i],
						this.mCompoDirs[i] * 100.0,
						nPlane,
						newCutP,
						false,
						mdAddLenght,
						out newTreeID);

					VecXYZ o = mRefRays[0].Org * 0.01;
					mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);


					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
					}
				}

			}
		}
		/// <summary>
		/// Z sections have a single flange on the timber side: the top flange for a click on the
		/// negative Y side, the bottom flange otherwise. Only arrows 0 to 3 are set.
		/// </summary>
		private void Cut_Z()
		{
			FormularCut formularCut = new FormularCut(TBuffer(), mTargetID, ePageTypes.ptNONE);

			if (mTargetPlane == null)
				return;

			VecXYZ vecXYZ = formularCut.matrixInvers.MultPoint(mTargetPlane.P * 100);

			// Wood - Parameter
			TBuffer().NODE_SetAsCurrent(mTargetID);
			double dWide = TreeCNC.GetParameter(TBuffer(), "S");
			double dFlansh = TreeCNC.GetParameter(TBuffer(), "R");
			double sizeY = TreeCNC.GetParameter(TBuffer(), "T");				
			double supHeight = formularCut.sizeZ * 0.5 - (sizeY + dFlansh);
			double steelPosY = dWide * 0.5;
			if (dWide < 0.01)
				return;

			double posHorizont = dWide * 0.5 + mdDistToBar;
			bool leftSide = true;
			if (vecXYZ.Y < 0)
			{
				posHorizont *= -1.0;
				leftSide = false;
			}

			//Bauteilposition
			EqPlane axeMidlle = formularCut.GetPlaneXZ(0);

			//Schnittklasse
			TreeCNC_TrimToSteel trimClass = new TreeCNC_TrimToSteel(TBuffer());
			TrimToSteelParam trimToSteelParam = new TrimToSteelParam(TBuffer());
			// bauteil -x -y, steel -y
			//get Pages
			EqPlane nPlane = null;
			int pageNo = GetRefPageSteel(TBuffer(), mTargetID, mTargetPlane * 100.0, ref nPlane, leftSide);
			if (pageNo < 0)
				return;

			VecXYZ posiAll = null;
			if (!leftSide)
			{
				posiAll = new VecXYZ(0.0, 0.0, 1.0);
			}
			else
			{
				posiAll = new VecXYZ(0.0, 0.0, -1.0);
			}

			if (pageNo == 1)
			{
				posiAll.Y = -1.0;
			}
			if (pageNo == 3)
			{
				posiAll.Y = +1.0;
				steelPosY *= -1.0;
			}

			EqPlane posiAllP = null;
			if(!leftSide)
			{
				posiAllP = new EqPlane(new VecXYZ(0.0, steelPosY, supHeight),VecXYZ.Normalize(posiAll));
			}
			else
			{
				posiAllP = new EqPlane(new VecXYZ(0.0, steelPosY, -supHeight),VecXYZ.Normalize(posiAll));
			}

			posiAllP.Trans(formularCut.matrix);

			//Freespec
			double sign = -1.0;
			if (leftSide)
				sign = 1.0;

			//ITop
			if (!leftSide)
			{
				trimToSteelParam.mFreeKerfparamTop = CreateFreeKerfParam(sign, 1.0, sizeY, formularCut);
			}
			else
			{
				trimToSteelParam.mFreeKerfparamBot = CreateFreeKerfParam(sign, -1.0, sizeY, formularCut);
			}

			//Bohren
			mRefRays[0].Org = axeMidlle.P - axeMidlle.N * Math.Abs(dWide * 0.5) * -sign;
			mRefRays[0].Dir = axeMidlle.N * sign * Math.Abs(mdDistToBar);


			mRefRays[1].Org = posiAllP.P + posiAllP.N * Math.Abs(0.0);
			mRefRays[1].Dir = posiAllP.N * -1.0 * Math.Abs(mdDistToRadius);

			//Berandung
			EqPlane borderP = new EqPlane(axeMidlle);
			borderP.InParallelDisplace(formularCut.sizeY * 0.5 * sign);

			mRefRays[2].Org = borderP.P + borderP.N * Math.Abs(0.0);
			mRefRays[2].Dir = borderP.N * sign * Math.Abs(mdDistToFlansh);

			//check Z
			VecXYZ newZ = formularCut.matrixInvers.MultPoint(mRefRays[2].Org);
			// The flange arrow sits at sizeZ/2 - T, the inner face of the flange.
			newZ.Z = formularCut.sizeZ * 0.5 - sizeY;
			mRefRays[2].Org = formularCut.matrix.MultPoint(newZ);

			//structure
			EqPlane all = null;
			
			if (!leftSide)
			{
				all = new EqPlane(trimToSteelParam.mFreeKerfparamTop.mSupportingArea);
			}
			else
			{
				all = new EqPlane(trimToSteelParam.mFreeKerfparamBot.mSupportingArea);
			}

			//dopelHalberBalken
			mRefRays[3].Org = all.P - all.N * Math.Abs(-mdDistToFlaTop);
			mRefRays[3].Dir = all.N * Math.Abs(mdDistToFlaTop);


			//Schnittplanes
			axeMidlle.InParallelDisplace(posHorizont);
			trimToSteelParam.FirstPlane = axeMidlle;

			posiAllP.InParallelDisplace(-mdDistToRadius);
			trimToSteelParam.SecondPlane = posiAllP;

			int buffNo = this.mCntCompo - 1;
			int errorCount = 0;
			string cap1 = mStringMan.err.Axis_Plane_Para + "\n";
			string cap2 = errorCount.ToString() + " " + mStringMan.genRL.BauT_Nicht_Anpas;
			for (int i = 0; i < buffNo; i++)
			{
				int newTreeID = -2;
				if (pageNo == 1 || pageNo == 3)
				{
					newTreeID = trimClass.CutTimberTo_Half_I(
												this.mBufferIDs[i],
												this.mCompoDirs[i] * 100.0,
												trimToSteelParam);
					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
					}
					
					if (i == buffNo - 1)
					{
						//for Ref. Points Output
						FormularCut formularInsertBuffer = new FormularCut(TBuffer(), this.mBufferIDs[i], ePageTypes.ptNONE);
						VecXYZ vecAxe_Borders = formularInsertBuffer.GetAxis().InterSection(axeMidlle);
						VecXYZ newECKEvec = formularCut.matrixInvers.MultPoint(vecAxe_Borders);

						//Eck
						VecXYZ newECK = formularCut.matrixInvers.MultPoint(mRefRays[0].Org);
						newECK.X = newECKEvec.X;
						mRefRays[0].Org = formularCut.matrix.MultPoint(newECK);
						VecXYZ o = mRefRays[0].Org * 0.01;
						mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

						// Index 4 is skipped because Z sections have no second flange arrow.
						for (Int32 ix = 1; ix < mRefRays.Length - 1; ix++)
						{
							newECK = formularCut.matrixInvers.MultPoint(mRefRays[ix].Org);
							newECK.X = newECKEvec.X;
							mRefRays[ix].Org = formularCut.matrix.MultPoint(newECK);
						}
					}
				}
				else
				{
					EqPlane newCutP = new EqPlane();
					newTreeID = trimClass.TrimComponent(
						this.mBufferIDs[i],
						this.mCompoDirs[i] * 100.0,
						nPlane,
						newCutP,
						false,
						mdAddLenght,
						out newTreeID);

					VecXYZ o = mRefRays[0].Org * 0.01;
					mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
					}
				}

			}
		}
		/// <summary>
		/// Wall sections (GW, UW). The steel is always treated as lying on one side (leftSide
		/// false), and only a click on face 1 produces the profile cut. Example with sizeY 20, T 1
		/// and a bar distance of 1: posHorizont = -(10 - 1 - 1) = -8.
		/// </summary>
		private void Cut_GW()
		{
			FormularCut formularCut = new FormularCut(TBuffer(), mTargetID, ePageTypes.ptNONE);

			if (mTargetPlane == null)
				return;

			VecXYZ vecXYZ = formularCut.matrixInvers.MultPoint(mTargetPlane.P * 100);

			// Wood - Parameter
			TBuffer().NODE_SetAsCurrent(mTargetID);
			double dFlansh = TreeCNC.GetParameter(TBuffer(), "R");
			double sizeDupel = TreeCNC.GetParameter(TBuffer(), "T");
			double sizeSingle = sizeDupel;
			double supHeight = formularCut.sizeZ * -0.5 + (sizeDupel + dFlansh);
			double steelPosY = formularCut.sizeY * -0.5 + sizeSingle;
			if (sizeSingle < 0.01)
				return;

			double posHorizont = formularCut.sizeY * 0.5 - sizeSingle - mdDistToBar;
			bool leftSide = false;

			posHorizont *= -1.0;				
			//Bauteilposition
			EqPlane axeMidlle = formularCut.GetPlaneXZ(0);

			//Schnittklasse
			TreeCNC_TrimToSteel trimClass = new TreeCNC_TrimToSteel(TBuffer());
			TrimToSteelParam trimToSteelParam = new TrimToSteelParam(TBuffer());
			// bauteil -x -y, steel -y
			//get Pages
			EqPlane nPlane = null;
			int pageNo = GetRefPageSteel(TBuffer(), mTargetID, mTargetPlane * 100.0, ref nPlane, leftSide);
			if (pageNo < 0)
				return;

			VecXYZ posiAll = null;
			
			posiAll = new VecXYZ(0.0, 0.0, -1.0); //Y

			posiAll.Y = -1.0; //Y

			EqPlane posiAllP = null;
		
			posiAllP = new EqPlane(new VecXYZ(0.0, steelPosY, supHeight),VecXYZ.Normalize(posiAll));
			
			posiAllP.Trans(formularCut.matrix);

			//Freespec
			double sign = 1.0;

			//ITop
				trimToSteelParam.mFreeKerfparamBot = CreateFreeKerfParam(sign, -1.0, sizeDupel, formularCut);
			
			mRefRays[1].Org = posiAllP.P + posiAllP.N * Math.Abs(0.0);
			mRefRays[1].Dir = posiAllP.N * -1.0 * Math.Abs(mdDistToRadius);

			axeMidlle.InParallelDisplace(posHorizont);
			trimToSteelParam.FirstPlane = axeMidlle;

			posiAllP.InParallelDisplace(-mdDistToRadius);
			trimToSteelParam.SecondPlane = posiAllP;

			int buffNo = this.mCntCompo - 1;
			int errorCount = 0;
			string cap1 = mStringMan.err.Axis_Plane_Para + "\n";
			string cap2 = errorCount.ToString() + " " + mStringMan.genRL.BauT_Nicht_Anpas;
			for (int i = 0; i < buffNo; i++)
			{
				int newTreeID = -2;
				if (pageNo == 1)
				{
					newTreeID = trimClass.CutTimberTo_Half_I(
												this.mBufferIDs[i],
												this.mCompoDirs[i] * 100.0,
												trimToSteelParam);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
					}

					if (i == buffNo - 1)
					{
						//for Ref. Points Output
						FormularCut formularInsertBuffer = new FormularCut(TBuffer(), this.mBufferIDs[i], ePageTypes.ptNONE);
						VecXYZ vecAxe_Borders = formularInsertBuffer.GetAxis().InterSection(axeMidlle);
						VecXYZ newECKEvec = formularCut.matrixInvers.MultPoint(vecAxe_Borders);

						//Eck
						VecXYZ newECK = formularCut.matrixInvers.MultPoint(mRefRays[0].Org);
						newECK.X = newECKEvec.X;
						mRefRays[0].Org = formularCut.matrix.MultPoint(newECK);
						VecXYZ o = mRefRays[0].Org * 0.01;
						mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

						for (Int32 ix = 1; ix < mRefRays.Length - 1; ix++)
						{
							newECK = formularCut.matrixInvers.MultPoint(mRefRays[ix].Org);
							newECK.X = newECKEvec.X;
							mRefRays[ix].Org = formularCut.matrix.MultPoint(newECK);
						}
					}
				}
				else
				{
					// Any other face switches to outside mode. The resulting CheckedChanged
					// invalidates the buffer again.
					checkBoxToOutSide.Checked = true;
					EqPlane newCutP = new EqPlane();
					newTreeID = trimClass.TrimComponent(
						this.mBufferIDs[i],
						this.mCompoDirs[i] * 100.0,
						nPlane,
						newCutP,
						false,
						mdAddLenght,
						out newTreeID);

					VecXYZ o = mRefRays[0].Org * 0.01;
					mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
					}
				}

			}
		}
		/// <summary>
		/// Plane trim for closed sections. If no face is found, the box indent point is used as the
		/// trim plane, scaled to buffer units.
		/// </summary>
		private void Cut()
		{
			FormularCut formularCut = new FormularCut(TBuffer(), mTargetID, ePageTypes.ptNONE);

			if (mTargetPlane == null)
				return;

			VecXYZ vecXYZ = formularCut.matrixInvers.MultPoint(mTargetPlane.P * 100);

			// Wood - Parameter
			TBuffer().NODE_SetAsCurrent(mTargetID);
			bool leftSide = true;
			if (vecXYZ.Y < 0)
			{
				leftSide = false;
			}

			//Schnittklasse
			TreeCNC_TrimToSteel trimClass = new TreeCNC_TrimToSteel(TBuffer());
			// bauteil -x -y, steel -y
			//get Pages
			EqPlane nPlane = null;
			int pageNo = GetRefPageSteel(TBuffer(), mTargetID, mTargetPlane * 100.0, ref nPlane, leftSide);
			if (pageNo < 0)
			{
				if (mMdiParent != null)
					nPlane = mMdiParent.view.GetBoxIndentPoint(mCntCompo - 1);
				else
					nPlane = ViewManager.GetBoxIndentPoint(mCntCompo - 1, mSolidModel);
				nPlane *= 100.0;
			}

			int buffNo = this.mCntCompo - 1;
			int errorCount = 0;
			string cap1 = mStringMan.err.Axis_Plane_Para + "\n";
			string cap2 = errorCount.ToString() + " " + mStringMan.genRL.BauT_Nicht_Anpas;
			for (int i = 0; i < buffNo; i++)
			{
				int newTreeID = -10;
				
				EqPlane newCutP = new EqPlane();
				newTreeID = trimClass.TrimComponent(
					this.mBufferIDs[i],
					this.mCompoDirs[i] * 100.0,
					nPlane,
					newCutP,
					false,
					mdAddLenght,
					out newTreeID);

				VecXYZ o = mRefRays[0].Org * 0.01;
				mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

				if (newTreeID == -1)
					errorCount++;

				if (i == buffNo - 1)
				{
					if (errorCount > 0)
						DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
				}

			}
		}
		private void Cut_Half_I()
		{
			FormularCut formularCut = new FormularCut(TBuffer(), mTargetID, ePageTypes.ptNONE);

			if (mTargetPlane == null)
				return;

			VecXYZ vecXYZ = formularCut.matrixInvers.MultPoint(mTargetPlane.P * 100);

			// Wood - Parameter
			TBuffer().NODE_SetAsCurrent(mTargetID);
			double dWide = TreeCNC.GetParameter(TBuffer(), "S");
			double dFlansh = TreeCNC.GetParameter(TBuffer(), "R");
			double sizeY = TreeCNC.GetParameter(TBuffer(), "T");
			double supHeight = formularCut.sizeZ * 0.5 - (sizeY + dFlansh);
			double steelPosY = dWide * 0.5;
			if (dWide < 0.01)
				return;

			double posHorizont = dWide * 0.5 + mdDistToBar;
			bool leftSide = true;
			if (vecXYZ.Y < 0)
			{
				posHorizont *= -1.0;
				leftSide = false;
			}

			//Bauteilposition
			EqPlane axeMidlle = formularCut.GetPlaneXZ(0);

			//Schnittklasse
			TreeCNC_TrimToSteel trimClass = new TreeCNC_TrimToSteel(TBuffer());
			TrimToSteelParam trimToSteelParam = new TrimToSteelParam(TBuffer());
			// bauteil -x -y, steel -y
			//get Pages
			EqPlane nPlane = null;
			int pageNo = GetRefPageSteel(TBuffer(), mTargetID, mTargetPlane * 100.0, ref nPlane, leftSide);
			if (pageNo < 0)
				return;


			VecXYZ posiTop = new VecXYZ(0.0, 0.0, 1.0);

			if (pageNo == 1)
			{
				posiTop.Y = -1.0;
			}
			if (pageNo == 3)
			{
				posiTop.Y = +1.0;
				steelPosY *= -1.0;
			}
			EqPlane posiTopP = new EqPlane(new VecXYZ(0.0, steelPosY, supHeight), VecXYZ.Normalize(posiTop));
			
			posiTopP.Trans(formularCut.matrix);

			//Freespec
			double sign = -1.0;
			if (leftSide)
				sign = 1.0;
			//ITop
			trimToSteelParam.mFreeKerfparamTop = CreateFreeKerfParam(sign, 1.0, sizeY, formularCut);

			//Bohren
			mRefRays[0].Org = axeMidlle.P - axeMidlle.N * Math.Abs(dWide * 0.5) * -sign;
			mRefRays[0].Dir = axeMidlle.N * sign * Math.Abs(mdDistToBar);
			
			mRefRays[1].Org = posiTopP.P - posiTopP.N * Math.Abs(0.0);
			mRefRays[1].Dir = posiTopP.N * -1.0 * Math.Abs(mdDistToRadius);

			//Berandung
			EqPlane borderP = new EqPlane(axeMidlle);
			borderP.InParallelDisplace(formularCut.sizeY * 0.5 * sign);

			mRefRays[2].Org = borderP.P - borderP.N * Math.Abs(0.0);
			mRefRays[2].Dir = borderP.N * sign * Math.Abs(mdDistToFlansh);

			//check Z
			VecXYZ newZ = formularCut.matrixInvers.MultPoint(mRefRays[2].Org);
			newZ.Z = formularCut.sizeZ * 0.5 - sizeY * 0.5;
			mRefRays[2].Org = formularCut.matrix.MultPoint(newZ);

			//structure
			EqPlane fi = new EqPlane(trimToSteelParam.mFreeKerfparamTop.mSupportingArea);

			//dopelHalberBalken
			mRefRays[3].Org = fi.P - fi.N * Math.Abs(-mdDistToFlaTop);
			mRefRays[3].Dir = fi.N * Math.Abs(mdDistToFlaTop);

			//Schnittplanes
			axeMidlle.InParallelDisplace(posHorizont);
			trimToSteelParam.FirstPlane = axeMidlle;

			posiTopP.InParallelDisplace(-mdDistToRadius);
			trimToSteelParam.SecondPlane = posiTopP;

			int buffNo = this.mCntCompo - 1;
			int errorCount = 0;
			string cap1 = mStringMan.err.Axis_Plane_Para + "\n";
			string cap2 = errorCount.ToString() + " " + mStringMan.genRL.BauT_Nicht_Anpas;
			for (int i = 0; i < buffNo; i++)
			{
				int newTreeID = -2;
				if (pageNo == 1 || pageNo == 3)
				{
					newTreeID = trimClass.CutTimberTo_Half_I(
												this.mBufferIDs[i],
												this.mCompoDirs[i] * 100.0,
												trimToSteelParam);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
					}

					if (i == buffNo - 1)
					{
						//for Ref. Points Output
						FormularCut formularInsertBuffer = new FormularCut(TBuffer(), this.mBufferIDs[i], ePageTypes.ptNONE);
						VecXYZ vecAxe_Borders = formularInsertBuffer.GetAxis().InterSection(axeMidlle);
						VecXYZ newECKEvec = formularCut.matrixInvers.MultPoint(vecAxe_Borders);

						//Eck
						VecXYZ newECK = formularCut.matrixInvers.MultPoint(mRefRays[0].Org);
						newECK.X = newECKEvec.X;
						mRefRays[0].Org = formularCut.matrix.MultPoint(newECK);
						VecXYZ o = mRefRays[0].Org * 0.01;
						mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

						for (Int32 ix = 1; ix < mRefRays.Length - 1; ix++)
						{
							newECK = formularCut.matrixInvers.MultPoint(mRefRays[ix].Org);
							newECK.X = newECKEvec.X;
							mRefRays[ix].Org = formularCut.matrix.MultPoint(newECK);
						}
					}
				}
				else
				{
					EqPlane newCutP = new EqPlane();
					newTreeID = trimClass.TrimComponent(
						this.mBufferIDs[i],
						this.mCompoDirs[i] * 100.0,
						nPlane,
						newCutP,
						false,
						mdAddLenght,
						out newTreeID);

					VecXYZ o = mRefRays[0].Org * 0.01;
					mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
					}
				}

			}
		}
		/// <summary>
		/// U sections. The web lies off-center at ±(sizeY/2 - S). A click counts as being on the
		/// negative side only once it is beyond that offset plus 0.02.
		/// </summary>
		private void Cut_U()
		{
			FormularCut formularCut = new FormularCut(TBuffer(), mTargetID, ePageTypes.ptNONE);

			if (mTargetPlane == null)
				return;

			VecXYZ vecXYZ = formularCut.matrixInvers.MultPoint(mTargetPlane.P * 100);

			// Wood - Parameter
			TBuffer().NODE_SetAsCurrent(mTargetID);
			double dWide = TreeCNC.GetParameter(TBuffer(), "S");
			TreeCNC.GetParameter(TBuffer(), "R");
			double sizeY = TreeCNC.GetParameter(TBuffer(), "T");
			double dHalfHeight = TreeCNC.GetParameter(TBuffer(), "H1") * 0.5;
			double supHeight = formularCut.sizeY * 0.5 - dWide;
			if (dWide < 0.01)
				return;

			double horizontHeight = dWide * 0.5 + mdDistToBar;
			bool leftSide = true;
			double adjustU = supHeight + 0.02;

			if (vecXYZ.Y < -adjustU)
			{
				horizontHeight *= -1.0;
				leftSide = false;
			}

			double sideSign = 1.0;
			if (leftSide)
				sideSign = -1.0;

			//Bauteilposition
			EqPlane axeMidlle = formularCut.GetPlaneXZ(supHeight * sideSign);

			//Schnittklasse
			TreeCNC_TrimToSteel trimClass = new TreeCNC_TrimToSteel(TBuffer());
			TrimToSteelParam trimToSteelParam = new TrimToSteelParam(TBuffer());
			// bauteil -x -y, steel -y
			//get Pages
			EqPlane nPlane = null;
			int pageNo = GetRefPageSteel(TBuffer(), mTargetID, mTargetPlane * 100.0, ref nPlane, leftSide);
			if (pageNo < 0)
				return;

			VecXYZ posiBot = new VecXYZ(0.0, 0.0, 1.0);
			VecXYZ posiTop = new VecXYZ(0.0, 0.0, -1.0);

			if (pageNo == 1)
			{
				posiBot.Y = -1.0;
				posiTop.Y = -1.0;
				supHeight *= sideSign;
			}
			if (pageNo == 3)
			{
				posiBot.Y = +1.0;
				posiTop.Y = +1.0;
				// A click on face 3 forces outside mode, because only face 1 gets the U cut.
				checkBoxToOutSide.Checked = true;
			}

			EqPlane posiBotP = new EqPlane(new VecXYZ(0.0, supHeight, dHalfHeight), VecXYZ.Normalize(posiBot));
			EqPlane posiTopP = new EqPlane(new VecXYZ(0.0, supHeight, -dHalfHeight), VecXYZ.Normalize(posiTop));

			posiTopP.Trans(formularCut.matrix);
			posiBotP.Trans(formularCut.matrix);

			trimToSteelParam.mFreeKerfparamTop = CreateFreeKerfParam_U2(-1.0, formularCut, sizeY);
			trimToSteelParam.mFreeKerfparamBot = CreateFreeKerfParam_U2(1.0, formularCut, sizeY);

			//Bohren
			mRefRays[0].Org = axeMidlle.P + axeMidlle.N * Math.Abs(0.0);
			mRefRays[0].Dir = axeMidlle.N * Math.Abs(horizontHeight);
			
			mRefRays[1].Org = posiTopP.P - posiTopP.N * Math.Abs(0.0);
			mRefRays[1].Dir = posiTopP.N * -1.0 * Math.Abs(mdDistToRadius);

			//Berandung
			EqPlane borderP = EqPlane.Clone(axeMidlle);
			double dwally = formularCut.sizeY * 0.5 - supHeight;
			borderP.InParallelDisplace(dwally);

			mRefRays[2].Org = borderP.P + borderP.N * Math.Abs(0.0);
			mRefRays[2].Dir = borderP.N * Math.Abs(mdDistToFlansh);

			//check Z
			VecXYZ newZ = formularCut.matrixInvers.MultPoint(mRefRays[2].Org);
			newZ.Z = formularCut.sizeZ * 0.5 - sizeY * 0.5;
			mRefRays[2].Org = formularCut.matrix.MultPoint(newZ);

			//structure top
			EqPlane fi = new EqPlane(trimToSteelParam.mFreeKerfparamTop.mSupportingArea);
			//structure bot
			EqPlane fe = new EqPlane(trimToSteelParam.mFreeKerfparamBot.mSupportingArea);


			//dopelHalberBalken top hochstehend
			mRefRays[3].Org = fi.P - fi.N * Math.Abs(mdDistToFlaTop);
			mRefRays[3].Dir = fi.N * Math.Abs(mdDistToFlaTop);

			VecXYZ testUP = formularCut.matrixInvers.MultPoint(mRefRays[3].Org);
			// The flange arrows are shifted by sizeY/2 in -Y so that they start at the open side
			// of the U.
			testUP.Y = testUP.Y - formularCut.sizeY * 0.5;
			mRefRays[3].Org = formularCut.matrix.MultPoint(testUP);

			//dopelHalberBalken bot
			mRefRays[4].Org = fe.P - fe.N * Math.Abs(mdDistToFlaBot);
			mRefRays[4].Dir = fe.N * Math.Abs(mdDistToFlaBot);

			VecXYZ testDown = formularCut.matrixInvers.MultPoint(mRefRays[4].Org);
			testDown.Y = testDown.Y - formularCut.sizeY * 0.5;
			mRefRays[4].Org = formularCut.matrix.MultPoint(testDown);


			//Schnittplanes
			axeMidlle.InParallelDisplace(mdDistToBar);
			trimToSteelParam.FirstPlane = axeMidlle;

			posiBotP.InParallelDisplace(-mdDistToRadius);
			posiTopP.InParallelDisplace(-mdDistToRadius);
			trimToSteelParam.SecondPlane = posiBotP;
			trimToSteelParam.ThirdPlane = posiTopP;

			int buffNo = this.mCntCompo - 1;
			int errorCount = 0;
			string cap1 = mStringMan.err.Axis_Plane_Para + "\n";
			string cap2 = errorCount.ToString() + " " + mStringMan.genRL.BauT_Nicht_Anpas;
			for (int i = 0; i < buffNo; i++)
			{
				int newTreeID = -2;
				if (pageNo == 1)
				{
					newTreeID = trimClass.CutTimberTo_U_Steel(
												this.mBufferIDs[i],
												this.mCompoDirs[i] * 100.0,
												trimToSteelParam);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);

						if (i == buffNo - 1)
						{
							//for Ref. Points Output
							FormularCut formularInsertBuffer = new FormularCut(TBuffer(), this.mBufferIDs[i], ePageTypes.ptNONE);
							VecXYZ vecAxe_Borders = formularInsertBuffer.GetAxis().InterSection(axeMidlle);
							VecXYZ newECKEvec = formularCut.matrixInvers.MultPoint(vecAxe_Borders);

							//Eck
							VecXYZ newECK = formularCut.matrixInvers.MultPoint(mRefRays[0].Org);
							newECK.X = newECKEvec.X;
							mRefRays[0].Org = formularCut.matrix.MultPoint(newECK);
							VecXYZ o = mRefRays[0].Org * 0.01;
							mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

							for (Int32 ix = 1; ix < mRefRays.Length; ix++)
							{
								newECK = formularCut.matrixInvers.MultPoint(mRefRays[ix].Org);
								newECK.X = newECKEvec.X;
								mRefRays[ix].Org = formularCut.matrix.MultPoint(newECK);
							}
						}
					}
				}
				else
				{
					EqPlane newCutP = new EqPlane();
					newTreeID = trimClass.TrimComponent(
						this.mBufferIDs[i],
						this.mCompoDirs[i] * 100.0,
						nPlane,
						newCutP,
						false,
						mdAddLenght,
						out newTreeID);

					VecXYZ o = mRefRays[0].Org * 0.01;
					mModelCenter = new BeaverDll.Common.fXYZ(o.fX, o.fY, o.fZ);

					if (newTreeID == -1)
						errorCount++;

					if (i == buffNo - 1)
					{
						if (errorCount > 0)
							DevComponents.DotNetBar.MessageBoxEx.Show(cap1 + cap2, this.Text);
					}
				}

			}
		}
		
		#endregion
		#region Hilfsfunktionen - Static
		/// <summary>
		/// Matching ignores case, because the name is upper-cased first. An empty or unknown name
		/// gives -1, and DoInBuffer then does nothing. A null name throws.
		/// </summary>
		internal static int SteelTypeNo(string name)
		{
			int steelTyp = -1;
			if (name.Length > 0)
			{
				name = name.ToUpper();
				if (name == "IPE" || name == "IPEA" || name == "IPEO" || name == "IPEV" ||
					name == "HEAA" || name == "HEA" || name == "HEB" || name == "HEM" || name == "UB" || name == "UC")
					return steelTyp = TYP_WIDE;
				else if (name == "I")
					return steelTyp = TYP_NARROW;
				else if (name == "1/2 IPE" || name == "1/2 IPEA" || name == "1/2 IPEO" || name == "1/2 IPEV" ||
					name == "1/2 HEA" || name == "1/2 HEB" || name == "1/2 HEM" || name == "T")
					return steelTyp = TYP_HALF;
				else if (name == "U")
					return steelTyp = TYP_U;	
				else if (name == "Z")
					return steelTyp = TYP_Z;
				else if (name == "WQ" || name == "KQ" || name == "WR" || name == "KR" || name == "RUND")
					return steelTyp = TYP_CUTOUTSIDE;
				else if (name == "GW" || name == "UW")
					return steelTyp = TYP_GW;
				else
					return steelTyp;
			}
			else
			{
				return steelTyp;
			}
		}
		#endregion
		#region Hilfsfunktionen
		/// <summary>
		/// U sections have only one flange distance. Closed sections hide all distances and lock
		/// outside mode on, because only a plane trim applies to them.
		/// </summary>
		private void ChangeDlgLayout()
		{
			if (miSteelLongNo == TYP_U)
			{
				labelFlanshSideTop.Text = mStringMan.genRL.Abst_Flan;
				labelFlanshSideBot.Visible = false;
				dBoxDistToFlanshBot.Visible = false;
			}
			if (miSteelLongNo == TYP_CUTOUTSIDE)
			{
				groupBoxDistance.Visible = false;
				checkBoxToOutSide.Checked = true;
				checkBoxToOutSide.Visible = false;
				dBoxAddCut.Enabled = true;
			}
		}
		/// <summary>
		/// In outside mode only the extra cut length is editable, and the profile distances are
		/// disabled.
		/// </summary>
		private void DisableBoxes()
		{
			bool check = checkBoxToOutSide.Checked;
			groupBoxDistance.Enabled = !check;
			dBoxAddCut.Enabled = check;
			mbOutSide = check;
		}
		/// <summary>
		/// Builds the flange kerf. topPosi is +1 for the top flange and -1 for the bottom; leftPosi
		/// selects the side. Example: sizeZ 30 and flange 1 give h = ±14. The Z section offsets by
		/// the full sizeY, the others by half of it. The supporting plane is pushed out by the
		/// flange top or bottom distance, the border plane by the flange distance.
		/// </summary>
		private FreeKerfParam CreateFreeKerfParam(double leftPosi, double topPosi, double flansh, FormularCut steelF)
		{
			double h = ((steelF.sizeZ * 0.5 - flansh) * topPosi);
			double w = -1.0;
			if (miSteelLongNo == TYP_Z)
				w = steelF.sizeY * leftPosi;
			else
				w = steelF.sizeY * 0.5 * leftPosi;

			VecXYZ fAxisPoint = new VecXYZ(0.0, w, h);
			VecXYZ fAxisToOrient = new VecXYZ(0.0, 0.0, topPosi * -1.0);
			VecXYZ fBorderAreaOrient = new VecXYZ(0.0, leftPosi, 0.0);

			FreeKerfParam freeKerfParam = new FreeKerfParam(eFreeKerfPlacingTyp.heart_kerf);
			freeKerfParam.mSupportingArea = new EqPlane(
				steelF.matrix.MultPoint(fAxisPoint),
				steelF.matrix.MultNormalNotNormalize(fAxisToOrient));
			if (topPosi == 1.0)
			{
				freeKerfParam.mSupportingArea.P = freeKerfParam.mSupportingArea.P + freeKerfParam.mSupportingArea.N * Math.Abs(mdDistToFlaTop);
			}
			else
			{
				freeKerfParam.mSupportingArea.P = freeKerfParam.mSupportingArea.P + freeKerfParam.mSupportingArea.N * Math.Abs(mdDistToFlaBot);
			}

			freeKerfParam.mBorderArea1 = new EqPlane(
				steelF.matrix.MultPoint(fAxisPoint),
				steelF.matrix.MultNormalNotNormalize(fBorderAreaOrient));
			freeKerfParam.mBorderArea1.P = freeKerfParam.mBorderArea1.P + freeKerfParam.mBorderArea1.N * Math.Abs(mdDistToFlansh);

			freeKerfParam.mSupportingCompoID = steelF.id;
			freeKerfParam.mTyp = 2;
			freeKerfParam.mPlacingTyp = eFreeKerfPlacingTyp.automatic_multy;

			return freeKerfParam;
		}
		/// <summary>
		/// The inner flange face of a U is modeled as sloping 8 units over 100 in Y; teta changes
		/// sign for the other flange. The kerf corner is where that sloped line, offset by the
		/// flange clearance, meets the web line shifted by the flange distance.
		/// </summary>
		private FreeKerfParam CreateFreeKerfParam_U2(double botPosi, FormularCut SteelF, double flansh)
		{
			double teta = 8.0; //gleicher Winkel wie die Page
			teta = teta * botPosi;//oben richtige Grad, down negativ
			
			double t1 = 0.0, t2 = 0.0;

			VecXYZ omegaPunkt = new VecXYZ(0.0, 0.5 * SteelF.sizeY, (0.5 * SteelF.sizeZ - flansh) * -botPosi);
			VecXYZ m = VecXYZ.Normalize(new VecXYZ(0.0, 100.0, -teta));
			// Perpendicular to m in the YZ plane, so it serves as the normal of the sloped flange
			// face.
			VecXYZ total = new VecXYZ(0.0, -m.Z, m.Y);

			EqRay line1 = null;
			if (botPosi == 1)
			{
				line1 = new EqRay(false, omegaPunkt + total * mdDistToFlaBot, m);
			}
			else
			{
				line1 = new EqRay(false, omegaPunkt + total * -mdDistToFlaTop, m);
			}
			EqRay line2 = new EqRay(0.0, 0.5 * SteelF.sizeY + mdDistToFlansh, 0.0, 0.0, 0.0, -botPosi);
			VecXYZ cross = EqRay.InterSectionTwoLinesAndEndPoints(line1, line2, 10E15, ref t1, ref t2);

			EqPlane bot = null;
			EqPlane top = null;
			if (botPosi == 1)
			{
				top = new EqPlane(cross, m * 1.0);
				bot = new EqPlane(cross, total * 1.0);
			}
			else
			{
				bot = new EqPlane(cross, total * botPosi);
				top = new EqPlane(cross, m * 1.0);
			}

			FreeKerfParam freeKerfParam = new FreeKerfParam(eFreeKerfPlacingTyp.heart_kerf)
				{
					mSupportingArea = EqPlane.Trans(bot, SteelF.matrix),
					mBorderArea1 = EqPlane.Trans(top, SteelF.matrix),
					mSupportingCompoID = SteelF.id
				};

			return freeKerfParam;
		}
		private FreeKerfParam CreateFreeKerfParam_Narrow_I(double topPosi, FormularCut SteelF, double flansh)
		{
			double t1 = 0.0, t2 = 0.0, teta = 14.0;			
			teta = teta * topPosi;//oben richtige Grad, down negativ			

			VecXYZ omegaPunkt = new VecXYZ(0.0, 0.5 * SteelF.sizeY, (0.5 * SteelF.sizeZ - flansh) * -topPosi);
			VecXYZ m = VecXYZ.Normalize(new VecXYZ(0.0, 100.0, -teta));
			VecXYZ total = new VecXYZ(0.0, -m.Z, m.Y);

			EqRay line1 = null;
			if (topPosi == 1)
			{
				line1 = new EqRay(false, omegaPunkt + total * mdDistToFlaBot, m);
			}
			else
			{
				line1 = new EqRay(false, omegaPunkt + total * -mdDistToFlaTop, m);
			}
			
			EqRay line2 = new EqRay(0.0, 0.5 * SteelF.sizeY + mdDistToFlansh, 0.0, 0.0, 0.0, -topPosi);
			VecXYZ cross = EqRay.InterSectionTwoLinesAndEndPoints(line1, line2, 10E15, ref t1, ref t2);

			EqPlane bot = null;
			EqPlane top = null;
			if (topPosi == 1)
			{
				top = new EqPlane(cross, m * 1.0);
				bot = new EqPlane(cross, total * 1.0);
			}
			else
			{
				bot = new EqPlane(cross, total * topPosi);
				top = new EqPlane(cross, m * 1.0);
			}
			

			FreeKerfParam freeKerfParam = new FreeKerfParam(eFreeKerfPlacingTyp.heart_kerf)
			{
				mSupportingArea = EqPlane.Trans(bot, SteelF.matrix),
				mBorderArea1 = EqPlane.Trans(top, SteelF.matrix),				
				mSupportingCompoID = SteelF.id
			};

			return freeKerfParam;
		}
		/// <summary>
		/// Only rays with a Tag are drawn, so the Enter handlers decide which single arrow is
		/// visible. Buffer coordinates are scaled by 0.01 to view units.
		/// </summary>
		private void ShowRefPoints()
		{
			beaverView3DControl1.ClearRunningObjs();

			D3DSolidModel model = beaverView3DControl1.D3DModelCache;

			for (int i = 0; i < mRefRays.Length; i++)
			{
				EqRay objItem = mRefRays[i];
				if (objItem != null && objItem.Tag != null)
				{
					ArrowObj arrowItem = new ArrowObj(objItem.Org * 0.01, objItem.NewP2 * 0.01);
					if (arrowItem != null)
					{
						arrowItem.color = System.Drawing.Color.Red;
						arrowItem.arrowLengthInPixel = 8;
						arrowItem.arrowWidthInPixel = 4;
						model.runningCollection.Add(arrowItem);
					}
				}
			}
		}
		private void HideRefPoints()
		{
			for (int i = 0; i < mRefRays.Length; i++)
			{
				mRefRays[i].Tag = null;
			}
		}
		/// <summary>
		/// A missing file leaves the current values unchanged. A failed read is logged, and the
		/// fields keep whatever was assigned before the exception.
		/// </summary>
		private void LoadDefaults()
		{
			FileStream reader = null;
			try
			{
				if (!File.Exists(Globals.standardPath + "XmlFiles\\TrimToSteelCompDlg.xml"))
					return;

				XmlSerializer ser = new XmlSerializer(typeof(Defaults.TrimToSteelCompDlg));
				reader = new FileStream(Globals.standardPath + "XmlFiles\\TrimToSteelCompDlg.xml", FileMode.Open);
				mDefaults = (Defaults.TrimToSteelCompDlg)ser.Deserialize(reader);

				dBoxDistToBar.dValue = mdDistToBar = mDefaults.mdDistToBar;
				dBoxDistToFlansh.dValue = mdDistToFlansh = mDefaults.mdDistToFlansh;
				dBoxDistToFlanshTop.dValue = mdDistToFlaTop = mDefaults.mdDistToFlaTop;
				dBoxDistToFlanshBot.dValue = mdDistToFlaBot = mDefaults.mdDistToFlaBot;
				dBoxDistToRadius.dValue = mdDistToRadius = mDefaults.mdDistToRadius;
			}
			catch (System.Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				if (reader != null)
					reader.Close();
			}
		}
		#endregion
		#region Event Handler
		/// <summary>
		/// mbFirstCall is cleared only after the first draw, so the model center is computed once.
		/// </summary>
		private void TrimToSteelCompDlg_Load(object sender, EventArgs e)
		{
			ShowNcTree(true);
			mbFirstCall = false;
		}
	
		private void dBoxDistToBar_Leave(object sender, System.EventArgs e)
		{
			// Changes of 0.01 or less are ignored, so that only leaving the box does not rebuild
			// the preview. The same rule applies to the other boxes.
			if (this.dBoxDistToBar.bValueOK
					&& Math.Abs(dBoxDistToBar.dValue - mdDistToBar) > 0.01)
			{
				mdDistToBar = dBoxDistToBar.dValue;
				InvalidateBuffer();
			}
		}
		private void dBoxDistToFlanshTop_Leave(object sender, System.EventArgs e)
		{
			if (this.dBoxDistToFlanshTop.bValueOK
					&& Math.Abs(dBoxDistToFlanshTop.dValue - mdDistToFlaTop) > 0.01)
			{
				mdDistToFlaTop = dBoxDistToFlanshTop.dValue;
				InvalidateBuffer();
			}
		}
		private void dBoxDistToFlanshBot_Leave(object sender, System.EventArgs e)
		{
			if (this.dBoxDistToFlanshBot.bValueOK
					&& Math.Abs(dBoxDistToFlanshBot.dValue - mdDistToFlaBot) > 0.01)
			{
				mdDistToFlaBot = dBoxDistToFlanshBot.dValue;
				InvalidateBuffer();
			}
		}
		private void dBoxDistToFlansh_Leave(object sender, System.EventArgs e)
		{
			if (this.dBoxDistToFlansh.bValueOK
					&& Math.Abs(dBoxDistToFlansh.dValue - mdDistToFlansh) > 0.01)
			{
				mdDistToFlansh = dBoxDistToFlansh.dValue;
				InvalidateBuffer();
			}
		}
		private void dBoxDistToRadius_Leave(object sender, System.EventArgs e)
		{
			if (this.dBoxDistToRadius.bValueOK
					&& Math.Abs(dBoxDistToRadius.dValue - mdDistToRadius) > 0.01)
			{
				mdDistToRadius = dBoxDistToRadius.dValue;
				InvalidateBuffer();
			}
		}
		/// <summary>
		/// Despite its name, this handler is wired to Leave and not to TextChanged.
		/// </summary>
		private void dBoxAddCut_TextChanged(object sender, System.EventArgs e)
		{
			if (this.dBoxAddCut.bValueOK
					&& Math.Abs(dBoxAddCut.dValue - mdAddLenght) > 0.01)
			{
				mdAddLenght = dBoxAddCut.dValue;
				InvalidateBuffer();
			}
		}
		private void ToOutside_CheckedChanged(object sender, System.EventArgs e)
		{

			DisableBoxes();
			InvalidateBuffer();
		}

		/// <summary>
		/// Shows only the arrow belonging to the focused box (index 0 here), then rebuilds so the
		/// arrow is drawn.
		/// </summary>
		private void dBoxDistToBar_Enter(object sender, System.EventArgs e)
		{
			HideRefPoints();
			mRefRays[0].Tag = new BeaverDll.Common.intObj(1);
			InvalidateBuffer();
		}

		private void dBoxDistToRadius_Enter(object sender, System.EventArgs e)
		{
			HideRefPoints();
			mRefRays[1].Tag = new BeaverDll.Common.intObj(1);
			InvalidateBuffer();
		}

		private void dBoxDistToFlansh_Enter(object sender, System.EventArgs e)
		{
			HideRefPoints();
			mRefRays[2].Tag = new BeaverDll.Common.intObj(1);
			InvalidateBuffer();
		}

		private void dBoxDistToFlanshTop_Enter(object sender, System.EventArgs e)
		{
			HideRefPoints();
			mRefRays[3].Tag = new BeaverDll.Common.intObj(1);
			InvalidateBuffer();
		}

		private void dBoxDistToFlanshBot_Enter(object sender, System.EventArgs e)
		{
			HideRefPoints();
			mRefRays[4].Tag = new BeaverDll.Common.intObj(1);
			InvalidateBuffer();
		}

		private void checkBoxToOutSide_Enter(object sender, EventArgs e)
		{
			HideRefPoints();
		}

		#endregion
	}
}
