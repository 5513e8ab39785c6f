/*
 * Base window for the program's MDI child views. It holds per-view state: view info, tree ID,
 * storey, layer and building-section indices and flags, display mode and a pick parameter. It also
 * declares the many context-menu items and supplies default mouse, key and load handlers that
 * derived views can override. The parameterless constructor builds the designer controls, creates
 * a base command bound to this view and subscribes the handlers. Child_OnLoad then resolves mMdi
 * from MdiParent. Later handlers reach the main window through mMdi and beaverMDI. AddValsToList
 * fills a placeholder/value table for text objects from the project-info node of the project tree.
 */
using System.Windows.Forms;

namespace Beaver
{
	/// <summary>
	/// ChildViewBase merely provides a set of base values and actions.
	/// </summary>
	public partial class ChildViewBase : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		// current command
		internal Commands.CmdChildBase mCurrentCommand;

		// for picking
		protected bool mDraggingPossible;
		// flags for commands
		public bool TransStoreyAndBuildSec;

		// toolTipWindow
		internal System.Windows.Forms.Timer timerToolTip;

		/// <summary>
		/// Access to Print Manager Object.
		/// </summary>
		public Beaver.Common.PrintManager GetPrintManager()
		{
			// Returns the stored reference itself. Nothing in this class assigns mPrintData, so
			// the result stays null until something else sets the field.
			return this.mPrintData;
		}

		/// <summary>
		/// Constructor that skips InitializeComponent().
		/// </summary>
		public ChildViewBase(int t)
		{
		}

		/// <summary>
		/// Normal construction path. The int overload above runs none of these steps, so a view
		/// built that way has no designer controls, no handlers wired here and a null
		/// mCurrentCommand.
		/// </summary>
		public ChildViewBase()
		{
			// Must run first so the designer-created controls and menu items exist before any
			// handler that touches them can fire.
			InitializeComponent();
			// Gives every view built this way a non-null command bound to this form; the command
			// receives the view itself as its owner.
			mCurrentCommand = new Commands.CmdChildBase(this);
			// Only KeyDown, MouseDown, Load, MouseUp, KeyUp and Closed are subscribed here.
			// Child_OnMouseMove and Child_OnKeyPress below are not attached by this constructor.
			this.KeyDown += new KeyEventHandler(Child_OnKeyDown);
			this.MouseDown += new MouseEventHandler(Child_OnMouseDown);
			this.Load += new System.EventHandler(this.Child_OnLoad);
			this.MouseUp += new MouseEventHandler(Child_OnMouseUp);
			this.KeyUp += new KeyEventHandler(Child_OnKeyUp);
			this.Closed += new System.EventHandler(Child_OnClosed);
		}

		/// <summary>
		/// View option flags; these three start false, while mProjectVis has no initializer and so
		/// also starts false by default.
		/// </summary>
		public bool mShowCheckBox = false;
		public bool mbWireframeMode = false;
		public bool mProjectVis;
		public bool mLayerVis = false;
		/// <summary>
		/// Has no initializer, so it is null until some code assigns a collection.
		/// </summary>
		public BeaverDll.Common.intCollection mVisibleLayers;

		/// <summary>
		/// Backing field returned by GetPrintManager.
		/// </summary>
		protected Beaver.Common.PrintManager mPrintData;

		// tree structure to store and load the project
		protected MCppLink.NCTreeStructW mProjectTree;

		// contains persistency info bout this view (storeyname, postition, size, view caption, etc.)
		protected Beaver.Common.ViewInfo mViewInfo;
		/// <summary>
		/// Written only by SetViewCaption in the code shown; it is stored apart from the form's
		/// Text.
		/// </summary>
		protected string mSavedCaption;

		/// <summary>
		/// Starts as an empty string rather than null.
		/// </summary>
		protected string mTheIcon = "";

		// for selection of objects
		protected BeaverDll.eDisplayModes mDisplayMode = BeaverDll.eDisplayModes.FLAT_WIREFRAME;

		/// <summary>
		/// Created together with the form, so it is never null unless reassigned.
		/// </summary>
		protected BeaverDll.Common.PickParameter mRightPick = new BeaverDll.Common.PickParameter();

		//
		// hier folgen einige Felder für den Projektbaum:
		//
		public int mViewTreeID = -1;

