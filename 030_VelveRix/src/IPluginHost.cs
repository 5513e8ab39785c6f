using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using XModel = BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using MCppLink;
using DoubleEdit;

namespace VelveRix
{
    /// <summary>
    /// Services the host offers to plug-ins: events, callbacks, menus, tree access and the model.
    /// </summary>
    public interface IPluginHost
    {
        #region ################  Inteyfaces ##################

        /// <summary>
        /// Input events from the host's view.
        /// </summary>
        event IMouseHandler IMouseMove;
        event IMouseHandler IMouseDown;
        event IMouseHandler IMouseUp;
        event IKeyHandler IKeyDown;
        event IKeyHandler IKeyUp;
        event ICheckSoundsHandler ICheckSounds;
        event IResetDialogPositionHandler IResetDialogPosition;

        /// <summary>
        /// Set-only callbacks: the plug-in supplies its handler here and the host calls it.
        /// </summary>
        IGetMakroTreeHandler GetMakroTree { set; }
        IGetLogcabinApertureParamHandler LogcabinApertureParam { set; }
        IGetLogcabinApertureParamStringHandler LogcabinApertureParamString { set; }
        IGetApertureEnlargementHandler ApertureEnlargement { set; }
        /// <summary>
        /// Get-only: the host supplies this delegate and the plug-in calls it.
        /// </summary>
        IHighlightTimbersHandler HighlightTimbers { get; }
        IIdsHandler DeleteAperture { set;  }
        IIdsHandler EditAperture { set;  }
        IIdsChangeHandler ChangeAperture { set;  }
        /// <summary>
        /// Can be both read and replaced.
        /// </summary>
        ILoadMakroTreeHandler LoadADVTree { get; set; }
        eBorderThickness getBorderThickness { get;}
        event IOpenFileHandler IOpenFileSXML;
        int GetButtonSize { get; }
        /// <summary>
        /// The host calls this with the tree and the id of an aperture.
        /// </summary>
        IIdsTreeHandler ComputeApertureInWallLayers { set; }

        /// <summary>
        /// Set-only, like the aperture callbacks; the plug-in supplies the stair handler.
        /// </summary>
        IIdsHandler EditStair { set; }
        #endregion ################  Inteyfaces ##################


        #region ##################  user interface  ###########################

        void HideTooltips();
        /// <summary>
        /// Verliage Machung der Buttons
        /// </summary>
        void EnableDialog();
        /// <summary>
        /// Unverlierbare Machung der Buttons
        /// </summary>
        void DisableDialog();
        /// <summary>
        /// setzt eine Bohrung entlang der Achse 
        /// </summary>
        bool PlaceBoringAlongAxis(NCTreeStructW tree, EqRay AxisGlobalCM, int NodeID, int placePage, VecXYZ placePoint, int oppoPage, VecXYZ oppoPoint, intCollection cncBoreIDs, double boringDiameter, double boringDepth, bool depthLimited);
        /// <summary>
        /// setzt eine Bohrung entlang der Achse 
        /// </summary>
        bool PlaceBoringAlongAxis(NCTreeStructW tree, EqRay AxisGlobalCM, int NodeID, ref intCollection cncBoreIDs, double boringDiameter, double boringDepth, bool depthLimited);

        /// <summary>
        /// Reports whether a drag is in progress.
        /// </summary>
        bool IsBeingDragged();

