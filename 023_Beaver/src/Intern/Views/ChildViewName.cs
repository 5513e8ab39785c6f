/*
 * Builds window titles, icons and print scales for child drawing views, and stores view and print
 * settings as text. ChildViewName keeps a view's angles, wall filters and component IDs, and reads
 * captions from the NCTreeStructW tree. The tree has a current-node cursor that most tree calls
 * move, so names are always read right after setting the node they belong to. On request it
 * projects the model to 2D, measures the result and shows a naming dialog. ViewPartialProps and
 * ViewPropertieBase turn their state into Base64 BinaryFormatter text, and a binder limits which
 * types may be read back.
 */
using Beaver.Common;
using Beaver.Forms.Generell;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

namespace Beaver.Intern.Views
{
    /// <summary>
    /// Holds one child view's naming and layout state: visual angles, the filters for wall-type
    /// views, and the component IDs that limit what is projected. Callers set the view data first,
    /// through a constructor or one of the Set…ViewData methods. Then they call SetWindowName or
    /// SetDormerName, which build the caption and may open the naming dialog.
    /// </summary>
    public class ChildViewName
    {
        /// <summary>
        /// Owning main window. It supplies the tree, project defaults, string resources, the 3D
        /// model cache and the window menu counter.
        /// </summary>
        public MDIParent mParent;
        /// <summary>
        /// Shared tree from the parent. Every lookup here moves its current node, so later reads
        /// depend on the last NODE_SetCurrent or NODE_SetAsCurrent call.
        /// </summary>
        public NCTreeStructW mTree;
        /// <summary>
        /// Caption shown for the window. Once it is not empty it overrides the generated title in
        /// SetWindowName and SetDormerName.
        /// </summary>
        private string mStWindowName = "";
        /// <summary>
        /// Set only from the naming dialog when the user confirms it, and empty until then.
        /// </summary>
        private string mViewNumber = "";
        /// <summary>
        /// Resource name of the view icon. TheText writes it through its ref parameter and
        /// SetViewInfo reads it, so TheText must run first.
        /// </summary>
        private string mTheIcon = "";
        internal VisualAngles mVisualAngles;
        private bool mb3DWindow;
        /// <summary>
        /// Layer filter built by the Set…ViewData methods and passed to the hidden-surface
        /// computation in Layout87.
        /// </summary>
        private DisplayFilter mCurrentWallLayer;
        private DisplayFilter mComponentWallFilter;
        /// <summary>
        /// Tree IDs that limit the projection. The first item also serves as the wall, dormer or
        /// ceiling ID when the caption is built. It can be null when no view data was set or the
        /// lookup failed.
        /// </summary>
        private longCollectionW mWallCompIDs;
        public ViewInfo mViewInfo;
        /// <summary>
        /// Component whose tree name is appended to the caption. A negative value means no
        /// component.
        /// </summary>
        internal int miCompoID = -1;
        /// <summary>
        /// When set, Layout87 projects this solid model instead of asking the parent's model cache
        /// for hidden surfaces.
        /// </summary>
        internal D3DSolidModel mD3DModel;

        /// <summary>
        /// Plain view with default state. The angles and the wall IDs stay null until set through
        /// VisuAngles, ViewTyp or a Set…ViewData method.
        /// </summary>
        internal ChildViewName(MDIParent parent, bool b3DWindow)
        {
            this.mParent = parent;
            this.mTree = parent.NcTree;
            this.mb3DWindow = b3DWindow;
        }

        /// <summary>
        /// Like the two-argument constructor, but records a component so that FindCompoName can add
        /// its name to the caption.
        /// </summary>
        internal ChildViewName(MDIParent parent, bool b3DWindow, int CompoID)
        {
            this.mParent = parent;
            this.mTree = parent.NcTree;
            this.mb3DWindow = b3DWindow;
            this.miCompoID = CompoID;
        }

        /// <summary>
        /// For RUND_3D the angles come from the given matrix, and the view is limited to validID
        /// plus the tree IDs of its clients. Every other view type only gets the default angles for
        /// that type, and the component and wall IDs stay unset.
        /// </summary>
        internal ChildViewName(MDIParent parent, bool b3DWindow, eViewTypes viewType, Matrix43 viewMat, int validID)
        {
            this.mParent = parent;
            this.mTree = parent.NcTree;
            this.mb3DWindow = b3DWindow;

            if (viewType == eViewTypes.RUND_3D)
            {
                this.mVisualAngles = new VisualAngles(viewMat);
                // A new collection starts with validID as its first item. SetWindowName later uses
                // that first item as the caption ID.
                this.mWallCompIDs = new longCollectionW(0);
                this.miCompoID = validID;
                this.mWallCompIDs.Add(validID);
                parent.NcTree.NODE_SetCurrent(validID);
                // Only for machine number 80513 are all clients added. Any other machine number
                // takes the IDs under client 0 alone. Example: three clients under 80513 give
                // validID followed by the IDs of clients 0, 1 and 2.
                if (parent.NcTree.NODE_GetMachineNumber() == 80513)
                {
                    int ccount = parent.NcTree.NODE_ClientGetCnt();
                    for (int i = 0; i < ccount; i++)
                    {
                        // Sets the current node back to validID on each pass, so
                        // NODE_ClientGetID(i) is read from validID whatever the previous
                        // BOUGH_GetTreeIDs call left current.
                        parent.NcTree.NODE_SetCurrent(validID);
                        this.mWallCompIDs.Add(parent.NcTree.BOUGH_GetTreeIDs(parent.NcTree.NODE_ClientGetID(i)));
                    }
                }
                else
                    this.mWallCompIDs.Add(parent.NcTree.BOUGH_GetTreeIDs(parent.NcTree.NODE_ClientGetID(0)));
                return;
            }
            this.mVisualAngles = new VisualAngles(viewType);
        }

