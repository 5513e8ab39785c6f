/*
 * Edits the slide-way settings of the selected component and previews them before they are written
 * into the main NC tree. Each real edit is stored in a static parameter set and calls
 * InvalidateBuffer. DoInBuffer reads the first component's box from the buffer and widens it by
 * those parameters in parent coordinates. It then places up to two "Gleitleiste" parts, each
 * stamped with machine number 60004, the value CreateNcTreeBuffer passes to BOUGH_Delete_CNC.
 * ReplaceComponents moves each buffer branch into the main tree, refreshes the 3D view and records
 * one undo step.
 */
namespace Beaver.Forms
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Windows.Forms.VisualStyles;
	using MCppLink;
	using DoubleEdit;
	using Microsoft.Win32;
	using BeaverDll.Common;
	using BeaverDll.View3D;

	/// <summary>
	/// Zusammenfassung für EditApertureDlg.
	/// </summary>
	public class EditApertureDlg : ComponentPreviewBaseDlg
	{
		/// <summary>
		/// Static, so every instance of this dialog shares one parameter set and it keeps its
		/// values for the life of the process; FromStandard replaces the object itself.
		/// </summary>
		private static Beaver.Forms.Defaults.ApertureParam mParam
				= new Beaver.Forms.Defaults.ApertureParam();
        private System.Windows.Forms.CheckBox checkBoxRight;
		private DoubleEdit.DoubleBox dBoxSlideWayHeight;
		private DoubleEdit.DoubleBox dBoxSlideWayWidth;
		private DoubleEdit.DoubleBox dBoxBottomOver;
		private DoubleEdit.DoubleBox dBoxTopOver;
		private DoubleEdit.DoubleBox dBoxOpen;
		private System.Windows.Forms.Label labelOpen;
		private System.Windows.Forms.Label labelThick;
        private System.Windows.Forms.Label labelSpread;
		private System.Windows.Forms.Label labelProjDown;
		private System.Windows.Forms.Label labelProjAbove;
		private System.Windows.Forms.Label label5;
		private beaverSketch.SketchCrtl sketchCrtlSlideWays;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
		private DevComponents.DotNetBar.Controls.CheckBoxX cBoxSlideWayRight;
		private DevComponents.DotNetBar.Controls.CheckBoxX cBoxSlideWayLeft;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EditApertureDlg(MDIParent parent, ChildViewBase ChildView)
			: base(parent, ChildView)
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditApertureDlg));
			BeaverDll.Common.fXYZ fxyz1 = new BeaverDll.Common.fXYZ();
			BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
			this.sketchCrtlSlideWays = new beaverSketch.SketchCrtl();
			this.labelThick = new System.Windows.Forms.Label();
			this.labelSpread = new System.Windows.Forms.Label();
			this.labelProjDown = new System.Windows.Forms.Label();
			this.labelProjAbove = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.dBoxOpen = new DoubleEdit.DoubleBox();
			this.labelOpen = new System.Windows.Forms.Label();
			this.dBoxBottomOver = new DoubleEdit.DoubleBox();
			this.dBoxTopOver = new DoubleEdit.DoubleBox();
			this.dBoxSlideWayHeight = new DoubleEdit.DoubleBox();
			this.dBoxSlideWayWidth = new DoubleEdit.DoubleBox();
			this.checkBoxRight = new System.Windows.Forms.CheckBox();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cBoxSlideWayRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cBoxSlideWayLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// beaverView3DControl1
			// 
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.objectOrigin = fxyz1;
			this.beaverView3DControl1.visualDirection = visualAngles1;
			// 
			// sketchCrtlSlideWays
			// 
			this.sketchCrtlSlideWays.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.sketchCrtlSlideWays, "sketchCrtlSlideWays");
			this.sketchCrtlSlideWays.Name = "sketchCrtlSlideWays";
			// 
			// labelThick
			// 
			this.labelThick.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelThick, "labelThick");
			this.labelThick.Name = "labelThick";
			// 
			// labelSpread
			// 
			this.labelSpread.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelSpread, "labelSpread");
			this.labelSpread.Name = "labelSpread";
			// 
			// labelProjDown
			// 
			this.labelProjDown.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelProjDown, "labelProjDown");
			this.labelProjDown.Name = "labelProjDown";
			// 
			// labelProjAbove
			// 
			this.labelProjAbove.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelProjAbove, "labelProjAbove");
			this.labelProjAbove.Name = "labelProjAbove";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// dBoxOpen
			// 
			this.dBoxOpen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dBoxOpen.decimalPlaces = 0;
			this.dBoxOpen.dValue = 1;
			resources.ApplyResources(this.dBoxOpen, "dBoxOpen");
			this.dBoxOpen.MeasureTyp = DoubleEdit.eMeasureTyp.eDegMeasure;
			this.dBoxOpen.Name = "dBoxOpen";
			// 
			// labelOpen
			// 
			resources.ApplyResources(this.labelOpen, "labelOpen");
			this.labelOpen.Name = "labelOpen";
			// 
			// dBoxBottomOver
			// 
			this.dBoxBottomOver.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dBoxBottomOver.decimalPlaces = 0;
			this.dBoxBottomOver.dValue = 0;
			resources.ApplyResources(this.dBoxBottomOver, "dBoxBottomOver");
			this.dBoxBottomOver.MeasureTyp = DoubleEdit.eMeasureTyp.eDegMeasure;
			this.dBoxBottomOver.Name = "dBoxBottomOver";
			this.dBoxBottomOver.Leave += new System.EventHandler(this.dBoxBottomOver_Leave);
			// 
			// dBoxTopOver
			// 
			this.dBoxTopOver.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dBoxTopOver.decimalPlaces = 0;
			this.dBoxTopOver.dValue = 0;
			resources.ApplyResources(this.dBoxTopOver, "dBoxTopOver");
			this.dBoxTopOver.MeasureTyp = DoubleEdit.eMeasureTyp.eDegMeasure;
			this.dBoxTopOver.Name = "dBoxTopOver";
			this.dBoxTopOver.Leave += new System.EventHandler(this.dBoxTopOver_Leave);
			// 
			// dBoxSlideWayHeight
			// 
			this.dBoxSlideWayHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dBoxSlideWayHeight.decimalPlaces = 0;
			this.dBoxSlideWayHeight.dValue = 0;
			resources.ApplyResources(this.dBoxSlideWayHeight, "dBoxSlideWayHeight");
			this.dBoxSlideWayHeight.MeasureTyp = DoubleEdit.eMeasureTyp.eDegMeasure;
			this.dBoxSlideWayHeight.Name = "dBoxSlideWayHeight";
			this.dBoxSlideWayHeight.Leave += new System.EventHandler(this.dBoxSlideWayHeight_Leave);
			// 
			// dBoxSlideWayWidth
			// 
			this.dBoxSlideWayWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dBoxSlideWayWidth.decimalPlaces = 0;
			this.dBoxSlideWayWidth.dValue = 0;
			resources.ApplyResources(this.dBoxSlideWayWidth, "dBoxSlideWayWidth");
			this.dBoxSlideWayWidth.MeasureTyp = DoubleEdit.eMeasureTyp.eDegMeasure;
			this.dBoxSlideWayWidth.Name = "dBoxSlideWayWidth";
			this.dBoxSlideWayWidth.Leave += new System.EventHandler(this.dBoxSlideWayWidth_Leave);
			// 
			// checkBoxRight
			// 
			resources.ApplyResources(this.checkBoxRight, "checkBoxRight");
			this.checkBoxRight.Name = "checkBoxRight";
			// 
			// groupPanel1
			// 
			// 
			// 
			// 
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.groupPanel1.Controls.Add(this.sketchCrtlSlideWays);
			this.groupPanel1.Controls.Add(this.labelOpen);
			this.groupPanel1.Controls.Add(this.dBoxOpen);
			this.groupPanel1.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.Name = "groupPanel1";
			// 
			// 
			// 
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.groupBox1.Controls.Add(this.cBoxSlideWayRight);
			this.groupBox1.Controls.Add(this.cBoxSlideWayLeft);
			this.groupBox1.Controls.Add(this.labelThick);
			this.groupBox1.Controls.Add(this.labelSpread);
			this.groupBox1.Controls.Add(this.dBoxSlideWayWidth);
			this.groupBox1.Controls.Add(this.labelProjDown);
			this.groupBox1.Controls.Add(this.dBoxSlideWayHeight);
			this.groupBox1.Controls.Add(this.labelProjAbove);
			this.groupBox1.Controls.Add(this.dBoxTopOver);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.dBoxBottomOver);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			// 
			// 
			// 
			this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.groupBox1.Style.BackColorGradientAngle = 90;
			this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBox1.Style.BorderBottomWidth = 1;
			this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBox1.Style.BorderLeftWidth = 1;
			this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBox1.Style.BorderRightWidth = 1;
			this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBox1.Style.BorderTopWidth = 1;
			this.groupBox1.Style.CornerDiameter = 4;
			this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBox1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// cBoxSlideWayRight
			// 
			this.cBoxSlideWayRight.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.cBoxSlideWayRight, "cBoxSlideWayRight");
			this.cBoxSlideWayRight.Name = "cBoxSlideWayRight";
			this.cBoxSlideWayRight.TabStop = false;
			this.cBoxSlideWayRight.CheckedChanged += new System.EventHandler(this.cBoxSlideWayRight_CheckedChanged);
			// 
			// cBoxSlideWayLeft
			// 
			this.cBoxSlideWayLeft.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.cBoxSlideWayLeft, "cBoxSlideWayLeft");
			this.cBoxSlideWayLeft.Name = "cBoxSlideWayLeft";
			this.cBoxSlideWayLeft.TabStop = false;
			this.cBoxSlideWayLeft.CheckedChanged += new System.EventHandler(this.cBoxSlideWayLeft_CheckedChanged);
			// 
			// EditApertureDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupPanel1);
			this.Name = "EditApertureDlg";
			this.Load += new System.EventHandler(this.EditApertureDlg_Load);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.groupPanel1, 0);
			this.groupPanel1.ResumeLayout(false);
			this.groupPanel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Gives each value box its own sketch object, then registers each box with its label on
		/// sketchCrtlSlideWays.
		/// </summary>
		private void EditApertureDlg_Load(object sender, System.EventArgs e)
		{
			this.dBoxSlideWayWidth.sketchObj = new beaverSketch.SketchCrtl();
			this.dBoxSlideWayHeight.sketchObj = new beaverSketch.SketchCrtl();
			this.dBoxTopOver.sketchObj = new beaverSketch.SketchCrtl();
			this.dBoxBottomOver.sketchObj = new beaverSketch.SketchCrtl();
			this.dBoxOpen.sketchObj = new beaverSketch.SketchCrtl();

			this.sketchCrtlSlideWays.AddElem(this.dBoxSlideWayWidth, 53, 24, 10, this.labelSpread);
			this.sketchCrtlSlideWays.AddElem(this.dBoxSlideWayHeight, 186, 33, 10, this.labelThick);
			this.sketchCrtlSlideWays.AddElem(this.dBoxTopOver, 19, 65, 10, this.labelProjAbove);
			this.sketchCrtlSlideWays.AddElem(this.dBoxBottomOver, 19, 203, 10, this.labelProjDown);
			this.sketchCrtlSlideWays.AddElem(this.dBoxOpen, 105, 134, 10, this.labelOpen);

			// The controls are filled from mParam before the preview is built.
			this.InitControls();
			this.InitializePreview();
            ShowNcTree(true);
		}

        protected override bool CreateNcTreeBuffer()
        {
            bool ret = base.CreateNcTreeBuffer();
            // 60004 is passed as both bounds, the same machine number DoInBuffer gives each slide
            // way it places.
            TBuffer().BOUGH_Delete_CNC(0, 60004, 60004);
            return ret;
        }

        protected override void DoInBuffer()
		{
			// Without a component there is nothing to measure; below only index 0 is used, even
			// when more components are selected.
			if (this.mCntCompo < 1)
				return;
			try
			{
				if(mParam.mSlideWayLeft || mParam.mSlideWayRight)
				{
					// reference frame
					NCTreeStructW tree = mMdiParent.NcTree;
					int iTreeID = mCompoIDs[0];
					int iBufferID = mBufferIDs[0];
					if (tree.NODE_SetAsCurrent(iTreeID) && TBuffer().NODE_SetAsCurrent(iBufferID))
					{
						XYZW min = new XYZW();
						XYZW max = new XYZW();
						if (TBuffer().NODE_GetBox(false, min, max))
						{
							VecXYZ minB = VecXYZ.convert(min);
							VecXYZ maxB = VecXYZ.convert(max);
							// Half the sum of the corners, scaled by 0.01: min (0,0,0) and max
							// (1000,400,20) give (5,2,0.1).
							VecXYZ center = (minB + maxB) * 0.005;
							this.mModelCenter = new fXYZ(center.fX, center.fY, center.fZ);

							int iParentID = tree.NODE_GetParentID();
							if (tree.NODE_SetAsCurrent(iParentID))
							{
								// The box corners are mapped into the parent's local frame so the
								// offsets below act along the parent's X and Y axes.
								Matrix43 parentMatrix = new Matrix43(tree.NODE_GetCurrentMatrix());
								Matrix43 invParentMatrix = Matrix43.Invert(parentMatrix);
								VecXYZ componMin = invParentMatrix.MultPoint(minB);
								VecXYZ componMax = invParentMatrix.MultPoint(maxB);

								double dOffsetZ = Beaver.Common.TreeCNC.GetParameter(tree,"Hz");

								// Offset Z
								AttributeW elementwy = tree.NODE_AttribGet("ElementWy");
								// An ElementWy attribute on the parent node replaces the Hz
								// parameter as the source of the Z offset.
								if (elementwy != null)
									dOffsetZ = MCppLink.StringW.ConvertToDouble(elementwy.cVal);
								// For example, a value of 40 gives offsetZ = -20.
								double offsetZ = -0.5 * dOffsetZ;

								// Bodenbrett: Offset 0
								int iTreeIDParent = tree.NODE_GetParentID();
								if (tree.NODE_SetAsCurrent(iTreeIDParent))
								{
									if (tree.NODE_GetMachineNumber() == 41010) // Bodenbrett
										offsetZ = 0;
								}

								// Reset to Position
								tree.NODE_SetAsCurrent(iParentID);

								// X grows by half the slide-way height on each side and Y by the
								// bottom and top overhangs. For example, X 0..100 with height 20
								// gives -10..110, and both corners lie at offsetZ.
								VecXYZ minRaw = new VecXYZ(Math.Min(componMin.X, componMax.X) - mParam.mSlideWayHeight * 0.5,
									Math.Min(componMin.Y, componMax.Y) - mParam.mSlideBottomOver,
									offsetZ);
								VecXYZ maxRaw = new VecXYZ(Math.Max(componMin.X, componMax.X) + mParam.mSlideWayHeight * 0.5, 
									Math.Max(componMin.Y, componMax.Y) + mParam.mSlideTopOver, 
									offsetZ);

								// LB is the corner at min X and max Y, and RT the one at max X and
								// min Y. Each slide way runs along Y at one X edge.
								VecXYZ LB = new VecXYZ(minRaw.X, maxRaw.Y, maxRaw.Z);
								VecXYZ RT = new VecXYZ(maxRaw.X, minRaw.Y, maxRaw.Z);

								// All four corners go back from parent-local to tree coordinates
								// before placing.
								VecXYZ resultMin = parentMatrix.MultPoint(minRaw);
								VecXYZ resultMax = parentMatrix.MultPoint(maxRaw);
								LB = parentMatrix.MultPoint(LB);
								RT = parentMatrix.MultPoint(RT);


								if (TBuffer().NODE_SelectComponent("BEAM")) // Gleitleiste
								{
									if (mParam.mSlideWayLeft)
									{
										// The buffer component is made current again before each
										// placement, because a successful placement leaves the new
										// part current.
										TBuffer().NODE_SetAsCurrent(mBufferIDs[0]);
										TBuffer().SetPlacingTyp(false);
										int id = TBuffer().NODE_PlaceComponent("Gleitleiste", resultMin.convertW(),LB.convertW(),0,mParam.mSlideWayWidth,mParam.mSlideWayHeight);
										if (id > 0)
										{
											TBuffer().NODE_SetAsCurrent(id);
											// The new part is given 60004 only when the placement
											// returned a positive ID.
											TBuffer().NODE_SetMachineNumber(60004);
										}
									}
									if (mParam.mSlideWayRight)
									{
										TBuffer().NODE_SetAsCurrent(mBufferIDs[0]);
										TBuffer().SetPlacingTyp(false);
										int id = TBuffer().NODE_PlaceComponent("Gleitleiste", RT.convertW(),resultMax.convertW(),0,mParam.mSlideWayWidth,mParam.mSlideWayHeight);
										if (id > 0)
										{
											TBuffer().NODE_SetAsCurrent(id);
											TBuffer().NODE_SetMachineNumber(60004);
										}
									}
								}
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Any exception thrown while placing ends this step and is logged, not raised.
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		protected override void ReplaceComponents()
		{
			// One undo object collects the branches of every replaced component, so the whole
			// replacement undoes as a single step.
			Beaver.Undo.UndoNcTreeObj undoObj = new Beaver.Undo.UndoNcTreeObj(this.mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Replace);
			undoObj.text = this.Text;
			int iCntCompo = this.mCntCompo;
			for(int i = 0; i < iCntCompo; ++i)
			{
				if (mCompoIDs[i] >= 0 && this.mCompoDirs[i] != null)
				{
					int iTreeID = mCompoIDs[i];
					NCTreeStructW tree1 = new NCTreeStructW(false);
					// A copy of the original branch is taken into tree1 before BOUGH_Replace
					// changes the main tree; the undo step is built from that copy.
					int iParentID = tree1.BOUGH_InsertNode(0, true, this.mMdiParent.NcTree, iTreeID);

					// Components whose replacement fails are skipped and get no view update or
					// undo entry.
					if(this.mMdiParent.NcTree.BOUGH_Replace(iTreeID,this.TBuffer(),mBufferIDs[i]))
					{
						// Basic view update
						if(this.mMdiParent.NcTree.SOLID_Compute(iTreeID))
						{
							int iSolidCount = this.mMdiParent.NcTree.SOLID_CollectionCreate(iTreeID);
							if (iSolidCount > 0)
							{
								for (int iSol = 0; iSol < iSolidCount; ++iSol)
								{
									BeaverDll.View3D.XModel.MBaseObj view_obj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(this.mMdiParent.NcTree, iSol);
									if (view_obj != null)
									{
										// View objects already shown are queued for replacement,
										// and new ones are added.
										if (this.mMdiParent.view.FindTesselObj(view_obj.mTreeID) != null)
											this.mMdiParent.view.AddTesselObjToReplaceList(view_obj);
										else
											this.mMdiParent.view.AddTesselObj(view_obj);
										// The undo branch is added once per component, at its
										// first solid, so the loop does not add it again for each
										// further solid.
										if (iSol == 0)
											undoObj.AddPartialTree(tree1, iParentID, iTreeID);
									}
								}
							}
						}
					}
				}
			}

			// The undo step is only registered while its disposed flag is false.
			if (!undoObj.disposed)
				mMdiParent.AddUndo(undoObj);
		}

		private void dBoxSlideWayWidth_Leave(object sender, System.EventArgs e)
		{
			// Changes of 0.001 or less are ignored, so 20 to 20.0005 keeps the old value and does
			// not rebuild the preview.
			if (this.dBoxSlideWayWidth.bValueOK)
				if (Math.Abs(this.dBoxSlideWayWidth.dValue - mParam.mSlideWayWidth) > 0.001)
				{
					mParam.mSlideWayWidth = this.dBoxSlideWayWidth.dValue;
					this.InvalidateBuffer();
				}
		}

		private void dBoxSlideWayHeight_Leave(object sender, System.EventArgs e)
		{
			if (this.dBoxSlideWayHeight.bValueOK)
				if (Math.Abs(this.dBoxSlideWayHeight.dValue - mParam.mSlideWayHeight) > 0.001)
				{
					mParam.mSlideWayHeight = this.dBoxSlideWayHeight.dValue;
					this.InvalidateBuffer();
				}
		}

		private void dBoxTopOver_Leave(object sender, System.EventArgs e)
		{
			if (this.dBoxTopOver.bValueOK)
				if (Math.Abs(this.dBoxTopOver.dValue - mParam.mSlideTopOver) > 0.001)
				{
					mParam.mSlideTopOver = this.dBoxTopOver.dValue;
					this.InvalidateBuffer();
				}
		}

		private void dBoxBottomOver_Leave(object sender, System.EventArgs e)
		{
			if (this.dBoxBottomOver.bValueOK)
				if (Math.Abs(this.dBoxBottomOver.dValue - mParam.mSlideBottomOver) > 0.001)
				{
					mParam.mSlideBottomOver = this.dBoxBottomOver.dValue;
					this.InvalidateBuffer();
				}
		}

		private void cBoxSlideWayLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			// Comparing with mParam stops InitControls, which sets Checked from mParam, from
			// triggering a rebuild.
			if (this.cBoxSlideWayLeft.Checked != mParam.mSlideWayLeft)
			{
				mParam.mSlideWayLeft = this.cBoxSlideWayLeft.Checked;
				this.InvalidateBuffer();
			}
		}

		private void cBoxSlideWayRight_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.cBoxSlideWayRight.Checked != mParam.mSlideWayRight)
			{
				mParam.mSlideWayRight = this.cBoxSlideWayRight.Checked;
				this.InvalidateBuffer();
			}
		}

		/// <summary>
		/// Apply actual values to Standard Defaults
		/// </summary>
		protected override bool SaveAsStandard()
		{
			// Returns true even when there are no default values to write to.
			if (defaultValues != null)
			{
				// Save parameters
				defaultValues.mEditApertureDlg = EditApertureDlg.mParam.Clone();
			}
			return true;
		}

		/// <summary>
		/// Apply Standard Defaults to Dialog
		/// </summary>
		protected override void FromStandard()
		{
			if (defaultValues != null)
			{
				// Restore parameters
				EditApertureDlg.mParam = defaultValues.mEditApertureDlg.Clone();
				this.InitControls();
			}
		}

		/// <summary>
		/// Writing Checked raises CheckedChanged, but since the values already match mParam the
		/// buffer is not invalidated.
		/// </summary>
		private void InitControls()
		{
			// Display parameters
			this.dBoxSlideWayWidth.dValue = mParam.mSlideWayWidth;
			this.dBoxSlideWayHeight.dValue = mParam.mSlideWayHeight;
			this.dBoxTopOver.dValue = mParam.mSlideTopOver;
			this.dBoxBottomOver.dValue = mParam.mSlideBottomOver;
			this.cBoxSlideWayLeft.Checked = mParam.mSlideWayLeft;
			this.cBoxSlideWayRight.Checked = mParam.mSlideWayRight;
		}
	}
}
