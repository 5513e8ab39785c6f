using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using MCppLink;
using WW.Math;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Beaver.Forms.Generell;
using Beaver.Intern.Views;
using BeaverRes;
using Newtonsoft.Json;

namespace Beaver
{
	/// <summary>
	/// </summary>
	public partial class ChildWallView2D : ChildView2D
	{
		/// <summary>
		/// load event is called everytime a childview is created. this function is overloaded
		/// because sometimes we have to recompute the projectLayout (when import a new storey
		/// (after adding a new storey))
		/// </summary>
		protected override void Child_OnLoad(object sender, System.EventArgs e)
		{
			try
			{
				if (beaverMDI == null)
					return;

				mButtonMeasure.ToolTips = mMdi.StrMan.FindStringByKey("Attri-Measure");

				mVisualAngles.viewTyp = BeaverDll.eViewTypes.evtWallOverall;
				if (beaverMDI != null)
				{
					beaverMDI.check2DTitleBlock(mViewInside);

					// If the node is not itself machine 41000, the view is moved to its nearest
					// ancestor with machine 41000, and mWallID is replaced by that ancestor's id.
					// If the ancestor cannot be made current, loading stops here.
					if (beaverMDI.NcTree.NODE_SetAsCurrent(mWallID))
					{
						int firsmach=beaverMDI.NcTree.NODE_GetMachineNumber();
						if (firsmach != 41000)
						{
							int hbrwid=Common.TreeCNC.FindParent(beaverMDI.NcTree, mWallID, 41000);
							if (hbrwid >= 0)
							{
								if (beaverMDI.NcTree.NODE_SetAsCurrent(hbrwid))
								{
									beaverMDI.NcTree.NODE_GetWallLayerNumber(); //davor war mnodeWallNumber=-1 hieraus folgte Error Fehlernummer 3043 
									mWallID = hbrwid;
								}
								else
									return;
							}
						}
						
            if (beaverMDI.NcTree.NODE_SetAsCurrent(mWallID))
            {
              // The axis point is scaled by 0.01, so 250 becomes 2.5.
              mOrigin = VecXYZ.convert(beaverMDI.NcTree.NODE_GetAxisPoint(-1, false, false, true), 0.01);
              
              // mIsHRBWall is only ever cleared here, never set. Any other machine number keeps
              // its earlier value.
              if(beaverMDI.NcTree.NODE_GetMachineNumber() == 41000)
              {
                mIsHRBWall = false;
              }
            }
            

						ComputeViusalAngles();
              
						if (mViewTreeID <= 0)//new view
							SetViewProps("");
						else
						{
							LoadViewFromTreeBasics(beaverMDI, false, mVisualAngles, mWallID);
						}
					}
					
					Child_OnLoadBase2D();
					SetViewIcon();
					SetToolTips();

					// Adding elements needs both a non-empty id list and feature 7001.
					if (mValidIDs == null || mValidIDs.GetCount() == 0 || !mMdi.mSounder.IsSoundAvailable((short)7001))
						mButtonAddElement.Visible = false;
				}

                if (mProjectTree.NODE_FindParent(mWallID, 80201) > 0)
                {
                  
                    // This flag is only ever set here, never reset.
                    mIsDormerWall = true;
                }
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// serialize this MeaseureChainData object
		/// </summary>
		/// <param name="mcd">MeaseureChainData to serialize</param>
		/// <returns>Backup of the Variable in base64 string</returns>
		private string SerializeMeasureChainDatas(MeasureChainData mcd)
		{
			try
			{
				BinaryFormatter bf = new BinaryFormatter();
				MemoryStream ms = new MemoryStream();
				bf.Serialize(ms, mcd);
				ms.Seek(0, SeekOrigin.Begin);
				Byte[] inBytes = new Byte[ms.Length];
				ms.Read(inBytes, 0, inBytes.Length);
				ms.Close();
				return Convert.ToBase64String(inBytes, 0, inBytes.Length);// ToString;
			}
			catch(Exception e)
			{
				Globals.AddError(e);
				return "";
			}
		}

		/// <summary>
		/// serialize this MeaseureChainName
		/// </summary>
		/// <param name="mcd">MeaseureChainName to serialize</param>
		/// <returns> base64 string</returns>
		private string SerializeMeasureChainNames(MeasureChainName mcd)
		{
			try
			{
				BinaryFormatter bf = new BinaryFormatter();
				MemoryStream ms = new MemoryStream();
				bf.Serialize(ms, mcd);
				ms.Seek(0, SeekOrigin.Begin);
				Byte[] inBytes = new Byte[ms.Length];
				ms.Read(inBytes, 0, inBytes.Length);
				ms.Close();
				return Convert.ToBase64String(inBytes, 0, inBytes.Length);// ToString;
			}
			catch(Exception e)
			{
				Globals.AddError(e);
				return "";
			}
		}
		/// <summary>
		/// Create a MeasureChainData object from base64 string
		/// </summary>
		/// <param name="data">base64 string</param>
		public void SetMeasureChainDatasFromString(string data)
		{
			try
			{
				MemoryStream ms=new MemoryStream(Convert.FromBase64String(data));
				BinaryFormatter bf=new BinaryFormatter();
				bf.Binder = new MeasureChainDataBinder();
				mDatas=(MeasureChainData)bf.Deserialize(ms);
				ms.Close();

				// necessary for older beaver projects
				if(mDatas.mDistances == null || mDatas.mDistances.Count == 0)
				{
					mDatas.mDistances=new List<double>();
					if(mDatas.mMeasureDataList != null)
					{
						for(int i=0; i< mDatas.mMeasureDataList.Count; i++)
							mDatas.mDistances.Add(mDatas.mDistance);
					}
				}
			}
			catch(Exception e)
			{
                Globals.AddError(e);
			}
		}

		/// <summary>
		/// restricts the types that may be created when reading stored measure chain data
		/// </summary>
		private sealed class MeasureChainDataBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// Resolves only types that pass IsAllowed. An unresolvable or rejected type throws
			/// SerializationException, which the calling Set...FromString method catches and logs.
			/// In that case mDatas or mNames keeps its previous value.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type t = Type.GetType(typeName + ", " + assemblyName, false);
				if (t == null || !IsAllowed(t))
					throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
				return t;
			}

			/// <summary>
			/// Arrays and generic arguments are checked recursively, so List&lt;Foo&gt; passes only
			/// if Foo passes. Allowed types are primitives, enums, string, decimal, DateTime,
			/// Color, anything from the assembly that holds MeasureChainData, and
			/// System.Collections.Generic types from the core library.
			/// </summary>
			private static bool IsAllowed(Type t)
			{
				if (t.IsArray)
					return IsAllowed(t.GetElementType());
				if (t.IsGenericType)
				{
					foreach (Type a in t.GetGenericArguments())
						if (!IsAllowed(a))
							return false;
					t = t.GetGenericTypeDefinition();
				}
				if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Color))
					return true;
				if (t.Assembly == typeof(MeasureChainData).Assembly)
					return true;
				return t.Assembly == typeof(object).Assembly && t.Namespace == "System.Collections.Generic";
			}
		}

		public void SetMeasureChainNamesFromString(string data)
		{
			try
			{
				MemoryStream ms=new MemoryStream(Convert.FromBase64String(data));
				BinaryFormatter bf=new BinaryFormatter();
				bf.Binder = new MeasureChainDataBinder();
				mNames=(MeasureChainName)bf.Deserialize(ms);
				ms.Close();
			}
			catch(Exception e)
			{
                Globals.AddError(e);
			}
		}

		public override void SaveViewToTree()
		{
			try
			{
				NCTreeStructW mpt = beaverMDI.NcTree;

				// The attributes below go to whichever node is current after these two calls. Any
				// tree call that changes the current node must not be placed between them and the
				// attribute writes.
				if (!CreateViewNode(mpt))
					return;

				if (!SaveViewToTreeBasics(mpt))
					return;

				mpt.NODE_AttribSet("WallID", mWallID.ToString(), false);
				mpt.NODE_AttribSet("WallViewInside", Convert.ToString(Convert.ToInt32(mViewInside)), false);

				// convert mWallViewProps to internal string
				mWallViewProps.PrintMan = mPrintData;
				mWallViewProps.mCaptionSettings = mCaptionSettings;
				string wallViewProps = mWallViewProps.SerializeMe();

        mpt.NODE_AttribSet("ViewProps", wallViewProps, false);

				// the measuring planes and names
				string measureDatas = SerializeMeasureChainDatas(mDatas);
				string measureNames = SerializeMeasureChainNames(mNames);

				mpt.NODE_AttribSet("MeasureDatas", measureDatas, false);
				mpt.NODE_AttribSet("MeasureNames",measureNames, false);

				//save ids ---------------------------
				if ( mOnlySelectionTimbers && mValidIDs != null && mValidIDs.GetCount() != 0 )
				{
					string valIds=mValidIDs.GetItem(0).ToString();

					for (int i=1; i<mValidIDs.GetCount();i++)
						valIds=valIds+";"+mValidIDs.GetItem(i);
					
					mpt.NODE_AttribSet("ValIds",valIds, false);
				}

				if (mValidIDs2 != null && mValidIDs2.GetCount() != 0)
				{
					string valIds2=mValidIDs2.GetItem(0).ToString();

					for (int i=1; i<mValidIDs2.GetCount();i++)
						valIds2=valIds2+";"+mValidIDs2.GetItem(i);

					mpt.NODE_AttribSet("ValIds2",valIds2, false);
				}

				if(mIncludeIDs != null && mIncludeIDs.Count != 0)
				{
					string strIncludeIds = mIncludeIDs[0].mVal.ToString();
					for(int i = 1; i < mIncludeIDs.Count; i++)
					{
						strIncludeIds = strIncludeIds + ";" + mIncludeIDs[i].mVal;
					}

					mpt.NODE_AttribSet("IncludeIds", strIncludeIds, false);
				}

				mpt.NODE_AttribSet("rotate90", Convert.ToString(Convert.ToInt32(mWallViewProps.mRotateView)), false);

				SaveViewToTree2D();
			}
			catch (Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		
		//Beschriftung Stempel--------------------------------------------------------------------

		public override void GetTitleBlockVariables(ref StringCollection Variables, ref StringCollection Values)
		{
			if (Variables == null || Values == null)
				return;

			//Measure
			Variables.Add("measure");
			
			// Variables and Values are parallel lists, so each Add pair must stay in the same
			// order. With a scale of 50 the value reads "1:50" followed by the unit. mGraphics[0]
			// must already exist.
			string measure = String.Format("1:{0}{1}", mGraphics[0].masure, this.GetMeasureUnit());
			Values.Add(measure);

		  Variables.Add("windowcaption");
		  Values.Add(this.Text);
		}

		protected void CoordinateLayoutCreating()
		{
			try
			{
        // Without feature 7001, or for a view whose mIsHRBWall is false, all extra views and
        // display options are forced off. This overrides whatever was loaded into mWallViewProps.
        if (!beaverMDI.mSounder.IsSoundAvailable((short)7001) || !mIsHRBWall)
        {
          mWallViewProps.showTopView = false;
          mWallViewProps.showSideView = false;
          mWallViewProps.showGroundView = false;

          mWallViewProps.mShowCrosses = false;
          mWallViewProps.mShowAllLayerDA = false;
          mWallViewProps.mShowAllLayerSA = false;
          mWallViewProps.mUseLayerColor = false;
          mWallViewProps.mShowAllLayerDim = false;
          mWallViewProps.mShowFFB = false;
          
          mWallViewProps.showFrontCutView = false;
          mWallViewProps.showSideCutView = false;
          mWallViewProps.showTopCutView = false;

          mWallViewProps.mRotateMeasure = false;
          mWallViewProps.mShowMeasureInViews = false;
          mWallViewProps.mShowDiagonalWallDim = false;
          mWallViewProps.mShowFiberDirection = false;
          mWallViewProps.mShowTilt = false;
        }

				// The printable area is the page minus its margins. For example, 0.297 - (0.02 +
				// 0.02) = 0.257 m.
				double winwidth = mPrintData.pageDimension.widthMeter - (mPrintData.pageDimension.marginLeftMeter + mPrintData.pageDimension.marginRightMeter);
				double winheight = mPrintData.pageDimension.heightMeter - (mPrintData.pageDimension.marginTopMeter + mPrintData.pageDimension.marginBottomMeter);

        VecXY BottomLeft = new VecXY((double)mPrintData.pageDimension.marginLeftMeter, (double)mPrintData.pageDimension.marginBottomMeter);

				//refresh mValidIDs
				if(beaverMDI.D3DModelCache.replaceObjCollection.Count == 0)
					mGraphics.theAutoMeasureObjs.Clear();

				RefreshValidIDs(true, mOnlySelectionTimbers);
        
				RefreshLayerFilter();

                // With more sheets, one sheet is made per entry in mValidLayerIDs.
                if (mWallViewProps.mMoreSheets && mMdi.mSounder.IsSoundAvailable((short)7001))
					mGraphics.mSheetCount = mValidLayerIDs.Count;
				else
					mGraphics.mSheetCount = 1;
				
				//Create the filter (include filter for visibility of board layers)
				//every view (Front-, Top- Side-View) gets its own instance of Diplayfilte
				
				//if we want to hide all walls (Dachansicht)->mShowAllLayerDA is set to false 
				//aber crosses should be visible
				if (mWallViewProps.mShowAllLayerSA)
				{
					InitSideViewFilter();//Create SideViewFilter 
				}
				else
				{
					//NO mSideViewFilter
					mSideViewFilter = null;
				}

				
				if (mWallViewProps.mShowAllLayerDA)
				{
					InitTopViewFilter();//Create Top Filter, only visible boards without crosses
				}
				else
				{
					// The top filter is still built, but it moves into mCrossWallsFilter and the
					// top view is left empty. From here on mTopViewFilter and mSideViewFilter may
					// be null, which is why every later use checks them.
					InitTopViewFilter();

					mCrossWallsFilter = mTopViewFilter.Clone();//topfilter contains only Cross-walls
					mTopViewFilter = null;//topview should be empty
				}

				DisplayFilterItem item;
				item = mDisplayFilter.GetDisplayFilterItem(0);
				
				if (item != null)
				{
					// One clone is shared by all four filters. When the source item is absent, the
					// same slot is removed from each filter so an entry from an earlier layout
					// does not persist.
					item = item.Clone();
					//All Views have dl/ds filter
					mLayerFilter.AddFilter(item);
					if (mTopViewFilter != null)
						mTopViewFilter.AddFilter(item);
					if (mSideViewFilter != null)
						mSideViewFilter.AddFilter(item);
					if (mCrossWallsFilter != null)
						mCrossWallsFilter.AddFilter(item);
				}
				else
				{
					if (mLayerFilter.Find(0))
						mLayerFilter.Remove(0);

					if (mTopViewFilter != null && mTopViewFilter.Find(0))
						mTopViewFilter.Remove(0);

					if (mSideViewFilter != null && mSideViewFilter.Find(0))
						mSideViewFilter.Remove(0);

					if (mCrossWallsFilter != null && mCrossWallsFilter.Find(0))
						mCrossWallsFilter.Remove(0);
				}

			
				item = mDisplayFilter.GetDisplayFilterItem(2);
				
				if (item != null)
				{
					item = item.Clone();
					//All Views have dl/ds filter
					mLayerFilter.AddFilter(item);
					if (mTopViewFilter != null)
						mTopViewFilter.AddFilter(item);
					if (mSideViewFilter != null)
						mSideViewFilter.AddFilter(item);
					if (mCrossWallsFilter != null)
						mCrossWallsFilter.AddFilter(item);
				}
				else
				{
					if (mLayerFilter.Find(2))
						mLayerFilter.Remove(2);

					if (mTopViewFilter != null && mTopViewFilter.Find(2))
						mTopViewFilter.Remove(2);

					if (mSideViewFilter != null && mSideViewFilter.Find(2))
						mSideViewFilter.Remove(2);

					if (mCrossWallsFilter != null && mCrossWallsFilter.Find(2))
						mCrossWallsFilter.Remove(2);
				}

				item = mDisplayFilter.GetDisplayFilterItem(7);
				
				if (item != null)
				{
					item = item.Clone();
					//All Views have z filter
					mLayerFilter.AddFilter(item);
					if (mTopViewFilter != null)
						mTopViewFilter.AddFilter(item);
					if (mSideViewFilter != null)
						mSideViewFilter.AddFilter(item);
					if (mCrossWallsFilter != null)
						mCrossWallsFilter.AddFilter(item);
				}
				else
				{
					if (mLayerFilter.Find(7))
						mLayerFilter.Remove(7);

					if (mTopViewFilter != null && mTopViewFilter.Find(7))
						mTopViewFilter.Remove(7);

					if (mSideViewFilter != null && mSideViewFilter.Find(7))
						mSideViewFilter.Remove(7);

					if (mCrossWallsFilter != null && mCrossWallsFilter.Find(7))
						mCrossWallsFilter.Remove(7);
				}

        DisplayFilterItem aperturefilter = GetApertureFilter();
				
        if (aperturefilter != null)
				{
          mLayerFilter.AddFilter(aperturefilter);
					if (mTopViewFilter != null)
						mTopViewFilter.AddFilter(aperturefilter);
					if (mSideViewFilter != null)
						mSideViewFilter.AddFilter(aperturefilter);
					if (mCrossWallsFilter != null)
						mCrossWallsFilter.AddFilter(aperturefilter);
				}
				else
				{
          // Slot 3 holds the aperture filter, which is added without cloning.
          if (mLayerFilter.Find(3))
					  mLayerFilter.Remove(3);

					if (mTopViewFilter != null && mTopViewFilter.Find(3))
						mTopViewFilter.Remove(3);

					if (mSideViewFilter != null && mSideViewFilter.Find(3))
						mSideViewFilter.Remove(3);

					if (mCrossWallsFilter != null && mCrossWallsFilter.Find(3))
						mCrossWallsFilter.Remove(3);
				}

				//bei Ansichten mit Schnitten soll markiert werden, dass geschnitten ist
				mGraphics.mbHatching = mWallViewProps.showTopCutView || mWallViewProps.showSideCutView;

				//create front view projectlayout
				double fronttop = 0;
				double topView = 0;
				double sideView = 0;

				// AddFrontViewPartial fills fronttop, topView and sideView. The top and side
				// partials below position themselves from these values, so the front view must be
				// added first.
				AddFrontViewPartial(BottomLeft, winwidth, winheight, ref fronttop, ref topView, ref sideView);

				//now form graphic!!!
				mGraphic=GetProjectLayout();

				//compute Matrix of projected window
				//works also with rotated walls
				Matrix43 matFirstView = GetVisualAngles().GetViewMatrix();
				Matrix43 matTheGraphic= mGraphic.transMatrix; 
				// Matrix products do not commute, so the view matrix must stay on the left.
				mMatPartialView = matFirstView * matTheGraphic;

				//if this is a wall view we must also add 
				//the top and side view
				//all connected walls and storey below must be drawn also

				
				//######### Top View ####################################################


				// baut die Liste mStoreyWallIds auf; brauchen wir für Grundriss
				// ZMS 4738
				if(mWallViewProps.mShowConnectedWalls || mWallViewProps.showGroundView)
				{
					// The connected-walls branch below reads mStoreyWallIds, so the condition here
					// must keep covering mShowConnectedWalls.
					int parID = mProjectTree.NODE_FindParent(mWallID, 80001);
					mStoreyWallIds = mProjectTree.BOUGH_GetTreeIDs(parID, 41010, 41010);
				}


				// ZMS-4738
				longCollectionW selectedIds = null;
				// The selection is copied before mValidIDs is cleared. It is restored from this
				// copy after the top view and again at the end.
				if(mOnlySelectionTimbers)
					selectedIds = new longCollectionW(mValidIDs, null);

				if(mValidIDs == null)
					mValidIDs = new longCollectionW(0);
				else
					mValidIDs.Delete();
				
				
				
				//include all rafters of the storey
				if (mWallViewProps.mShowConnectedWalls) 
				{
					int cnt = mStoreyWallIds.GetCount();

					if (cnt != 0)
					{
						double height1 = mProjectTree.NODE_GetMatrix(mWallID).Get43();
						for (int h = 0; h!=cnt; h++)
						{
							double height2 = mProjectTree.NODE_GetMatrix(mStoreyWallIds.GetItem(h)).Get43();
							
							// Only walls whose Get43 value is within 0.01 of this wall's have
							// their boards added. The 83010 children of every storey wall are
							// added regardless of that value.
							if(Math.Abs(height1 - height2) < 0.01)
								mValidIDs.Add(mProjectTree.BOUGH_GetTreeIDs(mStoreyWallIds.GetItem(h)));//mark all boards of a wall
		
							longCollectionW inter = mProjectTree.BOUGH_GetTreeIDs(mStoreyWallIds.GetItem(h), 83010, 83010);
							
							// When inter is null, the lifted comparison is false and the loop is
							// skipped.
							for (int inte = 0; inte<inter?.GetCount();inte++)
								mValidIDs.Add(inter.GetItem(inte));								
						}
					}
				}
				else if (!mOnlySelectionTimbers)
				{
					mValidIDs.Add(mProjectTree.BOUGH_GetTreeIDs(mWallID)); //include all layer of current wall
				}
				// selected timbers are already in mValidIds
				//because a selection would replace the current ValidIds
				//reload it!
				else
				{
					mValidIDs = new longCollectionW(selectedIds, null);
				}


				//alle Linien, welche keine EP-LBH oder EP-HRB sind, auswählen
				//assemblungen usw. können zwar geschnitten werden aber für die Ansicht nicht gebraucht werden.
				var validIDsNew = new List<int>();
				for(int id = 0; id < mValidIDs.GetCount(); id++)
				{
					int mach = mMdi.NcTree.NODE_GetMachineNumber(mValidIDs.GetItem(id));
			  
					// Nodes with machine 41010 or 41000 are dropped, so only their descendants
					// remain for the top view.
					if(mach != 41010 && mach != 41000)
					{
						validIDsNew.Add(mValidIDs.GetItem(id));
					}
				}
				//#### mValidIDsNeu gefiltert, Bretter werden angezeigt
				//#### Bug-Fix ZMS-4093 nie wieder reliefs anzeigen

				mValidIDs.Delete();

				foreach(int id in validIDsNew)
				{
					mValidIDs.Add(id);
				}

				AddTopViewPartial(BottomLeft, winwidth, winheight, fronttop, topView);
				
				//Bei Anzeige aller Wände/ Decken muss die Liste wieder mit Deckenfeldern gefüllt werden
				if (mWallViewProps.mShowConnectedWalls)
				{
					if (mOnlySelectionTimbers)
						mValidIDs = new longCollectionW(selectedIds, null);
					else
						RefreshValidIDs(false, mOnlySelectionTimbers);
				}

				
				// Createviewpartial and create projectLayout of Right side view
				AddSideViewPartial(BottomLeft, winwidth, winheight, fronttop, sideView);

				// Draw the Ground View
				AddGroundTopViewPartial(BottomLeft, winwidth, winheight);

				//Add the front view of the remaining sheet layers if more sheets option
				if(mWallViewProps.mMoreSheets && mMdi.mSounder.IsSoundAvailable((short)7001))//v0.99f
				{
					AddAdditionalFrontViewPartial(BottomLeft, winwidth, winheight, fronttop, 
						mPrintData.pageDimension.marginTopMeter + mPrintData.pageDimension.marginBottomMeter);
				}

				// The colour string is parsed as an ARGB integer. A non-numeric string throws,
				// which ends the layout in the catch below.
				Color matCol = Color.FromArgb(int.Parse(beaverMDI.mProject.mMatDefs.GetColorStringByMachine(0)));

				//create woodmaterial color
				int count = mGraphics.mPartials.Count - 1;
				for(int i = 0; i != count; i++)
				{
					if(mGraphics[i] != null && mGraphics[i].mObjs2D != null)
					{
						foreach(Obj2D tmp in mGraphics[i].mObjs2D)//DrawObject2D
						{
							if(mWallViewProps.mUseLayerColor && tmp.wallLayerNumber > 0)
							{
								if(mProjectTree.NODE_FindParent(tmp.treeID, 41010) != mWallID)
								{
									tmp.mEdgeColor = matCol;
								}
								else
								{
									// mLayerCol is indexed by layer number minus one, so layer 1
									// uses entry 0. It needs at least as many entries as the
									// highest layer number.
									tmp.mEdgeColor = Color.FromArgb(mWallViewProps.mLayerCol[tmp.wallLayerNumber - 1]);
								}
							}
							//ZMS-5091
							else if(tmp.wallLayerNumber != upDownActLayer.Value)
							{
								tmp.mEdgeColor = matCol;
							}
						}
					}
				}
				//material farben einstellen durch prüfen der layer, färbe nur die layer ein, die nicht der aktiven layer sind

				//set the layer color automatically to the selected color
				if(mWallViewProps.mShowCrosses == true) //crosses are independent of objects that added again in TransferObjsToDevice(	
				{
					foreach(Obj2D tmp in mGraphics.theAutoMeasureObjs)
					{
						if(tmp is Line2D)
						{
							if(tmp.wallLayerNumber != -1)
							{
								if(tmp.wallLayerNumber != mOldLayerNumb)
								{
									if(mWallViewProps.mUseLayerColor && tmp.wallLayerNumber > 0)
										tmp.mEdgeColor = Color.FromArgb(mWallViewProps.mLayerCol[tmp.wallLayerNumber - 1]);
									else if(tmp.wallLayerNumber == upDownActLayer.Value)
										tmp.mEdgeColor = Color.Blue;
									else
										tmp.mEdgeColor = matCol;
								}
								else
								{
									if(mProjectTree.NODE_FindParent(tmp.treeID, 41010) != mWallID)
									{
										//HBRRafter which layer is into the plain layer but not selected
										if(mWallViewProps.mUseLayerColor && tmp.wallLayerNumber > 0)
											tmp.mEdgeColor = Color.FromArgb(mWallViewProps.mLayerCol[tmp.wallLayerNumber - 1]);
										else if(tmp.wallLayerNumber == upDownActLayer.Value)
											tmp.mEdgeColor = Color.Blue;
										else
											tmp.mEdgeColor = matCol;
									}
									else
									{
										if(mWallViewProps.mUseLayerColor && tmp.wallLayerNumber > 0)
											tmp.mEdgeColor = Color.FromArgb(mWallViewProps.mLayerCol[tmp.wallLayerNumber - 1]);
									}
								}
							}
						}
					}
				}

				// Colours must be set before this transfer, or they do not reach the device.
				mGraphics.TransferPartialsToDevice();

				//set list valid layer id
				RefreshLayerIDs();		

				//from mOnlySelectionTimbers
				if(mOnlySelectionTimbers)
					mValidIDs = selectedIds;
				//-----------------------------
			}
			catch (Exception exc)
			{
				// Any exception leaves the layout partly built; it is only logged.
				Globals.AddError(exc);
			}
		}
	}
}
