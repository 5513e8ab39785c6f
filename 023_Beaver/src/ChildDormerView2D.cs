/*
 * Draws a dormer as a printable 2D sheet with up to five partial views held in fixed mGraphics
 * slots: 0 front, 1 top, 2 left side, 3 right side, 4 ground top view. CreateLayout fills the
 * slots. RefreshSolidModel then runs CoordinateLayoutCreating, which merges the user's display
 * filters into mLayerFilter and mSideViewFilter and computes the front view first, so the top and
 * side views can reuse its scale and centre. AutomaticDormerMeasure87 then adds measurement
 * chains, height quotas, angle marks and texts to theAutoMeasureObjs. Measure-chain settings come
 * from XML files or base64 tree attributes, and SaveViewToTree writes them back.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;
using BeaverMultiButton;
using Beaver.Common;
using Beaver.Forms.Defaults;
using Beaver.Forms.Generell;
using DevComponents.DotNetBar;
using DoubleEdit;
using MaterialDlg;
using MCppLink;
using Beaver.DormerSectionDrawing2D;
using WW;
using BeaverDll.View3D.XModel;
#endregion

namespace Beaver
{
	/// <summary>
	/// Summary description for ChildDormerView2D.
	/// </summary>
	public class ChildDormerView2D : ChildView2D
	{
		#region Member attribute variable

		/// <summary>
		/// Die Ausdehnungen und Eigenschaften, sichtbaren Ansichten des Dachaufbaues.
		/// </summary>
		public ViewPropertieDormer mDormerViewProps;

		//local cache
		protected VecXYZ        mOrigin;

		/// <summary>
		/// Measure Data for actual Layer - Initialized during Phase 1 and use to access Measures during Phase 2.
		/// </summary>
		protected WallMeasure   mDormerMeasure;

		//Timberinformations
		protected TimberInfoCollection      mInfoCol;

		//Timberinformations
		protected TimberInfoCollection		mAddedInfoCol;

		//TextMeldung
		protected string		res;

		/// The partialmatrix from the front.
		public Matrix43            mMatPartialView;

		/// <summary>
		/// Layout partial returned by GetProjectLayout in CoordinateLayoutCreating; the vertical
		/// and top measurement chains are attached to it, and its transform feeds mMatPartialView.
		/// </summary>
		public D2DPartialGraphics  mGraphic;

		public Obj2DMeasurementChain mRightVerticalMeasureChain;
		/// <summary>
		/// Built by CreateTopMeasureChain and only arranged and added to the auto-measure objects
		/// by ArrangeTopMeasureChains, so the two must run in that order.
		/// </summary>
		public Obj2DMeasurementChain mTopMeasureChain;
		/// <summary>
		/// PlaceStudValues declares a local of the same name, so that method leaves this field
		/// untouched.
		/// </summary>
		public Obj2DTextMM  mPlaceStudValues;

		//ID-collection of selected ShellIDs
		public intCollection  mIncludeIDs;
		/// <summary>
		/// Filled by GetLayerIds from SetViewProps with the dormer's client nodes that pass
		/// RemoveNoLayerIDs; CalcAddedStudValues indexes it with actDormerAddLayerNumber - 1.
		/// </summary>
		protected intCollection mLayerIDs;

		/// <summary>
		/// Reset to a new empty list each time SetViewProps runs.
		/// </summary>
		protected List<int> mValidLayerIDs;

		//IDs of timber, for wich ValidFiltering is to be executed
		internal longCollectionW mValidIDs;
		/// <summary>
		/// When non-null, each partial projects these IDs a second time, stamps wallLayerNumber -1
		/// on the resulting objects and appends them; SaveViewToTree stores them as the ';'-joined
		/// ValIds2 attribute.
		/// </summary>
		public longCollectionW mValidIDs2;
		/// <summary>
		/// Tree IDs under the dormer's 80001 ancestor with machine number 80400 or 80410 to 80415,
		/// rebuilt in CoordinateLayoutCreating before the ground top view, which draws only these.
		/// </summary>
		public longCollectionW mStoreyCreaseIds;

		//wenn nur die Auswahlstiele in der entsprechenden Ansicht erwünscht sind
		public bool mOnlySelectionTimbers;

		//Filters
		internal DisplayFilter mCrossWallsFilter;
		/// <summary>
		/// Built by InitSideViewFilter, then replaced by a clone of mLayerFilter in
		/// CoordinateLayoutCreating; the top and side partials and the left-side measuring prefer
		/// it over mLayerFilter.
		/// </summary>
		internal DisplayFilter mSideViewFilter;

		public MButton MultiBtnAuxLineOnOff;

		bool mShowMeasureDlg;

		//neuer Veraenderungsdialog, da wir nur fuer das Hinzufuegen der Stueckliste diese Einstellungen brauchen.
		public FreeMeasureSettingsDlg mMeasureSetting;

		/// <summary>
		/// Reset to null at each AutomaticDormerMeasure87 run, then set from the dormer measure's
		/// layer points when they exist.
		/// </summary>
		protected LineXY mLayerLineGround;
		protected LineXY mLayerLineBase;
		protected LineXY mLayerLineGroundBase;

		/// <summary>
		/// Designer container; Dispose releases it only when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion


		/// <summary>
		/// These chain lists are cleared at the start of each AutomaticDormerMeasure87 run;
		/// vertical chains are collected in mVerticalMeasureChain, and bund chains are not added to
		/// the auto-measure objects directly.
		/// </summary>
		public List<Obj2DMeasurementChain> mGroundMeasureChain = new List<Obj2DMeasurementChain>();
		public List<Obj2DMeasurementChain> mAddGroundMeasureChain = new List<Obj2DMeasurementChain>();
		public List<Obj2DMeasurementChain> mVerticalMeasureChain = new List<Obj2DMeasurementChain>();
		public List<Obj2DMeasurementChain> mAddVerticalMeasureChain = new List<Obj2DMeasurementChain>();
		/// <summary>
		/// MeasureOnVertical and the vertical point getters read this list and move the start of
		/// its first chain whose start Y differs from mViewBottom down to mViewBottom.
		/// </summary>
		public List<Obj2DMeasurementChain> mVerticalSideMeasureChain = new List<Obj2DMeasurementChain>();
		/// <summary>
		/// Per-chain settings read as mDatas[row, column] booleans with one distance per row in
		/// mDistances; loaded in the constructor or by SetMeasureChainDatasFromString and saved as
		/// the MeasureDatas attribute.
		/// </summary>
		protected MeasureChainData mDatas;
		protected MeasureChainName mNames;
		public List<Obj2DMeasurementChain> mWindowGroundMeasureChainList = new List<Obj2DMeasurementChain>();
		public string dot = " ‡";
		/// <summary>
		/// Tree ID of the dormer node and the start of most tree queries here; Child_OnLoad may
		/// replace it with its 80201 ancestor.
		/// </summary>
		public int mDormerID = -1;
		/// <summary>
		/// Layer ID used for the reference plane, the placing parent and the measure infos;
		/// GetFrontPlane returns null while it is zero or below.
		/// </summary>
		protected int mActiveDormerLayerID;
		/// <summary>
		/// When positive, AddFrontViewPartial removes the object with this tree ID from the front
		/// view once and resets the field to -1.
		/// </summary>
		protected int mSymbolID = -1;

		#region Constructors

		/// <summary>
		/// Applies the form's designer resources; the constructor calls it before any other setup.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildDormerView2D));
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "ChildDormerView2D";
			this.ResumeLayout(false);
		}


		/// <summary>
		/// Stores the dormer ID, creates empty ID collections and default view properties, and
		/// loads the measure-chain settings and names from two XML files.
		/// </summary>
		public ChildDormerView2D(int dormerID, bool wasSavedView )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			mDormerID            = dormerID;

			mIncludeIDs = new intCollection();
			mLayerIDs = new intCollection();
			// Views start from the outside; ComputeViusalAngles adds 180 degrees only when this is
			// true.
			mViewInside = false;

			mDormerViewProps = new ViewPropertieDormer(true, "ViewPropertieDormer");
			MeasureChainData md= new MeasureChainData();
			MeasureChainName mn= new MeasureChainName();
			// Shared by both reads so the finally block can close whichever stream is still open
			// after an exception.
			FileStream fs = null;

			try
			{
				// Both paths come from the same index 5 lookup on each settings type.
				string pathData  = MeasureChainData.GetXmlFilePath(5);
				string pathNames = MeasureChainName.GetXmlFilePath(5);
				// Both files must exist; if either is missing, both fields are set to their type
				// defaults and the constructor returns, and the finally block finds fs still null.
				if (!(File.Exists(pathData) && File.Exists(pathNames)))
				{
					mDatas = default(MeasureChainData);
					mNames = default(MeasureChainName);
					return;
				}

				XmlSerializer d = new XmlSerializer(typeof(MeasureChainData));
				fs = new FileStream(pathData, FileMode.Open);
				md = (MeasureChainData)d.Deserialize(XmlReader.Create(fs));
				// Closes the first stream before fs is reused; the finally block closes the second
				// one.
				fs.Close();

				XmlSerializer n = new XmlSerializer(typeof(MeasureChainName));
				fs = new FileStream(pathNames, FileMode.Open);
				mn = (MeasureChainName)n.Deserialize(XmlReader.Create(fs));

				// The fields are assigned only after both files deserialize, so an exception in
				// either read leaves both at their prior values and is logged.
				mDatas = md;
				mNames = mn;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}
		}

		public virtual void mButtonMeasure_Click(object sender, EventArgs e)
		{
			// The dialog edits the current view properties; its result replaces mDormerViewProps
			// only when it was not cancelled.
			using (DormerMeasureSettings dms = new DormerMeasureSettings(beaverMDI, mDormerViewProps, false))
			{
				dms.ShowDialog();

				if (dms.canceled == false)
				{
					mDormerViewProps = dms.GetViewProperties;
					// The manual-scale flag and value go to the print manager, so printing uses
					// the same scale that AddFrontViewPartial picks from these properties.
					printManager.mManSet = mDormerViewProps.mSetMeasure;
					printManager.mManSetWert = mDormerViewProps.mValMeasure;

					//Grafiken wieder aufbauen lassen.
					RefreshLayout( true );
				}
			}
		}
		#endregion

		#region Cleanup

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components stays null when the designer created no components, so it is checked
				// before disposing.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Overrides


		/// <summary>
		/// Sets mVisualAngles from the dormer node's world matrix: the local X axis is mapped to
		/// world space and its heading becomes the Z rotation, turned by 180 degrees for the inside
		/// view. Example: an X axis mapped to (0,1,0) gives atan2(1,0) = 90 degrees, inside 270. On
		/// any early return the previous mVisualAngles stays in place.
		/// </summary>
		protected virtual void ComputeViusalAngles()
		{
			try
			{
				if (beaverMDI == null) return;
				// NODE_SetAsCurrent must succeed before the tree's node queries refer to this
				// dormer.
				if (beaverMDI.NcTree.NODE_SetAsCurrent(mDormerID) == false) return;

				//Matrix for current wall
				Matrix43 mat = new Matrix43(beaverMDI.NcTree.NODE_GetMatrix(mDormerID));
				if (mat == null) return;

				//x-Axis of wall in world coord.
				VecXYZ lenV = mat.MultNormal(new VecXYZ(1, 0, 0));
				// An axis shorter than 1e-6 has no usable direction, so the angles are left
				// unchanged.
				if (lenV.Length() < 0.000001) return;

				//yAngle for wall direction
				double yAngle = Math.Atan2(lenV.Y, lenV.X) * 180.0 / Math.PI;
				if (mViewInside) yAngle += 180.0;
	
				//VisuAngles
				mVisualAngles = new VisualAngles(0, yAngle);
				mVisualAngles.viewTyp = eViewTypes.eDormer;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Returns a copy so callers cannot move the cached mOrigin.
		/// </summary>
		protected VecXYZ ComputeCutHOrigin()
		{
			return new VecXYZ(mOrigin.X, mOrigin.Y, mOrigin.Z);
		}

		/// <summary>
		/// Moves mOrigin by dDist along the direction rotZ + 90 degrees and drops Z. Outside, rotZ
		/// 0 gives alpha 90 degrees and dDist -0.1, so the result is (X, Y - 0.1, 0). Inside, alpha
		/// turns by -180 degrees and dDist gains the node's WY parameter times 0.01; WY 20 gives
		/// dDist 0.1 along -90 degrees, again (X, Y - 0.1, 0).
		/// </summary>
		protected VecXYZ ComputeFrontOrigin(VisualAngles va)
		{
			double dAlpha = va.rotZ + 90.0;
			double dDist  = -0.1;
			if (mViewInside == true)
			{
				dAlpha -= 180;
				// WY is scaled by 0.01 before it is added to the offset.
				dDist += mProjectTree.NODE_ParameterGet(mDormerID,"WY") * 0.01;
			}
			dAlpha *= Math.PI / 180.0;
			return new VecXYZ(mOrigin.X + Math.Cos(dAlpha) * dDist, mOrigin.Y + Math.Sin(dAlpha) * dDist,0);
		}

		/// <summary>
		/// Switches between outside and inside view: makes this window active, stores the side both
		/// locally and in the project defaults, recomputes the angles and pushes them into each
		/// shown partial slot before a non-forced RefreshLayout.
		/// </summary>
		protected override void SetWallViewSide(bool inside)
		{
			try
			{
				if (mMdi.ActiveChild.Text != this.Text) mMdi.ActiveChild = this;
				mViewInside = beaverMDI.mProject.defaultValues.mWallViewInside = inside;

				ComputeViusalAngles();

				mGraphics[0].mViewAngles = mVisualAngles;
				if (mDormerViewProps.showTopView)
				{
					// Slot angles relative to the front rotation: the top view is tilted 90
					// degrees at the same rotation, the left side uses rotZ + 90 and the right
					// side rotZ - 90; the ground view keeps a fixed (90, 0) on either side.
					mGraphics[1].mViewAngles = new VisualAngles(90,mVisualAngles.rotZ,eViewTypes.eDormer);
				}
				if (mDormerViewProps.showSideLeftView)
				{
					mGraphics[2].mViewAngles = new VisualAngles(0, mVisualAngles.rotZ + 90,eViewTypes.eDormer);
				}
				if (mDormerViewProps.showSideRightView)
				{
					mGraphics[3].mViewAngles = new VisualAngles(0, mVisualAngles.rotZ - 90,eViewTypes.eDormer);
				}
				if (mDormerViewProps.showGroundView)
				{
					mGraphics[4].mViewAngles = new VisualAngles(90, 0,eViewTypes.eDormer);
				}
				RefreshLayout(false);
			}
			catch (Exception y)
			{
				Globals.AddError(y);
			}
		}



		#endregion

		/// <summary>
		/// Get the name of the active view, normally a translated name
		/// of the viewTyp
		/// </summary>
		public override string componentName
		{
			// Project component name followed by the dormer node's name when that node can be made
			// current; an empty string when there is no MDI parent or any call throws.
			get
			{
				try
				{
					MDIParent mdi = beaverMDI;
					if (mdi == null) return "";

					string sName = mdi.project.GetCurrentComponentName();
					if (mdi.NcTree.NODE_SetAsCurrent(activeDormerID))
					{
						sName = sName + " " + mdi.NcTree.NODE_GetName();
					}
					return sName;
				}
				catch
				{
					return "";
				}
			}
		}

		/// <summary>
		/// The reference plane of the active dormer layer.
		/// </summary>
		public override EqPlane referencePlane
		{
			get
			{
				return GetFrontPlane(mActiveDormerLayerID);
			}
		}

		public override int currentWallLayer
		{
			get
			{
				// actDormerLayerNumber returns -1, so callers of currentWallLayer get -1.
				return actDormerLayerNumber;
			}
		}

		public override int currentPlacingParentID
		{
			get
			{
				return mActiveDormerLayerID;
			}
		}

		/// <summary>
		/// Fixed at -1 and the setter discards values; because of this the layerNum &gt; 0 checks
		/// in the vertical chain code never read the Enlarge attribute values.
		/// </summary>
		public int actDormerLayerNumber
		{
			get
			{
				return -1;
			}
			set
			{
			}
		}

		/// <summary>
		/// Fixed at 0 with a discarding setter, so the added-layer branch in
		/// AutomaticDormerMeasure87, which needs a value above 0, does not run.
		/// </summary>
		public int actDormerAddLayerNumber
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public int activeDormerID
		{
			get
			{
				return mDormerID;
			}
		}

		#region Overrides

		/// <summary>
		///Overrides Child.Child_OnLoad(..).
		/// Is used to load currentView in mode mVeditMode.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void Child_OnLoad(object sender, EventArgs e)
		{
			try
			{
				if (beaverMDI == null)
				{
					return;
				}
				// mVisualAngles is marked as a dormer view before the angles are recomputed below.
				mVisualAngles.viewTyp = eViewTypes.eDormer;

				if (beaverMDI != null)
				{
					// The title block check runs with the current inside or outside side.
					this.beaverMDI.check2DTitleBlock(mViewInside);

					if (beaverMDI.NcTree.NODE_SetAsCurrent(mDormerID))
					{
						// When the stored node is not itself an 80201 node, the nearest 80201
						// ancestor is searched and, if found and made current, adopted as
						// mDormerID for everything that follows.
						if( beaverMDI.NcTree.NODE_GetMachineNumber() != 80201 )
						{
							int idxParent = TreeCNC.FindParent( beaverMDI.NcTree, mDormerID, 80201);
							if(idxParent >= 0)
							{
								// A failed switch to the ancestor aborts loading entirely,
								// skipping Child_OnLoadBase2D and the icon.
								if( beaverMDI.NcTree.NODE_SetAsCurrent(idxParent) == false)
									return;
								beaverMDI.NcTree.NODE_GetWallLayerNumber();

								mDormerID = idxParent;
							}
						}

						// The angles must exist before the view properties load, because
						// LoadViewFromTreeBasics receives them.
						ComputeViusalAngles();
					
						// A view without a tree node gets default properties from an empty string;
						// a saved view is restored from its node.
						if (mViewTreeID <= 0)
							SetViewProps("");
						else
							LoadViewFromTreeBasics(beaverMDI, false, mVisualAngles, mDormerID);
					}

					Child_OnLoadBase2D();
					SetViewIcon();
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Serializes the settings to XML in memory and returns the bytes as base64 for storage in
		/// a tree attribute; returns an empty string on any error. SetMeasureChainDatasFromString
		/// performs the reverse step.
		/// </summary>
		private string SerializeMeasureChainDatas(MeasureChainData mcd)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(MeasureChainData));
				MemoryStream ms = new MemoryStream();
				// Save the Object into the File
				serializer.Serialize(ms, mcd);

				// Go to the start of the stream
				ms.Seek(0, SeekOrigin.Begin);

				// Read it's length
				byte[] contents = new byte[ms.Length];
				// The stream was rewound, so one Read of ms.Length bytes copies the whole XML
				// document.
				ms.Read(contents, 0, contents.Length);

				// close it
				ms.Close();

				// Now we have a byte-array of our serialized Object, we can
				// encode it to a string
				return Convert.ToBase64String(contents, 0, contents.Length);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return "";
			}
		}

		/// <summary>
		/// Same base64 XML round trip as SerializeMeasureChainDatas, applied to the chain names.
		/// </summary>
		private string SerializeMeasureChainNames(MeasureChainName mcd)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(MeasureChainName));
				MemoryStream ms = new MemoryStream();
				// Save the Object into the File
				serializer.Serialize(ms, mcd);

				// Go to the start of the stream
				ms.Seek(0, SeekOrigin.Begin);

				// Read it's length
				byte[] contents = new byte[ms.Length];
				ms.Read(contents, 0, contents.Length);

				// close it
				ms.Close();

				// Now we have a byte-array of our serialized Object, we can
				// encode it to a string
				return Convert.ToBase64String(contents, 0, contents.Length);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return "";
			}
		}
		/// <summary>
		/// Decodes a base64 string made by SerializeMeasureChainDatas and replaces mDatas; invalid
		/// base64 or XML is logged and mDatas keeps its previous value.
		/// </summary>
		public void SetMeasureChainDatasFromString(string data)
		{
			try
			{
				MemoryStream ms = new MemoryStream(Convert.FromBase64String(data));
				XmlSerializer formater = new XmlSerializer(typeof(MeasureChainData));
				mDatas = (MeasureChainData)formater.Deserialize(XmlReader.Create(ms));
				ms.Close();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		/// <summary>
		/// Counterpart for mNames with the same failure behaviour.
		/// </summary>
		public void SetMeasureChainNamesFromString(string data)
		{
			try
			{
				MemoryStream ms = new MemoryStream(Convert.FromBase64String(data));
				XmlSerializer formater = new XmlSerializer(typeof(MeasureChainName));
				mNames = (MeasureChainName)formater.Deserialize(XmlReader.Create(ms));
				ms.Close();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Writes this view to its tree node: the base view data first, then the dormer ID, the
		/// serialized view properties, both measure settings and up to three ';'-joined ID lists,
		/// and finally SaveViewToTree2D. Returns without writing more when the node cannot be
		/// created or the basic save fails.
		/// </summary>
		public override void SaveViewToTree()
		{
			try
			{
				NCTreeStructW tree = beaverMDI.NcTree;
				if (CreateViewNode(tree) == false)
					return;

				if (SaveViewToTreeBasics(tree) == false)
					return;
				tree.NODE_AttribSet("DormerID",  mDormerID.ToString(),  false);

				// The print and caption settings travel inside the view properties; SetViewProps
				// takes them back out when a saved view is loaded.
				mDormerViewProps.PrintMan = mPrintData;
				mDormerViewProps.mCaptionSettings = mCaptionSettings;

				//View-Properties
				string szView = mDormerViewProps.SerializeMe();
				tree.NODE_AttribSet("ViewProps", szView, false);


				string szDatas = SerializeMeasureChainDatas(mDatas);
				string szNames = SerializeMeasureChainNames(mNames);
				tree.NODE_AttribSet("MeasureDatas",  szDatas, false);
				tree.NODE_AttribSet("MeasureNames",  szNames, false);

				//bool onlySelectionTimbers
				if (mOnlySelectionTimbers == true && mValidIDs != null)
				{
					// Selection IDs are stored only for a selection-only view, because
					// RefreshValidIDs leaves mValidIDs untouched in that mode. Example: IDs 12, 15
					// and 20 become "12;15;20".
					if (mValidIDs.GetCount() > 0)
					{
						string szIDs = mValidIDs.GetItem(0).ToString();
						for (int i = 1; i < mValidIDs.GetCount(); i++)
							szIDs = szIDs + ";" + mValidIDs.GetItem(i);

						//PlacementID and Plate-Matrix
						tree.NODE_AttribSet("ValIds",  szIDs, false);
					}
				}

				//mValidIDs
				if (mValidIDs2 != null)
				{
					// Written only when at least one ID exists; the first ID starts the string, so
					// no leading separator appears.
					if (mValidIDs2.GetCount() > 0)
					{
						string szIDs = mValidIDs2.GetItem(0).ToString();
						for (int i = 1; i < mValidIDs2.GetCount(); i++)
							szIDs = szIDs + ";" + mValidIDs2.GetItem(i);

						//PlacementID and Plate-Matrix
						tree.NODE_AttribSet("ValIds2",  szIDs, false);
					}
				}

				//mIncludeIDs
				if (mIncludeIDs != null && mIncludeIDs.Count > 0)
				{
					// Included node IDs are joined the same way; AddFrontViewPartial draws their
					// subtrees in the front view.
					string szIDs = mIncludeIDs[0].mVal.ToString();
					for (int i = 1; i < mIncludeIDs.Count; i++)
						szIDs = szIDs + ";" + mIncludeIDs[i].mVal;

					//PlacementID and Plate-Matrix
					tree.NODE_AttribSet("IncludeIds",  szIDs, false);
				}


				// The 2D-specific data is saved last, after all dormer attributes are on the node.
				SaveViewToTree2D();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Create and intitialise all LegacyTitleBlockVariables
		/// </summary>
		/// 

		public override void GetTitleBlockVariables(ref StringCollection Variables, ref StringCollection Values)
		{
			// Both lists must be non-null; variables and values are appended in pairs, so each
			// value sits at its variable's index.
			if ((Variables == null) || (Values == null))
				return;

			Variables.Add("measure");
			// Scale text from the front partial: masure 50 gives "1:50" followed by the unit text.
			string szMeasure = String.Format("1:{0}{1}", mGraphics[0].masure, GetMeasureUnit());
			Values.Add(szMeasure);
			Variables.Add("windowcaption");
			Values.Add(this.Text);
		}

		/// <summary>
		/// Builds all partial views for one refresh: computes the printable area, refreshes the
		/// valid IDs and filters, merges the user's display filter items into the layer, side and
		/// cross-wall filters, then fills the front, top, left, right and ground views in that
		/// order and hands them to the device. The front view must come first because it yields the
		/// scale and centre offsets that the top and side views reuse.
		/// </summary>
		protected void CoordinateLayoutCreating()
		{
			try
			{
				//1. Berechnung der Masse abhaengig von der Zeichenflaeche (=> zeichenbar)
				double pWidth  = mPrintData.pageDimension.widthMeter  - mPrintData.pageDimension.marginLeftMeter - mPrintData.pageDimension.marginRightMeter;
				double pHeight = mPrintData.pageDimension.heightMeter - mPrintData.pageDimension.marginTopMeter  - mPrintData.pageDimension.marginBottomMeter;

				//2. Three-Ansichten beginnen generell links-unten. => Diese Position gilt als Origin.
				VecXY pageOrigin = new VecXY(mPrintData.pageDimension.marginLeftMeter, mPrintData.pageDimension.marginBottomMeter);

				// Earlier automatic measures are cleared only when there are no replace objects;
				// AutomaticDormerMeasure87 refills them after the views are built.
				if (beaverMDI.D3DModelCache.replaceObjCollection.Count == 0)
					mGraphics.theAutoMeasureObjs.Clear();

				// In selection-only mode this keeps the existing mValidIDs; otherwise it reloads
				// the dormer subtree.
				RefreshValidIDs(true, mOnlySelectionTimbers);

				RefreshLayerFilter();


				// The fresh side-view item 5 is added to the layer filter, and the side filter
				// then becomes a clone of that whole layer filter, so both start from the same
				// items before item 1 is set up differently below.
				InitSideViewFilter();
				mLayerFilter.AddFilter(mSideViewFilter.GetDisplayFilterItem(5));
				mSideViewFilter = mLayerFilter.Clone();

				//######################################################################################
				DisplayFilterItem item;
				// Items 0, 2 and 7 follow the user's display filter: one clone is passed to all
				// three filters when the user has the item; otherwise the item is removed from
				// each filter that still holds it.
				item = mDisplayFilter.GetDisplayFilterItem(0);
				if (item != null)
				{
					item = item.Clone();
					mLayerFilter.AddFilter(item);
					if (mSideViewFilter != null) mSideViewFilter.AddFilter(item);
					if (mCrossWallsFilter != null) mCrossWallsFilter.AddFilter(item);
				}
				else
				{
					if (mLayerFilter.Find(0)) {mLayerFilter.Remove(0);};
					if (mSideViewFilter != null &&  mSideViewFilter.Find(0)) {mSideViewFilter.Remove(0);};
					if (mCrossWallsFilter != null &&  mCrossWallsFilter.Find(0)) {mCrossWallsFilter.Remove(0);};
				}

				item = mDisplayFilter.GetDisplayFilterItem(2);
				if (item != null)
				{
					item = item.Clone();
					mLayerFilter.AddFilter(item);
					if (mSideViewFilter != null) mSideViewFilter.AddFilter(item);
					if (mCrossWallsFilter != null) mCrossWallsFilter.AddFilter(item);
				}
				else
				{
					if (mLayerFilter.Find(2)) {mLayerFilter.Remove(2);};
					if (mSideViewFilter != null &&  mSideViewFilter.Find(2)) {mSideViewFilter.Remove(2);};
					if (mCrossWallsFilter != null &&  mCrossWallsFilter.Find(2)) {mCrossWallsFilter.Remove(2);};
				}

				item = mDisplayFilter.GetDisplayFilterItem(7);
				if (item != null)
				{
					item = item.Clone();
					mLayerFilter.AddFilter(item);
					if (mSideViewFilter != null) mSideViewFilter.AddFilter(item);
					if (mCrossWallsFilter != null) mCrossWallsFilter.AddFilter(item);
				}
				else
				{
					if (mLayerFilter.Find(7)) {mLayerFilter.Remove(7);};
					if (mSideViewFilter != null &&  mSideViewFilter.Find(7)) {mSideViewFilter.Remove(7);};
					if (mCrossWallsFilter != null &&  mCrossWallsFilter.Find(7)) {mCrossWallsFilter.Remove(7);};
				}

				// The aperture item is freshly built, so it is passed on without cloning; a null
				// result changes none of the filters.
				item = GetApertureFilter();
				if (item != null)
				{
					mLayerFilter.AddFilter(item);
					if (mSideViewFilter != null) mSideViewFilter.AddFilter(item);
					if (mCrossWallsFilter != null) mCrossWallsFilter.AddFilter(item);
				}

				// Item 1 is first given to the side and cross-wall filters, then the same object
				// is trimmed: entries 80501 and 80121 go when it is shown, and all entries go when
				// it is hidden; 80399 to 80416 and 80221 are then ensured. The layer filter
				// receives a clone of that result, forced to shown.
				item = mDisplayFilter.GetDisplayFilterItem(1);
				if (item != null)
				{
					item = item.Clone();

					if (mSideViewFilter != null) mSideViewFilter.AddFilter(item);
					if (mCrossWallsFilter != null) mCrossWallsFilter.AddFilter(item);

					//remove all unused items
					if (item.mShow)
					{
						item.mEntrys.Remove(80501);
						item.mEntrys.Remove(80121);
					}
					else
						item.mEntrys.Clear();


					//add always used items
					for (int i = 80399;  i <= 80416;  i++)
					{
						if (item.mEntrys.Contains(i) == false)
							item.mEntrys.Add(i);
					}

					if (item.mEntrys.Contains(80221) == false)
						item.mEntrys.Add(80221);

					mLayerFilter.AddFilter(item.Clone()); //also show roof planes in dormer-context (section view)
					mLayerFilter.GetDisplayFilterItem(1).mShow = true; //in every context.

				}
				else
				{
					if (mLayerFilter.Find(1)) mLayerFilter.Remove(1);;
					if (mSideViewFilter != null &&  mSideViewFilter.Find(1)) mSideViewFilter.Remove(1);
					if (mCrossWallsFilter != null &&  mCrossWallsFilter.Find(1)) mCrossWallsFilter.Remove(1);
				}

				item = mDisplayFilter.GetDisplayFilterItem(3);
				if (item != null)
				{
					item = item.Clone();
					// Entry 41010 is dropped from item 3 before the item goes to the filters.
					item.mEntrys.Remove(41010);
					mLayerFilter.AddFilter(item);
					if (mLayerFilter != null) mLayerFilter.AddFilter(item);
					if (mSideViewFilter != null) mSideViewFilter.AddFilter(item);
					if (mCrossWallsFilter != null) mCrossWallsFilter.AddFilter(item);
				}
				else
				{
					if (mLayerFilter.Find(3)) {mLayerFilter.Remove(3);};
					if (mSideViewFilter != null &&  mSideViewFilter.Find(3)) {mSideViewFilter.Remove(3);};
					if (mCrossWallsFilter != null &&  mCrossWallsFilter.Find(3)) {mCrossWallsFilter.Remove(3);};
				}
				
				// Hatching stays off for every partial on this sheet.
				mGraphics.mbHatching = false;

				//2. Vorderansicht
				double dMasure = 0;
				double centerX = 0;
				double centerY = 0;
				// Fills dMasure and the front view's centre offsets, which the following view
				// methods take as inputs.
				AddFrontViewPartial(pageOrigin, pWidth, pHeight, ref dMasure, ref centerX, ref centerY);

				// mMatPartialView combines the view rotation with the layout partial's transform,
				// mapping model points onto that partial.
				mGraphic = this.GetProjectLayout();
				Matrix43 viewMatrix = GetVisualAngles().GetViewMatrix();
				Matrix43 tempMatriz = mGraphic.transMatrix;
				mMatPartialView = viewMatrix * tempMatriz;

				//TurningPlanes (Lockerung der Wandebenen)
				int parent = mProjectTree.NODE_FindParent(mDormerID, 80001);
				mStoreyCreaseIds = new longCollectionW(mProjectTree.BOUGH_GetTreeIDs( (int)parent, 80400, 80400 ),
													   mProjectTree.BOUGH_GetTreeIDs( (int)parent, 80410, 80415 ));


				//3. Draufsicht
				AddTopViewPartial(pageOrigin, pWidth, pHeight, dMasure, centerX);

				//4. Seitenansicht links
				AddSideLeftViewPartial(pageOrigin, pWidth, pHeight, dMasure, centerY);

				//5. Seitenansicht rechts
				AddSideRightViewPartial(pageOrigin, pWidth, pHeight, dMasure, centerY);

				//6. Draufsicht des Dachausbaus
				AddGroundTopViewPartial(pageOrigin, pWidth, pHeight);

				string         txLayerBklg   = beaverMDI.mProject.mMatDefs.GetColorStringByMachine(0);
				Color          shadowClr     = Color.FromArgb(int.Parse(txLayerBklg));

				// All prepared partials go to the output device in one step, after every view is
				// filled.
				mGraphics.TransferPartialsToDevice();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		#region AddPartial
		/// <summary>
		/// Fills partial slot 0 with hidden-surface contours of the dormer, adds included and extra
		/// IDs, removes filtered objects, then picks the sheet scale and centres the drawing in its
		/// page area. The scale and both centre offsets go back by reference for the other views.
		/// </summary>
		protected virtual void AddFrontViewPartial(	VecXY   pageOrigin, 
													double  dWidth, 
													double  dHeight, 
													ref     double  dMasure, 
													ref     double centerX, 
													ref     double centerY)
		{
			try
			{
				//Hinweis!!! Aus Perfomancegründen an dieser Stelle gekapselt. Laeuft sonst 3x
				mDisplayMode            = eDisplayModes.eContour;
				double left, bottom, right, top;

				// Page area as fractions of the printable size: x from 1.5% to 48%, y from 55% to
				// 88%. Example: width 0.277 and origin x 0.01 give left 0.0142 and right 0.1430.
				left   =  dWidth  * 0.015 + pageOrigin.X;
				right  =  dWidth  * 0.48  + pageOrigin.X;
				bottom =  dHeight * 0.55  + pageOrigin.Y;
				top    =  dHeight * 0.88  + pageOrigin.Y;

				// Without the top and left views the front view area reaches down to the bottom
				// page margin; without both side views it takes the full width.
				if (mDormerViewProps.showTopView == false && mDormerViewProps.showSideLeftView == false)
				{
					bottom = pageOrigin.Y;
				}
				if (mDormerViewProps.showSideLeftView == false && mDormerViewProps.showSideRightView == false)
				{
					right = dWidth - pageOrigin.X*0.5;
				}

				//2. Vorderansicht - nur Konturen
				D2DPartialGraphics   gPartial = null;

				//Austausch-Objekte
				if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
				{
					//ReplaceObjects herausrechnen (Austauschobjekte, 3DSolids)!!!
					beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, mDisplayMode, null, mGraphics[0].mViewAngles, mGraphics[0].mObjs2D);
					// With replace objects present only their hidden surface is computed;
					// returning here leaves the area, scale and origin unset, so dMasure and both
					// centres keep the caller's zeros.
					return;
				}
				else
				{
					gPartial = mGraphics[0];
					gPartial.mScreenRectMeter = new RectangleXY(left, bottom, right, top);
					// Contour projection limited by mLayerFilter and mValidIDs; this list becomes
					// the front view's object list.
					gPartial.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, gPartial.mViewAngles, mLayerFilter, null, mValidIDs, false);
				}

				// Subtrees of included nodes other than the dormer itself are projected in
				// material mode and inserted one by one at index 0, so they end up ahead of the
				// dormer's own objects, in reverse order.
				if (mIncludeIDs.Count > 0)
				{
					longCollectionW addIds = new longCollectionW(mIncludeIDs.Count);
					for (int i = 0; i != mIncludeIDs.Count; i++)
					{
						if (mIncludeIDs[i].mVal != mDormerID)
						{
							addIds.Add(mProjectTree.BOUGH_GetTreeIDs(mIncludeIDs[i].mVal));
						}
					}
					// mDisplayMode stays material after this branch; the following partial methods
					// set contour again before their own projections.
					mDisplayMode = eDisplayModes.eMaterial;

					Obj2DList addObj = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, gPartial.mViewAngles, mLayerFilter, null, addIds, false);
					if (addObj != null)
					{
						for (int i = 0; i < addObj.Count; i++)
						{
							gPartial.Objs2D.Insert(0, addObj[i]);
						}
					}
				}

				// Extra IDs are projected in the current display mode. The included subtrees are
				// projected and inserted again in this branch, and the extra objects get
				// wallLayerNumber -1 before being appended at the end.
				if (mValidIDs2 != null)
				{
					//ReplaceObjects herausrechnen (Austauschobjekte, 3DSolids)!!!
					Obj2DList validObjs = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, gPartial.mViewAngles, mLayerFilter, null, mValidIDs2, false);

					longCollectionW addIds = new longCollectionW(mIncludeIDs.Count);
					for (int i = 0; i != mIncludeIDs.Count; i++)
					{
						if (mIncludeIDs[i].mVal != mDormerID)
						{
							addIds.Add(mProjectTree.BOUGH_GetTreeIDs(mIncludeIDs[i].mVal));
						}
					}
					mDisplayMode = eDisplayModes.eMaterial;
					Obj2DList addObj = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, gPartial.mViewAngles, mLayerFilter, null, addIds, false);
					if (addObj != null)
					{
						for (int i = 0; i < addObj.Count; i++)
						{
							gPartial.Objs2D.Insert(0, addObj[i]);
						}
					}

					foreach(Obj2D o in validObjs)
					{
						o.wallLayerNumber = (short)(-1);

					}
					gPartial.mObjs2D.Add(validObjs);
				}

				//remove unsued 2D-Objs
				if (gPartial.Objs2D != null)
				{
					intCollection removeIDs = new intCollection();

					// IDs are collected first and removed afterwards, so the list is not changed
					// while it is walked. Objects with filter number 70001 always go; 70031
					// objects go only when their tree node has no 80230 ancestor.
					for (int i = gPartial.mObjs2D.Count - 1; i >= 0; i--)
					{
						Obj2D o = gPartial.mObjs2D[i];
						if (o.filterNumber == 70001)
						{
							//remove Shell-Nodes and fill-areas
							removeIDs.Add(o.treeID);
						}
						else if (o.filterNumber == 70031 &&
							mMdi.NcTree.NODE_FindParent(o.treeID, 80230) == -1)
						{
							removeIDs.Add(o.treeID);
						}
					}

					foreach (intObj id in removeIDs)
					{
						// Find returns one object per collected ID, so each collected entry
						// removes at most one object.
						Obj2D obj = gPartial.Objs2D.Find(id.mVal);
						if (obj != null)
							gPartial.Objs2D.Remove(obj);
					}
				}
				else
					return;

				RectangleXY rc = gPartial.Objs2D.GetBox();
				// Manual scale from the view properties; otherwise the largest fitting scale at
				// factor 0.008, raised to a multiple of 5 by (int)((m + 5.01) / 5) * 5. Examples:
				// 37.3 gives 8 * 5 = 40, and 40.0 gives 9 * 5 = 45. The chosen value is copied
				// into the print manager.
				if (mDormerViewProps.mSetMeasure)
				{
					dMasure = mDormerViewProps.mValMeasure;
					printManager.mManSet = mDormerViewProps.mSetMeasure;
					printManager.mManSetWert = mDormerViewProps.mValMeasure;
				}
				else
				{
					dMasure = gPartial.GetMaximalMasure(0.008);
					int j = (int)((dMasure+5.01)/5);
					dMasure = j*5.0;
					printManager.mManSet = false;
					printManager.mManSetWert = dMasure;
				}

				// Centre offset = target point in the partial minus the box centre at scale.
				// Example: box centre (2.0, 1.0) at scale 40 is (0.05, 0.025); a 0.13 x 0.09
				// partial aims at (0.065, 0.0495), giving centre (0.015, 0.0245).
				VecXY Cpoint = new VecXY((rc.Left + 0.5 * rc.Width) / dMasure, (rc.Bottom + 0.5 * rc.Height) / dMasure);
				VecXY Vpoint = new VecXY(gPartial.WidthMeter * 0.5, gPartial.HeightMeter * 0.55);
				// Without any of the other three views the drawing sits higher, at 90% of the
				// partial height.
				if (mDormerViewProps.showSideLeftView == false && mDormerViewProps.showSideRightView == false && mDormerViewProps.showTopView == false)
				{
					Vpoint = new VecXY(gPartial.WidthMeter * 0.5, gPartial.HeightMeter * 0.9);
				}
				centerX = Vpoint.X - Cpoint.X;
				centerY = Vpoint.Y - Cpoint.Y;
				gPartial.SetOrigin(dMasure, centerX, centerY);

				// Removal of the marked symbol happens after the scale is set, so it does not
				// influence the box used for scaling.
				if(mSymbolID > 0)
				{
					Obj2D delObj = gPartial.Objs2D.Find(mSymbolID);
					if(delObj != null)
						gPartial.Objs2D.Remove(delObj);
					mSymbolID = -1;
				}

			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Fills slot 1 with a contour view from above at the front view's scale and horizontal
		/// offset, so both views line up; only the vertical offset comes from its own box. Returns
		/// at once when the top view is hidden.
		/// </summary>
		protected virtual void AddTopViewPartial(	VecXY   pageOrigin, 
			double  dWidth, 
			double  dHeight, 
			double  dMasure,
			double  frontCenterX)
		{
			try
			{
				if (mDormerViewProps.showTopView == false)
					return;

				// The area shares the front view's x band and spans y from the bottom margin to
				// 48% of the printable height.
				double left   =  dWidth  * 0.015 + pageOrigin.X;
				double right  =  dWidth  * 0.48 + pageOrigin.X;
				double bottom =  pageOrigin.Y;
				double top    =  dHeight * 0.48  + pageOrigin.Y;

				if (mDormerViewProps.showSideLeftView == false && mDormerViewProps.showSideRightView == false)
				{
					right = dWidth - pageOrigin.X*0.5;
				}

				D2DPartialGraphics   gPartial = mGraphics[1];
				gPartial.mHasManualClippedObjs = false;
				gPartial.mScreenRectMeter = new RectangleXY(left, bottom, right, top);

				// The side-view filter is preferred; mLayerFilter is the fallback when no side
				// filter exists.
				DisplayFilter DFilter = null;
				if (mSideViewFilter != null)
					DFilter = mSideViewFilter;
				else
					DFilter = mLayerFilter;

				mDisplayMode      = eDisplayModes.eContour;
				gPartial.mObjs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(
					mGraphics, mDisplayMode, null, gPartial.mViewAngles, DFilter,null, mValidIDs, false);

				if (mValidIDs2 != null)
				{
					//ReplaceObjects herausrechnen (Austauschobjekte, 3DSolids)!!!
					Obj2DList addObj = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, gPartial.mViewAngles, DFilter, null, mValidIDs2, false);

					foreach(Obj2D o in addObj)
					{
						o.wallLayerNumber = (short)(-1);

					}
					gPartial.mObjs2D.Add(addObj);
				}

				// With no objects the method returns, and no origin is set for this view.
				if (gPartial.mObjs2D.Count == 0)
					return;


				//remove unsued 2D-Objs
				if (gPartial.Objs2D != null)
				{
					intCollection removeIDs = new intCollection();
					// Unlike in the front view, 70031 objects are removed here whatever their
					// ancestors are.
					for (int i = gPartial.mObjs2D.Count - 1; i >= 0; i--)
					{
						Obj2D o = gPartial.mObjs2D[i];
						if (o.filterNumber == 70001)
						{
							//remove Shell-Nodes and fill-areas
							removeIDs.Add(o.treeID);
						}
						else if (o.filterNumber == 70031)
						{
							removeIDs.Add(o.treeID);
						}
					}

					foreach (intObj id in removeIDs)
					{
						Obj2D obj = gPartial.Objs2D.Find(id.mVal);
						if (obj != null)
							gPartial.Objs2D.Remove(obj);
					}
				}

				RectangleXY  rc1 = gPartial.mObjs2D.GetBox();

				// The vertical offset centres the box at half the partial height. Example: box
				// bottom 1.0 and height 2.0 at scale 40 give (1.0 + 1.0) / 40 = 0.05, so the
				// offset is 0.5 * HeightMeter - 0.05.
				gPartial.SetOrigin(dMasure,frontCenterX,  gPartial.HeightMeter * 0.5 - (rc1.Bottom + 0.5 * rc1.Height) / dMasure);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Fills slot 2 with the left side view in the band right of the front view, at the front
		/// view's scale and vertical offset so that heights line up. A hidden view clears the slot;
		/// a missing slot is created with rotZ + 90 before drawing.
		/// </summary>
		protected virtual void AddSideLeftViewPartial(	VecXY   pageOrigin, 
														double  dWidth, 
														double  dHeight, 
														double  dMasure, 
														double  frontCenterY)
		{
			try
			{
				if (mDormerViewProps.showSideLeftView == false)
				{
					mGraphics.mPartials[2] = null;
					return;
				}
				if (mGraphics[2] == null)
				{
					mGraphics.mPartials[2] = new D2DPartialGraphics(mGraphics); 
					mGraphics[2].mViewAngles = new VisualAngles(0, mVisualAngles.rotZ + 90, eViewTypes.eDormer);
					mGraphics[2].mMasure = mPrintData.mSetMasure;
				}
				if (pageOrigin == null)return;

				// x from 55% to 100% of the printable width, y from 55% to 88%, the same height
				// band as the front view.
				double left   =  dWidth  * 0.55  + pageOrigin.X;
				double right  =  dWidth *1  + pageOrigin.X;
				double bottom =  dHeight * 0.55  + pageOrigin.Y;
				double top    =  dHeight * 0.88  + pageOrigin.Y;

				D2DPartialGraphics   gPartial = mGraphics[2];

				DisplayFilter DFilter = null;
				if (mSideViewFilter != null)
					DFilter = mSideViewFilter;
				else
					DFilter = mLayerFilter;

				// Replace objects take the same early-return path as in the front view, so this
				// view's area and origin stay unset.
				if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
				{
					mDisplayMode = eDisplayModes.eContour;

					//ReplaceObjects herausrechnen (Austauschobjekte, 3DSolids)!!!
					beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, mDisplayMode, null, gPartial.mViewAngles, gPartial.mObjs2D);
					return;
				}
				else
				{
					//use custom Dormer-FilterItems
					//use custom Dormer-Frame
					gPartial.mScreenRectMeter = new RectangleXY(left, bottom, right, top);

					//Do not use filter nummer for this side view
					DFilter.Remove(2, 70031);

					// The removal of 70031 from item 2 just above changes the filter object
					// itself, so the right view and any later users of that filter see the change
					// as well.
					mDisplayMode = eDisplayModes.eContour;
					gPartial.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(
						mGraphics, mDisplayMode, null, gPartial.mViewAngles, DFilter, null, mValidIDs, false);

					if (mValidIDs2 != null)
					{
						//ReplaceObjects herausrechnen (Austauschobjekte, 3DSolids)!!!
						Obj2DList addObj = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, gPartial.mViewAngles, DFilter, null, mValidIDs2, false);

						foreach(Obj2D o in addObj)
						{
							o.wallLayerNumber = (short)(-1);

						}
						gPartial.mObjs2D.Add(addObj);
					}
				}

				if (gPartial.mObjs2D.Count == 0)
					return;


				if (gPartial != null && gPartial.Objs2D != null)
				{
					intCollection removeIDs = new intCollection();

					foreach (Obj2D o in gPartial.Objs2D)
					{
						if (o.filterNumber == 70001)
						{
							removeIDs.Add(o.treeID);
						}
						else if (o.filterNumber == 70031)
						{
							removeIDs.Add(o.treeID);
						}
					}

					foreach (intObj id in removeIDs)
					{
						Obj2D obj = gPartial.Objs2D.Find(id.mVal);
						if (obj != null)
							gPartial.Objs2D.Remove(obj);
					}
				}

				RectangleXY rc1 = gPartial.Objs2D.GetBox();
				// The box's left edge plus 1% of its width is placed at 5% of the partial width.
				// Example: left 1.0 and width 3.0 at scale 40 give x = 1.03 / 40 = 0.02575, so the
				// offset is 0.05 * WidthMeter - 0.02575.
				double x = (rc1.Left+0.01*rc1.Width)  / dMasure;
				gPartial.SetOrigin(dMasure, gPartial.WidthMeter * 0.05 - x,  frontCenterY);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Same steps as the left side view, for slot 3 with rotZ - 90, placed in the lower right
		/// band from the bottom margin to 48% of the height; it still receives the front view's
		/// vertical offset.
		/// </summary>
		protected virtual void AddSideRightViewPartial( VecXY   pageOrigin, 
			double  dWidth, 
			double  dHeight, 
			double  dMasure,
			double frontCenterY)
		{
			try
			{
				if (mDormerViewProps.showSideRightView == false)
				{
					mGraphics.mPartials[3] = null;
					return;
				}
				if (mGraphics[3] == null)
				{
					mGraphics.mPartials[3] = new D2DPartialGraphics(mGraphics); 
					mGraphics[3].mViewAngles = new VisualAngles(0, mVisualAngles.rotZ - 90, eViewTypes.eDormer);
					mGraphics[3].mMasure = mPrintData.mSetMasure;
				}

				if (pageOrigin == null)
					return;

				double left   =  dWidth  * 0.55 + pageOrigin.X;
				double right  =  dWidth  * 1 + pageOrigin.X;
				double bottom =  pageOrigin.Y;
				double top    =  dHeight * 0.48  + pageOrigin.Y;

				D2DPartialGraphics   gPartial = mGraphics[3];
				DisplayFilter DFilter = null;
				if (mSideViewFilter != null)
					DFilter = mSideViewFilter;
				else
					DFilter = mLayerFilter;

				if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
				{
					mDisplayMode = eDisplayModes.eContour;

					//ReplaceObjects herausrechnen (Austauschobjekte, 3DSolids)!!!
					beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, mDisplayMode, null, gPartial.mViewAngles, gPartial.mObjs2D);
					return;
				}
				else
				{
					//use custom Dormer-FilterItems
					//use custom Dormer-Frame
					gPartial.mScreenRectMeter = new RectangleXY(left, bottom, right, top);

					//Do not use filter nummer for this side view
					DFilter.Remove(2, 70031);

					mDisplayMode = eDisplayModes.eContour;
					gPartial.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(
						mGraphics, mDisplayMode, null, gPartial.mViewAngles, DFilter, null, mValidIDs, false);

					if (mValidIDs2 != null)
					{
						//ReplaceObjects herausrechnen (Austauschobjekte, 3DSolids)!!!
						Obj2DList addObj = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, gPartial.mViewAngles, DFilter, null, mValidIDs2, false);

						foreach(Obj2D o in addObj)
						{
							o.wallLayerNumber = (short)(-1);

						}
						gPartial.mObjs2D.Add(addObj);
					}
				}
				if (gPartial.mObjs2D.Count == 0)
					return;


				if (gPartial.Objs2D != null)
				{
					intCollection removeIDs = new intCollection();

					foreach (Obj2D o in gPartial.Objs2D)
					{
						if (o.filterNumber == 70001)
						{
							removeIDs.Add(o.treeID);
						}
						else if (o.filterNumber == 70031)
						{
							removeIDs.Add(o.treeID);
						}
					}

					foreach (intObj id in removeIDs)
					{
						Obj2D obj = gPartial.Objs2D.Find(id.mVal);
						if (obj != null)
							gPartial.Objs2D.Remove(obj);
					}
				}

				RectangleXY rc1 = gPartial.Objs2D.GetBox();
				double x = (rc1.Left+0.01*rc1.Width)  / dMasure;
				gPartial.SetOrigin(dMasure, gPartial.WidthMeter * 0.05 - x, frontCenterY);


			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Fills slot 4 with a view from above of the IDs in mStoreyCreaseIds, with no display
		/// filter, its own scale and a centred origin, then edges triangle groups that belong to
		/// this dormer in red and all others in black.
		/// </summary>
		protected virtual void AddGroundTopViewPartial(	VecXY   pageOrigin, 
			double  dWidth, 
			double  dHeight)
		{
			try
			{
				if (mDormerViewProps.showGroundView == false)
				{
					mGraphics.mPartials[4] = null;
					return;
				}

				mDisplayMode = eDisplayModes.eContour;
				if (mGraphics[4] == null)
				{
					mGraphics.mPartials[4] = new D2DPartialGraphics(mGraphics); 
					mGraphics[4].mViewAngles = new VisualAngles(90, 0, eViewTypes.eDormer);
				}
				if (pageOrigin == null)
					return;

				// The variables hold other edges than their names say: the rectangle below runs x
				// from 85% of the printable width to the page's right edge minus 0.005, and y from
				// 40% to 50% of the height above the bottom margin.
				double left   =  pageOrigin.Y + dHeight * 0.5;
				double right  = dHeight  * 0.4  + pageOrigin.Y; //top
				double top    = dWidth * 0.85;//left

				D2DPartialGraphics   gPartial = null;

				// With replace objects only their projection is computed; the area, scale and edge
				// colours are not set.
				if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
				{
					//ReplaceObjects herausrechnen (Austauschobjekte, 3DSolids)!!!
					beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, mDisplayMode, null, mGraphics[4].mViewAngles, mGraphics[4].mObjs2D);
				}
				else
				{
					gPartial = mGraphics[4];
					gPartial.mScreenRectMeter = new RectangleXY(top, right, dWidth + pageOrigin.X - 0.005, left);
					gPartial.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(
						mGraphics, mDisplayMode, null, gPartial.mViewAngles, null, null, mStoreyCreaseIds, false);

					RectangleXY rc = gPartial.Objs2D.GetBox();
					// Scales below 0.02 fall back to 1, so 0.015 becomes 1.
					double dMasureNew = gPartial.GetMaximalMasure(0.0001);
					if (dMasureNew < 0.02)
						dMasureNew = 1;
					// Centres the box in the middle of the partial, using the front view's formula
					// with 50% on both axes.
					VecXY Cpoint = new VecXY((rc.Left + 0.5 * rc.Width) / dMasureNew, (rc.Bottom + 0.5 * rc.Height) / dMasureNew);
					VecXY Vpoint = new VecXY(gPartial.WidthMeter * 0.5, gPartial.HeightMeter * 0.5);
					double centerX = Vpoint.X - Cpoint.X;
					double centerY = Vpoint.Y - Cpoint.Y;
					gPartial.SetOrigin(dMasureNew,centerX , centerY);

					if (beaverMDI.D3DModelCache.replaceObjCollection.Count == 0)
					{
						//TurningPlanes (Lockerung der Wandebenen) => den Wandbereich hervorheben!
						int numOfObjs = gPartial.Objs2D.Count;
						for (int i = 0; i < numOfObjs; i++)
						{
							Obj2DTriangleGroup filler = gPartial.Objs2D[i] as Obj2DTriangleGroup;
							if (filler == null) continue;

							// A triangle group is red only when its nearest 80201 ancestor is this
							// dormer.
							int parent = beaverMDI.NcTree.NODE_FindParent(filler.treeID, 80201);
							if (parent == mDormerID)
								filler.mEdgeColor = Color.Red;
							else
								filler.mEdgeColor = Color.Black;
						}
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		#endregion

		#region Filteraeinstellungen

		/// <summary>
		/// Initializing mSideViewFilter
		/// </summary>
		protected virtual void InitSideViewFilter()
		{
			try
			{
				// Builds a fresh shown item 5 of fixed machine numbers: 1 to 10, a listed set of
				// 10xxx and 400xx numbers, and the ranges 80399 to 80450 and 80459 to 80465.
				DisplayFilterItem item = new DisplayFilterItem(5, true);

				item.mEntrys.Add(1);
				item.mEntrys.Add(2);
				item.mEntrys.Add(3);
				item.mEntrys.Add(4);
				item.mEntrys.Add(5);
				item.mEntrys.Add(6);
				item.mEntrys.Add(7);
				item.mEntrys.Add(8);
				item.mEntrys.Add(9);
				item.mEntrys.Add(10);

				item.mEntrys.Add(10129);
				item.mEntrys.Add(10002);
				item.mEntrys.Add(10203);
				item.mEntrys.Add(40008);

				item.mEntrys.Add(10121);
				item.mEntrys.Add(10123);
				item.mEntrys.Add(10122);
				item.mEntrys.Add(10133);
				item.mEntrys.Add(10130);
				item.mEntrys.Add(10125);
				item.mEntrys.Add(10124);
				item.mEntrys.Add(10131);
				item.mEntrys.Add(40001);
				item.mEntrys.Add(10129);
				item.mEntrys.Add(40002);
				item.mEntrys.Add(10002);
				item.mEntrys.Add(10003);
				item.mEntrys.Add(40003);
				item.mEntrys.Add(10126);
				item.mEntrys.Add(40006);
				item.mEntrys.Add(10127);
				item.mEntrys.Add(40004);
				item.mEntrys.Add(40008);
				item.mEntrys.Add(40007);

				for (int i = 80399;  i <= 80450;  i++)
				{
					item.mEntrys.Add(i);
				}
				for (int i = 80459;  i <= 80465;  i++)
				{
					item.mEntrys.Add(i);
				}

				// Contours show only when the user's item 5 is both shown and contoured; without a
				// user item 5 the constructor's default for mShowContour stays.
				DisplayFilterItem otherview = mDisplayFilter.GetDisplayFilterItem(5);
				if (otherview != null)
					item.mShowContour = otherview.mShowContour && otherview.mShow;

				// mSideViewFilter is replaced by a new filter holding just this item;
				// CoordinateLayoutCreating later replaces it with a clone of the layer filter.
				mSideViewFilter = new DisplayFilter();
				mSideViewFilter.AddFilter(item);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		#endregion

		#region Methods/Functions

		/// <summary>
		/// Adds the automatic measurements for the current layout: the headline text, vertical
		/// chains for each enabled row of mDatas, top chains, the ground layer line and the front
		/// and left side view chains. Returns early when the angles or the layout partial are
		/// missing.
		/// </summary>
		protected virtual void AutomaticDormerMeasure87()
		{
			try
			{
				// Each run starts with a new window chain list.
				mWindowGroundMeasureChainList = new List<Obj2DMeasurementChain>();

				if (GetVisualAngles() == null)
					return;

				if (GetProjectLayout() == null)
					return;

				double dist = 0;
				//Maße bereitstellen
				mDormerMeasure = new WallMeasure(beaverMDI.NcTree);
				mDormerMeasure.CreateMeasureInfos(mDormerID);
				PlaceStudValues(ePosMarkPosition.eMiddle, mLayerIDs, true); //1. vorher schon stueckliste setzen dann kommt sie nach hinten.

				// The four chain lists are cleared so that repeated runs do not pile up chains.
				mGroundMeasureChain.Clear();
				mVerticalMeasureChain.Clear();
				mAddGroundMeasureChain.Clear();
				mAddVerticalMeasureChain.Clear();

				//2. Zusatzlayer
				if (actDormerAddLayerNumber > 0 && actDormerAddLayerNumber != actDormerLayerNumber )
				{
					CalcAddedStudValues(beaverMDI.NcTree, GetProjectLayout(),
						mVisualAngles, ePosMarkPosition.eMiddle, mLayerIDs[actDormerAddLayerNumber - 1].mVal, true);
				}

				double WVerticalMCMaas = 0;
				double WVerticalMCMaasZ = 0;

				//Vertikal
				bool bBundMass = false;
				// A row is used when column 1 is true. Columns: 0 bund measure, 2 to 5 component
				// and its left, middle and right parts, 6 openings, 9 standard opening size
				// (otherwise enlarged, read only with openings), 10 passed as the dotted flag.
				// Chain 0 is attempted for each row, chain 1 only when mY1 and mY2 differ; each
				// keeps its own running distance through the two ref variables.
				if (mDatas.mMeasureDataList != null)
				{
					for (int vmc = 0; vmc != mDatas.mMeasureDataList.Count; vmc++)
					{
						if (mDatas[vmc, 1] == true)
						{
							bBundMass = mDatas[vmc, 0];
							bool bComp = mDatas[vmc, 2];
							bool bCompL = mDatas[vmc, 3];
							bool bCompM = mDatas[vmc, 4];
							bool bCompR = mDatas[vmc, 5];
							bool bWinDoor = mDatas[vmc, 6];
							bool bStandard = false;
							bool bAusweitung = false;
							if (bWinDoor == true)
							{
								bStandard = mDatas[vmc, 9];
								bAusweitung = !bStandard;
							}
							bool bBoxes = mDatas[vmc, 10];
						
							mDormerMeasure.CreateMeasureInfos(mActiveDormerLayerID);
							CreateVerticalMeasureChain(0, bBundMass,
								bComp, bCompL, bCompM, bCompR, bWinDoor, bStandard, bAusweitung, bBoxes, ref WVerticalMCMaas, vmc);
							if (mDormerMeasure.mY1 != mDormerMeasure.mY2)
							{
								CreateVerticalMeasureChain(1, bBundMass, 
									bComp, bCompL, bCompM, bCompR, bWinDoor, bStandard, bAusweitung, bBoxes, ref WVerticalMCMaasZ, vmc);
							}
						}
					}
				}

				mDormerMeasure.CreateMeasureInfos(mActiveDormerLayerID);

				//gibt es euberhaupt was zu vermessen?
				if (mInfoCol != null)
				{
					// A top chain is built whenever a stud with machine number 10122 has a Z
					// movement value different from the last one used; actZMassZ starts at 0, so a
					// first stud with Z 0 does not start a chain.
					int count = mInfoCol.Count;
					double actZMassZ = 0.0;
					for (int i = 0; i < count; ++i)
					{
						if (beaverMDI.NcTree.NODE_SetAsCurrent((int)mInfoCol[i].studID) == false)
						{
							continue;
						}

						int machineNo  = beaverMDI.NcTree.NODE_GetMachineNumber();

						double ztemp = beaverMDI.NcTree.NODE_MovementGet(0).dValZ;

						bool drawStudValue = false;

						if (machineNo == 10122 &&  actZMassZ != ztemp)
						{
							CreateTopMeasureChain(drawStudValue);
							ArrangeTopMeasureChains();
						
							actZMassZ = ztemp;
						}
					}
				}

				mLayerLineBase = null;
				mLayerLineGround = null;
				mLayerLineGroundBase = null;

				// Ground line from the layer's left to its right point; otherwise a horizontal
				// line at mViewBottomL's height, from mViewBottomL.X to mViewLeftBottom.X.
				if (mDormerMeasure.mViewLayerLeft != null)
				{
					mLayerLineGround = new LineXY(new VecXY(mDormerMeasure.mViewLayerLeft.X, mDormerMeasure.mViewLayerLeft.Y), new VecXY(mDormerMeasure.mViewLayerRight.X, mDormerMeasure.mViewLayerRight.Y));
				}
				else if (mDormerMeasure.mViewLeftBottom != null)
				{
					mLayerLineGround = new LineXY(new VecXY(mDormerMeasure.mViewBottomL.X, mDormerMeasure.mViewBottomL.Y), new VecXY(mDormerMeasure.mViewLeftBottom.X, mDormerMeasure.mViewBottomL.Y));
				}

				//Measure layers (always calculate measures for front and side views)
				CreateFrontViewMeasureChain(mActiveDormerLayerID, mGraphics[0], ref dist);

				// Left side chains need a partial in slot 2, which is null when that view is
				// hidden.
				if (mGraphics[2] != null)
				{
					CreateSideLeftViewMeasureChain(mActiveDormerLayerID, mGraphics[2], ref dist);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Places the window title as a headline text at the top left of the partial's box, shifted
		/// 0.019 left and 0.015 up in layout coordinates, in the caption headline size and colour,
		/// with filter number 81011.
		/// </summary>
		public virtual void PlaceStudValues(ePosMarkPosition Position, intCollection nodeIDs, bool set)
		{
			try
			{
				if (mGraphics == null) return;
				if (beaverMDI != null)
				{
					if (beaverMDI.NcTree == null) return;

					// PartialItem selects the partial; its box corner goes through that partial's
					// transform into layout coordinates.
					RectangleXY rec = mGraphics[PartialItem].mObjs2D.GetBox();
					VecXYZ pos = mGraphics[PartialItem].mTransMatrix.MultPoint(rec.Left,rec.Top);
					pos.X -= 0.019;
					pos.Y += 0.015;

					Obj2DTextMM mPlaceStudValues;

					// Zeichnung in Dormerwand
					mPlaceStudValues = new Obj2DTextMM(
						this.Text, 
						(int)this.mCaptionSettings.Index_TXT_HEADLINE, 
						eTextPlacePoint.eTLP,
						pos, 0, null);

					mPlaceStudValues.partialGraphics = mGraphics[PartialItem];
					mPlaceStudValues.mFilterNumber   = 81011;

					//Farben
					mPlaceStudValues.mEdgeColor = mPlaceStudValues.mFillColor 
						= Color.FromArgb(mCaptionSettings.Color_TXT_HEADLINE);
					mGraphics.theAutoMeasureObjs.Add(mPlaceStudValues);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Angle of the timber axis in the X/Z plane of the frame given by mat, in degrees. The
		/// endpoints are ordered by X so dx is never negative, which keeps the angle between -90
		/// and 90. Example: an axis from (0,0) to (100,100) gives 45 degrees outside; inside, dy is
		/// negated and the result is -45.
		/// </summary>
		protected double GetTimberAngle(NCTreeStructW tree, int timberID, Matrix43 mat)
		{
			FormularCut fc      = new FormularCut(tree, timberID, ePageTypes.ePage_CutDetail);
			EqRay       aLine   = fc.GetAxis();

			//3D-Berechnungen (Realwelt)
			VecXYZ pnt1 = mat.MultPoint(aLine.Org);
			VecXYZ pnt2 = mat.MultPoint(aLine.NewP2);

			double x1 = pnt1.X;
			double x2 = pnt2.X;
			double y1 = pnt1.Z;
			double y2 = pnt2.Z;
			if (x2 < x1)
			{
				x2 = pnt1.X;
				x1 = pnt2.X;
				y2 = pnt1.Z;
				y1 = pnt2.Z;
			}

			double dx;
			double dy;
			if (mViewInside == false)
			{
				dx = Math.Abs(x2 - x1);
				dy = y2 - y1;
			}
			else
			{
				dx = Math.Abs(x1 - x2);
				dy = y1 - y2;
			}

			double angle = Math.Atan2(dy, dx) * 180.0 / Math.PI;

			return angle;
		}

		/// <summary>
		/// Get the db-id which is validated with the filter
		/// </summary>
		/// <returns></returns>
		public override int GetValidationID()
		{
			return this.mDormerID;
		}

		/// <summary>
		/// Calculates WinDoorMass for additional Stud.
		/// <para></para>
		/// Calcs additional mass like the method CalcStudValues , but only in local variable mAddStudValues .
		/// and it do not place values itself.
		/// </summary>
		/// <param name="tree">NcTree</param>
		/// <param name="gPartial">2d part. graph</param>
		/// <param name="visuAngs">view angle</param>
		/// <param name="Position">Align value (begin,middle,bottom)</param>
		/// <param name="activeDormerLayerID">dormer layer id</param>
		/// <param name="set">draw Values (mass input)</param>
		/// <returns></returns>
		protected virtual bool CalcAddedStudValues(NCTreeStructW tree, 
			D2DPartialGraphics gPartial, 
			VisualAngles visuAngs, 
			ePosMarkPosition Position, 
			int activeDormerLayerID,
			bool set
			)
		{
			try
			{
				//Helpuari for the placement of the values
				double offsetUp = 1;

				// The layer node must be current; otherwise nothing is placed and false is
				// returned.
				if (beaverMDI.NcTree.NODE_SetAsCurrent(activeDormerLayerID) == false)
					return false;

				//Standard Level for Timber Mass
				byte massClg = mCaptionSettings.Index_TXT_DIMENSION;

				//Standard Color for Timber Mass
				Color massClr = Color.FromArgb(mCaptionSettings.Color_TXT_DIMENSION);

				beaverMDI.NcTree.NODE_GetWallLayerNumber();

				int actDormer = (int)beaverMDI.NcTree.NODE_GetMachineNumber();

				// The inverted dormer matrix brings timber axes into dormer space for
				// GetTimberAngle.
				Matrix43 matDormer = new Matrix43(beaverMDI.NcTree.NODE_GetMatrix(activeDormerID));
				matDormer = Matrix43.Invert(matDormer);

				// Children with machine numbers 10000 to 19999 are the timbers labelled here.
				longArrayW children = beaverMDI.NcTree.BOUGH_GetTreeIDArray( activeDormerLayerID, 10000, 19999 );

				// In selection mode only children that are also in mValidIDs are kept.
				if (mOnlySelectionTimbers == true)
				{
					longArrayW sw = new longArrayW();
					for (int i = 0; i < children.Count; i++)
					{
						int id = children.ItemVal(i);
						if( mValidIDs.Find(id) != -1)
							sw.Add(id);
					}
					children = sw;
				}

				// The collection is renewed on every call; with set false it stays empty and the
				// call returns true.
				mAddedInfoCol = new TimberInfoCollection();

				//get the infos about the correct order
				if (set == false)
				{
					return true;
				}

				for (int i = 0; i < children.Count; ++i)
				{				
					int timberID  = children.ItemVal(i);
					TimberInfo ti = mDormerMeasure.TimberValues( timberID, actDormer );

					if (ti == null)
						continue;

					// Timbers with 500 or 501 children are flagged as jointed, and so is the
					// collection.
					if (beaverMDI.NcTree.NODE_SetAsCurrent(timberID))
					{
						longArrayW jointChildren = beaverMDI.NcTree.BOUGH_GetTreeIDArray( timberID, 500, 501 );

						if (jointChildren != null && jointChildren.Count > 0)
						{
							ti.hasJoint = true;
							mAddedInfoCol.oneItemHasJoint = true;
						}
						mAddedInfoCol.Add(ti);
					}
				}

				// Position numbers are assigned for 40003 layers, and for 40004 or 90003 layers
				// only when TeilungsTyp is "horizontal". A CNC_Pos attribute on the first timber
				// selects CNC-based numbering; otherwise numbering follows equal dimensions.
				if (mDormerViewProps.showPos)
				{
					if (actDormer == 40003 || actDormer == 40004 || actDormer == 90003)
					{
						bool parentPurlinContainis = true;
						if (actDormer == 40004 || actDormer == 90003)
						{
							parentPurlinContainis = (tree.NODE_AttribGet("TeilungsTyp", activeDormerLayerID) == "horizontal");
						}
						if (parentPurlinContainis == true)
						{
							if (mAddedInfoCol != null && mAddedInfoCol.Count > 0)
							{
								string aa = tree.NODE_AttribGet("CNC_Pos", mAddedInfoCol[0].studID);
								if (aa != null)
								{
									SetLogPosNumber_CNC(mAddedInfoCol);
								}
								else
								{
									FindAndSetLogPosNum(mAddedInfoCol);
								}
							}
						}
					}
				}

				// The previous timber's movement values and text placement, used to move the text
				// to bottom-left when timbers sit close together.
				double moveAxisToEdgeMmY = 0;
				double moveAxisToEdgeMmZ = 0;
				eTextPlacePoint lastPlacePoint = eTextPlacePoint.eMLP;

				for (int i = 0; i < mAddedInfoCol.Count; ++i)
				{
					int timberID = mAddedInfoCol[i].studID;

					double dAngle = GetTimberAngle(tree, (int)timberID, matDormer);

					if (false == tree.NODE_SetAsCurrent(timberID))
						continue;

					double massZ = 0;
					double massY = 0;

					double length = mAddedInfoCol[i].length;
					string textLength = ProjectData.ConvertToText(length, false);
					string textHeight = ProjectData.ConvertToText(mAddedInfoCol[i].height, false);
					string textWidth = ProjectData.ConvertToText(mAddedInfoCol[i].width, false);
					string posLabel = Convert.ToString(mAddedInfoCol[i].mLogPos); //Logpos
					string extraText = null;				
					string sPlus = " ◩";
					
					string sLength = "";
					string resTextTmp = textLength;
					string resLengthAdd = sPlus + textHeight + "/" + textWidth;
					eTextPlacePoint etpp = eTextPlacePoint.eBMP;
					
					MovementW movement;
					movement = beaverMDI.NcTree.NODE_MovementGet(1);
					if(movement != null)
					{
						massY = movement.dValX;
						massZ = movement.dValY;
					}
					else
					{
						massY = massZ = 0.0;
					}

					double distanceY = massY - moveAxisToEdgeMmY;
					double distanceZ = massZ - moveAxisToEdgeMmZ;
					
					// Bottom-left is chosen when X grew by more than 0 and at most 10, or when Z
					// changed by a nonzero amount of at most 10 and the previous text was not
					// bottom-left. Example: previous X 100 and current X 105 give 5, so eBLP.
					if((Math.Abs(distanceY) <= 10 && distanceY > 0) || (distanceZ <= 10 && Math.Abs(distanceZ) > 0 && lastPlacePoint != eTextPlacePoint.eBLP))
					{
						etpp = eTextPlacePoint.eBLP;
					}
					// Recorded before the short-timber override below, so that override does not
					// affect the next comparison.
					lastPlacePoint = etpp;
					moveAxisToEdgeMmY = massY;
					moveAxisToEdgeMmZ = massZ;
						
					VisualAngles visAngs = visuAngs;
					

					//3D-Berechnungen (Realwelt)
					XYZW p1 = new XYZW();
					XYZW p2 = new XYZW();

					bool bOk = tree.NODE_GetAxisPoints(p1, p2);
					if (bOk == false)
						continue;

					VecXYZ axisP1 = visAngs.mViewMatrix.MultPoint(new VecXYZ(p1.GetX(), p1.GetY(), p1.GetZ()));
					VecXYZ axisP2 = visAngs.mViewMatrix.MultPoint(new VecXYZ(p2.GetX(), p2.GetY(), p2.GetZ()));

					VecXYZ pntPos;

					// Label point on the projected axis: 1 unit from P1 towards P2 for eTop, 1
					// unit from P2 towards P1 for eBottom, otherwise the midpoint. It is then
					// scaled by 0.01 and mapped through the partial transform when a partial is
					// given.
					if(Position == ePosMarkPosition.eTop)
					{
						VecXYZ v = axisP2 - axisP1;
						v.Normalize();
						pntPos = axisP1 + v*offsetUp;

					}
					else if(Position == ePosMarkPosition.eBottom)
					{
						VecXYZ v = axisP1 - axisP2;
						v.Normalize();
						pntPos = axisP2 + v*offsetUp;
					}
					else
					{
						pntPos  =  (axisP1 + (axisP2 - axisP1) * 0.5);
					}

					pntPos  *= 0.01;
					if (gPartial != null)
					{
						pntPos = gPartial.transMatrix.MultPoint(pntPos);
					}


					VecXYZ pntPos3d = new VecXYZ(pntPos.X, pntPos.Y, 0);
					VecXY pnt = new VecXY(pntPos.X, pntPos.Y);
					
					if(mDormerViewProps.showPos == false)
						posLabel = null;

					// 40002 timbers use an x between the length and the height/width pair instead
					// of the default separator text.
					if (actDormer == 40002)
					{
						resLengthAdd = "x" + textHeight + "/" + textWidth;
					}
					
					sLength = sLength + resTextTmp + resLengthAdd;
					// draw text
					if (actDormer != 40003)
					{
						// Timbers shorter than 150 get top-middle placement, overriding any choice
						// made above.
						if(length < 150 )
						{
							etpp = eTextPlacePoint.eTMP;
						}

						// res keeps the text of the last timber placed.
						res = sLength; //Breite x Höhe

						if (set)
						{
							// Zeichnung in Dormerwand
							Obj2DTextMM mPlaceStudValues = new Obj2DTextMM(
								res, 
								(int)mCaptionSettings.Index_MES_DEFAULT, 
								etpp,
								pntPos3d, dAngle, null);

							// Texts are attached to slot 0, not to gPartial.
							mPlaceStudValues.partialGraphics = this.graphics2D[0];
							mPlaceStudValues.treeID          = timberID;
							mPlaceStudValues.mFilterNumber   = 81020;

							//Farben
							mPlaceStudValues.mEdgeColor = mPlaceStudValues.mFillColor = massClr;
							mGraphics.theAutoMeasureObjs.Add(mPlaceStudValues);
						}
					}
					else if (actDormer == 40003)
					{
						// 40003 layers get a position mark instead of a plain text, with the
						// dimensions as extra text and a rectangle frame only when a position
						// label exists.
						if (textLength != null || resLengthAdd != null)
						{
							extraText =  " " + textLength + resLengthAdd; 
						}
						else if (posLabel == null)
						{
							continue;
						}

						Obj2DPosMark pos = new Obj2DPosMark();
						pos.treeID = timberID;
						pos.filterNumber = 81020;
						if(posLabel != null)
						{
							pos.text = posLabel;
							pos.frameType = eObj2DTextFrameTypes.eRectangle;
						}
						else
						{
							pos.frameType = eObj2DTextFrameTypes.eNone;
						}
						pos.extraText = extraText;

						pos.originPoint = pnt;
						pos.partialGraphics = gPartial;
						
						pos.textInd = massClg;
						pos.mEdgeColor = pos.mFillColor = massClr;

						mGraphics.theAutoMeasureObjs.Add(pos);
					}
				}

				return true;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}
		}

		/// <summary>
		/// Numbers timbers by dimensions: the first gets 1; a timber matching the previous one's
		/// length, width and height takes its number; otherwise the nearest earlier match is
		/// reused, and only a timber with no earlier match gets a new number. Example: dimensions
		/// A, B, A, C give 1, 2, 1, 3. Values are compared exactly; an empty collection throws at
		/// index 0 and is logged.
		/// </summary>
		protected void FindAndSetLogPosNum(TimberInfoCollection timCol)
		{
			try
			{
				int amount = timCol.Count;
				timCol[0].mLogPos = 1;
				// Highest number issued so far; starts at 1 for the first timber.
				int nextLogPos = 2-1;

				for (int i = 0; i < amount; i++)
				{
					if (i >=1) //start with index 1
					{
						double fromLength   = timCol[i-1].length;
						double toLength     = timCol[i].length;
						double fromWidth    = timCol[i-1].width;
						double toWidth      = timCol[i].width;
						double fromHeight   = timCol[i-1].height;
						double toHeight     = timCol[i].height;

						if ((fromLength == toLength) && (fromWidth == toWidth) && (fromHeight == toHeight))
						{
							//Log geht in nächster Reihe weiter.
							timCol[i].mLogPos = timCol[i-1].mLogPos;
						}
						else
						{
							//Kutter-Abgleich:
							bool isNewLine = false;
							// Searches backwards; each miss writes a provisional new number that a
							// later hit overwrites.
							for (int k = i-1; k >= 0; k--)
							{

								double k1 = toLength;
								double k2 = timCol[k].length;
								double k3  = toWidth;
								double k4  = timCol[k].width;
								double k5   = toHeight;
								double k6   = timCol[k].height;
								if ((k1 == k2) && (k3 == k4) && (k5 == k6))
								{
									//Log geht in der currenten Reihe weiter.
									timCol[i].mLogPos = timCol[k].mLogPos;
									isNewLine = false;
									break;
								}
								else
								{
									timCol[i].mLogPos = nextLogPos+1;
									isNewLine = true;
								}
							}
							// The counter advances only when the backward search found no match.
							if (isNewLine == true)
							{
								nextLogPos++;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError( e );
			}
		}

		/// <summary>
		/// Setting the pos-numbers for all roof items. The current cnc-sort is taken
		/// to find the logNum.
		/// </summary>
		/// <param name="logInfos">the collection with infos about the order of the timbers</param>
		protected virtual void SetLogPosNumber_CNC(TimberInfoCollection logInfos)
		{
			try
			{
				// Numbers timbers by layout: boxes in the parent frame give each an X range and a
				// height, timbers are grouped into lines of similar height and into blocks of
				// touching X ranges, the first line is numbered left to right, later lines are
				// numbered by walking their blocks, and the last line is numbered at the end.
				// Equal CNC_Pos values let consecutive single timbers share a number.
				MCppLink.XYZW p1 = new XYZW();
				MCppLink.XYZW p2 = new XYZW();
				int i, j, k;
				List<LogData> l = new List<LogData>();

				// Boxes are taken in the frame of the first timber's direct parent, so all timbers
				// are compared in one frame.
				Matrix43W mat = Matrix43.InvertW(beaverMDI.NcTree.NODE_GetMatrix(beaverMDI.NcTree.NODE_GetParentID(logInfos[0].studID, 1)));

				foreach (TimberInfo ti in logInfos)
				{
					beaverMDI.NcTree.NODE_GetBox(ti.studID, mat, p1, p2);


					// x1 holds the smaller X; CNC_Pos must parse as an integer, or the call is
					// logged and ends without assigning numbers.
					if (p1.GetX() < p2.GetX())
						l.Add(new LogData(p1.GetX(), p2.GetX(), p1.GetY(), ti.studID, Int32.Parse(beaverMDI.NcTree.NODE_AttribGet("CNC_Pos", ti.studID))));
					else
						l.Add(new LogData(p2.GetX(), p1.GetX(), p1.GetY(), ti.studID, Int32.Parse(beaverMDI.NcTree.NODE_AttribGet("CNC_Pos", ti.studID))));

				}

				// Reorders l so that entries with a smaller z move ahead of larger ones.
				for (i = 1; i < l.Count; i++)
				{
					if (l[i].z < l[i-1].z)
					{
						for (j = 0; j < i; j++)
							if (l[i].z < l[j].z)
							{
								l.Insert(j, l[i]);
								l.RemoveAt(i+1);
							}
					}
				}

				// Lines are runs of entries whose z lies within 0.010 of the first z of the
				// current line. Example: z values 0.000, 0.005 and 0.300 form two lines.
				List<List<LogData>> lines = new List<List<LogData>>();
				lines.Add(new List<LogData>());
				double a1 = l[0].z;
				i = 0;
				foreach (LogData ld in l)
				{
					if (Math.Abs(ld.z - a1) < 0.010)
					{
						lines[i].Add(ld);
					}
					else
					{
						lines.Add(new List<LogData>());
						lines[++i].Add(ld);
						a1 = ld.z;
					}
				}

				// Within each line the same reordering is applied on x1.
				foreach (List<LogData> ll in lines)
				{
					for (i = 1; i < ll.Count; i++)
					{
						if (ll[i].x1 < ll[i-1].x1)
						{
							for (j = 0; j < i; j++)
								if (ll[i].x1 < ll[j].x1)
								{
									ll.Insert(j, ll[i]);
									ll.RemoveAt(i+1);
								}
						}
					}
				}

				// Blocks: within a line, a log starts a new block unless its x1 lies within 0.010
				// of the previous log's x2. Example: ranges 0-1, 1.005-2 and 3-4 form the blocks
				// [0-1, 1.005-2] and [3-4].
				List<List<List<LogData>>> blocks = new List<List<List<LogData>>>();
				i = 0;
				foreach (List<LogData> ll in lines)
				{
					blocks.Add(new List<List<LogData>>());
					blocks[i].Add(new List<LogData>());
					j = 0;
					blocks[i][j].Add(ll[0]);

					for (k = 1; k != ll.Count; k++)
					{
						if (Math.Abs(ll[k].x1 - ll[k-1].x2) < 0.010)
						{
							blocks[i][j].Add(ll[k]);
						}
						else
						{
							blocks[i].Add(new List<LogData>());
							blocks[i][++j].Add(ll[k]);
						}
					}
					i++;
				}

				// tmpLogInfos lists the timbers line by line and block by block; final numbers are
				// assigned in this order.
				TimberInfoCollection tmpLogInfos = new TimberInfoCollection();
				foreach(List<List<LogData>> blockRows in blocks)
				{
					foreach(List<LogData> rowLogs in blockRows)
					{
						foreach(LogData ld in rowLogs)
						{
							tmpLogInfos.Add(logInfos.GetObjectRef(ld.ID));
						}
					}
				}

				// h maps timber IDs to numbers; i holds the last number issued.
				Dictionary<int, int> h = new Dictionary<int, int>();
				bool atEOL = false;
				bool blockSig = false;
				int block = 0;
				int block_e = 0;
				double x_res = 0d;
				i = 0;

				// The first line is numbered 1, 2, ... in its order and then removed from blocks.
				foreach (List<LogData> ll in blocks[0])
					foreach(LogData ld in ll)
					h.Add(ld.ID, ++i);
				blocks.RemoveAt(0);
				// With only one line there is nothing more to walk, so the numbers are assigned
				// directly.
				if (blocks.Count == 0)
				{
					foreach (TimberInfo ti in tmpLogInfos)
						ti.mLogPos = h[ti.studID];
					return;
				}
				// A single row with one block marks the walk as being at the last block.
				bool last = blocks[0].Count==1;

				// x_max is the end of the current reference block in the first remaining line plus
				// 0.100; blocks in later lines ending below it are taken in this pass.
				double x_max = blocks[block_e][block][blocks[block_e][block].Count -1].x2 + 0.100;

				int lastcnc = -1;
				// The final remaining line is left out of the walk and numbered afterwards.
				int lastk = blocks.Count - 1;
				// Each pass scans lines from block_e up to the one before the last; passes repeat
				// as long as the previous one numbered something (atEOL).
				while (true)
				{
					bool isBlk = false;
					for (j = block_e; j != lastk; j++)
					{
						isBlk = false;
						for (k = 0; k != blocks[j].Count; k++)
						{
							// Numbered blocks are set to null so later passes skip them.
							if (blocks[j][k] == null)
								continue;
							l = blocks[j][k];
							x_res = l[l.Count-1].x2;
							// A line's first unnumbered block is taken when the walk is at the
							// last block or the block's end lies below x_max.
							if (last || x_res < x_max)
							{
								// isBlk ends up true when the next line has no block ending within
								// 15.0 of this block's end.
								foreach (List<LogData> rowLogs in blocks[j+1])
								{
									if (rowLogs == null)
										continue;
									if (Math.Abs(rowLogs[rowLogs.Count-1].x2 - x_res) < 15.0d)
									{
										isBlk = true;
										break;
									}
								}
								isBlk = !isBlk;

								atEOL = true;
								// A single-log block reuses the previous number when its CNC_Pos
								// equals that of the last single-log block; blocks of several logs
								// always get consecutive new numbers and clear that memory.
								if (l.Count == 1)
								{
									if (l[0].cnc == lastcnc)
									{
										h.Add(l[0].ID, i);
									}
									else
									{
										h.Add(l[0].ID, ++i);
										lastcnc = l[0].cnc;
									}
								}
								else
								{
									foreach (LogData ldl in l)
										h.Add(ldl.ID, ++i);
									lastcnc = -1;
								}

								// blockSig, set while at the last block on meeting a one-block
								// line, makes the next line with several blocks the new reference
								// line, with x_max reset from its first block.
								if (blockSig)
								{
									if (blocks[j].Count > 1)
									{
										block = 0;
										block_e = j;
										x_max = blocks[block_e][block][blocks[block_e][block].Count -1].x2 + 0.100;
										blockSig = last = false;
									}
								}
								else if (last)
								{
									blockSig = (blocks[j].Count==1);
								}

								// When nothing continues below and this block ended within 0.2 of
								// x_max, the reference moves to the next block of the reference
								// line; its x_max gets 100.0 instead of 0.100 when it is that
								// line's final block.
								if (isBlk && Math.Abs(x_max - x_res) < 0.2)
								{
									block++;
									if (block < blocks[block_e].Count && blocks[block_e][block] != null)
									{
										if (block + 1 == blocks[block_e].Count)
											x_max = blocks[block_e][block][blocks[block_e][block].Count - 1].x2 + 100.0;
										else
											x_max = blocks[block_e][block][blocks[block_e][block].Count - 1].x2 + 0.100;
									}
									// last turns true when this line's final block was numbered
									// before this one.
									last = (blocks[j][blocks[j].Count - 1] == null);
								}
								// Only one block per line is taken in each scan of that line.
								blocks[j][k] = null;
								break;
							}
						}

						// Without a continuation the pass stops at this line and the next pass
						// starts again from block_e.
						if (isBlk)
						{
							lastcnc = -1;
							break;
						}
					}

					if (atEOL)
					{
						atEOL = false;
					}
					else
					{
						break;
					}
				}

				// The last line's logs are numbered in order after all passes.
				foreach (List<LogData> ll in blocks[lastk])
					foreach (LogData ld in ll)
						h.Add(ld.ID, ++i);

				// k counts timbers missing from h; each takes the number after the previous timber
				// and shifts every later number by one more. Example: numbers 1, 2, missing, 3
				// become 1, 2, 3, 4.
				k = 0;
				foreach (TimberInfo ti in tmpLogInfos)
				{
					if (h.ContainsKey(ti.studID))
					{
						i = h[ti.studID];
						ti.mLogPos = i + k;
					}
					else
					{
						k++;
						ti.mLogPos = i + k;
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}


		/// <summary>
		/// Places an headline
		/// </summary>
		protected void HeadlineJoint()
		{
			// Places the text stored under the key JointMessage2 above the top left of the box
			// around all objects, 0.01 higher, with a second point 2 to the right, in the default
			// caption size and colour on slot 0.
			double angle = 0;

			//besten beladen ermitteln
			RectangleXY rect10  = mGraphics.theObjs.GetBox();
			VecXY Headline      = new VecXY(rect10.Left, rect10.Top+0.01);
			VecXY listing       = new VecXY(Headline.X + 2, Headline.Y);

			Obj2DTextMM CLine2D = new Obj2DTextMM(
				beaverMDI.StrMan.FindStringByKey("JointMessage2"), 
				(int)mCaptionSettings.Index_TXT_DEFAULT, 
				eTextPlacePoint.eTLP,
				Headline, 
				listing, 
				angle, 
				null);

			CLine2D.partialGraphics = graphics2D[0];
			//Farben
			CLine2D.mEdgeColor = CLine2D.mFillColor = System.Drawing.Color.FromArgb(mCaptionSettings.Color_TXT_DEFAULT);
			mGraphics.theAutoMeasureObjs.Add(CLine2D);
		}

		/// <summary>
		/// Default format settings for measurements
		/// </summary>
		/// <param name="isBundMass">Defines if it will be a bundmass or not!</param>
		/// <returns></returns>
		public MeasureFormatPara GetDefaultMeasureFormat(bool isBundMass)
		{
			// Value-only measure text in the view's length unit and decimals; mMeasureSetting must
			// be set before any measuring, because its unit flag is read here.
			return new MeasureFormatPara(isBundMass)
			{
				textType = eMaesureTextTypes.TT_VALUE, 
				mMeasureUnit = mLengthUnit, 
				mDecimalPlaces = mDecimals,
				mShowUnit = mMeasureSetting.mPara.mShowUnit,
				mDecimalInchFoot = DoubleBox.mDecimalInchFoot
			};
		}

		#region Measurements

		/// <summary>
		/// Set Measure-Points-Vertical
		/// </summary>
		/// <param name="mc"></param>
		public void MakeMP(Obj2DMeasurementChain chain, VecXY viewPoint)
		{
			// Same as the three-argument overload with an empty appended text.
			MakeMP(chain,viewPoint, "");
		}

		/// <summary>
		/// Set Measurepoints.
		/// </summary>
		/// <param name="chain"></param>
		/// <param name="viewPoint"></param>
		/// <param name="textAppendix">Zusatztext in der Bemmäßung</param>
		public void MakeMP(Obj2DMeasurementChain chain, VecXY viewPoint, string textAppendix)
		{
			// Null points are ignored, so callers may pass measure points that the dormer measure
			// did not find.
			if( viewPoint == null ) return;
			MeasurePointVertical p = new MeasurePointVertical(chain, viewPoint); 
			((MeasurePointBase)p).mTextAppendix = textAppendix;
			// The point goes in as an outer vertical point carrying the optional appended text.
			chain.AddMeasurePointOuter(p);
		}

		public virtual void CreateFrontViewMeasureChain(int index, D2DPartialGraphics partial, ref double dist, bool setOnlyBaseLine = false)
		{
			try
			{
				// Horizontal chains start 0.007 below the base line, and each further chain moves
				// 0.006 further out; the vertical chains later restart at 0.008.
				dist = -0.007;
				MeasureFormatPara mf = GetDefaultMeasureFormat(false);
				MeasurePointChaining mp = null;

				//Gibt an das es die Vorderansicht ist!
				DormerMeasure dormerMeasure = new DormerMeasure(partial, mf, NcTree, activeDormerID, PartialSide.front) ;

				// The base line runs along the dormer bottom, or between the wall start and end
				// points when those exist.
				VecXY p1 = new VecXY(dormerMeasure.Left, dormerMeasure.Bottom);
				VecXY p2 = new VecXY(dormerMeasure.Right, dormerMeasure.Bottom);
				if (dormerMeasure.StartPntWall != null)
				{
					p1 = new VecXY(dormerMeasure.StartPntWall);
					p2 = new VecXY(dormerMeasure.EndPntWall);
				}

				//******************************************************************************
				if (mLayerFilter.GetDisplayFilterItem(0).mShow && 
					mLayerFilter.GetDisplayFilterItem(0).mEntrys.Contains(10008) &&
					dormerMeasure.StartPntWall != null )
				{
					// Overall chain in three parts: left edge to wall start, the wall itself, wall
					// end to right edge; built only when filter item 0 is shown with 10008 and the
					// wall points exist.
					Obj2DMeasurementChain totalMeasurement = new Obj2DMeasurementChain(partial, new VecXY(dormerMeasure.Left, dormerMeasure.StartPntWall.Y), new VecXY(dormerMeasure.Right, dormerMeasure.StartPntWall.Y), dist, mf, 81003);
					totalMeasurement.mFillColor = totalMeasurement.mEdgeColor = mDormerViewProps.MeasureColor;
					totalMeasurement.mTextIndex = mMeasureSetting.mTextItem;
					//Punkte in der Gesamtlänge
					mp = new MeasurePointChaining(totalMeasurement, new VecXY(dormerMeasure.Left, dormerMeasure.StartPntWall.Y), new VecXY(dormerMeasure.Left, dormerMeasure.StartPntWall.Y).GetDistanceTo(dormerMeasure.StartPntWall));
					totalMeasurement.AddMeasurePoint(mp);
					mp = new MeasurePointChaining(totalMeasurement, dormerMeasure.StartPntWall, dormerMeasure.StartPntWall.GetDistanceTo(dormerMeasure.EndPntWall));
					totalMeasurement.AddMeasurePoint(mp);
					mp = new MeasurePointChaining(totalMeasurement, dormerMeasure.EndPntWall, dormerMeasure.EndPntWall.GetDistanceTo(new VecXY(dormerMeasure.Right, dormerMeasure.StartPntWall.Y)));
					totalMeasurement.AddMeasurePoint(mp);
					totalMeasurement.ArrangeMeasurePoints();

					graphics2D.theAutoMeasureObjs.Add(totalMeasurement);
					dist -= 0.006;
				}

				//Die offenen Stellen im oberen Bereich
				if (dormerMeasure.OpenPnts != null && dormerMeasure.OpenPnts.Count > 0)
				{
					// Openings chain: segments from the base-line start through each open point's
					// X to the base-line end.
					Obj2DMeasurementChain openPoints = new Obj2DMeasurementChain(partial,p1, p2, dist, mf, 81003);
					openPoints.mFillColor = openPoints.mEdgeColor = mDormerViewProps.MeasureColor;
					openPoints.mTextIndex = mMeasureSetting.mTextItem;
					VecXY tmpP1 = p1;
					foreach (VecXY v in dormerMeasure.OpenPnts)
					{
						VecXY tmpP2 = new VecXY(v.X, p1.Y);
						mp = new MeasurePointChaining(openPoints, tmpP1, tmpP1.GetDistanceTo(tmpP2));
						openPoints.AddMeasurePoint(mp);
						tmpP1 = tmpP2;
					}
					mp = new MeasurePointChaining(openPoints, tmpP1, tmpP1.GetDistanceTo(p2));
					openPoints.AddMeasurePoint(mp);
					openPoints.ArrangeMeasurePoints();

					graphics2D.theAutoMeasureObjs.Add(openPoints);
					dist -= 0.006;
				}

				//Standard-Bemaßung
				if (mLayerFilter.GetDisplayFilterItem(0).mShow && 
					mLayerFilter.GetDisplayFilterItem(0).mEntrys.Contains(10008) &&
					dormerMeasure.PurlinPntsBottom != null && dormerMeasure.PurlinPntsBottom.Count > 0)
				{
					// The purlin chain widens past the base line on each side where the first or
					// last purlin point lies outside it; a closing segment to p2 is added only
					// when the last purlin point lies left of p2.
					Obj2DMeasurementChain purlinMeasurement = new Obj2DMeasurementChain(partial, p1, p2, dist, mf, 81003);
					if(dormerMeasure.PurlinPntsBottom[0].X < p1.X || dormerMeasure.PurlinPntsBottom[dormerMeasure.PurlinPntsBottom.Count - 1].X > p2.X)
					{
						if(dormerMeasure.PurlinPntsBottom[0].X < p1.X &&
							dormerMeasure.PurlinPntsBottom[dormerMeasure.PurlinPntsBottom.Count - 1].X > p2.X)
						{
							purlinMeasurement = new Obj2DMeasurementChain(partial, new VecXY(dormerMeasure.PurlinPntsBottom[0].X, p1.Y), 
								new VecXY(dormerMeasure.PurlinPntsBottom[dormerMeasure.PurlinPntsBottom.Count - 1].X, p1.Y), dist, mf, 81003);
						}
						else if(dormerMeasure.PurlinPntsBottom[0].X < p1.X)
						{
							purlinMeasurement = new Obj2DMeasurementChain(partial, new VecXY(dormerMeasure.PurlinPntsBottom[0].X, p1.Y), 
								p2, dist, mf, 81003);
						}
						else if(dormerMeasure.PurlinPntsBottom[dormerMeasure.PurlinPntsBottom.Count - 1].X > p2.X)
						{
							purlinMeasurement = new Obj2DMeasurementChain(partial, p1, new VecXY(dormerMeasure.PurlinPntsBottom[dormerMeasure.PurlinPntsBottom.Count - 1].X, p1.Y),
								 dist, mf, 81003);
						}
					}
					purlinMeasurement.mFillColor = purlinMeasurement.mEdgeColor = mDormerViewProps.MeasureColor;
					purlinMeasurement.mTextIndex = mMeasureSetting.mTextItem;
					VecXY tmp = p1;
					if(dormerMeasure.PurlinPntsBottom[0].X < p1.X)
						tmp = new VecXY(dormerMeasure.PurlinPntsBottom[0].X, p1.Y);

					foreach (VecXY v in dormerMeasure.PurlinPntsBottom)
					{
						VecXY tmp2 = new VecXY(v.X, p1.Y);
						mp = new MeasurePointChaining(purlinMeasurement, tmp, tmp.GetDistanceTo(tmp2));
						purlinMeasurement.AddMeasurePoint(mp);
						tmp = tmp2;
					}
					if(dormerMeasure.PurlinPntsBottom[dormerMeasure.PurlinPntsBottom.Count - 1].X < p2.X)
					{
						mp = new MeasurePointChaining(purlinMeasurement, tmp, tmp.GetDistanceTo(p2));
						purlinMeasurement.AddMeasurePoint(mp);
					}
					purlinMeasurement.ArrangeMeasurePoints();

					graphics2D.theAutoMeasureObjs.Add(purlinMeasurement);
					dist -= 0.006;
				}

				//Gesamtlänge der Pfette unten
				Obj2DMeasurementChain MCHwall = new Obj2DMeasurementChain(partial, p1, p2, dist, mf, 81003);
				MCHwall.mFillColor = MCHwall.mEdgeColor = mDormerViewProps.MeasureColor;
				MCHwall.mTextIndex = mMeasureSetting.mTextItem;

				//Standard-Wand-Bemaßung
				mp = new MeasurePointChaining(MCHwall, p1, p1.GetDistanceTo(p2));
				MCHwall.AddMeasurePoint(mp);
				MCHwall.ArrangeMeasurePoints();

				graphics2D.theAutoMeasureObjs.Add(MCHwall);

				// Wall height on the vertical chain: p1's Y, which is the wall start when known
				// and otherwise the dormer bottom.
				double ZMCHwall = dormerMeasure.Bottom;
				if (p1 != null)
				{
					ZMCHwall = p1.Y;
				}

				dist = 0.008;

				VecXY p5 = new VecXY(dormerMeasure.Left, dormerMeasure.Bottom);
				VecXY p6 = new VecXY(dormerMeasure.Left, dormerMeasure.Top);
				// Vertical chain at the left, 0.008 out: bottom to wall height, then wall height
				// to top.
				Obj2DMeasurementChain HMCH2 = new Obj2DMeasurementChain(partial, p5, p6, dist, mf, 81003);
				HMCH2.mFillColor = HMCH2.mEdgeColor = mDormerViewProps.MeasureColor;
				HMCH2.mTextIndex = mMeasureSetting.mTextItem;

				mp = new MeasurePointChaining(HMCH2, p5, p5.GetDistanceTo(new VecXY(dormerMeasure.Left, ZMCHwall)));
				HMCH2.AddMeasurePoint(mp);
				mp = new MeasurePointChaining(HMCH2, new VecXY(dormerMeasure.Left, ZMCHwall), new VecXY(dormerMeasure.Left, ZMCHwall).GetDistanceTo(p6));
				HMCH2.AddMeasurePoint(mp);
				HMCH2.ArrangeMeasurePoints();

				graphics2D.theAutoMeasureObjs.Add(HMCH2);

				dist = dist + 0.006;
				// Side openings chain at 0.014, from the wall height through each side open point
				// to the top.
				if (dormerMeasure.OpenPntsSide != null && dormerMeasure.OpenPntsSide.Count > 0)
				{
					Obj2DMeasurementChain HMCH1 = new Obj2DMeasurementChain(partial, p5, p6, dist, mf, 81003);
					HMCH1.mFillColor = HMCH1.mEdgeColor = mDormerViewProps.MeasureColor;
					HMCH1.mTextIndex = mMeasureSetting.mTextItem;

					mp = new MeasurePointChaining(HMCH2, p5, p5.GetDistanceTo(new VecXY(dormerMeasure.Left, ZMCHwall)));
					HMCH2.AddMeasurePoint(mp);
					mp = new MeasurePointChaining(HMCH2, new VecXY(dormerMeasure.Left, ZMCHwall), new VecXY(dormerMeasure.Left, ZMCHwall).GetDistanceTo(p6));
					HMCH2.AddMeasurePoint(mp);

					//The opennings on side view of the wall, overwrites last AddMeasurePoints
					VecXY tmp = new VecXY(dormerMeasure.Left, ZMCHwall);
					foreach (VecXY v in dormerMeasure.OpenPntsSide)
					{
						VecXY tmp2 = new VecXY(v.X, v.Y);
						mp = new MeasurePointChaining(HMCH1, tmp, tmp.GetDistanceTo(tmp2));
						HMCH1.AddMeasurePoint(mp);
						tmp = tmp2;
					}

					mp = new MeasurePointChaining(HMCH1, tmp, tmp.GetDistanceTo(p6));
					HMCH1.AddMeasurePoint(mp);
					HMCH1.ArrangeMeasurePoints();
					graphics2D.theAutoMeasureObjs.Add(HMCH1);
				}

				// With 10006 shown, rafters are measured along their slopes at plus and minus
				// 0.004 when a right rafter point exists; otherwise as a horizontal chain of
				// rafter positions at the top, with an overall chain 0.006 further out.
				if (mLayerFilter.GetDisplayFilterItem(0).mShow && 
					mLayerFilter.GetDisplayFilterItem(0).mEntrys.Contains(10006))
				{
					if (dormerMeasure.RafterRight != null)
					{
						//3D-Berechnungen (Realwelt)
						Obj2DMeasurementChain HMCH_L = new Obj2DMeasurementChain(partial, dormerMeasure.RafterLeft, dormerMeasure.RafterTop, 0.004, mf, 81003);
						HMCH_L.mFillColor = HMCH_L.mEdgeColor = mDormerViewProps.MeasureColor;
						HMCH_L.mTextIndex = mMeasureSetting.mTextItem;
						mp = new MeasurePointChaining(HMCH_L, dormerMeasure.RafterLeft, dormerMeasure.RafterLeft.GetDistanceTo(dormerMeasure.RafterTop));
						HMCH_L.AddMeasurePoint(mp);
						HMCH_L.ArrangeMeasurePoints();

						graphics2D.theAutoMeasureObjs.Add(HMCH_L);

						HMCH_L = new Obj2DMeasurementChain(partial, dormerMeasure.RafterRight, dormerMeasure.RafterTop, -0.004, mf, 81003);
						HMCH_L.mFillColor = HMCH_L.mEdgeColor = mDormerViewProps.MeasureColor;
						HMCH_L.mTextIndex = mMeasureSetting.mTextItem;
						mp = new MeasurePointChaining(HMCH_L, dormerMeasure.RafterRight, dormerMeasure.RafterRight.GetDistanceTo(dormerMeasure.RafterTop));
						HMCH_L.AddMeasurePoint(mp);
						HMCH_L.ArrangeMeasurePoints();

						graphics2D.theAutoMeasureObjs.Add(HMCH_L);
					}
					else
					{
						double distance = 0.004;
						VecXY start = new VecXY(dormerMeasure.Left, dormerMeasure.Top);
						VecXY end = new VecXY(dormerMeasure.Right, dormerMeasure.Top);
						Obj2DMeasurementChain rafters = new Obj2DMeasurementChain(partial, start, end, distance, mf, 81003);
						rafters.mFillColor = rafters.mEdgeColor = mDormerViewProps.MeasureColor;
						rafters.mTextIndex = mMeasureSetting.mTextItem;
						VecXY tmp = start;
						foreach (VecXY v in dormerMeasure.RafterPnts)
						{
							mp = new MeasurePointChaining(rafters, tmp, tmp.GetDistanceTo(new VecXY(v.X, dormerMeasure.Top)));
							rafters.AddMeasurePoint(mp);
							tmp = new VecXY(v.X, dormerMeasure.Top);
						}
						mp = new MeasurePointChaining(rafters, tmp, tmp.GetDistanceTo(end));
						rafters.AddMeasurePoint(mp);
						rafters.ArrangeMeasurePoints();
						graphics2D.theAutoMeasureObjs.Add(rafters);

						distance += 0.006;
						rafters = new Obj2DMeasurementChain(partial, start, end, distance, mf, 81003);
						rafters.mFillColor = rafters.mEdgeColor = mDormerViewProps.MeasureColor;
						rafters.mTextIndex = mMeasureSetting.mTextItem;
						mp = new MeasurePointChaining(rafters, start, start.GetDistanceTo(end));
						rafters.AddMeasurePoint(mp);
						rafters.ArrangeMeasurePoints();

						graphics2D.theAutoMeasureObjs.Add(rafters);

					}
				}

				//Winkelmaße
				if (dormerMeasure.RafterRight != null)
				{
					// Roof angles at both rafter feet against the horizontal; the unit follows the
					// project's decimal angle setting.
					Obj2DMeasureAngle angle = new Obj2DMeasureAngle(dormerMeasure.RafterLeft, 
						dormerMeasure.RafterTop, 
						new VecXY(dormerMeasure.RafterLeft.X + 0.001, dormerMeasure.RafterLeft.Y), 
						new VecXY(dormerMeasure.Left - 0.001, dormerMeasure.Top + 0.003),
						(beaverMDI.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.dAU_DECIMAL));
					if (angle != null)
					{
						angle.mPenIndex = mMeasureSetting.mPenItem;
						angle.mTextInd = mMeasureSetting.mTextItem;
						angle.mFillColor = angle.mEdgeColor = mDormerViewProps.MeasureColor;
						angle.mShowLineToAnglePoint = false;
						angle.partialGraphics = this.mGraphics[0];
						graphics2D.theAutoMeasureObjs.Add(angle);
					}
					angle = new Obj2DMeasureAngle(dormerMeasure.RafterRight,
						dormerMeasure.RafterTop, 
						new VecXY(dormerMeasure.RafterRight.X - 0.001, dormerMeasure.RafterRight.Y), 
						new VecXY(dormerMeasure.Right + 0.001, dormerMeasure.Top + 0.003),
						(beaverMDI.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.dAU_DECIMAL));
					if (angle != null)
					{
						angle.mPenIndex = mMeasureSetting.mPenItem;
						angle.mTextInd = mMeasureSetting.mTextItem;
						angle.mFillColor = angle.mEdgeColor = mDormerViewProps.MeasureColor;
						angle.mShowLineToAnglePoint = false;
						angle.partialGraphics = this.mGraphics[0];
						graphics2D.theAutoMeasureObjs.Add(angle);
					}
				}

				//Höhenziel am Ende
				if (dormerMeasure.StartPntWall != null)
				{
					// Height quota at the wall end: the dormer's Hq plus the Z movement of the
					// 41010 control node, the first one when only one exists and otherwise the
					// second.
					byte pen = (byte)NcTreeUtils.GetAttibuteLong(NcTree, "PenInd");
					double height = dormerMeasure.Hq;

					longArrayW control = NcTree.BOUGH_GetTreeIDArray(mDormerID, 41010, 41010);
					if (control.Count == 1)
						NcTree.NODE_SetAsCurrent(control.ItemVal(0));
					else
						NcTree.NODE_SetAsCurrent(control.ItemVal(1));

					MovementW move = NcTree.NODE_MovementGet(0);
					if (move != null)
					{
						height += move.dValZ;

						// A Z of zero takes the movement again after making a 40007 child current
						// and adds its Z.
						if(move.dValZ == 0)
						{
							//Sonderfall verhindern, sonst sind es nur 0er.
							longArrayW child = NcTree.BOUGH_GetTreeIDArray(control.ItemVal(control.Count == 1 ? 0 : 1), 40007, 40007);
							NcTree.NODE_SetAsCurrent(child.ItemVal(0));
							move = NcTree.NODE_MovementGet(0);
							if (move != null)
								height += move.dValZ;
						}
					}

					Obj2DHeightQuota HZ = new Obj2DHeightQuota(
						new VecXY(dormerMeasure.EndPntWall.X, dormerMeasure.EndPntWall.Y), 
						new VecXY(dormerMeasure.Right + 0.01, dormerMeasure.EndPntWall.Y), 
						height, true, false, mf);
					HZ.partialGraphics = partial;
					HZ.textInd = mMeasureSetting.mTextItem;
					HZ.mPenIndex = pen;
					HZ.mbShow = true;
					HZ.mFillColor = HZ.mEdgeColor = mDormerViewProps.MeasureColor;
					graphics2D.theAutoMeasureObjs.Add(HZ);

					if (dormerMeasure.RafterTop != null)
					{
						double heightTop = height;
						double tranlation = dormerMeasure.RafterTop.Y - dormerMeasure.EndPntWall.Y;
						// The top quota adds the sheet distance between rafter top and wall end,
						// converted back with the partial scale: 0.02 at scale 40 adds 0.02 * 40 /
						// 0.01 = 80.
						heightTop += tranlation * partial.mMasure / 0.01;

						Obj2DHeightQuota HZ_Top = new Obj2DHeightQuota(
							new VecXY(dormerMeasure.RafterTop.X, dormerMeasure.RafterTop.Y), 
							new VecXY(dormerMeasure.Right + 0.01, dormerMeasure.RafterTop.Y), 
							heightTop, true, false, mf);
						HZ_Top.partialGraphics = partial;
						HZ_Top.textInd = mMeasureSetting.mTextItem;
						HZ_Top.mPenIndex = pen;
						HZ_Top.mbShow = true;
						HZ_Top.mFillColor = HZ_Top.mEdgeColor = mDormerViewProps.MeasureColor;
						graphics2D.theAutoMeasureObjs.Add(HZ_Top);
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Check if one filter is shown
		/// </summary>
		/// <param name="Filter">filter to be checked</param>
		private bool FindRoofEdgeFilter(DisplayFilter Filter)
		{
			// Each number from 80299 to 80313 is mapped by SetMachineNumbersForRoofEdge; for every
			// non-zero mapping the check on filter item 1 overwrites result, so the last such
			// check decides the return value.
			bool result = false;
			for (int i = 80299; i <= 80313; i++)
            {
                int found = BeaverDll.Common.DisplayFilters.SetMachineNumbersForRoofEdge(i);
				
                if (found != 0)
				{
					result = Filter.Find(1, found);
				}
            }
			return result;
		}

		public virtual void CreateSideLeftViewMeasureChain(int index, D2DPartialGraphics partial, ref double dist, bool setOnlyBaseLine = false)
		{
			try
			{
				MeasurePointChaining mp = null;
				MeasureFormatPara mf = GetDefaultMeasureFormat(false);
				DormerMeasure  dormerMeasure = new DormerMeasure(partial, mf, NcTree, activeDormerID, PartialSide.left);
				//Wichtig nicht in PartialTools machen wegen den besonderen Maßen.
				double dif = 0.004;
				//*******************************************************************************
				if (mSideViewFilter.GetDisplayFilterItem(0).mShow)
				{
					if (mSideViewFilter.GetDisplayFilterItem(0).mEntrys.Contains(10008) || 
						mSideViewFilter.GetDisplayFilterItem(0).mEntrys.Contains(10006))
					{
						if (dormerMeasure.RafterPnts != null && dormerMeasure.RafterPnts.Count > 0)
						{
							// Top chains start 0.004 above the dormer and step 0.006 outward; by
							// default they span the dormer's full top edge.
							VecXY p1 = new VecXY(dormerMeasure.Left, dormerMeasure.Top);
							VecXY p2 = new VecXY(dormerMeasure.Right, dormerMeasure.Top);
							// A ridge purlin starting right of the first rafter point gets its own
							// chain first; otherwise its ends become the ends of the rafter chain.
							if (dormerMeasure.StartRidgePurlin != null)
							{
								if (dormerMeasure.StartRidgePurlin.X > dormerMeasure.RafterPnts[0].X)
								{
									Obj2DMeasurementChain ridgePurlin = new Obj2DMeasurementChain(partial, dormerMeasure.StartRidgePurlin, dormerMeasure.EndRidgePurlin, dif, mf, 81003);
									ridgePurlin.mFillColor = ridgePurlin.mEdgeColor = mDormerViewProps.MeasureColor;
									ridgePurlin.mTextIndex = mMeasureSetting.mTextItem;
									mp = new MeasurePointChaining(ridgePurlin, dormerMeasure.StartRidgePurlin, dormerMeasure.StartRidgePurlin.GetDistanceTo(dormerMeasure.EndRidgePurlin));
									ridgePurlin.AddMeasurePoint(mp);
									ridgePurlin.ArrangeMeasurePoints();
									graphics2D.theAutoMeasureObjs.Add(ridgePurlin);

									dif += 0.006;
								}
								else
								{
									p1 = dormerMeasure.StartRidgePurlin;
									p2 = dormerMeasure.EndRidgePurlin;
								}
							}
							Obj2DMeasurementChain rafters = new Obj2DMeasurementChain(partial, p1, p2, dif, mf, 81003);
							rafters.mFillColor = rafters.mEdgeColor = mDormerViewProps.MeasureColor;
							rafters.mTextIndex = mMeasureSetting.mTextItem;
							VecXY tmp = p1;
							foreach (VecXY v in dormerMeasure.RafterPnts)
							{
								mp = new MeasurePointChaining(rafters, tmp, tmp.GetDistanceTo(new VecXY(v.X, p1.Y)));
								rafters.AddMeasurePoint(mp);
								tmp = new VecXY(v.X, p1.Y);
							}
							mp = new MeasurePointChaining(rafters, tmp, tmp.GetDistanceTo(p2));
							rafters.AddMeasurePoint(mp);
							rafters.ArrangeMeasurePoints();
							graphics2D.theAutoMeasureObjs.Add(rafters);

							dif += 0.006;
							rafters = new Obj2DMeasurementChain(partial, p1, p2, dif, mf, 81003);
							rafters.mFillColor = rafters.mEdgeColor = mDormerViewProps.MeasureColor;
							rafters.mTextIndex = mMeasureSetting.mTextItem;
							mp = new MeasurePointChaining(rafters, p1, p1.GetDistanceTo(p2));
							rafters.AddMeasurePoint(mp);
							rafters.ArrangeMeasurePoints();
							graphics2D.theAutoMeasureObjs.Add(rafters);
						}
						else
						{
							Obj2DMeasurementChain rafters = new Obj2DMeasurementChain(partial, new VecXY(dormerMeasure.Left, dormerMeasure.Top), 
								new VecXY(dormerMeasure.Right,dormerMeasure.Top), dif, mf, 81003);
							rafters.mFillColor = rafters.mEdgeColor = mDormerViewProps.MeasureColor;
							rafters.mTextIndex = mMeasureSetting.mTextItem;
							mp = new MeasurePointChaining(rafters, new VecXY(dormerMeasure.Left, dormerMeasure.Top), 
								new VecXY(dormerMeasure.Left, dormerMeasure.Top).GetDistanceTo(new VecXY(dormerMeasure.Right,dormerMeasure.Top)));
							rafters.AddMeasurePoint(mp);
							rafters.ArrangeMeasurePoints();
							graphics2D.theAutoMeasureObjs.Add(rafters);
						}
					}
				}

				// Bottom chains start 0.007 below and step 0.006 further out.
				dif = -0.007;
				// With both lower purlin and wall points: purlin start to wall start, the wall,
				// wall end to purlin end, followed by the overall purlin length.
				if (dormerMeasure.StartInfPurlin != null && dormerMeasure.StartPntWall != null)
				{
					//Unterste Bemaßung von der Pfette aus
					Obj2DMeasurementChain purlinMeasurement = new Obj2DMeasurementChain(partial, dormerMeasure.StartInfPurlin, dormerMeasure.EndInfPurlin, dif, mf, 81003);
					purlinMeasurement.mFillColor = purlinMeasurement.mEdgeColor = mDormerViewProps.MeasureColor;
					purlinMeasurement.mTextIndex = mMeasureSetting.mTextItem;
					//Punkte setzen
					mp = new MeasurePointChaining(purlinMeasurement, dormerMeasure.StartInfPurlin, dormerMeasure.StartInfPurlin.GetDistanceTo(new VecXY(dormerMeasure.StartPntWall.X, dormerMeasure.Bottom)));
					purlinMeasurement.AddMeasurePoint(mp);
					mp = new MeasurePointChaining(purlinMeasurement, new VecXY(dormerMeasure.StartPntWall.X, dormerMeasure.Bottom), new VecXY(dormerMeasure.StartPntWall.X, dormerMeasure.Bottom).GetDistanceTo(new VecXY(dormerMeasure.EndPntWall.X, dormerMeasure.Bottom)));
					purlinMeasurement.AddMeasurePoint(mp);
					mp = new MeasurePointChaining(purlinMeasurement, new VecXY(dormerMeasure.EndPntWall.X, dormerMeasure.Bottom), new VecXY(dormerMeasure.EndPntWall.X, dormerMeasure.Bottom).GetDistanceTo(dormerMeasure.EndInfPurlin));
					purlinMeasurement.AddMeasurePoint(mp);
					purlinMeasurement.ArrangeMeasurePoints();
					graphics2D.theAutoMeasureObjs.Add(purlinMeasurement);

					dif -= 0.006;

					//Gesamtlänge der Pfette unten
					purlinMeasurement = new Obj2DMeasurementChain(partial, dormerMeasure.StartInfPurlin, dormerMeasure.EndInfPurlin, dif, mf, 81003);
					purlinMeasurement.mFillColor = purlinMeasurement.mEdgeColor = mDormerViewProps.MeasureColor;
					purlinMeasurement.mTextIndex = mMeasureSetting.mTextItem;
					//Bemassungspunkt setzen
					mp = new MeasurePointChaining(purlinMeasurement, dormerMeasure.StartInfPurlin, dormerMeasure.StartInfPurlin.GetDistanceTo(dormerMeasure.EndInfPurlin));
					purlinMeasurement.AddMeasurePoint(mp);
					purlinMeasurement.ArrangeMeasurePoints();
					graphics2D.theAutoMeasureObjs.Add(purlinMeasurement);
				}
				else
				{
					// Otherwise a three-part chain across the dormer width when wall points exist,
					// then always an overall width chain.
					Obj2DMeasurementChain purlinMeasurement = null;
					if (dormerMeasure.StartPntWall != null)
					{
						purlinMeasurement = new Obj2DMeasurementChain(partial, new VecXY(dormerMeasure.Left, dormerMeasure.Bottom), new VecXY(dormerMeasure.Right, dormerMeasure.Bottom), dif, mf, 81003);
						purlinMeasurement.mFillColor = purlinMeasurement.mEdgeColor = mDormerViewProps.MeasureColor;
						purlinMeasurement.mTextIndex = mMeasureSetting.mTextItem;
						mp = new MeasurePointChaining(purlinMeasurement, new VecXY(dormerMeasure.Left, dormerMeasure.Bottom), new VecXY(dormerMeasure.Left, dormerMeasure.Bottom).GetDistanceTo(new VecXY(dormerMeasure.StartPntWall.X, dormerMeasure.Bottom)));
						purlinMeasurement.AddMeasurePoint(mp);
						mp = new MeasurePointChaining(purlinMeasurement, new VecXY(dormerMeasure.StartPntWall.X, dormerMeasure.Bottom), new VecXY(dormerMeasure.StartPntWall.X, dormerMeasure.Bottom).GetDistanceTo(new VecXY(dormerMeasure.EndPntWall.X, dormerMeasure.Bottom)));
						purlinMeasurement.AddMeasurePoint(mp);
						mp = new MeasurePointChaining(purlinMeasurement, new VecXY(dormerMeasure.EndPntWall.X, dormerMeasure.Bottom), new VecXY(dormerMeasure.EndPntWall.X, dormerMeasure.Bottom).GetDistanceTo(new VecXY(dormerMeasure.Right, dormerMeasure.Bottom)));
						purlinMeasurement.AddMeasurePoint(mp);
						purlinMeasurement.ArrangeMeasurePoints();
						graphics2D.theAutoMeasureObjs.Add(purlinMeasurement);
						dif -= 0.006;
					}
					purlinMeasurement = new Obj2DMeasurementChain(partial, new VecXY(dormerMeasure.Left, dormerMeasure.Bottom), new VecXY(dormerMeasure.Right, dormerMeasure.Bottom), dif, mf, 81003);
					purlinMeasurement.mFillColor = purlinMeasurement.mEdgeColor = mDormerViewProps.MeasureColor;
					purlinMeasurement.mTextIndex = mMeasureSetting.mTextItem;
					mp = new MeasurePointChaining(purlinMeasurement, new VecXY(dormerMeasure.Left, dormerMeasure.Bottom), new VecXY(dormerMeasure.Left, dormerMeasure.Bottom).GetDistanceTo(new VecXY(dormerMeasure.Right, dormerMeasure.Bottom)));
					purlinMeasurement.AddMeasurePoint(mp);
					purlinMeasurement.ArrangeMeasurePoints();
					graphics2D.theAutoMeasureObjs.Add(purlinMeasurement);
				}
				// Vertical chains at the left, starting 0.008 out: each starts with a zero-length
				// point at the bottom, then steps up through purlin heights to the top. The first
				// uses the lower points of the three purlin types, the second adds their upper
				// points.
				dist = 0.008;
				//Standardmaße
				Obj2DMeasurementChain MCH3 = new Obj2DMeasurementChain(partial, new VecXY(dormerMeasure.Left, dormerMeasure.Bottom), new VecXY(dormerMeasure.Left, dormerMeasure.Top), dist, mf, 81003);
				MCH3.mFillColor = MCH3.mEdgeColor = mDormerViewProps.MeasureColor;
				MCH3.mTextIndex = mMeasureSetting.mTextItem;
				mp = new MeasurePointChaining(MCH3, new VecXY(dormerMeasure.Left, dormerMeasure.Bottom), new VecXY(dormerMeasure.Left, dormerMeasure.Bottom).GetDistanceTo(new VecXY(dormerMeasure.Left, dormerMeasure.Bottom)));
				MCH3.AddMeasurePoint(mp);

				//Die Wichtigsten Pfetten/Sparren bemaßen (in beiden Plänen).
				List<VecXY> left = new List<VecXY>();
				if (dormerMeasure.BottomInfPurlin != null) left.Add(dormerMeasure.BottomInfPurlin);
				if (dormerMeasure.BottomPurlin != null) left.Add(dormerMeasure.BottomPurlin);
				if (dormerMeasure.BottomRidgePurlin != null) left.Add(dormerMeasure.BottomRidgePurlin);

				//Stündlich aufsteigend nach der Höhe aufsortieren.
				left = SortVecXYLis(left, false);

				if (left.Count != 0)
				{
					VecXY tmp = new VecXY(dormerMeasure.Left, dormerMeasure.Bottom);
					foreach (VecXY v in left)
					{
						mp = new MeasurePointChaining(MCH3, tmp, tmp.GetDistanceTo(new VecXY(dormerMeasure.Left, v.Y)));
						MCH3.AddMeasurePoint(mp);
						tmp = new VecXY(dormerMeasure.Left, v.Y);
					}
					mp = new MeasurePointChaining(MCH3, tmp, tmp.GetDistanceTo(new VecXY(dormerMeasure.Left, dormerMeasure.Top)));
					MCH3.AddMeasurePoint(mp);
					MCH3.ArrangeMeasurePoints();

					graphics2D.theAutoMeasureObjs.Add(MCH3);

					// The second chain moves 0.008 further out only when the first chain was
					// added.
					dist = dist + 0.008;
				}

				List<VecXY> right= new List<VecXY>();
				MCH3 = new Obj2DMeasurementChain(partial, new VecXY(dormerMeasure.Left, dormerMeasure.Bottom), new VecXY(dormerMeasure.Left, dormerMeasure.Top), dist, mf, 81003);
				MCH3.mFillColor = MCH3.mEdgeColor = mDormerViewProps.MeasureColor;
				MCH3.mTextIndex = mMeasureSetting.mTextItem;
				mp = new MeasurePointChaining(MCH3, new VecXY(dormerMeasure.Left, dormerMeasure.Bottom), new VecXY(dormerMeasure.Left, dormerMeasure.Bottom).GetDistanceTo(new VecXY(dormerMeasure.Left, dormerMeasure.Bottom)));
				MCH3.AddMeasurePoint(mp);

				right.Clear();
				if (dormerMeasure.BottomInfPurlin != null) right.Add(dormerMeasure.BottomInfPurlin);
				if (dormerMeasure.TopInfPurlin != null) right.Add(dormerMeasure.TopInfPurlin);
				if (dormerMeasure.BottomPurlin != null) right.Add(dormerMeasure.BottomPurlin);
				if (dormerMeasure.TopPurlin != null) right.Add(dormerMeasure.TopPurlin);
				if (dormerMeasure.BottomRidgePurlin != null) right.Add(dormerMeasure.BottomRidgePurlin);
				if (dormerMeasure.TopRidgePurlin != null) right.Add(dormerMeasure.TopRidgePurlin);

				//Stündlich aufsteigend nach der Höhe aufsortieren.
				right = SortVecXYLis(right, false);

				if (right.Count != 0)
				{
					VecXY tmp = new VecXY(dormerMeasure.Left, dormerMeasure.Bottom);
					foreach (VecXY v in right)
					{
						mp = new MeasurePointChaining(MCH3, tmp, tmp.GetDistanceTo(new VecXY(dormerMeasure.Left, v.Y)));
						MCH3.AddMeasurePoint(mp);
						tmp = new VecXY(dormerMeasure.Left, v.Y);
					}
					mp = new MeasurePointChaining(MCH3, tmp, tmp.GetDistanceTo(new VecXY(dormerMeasure.Left, dormerMeasure.Top)));
					MCH3.AddMeasurePoint(mp);
					MCH3.ArrangeMeasurePoints();

					graphics2D.theAutoMeasureObjs.Add(MCH3);
				}

				if (dormerMeasure.RafterTop != null && dormerMeasure.BottomPurlin != null)
				{
					Obj2DMeasureAngle angle = new Obj2DMeasureAngle(dormerMeasure.RafterLeft,
						dormerMeasure.RafterTop,
						new VecXY(dormerMeasure.RafterLeft.X + 0.001, dormerMeasure.RafterLeft.Y), 
						new VecXY(dormerMeasure.Left - 0.001, dormerMeasure.Top - 0.003),
						(beaverMDI.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.dAU_DECIMAL));
					if (angle != null)
					{
						angle.mPenIndex = mMeasureSetting.mPenItem;
						angle.mTextInd = mMeasureSetting.mTextItem;
						angle.mFillColor = angle.mEdgeColor = mDormerViewProps.MeasureColor;
						angle.mShowLineToAnglePoint = false;
						angle.partialGraphics = this.mGraphics[0];
						graphics2D.theAutoMeasureObjs.Add(angle);
					}
				}

				//Pitch for side view:
				longArrayW child = NcTree.BOUGH_GetTreeIDArray(NcTree.NODE_FindParent(activeDormerID, 80121), 80004, 80004);
				// Roof pitch from the Pitch attribute of the first 80004 child of the dormer's
				// 80121 ancestor; a 10-unit vector at that angle from the origin feeds the angle
				// mark. Example: pitch 30 gives (8.66, 5.0).
				double aa = Double.Parse(NcTree.NODE_AttribGet("Pitch", child.ItemVal(0)));
				double w1x = 10.0 * Math.Cos( (aa / 180.0) * Math.PI);
				double w1z = 10.0 * Math.Sin( (aa / 180.0) * Math.PI);

				Obj2DMeasureAngle angleWinkel = new Obj2DMeasureAngle(
					new VecXY(0, 0), 
					new VecXY(w1x, w1z), 
					new VecXY(0.01, 0), 
					new VecXY(dormerMeasure.Right + 0.001, dormerMeasure.Top - 0.01),
					(beaverMDI.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.dAU_DECIMAL));
				if (angleWinkel != null)
				{
					angleWinkel.mPenIndex = mMeasureSetting.mPenItem;
					angleWinkel.mTextInd = mMeasureSetting.mTextItem;
					angleWinkel.mFillColor = angleWinkel.mEdgeColor = mDormerViewProps.MeasureColor;
					angleWinkel.mShowLineToAnglePoint = false;
					angleWinkel.partialGraphics = this.mGraphics[1];
					graphics2D.theAutoMeasureObjs.Add(angleWinkel);
				}

			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Used to sort vector greater than (or smaller than) in relation a chosen axis. 
		/// </summary>
		/// <param name="toSort">vector list to be sorted</param>
		/// <param name="sortByX">determines the chosen axis to be used (X or Y)</param>
		/// <returns></returns>
		protected List<VecXY> SortVecXYLis(List<VecXY> toSort, bool softByX = true)
		{
			// Exchange sort in place: each position i swaps with any later entry that is smaller
			// on the chosen axis, giving ascending order; the same list is returned. Example by Y:
			// 3, 1, 2 becomes 1, 3, 2 after i = 0 and 1, 2, 3 after i = 1.
			VecXY temp = new VecXY();
			for (int i = 0; i < toSort.Count; i++)
			{
				for (int j = i; j < toSort.Count; j++)
				{
					if (softByX)
					{
						if (toSort[i].X > toSort[j].X)
						{
							temp = toSort[j];
							toSort[j] = toSort[i];
							toSort[i] = temp;
						}
					}
					else
					{
						if (toSort[i].Y > toSort[j].Y)
						{
							temp = toSort[j];
							toSort[j] = toSort[i];
							toSort[i] = temp;
						}
					}
				}
			}
			return toSort;
		}

		protected virtual void CreateVerticalMeasureChain(int index, bool bBundMass, bool bComp, bool bCompL, bool bCompM, bool bCompR, 
			bool bWinDoor, bool bStandard, bool bAusweitung, bool bDotted, ref double dist, int idx)
		{
			try
			{
				//strore for aktualdistance (previous distance)
				BeaverDll.Common.VecXY tUp = null;
				BeaverDll.Common.VecXY tDown = null;

				//Distance of measuring line to timber
				double measDist = -(mDatas.mDistances[idx] * 0.01);
				double fontHMassLine = mGraphics.theDevice.normTableStyles.mFontList[mCaptionSettings.Index_MES_CHAIN].mHeightM * 0.8;

				// Odd index is the back wall at mViewLayerRight, with chains growing negative;
				// even index is the left side at mViewSillL, with chains growing positive. The
				// first chain on a side sits at 0.007, and each later one moves by the row's
				// mDistances value times 0.01. Example on the even side: 0.007, then with a
				// distance of 0.5 the next chain sits at 0.007 + 0.005 = 0.012.
				if (index % 2 == 1)
				{
					//Rückwand
					if (mDormerMeasure.mViewLayerRight == null) return;
					tUp = new VecXY(mDormerMeasure.mViewLayerRight);
					// tDown only sets the direction of the bund line, 0.001 above tUp.
					tDown = new VecXY(mDormerMeasure.mViewLayerRight.X, mDormerMeasure.mViewLayerRight.Y + 0.001);

					if (dist != 0)
					{
						measDist = mDatas.mDistances[idx] * 0.01;
						dist -= measDist;
						measDist = dist;
					}
					else
					{
						measDist = -(0.007);
						dist = measDist;
					}
				}
				else
				{
					//Links

					if (mDormerMeasure.mViewSillL == null) return;

					tUp = new VecXY(mDormerMeasure.mViewSillL);
					if (mDormerMeasure.mViewSillL == null) return;

					tDown = new VecXY(mDormerMeasure.mViewSillL.X, mDormerMeasure.mViewSillL.Y + 0.001);

					if (dist != 0)
					{
						measDist = -measDist;
						dist += measDist;
						measDist = dist;
					}
					else
					{
						measDist = 0.007;
						dist = measDist;
					}
				}

				MeasureFormatPara mfp = GetDefaultMeasureFormat(bBundMass);
				Obj2DMeasurementChain MCH1 = null;
				List<VecXY> vec1Tmp = new List<VecXY>();
				// Bund chains run from tUp along tDown and receive single points; other chains run
				// from tUp to the highest collected point and receive chained segments.
				if (bBundMass)
				{
					MCH1 = new Obj2DMeasurementChain(mGraphic, tUp, tDown, measDist, mfp, 81003, bDotted);
				}
				else
				{
					// Points repeat once for each usable stud; the chaining below skips equal
					// heights, so the repeats add no zero-length segments.
					vec1Tmp = getMeasureOnVertical(index);

					// Verteike bemaßung
					vec1Tmp = SortVecXYLis(vec1Tmp, false);
					if (vec1Tmp.Count == 0)
						return;

					MCH1 = new Obj2DMeasurementChain(mGraphic, tUp, new VecXY(tUp.X, vec1Tmp[vec1Tmp.Count - 1].Y), measDist, mfp, 81003);

					//Fenster Messurements.

					if (bComp == false)
						vec1Tmp = new List<VecXY>();

					// Openings 30002 and 30003 under the dormer add top and bottom points,
					// enlarged or standard; when component points were cleared above, only opening
					// points remain.
					if (bWinDoor == true)
					{
						longArrayW openings = beaverMDI.NcTree.BOUGH_GetTreeIDArray(this.activeDormerID, 30002, 30003);
						if (openings.Count > 0)
						{
							for (int i = 0; i < openings.Count; i++)
							{
								int openId = openings.ItemVal(i);

								int layerNum = this.currentWallLayer;
								string[] enlargeValues = beaverMDI.NcTree.NODE_AttribGet("Enlarge", openId).Split(':');

								if (enlargeValues.Length > 0 && layerNum > 0)
								{
									// The Enlarge attribute holds one L;R;O;U set per layer, split
									// by ':'; the parsed values are not used further.
									// Without a valid layer number the values are not read.
									string[] enlargeValuesAll = enlargeValues[layerNum - 1].Split(';');

									//L R O U  Ausweitungen
									double left = double.Parse(enlargeValuesAll[0]);
									double right = double.Parse(enlargeValuesAll[1]);
									double oben = double.Parse(enlargeValuesAll[2]);
									double unten = double.Parse(enlargeValuesAll[3]);
								}

								if (mDormerMeasure.mViewWinTop != null && mDormerMeasure.mViewWinBottom != null)
								{
									if (bAusweitung == true)
									{
										vec1Tmp.Add(mDormerMeasure.mViewWinTopEnlarge);
										vec1Tmp.Add(mDormerMeasure.mViewWinBottomEnlarge);
									}
									else if (bStandard == true)
									{
										vec1Tmp.Add(mDormerMeasure.mViewWinTop);
										vec1Tmp.Add(mDormerMeasure.mViewWinBottom);
									}
								}
							}
						}

						//Sortiere die Punkte in den gleichen Entfernungen
						vec1Tmp = SortVecXYLis(vec1Tmp, false);
					}
				}

				MCH1.mTextIndex = mMeasureSetting.mTextItem;

				MCH1.mFillColor = MCH1.mEdgeColor = mDormerViewProps.MeasureColor;
				// Bund chains are only collected in mVerticalMeasureChain here; the start point
				// tUp goes in through AddMeasurePointNullExt, with AddMeasurePoint as fallback
				// when that returns false.
				if (bBundMass)
				{
					if (bComp == true)
					{
						MeasureOnVertical(MCH1, index, bCompL, bCompM, bCompR);
					}
					if (bWinDoor == true)
					{
						longArrayW openings = beaverMDI.NcTree.BOUGH_GetTreeIDArray(this.activeDormerID, 30002, 30003);
						if (openings.Count > 0)
						{
							for (int i = 0; i < openings.Count; i++)
							{
								int openId = openings.ItemVal(i);

								int layerNum = this.currentWallLayer;
								string[] enlargeValues = beaverMDI.NcTree.NODE_AttribGet("Enlarge", openId).Split(':');

								if (enlargeValues.Length > 0 && layerNum > 0)
								{
									string[] enlargeValuesAll = enlargeValues[layerNum - 1].Split(';');

									//L R O U  Ausweitungen
									double left = double.Parse(enlargeValuesAll[0]);
									double right = double.Parse(enlargeValuesAll[1]);
									double oben = double.Parse(enlargeValuesAll[2]);
									double unten = double.Parse(enlargeValuesAll[3]);
								}

								if (mDormerMeasure.mViewWinTop != null && mDormerMeasure.mViewWinBottom != null)
								{
									if (bAusweitung == true)
									{
										MakeMP(MCH1, mDormerMeasure.mViewWinTopEnlarge);
										MakeMP(MCH1, mDormerMeasure.mViewWinBottomEnlarge);
									}
									else if (bStandard == true)
									{
										MakeMP(MCH1, mDormerMeasure.mViewWinTop);
										MakeMP(MCH1, mDormerMeasure.mViewWinBottom);
									}
								}
							}
						}
					}
					mVerticalMeasureChain.Add(MCH1);
					MeasurePointVertical mpv = new MeasurePointVertical(this.mVerticalMeasureChain[this.mVerticalMeasureChain.Count - 1], tUp);
					if(!mVerticalMeasureChain[this.mVerticalMeasureChain.Count - 1].AddMeasurePointNullExt(mpv))
						mVerticalMeasureChain[this.mVerticalMeasureChain.Count - 1].AddMeasurePoint(mpv);
				}
				else
				{
					// Without components or openings the chain is a single span from tUp to its
					// end.
					if (bComp == false && bWinDoor == false)
					{
						MeasurePointChaining mp = new MeasurePointChaining(MCH1, tUp, tUp.GetDistanceTo(MCH1.getViewLine.mP2));
						MCH1.AddMeasurePoint(mp);
					}
					else
					{
						vec1Tmp = SortVecXYLis(vec1Tmp, false);
						VecXY tmp= tUp;
						for (int i = 0; i < vec1Tmp.Count; i++)
						{
							// Consecutive points of equal height are skipped, so no zero-length
							// segment appears; a final segment reaches the chain end unless the
							// last point already lies there.
							if (tmp.Y != vec1Tmp[i].Y)
							{
								MeasurePointChaining mp = new MeasurePointChaining(MCH1, tmp, tmp.GetDistanceTo(new VecXY(tmp.X, vec1Tmp[i].Y)));
								MCH1.AddMeasurePoint(mp);
								tmp = new VecXY(tmp.X, vec1Tmp[i].Y);
							}
						}
						if (vec1Tmp.Count != 0)
						{
							if (MCH1.getViewLine.mP2.Y != vec1Tmp[vec1Tmp.Count - 1].Y)
							{
								MeasurePointChaining mp = new MeasurePointChaining(MCH1, tmp, tmp.GetDistanceTo(MCH1.getViewLine.mP2));
								MCH1.AddMeasurePoint(mp);
							}
						}
						if (vec1Tmp.Count == 0)
						{
							MeasurePointChaining mp = new MeasurePointChaining(MCH1, tmp, tmp.GetDistanceTo(MCH1.getViewLine.mP2));
							MCH1.AddMeasurePoint(mp);
						}

					}
					MCH1.ArrangeMeasurePoints();

					// Only chained, non-bund chains are added to the auto-measure objects here.
					graphics2D.theAutoMeasureObjs.Add(MCH1);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		protected virtual void CreateAddedVerticalMeasureChain(int index, bool bBundMass, bool bDotted, ref double dist, int idx)
		{
			try
			{
				//strore for aktualdistance (previous distance)
				BeaverDll.Common.VecXY tUp = null;
				BeaverDll.Common.VecXY tDown = null;

				//Distance of measuring line to timber
				double measDist = -(mDatas.mDistances[idx] * 0.01);
				double fontHMassLine = mGraphics.theDevice.normTableStyles.mFontList[mCaptionSettings.Index_MES_CHAIN].mHeightM * 0.8;

				if (index % 2 == 1)
				{
					//Rückwand
					if (mDormerMeasure.mViewLayerRight == null) return;
					tUp = new VecXY(mDormerMeasure.mViewLayerRight);
					tDown = new VecXY(mDormerMeasure.mViewLayerRight.X, mDormerMeasure.mViewLayerRight.Y + 0.001);

					if (dist != 0)
					{
						measDist = mDatas.mDistances[idx] * 0.01;
						dist -= measDist;
						measDist = dist;
					}
					else
					{
						measDist = -(0.007);
						dist = measDist;
					}
				}
				else
				{
					//Links

					if (mDormerMeasure.mViewSillL == null) return;

					tUp = new VecXY(mDormerMeasure.mViewSillL);
					if (mDormerMeasure.mViewSillL == null) return;

					tDown = new VecXY(mDormerMeasure.mViewSillL.X, mDormerMeasure.mViewSillL.Y + 0.001);

					if (dist != 0)
					{
						measDist = -measDist;
						dist += measDist;
						measDist = dist;
					}
					else
					{
						measDist = 0.007;
						dist = measDist;
					}
				}

				// Same side and distance rules as CreateVerticalMeasureChain, but the format is
				// always bund and the points come from mAddedInfoCol.
				MeasureFormatPara mfp = GetDefaultMeasureFormat(true);
				Obj2DMeasurementChain MCH1 = null;

				List<VecXY> vec1 = new List<VecXY>();

				if (bBundMass)
				{
					MCH1 = new Obj2DMeasurementChain(mGraphic, tUp, tDown, measDist, mfp, 81003, bDotted);
				}
				else
				{
					vec1 = getMeasureAddedOnVertical(index);

					// Verteike bemaßung
					vec1 = SortVecXYLis(vec1, false);
					if (vec1.Count == 0)
						return;

					MCH1 = new Obj2DMeasurementChain(mGraphic, tUp, new VecXY(tUp.X, vec1[vec1.Count - 1].Y), measDist, mfp, 81003);
				}

				MCH1.mTextIndex = mMeasureSetting.mTextItem;

				MCH1.mFillColor = MCH1.mEdgeColor = mDormerViewProps.MeasureColor;
				if (bBundMass)
				{
					mVerticalMeasureChain.Add(MCH1);
					// index is replaced by the chain's position in mVerticalMeasureChain, so
					// MeasureAddedOnVertical tests the parity of that position.
					index = mVerticalMeasureChain.Count - 1;

					MeasurePointVertical mpv = null;

					MeasureAddedOnVertical(index);
					mpv = new MeasurePointVertical(this.mVerticalMeasureChain[index], tUp);
					
					if(!mVerticalMeasureChain[index].AddMeasurePointNullExt(mpv))
						mVerticalMeasureChain[index].AddMeasurePoint(mpv);
				}
				else
				{
					vec1 = SortVecXYLis(vec1, false);
					VecXY tmp = tUp;
					for (int i = 0; i < vec1.Count; i++)
					{
						if (tmp.Y != vec1[i].Y)
						{
							MeasurePointChaining mp = new MeasurePointChaining(MCH1, tmp, tmp.GetDistanceTo(new VecXY(tmp.X, vec1[i].Y)));
							MCH1.AddMeasurePoint(mp);
							tmp = new VecXY(tmp.X, vec1[i].Y);
						}
					}
					if (vec1.Count != 0)
					{
						if (MCH1.getViewLine.mP2.Y != vec1[vec1.Count - 1].Y)
						{
							MeasurePointChaining mp = new MeasurePointChaining(MCH1, tmp, tmp.GetDistanceTo(MCH1.getViewLine.mP2));
							MCH1.AddMeasurePoint(mp);
						}
					}
					if (vec1.Count == 0)
					{
						MeasurePointChaining mp = new MeasurePointChaining(MCH1, tmp, tmp.GetDistanceTo(MCH1.getViewLine.mP2));
						MCH1.AddMeasurePoint(mp);
					}

					// Chained variants are also collected in mVerticalMeasureChain instead of the
					// auto-measure objects.
					mVerticalMeasureChain.Add(MCH1);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		protected virtual void MeasureOnVertical(Obj2DMeasurementChain aktMC, int index, bool bCompL, bool bCompM, bool bCompR)
		{
			try
			{
				// Adds the dormer measure's points to the chain once for every info stud that can
				// be made current; the index parity picks the left-side or the back-wall points.
				int count = this.mInfoCol.Count;
				for (int i = 0; i < count; i++)
				{
					if (this.beaverMDI.NcTree.NODE_SetAsCurrent((int)this.mInfoCol[i].studID))
					{
						this.beaverMDI.NcTree.NODE_GetMachineNumber();

						//Maß für Verteiler Kanthoelzer
						if (index % 2 == 0)
						{
							MakeMP(aktMC, mDormerMeasure.mViewBottom);
							// On the first stud, the first side chain whose start height differs
							// from mViewBottom is stretched down to mViewBottom, and its first
							// segment is rebuilt up to the chain end when it has one point,
							// otherwise up to its second point.
							if (mDormerMeasure.mViewBottom != null && i == 0)
							{
								for (int m = 0; m < mVerticalSideMeasureChain.Count; m++)
								{
									if (mVerticalSideMeasureChain[m] != null
										&& mVerticalSideMeasureChain[m].mViewLine.mP1.Y != mDormerMeasure.mViewBottom.Y)
									{
										Obj2DMeasurementChain mcTmp = mVerticalSideMeasureChain[m];
										mcTmp.mViewLine = new LineXY(new VecXY(mVerticalSideMeasureChain[m].mViewLine.mP1.X, mDormerMeasure.mViewBottom.Y),
											mVerticalSideMeasureChain[m].mViewLine.mP2);
										if (mcTmp.mPoints.Count == 1)
										{
											mcTmp.mPoints[0] = new MeasurePointChaining(mcTmp, mcTmp.mViewLine.mP1, mcTmp.mViewLine.mP1.GetDistanceTo(mcTmp.mViewLine.mP2));
										}
										else
										{
											mcTmp.mPoints[0] = new MeasurePointChaining(mcTmp, mcTmp.mViewLine.mP1, mcTmp.mViewLine.mP1.GetDistanceTo(mcTmp.mPoints[1].mViewPoint));
										}
										break;
									}
								}
							}
							MakeMP(aktMC, mDormerMeasure.mViewLeftTop);
							MakeMP(aktMC, mDormerMeasure.mViewWindowTop);
							MakeMP(aktMC, mDormerMeasure.mViewLeftSummerTop);
							MakeMP(aktMC, mDormerMeasure.mViewBottomL);
							// The layer top counts only when mangle is 0 and mcountpoly is at most
							// 4.
							if (mDormerMeasure.mangle == 0 && mDormerMeasure.mcountpoly <= 4)
							{
								MakeMP(aktMC, mDormerMeasure.mViewLayerTop);
							}
						}

						//Maß für aussenliegende Kanthölzer
						if (index % 2 == 1)
						{
							if (mDormerMeasure.mViewLayerRight != null)
							{
								MakeMP(aktMC, mDormerMeasure.mViewLayerRight);
							}
							if (mDormerMeasure.mViewBackTop != null)
							{
								MakeMP(aktMC, mDormerMeasure.mViewBackTop);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		protected virtual List<VecXY> getMeasureAddedOnVertical(int index)
		{
			try
			{
				// Collects the same points that MeasureAddedOnVertical adds, skipping nulls, once
				// for each usable stud of mAddedInfoCol; returns an empty list after a logged
				// exception.
				List<BeaverDll.Common.VecXY> vec1 = new List<BeaverDll.Common.VecXY>();
				int count = this.mAddedInfoCol.Count;
				for (int i = 0; i < count; i++)
				{
					if (this.beaverMDI.NcTree.NODE_SetAsCurrent((int)this.mAddedInfoCol[i].studID))
					{
						this.beaverMDI.NcTree.NODE_GetMachineNumber();

						//Maß für Verteiler Kanthoelzer
						if (index % 2 == 0)
						{
							if (mDormerMeasure.mViewBottom != null)
								vec1.Add(mDormerMeasure.mViewBottom);
							if (mDormerMeasure.mViewBottom != null && i == 0)
							{
								for (int m = 0; m < mVerticalSideMeasureChain.Count; m++)
								{
									if (mVerticalSideMeasureChain[m] != null
										&& mVerticalSideMeasureChain[m].mViewLine.mP1.Y != mDormerMeasure.mViewBottom.Y)
									{
										Obj2DMeasurementChain mcTmp = mVerticalSideMeasureChain[m];
										mcTmp.mViewLine = new LineXY(new VecXY(mVerticalSideMeasureChain[m].mViewLine.mP1.X, mDormerMeasure.mViewBottom.Y),
											mVerticalSideMeasureChain[m].mViewLine.mP2);
										if (mcTmp.mPoints.Count == 1)
										{
											mcTmp.mPoints[0] = new MeasurePointChaining(mcTmp, mcTmp.mViewLine.mP1, mcTmp.mViewLine.mP1.GetDistanceTo(mcTmp.mViewLine.mP2));
										}
										else
										{
											mcTmp.mPoints[0] = new MeasurePointChaining(mcTmp, mcTmp.mViewLine.mP1, mcTmp.mViewLine.mP1.GetDistanceTo(mcTmp.mPoints[1].mViewPoint));
										}
										break;
									}
								}
							}
							if (mDormerMeasure.mViewLeftTop != null)
								vec1.Add(mDormerMeasure.mViewLeftTop);
							if (mDormerMeasure.mViewWindowTop != null)
								vec1.Add(mDormerMeasure.mViewWindowTop);
							if (mDormerMeasure.mViewLeftSummerTop != null)
								vec1.Add(mDormerMeasure.mViewLeftSummerTop);
							if (mDormerMeasure.mViewBottomL != null)
								vec1.Add(mDormerMeasure.mViewBottomL);
							if (mDormerMeasure.mangle == 0 && mDormerMeasure.mcountpoly <= 4 && mDormerMeasure.mViewLayerTop != null)
							{
								vec1.Add(mDormerMeasure.mViewLayerTop);
							}
						}

						//Maß für aussenliegende Kanthölzer
						if (index % 2 == 1)
						{
							if (mDormerMeasure.mViewLayerRight != null)
							{
								vec1.Add(mDormerMeasure.mViewLayerRight);
							}
							if (mDormerMeasure.mViewBackTop != null)
							{
								vec1.Add(mDormerMeasure.mViewBackTop);
							}
						}
					}
				}
				return vec1;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return new List<BeaverDll.Common.VecXY>();
		}

		protected virtual List<VecXY> getMeasureOnVertical(int index)
		{
			try
			{
				// Same collection for the studs of mInfoCol, feeding the chained vertical
				// measures.
				List<BeaverDll.Common.VecXY> vec1 = new List<BeaverDll.Common.VecXY>();
				int count = this.mInfoCol.Count;
				for (int i = 0; i < count; i++)
				{
					if (this.beaverMDI.NcTree.NODE_SetAsCurrent((int)this.mInfoCol[i].studID))
					{
						this.beaverMDI.NcTree.NODE_GetMachineNumber();

						//Maß für Verteiler Kanthoelzer
						if (index % 2 == 0)
						{
							if (mDormerMeasure.mViewBottom != null)
								vec1.Add(mDormerMeasure.mViewBottom);
							if (mDormerMeasure.mViewBottom != null && i == 0)
							{
								for (int m = 0; m < mVerticalSideMeasureChain.Count; m++)
								{
									if (mVerticalSideMeasureChain[m] != null
										&& mVerticalSideMeasureChain[m].mViewLine.mP1.Y != mDormerMeasure.mViewBottom.Y)
									{
										Obj2DMeasurementChain mcTmp = mVerticalSideMeasureChain[m];
										mcTmp.mViewLine = new LineXY(new VecXY(mVerticalSideMeasureChain[m].mViewLine.mP1.X, mDormerMeasure.mViewBottom.Y),
											mVerticalSideMeasureChain[m].mViewLine.mP2);
										if (mcTmp.mPoints.Count == 1)
										{
											mcTmp.mPoints[0] = new MeasurePointChaining(mcTmp, mcTmp.mViewLine.mP1, mcTmp.mViewLine.mP1.GetDistanceTo(mcTmp.mViewLine.mP2));
										}
										else
										{
											mcTmp.mPoints[0] = new MeasurePointChaining(mcTmp, mcTmp.mViewLine.mP1, mcTmp.mViewLine.mP1.GetDistanceTo(mcTmp.mPoints[1].mViewPoint));
										}
										break;
									}
								}
							}
							if (mDormerMeasure.mViewLeftTop != null)
								vec1.Add(mDormerMeasure.mViewLeftTop);
							if (mDormerMeasure.mViewWindowTop != null)
								vec1.Add(mDormerMeasure.mViewWindowTop);
							if (mDormerMeasure.mViewLeftSummerTop != null)
								vec1.Add(mDormerMeasure.mViewLeftSummerTop);
							if (mDormerMeasure.mViewBottomL != null)
								vec1.Add(mDormerMeasure.mViewBottomL);
							if (mDormerMeasure.mangle == 0 && mDormerMeasure.mcountpoly <= 4 && mDormerMeasure.mViewLayerTop != null)
							{
								vec1.Add(mDormerMeasure.mViewLayerTop);
							}
						}

						//Maß für aussenliegende Kanthölzer
						if (index % 2 == 1)
						{
							if (mDormerMeasure.mViewLayerRight != null)
							{
								vec1.Add(mDormerMeasure.mViewLayerRight);
							}
							if (mDormerMeasure.mViewBackTop != null)
							{
								vec1.Add(mDormerMeasure.mViewBackTop);
							}
						}
					}
				}
				return vec1;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return new List<BeaverDll.Common.VecXY>();
		}

		protected void MeasureAddedOnVertical(int index)
		{
			try
			{
				// Adds points to mVerticalMeasureChain[index] for each stud in mAddedInfoCol; on
				// the odd side the layer-right point is added only when mViewBackTop exists.
				int count = this.mAddedInfoCol.Count;
				for (int i = 0; i < count; i++)
				{
					if (this.beaverMDI.NcTree.NODE_SetAsCurrent((int)this.mAddedInfoCol[i].studID))
					{
						this.beaverMDI.NcTree.NODE_GetMachineNumber();

						//Maß für Verteiler Kanthoelzer
						if (index % 2 == 0)
						{
							MakeMP(mVerticalMeasureChain[index], mDormerMeasure.mViewBottom);
							if (mDormerMeasure.mViewBottom != null && i == 0)
							{
								for (int m = 0; m < mVerticalSideMeasureChain.Count; m++)
								{
									if (mVerticalSideMeasureChain[m] != null
										&& mVerticalSideMeasureChain[m].mViewLine.mP1.Y != mDormerMeasure.mViewBottom.Y)
									{
										Obj2DMeasurementChain mcTmp = mVerticalSideMeasureChain[m];
										mcTmp.mViewLine = new LineXY(new VecXY(mVerticalSideMeasureChain[m].mViewLine.mP1.X, mDormerMeasure.mViewBottom.Y),
											mVerticalSideMeasureChain[m].mViewLine.mP2);
										if (mcTmp.mPoints.Count == 1)
										{
											mcTmp.mPoints[0] = new MeasurePointChaining(mcTmp, mcTmp.mViewLine.mP1, mcTmp.mViewLine.mP1.GetDistanceTo(mcTmp.mViewLine.mP2));
										}
										else
										{
											mcTmp.mPoints[0] = new MeasurePointChaining(mcTmp, mcTmp.mViewLine.mP1, mcTmp.mViewLine.mP1.GetDistanceTo(mcTmp.mPoints[1].mViewPoint));
										}
										break;
									}
								}
							}
							MakeMP(mVerticalMeasureChain[index], mDormerMeasure.mViewLeftTop);
							MakeMP(mVerticalMeasureChain[index], mDormerMeasure.mViewWindowTop);
							MakeMP(mVerticalMeasureChain[index], mDormerMeasure.mViewLeftSummerTop);
							MakeMP(mVerticalMeasureChain[index], mDormerMeasure.mViewBottomL);
							if (mDormerMeasure.mangle == 0 && mDormerMeasure.mcountpoly <= 4)
							{
								MakeMP(mVerticalMeasureChain[index], mDormerMeasure.mViewLayerTop);
							}
						}

						//Maß für aussenliegende Kanthölzer
						if (index % 2 == 1)
						{
							if (mDormerMeasure.mViewBackTop != null)
							{
								MakeMP(mVerticalMeasureChain[index], mDormerMeasure.mViewLayerRight);
							}
							MakeMP(mVerticalMeasureChain[index], mDormerMeasure.mViewBackTop);
						}
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Create Top MeasurementsChains - Ansatz erster Versuch
		/// </summary>
		public void CreateTopMeasureChain(bool bDotted)
		{
			try
			{
				//strore for aktualdistance (previous distance)
				if(mDormerMeasure.mViewSummer == null)
					return;

				// The chain runs between mViewSummer and mViewSummerS; both must exist or no chain
				// is built.
				BeaverDll.Common.VecXY tUp = new VecXY(mDormerMeasure.mViewSummer);

				if(mDormerMeasure.mViewSummerS == null)
					return;

				BeaverDll.Common.VecXY tDown = new VecXY(mDormerMeasure.mViewSummerS);

				//Distance of measuring line to timber
				double fontHMassLine = mGraphics.theDevice.normTableStyles.mFontList[mCaptionSettings.Index_MES_CHAIN].mHeightM * 0.8;

				double measDist = 0.007; //hor.

				MeasureFormatPara mfp = GetDefaultMeasureFormat(true);
				// A positive mangle swaps the ends and puts the chain on the other side at -0.007.
				if (mDormerMeasure.mangle > 0)
				{
					VecXY t = tUp;
					tUp = tDown;
					tDown = t;
					measDist = -0.007;
				}

				mTopMeasureChain = new Obj2DMeasurementChain(mGraphic, tUp, tDown, measDist, mfp, 81003, bDotted);

				mTopMeasureChain.mEdgeColor = mTopMeasureChain.mFillColor = System.Drawing.Color.Green;
				mTopMeasureChain.mTextIndex = mMeasureSetting.mTextItem;


				//Punkteliste Abbarbeiten
				MeasurePointVertical mpv = null;

				// Only the two end points are added afterwards, tDown first.
				MeasureOnTop();

				mpv = new MeasurePointVertical(mTopMeasureChain, tDown);
				mTopMeasureChain.AddMeasurePoint(mpv);
				mpv = new MeasurePointVertical(mTopMeasureChain, tUp);
				mTopMeasureChain.AddMeasurePoint(mpv);

			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		/// <summary>
		///  Fstäfe einlesen
		/// </summary>
		protected virtual void MeasureOnTop()
		{
			try
			{
				// Walks the info studs, making each one current in the tree; the machine number
				// and ID it reads stay local.
				int count = this.mInfoCol.Count;
				for (int i = 0; i < count; i++)
				{
					if (this.mInfoCol == null) return;
					if (this.beaverMDI.NcTree.NODE_SetAsCurrent((int)this.mInfoCol[i].studID))
					{
						int no = this.beaverMDI.NcTree.NODE_GetMachineNumber();

						int id = beaverMDI.NcTree.NODE_GetCurrentID();
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		public void ArrangeTopMeasureChains()
		{
			if (mTopMeasureChain != null)
			{
				mTopMeasureChain.ArrangeMeasurePoints();
				graphics2D.theAutoMeasureObjs.Add(mTopMeasureChain);
			}
		}

		public override bool CreateLayout()
		{
			if (mGraphics != null)
			{
				// Adds five entries so the slot indexes stay fixed: 0 front, then top, left, right
				// and ground, each either a new partial or null when hidden.
				mGraphics.Add(new D2DPartialGraphics(mGraphics));
				mGraphics[0].mViewAngles = mVisualAngles;
				mGraphics[0].mMasure = mPrintData.mSetMasure;
				if (mDormerViewProps.showTopView)
				{
					mGraphics.Add(new D2DPartialGraphics(mGraphics));
					mGraphics[1].mViewAngles = new VisualAngles(90, mVisualAngles.rotZ,eViewTypes.eDormer);
					mGraphics[1].mMasure = mPrintData.mSetMasure;
				}
				else
					mGraphics.Add(null); //default

				if (mDormerViewProps.showSideLeftView)
				{
					mGraphics.Add(new D2DPartialGraphics(mGraphics));
					mGraphics[2].mViewAngles = new VisualAngles(0, mVisualAngles.rotZ + 90,eViewTypes.eDormer);
					mGraphics[2].mMasure = mPrintData.mSetMasure;
				}
				else
					mGraphics.Add(null); //default

				if (mDormerViewProps.showSideRightView)
				{
					mGraphics.Add(new D2DPartialGraphics(mGraphics));
					mGraphics[3].mViewAngles = new VisualAngles(0, mVisualAngles.rotZ - 90,eViewTypes.eDormer);
				}
				else if (mDormerViewProps.showGroundView)
				{
					// When the right view is hidden but the ground view is shown, slot 3 still
					// gets a partial, with no view angles set here.
					mGraphics.Add(new D2DPartialGraphics(mGraphics));
				}
				else
					mGraphics.Add(null); //default

				if (mDormerViewProps.showGroundView)
				{
					mGraphics.Add(new D2DPartialGraphics(mGraphics));
					mGraphics[4].mViewAngles = new VisualAngles(90, 0,eViewTypes.eDormer);
					if (mDormerViewProps.showSideRightView == false)
					{
						mGraphics[4].mViewAngles = new VisualAngles(90, 0,eViewTypes.eDormer);
					}
				}
				else
					mGraphics.Add(null); //default

				Repaint(true);
			}

			return true;
		}

		public override void RefreshSolidModel(bool OnScreen)
		{
			try
			{
				// The first call after the flag was cleared only sets it and repaints; later calls
				// rebuild the views.
				if (mGraphicIsNotRefreshed == false)
				{
					mGraphicIsNotRefreshed = true;
					Repaint(true);
					return;
				}

				mGraphics.bColorFromMat = beaverMDI.mProject.defaultValues.mUseColorFromMat;

				// Views are built before measuring, because the measure code reads their boxes and
				// transforms.
				CoordinateLayoutCreating();

				//0.2 Measure Main-Function call
				if (beaverMDI.mSounder.IsSoundAvailable((short)7000) == true)
				{
					// Automatic measuring runs only when beaverMDI.mSounder reports 7000 as
					// available.
					AutomaticDormerMeasure87();
				}

				// SetView runs only while no view box exists, so an existing zoom is kept on
				// refresh.
				if (mGraphics.mViewBox == null)
				{
					mGraphics.SetView(true); //Keet die An sichten in der Größe.
				}

				if (OnScreen)
					Repaint(true);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		protected override void SetViewProps(string viewProps)
		{
			try
			{
				// Reloads the layer IDs and the view properties; any exception is swallowed
				// without logging, leaving the fields as far as they were set.
				mValidLayerIDs = new List<int>();
				GetLayerIds(ref mLayerIDs, mDormerID);

				mDormerViewProps = ViewPropertieDormer.DeSerializeMe(viewProps, mDormerViewProps.mNodeName);
				// Print and caption settings are taken from the properties only for saved views,
				// where mViewTreeID is not -1.
				if (mViewTreeID != -1)
				{
					
					mPrintData = mDormerViewProps.PrintMan;
					mCaptionSettings = mDormerViewProps.mCaptionSettings;
				}
			}
			catch (Exception)
			{
			}
		}

		public override void Child_OnMouseDown(object sender, MouseEventArgs e)
		{
			// A click on an inactive window first makes it the active child and activates it, then
			// the base handling runs.
			if (this.mMdi.ActiveChild.Name != this.Name)
			{
				this.mMdi.ActiveChild = this;
				beaverMDI.ActiveChildViewBase.ChildViewBase_Activated(true);
			}

			base.Child_OnMouseDown(sender, e);
		}

		protected virtual void RefreshValidIDs(bool withIncludedIDs, bool onlySelectionTimbers)
		{
			try
			{
				// Selection-only mode keeps mValidIDs as set by the selection; otherwise the
				// collection is emptied or created and refilled with the whole dormer subtree.
				if (onlySelectionTimbers)
				{
					return;
				}

				//nur ein Shell der Ansicht zulassen
				if (this.mValidIDs == null)
					mValidIDs = new longCollectionW(0);
				else
					mValidIDs.Delete();

				mValidIDs.Add(mProjectTree.BOUGH_GetTreeIDs((int)this.mDormerID));
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		#endregion

		#region Layer related methods

		/// <summary>
		/// Ids abhängig von den gesetzten Filtern setzen
		/// </summary>
		/// <param name="Ids">IDs-Collection</param>
		/// <param name="WallID">Unter-Rama-ID (Layer)</param>
		/// <returns>die Anzahl der sichtbarenIDs</returns>
		protected int GetLayerIds(ref intCollection Ids, Int32 WallID)
		{
			try
			{
				// Ids is created when null and always cleared; a negative WallID returns 0 with an
				// empty list.
				if (null == Ids)
					Ids = new intCollection();

				Ids.Clear();

				if (WallID < 0)
					return 0;

				// Clients are read from mDormerID; WallID is only checked for its sign.
				if (beaverMDI.NcTree.NODE_SetAsCurrent((int)mDormerID))
				{
					int amount = (int)beaverMDI.NcTree.NODE_ClientGetCnt();

					for (int i = 0; i < amount; ++i)
					{
						int id = beaverMDI.NcTree.NODE_ClientGetID(i);
						Ids.Add(id);
					}
					RemoveNoLayerIDs(ref Ids, beaverMDI);
					return Ids.Count;
				}

				return 0;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return 0;
			}
		}

		private void RemoveNoLayerIDs(ref intCollection ints, MDIParent mMdi)
		{
			try
			{
				if (ints.Count < 1 ) return;

				// Keeps only nodes whose machine number is one of the twelve listed; a node that
				// cannot be made current counts as type 0 and is removed.
				for (int i = 0; i < ints.Count; i++)
				{
					int id = ints[i].mVal;
					int type = 0;
					if (mMdi.NcTree.NODE_SetAsCurrent(id))
					{
						type = mMdi.NcTree.NODE_GetMachineNumber();
					}
					if (type != 40006
						&& type != 40004
						&& type != 40003
						&& type != 40001
						&& type != 40002
						&& type != 40008
						&& type != 40007
						&& type != 90005
						&& type != 90002
						&& type != 90003
						&& type != 90004
						&& type != 90001

						)
					{
						ints.RemoveAt(i);
						// i steps back after RemoveAt, so the entry that moved into slot i is
						// checked too.
						i--;
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}


		/// <summary>
		/// Get the plane which is used as reference plane for
		/// a 2D-View
		/// </summary>
		/// <returns>the reference plane or null</returns>
		public virtual EqPlane GetFrontPlane(int theID)
		{

			try
			{
				// Plane through the p2 corner of the node's box, with the node's local Z axis as
				// normal, both in world space; the point is divided by 100. Returns null for IDs
				// of 0 or less, a missing MDI or tree, or an unavailable node or box, and an empty
				// plane after an exception.
				EqPlane wp = null;
				if (theID <= 0) return null;
				if (beaverMDI == null) return wp;

				NCTreeStructW tree = beaverMDI.NcTree;
				if (tree == null) return wp;

				XYZW p1 = new XYZW();
				XYZW p2 = new XYZW();
				if (tree.NODE_SetAsCurrent(theID))
				{
					Matrix43 mPart = new Matrix43(tree.NODE_GetCurrentMatrix());
					if (tree.NODE_GetBox(true, p1, p2))
					{
						VecXYZ p = new VecXYZ(p2.GetX(), p2.GetY(), p2.GetZ());
						VecXYZ n = new VecXYZ(0,0,1);

						p = mPart.MultPoint(p);
						n = mPart.MultNormal(n);

						wp = new EqPlane(p / 100.0, n, new intObj(theID));
					}
				}
				return wp;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return new EqPlane();
			}

		}
		#endregion
		#endregion
		#endregion

		#region GetFilter

		/// <summary>
		/// Get DisplayFilterItem for Features visibility
		/// </summary>
		/// <returns></returns>
		private DisplayFilterItem GetApertureFilter()
		{
			try
			{
				this.mDisplayFilter.GetDisplayFilterItem(3);
				// Returns null when filter item 3 holds none of the twelve aperture numbers;
				// otherwise a new shown item 3 holding exactly those present.
				if (
					!mDisplayFilter.Find(3, 30003) &&
					!mDisplayFilter.Find(3, 30009) &&
					!mDisplayFilter.Find(3, 30004) &&
					!mDisplayFilter.Find(3, 30006) &&
					!mDisplayFilter.Find(3, 30013) &&
					!mDisplayFilter.Find(3, 30011) &&
					!mDisplayFilter.Find(3, 30002) && 
					!mDisplayFilter.Find(3, 30008) &&
					!mDisplayFilter.Find(3, 30005) &&
					!mDisplayFilter.Find(3, 30007) &&
					!mDisplayFilter.Find(3, 30012) &&
					!mDisplayFilter.Find(3, 30010)
					)
					return null;

				DisplayFilterItem aperture = new DisplayFilterItem(3, true);
				if (mDisplayFilter.Find(3, 30002)) aperture.Add(30002);
				if (mDisplayFilter.Find(3, 30003)) aperture.Add(30003);
				if (mDisplayFilter.Find(3, 30008)) aperture.Add(30008);
				if (mDisplayFilter.Find(3, 30009)) aperture.Add(30009);
				if (mDisplayFilter.Find(3, 30005)) aperture.Add(30005);
				if (mDisplayFilter.Find(3, 30004)) aperture.Add(30004);
				if (mDisplayFilter.Find(3, 30007)) aperture.Add(30007);
				if (mDisplayFilter.Find(3, 30006)) aperture.Add(30006);
				if (mDisplayFilter.Find(3, 30012)) aperture.Add(30012);
                if (mDisplayFilter.Find(3, 30013)) aperture.Add(30013);
				if (mDisplayFilter.Find(3, 30010)) aperture.Add(30010);
				if (mDisplayFilter.Find(3, 30011)) aperture.Add(30011);
				return aperture;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return null;
			}
		}

		/// <summary>
		/// Get DisplayFilterLayer for Layer-Mode.
		/// </summary>
		/// <returns></returns>
		protected virtual DisplayFilterItem GetLayerFilter()
		{
			try
			{
				DisplayFilterItem result = new DisplayFilterItem(5, true);
				// mEntrys is replaced by a new list holding 1, and that same list becomes the
				// result's entry list, so the numbers appended below also land in the view
				// properties.
				mDormerViewProps.mEntrys = new List<int>();
				if (mDormerViewProps.mEntrys.Count < 1) mDormerViewProps.mEntrys.Add(1);
				result.mEntrys             = mDormerViewProps.mEntrys;

				result.mEntrys.Add(10121);
				result.mEntrys.Add(10123);
				result.mEntrys.Add(10122);
				result.mEntrys.Add(10133);
				result.mEntrys.Add(10130);
				result.mEntrys.Add(10125);
				result.mEntrys.Add(10124);
				result.mEntrys.Add(10131);
				result.mEntrys.Add(40001);
				result.mEntrys.Add(10129);
				result.mEntrys.Add(40002);
				result.mEntrys.Add(10002);
				result.mEntrys.Add(10003);
				result.mEntrys.Add(40003);
				result.mEntrys.Add(10126);
				result.mEntrys.Add(40006);
				result.mEntrys.Add(10127);
				result.mEntrys.Add(40004);
				result.mEntrys.Add(40008);
				result.mEntrys.Add(40007);

				DisplayFilterItem baseView = mDisplayFilter.GetDisplayFilterItem(5);
				// Contours show only when the user's item 5 exists, is shown and has contours.
				result.mShowContour = baseView != null && baseView.mShow && baseView.mShowContour;

				return result;
			}
			catch (Exception e)
			{
				Globals.AddError(e);

				// On error a bare item 5 is returned, so the layer filter still receives an entry.
				return new DisplayFilterItem(5, true);
			}
		}

		/// <summary>
		/// Regenerates the virtual LayerFilter
		/// </summary>
		/// <returns></returns>
		protected void RefreshLayerFilter()
		{
			try
			{
				// Creates the layer filter on first use and adds a fresh layer item to it.
				if (mLayerFilter == null)
					mLayerFilter= new DisplayFilter();
				mLayerFilter.AddFilter(GetLayerFilter());
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		#endregion
	}
}
