/*
 * Sets up the dialog that creates or edits a door in a wall. The fields hold the dialog's state:
 * door objects, placement flags, the wall ID and the macro folder path. Two constructors each
 * store the wall ID and a project tree, build the designer controls, set which standard buttons
 * are visible and then call ControlsToEnable. Both stop early when the base form has no plugin.
 * Dispose releases the designer's components before the base form's own cleanup.
 */
using BeaverDll;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using SeldeNia.HrbWalls;
using VelveRix;
using MCppLink;
using System;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Apertures
{
    public partial class CreateDoorDlg : HrbBaseForm
    {
        private SeldeNia.HrbWalls.Door mDoor = null;
        private SeldeNia.HrbWalls.Door mDoorToChange = null;
        private SeldeNia.HrbWalls.Door mLastDoor = null;
        public bool mIsOnLoad = true; 
        public bool mFront = true;
        public bool mMiddle = false;
        public bool mStartA = true;
        public int mWallID = -1;
        private LogcabinApertureParam[] mLogParams = null;
        private DevComponents.DotNetBar.ButtonX mClickedBtn = null;
        private NCTreeStructW mProjectTree = null;
        private VecXYZ mPPos = null;
        private VecXYZ mPWidthHeight = null;
        private StandardDoor mStandardDoor = new StandardDoor();
        private HrbStrings mHrbStrings = new HrbStrings();
        private bool mFillStandard = false;
        private bool mChangeDoorInWall = false;
        private double mMakroParaWy = 0;
        private double mMakroParaLx = 0;
        /// <summary>
        /// This initial value lasts only if a constructor returns early; otherwise it is replaced
        /// with a path built from Globals.mProgramPath.
        /// </summary>
        string dPath = Application.StartupPath + @"\..\Makro\";
        private bool NodeFound = false;
        private bool mComeFromCheckedChanged = false;
        private bool isChanged = false;
        private bool mIsEdit = false;

        #region ctor

        internal CreateDoorDlg(Plugin parentPlug, int wallID, bool isEdit)
            : base(parentPlug)
        {
            // Without a plugin the constructor ends here, so InitializeComponent and
            // ControlsToEnable never run and mWallID stays -1.
            if (mPlugInHRB == null) return;
            mWallID = wallID;
            mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            mIsEdit = isEdit;
            // The button visibility settings and ControlsToEnable come after this call, once the
            // designer controls exist.
            InitializeComponent();
            dPath = Globals.mProgramPath + @"..\Makro\";
            buttonStandardVisible = true;
            buttonFromStandardVisible = false;

            ControlsToEnable(); 
        }

        /// <summary>
        /// Takes the project tree and the position and size from the caller rather than the plugin;
        /// mIsEdit is never set here, so it stays false.
        /// </summary>
        public CreateDoorDlg(Boolean IsCalledFromNemetschek,
            Plugin parentPlug,
            NCTreeStructW NemeTree, int wallID, VecXYZ Pos, VecXYZ WidthHeight)
            : base(IsCalledFromNemetschek, parentPlug)
        {
            if (mPlugInHRB == null) return;
            mWallID = wallID;
            mProjectTree = NemeTree;
            mPPos = Pos;
            mPWidthHeight = WidthHeight;
            InitializeComponent();
            dPath = Globals.mProgramPath + @"..\Makro\";
            buttonStandardVisible = true;
            buttonFromStandardVisible = false;

            ControlsToEnable();
        }

        #endregion ctor

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the component container is released here, and only when disposing is true;
                // the base cleanup below runs in both cases.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Component Designer generated code
    }
}