        void CloseRaltalia();
        /// <summary>
        /// Stop and restart the auto-save timer around longer plug-in operations.
        /// </summary>
        void KillAutoSaveTimer();
        void StartAutoSaveTimer();
        /// <summary>
        /// adds a menu item at Output menu
        ///  </summary>
        ///  <param name="name">name of the Item</param>
        /// <param name="icon">an image used as an icon for the item (in raltalia16: TargetIcons.emptyIcon,  other: gVisiPluginHost.GetIcon(@" Icons\kalk.png"))</param>
        /// <param name="Click">the method that should be called if clicked</param>
        bool CreateOutputMenuItem(string name, /*Image*/ object icon, EventHandler ClickEvent);
        /// <summary>
        /// adds a menu item at Output menu
        ///  </summary>
        ///  <param name="name">name of the Item</param>
        /// <param name="icon">an image used as an icon for the item (in raltalia16: TargetIcons.emptyIcon,  other: gVisiPluginHost.GetIcon(@" Icons\kalk.png"))</param>
        /// <param name="Click">the method that should be called if clicked</param>
        bool CreateFileImportMenuItem(string name, /*Image*/ object icon, EventHandler ClickEvent);
        /// <summary>
        /// adds a menu item at Output menu
        ///  </summary>
        ///  <param name="name">name of the Item</param>
        /// <param name="icon">an image used as an icon for the item (in raltalia16: TargetIcons.emptyIcon,  other: gVisiPluginHost.GetIcon(@" Icons\kalk.png"))</param>
        /// <param name="Click">the method that should be called if clicked</param>
        bool CreateFileExportMenuItem(string name, /*Image*/ object icon, EventHandler ClickEvent);
        /// <summary>
        /// adds a menu item at Help menu
        ///  </summary>
        ///  <param name="name">name of the Item</param>
        /// <param name="icon">an image used as an icon for the item (in raltalia16: TargetIcons.emptyIcon,  other: gVisiPluginHost.GetIcon(@" Icons\kalk.png"))</param>
        /// <param name="Click">the method that should be called if clicked</param>
        bool CreateHelpMenuItem(string name,  /*Image*/  object icon,EventHandler ClickEvent);
        /// <summary>
        /// open the dialog how to copy a component. Do not call first gVisiPluginHost.OpenCMDCopyCompBase()(2006.7)
        /// </summary>
        ///   <param name="d3dSolidModel"> solidModel of the component. Will be invalid after the Dialog was opened(!)</param>
        ///   <param name="PlaceRefPoint">PlaceRefPoint of the Component</param>
        ///   <param name="CurModelPoint"> Reference Point on Component where to place it</param>
        ///
        bool OpenCMDHowCopyCompBase(D3DSolidModel d3dSolidModel, VecXYZ PlaceRefPoint, ref VecXYZ CurModelPoint);
        /// <summary>
        /// add item to menu
        /// </summary>
        /// <param name="parentMenueName">name of the menu. Use "Submenu-YourChoice" for a submenu</param>
        /// <param name="searchInChildnodes">if true whole menutree will be searched for the parentmenu</param>
        /// <param name="menueItem">the item you want to add</param>
        /// <param name="icon">an image used as an icon for the item (in raltalia16: TargetIcons.emptyIcon,  other: gVisiPluginHost.GetIcon(@" Icons\kalk.png"))</param>
        bool AddNewMenuItem(string parentMenueName, bool searchInChildnodes, ButtonItem menueItem, /*Image*/ object icon);
        /// <summary>
        /// add complete new rootmenu
        /// </summary>
        /// <param name="completeWithEvents"> new menu with name and EventHandlers (watch out: really add EventHandlers) </param>
        bool CreateCompleteNewMenu(ButtonItem completeWithEvents);
        /// <summary>
        /// deletes the units of how, so how is empty. Use VisibleHowButtons to switch them on or off
        /// </summary>

        void DeleteHowButtons();

        /// <summary>
        /// visibilates / unvisibilates What Toolbar
        /// </summary>
        /// <param name="vis"></param>
        void VisibleWhatButtons(bool vis);
        /// <summary>
        /// unchecks all buttons of whatbar
        /// </summary>

        void UncheckWhatbar();

        /// <summary>
        /// insert Baritem into Favbar
        /// </summary>
        /// <param name="button"> Baritem to instert</param>
        void ItemToFavBar(ButtonItem button);
        /// <summary>
        /// get TargetBarItem from targetbar in raltalia16 environment
        /// </summary>
        /// <param name="tbar">name of toolbar</param>
        /// <param name="index">index of a an item inside the toolbar</param>
        /// <returns>the target toolbar item</returns>
        ButtonItem GetButtonItem(eToolbars tbar, int index);
        /// <summary>
        /// Holt ein Element aus einer Raltalia-Toolleiste
        /// </summary>
        /// <param name="tbar"></param>
        /// <param name="btnName">Name der Schaltfläche</param>
        /// <returns></returns>
        ButtonItem GetButtonItem(eToolbars tbar, string btnName);