		// some storey and building section stuff
		public short mlastStoreyIdx = -1;
		/// <summary>
		/// Like mlastStoreyIdx, these start at -1 before any index has been recorded.
		/// </summary>
		public short mlastBuildSecIdx = -1;
		public short mlastLayerIdx = -1;
		/// <summary>
		/// The three all* flags start true.
		/// </summary>
		public bool allStoreys = true;
		public bool allLayer = true;
		public bool allBuildSec = true;
		/// <summary>
		/// Private selection-kind flags; all three start false.
		/// </summary>
		private bool mOtherThenObj2Dselected = false;
		private bool mOnlyMeasureObj2Dselected = false;
		private bool mOnlyTextObj2Dselected = false;
		// Da die Tabellen verschiedener Ansichten irgendwann getrennt sein werden, 
		// benutzt jede Ansicht ihre eigene Layer-Tabelle
		public BeaverDll.Common.LayerCollection mLayerColl = new BeaverDll.Common.LayerCollection();

		// storeys ~ languages
		public BeaverDll.Common.StorCollection mStoreyColl;

		// Anzeigefilter
		public BeaverDll.Common.DisplayFilter mDisplayFilter;
		/// <summary>
		/// Starts true, and mViewNumber starts as an empty string rather than null.
		/// </summary>
		public bool mSaveViewOnClosing = true;
		public string mViewNumber = "";

		//kontextmenu für 3d sachen
		System.Windows.Forms.ContextMenuStrip contextMenuSelect;
		/// <summary>
		/// Items of the contextMenuSelect context menu. Their access varies: most are private to
		/// this class, some are protected for derived views and the mnu* ones are internal to the
		/// assembly.
		/// </summary>
		System.Windows.Forms.ToolStripMenuItem menuItemSelection;
		System.Windows.Forms.ToolStripMenuItem menuItemViewSettings;
		System.Windows.Forms.ToolStripMenuItem menuItemSelCopy;
		System.Windows.Forms.ToolStripMenuItem menuItemSelSave;
		System.Windows.Forms.ToolStripMenuItem menuItemSelShow;
		System.Windows.Forms.ToolStripMenuItem menuItemSelHide;
		System.Windows.Forms.ToolStripMenuItem menuItemCreateGroup;
		System.Windows.Forms.ToolStripMenuItem menuItemResolveGroup;
		System.Windows.Forms.ToolStripMenuItem menuItemToAssignBulidSec;
		System.Windows.Forms.ToolStripMenuItem menuItemToAssignLayer;
		System.Windows.Forms.ToolStripMenuItem menuItemSelDelete;
		System.Windows.Forms.ToolStripMenuItem menuItemSelShowAll;
		System.Windows.Forms.ToolStripMenuItem menuItemSelMeas;
		System.Windows.Forms.ToolStripMenuItem menuItemSelMaterial;
		System.Windows.Forms.ToolStripMenuItem menuItemSelMove;
		System.Windows.Forms.ToolStripMenuItem menuItemSelEditProperties;
		System.Windows.Forms.ToolStripMenuItem menuItemConflateRoofs;
		System.Windows.Forms.ToolStripMenuItem menuItemRoofSection;
		System.Windows.Forms.ToolStripMenuItem menuItemModifyfindEavesPoint;
		System.Windows.Forms.ToolStripMenuItem menuItemView;
		System.Windows.Forms.ToolStripMenuItem menuItemBackColor;
		System.Windows.Forms.ToolStripMenuItem menuItemSurface;
		System.Windows.Forms.ToolStripMenuItem menuItemToAssignWallLayer;
		System.Windows.Forms.ToolStripMenuItem menuItemToAssignLayer1;

		System.Windows.Forms.ToolStripMenuItem menuItemSetARF;

		/// <summary>
		/// This member is a separator, not a clickable item, unlike the ToolStripMenuItem fields
		/// around it.
		/// </summary>
		System.Windows.Forms.ToolStripSeparator menuItemSelReturn0;

		System.Windows.Forms.ToolStripMenuItem menuItemSelReturn;

		System.Windows.Forms.ToolStripMenuItem menuItemSelCopyGlobal;
        System.Windows.Forms.ToolStripMenuItem menuItemSelCopyPlanePlane;
        System.Windows.Forms.ToolStripMenuItem texturUndKantenToolStripMenuItem;

        System.Windows.Forms.ToolStripMenuItem menuItemRoofSectionDrawing2D;
        System.Windows.Forms.ToolStripMenuItem menuItemRoofSectionDrawing3D;
        ToolStripMenuItem menuItemWindowSettings;
		
