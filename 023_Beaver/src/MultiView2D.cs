/*
 * Draws several 2D partial views of the project model on one printable page, each with its own
 * view matrix, page transform and computed 2D objects, all held by one D2DMultyGraphics.
 * Child_OnLoad either lays out a new sheet from the ViewPartialProps passed to the constructor,
 * arranging up to four partials in a two-by-two grid, or rebuilds a saved sheet from a tree node
 * and its "Partial" child nodes. SaveViewToTree writes that same node layout back.
 * RefreshSolidModel, RefreshBoxes and RefreshStairMeasurement recompute partials through
 * ComputePartialSurface. mPartialProps is indexed in step with mGraphics' partials and
 * PartialItem, with null entries for partials that have no properties.
 */
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System;
using System.Linq;

using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.MeasureUtils;
using Beaver.Common;
using Beaver.Intern.Views;
using Beaver.Forms.Roof;

namespace Beaver
{
	/// <summary>
	/// A child 2D view whose graphics are split into partials; the active one is PartialItem, and
	/// picking, boxes and stair measurements act only on that one.
	/// </summary>
	internal  class MultiView2D : ChildView2D
	{ 
		#region INT
		/// <summary>
		/// Set by the Deactivate handler and read by RefreshSolidModel, which then either only
		/// repaints (machine number 82008) or recomputes every partial (82010); the finally block
		/// of RefreshSolidModel resets it.
		/// </summary>
		public bool mDoNotRefresh;

		/// <summary>
		/// One entry per partial in mGraphics, at the same index; a null entry marks a partial
		/// without properties, such as the standard partial at index 0 of a multi-partial sheet.
		/// </summary>
		public List<ViewPartialProps> mPartialProps = new List<ViewPartialProps>();
		#endregion
		
		#region Partial

		
		/// <summary>
		/// A null list leaves the empty default, which Child_OnLoad turns into a single header view
		/// with one null entry.
		/// </summary>
		public MultiView2D(List<ViewPartialProps> viewProps)
		{
			InitializeComponent();
			if(viewProps != null) 
			{
				mPartialProps = viewProps;
			}
		}
				
		#endregion	
		#region LOAD