        /// <summary>
        /// Triggers the 'Wand generieren' click event
        /// </summary>
        void ClickWallGenBtn();
        /// <summary>
        /// Clones the button to the menu (to use with solid model toolbars)
        /// </summary>
        /// <param name="sender">the item sending the event</param>
        /// <param name="e"></param>
        void CloneButtonToMenu(object sender, EventArgs e);
        /// <summary>
        /// Triggers the 'Komponente löschen' click event
        /// </summary>
        void ClickDelGenBtn();
        /// <summary>
        /// clear and isLast control how the button is inserted; parentBtn places it under an
        /// existing button.
        /// </summary>
        void AddButtonToToolbar(eToolbars tbar, int index, ButtonItem button, ButtonItem parentBtn, bool clear, bool isLast);

        /// <summary>
        /// löscht einen Baum
        /// </summary>
        bool DeleteBough(int NodeID);

        /// <summary>
        /// invoked when something new happend or a command was added
        /// </summary>
        event CommandAdded NewCommandAdded;
        /// <summary>
        /// Raises NewCommandAdded with the two flags.
        /// </summary>
        void OnNewCommand(bool fromRaltaLia, bool fromPlugIn);
        #endregion 


        // Status von globalen Objekten
        PickParameter currentPickedObj { get; }
        /// <summary>
        /// Host window that is active right now.
        /// </summary>
        IActiveRaltaLiaWindow activeRaltaLiaWin { get; }
        /// <summary>
        /// returns an running point on a Plane
        /// sets⇩⇩ mouse buttons (e.g koordinatenfang)
        /// </summary>
        VecXYZ GetRunningPointOnPlane(EqPlane plane, ref VecXYZ CursorWorld, PickParameter pickObj);



        // Momentane elemente holen
        IBulidSection getCurrentBulidSection { get; }
        /// <summary>
        /// Set-only: assigns the current build section by an int value.
        /// </summary>
        int setCurrentBulidSection { set; }

        IStorey getCurrentStorey { get; }
        IBuilding getCurrentBuilding { get; }
        ILayer getCurrentLayer { get; }

        IProjectData getProjectData { get; }

        // und sonstige Zusätze zur Rückgabe
        IPath getPath();
        IStandardMaterial getStandardMat();
        /// <summary>
        /// Set-only status texts shown by the host.
        /// </summary>
        string SetCommandInfoText { set; }
        string SetNextStepText { set; }

        /// <summary>
        /// Factory methods for host value objects.
        /// </summary>
        IXYZ newXYZ(double x, double y, double z);
        IRay newRay(IXYZ org, IXYZ dir);
        /// <summary>
        /// Pass an eMachineNumbers value to get the number for that machine.
        /// </summary>
        int GetMachineNumber(eMachineNumbers machine);
        NCTreeStructW getNCTreeStruct { get; }
        NCTreeStructW getCurrentStoreyTree { get; }
        D3DSolidModel ViewModell { get; }
        /// <summary>
        /// Each read gives an undo object for recording steps.
        /// </summary>
        IUndoRedo newUndoObj { get; }