		System.Windows.Forms.ToolStripMenuItem menuItemMovePaper;
		/// <summary>
		/// Protected so derived views can reach them. SetMenuPageBorder, SetMenuTitleBlock and
		/// SetMenuLayout below set their Checked state, and Child_OnLoad sets menuItemPageBorder's.
		/// </summary>
		protected System.Windows.Forms.ToolStripMenuItem menuItemPageBorder;
		protected System.Windows.Forms.ToolStripMenuItem menuItemTitleBlock;
		protected System.Windows.Forms.ToolStripMenuItem menuItemLayout;
		private ToolStripMenuItem menuItemSave3DAsBmp;

		ToolStripMenuItem menuItemPrintView;
		ToolStripMenuItem menuItemSurfaceAddPoint;
		ToolStripMenuItem menuItemSurfaceMovePoint;
		ToolStripMenuItem menuItemGridTile;

		/// <summary>
		/// Protected items that derived views can toggle or handle.
		/// </summary>
		protected ToolStripMenuItem menuItemShowCoordinateSystem;
		protected ToolStripMenuItem menuItemInnerWallView;

		/// <summary>
		/// Internal items, reachable from other classes in the assembly such as command objects.
		/// </summary>
		internal ToolStripMenuItem mnuInsElement2D;
		internal ToolStripMenuItem mnuInsImage;
		internal ToolStripMenuItem mnuInsDrawing;
		internal ToolStripMenuItem mnuActDrawing;
		internal ToolStripMenuItem mnuMovDrawing;
		internal ToolStripMenuItem mnuScaDrawing;
		internal ToolStripMenuItem mnuMovTitleBlock;
		internal ToolStripMenuItem mnuMovBattenInfo;
		internal ToolStripMenuItem mnuDelDrawing;
		internal ToolStripMenuItem mnuDrawFormat2D;
		ToolStripMenuItem menuItemSurfaceMoveEdge;
		ToolStripMenuItem menuItemSetFile;
		ToolStripMenuItem menuItemRemoveFile;
		internal ToolStripMenuItem mnuCreDetail;
		internal ToolStripMenuItem mnuRotDrawing;
		ToolStripMenuItem menuItemHideBuildSection;
		internal ToolStripMenuItem mnuMovPaper;

		ToolStripMenuItem menuItemMoveRoofEdgePart;
		ToolStripMenuItem menuAddPartRoofToRoof;
		ToolStripMenuItem menuItemInsertElem;
		ToolStripMenuItem menuChangeRoofConstruction;
		internal ToolStripMenuItem mnuMovBattenInfoOnOff;
		ToolStripMenuItem menuItemChangeRoofSection;
		ToolStripMenuItem menuItemDormerModify;
		ToolStripMenuItem menuItemAddToRoof;
		ToolStripMenuItem menuItemEavePurlin;
		ToolStripMenuItem menuItemMiddlePurlin;
		ToolStripMenuItem menuItemSpar;
		ToolStripMenuItem menuItemChangeGroupName;

		/// <summary>
		/// Attribute-related items, together with the menuAttribute* entries that follow.
		/// </summary>
		ToolStripMenuItem tsmiAttrib;
		ToolStripMenuItem menuAttributeSetChange;
		ToolStripMenuItem menuAttributeGroupSetChange;
		ToolStripMenuItem menuAttributesDel;
        ToolStripMenuItem menuItemOpenInNewWindow;
		ToolStripMenuItem menuItemCopyAttributes;
		ToolStripMenuItem menuItemWallValues;
		ToolStripMenuItem menuItemFaceObj;
		ToolStripMenuItem menuItemScalFaceObj;
		internal ToolStripMenuItem mnuShowPlanActive;
		internal ToolStripMenuItem menuItemCreateDrilling;
		internal ToolStripMenuItem mnu2dLayerAdmin;
		ToolStripMenuItem menuItemSelByAttrib;
		ToolStripMenuItem menuItemCopyView;
        ToolStripMenuItem mnuObjectlevelToFront;
        ToolStripMenuItem mnuObjectlevelToBack;
        ToolStripMenuItem menuItemConvertFaceObj;
        ToolStripMenuItem menuItem3DObjectDissolve;
        ToolStripMenuItem menuItemScalFaceObjRefLen;
		ToolStripMenuItem menuItemSaveAsTimConSys;

