/*
 * Holds the state of one open project, built around an NCTreeStructW node tree, and the operations
 * that read or rewrite that tree. Static callbacks are registered with the roof library. They open
 * WinForms dialogs and pass the chosen values back through ref parameters or the
 * SetCallBackStrings and SetMaterialCallBackString setters. Instance members find or create the
 * fixed top-level nodes for building, views and layers; create and delete storeys, building
 * sections and layers; track the current storey, building section and layer IDs; and fill the
 * toolbar combo boxes from a child view's visibility collections. Most tree access works through
 * the tree's current node, so a method first makes a node current and callers should not rely on
 * which node is left current afterwards. Loading and saving carry a few settings as root
 * attributes, and static helpers format lengths, areas and angles for display.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using MCppRoof;
using BeaverDll.Sounds;
using Beaver.Undo;

using Beaver.Common;
using Beaver.Common.Partialtree;
using Beaver.Common.Roof;
using Beaver.Forms;
using Beaver.Forms.Roof;
using Beaver.Forms.Defaults;

using BeaverDll.View3D;

using Beaver.Intern;
using MaterialDlg;

namespace Beaver
{
	public class ProjectData : RoofAss5
	{
        #region Diverse Aufrufe des VisRoofAssDLL

        /// <summary>
        /// Registers every static callback handler with the roof library in one go. Each delegate
        /// is stored in a static field before it is passed on. A delegate handed over only as a
        /// temporary would become unreachable and could be garbage-collected while still
        /// registered. Any exception is logged, so registration can stop partway without the caller
        /// being told.
        /// </summary>
        public static void InitTheBattenCallBackComplete()
        {
            try
            {
                s_BattCallBackDelegate = new BattenCallBackDelegate(ProjectData.BattenCallBack);
                SetBattenCallBack(s_BattCallBackDelegate);
                s_RoofLayerCallBackDelegate = new RoofLayerCallBackDelegate(ProjectData.RoofLayerCallBack);
                SetRoofLayerCallBack(s_RoofLayerCallBackDelegate);
                s_SounderCallBackDelegate = new SounderCallBackDelegate(ProjectData.SounderCallBack);
                SetSounderCallBack(s_SounderCallBackDelegate);
                s_MaterialCallBackDelegate = new MaterialCallBackDelegate(ProjectData.MaterialCallBack);
                SetMaterialCallBack(s_MaterialCallBackDelegate);
                s_ProfilCallBackDelegate = new ProfilCallBackDelegate(ProjectData.ProfilCallBack);
                SetProfilCallBack(s_ProfilCallBackDelegate);

                // These two handlers are assigned by method-group conversion rather than an
                // explicit new. The resulting delegate objects are still kept in fields for the
                // same reachability reason.
                s_RoofPartialCallBack = ProjectData.RoofPartialCallBack;
                SetRoofPartialCallBack(s_RoofPartialCallBack);

                s_RoofProfileStartCallBack = ProjectData.RoofProfileStartCallBack;
                SetStartRoofProfileCallBack(s_RoofProfileStartCallBack);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Static delegate fields that keep the registered callbacks reachable for as long as they
        /// are registered. They are cleared again by ReleaseTheBattenCallBackComplete.
        /// </summary>
        static private BattenCallBackDelegate s_BattCallBackDelegate = null;
        static private RoofLayerCallBackDelegate s_RoofLayerCallBackDelegate = null;
        static private SounderCallBackDelegate s_SounderCallBackDelegate = null;
        /// <summary>
        /// Internal rather than private. This file neither assigns nor releases it.
        /// </summary>
        static internal WallCallBackDelegate s_WallCallBackDelegate = null;
        static private MaterialCallBackDelegate s_MaterialCallBackDelegate = null;
        static private ProfilCallBackDelegate s_ProfilCallBackDelegate = null;
        static private RoofPartialCallBackDelegate s_RoofPartialCallBack = null;
        static private RoofProfileStartCallBackDelegate s_RoofProfileStartCallBack = null;

        /// <summary>
        /// Drops the references to the registered delegates so they can be collected. Call it only
        /// once the library will no longer invoke those callbacks, because the library still holds
        /// the function pointers.
        /// </summary>
        public static void ReleaseTheBattenCallBackComplete()
        {
            s_BattCallBackDelegate = null;
            s_RoofLayerCallBackDelegate = null;
            s_SounderCallBackDelegate = null;
            s_MaterialCallBackDelegate = null;
            s_ProfilCallBackDelegate = null;
            s_RoofPartialCallBack = null;
            s_RoofProfileStartCallBack = null;
        }

        /// <summary>
        /// Batten CallBack.
        /// </summary>
        /// <param name="eavesDis"></param>
        /// <param name="battDis"></param>
        /// <param name="lastBattDis"></param>
        /// <param name="ridgeBattDis"></param>
        /// <param name="tileWidth"></param>
        /// <param name="vergeLeft"></param>
        /// <param name="vergeRight"></param>
        /// <param name="tileName"></param>
        /// <returns></returns>
        internal static bool BattenCallBack(ref double eavesDis, ref double battDis, ref double lastBattDis, ref double ridgeBattDis, ref double tileWidth, ref double vergeLeft, ref double vergeRight, [MarshalAs(UnmanagedType.LPTStr)] string tileName)
        {
            // Opens the roof tile definition dialog for tileName. On OK it copies the chosen
            // tile's spacing values into the ref parameters and passes "parentName/name", the
            // material and the absolute index back through SetCallBackStrings. Cancel or an
            // exception returns false. OK with no tile selected returns true and leaves every ref
            // value as it came in.
            try
            {
                using (MaterialDlg.RoofTileDefinitionDlg dlg = new MaterialDlg.RoofTileDefinitionDlg(false, null, tileName))
                {
                    // Hooks the dialog's picture event to the view manager's material preview so
                    // the preview follows the dialog's selection while it is open.
                    dlg.SetMaterialPicture += new MaterialDlg.SetMaterialPictureHandler(ViewManager.RefreshMaterialPreview);
                    dlg.ShowDialog();
                    if (dlg.DialogResult == DialogResult.Cancel)
                        return false;

                    if (dlg.RoofTile != null)
                    {
                        eavesDis = dlg.RoofTile.eaves;
                        battDis = dlg.RoofTile.dis;
                        lastBattDis = dlg.RoofTile.lastDis;
                        ridgeBattDis = dlg.RoofTile.ridge;
                        tileWidth = dlg.RoofTile.width;
                        vergeLeft = dlg.RoofTile.vergeLeft;
                        vergeRight = dlg.RoofTile.vergeRight;
                        // The tile is identified to the library as parent and name joined by a
                        // slash, for example "Group/Tile". The material and AbsIdx go along as
                        // separate values.
                        SetCallBackStrings(dlg.RoofTile.parentName + "/" + dlg.RoofTile.name, dlg.RoofTile.material, dlg.RoofTile.AbsIdx);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        internal static bool RoofProfileStartCallBack(IntPtr ptr, [MarshalAs(UnmanagedType.LPTStr)] string xmlString, int typ)
        {
            try
            {
                // Parses the roof profile XML with the caller's typ still unchanged. Only
                // afterwards is a typ of -1 turned into 0 for the catalog dialog.
                RoofStyleW style = new RoofStyleW();
                style.ReadFromXmlString(xmlString, typ);
                if (typ == -1)
                    typ = 0;
                Beaver.Forms.Roof.RoofProfileCatalogDlg roofProfileCatalogDlg = new Beaver.Forms.Roof.RoofProfileCatalogDlg(null, style, typ);
                roofProfileCatalogDlg.ShowDialog();
                // The profile pointer is handed back only when the user confirmed with OK, chose
                // not to save the style, and a current roof partial exists. Every other path ends
                // in false.
                if (roofProfileCatalogDlg.DialogResult == DialogResult.OK && roofProfileCatalogDlg.saveRoofStyle == false)
                {
                    if (roofProfileCatalogDlg.aktRoofPartial != null)
                    {
                        ProjectData.SetRoofProfileCallBackPtr(roofProfileCatalogDlg.aktRoofPartial.GetStyleDataPtr());
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        #endregion
		#region Callback-Member

		/// <summary>
		/// RooflayerCallBack
		/// </summary>
		/// <param name="FrontThick"></param>
		/// <param name="FrontSpacing"></param>
		/// <param name="BoardWidth"></param>
		/// <param name="RoughThick"></param>
		/// <param name="RoughSpacing"></param>
		/// <param name="InsulationThick"></param>
		/// <param name="InsulationSpacing"></param>
		/// <param name="CounterThick"></param>
		/// <param name="CounterSpacing"></param>
		/// <param name="CoveringThick"></param>
		/// <param name="SightRoofCladdingWidth"></param>
		/// <param name="SightRoofCladdingThick"></param>
		/// <param name="SubBattenWidth"></param>
		/// <param name="RidgeWidth"></param>
		/// <param name="RidgeHeight"></param>
		/// <returns></returns>
		internal static bool RoofLayerCallBack(ref double FrontThick, ref double FrontSpacing, ref double BoardWidth,
			ref double RoughThick, ref double RoughSpacing, ref double InsulationThick,
			ref double InsulationSpacing, ref double CounterThick, ref double CounterSpacing,
			ref double CoveringThick, ref double SightRoofCladdingWidth, ref double SightRoofCladdingThick,
			ref double SubBattenWidth, ref double RidgeWidth, ref double RidgeHeight)
		{
			// Shows the roof layer dialog and writes the chosen layer thicknesses and spacings
			// into the ref parameters. Cancel returns false. On OK the construction name, ridge
			// type and absolute index go back through SetCallBackStrings.
			try
			{
                using (RoofLayer dlg = new RoofLayer(false))
                {
                    dlg.ShowDialog();
                    RoofLayerAttributes roofLayerAtt = dlg.RoofLayerAttribute;
                    // DialogResult is checked after the attribute object has been read. On Cancel
                    // nothing is written and the ref values keep what the caller passed.
                    if (dlg.DialogResult == DialogResult.Cancel)
                        return false;

                    if (roofLayerAtt != null)
                    {
                        // A layer that should not be created is signalled by negating its
                        // thickness. A front thickness of 2.4 with CreateSight false goes out as
                        // -2.4. The same applies to the rough and insulation layers.
                        FrontThick = roofLayerAtt.FrontThick;
                        if (roofLayerAtt.CreateSight == false)
                            FrontThick = -FrontThick;
                        FrontSpacing = roofLayerAtt.FrontSpacing;
                        BoardWidth = roofLayerAtt.BoardWidth;
                        RoughThick = roofLayerAtt.RoughThick;
                        if (roofLayerAtt.CreateRough == false)
                            RoughThick = -RoughThick;
                        RoughSpacing = roofLayerAtt.RoughSpacing;
                        InsulationThick = roofLayerAtt.InsulationThick;
                        if (roofLayerAtt.CreateIsolation == false)
                            InsulationThick = -InsulationThick;
                        InsulationSpacing = roofLayerAtt.InsulationSpacing;
                        CounterThick = roofLayerAtt.CounterThick;
                        CounterSpacing = roofLayerAtt.CounterSpacing;
                        CoveringThick = roofLayerAtt.CoveringThick;
                        SightRoofCladdingWidth = roofLayerAtt.SightRoofBoardWidth;
                        SubBattenWidth = roofLayerAtt.SubBattenWidth;
                        // The group name followed by a slash becomes the prefix of the
                        // construction name sent through SetCallBackStrings, for example "Group/"
                        // plus roofConstName.
                        string roofConstName = roofLayerAtt.group + "/";
                        RidgeWidth = roofLayerAtt.RidgeWidth;
                        RidgeHeight = roofLayerAtt.RidgeHeight;

                        // teile den virtuellen Rueckgabe parametern noch den Ridge Name und idx ist /= 210 -> VisRoofAss
                        SetCallBackStrings(roofConstName + roofLayerAtt.roofConstName, roofLayerAtt.RidgeTyp, roofLayerAtt.absIdx);
                    }
                }
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

        /// <summary>
        /// Profil Callback
        /// </summary>
        /// <param name="timberWidth"></param>
        /// <param name="timberHeight"></param>
        /// <param name="profilString"></param>
        /// <returns></returns>
        internal static bool ProfilCallBack(double timberWidth, double timberHeight, [MarshalAs(UnmanagedType.LPTStr)] string profilString)
        {
            // Opens the purlin head profile dialog, seeded with the timber cross-section and the
            // existing profile string. Unless the dialog was cancelled, the dialog's value string
            // goes back through SetMaterialCallBackString and the method returns true.
            try
            {
                using (Forms.PurlinHeadProfileDlg dlg = new Beaver.Forms.PurlinHeadProfileDlg(timberWidth, timberHeight, profilString))
                {
                    dlg.ShowDialog();
                    if (dlg.canceled == false)
                    {
                        SetMaterialCallBackString(dlg.GetValueString());
                        return true;
                    }
                }
            }       
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

		/// <summary>
		/// SounderCallBack
		/// </summary>
		/// <param name="sound"></param>
		/// <returns></returns>
		internal static bool SounderCallBack(int sound)
		{
			// Forwards the library's sound-code query to SoundControl. The int is narrowed to
			// Int16, so only codes in the Int16 range map as expected.
			try
			{
				return SoundControl.s_IsSoundListed((Int16)sound);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return false;
		}

		/// <summary>
		/// Material Callback
		/// </summary>
		/// <param name="material"> Materialstring </param>
		/// <returns></returns>
        internal static bool MaterialCallBack([MarshalAs(UnmanagedType.LPTStr)]string material)
		{
			// Shows the material dialog for the given material string and passes the short
			// material name back to the library. A null or empty string is first replaced with the
			// default material that MaterialDefaults returns for machine 10008.
			try
			{
                if (material == null || material.Length == 0)
                    material = new MaterialDefaults().GetMatStringByMachine(10008);
                using (ShowMaterialDlg dlg = new ShowMaterialDlg())
                {
                    dlg.materialName = material;
                    dlg.ShowDialog();
                    if (dlg.DialogResult == DialogResult.Cancel)
                        return false;
                    // Only the dialog's short name is returned, not the full material string that
                    // was passed in.
                    SetMaterialCallBackString(dlg.msMatNameKurz);
                }

                return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

        /// <summary>
        /// Wraps the native roof partial pointer in RoofPartialBaseW and shows it modally in the 3D
        /// section view. It reports true whenever the dialog could be shown.
        /// </summary>
        internal static bool RoofPartialCallBack(IntPtr roofPartial)
        {
            try
            {
                RoofSection3DView dlg = new RoofSection3DView(new RoofPartialBaseW(roofPartial));
                dlg.ShowDialog();
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
        #endregion

		#region Attribute-Elemente
		/// <summary>
		/// The current storey, building section and layer start at -1 until a tree is loaded or a
		/// node is created. Most tree operations below act relative to these IDs.
		/// </summary>
		public int CurrentBuildSectionID = -1;
		public int CurrentStoreyID = -1;
		public int CurrentLayer = -1;
		/// <summary>
		/// The three "all visible" flags are set by SetVisibility and overwritten from the active
		/// child in GetCurrentProjectIDs.
		/// </summary>
		public bool AllStoreysVisible = true;
		public bool AllBuildSectionsVisible = true;
		public bool AllLayersVisible = true;

		public Color AuxLineColor = Color.Black;
		public Color GridColor = Color.Black;
		public Color SectionalDrawingSymColor = Color.SpringGreen;
		/// <summary>
		/// Path of the last successfully loaded or saved file. projectName and the title block
		/// values derive from it.
		/// </summary>
		public string mFileName = "";

		public BeaverDll.Common.intCollection mVisibleBuildSections; // gehört zum Maximising einer Storey

		// Zoom, Pan und Display
		public string mViewSettings;
		/// <summary>
		/// Serialized visibility strings produced by SaveViewSettingsToTree. Their format is
		/// described there.
		/// </summary>
		public string mLayerSettings;
		public NCTreeStructW NcTree;

		public BeaverDll.View3D.D3DSolidModel D3DModelCache;

		// Undo und Redo
		public Undo.UndoObjCollection UndoList;
		public Undo.UndoObjCollection RedoList;

		/// <summary>
		/// The undo and redo stacks, created only by the constructor that takes a parent.
		/// </summary>
		public Beaver.Common.Partialtree.PartNcTreeCollection BuildSections;

		public BeaverDll.Common.DisplayFilter mFilter;
		public bool mStorey;
		public bool mBuildingSection;

		private PrintManager mPrintManager;

		public Beaver.Common.DefaultValues defaultValues;
		public DefaultDormersValues defaultDormersValues;

		public BeaverDll.Common.MaterialDefaults mMatDefs;

		public LegendeSettings mLegendeSettings = new LegendeSettings();
        public LegendeSettingsTextArea mLegendSettingsTextArea = new Beaver.Forms.LegendeSettingsTextArea();

		public BlockingInfo mBlockingInfo;
		public List<int> mGenLevels;
		#endregion

		#region Constructor
		private MDIParent mParent; // Needed for TreeManipulation

        /// <summary>
        /// Builds the project state for an MDI parent. It creates an empty tree, model cache, undo
        /// and redo lists, and blocking info. The parent's shared norm-style material defaults are
        /// replaced with a fresh instance, and this object keeps the same reference, so both see
        /// later changes. The legend settings are loaded from their stored form. The final three
        /// calls make sure the building, views and layers nodes exist in the new tree.
        /// </summary>
        public ProjectData(MDIParent parent)
		{
			mParent = parent;

			// Tree intialisieren und 
			NcTree = new NCTreeStructW(true);
			D3DModelCache = new BeaverDll.View3D.D3DSolidModel();
			UndoList = new Beaver.Undo.UndoObjCollection();
			RedoList = new Beaver.Undo.UndoObjCollection();
			mBlockingInfo = new Beaver.Common.BlockingInfo(mParent);


			mParent.comData.mNormStyles.mMatDefs = new BeaverDll.Common.MaterialDefaults();
			mMatDefs = mParent.comData.mNormStyles.mMatDefs;

            mLegendeSettings = LegendeSettings.Deserialize();
            mLegendSettingsTextArea = LegendeSettingsTextArea.Deserialize();
			GoToBuilding();
			GoToViews();
			GoToLayers();
		}
        /// <summary>
        /// Tree-only constructor. mParent, the model cache, the undo and redo lists, mBlockingInfo
        /// and the material defaults stay unset, so only members that touch nothing but NcTree are
        /// usable on such an instance.
        /// </summary>
        public ProjectData()
        {
            // Tree intialisieren und 
            NcTree = new NCTreeStructW(true);
            GoToBuilding();
            GoToViews();
            GoToLayers();
        }
		/// <summary>
		/// Loads the display filter from XmlFiles\DisplayFilter.xml under the standard path. Any
		/// failure, such as a missing file or bad XML, falls back to an empty DisplayFilter. The
		/// finally block then adds filter (2, 83013) whether or not loading succeeded, and closes
		/// the stream if it was opened.
		/// </summary>
		public void LoadDisplayFilter()
		{
			XmlSerializer serializer;
			System.IO.FileStream myFileStream = null;
			try
			{
				serializer = new XmlSerializer(typeof(DisplayFilter));
				myFileStream =
					new System.IO.FileStream(BeaverDll.Common.Globals.mStandardPath + "XmlFiles\\DisplayFilter.xml", System.IO.FileMode.Open);
				mFilter = (DisplayFilter)serializer.Deserialize(myFileStream);
			}
			catch (Exception)
			{
				mFilter = new DisplayFilter();
			}
			finally
			{
				mFilter.AddFilter(2, 83013); // MonteBeaver erstmal auf Off

				if (myFileStream != null)
					myFileStream.Close();
			}
		}
		#endregion

		#region Get
		public BeaverDll.Common.MaterialDefaults MatDefs
		{
			get
			{
				return mMatDefs;
			}
		}

		public BeaverRes.StringManager StrMan
		{
			get
			{
				return mParent.StrMan;
			}
		}
		#endregion

		#region Anpassung des Trees (für DLL Änderung notwendig

		public bool GetShowInvisibleBuildSections()
		{
			// Reads the ShowInvisibleBuildSections flag from the current storey node. It is false
			// when that storey cannot be made current.
			return NcTree.NODE_SetAsCurrent(CurrentStoreyID) == true ? TreeCNC.GetAttributeBool(NcTree, "ShowInvisibleBuildSections") : false;
		}

		///<summary>Fügt dem Firsttimber, Rafter, Verge, Hip, Valley, Hanging, Kneetimber Manuell hinzu, fall der Parent Ast eine Manuell Zusatzinformation hat.
		/// </summary>
		/// <param name="NewNodeId"></param>
		public void RoofNumbersAutoCut(int NewNodeId)
		{
			// Marks a newly inserted roof node as manual in up to three ways. A node with machine
			// 10008 gets attribute "Manu"="1". A node whose machine is in the roof-timber filter
			// is moved under its roof's manual-timbers node. The chimney and roof-light check then
			// runs as well. It stops early if the node cannot be made current or the filter comes
			// back empty.
			try
			{
				// 1. Vor Ab und Kappung sind manuell markiert
				if (mParent.NcTree.NODE_SetAsCurrent(NewNodeId) == false) return;
				int newMachine = mParent.NcTree.NODE_GetMachineNumber();
				// Manuell fürs NewNodeId machen

				if (newMachine == 10008)
				{
					mParent.NcTree.NODE_AttribSet("Manu", "1", false);
				}

				// 2. Dachtimber fürs Neue Element machen oder kein Ergebnis, dann RoofLigths Manuell
				intCollection coll = TreeCNC_Roof.MakeRoofTimbersFilterINT(true);
				// Got Nothing
				if (coll.Count < 1) return;
				// The loop does not break on a match, so a machine number listed twice in the
				// filter would call SetParentRoofstructureManuell twice. That second call returns
				// early once the node already sits under a manual-timbers node.
				foreach (intObj o in coll)
				{
					if (newMachine == o.mVal)
					{
						SetParentRoofstructureManuell(NewNodeId);
					}
				}
				this.ChimneyRoofLightNumbersAutoCut(NewNodeId);


			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Handles nodes below a parent whose machine number is 80013 or 80206. Nodes in the
		/// chimney-timber filter get the manual roof-style attribute. If the found parent is itself
		/// an 80206 node and not already inside a 83000 manual-timbers node, that parent is moved
		/// into the manual-timbers node. Nothing happens when no such parent exists.
		/// </summary>
		public void ChimneyRoofLightNumbersAutoCut(int NewNodeId)
		{
			try
			{
				// 1. Vor Ab und Kappung sind manuell markiert
				if (mParent.NcTree.NODE_SetAsCurrent(NewNodeId) == false) return;
				int newMachine = mParent.NcTree.NODE_GetMachineNumber();

				longArrayW f = new longArrayW();
				f.Add(80013);
				f.Add(80206);

				// 2. Dachtimber fürs Neue Element machen oder kein Ergebnis, dann RoofLigths Manuell
				intCollection coll = TreeCNC_Roof.MakeChimneyTimbersFilter();
				// FindParent gets the filter of two machine numbers built just above and yields -1
				// when no ancestor matches. Everything below depends on oldLID being found.
				int oldLID = TreeCNC.FindParent(mParent.NcTree, NewNodeId, f);

				if (oldLID > -1)
				{
					foreach (intObj o in coll)
					{
						if (newMachine == o.mVal)
						{
							SetComponentAttributManuell(mParent.NcTree, NewNodeId);
						}
					}

					if (mParent.NcTree.NODE_SetAsCurrent(oldLID) && mParent.NcTree.NODE_GetMachineNumber() == 80206)
					{
						// An 80206 parent that already lies inside an 83000 node is left alone, so
						// it is not moved a second time.
						if (TreeCNC.FindParent(mParent.NcTree, oldLID, 83000) > -1)
						{
							// DormerStructureManuell nicht machen
							return;
						}
						SetParentRoofstructureManuell(oldLID);
					}


				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Setzt eine Component, z.B. Rafter ein Manuell Attribut
		/// </summary>
		/// <param name="tree"></param>
		/// <param name="CompoID"></param>
		public bool SetComponentAttributManuell(NCTreeStructW tree, int CompoID)
		{
			// Sets the roof-style manual attribute to "True" on CompoID in the given tree. It
			// returns the result of the attribute call, or false when the node is missing or an
			// exception is logged.
			try
			{
				if (tree.NODE_SetAsCurrent(CompoID))
				{
					if (tree.NODE_SetAsCurrent(CompoID))
					{
						return tree.NODE_AttribSet(SetString.mRoofStyleManuell, true.ToString(), false);
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
				return false;
			}
		}

		/// <summary>
		/// Setzt die Dachnummer eines manuellen Dachelementes auf manuell
		/// </summary>
		/// <param name="NewNodeId"></param>
		public void SetParentRoofstructureManuell(int NewNodeId)
		{
			// Moves NewNodeId under the "ManuellTimbers" node (machine 83000) of its nearest 80004
			// ancestor, creating that node if it is absent. A helper node "HelpNodeMove" (machine
			// 111111) is inserted in between. Its matrix is the old parent's matrix multiplied by
			// the inverse of the manual node's matrix, so the moved node keeps its position. The
			// old parent ID is stored in "ParEdgeID" so the node can be attached back later.
			try
			{
				// Hinzufügen / Anlegen helpRoofManuell fürHelpElemente

				NcTree.NODE_FindParent(NewNodeId, 80101, 80102);

				// Both machine-range bounds are 80004, so this finds the nearest ancestor with
				// exactly that machine number. The method stops if none can be made current.
				int FirstSAId = NcTree.NODE_FindParent(NewNodeId, 80004, 80004);

				if (!NcTree.NODE_SetAsCurrent(FirstSAId)) return;

				// Find Manuell Id
				MCppLink.longArrayW helpIDS = NcTree.BOUGH_GetTreeIDArray(FirstSAId, 83000, 83000);
				int NewID = -1;
				if (helpIDS == null || helpIDS.Count < 1)
				{
					// First use: the manual-timbers node is created as a logical client of the
					// current 80004 node, and then its machine number is set.
					NewID = NcTree.NODE_CreateLogicalClient("ManuellTimbers");
					if (!NcTree.NODE_SetAsCurrent(NewID)) return;
					NcTree.NODE_SetMachineNumber(83000);
				}
				else
				{
					NewID = helpIDS.ItemVal(0);
					// Wenn das Element schon drin ist
					if (TreeCNC.FindParent(NcTree, NewNodeId, 83000) != -1) return;
				}
				// Neues Element an Manuells hängen
				if (!NcTree.NODE_SetCurrent(NewNodeId)) return;
				// After SetCurrent(NewNodeId), NODE_GetParentID() returns the node's present
				// parent. Composing that parent's matrix with the inverse of the manual node's
				// matrix makes manual node × helper equal the old parent placement.
				Matrix43W CorMatrix = BeaverDll.Common.Matrix43.Multiply(
					NcTree.NODE_GetMatrix(NcTree.NODE_GetParentID()),
					BeaverDll.Common.Matrix43.InvertW(NcTree.NODE_GetMatrix(NewID)));

				int Move = NcTree.NODE_CreateLogicalClient(NewID, "HelpNodeMove", CorMatrix);
				if (!NcTree.NODE_SetCurrent(Move)) return;
				NcTree.NODE_SetMachineNumber(111111);

				// WiederAnhängen für korrekten Transport
				NcTree.NODE_AttribSet("ParEdgeID", NcTree.NODE_GetParentID(NewNodeId, 1).ToString(), false);

				// The move comes last, after ParEdgeID has been recorded from the node's original
				// parent.
				NcTree.BOUGH_MoveLogical(Move, NewNodeId, true);
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}
		#endregion
		/// <summary>
		/// Legt alle Dachtimber There <=> Root fest, fall ein Roof nicht alle manuell hat
		/// Aufruf in der Roof Konstruction
		/// </summary>
		/// <param name="BuildSecId"></param>
		/// <param name="NcTree"></param>
		public static void RemoveParentRoofstructureManuell(int BuildSecId, NCTreeStructW NcTree)
		{
			// Clears the roof-structure manual flag on every roof-style node (80101–80102) that
			// BuildSecId's bough search returns. Nodes without the flag are not written. An empty
			// or null result does nothing.
			try
			{
				MCppLink.longArrayW parentIds = NcTree.BOUGH_GetTreeIDArray(BuildSecId, 80101, 80102);

				if (parentIds == null || parentIds.Count < 1) return;
				for (int i = 0; i < parentIds.Count; i++)
				{
					if (NcTree.NODE_SetAsCurrent(parentIds.ItemVal(i)))
					{
						if (TreeCNC.GetAttributeBool(NcTree, SetString.mRoofstuctureManuell))
						{
							NcTree.NODE_AttribSet(SetString.mRoofstuctureManuell, false.ToString(), false);
						}
					}
				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}

		}

		public bool GetParentRoofstructureManuell(int NewNodeId)
		{

			// Reports true as soon as any roof-style node (80101–80102) returned for NewNodeId
			// carries the roof-structure manual flag, and false otherwise. parentIds is used
			// without a null check.
			MCppLink.longArrayW parentIds = NcTree.BOUGH_GetTreeIDArray(NewNodeId, 80101, 80102);
			for (int i = 0; i < parentIds.Count; i++)
			{
				if (NcTree.NODE_SetAsCurrent(parentIds.ItemVal(i)))
				{
					if (TreeCNC.GetAttributeBool(NcTree, SetString.mRoofstuctureManuell))
					{
						return true;
					}
				}
			}
			return false;
		}

		public void SetShowInvisibleBuildSections(bool yes)
		{
			// Writes the flag on the current storey node as "True" or "False". Nothing is written
			// if that storey cannot be made current.
			if (NcTree.NODE_SetAsCurrent(CurrentStoreyID))
				NcTree.NODE_AttribSet("ShowInvisibleBuildSections", yes.ToString(), false);
		}


		#region public static methods

		/// <summary>
		/// Enables generation levels 400, 401 and 402 on the given tree, in that order.
		/// </summary>
		public static void SetBoringGenLevel_Scheme(NCTreeStructW tree)
		{
			tree.AddGenLevel(400);
			tree.AddGenLevel(401);
			tree.AddGenLevel(402);
		}

		/// <summary>
		/// Copies the CNC_Pos attribute, including its compare flag, for every node with machine
		/// 10000–10151 from source to des. It matches nodes by identical ID, so the two trees must
		/// share IDs. Nodes missing from des are skipped, and passing the same tree twice does
		/// nothing.
		/// </summary>
		public static void Takeover_CNC_Pos(NCTreeStructW source, NCTreeStructW des)
		{
			if (source == des)
			{
				return;
			}

			longCollectionW c = source.BOUGH_GetTreeIDs(0, 10000, 10151);
			if (c == null)
				return;
			int cnt = c.GetCount();
			for (int i = 0; i < cnt; i++)
			{
				int id = c.GetItem(i);
				if (source.NODE_SetAsCurrent(id))
				{
					AttributeW att = source.NODE_AttribGet("CNC_Pos");
					if (att != null)
					{
						if (des.NODE_SetAsCurrent(id))
						{
							des.NODE_AttribSet("CNC_Pos", att.cVal, att.bForCompare);
						}
					}
				}
			}
		}
		#endregion
		#region Combo Box Fills
		public void StoreysFillCombobox(ComboBox cbStor, ComboBox cbB, bool ignoreDeactivate)
		{
			// Convenience overload that fills the storey and building-section boxes for the MDI's
			// active child, which is cast to ChildViewBase.
			ChildViewBase aktChild = (ChildViewBase)MDI.ActiveChild;
			StoreysFillCombobox(aktChild, cbStor, cbB, ignoreDeactivate);
		}

		/// <summary>
		/// Rebuilds the storey combo box from the child's storey collection and cascades into the
		/// building-section box for the selected storey. Hidden storeys are listed with a "***"
		/// prefix unless ignoreDeactivate forces every storey visible. The selection-changed
		/// handler is detached while filling so the fill does not trigger storey switches, and the
		/// finally block reattaches it on every path.
		/// </summary>
		public void StoreysFillCombobox(ChildViewBase child, ComboBox cbStoreys, ComboBox cbBuilds, bool ignoreDeactivate)
		{

			// Problem Radiobutton entspricht nicht der Selectierung der Project Data DLg
			cbStoreys.SelectedIndexChanged -= new EventHandler(mParent.comboBoxStoreys_SelectedIndexChanged);
			try
			{
				cbStoreys.Items.Clear();
				// Project visibility off, without the override, disables both boxes and shows the
				// inactive texts instead of items.
				if (!child.mProjectVis && !ignoreDeactivate)
				{
					cbStoreys.Text = mParent.StrMan.FindStringByKey("storeys-inactive");
					cbStoreys.Enabled = false;
					cbBuilds.Items.Clear();
					cbBuilds.Text = mParent.StrMan.FindStringByKey("builds-inactive");
					cbBuilds.Enabled = false;
					return;
				}
				else
				{
					cbStoreys.Enabled = cbBuilds.Enabled = true;

					bool selectStorey = false;

					foreach (StoreyInfo si in child.mStoreyColl)
					{
						NcTree.NODE_SetAsCurrent(si.StoreyID);
						if (si.StoreyVis || ignoreDeactivate)
						{
							// With ignoreDeactivate set, each storey is marked visible in the
							// child's collection as a side effect, not only shown.
							si.StoreyVis = true;
							string name = NcTree.NODE_GetName();
							if (string.IsNullOrEmpty(name) == false && cbStoreys != null)
							{
								cbStoreys.Items.Add(name);

								// The current storey is preferred. The stored index comes from the
								// collection, so it only matches the combo index when every
								// earlier storey also added an item.
								if (!selectStorey && si.StoreyID == CurrentStoreyID)
								{
									CurrentStoreyID = si.StoreyID;
									child.mlastStoreyIdx = (Int16)child.mStoreyColl.IndexOf(si);

									BuildSectionFillCombobox(child, cbBuilds, (int)child.mlastStoreyIdx, ignoreDeactivate);

									selectStorey = true;
								}

							}
						}
						else
						{
							cbStoreys.Items.Add("***" + NcTree.NODE_GetName());
						}
					}

					// Fallback: when the current storey is hidden or absent, the first visible
					// storey becomes current and its building sections fill the second box.
					if (!selectStorey)
					{
						foreach (StoreyInfo si in child.mStoreyColl)
						{
							if (si.StoreyVis)
							{

								CurrentStoreyID = si.StoreyID;
								child.mlastStoreyIdx = (Int16)child.mStoreyColl.IndexOf(si);
								BuildSectionFillCombobox(child, cbBuilds, (int)child.mlastStoreyIdx, ignoreDeactivate);
								selectStorey = true;
								break;
							}
						}
					}

					if (selectStorey)
					{
						if (cbStoreys.Items.Count > child.mlastStoreyIdx)
						{
							cbStoreys.SelectedIndex = (int)child.mlastStoreyIdx;
						}

						// The delete-storey menu item is only ever enabled here, and only when
						// more than one storey is listed outside override mode.
						if (ignoreDeactivate == false && cbStoreys.Items.Count > 1)
						{
							MDI.menuCurrentStoreyDelete.Enabled = true;
						}
					}
					else
					{
						// No visible storey: the box holds only the inactive text, and
						// mlastStoreyIdx of -1 marks that nothing is selected.
						cbStoreys.Items.Clear();
						cbStoreys.Items.Add(mParent.StrMan.FindStringByKey("storeys-inactive"));
						cbStoreys.SelectedIndex = 0;
						child.mlastStoreyIdx = -1;
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				cbStoreys.SelectedIndexChanged += new EventHandler(mParent.comboBoxStoreys_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Reapplies the child's remembered storey and building-section indices to the two boxes.
		/// An out-of-range storey index is reset to 0. A building-section index beyond the last
		/// item is reset to 0 when the child has storeys. Indices that are still negative are
		/// passed to SelectedIndex unchanged.
		/// </summary>
		public void SetComboBoxes(ChildViewBase child, ComboBox cbStor, ComboBox cbB)
		{
			try
			{
				if (cbStor.Items.Count > 0)
				{
					if (cbStor.Items.Count <= child.mlastStoreyIdx)
						child.mlastStoreyIdx = 0;
					cbStor.SelectedIndex = (int)child.mlastStoreyIdx;
				}
				if (child.mStoreyColl.Count > 0 && child.mlastBuildSecIdx >= 0 &&
					child.mlastBuildSecIdx > cbB.Items.Count - 1)
					child.mlastBuildSecIdx = 0;
				if (cbB.Items.Count > 0)
					cbB.SelectedIndex = (int)child.mlastBuildSecIdx;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Fills the combobox with the building sections, which are within storey item
		/// </summary>
		/// <param name="cbB">combobox for building sections</param>
		/// <param name="storeyID">storey item, which contains the building sections</param>
		public void BuildSectionFillCombobox(ComboBox cbB, int storeyID, bool ignoreDeactivate)
		{
			// find storyIndex to get the storey
			ChildViewBase child = (ChildViewBase)MDI.ActiveChild;
			// Translates a storey node ID into its position in the active child's storey
			// collection. An ID that is not found falls back to position 0, the first storey.
			int storeyIndex = 0;
			int count = child.mStoreyColl.Count;
			for (int i = 0; i < count; i++)
			{
				int id = child.mStoreyColl[i].StoreyID;
				if (storeyID == id)
				{
					storeyIndex = i;
					break;
				}
			}

			BuildSectionFillCombobox(child, cbB, storeyIndex, ignoreDeactivate);
		}

		/// <summary>
		/// Fills the combobox with the building sections, which are within storey item
		/// </summary>
		/// <param name="child">ChildView</param>
		/// <param name="cBox">combobox for building sections</param>
		/// <param name="item">storey item, which contains the building sections</param>
		public void BuildSectionFillCombobox(ChildViewBase child, ComboBox cBox, int item, bool ignoreDeactivate)
		{
			// Lists the building sections of the storey at position item, marking hidden ones with
			// "***". It selects the current section if visible, otherwise the first visible one,
			// and updates CurrentBuildSectionID and the child's remembered index. The
			// selection-changed handler is detached during the fill and reattached in finally.
			cBox.SelectedIndexChanged -= new EventHandler(mParent.comboBoxBuildingSection_SelectedIndexChanged);

			try
			{
				if (child == null || !child.mProjectVis)
				{
					// With project visibility off, the box is left untouched unless
					// ignoreDeactivate asks for a fill anyway.
					if (!ignoreDeactivate) return;
				}

				cBox.Items.Clear();
				bool selectBuildSec = false;
				foreach (BuildInfo bi in child.mStoreyColl[item].BuildCol)
				{
					NcTree.NODE_SetAsCurrent(bi.BuildID);
					if (bi.BuildVis || ignoreDeactivate)
					{
						// As with storeys, the override mode also sets BuildVis on the child's
						// collection.
						bi.BuildVis = true;
						cBox.Items.Add(NcTree.NODE_GetName());
						if (!selectBuildSec && bi.BuildID == CurrentBuildSectionID)
						{
							CurrentBuildSectionID = bi.BuildID;
							child.mlastBuildSecIdx = (Int16)child.mStoreyColl[item].BuildCol.IndexOf(bi);
							selectBuildSec = true;
						}
					}
					else
					{
						cBox.Items.Add("***" + NcTree.NODE_GetName());
					}
				}

				if (!selectBuildSec)
				{

					foreach (BuildInfo bi in child.mStoreyColl[item].BuildCol)
					{
						if (bi.BuildVis)
						{
							CurrentBuildSectionID = bi.BuildID;
							child.mlastBuildSecIdx = (Int16)child.mStoreyColl[item].BuildCol.IndexOf(bi);
							selectBuildSec = true;
							break;
						}
					}
				}

				if (selectBuildSec)
				{
					cBox.SelectedIndex = (int)child.mlastBuildSecIdx;

					if (ignoreDeactivate == false && cBox.Items.Count > 1)
					{
						MDI.menueKillBuildingSections.Enabled = true;
					}
				}
				else
				{
					cBox.Items.Clear();
					// Fixed German text shown when no building section is visible.
					cBox.Items.Add("Bauabschnitte inaktiv");
					cBox.SelectedIndex = 0;
					child.mlastBuildSecIdx = -1;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				cBox.SelectedIndexChanged += new EventHandler(mParent.comboBoxBuildingSection_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Fills the Combobox for the Layers which is filtered, the current ChildView AllLayers=true or Layer insible is (indicated by "***")
		/// </summary>
		/// <param name="child"></param>
		/// <param name="cb"></param>
		/// <param name="bLoaded">Loaded(true) or New(false) Project</param>
		public void LayerFillCombobox(ChildViewBase child, ComboBox cb, bool bLoaded)
		{
			// Fills the layer box from the child's layer collection, prefixing hidden layers with
			// "***". Multi 2D views get an empty, disabled box. The method returns without changes
			// when none of the sounder codes 7000, 7001 and 7020 is available. The handler is
			// detached only inside the try, and the finally reattaches it.
			if (child is MultiView2D)
			{
				cb.Items.Clear();
				cb.Enabled = false;
				cb.Text = null;
				return;
			}
			if (!MDI.mSounder.IsSoundAvailable((short)7000) &&
				!MDI.mSounder.IsSoundAvailable((short)7001) &&
				!MDI.mSounder.IsSoundAvailable((short)7020))
				return;

			try
			{
				// No Sounding -> Eventhandler causes Error
				cb.SelectedIndexChanged -= new EventHandler(mParent.ComboBoxLayers_SelectedIndexChanged);

				cb.Items.Clear();
				foreach (LayerInfo layI in child.mLayerColl)
				{
					if (NcTree.NODE_SetAsCurrent(layI.LayerID))
					{
						if (layI.LayerVis)
						{
							cb.Items.Add(NcTree.NODE_GetName());
						}
						else
						{
							cb.Items.Add("***" + NcTree.NODE_GetName());
						}
					}
				}

				// No layer nodes: the box and the delete and rename items are disabled and
				// mlastLayerIdx becomes -1.
				if (cb.Items.Count < 1)
				{
					cb.Text = mParent.StrMan.FindStringByKey("Kein-Layer");
					cb.Enabled = false;
					mParent.menuItemDeleteLayer.Enabled = false;
					mParent.menuItemLayerRename.Enabled = false;
					child.mlastLayerIdx = -1;
					return;
				}
				else if (!child.mLayerVis && bLoaded == false)
				{
					cb.Text = mParent.StrMan.FindStringByKey("Layer-Inactive");
					cb.Enabled = false;
					mParent.menuItemDeleteLayer.Enabled = false;
					mParent.menuItemLayerRename.Enabled = false;
					return;
				}
				else if (child.mlastLayerIdx < 0)
				{
					foreach (LayerInfo li in child.mLayerColl)
					{
						if (li.LayerVis)
						{
							cb.SelectedIndex = child.mLayerColl.IndexOf(li);
							child.mlastLayerIdx = (short)cb.SelectedIndex;
							break;
						}
					}
				}
				else
				{
					{
						// Walks to position mlastLayerIdx and selects it only if that layer is
						// visible. A hidden layer leaves SelectedIndex at -1, so the fallback
						// below picks the first visible one.
						int j = 0;
						foreach (LayerInfo li in child.mLayerColl)
						{
							if (j++ == child.mlastLayerIdx)
							{
								if (!li.LayerVis)
									break;
								cb.SelectedIndex = (int)child.mlastLayerIdx;
								break;
							}
						}
					}
				}

				// Final fallback: the first visible layer is selected. If no layer is visible, the
				// box stays without a selection but is still enabled.
				if (cb.SelectedIndex < 0)
				{
					foreach (LayerInfo li in child.mLayerColl)
					{
						if (li.LayerVis)
						{
							cb.SelectedIndex = child.mLayerColl.IndexOf(li);
							child.mlastLayerIdx = (short)cb.SelectedIndex;
							break;
						}
					}
				}

				// letzt ausgewählter Layer doch Visible
				mParent.menuItemDeleteLayer.Enabled = true;
				mParent.menuItemLayerRename.Enabled = true;
				cb.Enabled = true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				cb.SelectedIndexChanged += new EventHandler(mParent.ComboBoxLayers_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Fills the List<string>, where all the Layer Names are sorted by the similarities of child.mLayerCollection and 
		/// the current NcTree
		/// </summary>
		/// <param name="child"></param>
		/// <param name="bLoaded">Loaded(true) or New(false) Project</param>
		/// <returns>List<string> </returns>
		public List<string> LayerFillList(ChildViewBase child, bool bLoaded)
		{
			// Returns the names of the child's layers in collection order, skipping layers whose
			// node cannot be made current. It returns null under the same sounder condition as
			// LayerFillCombobox, and also after a logged exception.
			if (!MDI.mSounder.IsSoundAvailable((short)7000) &&
				!MDI.mSounder.IsSoundAvailable((short)7001) &&
				!MDI.mSounder.IsSoundAvailable((short)7020))
				return null;

			try
			{
				List<string> nameList = new List<string>();
				foreach (LayerInfo layI in child.mLayerColl)
				{
					if (NcTree.NODE_SetAsCurrent(layI.LayerID))
					{
						nameList.Add(NcTree.NODE_GetName());
					}
				}
				return nameList;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;

		}

		/// <summary>
		/// Compares the Collections, which are in ChildViewBase and the current NcTree. 
		/// Trys to hold all visibility settings.
		/// </summary>
		/// <param name="theActiveColl"></param>
		/// <param name="theActLayColl"></param>
		/// <param name="child"></param>
		public void CompareTheColls(ref StorCollection theActiveColl, ref LayerCollection theActLayColl, ChildViewBase child)
		{
			// Rebuilds the child's storey and building-section collections in the tree's current
			// order. Known entries keep their visibility and entries new to the tree are added as
			// visible. When a layer collection is passed, it is rebuilt the same way, except that
			// new layers start hidden, and the "Nr" values of certain visible layers are collected
			// into child.mVisibleLayers. Both ref parameters are replaced by the new collections
			// only if no exception occurs.
			try
			{
				longArrayW storeyIDs = NcTree.BOUGH_GetTreeIDArray(0, 80001, 80001);
				int storeyCount = storeyIDs.Count;
				StorCollection storCol = new StorCollection();
				for (int j = 0; j < storeyCount; j++)
				{
					bool storeyIsOld = false;
					int storeyID = storeyIDs.ItemVal(j);
					int CollectionCount = theActiveColl.Count;
					if (NcTree.NODE_SetAsCurrent(storeyID))
					{
						longArrayW buildIDs = NcTree.BOUGH_GetTreeIDArray(storeyID, 80002, 80002);
						int build_cnt = buildIDs.Count;
						// Linear search of the old collection per tree storey, so n storeys cost
						// about n² comparisons. storCol[j] assumes one storey entry was added for
						// each earlier j.
						for (int i = 0; i < CollectionCount; i++)
						{
							if (theActiveColl[i].StoreyID == storeyID)
							{
								// The old storey info is copied with false as its second argument.
								// The building sections are then re-added from the tree below, not
								// taken from the old entry.
								storCol.AddInfo(new StoreyInfo(theActiveColl[i], false));
								for (int k = 0; k < build_cnt; k++)
								{
									int buildSecId = buildIDs.ItemVal(k);
									int BuildSecSize = theActiveColl[i].BuildCol.Count;
									bool buildSecIsOld = false;
									for (int g = 0; g < BuildSecSize; g++)
									{
										if (buildSecId == theActiveColl[i].BuildCol[g].BuildID)
										{
											storCol[j].BuildCol.AddInfo(new BuildInfo(theActiveColl[i].BuildCol[g]));
											buildSecIsOld = true;
											break;
										}
									}
									if (!buildSecIsOld)
									{
										// A building section the old collection did not know is
										// added as visible.
										storCol[j].BuildCol.AddInfo(buildSecId, true);
									}
								}
								storeyIsOld = true;
								break;
							}
						}
						if (!storeyIsOld)
						{
							storCol.AddInfo(storeyID, true);
							for (int k = 0; k < build_cnt; k++)
							{

								int buildSecId = buildIDs.ItemVal(k);
								storCol[j].BuildCol.AddInfo(buildSecId, true);
							}
						}
					}
				}
				// falls ein LayerColl referenziert ist
				if (theActLayColl != null)
				{

					LayerCollection colect = new LayerCollection();
					child.mVisibleLayers = new intCollection();

					// alles sortieren und die nichtgefundenen als visible ansehen
					int LayersID = NcTree.BOUGH_GetTreeIDs(0, 80011, 80011).GetItem(0);
					NcTree.NODE_SetAsCurrent(LayersID);
					int cnt = NcTree.NODE_ClientGetCnt();
					for (int i = 0; i < cnt; i++)
					{
						int layerId = NcTree.NODE_ClientGetID(i);
						int layCollecCount = theActLayColl.Count;
						bool laySeen = false;
						for (int j = 0; j < layCollecCount; j++)
						{
							int oldLaysID = theActLayColl[j].LayerID;
							bool oldVis = theActLayColl[j].LayerVis;
							if (layerId == oldLaysID)
							{
								colect.AddInfo(oldLaysID, oldVis);
								laySeen = true;

								// With allLayer off, only the layer at the MDI's current layer
								// index contributes its "Nr". With allLayer on, every visible
								// known layer does. Nr must parse as an int, or the whole rebuild
								// is abandoned through the catch.
								if (oldVis && !child.allLayer && j == MDI.mCurrentLayerIdx)
								{
									child.mVisibleLayers.Add(int.Parse(NcTree.NODE_AttribGet("Nr", oldLaysID)));
									break;
								}
								// merken des einzigsten Layers, falls notwendig
								if (oldVis && child.allLayer)
								{
									child.mVisibleLayers.Add(int.Parse(NcTree.NODE_AttribGet("Nr", oldLaysID)));
									break;
								}
								break;
							}
						}

						if (!laySeen)
						{
							// A layer that only the tree knows is added hidden.
							colect.AddInfo(layerId, false);
						}
					}
					theActLayColl = colect;
				}
				theActiveColl = storCol;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion Combo Box Fills

		#region ZoomPanDisplaySettings

		/// <summary>
		/// Wird benötigt um die View und Layer Settings an den NcTree zu übergeben.
		/// </summary>
		public void SaveViewSettingsToTree(ChildViewBase child)
		{
			// Serializes the child's visibility into two strings. For views, the project flag is
			// followed by ":storeyId,flag" per storey, each followed by ",buildId,flag" per
			// building section. Project visible, storey 5 visible with sections 7 visible and 8
			// hidden, then storey 9 hidden, gives "1:5,1,7,1,8,0:9,0". Layers use the inverted
			// project flag as prefix, for example "0:12,1:13,0".
			try
			{

				mViewSettings = null;
				mLayerSettings = null;

				string show = null;
				string buildShow = null;

				int stoCol = child.mStoreyColl.Count;
				int projectVis = System.Convert.ToInt32(child.mProjectVis);
				string prVis = projectVis.ToString();
				for (int j = 0; j < stoCol; j++)
				{
					string storId = child.mStoreyColl[j].StoreyID.ToString();
					int storVis = System.Convert.ToInt32(child.mStoreyColl[j].StoreyVis);
					string storVi = storVis.ToString();
					int buildColCount = child.mStoreyColl[j].BuildCol.Count;
					// build starts as null. Concatenating null with a string yields the string, so
					// a storey without building sections adds nothing after its own pair.
					string build = null;
					for (int k = 0; k < buildColCount; k++)
					{
						string buildId = child.mStoreyColl[j].BuildCol[k].BuildID.ToString();
						int buildVis = System.Convert.ToInt32(child.mStoreyColl[j].BuildCol[k].BuildVis);
						string buildVi = buildVis.ToString();
						string buildInfo = "," + buildId + "," + buildVi;
						build += buildInfo;
					}
					if (j == 0)
					{
						// Only the first storey segment carries the project flag prefix. Later
						// ones start with ':'.
						show = prVis + ":" + storId + "," + storVi;
					}
					else
					{
						show = ":" + storId + "," + storVi;
					}

					mViewSettings = mViewSettings + show + build;
				}

				if (child.mLayerColl == null || child.mLayerColl.Count < 0) return;

				int layColCount = child.mLayerColl.Count;
				// The layer prefix is the negation of mProjectVis, unlike the view string.
				int prLayVis = System.Convert.ToInt32((!child.mProjectVis));
				string prLayVi = prLayVis.ToString();
				for (int i = 0; i < layColCount; i++)
				{
					string layerId = child.mLayerColl[i].LayerID.ToString();
					int layerVis = System.Convert.ToInt32(child.mLayerColl[i].LayerVis);
					string layerVi = layerVis.ToString();
					if (i == 0)
						buildShow = prLayVi + ":" + layerId + "," + layerVi;
					else
						buildShow = ":" + layerId + "," + layerVi;

					mLayerSettings = mLayerSettings + buildShow;

				}

			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		#endregion

		#region Generic

		public void RoofStructureCompute()
		{
			// Recomputes the roof structure under the current building section and refreshes the
			// solid model.
			RoofStructureCompute(CurrentBuildSectionID, true);
		}

		/// <summary>
		/// Recomputes every roof-style node (80101 and 80102) below rootID. Each subtree is copied
		/// into its own tree for one replace-type undo entry, its view objects are deleted, it is
		/// recomputed, and its view objects are recreated. If manual roof elements exist, the user
		/// chooses: Yes keeps them, No clears the manual flags and recomputes with bClearEqu set,
		/// Cancel aborts. A progress dialog stays open for the duration and is closed in finally.
		/// </summary>
		public void RoofStructureCompute(int rootID, bool bRefreshModel)
		{
			// wait
			ProjectComputeDlg paw = new ProjectComputeDlg();
			try
			{
				bool bClearEqu = false;
				if (TreeCNC_Roof.IsRoofStyleManuell(NcTree, rootID) == true)
				{
					switch (DevComponents.DotNetBar.MessageBoxEx.Show(StrMan.FindStringByKey("MSG-Keep-Manuells"), StrMan.FindStringByKey("Dach-Rech"),
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            bClearEqu = false;
                            break;

                        case System.Windows.Forms.DialogResult.No:
                            ProjectData.RemoveParentRoofstructureManuell(rootID, NcTree);
                            bClearEqu = true;
                            break;

                        case System.Windows.Forms.DialogResult.Cancel:
                            return;
                    }
				}

				// show
				paw.Show();
				mParent.Refresh();

				// position
				paw.Left = mParent.Left + (mParent.Width - paw.Width) / 2;
				paw.Top = mParent.Top + (mParent.Height - paw.Height) / 2;

				mParent.Refresh();
				paw.Refresh();

				// ganz wichtig: erst alle Roofteile holen. Sie werden im Compute-Schritt geändert
				// und die Matrizen stimmen dann nicht überein
				longArrayW roofIDs = new longArrayW();
				roofIDs.Add(80101);
				roofIDs.Add(80102);
				longArrayW ids = NcTree.BOUGH_GetTreeIDArray(rootID, roofIDs);
				if (ids == null)
					return;

				// nur Undo, nicht Redo
				UndoNcTreeObj undo = new UndoNcTreeObj(NcTree, eUndoTyp.Replace);
				undo.text = StrMan.FindStringByKey("Dach-Rech");

				// RoofStructure anlegen
				Structure roofStructure = new Structure(this);

				for (int i = 0; i < ids.Count; i++)
				{
					// diesen Tree merken...
					int iD = ids.ItemVal(i);

					// Each roof node's subtree is copied into a fresh tree before the node is
					// deleted and recomputed, so the undo entry holds the state from before the
					// compute.
					NCTreeStructW newTree = new NCTreeStructW(false);
					int iDNew = newTree.BOUGH_InsertNode(0, true, NcTree, iD);
					undo.AddPartialTree(newTree, iDNew, iD);

					// diesen Tree löschen...
					MDI.view.DeleteBoughObjects(iD);

					// und ihn neu berechnen
					roofStructure.Compute87(iD, bClearEqu);

					// und wieder anzeigen
					MDI.view.CreateBoughObjects87(iD);
				}

				// und Undo-Objekt auf Undo-Stack legen
				if (!undo.disposed)
					MDI.AddUndo(undo);

				if (bRefreshModel == true)
					MDI.view.RefreshSolidModel(false);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				// close 
				paw.Close();
			}
		}

		/// <summary>
		/// Static variant of the roof recompute for a tree without a view. It asks the same
		/// keep-or-clear question and recomputes each roof-style node below rootID, with no undo
		/// entry, view updates or progress dialog. It returns false on Cancel, when no IDs are
		/// found, or after a logged exception.
		/// </summary>
		public static bool RoofStructureCompute(int rootID, BeaverRes.StringManager StrMan, NCTreeStructW NcTree)
		{

			try
			{
				bool bClearEqu = false;
				if (TreeCNC_Roof.IsRoofStyleManuell(NcTree, rootID) == true)
				{
					switch (DevComponents.DotNetBar.MessageBoxEx.Show(StrMan.FindStringByKey("MSG-Keep-Manuells"), StrMan.FindStringByKey("Dach-Rech"),
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
					{
                        case System.Windows.Forms.DialogResult.Yes:
                            bClearEqu = false;
                            break;

                        case System.Windows.Forms.DialogResult.No:
                            ProjectData.RemoveParentRoofstructureManuell(rootID, NcTree);
							bClearEqu = true;
							break;

						case System.Windows.Forms.DialogResult.Cancel:
							return false;
					}
				}

				// ganz wichtig: erst alle Roofteile holen. Sie werden im Compute-Schritt geändert
				// und die Matrizen stimmen dann nicht überein
				longArrayW roofIDs = new longArrayW();
				roofIDs.Add(80101);
				roofIDs.Add(80102);
				longArrayW ids = NcTree.BOUGH_GetTreeIDArray(rootID, roofIDs);
				if (ids == null)
					return false;

				// RoofStructure anlegen
				Structure roofStructure = new Structure(NcTree, null, StrMan);

				for (int i = 0; i < ids.Count; i++)
				{
					// diesen Tree merken...
					int iD = ids.ItemVal(i);

					// und ihn neu berechnen
					roofStructure.Compute87(iD, bClearEqu);

				}

				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Rebuilds the 3D model cache from NcTree: clear, build from the tree with the status
		/// progress bar, then create part offset cubes with an empty ID list. The optional progress
		/// dialog is centred over the parent and closed in finally. Exceptions are not caught here
		/// and propagate to the caller.
		/// </summary>
		public void ComputeTheModel(bool bShowCompute)
		{
			ProjectComputeDlg dlg = null;
			if (bShowCompute)
			{
				dlg = new ProjectComputeDlg();
				Point loc = new Point(mParent.Left + (mParent.Width - dlg.Width) / 2,
					mParent.Top + (mParent.Height - dlg.Height) / 2);
				dlg.Location = dlg.PointToScreen(dlg.PointToClient(loc));
				dlg.Show(MDI.ActiveChild);
				dlg.Refresh();
			}

			try
			{
				D3DModelCache.Clear(true);
				// defaultValues must already be set, because its mbDoAsync flag selects how the
				// cache is built.
				D3DModelCache.CreateFromNCTreeStruct(NcTree, mParent.GetStatusProgressBar(), defaultValues.mbDoAsync);
				D3DModelCache.CreatePartOffsetCubes(NcTree, false, new longArrayW());
			}
			finally
			{
				if (dlg != null)
					dlg.Close();
			}
		}

        public intCollection GetVisibleBuildSectionIDs()
        {
            // Collects the IDs of every building section marked visible in the active child,
            // across all storeys. Storey visibility is not checked, so a visible section of a
            // hidden storey is still included.
            try
            {
                ChildViewBase child = (ChildViewBase)(MDI.ActiveChild);
                intCollection c = new intCollection();
                for (int i = 0,CollectionCount = child.mStoreyColl.Count; i != CollectionCount; ++i)
                {
                    for (int j = 0,bSecCount = child.mStoreyColl[i].BuildCol.Count; j != bSecCount; ++j)
                    {
                        if(child.mStoreyColl[i].BuildCol[j].BuildVis)
                            c.Add(child.mStoreyColl[i].BuildCol[j].BuildID);
                    }
                }
                return c;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
		#endregion Generic

        /// <summary>
        /// Gibt die aktuellen sichtbaren ComponentenIDs zurück.
        /// </summary>
        /// <returns></returns>
		public intCollection GetCurrentProjectIDs()
		{
			// Collects the tree IDs of every node under the building sections the active child
			// currently shows. With allStoreys or allBuildSec off, only the current storey or
			// building section passes, and hidden sections count only when TransStoreyAndBuildSec
			// is set. The current IDs are snapshotted first, and the All* fields are then
			// overwritten from the child. Nodes are added only when the child's mVisibleLayers is
			// null; otherwise the collection stays empty. Null is returned when there is no active
			// child or an ID cannot be made current.
			bool allStore = AllStoreysVisible;
			int currStoreyID = CurrentStoreyID;
			bool allBuildSec = AllBuildSectionsVisible;
			bool showBuildSecInvisible = GetShowInvisibleBuildSections();
			int currBuildSecID = CurrentBuildSectionID;
			try
			{
				intCollection coll = null;
				coll = new intCollection();
				ChildViewBase aktiveChild = (ChildViewBase)(MDI.ActiveChild);
				if (aktiveChild == null)
					return null;

				allStore = aktiveChild.allStoreys;
				AllStoreysVisible = aktiveChild.allStoreys;
				allBuildSec = aktiveChild.allBuildSec;
				AllBuildSectionsVisible = aktiveChild.allBuildSec;

				// get all
				int storyCount = aktiveChild.mStoreyColl.Count;
				for (int j = 0; j < storyCount; j++)
				{
					int sId = aktiveChild.mStoreyColl[j].StoreyID;
					if (allStore || sId == currStoreyID)
					{
						if (!NcTree.NODE_SetAsCurrent(sId))
							return null;

						int buildCount = aktiveChild.mStoreyColl[j].BuildCol.Count;
						for (int k = 0; k < buildCount; k++)
						{
							int bSId = aktiveChild.mStoreyColl[j].BuildCol[k].BuildID;
							bool vis = aktiveChild.mStoreyColl[j].BuildCol[k].BuildVis;
							if (allBuildSec || bSId == currBuildSecID)
							{
								if (!NcTree.NODE_SetAsCurrent(bSId))
									return null;
								if (vis || aktiveChild.TransStoreyAndBuildSec)
								{
									if (aktiveChild.mVisibleLayers == null)
									{
										longCollectionW all = NcTree.BOUGH_GetTreeIDs(bSId);
										if (all != null)
										{

											int cnt = all.GetCount();
											for (int l = 0; l < cnt; l++)
											{
												int id = all.GetItem(l);
												coll.Add(id);
											}
										}
									}
								}
							}
						}
					}
				}
				return coll;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}


		/// <summary>
		/// Berechne alle möglichenb batten points -> clipp sie mit den polygonen aus SurID -> liefer das Array an Liniensegmenten zurück
		/// </summary>
		/// <param name="roofTree"></param>
		/// <param name="SurID"></param>
		/// <param name="lines"></param>
		/// <returns></returns>
		protected static MCppLink.EqRayArrayW BattenLine(NCTreeStructW roofTree, int SurID, EqRayArrayW lines)
		{
			// Clips the given batten lines against the plate polygon of surface SurID and returns
			// the resulting segments. It returns null when the surface or its polygon is missing
			// or an exception is logged. The -1 and 1 arguments and the null polygon array are
			// passed straight to the library.
			try
			{
				if (!roofTree.NODE_SetAsCurrent(SurID)) return null;
				MCppLink.PolygonW polygon = roofTree.PLATE_GetPolygon(-1);
				if (polygon == null) return null;
				MCppLink.PolygonArrayW polyArray = null;
				return PolygonW.ClippLines(lines, polygon, polyArray, 1);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		#region Installing Circles

		/// <summary>
		/// Creates a single-section hip or verge partial roof from ray r1 and surface direction
		/// SurDir. Other partial types return false without touching the tree.
		/// </summary>
		public bool CreatePartialRoof87(ePartialTyp Typ, EqRay r1, VecXYZ SurDir)
		{
			try
			{
				switch (Typ)
				{
					case ePartialTyp.HIP:

						RoofPartialBase hip = new RoofPartialBase(NcTree, mParent, r1, SurDir);
						hip.SetPartialRoofOneSection(ePartialTyp.HIP);
						break;

					case ePartialTyp.VERGE:

						RoofPartialBase ver = new RoofPartialBase(NcTree, mParent, r1, SurDir);
						ver.SetPartialRoofOneSection(ePartialTyp.VERGE);
						break;

					default:
						return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Verge partial roof attached to an existing face through point p1 and surface ID sId1.
		/// Only VERGE is accepted, and the surface direction is passed as a default VecXYZ.
		/// </summary>
		public bool CreatePartialRoofWithFace87(ePartialTyp Typ, EqRay r1, VecXYZ p1, Int32 sId1)
		{
			try
			{
				switch (Typ)
				{
					case ePartialTyp.VERGE:

						RoofPartialBase ver = new RoofPartialBase(NcTree, mParent, r1, new VecXYZ());
						ver.SetPartialRoofOneSectionWithFace(ePartialTyp.VERGE, p1, sId1);
						break;

					default:
						return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Hip counterpart taking a plane instead of a point. Only HIP is accepted.
		/// </summary>
		public bool CreatePartialRoofWithFace87(ePartialTyp Typ, EqRay r1, EqPlane p1, Int32 sId1)
		{
			try
			{
				switch (Typ)
				{

					case ePartialTyp.HIP:

						RoofPartialBase hip = new RoofPartialBase(NcTree, mParent, r1, new VecXYZ());
						hip.SetPartialRoofOneSectionWithFace(ePartialTyp.HIP, p1, sId1);
						break;
					default:
						return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Creates a two-ray partial roof of type MAIN or EX. Any other type returns false.
		/// </summary>
		public bool CreatePartialRoof87(ePartialTyp Typ, EqRay r1, EqRay r2)
		{
			try
			{
				switch (Typ)
				{
					case ePartialTyp.MAIN:

						RoofPartialBase gab = new RoofPartialBase(NcTree, mParent, r1, r2);
						gab.SetPartialRoof(ePartialTyp.MAIN);
						break;


					case ePartialTyp.EX:

						RoofPartialBase ex_roof = new RoofPartialBase(NcTree, mParent, r1, r2);
						ex_roof.SetPartialRoof(ePartialTyp.EX);
						break;

					default:
						return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Like the two-ray overload, but each side is bound to a plane and surface ID.
		/// </summary>
		public bool CreatePartialRoofWithFace87(ePartialTyp Typ, EqRay r1, EqRay r2, EqPlane p1, EqPlane p2
			, Int32 sId1, Int32 sId2)
		{
			try
			{
				switch (Typ)
				{
					case ePartialTyp.MAIN:

						RoofPartialBase gab = new RoofPartialBase(NcTree, mParent, r1, r2);
						gab.SetPartialRoofWithFace(ePartialTyp.MAIN, p1, p2, sId1, sId2);
						break;


					case ePartialTyp.EX:

						RoofPartialBase ex_roof = new RoofPartialBase(NcTree, mParent, r1, r2);
						ex_roof.SetPartialRoofWithFace(ePartialTyp.EX, p1, p2, sId1, sId2);
						break;

					default:
						return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		// Visible Cladding

		internal bool CreateVisibleCladding(NCTreeStructW roofTree, bool computeXmodel)
		{
			// Runs the visible cladding creation for roofTree and reports true unless an exception
			// was logged. computeXmodel is not used in this body.
			try
			{
				RoofVisibleCladding t = new RoofVisibleCladding(this, roofTree);
				t.CoordinateCladdingCreating();
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		//CreateBattens
		internal bool CreateBattens87(NCTreeStructW roofTree, bool computeXmodel)
		{
			// Creates battens for roofTree and returns the Battens result. Exceptions are logged
			// and give false.
			try
			{
				Battens b = new Battens(this, roofTree);
				return b.CreateBattens(computeXmodel);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// As above but with undo control. Sub-battens are created only after the main battens
		/// succeed, and their own result is not checked.
		/// </summary>
		internal bool CreateBattens87(NCTreeStructW roofTree, bool computeXmodel, bool createUndo)
		{
			try
			{
				Battens b = new Battens(this, roofTree);
				if (b.CreateBattens(computeXmodel, createUndo))
				{
					b.CreateSubBattens(createUndo, true);
					return true;
				}

			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Creates battens on one surface. createLines is passed through to Battens.
		/// </summary>
		public bool CreateBattensSurface87(NCTreeStructW roofTree, int iSurfaceID, bool createLines)
		{
			try
			{
				Battens b = new Battens(this, roofTree);
				return b.CreateBattensAtSurface(iSurfaceID, createLines);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}
		/// <summary>
		/// Computes batten and grid distances for one surface into the out collections. Both are
		/// set to null first, so they stay null on any exception.
		/// </summary>
		public static bool CreateBattensDistances87(ProjectData project, NCTreeStructW roofTree, int iSurfaceID,
			out doubleCollection BattenDistances, out doubleCollection GridDistances)
		{
			BattenDistances = null;
			GridDistances = null;
			try
			{
				Battens b = new Battens(project, roofTree);
				return b.CreateDistances(iSurfaceID, out BattenDistances, out GridDistances);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;

		}
		#endregion
		#region Generating from XML API generated RoofStyle

		/// <summary>
		/// Static builder: turns a roof style into a new node tree through FromRoofAss with a
		/// default parameter set. Only the free-style flag is set on it. Building starts with a
		/// parent ID of -1 and an empty WizardStorey. Null is returned after a logged exception.
		/// </summary>
		public static NCTreeStructW CreateFromRoofAss87(RoofStyleW roofStyle, bool isFreeRoofStyle, int RoofStyleID,
			bool isCalledFromNemetschek,
			BeaverRes.StringManager strMan, MaterialDefaults matDefs)
		{
			try
			{
				FromRoofAssParam param = new FromRoofAssParam();

				param.mIsRoofStyleFree = isFreeRoofStyle;

				FromRoofAss roofAss = new FromRoofAss(isCalledFromNemetschek, roofStyle, null, param, true, strMan, matDefs);

				int parentID = -1;

				return roofAss.CreateFromRoofAss(ref parentID, RoofStyleID, false, false, new WizardStorey());
			}
			catch (Exception ex)
			{

				Globals.AddError(ex);
			}
			return null;
		}
		/// <summary>
		/// Instance overloads differ only in what they pass to FromRoofAss and CreateFromRoofAss.
		/// All of them use mParent.project, so they need an instance created with a parent.
		/// </summary>
		internal NCTreeStructW CreateFromRoofAss87(RoofStyleW roofStyle, bool createRoofAssWallsWithID, bool isFreeRoofStyle, int RoofStyleID)
		{
			try
			{
				FromRoofAssParam param = new FromRoofAssParam();
				param.mIsRoofStyleFree = isFreeRoofStyle;
				FromRoofAss roofAss = new FromRoofAss(roofStyle, null, mParent.project, null, param, true);

				int parentID = -1;
				return roofAss.CreateFromRoofAss(ref parentID, RoofStyleID, createRoofAssWallsWithID, false, new WizardStorey());
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}
		internal NCTreeStructW CreateFromRoofAss87(bool setEdgeJoints, RoofStyleW roofStyle, int RoofStyleID)
		{
			try
			{
				FromRoofAssParam param = new FromRoofAssParam();
				FromRoofAss roofAss = new FromRoofAss(roofStyle, null, mParent.project, null, param, setEdgeJoints);

				int parentID = -1;
				return roofAss.CreateFromRoofAss(ref parentID, RoofStyleID, false, false, new WizardStorey());
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}
		/// <summary>
		/// Writes the created roof's ID back through roofID, which also seeds the creation.
		/// </summary>
		internal NCTreeStructW CreateFromRoofAss87(bool setEdgeJoints, RoofStyleW roofStyle, ref int roofID, int RoofStyleID)
		{
			try
			{
				FromRoofAssParam param = new FromRoofAssParam();
				FromRoofAss roofAss = new FromRoofAss(roofStyle, null, mParent.project, null, param, setEdgeJoints);
				return roofAss.CreateFromRoofAss(ref roofID, RoofStyleID, false, false, new WizardStorey());
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}
		/// <summary>
		/// Caller-supplied parameters and wizard storey, with optional wall partitioning. Edge
		/// joints are always set.
		/// </summary>
		internal NCTreeStructW CreateFromRoofAss87(RoofStyleW roofStyle, FromRoofAssParam Param, ref int roofID, int RoofStyleID, bool createWallPartition, WizardStorey wizardStorey)
		{
			try
			{
				FromRoofAss roofAss = new FromRoofAss(roofStyle, null, mParent.project, null, Param, true);
				return roofAss.CreateFromRoofAss(ref roofID, RoofStyleID, false, createWallPartition, wizardStorey);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}


		#endregion Generic

		#region Drehpunkt
		public static EqRay GetRefline(NCTreeStructW tree, int nodeID)
		{
			try
			{
				// Returns the node's reference line as a ray from its local origin to local x =
				// LX, transformed by its current matrix. LX comes from the parameter, and from the
				// attribute when the parameter is below 0.0001 in magnitude. A negative ID, a
				// missing node or any exception gives null.
				if (nodeID < 0) return null;

				if (tree.NODE_SetAsCurrent(nodeID))
				{
					Matrix43 refMat = new Matrix43(tree.NODE_GetCurrentMatrix());
					double lenghtX = TreeCNC.GetParameter(tree, "LX");
					if (Math.Abs(lenghtX) < 0.0001)
					{
						lenghtX = TreeCNC.GetAttibuteDouble(tree, nodeID, "LX");
					}

					return new EqRay(true,
								refMat.MultPointX(0),
								refMat.MultPointX(lenghtX));
				}
				else
				{
					return null;
				}
			}
			catch
			{
				return null;
			}
		}
		#endregion
		#region  Dachmanipulationen

		public MBaseObj FindRoofSurface()
		{
			return FindRoofSurface(false);
		}
		/// <summary>
		/// Returns the first cached model box whose filter number is 80400 or 80501, or, with
		/// bWithDormer, one of the six dormer numbers. Collection order decides, so a dormer box
		/// that comes first wins over a later 80400 box. Null means no match.
		/// </summary>
		public MBaseObj FindRoofSurface(bool bWithDormer)
		{
			try
			{
				foreach (MBaseObj boxObj in mParent.D3DModelCache.boxCollection)
				{
					if (boxObj.mFilterNumber == 80400 ||
						boxObj.mFilterNumber == 80501)
					{
						return boxObj;
					}
					if (bWithDormer)
					{
						if (boxObj.mFilterNumber == 80415 ||
							boxObj.mFilterNumber == 80413 ||
							boxObj.mFilterNumber == 80412 ||
							boxObj.mFilterNumber == 80411 ||
							boxObj.mFilterNumber == 80410 ||
							boxObj.mFilterNumber == 80414)
						{
							return boxObj;
						}
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		public static int GetRoofPartialItem(NCTreeStructW tree, int partID)
		{
			// Returns partID's position among its parent's clients with machine numbers 0 to
			// 1000000, or -1 if the node is missing or not found.
			if (tree.NODE_SetAsCurrent(partID))
			{
				longArrayW arr = tree.NODE_GetClientIDs(tree.NODE_GetParentID(), 0, 1000000);
				for (int i = 0; i < arr.Count; i++)
				{
					if (arr.ItemVal(i) == partID)
						return i;
				}
			}
			return -1;
		}

		public static RoofStyleW CreateRoofStyleFromTree87(NCTreeStructW tree, bool bAskSurfaceManuell, int roofStyleID,
			   NcTreeCollection dormertimbersNodes)
		{
			// Static wrappers around RoofStyleFromTree. The overloads differ only in which
			// constructor arguments are passed. Every one returns null after a logged exception.
			try
			{
				RoofStyleFromTree roofStyleFromTree = new RoofStyleFromTree(tree, bAskSurfaceManuell, roofStyleID,
					dormertimbersNodes);
				return roofStyleFromTree.CreateRoofStyleFromTree();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		public static RoofStyleW CreateRoofStyleFromTree87(NCTreeStructW tree, int roofStyleID)
		{
			try
			{
				RoofStyleFromTree roofStyleFromTree = new RoofStyleFromTree(tree, roofStyleID);
				return roofStyleFromTree.CreateRoofStyleFromTree();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}

			return null;
		}

		public static RoofStyleW CreateRoofStyleFromTree87(NCTreeStructW tree, bool bAskSurfaceManuell, int roofStyleID)
		{
			try
			{
				RoofStyleFromTree roofStyleFromTree = new RoofStyleFromTree(tree, bAskSurfaceManuell, roofStyleID);
				return roofStyleFromTree.CreateRoofStyleFromTree();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		public static RoofStyleArrayW CreateRoofStyleArrayFromTree87(NCTreeStructW tree, bool bAskSurfaceManuell, int roofStyleID)
		{
			try
			{
				RoofStyleFromTree roofStyleFromTree = new RoofStyleFromTree(tree, bAskSurfaceManuell, roofStyleID);
				return roofStyleFromTree.CreateRoofStyleArrayFromTree();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// RoofStyle anhand eines Traumdads neu berechnen und auswechseln
		/// </summary>
		/// <param name="bAskSurfaceManuell"></param>
		/// <param name="roofGroupID">soll ersetzt werden durch Traumdach</param>
		/// <param name="TextOfFunction">Kurzbeschreibung</param>
		/// <returns></returns>
		public bool ComputeAndReplaceRoofGroup(bool bAskSurfaceManuell, int roofGroupID, string TextOfFunction)
		{
			// Rebuilds the roof group's style from the tree and replaces the group with it. The
			// first 80101–80102 client of roofGroupID serves as the style ID. The style array read
			// from the tree is conflated into one style and handed to TreeRoof.ComputeAndReplace.
			// The method returns false if the group is missing, has no style client, or yields no
			// style.
			try
			{
				NCTreeStructW tree = mParent.NcTree;
				if (!tree.NODE_SetAsCurrent(roofGroupID))
					return false;
				longArrayW ids = tree.NODE_GetClientIDs(roofGroupID, 80101, 80102);
				if (ids.Count < 1) return false;
				int RoofStyleID = ids.ItemVal(0);
				RoofStyleArrayW roofStyleArray = CreateRoofStyleArrayFromTree87(tree, bAskSurfaceManuell, RoofStyleID);
				if (roofStyleArray != null)
				{
					RoofStyleW roofStyle = RoofStyleW.Conflate(roofStyleArray);
					if (roofStyle != null)
					{
						TreeRoof cmd = new TreeRoof(mParent, TextOfFunction);
						return cmd.ComputeAndReplace(roofStyle, RoofStyleID, false);
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}


		#endregion

		#region SelectedObject
		public void SetVisibility(BeaverDll.ePreselectionType selectionType)
		{
			// Applies the preselection with no storey, building-section or layer ID.
			SetVisibility(selectionType, -1, -1, -1);
		}

		/// <summary>
		/// Sets the three All* flags for the preselection type. ALLE shows everything,
		/// ALLE_BAUABSCHNITTE limits to one storey, EINZELNER_BAUABSCHNITT to one section, and
		/// EINZELNER_LAYER to one layer. A current ID is replaced only when its argument is above
		/// -1. For a single building section, the section ID is taken only together with a valid
		/// storey ID. Other types change nothing.
		/// </summary>
		public void SetVisibility(BeaverDll.ePreselectionType selectionType, int storyID, int bldSectionID, int layerID)
		{
			// All Bauabschnitte and Storey visible
			if (selectionType == BeaverDll.ePreselectionType.ALLE)
			{
				AllStoreysVisible = true;
				AllBuildSectionsVisible = true;
				AllLayersVisible = true;
			}

			// all Bauabschnitte visible
			if (selectionType == BeaverDll.ePreselectionType.ALLE_BAUABSCHNITTE)
			{
				AllStoreysVisible = false;
				AllBuildSectionsVisible = true;
				AllLayersVisible = true;
				if (storyID > -1)
				{
					CurrentStoreyID = storyID;
				}
			}
			// Bauabschnitt visible
			if (selectionType == BeaverDll.ePreselectionType.EINZELNER_BAUABSCHNITT)
			{
				AllStoreysVisible = false;
				AllBuildSectionsVisible = false;
				AllLayersVisible = true;
				if (storyID > -1)
				{
					CurrentStoreyID = storyID;
					CurrentBuildSectionID = bldSectionID;
				}
			}

			// Layer visible
			if (selectionType == BeaverDll.ePreselectionType.EINZELNER_LAYER)
			{
				AllStoreysVisible = false;
				AllBuildSectionsVisible = false;
				AllLayersVisible = false;
				if (layerID > -1)
				{
					CurrentLayer = layerID;
				}
			}

		}
		#endregion

		#region Load-Save

		public bool LoadDataFromNcTree(string fileName)
		{
			// Loads fileName into NcTree and then restores the project state from it. With sounder
			// code 7020 available, a direct XML load is tried first. If that fails, the file is
			// converted to vTemp.xml by CSecTool, first as CNC and then as WoodCon, and loaded
			// from there. If the direct load succeeds, a warning dialog is shown instead. Without
			// 7020, files are converted first when code 7005 or 7006 is available. Exceptions
			// after a successful load are logged and still return true.
			try
			{
				bool testThese = mParent.mSounder.IsSoundAvailable((short)7005) || mParent.mSounder.IsSoundAvailable((short)7006);
				// vTemp.xml is a relative path, so the temporary file lands in the process's
				// working directory and is deleted after loading.
				string input = "vTemp.xml";
				if (mParent.mSounder.IsSoundAvailable((short)7020))
				{
					if (!NcTree.LoadFromXML(fileName))
					{
						testThese = true;
						if (!CSecTool.Input(fileName, input, eSaveType.CNC))
						{
							if (!CSecTool.Input(fileName, input, eSaveType.WoodCon))
								return false;
							if (!NcTree.LoadFromXML(input))
								return false;
						}
						else
						{
							// CNC conversion succeeded but its output did not load, so the WoodCon
							// conversion overwrites the temporary file and is tried as the last
							// option.
							if (!NcTree.LoadFromXML(input))
							{
								if (!CSecTool.Input(fileName, input, eSaveType.WoodCon))
									return false;
								if (!NcTree.LoadFromXML(input))
									return false;
							}
						}
					}
					else
					{
						DevComponents.DotNetBar.MessageBoxEx.Show( StrMan.FindStringByKey("WarningCNC") +"\n\n"+
							StrMan.FindStringByKey("WarningCNC1") +"\n" + StrMan.FindStringByKey("WarningCNC2") + "\n"+
							StrMan.FindStringByKey("WarningCNC3") + "\n\n" +StrMan.FindStringByKey("WarningCNC4") , "Raltalia CNC",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					if (testThese)
					{
						if (!CSecTool.Input(fileName, input, eSaveType.WoodCon))
							return false;
					}
					else
						input = fileName;
					if (!NcTree.LoadFromXML(input))
						return false;
				}

				if (testThese && File.Exists(input))
					File.Delete(input);

				// Recorded only after a successful load. The view and layer containers are then
				// ensured, the generation levels applied and the model cache rebuilt.
				mFileName = fileName;
				GoToViews();
				GoToLayers();
				SetDisplayFilter();

				ComputeTheModel(true);

				// CurrentStoreyID setzen, wegen veraenderte Tree durch Session Wechsel für neu laden verwenden
				NcTree.NODE_SetAsCurrent(0);
				// The current storey comes from the root attribute that SaveDataToNcTree writes. A
				// value below 1 falls back to the root's first client.
				CurrentStoreyID = TreeCNC.GetAttibuteLong(NcTree, "CurrentStoreyID");
				if (CurrentStoreyID < 1)
				{
					CurrentStoreyID = NcTree.NODE_ClientSetAsCurrent(0);
				}

				// GL_Dovetail is the saved copy of the "round" parameter. It is written back as an
				// int, so a non-integer value throws and is logged by the catch below.
				AttributeW hlp = NcTree.NODE_AttribGet("GL_Dovetail");

				if (hlp != null)
				{
					NcTree.NODE_ParameterSet("round", int.Parse(hlp.cVal));
				}

				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				// schon gelesen und die Funktion ist kein Clash wert
				return true;
			}
		}

		/// <summary>
		/// Hier wird die Datei Gespeichert, ist wichtig für Undo/Redo im BeaverView und so weiter
		/// Gibt Error zurück, wenn in der DLL / XML Problemme existieren -> zb Disk voll.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public bool SaveDataToNcTree(string fileName)
		{
			// Saves NcTree to fileName. It first stores the current storey and "round" parameter
			// as root attributes and writes the generation levels. Leftover manual flags are
			// cleared when no manual timbers remain, and every roof style's manual flag is
			// cleared. A missing target folder leads to a choice: another save location, or
			// cancel. After saving, the file may be post-processed through CSecTool. The method
			// returns false on cancel, a failed save or an exception.
			try
			{
				// CurrentStoreyID   gleich rausgenommen
				NcTree.NODE_SetAsCurrent(0);
				// Node 0 stays current here, and SaveDisplayFilterToNcTree writes its "GL"
				// attribute to that current node.
				NcTree.NODE_AttribSet("CurrentStoreyID", CurrentStoreyID.ToString(), false);

				ParameterW par = NcTree.NODE_ParameterGet("round");

				if (par != null)
				{
					NcTree.NODE_AttribSet("GL_Dovetail", par.cVal, false);
				}

				// speichern der Filter
				SaveDisplayFilterToNcTree();

				// Alle Dachelemente sind Manuell deselektiert
				if (TreeCNC_Roof.FindAnyRoofstuctureManuell(NcTree, TreeCNC.INIT))
				{
					if (TreeCNC_Roof.FindManuell_Timbers(NcTree, TreeCNC.INIT, TreeCNC_Roof.MakeRoofTimbersFilter(true)).Count < 1)
					{
						ProjectData.RemoveParentRoofstructureManuell(TreeCNC.INIT, NcTree);
					}
				}

				// Roof Styles alle Manuell abschalten
				TreeCNC_Roof.FindAnyRoofStyleManuell_ThenSetFalse(NcTree, TreeCNC.INIT);
				// A missing folder asks whether to pick another location. Yes opens one of two
				// file dialogs depending on mUseNewExplorer. No or a cancelled dialog ends the
				// save with false.
				if (!Directory.Exists(Path.GetDirectoryName(fileName)))
				{
					if (DialogResult.Yes ==
						MessageBox.Show(StrMan.FindStringByKey("SaveDirNotExists")
										, StrMan.FindStringByKey("Speichern")
										, MessageBoxButtons.YesNo
										, MessageBoxIcon.Question))
					{
						if (defaultValues.mUseNewExplorer)
						{
							using (Forms.Generell.RaltaLiaDataViewDlg dlg = new Beaver.Forms.Generell.RaltaLiaDataViewDlg(Beaver.Forms.Generell.RaltaLiaDataViewDlg.OpenType.Save, StrMan))
							{
								dlg.AddFilter(StrMan.FindStringByKey("Vis-Dat") + "|.xml;.xdb;.zip");
								string dir = defaultValues.mRaltaLiaSavePath;
								dlg.InitialDirectory = dir;
								if (dlg.ShowDialog() == DialogResult.OK)
								{
									fileName = dlg.FileName;
								}
								else
								{
									return false;
								}
							}
						}
						else
						{
							SaveFileDialog fileSaveDialog = new SaveFileDialog();
							fileSaveDialog.ShowHelp = true;

							// Don't ask for Blockinginfo in the Filedialog
							if (mBlockingInfo.IsBlockingActive)
							{
								mBlockingInfo.disableBlockingDialog = true;
							}

							// get initial save file dir
							string fileSaveDir = defaultValues.mRaltaLiaSaveAsPath;
							// A save-as folder that is empty or missing falls back to a "Projekte"
							// folder beside the program directory's parent path, which is created
							// if needed.
							if (fileSaveDir.Length > 0 && Directory.Exists(fileSaveDir))
							{
								fileSaveDialog.InitialDirectory = fileSaveDir;

							}
							else
							{
								fileSaveDir = Directory.GetParent(Globals.mProgramPath).FullName + "\\" + "Projekte";
								if (!Directory.Exists(fileSaveDir))
								{
									Directory.CreateDirectory(fileSaveDir);
								}
								fileSaveDialog.InitialDirectory = fileSaveDir;
							}

							fileSaveDialog.Title = fileSaveDialog.FileName = Path.GetFileName(fileName);
							fileSaveDialog.Filter = StrMan.FindStringByKey("Xml-Dat") + "|*.xml";

							if (fileSaveDialog.ShowDialog() == DialogResult.OK)
							{
								fileName = fileSaveDialog.FileName;
							}
							else
							{
								return false;
							}
						}
					}
					else
					{
						return false;
					}

				}

				// speicher wenn Output komplette Datei erzeugt
				bool wait = mParent.mSounder.IsSoundAvailable((short)7005) ||
					mParent.mSounder.IsSoundAvailable((short)7006) ||
					mParent.mSounder.IsSoundAvailable((short)7020) ||
					MDI.isBeingToClose;

				if (NcTree.SaveAsXML(fileName, wait))
				{
					mFileName = fileName;
					int cnt = 0;
					// Polls up to 100 times at 500 ms, which is at most about 50 s, for the file
					// to appear, and only when waiting was requested. The post-processing below
					// runs even if the file never appeared.
					while (!File.Exists(fileName) && cnt < 100 && wait)
					{
						System.Threading.Thread.Sleep(500);
						cnt++;
					}
					if (mParent.mSounder.IsSoundAvailable((short)7005) || mParent.mSounder.IsSoundAvailable((short)7006))
					{
						DoTheStuff(fileName, eSaveType.WoodCon);
					}
					else if (mParent.mSounder.IsSoundAvailable((short)7020))
					{
						DoTheStuff(fileName, eSaveType.CNC);
					}
					return true;
				}
				else
				{
					return false;
				}
			}

			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Same save sequence, but the caller decides through waitForFile whether the library waits
		/// and the method polls for the file.
		/// </summary>
		public bool SaveDataToNcTree(string fileName, bool waitForFile)
		{
			try
			{
				// CurrentStoreyID   gleich rausgenommen
				NcTree.NODE_SetAsCurrent(0);
				NcTree.NODE_AttribSet("CurrentStoreyID", CurrentStoreyID.ToString(), false);

				ParameterW par = NcTree.NODE_ParameterGet("round");

				if (par != null)
				{
					NcTree.NODE_AttribSet("GL_Dovetail", par.cVal, false);
				}

				// speichern der Filter
				SaveDisplayFilterToNcTree();

				// Alle Dachelemente sind Manuell deselektiert
				if (TreeCNC_Roof.FindAnyRoofstuctureManuell(NcTree, TreeCNC.INIT))
				{
					if (TreeCNC_Roof.FindManuell_Timbers(NcTree, TreeCNC.INIT, TreeCNC_Roof.MakeRoofTimbersFilter(true)).Count < 1)
					{
						ProjectData.RemoveParentRoofstructureManuell(TreeCNC.INIT, NcTree);
					}
				}

				// Roof Styles alle Manuell abschalten
				TreeCNC_Roof.FindAnyRoofStyleManuell_ThenSetFalse(NcTree, TreeCNC.INIT);
				if (!Directory.Exists(Path.GetDirectoryName(fileName)))
				{
					if (DialogResult.Yes ==
						MessageBox.Show(StrMan.FindStringByKey("SaveDirNotExists")
										, StrMan.FindStringByKey("Speichern")
										, MessageBoxButtons.YesNo
										, MessageBoxIcon.Question))
					{
						if (defaultValues.mUseNewExplorer)
						{
							using (Forms.Generell.RaltaLiaDataViewDlg dlg = new Beaver.Forms.Generell.RaltaLiaDataViewDlg(Beaver.Forms.Generell.RaltaLiaDataViewDlg.OpenType.Save, StrMan))
							{
								dlg.AddFilter(StrMan.FindStringByKey("Vis-Dat") + "|.xml;.xdb;.zip");
								string dir = defaultValues.mRaltaLiaSavePath;
								dlg.InitialDirectory = dir;
								if (dlg.ShowDialog() == DialogResult.OK)
								{
									fileName = dlg.FileName;
								}
								else
								{
									return false;
								}
							}
						}
						else
						{
							SaveFileDialog fileSaveDialog = new SaveFileDialog();
							fileSaveDialog.ShowHelp = true;

							// Don't ask for Blockinginfo in the Filedialog
							if (mBlockingInfo.IsBlockingActive)
							{
								mBlockingInfo.disableBlockingDialog = true;
							}

							// get initial save file dir
							string fileSaveDir = defaultValues.mRaltaLiaSaveAsPath;
							if (fileSaveDir.Length > 0 && Directory.Exists(fileSaveDir))
							{
								fileSaveDialog.InitialDirectory = fileSaveDir;

							}
							else
							{
								fileSaveDir = Directory.GetParent(Globals.mProgramPath).FullName + "\\" + "Projekte";
								if (!Directory.Exists(fileSaveDir))
								{
									Directory.CreateDirectory(fileSaveDir);
								}
								fileSaveDialog.InitialDirectory = fileSaveDir;
							}

							fileSaveDialog.Title = fileSaveDialog.FileName = Path.GetFileName(fileName);
							fileSaveDialog.Filter = StrMan.FindStringByKey("Xml-Dat") + "|*.xml";

							if (fileSaveDialog.ShowDialog() == DialogResult.OK)
							{
								fileName = fileSaveDialog.FileName;
							}
							else
							{
								return false;
							}
						}
					}
					else
					{
						return false;
					}

				}

				// speicher wenn Output komplette Datei erzeugt
				if (NcTree.SaveAsXML(fileName, waitForFile))
				{
					mFileName = fileName;
					int cnt = 0;
					while (!File.Exists(fileName) && cnt < 100 && waitForFile)
					{
						System.Threading.Thread.Sleep(500);
						cnt++;
					}
					if (mParent.mSounder.IsSoundAvailable((short)7005) || mParent.mSounder.IsSoundAvailable((short)7006))
					{
						DoTheStuff(fileName, eSaveType.WoodCon);
					}
					else if (mParent.mSounder.IsSoundAvailable((short)7020))
					{
						DoTheStuff(fileName, eSaveType.CNC);
					}
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Runs CSecTool output conversion from fileName into vTemp.xml in the working directory.
		/// After a 500 ms pause, the converted file overwrites the original and the temporary file
		/// is deleted. Any failure is logged, and the original may then still be unconverted.
		/// </summary>
		internal void DoTheStuff(string fileName, eSaveType typ)
		{
			try
			{
				string output = "vTemp.xml";
				CSecTool.Output(fileName, output, typ);
				System.Threading.Thread.Sleep(500);
				File.Copy(output, fileName, true);
				File.Delete(output);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Reads the generation levels from the root's "GL" attribute, a comma list such as
		/// "1,400,401,". RemoveEmptyEntries drops the trailing empty part and gives [1, 400, 401].
		/// Each level is added to the tree, and the attribute's compare flag sets the joints
		/// toolbar button. Without the attribute, level 1 is used and the button is checked. A
		/// parse failure appends 1 to whatever levels were already read.
		/// </summary>
		public void SetDisplayFilter()
		{
			try
			{
				mGenLevels = new List<int>();

				NcTree.NODE_SetCurrent(0);
				AttributeW att = NcTree.NODE_AttribGet("GL");
				if (att != null)
				{
					string[] levels = att.cVal.Split(new string[] { "," },
						StringSplitOptions.RemoveEmptyEntries);

					foreach (string l in levels)
					{
						mGenLevels.Add(int.Parse(l));
					}

					mParent.tBarBtnJointsOnOff.Checked = att.bForCompare;
				}
				else
				{
					mGenLevels.Add(1);
					mParent.tBarBtnJointsOnOff.Checked = true;
				}

				foreach (int level in mGenLevels)
				{
					NcTree.AddGenLevel(level);
				}
			}
			catch
			{
				mGenLevels.Add(1);
				mParent.tBarBtnJointsOnOff.Checked = true;
			}

		}

		/// <summary>
		/// Writes mGenLevels back as a comma list with a trailing comma, or "1," when the list is
		/// null. The joints button state goes into the compare flag. It writes to whichever node is
		/// current, which both save methods set to node 0 beforehand.
		/// </summary>
		public void SaveDisplayFilterToNcTree()
		{
			try
			{
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				if (mGenLevels == null)
				{
					stringBuilder.Append("1,");
				}
				else
				{
					foreach (int level in mGenLevels)
					{
						stringBuilder.Append(level.ToString() + ",");
					}
				}
				NcTree.NODE_AttribSet("GL", stringBuilder.ToString(), 0, mParent.tBarBtnJointsOnOff.Checked);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		#endregion

		#region Goto-Funktionen und No-Add-Funktionen

		/// <summary>
		/// Computes the View2DFrame from new
		/// </summary>
		public void Rebuild()
		{
			// Rebuilds the model cache with the progress dialog and then resets the view's
			// component display mode.
			ComputeTheModel(true);
			// Needed byTreeFilter and so on
			mParent.view.SetComponentDisplaymode(null, null, true);
		}

		/// <summary>
		/// get or create the RoofStyle of the Project. 
		/// It's always a sibling of the roof-topology
		/// </summary>
		/// <param name="bnewFreeBought"></param>
		/// <returns></returns>
		public int GoToRoofStyle(out bool bnewFreeBought)
		{
			// Returns the first 80102 roof-style node in the current building section's subtree.
			// When the lookup returns null, a "RoofStyle_Free" client with machine 80102 is
			// created under the building section and bnewFreeBought is set to true. -1 means the
			// section or the new node could not be used.
			bnewFreeBought = false;

			longCollectionW coll = NcTree.BOUGH_GetTreeIDs(CurrentBuildSectionID, 80102, 80102);
			if (coll == null)
			{
				NcTree.NODE_SetAsCurrent(0);
				if (NcTree.NODE_SetAsCurrent(CurrentBuildSectionID))
				{
					int id = NcTree.NODE_CreateLogicalClient("RoofStyle_Free");
					if (id < 0)
						return -1;

					NcTree.NODE_SetAsCurrent(id);

					NcTree.NODE_SetMachineNumber(80102);
					bnewFreeBought = true;
                    return id;
				}
				else
				{
					return -1;
				}
			}
			if (NcTree.NODE_SetAsCurrent(coll.GetItem(0)))
			{
				bnewFreeBought = false;
				return coll.GetItem(0);
			}
			else
			{
				return -1;
			}

		}

		/// <summary>
		/// Retuns the Id of the first Level-1 Child with a given machine number
		/// </summary>
		private int GetParentID(int machine)
		{
			// Scans only the root's direct children for the first one with the given machine
			// number and returns its ID, or -1. The root is made current again before each step
			// because NODE_ClientSetAsCurrent moves the current node to the child.
			if (!NcTree.NODE_SetCurrent(0))
				return -1;

			int parentID = -1;

			int clientCount = NcTree.NODE_ClientGetCnt();
			for (int i = 0; i < clientCount; ++i)
			{
				NcTree.NODE_SetCurrent(0);
				NcTree.NODE_ClientSetAsCurrent(i);

				if (NcTree.NODE_GetMachineNumber() == machine)
				{
					parentID = NcTree.NODE_GetCurrentID();
					break;
				}
			}

			return parentID;
		}

		/// <summary>
		/// Makes sure a building node (machine 80009) exists among the root's children and leaves
		/// it current. A missing one is created as "Building1". The method returns false only if
		/// the root or the new node cannot be used. Storeys are created as children of this node.
		/// </summary>
		public bool GoToBuilding()
		{
			if (!NcTree.NODE_SetAsCurrent(0))
				return false;

			int buildingID = GetParentID(80009);
			if (buildingID < 0)
			{
				buildingID = NcTree.NODE_CreateLogicalClient("Building1");
				if (buildingID < 0)
					return false;
				if (NcTree.NODE_SetAsCurrent(buildingID))
				{
					NcTree.NODE_SetMachineNumber(80009);
				}

				return true;
			}
			if (!NcTree.NODE_SetAsCurrent(buildingID))
				return false;

			if (NcTree.NODE_GetMachineNumber() != 80009)
			{
				NcTree.NODE_SetAsCurrent(0);
			}
			return true;
		}

		/// <summary>
		/// get or create the view setting. With 2.3 it's the viewable attributes and the camera
		/// </summary>
		public int GoToViews()
		{
			// Returns the ID of the "Views" node (machine 80010) under the root, creating it if
			// absent, or -1 on failure. If the node found has another machine number, a new Views
			// node is created, and every root child with machine 82000–82018 is moved beneath it.
			NcTree.NODE_SetCurrent(0);
			int viewsID = GetParentID(80010);
			if (viewsID < 0)
			{
				NcTree.NODE_SetCurrent(0);
				viewsID = NcTree.NODE_CreateLogicalClient("Views");
				if (viewsID < 0)
					return -1;

				NcTree.NODE_SetAsCurrent(viewsID);

				NcTree.NODE_SetMachineNumber(80010);
				return viewsID;
			}

			if (!NcTree.NODE_SetAsCurrent(viewsID))
				return -1;

			if (NcTree.NODE_GetMachineNumber() != 80010)
			{
				NcTree.NODE_SetCurrent(0);
				viewsID = NcTree.NODE_CreateLogicalClient("Views");
				if (viewsID < 0)
					return -1;

				NcTree.NODE_SetAsCurrent(viewsID);

				NcTree.NODE_SetMachineNumber(80010);
				NcTree.NODE_SetAsCurrent(0);
				int count = NcTree.NODE_ClientGetCnt();
				intCollection viewCol = new intCollection();
				for (int i = 0; i < count; ++i)
				{
					// The IDs are collected first and moved afterwards. Moving a client while
					// iterating by index would shift the remaining client positions.
					int id = NcTree.NODE_ClientSetAsCurrent(i);
					if (id > 0)
					{
						int mac = NcTree.NODE_GetMachineNumber();
						if (mac >= 82000 && mac <= 82018)
						{
							viewCol.Add(id);
						}
					}
				}

				for (int i = 0; i < viewCol.Count; i++)
				{
					NcTree.BOUGH_MoveLogical(viewsID, viewCol[i].mVal, true);
				}
			}
			return viewsID;
		}

		/// <summary>
		/// get or create the layer of the Project
		/// </summary>
		public int GoToLayers()
		{
			// Returns the ID of the "Layers" node (machine 80011) under the root, creating it if
			// absent. It returns -1 if the node cannot be made current or carries another machine
			// number. Layer entries are that node's direct children.
			NcTree.NODE_SetCurrent(0);
			int layersID = GetParentID(80011);
			if (layersID < 0)
			{
				NcTree.NODE_SetCurrent(0);
				layersID = NcTree.NODE_CreateLogicalClient("Layers");
				if (layersID < 0)
					return -1;

				NcTree.NODE_SetAsCurrent(layersID);

				NcTree.NODE_SetMachineNumber(80011);
				return layersID;
			}

			if (!NcTree.NODE_SetAsCurrent(layersID))
				return -1;

			if (NcTree.NODE_GetMachineNumber() != 80011)
			{
				return -1;
			}
			return layersID;
		}

		/// <summary>
		/// get or create the rafters  
		/// It's always found parent of a roof_Style and machine (HTLET = 80202).
		/// </summary>
		/// <param name="rootID">node which keeps the rafters</param>
		/// <returns> Id of Rafter</returns>
		public int GoToRafters(int rootID)
		{
			// Instance shortcut for the static version on NcTree.
			return GoToRafters(NcTree, rootID);
		}
		/// <summary>
		/// Find-or-create for the rafter container (machine 80202) among rootID's direct clients. A
		/// new one is named "RAFTERS". The machine number is set again even on an existing node. -1
		/// means rootID or the container could not be made current.
		/// </summary>
		public static int GoToRafters(NCTreeStructW tree, int rootID)
		{
			int raftersID = -1;

			int machineRafter = 80202;
			longArrayW rafters = tree.NODE_GetClientIDs(rootID, machineRafter, machineRafter);
			if (rafters.Count < 1)
			{
				if (!tree.NODE_SetAsCurrent(rootID))
					return -1;

				raftersID = tree.NODE_CreateLogicalClient("RAFTERS");
			}
			else
			{
				raftersID = rafters.ItemVal(0);
			}

			if (!tree.NODE_SetAsCurrent(raftersID))
				return -1;

			tree.NODE_SetMachineNumber(machineRafter);

			return raftersID;
		}

        /// <summary>
        /// get or create sightrafters. 
        /// It's always found parent of a roof_Style and machine (HTLET = 80211).
        /// </summary>
        /// <param name="rootID">node which keeps the sight rafters</param>
        /// <returns> Id of Sight Rafter</returns>
        public int GoToSightRafters(int rootID)
        {
            return GoToSightRafters(NcTree, rootID);
        }
        /// <summary>
        /// Find-or-create for the sight-rafter container (machine 80211). A new container is offset
        /// from rootID using three attributes read from rootID: rafter height h, sight-rafter
        /// distance d and pitch p in degrees. The offset is y = -(h+d)·tan p and z = -(h+d). With h
        /// = 20, d = 4 and p = 45°, the origin becomes (0, -24, -24).
        /// </summary>
        public static int GoToSightRafters(NCTreeStructW tree, int rootID)
        {
            int sightRaftersID = -1;

            int machineSightRafter = 80211;
            longArrayW sightRafters = tree.NODE_GetClientIDs(rootID, machineSightRafter, machineSightRafter);
            if (sightRafters.Count < 1)
            {
                if (!tree.NODE_SetAsCurrent(rootID))
                    return -1;

                double dborder = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SRafterHeight());
                double dsight = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterDistance());
                double dpitch = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SPitch());
                Matrix43W move = new Matrix43W();
                move.SetOrigin(0, -(dborder + dsight) * Math.Tan(dpitch / 180 * Math.PI), -(dborder + dsight));

                sightRaftersID = tree.NODE_CreateLogicalClient(rootID, "SRAFTERS", move);
            }
            else
            {
                sightRaftersID = sightRafters.ItemVal(0);
            }

            if (!tree.NODE_SetAsCurrent(sightRaftersID))
                return -1;

            tree.NODE_SetMachineNumber(machineSightRafter);

            return sightRaftersID;
        }


        /// <summary>
        /// Find-or-create for the roof-light container (machine 80205), named by SRoof.RoofLights.
        /// It follows the same pattern as GoToRafters.
        /// </summary>
        public static int GoToRoofLights(NCTreeStructW tree, int rootID)
		{
			int lightsID = -1;

			int machineLights = 80205;
			longArrayW lights = tree.NODE_GetClientIDs(rootID, machineLights, machineLights);
			if (lights.Count < 1)
			{
				if (!tree.NODE_SetAsCurrent(rootID))
					return -1;

				lightsID = tree.NODE_CreateLogicalClient(SRoof.RoofLights);
			}
			else
			{
				lightsID = lights.ItemVal(0);
			}

			if (!tree.NODE_SetAsCurrent(lightsID))
				return -1;

			tree.NODE_SetMachineNumber(machineLights);

			return lightsID;
		}

		/// <summary>
		/// create storey and initializes the overall storey params
		/// </summary>
		public bool CreateStorey(string Name, double dNiveau, bool bCreateBuildingSection, double ffb = 0)
		{
			// Short form that creates a storey with optional building section and nothing else: no
			// base plate, no ground plate, no source storey.
			return CreateStorey(Name, "", dNiveau, bCreateBuildingSection, false, 0, 0, 0, false, null, ffb);
		}
		public bool CreateStorey(string Name, string sBuildSecName, double dNiveau, bool bCreateBasePlate, double dBasePlateLength, double dBasePlateWidth, double dBasePlateThickness, KeyValue<StoreyInfo, longArrayW> sourceStorey, double ffb = 0)
		{
			// Form with base plate options. A building section is always requested.
			return CreateStorey(Name, sBuildSecName, dNiveau, true, bCreateBasePlate, dBasePlateLength, dBasePlateWidth, dBasePlateThickness, false, sourceStorey, ffb);
		}

		/// <summary>
		/// Creates a storey under the building node at height dNiveau, stores ffb in the "FFB"
		/// attribute and makes it the current storey. With a source storey that has visible
		/// building sections, those sections are copied in. Otherwise a building section is created
		/// (auto-named if sBuildSecName is empty), along with an optional concrete base plate and
		/// an optional ground plate, and their solids are added to the view. The method returns
		/// false if the storey or building section cannot be created.
		/// </summary>
		public bool CreateStorey(string Name, string sBuildSecName, double dNiveau, bool bCreateBuildingSection, bool bCreateBasePlate, double dBasePlateLength, double dBasePlateWidth, double dBasePlateThickness, bool bCreateGroundPlate, KeyValue<StoreyInfo, longArrayW> sourceStorey, double ffb = 0)
		{
			try
			{
				// A ground plate needs display filter (2, 83011); it is added if missing. mFilter
				// must already be loaded.
				if (bCreateGroundPlate && !mFilter.Find(2, 83011))
					mFilter.AddFilter(2, 83011);

				mStorey = true;

				GoToBuilding();
				int newStoreyID = NcTree.NODE_CreateLogicalClient(Name);
				if (newStoreyID < 1)
					return false;
				if (!NcTree.NODE_SetAsCurrent(newStoreyID))
					return false;
				NcTree.NODE_MovementAdd(1, "0", "0", dNiveau.ToString());
				NcTree.NODE_SetMachineNumber(80001);

				NcTree.NODE_AttribSet("FFB", ffb.ToString(), false);
				CurrentStoreyID = newStoreyID;

				if (sourceStorey != null && BuildSecsVisible(sourceStorey.mKey))
				{
					for (int i = 0; i < sourceStorey.mKey.BuildCol.Count; i++)
					{
						if (sourceStorey.mKey.BuildCol[i].BuildVis)
							CopyBuildsecInStorey(newStoreyID, sourceStorey.mKey.BuildCol[i].BuildID, sourceStorey.mValue);
					}
					mParent.view.UpdateSolidModel();
				}
				else
				{
					if (bCreateBuildingSection || bCreateBasePlate)
					{
						string buildSecName = "";
						if (sBuildSecName.Length < 1)
						{
							buildSecName = GetUnusedBuildSecName(CurrentStoreyID);
						}
						else
						{
							buildSecName = sBuildSecName;
						}
						if (!CreateBuildingSection(null, "", buildSecName, dNiveau, false))
							return false;
					}
					if (bCreateBasePlate || bCreateGroundPlate)
					{
						NcTree.SetPlacingTyp(true);
						PolygonW polygon = new PolygonW();
						Matrix43W exMat = new Matrix43W();
						if (bCreateBasePlate)
						{
							// The base plate is a dBasePlateLength × dBasePlateWidth rectangle
							// with its origin lowered by half the thickness. A 30 thickness gives
							// z = -15. It is created in the current building section with machine
							// 10502.
							NcTree.NODE_SetAsCurrent(CurrentBuildSectionID);
							polygon.Add(new PolyPointW(0, 0, 0));
							polygon.Add(new PolyPointW(dBasePlateLength, 0, 0));
							polygon.Add(new PolyPointW(dBasePlateLength, dBasePlateWidth, 0));
							polygon.Add(new PolyPointW(0, dBasePlateWidth, 0));
							exMat.SetOrigin(0, 0, -dBasePlateThickness * 0.5);
							NcTree.NODE_SetAsCurrent(NcTree.PLATE_Create(mParent.StrMan.FindStringByKey("Bodenplatte"), polygon,
								10502, dBasePlateThickness, exMat));
							NcTree.NODE_AttribSet("Material", "Beton C16/20",true);
							NcTree.NODE_AttribSet("VisuMat", "Standard", false);
						}
						if (bCreateGroundPlate)
						{
							NcTree.NODE_SetAsCurrent(CurrentBuildSectionID);
							polygon.Clear();
							// The ground plate is a fixed 20000 × 20000 square centred on the
							// origin, at z = -1 with zero thickness, machine 83011.
							polygon.Add(new PolyPointW(-10000, -10000, 0));
							polygon.Add(new PolyPointW(10000, -10000, 0));
							polygon.Add(new PolyPointW(10000, 10000, 0));
							polygon.Add(new PolyPointW(-10000, 10000, 0));
							exMat.SetOrigin(0, 0, -1);
							NcTree.NODE_SetAsCurrent(NcTree.PLATE_Create(StrMan.FindStringByKey("theArea"), polygon,
								83011, 0.0, exMat));
							NcTree.NODE_AttribSet("Material", StrMan.GetString("GrassGreen"),true);
							NcTree.NODE_AttribSet("VisuMat", "Standard", false);
						}
						// Solids are computed for the whole current building section, and every
						// solid in the resulting collection is added to the view as a tessellated
						// object.
						NcTree.SOLID_Compute(CurrentBuildSectionID);
						int numberOfSolids = NcTree.SOLID_CollectionCreate(CurrentBuildSectionID);
						for (int i = 0; i != numberOfSolids; ++i)
							mParent.view.AddTesselObj(MBaseObj.CreateFromSolid(NcTree, i));
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Copies the nodes of buildSecID that the filter selects into a new building section under
		/// storeyID, keeping their height relative to the source storey. correction is the source
		/// section's z minus its parent's z. Each node's z becomes z − srcMZ + correction. With the
		/// section at 300 and its storey at 250, correction is 50, and a node at 320 ends up at 70.
		/// An empty filter copies nothing.
		/// </summary>
		private void CopyBuildsecInStorey(int storeyID, int buildSecID, longArrayW filter)
		{
			try
			{
				if (filter == null || filter.Count < 1)
					return;

				double srcMZ = NcTree.NODE_GetMatrix(buildSecID).Get43();
				double desMZ = NcTree.NODE_GetMatrix(NcTree.NODE_GetParentID(buildSecID, 1)).Get43();

				double correction = srcMZ - desMZ;
				NcTree.NODE_SetAsCurrent(buildSecID);
				string buildSecName = NcTree.NODE_GetName();

				// Work happens in a temporary tree so node IDs can be renumbered before insertion.
				NCTreeStructW tmpTree = new NCTreeStructW(false);
				tmpTree.NODE_SetAsCurrent(0);

				int newBuildID = tmpTree.NODE_CreateLogicalClient(buildSecName);
				if (newBuildID < 1)
					return;
				if (!tmpTree.NODE_SetAsCurrent(newBuildID))
					return;

				tmpTree.NODE_MovementAdd(1, "0", "0", correction.ToString());
				tmpTree.NODE_SetMachineNumber(80002);

				longArrayW buildSecIds = NcTree.BOUGH_GetTreeIDArray(buildSecID, filter);
				if (buildSecIds == null || buildSecIds.Count < 1)
					return;

				for (int i = 0; i < buildSecIds.Count; i++)
				{
					Matrix43W matrix = NcTree.NODE_GetMatrix(buildSecIds.ItemVal(i));
					matrix.SetOrigin(matrix.Get41(), matrix.Get42(), matrix.Get43() - srcMZ + correction);
					tmpTree.BOUGH_InsertNode(newBuildID, true, NcTree, buildSecIds.ItemVal(i), true);
					// Movements are cleared so that only the translation applied next defines the
					// copied node's placement.
					if (tmpTree.NODE_SetAsCurrent(buildSecIds.ItemVal(i)))
					{
						// need for new TransMatrix Creation
						tmpTree.NODE_MovementsClear();
						tmpTree.BOUGH_TranslationCoordinatesForNemetschek(buildSecIds.ItemVal(i), matrix);
					}
				}
				// normalize Tree to position 0
				tmpTree.NODE_SetAsCurrent(0);
				newBuildID = tmpTree.NODE_ClientGetID(0);

				// The temporary IDs are shifted above NcTree's last ID. The insertion then uses
				// that same start ID, so the copy cannot reuse IDs already present in NcTree.
				tmpTree.MoveIDs(newBuildID, NcTree.GetLastID());

				int ncSolid = NcTree.BOUGH_InsertNode(storeyID, true, tmpTree, NcTree.GetLastID(), true);

				NcTree.SOLID_Compute(ncSolid);

				int numberOfSolids = NcTree.SOLID_CollectionCreate(ncSolid);
				for (int i = 0; i != numberOfSolids; ++i)
					mParent.view.AddTesselObj(MBaseObj.CreateFromSolid(NcTree, i));
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// True if the storey info has at least one visible building section. Null gives false.
		/// </summary>
		private bool BuildSecsVisible(StoreyInfo si)
		{
			try
			{
				if (si == null)
					return false;
				for (int i = 0; i < si.BuildCol.Count; i++)
				{
					if (si.BuildCol[i].BuildVis)
						return true;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Appends the tree's storeys and their building sections to child's collections in tree
		/// order. Visibility comes from storCol when given, and defaults to child.mProjectVis for
		/// anything new. Building sections are matched against storCol[j], the entry at the same
		/// position, not the same storey ID. When storCol has fewer entries than j, the child's
		/// freshly added and still empty collection is used, so every section of that storey gets
		/// the default.
		/// </summary>
		public void FillTheStoreyColl(ChildViewBase child, StorCollection storCol)
		{
			try
			{
				bool storeyIsOld;
				longArrayW helpIDs = NcTree.BOUGH_GetTreeIDArray(0, 80001, 80001);
				int storeyCount = helpIDs.Count;

				for (int j = 0; j < storeyCount; j++)
				{
					int storeyID = helpIDs.ItemVal(j);
					if (storCol != null)
					{
						storeyIsOld = false;
						foreach (StoreyInfo si in storCol)
						{
							if (si.StoreyID == storeyID)
							{
								child.mStoreyColl.AddInfo(new StoreyInfo(storeyID, si.StoreyVis));
								storeyIsOld = true;
								break;
							}
						}
						if (!storeyIsOld)
						{
							child.mStoreyColl.AddInfo(new StoreyInfo(storeyID, child.mProjectVis));
						}
					}
					else
					{
						child.mStoreyColl.AddInfo(new StoreyInfo(storeyID, child.mProjectVis));
					}

					if (NcTree.NODE_SetAsCurrent(storeyID))
					{
						longArrayW buildIDs = NcTree.BOUGH_GetTreeIDArray(storeyID, 80002, 80002);

						int buildCount = buildIDs.Count;
						bool buildsecIsOld;
						for (int k = 0; k < buildCount; k++)
						{
							int buildSecID = buildIDs.ItemVal(k);
							if (storCol != null)
							{
								buildsecIsOld = false;
								BuildSecCollection buildSecColl;
								if (storCol.Count <= j) // falls neue Storeys hinzugefügt wurden
								{
									// dann wurden diese Storeys erzeugt
									buildSecColl = child.mStoreyColl[j].BuildCol;
								}
								else
								{
									buildSecColl = storCol[j].BuildCol;
								}
								foreach (BuildInfo bi in buildSecColl)
								{
									if (bi.BuildID == buildSecID)
									{
										child.mStoreyColl[j].BuildCol.AddInfo(buildSecID, bi.BuildVis);
										buildsecIsOld = true;
										break;
									}
								}
								if (!buildsecIsOld)
								{
									child.mStoreyColl[j].BuildCol.AddInfo(buildSecID, child.mProjectVis);
								}
							}
							else
							{
								child.mStoreyColl[j].BuildCol.AddInfo(buildSecID, child.mProjectVis);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Adds every child of the first 80011 layers node to the child's layer collection with the
		/// same visibility.
		/// </summary>
		public void FillTheLayerColl(ChildViewBase child, bool layerVis)
		{
			try
			{
				// LayerColl fuellen
				int layerID = NcTree.BOUGH_GetTreeIDs(0, 80011, 80011).GetItem(0);
				NcTree.NODE_SetAsCurrent(layerID);
				int count = NcTree.NODE_ClientGetCnt();
				if (count > 0)
				{
					for (int i = 0; i < count; ++i)
					{
						int layerId = NcTree.NODE_ClientGetID(i);
						child.mLayerColl.AddInfo(layerId, layerVis);
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Gets a Name for a BuildingSection
		/// </summary>
		/// <param name="StoreyID"></param>
		/// <returns></returns>
		public string GetUnusedBuildSecName(int StoreyID)
		{
			// Returns the first free "<Bauabschnitt> n" name for n from 1 to 99 among the storey's
			// clients. Existing names "X 1" and "X 2" give "X 3". The comparison is
			// case-sensitive. The bare base name is returned when the storey is missing or all 99
			// are taken.
			NcTree.NODE_SetAsCurrent(TreeCNC.INIT);

			string defaultName = mParent.StrMan.proj.Bauabschnitt;
			if (!NcTree.NODE_SetAsCurrent(StoreyID)) return defaultName;
			int bauCount = NcTree.NODE_ClientGetCnt();

			System.Collections.Specialized.StringCollection names = new System.Collections.Specialized.StringCollection();
			for (int i = 0; i < bauCount; ++i)
			{
				NcTree.NODE_ClientSetAsCurrent(i);
				names.Add(NcTree.NODE_GetName());
			}

			for (int i = 1; i < 100; ++i)
			{
				string proName = mParent.StrMan.proj.Bauabschnitt + " " + i.ToString();
				bool isUsed = false;
				for (int j = 0; j < names.Count; ++j)
				{
					if (string.Compare(proName, names[j], false) == 0)
					{
						isUsed = true;
						break;
					}
				}
				if (!isUsed)
				{
					return proName;
				}
			}
			return defaultName;
		}

		/// <summary>
		/// Creates a layer node under the layers node and gives it an "Nr" attribute. Nr is the
		/// previous last layer's Nr plus one, or the client count minus one if that layer has no
		/// Nr. With existing layers Nr 0, 1, 2, the count becomes 4, position 2 is read, and the
		/// new layer gets 3. It returns the new ID, or 0 when the layers node is missing or
		/// mParent.LayerControl(name) reports true.
		/// </summary>
		public int CreateLayer(string name, ref int val)
		{
			try
			{
				if (name.Length < 0) return 0;
				int id = GoToLayers();
				if (id < 0) return 0;

				if (!NcTree.NODE_SetAsCurrent(id)) return 0;

				if (mParent != null && mParent.LayerControl(name)) return 0;

				id = NcTree.NODE_CreateLogicalClient(name);
				val = NcTree.NODE_ClientGetCnt();
				if (val > 0)
				{
					NcTree.NODE_ClientSetAsCurrent(val - 2);
					AttributeW atri = NcTree.NODE_AttribGet("Nr");
					if (atri != null)
						val = Int32.Parse(atri.cVal) + 1;
					else
						val = val - 1;
				}
				else
				{
					val = 0;
				}
				NcTree.NODE_SetAsCurrent(id);
				NcTree.NODE_AttribSet("Nr", val.ToString(), false);

				return id;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}

			return 0;
		}

		/// <summary>
		/// Variant that, when the flag is set, locates the layers node by scanning root children
		/// without creating it. It then numbers the new layer as the incoming val plus one instead
		/// of reading the previous layer. Without the flag it behaves like the two-argument
		/// overload.
		/// </summary>
		public int CreateLayer(string name, ref int val, bool isCalledFromNemetschek)
		{
			try
			{
				if (name.Length < 0) return 0;
				int id = 0;
				if (isCalledFromNemetschek)
				{
					NcTree.NODE_SetAsCurrent(0);
					for (int i = 0; i < NcTree.NODE_ClientGetCnt(); ++i)
					{
						NcTree.NODE_SetAsCurrent(0);
						int nodeID = NcTree.NODE_ClientGetID(i);
						NcTree.NODE_SetAsCurrent(nodeID);
						if (NcTree.NODE_GetMachineNumber() == 80011)
						{
							id = nodeID;
							break;
						}
					}
				}
				else
				{
					id = GoToLayers();
				}
				if (id < 0) return 0;

				if (!NcTree.NODE_SetAsCurrent(id)) return 0;

				if (mParent != null && mParent.LayerControl(name)) return 0;

				id = NcTree.NODE_CreateLogicalClient(name);
				if (!isCalledFromNemetschek)
				{
					val = NcTree.NODE_ClientGetCnt();
					if (val > 0)
					{
						NcTree.NODE_ClientSetAsCurrent(val - 2);
						AttributeW atri = NcTree.NODE_AttribGet("Nr");
						if (atri != null)
							val = Int32.Parse(atri.cVal) + 1;
						else
							val = val - 1;
					}
					else
					{
						val = 0;
					}
				}
				else
				{
					val = val + 1;
				}

				NcTree.NODE_SetAsCurrent(id);
				NcTree.NODE_AttribSet("Nr", val.ToString(), false);

				return id;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}

			return 0;
		}

		/// <summary>
		/// Deletes the layer at layerIndex below the layers node. Every node whose cached model
		/// object carries that layer's Nr is moved to layer -1 and loses its "Bem" attribute. This
		/// reassignment is not recorded as an undo step. The layer's "Nr" must parse as an int
		/// before anything is deleted.
		/// </summary>
		public bool DeleteCurrentLayer(int layerIndex)
		{
			try
			{
				NcTree.NODE_SetAsCurrent(MDI.project.GoToLayers());
				int id = NcTree.NODE_ClientSetAsCurrent(layerIndex);
				NcTree.NODE_SetAsCurrent(id);
				// fals ein BoardDrawing auf diesem Layer liegt
				int layerNr = Int32.Parse(NcTree.NODE_AttribGet("Nr").cVal);
				if (!NcTree.BOUGH_Delete(id)) return false;

				MBaseObj mBoxObj;
				longCollectionW treeIds = NcTree.BOUGH_GetTreeIDs(0);
				int count = treeIds.GetCount();
				for (int i = 0; i != count; ++i)
				{
					id = treeIds.GetItem(i);
					if (NcTree.NODE_SetAsCurrent(id))
					{
						mBoxObj = mParent.D3DModelCache.FindTesselObj(id);
						if (mBoxObj != null)
						{
							if (mBoxObj.mLayerNumber == layerNr)
							{
								// get Default Layer without Extra undo/Redo cmd for smooth undo and redo
								mBoxObj.mLayerNumber = -1;
								NcTree.NODE_SetLayerNumber(-1);
								NcTree.NODE_AttribDelete("Bem");
							}
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Same deletion, but the layers node is found by scanning root children and the layer
		/// match uses the tree's own layer number instead of the model cache.
		/// </summary>
		public bool DeleteCurrentLayerNem(int layerIndex)
		{
			try
			{
				NcTree.NODE_SetAsCurrent(0);

				int layerID = 0;
				for (int i = 0; i < NcTree.NODE_ClientGetCnt(); ++i)
				{
					NcTree.NODE_SetAsCurrent(0);
					int nodeID = NcTree.NODE_ClientGetID(i);
					NcTree.NODE_SetAsCurrent(nodeID);
					if (NcTree.NODE_GetMachineNumber() == 80011)
					{
						layerID = nodeID;
						break;
					}
				}
				NcTree.NODE_SetAsCurrent(layerID);

				int id = NcTree.NODE_ClientSetAsCurrent(layerIndex);
				NcTree.NODE_SetAsCurrent(id);
				// fals ein BoardDrawing auf diesem Layer liegt
				int layerNr = Int32.Parse(NcTree.NODE_AttribGet("Nr").cVal);
				if (!NcTree.BOUGH_Delete(id))
					return false;

				longCollectionW treeIds = NcTree.BOUGH_GetTreeIDs(0);
				int count = treeIds.GetCount();
				for (int i = 0; i != count; ++i)
				{
					id = treeIds.GetItem(i);
					if (NcTree.NODE_SetAsCurrent(id))
					{
						if (NcTree.NODE_GetLayerNumber() == layerNr)
						{
							// get Default Layer without Extra undo/Redo cmd for smooth undo and redo
							NcTree.NODE_SetLayerNumber(-1);
							NcTree.NODE_AttribDelete("Bem");
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// bauabschnitt (creates also the default Storey and sets NcTree.NODE_ClientSetAsCurrent() on BuildingSection!!!) , wenn noch nicht vorhanden
		/// </summary>
		public bool CreateBuildingSection(NCTreeStructW secTree, string UndoName, string SecName, double dNiveau)
		{
			// Creates an empty building section named SecName at height dNiveau in the current
			// storey, with undo handling enabled.
			return CreateBuildingSection(secTree, UndoName, SecName, dNiveau, true);
		}

		/// <summary>
		/// Creates a new building section
		/// </summary>
		/// <param name="secTree">tree where building section is saved (contains title block etc.), if null empty building section is created</param>
		/// <param name="UndoName">undo name for building section, if undo is not used this doesn't matter</param>
		/// <param name="SecName">name of new building section</param>
		/// <param name="dNiveau">height of new building section in m</param>
		/// <param name="AddToUndo">indicates if creation should be added to undo</param>
		/// <returns>indicates whether building section was created</returns>
		public bool CreateBuildingSection(NCTreeStructW secTree, string UndoName, string SecName, double dNiveau, bool AddToUndo)
		{
			// Creates building sections in the current storey at height dNiveau minus the storey's
			// own height. A storey at 250 and dNiveau 300 give z = 50. With secTree set, each
			// top-level node of secTree is copied into its own building section, with IDs
			// renumbered above NcTree's last ID. The first copy uses the section created here, and
			// later ones get new sections. The last created section becomes current.
			try
			{
				if (!NcTree.NODE_SetAsCurrent(TreeCNC.INIT)) return false;
				double stoeryNiveau = 0;
				GetNiveau(CurrentStoreyID, ref stoeryNiveau);

				if (!NcTree.NODE_SetAsCurrent(CurrentStoreyID)) return false;
				int BuildingSectionID = NcTree.NODE_CreateLogicalClient(SecName);
				if (!NcTree.NODE_SetAsCurrent(BuildingSectionID)) return false;
				NcTree.NODE_SetMachineNumber(80002);

				double zPosition = dNiveau - stoeryNiveau;

				if (BuildingSectionID > 0 && secTree != null)
				{
					if (!secTree.NODE_SetAsCurrent(TreeCNC.INIT)) return false;

					int buildingCount = secTree.NODE_ClientGetCnt();
					for (int i = 0; i < buildingCount; ++i)
					{
						if (!secTree.NODE_SetAsCurrent(TreeCNC.INIT)) continue;
						int id = secTree.NODE_ClientGetID(i);
						if (!secTree.NODE_SetAsCurrent(id)) continue;

						// Wenn mehr als ein Bauabschnitt zu erzeugen ist, wird für jeden weiteren ein neuer Bauabschnitt angelegt.
						if (i > 0)
						{
							if (!NcTree.NODE_SetAsCurrent(TreeCNC.INIT)) continue;
							if (!NcTree.NODE_SetAsCurrent(CurrentStoreyID)) continue;
							// Further sections take their name from secTree's current node, which
							// the loop just set to the node being copied.
							BuildingSectionID = NcTree.NODE_CreateLogicalClient(secTree.NODE_GetName());
						}

						if (NcTree.NODE_SetAsCurrent(BuildingSectionID))
						{
							NcTree.NODE_MovementAdd(1, "0", "0", zPosition.ToString());
							NcTree.NODE_SetMachineNumber(80002);
							NCTreeStructW tmpTree = new NCTreeStructW(false);
							int node_bau = tmpTree.BOUGH_InsertNode(0, true, secTree, id);
							tmpTree.MoveIDs(node_bau, NcTree.GetLastID());
							NcTree.BOUGH_InsertClients(BuildingSectionID, tmpTree, NcTree.GetLastID());

						}
					}

					// With AddToUndo and an empty secTree, the height offset is applied to the
					// only section, since the loop above did not run.
					if (AddToUndo && buildingCount < 1 && NcTree.NODE_SetAsCurrent(BuildingSectionID))
					{
						NcTree.NODE_MovementAdd(1, "0", "0", zPosition.ToString());
					}

					SetCurrentBuildSectionID(BuildingSectionID);
					return true;
				}

				// zus. Überprung, falls schon durch den Creator das 3D-Objekt gebaut wird
				else if (BuildingSectionID >= 0)
				{
					if (NcTree.NODE_SetAsCurrent(BuildingSectionID))
					{
						NcTree.NODE_MovementAdd(1, "0", "0", zPosition.ToString());
					}

					SetCurrentBuildSectionID(BuildingSectionID);
					return true;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Deletes the current building section or the parts of it not listed in secIDs and adds an undo object
		/// </summary>
		public bool DeleteBuildingSection(string buildSecName, longArrayW secIDs)
		{
			// Deletes from the current storey the current building section, or, when secIDs is
			// given, those of its children not listed in secIDs. Deleted parts are copied into
			// secTree for a delete-type undo entry. The call is refused while commands are blocked
			// or when the storey has fewer than two building sections. The storey's last remaining
			// building section becomes current.
			if (mBlockingInfo.BlockCommands(null))
				return false;

			NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
			if (!NcTree.NODE_SetAsCurrent(CurrentStoreyID))
				return false;

			int buildCount = NcTree.NODE_ClientGetCnt();
			if (buildCount < 2)       // darf nicht gelöscht werden
			{
				return false;
			}

			UndoNcTreeObj undo = new UndoNcTreeObj(mParent.NcTree, eUndoTyp.Delete);
			undo.text = buildSecName;

			NCTreeStructW secTree = new NCTreeStructW(false);
			List<int> delSecIds = new List<int>();

			// Bauabschnitt übernehemen und View löschen
			if (secIDs != null)
			{
				longArrayW buildingChildIds = NcTree.BOUGH_GetClientIDs(CurrentBuildSectionID);
				for (int i = 0; i < buildingChildIds.Count; i++)
				{
					if (!secIDs.Contains(buildingChildIds.ItemVal(i)))
					{
						int id = secTree.BOUGH_InsertNode(0, true, mParent.NcTree, buildingChildIds.ItemVal(i));
						delSecIds.Add(id);
						mParent.view.DeleteBough(buildingChildIds.ItemVal(i), false, true);
					}
				}
			}
			else
			{
				int id = secTree.BOUGH_InsertNode(0, true, mParent.NcTree, CurrentBuildSectionID);
				delSecIds.Add(id);
				mParent.view.DeleteBough(CurrentBuildSectionID, false, true);
			}

			if (!NcTree.NODE_SetAsCurrent(CurrentStoreyID))
				return false;

			// letzten Bauabschnitt als aktuellen setzen
			buildCount = NcTree.NODE_ClientGetCnt();
			// The last client of the storey is taken as the new current section. An ID of 0 or
			// below aborts before any undo entry is added.
			int newBaboID = NcTree.NODE_ClientSetAsCurrent(buildCount - 1);
			if (newBaboID > 0)
			{
				CurrentBuildSectionID = newBaboID;
			}
			else
			{
				return false;
			}

			for (int i = 0; i < delSecIds.Count; i++)
			{
				undo.AddPartialTree(secTree, delSecIds[i], CurrentStoreyID);
			}

			mParent.AddUndo(undo);
			mParent.view.UpdateSolidModel();

			return true;
		}


		/// <summary>
		/// Deletes the current storey and adds an undo object
		/// </summary>
		public bool DeleteCurrentStorey(string buildSecName)
		{
			// Deletes the current storey with an undo entry, but only when commands are not
			// blocked and the building has at least two storeys. The storey is copied for undo
			// before its view objects are deleted. The building's last storey then becomes
			// current, and its parent is recorded as the place to restore to.
			if (mBlockingInfo.BlockCommands(null))
				return false;

			NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
			GoToBuilding();
			int storeyCount = NcTree.NODE_ClientGetCnt();
			if (storeyCount < 2)       // darf nicht gelöscht werden
			{
				return false;
			}

			UndoNcTreeObj undo = new UndoNcTreeObj(mParent.NcTree, eUndoTyp.Delete);
			undo.text = buildSecName;

			NCTreeStructW secTree = new NCTreeStructW(false);

			// TreeID üebernehmen und View löschen
			int delStoreyID = secTree.BOUGH_InsertNode(0, true, mParent.NcTree, CurrentStoreyID);
			mParent.view.DeleteBough(CurrentStoreyID, false, true);

			GoToBuilding();
			// Geschoss löschen
			storeyCount = NcTree.NODE_ClientGetCnt();
			CurrentStoreyID = NcTree.NODE_ClientSetAsCurrent(storeyCount - 1);

			int buildID = -1;
			if (NcTree.NODE_SetAsCurrent(CurrentStoreyID))
			{
				buildID = NcTree.NODE_GetParentID();
			}
			if (buildID < 0)
				return false;

			undo.AddPartialTree(secTree, delStoreyID, buildID);

			mParent.AddUndo(undo);
			mParent.view.UpdateSolidModel();

			return true;
		}

		/// <summary>
		/// Accepts id as current storey only if it is an 80001 node. It also writes the ID to the
		/// root's "CurrentStoreyID" attribute, the same attribute load and save use.
		/// </summary>
		private bool SetCurrentStoreyID_0(int id)
		{
			NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
			if (NcTree.NODE_SetAsCurrent(id) && NcTree.NODE_GetMachineNumber() == 80001)
			{
				CurrentStoreyID = id;
				NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
				NcTree.NODE_AttribSet("CurrentStoreyID", CurrentStoreyID.ToString(), false);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Falls back to the first 80001 storey when id is rejected. It also returns true when id
		/// is rejected and no storey exists.
		/// </summary>
		public bool SetCurrentStoreyID(int id)
		{
			if (!SetCurrentStoreyID_0(id))
			{
				int hlp = 80001;
				longArrayW idF = NcTree.BOUGH_GetTreeIDArray(0, hlp, hlp);
				if (idF != null && idF.Count > 0)
				{
					return SetCurrentStoreyID_0(idF.ItemVal(0));
				}
			}

			return true;
		}
		/// <summary>
		/// sets the current storey by visible storey items only
		/// </summary>
		/// <param name="selIndex">visible index</param>
		/// <returns></returns>
		public bool SetCurrentStorey(int selIndex)
		{
			// Selects the storey at position selIndex among the current storey's siblings. Success
			// also updates the root's CurrentStoreyID attribute.
			NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
			if (NcTree.NODE_SetAsCurrent(CurrentStoreyID) && NcTree.NODE_ClientParentAsCurrent() >= 0)
			{
				int newID = NcTree.NODE_ClientSetAsCurrent(selIndex);
				if (newID > 0)
				{
					CurrentStoreyID = newID;
					NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
					NcTree.NODE_AttribSet("CurrentStoreyID", CurrentStoreyID.ToString(), false);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true only when the layer index actually changed.
		/// </summary>
		public bool SetCurrentLayer(int selIndex)
		{
			if (CurrentLayer != selIndex)
			{
				CurrentLayer = selIndex;
				return true;
			}
			else
				return false;
		}

		public MDIParent MDI
		{
			get
			{
				return mParent;
			}
		}

		#endregion

		#region Zusatzfunktionen

		/// <summary>
		///  number of the Layers
		/// </summary>
		public int countLayers
		{
			// Counts the direct children of the layers node, creating that node if needed.
			get
			{
				int id = GoToLayers();
				if (NcTree.NODE_SetAsCurrent(id))
				{
					return NcTree.NODE_ClientGetCnt();
				}
				return 0;
			}
		}

		/// <summary>
		/// Accepts id only if it is an 80002 node whose parent has an ID above 0. That parent
		/// storey then gets the "CurrentBuildSection" attribute. CurrentBuildSectionID is assigned
		/// before the parent check, so it changes even when false is returned.
		/// </summary>
		private bool SetCurrentBuildSectionID_0(int id)
		{
			NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
			if ((NcTree.NODE_SetAsCurrent(id)) && (NcTree.NODE_GetMachineNumber() == 80002))
			{
				CurrentBuildSectionID = id;
				if (NcTree.NODE_ClientParentAsCurrent() > 0)
				{
					NcTree.NODE_AttribSet("CurrentBuildSection", id.ToString(), false);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Falls back to the first 80002 node in the tree when id is rejected.
		/// </summary>
		public bool SetCurrentBuildSectionID(int id)
		{
			if (!SetCurrentBuildSectionID_0(id))
			{
				int hlp = 80002;
				longArrayW idF = NcTree.BOUGH_GetTreeIDArray(0, hlp, hlp);
				if (idF != null && idF.Count > 0)
				{
					if (SetCurrentBuildSectionID_0(idF.ItemVal(0)))
					{
						return true;
					}
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// sets the current building section by visible items only
		/// </summary>
		/// <param name="selIndex">visible index</param>
		/// <returns></returns>
		public bool SetCurrentBuildSection(int selIndex)
		{
			// Selects the building section at position selIndex among the current section's
			// siblings.
			NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
			if (NcTree.NODE_SetAsCurrent(CurrentBuildSectionID))
			{
				if (NcTree.NODE_ClientParentAsCurrent() > 0)
				{
					int newID = NcTree.NODE_ClientSetAsCurrent(selIndex);
					if (newID > 0)
					{
						SetCurrentBuildSectionID(newID);
						CurrentBuildSectionID = newID;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the niveau of the current or specified (nodeID) storey
		/// </summary>
		/// <param name="nodeID">current if -1</param>
		/// <param name="niveau">Niveau of the 0-point</param>
		/// <returns>wether success or not</returns>
		public bool GetNiveau(int nodeID, ref double niveau)
		{
			// Niveau is the z translation of the node's current matrix, as also used by
			// CreateBuildingSection to compute relative heights.
			NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
			if (NcTree.NODE_SetAsCurrent(nodeID))
			{
				Matrix43W mat = NcTree.NODE_GetCurrentMatrix();
				if (mat != null)
				{
					niveau = mat.Get43();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Get storey and building section name of current selection
		/// </summary>
		public string GetCurrentComponentName()
		{
			// With all building sections visible, only the storey name is returned. Otherwise
			// "storey section " is returned. Both forms end with a space.
			string retString = "";
			if (AllBuildSectionsVisible)
			{
				// Stockwerksnamen
				NcTree.NODE_SetAsCurrent(0);
				NcTree.NODE_SetAsCurrent(CurrentStoreyID);
				retString = NcTree.NODE_GetName() + " ";
				// keine Bauabschnittnamen
			}
			else
			{
				// Stockwerksnamen
				NcTree.NODE_SetAsCurrent(0);
				NcTree.NODE_SetAsCurrent(CurrentStoreyID);
				retString = NcTree.NODE_GetName();

				// Baubaschnittnamen
				NcTree.NODE_SetAsCurrent(0);
				NcTree.NODE_SetAsCurrent(CurrentBuildSectionID);
				retString += " " + NcTree.NODE_GetName() + " ";
			}
			return retString;
		}

		public PrintManager PrinterDefaults
		{
			get
			{
				return mPrintManager;
			}
			set
			{
				mPrintManager = value;
			}
		}

		public string GetCurrentComponentName(ChildViewBase child)
		{
			return child.componentName;
		}


		/// <summary>
		/// Uses the project name attribute of the root if it is set, else the file name without
		/// folder and extension. "C:\p\Haus.v2.xml" gives "Haus.v2". A name whose only dot is its
		/// first character keeps it, since index 0 is not removed.
		/// </summary>
		public string projectName
		{
			get
			{
				try
				{
					NcTree.NODE_SetAsCurrent(0);
					string proName = GetAtt(ProjectInfoData.mprojectname);
					if (proName.Length > 0)
						return proName;

					proName = mFileName;
					// den Directory-Path wegmachen
					int index = proName.LastIndexOf("\\");
					if (index > 0)
						proName = proName.Remove(0, index + 1);
					// vom Dateityp befreien
					index = proName.LastIndexOf(".");
					if (index > 0)
					{
						int length = proName.Length;
						proName = proName.Remove(index, length - index);
					}
					return proName;
				}
				catch
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Returns true, and suppresses the blocking dialog, as soon as a partial tree of the undo
		/// object holds no nodes with machine numbers 0–4999. It returns false otherwise or on an
		/// exception.
		/// </summary>
		public bool AreCNCUnitInUndoRedo(UndoBaseObj undoObj)
		{
			try
			{
				foreach (UndoPartialBaseObj up in undoObj.partials)
				{
					foreach (PartialNcTreeObj ptO in up.partialNcTree)
					{
						if (ptO != null)
						{
							longArrayW cncArr = ptO.sourceNcTree.BOUGH_GetTreeIDArray(0, 0, 4999);
							if (cncArr != null && cncArr.Count == 0)
							{
								mBlockingInfo.disableBlockingDialog = true;
								return true;
							}

						}
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}
		#endregion
		#region Dachstile and the Stuff

		/// <summary>
		/// Roof-style machine numbers, 80102 before 80101. RoofStylesArray converts the same list.
		/// </summary>
		public static intCollection RoofStylesCol()
		{
			intCollection col = new intCollection();
			col.Add(80102);
			col.Add(80101);
			return col;
		}


		public static MCppLink.longArrayW RoofStylesArray()
		{
			intCollection col = new intCollection(RoofStylesCol());
			longArrayW ids = new longArrayW();
			foreach (intObj o in col)
			{
				ids.Add(o.mVal);
			}
			return ids;
		}

		public intCollection RoofSurfacesCol()
		{
			return RoofSurfacesCol(false);
		}

		/// <summary>
		/// Default surface set: dormer surfaces included; verge, holes and quantity surfaces
		/// excluded.
		/// </summary>
		public intCollection RoofSurfacesCol(bool bWithVerge)
		{
			return RoofSurfacesCol(bWithVerge, false, true, false);

		}

		/// <summary>
		/// Builds the roof surface machine list. 80400, 80469 and 80416 are always included. The
		/// flags add the dormer numbers, the quantity-surface numbers, verge 80501 and hole 80451.
		/// </summary>
		public static intCollection RoofSurfacesCol(bool bWithVerge, bool bholes, bool bWithDormersSur, bool bWithQuantitySurfaces)
		{
			intCollection col = new intCollection();
			col.Add(80400);
			col.Add(80469);
			col.Add(80416);
			if (bWithDormersSur)
			{
				col.Add(80415);
				col.Add(80413);
				col.Add(80412);
				col.Add(80411);
				col.Add(80410);
				col.Add(80414);
			}
			if (bWithQuantitySurfaces)
			{
				col.Add(80461);
				col.Add(80460);
				col.Add(80463);
				col.Add(80462);
				col.Add(80464);
			}
			if (bWithVerge)
			{
				col.Add(80501);
			}

			if (bholes)
			{
				col.Add(80451);
			}
			return col;
		}
		/// <summary>
		/// Gibt die UnterKonstruktionen des Daches zurcük 3D, Opening, Structure Opening
		/// </summary>
		/// <returns></returns>
		public intCollection RoofSurfaceHoles(bool withStructureHole)
		{
			// intCollection form of RoofSurfaceHolesArray. 80451 is always present, and 80456 and
			// 80458 are added with structure holes.
			try
			{
				return new intCollection(RoofSurfaceHolesArray(withStructureHole));
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Gibt die UnterKonstruktionen des Daches zurcük 3D, Opening, Structure Opening
		/// </summary>
		/// <returns></returns>
		public static MCppLink.longArrayW RoofSurfaceHolesArray(bool withStructureHole)
		{
			try
			{
				MCppLink.longArrayW col = new MCppLink.longArrayW();
				col.Add(80451);
				if (withStructureHole)
				{
					col.Add(80456);
					col.Add(80458);
				}
				return col;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// Same six dormer surface numbers as the dormer branch of RoofSurfacesCol and as
		/// SurfacesDormerCol.
		/// </summary>
		public intCollection RoofSurfacesDormersCol()
		{
			intCollection col = new intCollection();
			col.Add(80415);
			col.Add(80413);
			col.Add(80412);
			col.Add(80411);
			col.Add(80410);
			col.Add(80414);
			return col;
		}

		/// <summary>
		/// Wall layer machine numbers 40001 to 40004. allLayers adds 40006 to 40008.
		/// </summary>
		public intCollection WallLayersCol(bool allLayers = false)
		{
			intCollection col = new intCollection();
			col.Add(40004);
			col.Add(40003);
			col.Add(40001);
			col.Add(40002);
			if (allLayers)
			{
				col.Add(40007);
				col.Add(40006);
				col.Add(40008);
			}
			return col;
		}

		#endregion Dachstile and the Stuff

		#region Generic

		public void SetProjDataAtt(ProjectDataDlgParam data)
		{
			// Writes every project, building, planner and structure field from the dialog
			// parameters as attributes on the tree's current node. The caller must make the
			// intended node current first.
			NcTree.NODE_AttribSet("projectname", data.mProName, false);
			NcTree.NODE_AttribSet("projectstrasse", data.mProStrasse, false);
			NcTree.NODE_AttribSet("projecthnr", data.mProHNr, false);
			NcTree.NODE_AttribSet("projectplz", data.mProPLZ, false);
			NcTree.NODE_AttribSet("projectort", data.mProOrt, false);
			NcTree.NODE_AttribSet("projectland", data.mProLand, false);
			NcTree.NODE_AttribSet("projectzusatz", data.mProZusatz, false);
			NcTree.NODE_AttribSet("projectremark", data.mProRem, false);

			NcTree.NODE_AttribSet("bldname", data.mBauName, false);
			NcTree.NODE_AttribSet("bldadresses", data.mBauAnr, false);
			NcTree.NODE_AttribSet("bldstrasse", data.mBauStrasse, false);
			NcTree.NODE_AttribSet("bldhnr", data.mBauHNr, false);
			NcTree.NODE_AttribSet("bldplz", data.mBauPLZ, false);
			NcTree.NODE_AttribSet("bldort", data.mBauOrt, false);
			NcTree.NODE_AttribSet("bldland", data.mBauLand, false);
			NcTree.NODE_AttribSet("bldzusatz", data.mBauZusatz, false);
			NcTree.NODE_AttribSet("bldremark", data.mBauRem, false);

			NcTree.NODE_AttribSet("fltname", data.mPlanName, false);
			NcTree.NODE_AttribSet("fltadresses", data.mPlanAnr, false);
			NcTree.NODE_AttribSet("fltstrasse", data.mPlanStrasse, false);
			NcTree.NODE_AttribSet("flthnr", data.mPlanHNr, false);
			NcTree.NODE_AttribSet("fltplz", data.mPlanPLZ, false);
			NcTree.NODE_AttribSet("fltort", data.mPlanOrt, false);
			NcTree.NODE_AttribSet("fltland", data.mPlanLand, false);
			NcTree.NODE_AttribSet("fltzusatz", data.mPlanZusatz, false);
			NcTree.NODE_AttribSet("fltremark", data.mPlanRem, false);

			NcTree.NODE_AttribSet("structname", data.mTragName, false);
			NcTree.NODE_AttribSet("structadresses", data.mTragAnr, false);
			NcTree.NODE_AttribSet("structstrasse", data.mTragStrasse, false);
			NcTree.NODE_AttribSet("structhnr", data.mTragHNr, false);
			NcTree.NODE_AttribSet("structplz", data.mTragPLZ, false);
			NcTree.NODE_AttribSet("structort", data.mTragOrt, false);
			NcTree.NODE_AttribSet("structland", data.mTragLand, false);
			NcTree.NODE_AttribSet("structzusatz", data.mTragZusatz, false);
			NcTree.NODE_AttribSet("structremark", data.mTragRem, false);
		}

		#endregion Generic

		#region Konvertiert Zahl Text

		/// <summary>
		/// Static and shared by every project. ConvertToText multiplies values by this factor
		/// before formatting.
		/// </summary>
		static public double mLengthFactor = 1;
		/// <summary>
		/// Anzahl der Nachkommastellen in der Anzeige
		/// </summary>
		static public int mDecimals = 1;

		/// <summary>
		/// Math.Round throws for decimals outside 0 to 15. That case is logged and returns -1.
		/// </summary>
		public static double RoundDouble87(double toRound, int decimals)
		{
			try
			{
				return Math.Round(toRound, decimals);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return -1;
		}

		/// <summary>
		/// Wandelt die Zahl val in einen Text um, * mLengthFactor
		/// </summary>
		/// <param name="val">double-Wert</param>
		/// <returns>Text des Double-Wertes</returns>
		public static string ConvertToText(double val, bool withMeasureUnit = false)
		{
			// Formats a length after applying mLengthFactor. In feet-and-inch mode the value is
			// split using 30.48 per foot and 2.54 per inch, plus fractions of 1/mDecimalInchFoot
			// inch. With 100 and 8 fractions this gives 3 ft, then 8.56 left, 3 in, then 0.94
			// left, and 0.94 / 0.3175 truncated to 2, so "3' 3 2/8\"". Otherwise it formats with
			// mDecimals and trims trailing zeros and the separator.
			try
			{
				val *= mLengthFactor;
				string retStr;
				if (DoubleEdit.DoubleBox.mMeasureUnit == (int)eMeasureUnit.feetAndInch)
				{
					double meter = val;
					int feet = (int)(meter / 30.48);
					double hlp = meter - (feet * 30.48);
					int inch = (int)(hlp / 2.54);
					int inchfract = (int)((hlp - (inch * (2.54))) / ((2.54) / DoubleEdit.DoubleBox.mDecimalInchFoot));
					string footStr = "";
					if (feet != 0) footStr = feet.ToString() + "' ";
					string inchFractStr = "";
					if (inchfract != 0) inchFractStr = " " + inchfract.ToString() + "/" + DoubleEdit.DoubleBox.mDecimalInchFoot.ToString();
					if (inch != 0)
						return footStr + inch.ToString() + inchFractStr + "\"";
					else
						return footStr + inchFractStr + "\"";}
				// Expression to convert numbers into strings
				retStr = val.ToString("F" + mDecimals.ToString(), System.Globalization.NumberFormatInfo.CurrentInfo);
				// delete the zeros at the end of the double-number. 
				for (int index = retStr.Length - mDecimals - 1, i = retStr.Length - 1; i != index; --i)
				{
					if (retStr.Substring(i, 1) == "0")
					{
						retStr = retStr.Remove(i);
					}
					else
						break;

				}

				// If mDecimals is 0 there is no separator, so this check leaves the string
				// unchanged.
				if (retStr.Substring(retStr.Length - 1) == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)
					retStr = retStr.Remove(retStr.Length - 1);

				if (withMeasureUnit)
					return retStr + " " + getMeasureUnitText((eMeasureUnit)DoubleEdit.DoubleBox.mMeasureUnit);
				return retStr;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return "";
			}

		}

		public static string ConvertQuadratToText(double val)
		{
			// Formats an area. Inch and feet-and-inch modes convert square meters to square feet
			// with mDecimals decimals and append " sq.ft". Other units keep square meters with 3
			// decimals and " m²". 2 m² in feet mode with one decimal gives 21.52782, then "21.5
			// sq.ft". Plain feet mode keeps the value unconverted but still labels it in square
			// feet.
			try
			{
				int decimals = mDecimals;
				if (DoubleEdit.DoubleBox.mMeasureUnit == (int)eMeasureUnit.inch || DoubleEdit.DoubleBox.mMeasureUnit == (int)eMeasureUnit.feetAndInch)
				{
					val *= getMeasureFactorForQuadratMeters(eMeasureUnit.feet);
				}
				else
				{
					val *= getMeasureFactorForQuadratMeters(eMeasureUnit.meter);
					decimals = 3;
				}
				string retStr = val.ToString("F" + decimals.ToString(), System.Globalization.NumberFormatInfo.CurrentInfo);
				for (int index = retStr.Length - decimals - 1, i = retStr.Length - 1; i != index; --i)
				{
					if (retStr.Substring(i, 1) == "0")
						retStr = retStr.Remove(i);
					else
						break;
				}

				if (retStr.Substring(retStr.Length - 1) == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)
					retStr = retStr.Remove(retStr.Length - 1);
				if (DoubleEdit.DoubleBox.mMeasureUnit == (int)eMeasureUnit.inch || DoubleEdit.DoubleBox.mMeasureUnit == (int)eMeasureUnit.feet
					|| DoubleEdit.DoubleBox.mMeasureUnit == (int)eMeasureUnit.feetAndInch)
					return retStr + " sq." + getMeasureUnitText(eMeasureUnit.feet);
				else
					return retStr + " m²";
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return "";
			}
		}

		/// <summary>
		/// Wandelt die Zahl val in einen Text um 
		/// </summary>
		/// <param name="val">Zahl</param>
		/// <returns>Text der Zahl</returns>
		public static string ConvertToText2(double val)
		{
			try
			{
				// Same formatting and trimming as ConvertToText, without the length factor or unit
				// handling.
				string ret = val.ToString("F" + mDecimals.ToString(), System.Globalization.NumberFormatInfo.CurrentInfo);
				// delete the zeros at the end
				for (int index = ret.Length - mDecimals - 1, i = ret.Length - 1; i != index; --i)
				{
					if (ret.Substring(i, 1) == "0")
						ret = ret.Remove(i);
					else
						break;

				}

				if (ret.Substring(ret.Length - 1) == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)
					ret = ret.Remove(ret.Length - 1);
				return ret;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return "";
			}

		}

		public static string ConvertAngelToPCString(double val, bool withUnit = true)
		{
			// Shows a slope angle in degrees as percent, 100·tan(angle). 45° gives "100%", and 30°
			// with two angle decimals gives 57.735 rounded to "57.74%". Values near 90° grow
			// without bound.
			try
			{
				double tanVal = Math.Tan((val * Math.PI) / 180) * 100;
				string ret = tanVal.ToString("F" + DoubleEdit.DoubleBox.mDecimalsAng.ToString(), System.Globalization.NumberFormatInfo.CurrentInfo);

				for (int index = ret.Length - DoubleEdit.DoubleBox.mDecimalsAng - 1, i = ret.Length - 1; i != index; --i)
				{
					if (ret.Substring(i, 1) == "0")
						ret = ret.Remove(i);
					else
						break;
				}

				if (ret.Substring(ret.Length - 1) == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)
					ret = ret.Remove(ret.Length - 1);
				if (withUnit)
					return ret + "%";
				return ret;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return "";
			}

		}

		public static double GetLengthFactor(eMeasureUnit unit)
		{
			// Factor from centimetres to the target unit. 250 cm × 0.01 gives 2.5 m. Unknown units
			// fall back to 1, meaning centimetres.
			try
			{
				switch (unit)
				{
					case eMeasureUnit.cm:
						return 1.0;
					case eMeasureUnit.mm:
						return 10.0;
					case eMeasureUnit.dm:
						return 0.1;
					case eMeasureUnit.meter:
						return 0.01;
					case eMeasureUnit.inch:
						return 0.393700787401574803149606299212599;
					case eMeasureUnit.feet:
						return 0.032808398950131233595800524934383;
					case eMeasureUnit.yard:
						return 0.010936132983377077865266841644795;
					default:
						return 1.0;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return 1.0;
			}
		}
		/// <summary>
		/// Factor from square meters to the target unit's square. 1 m² is 10000 cm² or about 10.76
		/// sq ft. Unknown units give 1.
		/// </summary>
		public static double getMeasureFactorForQuadratMeters(eMeasureUnit unit)
		{
			try
			{
				switch (unit)
				{
					case eMeasureUnit.cm:
						return 10000.0;
					case eMeasureUnit.mm:
						return 1000000.0;
					case eMeasureUnit.dm:
						return 100.0;
					case eMeasureUnit.meter:
						return 1.0;
					case eMeasureUnit.inch:
						return 1550.003;
					case eMeasureUnit.feet:
						return 10.76391;
					case eMeasureUnit.yard:
						return 1.19599;
					default:
						return 1.0;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return 1.0;
			}
		}
		/// <summary>
		/// Unit suffix for display. Unknown units fall back to "m".
		/// </summary>
		public static string getMeasureUnitText(eMeasureUnit unit)
		{
			try
			{
				switch (unit)
				{
					case eMeasureUnit.cm:
						return "cm";
					case eMeasureUnit.mm:
						return "mm";
					case eMeasureUnit.dm:
						return "dm";
					case eMeasureUnit.meter:
						return "m";
					case eMeasureUnit.inch:
						return "in";
					case eMeasureUnit.feet:
						return "ft";
					case eMeasureUnit.yard:
						return "yd";
					default:
						return "m";
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return "m";
			}
		}
		#endregion

		#region Object To Base64 For Undo and Redo
		/// <summary>
		/// Serializes obj with BinaryFormatter and returns the bytes as Base64 text. The object
		/// graph must be serializable, or null is returned after logging. GetObjectFromDataString
		/// reverses this.
		/// </summary>
		public static string GetDataStringFromObject(object obj)
		{
			MemoryStream s = null;
			try
			{
				s = new MemoryStream();
				new BinaryFormatter().Serialize(s, obj);
				byte[] data = new byte[s.Length];
				s.Seek(0, SeekOrigin.Begin);
				s.Read(data, 0, data.Length);
				return Convert.ToBase64String(data, 0, data.Length);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
			finally
			{
				s.Close();
			}
		}
		/// <summary>
		/// Decodes Base64 and deserializes with BinaryFormatter. Malformed text or data logs and
		/// returns null.
		/// </summary>
		public static object GetObjectFromDataString(string data)
		{
			MemoryStream s = null;
			try
			{
				byte[] arr = Convert.FromBase64String(data);
				s = new MemoryStream(arr);
				return new BinaryFormatter().Deserialize(s);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
			finally
			{
				if (s != null)
					s.Close();
			}
		}
		#endregion

		#region Visibility-Stuff

		/// <summary>
		/// Reads an attribute from the tree's current node, giving "" when it is absent.
		/// </summary>
		string GetAtt(string attName)
		{
			AttributeW att = NcTree.NODE_AttribGet(attName);
			if (att != null)
			{
				return att.cVal;
			}
			return "";
		}


		public intCollection SurfacesDormerCol()
		{
			intCollection tmp = new intCollection();
			tmp.Add(80415);
			tmp.Add(80413);
			tmp.Add(80412);
			tmp.Add(80411);
			tmp.Add(80410);
			tmp.Add(80414);
			return tmp;
		}

		/// <summary>
		/// Appends one value per entry in Variables, in order, so both collections stay parallel.
		/// Entries the caller had already put into Variables are read too.
		/// </summary>
		private void ReadTreeAttribs(StringCollection Variables, StringCollection Values)
		{
			// gibt genau den Schlüssel und seinen Value
			foreach (string s in Variables)
			{
				Values.Add(GetAtt(s));
			}
		}

		/// <summary>
		/// Liefert die Variablen und Werte für den Titleblock
		/// </summary>
		/// <param name="child">View</param>
		/// <param name="Variables">Ergebnis Variables</param>
		/// <param name="Values">Ergebnis Values</param>
		public bool GetStandardTitleBlockVariables(ChildViewBase2D child, ref StringCollection Variables, ref StringCollection Values)
		{
			// Builds parallel name and value lists for a title block. It reads project, building
			// and planner attributes from the root, then adds the file path and name, current date
			// (dd.MM.yyyy) and short time, the current section, storey and component names, and
			// the view's name and number. A child.Text of "3: Plan" gives name "Plan" and, lacking
			// a stored ViewNr, number "3". The text must contain a colon, or the Split index
			// throws.
			if (Variables == null)
				Variables = new StringCollection();
			if (Values == null)
				Values = new StringCollection();

			if (NcTree != null)
			{
				NcTree.NODE_SetAsCurrent(TreeCNC.INIT);
				string[] proj = { ProjectInfoData.mprojectname, ProjectInfoData.mprojectfile, ProjectInfoData.mprojectdate, ProjectInfoData.mprojectstrasse, ProjectInfoData.mprojecthnr, ProjectInfoData.mprojectplz, ProjectInfoData.mprojectort, ProjectInfoData.mprojecttel,
							ProjectInfoData.mprojectfax, ProjectInfoData.mprojectmail, ProjectInfoData.mprojectland, ProjectInfoData.mprojectzusatz, ProjectInfoData.mprojectremark };
				string[] bld = { ProjectInfoData.mbldname, ProjectInfoData.mbldnname, ProjectInfoData.mbldadresses, ProjectInfoData.mbldstrasse, ProjectInfoData.mbldhnr, ProjectInfoData.mbldplz, ProjectInfoData.mbldort, ProjectInfoData.mbldtel,
							ProjectInfoData.mbldfax, ProjectInfoData.mbldmail, ProjectInfoData.mbldland, ProjectInfoData.mbldzusatz, ProjectInfoData.mbldremark };
				string[] flt = { ProjectInfoData.mfltname, ProjectInfoData.mfltnname, ProjectInfoData.mfltadresses, ProjectInfoData.mfltstrasse, ProjectInfoData.mflthnr, ProjectInfoData.mfltplz, ProjectInfoData.mfltort, ProjectInfoData.mflttel,
							ProjectInfoData.mfltfax, ProjectInfoData.mfltmail, ProjectInfoData.mfltland, ProjectInfoData.mfltzusatz, ProjectInfoData.mfltremark };
				Variables.AddRange(proj);
				Variables.AddRange(bld);
				Variables.AddRange(flt);

				ReadTreeAttribs(Variables, Values);
			}

			Variables.Add("pathandfile");
			Values.Add(mFileName);
			Variables.Add("filename");
			string fileName2 = System.IO.Path.GetFileName(mFileName);
			Values.Add(fileName2);
			Variables.Add("date");
			string sdate = System.DateTime.Now.ToString("dd.MM.yyyy");
			Values.Add(sdate);
			Variables.Add("time");
			string stime = System.DateTime.Now.ToString("t");
			Values.Add(stime);

			string currBS = "";
			if (NcTree.NODE_SetAsCurrent(CurrentBuildSectionID))
				currBS = NcTree.NODE_GetName();
			Variables.Add("buildsection");
			Values.Add(currBS);
			string currStory = "";
			if (NcTree.NODE_SetAsCurrent(CurrentStoreyID))
				currStory = NcTree.NODE_GetName();
			Variables.Add("storey");
			Values.Add(currStory);
			string currComp = "";
			currComp = GetCurrentComponentName(child);
			Variables.Add("component");
			Values.Add(currComp);

			// Name = Viewname without Indicator
			Variables.Add("name");
			string sname = child.Text.Split(':')[1].TrimStart();
			Values.Add(sname);

			Variables.Add("number");
			string snumber = "";
			// For a view stored in the tree, the number comes from its "ViewNr" attribute.
			// Otherwise the child's own mViewNumber is used, and in both cases the text before the
			// colon is the fallback.
			if (child.GetViewTreeID() > 0)
			{
				// dann auch den Viewnumber aus dem Baum holen
				snumber = NcTree.NODE_AttribGet("ViewNr", child.GetViewTreeID());
				if (snumber != null && snumber.Length > 0)
				{
					Values.Add(snumber);
				}
				else
				{
					Values.Add(child.Text.Split(':')[0].Trim());
				}

			}
			else
			{
				if (child.mViewNumber.Length > 0)
				{
					Values.Add(child.mViewNumber);
				}
				else
					Values.Add(child.Text.Split(':')[0].Trim());
			}


			return true;
		}

		public bool SetRaltaliaVersionInTree()
		{
			try
			{
				// Writes the cross and arch segment counts as root parameters and the version text
				// of MDI as the "visVer" root attribute. It returns the attribute result, or false
				// when the tree, MDI or root is unavailable.
				if (NcTree != null && MDI != null && NcTree.NODE_SetAsCurrent(TreeCNC.INIT))
				{
					NcTree.NODE_ParameterSet("RoundSec", defaultValues.mSegmentsCross);
					NcTree.NODE_ParameterSet("Camber", defaultValues.mSegmentsRArch);
					return NcTree.NODE_AttribSet("visVer", MDI.raltaliaVersionText, false);
				}

				return false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);

				return false;
			}
		}

		public string GetRaltaliaVersionFromTree()
		{
			try
			{
				// Returns the "visVer" root attribute, a fixed marker text when the attribute is
				// missing, or "" after an exception.
				if (NcTree != null && MDI != null && NcTree.NODE_SetAsCurrent(TreeCNC.INIT)
					&& TreeCNC.FindAttibute(NcTree, "visVer"))
				{
					return TreeCNC.GetAttibuteString(NcTree, "visVer");
				}

				return "No Version in Tree";
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);

				return "";
			}
		}
		#endregion
	}
}
