/*
 * Provides the shared behaviour of the application's child view windows: linking a view to its MDI
 * container, showing and hiding the project-explorer tooltip, setting toolbar and menu state when
 * a view is activated, and building the selection context menu. Most view operations, such as
 * refresh, discard, zoom and pick, are virtual and here either do nothing or return fixed values
 * (-1, null, 0, 1.0f), so each derived 2D or 3D view supplies only what it supports. Nearly every
 * member reaches the container through beaverMDI, which uses the mMdi cached by SetParent and
 * falls back to the Form's MdiParent. ChildViewBase_Activated and ActivateContextMenuItems both
 * decide what is visible or enabled from availability checks on numeric IDs through
 * beaverMDI.mSounder and from the current selection in beaverMDI.D3DModelCache.boxCollection. Most
 * exceptions are caught and passed to Globals.AddError instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Security;
using System.Drawing.Imaging;

using DevComponents.DotNetBar;


using WW.Cad.Model;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;


using MCppLink;
using BeaverMultiButton;


namespace Beaver
{
	public partial class ChildViewBase : System.Windows.Forms.Form
	{
        #region Eigenschaften

        /// <summary>
        /// Passing true attaches contextMenuSelect and at once recomputes which items are visible
        /// for the current selection. Passing false sets ContextMenuStrip to null, so a right-click
        /// on the view opens no menu. ActivateContextMenuItems also assigns contextMenuSelect
        /// itself, so the assignment here is repeated when it is called.
        /// </summary>
        public void SetSelectContexMenu(bool on)
        // turns context menu on 
        {
            if (on) 
            {
                ContextMenuStrip = contextMenuSelect;
                ActivateContextMenuItems();
            }
            else
                ContextMenuStrip = null;
        }
        /// <summary>
        /// The base view has no reference plane and returns null. Derived views may override this.
        /// </summary>
        public virtual BeaverDll.Common.EqPlane referencePlane
        {
            get { return null; }
        }
        /// <summary>
        /// Any exception during the lookup, including one from a null beaverMDI or project, yields
        /// an empty string. Unlike currentPlacingParentID, nothing is logged in that case.
        /// </summary>
        public virtual string componentName
        {
            get 
            {
                try
                {
                    return beaverMDI.project.GetCurrentComponentName();
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// The base returns -1. Views that work on wall layers may override this to return a real
        /// layer.
        /// </summary>
        public virtual int currentWallLayer
        {
            get { return -1; }
        }
		/// <summary>
		/// The result is -1 in two cases: when no container or project is attached, and when
		/// reading CurrentBuildSectionID throws. Only the second case is logged, and callers cannot
		/// tell the two apart from the returned value.
		/// </summary>
		public virtual int currentPlacingParentID
		{
			get 
			{ 
				try
				{
					if (beaverMDI == null || beaverMDI.project == null)
						return -1;

					return beaverMDI.project.CurrentBuildSectionID;
				}
				catch ( Exception ex )
				{
					Globals.AddError(ex);
					return -1;
				}
			}
		}
		/// <summary>
		/// The list needs at least three entries. With fewer, tooltips[1] or tooltips[2] throws
		/// ArgumentOutOfRangeException, which nothing here catches. The tooltip is registered on
		/// the project explorer control, not on this form, and reuses any SuperTooltipInfo already
		/// attached there. When compTooltip is disabled the method returns before the timer starts.
		/// </summary>
		internal void SetToolTip (List<string> tooltips)
		/// 
		/// creates a tooltip for the whatbars.
		/// the tooltip is a List of 3 strings.
		/// index0 is the header, yellow background
		/// index1 is the body, white background
		/// index2 is the footer, gray background
		{
			if(!beaverMDI.compTooltip.Enabled)
				return;
            // Starting the timer is what makes timerToolTip_Tick run; that handler only disables
            // the timer again, so each call here gives at most one tick.
            timerToolTip.Enabled = true;
            timerToolTip.Start();
			this.SuspendLayout();
			beaverMDI.compTooltip.HideTooltip();
			// Any tooltip already shown is hidden first. Then the existing info object is fetched,
			// or a new one is created, so the header, body and footer below always overwrite the
			// previous text.
			SuperTooltipInfo superTooltip = beaverMDI.compTooltip.GetSuperTooltip(beaverMDI.beaverProjectExplorer1);
			if(superTooltip == null)
				superTooltip = new SuperTooltipInfo();
			

			superTooltip.HeaderText = tooltips[0];
			superTooltip.BodyText = tooltips[1];
			superTooltip.FooterText = tooltips[2];

			beaverMDI.compTooltip.SetSuperTooltip(beaverMDI.beaverProjectExplorer1, superTooltip);
			// SecurityElement.Escape changes only the XML characters <, >, &, " and ', so the
			// pattern is a plain newline. For a body of "a\nb\nc", end is 2, and GetTooltipPoint
			// receives that line-break count together with true.
			int end = new Regex(SecurityElement.Escape("\n")).Matches(superTooltip.BodyText).Count;
			Point point = beaverMDI.GetTooltipPoint(true, end);
			this.ResumeLayout();
			// Layout is resumed before the tooltip is shown at the computed point, so the
			// suspended layout does not stay in effect while it is displayed.
			beaverMDI.compTooltip.ShowTooltip(beaverMDI.beaverProjectExplorer1, point);
		}

		/// <summary>
		/// löscht die Tooltip Anzeige
		/// </summary>
		public void ClearToolTip()
		{
            // This null check is what lets ClearToolTip run on a view with no container.
            // SetToolTip has no such check and dereferences beaverMDI at once.
            if (beaverMDI != null)
            {
                beaverMDI.compTooltip.HideTooltip();
            }
		}


        /// <summary>
        /// Setzt den MDI-Container für diese Form. Ist der Paramer Referenz null übergeben, wird ein neuer
        /// Container aufgemacht. Ansonsten wrid das Fenster in den Container des Parameter Referens verschoben.
        /// </summary>
		public void SetParent(Form parent)
		{
            // FormGotFocus is removed first and added again near the end, so repeated calls never
            // register it twice. With a null parent the window returns to Normal state, the
            // handler stays detached and mMdi keeps its old value. If parent is neither an
            // MDIParent nor a ChildViewBase, childView is null and the exception is swallowed by
            // the empty catch, leaving the handler detached.
            try
            {
                // Mdiparent zuweisen
                MdiParent = parent;
                GotFocus -= FormGotFocus;
                if(parent == null)
                {
                    WindowState = FormWindowState.Normal;
                    return;
                }

                MDIParent mdi = parent as MDIParent;
                if(mdi == null)
                {
                    // When the parent is another child view, the container reference is taken from
                    // that view, so a view hosted inside another view uses the same MDIParent.
                    ChildViewBase childView = parent as ChildViewBase;
                    mMdi = childView.mMdi;
                }
                else
                    mMdi = mdi;
                // mProjectTree is only replaced when a container was found. A ChildViewBase parent
                // whose own mMdi is null leaves the previous tree in place.
                if (mMdi != null)
                    mProjectTree = mMdi.NcTree;

                GotFocus+=new EventHandler(FormGotFocus);
                // This call comes after the handler is reattached. If it throws, the view still
                // receives focus notifications.
                mCurrentCommand.SetMdiParent(mMdi);
            }
            catch (Exception ex)
            {
            }

		}

        /// <summary>
        /// Wird aufgerufen, wenn eine Childform Focus erhällt.
        /// </summary>
        protected void FormGotFocus(object sender, EventArgs arg)
        {
            // While ExportedViews is empty, gaining focus changes nothing. Otherwise the
            // activation time is recorded. A ChildView2D then hands the partial objects of its
            // D2DGraphics to activate2DView, and every other view turns the 2D menu off before the
            // buttons are reset. The cast chain expects a ChildView2D to be a ChildViewBase2D
            // whose mGraphics is a D2DGraphics; an InvalidCastException is only logged.
            try
            {
                if (beaverMDI.ExportedViews.Count > 0)
                {
                    beaverMDI.mTimeAcitvateChild = System.DateTime.Now;
                    if (this is ChildView2D)
                        beaverMDI.activate2DView(((D2DGraphics)((ChildViewBase2D)this).mGraphics).thePartialObjs);
                    else
                        beaverMDI.deactivateMenue2DView();
                    beaverMDI.SetButtons();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Get the Beaver-MDI-Parent
        /// </summary>
        public MDIParent beaverMDI
        {
            // The cached mMdi wins. Without it the Form's MdiParent is cast directly: a null
            // MdiParent gives null, and any container that is not an MDIParent throws
            // InvalidCastException.
            get
            {
                if(mMdi != null)
                    return mMdi;
                else
                    return (MDIParent)MdiParent;
            }
        }

        public eDisplayModes displayMode
        {
            get { return mDisplayMode; }
            set
            {
                mDisplayMode = value;
            }
        }

        /// <summary>
        /// The base property forwards to GetViewRay with a null partial, so a derived view that
        /// overrides only GetViewRay changes both members.
        /// </summary>
        public virtual BeaverDll.Common.EqRay viewRay
        {
            get 
            {
                return GetViewRay((D2DPartialGraphics)null);
            }
        }

        public virtual BeaverDll.Common.EqRay GetViewRay(D2DPartialGraphics part)
        {
            return null;
        }

        public virtual BeaverDll.View2D.D2DMultyGraphics graphics2D
        {
            get
            {
                return null;
            }
        }

        public virtual bool IsBeingDragged
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The base setter ignores the value, so assigning it has no effect unless a derived view
        /// overrides it.
        /// </summary>
        public virtual bool IsKeyPressed
        {
            set
            {
                
            }
        }


        /// <summary>
        /// Datums-Index liefern
        /// </summary>
        public virtual int GetValidationID()
        {
            return -1;
        }

        /// <summary>
        /// View-Angel liefern
        /// </summary>
        public virtual VisualAngles GetVisualAngles()
        {
            return null;
        }

        /// <summary>
        /// Zoomfaktor liefern
        /// </summary>
        public virtual float GetZoomFactor()
        {
            return 1.0f;
        }

        /// <summary>
        /// Child-View aktualisieren (Model und UserObjects)
        /// </summary>
        /// <param name="bZoomAll"> Tribt bei 2D-View auch ein Zoomall aus</param>
        public virtual void RefreshAll(bool bZoomAll)
        {
        }

        /// <summary>
        /// The view counts as null-sized when either client dimension is below one pixel. For
        /// example, width 300 with height 0 gives true, and 1 by 1 gives false.
        /// </summary>
        protected bool IsNullSize()
        {
            if (ClientSize.Height < 1 || ClientSize.Width < 1)
                return true;

            return false;
        }

        /// <summary>
        /// Liefert TRUE wenn in der Parent-Maximized-View diese nicht die aktuell angezeigte ist.
        /// </summary>
        public bool IsChildViewOverlaped
        {
            // This is true only when this form is an MDI child, the container's active child is
            // maximized, and that active child is a different form. An active child that is not
            // maximized gives false even if it covers this view.
            get
            {
                if (mMdi != null && IsMdiChild && mMdi.ActiveChild != null && 
                    mMdi.ActiveChild.WindowState == FormWindowState.Maximized && this != mMdi.ActiveChild)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// These refresh, discard, zoom and print hooks are empty in the base. Calling them on a
        /// view that does not override them does nothing.
        /// </summary>
        public virtual void Repaint2D()
        {
        }

        public virtual void RefreshBoxes()
        {
        }
        public virtual void RefreshRunnings()
        {
        }
        public virtual void RefreshRunnings(D2DPartialGraphics partial)
        {
        }
        public virtual void ClearRunningObjs()
        {
        }

        /// <summary>
        /// Neu zeichnen der Oberfläche
        /// </summary>
        public virtual void RefreshSolidModel(bool OnScreen)
        {
        }

        /// <summary>
        /// Aktuallisieren der Oberfläche
        /// </summary>
        /// <param name="bRebuild">Wird bei True das Modell Neuerstellt.</param>
        public virtual void UpdateSolidModel(bool bRebuild)
        {
        }

        public virtual void RefreshSolidMaterial()
        {
        }

        /// <summary>
        /// Positionsnummern setzen
        /// </summary>
        public virtual void RefreshPosNumbers(NCTreeStructW tree, ePosMarkPosition Position, double Offset,
            int type, int treeID)
        {
        }

        /// <summary>
        /// Schrauben Positionsnummern setzen
        /// </summary>
        public virtual void RefreshSliNumbers(ePosNumTypes PosTyp, ePosMarkPosition Position, double Offset)
        {
        }

        /// <summary>
        /// Löscht Position-Nummer-Grafik
        /// </summary>
        public virtual void DiscardPosMarks(int type)
        {
        }

        /// <summary>
        /// Part-Properties-Dialog aktuallisieren
        /// </summary>
        public virtual void RefreshPartProps()
        {
        }

        /// <summary>
        /// Wood-Plate-Properties-Dialog aktuallisieren
        /// </summary>
        public virtual void RefreshWoodPlate()
        {
        }

        public virtual void RefreshTimberworkProps()
        {
        }
        
        /// <summary>
        /// Wall-Properties-Dialog aktuallisieren
        /// </summary>
        public virtual void RefreshWallProps(bool showShort)
        {
        }

        public virtual void RefreshWallApertureProps()
        {
        }

        /// <summary>
        /// 3D-Point-Properties-Dialog aktuallisieren
        /// </summary>
        public virtual void Refresh3DPointText()
        {
        }

        /// <summary>
        /// StairMeasurement aktuallisieren
        /// </summary>
        public virtual void RefreshStairMeasurement()
        {
        }


        /// <summary>
        /// Löscht die grafische Darstellung der Bauteil-Eigenschaften
        /// </summary>
        public virtual void DiscardPartProps()
        {
        }

        /// <summary>
        /// Löscht die grafische Darstellung der Wood-Plate-Eigenschaften
        /// </summary>
        public virtual void DiscardWoodPlate()
        {
        }

        public virtual void DiscardTimberworkProps()
        {
        }

        /// <summary>
        /// Löscht die grafische Darstellung der Bauteil-Eigenschaften
        /// </summary>
        public virtual void DiscardWallProps(bool isShort = false)
        {
        }

        /// <summary>
        /// Löscht die grafische Darstellung der Wall aperture-Eigenschaften
        /// </summary>
        public virtual void DiscardWallApertureProps()
        {
        }

        /// <summary>
        /// Löscht die grafische Darstellung der CNC-Text-Eigenschaften
        /// </summary>
        public virtual void DiscardCncText()
        {
        }

        public virtual void RefreshCncText()
        {
        }



        /// <summary>
        /// Roof-Labelung refresehen.
        /// </summary>
        public virtual void RefreshRoofLabeling()
        {
        }

        /// <summary>
        /// Roof-Labelung löschen.
        /// </summary>
        public virtual void DiscardRoofLabeling()
        {
        }

        /// <summary>
        /// Roof-Kantenlänge Darstellungen aktuallisieren
        /// </summary>
        public virtual void RefreshRoofEdgeLength()
        {
        }

        /// <summary>
        /// Roof-Kantenlänge Darstellungen löschen
        /// </summary>
        public virtual void DiscardRoofEdgeLength()
        {
        }

        /// <summary>
        /// Kette-Längendarstellungen aktualisieren
        /// </summary>
        public virtual void RefreshPurlinLength()
        {
        }

        /// <summary>
        /// Kette-Längendarstellungen löschen
        /// </summary>
        public virtual void DiscardPurlinLength()
        {
        }

        /// <summary>
        /// Collarbeam-Längen aktualisiseren
        /// </summary>
        public virtual void RefreshCollarbeamLength()
        {
        }

        /// <summary>
        /// Collarbeam-Längen erneuern.
        /// </summary>
        public virtual void ForceRefreashCollarbeamLength()
        {
        }

        /// <summary>
        /// Ridge Strap-Längen aktualisiseren
        /// </summary>
        public virtual void RefreshRidgestrapLength()
        {
        }

        /// <summary>
        /// Collarbeam-Längen löschen
        /// </summary>
        public virtual void DiscardCollarbeamLength()
        {
        }

        /// <summary>
        /// Ridge Strap-Längen löschen
        /// </summary>
        public virtual void DiscardRidgeStrapLength()
        {
        }

        /// <summary>
        /// Länge roof cladding aktuallisieren
        /// </summary>
        public virtual void RefreshRoofCladdingLength()
        {
        }

        /// <summary>
        /// Länge roof cladding löschen
        /// </summary>
        public virtual void DiscardRoofCladdingLength()
        {
        }

        /// <summary>
        /// Stair measurement löschen
        /// </summary>
        public virtual void DiscardStairMeasurement()
        {
        }

        /// <summary>
        /// 3D Point EditText löschen
        /// </summary>
        public virtual void Discard3DPointText()
        {
        }

        /// <summary>
        /// Automatic text löschen
        /// </summary>
        public virtual void DiscardAutoText()
        {
        }

        /// <summary>
        /// Solid3D zoomen
        /// </summary>
        public virtual void ZoomAll()
        {
        }

        public virtual void ZoomRectangle(System.Drawing.Rectangle rect)
        {
        }


        public virtual void ZoomPlus()
        {
        }
        public virtual void ZoomMinus()
        {
        }
        public virtual void ZoomUp()
        {
        }
        public virtual void ZoomBack()
        {
        }

        /// <summary>
        /// Pickt im dreidimensionalen Modell.
        /// </summary>
        public virtual int Pick()
        {
            // Every base Pick overload returns -1 and leaves its ref arguments unchanged. Only
            // derived views perform actual picking.
            return -1;
        }
        /// <summary>
        /// Pickt im dreidimensionalen Modell.
        /// </summary>
        /// <param name="InterPoint">Ebene des Bildschirmpunktes</param>
        /// <param name="ModelPoint">Modellpunkt des Bildschirmpunktes</param>
        /// <param name="ModelEdge">Strahl im Modell des Bildschirmpunktes</param>
        public virtual int Pick(ref EqPlane InterPoint,
                                ref VecXYZ ModelPoint, ref EqRay ModelEdge, ref Obj2D founded2DObj)
        {
            return -1;
        }
        /// <summary>
        /// Pickt im dreidimensionalen Modell.
        /// </summary>
        /// <param name="InterPoint">Ebene des Bildschirmpunktes</param>
        /// <param name="ModelPoint">Modellpunkt des Bildschirmpunktes</param>
        /// <param name="ModelEdge">Strahl im Modell des Bildschirmpunktes</param>
        public virtual int Pick(ref EqPlane InterPoint,
                                ref VecXYZ ModelPoint, ref EqRay ModelEdge, ref Obj2D founded2DObj, MObjCollection objs)
        {
            return -1;
        }
        /// <summary>
        /// Pickt im 2D-Plan nach einem Objekt
        /// </summary>
        public virtual int Pick(ref Obj2D foundObj, eObj2DTypes objFilter)
        {
            return -1;
        }

        public virtual int PickWireframe(ref EqPlane InterPoint,
            ref VecXYZ ModelPoint, ref EqRay ModelEdge)
        {
            return -1;
        }


        /// <summary>
        /// Radius-Wert aus der Pixel-Horizontalen-Entfernung liefern.
        /// </summary>
        /// <param name="pixel">Anzahl der Pixel</param>
        /// <returns>Entsprechende Radiuswert</returns>
        public virtual double GetRadiusFromPixel(int pixel)
        {
            // The base converts every pixel distance to a radius of 0.
            return 0;
        }

        /// <summary>
        /// Die längste im Sichtbereich liegende Kante des Einzelobjektes returnen
        /// </summary>
        /// <param name="SObj">Objekt</param>
        /// <param name="InterPoint">Koordinatenpunkt</param>
        /// <returns>2-Punkte-Strahl</returns>
        public virtual EqRay PickEdge(MBaseObj SObj, VecXYZ InterPoint)
        {
            return null;
        }

        /// <summary>
        /// Anzeig eines Child.
        /// </summary>
        public virtual void ShowChild()
        {
            // The base only calls Form.Show. Derived views can override this to add their own
            // steps around showing the window.
            Show();
        }

        /// <summary>
        /// Neues Objekt einfügen.
        /// </summary>
        /// <param name="partial">Partial (ob darüber oder darunter)</param>
        /// <param name="obj">2D-Obj</param>
        /// <returns></returns>
        public virtual Obj2D AddRunningObj2D(D2DPartialGraphics partial, Obj2D obj)
        {
            return null;
        }

        public virtual void SaveViewToFile()
        {

        }

        public virtual void PrintCurrendView(bool onlyPDF, bool withDlg)
        {

        }

        /// <summary>
        /// Steps run in a fixed order: this view's stored display filter goes back into the
        /// project, then buttons are reset, then the selection menu is disabled if mSounder reports
        /// no sounds. Next the storey and layer combo boxes are synced and the toolbar state is set
        /// for 2D or 3D. Plug-ins are notified, and finally this form is marked in the Window menu
        /// and recorded as ActiveChild. Because the steps share one try block, an exception logs
        /// the error and skips every later step.
        /// </summary>
        public void ChildViewBase_Activated(bool doRefresh)
        {
            try
            {
                //set filter last used
                if (mDisplayFilter != null)
                {
                    // The filter travels with the view. Switching views makes the project use
                    // whichever filter the newly activated view last stored.
                    beaverMDI.mProject.mFilter = mDisplayFilter;
                }

                beaverMDI.SetButtons();

                // Context-Menüs ggfs. disablen
                if (beaverMDI != null && beaverMDI.mSounder.ExistsSounds() == false)
                {
                    // The null check on beaverMDI comes after beaverMDI.SetButtons has already
                    // run. A missing container therefore fails one line earlier and is logged by
                    // the catch.
                    contextMenuSelect.Enabled = false;
                    menuItemSelection.Enabled = false;
                }

                // A null mStoreyColl marks the first activation: mProjectVis is set and
                // RefreshStoreyColl builds the collections. A non-null but empty collection skips
                // both the comparison and the combo fill.
                if (mStoreyColl != null)
                {
                    if (mStoreyColl.Count > 0)
                    {
                        // MultiView2D views skip the collection comparison but still refill the
                        // storey, build-section and layer combo boxes from their own collections.
                        if (!(this is MultiView2D))
                        {
                            beaverMDI.mProject.CompareTheColls(ref mStoreyColl, ref mLayerColl, this);
                        }
                        beaverMDI.mProject.StoreysFillCombobox(this, beaverMDI.comboBoxStoreys, beaverMDI.comboBoxBuildingSection, false);
                        beaverMDI.mProject.LayerFillCombobox(this, beaverMDI.ComboBoxLayers, false);
                    }
                }
                else
                {
                    mProjectVis = true; //showed first time 
                    RefreshStoreyColl();
                }
                
                if (this is ChildViewBase2D)
                {
                    // Every 2D view hides the placing-origin menu, the origin button and the
                    // inner-wall, bitmap-save and print items before the per-type rules below may
                    // show some of them again.
                    beaverMDI.menuItemPlacingViewOrigin.Visible = false;
                    beaverMDI.tBarButtonOrigin.Enabled = false;
                    menuItemInnerWallView.Visible = false;
                    menuItemSave3DAsBmp.Visible = false;
                    menuItemPrintView.Visible = false;

                    bool activateBars = false;
                    // For machine numbers 82003, 82006 and 82010, and only when sounds exist, the
                    // 2D view gets a reduced toolbar. Favourite bars and the general toolbar are
                    // disabled and the right toolbar is enabled. Then only the select, text and
                    // rule buttons are re-enabled, plus the guideline button if any of the listed
                    // sound IDs is available.
                    if (mViewInfo.machineNumber == 82003 || mViewInfo.machineNumber == 82006 || mViewInfo.machineNumber == 82010)
                    {	// jetzt die Ansichten auch bei Teltevel aber als 2D-Fenster, keine 3D-Ansicht !!

                        if (beaverMDI.mSounder.ExistsSounds())
                        {
                            beaverMDI.EnableAllFavBars(false); //deactivate all bars
                            beaverMDI.EnableGenToolBar(false);
                            beaverMDI.EnableRightToolBar(true); // but enable the right bar

                            beaverMDI.genToolbar.Items["gBarBtnSelect"].Enabled = true;
                            beaverMDI.genToolbar.Items["gBarBtnText"].Enabled = true;
                            beaverMDI.genToolbar.Items["gBarBtnRule"].Enabled = true;
                            if (beaverMDI.mSounder.IsSoundAvailable(7000) == true ||
                                beaverMDI.mSounder.IsSoundAvailable(7001) == true ||
                                beaverMDI.mSounder.IsSoundAvailable(7003) == true ||
                                beaverMDI.mSounder.IsSoundAvailable(7004) == true ||
                                beaverMDI.mSounder.IsSoundAvailable(7002) == true ||
                                beaverMDI.mSounder.IsSoundAvailable(7022) == true)
                            {
                                beaverMDI.genToolbar.Items["gBarBtnGuideLine"].Enabled = true; //enable guideline

                            }

                            // The right toolbar buttons at positions 11, 12 and 13 are found by
                            // index, not by name. Inserting or reordering items on that toolbar
                            // changes which buttons are disabled here.
                            beaverMDI.rightToolbar.Items[11].Enabled = false;
                            beaverMDI.rightToolbar.Items[12].Enabled = false;
                            beaverMDI.rightToolbar.Items[13].Enabled = false;
                            activateBars = true;
                        }
                    }
                    else if (beaverMDI.mSounder.ExistsSounds())
                    {
                        // normale aktivierung für 2D-ansichten
                        beaverMDI.EnableAllFavBars(true);
                        beaverMDI.EnableGenToolBar(true);
                        beaverMDI.EnableRightToolBar(true);

                        // For other 2D views the bars are fully enabled. activateBars is only set
                        // for sectional drawings, which also lose the roof button, and for wall
                        // views, which show the inner-wall menu item. Any other 2D view never
                        // triggers CommandsClear.
                        if (this is ChildSectionalDrawing)
                        {
                            beaverMDI.genToolbar.Items["gBarBtnRoof"].Enabled = false; //disable button Roof
                            activateBars = true;
                        }
                        else if (this is ChildWallView2D)
                        {
                            menuItemInnerWallView.Visible = true; // nur für Wandansichten
                            activateBars = true;
                        }
                    }

                    // When this view is already the container's active child view, activateBars is
                    // cleared and CommandsClear is skipped. Re-activating the same view therefore
                    // keeps the running command.
                    if (mMdi.ActiveChildViewBase == this)
                    {
                        activateBars = false;
                    }
                    
                    if (activateBars) //jedesmal neu initialisieren ist zu langsam
                    {
                        beaverMDI.CommandsClear(true); //view umgestellt
                    }

                    ((ChildViewBase2D)this).ChildViewBase2D_Activated();

                    //enable/disable the button before/after wall view construction and das zugehörige Kontextmenü
                    if (this is ChildWallView2D)
                    {
                        // Only wall views enable the inside-view menu item and the back-view
                        // button. Every other 2D view disables both, so they never stay enabled
                        // from a previous wall view.
                        beaverMDI.menuItemViewInside.Enabled = true;
                        beaverMDI.btnBackView.Enabled = true;
                    }
                    else
                    {
                        beaverMDI.menuItemViewInside.Enabled = false;
                        beaverMDI.btnBackView.Enabled = false ;

                    }

                    // The refresh goes through beaverMDI.view, not necessarily this form. In 2D,
                    // running objects are cleared before the model is rebuilt; the 3D branch below
                    // rebuilds without clearing them.
                    if (doRefresh)
                    {
                        beaverMDI.view.ClearRunningObjs();
                        beaverMDI.view.UpdateSolidModel(true);
                    }
                }
                else
                {
                    // For views that are not 2D, the placing-origin menu and the origin button are
                    // restored whether or not sounds exist. The 3D menu set and deactivate2DView
                    // only apply when sounds exist.
                    beaverMDI.menuItemPlacingViewOrigin.Visible = true;
                    beaverMDI.tBarButtonOrigin.Enabled = true;
                    if (beaverMDI.mSounder.ExistsSounds())
                    {
                        beaverMDI.EnableAllFavBars(true);
                        beaverMDI.EnableGenToolBar(true);
                        beaverMDI.EnableRightToolBar(true);
                        menuItemWindowSettings.Enabled = true;
                        menuItemView.Visible = true;
                        menuItemSave3DAsBmp.Visible = true;
                        menuItemPrintView.Visible = true;


                        menuItemLayout.Visible = false;
                        menuItemTitleBlock.Visible = false;
                        menuItemPageBorder.Visible = false;
                        menuItemMovePaper.Visible = false;
                        menuItemWindowSettings.Visible = false;
                        menuItemInnerWallView.Visible = false;

                        beaverMDI.deactivate2DView();

                    }

                    if (doRefresh)
                    {
                        beaverMDI.view.UpdateSolidModel(true);
                    }
                }

                // Plug-ins are triggered only after all button and menu states above are set, so
                // they can adjust the final state.
                if (beaverMDI.PlugInMan != null)
                {
                    beaverMDI.PlugInMan.Trigger_ICheckSounds();
                }

                // The Window menu entry is matched by this form's Text. If no entry matches, the
                // method returns before setting ActiveChild, so the container keeps pointing at
                // the previously active form. Otherwise all entries are unchecked and only this
                // one is checked.
                ButtonItem menuItem = beaverMDI.GetMenuItemFromChild(Text);
                if(menuItem == null)
                    return;
                foreach(ButtonItem b in beaverMDI.WindowMenu.SubItems)
                {
                    b.Checked = false;
                }
                menuItem.Checked = true;
                beaverMDI.ActiveChild = this;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// This has an empty body; calling it changes nothing.
        /// </summary>
        private void DisableBtns()
        {
        }

        /// <summary>
        /// Only ButtonItems on howToolbar whose Tag is an int from 0 to 5 are enabled. Items with a
        /// null tag or another int keep their state. A Tag of any non-int type throws
        /// InvalidCastException at the unboxing cast, and nothing here catches it.
        /// </summary>
        private void EnableBtns()
        {
            //Buttons aktivieren.
            foreach (object obj in beaverMDI.howToolbar.Items)
            {
                ButtonItem item = obj as ButtonItem;
                if (item != null)
                {
                    if (item.Tag != null)
                        switch ((int)item.Tag)
                        {
                            case 0: item.Enabled = true; break;
                            case 1: item.Enabled = true; break;
                            case 2: item.Enabled = true; break;
                            case 3: item.Enabled = true; break;
                            case 4: item.Enabled = true; break;
                            case 5: item.Enabled = true; break;
                        }
                }
            }

        }

        /// <summary>
        /// The sender is cast directly, so any sender that is not a ChildViewBase throws and is
        /// logged. The form made ActiveControl is the container's active child when one exists, not
        /// necessarily the view under the mouse. It is only set when that form lacks focus and has
        /// a Parent.
        /// </summary>
        private void ChildViewBase_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            

            try
            {
                // activate child view on MouseMove even if it doesn't have a focus! 2022-04-18
                var childView = (ChildViewBase)sender;
                if (childView != null)
                {
                    var mdiParent = childView.mMdi;
                    Form activeChild = null;
                    if (mdiParent != null && mdiParent.ActiveChild != null)
                        activeChild = mdiParent.ActiveChild;
                    else
                        activeChild = childView;

                    if (!activeChild.ContainsFocus && activeChild.Parent != null)
                    {
                        ((ChildViewBase)activeChild).mMdi.ActiveControl = activeChild;
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        #endregion

        /// <summary>
        /// A single tick stops the timer that SetToolTip started. The tooltip itself is hidden only
        /// through ClearToolTip or the next SetToolTip call.
        /// </summary>
        private void timerToolTip_Tick(object sender, EventArgs e)
        {
            timerToolTip.Enabled = false;
        }

        private void Click_menuItemShowCoordinateSystem(object sender, System.EventArgs e)
        {
            // This handler assumes the view is a ChildView3D; on any other view the cast throws,
            // and nothing here catches it. The menu item's checked state decides whether the extra
            // objects are created, and a render then shows the change.
            ChildView3D child = (ChildView3D)this;
            child.SolidDevice.CreateExternObjs(menuItemShowCoordinateSystem.Checked);
            child.Render();
        }

        private void Click_menuItemSelDelete(object sender, System.EventArgs e)
        {
            try
            {
                // After the selected components are deleted, the current whatbar is clicked again
                // so its panel reflects the new selection.
                beaverMDI.view.DeleteSelectedComponents(this);

                if (beaverMDI.currentWhatbar != null)
                {
                    beaverMDI.currentWhatbar.Whatbar_Click();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Click_menuItemSelection(object sender, System.EventArgs e)
        {
            // The selection command is started with a null argument. The item is disabled in
            // ChildViewBase_Activated when no sounds exist.
            beaverMDI.Call_BtnSelect(null);
        }
        internal void Click_menuItemSelHide(object sender, System.EventArgs e)
        {
            try
            {
                // Hiding the selection also unchecks the manual on/off toolbar button, so that
                // button no longer shows as active after the change. The show handler below does
                // the same.
                beaverMDI.view.ShowSelectedComponents(false);
                beaverMDI.tBarBtnManualOnOff.Checked = false; // remove radio invisible
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        internal void Click_menuItemSelShow(object sender, System.EventArgs e)
        {
            try
            {
                beaverMDI.view.ShowSelectedComponents(true);
                beaverMDI.tBarBtnManualOnOff.Checked = false; //remove radio invisible
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        private void Click_menuItemSelReturn(object sender, System.EventArgs e)
        {
            try
            {
                // This delegates entirely to beaverMDI.view; any failure there is logged and the
                // menu action simply has no effect.
                beaverMDI.view.SelectedComponentsReturn();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Click_menuItemSelCopyGlobal(object sender, System.EventArgs e)
        {
            try
            {
                // The container's own menu handler is reused, with this view as sender and null
                // event arguments. The plane-to-plane copy below is forwarded the same way.
                beaverMDI.menuItemCopyGlobal_Click(this, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void Click_menuItemSelCopyPlanePlane(object sender, System.EventArgs e)
        {
            try
            {
                beaverMDI.menuItemCopyEbene_Click(this, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// This handler has an empty body, so clicking the item does nothing.
        /// </summary>
        private void Click_menuItemSelCopy(object sender, System.EventArgs e)
        {
        }

        private void menuItemPrintView_Click(object sender, EventArgs e)
        {
            // Printing requests both output kinds (onlyPDF false) and a dialog (withDlg true). In
            // the base this reaches the empty PrintCurrendView, so nothing happens unless a
            // derived view overrides it.
            PrintCurrendView(false, true);
        }

        private void menuItemSave3DAsBmp_Click(object sender, System.EventArgs e)
        {
            SaveViewToFile();
        }

        /// <summary>
        /// Returns true as soon as any selected box has filter number 20001. An empty selection
        /// returns false.
        /// </summary>
        private bool IsElementGroupSelected()
        {
            foreach (MBaseObj boxObj in beaverMDI.D3DModelCache.boxCollection)
                if (boxObj.mFilterNumber == 20001)
                    return true;

            return false;
        }
        /// <summary>
        /// Returns the filter numbers of the selected Obj2D objects, or null when there are none or
        /// an error occurs, and sets three flags as a side effect. Example: one Obj2D with 81002
        /// plus one box with a null tag gives {81002}, mOtherThenObj2Dselected true,
        /// mOnlyMeasureObj2Dselected true and mOnlyTextObj2Dselected false. With no Obj2D selected
        /// both "only" flags stay true while the result is null.
        /// </summary>
        private intCollection CheckSelectedObjsForObj2D()
        {
            try
            {
                intCollection col = new intCollection();
                mOtherThenObj2Dselected = false;
                mOnlyMeasureObj2Dselected = true;
                mOnlyTextObj2Dselected = true;

                // The measure set is 81002, 81003, 81004 and 81012. The text set holds only 81011,
                // so an Obj2D can never count as both measure-only and text-only.
                NcTreeFilterW measureFilter = new NcTreeFilterW();
                measureFilter.Add(81004);
                measureFilter.Add(81003);
                measureFilter.Add(81002);
                measureFilter.Add(81012);

                NcTreeFilterW textFilter = new NcTreeFilterW();
                textFilter.Add(81011);

                foreach (MBaseObj boxObj in beaverMDI.D3DModelCache.boxCollection)
                {
                    if (boxObj.tag == null)
                        mOtherThenObj2Dselected = true;
                    else if (boxObj.tag is Obj2D)
                    {
                        Obj2D obj2d = (Obj2D)boxObj.tag;
                        // Add is called once per selected Obj2D, so two objects with the same
                        // filter number both contribute an entry.
                        col.Add(obj2d.filterNumber);

                        if (!measureFilter.IsIn(obj2d.filterNumber))
                            mOnlyMeasureObj2Dselected = false;
                        if (!textFilter.IsIn(obj2d.filterNumber))
                            mOnlyTextObj2Dselected = false;
                    }
                    else
                        mOtherThenObj2Dselected = true;
                }

                if (col.Count <= 0)
                    col = null;

                return col;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }


        /// <summary>
        /// With a selection, view-level items are hidden and all selection items are reset.
        /// Surface, roof and dormer items are then derived from beaverMDI.view queries, one
        /// specialised setter is applied, and later overrides win. With nothing selected,
        /// view-level items are offered instead, shaped by whether this is a 2D view. ContextSounds
        /// runs last, so its filtering can hide anything chosen earlier.
        /// </summary>
        protected virtual void ActivateContextMenuItems()
        {
            try
            {
                ContextMenuStrip = contextMenuSelect;
                if (beaverMDI.D3DModelCache.boxCollection.Count > 0)
                {
                    menuItemSelShowAll.Visible = false;
                    menuItemSelMeas.Visible = false;
                    menuItemSelection.Visible = false;
                    menuItemBackColor.Visible = false;
                    menuItemViewSettings.Visible = false;
                    menuItemShowCoordinateSystem.Visible = false;
                    menuItemCreateDrilling.Visible = false;
                    menuItemSelByAttrib.Visible = true;

                    SetAllVisible(true, true);

                    bool bRoofSec = false;
                    // The roof-section flag comes from the IsSurfaceSelected overload taking true.
                    // Other checks below use the parameterless overload, so the two can differ for
                    // the same selection.
                    bRoofSec = beaverMDI.view.IsSurfaceSelected(true);

                    menuItemRoofSection.Visible = (beaverMDI.view.CountSurfaceSelected() == 1);

                    bool bEditRoofSurface = bRoofSec && (beaverMDI.view.CountSurfaceSelected() == 1);
                    menuItemChangeRoofSection.Visible = bEditRoofSurface;

                    bool bRoofSecDrawing = bRoofSec;
                    menuItemRoofSectionDrawing2D.Visible = bRoofSecDrawing;
                    menuItemRoofSectionDrawing3D.Visible = false;


                    bool bCutSurface = beaverMDI.view.IsSurfaceDormerSelected();
                    menuItemDormerModify.Visible = bCutSurface;

                    menuItemSurface.Visible = beaverMDI.view.IsSurfaceSelected() && beaverMDI.view.CountSurfaceSelected() == 1;
                    // Adding a part roof needs exactly one selected box, and that box must be a
                    // surface.
                    menuAddPartRoofToRoof.Visible = ((beaverMDI.D3DModelCache.boxCollection).Count == 1) && (beaverMDI.view.IsSurfaceSelected());

                    menuChangeRoofConstruction.Visible = (bCutSurface || beaverMDI.view.IsRoofSelected()) && beaverMDI.mSounder.IsSoundAvailable(7000); //teltevel mustn't see this

                    menuItemSelEditProperties.Visible = !bRoofSec;
                    menuItemSetARF.Visible = !bRoofSec && (beaverMDI.mSounder.IsSoundAvailable(7000) || 
                        beaverMDI.mSounder.IsSoundAvailable(7001) || beaverMDI.mSounder.IsSoundAvailable(7020));

                    menuItemCopyAttributes.Visible = (beaverMDI.D3DModelCache.boxCollection).Count == 1 &&
                        (beaverMDI.mSounder.IsSoundAvailable(7000) || beaverMDI.mSounder.IsSoundAvailable(7001));
                    menuItemWallValues.Visible = beaverMDI.view.IsSolidLayerSelected() && beaverMDI.mSounder.IsSoundAvailable(7001);


                    // Each selected object's tree node is made current to read its machine number.
                    // The loop stops at the first 10004, and NcTree's current node is left on the
                    // last object inspected.
                    bool containsGroundPlate = false;
                    foreach (MBaseObj boxObj in beaverMDI.D3DModelCache.boxCollection)
                    {
                        beaverMDI.NcTree.NODE_SetAsCurrent(boxObj.mTreeID);
                        if (beaverMDI.NcTree.NODE_GetMachineNumber() == 10004)
                        {
                            containsGroundPlate = true;
                            break;
                        }
                    }

                    // The add-to-roof item appears when a beam is selected or any selected
                    // object's node has machine number 10004.
                    menuItemAddToRoof.Visible  = beaverMDI.view.IsBeamSelected() | containsGroundPlate;

                    menuItemFaceObj.Visible = beaverMDI.view.IsFaceObjSelected();

                    // Only the first matching case applies, in this precedence: eaves point, then
                    // surface, then dormer surface, then the view defaults. A selection that
                    // matches several cases gets only the eaves-point items.
                    if (beaverMDI.view.IsEavesPointSelected())
                        // add context menu for selecting eave's point
                        SetEavesPointsContextMenuItems();
                    else if (beaverMDI.view.IsSurfaceSelected())
                        SetSurfaceContextMenuItems();
                    else if (beaverMDI.view.IsSurfaceDormerSelected())
                        SetDormerSurfaceContextMenuItems();
                    else
                        ActivateContextMenuItems_View(false);


                    // A selected position mark resets visibility again with SetAllVisible(true,
                    // false) and then shows only Move. This overrides the choices made above,
                    // although later steps can still hide items.
                    if (IsPosMarkSelected())
                    {
                        SetAllVisible(true, false);
                        menuItemSelMove.Visible = true;
                    }

                    // Whether menuItemResolveGroup is visible at this point, as left by the calls
                    // above, is read as a signal to hide the property, material and file items.
                    if (menuItemResolveGroup.Visible == true)
                    {
                        menuItemSelEditProperties.Visible = false;
                        menuItemSelMaterial.Visible = false;
                        menuItemSetFile.Visible = false;
                        menuItemRemoveFile.Visible = false;
                    }

                    // This overrides the count-based value set earlier. Since bEditRoofSurface
                    // already requires bRoofSec, the item survives only when a roof section or a
                    // dormer cut surface is selected.
                    if (!bRoofSec && !bEditRoofSurface && !bCutSurface)
                        menuItemRoofSection.Visible = false;



                    if (beaverMDI.view.IsTimConsSysSelected() == true)
                    {
                        // edit properties for timconsystem not available
                        menuItemSelEditProperties.Visible = false;
                    }

                    // After the 2D items are hidden, drilling is offered only when the first
                    // selected box has filter number 60003, 70015 or 12000. Index 0 exists because
                    // this branch requires Count > 0, and the other selected objects are not
                    // checked.
                    HideMenuItems2D();

                    //menu item create drilling is only visible for beams or ground plate
                    menuItemCreateDrilling.Visible = ((beaverMDI.D3DModelCache.boxCollection))[0].mFilterNumber == 60003 ||
                        ((this.beaverMDI.D3DModelCache.boxCollection))[0].mFilterNumber == 70015 ||
                        ((beaverMDI.D3DModelCache.boxCollection))[0].mFilterNumber == 12000;


                }
                else
                {
                    // Empty selection: all items are reset, and then the measure and selection
                    // entries are shown while every selection-only item is hidden.
                    SetAllVisible(true, false);
                    //nothing is selected
                    menuItemSelMeas.Visible = true;
                    menuItemSelection.Visible = true;
                    menuItemSelEditProperties.Visible = false;
                    menuChangeRoofConstruction.Visible = false;
                    menuItemCopyAttributes.Visible = false;
                    menuItemWallValues.Visible = false;
                    menuItemCreateDrilling.Visible = false;
                    menuItemSelByAttrib.Visible = false;


                    if (this is ChildViewBase2D)
                    {
                        // iNotTeltevel is true unless the machine number is 82003 or 82006; 82010
                        // is not excluded here. For example, 82006 gives false, which hides
                        // show-all, view settings, ARF and the surface items unless PartialItem is
                        // nonzero for machine 82008.
                        bool iNotTeltevel = mViewInfo.machineNumber != 82003;
                        if (iNotTeltevel)
                            iNotTeltevel = mViewInfo.machineNumber != 82006; //even the new one

                        ActivateContextMenuItems_View(true);
                        menuItemBackColor.Visible = false;
                        menuItemSurface.Visible = iNotTeltevel || (PartialItem != 0 && mViewInfo.machineNumber == 82008); //only for 3DTeltevel add parts 
                        menuAddPartRoofToRoof.Visible = menuItemSurface.Visible; 
                        menuItemSelShowAll.Visible = iNotTeltevel;
                        menuItemViewSettings.Visible = iNotTeltevel;
                        menuItemSetARF.Visible = iNotTeltevel;
                        menuItemShowCoordinateSystem.Visible = false;
                        menuItemAddToRoof.Visible = false;

                    }
                    else
                    {
                        // For views that are not 2D, the 2D items are hidden and the background
                        // colour, show-all, view settings and coordinate-system items are offered.
                        ActivateContextMenuItems_View(false);
                        HideMenuItems2D();
                        // Hintergrund ändern ist möglich
                        menuItemBackColor.Visible = true;
                        menuItemSelShowAll.Visible = true;
                        menuItemViewSettings.Visible = true;
                        menuItemShowCoordinateSystem.Visible = true;
                    }
                }

                // Sound-based filtering is applied after all selection-based decisions, so it has
                // the last word on which items are visible.
                ContextSounds();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Hides a fixed set of context menu items unconditionally. The one exception is the
        /// material item, which is hidden only when sound 7517 is unavailable. The method never
        /// makes any item visible, so it can only narrow the menu that ActivateContextMenuItems
        /// built.
        /// </summary>
        protected virtual void ContextSoundsTeltevel()
        {
            try
            {
                // switch off all menuitems
                menuItemOpenInNewWindow.Visible = false;
                menuItemSelShow.Visible = false;
                menuItemSelHide.Visible = false;
                menuItemSelReturn.Visible = false;
                menuItemCreateGroup.Visible = false;
                menuItemResolveGroup.Visible = false;

                menuItemChangeGroupName.Visible = false;

                // When 7517 is available, the material item keeps whatever visibility it was given
                // before this call.
                if (!beaverMDI.mSounder.IsSoundAvailable(7517))
                    // edit material
                    menuItemSelMaterial.Visible = false;
                
                // für 2D nicht möglich
                menuItemSelEditProperties.Visible = false;
                menuAddPartRoofToRoof.Visible = false;
                menuItemToAssignBulidSec.Visible = false;
                mnuInsImage.Visible = false;
                menuItemToAssignLayer.Visible = false;
                menuItemSetARF.Visible = false;
                menuItemChangeGroupName.Visible = false;


                menuItemRoofSectionDrawing3D.Visible = false;
                menuItemCopyView.Visible = false;

                menuItemSelByAttrib.Visible = false;

                menuItem3DObjectDissolve.Visible = false;
                menuItemSaveAsTimConSys.Visible = false;

                //Flächen
                menuItemSurface.Visible = false;
                menuItemShowCoordinateSystem.Visible = false;
                menuItemAddToRoof.Visible = false;
                menuItemGridTile.Visible = false;


                menuItemSurfaceMovePoint.Visible = false;
                menuItemSurfaceAddPoint.Visible = false;
                menuItemSurfaceMoveEdge.Visible = false;
                menuItemConflateRoofs.Visible = false;
                menuItemModifyfindEavesPoint.Visible = false;

                //Dormer
                menuItemRoofSection.Visible = false;
                menuItemDormerModify.Visible = false;


                menuItemSelCopy.Visible = false;
                menuItemSelCopy.Visible = false;
                menuItemSetFile.Visible = false;
                menuItemRemoveFile.Visible = false;
                menuItemSelMove.Visible = false;
                menuItemSelSave.Visible = false;
                tsmiAttrib.Visible = false;
                menuItemToAssignWallLayer.Visible = false;
                menuItemInnerWallView.Visible = false;
                mnuInsElement2D.Visible = false;
                menuItemHideBuildSection.Visible = false;
                menuItemToAssignLayer1.Visible = false;
                menuItemViewSettings.Visible = false;
                menuItemShowCoordinateSystem.Visible = false;

                mnu2dLayerAdmin.Visible = false;
                menuItemInsertElem.Visible = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
	}
}