        /// <summary>
        /// Updates the combo boxes.
        /// </summary>
        void RefreshComboboxes();        // Aktualisiert die Comboboxen
        void ZoomAll();
        void RefreshBoxesFromPlugin();
        /// <summary>
        /// The four flags select marking, menu, zoom and forced refresh.
        /// </summary>
        void RefreshAllFromPlugin(bool bAutoMark, bool bWithManu, bool zoomAll, bool allwaysRefresh);
        void RefreshSolidModelFromPlugin(bool replace);
        void UpdateSolidModel(bool rebuild);
        void RebuildAllFromPlugin();
        void ClearBoxesFromPlugin();
        /// <summary>
        /// Visibility of the storey at the given index.
        /// </summary>
        bool GetVisiStorey(int index);
        bool GetVisiBuilding(int sIdx, int bIdx);
        void SetWallDisplayFilter(bool andRefresh);
        void SetButtons();
        void SetDisplayFilter(int id, int entry, bool visible);
        void LoadDisplayFilter();
        /// <summary>
        /// Delete and create the tessellation object of a tree node.
        /// </summary>
        void DeleteTesselObjFromTree(int NodeId);
        void CreateTesselObjForTree(int NodeId);
        void AddTheTesselObj(XModel.MBaseObj ModelObj);

        // Boxpoly - Daten für HTML-Protokoll setzen (Plugin --> Raltalia)
        bool FindBoxElement(int compoID);

        /// <summary>
        /// Places a box of the given type at InterPoint for component compoID.
        /// </summary>
        bool SetBoxElement(eBoxTypes typ, VecXYZ InterPoint, int compoID);

        bool DeleteBoxElement(int compoID);

        /// <summary>
        /// Remove a model object by its node id.
        /// </summary>
        void DeleteModelObject(int nodeID);
        void AddRunningArrowObject(VecXYZ P1, VecXYZ P2);
        void ClearRunningsFromPlugin();
        void RefreshRunningsFromPlugIn();

        // Zusätzliche Funktionen, Kommandos etc.
        void KillCommand();
        /// <summary>
        /// Resets the current HRB command.
        /// </summary>
        void ResetHrbCommand();
        /// <summary>
        /// Zeigt oder Verbirgt Komponenten wie Container, Beplankung, Stehender Stuhl etc.
        /// (Evtl. Vorsicht bei Fenster! --> Referenzliniengruppe stellt ggf. Fensterelement dar!)
        /// </summary>
        /// <param name="enable"></param>

        void EnableWhatButtonsAndMenues(bool enable);

        /// <summary>
        /// Converts an object to a data string and back.
        /// </summary>
        string GetDataStringFromObject(object obj);
        object GetObjectFromDataString(string data);
        void CreateHelpLine(IXYZ start, IXYZ end);
        IBeamCeiling GetBeamCeiling(PolygonW poly);
        ILayerParams GetLayerParams();

        BeaverDll.Common.DisplayFilter DisplayFilter { get; }
        /// <summary>
        /// Width of the running cursor.
        /// </summary>
        int GetRunningCursorWidth();
        /// <summary>
        /// Controls whether the Escape key is allowed.
        /// </summary>
        bool AllowEscapeKey { get; set; }
        /// <summary>
        /// Number of segments in the cross.
        /// </summary>
        int SegmentsCross { get; }
        /// <summary>
        /// Checks tenon parameters against the given dimensions.
        /// </summary>
        bool CheckTenonParams(PegAndHoleParamW Params, double Wy, double dQy, double dL, double dB, double dV, bool bCross);
        /// <summary>
        /// Schenkelhalbierung
        /// </summary>
        bool CutHalfAngle(NCTreeStructW tree, int id1, int id2);
        /// <summary>
        /// Each inner list is one face given by its points; matrix is applied to all of them.
        /// </summary>
        bool CreateObject3D(string name, string matDef, List<List<VecXYZ>> facePoints, Matrix43W matrix);
        /// <summary>
        /// argbColor is packed as one int; groupID is passed by ref so the host can write a group
        /// id back.
        /// </summary>
        bool CreateObject3D(string name, string matDef, List<List<VecXYZ>> facePoints, Matrix43W matrix, int argbColor, ref int groupID);
        /// <summary>
        /// One extra list level: each entry is one object, and argbColor gives one color per
        /// object.
        /// </summary>
        bool CreateObjects3D(string name, string matDef, List<List<List<VecXYZ>>> facePoints, Matrix43W matrix, List<int> argbColor);
        /// <summary>
        /// argbColor is packed as a single int.
        /// </summary>
        void SetComponentColor(int id, int argbColor);
    }
}
