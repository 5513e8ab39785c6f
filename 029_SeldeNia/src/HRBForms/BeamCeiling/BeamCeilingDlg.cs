/*
 * Edits a layered ceiling made of plates laid over a polygon outline, building it in a private
 * tree (mTree) under the root node mRootID and previewing it in the view of mRaltaliaRef. One
 * constructor places a new root from a polygon and matrix; the other copies an existing root's
 * bough out of the host tree and sets mReplace. Per-layer settings live in mBeamCeiling.List,
 * whose indexes match the tabs of tabStripLayers, the items of cbRefLayers and mLayerIDs;
 * TransferDialogValues writes the controls into a list entry and TransferLayerParams reads one
 * back. Leave and change handlers rebuild the affected plate with CreateLayer and redraw with
 * RefreshModel, while partitions are built in the scratch tree mTreeBuf and grafted under a layer
 * by CompletePartition. OK serializes mBeamCeiling into the root's "data" attribute and passes
 * both trees to TimberWorkPoly.CreateModelObjects; named definitions are kept as child elements of
 * "root" in an XML file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using MaterialDlg;
using SeldeNia;
using SeldeNia.CommonHRB;
using SeldeNia.HrbCommands;
using SeldeNia.HrbCommands.Create;
using VelveRix;
using DevComponents.DotNetBar;
using SeldeNia.CommonHRB;

namespace SeldeNia.HRBForms.BeamCeiling
{
	/// <summary>
	/// Zusammenfassung für BeamCeilingDlg.
	/// </summary>
	public class BeamCeilingDlg : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Plug-in used for resource strings, for starting the manual partition command and for
		/// releasing the active command when the form closes.
		/// </summary>
		private Plugin mPlugIn;
		private IPluginHost mRaltaliaRef;

		/// <summary>
		/// Host tree: the source of the copied bough in edit mode and the tree read when partitions
		/// or tessel objects of an existing ceiling are looked up.
		/// </summary>
		private NCTreeStructW mTreeRef;
		/// <summary>
		/// Scratch tree for partition previews, rebuilt on each PrepareManualPartition or
		/// ActivateAutoPartition call and read by CompletePartition and RefreshModelLayer.
		/// </summary>
		private NCTreeStructW mTreeBuf;
		/// <summary>
		/// Working tree the dialog edits; its root client carries the matrix of the build section
		/// or parent node, and mRootID hangs below it.
		/// </summary>
		private NCTreeStructW mTree;
		/// <summary>
		/// Outline polygon; in edit mode it is rebuilt from the stored mBeamCeiling.Points with z
		/// set to 0.
		/// </summary>
		private PolygonW mPolyW;
        /// <summary>
        /// Wraps mPolyW and yields the per-layer outlines through CreateOffsetPolygon.
        /// </summary>
        private TimberWorkPoly mPoly;
        /// <summary>
        /// Rotated outline of the selected layer, kept between PrepareManualPartition and
        /// CreateManualPartition.
        /// </summary>
        private TimberWorkPoly mCurPoly;
        private IBeamCeiling mBeamCeiling;
		/// <summary>
		/// Root placement with its origin made relative to the parent node; the third row serves as
		/// the level direction in dbNiveau_Leave and as the plane normal for the manual partition
		/// command.
		/// </summary>
		private Matrix43 mMatrix;
		/// <summary>
		/// Rotation about Z that turns the partition direction onto the local X axis; set by the
		/// partition preparation and reused as the client matrix in CompletePartition.
		/// </summary>
		private Matrix43 mCurMat;

        /// <summary>
        /// Tree node ID for each tab, in tab order; in edit mode a layer hidden by the display
        /// filter holds -1 and its tab is invisible.
        /// </summary>
        private List<int> mLayerIDs;
        /// <summary>
        /// One value shared by every double box: doubleBox_Enter stores it and the Leave handlers
        /// compare against it to skip edits that left the number unchanged.
        /// </summary>
        private double mTempValue;
		private int mRootID;
		/// <summary>
		/// Set when tessel objects of an existing ceiling were deleted from the view, so
		/// btnCancel_Click recreates them for mRootID.
		/// </summary>
		private bool mRegenerate;
		/// <summary>
		/// True only when editing an existing ceiling; it switches redraws to RefreshModelPart and
		/// turns on the host-tree clean-ups in the delete and OK handlers.
		/// </summary>
		private bool mReplace;

		private DevComponents.DotNetBar.TabControl tabCtrlParams;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem tabItemLayerParams;
		private DoubleEdit.DoubleBox dbOffsetZ;
		private DoubleEdit.DoubleBox dbOffsetRight;
		private DoubleEdit.DoubleBox dbOffsetLeft;
		private DoubleEdit.DoubleBox dbOffsetBack;
		private LabelX labelX5;
		private LabelX labelX4;
		private LabelX labelX3;
		private LabelX labelX2;
		private LabelX labelX1;
		private LabelX labelX10;
		private LabelX labelX11;
		private LabelX labelX12;
		private DoubleEdit.DoubleBox dbLength;
		private DoubleEdit.DoubleBox dbWidth;
		private DoubleEdit.DoubleBox dbHeight;
		private LabelX labelX6;
		private LabelX lbMeasure;
		private LabelX lbMeasure1;
		private DoubleEdit.DoubleBox dbAngle;
		private DoubleEdit.DoubleBox dbMeasure;
		private DoubleEdit.DoubleBox dbMeasure1;
		private DevComponents.DotNetBar.Controls.GroupPanel grpPlacement;
		private DevComponents.DotNetBar.Controls.GroupPanel grpMeasurement;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbPlaceRight;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbPlaceMiddle;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbPlaceLeft;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbVariable;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbFix;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbRefLayers;
		private ButtonX btnLoad;
		private ButtonX btnSave;
		private LabelX labelX9;
		private TabControlPanel tabControlPanel4;
		private TabItem tabItemPartitionParams;
		private TabControlPanel tabControlPanel3;
		private TabItem tabItemTimberParams;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbLayerTypes;
		private TabStrip tabStripLayers;
		private TabItem tabItem4;
		private ButtonX btnOK;
		private ButtonX btnCancel;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private LabelX labelX13;
		private DoubleEdit.DoubleBox dbWidthFront;
		private DoubleEdit.DoubleBox dbWidthBack;
		private DoubleEdit.DoubleBox dbWidthRight;
		private DoubleEdit.DoubleBox dbWidthLeft;
		private ButtonX btnDelete;
		private ButtonX btnDeletePartition;
		private LabelX labelX17;
		private DoubleEdit.DoubleBox dbThick;
		private ButtonX btnAddLayer;
		private LabelX labelX18;
		private LabelX labelX14;
		private LabelX labelX20;
		private LabelX labelX19;
		private LabelX labelX16;
		private ButtonX btnMaterial;
		private System.Windows.Forms.PictureBox pictureBoxMat;
		private DoubleEdit.DoubleBox dbNiveau;
		private LabelX labelX21;
		private DevComponents.DotNetBar.Controls.TextBoxX tbMaterial;
		private TabControlPanel tabControlPanel1;
		private TabItem tabItemGenerell;
		private ButtonX btnRemoveLayer;
		private DoubleEdit.DoubleBox dbOffsetFront;
		private ButtonX btnSaveAs;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbNames;
		private ButtonX btnPartitionManual;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbEndTimber;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbStartTimber;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbAutoPartition;
        private LabelX labelX7;
        private DoubleEdit.DoubleBox dbDeltaX;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Creates a new ceiling from an outline and a placement matrix; everything that follows
		/// depends on mTree, mPoly and mLayerIDs being set before BeamCeilingDlg_Load runs.
		/// </summary>
		public BeamCeilingDlg(Plugin plugIn, PolygonW polyW, Matrix43W mat)
        {
			InitializeComponent();

			mPlugIn = plugIn;
			mRaltaliaRef = plugIn.Raltalia;
			mTreeRef = mRaltaliaRef.getNCTreeStruct;
			mPolyW = polyW;
			mMatrix = new Matrix43(mat);

			mPoly = new TimberWorkPoly(mPolyW);
			mTree = new NCTreeStructW();
            mLayerIDs = new List<int>();

			// The current build section's origin is subtracted so mMatrix becomes relative to the
			// client node created below; for example a section at (100,0,0) and a placement at
			// (350,200,0) leave (250,200,0).
			Matrix43W matw = mTreeRef.NODE_GetMatrix(mRaltaliaRef.getCurrentBulidSection.Id);
			mMatrix.SetOrigin(mMatrix.M41 - matw.Get41(), mMatrix.M42 - matw.Get42(), mMatrix.M43 - matw.Get43());
			// The logical client carries the section matrix and becomes the current parent for the
			// root component.
			mTree.NODE_SetAsCurrent(mTree.NODE_CreateLogicalClient(0, "", matw));

			// The second point lies xMax along the local X axis: origin plus xMax times the first
			// matrix row; with xMax 400 and first row (1,0,0) it is the origin shifted by
			// (400,0,0).
			double xMax = mPolyW.Get_Xmax();
			XYZW p2 = new XYZW(mMatrix.M41 + xMax*mMatrix.M11, mMatrix.M42 + xMax*mMatrix.M12, mMatrix.M43 + xMax*mMatrix.M13);
			mTree.NODE_SelectComponent("HRBWALL");
			// The returned root ID anchors every later layer, query and attribute write in this
			// dialog.
			mRootID = mTree.NODE_PlaceComponent(mPlugIn.GetStringFromResMan("BeamCeiling"), 
				new XYZW(mMatrix.M41, mMatrix.M42, mMatrix.M43), p2, mMatrix.ComputeAxisRotation(), 0, 0);

			mTree.NODE_SetCurrent(mRootID);
			mTree.NODE_SetMachineNumber(80240);
            // The root gets a fixed colour material whose name encodes the same RGB triple.
            SolidObjMaterialW objMat = new SolidObjMaterialW();
            objMat.MatName = "RGB_0_64_128";
            objMat.SetColor(0, 64, 128);
            mTree.NODE_SetMaterial(objMat);

			BeamCeilingDlg_Load();
		}

		/// <summary>
		/// Opens an existing ceiling from one of its layer nodes; the root is that layer's parent,
		/// and the root's "data" attribute holds the serialized ceiling.
		/// </summary>
		public BeamCeilingDlg(Plugin plugIn, int layerID)
        {
			InitializeComponent();

			mPlugIn = plugIn;
			mRaltaliaRef = plugIn.Raltalia;
			mTreeRef = mRaltaliaRef.getNCTreeStruct;
			mTree = new NCTreeStructW();
			mPolyW = new PolygonW();
			mLayerIDs = new List<int>();
			mReplace = true;

            mRootID = mTreeRef.NODE_GetParentID(layerID, 1);
			mMatrix = new Matrix43(mTreeRef.NODE_GetMatrix(mRootID));

			// The root matrix is made relative to the root's own parent, mirroring the first
			// constructor, and that parent matrix goes onto the new client node.
			Matrix43W matw = mTreeRef.NODE_GetMatrix(mTreeRef.NODE_GetParentID(mRootID, 1));
			mMatrix.SetOrigin(mMatrix.M41 - matw.Get41(), mMatrix.M42 - matw.Get42(), mMatrix.M43 - matw.Get43());
			mTree.NODE_CreateLogicalClient(0, "", matw);
			// Copies the root's bough from the host tree into mTree and makes it current, so later
			// edits stay in the working tree until OK.
			mTree.BOUGH_InsertNode(2, true, mTreeRef, mRootID);
			mTree.NODE_SetAsCurrent(mRootID);

			// The stored ceiling brings its own layer list and outline points; the points rebuild
			// mPolyW so offsets are taken from the same outline that was saved.
			mBeamCeiling = (IBeamCeiling)mRaltaliaRef.GetObjectFromDataString(mTree.NODE_AttribGet("data").cVal);
			foreach (VecXY v in mBeamCeiling.Points) 
			{
				mPolyW.Add(new PolyPointW(v.X, v.Y, 0));
			}
			mPoly = new TimberWorkPoly(mPolyW);

			// Passing the clicked layer ID lets the load select that layer's tab.
			BeamCeilingDlg_Load(layerID);
		}

		/// <summary>
		/// Attaches the handlers that rebuild geometry, and runs only after loading so that filling
		/// the controls does not trigger rebuilds; ResetEvents must detach exactly this set.
		/// </summary>
		private void InitEvents()
		{
            tabStripLayers.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(tabStripLayers_SelectedTabChanged);
            this.cbLayerTypes.SelectedIndexChanged += new System.EventHandler(this.cbLayerTypes_SelectedIndexChanged);
			this.dbNiveau.Leave += new System.EventHandler(this.dbNiveau_Leave);
			dbThick.Leave += new System.EventHandler(dbThickLay_Leave);
			dbOffsetZ.Leave += new System.EventHandler(dbOffsetZ_Leave);
			dbOffsetFront.Leave += new System.EventHandler(dbOffsetXY_Leave);
			dbOffsetBack.Leave += new System.EventHandler(dbOffsetXY_Leave);
			dbOffsetLeft.Leave += new System.EventHandler(dbOffsetXY_Leave);
			dbOffsetRight.Leave += new System.EventHandler(dbOffsetXY_Leave);
		}		
		/// <summary>
		/// Detaches the InitEvents set before OK or Cancel finishes; a handler added in one method
		/// has to be removed in the other as well.
		/// </summary>
		private void ResetEvents()
		{
			tabStripLayers.SelectedTabChanged -= new TabStrip.SelectedTabChangedEventHandler(tabStripLayers_SelectedTabChanged);
			this.cbLayerTypes.SelectedIndexChanged -= new System.EventHandler(this.cbLayerTypes_SelectedIndexChanged);
			this.dbNiveau.Leave -= new System.EventHandler(this.dbNiveau_Leave);
			dbThick.Leave -= new System.EventHandler(dbThickLay_Leave);
			dbOffsetZ.Leave -= new System.EventHandler(dbOffsetZ_Leave);
			dbOffsetFront.Leave -= new System.EventHandler(dbOffsetXY_Leave);
			dbOffsetBack.Leave -= new System.EventHandler(dbOffsetXY_Leave);
			dbOffsetLeft.Leave -= new System.EventHandler(dbOffsetXY_Leave);
			dbOffsetRight.Leave -= new System.EventHandler(dbOffsetXY_Leave);
		}
		/// <summary>
		/// Definitions file below the standard path shared by load, save and delete.
		/// </summary>
		private string FilePath
		{
			get { return Globals.mStandardPath + @"XmlFiles\BeamCeilingDefs.xml";}
		}

		/// <summary>
		/// Fills cbNames with the element names of the children of "root", one per saved
		/// definition, then adds the five layer types.
		/// </summary>
		private void InitComboBeamCeilingNames()
		{
			try
			{
				if(File.Exists(FilePath))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(FilePath);
					XmlNode node = doc.SelectSingleNode("root");
					foreach(XmlNode child in node.ChildNodes)
					{
						cbNames.Items.Add(child.LocalName);
					}
				}
				// The order of these items defines LayerType 0 to 4, the key used by
				// GetComponentName and GetMachineNumber and stored in every ILayerParams. If
				// reading the file throws, these items are not added, because they share the try
				// block.
				cbLayerTypes.Items.Add(mPlugIn.GetStringFromResMan("Beam"));
				cbLayerTypes.Items.Add(mPlugIn.GetStringFromResMan("Board"));
				cbLayerTypes.Items.Add(mPlugIn.GetStringFromResMan("Plank"));
				cbLayerTypes.Items.Add(mPlugIn.GetStringFromResMan("Batten"));
				cbLayerTypes.Items.Add(mPlugIn.GetStringFromResMan("Solid"));
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Writes the controls into the list entry at layerIndex, appending one default entry from
		/// the host when the index is past the end; with Count 2, index 2 appends and fills the new
		/// entry, while index 3 appends one entry and then fails on List[3], which is logged.
		/// </summary>
		private void TransferDialogValues(int layerIndex)
		{
			try 
			{
				ILayerParams lp;
				if(layerIndex > mBeamCeiling.List.Count - 1)
				{
					lp = mRaltaliaRef.GetLayerParams();
					mBeamCeiling.List.Add(lp);
				}

				lp = mBeamCeiling.List[layerIndex];
				lp.LayerType = cbLayerTypes.SelectedIndex;
				lp.Thick = dbThick.dValue;
				// Offsets are kept in front, back, left, right order, the same order CreateLayer
				// passes to CreateOffsetPolygon.
				lp.OffsetsXY[0] = dbOffsetFront.dValue;
				lp.OffsetsXY[1] = dbOffsetBack.dValue;
				lp.OffsetsXY[2] = dbOffsetLeft.dValue;
				lp.OffsetsXY[3] = dbOffsetRight.dValue;
				lp.OffsetZ = dbOffsetZ.dValue;
				lp.Width = dbWidth.dValue;
				lp.Length = dbLength.dValue;
				lp.WidthBorders[0] = dbWidthFront.dValue;
				lp.WidthBorders[1] = dbWidthBack.dValue;
				lp.WidthBorders[2] = dbWidthLeft.dValue;
				lp.WidthBorders[3] = dbWidthRight.dValue;
				lp.MatName = tbMaterial.Text;
				// The texture path is relative to Globals.mTexturePath and is carried in the
				// picture box Tag.
				lp.TexturePath = (string)pictureBoxMat.Tag;
				lp.Measure1 = dbMeasure1.dValue;
				lp.Measure = dbMeasure.dValue;
				lp.Angle = dbAngle.dValue;
				lp.RefLayerIndex = cbRefLayers.SelectedIndex;
				lp.SetStartTimber = chbStartTimber.Checked;
				lp.SetEndTimber = chbEndTimber.Checked;

				lp.IsMeasureFix = chbFix.Checked;                
				// The placement radio buttons map to -1 for left, 1 for right and 0 for middle;
				// TransferLayerParams maps them back.
				if (chbPlaceLeft.Checked)
				{
					lp.MeasurePlace = -1;
				}
				else if (chbPlaceRight.Checked)
				{
					lp.MeasurePlace = 1;
				}
				else
				{
					lp.MeasurePlace = 0;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Loads the list entry at layerIndex into the controls; setting cbLayerTypes.SelectedIndex
		/// would rebuild the layer, so callers detach that handler or call this before InitEvents.
		/// </summary>
		private void TransferLayerParams(int layerIndex)
		{
			try 
			{
 				ILayerParams lp = mBeamCeiling.List[layerIndex];
				cbLayerTypes.SelectedIndex = lp.LayerType;
				dbThick.dValue = lp.Thick;
				// dbHeight is read-only and always mirrors the layer thickness.
				dbHeight.dValue = lp.Thick;
				dbOffsetFront.dValue = lp.OffsetsXY[0];
				dbOffsetBack.dValue = lp.OffsetsXY[1];
				dbOffsetLeft.dValue = lp.OffsetsXY[2];
				dbOffsetRight.dValue = lp.OffsetsXY[3];
				dbOffsetZ.dValue = lp.OffsetZ;
				dbWidth.dValue = lp.Width;
				dbHeight.dValue = lp.Thick;
				dbLength.dValue = lp.Length;
				dbWidthFront.dValue = lp.WidthBorders[0];
				dbWidthBack.dValue = lp.WidthBorders[1];
				dbWidthLeft.dValue = lp.WidthBorders[2];
				dbWidthRight.dValue = lp.WidthBorders[3];
				tbMaterial.Text = lp.MatName;
				// The previous bitmap is disposed before a new one is loaded from the texture
				// folder.
				if(pictureBoxMat.Image != null)
					pictureBoxMat.Image.Dispose();
                pictureBoxMat.Image = new Bitmap(Globals.mTexturePath + lp.TexturePath);
				pictureBoxMat.Tag = lp.TexturePath;
				dbMeasure1.dValue = lp.Measure1;
				dbMeasure.dValue = lp.Measure;
				dbAngle.dValue = lp.Angle;
				chbStartTimber.Checked = lp.SetStartTimber;
				chbEndTimber.Checked = lp.SetEndTimber;
				// A reference index past the combo's items falls back to the layer's own index.
				if(lp.RefLayerIndex < cbRefLayers.Items.Count)
				{
					cbRefLayers.SelectedIndex = lp.RefLayerIndex;
				}
				else
				{
					cbRefLayers.SelectedIndex = layerIndex;
				}

				// Any other MeasurePlace value leaves the placement radio buttons as they are.
				switch (lp.MeasurePlace)
				{
					case -1:
						chbPlaceLeft.Checked = true;
						break;
					case 0:
						chbPlaceMiddle.Checked = true;
						break;
					case 1:
						chbPlaceRight.Checked = true;
						break;
				}
				if (lp.IsMeasureFix)
				{
					chbFix.Checked = true;
				}
				else
				{
					chbVariable.Checked = true;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

        /// <summary>
        /// Maps a layer type to a resource-string name: plural names for the layer plate, singular
        /// names for partition pieces, and "" for any type without a case, including 4 for pieces.
        /// </summary>
        private string GetComponentName(int layerType, bool forLayer)
        {
            if (forLayer)
            {
                switch (layerType)
                {
                    case 0:
                        return mPlugIn.GetStringFromResMan("Beam");
                    case 1:
                        return mPlugIn.GetStringFromResMan("Boards");
                    case 2:
                        return mPlugIn.GetStringFromResMan("Planks");
                    case 3:
                        return mPlugIn.GetStringFromResMan("Battens");
                    case 4:
                        return mPlugIn.GetStringFromResMan("Solid");
                }
            }
            else
            {
                switch (layerType)
                {
                    case 0:
                        return mPlugIn.GetStringFromResMan("Beam");
                    case 1:
                        return mPlugIn.GetStringFromResMan("Board");
                    case 2:
                        return mPlugIn.GetStringFromResMan("Plank");
                    case 3:
                        return mPlugIn.GetStringFromResMan("Batten");
                }
            }
 
            return "";
        }

        /// <summary>
        /// Maps a layer type to a machine number: the layer plates use 90001 to 90005, inside the
        /// 90000 to 90006 bounds that RefreshModel and btnRemoveLayer query, and the pieces use
        /// numbers between the 10000 and 10151 bounds used for piece lookups; -1 for any type
        /// without a case.
        /// </summary>
        private int GetMachineNumber(int layerType, bool forLayer)
        {
            if (forLayer)
            {
                switch (layerType)
                {
                    case 0:
                        return 90002;
                    case 1:
                        return 90003;
                    case 2:
                        return 90004;
                    case 3:
                        return 90005;
                    case 4:
                        return 90001;
                }
            }
            else
            {
                switch (layerType)
                {
                    case 0:
                        return 10004;
                    case 1:
                        return 10129;
                    case 2:
                        return 10127;
                    case 3:
                        return 10126;
                }
            }

            return -1;
        }

		/// <summary>
		/// Builds the plate of the selected tab from the controls, either replacing the existing
		/// node (doReplace) or appending a new one whose ID is added to mLayerIDs.
		/// </summary>
		private void CreateLayer(bool doReplace)
		{
			try 
			{
				int machNo = GetMachineNumber(cbLayerTypes.SelectedIndex, true);
                Matrix43W matLay;
                // Type 4 rotates the plate so its Y and Z axes swap and sits at OffsetZ plus
                // thickness; every other type is centred at OffsetZ plus half the thickness. With
                // OffsetZ 20 and thickness 10 that gives z 30 or z 25.
                if (machNo == 90001)
                {
                    matLay = new Matrix43W(
                        1, 0, 0,
                        0, 0, -1,
                        0, 1, 0,
                        0, 0, dbOffsetZ.dValue + dbThick.dValue);
                }
                else
                {
                    matLay = new Matrix43W(
                        1, 0, 0,
                        0, 1, 0,
                        0, 0, 1,
                        0, 0, dbOffsetZ.dValue + dbThick.dValue*0.5);
                }

				mTree.NODE_SetCurrent(mRootID);
				int layerID;
				// A one-plate tree is built from the offset outline, its IDs are moved onto
				// layerID and the bough is swapped in, so mLayerIDs and the tab index stay valid.
				if(doReplace)
				{
					layerID = mLayerIDs[tabStripLayers.SelectedTabIndex];
					PolygonW plateW = mPoly.CreateOffsetPolygon(new double[]{dbOffsetFront.dValue, dbOffsetBack.dValue, dbOffsetLeft.dValue, dbOffsetRight.dValue});
                    if (machNo == 90001)
                        plateW.Flag = 1;

					NCTreeStructW treeW = new NCTreeStructW(false);
					treeW.PLATE_Create(tabStripLayers.SelectedTab.Text, plateW, machNo, dbThick.dValue, matLay);
					treeW.MoveIDs(2, layerID);
					mTree.BOUGH_Replace(layerID, treeW, layerID);
				}
				else
				{
                    // A new layer is cut from the unshifted outline mPolyW, whose flag is set
                    // here, and its ID is appended, so tabs and mLayerIDs only stay aligned when
                    // the new tab is the last one.
                    if (machNo == 90001)
                        mPolyW.Flag = 1;
                    else
                        mPolyW.Flag = 0;

					layerID = mTree.PLATE_Create(tabStripLayers.SelectedTab.Text, mPolyW, machNo, dbThick.dValue, matLay);
					mLayerIDs.Add(layerID);
				}

                mTree.NODE_SetCurrent(layerID);
				// The wall layer number is the tab index plus 11, so the second tab gets 12; the
				// display filter check in BeamCeilingDlg_Load and the partition calls use the same
				// numbering.
				mTree.NODE_SetWallLayerNumber(tabStripLayers.SelectedTabIndex + 11);
				// Only solid layers carry the material name; the others get a fixed visual
				// material.
				if (this.cbLayerTypes.SelectedIndex == 4)
				{
					mTree.NODE_AttribSet("Material", tbMaterial.Text, false);
					mTree.NODE_AttribSet("VisuMat", "Standard", false);
				}
				else
				{
					mTree.NODE_AttribSet("VisuMat", "Blau", false);
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Rebuilds a layer purely from stored parameters during btnLoad_Click; number is 1-based,
		/// so number + 10 matches the tab index + 11 used elsewhere.
		/// </summary>
		private void CreateLayer(ILayerParams lp, string name, int number)
		{
			try 
			{
				PolygonW plateW = mPoly.CreateOffsetPolygon(lp.OffsetsXY);
				int machNo = GetMachineNumber(lp.LayerType, true);
                Matrix43W matLay;
                if (machNo == 90001)
                {
                    matLay = new Matrix43W(
                        1, 0, 0,
                        0, 0, -1,
                        0, 1, 0,
                        0, 0, lp.OffsetZ + lp.Thick);
                    plateW.Flag = 1;
                }
                else
                {
                    matLay = new Matrix43W(
                        1, 0, 0,
                        0, 1, 0,
                        0, 0, 1,
                        0, 0, lp.OffsetZ + lp.Thick*0.5);
                }

				mTree.NODE_SetCurrent(mRootID);
				mLayerIDs.Add(mTree.PLATE_Create(name, plateW, machNo, lp.Thick, matLay));

				// The new plate is made current before its layer number and attributes are
				// written.
				mTree.NODE_SetAsCurrent(mLayerIDs[mLayerIDs.Count - 1]);
				mTree.NODE_SetWallLayerNumber(number+10);
				if (lp.LayerType == 4)
				{
					mTree.NODE_AttribSet("Material", lp.MatName, false);
					mTree.NODE_AttribSet("VisuMat", "Standard", false);
				}
				else
				{
					mTree.NODE_AttribSet("VisuMat", "Blau", false);
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Rebuilds the preview from mTree; in edit mode it defers to RefreshModelPart, which skips
		/// hidden layers.
		/// </summary>
		private void RefreshModel()
		{
			try 
			{
                if (mReplace)
                {
                    RefreshModelPart();
                    return;
                }
                
				D3DSolidModel solMod = new D3DSolidModel();
				// All layer plates under the root are collected and each one is converted in turn;
				// position i in this array is compared with the selected tab index, so the array
				// order has to follow tab order.
				longArrayW ids = mTree.BOUGH_GetTreeIDArray(mRootID, 90000, 90006);
				mRaltaliaRef.ClearBoxesFromPlugin();

				for (int i = 0; i != ids.Count; i ++)
				{
					solMod.objCollection.Clear();
					// The third argument is true for every layer except the selected tab.
					solMod.CreateFromNCTreeStruct(mTree, ids.ItemVal(i), (tabStripLayers.SelectedTabIndex != i));
					mRaltaliaRef.ViewModell.boxCollection.AddRange(solMod.objCollection);
				}

				mRaltaliaRef.RefreshBoxesFromPlugin();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

        /// <summary>
        /// Preview for edit mode: walks mLayerIDs, skips -1 entries of hidden layers and uses each
        /// ID's position to tell the selected tab from the rest.
        /// </summary>
        private void RefreshModelPart()
        {
            try
            {
                D3DSolidModel solMod = new D3DSolidModel();
                mRaltaliaRef.ClearBoxesFromPlugin();

                foreach (int layerID in mLayerIDs)
                {
                    if (layerID != -1)
                    {
                        solMod.objCollection.Clear();
                        solMod.CreateFromNCTreeStruct(mTree, layerID, (tabStripLayers.SelectedTabIndex != mLayerIDs.IndexOf(layerID)));
                        mRaltaliaRef.ViewModell.boxCollection.AddRange(solMod.objCollection);
                    }
                }

                mRaltaliaRef.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds the partition preview from mTreeBuf on top of the boxes already shown, without
        /// clearing them; the first object the conversion yields is dropped before the rest are
        /// added.
        /// </summary>
        private void RefreshModelLayer(int layerID)
        {
            try
            {
                D3DSolidModel solMod = new D3DSolidModel();
                solMod.CreateFromNCTreeStruct(mTreeBuf, layerID, false);
                solMod.objCollection.RemoveAt(0);
                mRaltaliaRef.ViewModell.boxCollection.AddRange(solMod.objCollection);
                mRaltaliaRef.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Grafts the pieces built in mTreeBuf under a new logical client below the selected layer,
        /// with mCurMat as its matrix and machine number 80216 for manual or 80215 for automatic
        /// partitions; DeactivateAutoPartition searches for 80215.
        /// </summary>
        public void CompletePartition(bool isManual)
        {
            try
            {
                mTree.NODE_SetAsCurrent(mRootID);
                int layerID = mLayerIDs[tabStripLayers.SelectedTabIndex];

                // Node 3 is the target node passed to CreatePartition and RefreshModelLayer, so
                // its clients are the generated pieces.
                longArrayW ids = mTreeBuf.BOUGH_GetTreeIDArray(3, -1, 0);
                if (isManual)
                {
                    layerID = mTree.NODE_CreateLogicalClient(layerID, "Manu", mCurMat.ConvertW());
                    mTree.NODE_SetMachineNumber(layerID, 80216);
                }
                else
                {
                    layerID = mTree.NODE_CreateLogicalClient(layerID, "Auto", mCurMat.ConvertW());
                    mTree.NODE_SetMachineNumber(layerID, 80215);
                }
                for (int i = 0; i != ids.Count; i++)
                {
                    mTree.BOUGH_InsertNode(layerID, false, mTreeBuf, ids.ItemVal(i));
                }

                // With a variable measure the box shows the Measure value held by the list entry
                // that was handed to CreatePartition.
                if (chbVariable.Checked)
                {
                    dbMeasure.dValue = mBeamCeiling.List[tabStripLayers.SelectedTabIndex].Measure;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sets up mTreeBuf, mCurMat and mCurPoly for a manual partition under the placement matrix
        /// M; it must run before CreateManualPartition.
        /// </summary>
        public void PrepareManualPartition(Matrix43W M)
        {
            try
            {
                // The current controls are stored first so the offsets read from the list are up
                // to date.
                TransferDialogValues(tabStripLayers.SelectedTabIndex);
                PolygonW plateW = mPoly.CreateOffsetPolygon(mBeamCeiling.List[tabStripLayers.SelectedTabIndex].OffsetsXY);
                double alpha;
                // The angle in degrees becomes radians, with 180 added for right placement: 30
                // becomes 0.5236 for left or middle and 210 degrees, 3.665, for right.
                if (chbPlaceRight.Checked)
                {
                    alpha = (dbAngle.dValue + 180.0) * Math.PI / 180;
                }
                else
                {
                    alpha = dbAngle.dValue * Math.PI / 180;
                }
                mCurMat = Matrix43.RotationZ(Math.Cos(alpha), Math.Sin(alpha));
                // Rotating the outline by the inverse turns the partition direction onto the local
                // X axis.
                Matrix43W matW = Matrix43.Invert(mCurMat).ConvertW();
                plateW.Trans(matW);
                // The plate in the buffer sits at mid-thickness, for example 20 + 10 / 2 = 25.
                mCurMat.NewOrigin = new VecXYZ(0, 0, dbOffsetZ.dValue + dbThick.dValue / 2);

                mTreeBuf = new NCTreeStructW();
                mTreeBuf.NODE_SetAsCurrent(mTreeBuf.NODE_CreateLogicalClient(0, "", M));
                mTreeBuf.PLATE_Create(tabStripLayers.SelectedTab.Text, plateW,
                    GetMachineNumber(cbLayerTypes.SelectedIndex, true), dbThick.dValue, mCurMat.ConvertW());

                mCurPoly = new TimberWorkPoly(plateW);
                // After the buffer plate is created the Z offset is cleared, so the grafted client
                // in CompletePartition carries only the rotation.
                mCurMat.M43 = 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the preview pieces between x1 and x2 each time it is called, after deleting the
        /// pieces from the previous call.
        /// </summary>
        public void CreateManualPartition(double x1, double x2)
        {
            try
            {
                longArrayW parts = mTreeBuf.BOUGH_GetTreeIDArray(3, -1, 0);
                for (int i = 0; i != parts.Count; i++)
                {
                    mTreeBuf.BOUGH_Delete(parts.ItemVal(i), true, false);
                }

                // The pair is ordered by placement: right placement needs x1 > x2, the others x1 <
                // x2; with left placement, x1 50 and x2 10 become 10 and 50.
                if (x1 < x2)
                {
                    if (chbPlaceRight.Checked)
                    {
                        double h = x1;
                        x1 = x2;
                        x2 = h;
                    }
                }
                else
                {
                    if (!chbPlaceRight.Checked)
                    {
                        double h = x1;
                        x1 = x2;
                        x2 = h;
                    }
                }

                mCurPoly.CreatePartition(mTreeBuf, null, mBeamCeiling.List[tabStripLayers.SelectedTabIndex],
                    x1, x2, dbDeltaX.dValue, 3, GetMachineNumber(cbLayerTypes.SelectedIndex, false),
                    tabStripLayers.SelectedTabIndex + 11, GetComponentName(cbLayerTypes.SelectedIndex, false));
                RefreshModelLayer(3);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds an automatic partition of the selected layer against the reference layer chosen
        /// in cbRefLayers, grafts it at once with CompletePartition and previews it.
        /// </summary>
        private void ActivateAutoPartition()
        {
            try
            {
                TransferDialogValues(tabStripLayers.SelectedTabIndex);
                PolygonW curPolyW = mPoly.CreateOffsetPolygon(mBeamCeiling.List[tabStripLayers.SelectedTabIndex].OffsetsXY);
                // Both outlines are rotated by the same inverse matrix so the reference layer
                // lines up with the current one along local X.
                PolygonW refPolyW = mPoly.CreateOffsetPolygon(mBeamCeiling.List[cbRefLayers.SelectedIndex].OffsetsXY);
                double alpha;
                if (chbPlaceRight.Checked)
                {
                    alpha = (dbAngle.dValue + 180.0) * Math.PI / 180;
                }
                else
                {
                    alpha = dbAngle.dValue * Math.PI / 180;
                }
                mCurMat = Matrix43.RotationZ(Math.Cos(alpha), Math.Sin(alpha));
                Matrix43W matW = Matrix43.Invert(mCurMat).ConvertW();
                curPolyW.Trans(matW);
                refPolyW.Trans(matW);

                mTreeBuf = new NCTreeStructW();
                // The buffer's client takes the selected layer's current matrix, so pieces are
                // positioned relative to that layer.
                mTree.NODE_SetAsCurrent(mLayerIDs[tabStripLayers.SelectedTabIndex]);
                mTreeBuf.NODE_SetAsCurrent(mTreeBuf.NODE_CreateLogicalClient(0, "", mTree.NODE_GetCurrentMatrix()));
                mTreeBuf.PLATE_Create(tabStripLayers.SelectedTab.Text, curPolyW,
                    GetMachineNumber(cbLayerTypes.SelectedIndex, true), dbThick.dValue, mCurMat.ConvertW());

                TimberWorkPoly curPoly = new TimberWorkPoly(curPolyW);
                TimberWorkPoly refPoly = new TimberWorkPoly(refPolyW);
                // Zero start and end positions together with a reference polygon give the
                // automatic mode of CreatePartition.
                curPoly.CreatePartition(mTreeBuf, refPoly, mBeamCeiling.List[tabStripLayers.SelectedTabIndex],
                    0, 0, dbDeltaX.dValue, 3, GetMachineNumber(cbLayerTypes.SelectedIndex, false),
                    tabStripLayers.SelectedTabIndex + 11, GetComponentName(cbLayerTypes.SelectedIndex, false));
                CompletePartition(false);
                RefreshModelLayer(3);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes only the last 80215 partition client under the selected layer and redraws; when
        /// there is none, nothing changes.
        /// </summary>
        private void DeactivateAutoPartition()
        {
            try
            {
                mTree.NODE_SetAsCurrent(mRootID);
                longArrayW parts = mTree.BOUGH_GetTreeIDArray(mLayerIDs[tabStripLayers.SelectedTabIndex], 80215, 0);
                if (parts.Count != 0)
                {
                    mTree.BOUGH_Delete(parts.ItemVal(parts.Count - 1), true, false);
                    RefreshModel();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sets up a new ceiling: default dimensions, material and texture, the first tab as type 0
        /// and the matching reference entry, then the ceiling object for the outline.
        /// </summary>
        private void BeamCeilingDlg_Load()
		{
			try 
			{
				InitComboBeamCeilingNames();
				dbThick.dValue = dbHeight.dValue = 10;
				dbWidth.dValue = 10;
				dbMeasure1.dValue = 75;
                dbMeasure.dValue = 75;
				tbMaterial.Text = "NH II";
                pictureBoxMat.Tag = @"holz\bholz12.bmp";
				pictureBoxMat.Image = new Bitmap(Globals.mTexturePath + (string)pictureBoxMat.Tag);
				cbLayerTypes.SelectedIndex = 0;

				tabStripLayers.SelectedTab.Text = mPlugIn.GetStringFromResMan("Beam") + " (1)";
				cbRefLayers.Items.Add(tabStripLayers.SelectedTab.Text);
				cbRefLayers.SelectedIndex = 0;

				mBeamCeiling = mRaltaliaRef.GetBeamCeiling(mPolyW);

				// Events are attached only after the defaults are set, and CreateLayer then
				// creates the first plate and mLayerIDs[0]; mBeamCeiling.List gets its entry later
				// through TransferDialogValues.
				InitEvents();
				CreateLayer(false);

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
        /// <summary>
        /// Rebuilds the tabs from the stored list, selects the clicked layer and marks layers
        /// hidden by the display filter.
        /// </summary>
        private void BeamCeilingDlg_Load(int layerID)
		{
			try 
			{
				InitComboBeamCeilingNames();
				tabStripLayers.Tabs.Clear();
                for (int i = 1; i <= mBeamCeiling.List.Count; i++)
				{
					TabItem ti = new TabItem();
					// Each tab text is the type name plus its 1-based number, for example "Board
					// (2)".
					ti.Text = this.cbLayerTypes.Items[mBeamCeiling.List[i - 1].LayerType].ToString() + " (" + i.ToString() + ")";
					this.tabStripLayers.Tabs.Add(ti);
					this.cbRefLayers.Items.Add(ti.Text);
				}

				for (int i = 0; i != mBeamCeiling.List.Count; i++)
				{
					// Layers are matched by position: the i-th client ID of the current node is
					// compared with the clicked layer ID.
					if(layerID == mTree.NODE_ClientGetID(i))
					{
						TransferLayerParams(i);
						tabStripLayers.SelectedTabIndex = i;
                        cbRefLayers.SelectedIndex = mBeamCeiling.List[i].RefLayerIndex;
						break;
					}
				}

                // Display filter item 6 lists the visible wall layer numbers; layer i is visible
                // when i + 11 is listed.
                DisplayFilterItem dfi = mRaltaliaRef.DisplayFilter.GetDisplayFilterItem(6);
				for(int i = 0; i != mBeamCeiling.List.Count; i++)
				{
					foreach (int number in dfi.mEntrys)
					{
						if(i + 11 == number)
						{
							mLayerIDs.Add(mTree.NODE_ClientGetID(i));
							break;
						}
					}
					// If nothing was added for layer i, it gets -1 and its tab is hidden; with
					// entries {11, 13} and three layers, mLayerIDs becomes [id0, -1, id2].
					if(mLayerIDs.Count != i + 1)
					{
						mLayerIDs.Add(-1);
						tabStripLayers.Tabs[i].Visible = false;
					}
				}

				// The layer type loaded by TransferLayerParams decides whether the timber and
				// partition tabs are shown.
				if (this.cbLayerTypes.SelectedIndex == 4)
				{
					tabItemTimberParams.Visible = false;
					tabItemPartitionParams.Visible = false;
				}

				InitEvents();
                RefreshModelPart();
            }
            catch(Exception ex)
			{
				Globals.AddError(ex);
			}

		}

		/// <summary>
		/// Shared Enter handler: stores the value on entry for the Leave handlers' no-change check
		/// and selects the text.
		/// </summary>
		private void doubleBox_Enter(object sender, EventArgs e)
		{
			try
			{
				DoubleEdit.DoubleBox db = (DoubleEdit.DoubleBox)sender;
				mTempValue = db.dValue;
                db.SelectAll();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

        /// <summary>
        /// Moves the whole root along the third matrix row by the entered level: origin
        /// (250,200,0), row (0,0,1) and level 300 give the translation (250,200,300).
        /// </summary>
        private void dbNiveau_Leave(object sender, EventArgs e)
		{
			try 
			{
				if(dbNiveau.dValue == mTempValue)
					return;

				mTempValue = dbNiveau.dValue;
				double dx = mMatrix.M41 + mMatrix.M31*mTempValue;
				double dy = mMatrix.M42 + mMatrix.M32*mTempValue;
				double dz = mMatrix.M43 + mMatrix.M33*mTempValue;
                mTree.NODE_SetAsCurrent(mRootID);
				// Only the first movement is read: a type-2 movement there is kept, and the old
				// type-1 translation is replaced.
				MovementW mov = mTree.NODE_MovementGet(0);
				mTree.NODE_MovementsClear();
				if (mov != null && mov.lTyp == 2)
				{
					mTree.NODE_MovementAdd(2, mov.cValX, mov.cValY, mov.cValZ);
				}

				// An all-zero translation is not added at all.
				if (!(dx == 0 && dy == 0 && dz ==0))
				{
					mTree.NODE_MovementAdd(1, dx.ToString(), dy.ToString(), dz.ToString());
				}
                RefreshModel();
            }
			catch (Exception ex) 
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Moves the selected layer node to OffsetZ plus half its thickness instead of rebuilding
		/// it, for example 20 + 10 / 2 = 25, keeping any type-2 movement stored first on the node.
		/// </summary>
		private void dbOffsetZ_Leave(object sender, EventArgs e)
		{
			try 
			{
				if(dbOffsetZ.dValue == mTempValue)
					return;

                mTree.NODE_SetCurrent(mLayerIDs[tabStripLayers.SelectedTabIndex]);
                MovementW mov = mTree.NODE_MovementGet(0);
                mTree.NODE_MovementsClear();
                double dz = dbOffsetZ.dValue + dbThick.dValue / 2;
                if (mov != null && mov.lTyp == 2)
                {
                    mTree.NODE_MovementAdd(2, mov.cValX, mov.cValY, mov.cValZ);
                }
                if (dz != 0)
                {
                    mTree.NODE_MovementAdd(1, 0.ToString(), 0.ToString(), dz.ToString());
                }
                RefreshModel();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// A thickness change mirrors into dbHeight and rebuilds the plate, since thickness also
		/// sets the plate's Z position.
		/// </summary>
		private void dbThickLay_Leave(object sender, EventArgs e)
		{
			try 
			{
				if(dbThick.dValue == mTempValue)
					return;

				dbHeight.dValue = dbThick.dValue;
				CreateLayer(true);
				RefreshModel();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
        
		/// <summary>
		/// One handler for all four side offsets; the sender tells which box to compare against the
		/// stored value.
		/// </summary>
		private void dbOffsetXY_Leave(object sender, EventArgs e)
		{
			try
			{
				DoubleEdit.DoubleBox db = (DoubleEdit.DoubleBox)sender;
				if(db.dValue == mTempValue)
					return;

				CreateLayer(true);
				RefreshModel();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

        /// <summary>
        /// Switching type relabels the tab and its reference entry, for example "Board (2)" for tab
        /// index 1, and rebuilds the plate; the null check skips calls made before mBeamCeiling
        /// exists.
        /// </summary>
        private void cbLayerTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (mBeamCeiling == null)
                return;
			try 
			{
				if (cbLayerTypes.SelectedIndex == 4)
				{
					tabItemTimberParams.Visible = false;
					tabItemPartitionParams.Visible = false;
				}
				else
				{
					tabItemTimberParams.Visible = true;
					tabItemPartitionParams.Visible = true;
				}
				int layerIndex = tabStripLayers.SelectedTabIndex + 1;
				tabStripLayers.SelectedTab.Text = this.cbLayerTypes.Text + " (" + layerIndex.ToString() + ")";
				// The reference item is replaced at the same index so reference indexes keep
				// matching tab indexes.
				this.cbRefLayers.Items.RemoveAt(tabStripLayers.SelectedTabIndex);
				this.cbRefLayers.Items.Insert(tabStripLayers.SelectedTabIndex, tabStripLayers.SelectedTab.Text);
				cbRefLayers.SelectedIndex = tabStripLayers.SelectedTabIndex;
				CreateLayer(true);
				RefreshModel();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// After a non-cancelled material choice, updates the text, the preview and the Tag; a
		/// solid layer gets the material on its own node, other layers on every piece node below
		/// it.
		/// </summary>
		private void btnMaterial_Click(object sender, EventArgs e)
		{
			try 
			{
                ShowMaterialDlg materialDlg = new ShowMaterialDlg();
				materialDlg.materialName = tbMaterial.Text;
				materialDlg.ShowDialog(this);
				if(materialDlg.DialogResult != DialogResult.Cancel)
				{
					tbMaterial.Text = materialDlg.msMatNameKurz;
                    pictureBoxMat.Image = new Bitmap(Globals.mTexturePath + materialDlg.msMatNameLang);
                    pictureBoxMat.Tag = materialDlg.msMatNameLang;

                    mTree.NODE_SetCurrent(mLayerIDs[tabStripLayers.SelectedTabIndex]);
                    if (this.cbLayerTypes.SelectedIndex == 4)
                    {
                        mTree.NODE_AttribSet("Material", tbMaterial.Text, false);
                        mTree.NODE_AttribSet("VisuMat", "Standard", false);
                    }
                    else
                    {
                        longArrayW layerIds = mTree.BOUGH_GetTreeIDArray(mLayerIDs[tabStripLayers.SelectedTabIndex], 10000, 10151);
                        for (int i = 0; i != layerIds.Count; i++)
                        {
                            mTree.NODE_SetCurrent(layerIds.ItemVal(i));
                            mTree.NODE_AttribSet("Material", tbMaterial.Text, true);
                            mTree.NODE_AttribSet("VisuMat", "Standard", false);
                        }
                    }
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// A fixed measure enables dbMeasure; a variable one disables it and switches the first
		/// label to the approximate-measure text.
		/// </summary>
		private void chbFix_CheckedChanged(object sender, EventArgs e)
		{
			if (chbFix.Checked)
			{
				dbMeasure.Enabled = true;
				lbMeasure1.Text = mPlugIn.GetStringFromResMan("axisMeasure") + " 1 :";
				lbMeasure.Text = mPlugIn.GetStringFromResMan("axisMeasure") + " :";

			}
			else
			{
				dbMeasure.Enabled = false;
				lbMeasure1.Text = mPlugIn.GetStringFromResMan("axisMeasureCa") + " :";
				lbMeasure.Text = mPlugIn.GetStringFromResMan("axisMeasure") + " :";
			}
		}

        /// <summary>
        /// With a variable measure below 0.1, activation is skipped; unchecking always removes the
        /// last automatic partition.
        /// </summary>
        private void chbAutoPartition_CheckedChanged(object sender, EventArgs e)
        {
            if (chbAutoPartition.Checked)
            {
                if (!chbFix.Checked && dbMeasure1.dValue < 0.1)
                    return;

                ActivateAutoPartition();
            }
            else
            {
                DeactivateAutoPartition();
            }
        }

        /// <summary>
        /// Hides the dialog and starts the manual partition command with a plane through the root
        /// origin, scaled by 0.01, for example (250,200,300) becomes (2.5,2,3), using the third row
        /// of mMatrix as the normal.
        /// </summary>
        private void btnPartitionManual_Click(object sender, EventArgs e)
        {
            try
            {
                this.Hide();

                mTree.NODE_SetCurrent(mLayerIDs[tabStripLayers.SelectedTabIndex]);
                Matrix43W absMatW = mTree.NODE_GetMatrix(mRootID);
                // The buffer must be prepared before the command starts, since the command
                // receives this dialog.
                PrepareManualPartition(absMatW);

                mPlugIn.AddActiveHRBCommand(new CmdCreatePartitionManual(mPlugIn, this,
                    new EqPlane(new VecXYZ(absMatW.Get41() * 0.01, absMatW.Get42() * 0.01, absMatW.Get43() * 0.01), 
                    new VecXYZ(mMatrix.M31, mMatrix.M32, mMatrix.M33)), Matrix43.Invert(absMatW)), false);
                // Escape stays disabled while the command runs.
                mRaltaliaRef.AllowEscapeKey = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Deletes the 80250 partition nodes below the selected layer; in edit mode it first
        /// removes the view's tessel objects for those nodes in the host tree and sets mRegenerate
        /// so Cancel can restore them.
        /// </summary>
        private void btnDeletePartition_Click(object sender, EventArgs e)
        {
            try
            {
                longArrayW ids;
                if (mReplace)
                {
                    ids = mTreeRef.BOUGH_GetTreeIDArray(mLayerIDs[tabStripLayers.SelectedTabIndex], 80250, -1);
                    for (int i = 0; i != ids.Count; i++)
                    {
                        longArrayW tesselIds = mTreeRef.BOUGH_GetTreeIDArray(ids.ItemVal(i), -1, 0);
                        for (int j = 0; j != tesselIds.Count; j++)
                        {
                            mRaltaliaRef.DeleteTesselObjFromTree(tesselIds.ItemVal(j));
                        }
                    }
                    mRaltaliaRef.RefreshSolidModelFromPlugin(false);
                    if (ids.Count != 0)
                    {
                        mRegenerate = true;
                    }
                }
                mTree.NODE_SetAsCurrent(mRootID);
                ids = mTree.BOUGH_GetTreeIDArray(mLayerIDs[tabStripLayers.SelectedTabIndex], 80250, -1);
                for (int i = 0; i != ids.Count; i++)
                {
                    mTree.BOUGH_Delete(ids.ItemVal(i), true, false);
                }

                this.RefreshModel();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

		/// <summary>
		/// Appends a layer, with at most ten tabs; selecting the new tab stores the old tab's
		/// values, and because the list count then equals the new index, nothing is loaded into the
		/// controls.
		/// </summary>
		private void btnAddLayer_Click(object sender, EventArgs e)
		{
			try 
			{
				if(cbLayerTypes.SelectedIndex < 0 || tabStripLayers.Tabs.Count > 9)
					return;

				int lastIndex = tabStripLayers.Tabs.Count - 1;
				TabItem ti = new TabItem();
				this.tabStripLayers.Tabs.Add(ti);
				ti.Text = this.cbLayerTypes.Text + " (" + tabStripLayers.Tabs.Count.ToString() + ")";
				tabStripLayers.SelectedTab = ti;
				this.cbRefLayers.Items.Add(ti.Text);
				cbRefLayers.SelectedIndex = tabStripLayers.SelectedTabIndex;

                dbOffsetBack.dValue = dbOffsetFront.dValue = dbOffsetLeft.dValue = dbOffsetRight.dValue = 0;
				// The new layer is stacked on the previous one: OffsetZ 0 and thickness 10 give an
				// OffsetZ of 10. This relies on the previous entry just stored by the tab change.
				dbOffsetZ.dValue = mBeamCeiling.List[lastIndex].OffsetZ + mBeamCeiling.List[lastIndex].Thick;

                // CreateLayer(false) appends the new plate's ID, matching the tab just added at
                // the end.
                CreateLayer(false);
                RefreshModel();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Removes the selected layer, keeping at least one tab, then renumbers the tabs and tree
		/// nodes that follow it.
		/// </summary>
		private void btnRemoveLayer_Click(object sender, EventArgs e)
		{
			try 
			{
                if (tabStripLayers.Tabs.Count == 1)
                    return;

				if(tabStripLayers.SelectedTabIndex < mBeamCeiling.List.Count)
				{
					mBeamCeiling.List.RemoveAt(tabStripLayers.SelectedTabIndex);
				}
				// Later tab texts get the single character before ")" replaced by i, their new
				// 1-based number: removing tab index 1 of three turns "Board (3)" into "Board
				// (2)".
				for (int i = tabStripLayers.SelectedTabIndex + 1; i != tabStripLayers.Tabs.Count; i++)
				{
					TabItem ti = tabStripLayers.Tabs[i];
					int index = ti.Text.Length-2;
					ti.Text = ti.Text.Remove(index, 1);
					ti.Text = ti.Text.Insert(index, i.ToString());
				}

				longArrayW ids = null;
				// Following layer nodes are renumbered to i + 10, one below their old i + 11: the
				// node at i = 2 goes from 13 to 12, and its pieces and node name follow.
				longArrayW layerIDs = mTree.BOUGH_GetTreeIDArray(mRootID, 90000, 90006);
				int nodeID = layerIDs.ItemVal(tabStripLayers.SelectedTabIndex);
				for(int i = tabStripLayers.SelectedTabIndex + 1; i != layerIDs.Count; i++)
				{
					int layerNo = i + 10;
					mTree.NODE_SetAsCurrent(layerIDs.ItemVal(i));
					mTree.NODE_SetWallLayerNumber(layerNo);
					mTree.NODE_SetName(tabStripLayers.Tabs[i].Text);
					ids = mTree.BOUGH_GetTreeIDArray(layerIDs.ItemVal(i), 10000, 10151);
					for(int  j = 0; j != ids.Count; j++)
					{
						mTree.NODE_SetAsCurrent(ids.ItemVal(j));
						mTree.NODE_SetWallLayerNumber(layerNo);
					}
				}
				// In edit mode the removed layer's pieces are gathered and the layer node is added
				// last; the loop stops one short, so only the pieces' tessel objects are hidden,
				// queued for replacement and deleted.
				if(mReplace)
				{
                    ids = mTree.BOUGH_GetTreeIDArray(nodeID, 10000, 10151);
                    ids.Add(nodeID);
                }
                // mLayerIDs is shrunk here in both modes. The index still has to match
                // the tab, which is removed below.
                mLayerIDs.RemoveAt(tabStripLayers.SelectedTabIndex);
                if(mReplace && ids != null && ids.Count > 1)
				{
					int tesselId;
					MBaseObj tesselObj;
                    int idCnt = ids.Count - 1;
					for(int i = 0; i != idCnt; i++)
					{
						tesselId = ids.ItemVal(i);
						tesselObj = mRaltaliaRef.ViewModell.FindTesselObj(tesselId);
						tesselObj.mIsActiveToView = false;
						mRaltaliaRef.ViewModell.AddTesselObjToReplaceList(tesselObj);
						mRaltaliaRef.ViewModell.DeleteTesselObj(tesselId);
					}
					mRaltaliaRef.RefreshSolidModelFromPlugin(false);
					mRegenerate = true;
				}

				// The tab is removed after mLayerIDs and the reference item; the selection change
				// this fires finds the old tab gone and only loads the new selection.
				cbRefLayers.Items.RemoveAt(tabStripLayers.SelectedTabIndex);
				tabStripLayers.Tabs.RemoveAt(tabStripLayers.SelectedTabIndex);
				mTree.BOUGH_Delete(nodeID, true, false);
				RefreshModel();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Stores the old tab's values and loads the new tab's, with the type handler detached so
		/// loading does not rebuild a plate; the finally block reattaches it even on the early
		/// return.
		/// </summary>
		private void tabStripLayers_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
		{
			try
			{
				this.cbLayerTypes.SelectedIndexChanged -= new System.EventHandler(this.cbLayerTypes_SelectedIndexChanged);
				if(tabStripLayers.Tabs.IndexOf(e.OldTab) < 0)
				{
					TransferLayerParams(tabStripLayers.SelectedTabIndex);
					return;
				}
				TransferDialogValues(tabStripLayers.Tabs.IndexOf(e.OldTab));
				// A newly added tab has no list entry yet (count equals its index), so nothing is
				// loaded for it.
				if(mBeamCeiling.List.Count != tabStripLayers.SelectedTabIndex)
				{
					TransferLayerParams(tabStripLayers.SelectedTabIndex);
					tabItemTimberParams.Visible = tabItemPartitionParams.Visible = (this.cbLayerTypes.SelectedIndex != 4);
					RefreshModel();
				}
			}
			finally
			{
				this.cbLayerTypes.SelectedIndexChanged += new System.EventHandler(this.cbLayerTypes_SelectedIndexChanged);
			}
		}
        
		/// <summary>
		/// A title of exactly 15 characters goes through Save As; any other title is treated as
		/// already holding a name and is saved again.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			if(this.Text.Length == 15)
			{
				btnSaveAs_Click(null, null);
			}
			else SaveData(true);
		}

        
		/// <summary>
		/// Checks the name before saving, since SaveData uses it as an XML element name: it must
		/// start with a letter (error 0) and contain only letters, digits, "_" or "-" (error 1); on
		/// error the box is reset and focused.
		/// </summary>
		private void btnSaveAs_Click(object sender, EventArgs e)
		{
			if(cbNames.Text == "")
			{
				cbNames.SelectedText = mPlugIn.GetStringFromResMan("InputName");
				cbNames.Focus();
			}
			else
			{
				int ec = -1;
				if(!char.IsLetter(cbNames.Text[0]))
				{
					ec = 0;	
				}
				else
				{
					char[] chars = cbNames.Text.ToCharArray();
					foreach (char ch in chars)
					{
						if(!char.IsLetterOrDigit(ch) && ch.ToString() != "_" && ch.ToString() != "-")
						{
							ec = 1;
							break;
						}
					}
				}

				if(ec == 0)
				{
					MessageBox.Show(mPlugIn.GetStringFromResMan("NameErrMsg1"), 
						mPlugIn.GetStringFromResMan("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else if(ec == 1)
				{
					MessageBox.Show(mPlugIn.GetStringFromResMan("NameErrMsg2"), 
						mPlugIn.GetStringFromResMan("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}		
				if(ec != -1)
				{
					cbNames.Text = "";
					cbNames.SelectedText = mPlugIn.GetStringFromResMan("InputName");
					cbNames.Focus();
				}
				else SaveData(false);
			}
		}

		/// <summary>
		/// Serializes mBeamCeiling under a named element; saving again takes the name from the
		/// title, a new name asks before overwriting an existing entry.
		/// </summary>
		private void SaveData(bool doSaveAgain)
		{
			try 
			{
                string text;
                bool doOverride = false;
				if(doSaveAgain)
				{
					// The name is cut from the title by skipping 14 characters and dropping the
					// trailing ">": a 13-character prefix, "<", "Ceiling1" and ">" give
					// "Ceiling1".
					text = this.Text.Substring(14);
					text = text.Remove(text.Length-1);
				}
				else
				{
					foreach (string str in cbNames.Items) 
					{
						if(str == cbNames.Text)
						{
							if(MessageBox.Show(str + " " + mPlugIn.GetStringFromResMan("QuestionOverride1"), 
								mPlugIn.GetStringFromResMan("QuestionOverride2"), 
								MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
							{
								cbNames.Focus();
								// Answering No returns before anything is written.
								return;
							}
							doOverride = true;
							break;
						}
					}
					this.Text = mPlugIn.GetStringFromResMan("BeamCeiling") + "<" + cbNames.Text + ">";
					text = cbNames.Text;
				}

				if(!doSaveAgain && !doOverride)
				{
					cbNames.Items.Add(cbNames.Text);
				}

				// The current tab is stored first so the serialized list includes unsaved edits.
				TransferDialogValues(tabStripLayers.SelectedTabIndex);
				XmlDocument docBC = new XmlDocument();
				// A missing file is started with a declaration and an empty "root" element.
				if(File.Exists(FilePath))
				{
					docBC.Load(FilePath);
				}
				else
				{
					docBC.AppendChild(docBC.CreateXmlDeclaration("1.0", "utf-8", "yes"));
					docBC.AppendChild(docBC.CreateElement("root"));
				}
				if(doSaveAgain|doOverride)
				{
					// Overwriting replaces the text of the existing element; a new element is
					// inserted as the first child of "root".
					XmlNode node = docBC.SelectSingleNode("root").SelectSingleNode(text);
					node.InnerText = mRaltaliaRef.GetDataStringFromObject(mBeamCeiling);
					docBC = node.OwnerDocument;
				}
				else
				{
					XmlNode node = docBC.CreateNode(XmlNodeType.Element, text, "");
					node.InnerText = mRaltaliaRef.GetDataStringFromObject(mBeamCeiling);
					docBC.SelectSingleNode("root").InsertAfter(node, null);
				}
				docBC.Save(FilePath);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Loads a saved definition onto the current outline and rebuilds every layer; both change
		/// handlers are detached and are reattached in the outer finally, even after an early
		/// return or an error.
		/// </summary>
		private void btnLoad_Click(object sender, EventArgs e)
		{
			try 
			{
				try 
				{
					this.cbLayerTypes.SelectedIndexChanged -= new System.EventHandler(this.cbLayerTypes_SelectedIndexChanged);
					tabStripLayers.SelectedTabChanged -= new TabStrip.SelectedTabChangedEventHandler(tabStripLayers_SelectedTabChanged);
					if (cbNames.SelectedIndex < 0)
						return;

					this.Text = mPlugIn.GetStringFromResMan("BeamCeiling") + "<" + cbNames.Text + ">";
					XmlDocument docBC = new XmlDocument();
					docBC.Load(FilePath);
					mBeamCeiling = (IBeamCeiling)mRaltaliaRef.GetObjectFromDataString
						(docBC.SelectSingleNode("root").SelectSingleNode(cbNames.Text).InnerText);
					// The stored points are replaced by the current outline's points, so a saved
					// layer set is applied to this outline.
					mBeamCeiling.Points.Clear();
					for (int i = 0; i != mPolyW.Count; i++)
					{
						mBeamCeiling.Points.Add(new VecXY(mPolyW.Item(i)));
					}

					tabStripLayers.Tabs.Clear();
					cbRefLayers.Items.Clear();
					mLayerIDs.Clear();
					// The tabs, reference items and layer IDs are cleared, and BOUGH_Delete runs
					// on the root before CreateLayer re-adds the layers under mRootID in list
					// order.
					mTree.BOUGH_Delete(mRootID, false, false);
					int id = 1;
					foreach (ILayerParams lp in mBeamCeiling.List)
					{
						TabItem tabItem = new TabItem();
						tabItem.Text = cbLayerTypes.Items[lp.LayerType].ToString() + " (" + id.ToString() + ")";
						tabStripLayers.Tabs.Add(tabItem);
						cbRefLayers.Items.Add(tabItem.Text);
						this.CreateLayer(lp, tabItem.Text, id);
						id ++;
					}
					// The first layer is shown after the rebuild.
					cbRefLayers.SelectedIndex = 0;
					TransferLayerParams(0);
					RefreshModel();
				}
				catch(Exception ex)
				{
					Globals.AddError(ex);
				}
			}
			finally 
			{
				this.cbLayerTypes.SelectedIndexChanged += new System.EventHandler(this.cbLayerTypes_SelectedIndexChanged);
				tabStripLayers.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(tabStripLayers_SelectedTabChanged);
			}
		}

		/// <summary>
		/// Removes the selected definition from the file and the combo; once none are left, the
		/// name box and the title are reset.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try 
			{
				if(cbNames.SelectedIndex < 0)
					return;

				XmlDocument docBC = new XmlDocument();
				docBC.Load(FilePath);
				XmlNode rootNode = docBC.SelectSingleNode("root");
				rootNode.RemoveChild(rootNode.SelectSingleNode(cbNames.Text));

				docBC.Save(FilePath);
				cbNames.Items.RemoveAt(cbNames.SelectedIndex);
				if(cbNames.Items.Count == 0)
				{
					cbNames.Text = "";
					this.Text = mPlugIn.GetStringFromResMan("BeamCeiling") + "<>";
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Commits the edit: detaches handlers, stores the current tab, writes the serialized
		/// ceiling to the root's "data" attribute, which the edit constructor reads back, and
		/// builds the model objects.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
            try
            {
                ResetEvents();
                TransferDialogValues(tabStripLayers.SelectedTabIndex);

                mTree.NODE_SetAsCurrent(mRootID);
                mTree.NODE_AttribSet("data", mRaltaliaRef.GetDataStringFromObject(mBeamCeiling), false);
                if (mReplace)
                {
                    // In edit mode the clients of the first 80245 node under the root in the host
                    // tree are trimmed using their "DY" attribute; a value that does not parse
                    // leaves dy at 0.
                    longArrayW partitions = mTreeRef.BOUGH_GetTreeIDArray(mRootID, 80245, 0);
                    if (partitions.Count != 0)
                    {
                        partitions = mTreeRef.BOUGH_GetTreeIDArray(partitions.ItemVal(0), -1, 0);
                        for (int i = 0; i != partitions.Count; i++)
                        {
                            int layerID = partitions.ItemVal(i);
                            mTree.JOINT_SetAsCurrent(mTreeRef.NODE_GetJointID(layerID));
                            double dy;
                            double.TryParse(mTree.NODE_AttribGet("DY", layerID), out dy);
                            TimberWorkPoly.TrimComponents(mTree, null, null, null,
                                0, dy, 0, mRootID, layerID, false, mPlugIn);
                        }
                    }
                }
                TimberWorkPoly.CreateModelObjects(mRaltaliaRef, mTreeRef, mTree, mRootID, mReplace);
                // Closing raises FormClosed, which releases the active command.
                this.Close();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}

        /// <summary>
        /// Runs on every close, whether by OK or Cancel: rechecks the button license, drops the
        /// active command and re-enables the host's buttons and menus.
        /// </summary>
        private void BeamCeilingDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                mPlugIn.CheckButtonLicense();
                mPlugIn.ActiveHrbCommand.ResetEvents();
                mPlugIn.ActiveHrbCommand = null;
                mRaltaliaRef.EnableWhatButtonsAndMenues(true);
                mRaltaliaRef.ResetHrbCommand();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

		/// <summary>
		/// Discards the edit; if tessel objects were deleted from the view in edit mode, they are
		/// recreated for the root from the host tree.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			ResetEvents();
			if(mRegenerate)
			{
				mRaltaliaRef.CreateTesselObjForTree(mRootID);
			}
			this.Close();
		}

        /// <summary>
        /// Focus starts on the level box, whose Enter handler records the value used by
        /// dbNiveau_Leave.
        /// </summary>
        private void BeamCeilingDlg_Shown(object sender, EventArgs e)
        {
            dbNiveau.SelectAll();
            dbNiveau.Focus();
        }

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeamCeilingDlg));
            this.tabCtrlParams = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX21 = new DevComponents.DotNetBar.LabelX();
            this.dbNiveau = new DoubleEdit.DoubleBox();
            this.tabItemGenerell = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.tbMaterial = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.pictureBoxMat = new System.Windows.Forms.PictureBox();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.btnMaterial = new DevComponents.DotNetBar.ButtonX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbThick = new DoubleEdit.DoubleBox();
            this.cbLayerTypes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.dbOffsetFront = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbOffsetBack = new DoubleEdit.DoubleBox();
            this.dbOffsetLeft = new DoubleEdit.DoubleBox();
            this.dbOffsetZ = new DoubleEdit.DoubleBox();
            this.dbOffsetRight = new DoubleEdit.DoubleBox();
            this.tabItemLayerParams = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
            this.chbAutoPartition = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbEndTimber = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbStartTimber = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnDeletePartition = new DevComponents.DotNetBar.ButtonX();
            this.btnPartitionManual = new DevComponents.DotNetBar.ButtonX();
            this.cbRefLayers = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.grpMeasurement = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbVariable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbFix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.grpPlacement = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbPlaceRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbPlaceMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbPlaceLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.lbMeasure = new DevComponents.DotNetBar.LabelX();
            this.dbMeasure1 = new DoubleEdit.DoubleBox();
            this.dbDeltaX = new DoubleEdit.DoubleBox();
            this.lbMeasure1 = new DevComponents.DotNetBar.LabelX();
            this.dbMeasure = new DoubleEdit.DoubleBox();
            this.dbAngle = new DoubleEdit.DoubleBox();
            this.tabItemPartitionParams = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.dbLength = new DoubleEdit.DoubleBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.dbHeight = new DoubleEdit.DoubleBox();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthRight = new DoubleEdit.DoubleBox();
            this.dbWidthLeft = new DoubleEdit.DoubleBox();
            this.dbWidthBack = new DoubleEdit.DoubleBox();
            this.dbWidthFront = new DoubleEdit.DoubleBox();
            this.tabItemTimberParams = new DevComponents.DotNetBar.TabItem(this.components);
            this.btnLoad = new DevComponents.DotNetBar.ButtonX();
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.cbNames = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tabStripLayers = new DevComponents.DotNetBar.TabStrip();
            this.tabItem4 = new DevComponents.DotNetBar.TabItem(this.components);
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.btnRemoveLayer = new DevComponents.DotNetBar.ButtonX();
            this.btnAddLayer = new DevComponents.DotNetBar.ButtonX();
            this.btnSaveAs = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrlParams)).BeginInit();
            this.tabCtrlParams.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMat)).BeginInit();
            this.tabControlPanel4.SuspendLayout();
            this.grpMeasurement.SuspendLayout();
            this.grpPlacement.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // tabCtrlParams
            this.tabCtrlParams.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabCtrlParams.CanReorderTabs = false;
            this.tabCtrlParams.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabCtrlParams.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabCtrlParams.Controls.Add(this.tabControlPanel1);
            this.tabCtrlParams.Controls.Add(this.tabControlPanel2);
            this.tabCtrlParams.Controls.Add(this.tabControlPanel4);
            this.tabCtrlParams.Controls.Add(this.tabControlPanel3);
            resources.ApplyResources(this.tabCtrlParams, "tabCtrlParams");
            this.tabCtrlParams.Name = "tabCtrlParams";
            this.tabCtrlParams.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabCtrlParams.SelectedTabIndex = 0;
            this.tabCtrlParams.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabCtrlParams.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabCtrlParams.Tabs.Add(this.tabItemGenerell);
            this.tabCtrlParams.Tabs.Add(this.tabItemLayerParams);
            this.tabCtrlParams.Tabs.Add(this.tabItemTimberParams);
            this.tabCtrlParams.Tabs.Add(this.tabItemPartitionParams);
            // tabControlPanel1
            this.tabControlPanel1.Controls.Add(this.labelX21);
            this.tabControlPanel1.Controls.Add(this.dbNiveau);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItemGenerell;
            // labelX21
            this.labelX21.BackColor = System.Drawing.Color.Transparent;
            this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX21, "labelX21");
            this.labelX21.Name = "labelX21";
            this.labelX21.TextAlignment = System.Drawing.StringAlignment.Center;
            // dbNiveau
            this.dbNiveau.decimalPlaces = 0;
            this.dbNiveau.dValue = 0D;
            resources.ApplyResources(this.dbNiveau, "dbNiveau");
            this.dbNiveau.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbNiveau.Name = "dbNiveau";
            this.dbNiveau.Enter += new System.EventHandler(this.doubleBox_Enter);
            // tabItemGenerell
            this.tabItemGenerell.AttachedControl = this.tabControlPanel1;
            this.tabItemGenerell.Name = "tabItemGenerell";
            resources.ApplyResources(this.tabItemGenerell, "tabItemGenerell");
            // tabControlPanel2
            this.tabControlPanel2.Controls.Add(this.tbMaterial);
            this.tabControlPanel2.Controls.Add(this.pictureBoxMat);
            this.tabControlPanel2.Controls.Add(this.labelX16);
            this.tabControlPanel2.Controls.Add(this.labelX5);
            this.tabControlPanel2.Controls.Add(this.btnMaterial);
            this.tabControlPanel2.Controls.Add(this.labelX4);
            this.tabControlPanel2.Controls.Add(this.labelX17);
            this.tabControlPanel2.Controls.Add(this.labelX1);
            this.tabControlPanel2.Controls.Add(this.labelX3);
            this.tabControlPanel2.Controls.Add(this.dbThick);
            this.tabControlPanel2.Controls.Add(this.cbLayerTypes);
            this.tabControlPanel2.Controls.Add(this.dbOffsetFront);
            this.tabControlPanel2.Controls.Add(this.labelX2);
            this.tabControlPanel2.Controls.Add(this.dbOffsetBack);
            this.tabControlPanel2.Controls.Add(this.dbOffsetLeft);
            this.tabControlPanel2.Controls.Add(this.dbOffsetZ);
            this.tabControlPanel2.Controls.Add(this.dbOffsetRight);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItemLayerParams;
            // tbMaterial
            this.tbMaterial.Border.Class = "TextBoxBorder";
            this.tbMaterial.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbMaterial, "tbMaterial");
            this.tbMaterial.Name = "tbMaterial";
            // pictureBoxMat
            this.pictureBoxMat.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxMat, "pictureBoxMat");
            this.pictureBoxMat.Name = "pictureBoxMat";
            this.pictureBoxMat.TabStop = false;
            // labelX16
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX16, "labelX16");
            this.labelX16.Name = "labelX16";
            this.labelX16.TextAlignment = System.Drawing.StringAlignment.Center;
            // labelX5
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // btnMaterial
            this.btnMaterial.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMaterial.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnMaterial, "btnMaterial");
            this.btnMaterial.Name = "btnMaterial";
            this.btnMaterial.Click += new System.EventHandler(this.btnMaterial_Click);
            // labelX4
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // labelX17
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX17, "labelX17");
            this.labelX17.Name = "labelX17";
            // labelX1
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // labelX3
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // dbThick
            this.dbThick.decimalPlaces = 0;
            this.dbThick.dValue = 0D;
            resources.ApplyResources(this.dbThick, "dbThick");
            this.dbThick.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbThick.Name = "dbThick";
            this.dbThick.Enter += new System.EventHandler(this.doubleBox_Enter);
            // cbLayerTypes
            this.cbLayerTypes.DisplayMember = "Text";
            this.cbLayerTypes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.cbLayerTypes, "cbLayerTypes");
            this.cbLayerTypes.Name = "cbLayerTypes";
            // dbOffsetFront
            this.dbOffsetFront.decimalPlaces = 0;
            this.dbOffsetFront.dValue = 0D;
            resources.ApplyResources(this.dbOffsetFront, "dbOffsetFront");
            this.dbOffsetFront.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbOffsetFront.Name = "dbOffsetFront";
            this.dbOffsetFront.Enter += new System.EventHandler(this.doubleBox_Enter);
            // labelX2
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // dbOffsetBack
            this.dbOffsetBack.decimalPlaces = 0;
            this.dbOffsetBack.dValue = 0D;
            resources.ApplyResources(this.dbOffsetBack, "dbOffsetBack");
            this.dbOffsetBack.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbOffsetBack.Name = "dbOffsetBack";
            this.dbOffsetBack.Enter += new System.EventHandler(this.doubleBox_Enter);
            // dbOffsetLeft
            this.dbOffsetLeft.decimalPlaces = 0;
            this.dbOffsetLeft.dValue = 0D;
            resources.ApplyResources(this.dbOffsetLeft, "dbOffsetLeft");
            this.dbOffsetLeft.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbOffsetLeft.Name = "dbOffsetLeft";
            this.dbOffsetLeft.Enter += new System.EventHandler(this.doubleBox_Enter);
            // dbOffsetZ
            this.dbOffsetZ.decimalPlaces = 0;
            this.dbOffsetZ.dValue = 0D;
            resources.ApplyResources(this.dbOffsetZ, "dbOffsetZ");
            this.dbOffsetZ.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbOffsetZ.Name = "dbOffsetZ";
            this.dbOffsetZ.Enter += new System.EventHandler(this.doubleBox_Enter);
            // dbOffsetRight
            this.dbOffsetRight.decimalPlaces = 0;
            this.dbOffsetRight.dValue = 0D;
            resources.ApplyResources(this.dbOffsetRight, "dbOffsetRight");
            this.dbOffsetRight.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbOffsetRight.Name = "dbOffsetRight";
            this.dbOffsetRight.Enter += new System.EventHandler(this.doubleBox_Enter);
            // tabItemLayerParams
            this.tabItemLayerParams.AttachedControl = this.tabControlPanel2;
            this.tabItemLayerParams.Name = "tabItemLayerParams";
            resources.ApplyResources(this.tabItemLayerParams, "tabItemLayerParams");
            // tabControlPanel4
            this.tabControlPanel4.Controls.Add(this.chbAutoPartition);
            this.tabControlPanel4.Controls.Add(this.chbEndTimber);
            this.tabControlPanel4.Controls.Add(this.chbStartTimber);
            this.tabControlPanel4.Controls.Add(this.btnDeletePartition);
            this.tabControlPanel4.Controls.Add(this.btnPartitionManual);
            this.tabControlPanel4.Controls.Add(this.cbRefLayers);
            this.tabControlPanel4.Controls.Add(this.grpMeasurement);
            this.tabControlPanel4.Controls.Add(this.labelX9);
            this.tabControlPanel4.Controls.Add(this.grpPlacement);
            this.tabControlPanel4.Controls.Add(this.labelX6);
            this.tabControlPanel4.Controls.Add(this.labelX7);
            this.tabControlPanel4.Controls.Add(this.lbMeasure);
            this.tabControlPanel4.Controls.Add(this.dbMeasure1);
            this.tabControlPanel4.Controls.Add(this.dbDeltaX);
            this.tabControlPanel4.Controls.Add(this.lbMeasure1);
            this.tabControlPanel4.Controls.Add(this.dbMeasure);
            this.tabControlPanel4.Controls.Add(this.dbAngle);
            resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabItem = this.tabItemPartitionParams;
            // chbAutoPartition
            this.chbAutoPartition.BackColor = System.Drawing.Color.Transparent;
            this.chbAutoPartition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbAutoPartition, "chbAutoPartition");
            this.chbAutoPartition.Name = "chbAutoPartition";
            this.chbAutoPartition.CheckedChanged += new System.EventHandler(this.chbAutoPartition_CheckedChanged);
            // chbEndTimber
            this.chbEndTimber.BackColor = System.Drawing.Color.Transparent;
            this.chbEndTimber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbEndTimber, "chbEndTimber");
            this.chbEndTimber.Name = "chbEndTimber";
            // chbStartTimber
            this.chbStartTimber.BackColor = System.Drawing.Color.Transparent;
            this.chbStartTimber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbStartTimber, "chbStartTimber");
            this.chbStartTimber.Name = "chbStartTimber";
            // btnDeletePartition
            this.btnDeletePartition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDeletePartition.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnDeletePartition, "btnDeletePartition");
            this.btnDeletePartition.Name = "btnDeletePartition";
            this.btnDeletePartition.Click += new System.EventHandler(this.btnDeletePartition_Click);
            // btnPartitionManual
            this.btnPartitionManual.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPartitionManual.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnPartitionManual, "btnPartitionManual");
            this.btnPartitionManual.Name = "btnPartitionManual";
            this.btnPartitionManual.Click += new System.EventHandler(this.btnPartitionManual_Click);
            // cbRefLayers
            this.cbRefLayers.DisplayMember = "Text";
            this.cbRefLayers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbRefLayers.FormattingEnabled = true;
            resources.ApplyResources(this.cbRefLayers, "cbRefLayers");
            this.cbRefLayers.Name = "cbRefLayers";
            // grpMeasurement
            this.grpMeasurement.BackColor = System.Drawing.Color.Transparent;
            this.grpMeasurement.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpMeasurement.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpMeasurement.Controls.Add(this.chbVariable);
            this.grpMeasurement.Controls.Add(this.chbFix);
            resources.ApplyResources(this.grpMeasurement, "grpMeasurement");
            this.grpMeasurement.Name = "grpMeasurement";
            this.grpMeasurement.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMeasurement.Style.BackColorGradientAngle = 90;
            this.grpMeasurement.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMeasurement.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMeasurement.Style.BorderBottomWidth = 1;
            this.grpMeasurement.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMeasurement.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMeasurement.Style.BorderLeftWidth = 1;
            this.grpMeasurement.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMeasurement.Style.BorderRightWidth = 1;
            this.grpMeasurement.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMeasurement.Style.BorderTopWidth = 1;
            this.grpMeasurement.Style.CornerDiameter = 4;
            this.grpMeasurement.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpMeasurement.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpMeasurement.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMeasurement.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMeasurement.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMeasurement.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // chbVariable
            this.chbVariable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbVariable.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.chbVariable, "chbVariable");
            this.chbVariable.Name = "chbVariable";
            // chbFix
            this.chbFix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbFix.Checked = true;
            this.chbFix.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFix.CheckValue = "Y";
            this.chbFix.CheckValueIndeterminate = "";
            resources.ApplyResources(this.chbFix, "chbFix");
            this.chbFix.Name = "chbFix";
            this.chbFix.CheckedChanged += new System.EventHandler(this.chbFix_CheckedChanged);
            // labelX9
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            this.labelX9.TextAlignment = System.Drawing.StringAlignment.Center;
            // grpPlacement
            this.grpPlacement.BackColor = System.Drawing.Color.Transparent;
            this.grpPlacement.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPlacement.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPlacement.Controls.Add(this.chbPlaceRight);
            this.grpPlacement.Controls.Add(this.chbPlaceMiddle);
            this.grpPlacement.Controls.Add(this.chbPlaceLeft);
            resources.ApplyResources(this.grpPlacement, "grpPlacement");
            this.grpPlacement.Name = "grpPlacement";
            this.grpPlacement.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPlacement.Style.BackColorGradientAngle = 90;
            this.grpPlacement.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPlacement.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlacement.Style.BorderBottomWidth = 1;
            this.grpPlacement.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPlacement.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlacement.Style.BorderLeftWidth = 1;
            this.grpPlacement.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlacement.Style.BorderRightWidth = 1;
            this.grpPlacement.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPlacement.Style.BorderTopWidth = 1;
            this.grpPlacement.Style.CornerDiameter = 4;
            this.grpPlacement.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPlacement.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPlacement.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPlacement.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPlacement.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPlacement.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // chbPlaceRight
            this.chbPlaceRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPlaceRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.chbPlaceRight, "chbPlaceRight");
            this.chbPlaceRight.Name = "chbPlaceRight";
            // chbPlaceMiddle
            this.chbPlaceMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPlaceMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.chbPlaceMiddle, "chbPlaceMiddle");
            this.chbPlaceMiddle.Name = "chbPlaceMiddle";
            // chbPlaceLeft
            this.chbPlaceLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbPlaceLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chbPlaceLeft.Checked = true;
            this.chbPlaceLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbPlaceLeft.CheckValue = "Y";
            resources.ApplyResources(this.chbPlaceLeft, "chbPlaceLeft");
            this.chbPlaceLeft.Name = "chbPlaceLeft";
            // labelX6
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // labelX7
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // lbMeasure
            this.lbMeasure.BackColor = System.Drawing.Color.Transparent;
            this.lbMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbMeasure, "lbMeasure");
            this.lbMeasure.Name = "lbMeasure";
            // dbMeasure1
            this.dbMeasure1.decimalPlaces = 0;
            this.dbMeasure1.dValue = 0D;
            resources.ApplyResources(this.dbMeasure1, "dbMeasure1");
            this.dbMeasure1.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbMeasure1.Name = "dbMeasure1";
            this.dbMeasure1.Enter += new System.EventHandler(this.doubleBox_Enter);
            // dbDeltaX
            this.dbDeltaX.decimalPlaces = 0;
            this.dbDeltaX.dValue = 0D;
            resources.ApplyResources(this.dbDeltaX, "dbDeltaX");
            this.dbDeltaX.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbDeltaX.Name = "dbDeltaX";
            this.dbDeltaX.Enter += new System.EventHandler(this.doubleBox_Enter);
            // lbMeasure1
            this.lbMeasure1.BackColor = System.Drawing.Color.Transparent;
            this.lbMeasure1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbMeasure1, "lbMeasure1");
            this.lbMeasure1.Name = "lbMeasure1";
            // dbMeasure
            this.dbMeasure.decimalPlaces = 0;
            this.dbMeasure.dValue = 0D;
            resources.ApplyResources(this.dbMeasure, "dbMeasure");
            this.dbMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbMeasure.Name = "dbMeasure";
            this.dbMeasure.Enter += new System.EventHandler(this.doubleBox_Enter);
            // dbAngle
            this.dbAngle.decimalPlaces = 0;
            this.dbAngle.dValue = 0D;
            resources.ApplyResources(this.dbAngle, "dbAngle");
            this.dbAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.dbAngle.Name = "dbAngle";
            this.dbAngle.Enter += new System.EventHandler(this.doubleBox_Enter);
            // tabItemPartitionParams
            this.tabItemPartitionParams.AttachedControl = this.tabControlPanel4;
            this.tabItemPartitionParams.Name = "tabItemPartitionParams";
            resources.ApplyResources(this.tabItemPartitionParams, "tabItemPartitionParams");
            // tabControlPanel3
            this.tabControlPanel3.Controls.Add(this.groupPanel2);
            this.tabControlPanel3.Controls.Add(this.groupPanel1);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel3.Style.GradientAngle = 90;
            this.tabControlPanel3.TabItem = this.tabItemTimberParams;
            // groupPanel2
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.labelX12);
            this.groupPanel2.Controls.Add(this.dbWidth);
            this.groupPanel2.Controls.Add(this.labelX10);
            this.groupPanel2.Controls.Add(this.dbLength);
            this.groupPanel2.Controls.Add(this.labelX11);
            this.groupPanel2.Controls.Add(this.dbHeight);
            resources.ApplyResources(this.groupPanel2, "groupPanel2");
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // labelX12
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.Name = "labelX12";
            // dbWidth
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0D;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbWidth.Name = "dbWidth";
            this.dbWidth.Enter += new System.EventHandler(this.doubleBox_Enter);
            // labelX10
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.Name = "labelX10";
            // dbLength
            this.dbLength.decimalPlaces = 0;
            this.dbLength.dValue = 0D;
            resources.ApplyResources(this.dbLength, "dbLength");
            this.dbLength.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbLength.Name = "dbLength";
            this.dbLength.Enter += new System.EventHandler(this.doubleBox_Enter);
            // labelX11
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            // dbHeight
            this.dbHeight.decimalPlaces = 0;
            this.dbHeight.dValue = 0D;
            resources.ApplyResources(this.dbHeight, "dbHeight");
            this.dbHeight.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbHeight.Name = "dbHeight";
            this.dbHeight.ReadOnly = true;
            // groupPanel1
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX20);
            this.groupPanel1.Controls.Add(this.labelX19);
            this.groupPanel1.Controls.Add(this.labelX18);
            this.groupPanel1.Controls.Add(this.labelX14);
            this.groupPanel1.Controls.Add(this.labelX13);
            this.groupPanel1.Controls.Add(this.dbWidthRight);
            this.groupPanel1.Controls.Add(this.dbWidthLeft);
            this.groupPanel1.Controls.Add(this.dbWidthBack);
            this.groupPanel1.Controls.Add(this.dbWidthFront);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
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
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // labelX20
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX20, "labelX20");
            this.labelX20.Name = "labelX20";
            // labelX19
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX19, "labelX19");
            this.labelX19.Name = "labelX19";
            // labelX18
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX18, "labelX18");
            this.labelX18.Name = "labelX18";
            // labelX14
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.Name = "labelX14";
            // labelX13
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.Name = "labelX13";
            this.labelX13.TextAlignment = System.Drawing.StringAlignment.Center;
            // dbWidthRight
            this.dbWidthRight.decimalPlaces = 0;
            this.dbWidthRight.dValue = 0D;
            resources.ApplyResources(this.dbWidthRight, "dbWidthRight");
            this.dbWidthRight.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbWidthRight.Name = "dbWidthRight";
            this.dbWidthRight.Enter += new System.EventHandler(this.doubleBox_Enter);
            // dbWidthLeft
            this.dbWidthLeft.decimalPlaces = 0;
            this.dbWidthLeft.dValue = 0D;
            resources.ApplyResources(this.dbWidthLeft, "dbWidthLeft");
            this.dbWidthLeft.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbWidthLeft.Name = "dbWidthLeft";
            this.dbWidthLeft.Enter += new System.EventHandler(this.doubleBox_Enter);
            // dbWidthBack
            this.dbWidthBack.decimalPlaces = 0;
            this.dbWidthBack.dValue = 0D;
            resources.ApplyResources(this.dbWidthBack, "dbWidthBack");
            this.dbWidthBack.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbWidthBack.Name = "dbWidthBack";
            this.dbWidthBack.Enter += new System.EventHandler(this.doubleBox_Enter);
            // dbWidthFront
            this.dbWidthFront.decimalPlaces = 0;
            this.dbWidthFront.dValue = 0D;
            resources.ApplyResources(this.dbWidthFront, "dbWidthFront");
            this.dbWidthFront.MeasureTyp = DoubleEdit.eMeasureTyp.TypelessNumber;
            this.dbWidthFront.Name = "dbWidthFront";
            this.dbWidthFront.Enter += new System.EventHandler(this.doubleBox_Enter);
            // tabItemTimberParams
            this.tabItemTimberParams.AttachedControl = this.tabControlPanel3;
            this.tabItemTimberParams.Name = "tabItemTimberParams";
            resources.ApplyResources(this.tabItemTimberParams, "tabItemTimberParams");
            // btnLoad
            this.btnLoad.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLoad.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // btnSave
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // cbNames
            this.cbNames.DisplayMember = "Text";
            this.cbNames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbNames.FormattingEnabled = true;
            resources.ApplyResources(this.cbNames, "cbNames");
            this.cbNames.Name = "cbNames";
            this.cbNames.Sorted = true;
            // tabStripLayers
            this.tabStripLayers.AutoSelectAttachedControl = true;
            this.tabStripLayers.CanReorderTabs = false;
            this.tabStripLayers.CloseButtonVisible = true;
            this.tabStripLayers.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.tabStripLayers, "tabStripLayers");
            this.tabStripLayers.Name = "tabStripLayers";
            this.tabStripLayers.SelectedTab = this.tabItem4;
            this.tabStripLayers.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStripLayers.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabStripLayers.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStripLayers.Tabs.Add(this.tabItem4);
            // tabItem4
            this.tabItem4.LightBorderColor = System.Drawing.Color.White;
            this.tabItem4.Name = "tabItem4";
            resources.ApplyResources(this.tabItem4, "tabItem4");
            // btnOK
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnCancel
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // panelEx1
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.btnLoad);
            this.panelEx1.Controls.Add(this.btnDelete);
            this.panelEx1.Controls.Add(this.btnRemoveLayer);
            this.panelEx1.Controls.Add(this.btnAddLayer);
            this.panelEx1.Controls.Add(this.btnSaveAs);
            this.panelEx1.Controls.Add(this.btnSave);
            this.panelEx1.Controls.Add(this.cbNames);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // btnDelete
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // btnRemoveLayer
            this.btnRemoveLayer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveLayer.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnRemoveLayer, "btnRemoveLayer");
            this.btnRemoveLayer.Name = "btnRemoveLayer";
            this.btnRemoveLayer.Click += new System.EventHandler(this.btnRemoveLayer_Click);
            // btnAddLayer
            this.btnAddLayer.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddLayer.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnAddLayer, "btnAddLayer");
            this.btnAddLayer.Name = "btnAddLayer";
            this.btnAddLayer.Click += new System.EventHandler(this.btnAddLayer_Click);
            // btnSaveAs
            this.btnSaveAs.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSaveAs.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // BeamCeilingDlg
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabStripLayers);
            this.Controls.Add(this.tabCtrlParams);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeamCeilingDlg";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BeamCeilingDlg_FormClosed);
            this.Shown += new System.EventHandler(this.BeamCeilingDlg_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrlParams)).EndInit();
            this.tabCtrlParams.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMat)).EndInit();
            this.tabControlPanel4.ResumeLayout(false);
            this.tabControlPanel4.PerformLayout();
            this.grpMeasurement.ResumeLayout(false);
            this.grpPlacement.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