		/// <summary>
		/// Set by Child_OnLoad from MdiParent when still null. Handlers such as Child_OnMouseUp and
		/// Child_OnKeyUp read it, so it must be resolved before they run.
		/// </summary>
		public MDIParent mMdi;

		/// <summary>
		/// Stores nothing in this view. Both accessors go straight to beaverMDI's model cache
		/// parameter, so beaverMDI and its D3DModelCache must exist when this is used.
		/// </summary>
		public BeaverDll.ePickResults pickResultTyp
		{
			get
			{
				// Reads the value held on the cache's parameter object.
				return beaverMDI.D3DModelCache.mParameter.mPickResultTyp;
			}
			set
			{
				// Writes the new value onto the same parameter object.
				beaverMDI.D3DModelCache.mParameter.mPickResultTyp = value;
			}
		}

		/// <summary>
		/// Read-only access to mProjectTree; nothing in this class assigns that field.
		/// </summary>
		internal MCppLink.NCTreeStructW NcTree
		{
			get
			{
				return mProjectTree;
			}
		}


		//--------------Accessors on Treeview--------------

		/// <summary>
		/// Set ViewTreeID
		/// </summary>
		public void SetViewTreeID(int viewTreeID)
		{
			// Stored without checks; the field starts at -1.
			mViewTreeID = viewTreeID;
		}

		/// <summary>
		/// Get ViewTreeID
		/// </summary>
		public int GetViewTreeID()
		{
			// Returns -1 until SetViewTreeID or a direct write changes the field.
			return mViewTreeID;
		}

		//------------Accessors on window settings-----------

		/// <summary>
		/// Megic center setter where all alements of mVieInfo have to be set
		/// </summary>
		public void SetViewInfo(string IconFileName, int MachineNumber, string ViewCaption)
		{
			// Replaces mViewInfo with a new instance, dropping any window location or size stored
			// earlier. Call this before SetViewInfoWin, not after.
			mViewInfo = new Beaver.Common.ViewInfo(IconFileName, MachineNumber, ViewCaption);
		}

		/// <summary>
		/// Public accessor on ViewInfo-instance.
		/// </summary>
		public Beaver.Common.ViewInfo SetViefInfo
		{
			// Despite its name, this property has both a getter and a setter for the same field.
			get
			{
				return mViewInfo;
			}
			set
			{
				// Swaps in the caller's instance. Later SetViewInfoWin calls write into that
				// instance.
				mViewInfo = value;
			}
		}

		/// <summary>
		/// Only stores the caption; the form's Text is not changed here.
		/// </summary>
		public void SetViewCaption(string savedCaption)
		{
			mSavedCaption = savedCaption;
		}

		public void SetViewInfoWin(System.Drawing.Point WinLocation, System.Drawing.Size WinSize)
		{
			// Writes into the current mViewInfo, so SetViewInfo or the SetViefInfo setter must
			// have run first. A later SetViewInfo call discards these two values.
			mViewInfo.winLocation = WinLocation;
			mViewInfo.winSize = WinSize;
		}

		/// <summary>
		/// Read-only access to the same field that SetViefInfo exposes.
		/// </summary>
		public Beaver.Common.ViewInfo viewInfo
		{
			get
			{
				return mViewInfo;
			}
		}

		//------------Save standard if it's wanted-----------

		/// <summary>
		/// Bringt die Childwindows am Anfang immer maximiert.
		/// </summary>
		public void SetSavedSizeAndPosition()
		{
			// Only maximizes the window; it reads no stored location or size from mViewInfo.
			this.WindowState = FormWindowState.Maximized;
		}

		//--------------Tool Attributes--------------