		/// <summary>
		/// The mViewTreeID sign picks the path: negative builds a new sheet from mPartialProps,
		/// otherwise the sheet is read from the tree. Both paths then share the title block, device
		/// transfer and SetView steps at the end.
		/// </summary>
		protected override void Child_OnLoad(Object sender, EventArgs e)
		{	
			mLayerColl					= null;
			mGraphicIsNotRefreshed	 = false;

			SetViewIcon();
			
			if(mViewTreeID < 0)
			{
				// A new sheet takes unit and decimals from the project's free-measure settings and
				// also pushes them into ProjectData, so measurement text made later uses the same
				// format.
				this.mLengthUnit	= this.beaverMDI.mProject.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit;
				this.mDecimals		= this.beaverMDI.mProject.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces;
				ProjectData.mLengthFactor = this.GetLengthFactor(mLengthUnit);
				ProjectData.mDecimals	  = this.mDecimals;
				
				this.mGraphics = new BeaverDll.View2D.D2DMultyGraphics(this,this.beaverMDI.comData.mNormStyles ,this.mPrintData.pageDimension);
				this.mGraphics.theDrawingObjs		= new DrawingObjects();
				this.mGraphics.drawPageBorder		= this.beaverMDI.mProject.defaultValues.mPageBorder;
								
				// With exactly one property set, that partial becomes index 0 directly; with zero
				// or several, an extra partial is placed at index 0 first, and mPartialProps later
				// gets a matching null entry at index 0.
				if(this.mPartialProps.Count != 1)
				{
					this.mGraphics.Add(new D2DPartialGraphics(mGraphics));   // Part. 0 = Anchored or StandardView
				}
				
				#region HardCoded_CaptionSettings

				// If the deserialized property set carries no caption settings, a new
				// CaptionSettings is created, so mCaptionSettings is never null after this block;
				// the stair captions depend on it.
				this.mCaptionSettings = Beaver.Intern.Views.ViewPropertieBase.DeSerializeMe("").mCaptionSettings;
				if (this.mCaptionSettings == null) 
				{
					this.mCaptionSettings = new BeaverDll.View2D.CaptionSettings();
				}

				#endregion

				// No property sets: a single header sheet. The null added to mPartialProps pairs
				// with the partial added at index 0 above, so both lists have one entry.
				if(this.mPartialProps.Count == 0)
				{
					this.mGraphics.theDrawingObjs.Add(new PartialObjects(this.mViewInfo.viewCaption));
					this.mVisualAngles.viewTyp	= eViewTypes.View3D_Header;
					this.mPartialProps.Add(null);
					PartialItem = 0;
				}
				else
				{
					RectangleXY refB		= null;
					double diffWidthOffset;
					double diffHeightOffset;
					// Horizontal centre of the printable area, halfway between the left margin and
					// the page width minus the right margin; for width 0.297, left 0.02 and right
					// 0.01 it is 0.5 * 0.307 = 0.1535.
					double halfWidth		= 0.5*(this.mGraphics.pageDimension.widthMeter		+ this.mGraphics.pageDimension.marginLeftMeter		- this.mGraphics.pageDimension.marginRightMeter);
					double halfHeight		= 0.5*(this.mGraphics.pageDimension.heightMeter	+ this.mGraphics.pageDimension.marginBottomMeter	- this.mGraphics.pageDimension.marginTopMeter);
					
					this.mVisualAngles.viewTyp	= eViewTypes.View3D_User;
					
					int counter		= 0;
					int nCols		= 1;
					int nRows		= 1;
					// One property set gives one centred cell, two give two columns in one row,
					// and three or more give a two-by-two grid.
					if(this.mPartialProps.Count > 1) nCols = 2;
					if(this.mPartialProps.Count > 2) nRows = 2;
					
					foreach(ViewPartialProps p in this.mPartialProps)
					{
						// Create LayerColle for each Partial
						this.mGraphics.theDrawingObjs.Add(new PartialObjects(this.mViewInfo.viewCaption, this.mMdi.StrMan.FindStringByKey("Bauteile")));
						// Makes the PartialObjects entry just added the current one, so objects
						// produced while this partial is built land in it.
						this.mGraphics.SetCurrentPartial(this.mPartialProps.IndexOf(p));
						
						D2DPartialGraphics g	= new D2DPartialGraphics(mGraphics);
						
						// Without a component the view matrix comes from the cut origin. With a
						// component, the inverted node matrix is used, and its origin is scaled by
						// 0.01 to match the coordinate scale used for tree points throughout this
						// file.
						if(p.mCompoID==0)
						{
							g.mViewAngles		= new VisualAngles(Matrix43.ComputeTransformMatrix(p.mCutOrg, null,0,true).Transpose());
						}
						else
						{
							this.mProjectTree.NODE_SetCurrent(p.mCompoID);
							g.mViewAngles		= new VisualAngles(Matrix43.Invert(this.mProjectTree.NODE_GetMatrix(-1)));
							g.mViewAngles.mViewMatrix.SetOrigin(g.mViewAngles.mViewMatrix.GetOrigin() * 0.01);
							// Machine number 10511 gets an extra matrix that negates Y and Z,
							// turning the view half a turn about the X axis.
							if(mProjectTree.NODE_GetMachineNumber() == 10511)	// StringHalfTurn			
							{
								g.mViewAngles.mViewMatrix = g.mViewAngles.mViewMatrix * new Matrix43(1,0,0, 0,-1,0, 0,0,-1, 0,0,0);
							}
						}

						g.mViewAngles.viewTyp	= eViewTypes.View3D_User;
						ComputePartialSurface(g,p, true);

						refB				= g.mObjs2D.GetBox();
						// Box coordinates are divided by the print scale to get page units. With
						// nCols 1 the box is centred. With nCols 2 the box edge at Left+Width sits
						// 0.02 before the page centre. With nCols 0 the Left edge sits 0.02 past
						// it. The row offset works the same way with Bottom and Height.
						diffWidthOffset		= halfWidth		- (refB.Left		+ refB.Width		* 0.5 * nCols) / mPrintData.mSetMasure - 0.02 * (nCols - 1);
						diffHeightOffset	= halfHeight	- (refB.Bottom	+ refB.Height	* 0.5 * nRows) / mPrintData.mSetMasure - 0.02 * (nRows - 1);

						// Cell order for four partials: 1st (nCols 2, nRows 2), 2nd (0, 2), 3rd
						// (2, 0), 4th (0, 0). So the first two share one row and the next two the
						// other. A fifth partial would reuse the third's cell.
						counter++;
						if(nCols == 2) nCols = 0;
						else nCols = 2;
						if(counter > 1) nRows = 0;

						// The partial's page transform gets the computed offset, the sheet's print
						// scale and no rotation; it is set before ReplaceBorings, which uses
						// mTransMatrix.
						g.InitTransform(new VecXY(diffWidthOffset, diffHeightOffset), this.mPrintData.mSetMasure, 0);
						this.mGraphics.Add(g);
						
						// The machine number checks read the tree's current node, which the
						// NODE_SetCurrent call above set to this component; the stair helpers are
						// given partial index 0.
						if(p.mCompoID == 0)
						{
							this.ReplaceBorings(p,g,g.mViewAngles.mViewMatrix * g.mTransMatrix);
						}
						else if(mProjectTree.NODE_GetMachineNumber() == 10511 || mProjectTree.NODE_GetMachineNumber() == 10514) // StringHalfTurn
						{
							CreateStairMeasurement_String(0);
						}
						else if(mProjectTree.NODE_GetMachineNumber() == 10512) // StepHalfTurn	
						{
							CreateStairMeasurement_Step(0);
						}
					}
					
					// For several property sets, an empty PartialObjects and a null property entry
					// are inserted at index 0 to match the standard partial added first, and the
					// first real partial becomes active.
					if(this.mPartialProps.Count > 1)
					{
						this.mGraphics.theDrawingObjs.Insert(0, new PartialObjects(null));
						this.mPartialProps.Insert(0, null);
						PartialItem						= 1;
					}
					else
					{
						PartialItem = 0;
					}
				}
			}
			else
			{
				// Restore path: the view's tree node holds the sheet settings, and each of its
				// child nodes holds one partial.
				NCTreeStructW ncTree			= this.beaverMDI.NcTree;
				// If the stored node can't be made current, loading stops before mGraphics is
				// created, so none of the shared steps below run.
				if(!ncTree.NODE_SetAsCurrent(this.mViewTreeID)) return;

				this.mProjectVis					= true;
				this.mlastStoreyIdx = this.mlastBuildSecIdx = 0;
				SetViewInfo(this.mTheIcon, ncTree.NODE_GetMachineNumber(), TreeCNC.GetAttibuteString(ncTree, "Caption"));
				SetMeasureTextFormat();
				SetViewProps(TreeCNC.GetAttibuteString(ncTree, "ViewProps"));

				// Machine number 82008 marks a header sheet; every other saved sheet uses the user
				// view type.
				if(this.mViewInfo.machineNumber == 82008)
				{
					this.mVisualAngles.viewTyp = eViewTypes.View3D_Header;
				}
				else
				{
					this.mVisualAngles.viewTyp = eViewTypes.View3D_User;
				}

				this.mGraphics = new BeaverDll.View2D.D2DMultyGraphics (this,this.beaverMDI.comData.mNormStyles, this.mPrintData.pageDimension);
				this.mGraphics.drawPageBorder= TreeCNC.GetAttributeBool(ncTree, "PageBorder");
				this.mGraphics.theDevice.Offset.X		= TreeCNC.GetAttibuteDouble(ncTree, "DeviceOffsetX");
				this.mGraphics.theDevice.Offset.Y		= TreeCNC.GetAttibuteDouble(ncTree, "DeviceOffsetY");
				string freeTextTitle		= TreeCNC.GetAttibuteString(ncTree, "FreeTextTitleBlock");
				// The free title block text is only deserialized when the attribute is non-empty;
				// otherwise TitleBlockFreeText is left as the graphics object created it.
				if(freeTextTitle.Length != 0)
				{ 
					mGraphics.TitleBlockFreeText = (List<List<string>>) this.beaverMDI.PlugInMan.GetObjectFromDataString(freeTextTitle);
				}

				string objs				 = ncTree.NODE_AttribGet("Objs", -1);
				if(objs != null)
				{
					// The as cast leaves theDrawingObjs null when the stored data is not a
					// DrawingObjects; the branch after the loop handles that case.
					mGraphics.theDrawingObjs= this.beaverMDI.PlugInMan.GetObjectFromDataString(objs) as DrawingObjects;
				}
				
				// Each child node that can be made current adds one partial and one mPartialProps
				// entry. A child without ViewProps gets a null entry, so the two lists stay
				// index-aligned even when a child is skipped.
				longArrayW ids					= ncTree.BOUGH_GetTreeIDArray(this.mViewTreeID,-1,0);
				this.mPartialProps				= new List<ViewPartialProps>();
				
				for(int i=0; i != ids.Count; i++)
				{
					if(ncTree.NODE_SetAsCurrent(ids.ItemVal(i)))
					{
						D2DPartialGraphics g			= new D2DPartialGraphics(mGraphics);
						this.mGraphics.Add(g);
						
						AttributeW attrib			= ncTree.NODE_AttribGet("ViewProps");
						if(attrib != null)
						{
							ViewPartialProps p		= ViewPartialProps.GetObjectFromDataString(attrib.cVal);
							// The stored origin, scale and rotation restore the page transform
							// that SaveViewToTree recorded from mTransMatrix.
							g.InitTransform(new VecXY(p.mOrgX, p.mOrgY),p.mMeasure,p.mRotA);
							// A partial saved as View3D_Standard gets no VisualAngles here and no
							// surface computation; SaveViewToTree writes that type back for
							// partials whose mViewAngles is null.
							if(p.mViewType != (Byte)eViewTypes.View3D_Standard)
							{
								g.mViewAngles		= new VisualAngles(p.mRotX, p.mRotZ);
								g.mViewAngles.viewTyp= (eViewTypes)p.mViewType;
								g.mHasManualClippedObjs = p.mHasClippedObjs;
								this.ComputePartialSurface(g,p, true);

								// Borings are only redrawn for non-component partials that have a
								// view matrix. SetCurrentPartial(i) first selects the partial's
								// drawing objects so the circles land there.
								if (g.mViewAngles.mViewMatrix != null &&  p.mCompoID == 0) 
								{
									this.mGraphics.SetCurrentPartial(i);
									this.ReplaceBorings(p, g, g.mViewAngles.mViewMatrix * g.mTransMatrix);
								}
							}
							this.mPartialProps.Add(p);
						}
						else
						{
							this.mPartialProps.Add(null);
						}
					}   
				}

				// When Objs did not hold a DrawingObjects, the same string is tried as a flat
				// Obj2DCollection. Each object is filed under its mPartialItem: into layer 0 if
				// that partial has one layer, otherwise into layer 1.
				if(this.mGraphics.theDrawingObjs == null)
				{
					Obj2DCollection tObj = beaverMDI.PlugInMan.GetObjectFromDataString(objs) as Obj2DCollection;
					if(tObj != null)
					{
						this.InitializeDrawingCollection();
						foreach (Obj2D tPick in tObj)
						{
							if(this.mGraphics.theDrawingObjs[tPick.mPartialItem].Count == 1)
							{
								this.mGraphics.theDrawingObjs[tPick.mPartialItem][0].Add(tPick);
							}
							else
							{
								this.mGraphics.theDrawingObjs[tPick.mPartialItem][1].Add(tPick);
							}
						}


					}
					else
					{
						InitializeDrawingCollection();
					}
				}
				
				// The drawing objects are linked to the partials, and the active partial is taken
				// from the stored miPartial rather than set here.
				this.mGraphics.theDrawingObjs.SetPartialGraphics(this.mGraphics.mPartials);
				this.PartialItem = this.mGraphics.theDrawingObjs.miPartial;
			}

			mGraphics.drawTitleBlock		= beaverMDI.mProject.defaultValues.mTitleBlock;
			mGraphics.mIsLayout				= beaverMDI.mProject.defaultValues.mLayoutView;
			// The standard title block is built from the project and this view and added as an
			// anchored object, independent of any partial.
			mGraphics.theAnchoredObjs.Add(TitleBlockManager.GetStandardTitleBlock(beaverMDI.mProject, this));
			mGraphics.mbActivePartial		= true;
			// TransferPartialsToDevice runs after all partials exist, and SetView then fits the
			// view to them.
			mGraphics.TransferPartialsToDevice();
				
			mGraphics.SetView();

			// Only applies when the first entry is a component partial, which for new sheets means
			// a single property set. A restored sheet checks the menu item only if an intern layer
			// with 81003 exists; 81003 is the filter number this file gives every stair
			// measurement.
			if(mPartialProps[0] != null && mPartialProps[0].mCompoID != 0)
			{
				if(mViewTreeID < 0)
				{
					this.beaverMDI.menuItemMeasureStair.Checked = true;
				}
				else
				{
					beaverMDI.menuItemMeasureStair.Checked = this.mGraphics.thePartialObjs.FindInternLayer(81003);
				}
			}
			
		}