        /// <summary>
        /// Sets up a wall elevation. The angles face the wall from outside, or from inside when
        /// bWallViewInside is true. The filters and ID list limit the projection to that wall's
        /// subtree. An exception is logged and leaves any fields set so far in place.
        /// </summary>
        public void SetWallViewData(int WallID, bool bWallViewInside)
        {
            try
            {
                // Default wall angles first. ComputeViusalAngles replaces them only when the
                // wall's matrix gives a usable direction.
                this.ViewTyp = eViewTypes.Wall_View;
                this.ComputeViusalAngles(WallID, bWallViewInside, eViewTypes.Wall_View);
                this.mCurrentWallLayer = new DisplayFilter();
                // One filter item, built with 5 and true, that admits entries -1 and 1.
                DisplayFilterItem wallNumberFilter = new DisplayFilterItem(5, true);
                wallNumberFilter.mEntrys.Add(-1);
                wallNumberFilter.mEntrys.Add(1);
                this.mCurrentWallLayer.AddFilter(wallNumberFilter);
                this.mComponentWallFilter = ChildWallView2D.SetComponentFilter(this.mParent.project, false);
                // The ID list is the subtree under the wall. Its first item is used later as the
                // ID for the caption.
                this.mWallCompIDs = RefreshWallIDs(WallID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same setup as SetWallViewData, always viewed from outside. The filter item here is built
        /// with 1 instead of 5.
        /// </summary>
        public void SetDormerViewData(int DormerID)
        {
            try
            {
                this.ViewTyp = eViewTypes.Dormer_View;
                this.ComputeViusalAngles(DormerID, false, eViewTypes.Dormer_View);
                this.mCurrentWallLayer = new DisplayFilter();
                DisplayFilterItem wallNumberFilter = new DisplayFilterItem(1, true);
                wallNumberFilter.mEntrys.Add(-1);
                wallNumberFilter.mEntrys.Add(1);
                this.mCurrentWallLayer.AddFilter(wallNumberFilter);
                this.mComponentWallFilter = ChildWallView2D.SetComponentFilter(this.mParent.project, false);
                this.mWallCompIDs = RefreshWallIDs(DormerID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same setup as SetWallViewData for a ceiling. The side comes from bCeilingViewInside.
        /// </summary>
        public void SetCeilingViewData(int CeilingID, bool bCeilingViewInside)
        {
            try
            {
                this.ViewTyp = eViewTypes.Ceiling_View;
                this.ComputeViusalAngles(CeilingID, bCeilingViewInside, eViewTypes.Ceiling_View);
                this.mCurrentWallLayer = new DisplayFilter();
                DisplayFilterItem wallNumberFilter = new DisplayFilterItem(5, true);
                wallNumberFilter.mEntrys.Add(-1);
                wallNumberFilter.mEntrys.Add(1);
                this.mCurrentWallLayer.AddFilter(wallNumberFilter);
                this.mComponentWallFilter = ChildWallView2D.SetComponentFilter(this.mParent.project, false);
                this.mWallCompIDs = RefreshWallIDs(CeilingID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public String WindowName
        {
            get { return this.mStWindowName; }
            set { this.mStWindowName = value; }
        }

        public String ViewNumber
        {
            get { return this.mViewNumber; }
        }

        /// <summary>
        /// Write-only. Assigning a type replaces the whole VisualAngles with that type's defaults,
        /// so angles set earlier are lost.
        /// </summary>
        public eViewTypes ViewTyp
        {
            set { this.mVisualAngles = new VisualAngles(value); }
        }

        public VisualAngles VisuAngles
        {
            get { return this.mVisualAngles; }
            set { this.mVisualAngles = value; }
        }

        /// <summary>
        /// Shorthand for the full overload with a measured layout and the dialog turned on.
        /// </summary>
        internal bool SetWindowName(PrintManager pm)
        {
            return this.SetWindowName(pm, true, true);
        }

        /// <summary>
        /// Builds the caption, stores it in mViewInfo, and returns false when there is no parent,
        /// when the user cancels, or on an exception. 3D windows go straight to the dialog. 2D
        /// windows either store the caption or first compute the layout scale in Layout87. Example
        /// 2D caption: a wall text "W1 (Entry, Floor)" with component "Part" gives "W1 (Entry,
        /// Floor): Part", unless WindowName is already set.
        /// </summary>
        internal bool SetWindowName(PrintManager pm, bool withMeasure, bool withMeasureDlg)
        {
            bool funktionsWert;

            try
            {
                if (this.mParent == null)
                {
                    funktionsWert = false;
                }
                else
                {
                    string compoName, titleName;
                    if (this.mb3DWindow)
                    {
                        compoName = this.FindCompoName();
                        // The 3D title is the fixed 3D text, and the angles are not looked at. The
                        // call also sets mTheIcon, which SetViewInfo needs next.
                        titleName = TheText(this.mParent, this.mTree, this.mVisualAngles, this.mb3DWindow, -1, ref mTheIcon);
                        if (compoName != "")
                            titleName = titleName + ", " + compoName;

                        if (this.WindowName != "")
                            titleName = this.WindowName;

                        this.SetViewInfo(82002, titleName);

                        // A measure of 0 makes the dialog leave the print manager's scale alone.
                        funktionsWert = this.SetViewInfoOnLoad(pm, 0);
                    }
                    else
                    {
                        // -1 when no ID list exists. GetWallCaption and GetDormerCaption then find
                        // no node and give an empty caption part.
                        int WallID = -1;
                        if (this.mWallCompIDs != null)
                        {
                            if (this.mWallCompIDs.GetCount() > 0)
                                WallID = this.mWallCompIDs.GetItem(0);
                        }

                        compoName = this.FindCompoName();
                        titleName = TheText(this.mParent, this.mTree, this.mVisualAngles, false, WallID, ref mTheIcon);
                        if (compoName != "")
                            titleName = titleName + ": " + compoName;

                        if (this.WindowName != "")
                            titleName = this.WindowName;

                        this.SetViewInfo(82001, titleName);

                        if (!withMeasure)
                        {
                            // Without a layout no dialog runs, so the generated title becomes the
                            // window name straight away.
                            this.mStWindowName = titleName;
                            funktionsWert = true;
                        }
                        else
                        {
                            // When the dialog is off, the title is stored here because nothing
                            // else will set it. When it is on, the dialog sets the numbered name
                            // on confirmation.
                            if (!withMeasureDlg)
                                this.mStWindowName = titleName;

                            funktionsWert = this.Layout87(pm, withMeasureDlg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                funktionsWert = false;
            }
            return funktionsWert;
        }

        /// <summary>
        /// Follows the same steps as the three-argument SetWindowName. A dormer caption comes from
        /// TheText when the angles carry Dormer_View, as SetDormerViewData sets them.
        /// </summary>
        internal bool SetDormerName(PrintManager pm, bool withMeasure, bool withMeasureDlg)
        {
            bool funktionsWert;

            try
            {
                if (this.mParent == null)
                {
                    funktionsWert = false;
                }
                else
                {
                    string compoName, titleName;
                    if (this.mb3DWindow)
                    {
                        compoName = this.FindCompoName();
                        titleName = TheText(this.mParent, this.mTree, this.mVisualAngles, this.mb3DWindow, -1, ref mTheIcon);
                        if (compoName != "")
                            titleName = titleName + ", " + compoName;

                        if (this.WindowName != "")
                            titleName = this.WindowName;

                        this.SetViewInfo(82002, titleName);

                        funktionsWert = this.SetViewInfoOnLoad(pm, 0);
                    }
                    else
                    {
                        int WallID = -1;
                        if (this.mWallCompIDs != null)
                        {
                            if (this.mWallCompIDs.GetCount() > 0)
                                WallID = this.mWallCompIDs.GetItem(0);
                        }

                        compoName = this.FindCompoName();
                        titleName = TheText(this.mParent, this.mTree, this.mVisualAngles, false, WallID, ref mTheIcon);
                        if (compoName != "")
                            titleName = titleName + ": " + compoName;

                        if (this.WindowName != "")
                            titleName = this.WindowName;

                        this.SetViewInfo(82001, titleName);

                        if (!withMeasure)
                        {
                            this.mStWindowName = titleName;
                            funktionsWert = true;
                        }
                        else
                        {
                            if (!withMeasureDlg)
                                this.mStWindowName = titleName;

                            funktionsWert = this.Layout87(pm, withMeasureDlg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                funktionsWert = false;
            }

            return funktionsWert;
        }

        /// <summary>
        /// Returns the tree name of miCompoID. It returns an empty string when there is no
        /// component, no tree, the node is not found, or an exception occurs. As a side effect it
        /// moves the tree's current node.
        /// </summary>
        private string FindCompoName()
        {
            try
            {
                if (this.miCompoID < 0 || this.mTree == null)
                    return "";
                if (this.mTree.NODE_SetAsCurrent(this.miCompoID))
                    return this.mTree.NODE_GetName();
                return "";
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "";
            }
        }

        /// <summary>
        /// Derives the horizontal view angle from the wall's placement. The wall's local X axis
        /// goes through the normal part of its matrix, and Atan2 of the result gives degrees.
        /// Example: X mapped to (0,1,0) gives 90°, or 270° from inside. If the node is missing or
        /// the axis is shorter than 1e-6, the earlier angles stay as they were.
        /// </summary>
        private void ComputeViusalAngles(int WallID, bool WallViewInside, eViewTypes type = eViewTypes.Wall_View)
        {
            try
            {
                if (!this.mTree.NODE_SetAsCurrent(WallID))
                    return;
                Matrix43 wallMat = new Matrix43(this.mTree.NODE_GetMatrix(WallID));
                if (wallMat == null)
                    return;
                VecXYZ transPart = wallMat.MultNormal(new VecXYZ(1, 0, 0));
                if (transPart.Length() < 1e-06)
                    return;
                double angle = System.Math.Atan2(transPart.Y, transPart.X) * 180.0 / System.Math.PI;

                if (WallViewInside)
                    angle += 180.0;

                // The first angle is always 0 here. The view type is assigned afterwards because
                // this constructor does not set it.
                this.mVisualAngles = new VisualAngles(0.0, angle);
                this.mVisualAngles.viewTyp = type;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the IDs under the given node. It returns null when there is no tree or the
        /// lookup throws, and the exception is logged.
        /// </summary>
        private longCollectionW RefreshWallIDs(int WallID)
        {
            try
            {
                if (this.mTree == null)
                    return null;

                return this.mTree.BOUGH_GetTreeIDs(WallID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Uses whatever icon the last TheText call wrote into mTheIcon.
        /// </summary>
        private void SetViewInfo(int MachineNumber, string ViewCaption)
        {
            this.mViewInfo = new ViewInfo(this.mTheIcon, MachineNumber, ViewCaption);
        }

        /// <summary>
        /// Dialog path used for 3D windows. When the project's mDontShowWinTitle flag is set, no
        /// dialog appears and the call returns true without changing the window name. Otherwise it
        /// returns true only when the user confirms.
        /// </summary>
        private bool SetViewInfoOnLoad(PrintManager pm, double dMeasure)
        {
            try
            {
                if (this.mParent == null)
                    return false;

                if (!this.mParent.project.defaultValues.mDontShowWinTitle)
                {
                    SetWindowNameDlg setWinDlg = new SetWindowNameDlg(this.mParent, this.mViewInfo.viewCaption, dMeasure);
                    setWinDlg.ShowDialog(this.mParent);
                    // Runs after the modal dialog whether or not the user confirmed. If the model
                    // cache holds any running objects or boxes, the view clears them and refreshes
                    // its boxes.
                    if (this.mParent.D3DModelCache.runningCollection.Count != 0 || this.mParent.D3DModelCache.boxCollection.Count != 0)
                    {
                        this.mParent.view.ClearRunningObjs();
                        this.mParent.view.ClearBoxes();
                        this.mParent.view.RefreshBoxes();
                    }
                    if (setWinDlg.isOK)
                    {
                        this.mViewInfo.viewCaption = setWinDlg.TheNewName;
                        // The menu counter is increased on every confirmation. Example: counter
                        // value 4 and name "Roof" give "4 : Roof".
                        this.mStWindowName = this.mParent.IncreaseWindowMenuItemCount().ToString() + " : " + setWinDlg.TheNewName;
                        this.mViewNumber = setWinDlg.TheViewNumber;
                        this.mParent.ShowDialogInMenu(this.mStWindowName);
                        // Only a non-zero measure passed in lets the dialog's manual value reach
                        // the print manager. SetWindowName passes 0, so that path leaves the scale
                        // as it was.
                        if (dMeasure != 0)
                        {
                            dMeasure = setWinDlg.mMeasureManuell;
                            pm.mSetMasure = dMeasure;
                            pm.mManSetWert = dMeasure;
                        }
                        return true;
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        
        /// <summary>
        /// Dialog path used after Layout87. The dialog gets the print manager, the box around the
        /// projected objects and the view type, so it can offer a scale. Unlike the other overload,
        /// it does not add the name to the dialog menu.
        /// </summary>
        private bool SetViewInfoOnLoad(PrintManager pm, RectangleXY objsBox)
        {
            try
            {
                if (this.mParent == null)
                    return false;

                if (!this.mParent.project.defaultValues.mDontShowWinTitle)
                {
                    SetWindowNameDlg setWinDlg = new SetWindowNameDlg(this.mParent, this.mViewInfo.viewCaption, pm, objsBox, this.mVisualAngles.viewTyp);

                    // Wall, dormer, wall-plan and ceiling views hide the measure field in the
                    // dialog.
                    if (VisuAngles.viewTyp == eViewTypes.Wall_View || VisuAngles.viewTyp == eViewTypes.Dormer_View ||
                        VisuAngles.viewTyp == eViewTypes.Wall_Plan || VisuAngles.viewTyp == eViewTypes.Ceiling_View)
                        setWinDlg.SetMeasureVisible = false;

                    setWinDlg.ShowDialog(this.mParent);
                    if (this.mParent.D3DModelCache.runningCollection.Count != 0 || this.mParent.D3DModelCache.boxCollection.Count != 0)
                    {
                        this.mParent.view.ClearRunningObjs();
                        this.mParent.view.ClearBoxes();
                        this.mParent.view.RefreshBoxes();
                    }
                    if (setWinDlg.isOK)
                    {
                        this.mViewInfo.viewCaption = setWinDlg.TheNewName;
                        this.mStWindowName = this.mParent.IncreaseWindowMenuItemCount().ToString() + " : " + setWinDlg.TheNewName;
                        this.mViewNumber = setWinDlg.TheViewNumber;
                        // On confirmation the dialog's manual measure always becomes both the set
                        // and the manually set value of the print manager.
                        pm.mSetMasure = setWinDlg.mMeasureManuell;
                        pm.mManSetWert = setWinDlg.mMeasureManuell;
                        return true;
                    }
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Projects the view onto an offscreen page the size of pm's page. It then drops unwanted
        /// objects and uses the box around the rest to fix the print scale, either through the
        /// dialog or by direct computation. It returns false on a missing parent, print manager or
        /// graphics, on a cancelled dialog, or on an exception.
        /// </summary>
        private bool Layout87(PrintManager pm, bool withDialog)
        {
            try
            {
                if (this.mParent == null || pm == null)
                    return false;
                D2DPartialGraphics tmpGraphics = this.LayoutCreateMainPartial(pm.pageDimension);
                if (tmpGraphics == null || tmpGraphics.parent == null)
                    return false;

                // A model set on this view is projected directly with the view matrix. Otherwise
                // the cache computes hidden surfaces, limited by the component filter, the wall
                // layer filter and mWallCompIDs.
                if (this.mD3DModel != null)
                    this.mD3DModel.ComputeSurface2D(ref tmpGraphics.mObjs2D, tmpGraphics.parent, eDisplayModes.ZEICHEN, this.mVisualAngles.GetViewMatrix(), null, null, false, false, this.mTree);
                else
                    tmpGraphics.Objs2D = this.mParent.D3DModelCache.ComputeHiddenSurface(tmpGraphics.parent, eDisplayModes.ZEICHEN, null, this.mVisualAngles, this.mComponentWallFilter, this.mCurrentWallLayer, this.mWallCompIDs, false);

                if (tmpGraphics.Objs2D != null)
                {
                    // Objects with a negative filter number or filter number 70001 are left out of
                    // the box. Their IDs are collected first and removed in a second loop, so the
                    // collection is not changed while it is being enumerated.
                    intCollection filterNumbers = new intCollection();
                    foreach (Obj2D o in tmpGraphics.Objs2D)
                    {
                        if (o.mFilterNumber < 0 || o.mFilterNumber == 70001)
                            filterNumbers.Add(o.treeID);
                    }

                    foreach (intObj iObj in filterNumbers)
                    {
                        Obj2D o = tmpGraphics.Objs2D.Find(iObj.mVal);
                        if (o != null)
                            tmpGraphics.Objs2D.Remove(o);
                    }
                }

                // The box stays null when nothing was projected, and it is passed on as null.
                RectangleXY objsBox = null;
                if (tmpGraphics.Objs2D != null)
                    objsBox = tmpGraphics.Objs2D.GetBox();

                if (withDialog)
                    return this.SetViewInfoOnLoad(pm, objsBox);
                else
                {
                    // Without a dialog the computed scale goes into both the set and the manually
                    // set value.
                    pm.mSetMasure = pm.mManSetWert = SetWindowNameDlg.ComputeMeasure(pm, objsBox, this.mVisualAngles.viewTyp);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds graphics for pd that are never shown. They use a new unshown Form as the device
        /// owner. Page border, title block and layout mode come from the project defaults. The
        /// offset is zero and the wall layer number is -1. The returned partial covers the page's
        /// full width and height in meters, and the height is passed twice. It returns null on a
        /// missing parent or page, or on an exception.
        /// </summary>
        private D2DPartialGraphics LayoutCreateMainPartial(PageDimension pd)
        {
            try
            {
                if (this.mParent == null || pd == null)
                    return null;

                VecXY theOfset = new VecXY(0, 0);
                bool pageBorder = this.mParent.project.defaultValues.mPageBorder;
                bool titleBlock = this.mParent.project.defaultValues.mTitleBlock;
                bool bLayoutView = this.mParent.project.defaultValues.mLayoutView;
                D2DMultyGraphics tmpGraphics = new D2DMultyGraphics(new System.Windows.Forms.Form(), this.mParent.comData.mNormStyles, pd)
                {
                    drawPageBorder = pageBorder,
                    drawTitleBlock = titleBlock
                };
                tmpGraphics.mIsLayout = bLayoutView;

                tmpGraphics.theDevice.Offset = theOfset;
                tmpGraphics.currWallLayerNumber = -1;
                return new D2DPartialGraphics(tmpGraphics, 0, pd.widthMeter, pd.heightMeter, pd.heightMeter);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Builds "wall (entry, floor)" from the wall's name, its nearest ancestor of type 80002,
        /// and that node's ancestor of type 80001. Missing ancestors leave their parts empty, for
        /// example "W1 (, )". An unknown wall ID or an exception gives "". The call moves the
        /// tree's current node.
        /// </summary>
        public static String GetWallCaption(NCTreeStructW tree, int WallID)
        {
            try
            {
                string wallCaption = "";
                string entryCaption = "";
                string floorCaption = "";
                if (!tree.NODE_SetAsCurrent(WallID))
                    return "";
                wallCaption = tree.NODE_GetName();

                int entryID = TreeCNC.FindParent(tree, WallID, 80002);
                if (tree.NODE_SetAsCurrent(entryID))
                {
                    entryCaption = tree.NODE_GetName();
                    int floorID = TreeCNC.FindParent(tree, entryID, 80001);
                    if (tree.NODE_SetAsCurrent(floorID))
                        floorCaption = tree.NODE_GetName();
                }
                return wallCaption + " (" + entryCaption + ", " + floorCaption + ")";
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "";
            }
        }

        public static String GetDormerCaption(NCTreeStructW tree, int DormerID)
        {
            try
            {
                string dormerCaption = "";
                string entryCaption = "";
                string floorCaption = "";
                if (!tree.NODE_SetAsCurrent(DormerID))
                    return "";
                int roofID = -1;
                // The dormer's name is kept on a related node of type 80101. The first client of
                // that type is used, or else the nearest such ancestor. Its "DormerName" attribute
                // becomes the first part of the caption.
                longArrayW clients = tree.NODE_GetClientIDs(DormerID, 80101, 80101);
                if (clients.Count < 1)
                    roofID = tree.NODE_FindParent(DormerID, 80101);
                else
                    roofID = clients.ItemVal(0);
                if (tree.NODE_SetAsCurrent(roofID))
                    dormerCaption = tree.NODE_AttribGet("DormerName").cVal;

                // The entry and floor parts are found the same way as in GetWallCaption, starting
                // from the dormer node.
                int entryID = TreeCNC.FindParent(tree, DormerID, 80002);
                if (tree.NODE_SetAsCurrent(entryID))
                {
                    entryCaption = tree.NODE_GetName();
                    int floorID = TreeCNC.FindParent(tree, entryID, 80001);
                    if (tree.NODE_SetAsCurrent(floorID))
                        floorCaption = tree.NODE_GetName();
                }
                return dormerCaption + " (" + entryCaption + ", " + floorCaption + ")";
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "";
            }
        }

        /// <summary>
        /// Chooses an icon and a base title. A 3D window ignores the angles. A 2D window takes them
        /// from the view type. Wall, ceiling and dormer views name the specific node given by
        /// WallID, and the other types use fixed resource strings. A null parent or an exception
        /// gives "". IconText is set before any lookup that might throw.
        /// </summary>
        public static String TheText(MDIParent parent, NCTreeStructW tree, VisualAngles angles, bool is3DWindow, int WallID, ref string IconText)
        {
            try
            {
                if (parent == null)
                    return "";

                String title = "";
                if (is3DWindow)
                {
                    IconText = "Images.Btn_View3D.ico";
                    title = parent.StrMan.genRL._3D_Ansicht;
                }
                else
                {
                    IconText = "Images.Btn_ViewTop.ico";
                    switch (angles.viewTyp)
                    {
                        case eViewTypes.Perspective_View:
                            IconText = "Images.Perspective.ico";
                            title = parent.StrMan.FindStringByKey("Perspektive");
                            break;
                        case eViewTypes.Plant_View:
                            IconText = "Images.Btn_ViewTop2.ico";
                            title = parent.StrMan.genRL._2D_Drauf;
                            break;
                        case eViewTypes.Front_View:
                            IconText = "Images.Btn_ViewFront_P.ico";
                            title = parent.StrMan.genRL._2D_Ans_Vorn;
                            break;
                        case eViewTypes.Left_View:
                            IconText = "Images.Btn_ViewLeft_P.ico";
                            title = parent.StrMan.genRL._2D_Ans_Lin;
                            break;
                        case eViewTypes.Rear_View:
                            IconText = "Images.Btn_ViewBack_P.ico";
                            title = parent.StrMan.genRL._2D_Ans_Rueck;
                            break;
                        case eViewTypes.Right_View:
                            IconText = "Images.Btn_ViewRight_P.ico";
                            title = parent.StrMan.genRL._2D_Ans_Rechts;
                            break;
                        case eViewTypes.Ceiling_View:
                            // Ceiling views use the wall caption format with the ceiling's ID.
                            IconText = "Images.Btn_ViewBlanket.ico";
                            title = GetWallCaption(tree, WallID);
                            break;
                        case eViewTypes.Wall_View:
                            IconText = "Images.Btn_ViewWall.ico";
                            title = GetWallCaption(tree, WallID);
                            break;
                        case eViewTypes.Dormer_View:
                            IconText = "Images.DormerView.ico";
                            title = GetDormerCaption(tree, WallID);
                            break;
                        case eViewTypes.Wall_Plan:
                            IconText = "Images.Btn_View1Bauz.ico";
                            title = parent.StrMan.genRL.Bautl_Zei;
                            break;
                        case eViewTypes.Roof_Section:
                            IconText = "Images.Btn_ViewRoofSection.ico";
                            title = parent.StrMan.FindStringByKey("Profilzeichnung");
                            break;
                        case eViewTypes.Beaver_Section:
                            IconText = "Images.SectDraw.ico";
                            title = SetString.mSchnitt;
                            break;
                        // Returns at once with the RUND_3D resource string.
                        case eViewTypes.RUND_3D:
                            IconText = "Images.Btn_ViewTop.ico";
                            return parent.StrMan.FindStringByKey("Area3D");
                        default:
                            IconText = "Images.Btn_ViewTop.ico";
                            title = parent.StrMan.genRL._2D_Ansicht;
                            break;
                    }
                }

                return title;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "";
            }
        }


    }

    /// <summary>
    /// Snapshot of one view part's display state that can be saved as text. It holds filters,
    /// component IDs, origin, measure, three rotations, the view type kept as a byte, and cut data.
    /// </summary>
    [Serializable()]
    public class ViewPartialProps
    {
        public DisplayFilter mComFilter;
        public StorCollection mGrpFilter;
        public System.Collections.Generic.List<int> mCompoIDs;
        public double mOrgX;
        public double mOrgY;
        public double mMeasure;
        public double mRotX;
        public double mRotZ;
        public double mRotA;
        public byte mViewType;   // == eViewTypes
        public VecXYZ mCutOrg;
        public double mCutDepth;
        public int mCompoID;
        public bool mHasClippedObjs;

        public ViewPartialProps()
        {
        }

        /// <summary>
        /// Copies every field except mGrpFilter. mCompoIDs is a List and is assigned by reference,
        /// so both objects then share one list.
        /// </summary>
        public void Init(ViewPartialProps p)
        {
            this.mOrgX = p.mOrgX;
            this.mOrgY = p.mOrgY;
            this.mMeasure = p.mMeasure;
            this.mRotX = p.mRotX;
            this.mRotZ = p.mRotZ;
            this.mRotA = p.mRotA;
            this.mViewType = p.mViewType;
            this.mCutOrg = p.mCutOrg;
            this.mCutDepth = p.mCutDepth;
            this.mCompoIDs = p.mCompoIDs;
            this.mCompoID = p.mCompoID;
            this.mComFilter = p.mComFilter;
            this.mHasClippedObjs = p.mHasClippedObjs;
        }

        #region Methoden
        /// <summary>
        /// Writes this object and everything it refers to through BinaryFormatter, copies the
        /// stream into a byte array and returns it as Base64. Failures are logged and give null.
        /// </summary>
        public string GetDataStringFromObject()
        {
            MemoryStream memStr = null;
            try
            {
                memStr = new MemoryStream();
                BinaryFormatter tmpBinFormatter = new BinaryFormatter();
                tmpBinFormatter.Serialize(memStr, this);

                byte[] dataArray = new byte[memStr.Length];
                memStr.Seek(0, SeekOrigin.Begin);
                memStr.Read(dataArray, 0, dataArray.Length);

                string htmlData = Convert.ToBase64String(dataArray, 0, dataArray.Length);
                return htmlData;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                memStr.Close();
            }

            return null;
        }

        /// <summary>
        /// Reverse of GetDataStringFromObject. Malformed Base64, a type the binder rejects, or any
        /// other failure is logged and gives null.
        /// </summary>
        public static ViewPartialProps GetObjectFromDataString(string data)
        {
            MemoryStream memStr = null;
            try
            {
                memStr = new MemoryStream(Convert.FromBase64String(data));
                BinaryFormatter tmpBinFormatter = new BinaryFormatter();
                // With this binder set, any type in the stream that is not on the binder's list
                // stops deserialization.
                tmpBinFormatter.Binder = new ViewPartialPropsBinder();
                ViewPartialProps retData = (ViewPartialProps)tmpBinFormatter.Deserialize(memStr);
                return retData;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (memStr != null)
                    memStr.Close();
            }
            return null;
        }

        /// <summary>
        /// admits only the types a view part's stored data is made of
        /// </summary>
        private sealed class ViewPartialPropsBinder : System.Runtime.Serialization.SerializationBinder
        {
            private static readonly Type[] mTypes = { typeof(ViewPartialProps), typeof(DisplayFilter), typeof(DisplayFilterItem),
                typeof(StorCollection), typeof(System.Collections.ArrayList), typeof(StoreyInfo), typeof(BuildSecCollection), typeof(BuildInfo),
                typeof(System.Collections.Generic.List<int>), typeof(VecXYZ) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the type from the names in the stream. An array passes when its element
                // type is listed. A type that cannot be found or is not listed throws, and the
                // caller logs that and returns null.
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                if (t == null || Array.IndexOf(mTypes, t.IsArray ? t.GetElementType() : t) < 0)
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
                return t;
            }
        }
        #endregion
    }

    /// <summary>
    /// Print settings and caption settings for views that can be saved as text. They can also be
    /// saved in and loaded from a shared XML file. Derived classes reuse the same serialization and
    /// file node through the virtual methods.
    /// </summary>
    [Serializable()]
    public class ViewPropertieBase
    { 
        protected PrintManager mPrintData;
        public CaptionSettings mCaptionSettings;
        public string mNodeName = "ViewPropertieWall";

        /// <summary>
        /// Starts with a new PrintManager and no caption settings.
        /// </summary>
        internal ViewPropertieBase()
        {
            this.mPrintData = new PrintManager();
        }

        /// <summary>
        /// When loading from file, the print data comes from the XML node if there is one. Without
        /// a file node, or when loadFromFile is false, mPrintData stays null.
        /// </summary>
        internal ViewPropertieBase(bool loadFromFile)
        {
            if (loadFromFile)
            {
                XmlNode dataNode = GetMyDataNode();
                if (dataNode != null)
                {
                    this.SetMyValues(dataNode.InnerText);
                }
            }
        }

        internal ViewPropertieBase(PrintManager pm, CaptionSettings cs)
        {
            this.mPrintData = pm;
            this.mCaptionSettings = cs;
        }

        /// <summary>
        /// Only the print data is carried over, and the PrintMan setter clones it. Caption settings
        /// are not copied.
        /// </summary>
        internal ViewPropertieBase Clone()
        {
            ViewPropertieBase vp = new ViewPropertieBase(false);
            vp.PrintMan = this.mPrintData;
            return vp;
        }

        #region Methoden
        /// <summary>
        /// Writes the object as BinaryFormatter data in Base64. Failures are logged and give an
        /// empty string.
        /// </summary>
        public virtual string SerializeMe()
        {
            try
            {
                BinaryFormatter tmpBinFormatter = new BinaryFormatter();
                MemoryStream memStr = new MemoryStream();
                tmpBinFormatter.Serialize(memStr, this);

                memStr.Seek(0, SeekOrigin.Begin);
                byte[] dataArray = new byte[memStr.Length];
                memStr.Read(dataArray, 0, dataArray.Length);

                memStr.Close();

                string htmlData = Convert.ToBase64String(dataArray, 0, dataArray.Length);
                return htmlData;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "";
            }
        }

        /// <summary>
        /// An empty string means "load from the settings file". With no file node, or on any
        /// failure, a new default object is returned instead of null. The binder admits the derived
        /// wall and dormer types too, so the result may be one of them.
        /// </summary>
        public static ViewPropertieBase DeSerializeMe(string attString)
        {
            try
            {
                if (attString == "")
                {
                    XmlNode dataNode = GetMyDataNode();
                    if (dataNode != null)
                        attString = dataNode.InnerText;
                    else
                        return new ViewPropertieBase();
                }

                MemoryStream memStr = new MemoryStream(Convert.FromBase64String(attString));
                BinaryFormatter tmpBinFormatter = new BinaryFormatter();
                tmpBinFormatter.Binder = new ViewPropertieBinder();
                ViewPropertieBase retData = (ViewPropertieBase)tmpBinFormatter.Deserialize(memStr);
                memStr.Close();
                return retData;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return new ViewPropertieBase();
            }
        }

        public PrintManager PrintMan
        {
            // Stores a clone, so later changes to the caller's object do not reach here. A null
            // value throws.
            set
            {
                this.mPrintData = value.Clone();
            }
            get
            {
                // When the saved printer is no longer installed, its settings are removed from the
                // stored print data before it is returned.
                if (this.mPrintData != null)
                {
                    if (this.mPrintData.printerSettings != null)
                    {
                        if (!CheckPrinterForExist(this.mPrintData.printerSettings.PrinterName))
                            this.mPrintData.printerSettings = null;
                    }
                }
                return this.mPrintData;
            }
        }

        /// <summary>
        /// Loads the XML settings file under Globals.mStandardPath and returns
        /// root/ViewPropertieBase. It returns null when the root or the node is missing, or when
        /// loading fails, for example because the file is absent.
        /// </summary>
        private static XmlNode GetMyDataNode()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Globals.mStandardPath + mAdditionalPath);
                XmlNode nodeRoot = xmlDoc.SelectSingleNode("root");
                if (nodeRoot == null)
                    return null;
                XmlNode dataNode = nodeRoot.SelectSingleNode("ViewPropertieBase");
                return dataNode;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// An empty string leaves the object unchanged. Otherwise only the print data is taken,
        /// through the PrintMan getter, so settings for a printer that is gone are already removed.
        /// </summary>
        protected virtual void SetMyValues(string dataString)
        {
            try
            {
                if (dataString == "")
                    return;

                ViewPropertieBase pd = DeSerializeMe(dataString);
                this.mPrintData = pd.PrintMan;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                this.mPrintData = new PrintManager();
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the names of the installed printers. It returns
        /// false when there is no match or when listing the printers throws.
        /// </summary>
        private bool CheckPrinterForExist(string name)
        {
            try
            {
                System.Drawing.Printing.PrinterSettings.StringCollection Printers = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
                if (Printers != null)
                {
                    foreach (String strPrinter in Printers)
                    {
                        if (strPrinter == name)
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
        /// Replaces the text of the existing node, or else creates the node and inserts it as the
        /// first child of root, then saves the file. A missing file or missing root fails at load
        /// or insert, and the error is logged.
        /// </summary>
        public virtual void SaveMeToFile()
        {
            try
            {
                XmlNode dataNode = GetMyDataNode();
                if (dataNode != null)
                {
                    dataNode.InnerText = SerializeMe();
                    dataNode.OwnerDocument.Save(Globals.mStandardPath + mAdditionalPath);
                }
                else
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(Globals.mStandardPath + mAdditionalPath);
                    dataNode = xmlDoc.CreateNode(XmlNodeType.Element, "ViewPropertieBase", "");
                    dataNode.InnerText = SerializeMe();
                    xmlDoc.SelectSingleNode("root").InsertAfter(dataNode, null);
                    xmlDoc.Save(Globals.mStandardPath + mAdditionalPath);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Relative to Globals.mStandardPath. It is static and protected, so derived classes share
        /// the same file.
        /// </summary>
        protected static string mAdditionalPath = "XmlFiles\\ViewProperties.xml";

        /// <summary>
        /// admits only the types the stored view properties (of a view, a wall or a dormer view)
        /// are made of
        /// </summary>
        protected sealed class ViewPropertieBinder : System.Runtime.Serialization.SerializationBinder
        {
            private static readonly Type[] mTypes = { typeof(ViewPropertieBase), typeof(ViewPropertieWall),
                typeof(Beaver.DormerSectionDrawing2D.ViewPropertieDormer), typeof(PrintManager), typeof(PageDimension),
                typeof(ePrintPageTypes), typeof(CaptionSettings), typeof(System.Collections.Generic.List<int>) };

            /// <summary>
            /// Same check as the view part binder, applied to the base, wall and dormer property
            /// types and their print data.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type t = Type.GetType(typeName + ", " + assemblyName, false);
                if (t == null || Array.IndexOf(mTypes, t.IsArray ? t.GetElementType() : t) < 0)
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
                return t;
            }
        }
        #endregion Methoden
    }
}