		public virtual int PartialItem
		{
			// The base getter always returns 0 and the setter discards the value. The property is
			// virtual so a derived view can supply real behaviour.
			get
			{
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// Base result is null. Callers must handle null unless the view overrides this.
		/// </summary>
		public virtual BeaverDll.Common.VecXY GetViewPoint()
		{
			return null;
		}

		/// <summary>
		/// Base result is null as well.
		/// </summary>
		public virtual BeaverDll.View2D.CaptionSettings CaptionSettings
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Appends one [placeholder, value] pair for each project-info key that occurs in the text
		/// object's tag as "$" followed by the key. For example, a tag containing "$" +
		/// mprojectname adds {"$" + mprojectname, that attribute's cVal}. Pairs are appended in the
		/// fixed check order below, not in the order they occur in the tag. Pairs already in the
		/// list are not removed or merged.
		/// </summary>
		protected void AddValsToList(ref System.Collections.Generic.List<System.Collections.Generic.List<string>> List, BeaverDll.View2D.Obj2DTextMM tbxMM)
		{
			try
			{
				// A text object without a tag adds nothing and returns before the tree is touched.
				if (((BeaverDll.View2D.Obj2D)tbxMM).mTag == null)
					return;
				string tag = ((BeaverDll.View2D.Obj2D)tbxMM).mTag.ToString();
				// Makes the project-info node current before the NODE_AttribGet calls below. The
				// tree is left on that node when the method returns.
				beaverMDI.NcTree.NODE_SetAsCurrent((int)Beaver.Tree.eTreeType.PROJECT_INFO);
				// Each check is a plain substring test. A placeholder that occurs several times in
				// the tag still yields only one pair.
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojectname))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojectname, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojectname)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojectzusatz))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojectzusatz, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojectzusatz)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojectstrasse))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojectstrasse, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojectstrasse)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojecthnr))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojecthnr, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojecthnr)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojectplz))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojectplz, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojectplz)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojectort))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojectort, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojectort)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojecttel))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojecttel, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojecttel)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojectfax))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojectfax, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojectfax)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojectmail))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojectmail, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojectmail)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojectland))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojectland, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojectland)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mprojectremark))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mprojectremark, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mprojectremark)) });
				}
				// The same pattern repeats for the mbld* keys.
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldadresses))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldadresses, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldadresses)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldname))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldname, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldname)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldnname))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldnname, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldnname)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldzusatz))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldzusatz, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldzusatz)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldstrasse))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldstrasse, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldstrasse)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldhnr))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldhnr, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldhnr)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldplz))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldplz, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldplz)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldort))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldort, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldort)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldtel))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldtel, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldtel)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldfax))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldfax, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldfax)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldmail))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldmail, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldmail)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldland))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldland, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldland)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mbldremark))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mbldremark, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mbldremark)) });
				}
				// And again for the mflt* keys.
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltadresses))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltadresses, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltadresses)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltname))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltname, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltname)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltnname))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltnname, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltnname)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltzusatz))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltzusatz, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltzusatz)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltstrasse))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltstrasse, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltstrasse)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mflthnr))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mflthnr, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mflthnr)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltplz))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltplz, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltplz)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltort))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltort, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltort)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mflttel))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mflttel, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mflttel)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltfax))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltfax, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltfax)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltmail))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltmail, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltmail)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltland))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltland, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltland)) });
				}
				if (tag.Contains("$" + BeaverDll.Common.ProjectInfoData.mfltremark))
				{
					List.Add(new System.Collections.Generic.List<string>() { "$" + BeaverDll.Common.ProjectInfoData.mfltremark, getValFromAttribute(beaverMDI.NcTree.NODE_AttribGet(BeaverDll.Common.ProjectInfoData.mfltremark)) });
				}
			}
			catch (System.Exception ex)
			{
				// Any exception is logged and swallowed. Pairs added before the failure stay in
				// the list.
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Turns a missing attribute into an empty replacement string instead of letting a null
		/// reach the list.
		/// </summary>
		private string getValFromAttribute(MCppLink.AttributeW attr)
		{
			if (attr == null)
				return "";
			else
				return attr.cVal;
		}

		/// <summary>
		/// Sets the menu check and, when beaverMDI exists, also the project's default and the main
		/// window's button state, so all three agree. Without beaverMDI only the menu item changes.
		/// </summary>
		protected virtual void SetMenuPageBorder(bool check)
		{
			menuItemPageBorder.Checked = check;
			if (beaverMDI != null)
			{
				beaverMDI.project.defaultValues.mPageBorder = check;
				beaverMDI.setCheckedBtnBlattrand = check;
			}
		}
		/// <summary>
		/// Same three-way update for the title block.
		/// </summary>
		protected virtual void SetMenuTitleBlock(bool check)
		{
			menuItemTitleBlock.Checked = check;
			if (beaverMDI != null)
			{
				beaverMDI.project.defaultValues.mTitleBlock = check;
				beaverMDI.setCheckedBtnSchriftfeld = check;
			}
		}
		/// <summary>
		/// Same three-way update for the layout view.
		/// </summary>
		protected virtual void SetMenuLayout(bool check)
		{
			menuItemLayout.Checked = check;
			if (beaverMDI != null)
			{
				beaverMDI.project.defaultValues.mLayoutView = check;
				beaverMDI.setCheckedBtnLayout = check;
			}
		}

		/// <summary>
		/// Empty base hook, virtual for derived views.
		/// </summary>
		protected virtual void SetProjectGraphicPosition(BeaverDll.Common.VecXY p)
		{
		}

		/// <summary>
		/// Empty base repaint; a view that draws has to override it.
		/// </summary>
		protected virtual void Repaint(bool RefreshBuffer)
		{
		}

		/// <summary>
		/// Empty partial-repaint hook, virtual like the one above.
		/// </summary>
		protected virtual void Repaint(bool RefreshBuffer, BeaverDll.View2D.D2DPartialGraphics partial)
		{

		}

		/// <summary>
		/// Resolves mMdi from MdiParent when it is unset. With no MDI parent the method returns
		/// early, leaving ShowIcon and the page-border check unchanged.
		/// </summary>
		protected virtual void Child_OnLoad(object sender, System.EventArgs e)
		{
			if (mMdi == null)
			{
				mMdi = (MDIParent)MdiParent;
				if (mMdi == null)
					return;
			}
			// Hides the caption icon when the form has none.
			if (Icon == null)
				ShowIcon = false;

			// Copies the project default into the menu check only. Unlike SetMenuPageBorder, it
			// does not write anything back to the main window.
			menuItemPageBorder.Checked = mMdi.project.defaultValues.mPageBorder;
		}

		/// <summary>
		/// A right-click with context menus enabled activates the menu items when the model cache's
		/// box collection is non-empty or no command is running. Deleting 2D elements suppresses
		/// this.
		/// </summary>
		public virtual void Child_OnMouseDown(object sender, MouseEventArgs e)
		{
			if (MDIParent.WithContextMenu && e.Button == MouseButtons.Right)
			{
				if (beaverMDI.D3DModelCache.boxCollection.Count != 0 || beaverMDI.currentCommand == null)
				{
					if (!(beaverMDI.currentCommand is Beaver.Commands.Delete.CmdDelete2DElements))
						ActivateContextMenuItems();
				}
			}
			// Runs for every button. If the main window's active child has no parent, this view
			// becomes the active child and is told it was activated. beaverMDI.ActiveChild must be
			// non-null here.
			if (beaverMDI.ActiveChild.Parent == null)
			{
				beaverMDI.ActiveChild = this;
				beaverMDI.ActiveChildViewBase.ChildViewBase_Activated(true);
			}
		}

		/// <summary>
		/// While the view is being dragged, the context menu is detached and nothing else happens.
		/// </summary>
		protected virtual void Child_OnMouseUp(object sender, MouseEventArgs e)
		{
			if (IsBeingDragged)
			{
				this.ContextMenuStrip = null;
				return;
			}

			// Zooms back only on a left release while a command runs with rectangle picking. This
			// uses both beaverMDI and mMdi, so both must be set.
			if (beaverMDI.currentCommand != null && e.Button == MouseButtons.Left && mMdi.D3DModelCache.mParameter.mPickTyp == BeaverDll.ePickTypes.RECTANGLE)
				ZoomBack();
		}

		/// <summary>
		/// Empty hook; the constructor does not subscribe it to MouseMove.
		/// </summary>
		protected virtual void Child_OnMouseMove(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Empty hook; the constructor does not subscribe it to KeyPress either.
		/// </summary>
		protected virtual void Child_OnKeyPress(object sender, KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// Releasing Space zooms up only while a command runs whose mZoomUpAllowed flag is set.
		/// Reads mMdi, which Child_OnLoad sets.
		/// </summary>
		protected virtual void Child_OnKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space && mMdi.currentCommand != null && mMdi.currentCommand.mZoomUpAllowed)
				ZoomUp();
		}

		/// <summary>
		/// Empty base handler, virtual so derived views can override it.
		/// </summary>
		protected virtual void ChildView3D_MdiChildActivate(object sender, System.EventArgs e)
		{

		}
	}
}