		#endregion
		#region Replace

		/************************************
		 * this.RefreshSolidModel(bool OnScreen)
		 ************************************/
		public override void RefreshSolidModel(bool OnScreen)
		{
			// Three paths, each ending in a repaint. A deactivated header sheet (82008) only
			// repaints. A pending full refresh, or a deactivated 82010 sheet, recomputes every
			// partial. Otherwise only the active partial is recomputed, and only when OnScreen is
			// false or the model cache has objects to replace. Errors are logged and the flags are
			// still reset.
			try
			{
				if (this.mDoNotRefresh && this.mViewInfo.machineNumber == 82008)
				{
					this.Repaint(false);
					return;
				}

				// counter walks mPartials and mPartialProps together, relying on their index
				// alignment; partials without view angles are skipped but still advance the
				// counter.
				if(this.mGraphicIsNotRefreshed || (this.mDoNotRefresh && mViewInfo.machineNumber == 82010))
				{
					int counter					  = 0;
					foreach(D2DPartialGraphics g in this.mGraphics.mPartials)
					{
						if(g.mViewAngles != null)
						{
							this.ComputePartialSurface(g,this.mPartialProps[counter],true);

							if (g.mViewAngles.mViewMatrix != null &&  mPartialProps[counter].mCompoID == 0) 
							{
								this.ReplaceBorings(this.mPartialProps[counter], g, g.mViewAngles.mViewMatrix * g.mTransMatrix);
							}
						}
						counter++;
					}

					mGraphics.TransferPartialsToDevice();
				}
				else if (!OnScreen || this.beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
				{
					// Only the active partial is recomputed here; PartialItem indexes both
					// mGraphics and mPartialProps.
					D2DPartialGraphics g		 = this.mGraphics[this.PartialItem];
					if(g.mViewAngles != null) 	
					{
						ViewPartialProps p			= this.mPartialProps[this.PartialItem];

						if (!OnScreen) 
						{
							// Off screen, a partial is only recomputed when it has a group or
							// component filter. The group filter is rebuilt from mStoreyColl
							// first. Otherwise the method repaints and returns early, and the
							// finally block still clears the flags.
							if (p.mGrpFilter != null || p.mComFilter != null) 
							{
								if (p.mGrpFilter != null) p.mGrpFilter = new StorCollection(mStoreyColl, true);
								this.ComputePartialSurface(g,p, true);
							}
							else 
							{
								this.Repaint(true);
								return;
							}
						}
						else this.ComputePartialSurface(g,p, false);
				
						
						mGraphics.TransferPartialsToDevice();
					}
				}
				
				this.Repaint(true);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				// Reset in finally so an early return or an exception never leaves either flag set
				// for the next call.
				this.mGraphicIsNotRefreshed	= this.mDoNotRefresh	= false;
			}
				
		}

		#endregion
		#region Boxes

		/************************************
		 * this.RefreshBoxes()
		 ************************************/
		public override void RefreshBoxes()
		{
			// A negative PartialItem means no active partial, so there is nothing to box.
			if(this.PartialItem < 0) return;

			try
			{
				this.mGraphics.TheBoxObjs.Clear();
				D2DPartialGraphics g		 = this.mGraphics.mPartials[PartialItem];
				// Hidden-surface boxes are computed only for view types other than MBB solid
				// model, roof template and user views; those three get only the 2D boxes from
				// RefreshBoxes2D.
				if(g.mViewAngles != null && 
					g.mViewAngles.viewTyp	 != eViewTypes.ViewSolidModelWithModus_MBB &&
					g.mViewAngles.viewTyp	 != eViewTypes.ViewRoofTechTemplate  &&
					g.mViewAngles.viewTyp	 != eViewTypes.View3D_User)
				{
					this.mGraphics.TheBoxObjs.Add(this.beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfBoxes(this.mGraphics, eDisplayModes.DisplayAllBoxes, g.mTransMatrix, g.mViewAngles));
				}
				// RefreshBoxes2D adds to TheBoxObjs without clearing it, so the hidden-surface
				// boxes added above are kept.
				this.RefreshBoxes2D();
				this.Repaint(true); 
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}		
		}
		     
		/**********************************
		 * this.RefreshBoxes2D()
		 **********************************/
		protected override bool RefreshBoxes2D()
		{
			// Collects the model cache's boxed objects whose tagged Obj2D belongs to the active
			// partial's objects. Grips are added only when grip creation is on and multi-selection
			// is off. Returns true when TheBoxObjs is non-empty afterwards, and false on an
			// exception.
			try
			{
				this.mGraphics.mTheGripObjs.Clear();
				foreach(Object bb in this.beaverMDI.D3DModelCache.boxCollection)
				{
					Obj2D o =  ((BeaverDll.View3D.XModel.MBaseObj)bb).mTag as Obj2D;
					if(this.mGraphics.thePartialObjs.Contains(o))
					{
						this.mGraphics.TheBoxObjs.Add(o);
						if (this.mMdi.D3DModelCache.mParameter.mbCreateGrips && !this.mMdi.D3DModelCache.mParameter.mbMultySelection)
						{
							this.mGraphics.mTheGripObjs.Add(o.CreateGrips());	
						}
					}
				}
				
				return this.mGraphics.TheBoxObjs.Count != 0;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}
		}

		#endregion Boxes
		#region Save

		/**********************************
		 * this.SaveViewToTree()
		 **********************************/
		public override void SaveViewToTree()
		{
			try
			{
				int id;
				NCTreeStructW ncTree		= this.beaverMDI.NcTree;
				
				// CreateViewNode must succeed and the node must be current before any attributes
				// are written; otherwise nothing is saved.
				if(!this.CreateViewNode(ncTree)) return;
				
				if(!ncTree.NODE_SetCurrent(this.mViewTreeID)) return;
				ncTree.NODE_SetMachineNumber(this.mViewInfo.machineNumber);

				string i	= null;
				// Takes the window text before the first space found in its first five characters
				// as the "i" attribute; "12 View: Plan" gives "12". With no space there, i stays
				// null. A text shorter than five characters without a space makes Substring throw,
				// which the catch below logs, and nothing more is saved.
				for(int c=0; c != 5; c++)
				{
					if(this.Text.Substring(c,1) == " ")
					{
						i	= this.Text.Substring(0,c);
						break;
					}
				}

				ncTree.NODE_AttribSet("i",i);
				// The caption is the text after the first colon and its following character; "12
				// View: Plan" gives "Plan". With no colon, IndexOf returns -1 and only the first
				// character is removed.
				ncTree.NODE_AttribSet("Caption", this.Text.Remove(0,this.Text.IndexOf(":",0)+2));
				ncTree.NODE_AttribSet("FreeTextTitleBlock", this.mMdi.PlugInMan.GetDataStringFromObject(mGraphics.TitleBlockFreeText));
				ncTree.NODE_AttribSet("DeviceOffsetX",this.mGraphics.theDevice.Offset.X.ToString());
				ncTree.NODE_AttribSet("DeviceOffsetY",this.mGraphics.theDevice.Offset.Y.ToString());
				ncTree.NODE_AttribSet("PageBorder",this.mGraphics.drawPageBorder.ToString());
				ncTree.NODE_AttribSet("LengthUnit",((int)this.mLengthUnit).ToString());
				ncTree.NODE_AttribSet("Decimals",this.mDecimals.ToString());
				ncTree.NODE_AttribSet("ViewProps", (new ViewPropertieBase(this.mPrintData,this.CaptionSettings)).SerializeMe());
				// Only the extern plan layers of the drawing objects are stored; Child_OnLoad
				// reads this Objs attribute back.
				ncTree.NODE_AttribSet("Objs", this.beaverMDI.PlugInMan.GetDataStringFromObject(mGraphics.theDrawingObjs.GetExternPlanLayers()));
				ncTree.NODE_AttribSet("ViewNr", this.mViewNumber);
				int partCounter					= 0;

				// Writes one "Partial" child node per partial, in mGraphics order, so loading
				// rebuilds the partials in the same order. It is created with the view matrix when
				// there is one, and plainly under the view node otherwise.
				foreach(D2DPartialGraphics io in this.mGraphics.mPartials)
				{
					if(io.mViewAngles != null && io.mViewAngles.mViewMatrix != null)
														
					{
						id			= ncTree.NODE_CreateLogicalClient(this.mViewTreeID,"Partial",io.mViewAngles.mViewMatrix.ConvertW());
					}
					else
					{
						ncTree.NODE_SetCurrent(this.mViewTreeID);
						id			= ncTree.NODE_CreateLogicalClient("Partial");
					}

					// If the new node can't be made current, it is skipped, but partCounter still
					// advances to keep mPartialProps aligned with mPartials.
					if(!ncTree.NODE_SetCurrent(id))
					{
						partCounter++;
						continue;
					}

					ncTree.NODE_SetMachineNumber(82020);
	
					if(this.mPartialProps[partCounter] != null)
					{
						ViewPartialProps p  = this.mPartialProps[partCounter];
						// The properties are updated from the live partial before saving. The
						// origin comes from the translation entries M41/M42 of mTransMatrix, which
						// Child_OnLoad passes back to InitTransform. A partial without view angles
						// is saved as View3D_Standard.
						p.mMeasure			= io.mMasure;
						if(io.mViewAngles != null)
						{
							p.mOrgX			= io.mTransMatrix.M41;
							p.mOrgY			= io.mTransMatrix.M42;

							p.mRotX			= io.mViewAngles.rotX;
							p.mRotZ			= io.mViewAngles.rotZ;
							p.mViewType		= (Byte)io.mViewAngles.viewTyp;
							p.mHasClippedObjs	= io.mHasManualClippedObjs;
						}
						else
						{
							p.mViewType = (Byte)eViewTypes.View3D_Standard;
						}
						// A partial with a null properties entry gets a node without ViewProps,
						// which Child_OnLoad reads back as a null entry.
						ncTree.NODE_AttribSet("ViewProps", p.GetDataStringFromObject());
					}
										
					partCounter++;
				}				
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
 
		#endregion Save
		#region layout

		/***********************************
		 * this.RefreshLayout(bool bTransformLayer)
		 ***********************************/
		public override void RefreshLayout(bool bTransformLayer )
		{
			try
			{
				// The view box spans the whole page, and the title block is rebuilt because it
				// depends on the new page dimension.
				this.mGraphics.pageDimension = this.mPrintData.pageDimension;
				this.mGraphics.mViewBox		 = new RectangleXY(0,0,this.mGraphics.pageDimension.widthMeter, this.mGraphics.pageDimension.heightMeter);
				this.mGraphics.theAnchoredObjs.Clear();
				this.mGraphics.theAnchoredObjs.Add(TitleBlockManager.GetStandardTitleBlock(beaverMDI.mProject, this));
				this.Repaint(true);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		#endregion layout
		#region Pick

		/******************************************
		 *  this.Pick(ref EqPlane interPoint, ref VecXYZ modelPoint, ref EqRay modelEdge, ref Obj2D obj)
		 * Return: -1=NoPick
		 ******************************************/
		public override int Pick(ref EqPlane interPoint, ref VecXYZ modelPoint,  ref EqRay modelEdge, ref Obj2D obj)
		{
			// obj is cleared first so a caller never sees a stale object. A hit from the base pick
			// is only returned when it belongs to the active partial; any other hit, or an
			// exception, yields -1.
			obj		= null;
			try
			{
				int ret = base.Pick(ref interPoint, ref modelPoint, ref modelEdge, ref obj);
			
				if(obj != null && obj.mPartialItem == mPartialItem)
				{
					return ret;
				}
					
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}

			return -1; 
		}
		#endregion Pick
		#region Zoom

		/*******************
		 * this.ZoomAll()
		 *******************/
		public override void ZoomAll()
		{
			// SetView refits the view to all partials before repainting.
			this.mGraphics.SetView(); 
			this.Repaint(true);
		}

		#endregion Zoom
		#region Variables
		public override EqPlane referencePlane
		{
			get
			{
				// Partial 0 and partials without view angles have no reference plane. Otherwise
				// the plane passes through the origin, and its normal is the view's Z axis in
				// model coordinates, taken from the inverted view matrix.
				if (PartialItem == 0 || this.mGraphics[PartialItem].mViewAngles == null) 
				{
					return null;
				}
				else 
				{
					return new EqPlane(new VecXYZ(), Matrix43.Invert(this.mGraphics[PartialItem].mViewAngles.GetViewMatrix()).MultVec(0,0,1));
				}
			}
		}


		#endregion Variables

		#region Compute / Replace

		/**************** 
		 *  this.ComputePartialSurface(D2DPartialGraphics g, ViewPartialProps p, bool bActivating)
		 ****************/
		private void ComputePartialSurface(D2DPartialGraphics g, ViewPartialProps p, bool bActivating)
		{
			// Fills g.mObjs2D according to the partial's view type. The hatching, fill and colour
			// flags live on the shared mGraphics, so each call overwrites what the previous
			// partial set. bActivating also pushes the partial's filters into the view before
			// computing. Exceptions are logged and leave mObjs2D as far as it got.
			try
			{
				switch(g.mViewAngles.viewTyp)
				{
					case eViewTypes.View3D_Top:
					case eViewTypes.View3D_Back:
					case eViewTypes.View3D_At:
					case eViewTypes.View3D_Left:
					case eViewTypes.View3D_Right:
					case eViewTypes.View3D_Bottom:
						// The top view shows all sides. The other orthogonal views show
						// components, with wall hatching only for View3D_At; fill and hatch come
						// from display filter item 2.
						if(g.mViewAngles.viewTyp == eViewTypes.View3D_Top)
						{
							this.mDisplayMode	= eDisplayModes.DisplayAllSides;
						}
						else
						{
							this.mDisplayMode			= eDisplayModes.DisplayComponents;
							DisplayFilterItem tempItem	= p.mComFilter.GetDisplayFilterItem(2);
							
							this.mGraphics.mbWallHatching	= (tempItem != null && tempItem.mShow && tempItem.mShowHatch && g.mViewAngles.viewTyp == eViewTypes.View3D_At);
							this.mGraphics.mbFillColor		= (tempItem != null && tempItem.mShow && tempItem.mShowFillColor);
							this.mGraphics.bColorFromMat	= this.beaverMDI.mProject.defaultValues.mUseColorFromMat;
						}
						
						// When activating, the partial's group filter is reconciled with the
						// view's layer collection and becomes the storey collection, so the
						// computation below sees this partial's filters.
						if(bActivating  && p.mComFilter != null)
						{
							this.beaverMDI.mProject.CompareTheColls(ref p.mGrpFilter, ref this.mLayerColl, this);
							this.mStoreyColl = p.mGrpFilter;
							this.beaverMDI.view.SetComponentDisplaymode(this,p.mComFilter,true);
						}
						this.beaverMDI.D3DModelCache.ComputeSurface2D(ref g.mObjs2D, this.mGraphics,this.mDisplayMode,g.mViewAngles.GetViewMatrix(),null,null,true);

						break; 
					case eViewTypes.ViewSectionalDrawing:
						DisplayFilterItem tItem	= p.mComFilter.GetDisplayFilterItem(2);
							
						this.mGraphics.mbHatching	= (tItem != null && tItem.mShow && tItem.mShowHatch);
						this.mGraphics.mbFillColor	= (tItem != null && tItem.mShow && tItem.mShowFillColor);
						// With replace objects pending in the model cache, the sectional drawing
						// is recomputed into the existing mObjs2D; otherwise it is rebuilt from
						// scratch after the filters are applied.
						if(this.beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
						{
							this.beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurfaceOfReplaceObjs(this.mGraphics, this.mDisplayMode, p.mCutOrg, g.mViewAngles, p.mCutDepth, g.mObjs2D);
						}
						else
						{
							if(bActivating && p.mComFilter != null)
							{
								this.beaverMDI.mProject.CompareTheColls(ref p.mGrpFilter, ref this.mLayerColl, this);
								this.mStoreyColl = p.mGrpFilter;
								this.beaverMDI.view.SetComponentDisplaymode(this,p.mComFilter,true);
							}
							g.mObjs2D   = this.beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(this.mGraphics, this.mDisplayMode, null, null, p.mCutOrg, g.mViewAngles, p.mCutDepth);
						}
						break;

					case eViewTypes.ViewRoofTechTemplate:
						this.mGraphics.bColorFromMat	= beaverMDI.mProject.defaultValues.mUseColorFromMat;
						if(p.mComFilter != null)
						{
							DisplayFilterItem tempItem	= p.mComFilter.GetDisplayFilterItem(2);
							this.mGraphics.mbHatching		= tempItem.mShow && tempItem.mShowHatch;
							this.mGraphics.mbFillColor	= tempItem.mShow && tempItem.mShowFillColor;
						}
						D3DSolidModel sModel		= new D3DSolidModel();
						// With a cut origin, a roof solid model is built from the component's roof
						// partial template and cut as a section. If the template has no partial
						// roof, the method returns without computing anything.
						if(p.mCutOrg != null)
						{
							Beaver.Common.Roof.RoofPartialTemplate tempTemplate = new Beaver.Common.Roof.RoofPartialTemplate(this.mProjectTree,p.mCompoID,false);
							if(tempTemplate.thePartialRoof == null) return;
							
							Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg drawDlg	= Beaver.Forms.Roof.RoofSectionDrawingSettingDlg.LoadStandardValues();
							if(drawDlg !=  null)
							{
								sModel.CreateFromNCTreeStruct(tempTemplate.CreateTreeFromPartial87(drawDlg.mShowRoofLayer || drawDlg.mShowBattens));

								// When battens or roof layers are switched off, objects with
								// filter number 10203 (battens) or with 10208 or above 80459 (roof
								// layers) are hidden before the section is computed.
								if(!drawDlg.mShowBattens || !drawDlg.mShowRoofLayer)
								{
									foreach (BeaverDll.View3D.XModel.MBaseObj o in sModel.objCollection) 
									{
										if(!drawDlg.mShowBattens && o.mFilterNumber == 10203)
										{
											o.mIsActiveToView = false;
										}
										if(!drawDlg.mShowRoofLayer)
										{
											if(o.mFilterNumber == 10208 || (!drawDlg.mShowRoofLayer && o.mFilterNumber > 80459))
											{
												o.mIsActiveToView = false;
											}
										}
									}
								}
							}
							else
							{
								sModel.CreateFromNCTreeStruct(tempTemplate.CreateTreeFromPartial87(false));
							}

							g.mObjs2D = sModel.ComputeSectionalDrawingAndHiddenSurface(this.mGraphics,this.mDisplayMode, 
									null, null, p.mCutOrg, g.mViewAngles, p.mCutDepth);
						}
						else
						{												
							// Without a cut origin, the model holds the cached tessellated objects
							// of mCompoIDs and is drawn with the given view matrix. A missing
							// matrix falls back to the current tree node's matrix.
							foreach(int i in p.mCompoIDs)
							{
								sModel.objCollection.Add(this.beaverMDI.D3DModelCache.FindTesselObj(i));
							}
							if(g.mViewAngles.mViewMatrix == null)g.mViewAngles.mViewMatrix    = new Matrix43(this.mProjectTree.NODE_GetCurrentMatrix());
							sModel.ComputeSurface2D(ref g.mObjs2D, this.mGraphics, this.mDisplayMode, g.mViewAngles.mViewMatrix, null, null, false, false, this.mProjectTree); 
						}
						break;
					case eViewTypes.View3D_Roof:
					case eViewTypes.View3D_Floor:
						longCollectionW ids			= null;
						DisplayFilter displayFilter = null;
						// Component ids are only passed when activating with mCompoIDs set. A
						// negative mCompoID means the ids are used as they are; otherwise each id
						// is expanded to its branch's tree ids. With null ids the whole model is
						// computed.
						if(bActivating && p.mCompoIDs != null)
						{
							displayFilter			  = p.mComFilter;
							
							ids	= new longCollectionW(0);
							if(p.mCompoID < 0)
							{
								foreach(int i in p.mCompoIDs) ids.Add(i);
							}
							else
							{
								foreach(int i in p.mCompoIDs) ids.Add(beaverMDI.NcTree.BOUGH_GetTreeIDs(i));
							}
						}
						
						this.beaverMDI.D3DModelCache.ComputeSurface2D(ref g.mObjs2D, this.mGraphics,eDisplayModes.DisplayComponentsWith_A,g.mViewAngles.GetViewMatrix(),ids,displayFilter,false);

						// Manual clipping keeps a window around the component. Its X range starts
						// at the projected axis point and spans NODE_ParameterGet(-1,0). For an
						// axis point at x 250 and a length of 400, the range is 2.2 to 6.8 after
						// scaling by 0.01 and adding the 0.3 margin.
						if(g.mHasManualClippedObjs)
						{
							mProjectTree.NODE_SetAsCurrent(p.mCompoID);
							VecXY offsetMin			= g.mViewAngles.GetViewMatrix().MultPoint2(mProjectTree.NODE_GetAxisPoint(-1,this.mViewInside,false,true));	
							VecXY offsetMax			= new VecXY(offsetMin.X + mProjectTree.NODE_ParameterGet(-1,0),offsetMin.Y);
							offsetMin.X				= offsetMin.X * 0.01 - 0.3;	// 30 cm for not cut a device
							offsetMin.Y				= offsetMin.Y * 0.01 - 0.3;	// 30 cm for not cut a device
							offsetMax.X				= offsetMax.X * 0.01 + 0.3;	// 30 cm for not cut a device
							offsetMax.Y				= offsetMax.Y * 0.01 + 0.3;	// 30 cm for not cut a device

							// The window is widened in Y by NODE_ParameterGet(-1,1): downward when
							// viewing from inside, upward otherwise.
							if(this.mViewInside)
							{
								offsetMin.Y		   -= mProjectTree.NODE_ParameterGet(-1,1) * 0.01;
							}
							else
							{
								offsetMax.Y		   += mProjectTree.NODE_ParameterGet(-1,1) * 0.01;
							}
							
							longArrayW forNotClipping= mProjectTree.BOUGH_GetComNodeIDs(p.mCompoID);
							
							Obj2DList lineCol, objCol	= new Obj2DList();
							foreach (Obj2D iO in g.mObjs2D)
							{
								// The loop stops at the first Polygon2D, and since mObjs2D is
								// replaced by objCol, that object and everything after it are
								// dropped.
								if(iO.typ == eObj2DTypes.Polygon2D) break;
								// Objects of the component's own nodes are kept whole; every other
								// object is clipped to the window, and its pieces inherit the
								// original's layer, filter number and tree id.
								if(forNotClipping.Contains(iO.mTreeID)) 
								{
									objCol.Add(iO);
									continue;
								}

								lineCol		= iO.Clip(offsetMin, offsetMax);
							
								foreach (Obj2D ci in lineCol)
								{
									ci.wallLayerNumber	= iO.wallLayerNumber;
									ci.mFilterNumber	= iO.mFilterNumber;
									ci.mTreeID			= iO.mTreeID;
								}
								objCol.Add(lineCol);
							}
							g.mObjs2D= objCol;
						}

						// Objects not on the wall layer given by mCutDepth are drawn with the
						// material colour for machine 0, parsed from its colour string as an ARGB
						// integer.
						Color originColor		= Color.FromArgb(int.Parse(this.beaverMDI.mProject.mMatDefs.GetColorStringByMachine(0)));
						for(int i=0; i != g.mObjs2D.Count; i++)
						{
							Obj2D obj			= g.mObjs2D[i] as Obj2D;
							if(obj.wallLayerNumber != p.mCutDepth)
							{
								obj.mEdgeColor	= originColor;
							}
						}
						break;
					case eViewTypes.ViewSolidModelWithModus_MBB:
						NCTreeStructW compTree;
						// With component ids, all sides of these ids are drawn, and every object
						// whose tree id equals mCompoID is outlined in red. The single-component
						// flag is only on during that computation.
						if(p.mCompoIDs != null)
						{
							if(g.mViewAngles.mViewMatrix == null)g.mViewAngles.mViewMatrix    = new Matrix43(this.mProjectTree.NODE_GetCurrentMatrix());
							
							longCollectionW ids1		= new longCollectionW(p.mCompoIDs.Count);
							foreach(int i in p.mCompoIDs)
							{
								ids1.Add(i);
							}
							mGraphics.mIsSingleCompDrawing = true;
							this.beaverMDI.D3DModelCache.ComputeSurface2D(ref g.mObjs2D,this.mGraphics,eDisplayModes.DisplayAllSides,g.mViewAngles.mViewMatrix,ids1);
							mGraphics.mIsSingleCompDrawing = false;							
						
							int currentCompID	= -1;
							foreach (Obj2D o in g.mObjs2D)
							{
								if(p.mCompoID == o.mTreeID)
								{
									if(currentCompID < 0)
									{
										currentCompID = o.mTreeID;
									}
									else if(currentCompID != o.mTreeID)
									{
										break;
									}	
									o.mEdgeColor 	= Color.Red;
								}
							}
							break;
						}
							
						// Without component ids, the component's branch is copied into a separate
						// tree, moved to its zero position and drawn alone. If the copy fails, the
						// method returns without computing.
						compTree  						= new NCTreeStructW(false);
						if(compTree.BOUGH_InsertNode(0,true,this.mProjectTree,p.mCompoID) < 0) return;
		
						D3DSolidModel model				= new D3DSolidModel();
						compTree.NODE_SetInZeroPosition(p.mCompoID);
						model.CreateFromNCTreeStruct(compTree);
						
						mGraphics.mIsSingleCompDrawing = true;
						g.mObjs2D						= model.ComputeHiddenSurface(this.mGraphics, this.mDisplayMode, g.mViewAngles.GetViewMatrix(),null,true);
						mGraphics.mIsSingleCompDrawing = false;
						break;
					case eViewTypes.ViewSpecificComponents:
						// Draws only the branch of mCompoID, with fill and material colour taken
						// from display filter item 2 and the project defaults.
						longCollectionW compIds			= mMdi.NcTree.BOUGH_GetTreeIDs(p.mCompoID);

						if(g.mViewAngles.mViewMatrix == null)g.mViewAngles.mViewMatrix    = new Matrix43(this.mProjectTree.NODE_GetCurrentMatrix());
						DisplayFilterItem fil2					= p.mComFilter.GetDisplayFilterItem(2);
						this.mGraphics.mbFillColor				= (fil2 != null && fil2.mShow && fil2.mShowFillColor);
						this.mGraphics.bColorFromMat			=(fil2 != null && this.beaverMDI.mProject.defaultValues.mUseColorFromMat);

						this.beaverMDI.D3DModelCache.ComputeSurface2D(ref g.mObjs2D,this.mGraphics,this.mDisplayMode,g.mViewAngles.mViewMatrix,compIds); 
						break;
					case eViewTypes.View3D_User:
						// The drawn ids are the branch of mCompoID (when non-zero) plus the
						// branches of every id in mCompoIDs, or only the branch of mCompoID when
						// the list is null; borings are included.
						longCollectionW comp	= new longCollectionW(0);
						if(p.mCompoIDs != null)
						{
							if(p.mCompoID != 0) 
							{
								comp.Add(mProjectTree.BOUGH_GetTreeIDs(p.mCompoID));
							}

							foreach(int i in p.mCompoIDs)
							{
								comp.Add(mProjectTree.BOUGH_GetTreeIDs(i));
							}
						}
						else
						{
							comp.Add(mProjectTree.BOUGH_GetTreeIDs(p.mCompoID));	
						}
						if(g.mViewAngles.mViewMatrix == null)g.mViewAngles.mViewMatrix    = new Matrix43(this.mProjectTree.NODE_GetCurrentMatrix());
						
						DisplayFilterItem fil3				= p.mComFilter.GetDisplayFilterItem(2);
						this.mGraphics.mbFillColor			= (fil3 != null && fil3.mShow && fil3.mShowFillColor);
						this.mGraphics.bColorFromMat		= (fil3 != null && this.beaverMDI.mProject.defaultValues.mUseColorFromMat);

						this.beaverMDI.D3DModelCache.ComputeSurface2D(ref g.mObjs2D,this.mGraphics,eDisplayModes.DisplayComponentsWithBorings,g.mViewAngles.mViewMatrix,comp,null,true); 
						break;


					case eViewTypes.ViewComponentDisplayComp:
						// Draws exactly the listed component ids through the partial's component
						// filter.
						longCollectionW cIDs			= new longCollectionW(p.mCompoIDs.Count);
						foreach(int i in p.mCompoIDs)
						{
							cIDs.Add(i);
						}
						this.beaverMDI.D3DModelCache.ComputeSurface2D(ref g.mObjs2D,this.mGraphics,eDisplayModes.DisplayComponentsWith_A,g.mViewAngles.GetViewMatrix(),cIDs,p.mComFilter,false); 
						break;
				}				
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		
		#endregion Compute

		#region Onclick

		/*********
		 * Application Deactivation
		 * this.MultiView2D_Deactivate(object sender, System.EventArgs e)
		 *******************/
		private void MultiView2D_Deactivate(object sender, System.EventArgs e)
		{
			// Marks the view so the next RefreshSolidModel takes its deactivated path, and clears
			// running objects before refreshing them.
			this.mDoNotRefresh = true;
			this.ClearRunningObjs();
			this.RefreshRunnings();
		}
		/// <summary>
		/// For each partial, if no layer is both visible and non-empty, all its layers are made
		/// visible. Partials that already show something are left unchanged.
		/// </summary>
		internal override void Click_menuItemSelShowAll(System.Object sender, EventArgs e)
		{   
			
			foreach(PartialObjects p in this.mGraphics.theDrawingObjs)
			{
				Boolean showAll = false;
				foreach(LayerObjects l in p)
				{
					if(l.Visible && l.Count != 0)
					{
						showAll = true;
						break;
					}
				}
				
				if(!showAll)
				{
					foreach(LayerObjects l in p)
					{
						l.Visible = true; 
					}
				}
			}
			this.Repaint2D();
		}

		#endregion Onclick

		#region Radier wall
		/// <summary>
		/// Draws a circle for each boring node of the listed components whose reference side lies
		/// along p.mCutOrg. V maps model points into the partial's page coordinates. The circles go
		/// into a cleared intern layer, and the current layer is reset at the end.
		/// </summary>
		private void ReplaceBorings(ViewPartialProps p, D2DPartialGraphics g, Matrix43 V)
		{
			try
			{
				longArrayW compIds;
				Matrix43W colMat;
				XYZW point;
				Circle2D circle;
				double radius;
				int refPage;
				Boolean firstRun				= false;
				foreach(int id in p.mCompoIDs)
				{
					colMat						= this.mProjectTree.NODE_GetMatrix(id);
					compIds						= this.mProjectTree.BOUGH_GetTreeIDArray(id,400,402);
					
					// The intern layer is selected and cleared once, when the first component with
					// such nodes is found, so circles from earlier calls don't pile up. Components
					// without such nodes never clear it.
					if(!firstRun && compIds.Count != 0)
					{
						LayerObjects o			= this.mGraphics.SetInternLayer(null,1);
						if(o.Count != 0)
						{
							o.Clear();
						}
						firstRun				= true;
					}
					
					for(int i=0; i != compIds.Count; i++)
					{
						this.mProjectTree.NODE_SetAsCurrent(compIds.ItemVal(i));
						refPage				= this.mProjectTree.NODE_CNC_GetReferencePage();

						// A boring is drawn only when the absolute dot product of the cut
						// direction and its reference side vector is within 0.0001 of 1, so that
						// side is parallel or antiparallel to the cut.
						if(Math.Abs(Math.Abs(VecXYZ.Dot(p.mCutOrg, TreeCNC.GetRefSideVector(colMat, refPage))) - 1) < 0.0001)
						{
							point				= this.mProjectTree.NODE_CNC_GetPosToParent();
							point				= this.mProjectTree.NODE_GetReferencePageTrans(id,refPage).mpMatrix.MultPoint(point.GetX(),point.GetY(),point.GetZ());
							// The radius is half of NODE_ParameterGet(-1,2), scaled by 0.01 and
							// divided by the partial scale; a value of 20 at scale 0.02 gives 20 *
							// 0.005 / 0.02 = 5.
							radius				= this.mProjectTree.NODE_ParameterGet(-1,2) * 0.005 / g.mMasure;

							circle				= new Circle2D(g,null, V.MultPoint2(point.GetX() * 0.01, point.GetY() * 0.01, point.GetZ() * 0.01), radius); 
							this.mGraphics.theExtObjs.Add(circle);
						}
					}
				}
				this.mGraphics.SetCurrentLayer();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		#endregion Radier	
	
		#region StairMeasurement

		/// <summary>
		/// Measures the outline of the current tree node's plate polygon in partial partInd. It
		/// clears and selects the layer for 81055, adds chained edge measurements and up to two
		/// angles, and then a caption text on the layer for 81056.
		/// </summary>
		private void CreateStairMeasurement_Step(int partInd)
		{
			this.mGraphics.SetInternLayer(this.mMdi.StrMan.FindStringByKey("Vermass"),81055).Clear();
		
			D2DPartialGraphics pGP		= this.mGraphics[partInd];

			MeasureFormatPara tMeasureFormat = this.beaverMDI.mProject.defaultValues.mFreeMeasureSettingsDlg.mPara;

			PolygonW polyW			= this.mProjectTree.PLATE_GetPolygon(-1);
			List<VecXY> pList		= new List<VecXY>();
			for (int i = 0; i != polyW.Count; i++)
			{
				pList.Add(pGP.mTransMatrix.MultPoint2(polyW.Item(i).X * 0.01, polyW.Item(i).Y * 0.01));
			}
			// Repeating the first point closes the outline, so edge i always runs from pList[i] to
			// pList[i+1].
			pList.Add(pList[0]);

			// for stair half turn step
			if(polyW.Count == 4)
			{
				Obj2DMeasurementChain measurement = null;
				// A four-corner step gets one measurement chain per edge and no angles; a 2 by 3
				// rectangle gives chains of 2, 3, 2 and 3.
				for(int i = 0; i != polyW.Count; i++)
				{
					measurement		= new Obj2DMeasurementChain(pGP, pList[i], pList[i+1],-0.007, tMeasureFormat, 81003);
					measurement.AddMeasurePoint(new MeasurePointChaining(measurement, pList[i], pList[i].GetDistanceTo(pList[i+1])),false);
					this.mGraphics.theExtObjs.Add(measurement);
				}    
			}
			else
			{
				Obj2DMeasurementChain m1;
				// angle
				Obj2DMeasureAngle tMeasureAngle;
				// Edges shorter than 0.05 divided by the partial scale count as short corner cuts.
				double tolerance	= 0.05 / pGP.mMasure;

				int index;
				// search the first valid point
				if(pList[0].GetDistanceTo(pList[polyW.Count-1]) > tolerance)
				{
					index       = 0;
				}
				else
				{
					index       = 1;
					pList.Add(pList[1]);
				}        

				int anglePointIndex		= 0;

				while( true )
				{
					// Stops once no full pair of edges is left after index.
					if(index + 2 >= pList.Count)
					{
						break;
					}

					if(pList[index+1].GetDistanceTo(pList[index+2]) > tolerance)
					{
						m1	= new Obj2DMeasurementChain(pGP, pList[index], pList[index+1],-0.007, tMeasureFormat, 81003);
						m1.AddMeasurePoint(new MeasurePointChaining(m1, pList[index], pList[index].GetDistanceTo(pList[index+1])),false);

						this.mGraphics.theExtObjs.Add(m1);
						index++;
						#region add angle
						// At most two angles are added, built from pList entries anglePointIndex,
						// +1 and +2; later edges get length chains only.
						if(anglePointIndex != 2) 
						{
							// angle
							tMeasureAngle	= new Obj2DMeasureAngle(pList[anglePointIndex+1], pList[anglePointIndex+2], pList[anglePointIndex],null,(this.beaverMDI.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.RadiantUnit)?true:false);
							tMeasureAngle.partialGraphics		= pGP;
							tMeasureAngle.mFilterNumber			= 81003;
							
							this.mGraphics.theExtObjs.Add(tMeasureAngle);
		
							anglePointIndex++;
						}
						#endregion add angle
					}
					else
					{
						// A short edge is measured on its own with a larger offset. Its start is
						// then replaced by the intersection of the two neighbouring edges and its
						// end removed, folding the short edge into a sharp corner. The two
						// neighbouring edges are then measured against that corner.
						int cur = index + 1;
						m1	= new Obj2DMeasurementChain(pGP, pList[cur], pList[cur + 1],0.1 / pGP.mMasure, tMeasureFormat, 81003);
						m1.AddMeasurePoint(new MeasurePointChaining(m1, pList[cur], pList[cur].GetDistanceTo(pList[cur + 1])), false);
						this.mGraphics.theExtObjs.Add(m1);    
						
						if(index+3 >= pList.Count)
							break;

						// calculate the intersection
						pList[cur] = VecXY.Intersection_Line_Line(
							pList[index], pList[cur],
							pList[cur+1], pList[cur+2]);
						pList.RemoveAt(cur+1);

						m1	= new Obj2DMeasurementChain(pGP, pList[index], pList[index+1],-0.007, tMeasureFormat, 81003);
						m1.AddMeasurePoint(new MeasurePointChaining(m1, pList[index], pList[index].GetDistanceTo(pList[index+1])),false);
						this.mGraphics.theExtObjs.Add(m1);

						m1	= new Obj2DMeasurementChain(pGP, pList[cur], pList[cur + 1],-0.007, tMeasureFormat, 81003);
						m1.AddMeasurePoint(new MeasurePointChaining(m1, pList[cur], pList[cur].GetDistanceTo(pList[cur + 1])), false);
						this.mGraphics.theExtObjs.Add(m1);    
						
						#region add angle
						if(anglePointIndex != 2) 
						{
							// angle
							tMeasureAngle	= new Obj2DMeasureAngle(pList[anglePointIndex+1], pList[anglePointIndex+2], pList[anglePointIndex],null,(this.beaverMDI.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.RadiantUnit)?true:false);
							tMeasureAngle.partialGraphics		= pGP;
							tMeasureAngle.mFilterNumber			= 81003;
							
							this.mGraphics.theExtObjs.Add(tMeasureAngle);
		
							anglePointIndex++;
						}
						#endregion add angle
						// Skips past both neighbouring edges just measured; pList has lost one
						// point, so indices after cur now refer to the next corners.
						index += 2;
						if(index + 2 >= pList.Count)
						{
							break;
						}
					}
				}
			}

			// For Description
			this.mGraphics.SetInternLayer(null,81056).Clear();

			// The caption goes at the midpoint of pList[1] and pList[2], which may already be a
			// folded corner, raised by 0.0015.
			VecXYZ pos			= new VecXYZ((pList[1].X+pList[2].X)*0.5,(pList[1].Y+pList[2].Y)*0.5+0.0015,0);
			Obj2DTextMM text	= new Obj2DTextMM(this.mViewInfo.viewCaption,(int)this.mCaptionSettings.Index_TXT_DEFAULT,eTextPlacePoint.MidMid,pos,0);
			text.partialGraphics= pGP;
			text.mFilterNumber	= 81041;
			text.mFillColor		= Color.FromArgb(this.mCaptionSettings.Color_TXT_DEFAULT);
			this.mGraphics.theExtObjs.Add(text);

			this.mGraphics.SetCurrentLayer();
		}

		/// <summary>
		/// Dimensions a stair stringer in partial partInd. The partial's bounding box gives the
		/// frame plus the overall width and height chains. Cut lines of the polygon ends and of
		/// each child step node are then extended to the box's top edge. The chains and step labels
		/// are built from those points, collected in pairs in pList.
		/// </summary>
		private void CreateStairMeasurement_String(int partInd)
		{					
			D2DPartialGraphics pGP			= this.mGraphics[partInd];
			Matrix43 m						= pGP.mTransMatrix;

			PolygonW polyW					= this.mProjectTree.PLATE_GetPolygon(-1); // begin with the left point
			RectangleXY pBox				= pGP.mObjs2D.GetBox();
			pBox.trans(m);
			VecXY min						= pBox.mPointMin;
			VecXY max						= pBox.mPointMax;

			// draw rect of complete stringer
			Rect2D rect						= new Rect2D(min, max);
			rect.partialGraphics			= pGP;
			rect.mPenStyle					= 0;
			this.mGraphics.theExtObjs.Add(rect);
			
			MeasureFormatPara pars			= this.beaverMDI.mProject.defaultValues.mFreeMeasureSettingsDlg.mPara;
			
			// for describe width
			Obj2DMeasurementChain line		= new Obj2DMeasurementChain(pGP, min, new VecXY(max.X, min.Y), -0.007, pars, 81003);
			line.AddMeasurePoint(new MeasurePointChaining(line, min, Math.Abs(max.X - min.X)),false);
			this.mGraphics.theExtObjs.Add(line);
			
			// for describe height
			int m_sign						= Math.Sign(polyW.Item(0).Typ);
			if( m_sign < 0)
			{
				line						= new Obj2DMeasurementChain(pGP, min, new VecXY(min.X, max.Y), 0.007, pars, 81003);
				line.AddMeasurePoint(new MeasurePointChaining(line, min, Math.Abs(max.Y - min.Y)),false);
			}
			else
			{
				line						= new Obj2DMeasurementChain(pGP, max, new VecXY(max.X, min.Y), 0.007, pars, 81003);
				line.AddMeasurePoint(new MeasurePointChaining(line, max, Math.Abs(max.Y - min.Y)),false);
			}
			this.mGraphics.theExtObjs.Add(line);

			longArrayW nodeIDs				= this.mProjectTree.BOUGH_GetTreeIDArray(this.mPartialProps[partInd].mCompoID,4000,4000);
			// Without child nodes for 4000, only the frame and the two overall chains are drawn.
			if(nodeIDs.Count == 0) return;
			
			// The transform is combined with the matrix that negates Y and Z, and min is moved to
			// the top-left corner, so (min, max) is the box's top edge that every cut line is
			// extended to.
			m								= new Matrix43(1,0,0,0,-1,0,0,0,-1,0,0,0) * m;
			min								= new VecXY(min.X,max.Y);
			PolygonW polyNode;
			VecXY first, second;

			List <VecXY> pList				= new List<VecXY>();
			// The lower cut uses the polygon point whose index is the first item's iTyp times
			// m_sign, plus its neighbour in the m_sign direction. Its top-edge point and base
			// point form pList[0] and pList[1]; a missing intersection ends the method.
			int polyNodeIndex, count		= polyW.Item(0).iTyp * m_sign;
			second							= m.MultPoint2(polyW.Item(count).X * 0.01,polyW.Item(count).Y * 0.01);
			first							= m.MultPoint2(polyW.Item(count+m_sign).X * 0.01,polyW.Item(count+m_sign).Y * 0.01);
			first							= VecXY.Intersection_Line_Line(first,second,min,max);									

			if(first == null) return;
			pList.Add(first);
			pList.Add(second);
			this.mGraphics.theExtObjs.Add(new Line2D(first, second, pGP));

			// upper
			count							= polyW.Item(1).iTyp;
			// With a positive sign and a zero upper index, m_sign becomes 1 - Count so count -
			// m_sign wraps to the last point; for six points that is 0 + 5 = 5.
			if(m_sign > 0 && count == 0)
			{
				m_sign						= 1-polyW.Count;
			}
			
			second							= m.MultPoint2(polyW.Item(count).X * 0.01,polyW.Item(count).Y * 0.01);
			first							= m.MultPoint2(polyW.Item(count-m_sign).X * 0.01,polyW.Item(count-m_sign).Y * 0.01);
			first							= VecXY.Intersection_Line_Line(first,second,min,max);
			pList.Add(first);
			pList.Add(second);
			this.mGraphics.theExtObjs.Add(new Line2D(first, second, pGP));

			polyNodeIndex					= 0; // begin with the left point

			int secondPoint					= 3;
			// m_sign is read again from the first item because the upper-cut step above may have
			// changed it.
			m_sign							= Math.Sign(polyW.Item(0).Typ);
			if( m_sign < 0)
			{
				polyNodeIndex				= 1;
				secondPoint					= 2;
			}
			for(int i=0; i != nodeIDs.Count; i++)
			{
				this.mProjectTree.NODE_SetCurrent(nodeIDs.ItemVal(i));
				polyNode					= this.mProjectTree.PLATE_GetPolygon(-1);
				first						= m.MultPoint2(polyNode.Item(polyNodeIndex).X * 0.01,polyNode.Item(polyNodeIndex).Y * 0.01);
				second						= m.MultPoint2(polyNode.Item(secondPoint).X * 0.01,polyNode.Item(secondPoint).Y * 0.01);
				first						= VecXY.Intersection_Line_Line(first,second,min,max);

				// The first node's cut is kept only if it lies before pList[0] in the m_sign
				// direction, and the last node's only if it lies past pList[2]; middle nodes are
				// always kept, each adding a pair from pList[4] on.
				if(i == 0)
				{
					if(pList[0] != null && first.X * m_sign < pList[0].X * m_sign) 
					{
						pList.Add(first);
						pList.Add(second);
						this.mGraphics.theExtObjs.Add(new Line2D(first, second, pGP));
					}
				}
				else if(i+1 == nodeIDs.Count)
				{
					if(pList[2] != null && pList[2].X * m_sign < first.X*m_sign)
					{
						pList.Add(first);
						pList.Add(second);
						this.mGraphics.theExtObjs.Add(new Line2D(first, second, pGP));
					}
				}
				else
				{
					pList.Add(first);
					pList.Add(second);
					this.mGraphics.theExtObjs.Add(new Line2D(first, second, pGP));
				}
				
				// for text
				first						= m.MultPoint2(polyNode.Item(polyNodeIndex+m_sign).X * 0.01,polyNode.Item(polyNodeIndex+m_sign).Y * 0.01);
				// Each step is labelled with its node's attribute 0 text at the midpoint of its
				// neighbouring polygon point and its base point, whether or not its cut line was
				// kept.
				Obj2DTextMM text			= new Obj2DTextMM(this.mProjectTree.NODE_AttribGet(0).cVal,(int)this.mCaptionSettings.Index_TXT_DEFAULT,eTextPlacePoint.BottomMid,new VecXYZ(0.5*(first.X+second.X),0.5*(first.Y+second.Y),0),0);
				text.partialGraphics		= pGP;
				text.mFilterNumber			= 81041;
				text.mFillColor				= Color.FromArgb(this.mCaptionSettings.Color_TXT_DEFAULT);
				this.mGraphics.theExtObjs.Add(text);
				
			}

			// for describe first measurement
			line							= new Obj2DMeasurementChain(pGP, pList[0], pList[2],-0.007 * m_sign, pars, 81003);
			line.AddMeasurePoint(new MeasurePointChaining(line, pList[0], Math.Abs(pList[0].X - pList[4].X)),false);
			polyNodeIndex		= 4;
			secondPoint			= pList.Count - 2;
			for(;polyNodeIndex != secondPoint; polyNodeIndex += 2)
			{
				if(pList[polyNodeIndex].X*m_sign < pList[polyNodeIndex+2].X*m_sign)
				{
					break;
				}
				
				line.AddMeasurePoint(new MeasurePointChaining(line, pList[polyNodeIndex], Math.Abs(pList[polyNodeIndex].X - pList[polyNodeIndex+2].X)),false);
			}
			line.AddMeasurePoint(new MeasurePointChaining(line, pList[polyNodeIndex], Math.Abs(pList[polyNodeIndex].X - pList[2].X)),false);
			this.mGraphics.theExtObjs.Add(line);

			// Thickness --------------------------------------------
			if(polyNodeIndex != secondPoint)
			{
				polyNodeIndex			+= 2;
				line					= new Obj2DMeasurementChain(pGP, pList[0], pList[2],-0.017 * m_sign, pars, 81003);
				line.AddMeasurePoint(new MeasurePointChaining(line, pList[0], Math.Abs(pList[0].X - pList[polyNodeIndex].X)),false);

				for(;polyNodeIndex != secondPoint; polyNodeIndex += 2)
				{
					line.AddMeasurePoint(new MeasurePointChaining(line, pList[polyNodeIndex], Math.Abs(pList[polyNodeIndex].X - pList[polyNodeIndex+2].X)),false);
				}
				line.AddMeasurePoint(new MeasurePointChaining(line, pList[polyNodeIndex], Math.Abs(pList[polyNodeIndex].X - pList[2].X)),false);
				this.mGraphics.theExtObjs.Add(line);
			}

			// for Height
			polyNodeIndex			= 4;
			// Every kept node pair from pList[4] on gets a chain of its length, from its top-edge
			// point to its base point.
			for(; polyNodeIndex != pList.Count; polyNodeIndex += 2)
			{
				line				= new Obj2DMeasurementChain(pGP, pList[polyNodeIndex], pList[polyNodeIndex+1],-0.007 * m_sign, pars, 81003);
				line.AddMeasurePoint(new MeasurePointChaining(line, pList[polyNodeIndex], pList[polyNodeIndex].GetDistanceTo(pList[polyNodeIndex+1])),false);
				this.mGraphics.theExtObjs.Add(line);
			}
		}

		public override void RefreshStairMeasurement()
		{
			// With a null first entry, the active partial must be a real partial with a user or At
			// view; with a non-component first entry, nothing is done.
			if(this.mPartialProps[0] == null)
			{
				if(this.PartialItem == 0 || (this.mGraphics[this.PartialItem].mViewAngles.viewTyp != eViewTypes.View3D_User && this.mGraphics[this.PartialItem].mViewAngles.viewTyp != eViewTypes.View3D_At)) return;
			}
			else if(this.mPartialProps[0].mCompoID == 0)return;

			this.mProjectTree.NODE_SetCurrent(this.mPartialProps[this.PartialItem].mCompoID);
			int machineNumber = this.mProjectTree.NODE_GetMachineNumber();
			// The string helper doesn't clear its own layer, so the layer for 81055 is cleared
			// here first; the step helper clears it itself, and any other component gets
			// CreateStairLabeling.
			if(machineNumber == 10511 || machineNumber == 10514) // StringHalfTurn
			{
				this.mGraphics.SetInternLayer(this.mMdi.StrMan.FindStringByKey("Vermass"),81055).Clear();
				this.CreateStairMeasurement_String(this.PartialItem);
				mGraphics.SetCurrentLayer();
			}
			else if(machineNumber == 10512) // StepHalfTurn	
			{
				this.CreateStairMeasurement_Step(this.PartialItem);
			}
			else
			{
				this.CreateStairLabeling(mProjectTree);
			}
			Repaint(true);
		}
        #endregion


		#region Dispose

		/// <summary>
		/// Disposes the designer container only when called with disposing true; the base class
		/// releases the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Dispose
		#region Private

		#region Windows Form Designer generated code
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer		components			= null;

		/// <summary>
		/// Besides size and name, this wires the Deactivate handler that sets mDoNotRefresh.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// MultiView2D
			//
			this.AutoScaleDimensions	= new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode			= System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize				= new System.Drawing.Size(630, 456);
			this.Name					= "MultiView2D";
			this.Text					= "BeaverMultiView2D";
			this.Deactivate				+= new System.EventHandler(this.MultiView2D_Deactivate);
			this.ResumeLayout(false);
		}

		#endregion
	
		#endregion Private
	}
}
