/*
 * Loads runtime plugins for the main window and then serves as their host. The constructor scans
 * the PlugIn folder under the standard path, creates each DLL's Plugin type, gives it this object
 * as its host and initializes it. After that, plugins call back through this class for menus,
 * toolbars, view refreshes, display filters, tree edits and 3D object creation, and almost every
 * call is forwarded to the MDIParent held in mMdiParent. Host input reaches the plugins through
 * the Trigger_ methods, which raise the public events. Wall requests go the other way, to the
 * first plugin that exposes an HRB manager, which the constructor also hands to every other
 * plugin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WW;
using MCppLink;
using Beaver.Commands;
using Beaver.Common;
using Beaver.Forms;
using Beaver.Intern.Plugin;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using System.Drawing;
using Beaver.Forms.Generell;
using System.Runtime.Serialization.Formatters.Binary;
using Beaver.Common.ExportsNew;

namespace Beaver.Intern.Plugin
{
    /// <summary>
    /// Implements VelveRix.IPluginHost for one MDIParent; every plugin gets this same instance
    /// through its Raltalia property before its Initialize runs.
    /// </summary>
    public class PluginManager : VelveRix.IPluginHost
    {
        /// <summary>
        /// The main window that nearly every member forwards to; it is set once in the constructor
        /// and never replaced. Several methods still test it for null and then return a neutral
        /// value such as false, null or 10.
        /// </summary>
        private MDIParent mMdiParent;
        /// <summary>
        /// True while a command started by a plugin is running. OnNewCommand sets it when a plugin
        /// reports a command; OnNewCommand (for host commands), KillCommand, DeleteHowButtons and
        /// ResetHrbCommand clear it.
        /// </summary>
        internal bool mHrbCommandActive;
        /// <summary>
        /// Has one slot per DLL found in the PlugIn folder, in the order Directory.GetFiles
        /// returned them. A slot is null when the DLL has no matching Plugin type or its creation
        /// failed. The whole array stays null when the folder does not exist, which is why most
        /// methods check it first.
        /// </summary>
        public VelveRix.IPlugin[] mIpi;
        #region events

        /// <summary>
        /// Raised by plugins and by the host to announce a new command. The constructor subscribes
        /// OnNewCommand, so every announcement reaches the code that registers or stops plugin
        /// commands.
        /// </summary>
        public event VelveRix.CommandAdded NewCommandAdded;
        /// <summary>
        /// Input events that plugins subscribe to; the host raises them through the Trigger_
        /// methods below.
        /// </summary>
        public event VelveRix.IMouseHandler IMouseMove;
        public event VelveRix.IMouseHandler IMouseDown;
        public event VelveRix.IMouseHandler IMouseUp;
        public event VelveRix.IKeyHandler IKeyDown;
        public event VelveRix.IKeyHandler IKeyUp;
        public event VelveRix.ICheckSoundsHandler ICheckSounds;
        public event VelveRix.IResetDialogPositionHandler IResetDialogPosition;
        #endregion events

        /// <summary>
        /// Holds callbacks that plugins can install through the properties below. None of them is
        /// invoked anywhere in this class. The only one with a preset value is mHighlightTimbers,
        /// which the constructor points at HighlightTimbersHandler.
        /// </summary>
        private VelveRix.IGetLogcabinApertureParamHandler mLogcabinApertureParam;
        private VelveRix.IGetLogcabinApertureParamStringHandler mLogcabinApertureParamString;
        private VelveRix.IGetApertureEnlargementHandler mApertureEnlargement;
        private VelveRix.IHighlightTimbersHandler mHighlightTimbers;
        private VelveRix.IIdsHandler mDeleteAperture;
        private VelveRix.IIdsHandler mEditAperture;
        private VelveRix.IIdsChangeHandler mChangeAperture;
        private VelveRix.IIdsHandler mEditStair;
        private VelveRix.IIdsTreeHandler mComputeApertureInWallLayers;
        private VelveRix.IGetMakroTreeHandler mGetMakroTree;
        private VelveRix.ILoadMakroTreeHandler mLoadADVTree;
        /// <summary>
        /// Raised by Trigger_IOpenFileSXML; each handler returns whether it opened the given file.
        /// </summary>
        public event VelveRix.IOpenFileHandler IOpenFileSXML;

        #region --eigenschaften--
        /// <summary>
        /// Plain get/set wrapper; a plugin that assigns a delegate here overwrites whatever was
        /// stored before.
        /// </summary>
        public VelveRix.IGetLogcabinApertureParamHandler LogcabinApertureParam
        {
            get
            {
                return mLogcabinApertureParam;
            }
            set
            {
                mLogcabinApertureParam = value;
            }
        }
        public VelveRix.IGetLogcabinApertureParamStringHandler LogcabinApertureParamString
        {
            get
            {
                return mLogcabinApertureParamString;
            }
            set
            {
                mLogcabinApertureParamString = value;
            }
        }
        public VelveRix.IGetApertureEnlargementHandler ApertureEnlargement
        {
            get
            {
                return mApertureEnlargement;
            }
            set
            {
                mApertureEnlargement = value;
            }
        }
        /// <summary>
        /// Starts as HighlightTimbersHandler, set by the constructor. A plugin that assigns its own
        /// delegate replaces the host implementation for every later reader.
        /// </summary>
        public VelveRix.IHighlightTimbersHandler HighlightTimbers
        {
            get
            {
                return mHighlightTimbers;
            }
            set
            {
                mHighlightTimbers = value;
            }
        }
        public VelveRix.IIdsHandler DeleteAperture
        {
            get
            {
                return mDeleteAperture;
            }
            set
            {
                mDeleteAperture = value;
            }
        }
        public VelveRix.IIdsHandler EditAperture
        {
            get
            {
                return mEditAperture;
            }
            set
            {
                mEditAperture = value;
            }
        }
        public VelveRix.IIdsChangeHandler ChangeAperture
        {
            get
            {
                return mChangeAperture;
            }
            set
            {
                mChangeAperture = value;
            }
        }
        public VelveRix.IIdsHandler EditStair
        {
            get
            {
                return mEditStair;
            }
            set
            {
                mEditStair = value;
            }
        }
        public VelveRix.IIdsTreeHandler ComputeApertureInWallLayers
        {
            get
            {
                return mComputeApertureInWallLayers;
            }
            set
            {
                mComputeApertureInWallLayers = value;
            }
        }
        public VelveRix.IGetMakroTreeHandler GetMakroTree
        {
            get
            {
                return mGetMakroTree;
            }
            set
            {
                mGetMakroTree = value;
            }
        }
        public VelveRix.ILoadMakroTreeHandler LoadADVTree
        {
            get
            {
                return mLoadADVTree;
            }
            set
            {
                mLoadADVTree = value;
            }
        }

        /// <summary>
        /// Read from the project's default values on each access, so plugins see changed settings
        /// without any reload.
        /// </summary>
        public BeaverDll.eBorderThickness getBorderThickness
        {
            get{return mMdiParent.project.defaultValues.mBorderThickness;}
        }
        /// <summary>
        /// Returns only the height of the configured button size, converted to int, as one edge
        /// length for plugin buttons.
        /// </summary>
        public int GetButtonSize
        {
            get { return Convert.ToInt32(mMdiParent.mProject.defaultValues.ButtonSize.Height); }
        }
        #endregion --eigenschaften--

#region -- Trigger --
        /// <summary>
        /// mouse move
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        internal bool Trigger_IMouseMove(object sender, MouseEventArgs e)
        {
            // Returns true only when at least one handler is attached. It does not report what the
            // handlers did, so the caller learns only whether some plugin listens to mouse moves.
            if (IMouseMove != null)
            {
                IMouseMove(sender, e);
                return true;
            }
            return false;
        }
        /// <summary>
        /// mouse down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        internal bool Trigger_IMouseDown(object sender, MouseEventArgs e)
        {
            // Same contract as the mouse-move trigger: true means at least one plugin is
            // subscribed to mouse-down.
            if (IMouseDown != null)
            {
                IMouseDown(sender, e);
                return true;
            }
            return false;
        }
        /// <summary>
        /// mouse up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        internal bool Trigger_IMouseUp(object sender, MouseEventArgs e)
        {
            if (IMouseUp != null)
            {
                IMouseUp(sender, e);
                return true;
            }
            return false;
        }
        /// <summary>
        /// key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Trigger_IKeyDown(object sender, KeyEventArgs e)
        {
            // Key triggers return nothing; the call is simply skipped when no plugin listens.
            if (IKeyDown != null)
            {
                IKeyDown(sender, e);
            }
        }
        /// <summary>
        /// key up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Trigger_IKeyUp(object sender, KeyEventArgs e)
        {
            if (IKeyUp != null)
            {
                IKeyUp(sender, e);
            }
        }
        /// <summary>
        /// reset dialog position and so on
        /// </summary>
        internal void Trigger_IResetDialogPosition()
        {
            if (IResetDialogPosition != null)
            {
                IResetDialogPosition();
            }
        }
        /// <summary>
        /// check sounds
        /// </summary>
        internal void Trigger_ICheckSounds()
        {
            if (ICheckSounds != null)
            {
                ICheckSounds();
            }
        }
        /// <summary>
        /// open visicad xml file
        /// </summary>
        /// <param name="fileName"></param>
        internal bool Trigger_IOpenFileSXML(string fileName)
        {
            // With several subscribers, the multicast delegate runs all of them, but only the last
            // handler's boolean comes back. So true means that last handler reported success.
            if (IOpenFileSXML != null)
            {
                if (IOpenFileSXML(fileName))
                    return true;
            }
            // No subscriber and a false result both give false.
            return false;
        }
#endregion -- Trigger --

#region -- Plugin Initialize --
        /// <summary>
        /// Only exceptions outside the per-DLL and HRB try blocks end up here, and they are logged
        /// through AddErrorList instead of shown. The manager then keeps whatever plugins were
        /// loaded up to that point.
        /// </summary>
        public PluginManager(MDIParent parent)
        {
            try
            {
                mMdiParent = parent;

                // Preset so that plugins reading the HighlightTimbers property get a working host
                // implementation before any of them is initialized.
                mHighlightTimbers = new VelveRix.IHighlightTimbersHandler(HighlightTimbersHandler);

                // Subscribed before any plugin loads, so a plugin that raises NewCommandAdded
                // during Initialize already reaches OnNewCommand. This subscription is also what
                // keeps the event non-null for the check inside OnNewCommand.
                NewCommandAdded += OnNewCommand;

                // The path is built by plain concatenation, so mStandardPath must already end with
                // a separator. Without a PlugIn folder the constructor returns here and mIpi stays
                // null.
                string PluginPath = BeaverDll.Common.Globals.mStandardPath + "PlugIn";
                if (!Directory.Exists(PluginPath))
                    return;

                string[] filenames = System.IO.Directory.GetFiles(PluginPath, "*.dll");
                // The array length equals the DLL count, so slot i always belongs to filenames[i],
                // even when that DLL yields no plugin.
                mIpi = new VelveRix.IPlugin[filenames.Length];
                for (int i = 0; i < filenames.Length; i++)
                {
                    // The expected entry type is the file name plus ".Plugin". For example,
                    // PlugIn\Walls.dll is searched for a type named Walls.Plugin, so the namespace
                    // must match the file name.
                    string namePlug = System.IO.Path.GetFileNameWithoutExtension(filenames[i]);
                    Type typeIpi = null;
                    try
                    {
                        Assembly assemblyLoad = null;
                        // Assembly.LoadFile loads from the exact path. GetTypes makes every type
                        // in the assembly load, so a DLL with unresolved dependencies throws here.
                        // It then ends in the message box instead of yielding a plugin.
                        assemblyLoad = Assembly.LoadFile(filenames[i]);
                        System.Type[] types = assemblyLoad.GetTypes();
                        if (assemblyLoad != null)
                        {
                            typeIpi = assemblyLoad.GetType(namePlug + ".Plugin");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The full exception text is shown to the user. typeIpi stays null, so the
                        // slot is set to null below.
                        MessageBoxEx.Show(ex.ToString(), "Exception Read Dll");
                    }
                    try
                    {
                        if (typeIpi != null)
                        {
                            // Activator.CreateInstance needs a public parameterless constructor on
                            // the type. The host reference is assigned before Initialize, so the
                            // plugin can already call back into this manager while it initializes.
                            mIpi[i] = (VelveRix.IPlugin)System.Activator.CreateInstance(typeIpi);
                            mIpi[i].Raltalia = this;
                            mIpi[i].Initialize();
                        }
                        else
                        {
                            mIpi[i] = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        // If creation itself threw, slot i stays null. A plugin that threw inside
                        // Initialize stays in the array, already holding the host reference.
                        MessageBoxEx.Show(ex.Message, "Exception Load Type");
                    }
                }
                try
                {
                    // This runs only after every plugin has been initialized, so it finds any HRB
                    // manager that a plugin exposes by then.
                    VelveRix.IHrbWall.ICreateManager hrbManager = null;
                    int cntHrb = 0;
                    // HrbPlugin load firstly
                    // set HrbWall interface of HrbPlugin to others
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null)
                        {
                            // The first plugin with a non-null HRB wins, and cntHrb remembers its
                            // slot. Only this plugin's three aperture-placing events are wired to
                            // the host handlers below.
                            if (mIpi[i].HRB != null)
                            {
                                hrbManager = mIpi[i].HRB;
                                cntHrb = i;
                                mIpi[i].PlaceApertureSection += PlaceApertureSection;
                                mIpi[i].PlaceApertureSections += PlaceApertureSections;
                                mIpi[i].PlaceApertureSlideways += PlaceApertureSlideways;
                                break;
                            }
                        }
                    }
                    // Every other loaded plugin gets the winner's manager, replacing any HRB it
                    // had, so all plugins share one manager. The winning slot cntHrb is skipped
                    // because it is the source.
                    if (hrbManager != null)
                    {
                        for (int i = 0; i < mIpi.Length; i++)
                        {
                            if (i != cntHrb)
                            {
                                if (mIpi[i] != null)
                                {
                                    mIpi[i].HRB = hrbManager;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show(ex.Message, "Exception Load Type");
                }
            }
            catch (Exception ex)
            {
                // This outer catch logs through AddErrorList, while the inner catches show message
                // boxes.
                AddErrorList(ex);
            }
        }
#endregion -- Plugin Initialize --

        #region -- HRB related methods --
        /// <summary>
        /// when a new aperture is placed, the 3D display is calculated
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="apertureID"></param>
        /// <param name="logcabinID"></param>
        /// <param name="isNewAperAdmin"></param>
        /// <param name="para"></param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        /// <param name="top"></param>
        private void PlaceApertureSection(NCTreeStructW tree, int apertureID, int logcabinID, bool isNewAperAdmin,
            MCppLink.LogcabinApertureParamW para, double left, double right, double bottom, double top)
        {
            try
            {
                // A null tree leaves nothing to compute, so the event is ignored.
                if (tree == null)
                    return;
                // Each call wraps the tree in a new TreeCNC_Logcabins with isNewAperAdmin and this
                // manager, so no state carries over between aperture events. Exceptions are logged
                // and never reach the plugin that raised the event.
                TreeCNC_Logcabins lcTree = new TreeCNC_Logcabins(tree, isNewAperAdmin, this);
                lcTree.ComputeWallApertureSection(logcabinID, apertureID, para, tree, left, right, bottom, top);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// when a new aperture is placed, the 3D display is calculated
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="apertureID"></param>
        /// <param name="layerID"></param>
        /// <param name="isNewAperAdmin"></param>
        /// <param name="para"></param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        /// <param name="top"></param>
        private void PlaceApertureSlideways(NCTreeStructW tree, int apertureID, int layerID, bool isNewAperAdmin,
            MCppLink.LogcabinApertureParamW para, double left, double right, double bottom, double top)
        {
            try
            {
                if (tree == null)
                    return;
                TreeCNC_Logcabins lcTree = new TreeCNC_Logcabins(tree, isNewAperAdmin, this);
                // Same pattern as PlaceApertureSection, but keyed by a layer ID, and the tree is
                // the first argument of the helper call.
                lcTree.SetWallApertureSlideways(tree, apertureID, layerID, para, left, right, bottom, top);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// when a new aperture is placed, the 3D display is calculated
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="layerID"></param>
        /// <param name="isNewAperAdmin"></param>
        /// <param name="para"></param>
        private void PlaceApertureSections(NCTreeStructW tree, int layerID, bool isNewAperAdmin, LogcabinApertureParamW para)
        {
            try
            {
                if (tree == null)
                    return;
                TreeCNC_Logcabins lcTree = new TreeCNC_Logcabins(tree, isNewAperAdmin, this);
                // isFlat exists only to satisfy the ref parameter; the value that comes back is
                // not read, and the fourth argument is passed as true.
                bool isFlat = false;
                lcTree.ComputeWallApertureSections(layerID, para, tree, true, ref isFlat);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion -- HRB related methods --

        #region -- MainMenu --
        /// <summary>
        /// CreateOutputMenuItem
        /// </summary>
        /// <param name="name"></param>
        /// <param name="icon"></param>
        /// <param name="ClickEvent"></param>
        /// <returns></returns>
        public bool CreateOutputMenuItem(string name, Object icon, EventHandler ClickEvent)
        {
            try
            {
                ButtonItem itmBtn = new ButtonItem(name);
                itmBtn.Text = name;
                // An icon that is not a Bitmap is accepted but gives the button no image. It is
                // still stored in Tag and in mButtons.
                if (icon != null)
                {
                    Bitmap pic = icon as Bitmap;
                    if (pic != null)
                    {
                        // The scaled copy goes on the button while Tag keeps the original icon
                        // object, so the full-size source stays available.
                        pic = new Bitmap(pic, mMdiParent.mProject.defaultValues.ButtonSize);
                        itmBtn.Image = pic;
                    }
                }
                // Spaces are removed to build the control name: "Step Export" gives
                // "menuItemOutStepExport". Names that differ only in spaces therefore end with the
                // same Name, and a null name throws at Replace, which leads to false.
                itmBtn.Name = "menuItemOut" + name.Replace(" ", "");
                itmBtn.Click += ClickEvent;

                itmBtn.Tag = icon;
                // Added under the main window's ExportItem with the menu-bar tooltip, then
                // registered in mButtons together with the original icon.
                mMdiParent.ExportItem.SubItems.Add(itmBtn);
                mMdiParent.setToolTipToButton(itmBtn, "menuBar");
                mMdiParent.mButtons.Add(new KeyValue<ButtonItem, Object>(itmBtn, icon));
                return true;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return false;
            }
        }
        /// <summary>
        /// CreateFileImportMenuItem
        /// </summary>
        /// <param name="name"></param>
        /// <param name="icon"></param>
        /// <param name="ClickEvent"></param>
        /// <returns></returns>
        public bool CreateFileImportMenuItem(string name, Object icon, EventHandler ClickEvent)
        {
            try
            {
                ButtonItem itmBtn = new ButtonItem(name);
                itmBtn.Text = name;
                if (icon != null)
                {
                    Bitmap pic = icon as Bitmap;
                    if (pic != null)
                    {
                        pic = new Bitmap(pic, mMdiParent.mProject.defaultValues.ButtonSize);
                        itmBtn.Image = pic;
                    }
                }
                // Same construction as CreateOutputMenuItem, with the prefix "menuItemImp" and
                // menuItemImport as parent.
                itmBtn.Name = "menuItemImp" + name.Replace(" ", "");
                itmBtn.Click += ClickEvent;
                itmBtn.Tag = icon;
                mMdiParent.menuItemImport.SubItems.Add(itmBtn);
                mMdiParent.setToolTipToButton(itmBtn, "menuBar");
                mMdiParent.mButtons.Add(new KeyValue<ButtonItem, Object>(itmBtn, icon));
                return true;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return false;
            }
        }
        /// <summary>
        /// CreateFileExportMenuItem
        /// </summary>
        /// <param name="name"></param>
        /// <param name="icon"></param>
        /// <param name="ClickEvent"></param>
        /// <returns></returns>
        public bool CreateFileExportMenuItem(string name, Object icon, EventHandler ClickEvent)
        {
            try
            {
                ButtonItem itmBtn = new ButtonItem(name);
                itmBtn.Text = name;
                if (icon != null)
                {
                    Bitmap pic = icon as Bitmap;
                    if (pic != null)
                    {
                        pic = new Bitmap(pic, mMdiParent.mProject.defaultValues.ButtonSize);
                        itmBtn.Image = pic;
                    }
                }
                // Prefix "menuItemExp" and parent menuItemExport; otherwise identical to the
                // import variant.
                itmBtn.Name = "menuItemExp" + name.Replace(" ", "");
                itmBtn.Click += ClickEvent;
                itmBtn.Tag = icon;
                mMdiParent.menuItemExport.SubItems.Add(itmBtn);
                mMdiParent.setToolTipToButton(itmBtn, "menuBar");
                mMdiParent.mButtons.Add(new KeyValue<ButtonItem, Object>(itmBtn, icon));
                return true;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return false;
            }
        }
        /// <summary>
        /// CreateHelpMenuItem
        /// </summary>
        /// <param name="name"></param>
        /// <param name="icon"></param>
        /// <param name="ClickEvent"></param>
        /// <returns></returns>
        public bool CreateHelpMenuItem(string name, Object icon, EventHandler ClickEvent)
        {
            try
            {
                ButtonItem itmBtn = new ButtonItem(name);
                itmBtn.Text = name;
                if (icon != null)
                {
                    Bitmap pic = icon as Bitmap;
                    if (pic != null)
                    {
                        pic = new Bitmap(pic, mMdiParent.mProject.defaultValues.ButtonSize);
                        itmBtn.Image = pic;
                    }
                }
                itmBtn.Name = "menuItemHelp" + name.Replace(" ", "");
                itmBtn.Click += ClickEvent;
                itmBtn.Tag = icon;
                // Inserted at the fixed position 6 among L's sub-items instead of appended. If the
                // insert throws, the catch logs it and returns false.
                mMdiParent.L.SubItems.Insert(6, itmBtn);
                mMdiParent.setToolTipToButton(itmBtn, "menuBar");
                mMdiParent.mButtons.Add(new KeyValue<ButtonItem, Object>(itmBtn, icon));
                return true;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return false;
            }
        }
        /// <summary>
        /// opens the placing dialog for copying the boxed components
        /// </summary>
        /// <param name="d3dSolidModel"></param>
        /// <param name="PlaceRefPoint"></param>
        /// <param name="CurModelPoint"></param>
        /// <returns></returns>
        public bool OpenCMDHowCopyCompBase(D3DSolidModel d3dSolidModel, VecXYZ PlaceRefPoint, ref VecXYZ CurModelPoint)
        {
            // The copy command is built with the literal arguments 2 and Global. Only its
            // selection is filled here, with the Clone() result of every box in the model's box
            // collection.
            CmdCopyComponents cmdCopyComp = new CmdCopyComponents(this.mMdiParent,
                2, eCopyComponentsTypes.Global);

            cmdCopyComp.mSelObjs = new MObjCollection();
            for (int i = 0; i < d3dSolidModel.boxCollection.Count; i++)
            {
                cmdCopyComp.mSelObjs.Add(d3dSolidModel.boxCollection[i].Clone());
            }


            CmdHowCopyCompBase cmd = new CmdHowCopyCompBase(cmdCopyComp);

            // newPlacePoint starts at the caller's current point, and HandlePoint gets a new
            // VecXYZ built from PlaceRefPoint. newPlaceRefPoint holds the caller's own
            // PlaceRefPoint object.
            cmd.newPlacePoint = CurModelPoint;
            cmd.HandlePoint = new VecXYZ(PlaceRefPoint);
            cmd.newPlaceRefPoint = PlaceRefPoint;

            using (CopyComponentPlacingXYZDlg dlg = new CopyComponentPlacingXYZDlg(false, true, cmd))
            {
                dlg.buttonStandardVisible = false;
                dlg.Text = mMdiParent.StrMan.FindStringByKey("Platz-Pt-Eing");
                dlg.ShowDialog();
                // CurModelPoint is written back whether the user confirmed or cancelled; only the
                // return value tells the caller whether to use it.
                CurModelPoint = cmd.newPlacePoint;
                return dlg.isOK;
            }

        }
        /// <summary>
        /// add a new menuItem to a parent
        /// if a new hrbCommand is added, menuItem shows the same icon like the toolbar-button
        /// parentmenueName: menuItem, which include the next menuItem
        /// searchInChildnodes: search in childnodes of parentmenuItem
        /// </summary>
        /// <param name="parentMenueName"></param>
        /// <param name="searchInChildnodes"></param>
        /// <param name="menueItem"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public bool AddNewMenuItem(string parentMenueName, bool searchInChildnodes, ButtonItem menueItem, Object icon)
        {
            try
            {
                // Tag receives a clone of the current image, which CloneButtonToMenu later uses to
                // rebuild a scaled image.
                if (menueItem.Image != null)
                    menueItem.Tag = menueItem.Image.Clone(); //bitmap for reseting

                menueItem.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                menueItem.Size = mMdiParent.mProject.defaultValues.ButtonSize;

                if (menueItem == null)
                    return false;

                // Top-level menus are searched first by exact Name. The first match takes the item
                // and the method returns true.
                for (int j = 0; j < mMdiParent.menuBar.Items.Count; j++)
                {
                    if (mMdiParent.menuBar.Items[j].Name == parentMenueName)
                    {
                        mMdiParent.menuBar.Items[j].SubItems.Add(menueItem);
                        mMdiParent.setToolTipToButton(menueItem, "menuBar");
                        if (icon != null)
                        {
                            // The item goes into mButtons only when an icon is given, and what is
                            // stored with it is the icon argument, not the image cloned into Tag.
                            mMdiParent.mButtons.Add(new KeyValue<ButtonItem, Object>(menueItem, icon));
                        }
                        return true;
                    }
                }
                // Without searchInChildnodes the search ends here. With it, only the direct
                // children of top-level menus are checked, not deeper levels.
                if (!searchInChildnodes)
                    return false;

                foreach (DevComponents.DotNetBar.BaseItem menuItem in mMdiParent.menuBar.Items)
                {
                    foreach (DevComponents.DotNetBar.BaseItem childItem in menuItem.SubItems)
                    {
                        if (childItem.Name == parentMenueName)
                        {
                            childItem.SubItems.Add(menueItem);
                            mMdiParent.setToolTipToButton(menueItem, "menuBar");
                            if (icon != null)
                            {
                                mMdiParent.mButtons.Add(new KeyValue<ButtonItem, Object>(menueItem, icon));
                            }
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
            }
            return false;
        }
        /// <summary>
        /// CreateCompleteNewMenu
        /// </summary>
        /// <param name="completeWithEvents"></param>
        /// <returns></returns>
        public bool CreateCompleteNewMenu(ButtonItem completeWithEvents)
        {
            try
            {
                // Inserted before the last top-level item, so with five items it goes to index 4
                // and the last item stays at the end. Any insert failure is logged and gives
                // false.
                int mcnt = mMdiParent.menuBar.Items.Count;
                mMdiParent.menuBar.Items.Insert(mcnt - 1, completeWithEvents);
                mMdiParent.setToolTipToButton(completeWithEvents, mMdiParent.menuBar.Name);
                return true;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return false;
            }
        }
        #endregion -- MainMenu --

        /// <summary>
        /// DeleteHowButtons
        /// </summary>
        public void DeleteHowButtons()
        {
            // Restores toolbars and status bar and marks no plugin command as active. Context
            // menus are switched back on through a static flag on MDIParent, not on this instance.
            mMdiParent.resetToolbars();
            mMdiParent.ResetStatusBar();
            mHrbCommandActive = false;
            MDIParent.WithContextMenu = true;
        }
        /// <summary>
        /// VisibleWhatButtons
        /// </summary>
        /// <param name="vis"></param>
        public void VisibleWhatButtons(bool vis)
        {
            mMdiParent.whatToolbar.Visible = vis;
        }
        /// <summary>
        /// adds a copy of the button to the fav-bar buttons if it is one of the favorite items
        /// </summary>
        /// <param name="button"></param>
        public void ItemToFavBar(ButtonItem button)
        {
            // favItems is a list of lists. Every entry whose Name matches the button adds one
            // clone, so a name that occurs in several groups produces several favourite buttons.
            for (int j = 0; j < mMdiParent.favItems.Count; j++)
            {
                for (int k = 0; k < mMdiParent.favItems[j].Count; k++)
                {
                    if (mMdiParent.favItems[j][k].Name == button.Name)
                    {
                        // The clone gets the main window's FavItemClicked handler and a tooltip
                        // built from the button text. It is collected in mHrbFavButtons rather
                        // than placed on a bar here.
                        ButtonItem itm = (ButtonItem)button.Clone();
                        itm.Click += new System.EventHandler(mMdiParent.FavItemClicked);
                        mMdiParent.sTooltip.SetSuperTooltip(itm, new SuperTooltipInfo(button.Text, "",
                                   "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
                        mMdiParent.mHrbFavButtons.Add(itm);
                    }
                }
            }
        }
        /// <summary>
        /// uncheckWhatbar
        /// </summary>
        public void UncheckWhatbar()
        {
            // Only ButtonItem entries are unchecked; other item kinds on the what bar keep their
            // state.
            for (int i = 0; i < mMdiParent.whatToolbar.Items.Count; i++)
            {
                if (mMdiParent.whatToolbar.Items[i] is ButtonItem)
                {
                    ((ButtonItem)(mMdiParent.whatToolbar.Items[i])).Checked = false;
                }
            }
            mMdiParent.uncheckHowbar();
            mMdiParent.uncheckGenbar();
            // After the how bar and gen bar are unchecked, the how bar is also hidden.
            mMdiParent.howToolbar.Visible = false;
        }
        /// <summary>
        /// GetButtonItem
        /// </summary>
        /// <param name="tbar"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public ButtonItem GetButtonItem(VelveRix.eToolbars tbar, int index)
        {
            // -1 marks "no button" and gives null, and an index at or past the item count also
            // gives null. The cast throws if the item at a valid index is not a ButtonItem.
            if (index == -1)
            {
                return null;
            }
            switch (tbar)
            {
                case VelveRix.eToolbars.GenBar:
                    if (index >= mMdiParent.genToolbar.Items.Count)
                        return null;
                    return (ButtonItem)mMdiParent.genToolbar.Items[index];
                case VelveRix.eToolbars.WhatBar:
                    if (index >= mMdiParent.whatToolbar.Items.Count)
                        return null;
                    return (ButtonItem)mMdiParent.whatToolbar.Items[index];
                // Only GenBar and WhatBar are served; HowBar and any other toolbar value give
                // null.
                default:
                    return null;
            }
        }
        /// <summary>
        /// GetButtonItem
        /// </summary>
        /// <param name="tbar"></param>
        /// <param name="btnName"></param>
        /// <returns></returns>
        public ButtonItem GetButtonItem(VelveRix.eToolbars tbar, string btnName)
        {
            try
            {
                // A null or empty name gives null without touching any toolbar.
                if (btnName == null || btnName == string.Empty)
                {
                    return (null);
                }
                // Only GenBar is searched by name; for other toolbars the switch ends without a
                // match and the final return null applies. Any exception in the lookup is logged.
                switch (tbar)
                {
                    case VelveRix.eToolbars.GenBar:
                        return (ButtonItem)mMdiParent.genToolbar.Items[btnName];
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        /// <summary>
        /// ClickWallGenBtn
        /// </summary>
        public void ClickWallGenBtn() { mMdiParent.gBarBtnWall.RaiseClick(); }
        /// <summary>
        /// ClickDelGenBtn
        /// </summary>
        public void ClickDelGenBtn() { mMdiParent.gBarBtnDel.RaiseClick(); }
        /// <summary>
        /// CloneButtonToMenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CloneButtonToMenu(Object sender, EventArgs e)
        {
            // Keeps a command history under the "btnReturn" menu item. The clicked leaf button is
            // cloned, unchecked and inserted at position 0, so the newest command is on top.
            try
            {
                if (sender == null) //nur zur Vorsicht ..
                    return;

                ButtonItem itm = sender as ButtonItem;
                // Buttons with sub-items are menus rather than commands and are not recorded.
                if (itm.SubItems.Count == 0) //no submenu
                {
                    try
                    {
                        // A null Image skips this branch. If Flags reads negative, the image is
                        // rebuilt at button size from the bitmap in Tag. If reading the image
                        // throws, the catch does the same rebuild when Tag holds something.
                        if (itm.Image?.Flags < 0)
                        {
                            itm.Image = new Bitmap(itm.Tag as Bitmap, mMdiParent.mProject.defaultValues.ButtonSize);
                        }
                    }
                    catch (Exception)
                    {
                        if (itm.Tag != null && itm.Tag != "")
                            /*item without standard image*/
                            itm.Image = new Bitmap(itm.Tag as Bitmap, mMdiParent.mProject.defaultValues.ButtonSize);
                    }
                    // nimm den Zurück-Button als Basis
                    ButtonItem backButton = mMdiParent.menuBar.Items["btnReturn"] as ButtonItem;
                    // The back button is enabled as soon as it receives history.
                    if (!backButton.Enabled)
                        backButton.Enabled = true;
                    // schaue nach ob Backbutton schon Subbuttons hat und diesen index nicht schon in seinen Subbuttons hat
                    if (backButton.SubItems.Count > 0)
                    {
                        // Nothing changes when the button already is the newest entry or has no
                        // text.
                        if (backButton.SubItems[0].Text == itm.Text || itm.Text == "")
                            return;
                        // The loop keeps the last index whose text matches. idx > 0 removes that
                        // older copy, so the command moves to the top instead of appearing twice;
                        // index 0 cannot match because that case already returned.
                        int idx = -1;
                        for (int i = 0; i < backButton.SubItems.Count; i++)
                        {
                            if (backButton.SubItems[i].Text == itm.Text)
                                idx = i;
                        }
                        //es gibt den Button schon
                        if (idx > 0)
                            backButton.SubItems.RemoveAt(idx);
                    }
                    // clone function!
                    ButtonItem newbut;
                    try
                    {
                        // If Clone throws, the sender button itself is put into the history
                        // instead of a copy.
                        newbut = itm.Clone() as ButtonItem;
                    }
                    catch (Exception)
                    {
                        newbut = sender as ButtonItem;
                    }
                    if (newbut == null)
                        return;

                    newbut.Checked = false;

                    backButton.SubItems.Add(newbut, 0);
                    // Keeps at most 20 entries. When an insert raises the count to 21, the oldest
                    // item at index 20 is disposed and removed.
                    if (backButton.SubItems.Count > 20)
                    {
                        backButton.SubItems[20].Dispose();
                        backButton.SubItems.RemoveAt(20);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// AddButtonToToolbar
        /// </summary>
        /// <param name="tbar"></param>
        /// <param name="index"></param>
        /// <param name="button"></param>
        /// <param name="parentBtn"></param>
        public void AddButtonToToolbar(VelveRix.eToolbars tbar, int index, ButtonItem button, ButtonItem parentBtn, bool clear, bool isLast)
        {
            try
            {
                // An index of -1 or a null button means there is nothing to add.
                if (index == -1 || button == null)
                {
                    return;
                }
                // Buttons enter the toolbar unchecked. The original image is cloned into Tag for
                // later rescaling, and then the fixed button size is applied.
                button.Checked = false;

                if (button.Image != null)
                    button.Tag = button.Image.Clone(); //bitmap for reseting

                button.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                button.Size = mMdiParent.mProject.defaultValues.ButtonSize;

                switch (tbar)
                {
                    case VelveRix.eToolbars.GenBar:
                        mMdiParent.sTooltip.SetSuperTooltip(button, new SuperTooltipInfo(button.Text, "",
                                   "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
                        // GenBar inserts at the given index without clamping; any failure is
                        // logged by the outer catch. The button is registered in mButtons with a
                        // null icon.
                        mMdiParent.genToolbar.Items.Insert(index, button);
                        mMdiParent.setToolTipToButton(button, mMdiParent.genToolbar.Name);
                        mMdiParent.mButtons.Add(new KeyValue<ButtonItem, Object>(button, null));
                        break;
                    case VelveRix.eToolbars.WhatBar:
                        // The what bar is built in batches. A call with clear starts a new
                        // preparation, and the bar stays hidden until the call with isLast. Even
                        // then it is shown only if the favourites bar has been loaded.
                        if (clear)
                            mMdiParent.beginPrepareWhatbar();
                        if (!isLast)
                        {
                            mMdiParent.whatToolbar.Visible = false;
                        }
                        else
                            if (mMdiParent.mFavBarLoaded)
                            {
                                mMdiParent.whatToolbar.Visible = true;
                            }

                        if (button.Text != "")
                        {
                            mMdiParent.sTooltip.SetSuperTooltip(button, new SuperTooltipInfo(button.Text, "",
                            "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new Size(0, 0)));
                        }

                        // An index past the current count appends instead: index 7 on a bar with 3
                        // items inserts at 3. An index equal to the count takes the normal Insert
                        // below.
                        if (mMdiParent.whatToolbar.Items.Count < index && button.Text != ""
                            && !mMdiParent.whatToolbar.Items.Contains(button.Name))
                        {
                            mMdiParent.whatToolbar.Items.Insert(mMdiParent.whatToolbar.Items.Count, button);
                        }
                        else
                        {
                            // A button with empty text, or whose Name is already on the bar, is
                            // not inserted, but its tooltip registration below still runs.
                            if (button.Text != "" && !mMdiParent.whatToolbar.Items.Contains(button.Name))
                            {
                                mMdiParent.whatToolbar.Items.Insert(index, button);
                            }
                        }
                        mMdiParent.setToolTipToButton(button, mMdiParent.whatToolbar.Name);

                        // Closing the batch removes CustomizeItem entries before endPrepareWhatbar
                        // receives parentBtn.
                        if (isLast)
                        {
                            for (int i = 0; i < mMdiParent.whatToolbar.Items.Count; i++)
                            {
                                if (mMdiParent.whatToolbar.Items[i] is CustomizeItem)// das letzte Item eines Toolbars hat immer die Funktion customizeitem
                                {
                                    mMdiParent.whatToolbar.Items.RemoveAt(i);
                                }
                            }
                            mMdiParent.endPrepareWhatbar(parentBtn);
                        }
                        break;
                    case VelveRix.eToolbars.HowBar:
                        // For the how bar, the plain Tooltip text is moved into a SuperTooltip and
                        // then cleared on the button. addToHowBar receives clear and isLast and
                        // handles the batching itself.
                        mMdiParent.sTooltip.SetSuperTooltip(button, new SuperTooltipInfo(button.Tooltip, "",
                            "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                        button.Tooltip = "";
                        mMdiParent.addToHowBar(button, clear, isLast);
                        break;
                }
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
            }
        }

        /// <summary>
        /// der gerade ausgewählte Wert aus dem gehighlighteten 3DObjekt
        /// </summary>
        public PickParameter currentPickedObj
        {
            get
            {
                // Gives null while the active child view is being dragged, so plugins see no pick
                // during a drag. The cast requires the active child to be a ChildViewBase.
                if (mMdiParent.D3DModelCache.mParameter == null || ((ChildViewBase)mMdiParent.ActiveChild).IsBeingDragged)
                {
                    return null;
                }
                else
                {
                    return mMdiParent.D3DModelCache.mParameter;
                }
            }
        }
        /// <summary>
        /// aktuelle ViewModell
        /// </summary>
        public D3DSolidModel ViewModell
        {
            get
            {
                try
                {
                    // Any exception while reading the model cache is shown in a message box, and
                    // null is returned.
                    return mMdiParent.mProject.D3DModelCache;
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show(ex.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// aktives RaltaLia
        /// </summary>
        public VelveRix.IActiveRaltaLiaWindow activeRaltaLiaWin
        {
            get
            {
                try
                {
                    // Builds a new wrapper around the main window on each access; any exception
                    // gives null without logging.
                    return new CurrentRaltaLiaWindow(mMdiParent);
                }
                catch
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// RefreshBoxesFromPlugin
        /// </summary>
        public void RefreshBoxesFromPlugin()
        {
            try
            {
                // Skips silently when there is no main window or view; errors from the view are
                // logged.
                if (mMdiParent != null && mMdiParent.view != null)
                {
                    mMdiParent.view.RefreshBoxes();
                }
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
            }
        }
        /// <summary>
        /// ZoomAll
        /// </summary>
        public void ZoomAll()
        {
            try
            {
                mMdiParent.ActiveChildViewBase.ZoomAll();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
        /// <summary>
        /// RefreshAllFromPlugin
        /// </summary>
        /// <param name="bAutoMark"></param>
        /// <param name="bWithManu"></param>
        /// <param name="allwaysRefresh"></param>
        public void RefreshAllFromPlugin(bool bAutoMark, bool bWithManu, bool zoomAll, bool allwaysRefresh)
        {
            if (mMdiParent == null)
                return;
            
            // Forwards to the view's parameterless UpdateSolidModel whenever a main window exists.
            mMdiParent.view.UpdateSolidModel();
        }
        /// <summary>
        /// UpdateSolidModel
        /// </summary>
        /// <param name="rebuild"></param>
        public void UpdateSolidModel(bool rebuild)
        {
            if (mMdiParent == null)
                return;
           
            // rebuild is passed straight through to the view.
            mMdiParent.view.UpdateSolidModel(rebuild);
        }
        /// <summary>
        /// PlaceBoringAlongAxis
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="AxisGlobalCM"></param>
        /// <param name="NodeID"></param>
        /// <param name="placePage"></param>
        /// <param name="placePoint"></param>
        /// <param name="oppoPage"></param>
        /// <param name="oppoPoint"></param>
        /// <param name="cncBoreIDs"></param>
        /// <param name="boringDiameter"></param>
        /// <param name="boringDepth"></param>
        /// <param name="depthLimited"></param>
        /// <returns></returns>
        public bool PlaceBoringAlongAxis(NCTreeStructW tree, EqRay AxisGlobalCM, int NodeID, 
            int placePage, VecXYZ placePoint, int oppoPage, VecXYZ oppoPoint, 
            intCollection cncBoreIDs, 
            double boringDiameter, double boringDepth, bool depthLimited)
        {
            // Borings are placed without deepening: the deepening flag is false and its diameter
            // and depth are 0.0. Diameter, depth and whether the depth is limited come from the
            // caller.
            TreeCNCFreeBorings TreeCNCFreeBorings = new TreeCNCFreeBorings(mMdiParent, tree);
            FreeBoringsParam freeBoringsParam = new FreeBoringsParam();
            freeBoringsParam.BoringDiameter = boringDiameter;
            freeBoringsParam.WithDepthLimited = depthLimited;
            freeBoringsParam.BoringDepth = boringDepth;
            freeBoringsParam.WithDeepening = false;
            freeBoringsParam.DeepDiameter = 0.0;
            freeBoringsParam.DeepDepth = 0.0;
            
            // An empty BoringDeepParams goes along with the parameters. The page and point pairs
            // for both sides pass through unchanged, and the helper's result is returned.
            var res = TreeCNCFreeBorings.PlaceBoringAlongAxis(freeBoringsParam, new BoringDeepParams(), AxisGlobalCM, NodeID, placePage, placePoint, oppoPage, oppoPoint, cncBoreIDs);
            return res;
        }
        /// <summary>
        /// PlaceBoringAlongAxis
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="AxisGlobalCM"></param>
        /// <param name="NodeID"></param>
        /// <param name="cncBoreIDs"></param>
        /// <param name="boringDiameter"></param>
        /// <param name="boringDepth"></param>
        /// <param name="depthLimited"></param>
        /// <returns></returns>
        public bool PlaceBoringAlongAxis(NCTreeStructW tree, EqRay AxisGlobalCM, int NodeID,
            ref intCollection cncBoreIDs, double boringDiameter, double boringDepth, bool depthLimited)
        {
            TreeCNCFreeBorings TreeCNCFreeBorings = new TreeCNCFreeBorings(mMdiParent, tree);
            FreeBoringsParam freeBoringsParam = new FreeBoringsParam();
            freeBoringsParam.BoringDiameter = boringDiameter;
            freeBoringsParam.WithDepthLimited = depthLimited;
            freeBoringsParam.BoringDepth = boringDepth;
            freeBoringsParam.WithDeepening = false;
            freeBoringsParam.DeepDiameter = 0.0;
            freeBoringsParam.DeepDepth = 0.0;

            FreeBoringIntersection pBefore = null;
            FreeBoringIntersection pBehind = null;

            // This overload addresses a single node, wrapped in a one-element array, and writes
            // the created boring IDs into cncBoreIDs. pBefore and pBehind are only there for the
            // ref parameters and are not passed back.
            cncBoreIDs = TreeCNCFreeBorings.PlaceBoringAlongAxis(new int[] { NodeID }, freeBoringsParam, AxisGlobalCM, ref pBefore, ref pBehind);

            // Returns true whenever the call returns normally, so the outcome of the placement is
            // visible only through cncBoreIDs.
            return true;
        }
        /// <summary>
        /// RebuildAllFromPlugin
        /// </summary>
        public void RebuildAllFromPlugin()
        {
            if (mMdiParent == null)
                return;

            mMdiParent.view.RebuildAll();
        }
        /// <summary>
        /// RefreshComboboxes
        /// </summary>
        public void RefreshComboboxes()
        {
            mMdiParent.RefreshProjectExplorer();
            mMdiParent.RefreshStoreyComboBox();
            mMdiParent.RefreshLayerComboBox();
        }
        
        /// <summary>
        /// RefreshSolidModelFromPlugin
        /// </summary>
        /// <param name="replace"></param>
        public void RefreshSolidModelFromPlugin(bool replace)
        {
            if (mMdiParent == null)
                return;

            mMdiParent.view.RefreshSolidModel(replace);
        }
        /// <summary>
        /// getRunningPointOnPlane
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="CursorWorld"></param>
        /// <param name="pickObj"></param>
        /// <returns></returns>
        public VecXYZ GetRunningPointOnPlane(EqPlane plane, ref VecXYZ CursorWorld, PickParameter pickObj)
        {
            try
            {
                // A missing main window or pick object gives null.
                if (mMdiParent == null || pickObj == null)
                    return null;

                ePickTypes eTyp = pickObj.mPickTyp;
                CmdMdiBase cmd = new CmdMdiBase(mMdiParent);
                // The pick type of pickObj is copied into the shared model cache parameter before
                // the snap is computed, and this change remains after the call. If that cache
                // parameter is null, the assignment throws and the method returns null after
                // logging.
                mMdiParent.D3DModelCache.mParameter.mPickTyp = eTyp;
                VecXYZ runLoc = new VecXYZ();
                // CursorWorld goes in by reference and may be changed by the command. The snapped
                // point comes back in runLoc, or null when no point was found.
                if (!cmd.Get_RunningCursorPointsOnPlane(plane, ref CursorWorld, ref runLoc, pickObj))
                    return null;

                return runLoc;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return null;
            }
        }
        /// <summary>
        /// ClearBoxesFromPlugin
        /// </summary>
        public void ClearBoxesFromPlugin()
        {
            if (mMdiParent == null)
                return;
            // Clears both the highlight boxes and the running objects of the view.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
        }
        /// <summary>
        /// getVisiStorey
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool GetVisiStorey(int index)
        {
            // The index is not range-checked and there is no catch, so an invalid storey index
            // throws to the caller.
            return (mMdiParent.ActiveChildViewBase).mStoreyColl[index].StoreyVis;
        }
        /// <summary>
        /// getVisiBuilding
        /// </summary>
        /// <param name="sIdx"></param>
        /// <param name="bIdx"></param>
        /// <returns></returns>
        public bool GetVisiBuilding(int sIdx, int bIdx)
        {
            // The same holds for the building index inside the chosen storey.
            return (mMdiParent.ActiveChildViewBase).mStoreyColl[sIdx].BuildCol[bIdx].BuildVis;
        }
        /// <summary>
        /// HideTooltips
        /// </summary>
        public void HideTooltips()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.compTooltip.HideTooltip();
            mMdiParent.mouseTooltip.HideTooltip();
            mMdiParent.sTooltip.HideTooltip();
        }
        /// <summary>
        /// DisableDialog
        /// </summary>
        public void DisableDialog()
        {
            // Disabling the main window blocks user input to it until EnableDialog is called.
            mMdiParent.Enabled = false;
        }
        /// <summary>
        /// EnableDialog
        /// </summary>
        public void EnableDialog()
        {
            mMdiParent.Enabled = true;
        }
        /// <summary>
        /// FindBoxElement
        /// </summary>
        /// <param name="compoID"></param>
        /// <returns></returns>
        public bool FindBoxElement(int compoID)
        {
            try
            {
                // Gives false without a main window or view; exceptions from the view are logged
                // and also give false.
                if (mMdiParent != null && mMdiParent.view != null)
                {
                    return mMdiParent.view.FindBoxElement(compoID);
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return false;
            }
        }
        /// <summary>
        /// SetBoxElement
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="InterPoint"></param>
        /// <param name="compoID"></param>
        /// <returns></returns>
        public bool SetBoxElement(eBoxTypes typ, VecXYZ InterPoint, int compoID)
        {
            try
            {
                if (mMdiParent != null && mMdiParent.view != null)
                {
                    return mMdiParent.view.SetBoxElement(typ, InterPoint, compoID);
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return false;
            }
        }
        /// <summary>
        /// DeleteBoxElement
        /// </summary>
        /// <param name="compoID"></param>
        /// <returns></returns>
        public bool DeleteBoxElement(int compoID)
        {
            try
            {
                // Unlike Find and Set, there is no null check here: a missing view throws, the
                // exception is logged and false is returned.
                return mMdiParent.view.DeleteBoxElement(compoID);
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return false;
            }
        }
        /// <summary>
        /// GetRunningCursorWidth
        /// </summary>
        /// <returns></returns>
        public int GetRunningCursorWidth()
        {
            try
            {
                // 10 is the fallback when there is no main window or reading the value fails;
                // otherwise the configured catchRadiusInPixel is returned.
                if (mMdiParent == null)
                    return 10;

                return mMdiParent.comData.catchRadiusInPixel;
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return 10;
            }
        }
        /// <summary>
        /// DeleteBough
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        public bool DeleteBough(int NodeID)
        {
            try
            {
                if (mMdiParent == null)
                    return false;
                // Both flags of the view's DeleteBough are passed as true.
                return mMdiParent.view.DeleteBough(NodeID, true, true);
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
                return false;
            }
        }
        /// <summary>
        /// DeleteTesselObjFromTree
        /// </summary>
        /// <param name="NodeId"></param>
        public void DeleteTesselObjFromTree(int NodeId)
        {
            try
            {
                if (mMdiParent == null)
                    return;

                mMdiParent.view.DeleteBoughObjects(NodeId);
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
            }
        }
        /// <summary>
        /// CreateTesselObjForTree
        /// </summary>
        /// <param name="NodeId"></param>
        public void CreateTesselObjForTree(int NodeId)
        {
            try
            {
                if (mMdiParent == null)
                    return;

                // The node's objects are created first, and then the solid model is refreshed
                // without replace.
                mMdiParent.view.CreateBoughObjects87(NodeId);
                mMdiParent.view.RefreshSolidModel(false);
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
            }
        }
        /// <summary>
        /// AddTheTesselObj
        /// </summary>
        /// <param name="ModelObj"></param>
        public void AddTheTesselObj(MBaseObj ModelObj)
        {
            if (mMdiParent == null && ModelObj != null)
            {
                return;
            }
            mMdiParent.view.AddTesselObj(ModelObj);
        }
        /// <summary>
        /// SetHRBTimberDisplayFilterVisibility
        /// </summary>
        /// <param name="obj"></param>
        private void SetHRBTimberDisplayFilterVisibility(MBaseObj obj)
        {
            // Hides an object when the key for its filter number is not in the active view's
            // display filter, that is, when Find(0, key) is false. Several numbers share one key:
            // 10003 is checked against 10002, and 10131 against 10121. Numbers not listed leave
            // the object unchanged, and mIsActiveToView is never set back to true here.
            if (mMdiParent == null || obj == null)
                return;
            // If the active view has no display filter, nothing is hidden.
            if (mMdiParent.ActiveChildViewBase.mDisplayFilter != null)
            {
                switch (obj.filterNumber)
                {
                    case 10002: //Wall - "Raehm"
                    case 10003:
                        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(0, 10002))
                        {
                            obj.mIsActiveToView = false;
                            return;
                        }
                        break;
                    case 10122: // Joist support
                    case 10123:
                        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(0, 10122))
                        {
                            obj.mIsActiveToView = false;
                            return;
                        }
                        break;
                    case 10121: //Diagonal brace
                    case 10124: // cross window
                    case 10125: // underpinning
                    case 10130: // Apertures : also brace, but has its own filter
                    // openings in the wall which do not exist in plan
                    case 10131:// Apertures : also brace, but has its own filter
                    case 10133:
                        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(0, 10121))
                        {
                            obj.mIsActiveToView = false;
                            return;
                        }
                        break;
                    case 10129: // Underpinning
                        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(0, 10129))
                        {
                            obj.mIsActiveToView = false;
                            return;
                        }
                        break;
                    case 10128: // Window crosses
                        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(0, 10128))
                        {
                            obj.mIsActiveToView = false;
                            return;
                        }
                        break;
                    // These two cases end with break instead of return, which has the same effect
                    // because nothing follows the switch.
                    case 10126:
                        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(0, 10126))
                        {
                            obj.mIsActiveToView = false;
                        }
                        break;
                    case 10127:
                        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(0, 10127))
                        {
                            obj.mIsActiveToView = false;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// SetWallDisplayFilter
        /// </summary>
        /// <param name="setWallFilter"></param>
        public void SetWallDisplayFilter(bool setWallFilter)
        {
            // Without a project filter nothing happens.
            if (mMdiParent.mProject.mFilter == null)
                return;
            bool retVal;
            if (setWallFilter)
            {
                // The result of showing group 3 is not counted. retVal starts from showing group 5
                // (group 6 in the other branch) and then collects the AddFilter results.
                mMdiParent.mProject.mFilter.SetShow(3, true);
                retVal = mMdiParent.mProject.mFilter.SetShow(5, true);
                // AddFilter stands before "|| retVal", so it runs every time. Written the other
                // way round, short-circuiting would skip the remaining additions once one had
                // succeeded.
                retVal = mMdiParent.mProject.mFilter.AddFilter(3, 30003) || retVal;
                retVal = mMdiParent.mProject.mFilter.AddFilter(3, 30002) || retVal;
                retVal = mMdiParent.mProject.mFilter.AddFilter(3, 30006) || retVal;
                retVal = mMdiParent.mProject.mFilter.AddFilter(3, 30014) || retVal;
                retVal = mMdiParent.mProject.mFilter.AddFilter(3, 30007) || retVal;
            }
            else
            {
                mMdiParent.mProject.mFilter.SetShow(3, true);
                retVal = mMdiParent.mProject.mFilter.SetShow(6, true);
                retVal = mMdiParent.mProject.mFilter.AddFilter(3, 41020) || retVal;
            }

            // The solid model is updated and the buttons refreshed only if at least one call
            // reported a change.
            if (retVal)
            {
                mMdiParent.view.UpdateSolidModel(false);
                mMdiParent.SetButtons();
            }
        }
        /// <summary>
        /// SetDisplayFilter
        /// </summary>
        /// <param name="id"></param>
        /// <param name="entry"></param>
        /// <param name="visible"></param>
        public void SetDisplayFilter(int id, int entry, bool visible)
        {
            // SetShow runs only for an id and entry pair that Find does not report. For a pair
            // Find already reports, the visible argument has no effect.
            if (!mMdiParent.mProject.mFilter.Find(id, entry))
            {
                mMdiParent.mProject.mFilter.SetShow(id, visible, entry);
            }
        }
        /// <summary>
        /// LoadDisplayFilter
        /// </summary>
        public void LoadDisplayFilter()
        {
            // The project's display filter is loaded first and then applied.
            mMdiParent.mProject.LoadDisplayFilter();
            mMdiParent.mProject.SetDisplayFilter();
        }
        /// <summary>
        /// SetButtons
        /// </summary>
        public void SetButtons()
        {
            if (mMdiParent != null)
            {
                mMdiParent.SetButtons();
            }
        }
        public void RemoveHRBDisplayFilter()
        {
            if (mMdiParent == null)
                return;
            
        }
        /// <summary>
        /// CheckForContinueButton
        /// </summary>
        internal void CheckForContinueButton()
        {
            try
            {
                // Finds the command that is currently checked and adds it to the back-button
                // history through CloneButtonToMenu. This happens only when a what bar with items
                // exists, and the how bar is examined first.
                if (mMdiParent.whatToolbar != null && mMdiParent.whatToolbar.Items.Count != 0)
                {
                    if (mMdiParent.howToolbar != null && mMdiParent.howToolbar.Items.Count != 0)
                    {
                        for (int i = 0; i < mMdiParent.howToolbar.Items.Count; i++)
                        {
                            if (mMdiParent.howToolbar.Items[i] is ButtonItem)
                            {
                                ButtonItem itm = mMdiParent.howToolbar.Items[i] as ButtonItem;
                                if (itm != null)
                                {
                                    // Reaching one of the selection buttons excluded by
                                    // IsBtnNameOK stops the how-bar scan entirely. Checked buttons
                                    // after it are not considered, and control moves to the what
                                    // bar.
                                    if (!IsBtnNameOK(itm.Name))
                                        break;

                                    if (itm.Checked) // Achtung nur in HowBar aktiv, dort sollte nur ein Button aktiv sein!!!!!
                                    {
                                        // A checked how-bar command is recorded and ends the
                                        // method, so the what bar is not examined.
                                        CloneButtonToMenu(itm, null);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // Otherwise the first checked what-bar button is recorded.
                    for (int i = 0; i < mMdiParent.whatToolbar.Items.Count; i++)
                    {
                        if (mMdiParent.whatToolbar.Items[i] is ButtonItem)
                        {
                            ButtonItem itm = mMdiParent.whatToolbar.Items[i] as ButtonItem;
                            if (itm != null)
                            {
                                if (itm.Checked)
                                {
                                    CloneButtonToMenu(itm, null);
                                    break;
                                }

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

        private bool IsBtnNameOK(string name)
        {
            // These four selection-tool names are excluded; every other name counts as a command
            // that may enter the history.
            if (name == "btnSelOne"
                || name == "btnSelMulti"
                || name == "btnSelRegion"
                || name == "btnSelRegionPlane")
                return false;
            else
                return true;
        }
        /// <summary>
        /// OnNewCommand
        /// </summary>
        /// <param name="CommandFromRaltaLia"></param>
        /// <param name="CommandFromPlugIn"></param>
        public void OnNewCommand(bool CommandFromRaltaLia, bool CommandFromPlugIn)
        {
            try
            {
                // With no plugins loaded there is nothing to register or stop.
                if (mIpi == null)
                    return;

                // The constructor subscribed this method to NewCommandAdded, so this check passes
                // unless that handler was removed again.
                if (NewCommandAdded != null)
                {
                    if (CommandFromPlugIn)
                    {
                        // wird von Plugin aus über das Trigger-Event aufgerufen falls Befehl von Plugin 
                        // begonnen wurde. Übergabe ist nach RaltaLia, so dass ProjektExplorer und Statusbar 
                        // aktualisiert werden können.
                        mMdiParent.commandList.Clear();
                        // Context menus stay off while the plugin command runs; DeleteHowButtons
                        // and ResetHrbCommand switch them back on.
                        mHrbCommandActive = true;
                        MDIParent.WithContextMenu = false;
                        CheckForContinueButton();
                    }
                    // When both flags are true, the plugin branch runs first. This branch then
                    // stops every plugin's current command and clears mHrbCommandActive again.
                    if (CommandFromRaltaLia)
                    {
                        // Kommando von RaltaLia: laufende Befehle der PlugIns beenden

                        for (int i = 0; i != mIpi.Length; i++)
                        {
                            if (mIpi[i] != null)
                            {
                                mIpi[i].KillCurrentCommand();
                            }
                        }
                        mHrbCommandActive = false;
                    }
                }
            }

            catch (Exception ex)
            {
                AddErrorList(ex);
            }
        }
        /// <summary>
        /// KillCommand
        /// </summary>
        public void KillCommand()
        {
            try
            {
                // Clears the host command list as well, then asks every loaded plugin to end its
                // current command.
                mMdiParent.commandList.Clear();

                for (int i = 0; i != mIpi.Length; i++)
                {
                    if (mIpi[i] != null)
                    {
                        mIpi[i].KillCurrentCommand();
                    }
                }

                mHrbCommandActive = false;
            }

            catch (Exception ex)
            {
                AddErrorList(ex);
            }
        }
        /// <summary>
        /// EnableWhatButtons
        /// </summary>
        /// <param name="enable"></param>
        public void EnableWhatButtonsAndMenues(bool enable)
        {
            try
            {
                if (mMdiParent == null) return;
                // The what bar and the command menus both follow enable; the second argument to
                // SetWhatBarEnable is always true here.
                mMdiParent.SetWhatBarEnable(enable, true);
                mMdiParent.SetCommandsEnable(enable);
            }
            catch (Exception ex)
            {
                AddErrorList(ex);
            }
        }
        /// <summary>
        /// getCurrentBulidSection
        /// </summary>
        public VelveRix.IBulidSection getCurrentBulidSection
        {
            get
            {
                try
                {
                    // Each access builds a new BuildSection for the current section ID; a failure
                    // is logged and gives null.
                    return new BuildSection(mMdiParent, mMdiParent.project.CurrentBuildSectionID);
                }
                catch(Exception ex)
                {
                    Globals.AddError(ex);
                    return null;
                }
            }
        }
        /// <summary>
        /// setCurrentBulidSection
        /// </summary>
        public int setCurrentBulidSection
        {
            set
            {
                try
                {
                    // Write-only property; a failed assignment is logged, not rethrown.
                    mMdiParent.project.CurrentBuildSectionID=value;
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }
        }
        /// <summary>
        /// getCurrentStorey
        /// </summary>
        public VelveRix.IStorey getCurrentStorey
        {
            get
            {
                // Unlike the section and layer getters, this getter has no catch, so a failure
                // reaches the plugin.
                return new Storey(mMdiParent, mMdiParent.project.CurrentStoreyID);
            }
        }
        /// <summary>
        /// getCurrentBuilding
        /// </summary>
        public VelveRix.IBuilding getCurrentBuilding
        {
            get
            {
                return new Building(mMdiParent);
            }
        }
        /// <summary>
        /// getProjectData
        /// </summary>
        public VelveRix.IProjectData getProjectData
        {
            get
            {
                return new ProjectData(mMdiParent);
            }
        }
        /// <summary>
        /// getCurrentLayer
        /// </summary>
        public VelveRix.ILayer getCurrentLayer
        {
            get
            {
                try
                {
                    return new Layer(mMdiParent, mMdiParent.project.CurrentLayer);
                }
                catch(Exception ex)
                {
                    Globals.AddError(ex);
                    return null;
                }
            }
        }
        /// <summary>
        /// newXYZ
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public VelveRix.IXYZ newXYZ(double x, double y, double z) { return new XYZ(new BeaverDll.Common.VecXYZ(x, y, z)); }
        /// <summary>
        /// newRay
        /// </summary>
        /// <param name="org"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        public VelveRix.IRay newRay(VelveRix.IXYZ org, VelveRix.IXYZ dir) { return new Ray(org, dir); }
        /// <summary>
        /// ToBaby
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string ToBaby(string text)
        {
            return mMdiParent.StrMan.ToBaby(text);
        }
        /// <summary>
        /// AddErrorList
        /// </summary>
        /// <param name="ex"></param>
        public void AddErrorList(Exception ex)
        {
            try
            {
                // If logging itself throws, that second exception is shown in a message box so it
                // is not lost.
                Globals.AddError(ex);
            }
            catch (Exception e)
            {
                MessageBoxEx.Show(e.ToString(), "Exception write Errorlist");
            }
        }
        public VelveRix.IPath getPath() { return new Path(mMdiParent); }
        /// <summary>
        /// getStandardMat
        /// </summary>
        /// <returns></returns>
        public VelveRix.IStandardMaterial getStandardMat() { return new StandardMaterial(mMdiParent); }
        /// <summary>
        /// SetCommandInfoText
        /// </summary>
        public string SetCommandInfoText
        {
            set
            {
                // Write-only; the value becomes the function text of the status bar, and
                // SetNextStepText below fills its to-do text.
                mMdiParent.SetStatusBarText_Function(value);
            }
        }
        /// <summary>
        /// SetNextStepText
        /// </summary>
        public string SetNextStepText
        {
            set
            {
                mMdiParent.SetStatusBarText_ToDo(value);
            }
        }
        /// <summary>
        /// GetMachineNumber
        /// </summary>
        /// <param name="machine"></param>
        /// <returns></returns>
        public int GetMachineNumber(VelveRix.eMachineNumbers machine)
        {
            try
            {
                // Maps the two listed machines to fixed numbers; every other value gives -1.
                switch (machine)
                {
                    case VelveRix.eMachineNumbers.AITEC_MPC:
                        return 80206;
                    case VelveRix.eMachineNumbers.ZICMAN_CLM_AUSGANG:
                        return 80013;
                    default:
                        return -1;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.ToString(), "Exception write Errorlist");
                return -1;
            }
        }
        /// <summary>
        /// getCurrentStoreyTree
        /// </summary>
        public NCTreeStructW getCurrentStoreyTree
        {
            get
            {
                try
                {
                    // Each access builds a new tree. The bough of the current storey from the main
                    // tree is inserted at child index 0, with the copy flag set to true.
                    if (mMdiParent == null)
                        return null;
                    NCTreeStructW tmpTree = new NCTreeStructW(true);
                    tmpTree.BOUGH_InsertNode(0/* childIdx*/, true/* as copy*/, mMdiParent.NcTree, getCurrentStorey.StoreyID);
                    MachineListDlg machDlg = new MachineListDlg(mMdiParent, new NcMachineW(), tmpTree, 0, eMachineExportType.StoreyExtend, "machine.tmp", true);
                    return tmpTree;
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                    return null;
                }
            }
        }
        /// <summary>
        /// getNCTreeStruct
        /// </summary>
        public NCTreeStructW getNCTreeStruct
        {
            get
            {
                // Returns the main window's own tree object, not a copy.
                return mMdiParent.NcTree;
            }
        }
        /// <summary>
        /// newUndoObj
        /// </summary>
        public VelveRix.IUndoRedo newUndoObj
        {
            get
            {
                if (mMdiParent == null)
                    return null;
                // Each access gives a new undo object; null without a main window.
                return new PlugIn_UndoRedo(mMdiParent);
            }
        }
        /// <summary>
        /// CreateHelpLine
        /// </summary>
        public void CreateHelpLine(VelveRix.IXYZ start, VelveRix.IXYZ end)
        {
            try
            {
                // Nothing is drawn for missing points, or when start and end are less than 0.001
                // apart.
                if (start == null || end == null || mMdiParent == null)
                    return;
                VecXYZ P1 = new VecXYZ(start.X, start.Y, start.Z);
                VecXYZ P2 = new VecXYZ(end.X, end.Y, end.Z);
                if ((P1.GetDistanceTo(P2)) < 0.001) //Punkt .. oder Zahlenfehler
                    return;

                // The active child must be a ChildViewBase. Its currentPlacingParentID becomes the
                // current node, and the placing type is set to false before the component is
                // selected and placed.
                ChildViewBase form = (ChildViewBase)mMdiParent.ActiveChild;
                mMdiParent.NcTree.NODE_SetAsCurrent(form.currentPlacingParentID);
                mMdiParent.NcTree.SOLID_CollectionGetCntMaterials();
                mMdiParent.NcTree.SetPlacingTyp(false);

                // If the AUXILIARY_LINE component cannot be selected, nothing is placed.
                if (mMdiParent.NcTree.NODE_SelectComponent("AUXILIARY_LINE"))
                {
                    double radius = 0.0;
                    string pcComment = mMdiParent.StrMan.FindStringByKey("HILFSLIN-Captl");
                    int nHLine = mMdiParent.NcTree.NODE_PlaceComponent(pcComment, new XYZW(start.X, start.Y, start.Z), new XYZW(end.X, end.Y, end.Z), radius, 0.0, 0.0);
                    // A node ID above 0 means the line was placed. The color is set before
                    // SOLID_Compute, and the solid collection is created and counted before
                    // SOLID_GetLine3D(0) reads its first line.
                    if (nHLine > 0)
                    {
                        TreeCNC.SetComponentColor(mMdiParent.NcTree, nHLine, mMdiParent.project.AuxLineColor, 0);
                        if (mMdiParent.NcTree.SOLID_Compute(nHLine))
                        {
                            if (mMdiParent.NcTree.SOLID_CollectionCreate(nHLine) > 0)
                            {
                                mMdiParent.NcTree.SOLID_CollectionGetCntMaterials();
                                Line3DSolidObjW colObj123 = mMdiParent.NcTree.SOLID_GetLine3D(0);
                                if (colObj123 != null)
                                {
                                    Line3DObj modObj = new Line3DObj();
                                    if (modObj.Create(colObj123))
                                    {
                                        // The display object gets the same auxiliary-line color as
                                        // the tree node and is added to the view directly, without
                                        // rebuilding the model.
                                        modObj.mColor = mMdiParent.project.AuxLineColor;
                                        mMdiParent.view.AddTesselObj(modObj);
                                    }
                                }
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
        /// isBeingDragged
        /// </summary>
        /// <returns></returns>
        public bool IsBeingDragged() { return (mMdiParent != null && mMdiParent.ActiveChild != null) && ((mMdiParent.ActiveChild as ChildViewBase)).IsBeingDragged; }
        /// <summary>
        /// DeleteModelObject
        /// </summary>
        /// <param name="nodeID"></param>
        public void DeleteModelObject(int nodeID)
        {
            try
            {
                mMdiParent.view.DeleteTesselObj(nodeID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// AddRunningArrowObject
        /// </summary>
        /// <param name="P1"></param>
        /// <param name="P2"></param>
        public void AddRunningArrowObject(VecXYZ P1, VecXYZ P2)
        {
            try
            {
                // The running arrow is always drawn in red.
                CmdMdiBase.AddRunningArrowObj(mMdiParent, P1, P2, Color.Red);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// ClearRunningsFromPlugin
        /// </summary>
        public void ClearRunningsFromPlugin()
        {
            mMdiParent.view.ClearRunningObjs();
        }
        /// <summary>
        /// RefreshRunningsFromPlugIn
        /// </summary>
        public void RefreshRunningsFromPlugIn()
        {
            try
            {
                mMdiParent.view.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        public void ResetHrbCommand()
        {
            try
            {
                // Does what DeleteHowButtons does, but first clears boxes and running objects and
                // redraws the boxes, so nothing of the finished command stays on screen.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshBoxes();
                mMdiParent.resetToolbars();
                mMdiParent.ResetStatusBar();
                mHrbCommandActive = false;
                MDIParent.WithContextMenu = true;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// GetDataStringFromObject
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string GetDataStringFromObject(Object obj)
        {
            // Serializes obj with BinaryFormatter into memory and returns the bytes as Base64;
            // GetObjectFromDataString reverses this. If serialization throws, for example because
            // the object graph is not serializable, the exception is logged and null returned.
            MemoryStream mem = null;
            try
            {
                mem = new MemoryStream();
                BinaryFormatter f = new BinaryFormatter();
                f.Serialize(mem, obj);
                byte[] buf = new byte[mem.Length];
                // After Serialize the stream position is at the end, so the stream is rewound
                // before the bytes are read back.
                mem.Seek(0, SeekOrigin.Begin);
                mem.Read(buf, 0, buf.Length);
                return Convert.ToBase64String(buf, 0, buf.Length);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
            finally
            {
                mem.Close();
            }
        }


        /// <summary>
        /// GetObjectFromDataString
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Object GetObjectFromDataString(string data)
        {
            // Null or empty input gives null. Text that is not valid Base64 or not a serialized
            // graph is logged and also gives null.
            if (data == null || data.Length == 0)
                return null;

            MemoryStream mem = null;
            try
            {
                mem = new MemoryStream(Convert.FromBase64String(data));
                BinaryFormatter f = new BinaryFormatter();
                return f.Deserialize(mem);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return (null);
            }
            finally
            {
                // mem is still null when Base64 decoding failed, hence the check before closing.
                if (mem != null)
                {
                    mem.Close();
                }
            }
        }
        /// <summary>
        /// GetBeamCeiling
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public VelveRix.IBeamCeiling GetBeamCeiling(PolygonW poly)
        {
            return new BeamCeiling(poly);
        }
        /// <summary>
        /// GetLayerParams
        /// </summary>
        /// <returns></returns>
        public VelveRix.ILayerParams GetLayerParams()
        {
            return new LayerParams();
        }
        /// <summary>
        /// DisplayFilter
        /// </summary>
        public DisplayFilter DisplayFilter
        {
            get
            {
                return mMdiParent.mProject.mFilter;
            }
        }
        /// <summary>
        /// AllowEscapeKey
        /// </summary>
        public bool AllowEscapeKey
        {
            // Reads and writes the main window's escape-key flag directly; nothing else happens on
            // change.
            get { return mMdiParent.mIsChildviewEscapeKeyAllowed; }
            set { mMdiParent.mIsChildviewEscapeKeyAllowed = value; }
        }
        public int SegmentsCross
        {
            get { return mMdiParent.mProject.defaultValues.mSegmentsCross; }
        }

        /// <summary>
        /// close raltalia
        /// closing everything
        /// </summary>
        public void CloseRaltalia()
        {
            if (mMdiParent == null)
                return;
            // The FormClosing handler is detached first, so the main window's own closing routine
            // does not run when Close is called below. Then auto-save stops and all child windows
            // are closed before the main window closes.
            mMdiParent.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(mMdiParent.MDIParent_new_FormClosing);
            if (mMdiParent.AutoSaver != null)
            {
                mMdiParent.AutoSaver.killTimer();
            }
            mMdiParent.CloseAllChilds(true);
            mMdiParent.Close();
        }
        /// <summary>
        /// stop autoSave
        /// </summary>
        public void KillAutoSaveTimer()
        {
            // Both auto-save timer methods do nothing when there is no auto-saver.
            if (mMdiParent.AutoSaver != null)
                mMdiParent.AutoSaver.killTimer();
        }
        /// <summary>
        /// start autoSave
        /// </summary>
        public void StartAutoSaveTimer()
        {
            if (mMdiParent.AutoSaver != null)
                mMdiParent.AutoSaver.startTimer();
        }
        /// <summary>
        /// CheckTenonParams
        /// </summary>
        /// <param name="Params"></param>
        /// <param name="Wy"></param>
        /// <param name="dQy"></param>
        /// <param name="dL"></param>
        /// <param name="dB"></param>
        /// <param name="dV"></param>
        /// <param name="bCross"></param>
        /// <returns></returns>
        public bool CheckTenonParams(PegAndHoleParamW Params, double Wy, double dQy, double dL, double dB, double dV, bool bCross)
        {
            // Delegates unchanged to the static tenon check of TreeCNCKerfs.
            return TreeCNCKerfs.CheckTenonParams(Params, Wy, dQy, dL, dB, dV, bCross);
        }
        /// <summary>
        /// HighlightTimbers
        /// </summary>
        /// <param name="ids"></param>
        public void HighlightTimbersHandler(List<int> ids)
        {
            // Replaces any current highlight: the boxes are cleared first, then one Hilight box
            // per ID is set with the project border thickness, and the view redraws once at the
            // end. An empty list just clears the highlight.
            mMdiParent.D3DModelCache.ClearBoxes();
            for (int i = 0; i < ids.Count; i++)
            {
                mMdiParent.D3DModelCache.SetBoxElement(eBoxTypes.Hilight, null, ids[i], mMdiParent.mProject.defaultValues.mBorderThickness);
            }
            mMdiParent.view.RefreshBoxes();
        }
#region -- HRB-Plugin --
        /// <summary>
        /// GetNewHRBWall
        /// </summary>
        /// <returns></returns>
        internal VelveRix.IHrbWall.IHrbWall GetNewHRBWall(string name, bool fromXML)
        {
            try
            {
                // Like every HRB method below, this sends the request to the first loaded plugin
                // with a non-null HRB. Once the constructor has shared the manager, that is simply
                // the first non-null slot. Without such a plugin the result is null.
                if (mIpi == null)
                    return null;
                else
                {
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null)
                        {
                            if (mIpi[i].HRB != null)
                            {
                                return mIpi[i].HRB.NewWall(name, fromXML);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        /// <summary>
        /// GetAperture
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="aperID"></param>
        /// <returns></returns>
        internal VelveRix.IHrbWall.IAperture GetAperture(NCTreeStructW tree, int aperID)
        {
            try
            {
                if (mIpi == null)
                    return null;
                else
                {
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null)
                        {
                            if (mIpi[i].HRB != null)
                            {
                                return mIpi[i].HRB.GetAperture(tree, aperID);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        /// <summary>
        /// CreateWall
        /// </summary>
        internal void CreateHRBWall(VelveRix.IHrbWall.IHrbWall wall)
        {
            // HRB.CreateWall only sets the wall's shape description in Raltalia
            // however, HRB also creates and displays the complete wall
            try
            {
                // A null wall or missing plugins end the call silently, and only one plugin ever
                // receives the wall.
                if (wall == null)
                    return;
                if (mIpi == null)
                    return;
                else
                {
                    // The HRB plugin is what defines what a wall is.
                    // therefore we use this plugin to set it in Raltalia
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            mIpi[i].HRB.SetWallIntoRaltalia(wall);
                            return;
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
        /// CreateHRBWall
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="tree"></param>
        /// <param name="parentID"></param>
        /// <param name="axisWall"></param>
        /// <param name="axisStart"></param>
        /// <param name="axisEnd"></param>
        /// <param name="cornerWall1"></param>
        /// <param name="withPartition"></param>
        /// <returns></returns>
        internal int CreateHRBWall(VelveRix.IHrbWall.IHrbWall wall, NCTreeStructW tree, int parentID, BeaverDll.Common.VecXYZ axisWall,
            VecXYZ axisStart, VecXYZ axisEnd, bool cornerWall1, bool withPartition)
        {
            try
            {
                // -1 stands for no wall, no HRB plugin or an exception; otherwise the plugin's
                // result is returned unchanged.
                if (wall == null)
                    return -1;
                if (mIpi == null)
                    return -1;
                else
                {
                    // The HRB plugin is what defines what a wall is.
                    // therefore we use this plugin to set it in Raltalia
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            return mIpi[i].HRB.SetWallIntoRaltalia(wall, tree, parentID, axisWall, axisStart, axisEnd, cornerWall1, withPartition);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        internal void EditPlugSocket(int plugID)
        {
            try
            {
                if (mIpi == null)
                    return;
                else
                {
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            // Starts the plug-socket edit in the HRB plugin. There is no result,
                            // and without such a plugin nothing happens.
                            mIpi[i].HRB.StartEditPlugSocket(plugID);
                            return;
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
        /// CreateHRBWalls
        /// </summary>
        /// <param name="walls"></param>
        /// <param name="tree"></param>
        /// <param name="withCorners"></param>
        /// <param name="withPartition"></param>
        internal void CreateHRBWalls(List<VelveRix.IHrbWall.IHrbWall> walls, NCTreeStructW tree, bool withCorners, bool withPartition)
        {
            // HRB.CreateWalls sets the wall's shape description in Raltalia
            // Walls are created for the segment. Additional corner walls are created if the segment joins another segment.
            // Partition walls are created if the segment includes a partition.
            try
            {
                // A null list is ignored; otherwise the whole list goes to the plugin in one call
                // together with both flags.
                if (walls == null)
                    return;
                if (mIpi == null)
                    return;
                else
                {
                    // The HRB plugin is what defines what a wall is.
                    // therefore we use this plugin to set it in Raltalia
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            mIpi[i].HRB.SetWallsIntoRaltalia(walls, tree, withCorners, withPartition);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return;
        }
        /// <summary>
        /// CreateHRBPartition
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="tree"></param>
        /// <param name="wallID"></param>
        /// <param name="halfLog"></param>
        internal void CreateHRBPartition(VelveRix.IHrbWall.IHrbWall wall, NCTreeStructW tree, int wallID, bool halfLog)
        {
            try
            {
                if (wall == null)
                    return;
                if (mIpi == null)
                    return;
                else
                {
                    // The HRB plugin is what defines what a wall is.
                    // therefore we use this plugin to set it in Raltalia
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            // The plugin method takes the tree and wall ID before the wall, a
                            // different order from this method's parameters.
                            mIpi[i].HRB.CreatePartitionForWall(tree, wallID, wall, halfLog);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return;
        }
        /// <summary>
        /// CallWallDefinitionDlg
        /// </summary>
        /// <returns></returns>
        internal VelveRix.IHrbWall.IHrbWall CallWallDefinitionDlg()
        {
            try
            {
                if (mIpi == null)
                    return null;
                else
                {
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            // Returns whatever the plugin's dialog returns, or null when there is
                            // no HRB plugin or an exception occurs.
                            return mIpi[i].HRB.CallWallDefinitionDlg();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        /// <summary>
        /// TrimHrbWall
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="wallID"></param>
        /// <param name="cutPlane"></param>
        /// <param name="interPt"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        internal NCTreeStructW TrimHrbWall(NCTreeStructW tree, int wallID, EqPlane cutPlane, VecXYZ interPt, double distance)
        {
            try
            {
                if (mIpi == null)
                    return null;
                else
                {
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            // The result comes back as a tree; null covers both a missing plugin
                            // and a failure.
                            return mIpi[i].HRB.TrimHrbWall(tree, wallID, cutPlane, interPt, distance);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        /// <summary>
        /// InitCmdEditWallDefinitionFromWall
        /// </summary>
        /// <param name="pickedWalls"></param>
        internal void InitCmdEditWallDefinitionFromWall(List<int> pickedWalls)
        {
            try
            {
                if (mIpi == null)
                    return;
                else
                {
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            mIpi[i].HRB.InitCmdEditWallDefinitionFromWall(pickedWalls);
                            return;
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
        /// AdjustWallToRoof
        /// </summary>
        internal void AdjustWallToRoof(PolygonArrayW groundPolys, List<KeyValue<PolygonW, List<PolygonW>>> surPolys,
            int wallID, NCTreeStructW tree, int cntRaehm, double borderAbove, double roofDisplace,
            bool toRoof, bool withoutRoof)
        {
            try
            {
                if (mIpi == null)
                    return;
                else
                {
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            // All parameters pass through unchanged; the host adds no checks of
                            // its own.
                            mIpi[i].HRB.AdjustWallToRoof(groundPolys, surPolys, wallID, tree,
                                cntRaehm, borderAbove, roofDisplace,
                                toRoof, withoutRoof);
                            return;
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
        /// AdjustWallToDormer
        /// </summary>
        /// <param name="roofId"></param>
        /// <param name="wallID"></param>
        /// <param name="tree"></param>
        internal void AdjustWallToDormer(int roofId, int wallID, NCTreeStructW tree,
            bool cutOnParentRoof, bool cutToDormer)
        {
            try
            {
                if (mIpi == null)
                    return;
                else
                {
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            mIpi[i].HRB.AdjustWallToDormer(roofId, wallID, tree,
                                cutOnParentRoof, cutToDormer);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal void ConvertWalls()
        {
            try
            {
                if (mIpi == null)
                    return;
                else
                {
                    for (int i = 0; i < mIpi.Length; i++)
                    {
                        if (mIpi[i] != null && mIpi[i].HRB != null)
                        {
                            // Forwards without arguments to the first HRB plugin.
                            mIpi[i].HRB.ConvertWalls();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public bool CutHalfAngle(NCTreeStructW tree, int id1, int id2)
        {
            try
            {
                // The two IDs are packed into a longArrayW for TreeCNC.CutHalfAngles, with null as
                // the third argument; an exception gives false.
                longArrayW edges = new longArrayW();
                edges.Add(id1);
                edges.Add(id2);
                return TreeCNC.CutHalfAngles(tree, edges, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        public bool CreateObject3D(string name, string matDef, List<List<VecXYZ>> facePoints, Matrix43W matrix)
        {
            // Builds an indexed mesh from the face polygons and creates a logical group node named
            // after name under the current build section. Into it goes one face object with a gray
            // material based on the standard material, after which its display objects are
            // created.
            try
            {
                Object3D obj = new Object3D();
                obj.mName = name;
                foreach (var facePts in facePoints)
                {
                    Face faceCollection = new Face();
                    foreach (var pt in facePts)
                    {
                        // Coordinates are rounded to 10 decimals before the matrix is applied, so
                        // inputs that differ only beyond that place become identical and are
                        // merged by the exact comparison below.
                        XYZW p = matrix.MultPoint(Math.Round(pt.X, 10), Math.Round(pt.Y, 10), Math.Round(pt.Z, 10));

                        // Each point is appended and the list is then scanned: the first equal
                        // entry gives the index, and a later equal entry, which can only be the
                        // point just added, is removed. For a face A, B, A the points become [A,
                        // B] and the face becomes [0, 1, 0].
                        obj.mPoints.Add(p);
                        //Make sure there are no duplicate points
                        int ptIdx = -1;
                        for (int i = 0; i < obj.mPoints.Count; i++)
                        {
                            var curP = obj.mPoints[i];
                            if (curP.GetX() == p.GetX() && curP.GetY() == p.GetY() && curP.GetZ() == p.GetZ())
                            {
                                if (ptIdx == -1)
                                {
                                    ptIdx = i;
                                }
                                else
                                {
                                    //Remove duplicate
                                    obj.mPoints.RemoveAt(i);
                                    --i;
                                }
                            }
                        }
                        faceCollection.m_Pts.Add(ptIdx);
                    }
                    obj.mFaces.Add(new Face(faceCollection.m_Pts));
                }

				// The build section is made current before the logical client is created, and the
				// new client is made current before its machine number 20001 is set.
				int sectionNodeId = mMdiParent.project.CurrentBuildSectionID;
				mMdiParent.NcTree.NODE_SetAsCurrent(sectionNodeId);
				int cur = mMdiParent.NcTree.NODE_CreateLogicalClient(name);
				mMdiParent.NcTree.NODE_SetAsCurrent(cur);
				mMdiParent.NcTree.NODE_SetMachineNumber(20001);

				// Determine polygon points
				List<int> globalIndices = new List<int>();
                // globalIndices collects the distinct point indices of all faces. Here it only
                // detects an object with no points, which returns false after the group node has
                // already been created.
                foreach (var face in obj.mFaces)
                {
                    for (int i = 0; i < face.m_Pts.Count; ++i)
                    {
                        if (!globalIndices.Contains(face.m_Pts[i]))
                        {
                            globalIndices.Add(face.m_Pts[i]);
                        }
                    }
                }
                globalIndices.Sort();

                if (globalIndices == null || globalIndices.Count == 0)
                {
                    return false;
                }

                mMdiParent.NcTree.NODE_SetAsCurrent(cur);

                // The face object uses type 11002, the deduplicated points, the faces and a new
                // Matrix43W, because the input matrix has already been applied to every point.
                int id = mMdiParent.NcTree.NODE_CreateFaceObj(obj.mName, 11002, obj.mPoints, null, obj.mFaces, new Matrix43W());
                if (mMdiParent.NcTree.NODE_SetAsCurrent(id))
                {
                    Color col = System.Drawing.Color.Gray;
                    SolidObjMaterialW mat = new SolidObjMaterialW();
                    // The material starts from the standard material "NHI"/"Standard" when it
                    // exists, otherwise from a blank one. It is named after its color, so gray
                    // (128, 128, 128) gives "RGB_128_128_128".
                    mat = mMdiParent.NcTree.StandardMaterialCreateFrom("NHI", "Standard");
                    if (mat == null)
                        mat = new SolidObjMaterialW();
                    mat.MatName = "RGB_" + col.R + "_" + col.G + "_" + col.B;
                    mat.lIsTextured = 0;
                    mat.SetColor(col.R, col.G, col.B);

                    if (mat != null)
                        mMdiParent.NcTree.NODE_SetMaterial(mat);

                    // matDef is stored as the node's Material attribute, separately from the
                    // material object set above.
                    mMdiParent.NcTree.NODE_AttribSet("Material", matDef, true);
                    mMdiParent.view.CreateBoughObjects87(id);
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
        /// Differs from the first overload in three ways: there is no rounding before the
        /// transform, the caller chooses the color and the group, and the mesh is re-tessellated
        /// after creation.
        /// </summary>
        public bool CreateObject3D(string name, string matDef, List<List<VecXYZ>> facePoints, Matrix43W matrix, int argbColor, ref int groupID)
        {
            try
            {
                Object3D obj = new Object3D();
                obj.mName = name;

                foreach (var facePts in facePoints)
                {
                    Face faceCollection = new Face();
                    foreach(var pt in facePts)
                    {
                        XYZW p = matrix.MultPoint(pt.X, pt.Y, pt.Z);
                        obj.mPoints.Add(p);
                        //Make sure there are no duplicate points
                        int ptIdx = -1;
                        for(int i = 0; i < obj.mPoints.Count; i++)
                        {
                            var curP = obj.mPoints[i];
                            if (curP.GetX() == p.GetX() && curP.GetY() == p.GetY() && curP.GetZ() == p.GetZ())
                            {
                                if (ptIdx == -1)
                                {
                                    ptIdx = i;
                                }
                                else
                                {
                                    //Remove duplicate
                                    obj.mPoints.RemoveAt(i);
                                    --i;
                                }
                            }
                        }
                        faceCollection.m_Pts.Add(ptIdx);
                    }
                    obj.mFaces.Add(new Face(faceCollection.m_Pts));
                }

                int sectionNodeId = mMdiParent.project.CurrentBuildSectionID;
                mMdiParent.NcTree.NODE_SetAsCurrent(sectionNodeId);


				//Check if groupID has been defined, and fetch that node, create this node if groupID == -1
				if (groupID != -1)
				{
					// A groupID of -1 requests a new group, and an ID that cannot be made current
					// also leads to a new group under the build section. Either way the new ID is
					// written back through the ref parameter, so a caller that passes the same
					// variable to later calls puts all those objects into one group.
					if (!mMdiParent.NcTree.NODE_SetAsCurrent(groupID))
					{
						mMdiParent.NcTree.NODE_SetAsCurrent(sectionNodeId);
						groupID = mMdiParent.NcTree.NODE_CreateLogicalClient(name);
						mMdiParent.NcTree.NODE_SetAsCurrent(groupID);
						mMdiParent.NcTree.NODE_SetMachineNumber(20001);
					}
				}
				else
				{
					groupID = mMdiParent.NcTree.NODE_CreateLogicalClient(name);
					mMdiParent.NcTree.NODE_SetAsCurrent(groupID);
					mMdiParent.NcTree.NODE_SetMachineNumber(20001);
				}

				// Determine polygon points
				List<int> globalIndices = new List<int>();
                foreach (var face in obj.mFaces)
                {
                    for (int i = 0; i < face.m_Pts.Count; ++i)
                    {
                        if (!globalIndices.Contains(face.m_Pts[i]))
                        {
                            globalIndices.Add(face.m_Pts[i]);
                        }
                    }
                }
                globalIndices.Sort();

                if (globalIndices == null || globalIndices.Count == 0)
                {
                    return false;
                }

                mMdiParent.NcTree.NODE_SetAsCurrent(groupID);
                
                int id = mMdiParent.NcTree.NODE_CreateFaceObj(obj.mName, 11002, 
                    obj.mPoints, null, obj.mFaces, new Matrix43W());

                if (mMdiParent.NcTree.NODE_SetAsCurrent(id))
                {
                    // The color comes from an ARGB int, for example unchecked((int)0xFF808080)
                    // gives 128, 128, 128. It is applied with TreeCNC.SetComponentColor instead of
                    // a named material.
                    Color col = Color.FromArgb(argbColor);
                    TreeCNC.SetComponentColor(mMdiParent.NcTree, id, col, 1);

					mMdiParent.view.CreateBoughObjects87(id);
                }

                // This post-processing has its own try, so a failure here is logged and the method
                // still returns true.
                try
                {
                    // The display object just created is looked up by its tree ID. The Get43 value
                    // of the group node's matrix is then added to every point's Z before the
                    // points are matched against the tessellated vertices.
                    var createObj = mMdiParent.D3DModelCache.objCollection.FindAboutTreeID(id);
                    var offset = mMdiParent.NcTree.NODE_GetMatrix(groupID).Get43();
                    //Fix Z offset
                    foreach(var pt in obj.mPoints)
                    {
                        pt.SetZ(pt.GetZ() + offset);
                    }

                    //Tesselate object and update tessellation structure
                    mMdiParent.NcTree.NODE_SetAsCurrent(createObj.mTreeID);
                    // The node's faces are cleared and rebuilt from the tessellation, after
                    // SetRoundEdges(0.866) on the display object. Each triangle becomes a Face
                    // with three point indices and the three neighbor-edge values f12, f23 and
                    // f31.
                    mMdiParent.NcTree.NODE_ClearFaceObjFaces(createObj.mTreeID);
                    (createObj as SolidTesselObj).SetRoundEdges(0.866);
                    foreach (var surface in createObj.mSurfaces)
                    {
                        for (int idx = 0; idx < surface.mCntTriangles; ++idx)
                        {
                            var t = surface.mArray[idx];
                            Face mf = new Face();
                            //scaling by 100 then back by 0.01, because tessellation scaled by 100
                            mf.m_Pts.Add(GetPointIdx(obj.mPoints, t.v1 * 100));
                            // GetPointIdx gives -1 when no point lies within 0.0001 of the scaled
                            // vertex, and that -1 is added to the face as it is.
                            mf.m_Pts.Add(GetPointIdx(obj.mPoints, t.v2 * 100));
                            mf.m_Pts.Add(GetPointIdx(obj.mPoints, t.v3 * 100));

                            mf.m_NeighborEdges.Add(t.f12);
                            mf.m_NeighborEdges.Add(t.f23);
                            mf.m_NeighborEdges.Add(t.f31);

                            mMdiParent.NcTree.NODE_AddFaceObjFace(createObj.mTreeID, mf);
                        }
                    }

                    // Display objects are created a second time for the same node, now from the
                    // replaced faces.
                    mMdiParent.view.CreateBoughObjects87(id);
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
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
        /// Linear search that returns the index of the first point closer than 0.0001 to p, or -1
        /// when there is none.
        /// </summary>
        int GetPointIdx(List<XYZW> pts, VecXYZ p)
        {
            int idx = 0;
            foreach(var pt in pts)
            {
                if(p.GetDistanceTo(pt) < 0.0001)
                {
                    return idx;
                }
                ++idx;
            }
            return -1;
        }

        /// <summary>
        /// Creates one logical group node for all objects, then one face object per entry of faces,
        /// colored with the entry of colors at the same position. colors needs at least as many
        /// entries as faces; otherwise the index exception is logged and false returned, and the
        /// objects created before stay in the tree.
        /// </summary>
        public bool CreateObjects3D(string name, string matDef, List<List<List<VecXYZ>>> faces, Matrix43W matrix, List<int> colors)
        {
            try
            {
                int sectionNodeId = mMdiParent.project.CurrentBuildSectionID;
                mMdiParent.NcTree.NODE_SetAsCurrent(sectionNodeId);
                int groupnode = mMdiParent.NcTree.NODE_CreateLogicalClient(name);
                mMdiParent.NcTree.NODE_SetAsCurrent(groupnode);
                mMdiParent.NcTree.NODE_SetMachineNumber(20001);
                int colorindex = 0;
                foreach (var face in faces)
                {
                    Object3D obj = new Object3D();
                    obj.mName = name;

                    foreach (var facePts in face)
                    {
                        Face faceCollection = new Face();
                        foreach (var pt in facePts)
                        {
                            // Same rounding and deduplication as in CreateObject3D, but per
                            // object, so point indices restart at 0 for every entry.
                            XYZW p = matrix.MultPoint(Math.Round(pt.X, 10), Math.Round(pt.Y, 10), Math.Round(pt.Z, 10));
                            obj.mPoints.Add(p);
                            //Make sure there are no duplicate points
                            int ptIdx = -1;
                            for (int i = 0; i < obj.mPoints.Count; i++)
                            {
                                var curP = obj.mPoints[i];
                                if (curP.GetX() == p.GetX() && curP.GetY() == p.GetY() && curP.GetZ() == p.GetZ())
                                {
                                    if (ptIdx == -1)
                                    {
                                        ptIdx = i;
                                    }
                                    else
                                    {
                                        //Remove duplicate
                                        obj.mPoints.RemoveAt(i);
                                        --i;
                                    }
                                }
                            }
                            faceCollection.m_Pts.Add(ptIdx);
                        }
                        obj.mFaces.Add(new Face(faceCollection.m_Pts));
                    }

                    // Determine polygon points
                    mMdiParent.NcTree.NODE_SetAsCurrent(groupnode);
                    List<int> globalIndices = new List<int>();
                    foreach (var f in obj.mFaces)
                    {
                        for (int i = 0; i < f.m_Pts.Count; ++i)
                        {
                            if (!globalIndices.Contains(f.m_Pts[i]))
                            {
                                globalIndices.Add(f.m_Pts[i]);
                            }
                        }
                    }
                    globalIndices.Sort();

                    // An object without points ends the whole call with false; objects created
                    // before it stay in the tree.
                    if (globalIndices == null || globalIndices.Count == 0)
                    {
                        return false;
                    }

                    mMdiParent.NcTree.NODE_SetAsCurrent(groupnode);

                    int id = mMdiParent.NcTree.NODE_CreateFaceObj(obj.mName, 11002, obj.mPoints, null, obj.mFaces, new Matrix43W());
                    if (mMdiParent.NcTree.NODE_SetAsCurrent(id))
                    {
                        Color col = Color.FromArgb(colors[colorindex]);
                        SolidObjMaterialW mat = new SolidObjMaterialW();
                        mat = mMdiParent.NcTree.StandardMaterialCreateFrom("NHI", "Standard");
                        if (mat == null)
                            mat = new SolidObjMaterialW();
                        // Both a material named after the color and TreeCNC.SetComponentColor are
                        // applied to each node.
                        mat.MatName = "RGB_" + col.R + "_" + col.G + "_" + col.B;
                        mat.lIsTextured = 0;
                        mat.SetColor(col.R, col.G, col.B);

                        if (mat != null)
                            mMdiParent.NcTree.NODE_SetMaterial(mat);
                        TreeCNC.SetComponentColor(mMdiParent.NcTree, id, col, 1);
                        mMdiParent.view.CreateBoughObjects87(id);
                    }
                    // colorindex advances even when the face object could not be made current, so
                    // the colors stay aligned with the faces.
                    ++colorindex;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
		public void SetComponentColor(int id, int argbColor)
		{
			// Converts the ARGB int and colors tree node id with the same trailing argument 1 that
			// CreateObject3D uses.
			Color col = Color.FromArgb(argbColor);
			TreeCNC.SetComponentColor(mMdiParent.NcTree, id, col, 1);
		}
#endregion -- HRB-Plugin --
    }

}
