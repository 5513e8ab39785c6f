/*
 * Handles a child view's keyboard shortcuts and keeps its per-view storey, building-section and
 * layer visibility in step with the NC tree and the main window's combo boxes. Saved visibility is
 * read from attributes on the view's own tree node (mViewTreeID), split by GetViewSettingsStrings
 * and GetViewSettingsInts, and loaded into mStoreyColl and mLayerColl; when nothing is stored,
 * RefreshStoreyColl rebuilds the collections from the project instead. The Update…Administration
 * methods drop the entry at mlastStoreyIdx or mlastBuildSecIdx from both the collection and the
 * combo box, then select the first still-visible entry, or fall back to an "inactive" placeholder
 * with ID -1. Tree access works by making a node current, so most of these methods leave the
 * tree's current node wherever they last moved it.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.Sounds;
using BeaverExplorer;
using Beaver.Forms;
using Beaver.Common.Roof;
using Beaver.Undo;
using MCppLink;

namespace Beaver
{
	public partial class ChildViewBase : System.Windows.Forms.Form
	{
        #region Methoden

        #region Events

        /// <summary>
        /// Plug-ins see the key first whenever a plug-in manager exists; the built-in handling
        /// below runs afterwards without checking what the plug-ins did with the event.
        /// </summary>
        protected virtual void Child_OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{   if( beaverMDI.PlugInMan != null )
				beaverMDI.PlugInMan.Trigger_IKeyDown(sender,e);

			switch (e.KeyCode)
			{
				case Keys.ShiftKey: beaverMDI.SetKeyCursorTyp(CursorStyles.eKeyTyp.eShift); break;
				case Keys.ControlKey: beaverMDI.SetKeyCursorTyp(CursorStyles.eKeyTyp.eShift); break;
				case Keys.Delete:
		            // The command state is reset only when DeleteSelectedComponents returns true:
		            // an active what-bar is clicked again, otherwise the command list is emptied
		            // and the default selection-and-info command is pushed.
		            if (beaverMDI.view.DeleteSelectedComponents(this)) //hide nc objects
		            {
		            	MDIParent bm = beaverMDI;
		                if(bm.currentWhatbar != null)
		                	bm.currentWhatbar.Whatbar_Click();
		                else
		                {
		                	bm.CommandsClear(true);
							bm.commandList.Add(new Commands.CmdSelectionAndInfo (bm));
		                }
		            }
					break;
				case Keys.F5:
                    // F5 recomputes the roof structure only if at least one of these sound IDs is
                    // listed; otherwise the key does nothing.
                    if (SoundControl.s_IsSoundListed(7000) || SoundControl.s_IsSoundListed(7001) || 
						SoundControl.s_IsSoundListed(7020) || SoundControl.s_IsSoundListed(7002) || 
						SoundControl.s_IsSoundListed(7003) || SoundControl.s_IsSoundListed(7004) || 
						SoundControl.s_IsSoundListed(7005) ||
						SoundControl.s_IsSoundListed(7022))
					{
					    beaverMDI.project.RoofStructureCompute();
					}
					break;
				case Keys.F2:
					beaverMDI.view.RebuildAll();
					break;
				case Keys.F7: // Berechnung der Latten, Profile, Nägel erzwingen
					// Same gate as F5 with one extra ID in the list.
					if (SoundControl.s_IsSoundListed(7000) || SoundControl.s_IsSoundListed(7001) || 
						SoundControl.s_IsSoundListed(7020) || SoundControl.s_IsSoundListed(7002) || 
						SoundControl.s_IsSoundListed(7003) || SoundControl.s_IsSoundListed(7004) || 
						SoundControl.s_IsSoundListed(7005) || SoundControl.s_IsSoundListed(7006) ||
						SoundControl.s_IsSoundListed(7022))
					{
						// The progress dialog stays up for the whole computation and is closed
						// once the visible cladding and the solid model are done.
						Forms.ProjectComputeDlg projectComputeDlg = MDIParent.ShowProjectComputeDlg(this);

                        // If the one-step batten creation returns false, the roof-surface
                        // quantities for the current build section are created first and the
                        // battens are created a second time; the result of that second call is not
                        // checked.
                        bool isOk = beaverMDI.mProject.CreateBattens87(NcTree, false, false); // Aufruf in einem Schritt
                        if (!isOk)
                        {
                            // The (string)null cast chooses the TreeRoof constructor overload that
                            // takes a string.
                            TreeRoof treeRoof = new TreeRoof(beaverMDI, (string)null);
                            treeRoof.CreateQuantityRoofSurfaces(beaverMDI.mProject.CurrentBuildSectionID, false);
                            beaverMDI.mProject.CreateBattens87(NcTree, false, false);
                        }
                        // die sichtbaren Teile der Eindeckung erzeugen
                        beaverMDI.mProject.CreateVisibleCladding(NcTree, false);
						// The solid model is updated after the cladding so the view shows the
						// parts created above.
						beaverMDI.view.UpdateSolidModel();

						projectComputeDlg.Close();
					}
					break;
				case Keys.F9: // Berechnung aller Materialien erzwingen
					Forms.ProjectComputeDlg projCompDlg = MDIParent.ShowProjectComputeDlg(this);
                    // Unlike F7, no sound-list check comes first and the second argument is true.
                    new TreeRoof(beaverMDI, (string)null).CreateQuantityRoofSurfaces(beaverMDI.mProject.CurrentBuildSectionID, true);
					projCompDlg.Close();
					break;
				default:
					// Any other key acts only when the sender is itself a child view: numpad plus
					// and minus zoom in and out, numpad 0 calls ZoomAll; other keys are ignored.
					if(sender is ChildViewBase)
					{
						ChildViewBase cvb = (ChildViewBase) sender;
						switch(e.KeyCode )
						{
							case Keys.Add:		cvb.ZoomPlus();         break;
							case Keys.Subtract: cvb.ZoomMinus();        break;
							case Keys.NumPad0:  cvb.ZoomAll();          break;
						}
					}
					break;
			}
		}

        /// <summary>
        /// Empty on purpose so derived views can override it.
        /// </summary>
        protected virtual void Child_OnClosed(object sender, System.EventArgs e)
        {
        }
        #endregion Events

        public void SetViewInfoOnLoad()
		{
			try
			{
				// A null saved caption leaves the current window text as it is.
				if(mSavedCaption!=null)
				    Text =mSavedCaption;
			}
			catch (Exception e)
			{ 
				Globals.AddError(e);
			}
		}
        
        /// <summary>
        /// beim Laden einer Datei: wenn im NC-Tree die Etagen mit dem intCollection geladen werden,
        /// kann es passieren, dass die Bauteile im NC-Tree verschoben werden, um ein einheitliches
        /// NC-Tree-Ablage aller geladenen Etagen zu erhalten. Wird die nachträgliche Änderung
        /// dokumentiert, funktioniert die intCollection nicht mehr
        /// Mit dieser Methode wird die Änderung der Etagen erfasst.
        /// </summary>
        public void ReloadStoreyAndBuildSecColl()
		{   // wird beim Load einer neuen Ansicht eines Raumgeschoss aufgerufen
            // ViewSettings holds colon-separated fields: the first is the project visibility as
            // 0/1, each further field is "storeyIndex,vis" followed by "sectionIndex,vis" pairs.
            // Example "0:12,1,15,1,16,0" gives mProjectVis false, storey 12 visible, section 15
            // visible and section 16 hidden. Tree indices that can't be made current are skipped.
            try
			{
                intCollection VisStories = new intCollection(); 
                beaverMDI.project.GoToViews();
				
				// Without the view node nothing is loaded and both collections stay as they were.
				if (!beaverMDI.NcTree.NODE_SetAsCurrent(mViewTreeID )) return;	//diese hat die gesammelten Daten(View-InfosAttribute)
				AttributeW attrib = beaverMDI.NcTree.NODE_AttribGet("Transparency");
				if ( attrib != null )
				{
					// Any value other than "0" turns transparency on; "2" also turns on wireframe.
					// For example "1" gives transparency without wireframe, and "2" gives both.
					TransStoreyAndBuildSec = (attrib.cVal == "0" ?   false : true);
					mbWireframeMode        = (attrib.cVal == "2" ?   true  : false);
				}
				
				AttributeW attribVisStorey = beaverMDI.NcTree.NODE_AttribGet("ViewSettings");
				
				// No stored settings: the whole project is shown, the collections are rebuilt from
				// the project, and the Layer attribute is not read at all.
				if (attribVisStorey == null || attribVisStorey.cVal.Length<1)
				{
					mProjectVis = true;
                    RefreshStoreyColl();  //WENN vom neuen FILE-FORMAT Viewsettings noch nicht vorhanden
					return;
				}

				string[] viewSettings = GetViewSettingsStrings(attribVisStorey.cVal);
				if (viewSettings!=null && viewSettings.Length>0 )
				{
					// Convert.ToBoolean on an int gives true for any nonzero value.
					mProjectVis = Convert.ToBoolean(Int32.Parse(viewSettings[0]));
					for(int i=1; i<viewSettings.Length; i++ )
					{
						// If a field holds a non-number, GetViewSettingsInts returns null and the
						// indexing below throws; the outer catch logs this and stops the load
						// partway.
						int[] StoreySettings = GetViewSettingsInts (viewSettings[i]);
						
						int treeindex = StoreySettings[0];
						bool vis      = Convert.ToBoolean(StoreySettings[1]);
						if (beaverMDI.NcTree.NODE_SetAsCurrent(treeindex) )
						{   
							mStoreyColl.AddInfo(treeindex, vis); //Storey

							// Reads value pairs after the storey pair; an odd count of trailing
							// values makes j+1 run past the end, which is likewise caught and
							// logged.
							for(int j=2; j<StoreySettings.Length; j+=2)
							{
							   int bTreeindex = StoreySettings[j];
							   bool bVis      = Convert.ToBoolean(StoreySettings[j+1]);
							   // The i<=Count guard keeps mStoreyColl[i-1] in range, because
							   // skipped storeys leave the collection shorter than the field
							   // count.
							   if (beaverMDI.NcTree.NODE_SetAsCurrent(bTreeindex) && i<=mStoreyColl.Count )
							   {   
							       mStoreyColl[i-1].BuildCol.AddInfo(bTreeindex, bVis); //BuildingSec
							   }
							}
						}							
					}
				}
				//WITH LayerIndex
				beaverMDI.NcTree.NODE_SetAsCurrent(mViewTreeID );
				// The tree cursor was moved by the storey loop, so the view node is selected again
				// before the layer attribute is read. Its format is "vis:layerIndex,vis:…" with
				// the same 0/1 values.
				AttributeW attribVisLayer = beaverMDI.NcTree.NODE_AttribGet("Layer");
				
				if (attribVisLayer == null || attribVisLayer.cVal.Length<1)
				{
					// Without layer settings only mLayerVis is reset; mLayerColl is not touched.
					mLayerVis = false;
					return;
				}

				string[] layViewSettings = GetViewSettingsStrings(attribVisLayer.cVal);
				if (layViewSettings!=null && layViewSettings.Length>0 )
				{
					mLayerVis = Convert.ToBoolean(Int32.Parse(layViewSettings[0]));
					for(int i=1; i<layViewSettings.Length; i++ )
					{
						int[] LayerSettings = GetViewSettingsInts (layViewSettings[i]);
						
						int treeindex = LayerSettings[0];
						bool vis      = Convert.ToBoolean(LayerSettings[1]);
						if (beaverMDI.NcTree.NODE_SetAsCurrent(treeindex) )
							mLayerColl.AddInfo(treeindex, vis); //Layer
					}
				}
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
		}
        /// <summary>
        /// Restores the last selected storey and section indices from the view node. A missing
        /// LastStor skips both. A value Convert.ToInt16 can't parse is logged, and any index
        /// already set is kept.
        /// </summary>
        private void ReloadLastStorAndBuild()
        {
            try
            {
                if (!beaverMDI.NcTree.NODE_SetAsCurrent(mViewTreeID)) return;	//diese hat die gesammelten Daten(View-InfosAttribute)

                AttributeW attribLastStorey = beaverMDI.NcTree.NODE_AttribGet("LastStor");
				if (attribLastStorey==null) return;

                mlastStoreyIdx = Convert.ToInt16(attribLastStorey.cVal);

                AttributeW attribLastBuild  = beaverMDI.NcTree.NODE_AttribGet("LastBuild");
				if (attribLastBuild==null) return;

                mlastBuildSecIdx = Convert.ToInt16(attribLastBuild.cVal);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Splits on ':'; the count limit Text.Length is never below the number of fields, so it
        /// never truncates. Example "1:5,1" gives ["1","5,1"]. Null or empty input gives null.
        /// </summary>
        public string[] GetViewSettingsStrings(string Text)
        {
        	try
        	{
				if(Text == null || Text.Length < 1)
					return null;
			
				char[] delimiter = {':'} ;
				return Text.Split(delimiter, Text.Length );
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return null;
			}
		}

        /// <summary>
        /// Splits on ',' and parses each part. Any part that Int32.Parse rejects, including an
        /// empty one such as in "5,,1", makes the whole result null, and unlike
        /// GetViewSettingsStrings nothing is logged.
        /// </summary>
        protected int[] GetViewSettingsInts(string Text)
		{
			try
			{
				if(Text == null || Text.Length < 1)
					return null;
			
				char[] delimiter = {','}; 
				string[] strDummy = Text.Split(delimiter, Text.Length); 
				if(strDummy == null && strDummy.Length < 1)
					return null;
				int[] dummy = new int[strDummy.Length] ;
			
				for(int i=0; i<strDummy.Length; i++)
					dummy[i] = Int32.Parse(strDummy[i]);
			
				return dummy;
			}
			catch
			{
				return null;
			}
		}
        #region Methoden


        /// <summary>
        /// The old collection is copied before being replaced so FillTheStoreyColl can carry its
        /// entries over into the new one. The combo boxes are filled only afterwards, from the new
        /// collection.
        /// </summary>
        public void RefreshStoreyColl()
        {
            try
            {
                StorCollection CachedStoreyColl = null;
                if (mStoreyColl != null)
                {
                    CachedStoreyColl = new StorCollection(mStoreyColl, true);
                }
                // Replaced every time, including when no previous collection existed;
                // CachedStoreyColl is then null.
                mStoreyColl = new StorCollection();  //ausdrücklich neu

                // Die Daten in CachedStoreyColl müssen verarbeitet werden, wenn eine Datei geladen wurde.
                beaverMDI.mProject.FillTheStoreyColl(this, CachedStoreyColl);

				//Comboboxen neu Initialiseren;
                beaverMDI.mProject.StoreysFillCombobox(this, beaverMDI.comboBoxStoreys, beaverMDI.comboBoxBuildingSection, false);
				beaverMDI.mProject.LayerFillCombobox(this, beaverMDI.ComboBoxLayers, false);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        
        public void RefreshLayerColl()
		{
		    try
		    {
		    	// Everything is filled unless the whole project is visible, in which case
		    	// FillTheLayerColl gets false.
		    	bool bFillAll = true;
				mLayerColl = new LayerCollection();

		    	if (mProjectVis)
		    	    bFillAll = false;
		    	
				beaverMDI.project.FillTheLayerColl(this, bFillAll); // hier wird mLayerColl über alle LayerInfos gefüllt
				
				//Comboboxen neu Initialiseren; 

				beaverMDI.project.LayerFillCombobox(this, beaverMDI.ComboBoxLayers, false);
				
				// Sind keine Einträge in mLayerColl vorhanden, ist das ganze Projekt sichtbar:
				if(mLayerColl.Count<1)
				{   mProjectVis = true;
					// An empty result falls back to whole-project visibility, with layer
					// visibility off.
					mLayerVis   = false;
				}
		    }
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
        
        public void RefreshLayerIntColl()
		{
			// Appends indices to mVisibleLayers: every visible layer when allLayer is set,
			// otherwise only mlastLayerIdx, and only if it is visible. Nothing is cleared here, so
			// repeated calls add the same indices again, and a null list means nothing is added.
			int cnt = mLayerColl.Count;
			for (int i = 0; i< cnt; i++)
			{
				bool vis=mLayerColl[i].LayerVis;
				if ( allLayer & vis && mVisibleLayers!=null)
					mVisibleLayers.Add(i);
					
				if ( !allLayer & vis && i== mlastLayerIdx && mVisibleLayers!=null ) //für einzelnen Layer                  
					mVisibleLayers.Add(i);
			}
		}
        #endregion Methoden
        #region Methoden

        /// <summary>
        /// With delete set, the same index is removed from the collection and from the combo box,
        /// so the two stay aligned. Afterwards the first visible section of the current storey is
        /// selected. Example: [A hidden, B visible] selects index 1 and sets CurrentBuildSectionID
        /// to B's ID.
        /// </summary>
        public void UpdateBuildSectionAdministration(bool delete)
        {   // mStoreyColl enthält alle BuildingInfos und ihre Visualisierungs-Flag
            try
            {
                if (delete)
                {   
                    mStoreyColl[mlastStoreyIdx].BuildCol.RemoveAt(mlastBuildSecIdx);
                    beaverMDI.comboBoxBuildingSection.Items.RemoveAt(mlastBuildSecIdx);
                }

                // With only one entry left, deleting further sections is switched off.
                if(beaverMDI.comboBoxBuildingSection.Items.Count==1)//alle BuildingSec gelöscht ausser die aktuelle
                   beaverMDI.menueKillBuildingSections.Enabled = false;

                var loCol = mStoreyColl[mlastStoreyIdx].BuildCol;
                foreach(BuildInfo buildInfo in loCol)
                {
                    if (buildInfo.BuildVis)
                    {
                        beaverMDI.comboBoxBuildingSection.SelectedIndex = loCol.IndexOf(buildInfo); //alles wie im AnfangsView
                        mlastBuildSecIdx = (short)beaverMDI.comboBoxBuildingSection.SelectedIndex;
                        beaverMDI.mProject.CurrentBuildSectionID=buildInfo.BuildID;
                        return ;
                    }
                }

                beaverMDI.comboBoxBuildingSection.Items.Clear();
                beaverMDI.comboBoxBuildingSection.Items.Add(beaverMDI.StrMan.FindStringByKey("builds-inactive"));
                beaverMDI.comboBoxBuildingSection.SelectedIndex=0;
                // The chained assignment sets both the project's current section ID and
                // mlastBuildSecIdx to -1.
                beaverMDI.mProject.CurrentBuildSectionID=mlastBuildSecIdx=-1;
                beaverMDI.menueKillBuildingSections.Enabled = false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        /// <summary>
        /// Deletes every child of the current build section except those whose IDs are in secIDs.
        /// All deletions go into a single undo record, and the view is rebuilt once at the end.
        /// </summary>
        public void DelItemsInBuildSection(MCppLink.longArrayW secIDs)
		{   //Die Bauteile der aktuellen Building-Section werden aus dem Tree gelöscht und im Undo-Puffer gesichert
		
		    beaverMDI.NcTree.NODE_SetAsCurrent(beaverMDI.mProject.CurrentBuildSectionID );
		    
		    UndoNcTreeObj undoData = new UndoNcTreeObj(beaverMDI.NcTree,eUndoTyp.Delete);
		    undoData.text="DelBuildSection";

			// The section node's ID is passed with each copied subtree to the undo record.
			int curentNode   = beaverMDI.NcTree.NODE_GetCurrentID();
            int count = beaverMDI.NcTree.NODE_ClientGetCnt();

            // Children are visited from last to first, so a deletion never shifts the positions of
            // children that are still to be visited.
            while(count > 0) 
            {
            	int cidx = beaverMDI.NcTree.NODE_ClientSetAsCurrent(count - 1);
            	// NODE_ClientSetAsCurrent moves the cursor to the child, so the section node is
            	// selected again before the next step, in both branches.
            	if(secIDs != null && secIDs.Contains(cidx))
            	{
            		beaverMDI.NcTree.NODE_SetAsCurrent(beaverMDI.mProject.CurrentBuildSectionID);
            		count--;
            	}
            	else
            	{
            		beaverMDI.view.DeleteBoughObjects(cidx);
            		NCTreeStructW tree = new NCTreeStructW(false);
            		// The subtree is copied into a separate tree before BOUGH_Delete; once deleted
            		// there would be nothing left to copy. The copy is added to the undo record
            		// only if the delete succeeds.
            		int newCurr = tree.BOUGH_InsertNode(0, true, beaverMDI.NcTree, cidx);
            		
            		if(beaverMDI.NcTree.BOUGH_Delete(cidx))
            		{
            			undoData.AddPartialTree(tree, newCurr, curentNode);
            		}
            		beaverMDI.NcTree.NODE_SetAsCurrent(beaverMDI.mProject.CurrentBuildSectionID);
            		count--;
            	}
            }

            beaverMDI.AddUndo (undoData);
            beaverMDI.view.RebuildAll();
        }
        /// <summary>
        /// Always removes the storey at mlastStoreyIdx, then selects the first visible storey the
        /// same way sections are handled above, or falls back to a placeholder with ID -1.
        /// </summary>
        public void UpdateStoreyAdministration()
        {   // mStoreyColl enthält alle StoreyInfos und ihre Visualisierungs-Flag
            try
            {
                ((StorCollection)mStoreyColl).RemoveAt(mlastStoreyIdx);
                beaverMDI.comboBoxStoreys.Items.RemoveAt(mlastStoreyIdx);
                if(beaverMDI.comboBoxStoreys.Items.Count==1)//alle Etagen gelöscht ausser die aktuelle
                   beaverMDI.menuCurrentStoreyDelete.Enabled = false;

                foreach(StoreyInfo storeyInfo in mStoreyColl)
                {
                    if (storeyInfo.StoreyVis)
                    {
                        beaverMDI.comboBoxStoreys.SelectedIndex = mStoreyColl.IndexOf(storeyInfo); //alles wie im AnfangsView
                        mlastStoreyIdx = (short)beaverMDI.comboBoxStoreys.SelectedIndex;
                        beaverMDI.mProject.CurrentStoreyID=storeyInfo.StoreyID;
                        return ;
                    }
                }

                beaverMDI.comboBoxStoreys.Items.Clear();
                beaverMDI.comboBoxStoreys.Items.Add(beaverMDI.StrMan.FindStringByKey("storeys-inactive"));
                beaverMDI.comboBoxStoreys.SelectedIndex=0;
                beaverMDI.mProject.CurrentStoreyID=mlastStoreyIdx=-1;
                beaverMDI.menuCurrentStoreyDelete.Enabled = false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        #endregion Methoden

		/// <summary>
		/// Results: with the question turned off it returns Yes without a dialog. If the user
		/// answers No and then declines the discard warning, IsToSave becomes true and it returns
		/// Yes. If the user confirms the discard, IsToSave is false and the dialog's result is
		/// returned. On Yes, IsToSave is true. On a Cancel result, IsToSave is true and it returns
		/// Cancel.
		/// </summary>
		internal System.Windows.Forms.DialogResult AskForSaveView()
		{   // fragt, ob die aktuelle Ansicht gespeichert werden soll
            try
            {
				BringToFront ();

				using(AskForSaveViewDlg askForSaveView = 
					new AskForSaveViewDlg(beaverMDI, true))
				{
					askForSaveView.buttonCancelVisible = false;
        					
					DialogResult result;
                    // A Cancel result is possible only from the dialog, because the skipped path
                    // is given OK.
                    if (!beaverMDI.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion)
					{
						askForSaveView.StartPosition = FormStartPosition.CenterParent;
						askForSaveView.SetQuestion (beaverMDI.StrMan.FindStringByKey("SaveThisView"));
						askForSaveView.ShowDialog ();
						result = askForSaveView.DialogResult;
					}
					else
						result = DialogResult.OK;
						
					if( result != DialogResult.Cancel )
					{
						if (askForSaveView.isNo || beaverMDI.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion)
						{
							beaverMDI.mSaveAllWindows = false;
							if(beaverMDI.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion)
								return DialogResult.Yes;
								
							// Button2 is the default, so pressing Enter chooses No, which keeps
							// the drawing by setting IsToSave.
							if(DialogResult.No == MessageBoxEx.Show(beaverMDI.StrMan.FindStringByKey("WantToKillDrawing"),"",
								MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2))
							{
								beaverMDI.project.defaultValues.mAskForSaveViewDlg.IsToSave = true;
								return DialogResult.Yes;
							}
							else
								beaverMDI.project.defaultValues.mAskForSaveViewDlg.IsToSave = false;
						}
						else
							beaverMDI.mSaveAllWindows = askForSaveView.mDontShowSaveViewQuestion;
							
						// Both flags are taken from the dialog here, overwriting the IsToSave set
						// in the branch above.
						beaverMDI.mProject.defaultValues.mAskForSaveViewDlg.IsToSave = askForSaveView.isYes;
						beaverMDI.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = askForSaveView.mDontShowSaveViewQuestion;
							
						return result;
					}
					else
					{
						beaverMDI.mProject.defaultValues.mAskForSaveViewDlg.IsToSave = true;
						return DialogResult.Cancel;
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				// Runs on every return: whenever IsToSave ends up false, the "don't show" flag is
				// cleared, so the question is asked again next time.
				if(beaverMDI.mProject.defaultValues.mAskForSaveViewDlg.IsToSave == false)
					beaverMDI.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = false;
			}
			// Reached only after an exception has been logged.
			return DialogResult.Cancel;
		}
		
		/// <summary>
		/// Keeps either only the IDs that have an ancestor with ID 80461 (when mUseRoofTileEdges is
		/// set) or only those without one; a -1 from NODE_FindParent means no such ancestor.
		/// Example: {a, b} with only a under such a node and the flag set gives {a}. An empty
		/// result becomes null, and a message is shown only in the flag-set case.
		/// </summary>
		protected MCppLink.longArrayW FilterValidRoofEdgeIds(MCppLink.longArrayW ids)
		{
			try
			{
				if(ids == null)
					return null;
				
				bool reqRoofEdges = beaverMDI.mProject.defaultValues.mUseRoofTileEdges;
				MCppLink.NCTreeStructW tree = beaverMDI.NcTree;
				MCppLink.longArrayW foundIds = new MCppLink.longArrayW();
				int cnt = ids.Count;
				for(int i = 0; i < cnt; i++)
				{
					if(tree.NODE_FindParent(ids.ItemVal(i), 80461) != -1)
					{
						if(reqRoofEdges)
							foundIds.Add(ids.ItemVal(i));
					}
					else
					{
						if(!reqRoofEdges)
							foundIds.Add(ids.ItemVal(i));
					}
				}
				
				if(reqRoofEdges && foundIds.Count < 1)
					DevComponents.DotNetBar.MessageBoxEx.Show(beaverMDI.StrMan.FindStringByKey("NoRoofEdges"), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				
				if(foundIds.Count < 1)
					return null;
				
				return foundIds;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			return null;
		}
	#endregion Methoden 
		
	protected override void OnPaint(PaintEventArgs e)
	{
		// Calls Repaint(false) instead of base.OnPaint, so handlers attached to this form's Paint
		// event are not raised.
		Repaint(false);
	}
	
	/// <summary>
	/// Returns true for Tab on key-down, so it never reaches the base class or the focused control.
	/// Every other message goes to base.ProcessCmdKey. Tab opens the attached file only while the
	/// component tooltip is visible; otherwise it is swallowed.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		// 0x100 is the Win32 WM_KEYDOWN message; every other message goes straight to the base
		// implementation at the end.
		if(msg.Msg == 0x100)
		{
			if(keyData == Keys.Tab)
			{
				if(beaverMDI.compTooltip != null && beaverMDI.compTooltip.IsTooltipVisible)
				{
					beaverMDI.OpenAttachedFile();
				}
			}
			else
				return base.ProcessCmdKey (ref msg, keyData);
			return true;
		}
		
		return base.ProcessCmdKey (ref msg, keyData);
	}
		
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Managed components are disposed only on an explicit Dispose, not when disposing is
		// false.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	}
}
