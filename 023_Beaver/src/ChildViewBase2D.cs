/*
 * A base child form for 2D drawing views that turns mouse, wheel and arrow-key input into panning,
 * zooming and picking on a multi-partial graphics object (mGraphics). It repaints through a window
 * Graphics created on demand, loads and saves view state from a node of the NC tree, and drives
 * printing, preview, macro export and the right-click menus. The last client mouse position
 * (mMousePoint) is shared state: picking, zooming, the view ray and title-block editing all read
 * it, so the mouse handlers must update it before those run. Derived views must create mGraphics
 * in InitializeGraphics, because Child_OnLoadBase2D calls it after reading the tree and stops if
 * mGraphics is still null. Many edit actions either queue a command on the main window, or replace
 * a selected object and push an undo record.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Security.Permissions;

using DevComponents.DotNetBar;

using MCppLink;
using BeaverDll;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using Beaver.Commands;
using Beaver.Commands.Edit;
using Beaver.Whatbars;
using Beaver.Forms;
using Beaver.Intern.Views;
using Beaver.Common;
using Beaver.Undo;
using Beaver.Properties;
using Beaver.SectionDrawing2D;

using BeaverDll.Forms;
using Beaver.Forms.Elements2D;

namespace Beaver
{
	/// <summary>
	/// Several methods test this with is, or cast it to MultiView2D or ChildPerspectiveDrawing, so
	/// those views take different branches here as well as through their overrides.
	/// </summary>
	public class ChildViewBase2D : ChildViewBase
	{
		#region Member Variables

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Last mouse position in client pixels. Mouse down, mouse move and setMousePoint update
		/// it, and picking, GetViewPoint, GetViewRay, wheel zoom and ZoomRectangle read it instead
		/// of reading event arguments.
		/// </summary>
		protected Point mMousePoint = new Point();
		/// <summary>
		/// True only while a move happens with the middle button held; mouse up clears it, and
		/// IsBeingDragged exposes it.
		/// </summary>
		protected bool mIsBeingDragged;
		public D2DMultyGraphics mGraphics = null;
		/// <summary>
		/// Window Graphics that Repaint(bool) creates on demand. Resize and close dispose it, so
		/// the next repaint creates it again and rebuilds the buffer in full.
		/// </summary>
		protected Graphics mGraph = null;
		/// <summary>
		/// Set during load; Child_OnLoadBase2D uses its X and Y as the origin of a single partial.
		/// </summary>
		protected VecXY mProjectGraphicPosition = null;
		internal VisualAngles mVisualAngles = null;

		// Einheiten, Dezimalstellen
		internal eMeasureUnit mLengthUnit = eMeasureUnit.mm;
		/// <summary>
		/// Unit and decimals come from the view node through SetMeasureTextFormat, or from project
		/// defaults. They are copied into ProjectData, and SaveViewToTree2D writes them back.
		/// </summary>
		internal int mDecimals = 0;

		internal int mValidID = -1;
		/// <summary>
		/// Backing field for PartialItem; the setter never stores a value below zero.
		/// </summary>
		internal int mPartialItem=0;
		public bool mViewInside = false;
		public bool mGraphicIsNotRefreshed=true;

		/// <summary>
		/// Print components created in InitializeComponent, which links the preview dialog to the
		/// document; QueryPrintMorePages may replace prndlg and prndoc.
		/// </summary>
		PrintPreviewDialog predlg;
		PrintDocument prndoc;
		PageSetupDialog setdlg;
		PrintDialog prndlg;

		#region Controls of Components(WITHOUT context for right mouse key)
		/// <summary>
		/// Menu used when a selected 2D object is not a component. ActivateContextMenuItems assigns
		/// it to the form and shows or hides its first five entries as the measurement group.
		/// </summary>
		private ContextMenuStrip contextMenuStrip_Measure;
		internal ToolStripMenuItem menuItemMeasurePointInsert, menuItemMeasureNullPointMove,
								   menuItemMeasurePointRemove, menuItemMeasureTextMove, menuItemMeasureConvert;
		private ToolStripMenuItem menuItemDelete;
		private ToolStripMenuItem menuItemMove;
		private ToolStripMenuItem menuItemElement;
		private ToolStripMenuItem menuItemCopy;
		private ToolStripMenuItem menuItemRotate;
		private ToolStripMenuItem menuItemMirror;
		private ToolStripMenuItem menuItemVaria;
		private ToolStripMenuItem menuItemChangeText;
		private ToolStripMenuItem menuItemSeparate;
		private ToolStripMenuItem menuItemCopyAttributes;
		private ToolStripMenuItem menuItemMoveInLayer;
		private ToolStripMenuItem mnuObjectlevelToFront;
		private ToolStripMenuItem mnuObjectlevelToBack;
		#endregion

		/// <summary>
		/// Taken from deserialized view properties, or a new instance when none were stored.
		/// </summary>
		protected CaptionSettings mCaptionSettings;

		#endregion

		/// <summary>
		/// Skips InitializeComponent and the handler wiring, so an instance built this way has no
		/// print objects, no measure menu and no menu hooks.
		/// </summary>
		public ChildViewBase2D(int t) : base(0)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
		}

		/// <summary>
		/// The designer code builds this class's own menu and print objects first; the inherited
		/// context menu items are then hooked to handlers in this class.
		/// </summary>
		public ChildViewBase2D()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			mnuInsElement2D.Click += new System.EventHandler(this.menuItemInsertElement_Click);
			mnuInsImage.Click += new System.EventHandler(this.menuItemInsertImage_Click);
			mnuInsDrawing.Click += new System.EventHandler(this.menuItemInsertDrawing_Click);
			mnuActDrawing.Click += new System.EventHandler(this.menuItemActivateDrawing_Click);
			mnuMovDrawing.Click += new System.EventHandler(this.menuItemMoveDrawing_Click);
			mnuRotDrawing.Click += new System.EventHandler(this.menuItemRotateDrawing_Click);
			mnuScaDrawing.Click += new System.EventHandler(this.menuItemScaleDrawing_Click);
			mnuDelDrawing.Click += new System.EventHandler(this.menuItemDeleteDrawing_Click);
			mnuMovTitleBlock.Click += new System.EventHandler(this.menuItemMoveTitleBlock_Click);
			mnuMovBattenInfo.Click += new System.EventHandler(this.menuItemMoveBattenInfo_Click);
			mnuMovBattenInfoOnOff.Click += new System.EventHandler(this.menuItemMoveBattenInfoOnOff_Click);
			mnuCreDetail.Click += new System.EventHandler(this.menuItemCreateDetailDrawing_Click);
			mnuShowPlanActive.Click += new System.EventHandler(this.menuItemShowPlanActive_Click);
			mnuMovPaper.Click += new System.EventHandler(this.menuItemMovePaper_Click);
			mnu2dLayerAdmin.Click += new System.EventHandler(this.menuItemLayerAdministration_Click);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated setup. The order of items in contextMenuStrip_Measure matters: the
		/// five measurement items come first, and ActivateContextMenuItems shows or hides exactly
		/// indices 0 to 4 as that group. The four print document events go to the prndoc_ handlers
		/// in the PrintingSubs region.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildViewBase2D));
			this.predlg = new System.Windows.Forms.PrintPreviewDialog();
			this.prndoc = new System.Drawing.Printing.PrintDocument();
			this.setdlg = new System.Windows.Forms.PageSetupDialog();
			this.prndlg = new System.Windows.Forms.PrintDialog();
			this.contextMenuStrip_Measure = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemMeasurePointInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemMeasurePointRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemMeasureTextMove = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemMeasureNullPointMove = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemMeasureConvert = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemMove = new ToolStripMenuItem();
			this.menuItemRotate = new ToolStripMenuItem();
			this.menuItemMirror = new ToolStripMenuItem();
			this.menuItemCopy = new ToolStripMenuItem();
			this.menuItemVaria = new ToolStripMenuItem();
			this.menuItemCopyAttributes = new ToolStripMenuItem();
			this.menuItemElement = new ToolStripMenuItem();
			this.menuItemChangeText = new ToolStripMenuItem();
			this.menuItemSeparate = new ToolStripMenuItem();
			this.menuItemDelete = new ToolStripMenuItem();
			this.menuItemMoveInLayer = new ToolStripMenuItem();
			this.mnuObjectlevelToFront = new ToolStripMenuItem();
			this.mnuObjectlevelToBack = new ToolStripMenuItem();
			this.contextMenuStrip_Measure.SuspendLayout();
			this.SuspendLayout();
			// 
			// predlg
			// 
			resources.ApplyResources(this.predlg, "predlg");
			this.predlg.Document = this.prndoc;
			this.predlg.Name = "predlg";
			// 
			// prndoc
			// 
			this.prndoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.prndoc_BeginPrint);
			this.prndoc.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.prndoc_EndPrint);
			this.prndoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prndoc_PrintPage);
			this.prndoc.QueryPageSettings += new System.Drawing.Printing.QueryPageSettingsEventHandler(this.prndoc_QueryPageSettings);
			// 
			// contextMenuStrip_Measure
			// 
			this.contextMenuStrip_Measure.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemMeasurePointInsert,
            this.menuItemMeasurePointRemove,
            this.menuItemMeasureTextMove,
            this.menuItemMeasureNullPointMove,
            this.menuItemMeasureConvert,
			this.menuItemMove,
			this.menuItemRotate,
			this.menuItemMirror,
			this.menuItemCopy,
			this.menuItemVaria,
			this.menuItemCopyAttributes,
			this.menuItemElement,
			this.menuItemChangeText,
			this.menuItemSeparate,
			this.menuItemDelete,
			this.menuItemMoveInLayer,
			this.mnuObjectlevelToFront,
			this.mnuObjectlevelToBack});
			this.contextMenuStrip_Measure.Name = "contextMenuStrip_Measure";
			resources.ApplyResources(this.contextMenuStrip_Measure, "contextMenuStrip_Measure");
			this.contextMenuStrip_Measure.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Measure_Opening);
			this.contextMenuStrip_Measure.Click += new System.EventHandler(this.contextMenuMeasure_Click);
			// 
			// menuItemMeasurePointInsert
			// 
			this.menuItemMeasurePointInsert.Name = "menuItemMeasurePointInsert";
			resources.ApplyResources(this.menuItemMeasurePointInsert, "menuItemMeasurePointInsert");
			this.menuItemMeasurePointInsert.Click += new System.EventHandler(this.menuItemMeasurePointInsert_Click);
			// 
			// menuItemMeasurePointRemove
			// 
			this.menuItemMeasurePointRemove.Name = "menuItemMeasurePointRemove";
			resources.ApplyResources(this.menuItemMeasurePointRemove, "menuItemMeasurePointRemove");
			this.menuItemMeasurePointRemove.Click += new System.EventHandler(this.menuItemMeasurePointRemove_Click);
			// 
			// menuItemMeasureTextMove
			// 
			this.menuItemMeasureTextMove.Name = "menuItemMeasureTextMove";
			resources.ApplyResources(this.menuItemMeasureTextMove, "menuItemMeasureTextMove");
			this.menuItemMeasureTextMove.Click += new System.EventHandler(this.menuItemMeasureTextMove_Click);
			// 
			// menuItemMeasureNullPointMove
			// 
			this.menuItemMeasureNullPointMove.Name = "menuItemMeasureNullPointMove";
			resources.ApplyResources(this.menuItemMeasureNullPointMove, "menuItemMeasureNullPointMove");
			this.menuItemMeasureNullPointMove.Click += new System.EventHandler(this.menuItemMeasureNullPointMove_Click);
			// 
			// menuItemMeasureConvert
			// 
			this.menuItemMeasureConvert.Name = "menuItemMeasureConvert";
			resources.ApplyResources(this.menuItemMeasureConvert, "menuItemMeasureConvert");
			this.menuItemMeasureConvert.Click += new System.EventHandler(this.menuItemMeasureConvert_Click);
			// 
			// menuItemMove
			// 
			this.menuItemMove.Name = "menuItemMove";
			resources.ApplyResources(this.menuItemMove, "menuItemMove");
			this.menuItemMove.Click += new System.EventHandler(this.menuItemMove_Click);
			// 
			// menuItemRotate
			// 
			this.menuItemRotate.Name = "menuItemRotate";
			resources.ApplyResources(this.menuItemRotate, "menuItemRotate");
			this.menuItemRotate.Click += new System.EventHandler(this.menuItemRotate_Click);
			// 
			// menuItemMirror
			// 
			this.menuItemMirror.Name = "menuItemMirror";
			resources.ApplyResources(this.menuItemMirror, "menuItemMirror");
			this.menuItemMirror.Click += new System.EventHandler(this.menuItemMirror_Click);
			// 
			// menuItemCopy
			// 
			this.menuItemCopy.Name = "menuItemCopy";
			resources.ApplyResources(this.menuItemCopy, "menuItemCopy");
			this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
			// 
			// menuItemVaria
			// 
			this.menuItemVaria.Name = "menuItemVaria";
			resources.ApplyResources(this.menuItemVaria, "menuItemVaria");
			this.menuItemVaria.Click += new System.EventHandler(this.menuItemVaria_Click);
			// 
			// menuItemCopyAttributes
			// 
			this.menuItemCopyAttributes.Image = Beaver.Properties.Resources.CopyAttributes;
			this.menuItemCopyAttributes.Name = "menuItemCopyAttributes";
			resources.ApplyResources(this.menuItemCopyAttributes, "menuItemCopyAttributes");
			this.menuItemCopyAttributes.Click += new EventHandler(this.menuItemCopyAttributes_Click);
			// 
			// menuItemElement
			// 
			this.menuItemElement.Name = "menuItemElement";
			resources.ApplyResources(this.menuItemElement, "menuItemElement");
			this.menuItemElement.Click += new System.EventHandler(this.menuItemSaveAsElement_Click);
			// 
			// menuItemChangeText
			// 
			this.menuItemChangeText.Name = "menuItemChangeText";
			resources.ApplyResources(this.menuItemChangeText, "menuItemChangeText");
			this.menuItemChangeText.Click += new System.EventHandler(this.menuItemChangeText_Click);
			// 
			// menuItemSeparate
			// 
			this.menuItemSeparate.Name = "menuItemSeparate";
			resources.ApplyResources(this.menuItemSeparate, "menuItemSeparate");
			this.menuItemSeparate.Click += new System.EventHandler(this.menuItemSeparateMacro_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Name = "menuItemDelete";
			resources.ApplyResources(this.menuItemDelete, "menuItemDelete");
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItemMoveInLayer
			// 
			this.menuItemMoveInLayer.Name = "menuItemMoveInLayer";
			resources.ApplyResources(this.menuItemMoveInLayer, "menuItemMoveInLayer");
			this.menuItemMoveInLayer.Click += new System.EventHandler(this.menuItemMoveInLayer_Click);
			// 
			// mnuObjectlevelToFront
			// 
			this.mnuObjectlevelToFront.Name = "mnuObjectlevelToFront";
			resources.ApplyResources(this.mnuObjectlevelToFront, "mnuObjectlevelToFront");
			this.mnuObjectlevelToFront.Click += new EventHandler(this.mnuObjectlevelToFront_Click);
			// 
			// mnuObjectlevelToBack
			// 
			this.mnuObjectlevelToBack.Name = "mnuObjectlevelToBack";
			resources.ApplyResources(this.mnuObjectlevelToBack, "mnuObjectlevelToBack");
			this.mnuObjectlevelToBack.Click += new EventHandler(this.mnuObjectlevelToBack_Click);
			// 
			// ChildViewBase2D
			// 
			resources.ApplyResources(this, "$this");
			this.KeyPreview = true;
			this.Name = "ChildViewBase2D";
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Child_OnMouseMove);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.ChildViewBase_MouseWheel);
			this.contextMenuStrip_Measure.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Protected And Internal Methods

		/// <summary>
		/// Hides menu groups based on beaverMDI.mSounder.IsSoundAvailable. The edit items are
		/// hidden when neither of the first two numbers is available. The format and measure items
		/// are hidden only when all ten checked numbers are unavailable. This method only hides
		/// items and never shows them again, so the caller must set visibility first, as
		/// ActivateContextMenuItems does for the items it manages.
		/// </summary>
		protected override void ContextSounds()
		{
			base.ContextSounds();
			if(!beaverMDI.mSounder.IsSoundAvailable(7000)
				&& !beaverMDI.mSounder.IsSoundAvailable(7001))
			{
				menuItemDelete.Visible = menuItemMove.Visible = menuItemCopy.Visible = menuItemRotate.Visible =
				menuItemMirror.Visible = menuItemVaria.Visible = menuItemElement.Visible = menuItemChangeText.Visible =
				menuItemSeparate.Visible = menuItemMoveInLayer.Visible = false;
			}

			if(!beaverMDI.mSounder.IsSoundAvailable(7000)
				&& !beaverMDI.mSounder.IsSoundAvailable(7001)
				&& !beaverMDI.mSounder.IsSoundAvailable(7022)
				&& !beaverMDI.mSounder.IsSoundAvailable(7002)
				&& !beaverMDI.mSounder.IsSoundAvailable(7003)
				&& !beaverMDI.mSounder.IsSoundAvailable(7004)
				&& !beaverMDI.mSounder.IsSoundAvailable(7005)
                && !beaverMDI.mSounder.IsSoundAvailable(7006)
                && !beaverMDI.mSounder.IsSoundAvailable(7021)
                && !beaverMDI.mSounder.IsSoundAvailable(7500))
			{
				mnuDrawFormat2D.Visible =
				menuItemMeasurePointInsert.Visible = menuItemMeasurePointRemove.Visible =
				menuItemMeasureTextMove.Visible = menuItemMeasureConvert.Visible = false;
			}
		}

		/// <summary>
		/// Wheel down zooms by 0.8 and wheel up by 1.25. Since 0.8 × 1.25 = 1, one notch out
		/// followed by one notch in returns to the earlier scale. The zoom centers on mMousePoint,
		/// which Child_OnMouseMove keeps current.
		/// </summary>
		protected override void ChildViewBase_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Delta < 0)
				Zoom_MouseWheel(0.8);
			else
				Zoom_MouseWheel(1.25);
		}

		/// <summary>
		/// The base version shows a message and returns false; derived views create mGraphics here.
		/// In its tree branch, Child_OnLoadBase2D ignores the return value and checks mGraphics for
		/// null instead.
		/// </summary>
		protected virtual bool InitializeGraphics()
		{
			MessageBoxEx.Show("(ChildViewBase2D)", " Bitte einen Code in die abgeleitete klasse einbauen!");
			return false;
		}

		public virtual void RefreshLayout(bool bTransformLayer)
		{
		}

		#endregion

		#region overrides

		/// <summary>
		/// ChildViewBase.mStopRender is reached through the type name, so it is shared by every
		/// view. Setting it makes every Repaint(bool) return early until some view calls
		/// UpdateSolidModel. The command timer is disposed before the base close logic runs.
		/// </summary>
		protected override void Child_OnClosed(object sender, EventArgs e)
		{
			ChildViewBase.mStopRender = true;
			if(mGraph != null)
			{
				mGraph.Dispose();
				mGraph = null;
			}
			mCurrentCommand.mTimer.Dispose();
			base.ChildViewBase_Closed(this);
		}

		protected override void Child_OnLoad(object sender, EventArgs e)
		{
			Child_OnLoadBase2D();
		}

		/// <summary>
		/// Dropping the Graphics on resize makes Repaint(bool) create it again for the new client
		/// size and rebuild the bitmap buffer.
		/// </summary>
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			if(mGraph != null)
			{
				mGraph.Dispose();
				mGraph = null;
			}
		}

		public override void Child_OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stores the press position first, so the next move can compute its drag delta from
			// it.
			mMousePoint.X = e.X;
			mMousePoint.Y = e.Y;

			base.Child_OnMouseDown(sender, e);
		}

		protected override void Child_OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mIsBeingDragged = false;

			base.Child_OnMouseUp(sender, e);
		}

		protected override void Child_OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Moves that report an unchanged position are ignored. With the middle button held,
			// the view pans by the difference from the previous position: moving from (100,100) to
			// (110,95) calls MoveView(-10, 5). Otherwise the position is stored and the move goes
			// to the active command with a crosswire cursor, or to the plug-ins, where a handled
			// move triggers MakePickParam. The cursor is then read from the style just set.
			if(e.X == mMousePoint.X && e.Y == mMousePoint.Y)
				return;

			mIsBeingDragged = e.Button == MouseButtons.Middle;
			if(mIsBeingDragged)
			{
				mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.MoveView);
				this.Cursor = mMdi.cursorStyle.GetCursor();

				MoveView(mMousePoint.X-e.X, mMousePoint.Y-e.Y);

				mMousePoint.X = e.X;
				mMousePoint.Y = e.Y;
			}
			else
			{
				mMousePoint.X = e.X;
				mMousePoint.Y = e.Y;

				if(mMdi.currentCommand != null)
				{
					if(mMdi.D3DModelCache.mParameter.mbMultySelection)
						mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.XtendedCrosswire);
					else
						mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.Crosswire);
					mMdi.currentCommand.OnContainerMouseMove(sender, e);
				}
				else
					if(mMdi.PlugInMan != null && mMdi.PlugInMan.Trigger_IMouseMove(sender, e))
						MakePickParam();
					else
						mMdi.SetMouseCursorTyp(CursorStyles.eMouseTyp.Normal);

				this.Cursor = mMdi.cursorStyle.GetCursor();
			}
		}

		protected override void Child_OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		// virtual Methoden, überschreibbar
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Only key-down messages (0x100) are handled here; every other message goes to the base class.
			// Each arrow key pans by 20 pixels and is consumed. Down passes -20 in Y and Right
			// passes -20 in X, so the content moves opposite to the sign of the delta.
			if ( msg.Msg  == 0x100)
			{
				int delta = 20;	
				switch (keyData)
				{
					case Keys.Down: MoveView(0,-delta);
						keyData = Keys.None;
						break;
					case Keys.Up:
						MoveView(0,delta);
						keyData = Keys.None;
						break;
					case Keys.Left:
						MoveView(delta,0);
						keyData = Keys.None;
						break;
					case Keys.Right: 
						MoveView(-delta,0);
						keyData = Keys.None;
						break;
                    // Tab is consumed whether or not the tooltip is visible; the attached file
                    // opens only when it is.
                    case Keys.Tab:
				        if (beaverMDI.compTooltip != null && beaverMDI.compTooltip.IsTooltipVisible)
				            beaverMDI.OpenAttachedFile();
				        break;
					default:
						return base.ProcessCmdKey (ref msg, keyData);
				}
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		public override int PartialItem
		{
			get{return mPartialItem;}
			// A negative value is stored as 0, but SetCurrentPartial receives the value unchanged.
			// menuItemShowPlanActive_Click passes -1, so afterwards the getter returns 0 while the
			// graphics received -1. mGraphics must exist before this setter runs.
			set
			{
				if(value < 0)
					mPartialItem = 0;
				else
					mPartialItem = value;
				mGraphics.SetCurrentPartial(value);
			}
		}

		// override in inherited Klassen
		public override BeaverDll.Common.VecXY GetViewPoint()
		{
			// Converts the stored pixel position to world coordinates, so the result reflects the
			// last mouse down or move rather than the live cursor.
			return mGraphics.theDevice.GetWorldPoint(mMousePoint.X, mMousePoint.Y);
		}

		public override CaptionSettings CaptionSettings
		{
			get { return mCaptionSettings; }
		}

		public override float GetZoomFactor()
		{
			// Fixed at 1 for 2D views; zoom is applied through the device of mGraphics instead.
			return 1.0f;
		}

		public override void UpdateSolidModel(bool bRebuild)
		{
			// Boxes are refreshed before the model. Views that are not MultiView2D always rebuild;
			// MultiView2D views rebuild only when bRebuild is true. Clearing mStopRender lets
			// repaints run again after a close set it.
			RefreshBoxes();

			mStopRender = false;
			RefreshSolidModel(bRebuild || !(this is MultiView2D));
		}

		public override void RefreshAll(bool bZoomAll)
		{
			// With bZoomAll the solid model is rebuilt. Otherwise the selection and running
			// objects are cleared and the wireframe flag is synced to mDisplayMode. Perspective
			// drawings then still rebuild their model; other views only repaint with a fresh
			// buffer.
			if(bZoomAll == true)
			{
				RefreshSolidModel(true);
			}
			else
			{
				mGraphics.TheBoxObjs.Clear();
				mGraphics.theRunningObjs.Clear();
				
				mGraphics.mbDrawWireframe = (mDisplayMode == eDisplayModes.Wireframe);
                              
				if(this is ChildPerspectiveDrawing)
					RefreshSolidModel(true);
				else
					Repaint(true);
			}
		}

		public override void RefreshRunnings()
		{
			// Draws onto the existing buffer without rebuilding it.
			Repaint(false);
		} 

		public override void RefreshRunnings(BeaverDll.View2D.D2DPartialGraphics partial)
		{
			// Draws only when a partial, the graphics and the main window all exist.
			if(partial != null)
			{
				if(graphics2D == null)
					return;
				if(beaverMDI != null)
					Repaint( false, partial);
			}
		}

		public override void ClearRunningObjs()
		{
			mGraphics.theRunningObjs.Clear();
		}

		/// <summary>
		/// BitMap in Mitte plazieren und so zoomen, dass die BitMap in das Fenster passt
		/// </summary>
		public override void ZoomAll()
		{
			// The world center is reset and the buffer redrawn only when SetView(true) reports
			// success.
			if(mGraphics != null && mGraphics.SetView(true))
			{
				mGraphics.theDevice.mWorldCenter = null;
				Repaint(true);
			}
		}

		public override void ZoomRectangle(Rectangle rect)
		{
			// Builds a zoom rectangle of the given size centered on the stored mouse point. For a
			// mouse at (400,300) and a 200×100 rectangle, the area starts at (300,250) and is
			// 200×100.
			if(mGraphics != null)
			{
				mGraphics.theDevice.ZoomRectangle(new Rectangle(mMousePoint.X-rect.Width/2,
					mMousePoint.Y-rect.Height/2, System.Math.Abs(rect.Width), System.Math.Abs(rect.Height)));
				Repaint(true);
			}
		}

		public override void ZoomPlus()
		{
			// ZoomPlus and ZoomMinus use the same reciprocal factors as the wheel, 1.25 and 0.8.
			mGraphics.theDevice.Zoom(1.25);
			Repaint(true);
		}

		public override void ZoomMinus()
		{
			mGraphics.theDevice.Zoom(0.8);
			Repaint(true);
		}

		public override double GetRadiusFromPixel(int pixel)
		{
			// Converts a pixel length to a world length; returns 0.0 while no graphics exist.
			if(mGraphics != null)
				return mGraphics.theDevice.GetWorldDistance(pixel);
			return 0.0;
		}

		public override BeaverDll.Common.EqRay viewRay { get {return GetViewRay(null);}}

		public override BeaverDll.Common.EqRay GetViewRay(D2DPartialGraphics part)
		{
			// Builds a ray from the mouse: the world XY point is lifted to z = 10000. The point
			// and the -Z direction are then both transformed by the inverse of the view matrix
			// times the partial matrix, which puts the ray in model space. Without a partial, the
			// current one from GetProjectLayout is used.
			VecXY pt = mGraphics.theDevice.GetWorldPoint(mMousePoint.X, mMousePoint.Y);
			VecXYZ p0 = new VecXYZ(pt.X, pt.Y, 10000.0);
			Matrix43 m = GetVisualAngles().GetViewMatrix();
			if(part != null)
				m = m * part.transMatrix;
			else
				m = m * GetProjectLayout().transMatrix;

			Matrix43 mInv = Matrix43.Invert0(m);
			p0 = mInv.MultPoint(p0);
			VecXYZ dir = mInv.MultNormal(new VecXYZ(0.0, 0.0, -1.0));
			return new EqRay(false, p0, dir);
 		}

		public override int Pick(ref EqPlane InterPoint, ref VecXYZ ModelPoint,
							ref EqRay ModelEdge, ref Obj2D founded2DObj)
		{
			try
			{
				// Returns -1 when picking is disabled, no graphics exist, nothing is hit or an
				// exception is logged. On a hit it returns the object's treeID and fills the ref
				// parameters from the intersection data that mGraphics stored during Pick. The
				// tolerance is the catch radius in world units, taken as the X distance between
				// the world points at pixel 0 and pixel catchRadiusInPixel. If one pixel spans
				// 0.002 units, a 5-pixel radius gives 0.01.
				if((Globals.mPickEnable == false) || (mGraphics == null) )
					return -1;

				// Reset before picking, so a pick that finds nothing leaves the result marked
				// invalid.
				pickResultTyp = ePickResults.PickInvalid;

				Obj2D pickObj = mGraphics.Pick(beaverMDI.D3DModelCache, mMousePoint.X, mMousePoint.Y,
					System.Math.Abs(mGraphics.theDevice.GetWorldPoint(0,0).fX
					-mGraphics.theDevice.GetWorldPoint(beaverMDI.comData.catchRadiusInPixel,0).fX));

				if(pickObj != null)	//-->>Objekt wird vom Pick zurück gegeben
				{
					InterPoint = mGraphics.newCurrInterPoint;
					ModelPoint = mGraphics.newCurrModelPoint;
					ModelEdge = mGraphics.newCurrModelEdge;
					founded2DObj = pickObj;
					return pickObj.treeID;
				}
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
			return -1;
		}

		public override void DiscardPosMarks(int type)
		{
			// Each Discard method removes one internal layer of generated annotation from the
			// partial objects and repaints with a rebuilt buffer. Several of these layer numbers
			// are also queried by SetAutoTextMenuItems to set menu checks.
			mGraphics.thePartialObjs.RemoveInternLayer(type);
			Repaint(true);
		}
		
		public override void DiscardPartProps()
		{
			mGraphics.thePartialObjs.RemoveInternLayer(81009/*nSND_PARTIAL_DRAW*/);
			Repaint(true);
		}

		public override void DiscardWoodPlate()
		{
			try
			{
				mGraphics.thePartialObjs.RemoveInternLayer(81057);
				Repaint(true);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		public override void DiscardTimberworkProps()
		{
			mGraphics.thePartialObjs.RemoveInternLayer(81013/*nSND_POSTS_DISTANCE*/);
			Repaint(true);
		}

		public override void DiscardRoofCladdingLength()
		{
			mGraphics.thePartialObjs.RemoveInternLayer(81043/*nSND_CLADDINGLENGTH*/);
			Repaint(true);
		}

		public override void DiscardPurlinLength()
		{
			mGraphics.thePartialObjs.RemoveInternLayer(81016/*nSND_PURLIN*/);
			Repaint(true);
		}

		public override void DiscardCollarbeamLength()
		{
			mGraphics.thePartialObjs.RemoveInternLayer(81017/*nSND_JUNCTURE*/);
			Repaint(true);
		}

		public override void DiscardRoofEdgeLength()
		{
			mGraphics.thePartialObjs.RemoveInternLayer(81015/*nSND_ROOFEDGELENGTH*/);
			Repaint(true);
		}

		public override void DiscardRoofLabeling()
		{
			mGraphics.thePartialObjs.RemoveInternLayer(81018/*nSND_ROOF_LABELING*/);
			Repaint(true);
		}

		public override void DiscardWallProps(bool isShort)
		{
			// Short and normal wall annotation live in separate layers; only the layer chosen by
			// isShort is removed.
			if(isShort)
				mGraphics.thePartialObjs.RemoveInternLayer(81021/*nSND_WALL_SHORT*/);
			else
				mGraphics.thePartialObjs.RemoveInternLayer(81010/*nSND_WALL_NORMAL*/);
			Repaint(true);
		}

		public override void DiscardWallApertureProps()
		{
			mGraphics.thePartialObjs.RemoveInternLayer(81014/*nSND_FLOOR_CUMMULATION*/);
			Repaint(true);
		}

		public override void DiscardCncText()
		{
			mGraphics.thePartialObjs.RemoveInternLayer(81019/*nSND_PROGRAMM_NAME*/);
			Repaint(true);
		}

		public void DiscardArea3DMeasure(int mNum)
		{
			// Takes the layer number from the caller instead of using a fixed one.
			mGraphics.thePartialObjs.RemoveInternLayer(mNum/*nSND_THREED_AREA*/);
			Repaint(true);
		}

		public override void DiscardAutoText()
		{
			// Removes thirteen layers through DiscardPosMarks, which repaints on every call, so
			// the view redraws thirteen times before the final repaint.
			DiscardPosMarks(81005/*nSND_CNC_POS_NUM*/);
			DiscardPosMarks(81006/*nSND_SLI_POS_NUM*/);

			DiscardPosMarks(81009/*nSND_PARTIAL_DRAW*/);
			DiscardPosMarks(81013/*nSND_POSTS_DISTANCE*/);
			DiscardPosMarks(81010/*nSND_WALL_NORMAL*/);
			DiscardPosMarks(81021/*nSND_WALL_SHORT*/);
			DiscardPosMarks(81014/*nSND_FLOOR_CUMMULATION*/);

			DiscardPosMarks(81017/*nSND_JUNCTURE*/);
			DiscardPosMarks(81016/*nSND_PURLIN*/);
			DiscardPosMarks(81015/*nSND_ROOFEDGELENGTH*/);
			DiscardPosMarks(81018/*nSND_ROOF_LABELING*/);
			DiscardPosMarks(81019/*nSND_PROGRAMM_NAME*/);
			DiscardPosMarks(81020);

			Repaint(true);
		}

		public override void Repaint2D()
		{
			// Clears running objects first so stale ones are not drawn; Repaint adds fresh ones
			// only when the model cache holds any.
			mGraphics.theRunningObjs.Clear();
			Repaint(true,(BeaverDll.View2D.D2DPartialGraphics)null);
		}

		protected override void Repaint(bool RefreshBuffer)
		{
			// Does nothing while rendering is stopped, or before the graphics and their view box
			// exist. The first call after the window Graphics is created forces a buffer rebuild,
			// whatever RefreshBuffer says.
			if(!mStopRender && mGraphics != null && mGraphics.mViewBox != null)
			{
				if(mGraph == null)
				{
					mGraph = CreateGraphics();
					Repaint(true, (BeaverDll.View2D.D2DPartialGraphics)null);
				}
				else
					Repaint(RefreshBuffer, (BeaverDll.View2D.D2DPartialGraphics)null);
			}
		}

		protected override void Repaint(bool RefreshBuffer, BeaverDll.View2D.D2DPartialGraphics g)
		{
			// With RefreshBuffer set, the display mode goes to the device, a standard title block
			// is added when no anchored object exists, and the bitmap buffer is rebuilt. Running
			// objects from the model cache are then computed with the current partial's transform
			// and appended, and everything is drawn onto mGraph. Set53 is paired with Set64 in the
			// finally block, so the setting is restored even when drawing throws.
			Control87W.Set53();
			try
			{
				if(RefreshBuffer)
				{
					mGraphics.theDevice.displayMode = mDisplayMode;
					if(mGraphics.theAnchoredObjs.Count == 0)
					{
						mGraphics.theAnchoredObjs.Add(Beaver.Common.TitleBlockManager.GetStandardTitleBlock(beaverMDI.mProject, this));
					}
					mGraphics.CreateBitmapBuffer();
				}
				if(beaverMDI.D3DModelCache.runningCollection.Count != 0)
				{
                    mGraphics.theRunningObjs.Add(beaverMDI.D3DModelCache.ComputeRunnings2D(mGraphics[PartialItem].mTransMatrix,
						g, GetVisualAngles(), this));
				}
				mGraphics.theDevice.graph = mGraph;
				mGraphics.Draw(mGraph);
			}
			finally{Control87W.Set64();}
		}

		public override D2DMultyGraphics graphics2D
		{
			get{ return mGraphics;}
		}
		public override bool IsBeingDragged
		{
			get{ return mIsBeingDragged;}
		}

		public override Obj2D AddRunningObj2D(D2DPartialGraphics partial, Obj2D obj)
		{
			// Transforms the object into the given partial and appends the object returned by
			// TransCoordinates; the caller gets that same object back, not the one passed in.
			return AddToObj2DList(graphics2D.theRunningObjs, partial, obj);
		}

		#region MenuItem Stuff

		protected override void SetMenuPageBorder(bool check)
		{
			// Each SetMenu override returns early while graphics do not exist, so the graphics
			// flag and the base menu state change together or not at all.
			if(mGraphics == null)
				return;

			mGraphics.drawPageBorder = check;
			base.SetMenuPageBorder(check);
		}

		protected override void SetMenuTitleBlock(bool check)
		{
			if(mGraphics == null)
				return;

			mGraphics.drawTitleBlock = check;
			base.SetMenuTitleBlock(check);
		}

		protected override void SetMenuLayout(bool check)
		{
			if(mGraphics == null)
				return;

			mGraphics.mIsLayout = check;
			base.SetMenuLayout(check);
		}

		#endregion

		public void setMousePoint(int x, int y)
		{
			// Lets other code set the position used by picking and zooming without a mouse event.
			mMousePoint.X = x;
			mMousePoint.Y = y;
		}

		public PrintManager printManager
		{
			get{return mPrintData;}
			set{mPrintData = value;}
		}

		public void MoveView(int deltaX, int deltaY)
		{
			// Pans the device by pixel deltas and rebuilds the buffer. Arrow keys pass 20 pixels;
			// a middle-button drag passes the mouse movement.
			mGraphics.theDevice.MoveView(deltaX, deltaY);
			Repaint(true);
		}

		public void PrintChild(bool onlyPDF, bool withDlg)
		{
			MakePrintSettings(onlyPDF, withDlg);
		}

		public virtual void GetTitleBlockVariables(
			ref StringCollection Variables, ref StringCollection Values)
		{
			// Adds entries in pairs, so both collections keep matching indices; nothing is added
			// when either is null. With a scale of 50 and project unit mm, the measure value reads
			// "1:50    [mm]".
			if(Variables == null || Values == null)
				return;

			Variables.Add("measure");
			string strMeasure = "1:"+mPrintData.mSetMasure.ToString()+GetMeasureUnit();
			Values.Add(strMeasure);

			Variables.Add("windowcaption");
			Values.Add(this.Text);
		}

		/// <summary>
		/// Überschreiben in abgeleiteten Klassen, falls erforderlich
		/// Zeigewerte an der Innen- oder Aussenseite der Wand platzieren
		/// </summary>
		/// <param name="inside">Innenseite der Wand</param>
		protected virtual void SetWallViewSide(bool inside){ }

		/// <summary>
		/// Grundlegende Errichtungen für alle 2d Child - Ansichten
		/// </summary>
		protected virtual void Child_OnLoadBase2D()
		{
			// Hides the form icon when none is set.
			if(Icon == null)
				ShowIcon = false;

			try
			{
				MCppLink.NCTreeStructW tree = beaverMDI.NcTree;
				// When the view's tree node can be selected, all view state is read from it: unit
				// and decimals, device offset, page height, title-block free text, page border,
				// stored objects and, for erecting plans, the rotation angles. Otherwise the view
				// starts from project defaults with a new drawing collection.
				if(tree.NODE_SetAsCurrent(mViewTreeID))
				{
                    // Must follow NODE_SetAsCurrent, because SetMeasureTextFormat reads the
                    // current node.
                    SetMeasureTextFormat();		//eMeasureUnit, decimals
                    
                    double offsetX = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "DeviceOffsetX");
					double offsetY = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "DeviceOffsetY");
					double pageHeight = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "pageDimension.heightMeter");
					string strTitle1 = Beaver.Common.TreeCNC.GetAttibuteString(tree, "FreeTextTitleBlock");
					List<List<string>> viewTitles = new List<List<string>>();
					// Only a non-empty stored string is deserialized; otherwise viewTitles stays
					// an empty list.
					if(strTitle1.Length != 0)		// aus alten Dateien immer null
						viewTitles = (List<List<string>>)beaverMDI.PlugInMan.GetObjectFromDataString(strTitle1);
					bool borders = Beaver.Common.TreeCNC.GetAttributeBool(tree, "PageBorder");
					string strChild = tree.NODE_AttribGet("Objs", -1);
					VisualAngles va = GetVisualAngles();
					if(va.viewTyp == eViewTypes.ErectingPlan)
					{
						va.rotX = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "VisualAngles.rotX");
						va.rotZ = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "VisualAngles.rotZ");
					}

					// SetViewProps replaces mPrintData, so it must run before mPrintData is read
					// below for page height and scale.
					SetViewProps(Beaver.Common.TreeCNC.GetAttibuteString(tree, "ViewProps"));
					// Selects the view node again if the current node changed. The method then
					// steps to the first client, where the Measure and Origin attributes written
					// by SaveViewToTree2D are read.
					if(tree.NODE_GetCurrentID() != mViewTreeID)
						tree.NODE_SetAsCurrent(mViewTreeID);			//walk down the tree to the Partial
					tree.NODE_ClientSetAsCurrent(0);

					// Origin Y is shifted by the difference between the stored page height and the
					// current one. A stored height of 0.297, OriginY 0.1 and a current height of
					// 0.21 give 0.297 + 0.1 - 0.21 = 0.187.
					SetProjectGraphicPosition(new VecXY(Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "OriginX"),
						pageHeight + Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "OriginY") 
						- mPrintData.pageDimension.heightMeter));

					mPrintData.mSetMasure = Beaver.Common.TreeCNC.GetAttibuteDouble(tree, "Measure");
					// The stored scale sets both the current and the manual scale value.
					mPrintData.mManSetWert = mPrintData.mSetMasure;

					InitializeGraphics();
					// If InitializeGraphics left mGraphics null, the method returns here, before
					// PartialItem is reset.
					if(mGraphics == null)
						return;
					mGraphics.drawPageBorder = borders;
					mGraphics.theDevice.Offset.X = offsetX;
					mGraphics.theDevice.Offset.Y = offsetY;
					// Free title-block texts are replaced only when the counts differ.
					if(mGraphics.TitleBlockFreeText.Count != viewTitles.Count)
						mGraphics.TitleBlockFreeText = viewTitles;

					// Only a single-partial view that is not a detail or part-layout view gets the
					// visual angles, plus the origin computed above at the stored scale.
					if(mGraphics.mPartials.Count == 1 &&
						va.viewTyp != eViewTypes.DetailElevation &&
						va.viewTyp != eViewTypes.DetailPlan &&
						va.viewTyp != eViewTypes.PartLayout)
					{
						mGraphics[0].mViewAngles = va;
						mGraphics[0].SetOrigin(mPrintData.mSetMasure, mProjectGraphicPosition.X, mProjectGraphicPosition.Y);
					}

					// A null objects attribute keeps the collection that InitializeGraphics set
					// up. The stored string is first read as DrawingObjects. If the result is not
					// that type, it is read as a plain Obj2DCollection, whose objects go into the
					// last layer of the first entry of a new default collection. If that also
					// yields nothing, a default collection is created.
					if(strChild != null)
					{
						mGraphics.theDrawingObjs = beaverMDI.PlugInMan.GetObjectFromDataString(strChild) as DrawingObjects;
						if(mGraphics.theDrawingObjs == null)		//Falls es noch einen alten mit Extern/objs = theObjs gibt
						{
							Obj2DCollection objs = (Obj2DCollection)beaverMDI.PlugInMan.GetObjectFromDataString(strChild);
							if(objs != null)
							{
								this.InitializeDrawingCollection();
								LayerObjects lo =mGraphics.theDrawingObjs[0][mGraphics.theDrawingObjs[0].Count-1];
								foreach (Obj2D o in objs)
									lo.Add(o);
								// Links each entry of the loaded collection to its partial
								// graphics.
								mGraphics.theDrawingObjs.SetPartialGraphics(mGraphics.mPartials);
							}
							else
							{	
								this.InitializeDrawingCollection();
								PartialItem = 0;
							}
						}
						else
							mGraphics.theDrawingObjs.SetPartialGraphics(mGraphics.mPartials);
					}

				}
				else
				{
					// Without a tree node, unit and decimals come from the project's free-measure
					// defaults and are also copied into ProjectData.
					mLengthUnit = beaverMDI.mProject.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit;
					mDecimals = beaverMDI.mProject.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces;
					ProjectData.mLengthFactor = GetLengthFactor(mLengthUnit);
					ProjectData.mDecimals = mDecimals;
					mCaptionSettings = ViewPropertieBase.DeSerializeMe("").mCaptionSettings;
					if(mCaptionSettings == null)
						mCaptionSettings = new CaptionSettings();
					InitializeGraphics();
					InitializeDrawingCollection();
				}

				// Both branches reach this reset; a title block is added only when the view has
				// exactly one partial.
				PartialItem = 0;
				if(mGraphics.mPartials.Count == 1)
				{
					mGraphics.theAnchoredObjs.Add(Beaver.Common.TitleBlockManager.GetStandardTitleBlock(beaverMDI.mProject, this));
				}
			}
			catch(Exception e){ Globals.AddError(e);}
		}

		public void InitializeDrawingCollection()
		{
			// Builds one PartialObjects per view type from the caption and localized layer names,
			// passing null where a view type gets no such name. Front and section drawings get one
			// entry per partial, and the components name is passed only for partials that carry
			// mObjs2D. The switch reads mVisualAngles and mViewInfo, so both must be set before
			// this runs.
			mGraphics.theDrawingObjs = new DrawingObjects();
			switch(mVisualAngles.viewTyp)
			{
				case eViewTypes.Perspektive:
					mGraphics.theDrawingObjs.Add(new PartialObjects(mViewInfo.viewCaption, mMdi.StrMan.FindStringByKey( "Bauteile"), mMdi.StrMan.FindStringByKey( "Vermass"), mMdi.StrMan.FindStringByKey( "Beschrift"), mMdi.StrMan.FindStringByKey( "Layer-0")));
					break;
				case eViewTypes.DetailElevation:
				case eViewTypes.DetailPlan:
				case eViewTypes.PartLayout:
					mGraphics.theDrawingObjs.Add(new PartialObjects(mViewInfo.viewCaption, mMdi.StrMan.FindStringByKey( "Bauteile"), mMdi.StrMan.FindStringByKey( "Vermass"), null, mMdi.StrMan.FindStringByKey( "Layer-0")));
					break;
				case eViewTypes.SideView:
					mGraphics.theDrawingObjs.Add(new PartialObjects(mViewInfo.viewCaption, mMdi.StrMan.FindStringByKey( "Bauteile"), mMdi.StrMan.FindStringByKey( "Vermass"), mMdi.StrMan.FindStringByKey( "BattenInfo"), mMdi.StrMan.FindStringByKey( "Layer-0")));
					break;
				case eViewTypes.FrontDrawing:
				case eViewTypes.SectionDrawing:
					foreach(D2DPartialGraphics p in mGraphics.mPartials)
						if(p.mObjs2D!=null)
							mGraphics.theDrawingObjs.Add(new PartialObjects(mViewInfo.viewCaption, mMdi.StrMan.FindStringByKey( "Bauteile"),null,null,mMdi.StrMan.FindStringByKey( "Layer-0")));
						else
							mGraphics.theDrawingObjs.Add(new PartialObjects(mViewInfo.viewCaption, null,null,null,mMdi.StrMan.FindStringByKey( "Layer-0")));
					break;
				default:
					mGraphics.theDrawingObjs.Add(new PartialObjects(mViewInfo.viewCaption, mMdi.StrMan.FindStringByKey( "Bauteile"), null, null, mMdi.StrMan.FindStringByKey( "Layer-0")));
					break;
			}
		}

		/// <summary>
		/// Speichern eines einzelnen 2d Child in den Tree
		/// </summary>
		protected virtual void SaveViewToTree2D()
		{
			// Writes to the tree's current node, so the caller must select the view node first;
			// nothing is saved without mViewInfo. Rotation angles are written only for erecting
			// plans, which matches the loader. Each partial whose scale is at least 1e-5 in
			// magnitude gets its own "Partial" client with machine number 82020, holding Measure,
			// OriginX and OriginY. Partials with a near-zero scale are skipped.
			if(mViewInfo == null)
				return;

			try
			{
				MCppLink.NCTreeStructW tree = beaverMDI.NcTree;
				VisualAngles viewAngl = GetVisualAngles();
				if(viewAngl != null)
				{
					if(viewAngl.viewTyp == eViewTypes.ErectingPlan)
					{
						tree.NODE_AttribSet("VisualAngles.rotX", viewAngl.rotX.ToString(), false);
						tree.NODE_AttribSet("VisualAngles.rotZ", viewAngl.rotZ.ToString(), false);
					}
					int vt = (int)viewAngl.viewTyp;
					tree.NODE_AttribSet("VisualAngles.viewTyp", vt.ToString(), false);
				}
				int pag = (int)graphics2D.pageDimension.typ;
				tree.NODE_AttribSet("pageDimension.typ", pag.ToString(), false);
				tree.NODE_AttribSet("pageDimension.widthMeter", graphics2D.pageDimension.widthMeter.ToString(), false);
				tree.NODE_AttribSet("pageDimension.heightMeter", graphics2D.pageDimension.heightMeter.ToString(), false);
				tree.NODE_AttribSet("DeviceOffsetX", graphics2D.theDevice.Offset.X.ToString(), false);
				tree.NODE_AttribSet("DeviceOffsetY", graphics2D.theDevice.Offset.Y.ToString(), false);
				tree.NODE_AttribSet("PageBorder", graphics2D.drawPageBorder.ToString(), false);
				string strTitle1 = beaverMDI.PlugInMan.GetDataStringFromObject(mGraphics.TitleBlockFreeText);
				tree.NODE_AttribSet("FreeTextTitleBlock", strTitle1, false);

				//eMeasureUnit, decimals
				tree.NODE_AttribSet("LengthUnit", ((int)mLengthUnit).ToString(), false);
				tree.NODE_AttribSet("Decimals", mDecimals.ToString(), false);

				// Only the layers returned by GetExternLayers are serialized into the Objs
				// attribute.
				tree.NODE_AttribSet("Objs", ProjectData.GetDataStringFromObject(mGraphics.theDrawingObjs.GetExternLayers()), false);

				foreach(D2DPartialGraphics p in graphics2D.mPartials)
				{
					if(p != null && !(System.Math.Abs(p.masure) < 1.0e-5))
					{
						int childID = tree.NODE_CreateLogicalClient(mViewTreeID, "Partial", new Matrix43W());
						if(tree.NODE_SetAsCurrent(childID))
						{
							tree.NODE_SetMachineNumber(82020);
							tree.NODE_AttribSet("Measure", p.masure.ToString(), false);
							tree.NODE_AttribSet("OriginX", p.origin.X.ToString(), false);
							tree.NODE_AttribSet("OriginY", p.origin.Y.ToString(), false);
						}
					}
				}
			}
			catch(Exception e){ Globals.AddError(e);}
		}
		
		protected D2DPartialGraphics GetProjectLayout()
		{
			try
			{
				// Returns the partial at PartialItem, or null after logging when indexing fails.
				return mGraphics[PartialItem];
			}
			catch(Exception e)
			{
				Globals.AddError(e);
				return null;
			}
		}

		public string GetMeasureUnit()
		{
			try
			{
				// Returns the project default unit name in brackets after four spaces, for example
				// "    [mm]", or an empty string after logging. It reads the project default, not
				// this view's mLengthUnit.
				string txt = "    ["+beaverMDI.mProject.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit.ToString()+"]";
				return  txt;
			}
			catch(Exception e)
			{ 
				Globals.AddError(e);
				return "";
			}
		}

		protected virtual void SetViewProps(string viewProps)
		{
			try
			{
				// Replaces mPrintData with the deserialized print manager; caption settings fall
				// back to a new instance when none were stored.
				ViewPropertieBase vp = ViewPropertieBase.DeSerializeMe(viewProps);
				mPrintData = vp.PrintMan;
				if(vp.mCaptionSettings != null)
					mCaptionSettings = vp.mCaptionSettings;
				else
					mCaptionSettings = new CaptionSettings();
			}
			catch(Exception e){ Globals.AddError(e);}
		}

		protected virtual bool RefreshBoxes2D()
		{
			try
			{
				// Clears only the grip list, then appends to TheBoxObjs. A selected model object
				// is included when its partial belongs to this view's graphics. Grips are created
				// only when grips are enabled, multi-selection is off and exactly one object is
				// selected across the whole box collection. Returns whether any box object is
				// held.
				mGraphics.mTheGripObjs.Clear();
				foreach(MBaseObj box in mMdi.D3DModelCache.boxCollection)
				{
					Obj2D obj = box.mTag as Obj2D;
					if(obj != null)
						if(obj.mPartialRef != null)
							if(obj.mPartialRef.parent == mGraphics)
							{
								mGraphics.TheBoxObjs.Add(obj);
					
								if(mMdi.D3DModelCache.mParameter.mbCreateGrips &&
									mMdi.D3DModelCache.mParameter.mbMultySelection == false &&
									mMdi.D3DModelCache.boxCollection.Count == 1)
					
									mGraphics.mTheGripObjs.Add(obj.CreateGrips());
							}
				}
				return mGraphics.TheBoxObjs.Count != 0;
			}
			catch(Exception e){ Globals.AddError(e);return false;}
		}

		protected void CreateBoxObjs()
		{
			// A non-null hidden-surface result replaces the box list; the tag of each selected
			// model object is then appended.
			Obj2DList hidden = beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfBoxes(mGraphics, mDisplayMode,
				GetProjectLayout().mTransMatrix, GetVisualAngles());
			if(hidden != null)
				mGraphics.TheBoxObjs = hidden;
			foreach(MBaseObj o in beaverMDI.D3DModelCache.boxCollection)
				if(o.mTag != null)
					mGraphics.TheBoxObjs.Add(o.mTag as Obj2D);			
		}

		public void Click_menuItemExportMBA(object sender, System.EventArgs e)
		{
			// Both export entries call DoMBA_Export and differ only in the export type.
			DoMBA_Export(eMBAType.Normal);
		}
		public void Click_menuItemVicadoExp(object sender, System.EventArgs e)
		{
			DoMBA_Export(eMBAType.Vicado);
		}

		public void Click_printItem(object sender, EventArgs e)
		{
			MakePrintSettings(false, true);
		}

		private void MakePrintSettings(bool onlyPDF, bool withDlg)
		{
            Obj2DTextMM beta = null;
			try
			{
				// When neither of the two checked numbers is available, a red text is placed 0.005
				// from the left and top page edges and added to the page layout objects. The
				// finally block removes it, so it appears on this print only, including after the
				// early returns. Stored printer and page settings are cloned unless printing to
				// PDF. PDF printing uses new settings pointed at the configured PDF printer and
				// aborts when that printer is invalid. Without withDlg the document prints at
				// once; otherwise QueryPrintMorePages must approve it.
				if(!beaverMDI.mSounder.IsSoundAvailable(998) &&
					!beaverMDI.mSounder.IsSoundAvailable(7500))
				{
					beta = new Obj2DTextMM(beaverMDI.StrMan.FindStringByKey( "Pupil_Version"),0, eTextPlacePoint.LowerLeft,
						new VecXYZ(0.005, mGraphics.pageDimension.heightMeter-0.005,0.0), 0.0, Brushes.Red);
					beta.partialGraphics = mGraphics.mPartials[0];
					mGraphics.thePageLayoutObjs.Add(beta);
				}

				PrinterSettings set = null;
				if(mPrintData.printerSettings != null && !onlyPDF)
				{
					set = (PrinterSettings)mPrintData.printerSettings.Clone();
					prndoc.DefaultPageSettings = (PageSettings)mPrintData.pageSettings.Clone();
				}
				else
					set = new PrinterSettings(); // keine gespeicherten Einstellungen vorhanden
				if(onlyPDF)
				{
					if(beaverMDI == null)
						return;
					set.PrinterName = beaverMDI.project.defaultValues.mStandardPdfPrinter;
					if(!set.IsValid)
						return;
				}
				prndoc.PrinterSettings = set;
				mGraphics.pageDimension.mPrintInPreview = false;
				prndoc.DocumentName = this.Text;

				if(!withDlg)
				{
					prndoc.Print();
					return;
				}

				try
				{
					if(QueryPrintMorePages())
						prndoc.Print();
				}
				catch(AccessViolationException av)
				{
					Globals.AddError(av);	//bei dünner Metallwand (~1mm)
				}

			}

			catch (Exception e)
			{
				Globals.AddError(e);
				return;
			}
			finally
			{
				if(beta != null)
				{
					mGraphics.thePageLayoutObjs.Remove(beta);
					beta = null;
				}
			}
		}

		private bool QueryPrintMorePages()
		{
			try
			{
				// Approves printing only when the print manager computes exactly one page. An
				// access violation during that computation rebuilds the print dialog, document and
				// settings, keeping only the printer name; the error box then appears because
				// pageCount stays -1. More than one page shows a hint about the page format and is
				// also refused. On success the settings are cloned back into the document.
				int pageCount = -1;
				PrinterSettings set = null;
				try
				{
					set = prndoc.PrinterSettings;
					pageCount = mPrintData.GetPageCountForPrintQuery(
						set,
						mPrintData.pageDimension.landscape,
						((D2DGraphics)mGraphics).drawPageBorder);
				}
				catch (AccessViolationException)
				{
					string name = prndlg.PrinterSettings.PrinterName;
					prndlg = new PrintDialog();
					prndoc = new PrintDocument();
					mPrintData.printerSettings = new PrinterSettings();
					mPrintData.printerSettings.PrinterName = name;
					mPrintData.pageSettings = new PageSettings(mPrintData.printerSettings);
				}

				if(pageCount <= 0)
				{
					string strmes = beaverMDI.StrMan.proj.Err_Druck;
					string strtit = beaverMDI.StrMan.err.Error;
					DevComponents.DotNetBar.MessageBoxEx.Show(strmes, strtit, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return false;
				}
				if(pageCount > 1)
				{
					string msg =  beaverMDI.StrMan.proj.Info + "\n  - Eingestellter Drucker oder Blattgröße nicht verfügbar.";
					msg += "\n    Überprüfen Sie die Einstellungen unter";
					msg += "\n       Einstellungen -> Blattformat -> aktuelle Seite";
					msg += "\n" + beaverMDI.StrMan.proj.BlattRand_Ausbl;
					string ttl =  beaverMDI.StrMan.proj.Seiten_Drucken;
					DevComponents.DotNetBar.MessageBoxEx.Show(msg, ttl, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				prndoc.PrinterSettings = (PrinterSettings)set.Clone();
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		public void Click_previewItem(object sender, EventArgs e)
		{
			// Clones the settings the same way as printing but marks the page dimension as
			// preview; prndoc_PrintPage clears that flag after each page.
			PrinterSettings set = null;
			if(mPrintData.printerSettings != null)
			{
				set = (PrinterSettings)mPrintData.printerSettings.Clone();
				prndoc.DefaultPageSettings = (PageSettings)mPrintData.pageSettings.Clone();
			}
			else
				set = new PrinterSettings(); // keine gespeicherten Einstellungen vorhanden
			mGraphics.pageDimension.mPrintInPreview = true;
			prndoc.PrinterSettings = set;
			prndoc.DocumentName = this.Text;

			predlg.Document = prndoc;
			try
			{
				predlg.ShowDialog();
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		public void Click_pagesetItem(object sender, EventArgs e)
		{
			return;
		}

		internal void Click_menuTitleBlockOnOff(object sender, System.EventArgs e)
		{
			// The public OnOff entry points forward to private toggles. Each toggle flips the
			// current graphics flag through its SetMenu override and repaints only when the main
			// window is set.
			Click_menuTitleBlock(sender, e);
		}
		private void Click_menuTitleBlock(object sender, System.EventArgs e)
		{
			SetMenuTitleBlock(!mGraphics.drawTitleBlock);

			if(beaverMDI == null)
				return;
			Repaint(true);
		}

		public void Click_menuItemLayOutOnOff(object sender, System.EventArgs e)
		{
			Click_menuItemLayOut(sender, e);
		}
		private void Click_menuItemLayOut(object sender, System.EventArgs e)
		{
			SetMenuLayout(!mGraphics.mIsLayout);

			if(beaverMDI == null)
				return;
			Repaint(true);
		}

		public void Click_menuPageBorderOnOFF(object sender, System.EventArgs e)
		{
			Click_menuPageBorder(sender, e);
		}
		private void Click_menuPageBorder(object sender, System.EventArgs e)
		{
			SetMenuPageBorder(!mGraphics.drawPageBorder);

			if(beaverMDI == null)
				return;
			Repaint(true);
		}

		public void ChildViewBase2D_Activated()
		{
			try
			{
				// Registers this view's partial objects with the main window and syncs the three
				// view menu checks and the auto-text items. For the text whatbar, buttons are
				// enabled by position: in ChildPerspectiveDrawing views buttons 1 and 2 are
				// disabled, and elsewhere button 2 is enabled only for plan views. Since && binds
				// tighter than ||, a ground plan always qualifies and a brief plan only at rotX of
				// ±90, so rotX = -90 qualifies and rotX = 0 does not.
				if(beaverMDI == null || mGraphics == null)
					return;

				beaverMDI.activate2DView(mGraphics.thePartialObjs);

				if(beaverMDI.currentWhatbar is TextWhatbarContent)
				{
					bool isDetailDrawing = this is ChildPerspectiveDrawing;

					bool isPlanOrFrontView = mVisualAngles.viewTyp == eViewTypes.GroundPlan ||
						mVisualAngles.viewTyp == eViewTypes.BriefPlan && Math.Abs(mVisualAngles.rotX) == 90.0;
					int i = 0;
					foreach(DevComponents.DotNetBar.ButtonItem item in beaverMDI.whatToolbar.Items)
					{
						if(isDetailDrawing && (i == 1 || i == 2))			//nur Text geben
							item.Enabled = false;
						else
							item.Enabled = isPlanOrFrontView || i != 2;
						i++;
					}
				}

				SetMenuLayout(mGraphics.mIsLayout);
				SetMenuPageBorder(mGraphics.drawPageBorder);
				SetMenuTitleBlock(mGraphics.drawTitleBlock);

				SetAutoTextMenuItems();
			}
			catch(Exception e){ Globals.AddError(e);}
		}

		public void SetAutoTextMenuItems()
        {
            // Reads the current partial's view angles; without them, the main window's auto-text
            // state is set from null. The stair measure check is always synced. Perspective, side,
            // detail-plan, part-layout and section views stop there. Every other view type syncs
            // one menu check per generated layer, based on whether that layer exists; layer 81017
            // drives two menu items.
            if(mGraphics[PartialItem].mViewAngles == null)
			{
				beaverMDI.SetAutoTextFromSaveString(null);
				return;
			}
			beaverMDI.SetMenuItemMeasureStair(mGraphics.
				thePartialObjs.FindInternLayer(81055/*nSND_STAIR_MEASURE*/), false);
			switch(mGraphics[PartialItem].mViewAngles.viewTyp)
			{
				case eViewTypes.Perspektive:
				case eViewTypes.SideView:
				case eViewTypes.DetailPlan:
				case eViewTypes.PartLayout:
				case eViewTypes.SectionDrawing:
				{
					return;
				}
				default:
				{
					beaverMDI.SetMenuItemCncPosNum(mGraphics.thePartialObjs.FindInternLayer(81005/*nSND_CNC_POS_NUM*/), false);
					beaverMDI.SetMenuItemSliPosNum(mGraphics.thePartialObjs.FindInternLayer(81006/*nSND_SLI_POS_NUM*/), false);
					beaverMDI.SetMenuItemPartProps(mGraphics.thePartialObjs.FindInternLayer(81009/*nSND_PARTIAL_DRAW*/), false);
					beaverMDI.SetMenuItemTimberworkProps(mGraphics.thePartialObjs.FindInternLayer(81013/*nSND_POSTS_DISTANCE*/), false);
					beaverMDI.SetMenuItemWallPropsNormal(mGraphics.thePartialObjs.FindInternLayer(81010/*nSND_WALL_NORMAL*/), false);
					beaverMDI.SetMenuItemWallPropsShort(mGraphics.thePartialObjs.FindInternLayer(81021/*nSND_WALL_SHORT*/), false);
					beaverMDI.SetMenuItemAperture(mGraphics.thePartialObjs.FindInternLayer(81014/*nSND_FLOOR_CUMMULATION*/), false);
					beaverMDI.SetMenuItemCollarbeamLength(mGraphics.thePartialObjs.FindInternLayer(81017/*nSND_JUNCTURE*/), false);
					beaverMDI.SetMenuItemRidgeStrapsLenght(mGraphics.thePartialObjs.FindInternLayer(81017/*nSND_JUNCTURE*/), false);
					beaverMDI.SetMenuItemPurlinLength(mGraphics.thePartialObjs.FindInternLayer(81016/*nSND_PURLIN*/), false);
					beaverMDI.SetMenuItemRoofEdgesLen(mGraphics.thePartialObjs.FindInternLayer(81015/*nSND_ROOFEDGELENGTH*/), false);
					beaverMDI.SetMenuItemRoofNames(mGraphics.thePartialObjs.FindInternLayer(81018/*nSND_ROOF_LABELING*/), false);
					beaverMDI.SetMenuItemCncText(mGraphics.thePartialObjs.FindInternLayer(81019/*nSND_PROGRAMM_NAME*/), false);
					beaverMDI.SetMenuItem3DArea(mGraphics.thePartialObjs.FindInternLayer(81044/*nSND_THREED_AREA*/), false);
					beaverMDI.SetMenuItemPolyPlate(mGraphics.thePartialObjs.FindInternLayer(81045/*nSND_POLY_PLATE*/), false);
					beaverMDI.SetMenuItemRoofArea(mGraphics.thePartialObjs.FindInternLayer(81046/*nSND_ESTIMATE_ROOF*/), false);
					beaverMDI.SetMenuItemViewArea(mGraphics.thePartialObjs.FindInternLayer(81047/*nSND_ESTIMATE_VIEW*/), false);
					beaverMDI.SetMenuItemRoughArea(mGraphics.thePartialObjs.FindInternLayer(81048/*nSND_ESTIMATE_ROUGH*/), false);
					beaverMDI.SetMenuItemIsolationArea(mGraphics.thePartialObjs.FindInternLayer(81049/*nSND_ESTIMATE_ISOLATION*/), false);
					beaverMDI.SetMenuItemBrickArea(mGraphics.thePartialObjs.FindInternLayer(81050/*nSND_ESTIMATE_BRICK*/), false);
					beaverMDI.SetMenuItemViewRoofArea(mGraphics.thePartialObjs.FindInternLayer(81051/*nSND_ESTIMATE_VIEWROOF*/), false);
					beaverMDI.SetMenuItemTimberFreePlate(mGraphics.thePartialObjs.FindInternLayer(81052/*nSND_ESTIMATE_FREEPLATE*/), false);
					beaverMDI.SetMenuItem3DPointText(mGraphics.thePartialObjs.FindInternLayer(81053/*nSND_3DTEXT*/), false);
					beaverMDI.SetMenuItemWoodPlate(mGraphics.thePartialObjs.FindInternLayer(81057), false);
					break;
				}
			}
		}

		/// <summary>
		/// Änderung des rendernden Blickwinkels
		/// </summary>
		public void menuItemViewInside_Click(object sender, System.EventArgs e)
		{
			// Toggles the inside flag and passes it to SetWallViewSide, which does nothing unless
			// a derived view overrides it.
			mViewInside = !mViewInside;
			SetWallViewSide(mViewInside);
		}

		#region MenueItem Actions

		private void menuItemDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// Passes this view to the main view, which deletes the selected components.
				beaverMDI.view.DeleteSelectedComponents(this);
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemCopy_Click(object sender, EventArgs e)
		{
			try
			{
				// Copy passes true and Move passes false to the same command class.
				beaverMDI.commandList.Clear();
				beaverMDI.commandList.Add(new CmdMoveObject2D(beaverMDI, true));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMove_Click(object sender, EventArgs e)
		{
			try
			{
				beaverMDI.mCommands.Clear();
				// A single selected measurement chain is moved by CmdMeasureMoving instead of the
				// generic move command.
				if(	mGraphics.TheBoxObjs.Count == 1 &&
					mGraphics.TheBoxObjs[0] is Obj2DMeasurementChain)
					beaverMDI.commandList.Add(new CmdMeasureMoving(beaverMDI, 2));
				else
					beaverMDI.commandList.Add(new CmdMoveObject2D(beaverMDI, false));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemRotate_Click(object sender, EventArgs e)
		{
			try
			{
				// A single selected image (filter 81035) opens the rotate/flip dialog directly. On
				// OK, the first running object replaces the image in one undo step, so that list
				// must hold the result when the dialog returns OK. Any other selection starts the
				// rotate command.
				if(	graphics2D.TheBoxObjs.Count == 1 &&
					mGraphics.TheBoxObjs[0].mFilterNumber == 81035) //SND_IMAGE2D
				{
					ImageRotateFlipDlg irfdlg = new ImageRotateFlipDlg(this, (Image2D)mGraphics.TheBoxObjs[0]);
					if(irfdlg.ShowDialog(beaverMDI.ActiveChild) == DialogResult.OK)
					{
						UndoBaseObj obj = new UndoBaseObj();
						obj.AddPartial(new UndoObj2D(mGraphics.TheBoxObjs[0], eUndoTyp.Replace, mGraphics.theRunningObjs[0], mGraphics.thePartialObjs.Replace(mGraphics.TheBoxObjs[0], mGraphics.theRunningObjs[0])));
						beaverMDI.AddUndo(obj);
					}
					beaverMDI.currentWhatbar.Whatbar_Click();
					RefreshAll(false);
				}
				else
				{
					beaverMDI.commandList.Clear();
					beaverMDI.commandList.Add(new CmdRotateObject2D(beaverMDI));
				}
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMirror_Click(object sender, EventArgs e)
		{
			// The mirror command is queued first; with nothing selected, the whatbar click then
			// runs.
			beaverMDI.commandList.Clear();
			beaverMDI.commandList.Add(new CmdMirrorObject2D(beaverMDI));
			if(mGraphics.TheBoxObjs.Count == 0)
			{
				beaverMDI.currentWhatbar.Whatbar_Click();
			}
		}

		private void menuItemVaria_Click(object sender, EventArgs e)
		{
			try
			{
				beaverMDI.commandList.Clear();
				// Requires the first selected object to be an Image2D; any other type throws and
				// is logged.
				beaverMDI.commandList.Add(new CmdScaleImage2D(beaverMDI, (Image2D)mGraphics.TheBoxObjs[0]));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		internal void menuItemChangeText_Click(object sender, EventArgs e)
		{
			try
			{
				// Edits a clone, so cancelling leaves the label untouched. Only on OK does the
				// clone replace the original in its layer, with an undo step holding both objects
				// and the layer returned by Replace.
				Obj2DLabel old = (Obj2DLabel)mGraphics.TheBoxObjs[0];
				Obj2DLabel _new = (Obj2DLabel)old.Clone();
				using(CaptionDlg dlg = new CaptionDlg(beaverMDI, _new))
				{
					dlg.ShowDialog();
					if(dlg.isOK)
					{
						UndoBaseObj obj = new UndoBaseObj();
						LayerObjects undo = mGraphics.thePartialObjs.Replace(old, _new);
						obj.AddPartial(new UndoObj2D(old, eUndoTyp.Replace, _new, undo));
						mMdi.AddUndo(obj);
						Repaint2D();
					}
				}
				mMdi.currentWhatbar.Whatbar_Click();
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		internal override void menuItemProperties_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Title blocks and other objects take separate paths; nothing happens without a
				// selection.
				if(mMdi.D3DModelCache.boxCollection.Count == 0)
					return;
				Obj2D actualObj;
				if(mMdi.D3DModelCache.boxCollection[0].mTag is Obj2DTitleBlock)
				{
					Obj2DTitleBlock tempTb =
						mMdi.D3DModelCache.boxCollection[0].mTag as Obj2DTitleBlock;
					// The mouse world point is tested against each Rect2D in the title block from
					// index 2 on; the first rectangle that contains it is edited.
					VecXY p = mGraphics.theDevice.GetWorldPoint(mMousePoint.X,mMousePoint.Y);

					for (int i=2;i<tempTb.Lines.Count;i++)
						if(tempTb.Lines[i] is Rect2D)
						{
							Rect2D cr = tempTb.Lines[i] as Rect2D;
							double	left = cr.mCenter.X-cr.mWidth/2,
									right = cr.mCenter.X+cr.mWidth/2,
									bottom = cr.mCenter.Y-cr.mHeight/2,
									top = cr.mCenter.Y+cr.mHeight/2;
							if(p.X>=left && p.X<=right && p.Y>=bottom && p.Y<=top)
							{
								List<Obj2DTextMM> objetos = new List<Obj2DTextMM>();
								List<List<string>> algo = new List<List<string>>();
								// Collects the text objects that directly follow the hit
								// rectangle, stopping at the first entry that is not text.
								i++;
								for(;i <tempTb.Lines.Count;i++)
								{
									if(!(tempTb.Lines[i] is Obj2DTextMM))
										break;
									objetos.Add(tempTb.Lines[i]as Obj2DTextMM);
									AddValsToList(ref algo,tempTb.Lines[i]as Obj2DTextMM);
								}

								BeaverDll.Forms.EditTextTitleBlockDlg dlg = new BeaverDll.Forms.EditTextTitleBlockDlg(objetos,algo, beaverMDI.StrMan);
								// Free text is keyed by the rectangle's tag, or by an empty string
								// when the tag is null.
								int index = mGraphics.findTextInTitleBlock(cr.mTag == null ? "" : cr.mTag.ToString());
								if(index!=-1)
								{
									dlg.FreeText = mGraphics.TitleBlockFreeText[index][1];
								}
								dlg.ShowDialog();
								if(dlg.DialogResult == DialogResult.OK)
								{
									// Edited values go to the tree root node as attributes named
									// after the variable with '$' removed; empty values are
									// skipped.
									beaverMDI.NcTree.NODE_SetAsCurrent(0);
									for (int j = 0; j < dlg.ListVals.Count; j++)
										if( dlg.ListVals[j][1] != "")
											beaverMDI.NcTree.NODE_AttribSet(((string)(dlg.ListVals[j][0])).Replace("$",""),dlg.ListVals[j][1],false);

									if(cr.mTag == null)cr.mTag = "";
									// Free-text bookkeeping: no entry plus new text adds an entry;
									// an existing entry with empty text is removed; an existing
									// entry with text is updated; no entry with empty text changes
									// nothing.
									if(index==-1 && dlg.FreeText != "")
									{
										mGraphics.TitleBlockFreeText.Add(new List<string>(){cr.mTag.ToString(), dlg.FreeText});
									}
									else if(dlg.FreeText == "" && index != -1)
									{
										mGraphics.TitleBlockFreeText.RemoveAt(index);
									}
									else if(index != -1)
									{
										mGraphics.TitleBlockFreeText[index][1] = dlg.FreeText;
									}
								}
								// The title block is rebuilt from scratch so the new values
								// appear.
								mGraphics.theAnchoredObjs.Clear();
                                mGraphics.theAnchoredObjs.Add(Beaver.Common.TitleBlockManager.GetStandardTitleBlock(mMdi.mProject, this)); 
								Repaint2D();
								if(i == tempTb.Lines.Count)
									tempTb.Lines[i-1] = cr;
								else
									tempTb.Lines[i] = cr;

								mMdi.D3DModelCache.boxCollection[0].mTag = tempTb;
								return;
							}
						}
				}
				else
				{
					// Uses the selected object's tag, or for model objects looks the object up by
					// tree id in theObjs; the dialog starts from that object's draw format.
					if(mMdi.D3DModelCache.boxCollection[0].mTag != null)
						actualObj = mMdi.D3DModelCache.boxCollection[0].mTag as Obj2D;
					else
						actualObj = mGraphics.theObjs.Find(mMdi.D3DModelCache.boxCollection[0].mTreeID);

					using(PropertiesObjects2DDlg dlg = new PropertiesObjects2DDlg(mGraphics, 0 , actualObj.DrawFormat))	
					{
						dlg.ShowDialog();
						if(dlg.isOK)
						{
							UndoBaseObj obj = new UndoBaseObj();
							// Tagged objects are cloned, given the new format and swapped in, each
							// adding an undo step. Untagged model objects have all their solid 2D
							// objects changed in place, which adds no undo step. The undo is
							// pushed only when it is not disposed.
							foreach (MBaseObj o in mMdi.D3DModelCache.boxCollection)
							{
								if(o.mTag != null)	//ist nicht 3d und muss geändert werden
								{
									actualObj = o.mTag as Obj2D;
									Obj2D clone = actualObj.Clone();
									clone.OverrideDrawFormat(dlg.mDrawFormat);
									LayerObjects undo = mGraphics.thePartialObjs.Replace(actualObj, clone);
									obj.AddPartial(new UndoObj2D(actualObj, eUndoTyp.Replace, clone, undo));
								}
								else
								{
									Obj2DList objOfSurf = mGraphics.theObjs.GetSolidObjects(o.mTreeID) as Obj2DList;
			
									foreach(Obj2D oos in objOfSurf)
										oos.OverrideDrawFormat(dlg.mDrawFormat);
								}
							}
							if(!obj.disposed)
								mMdi.AddUndo(obj);
						}
					}
				}
				mMdi.currentWhatbar.Whatbar_Click();
				Repaint2D();
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		#region Stuff für Rechts-Klick Menue
		private void contextMenuMeasure_Click(object sender, EventArgs e)
		{
			// Removes the strip from the form after any click on it.
			this.ContextMenuStrip=null;
		}

		private void menuItemMeasurePointRemove_Click(object sender, EventArgs e)
		{
			try
			{
				// Records an undo entry, then changes the chain in place. A bundle-type chain
				// keeps at least two points and never loses its null extension point; a chain-type
				// chain keeps at least one.
				Obj2DMeasurementChain obj = (Obj2DMeasurementChain)mGraphics.TheBoxObjs[0];
				if(obj == null)
					return;

				UndoBaseObj undo = new UndoBaseObj();
				undo.AddPartial(new UndoObj2D(obj, eUndoTyp.Replace, obj,
					mGraphics.thePartialObjs[obj]));
				if(obj.isBundType)
				{
					if(obj.mPoints.Count == 2 || obj.mPoints[obj.mItem].mIsPointNullExt)
						return;
					MeasurePointBase nullPoint = null;
					VecXY cPoint, startPnt = null, endPnt = null;
					double minVal = 1.0e+16, maxVal = -1.0e+16;

					// The rotation maps the chain direction onto X, so comparing rotated X values
					// orders points along the chain. The extreme points left after removal define
					// the new line ends.
					VecXY measRow = VecXY.Normalize(obj.mViewLine.Dir);
					Matrix32 rotMat = new Matrix32(
						measRow.X, measRow.Y, -measRow.Y, measRow.X, 0.0, 0.0);

					obj.mPoints.RemoveAt(obj.mItem);
					foreach(MeasurePointBase mp in obj.mPoints)
					{
						mp.mTextRect = null;

						if(mp.mIsPointNullExt == true)
							nullPoint = mp;

						cPoint = rotMat.MultPoint(mp.mViewPoint);
						if(cPoint.X < minVal)
						{
							startPnt = mp.mViewPoint;
							minVal = cPoint.X;
						}
						if(cPoint.X > maxVal)
						{
							endPnt = mp.mViewPoint;
							maxVal = cPoint.X;
						}
					}
					obj.mViewLine.mP1 = VecXY.SounderPoint(startPnt, obj.mViewLine.mP1, obj.mViewLine.mP2);
					obj.mViewLine.mP2 = VecXY.SounderPoint(endPnt, obj.mViewLine.mP1, obj.mViewLine.mP2);
					obj.AddMeasurePointNullExt(nullPoint);
					obj.ArrangeMeasurePoints();
				}
				else
				{
					if(obj.mPoints.Count == 1)
						return;
					// View points are treated as segment starts, followed by the end mP2. Removing
					// item k merges segment k with the next one. For starts p0, p1, p2 and end e:
					// removing 1 gives segments p0-p1 and p1-e; removing 0 makes p1 the new start,
					// giving p1-p2 and p2-e; removing the last item keeps p0-p1 and p1-p2 and
					// moves the end to p2.
					ArrayList tmpList = new ArrayList();
					foreach(MeasurePointBase mp in obj.mPoints)
						tmpList.Add(mp.mViewPoint);

					if(obj.mItem != 0 && obj.mItem != tmpList.Count-1)
					{
						tmpList.RemoveAt(obj.mItem+1);
						tmpList.Add(obj.mViewLine.mP2);
					}
					else if(obj.mItem == 0)
					{
						tmpList.RemoveAt(obj.mItem);
						tmpList.Add(obj.mViewLine.mP2);
						obj.mViewLine.mP1 = (VecXY)tmpList[0];
					}
					else
						obj.mViewLine.mP2 = (VecXY)tmpList[obj.mItem];

					obj.mPoints.Clear();
					for(int ll=1; ll != tmpList.Count; ll++)
					{
						obj.AddMeasurePoint(new MeasurePointChaining(
							obj, (VecXY)tmpList[ll-1], ((VecXY)tmpList[ll-1]).GetDistanceTo((VecXY)tmpList[ll])));
					}
				}
				// Rebuilds the cached text and draw lines, and redoes the selection from the model
				// cache before pushing the undo.
				obj.CreateMeasureText();
				obj.mDrawLines = null;
				mGraphics.TheBoxObjs.Clear();
				RefreshBoxes();

				beaverMDI.AddUndo(undo);
				RefreshAll(false);
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMeasurePointInsert_Click(object sender, EventArgs e)
		{
			try
			{
				// With several objects selected, every one must be a measurement chain; a single
				// selection is not checked here.
				if(mGraphics.TheBoxObjs.Count>1)
					foreach(Obj2D o in mGraphics.TheBoxObjs)
						if(!(o is Obj2DMeasurementChain))
							return;
				beaverMDI.OverrideCurrentCommand(new CmdInsertMeasurePoint(beaverMDI));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMeasureTextMove_Click(object sender, EventArgs e)
		{
			try
			{
				// Text move and null-point move replace the current command and act on the first
				// selected chain.
				beaverMDI.OverrideCurrentCommand(new CmdMoveMeasureText(
					beaverMDI, (Obj2DMeasurementChain)mGraphics.TheBoxObjs[0]));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMeasureNullPointMove_Click(object sender, EventArgs e)
		{
			try
			{
				beaverMDI.OverrideCurrentCommand(new CmdMoveMeasureNullPoint(
					beaverMDI, (Obj2DMeasurementChain)mGraphics.TheBoxObjs[0]));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMeasureConvert_Click(object sender, EventArgs e)
		{
			try
			{
				// Converts between the two chain kinds and swaps in the result with one undo step.
				// A bundle chain's points are first sorted in place by position along the line,
				// which also reorders the original chain; consecutive projected points then become
				// chaining segments. A chain-type chain becomes vertical points at each view point
				// plus the line end, with the first point marked as the null extension. Text index
				// and colors are carried over.
				Obj2DMeasurementChain actChain = (Obj2DMeasurementChain)mGraphics.TheBoxObjs[0];
				Obj2DMeasurementChain chainToSet = new Obj2DMeasurementChain(actChain.partialGraphics, actChain.mViewLine.mP1, actChain.mViewLine.mP2,
											actChain.mDist, actChain.mPara, actChain.mFilterNumber, actChain.dottedLines);
				if(actChain.isBundType)
				{
					VecXY measRow = VecXY.Normalize(actChain.mViewLine.Dir);
					Matrix32 rotMat = new Matrix32(measRow.X, measRow.Y, -measRow.Y, measRow.X, 0.0, 0.0);

					for(int ll=1; ll<actChain.mPoints.Count; ll++)
					{
						double d = rotMat.MultPoint(actChain.mPoints[ll].mViewPoint).X;
						if(d < rotMat.MultPoint(actChain.mPoints[ll-1].mViewPoint).X)
						{
							// Finds the first earlier point lying further along the line and moves
							// the current point in front of it. After the insert, the old copy
							// sits one index later, hence RemoveAt(ll+1).
							for(int hh=0; hh<ll; hh++)
							{
								if(d < rotMat.MultPoint(actChain.mPoints[hh].mViewPoint).X)
								{
									actChain.mPoints.Insert(hh, actChain.mPoints[ll]);
									actChain.mPoints.RemoveAt(ll+1);
									break;
								}
							}
						}

					}

					chainToSet.mPara.mMeasureChainType = eMeasureTypes.Chain_RowAboveRightWall;
					VecXY start = VecXY.SounderPoint(actChain.mPoints[0].mViewPoint, chainToSet.mViewLine.mP1, chainToSet.mViewLine.mP2);
					for(int m=1; m != actChain.mPoints.Count; m++)
					{
						VecXY end = VecXY.SounderPoint(actChain.mPoints[m].mViewPoint, chainToSet.mViewLine.mP1, chainToSet.mViewLine.mP2);
						chainToSet.mPoints.Add(new MeasurePointChaining(
							chainToSet, start, start.GetDistanceTo(end)));
						start = new VecXY(end);
					}
				}
				else
				{
					chainToSet.mPara.mMeasureChainType = eMeasureTypes.Chain_BelowChainNullPoint;
					foreach(MeasurePointBase mp in actChain.mPoints)
						chainToSet.mPoints.Add(new MeasurePointVertical(chainToSet, mp.mViewPoint));
					chainToSet.mPoints.Add(new MeasurePointVertical(chainToSet, chainToSet.mViewLine.mP2));
					chainToSet.mPoints[0].mIsPointNullExt = true;
					chainToSet.ArrangeMeasurePoints();
				}
				chainToSet.mTextIndex = actChain.mTextIndex;
				chainToSet.mEdgeColor = actChain.mEdgeColor;
				chainToSet.mFillColor = actChain.mFillColor;
				UndoBaseObj undo = new UndoBaseObj();
				undo.AddPartial(new UndoObj2D(actChain, eUndoTyp.Replace, chainToSet,
					mGraphics.thePartialObjs.Replace(actChain, chainToSet)));
				if(!undo.disposed)
					beaverMDI.AddUndo(undo);
				beaverMDI.currentWhatbar.Whatbar_Click();
				RefreshAll(false);
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemSaveAsElement_Click(object sender, EventArgs e)
		{
			// Saves the selection as a macro in the 2D macro XML file, under a group and an
			// optional subgroup that are matched by their first attribute and created when
			// missing. With the replace flag, the first macro of that name is replaced; otherwise
			// the new one is appended. The finally block runs on every exit, including cancel: it
			// clears the selection, repaints and resets the whatbar.
			XmlWriter outFile = null;
			try
			{
				if(graphics2D.TheBoxObjs.Count == 0)
					return;

				XmlDocument doc = new XmlDocument();
				doc.Load(Globals.mStandardPath + "XmlFiles\\Macros2D.xml");
				XmlNode mem = doc.ChildNodes[1];
				InputNameDlg ind = new InputNameDlg(mMdi.StrMan, mem, null, true);
				ind.ShowDialog(beaverMDI.ActiveChild);
				if(ind.mEleName == null)
					return;	//Nichts eintragen

				// A free contour must pass CheckFreeContour, which may also insert a start marker
				// into the selection list.
				if(ind.IsFreeContour)
					if(!CheckFreeContour(graphics2D.TheBoxObjs))
					{
						MessageBox.Show(mMdi.StrMan.FindStringByKey("Msg-Mac2d"), mMdi.StrMan.FindStringByKey("DefErr"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}

				XmlElement xmlGrp = null;
				foreach(XmlElement xmlE in mem)
					if(xmlE.Attributes[0].Value == ind.mGrpName)
					{xmlGrp = xmlE; break;	}
				if(xmlGrp == null)
				{
					xmlGrp = doc.CreateElement("Group");
					xmlGrp.SetAttribute("Name", ind.mGrpName);
					mem.AppendChild(xmlGrp);
				}

				XmlElement subGrp = null;
				if(ind.mGrpName2 != null)
				{
					foreach(XmlElement xmlE in xmlGrp)
						if(xmlE.Attributes[0].Value == ind.mGrpName2)
						{ subGrp = xmlE; break;	}
					if(subGrp == null)
					{
						subGrp = doc.CreateElement("Subgroup");
						subGrp.SetAttribute("Name", ind.mGrpName2);
						subGrp.SetAttribute("A", "");
						xmlGrp.AppendChild(subGrp);
					}
					mem = subGrp;
				}
				else
					mem = xmlGrp;

				XmlElement macElement = doc.CreateElement("Macro");
				macElement.SetAttribute("Name", ind.mEleName);
				CreateTempObjs2D(graphics2D.TheBoxObjs, doc, macElement);

				if(ind.mReplace)
				{
					foreach(XmlElement xmlE in mem)
						if(ind.mEleName == xmlE.Attributes[0].Value)
						{ mem.ReplaceChild(macElement, xmlE); break; }
				}
				else
					mem.AppendChild(macElement);

				// Written as Unicode over the same file that was loaded.
				outFile = new XmlTextWriter(Globals.mStandardPath + "XmlFiles\\Macros2D.xml", System.Text.Encoding.Unicode);
				doc.Save(outFile);
				outFile.Flush();
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
			finally
			{
				if(outFile != null)
					outFile.Close();
				beaverMDI.view.ClearBoxes();
				mGraphics.TheBoxObjs.Clear();
				Repaint(false);
				if(beaverMDI.currentWhatbar != null)
					beaverMDI.currentWhatbar.Whatbar_Click();
			}
		}

		private void CreateTempObjs2D(Obj2DList objs, XmlDocument doc, XmlElement mac)
		{
			// Serializes each object into a child element of the macro, converting view
			// coordinates back through the partial's inverse transform. Generic objects with
			// filter 70101 are first mapped to a specific filter by their runtime type. Chains
			// that are not bundle type, and macros, are expanded recursively into their parts;
			// unlisted types produce nothing. The last TmpObj2D argument is 0 for lines, 1 for
			// rectangles, 2 for circles and arcs, and 3 for polygon types.
			try
			{
				System.Collections.Generic.List<VecXY> tlist = new System.Collections.Generic.List<VecXY>();
				foreach(Obj2D o in objs)
				{
					if(o.partialGraphics == null)
						continue;			//Hier zur Sicherung

					int filternumber = o.mFilterNumber;
					if(filternumber == 70101)
					{
						if(o is Line2D)
							filternumber = 81030/*nSND_LINE*/;
						else if(o is Rect2D)
							filternumber = 81031/*nSND_RECTANGLE*/;
						else if(o is Circle2D)
							filternumber = 81032/*nSND_CIRCLE*/;
						else if(o is Arc2D)
							filternumber = 81037/*nSND_ARC*/;
						else if(o is Polygon2D)
							filternumber = 81038/*nSND_POLY_LINE*/;
					}

					switch(filternumber)
					{
						case 81002/*nSND_MEASURE*/:
						case 81003/*nSND_MEASURE_CHAIN*/:
						{
							Obj2DMeasurementChain chain = (Obj2DMeasurementChain)o;
							if(!chain.isBundType)
								CreateTempObjs2D(chain.GetLineList(chain.partialGraphics) as Obj2DList, doc, mac);
							break;
						}
						case 81030/*nSND_LINE*/:
						{
							Line2D l = (Line2D)o;
							tlist.Clear();
							tlist.Add(l.partialGraphics.transMatrixInvRef.MultPoint2(l.mP1));
							tlist.Add(l.partialGraphics.transMatrixInvRef.MultPoint2(l.mP2));
							XmlElement nodeLine = doc.CreateElement("Linie");
							nodeLine.InnerText = ProjectData.GetDataStringFromObject(
								new TmpObj2D(l.DrawFormat, tlist, 0));
							mac.AppendChild(nodeLine);
							break;
						}
						case 81031/*nSND_RECTANGLE*/:
						{
							Rect2D r = (Rect2D)o;
							// Stores lower left, lower right, upper right, upper left, then the
							// center. For center (1,1), width 2 and height 1, that is (0,0.5),
							// (2,0.5), (2,1.5), (0,1.5) and (1,1) before transforming.
							double hw = r.mWidth*0.5;
							double hh = r.mHeight*0.5;
							tlist.Clear();
							tlist.Add(r.partialGraphics.transMatrixInvRef.MultPoint2(new VecXY(r.mCenter.X-hw, r.mCenter.Y-hh)));
							tlist.Add(r.partialGraphics.transMatrixInvRef.MultPoint2(new VecXY(r.mCenter.X+hw, r.mCenter.Y-hh)));
							tlist.Add(r.partialGraphics.transMatrixInvRef.MultPoint2(new VecXY(r.mCenter.X+hw, r.mCenter.Y+hh)));
							tlist.Add(r.partialGraphics.transMatrixInvRef.MultPoint2(new VecXY(r.mCenter.X-hw, r.mCenter.Y+hh)));
							tlist.Add(r.partialGraphics.transMatrixInvRef.MultPoint2(r.mCenter));
							XmlElement nodeRect = doc.CreateElement("Rechteck");
							nodeRect.InnerText = ProjectData.GetDataStringFromObject(
								new TmpObj2D(r.DrawFormat, tlist, 1));
							mac.AppendChild(nodeRect);
							break;
						}
						case 81032/*nSND_CIRCLE*/:
						{
							Circle2D c = (Circle2D)o;
							tlist.Clear();
							tlist.Add(c.partialGraphics.transMatrixInvRef.MultPoint2(c.mCenter));
							// The radii are scaled by the partial's mMasure rather than
							// transformed; with mMasure 50, a radius of 0.02 is stored as 1.
							tlist.Add(new VecXY(c.partialGraphics.mMasure*c.mRadius, 0.0));
							tlist.Add(new VecXY(c.partialGraphics.mMasure*c.mRadius2, 0.0));
							XmlElement nodeCirc = doc.CreateElement("Kreis");
							nodeCirc.InnerText = ProjectData.GetDataStringFromObject(
								new TmpObj2D(c.DrawFormat, tlist, 2));
							mac.AppendChild(nodeCirc);
							break;
						}
						case 81037/*nSND_ARC*/:
						{
							Arc2D a = (Arc2D)o;
							tlist = new System.Collections.Generic.List<VecXY>();
							tlist.Add(a.partialGraphics.transMatrixInvRef.MultPoint2(a.mCenter));
							// The radius goes through MultVec2, and the start and sweep angles are
							// stored unchanged as one VecXY.
							tlist.Add(a.partialGraphics.transMatrixInvRef.MultVec2(a.mRadius, 0.0));
							tlist.Add(new VecXY(a.mStartAngle, a.mSweepAngle));
							XmlElement nodeArc = doc.CreateElement("Bogen");
							nodeArc.InnerText = ProjectData.GetDataStringFromObject(
								new TmpObj2D(a.DrawFormat, tlist, 2));
							mac.AppendChild(nodeArc);
							break;
						}
						case 81033:			//nSND_POLYGON
						case 81038:			//nSND_POLY_LINE
						case 81039:			//nSND_CURVE
						{
							Polygon2D p = (Polygon2D)o;
							tlist.Clear();
							foreach(VecXY v in p.mPoints)
								tlist.Add(p.partialGraphics.transMatrixInvRef.MultPoint2(v));
							XmlElement p2Element;
							if(filternumber == 81033)
								p2Element = doc.CreateElement("Polygon");
							else if(filternumber == 81038)
								p2Element = doc.CreateElement("Polylinie");
							else
								p2Element = doc.CreateElement("Curve");
							p2Element.InnerText = ProjectData.GetDataStringFromObject(
								new TmpObj2D(p.DrawFormat, tlist, 3));
							mac.AppendChild(p2Element);
							break;
						}
                        case 81011/*nSND_TEXT*/:
                        {
                            XmlElement t = doc.CreateElement("Text");
                            if(o is Obj2DTextMM)
                            {
                                Obj2DTextMM caption = (Obj2DTextMM)o;
                                // Rectangle sizes are scaled by mMasure while positions are
                                // transformed; the integer before the last argument is 1 for
                                // captions and 0 for image file names.
                                t.InnerText = ProjectData.GetDataStringFromObject(new TmpTextObj(caption.Text, null,
                                    caption.partialGraphics.mTransMatrixInv.MultPoint2(caption.mPlaceCoordinate),
                                    new RectangleXY(caption.partialGraphics.mTransMatrixInv.MultPoint2(caption.mTextRect.centerPt),
                                    caption.mTextRect.Width * caption.partialGraphics.mMasure,
                                    caption.mTextRect.Height * caption.partialGraphics.mMasure),
                                    caption.mTextAng, caption.mTextInd, 1, false));
                            }
                            else
                            {
                                Obj2DCaption newCaption = (Obj2DCaption)o;
                                t.InnerText = ProjectData.GetDataStringFromObject(new TmpTextObj(newCaption.mTexte,
                                    newCaption.partialGraphics.mTransMatrixInv.MultPoint2(newCaption.mOriginPoint),
                                    newCaption.partialGraphics.mTransMatrixInv.MultPoint2(newCaption.mPlacePoint),
                                    new RectangleXY(newCaption.partialGraphics.mTransMatrixInv.MultPoint2(newCaption.mTextRect.centerPt),
                                    newCaption.mTextRect.Width * newCaption.partialGraphics.mMasure,
                                    newCaption.mTextRect.Height * newCaption.partialGraphics.mMasure),
                                    newCaption.mTextAng, newCaption.mTextInd, 1, newCaption.showConnectionLine));
                            }
                            mac.AppendChild(t);
                            break;
                        }
                        case 81041/*nSND_IMG_FILENAME*/:
                        {
                            Obj2DTextMM dimText = (Obj2DTextMM)o;
                            XmlElement d = doc.CreateElement("Text");
                            d.InnerText = ProjectData.GetDataStringFromObject(new TmpTextObj(dimText.Text, null,
                                dimText.partialGraphics.mTransMatrixInv.MultPoint2(dimText.mPlaceCoordinate),
                                new RectangleXY(dimText.partialGraphics.mTransMatrixInv.MultPoint2(dimText.mTextRect.centerPt),
                                dimText.mTextRect.Width * dimText.partialGraphics.mMasure,
                                dimText.mTextRect.Height * dimText.partialGraphics.mMasure),
                                dimText.mTextAng, dimText.mTextInd, 0, false));
                            mac.AppendChild(d);
                            break;
                        }
                        case 81034/*nSND_MACRO*/:
                            {
                            Macro2D m = (Macro2D)o;
                            CreateTempObjs2D(m.mObjList, doc, mac);
                            break;
                         }
					}
				}
			}
			catch(Exception e){ Globals.AddError(e);}
		}

		private bool CheckFreeContour(Obj2DList objs)
		{
			// Accepts only lines and arcs. Arc ends are computed from the center, the radius and
			// the start and start-plus-sweep angles in radians. Each endpoint is compared with the
			// others by CompareLocation, and unmatched ones count as free ends. No free ends is
			// accepted as closed, two free ends form an open contour, and more than two are
			// rejected. For an open contour, a red circle is inserted at index 0 of objs on the
			// end with the smaller X; its diameter is 3% of the X gap, so a gap of 2.0 gives 0.06.
			foreach(Obj2D o in objs)
				if(o.mFilterNumber != 81030	&& o.mFilterNumber != 81037)
					return false;
			System.Collections.Generic.List<VecXY> corners = new System.Collections.Generic.List<VecXY>(objs.Count*2);
			VecXY p1 = null, p2 = null;
			bool found;

			foreach(Obj2D o in objs)
			{
				if(o.mFilterNumber == 81030)
				{
					Line2D l = (Line2D)o;
					corners.Add(l.mP1);
					corners.Add(l.mP2);
				}
				else
				{
					Arc2D a = (Arc2D)o;
					corners.Add(a.mCenter + new VecXY(
						System.Math.Cos(a.mStartAngle),
						System.Math.Sin(a.mStartAngle))*a.mRadius);
					corners.Add(a.mCenter + new VecXY(
						System.Math.Cos(a.mStartAngle+a.mSweepAngle),
						System.Math.Sin(a.mStartAngle+a.mSweepAngle))*a.mRadius);
				}
			}

			foreach(VecXY vec in corners)
			{
				found = false;
				foreach(VecXY v in corners)
				{
					if((vec != v) && (vec.CompareLocation(v)))
					{
						found = true;
						break;
					}
				}
				if(!found)
				{
					if(p1 == null)
						p1 = vec;
					else if(p2 == null)
						p2 = vec;
					else
						return false;
				}
			}
			//alles ist gut und sortierunge der Objekte nach der X-Achse falls nur eine Freiheit
			if(p1 == null)
				return true;
			double diam = 0.03*System.Math.Abs(p2.X-p1.X);
			if(p1.X < p2.X)
				objs.Insert(0, new Circle2D(objs[0].mPartialRef, null, p1, diam));
			else
				objs.Insert(0, new Circle2D(objs[0].mPartialRef, null, p2, diam));
			objs[0].mEdgeColor = Color.Red;
			objs[0].mFillColor = Color.Red;
			return true;
		}

		private void menuItemInsertElement_Click(object sender, EventArgs e)
		{
			try
			{
				// The macro dialog is modeless; escape handling in the child and the whatbar are
				// switched off once it is shown.
				InsertMacroDlg imd = new InsertMacroDlg(beaverMDI, null);
				imd.Show(beaverMDI.ActiveChild);
				beaverMDI.mIsChildviewEscapeKeyAllowed = false;
				beaverMDI.SetWhatBarEnable(false, true);
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemInsertImage_Click(object sender, EventArgs e)
		{
			try
			{
				// The chosen file goes to an image insert command; cancelling does nothing.
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.ShowHelp = true;

				dlg.Filter = "Bilddateien(*.gif; *.png; *.jpg; *.bmp; *.ico)|*.gif;*.png;*.jpg;*.bmp;*.ico";
				if (dlg.ShowDialog(beaverMDI.ActiveChild)==DialogResult.OK)
				{
					string	filename = dlg.FileName;
					beaverMDI.commandList.Add(new CmdInsertImage2D(beaverMDI, filename));
				}
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void mnuInsertImageFromClipBoard_Click(object sender, EventArgs e)
		{
			// Takes the first file of the clipboard's file drop list.
			mMdi.mCommands.Add(new CmdInsertImage2D(mMdi, Clipboard.GetFileDropList()[0]));
		}

		private void menuItemSeparateMacro_Click(object sender, EventArgs e)
		{
			try
			{
				// Removes the macro from its layer and adds its parts to the layer returned by
				// Remove. Parts without a partial reference take the macro's partial reference and
				// index.
				Macro2D mac = (Macro2D)mGraphics.TheBoxObjs[0];
				LayerObjects lobjs = mGraphics.thePartialObjs.Remove(mac);
				foreach(Obj2D o in mac.mObjList)
				{
					if(o.mPartialRef == null)
					{
						o.mPartialRef = mac.mPartialRef;
						o.mPartialItem = mac.mPartialItem;
					}
					lobjs.Add(o);
				}
				beaverMDI.currentWhatbar.Whatbar_Click();
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		internal void menuItemInsertDrawing_Click(object sender, EventArgs e)
		{
			try
			{
				// Follows the same modeless pattern as inserting a macro, with this view as owner.
				InsertDrawingDlg idd = new InsertDrawingDlg(beaverMDI);
				idd.Show(this);
				beaverMDI.mIsChildviewEscapeKeyAllowed = false;
				beaverMDI.SetWhatBarEnable(false, true);
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemActivateDrawing_Click(object sender, EventArgs e)
		{
			try
			{
				// These drawing items only queue a command on the main window.
				beaverMDI.commandList.Add(new CmdActivateDrawing(beaverMDI));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMoveDrawing_Click(object sender, EventArgs e)
		{
			try
			{
				beaverMDI.commandList.Add(new CmdMoveDrawing(beaverMDI));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemRotateDrawing_Click(object sender, EventArgs e)
		{
			try
			{
				beaverMDI.commandList.Add(new CmdRotateDrawing(beaverMDI));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemScaleDrawing_Click(object sender, EventArgs e)
		{
			try
			{
				beaverMDI.commandList.Add(new CmdScaleDrawing(beaverMDI));
				beaverMDI.commandList.Clear();
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		public void menuItemDeleteDrawing_Click(object sender, EventArgs e)
		{
			try
			{
				// Asks first, with No as the default button. Removes the current partial from the
				// graphics, the drawing objects and the MultiView2D partial properties. It then
				// decrements mPartialItem on every object in later drawings to keep indices
				// aligned: deleting drawing 1 of 3 moves the objects of drawing 2 to index 1. The
				// view then returns to partial 0.
				if(DialogResult.No == DevComponents.DotNetBar.MessageBoxEx.Show(
					beaverMDI.StrMan.FindStringByKey("WantToKillDrawing"), "", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
					return;

				mGraphics.mPartials.RemoveAt(PartialItem);
				mGraphics.theDrawingObjs.RemoveAt(PartialItem);
				((MultiView2D)this).mPartialProps.RemoveAt(PartialItem);
				for(int i = PartialItem; i!=mGraphics.theDrawingObjs.Count; i++)
					foreach(LayerObjects loa in mGraphics.theDrawingObjs[i])
						foreach(Obj2D ob in loa)
							ob.mPartialItem--;

				PartialItem = 0;
				RefreshAll(false);
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMoveTitleBlock_Click(object sender, EventArgs e)
		{
			try
			{
				// Does nothing while the title block is hidden. A rectangle with the block's
				// bounds is added to the selection, then the move command is queued with the
				// anchored objects.
				if(!mGraphics.drawTitleBlock)
					return;
                RectangleXY rect =
                    ((Obj2DTitleBlock)mGraphics.theAnchoredObjs[0]).GetBox();
				Rect2D s = new Rect2D(rect.centerPt, rect.Width, rect.Height);
				mGraphics.TheBoxObjs.Add(s);
				beaverMDI.commandList.Add(new CmdMoveBlockInfo(beaverMDI, mGraphics.theAnchoredObjs));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMoveBattenInfo_Click(object sender, EventArgs e)
		{
			try
			{
				// Same as moving the title block, but uses the bounds of the first batten-info
				// object.
				if(mGraphics.theBattenInfoObjs.Count == 0)
					return;
				RectangleXY rect = ((Obj2DTitleBlock)mGraphics.theBattenInfoObjs[0]).GetBox();
				Rect2D s = new Rect2D(rect.centerPt, rect.Width, rect.Height);
				mGraphics.TheBoxObjs.Add(s);

				beaverMDI.commandList.Add(new CmdMoveBlockInfo(beaverMDI, mGraphics.theBattenInfoObjs));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemMoveBattenInfoOnOff_Click(object sender, EventArgs e)
		{
			try
			{
				// Acts on the active child, not necessarily this view. The child is cast to
				// ChildRoofSectionDrawing2D, its batten-info setting is toggled, and its model is
				// rebuilt.
				Form ff = beaverMDI.ActiveChild;
				if(ff == null) return;
				ChildRoofSectionDrawing2D rs = (ChildRoofSectionDrawing2D)ff;
				if(rs == null) return;
				if(rs.setting.mBattenInfos)
					rs.setting.mBattenInfos = false;
				else
					rs.setting.mBattenInfos = true;
				rs.RefreshSolidModel(true);
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemCreateDetailDrawing_Click(object sender, EventArgs e)
		{
			try
			{
				beaverMDI.commandList.Add(new CmdCreateDetailDrawing(beaverMDI));
			}
			catch(Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void menuItemShowPlanActive_Click(object sender, EventArgs e)
		{
			// Turns off active-partial mode and passes -1 to the PartialItem setter; PartialItem
			// then reads 0 while the graphics received -1.
			mGraphics.mbActivePartial = false;
			PartialItem = -1;
			Repaint(true);
		}

		internal void menuItemLayerAdministration_Click(object sender, EventArgs e)
		{
			Layer2dDlg ldlg = new Layer2dDlg(mMdi, mGraphics.thePartialObjs, mGraphics.theExtObjs);
			using(ldlg)
			{
				// After OK, the layer combo box is reloaded from the partial objects, then the
				// model is rebuilt if the dialog requests it, or repainted otherwise.
				ldlg.ShowDialog();
				if(ldlg.isOK)
				{
					mMdi.Reload2dLayerCombobox(mGraphics.thePartialObjs);
					if(ldlg.mbRebuild)
						RefreshSolidModel(true);
					else
						Repaint2D();
				}
			}
		}

		internal void menuItemMoveInLayer_Click(object sender, EventArgs e)
		{
			// Moves the selection into the external layer unless that layer is locked, in which
			// case a message appears instead; the whatbar reset and repaint follow either way.
			if(mGraphics.theExtObjs.Locked)
				MessageBox.Show( mMdi.StrMan.FindStringByKey("Msg-Layer-Locked"), "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			else
				mGraphics.thePartialObjs.Move(mGraphics.TheBoxObjs, mGraphics.theExtObjs);
			mMdi.currentWhatbar.Whatbar_Click();
			Repaint2D();
		}

		internal void MoveObjectPosition(bool toFront)
		{
			// Changes the drawing order of the selected objects through MovePosition. Ignored
			// without a selection, and refused with a message when the external layer is locked.
			if(mMdi.D3DModelCache.boxCollection.Count == 0)
				return;
			if(mGraphics.theExtObjs.Locked)
			{
				MessageBox.Show( mMdi.StrMan.FindStringByKey("Msg-Layer-Locked"), "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			mGraphics.thePartialObjs.MovePosition(mGraphics.TheBoxObjs, toFront);
			mMdi.currentWhatbar.Whatbar_Click();
			Repaint2D();
		}
		#endregion

		#region PrintingSubs

		private void prndoc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// BeginPrint calls StartPrint on the print manager before any page is drawn.
			mPrintData.StartPrint();
		}

		private void prndoc_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
		}

		private void prndoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs  e)
		{
			try
			{
				// Clears the preview flag after each page, so a later direct print does not run in
				// preview mode.
				mPrintData.Print_2DChild(e, this);
				mGraphics.pageDimension.mPrintInPreview = false;
			}
			catch (Exception exception)
			{
				Globals.AddError(exception);
			}
		}

		private void prndoc_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			// Orientation comes from the page dimension for every page, not from the printer's
			// page setting.
			e.PageSettings.Landscape = mPrintData.pageDimension.landscape;
		}
		#endregion

		#endregion

		#endregion

		#region Helper Subs

		private void DoMBA_Export(eMBAType MBATyp)
		{
			// Asks for a target .mba file, starting in the configured export folder, or otherwise
			// in a fixed folder if it exists; cancelling ends here. The chosen path is remembered.
			// The export object builds its lines from this view's graphics, and each line is
			// written to a new text file, replacing any file with that name.
			SaveFileDialog dlg = new SaveFileDialog();

			dlg.ShowHelp = true;
			DialogResult result;

			if(beaverMDI.project.defaultValues.mRaltaLiaExportMB.Length > 0)
				dlg.InitialDirectory = beaverMDI.project.defaultValues.mRaltaLiaExportMB;
			else
			{
				string templatesdir = @"C:\Calmevex\";
				if(System.IO.Directory.Exists(templatesdir))
					dlg.InitialDirectory = templatesdir;
			}
			dlg.Filter = beaverMDI.StrMan.FindStringByKey("MB-AusFormat") + " |*" + ".mba";

			dlg.Title = beaverMDI.StrMan.FindStringByKey("Ans-MBA-Export");
			result=dlg.ShowDialog();
			if(!result.Equals(DialogResult.OK))
				return;
			string outFile = dlg.FileName;

			beaverMDI.OpenFileDlgPath(eDialogsPath.RaltaLia_ExpMB, dlg.FileName);

			MBA_Export mbaExp = new MBA_Export(beaverMDI, mGraphics, MBATyp);
			System.IO.StreamWriter sw;
			sw = System.IO.File.CreateText(outFile);
			foreach(string s in mbaExp.mMBA_Strings)
				sw.WriteLine(s);
			sw.Close();
		}

		private void ZoomFactor(double f)
		{
			try
			{
				// Zooms to the client area inset by fraction f on each side, in screen
				// coordinates. With f = 0.1 on an 800×600 client, the inset is 80 and 60 pixels,
				// giving a 640×480 rectangle.
				Point posiBild = this.PointToScreen(new Point(0,0));
				int pointX=(int)(ClientSize.Width*f);
				int pointY=(int)(ClientSize.Height*f);
				posiBild.Offset(pointX, pointY);

				Rectangle zoomRect = new Rectangle(posiBild,
					new Size(ClientSize.Width - 2 * pointX, ClientSize.Height- 2 *pointY));

				if(mGraphics.SetView(zoomRect))
					Repaint(true);
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
		}

		public void Zoom_MouseWheel(double s)
		{
			// Zooms by factor s around the stored mouse point, then rebuilds the buffer.
			mGraphics.theDevice.
				Zoom(new Point(mMousePoint.X, mMousePoint.Y), s);
			Repaint(true);
		}

		// Zoom Up - Zoom Back
		public override void ZoomUp()
		{
			// Uses half of the larger view-box side, times the current partial's mMasure, as the
			// zoom-up size.
			if(mGraphics.mViewBox.Width > mGraphics.mViewBox.Height)
				mGraphics.theDevice.
					ZoomUp(new Point(mMousePoint.X, mMousePoint.Y),
						0.5 * mGraphics.mViewBox.Width * mGraphics[PartialItem].mMasure);
			else
				mGraphics.theDevice.
					ZoomUp(new Point(mMousePoint.X, mMousePoint.Y),
						0.5 * mGraphics.mViewBox.Height * mGraphics[PartialItem].mMasure);
			Repaint(true);
		}

		public override void ZoomBack()
		{
			mGraphics.theDevice.ZoomBack();
			Repaint(true);
		}

		private Margins InchToMM(Margins m)
		{
			m.Left =(int)(m.Left * 2.541045f);
			m.Top =(int)(m.Top * 2.541045f);
			m.Bottom =(int)(m.Bottom * 2.541045f);
			m.Right =(int)(m.Right * 2.541045f);
			return m;
		}

		/// <summary>
		/// Fügt ein Obj2D in die Liste ein
		/// </summary>
		/// <param name="objCol">Die Liste zwischen temporären und persistenten Objekten</param>
		/// <param name="part">Das Teilbild</param>
		/// <param name="obj">Das Obj2D</param>
		/// <returns>
		/// Das in der Liste zurückgelieferte Objekt
		/// </returns>
		private Obj2D AddToObj2DList(Obj2DList objCol, D2DPartialGraphics part, Obj2D obj)
		{
			try
			{
				// Combines the view matrix with the partial's transform; errors are logged and
				// yield null.
				Matrix43 m = GetVisualAngles().GetViewMatrix()*part.transMatrix;
				Obj2D actObj = obj.TransCoordinates(m, part);
				objCol.Add(actObj);
				return actObj;
			}
			catch(Exception e){ Globals.AddError(e);return null;}
		}

		protected void SetMeasureTextFormat()
		{
			try
			{
				// Reads unit and decimals from the current tree node. A missing attribute keeps
				// the existing value, and a new unit also updates ProjectData's length factor. If
				// the unit fails to parse, the error is logged and decimals are not read.
				MCppLink.AttributeW attr =
					beaverMDI.NcTree.NODE_AttribGet("LengthUnit");
				if(attr != null)
				{
					mLengthUnit = (BeaverDll.eMeasureUnit)Int32.Parse(attr.cVal);
					ProjectData.mLengthFactor = GetLengthFactor(mLengthUnit);
				}

				attr = beaverMDI.NcTree.NODE_AttribGet("Decimals");
				if(attr != null)
					ProjectData.mDecimals = mDecimals = Int32.Parse(attr.cVal);
			}
			catch(Exception e){ Globals.AddError(e);}
		}

		protected override void ActivateContextMenuItems()
		{
			try
			{
				// Builds the right-click menu from the selection. With nothing selected, it shows
				// the insert, paper, layer and title-block items, the drawing items for front and
				// section views, and the batten-info items only for machine number 82006. A first
				// selected object with a tree id that is not a label gets the base menu plus the
				// format item. A measurement chain, or any other 2D object, switches to
				// contextMenuStrip_Measure and shows or hides its first five measurement items.
				// ContextSounds runs last on both return paths.
				if(mGraphics.TheBoxObjs.Count == 0)
				{
					mMdi.view.ClearBoxes();
					base.ActivateContextMenuItems();
					mnuInsElement2D.Visible = true;
					mnuInsImage.Visible = true;
					mnuMovPaper.Visible = true;
					mnu2dLayerAdmin.Visible = true;
					mnuMovTitleBlock.Visible = true;
					mnuMovTitleBlock.Enabled = mGraphics.drawTitleBlock;

					#region Eintrag im Kontextmenü beim Einfügen von Grafiken
					new System.Security.Permissions.UIPermission(
						System.Security.Permissions.UIPermissionClipboard.AllClipboard);
					// When the clipboard holds an image file, the image item becomes a submenu
					// with file and clipboard entries and loses its own click handler, so only the
					// entries act. Once the clipboard no longer holds one, the entries are removed
					// and the handler restored. Checking the DropDownItems count keeps either
					// change from running twice.
					if(Clipboard.ContainsData(DataFormats.FileDrop) && this.CheckClipBoardFile())
					{
						if(mnuInsImage.DropDownItems.Count == 0)
						{
							// Grafik aus dem Dateisystem auswählen
							mnuInsImage.Click -= new EventHandler(this.menuItemInsertImage_Click);
							mnuInsImage.DropDownItems.Add(mMdi.StrMan.FindStringByKey( "DataPath"), null,
								new EventHandler(this.menuItemInsertImage_Click));
							// Grafik aus Clipboard (kopierte Datei) übernehmen
							mnuInsImage.DropDownItems.Add(mMdi.StrMan.FindStringByKey( "ClipBoard"), null,
								new System.EventHandler(this.mnuInsertImageFromClipBoard_Click));
						}
					}
					else if(mnuInsImage.DropDownItems.Count > 0)
					{
						// Es ist keine Datei im Clipboard enthalten: wieder auf das bekannte Menü zurückfallen
						mnuInsImage.DropDownItems.Clear();
						mnuInsImage.Click += new EventHandler(this.menuItemInsertImage_Click);
					}
					#endregion

					//batten info
					if(mViewInfo.machineNumber == 82006)
					{
						mnuMovBattenInfo.Visible = true;
						mnuMovBattenInfoOnOff.Visible = true;
						mnuMovBattenInfoOnOff.Checked = ((LayerObjects)((PartialObjects)mGraphics.thePartialObjs)[2]).Count != 0;
					}
					else
					{
						mnuMovBattenInfo.Visible = false;
						mnuMovBattenInfoOnOff.Visible = false;
					}

					// Zeichnung bearbeiten
					if(mVisualAngles.viewTyp == eViewTypes.FrontDrawing ||
						mVisualAngles.viewTyp == eViewTypes.SectionDrawing ||
						viewInfo.machineNumber == 82012)
					{
						// Inserting drawings and creating details are offered only in front
						// drawings. Activating needs more than one partial. Deleting and creating
						// details need a partial other than 0. Moving and scaling need a partial
						// other than 0, or view angles on partial 0.
						mnuInsDrawing.Visible = mVisualAngles.viewTyp == eViewTypes.FrontDrawing;
						mnuActDrawing.Visible = true;
						mnuMovDrawing.Visible = true;
						mnuRotDrawing.Visible = true;
						mnuScaDrawing.Visible = true;
						mnuDelDrawing.Visible = true;
						mnuCreDetail.Visible = mVisualAngles.viewTyp == eViewTypes.FrontDrawing;
						mnuShowPlanActive.Visible = mGraphics.theDrawingObjs.Count > 1;

						// Sounds progressiv einblenden
						mnuInsDrawing.Enabled =  true;
						mnuActDrawing.Enabled =  mGraphics.mPartials.Count > 1;
						mnuMovDrawing.Enabled =  PartialItem != 0 || mGraphics[0].mViewAngles != null;
						mnuRotDrawing.Enabled = mVisualAngles.viewTyp == eViewTypes.SectionDrawing
							&& (PartialItem != 0 || mGraphics[0].mViewAngles != null);
						mnuScaDrawing.Enabled =  PartialItem != 0 || mGraphics[0].mViewAngles != null;
						mnuDelDrawing.Enabled =  PartialItem != 0;
						mnuCreDetail.Enabled =  PartialItem != 0;
						mnu2dLayerAdmin.Enabled = mGraphics.mbActivePartial;
					}
					else
					{
						mnuInsDrawing.Visible = false;
						mnuActDrawing.Visible = false;
						mnuMovDrawing.Visible = false;
						mnuRotDrawing.Visible = false;
						mnuScaDrawing.Visible = false;
						mnuDelDrawing.Visible = false;
						mnuCreDetail.Visible = false;
						mnuShowPlanActive.Visible = false;
					}

					ContextSounds();

					return;
				}

				Obj2D boxfirst = mGraphics.TheBoxObjs[0];
				if(boxfirst.mTreeID != -1 && !(boxfirst is Obj2DLabel))
				{
					base.ActivateContextMenuItems();
					// Inserts the format item at position 28 of the inherited menu.
					this.ContextMenuStrip.Items.Insert(28, mnuDrawFormat2D);		//Format
				}
				else if(
					boxfirst is Obj2DMeasurementChain/*measurementchain*/)
				{
					Obj2DMeasurementChain chain = (Obj2DMeasurementChain)mGraphics.TheBoxObjs[0];
					bool isFloorOrRoofSheet = mViewInfo.machineNumber == 82007;
					this.ContextMenuStrip = contextMenuStrip_Measure;
					base.ContextMenuStrip.Items.Add(mnuDrawFormat2D);
					mnuDrawFormat2D.Visible = true;
					for(int p=0; p!=5; p++)		//5 erste Einträge im contextMenuStrip_Measure (+ mnuDrawFormat2D)
						base.ContextMenuStrip.Items[p].Visible = true;
					// Several selected chains, or a view with machine number 82007, disable all
					// point edits; inserting stays allowed for several chains outside that view. A
					// single chain allows removal when a point is selected and more than one
					// exists, text move only for chain type, null-point move only for bundle type,
					// and conversion only for the six listed chain types.
					if(mGraphics.TheBoxObjs.Count > 1 | isFloorOrRoofSheet)
					{
						menuItemMeasurePointInsert.Enabled = !isFloorOrRoofSheet;
						menuItemMeasurePointRemove.Enabled = menuItemMeasureTextMove.Enabled
							= menuItemMeasureNullPointMove.Enabled = menuItemMeasureConvert.Enabled = false;
					}
					else
					{
						menuItemMeasurePointRemove.Enabled = chain.mItem != -1 && chain.mPoints.Count > 1;
						menuItemMeasureTextMove.Enabled = !chain.isBundType && chain.mItem != -1;
						menuItemMeasureNullPointMove.Enabled = chain.isBundType;
						menuItemMeasureConvert.Enabled = chain.mPara.mMeasureChainType == eMeasureTypes.Chain_RowAboveRightWall
							|| chain.mPara.mMeasureChainType == eMeasureTypes.Chain_BelowChainNullPoint
							|| chain.mPara.mMeasureChainType == eMeasureTypes.Chain_BelowLeftWall
							|| chain.mPara.mMeasureChainType == eMeasureTypes.Chain_LeftRightBelowOffset
							|| chain.mPara.mMeasureChainType == eMeasureTypes.Chain_BelowRightWall
							|| chain.mPara.mMeasureChainType == eMeasureTypes.Chain_RightLeftBelowOffset;
					}
					//Vario-Sound
					this.ContextMenuStrip.Items[this.menuItemVaria.Name].Visible = false;
					this.ContextMenuStrip.Items[this.menuItemChangeText.Name].Visible = false;
				}
				else
				{
					this.ContextMenuStrip = contextMenuStrip_Measure;
					base.ContextMenuStrip.Items.Add(mnuDrawFormat2D);
					mnuDrawFormat2D.Visible = true;
					for(int p=0; p!=5; p++)		//5 erste Einträge im contextMenuStrip_Measure (+ mnuDrawFormat2D)
						base.ContextMenuStrip.Items[p].Visible = false;
					// Nur bei diesen beiden Sounds-Varentypen ist das Ziehen der Obj2D-BoxObjs möglich
					if(mGraphics.TheBoxObjs.Count == 1)
					{
						this.ContextMenuStrip.Items[menuItemVaria.Name].Visible = boxfirst.mFilterNumber == 81035;
						this.ContextMenuStrip.Items[menuItemSeparate.Name].Visible = boxfirst.mFilterNumber == 81034;
						this.ContextMenuStrip.Items[menuItemChangeText.Name].Visible = (boxfirst is Obj2DLabel);
						this.ContextMenuStrip.Items[menuItemCopyAttributes.Name].Visible = boxfirst != null;
					}
					else
					{
						this.ContextMenuStrip.Items[menuItemVaria.Name].Visible = false;
						this.ContextMenuStrip.Items[menuItemSeparate.Name].Visible = false;
						this.ContextMenuStrip.Items[menuItemChangeText.Name].Visible = false;
						this.ContextMenuStrip.Items[menuItemCopyAttributes.Name].Visible = false;
					}
				}
				ContextSounds();
			}
			catch(Exception e){ Globals.AddError(e);}
		}

		/// <summary>
		/// Gibt an, ob eine gültige Bilddatei im Clipboard vorhanden ist
		/// </summary>
		/// <returns></returns>
		private bool CheckClipBoardFile()
		{
			// Checks only the last three characters of the first dropped file, lowercased:
			// "Photo.PNG" passes, while ".jpeg" and ".ico" files do not.
			string tmp = Clipboard.GetFileDropList()[0];
			tmp = tmp.Substring(tmp.Length-3).ToLowerInvariant();
			return (tmp == "jpg" || tmp == "bmp" || tmp == "png" || tmp == "gif");
		}

		/// <summary>
		/// Überprüft die Extra 2D-Objekte daraufhin, ob
		/// eins der gesuchten Filternummer und Teilbild entspricht
		/// </summary>
		/// <param name="extObjs">Die zu überprüfende Objektliste</param>
		/// <param name="partialItem">Das gesuchte Teilbild</param>
		/// <param name="filterNumber">Die gesuchte Filternummer</param>
		/// <returns>
		/// 0 wenn nicht gefunden
		/// 1 wenn gefunden
		/// </returns>
		protected int FindExtraObj2D(Obj2DList extObjs, int partialItem, int filterNumber)
		{
			// Partial 0 matches an object with the filter in any partial; any other index
			// restricts the search to that partial. Returns 1 on the first match and 0 otherwise.
			if(partialItem != 0)
			{
				D2DPartialGraphics part = mGraphics[partialItem];
				foreach(Obj2D o in extObjs)
					if(o.partialGraphics == part && o.mFilterNumber == filterNumber)
						return 1;
			}
			else
			{
				foreach(Obj2D o in extObjs)
					if(o.mFilterNumber == filterNumber)
						return 1;
			}
			return 0;
		}

		private void contextMenuStrip_Measure_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Reloads the copy-attributes icon at the project's button size each time the menu
			// opens.
			menuItemCopyAttributes.Image = new Bitmap(
				new Bitmap(typeof(MDIParent), "Images.CopyAttributes.ico"), beaverMDI.mProject.defaultValues.ButtonSize);
		}

		private void menuItemCopyAttributes_Click(object sender, EventArgs e)
		{
			beaverMDI.mCommands.Add(new CmdCopyAttribute(this.beaverMDI,2));
		}
		#endregion		//Helper Subs
	}
}
