// Alert: File Encoding is UTF8 without signature
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Beaver;
using Beaver.Commands.Roofs.Dormers;
using Beaver.Common;
using BeaverDll.Common;

using DoubleEdit;
using MCppLink;

namespace Beaver.Forms.Roof.Dormers
{
    public partial class DormerDlg : DormersBaseDlg
    {
        /// <summary>
        /// Labels paired with DoubleBox numeric inputs for the spacing and size values on the
        /// various dormer tabs. Each DoubleBox takes its length or angle unit and decimal settings
        /// from the unit fields further down.
        /// </summary>
        private System.Windows.Forms.Label label_CircaCentreDistance;
        private DoubleEdit.DoubleBox dbCircaCentreDistance;
        private DoubleEdit.DoubleBox dbPenthouseRafterCentre;
        private System.Windows.Forms.Label labelPenthouseRafterCentre;
        private DoubleEdit.DoubleBox dbHipRafterCentre;
        private System.Windows.Forms.Label labelHipRafterDistance;
        private DoubleEdit.DoubleBox dbArcEavesHeight;
        private System.Windows.Forms.Label labelArcEavesHeight;
        private DoubleEdit.DoubleBox dbArcEavesOverhang;
        private System.Windows.Forms.Label labelArcEavesOverhang;
        private DoubleEdit.DoubleBox dbArcPrick;
        private System.Windows.Forms.Label labelArcPrick;
        private DoubleEdit.DoubleBox dbPenthouseRidgeWidth;
        private System.Windows.Forms.Label labelPenthouseRidgeWidth;
        /// <summary>
        /// Sketch control declared alongside the eaves inputs; it is a field of this form like the
        /// other controls.
        /// </summary>
        private beaverSketch.SketchCrtl sketchCrtlEavesPoint;
        private System.Windows.Forms.Label labelParaEavesHeight;
        private System.Windows.Forms.Label labelParaEavesOverhang;
        private System.Windows.Forms.Label labelParaStick;
        /// <summary>
        /// The trapezoid wing pitch and rafter fields, plus the bat wing fields below, are
        /// protected rather than private, so classes derived from DormerDlg can read and change
        /// these controls directly.
        /// </summary>
        protected DoubleEdit.DoubleBox dbTrapezoidWingsPitch;
        private System.Windows.Forms.Label labelTrapezoidWingsPitch;
        protected DoubleEdit.DoubleBox dbTrapezoidWingsRafterWidth;
        protected System.Windows.Forms.Label labelTrapezoidRafterWidth;
        protected DoubleEdit.DoubleBox dbTrapezoidWingsRafterHeight;
        protected System.Windows.Forms.Label labelTrapezoidWingsRafterHeight;
        protected DoubleEdit.DoubleBox dbTrapezoidWingsRafterDistance;
        protected System.Windows.Forms.Label labelTrapezoidWingsRafterDistance;
        private DoubleEdit.DoubleBox dbExSidesRafterDistance;
        private System.Windows.Forms.Label labelExSidesRafterDistance;
        private DoubleEdit.DoubleBox dbExSidesPitchRight;
        private System.Windows.Forms.Label labelExSidesPitchRight;
        private DoubleEdit.DoubleBox dbExSidesPitchLeft;
        private System.Windows.Forms.Label labelExSidesPitchLeft;
        protected DoubleEdit.DoubleBox dbBatWingWidth;
        private System.Windows.Forms.Label labelBatWingWidth;
        private DoubleEdit.DoubleBox dbPostWidth;
        private System.Windows.Forms.Label lbPostWidth;
        private DoubleEdit.DoubleBox dbPostHeight;
        private System.Windows.Forms.Label lbPostHeight;
        private DoubleEdit.DoubleBox dbPostZeroLevel;
        private System.Windows.Forms.Label lbPostAddDiff;
        private System.Windows.Forms.Label lParapedHeight;
        private DoubleEdit.DoubleBox dbParapedWidth;
        private System.Windows.Forms.Label lbParapedWidth;
        private DoubleEdit.DoubleBox dbParapedSideAddition;
        private System.Windows.Forms.Label lbParapedSideAddition;
        /// <summary>
        /// Plain WinForms radio buttons and a button kept next to the lintel, parapet and trimmer
        /// inputs. The numbered labels label2 to label5 caption the trimmer boxes that follow them.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonLintelAbout;
        private System.Windows.Forms.RadioButton radioButtonBetween;
        private System.Windows.Forms.Button buttonShowExplorer;
        private DoubleEdit.DoubleBox dbParapedThickness;
        private DoubleEdit.DoubleBox dbTrimmerHeight;
        private System.Windows.Forms.Label label2;
        private DoubleEdit.DoubleBox dbTrimmerWidth;
        private System.Windows.Forms.Label label3;
        private DoubleEdit.DoubleBox dbTrimmerSideAddition;
        private System.Windows.Forms.Label label4;
        private DoubleEdit.DoubleBox dbTrimmerGroundMeasure;
        private System.Windows.Forms.Label label5;
        private DoubleEdit.DoubleBox dbExSidesRafterHeight;
        protected System.Windows.Forms.Label labelExSidesRafterHeight;
        private DoubleEdit.DoubleBox dbExSidesRafterWidth;
        protected System.Windows.Forms.Label labelExSidesRafterWidth;
        private DoubleEdit.DoubleBox dbExSidesRafterBackCut;
        private System.Windows.Forms.Label labelExSidesRafterBackCut;
        private DoubleEdit.DoubleBox dbExSidesBoringDia;
        protected System.Windows.Forms.Label lbExSidesBoringDia;
        protected DoubleEdit.DoubleBox dbBatWingsSeg;
        private System.Windows.Forms.Label lbBatWingsSeg;
        /// <summary>
        /// Each TabControlPanel is paired with the TabItem declared right after it, giving one tab
        /// page per group of dormer settings: verge, penthouse, triangle sides, post support, bat
        /// wings, arc, hip, attached, lintel/parapet and trapezoid wings.
        /// </summary>
        private DevComponents.DotNetBar.TabControlPanel tabControlVerge;
        private DevComponents.DotNetBar.TabItem tabVerge;
        private DevComponents.DotNetBar.TabControlPanel tabControlPenthouse;
        private DevComponents.DotNetBar.TabItem tabPenthouse;
        private DevComponents.DotNetBar.TabControlPanel tabControlTriangleSides;
        private DevComponents.DotNetBar.TabItem tabTriangleSides;
        private DevComponents.DotNetBar.TabControlPanel tabControlPostSupport;
        private DevComponents.DotNetBar.TabItem tabPostSupport;
        private DevComponents.DotNetBar.TabControlPanel tabControlBatWings;
        private DevComponents.DotNetBar.TabItem tabBatWings;
        private DevComponents.DotNetBar.TabControlPanel tabControlArc;
        private DevComponents.DotNetBar.TabItem tabArc;
        private DevComponents.DotNetBar.TabControlPanel tabControlHip;
        private DevComponents.DotNetBar.TabItem tabHip;
        private DevComponents.DotNetBar.TabControlPanel tabControlAttached;
        private DevComponents.DotNetBar.TabItem tabAttached;
        private DevComponents.DotNetBar.TabControlPanel tabControlLintelParaped;
        private DevComponents.DotNetBar.TabItem tabLintelParaped;
        private DevComponents.DotNetBar.TabControlPanel tabControlTrapezoidWings;
        private DevComponents.DotNetBar.TabItem tabTrapezoidWings;
        /// <summary>
        /// GroupPanel containers with CheckBoxX toggles and ButtonX buttons that sit on the tab
        /// pages. The buttons named after valley boards, valley rafters and hip rafters belong to
        /// the tab whose name they carry.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxPenthouseRafterCreate;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbShedTakeFromMain;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxPenthouse;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbPenthouseCreateDiffWidth;
        private DevComponents.DotNetBar.ButtonX button_Penthouse;
        private DevComponents.DotNetBar.ButtonX buVergeRight;
        private DevComponents.DotNetBar.ButtonX buVergeLeft;
        private DevComponents.DotNetBar.ButtonX buVerge;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxTrapezoidWingsRafter;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTWingsPlaceLower;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTrapezoidRafterSetParapet;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateTrapezoidWingsRafter;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxTrapezoidWings;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTrapezoidWingsSupporting;
        private DevComponents.DotNetBar.Controls.CheckBoxX cb_TrapeziodWings_ValleyBoard;
        private DevComponents.DotNetBar.ButtonX button_TrapeziodWings_ValleyBoard;
        private DevComponents.DotNetBar.ButtonX button_TrapeziodWings_ValleyRafter;
        private DevComponents.DotNetBar.Controls.GroupPanel gbLintel;
        private DevComponents.DotNetBar.Controls.GroupPanel gbParaped;
        private DevComponents.DotNetBar.Controls.GroupPanel gbLintelTyp;
        /// <summary>
        /// Despite their radioButton prefix, these lintel, parapet and post choices are CheckBoxX
        /// controls, not System.Windows.Forms.RadioButton. Any either-or behaviour between them is
        /// not enforced by their field type.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonLintelOverInfPurlin;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonLintelBetweenInfPurlin;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonLintelUnderInfPurlin;
        private DoubleEdit.DoubleBox dbLintelSideAddition;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbLintelCreate;
        private System.Windows.Forms.Label lbLintelSideAddition;
        private System.Windows.Forms.Label lbLintelWidth;
        private DoubleEdit.DoubleBox dbLintelWidth;
        private System.Windows.Forms.Label lbLintelHeight;
        private DoubleEdit.DoubleBox dbLintelCutPurlin;
        private DoubleEdit.DoubleBox dbLintelHeight;
        private System.Windows.Forms.Label lbLintelCutPurlin;
        private DevComponents.DotNetBar.Controls.GroupPanel gbParapedTyp;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbParepedEssayRoofCut;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbParapedCreate;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonParapedWholeWidth;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonParapedBetweenPost;
        private DevComponents.DotNetBar.ButtonX button_Attached_VALLEY_BOARD;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxRafter;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxPlank;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_CreateRafter;
        private DevComponents.DotNetBar.ButtonX button_Attached_Valleybeam;
        private DevComponents.DotNetBar.ButtonX button_Attached;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxRafterHip;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxHipRafterCreate;
        private DevComponents.DotNetBar.ButtonX button_Attached_HipRafter;
        private DevComponents.DotNetBar.ButtonX button_Hip;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxArc;
        private DevComponents.DotNetBar.Controls.GroupPanel gbBatWings;
        private DevComponents.DotNetBar.Controls.GroupPanel gbBatWingsSeg;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbBatWingsSupporting;
        private DevComponents.DotNetBar.Controls.GroupPanel gbPost;
        private DevComponents.DotNetBar.Controls.GroupPanel gbPostUnderside;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonPostSupportPlank;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonPostRafter;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonPostParaped;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonPostZeroLevel;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbPostCreate;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbPostMiddelPostCreate;
        private DevComponents.DotNetBar.Controls.GroupPanel gbTrimmer;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTrimmerCreate;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox2;
        private DevComponents.DotNetBar.Controls.GroupPanel gbExSides;
        private DevComponents.DotNetBar.ButtonX buExSidesBattensRight;
        private DevComponents.DotNetBar.ButtonX buExSidesBattensLeft;
        private DevComponents.DotNetBar.Controls.GroupPanel gbExSidesRafter;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbExSidesRafterCreate;
        private DevComponents.DotNetBar.Controls.GroupPanel gbExSidesRidgeLap;
        private DevComponents.DotNetBar.Controls.GroupPanel gbExSidesRidgeLapSide;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbExSidesRideLapSideRight;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbExSidesRideLapSideLeft;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbExSidesRafterLap;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbExSidesBoring;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbExSidesCreateValleyBeam;
        private DevComponents.DotNetBar.ButtonX button_ExSides_ValleyRafter;
        private DevComponents.DotNetBar.ButtonX button_ExSides_ValleyBoard;

        /// <summary>
        /// Controls for timber work, arcs, boards, wall sill, ridge purlin and roof sill. The
        /// generic label names (label1, label6 to label19) only caption the DoubleBox next to them.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel grpTimberWork;
        private System.Windows.Forms.Label label1;
        private DoubleEdit.DoubleBox dbWidthArch;
        private DoubleEdit.DoubleBox dbDistArch_ca;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private DoubleEdit.DoubleBox dbHeightArch;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateArcs;
        private DoubleEdit.DoubleBox dbDistArch;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Designer-owned container; Dispose releases it together with the components registered in
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Plain numeric field with no initializer, so it starts at 0.0.
        /// </summary>
        private double mdValue;
        /// <summary>
        /// Angle unit code copied from the project defaults or from DoubleBox.mAngleUnit by the
        /// constructors. It has no initializer, so it stays 0 when the protected constructor is
        /// used or mMdiParent is null.
        /// </summary>
        private int mAngleUnitIn;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateBoards;
        private DoubleEdit.DoubleBox dbThickBoard;
        private DevComponents.DotNetBar.Controls.GroupPanel gbWallSill;
        private DoubleEdit.DoubleBox dbSillHeight;
        private DoubleEdit.DoubleBox dbSillWidth;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSillCreate;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSillBetween;
        private DoubleEdit.DoubleBox dbSillOffset;
        private System.Windows.Forms.Label label11;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbTrimInfPurlins;
        private DevComponents.DotNetBar.Controls.GroupPanel grpRidgePurlin;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateRidgePurlin;
        protected System.Windows.Forms.Label label12;
        private DoubleEdit.DoubleBox dbWidthRP;
        protected System.Windows.Forms.Label label14;
        protected System.Windows.Forms.Label label13;
        private DoubleEdit.DoubleBox dbUpWoodP;
        private DoubleEdit.DoubleBox dbHeightRP;
        protected System.Windows.Forms.Label label15;
        private DoubleEdit.DoubleBox dbUpWoodV;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbUpWoodV;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbUpWoodP;
        private DevComponents.DotNetBar.Controls.GroupPanel grpRoofSill;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbRoofSillCreate;
        private DoubleEdit.DoubleBox dbRSillOffset;
        private DoubleEdit.DoubleBox dbRSillHeight;
        private DoubleEdit.DoubleBox dbRSillWidth;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbRoofSillValleyCut;
        private System.Windows.Forms.Label label19;
        private DoubleEdit.DoubleBox dbParapetCutDistBot;
        private int mLengthUnitIn = 1;  // 0=mm, 1=cm, 2=mtr  
        /// <summary>
        /// Decimal places for angles and lengths. These initial values (1 and 2) are what the
        /// dialog keeps whenever a constructor does not overwrite them, as in the protected
        /// parameterless constructor.
        /// </summary>
        private int mAngleDecimalIn = 1;
        private int mDecimalsIn = 2;

        #region Constructors
        /// <summary>
        /// Builds the controls only. It sets no mode flags, no dormer type and no IDs, so unit
        /// fields keep their initial values: centimetres, 2 length decimals, 1 angle decimal and
        /// angle unit 0.
        /// </summary>
        protected DormerDlg()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Adjustment mode: mIsAdjustment is true and mIsModify is false. A roof style is created
        /// for adjustment, and the dormer's surface, section and reference matrix are looked up
        /// from it.
        /// </summary>
        internal DormerDlg(MDIParent parent, ChildViewBase ChildView, eDormerTypes Typ) : base(parent, ChildView)
        {
            InitializeComponent();
            mIsAdjustment = true;
            mIsModify = false;
            mDormerTyp = Typ;
            // CreateRoofStyleForAdjustment receives mRoofBase by ref, so it may replace mRoofBase.
            // The returned tree becomes mTree, which every later lookup in this constructor reads
            // from.
            mTree = Beaver.Common.Roof.Dormer.Dormers.CreateRoofStyleForAdjustment(mMdiParent, ref mRoofBase);
            // Collects the node IDs that the tree returns for the code 80400 starting from node 0.
            // Only the first of them is used below.
            longArrayW tempList = mTree.BOUGH_GetTreeIDArray(0, 80400, 80400);
            // The null and count checks guard ItemVal(0). When nothing is found, mSurfaceID,
            // miSectionID and mRefMat are left as the base class set them.
            if (tempList != null && tempList.Count > 0)
                {
                mSurfaceID = tempList.ItemVal(0);
                // The section is the ancestor of the surface node found with the code 80121. It is
                // the node whose matrix becomes the reference frame.
                miSectionID = TreeCNC.FindParent(mTree, mSurfaceID, 80121);
                #region Matrix
                // The matrix is only read after NODE_SetAsCurrent succeeds, because
                // NODE_GetCurrentMatrix reads from the current node. If that call returns false,
                // mRefMat is not assigned here.
                if (mTree.NODE_SetAsCurrent(miSectionID))
                    {
                    mRefMat = new Matrix43(mTree.NODE_GetCurrentMatrix());
                    }
                #endregion
                }
            // Unit settings come from the project's length unit dialog defaults. They are cast to
            // int to match the integer codes held in these fields. Without an MDI parent the
            // initial field values stay in effect.
            if (mMdiParent != null)
                {
                mLengthUnitIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn;
                mDecimalsIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsIn;
                mAngleDecimalIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsAngIn;
                mAngleUnitIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn;
                }
        }
        /// <summary>
        /// Modify mode for an existing roof style: mIsModify is true and mIsAdjustment is false. No
        /// dormer type or surface is set here; the roof style ID is what identifies the dormer
        /// being edited.
        /// </summary>
        internal DormerDlg(MDIParent parent, ChildViewBase ChildView, int RoofStyleID) : base(parent, ChildView)
        {
            InitializeComponent();
            mIsAdjustment = false;
            mIsModify = true;
            miRoofStyleID = RoofStyleID;
            // The original tree is saved under the roof style ID before any editing, so manual
            // changes to that roof style can be compared or restored later.
            SaveOriginalTreeForPossibleManuells(RoofStyleID); //06.01.2011 #1971
            // Same unit setup as the adjustment constructor: project defaults when an MDI parent
            // exists, otherwise the field initial values.
            if (mMdiParent != null)
                {
                mLengthUnitIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn;
                mDecimalsIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsIn;
                mAngleDecimalIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsAngIn;
                mAngleUnitIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn;
                }
        }

        /// <summary>
        /// Public modify-mode constructor that works from a project tree and string manager instead
        /// of an MDI parent and child view. The mode flags and the saved original tree match the
        /// MDI-based modify constructor.
        /// </summary>
        public DormerDlg(NCTreeStructW projectTree, BeaverRes.StringManager strMan, int RoofStyleID) : base(projectTree, strMan)
        {
            InitializeComponent();
            mIsAdjustment = false;
            mIsModify = true;
            miRoofStyleID = RoofStyleID;
            SaveOriginalTreeForPossibleManuells(RoofStyleID); //06.01.2011 #1971

            // With no MDI parent available, the unit and decimal settings are taken from the
            // static DoubleBox settings. They therefore follow whatever the DoubleBox class
            // currently holds, not the project defaults.
            mLengthUnitIn = (int)DoubleBox.mLengthUnit;
            mDecimalsIn = (int)DoubleBox.mDecimalPlaces;
            mAngleDecimalIn = (int)DoubleBox.mDecimalsAng;
            mAngleUnitIn = (int)DoubleBox.mAngleUnit;
        }

        /// <summary>
        /// New placement mode: both mIsAdjustment and mIsModify are false. It records the dormer
        /// type, the clicked surface, the clicked point and the width the user picked.
        /// </summary>
        internal DormerDlg(MDIParent parent, ChildViewBase ChildView, VecXYZ lokalpoint, int surfaceID, eDormerTypes Typ, double dormerWidth) : base(parent, ChildView)
        {
            InitializeComponent();
            mIsAdjustment = false;
            mIsModify = false;
            mDormerTyp = Typ;
            mSurfaceID = surfaceID;
            // Unlike the modify constructors, the original tree is saved under the surface ID
            // here, because no roof style ID exists yet for a new dormer.
            SaveOriginalTreeForPossibleManuells(mSurfaceID); //06.01.2011 #1971
            // Each coordinate is multiplied by 0.01. For example, a point (250, 120, 0) becomes
            // (2.5, 1.2, 0).
            mLokalPlacePoint = lokalpoint * .01; // convert back to decimtered 

            // The width is stored exactly as given. It does not get the 0.01 scaling applied to
            // the point, so callers must already pass it in the unit the dialog expects.
            mDormerClickedWidth = dormerWidth;  

            // Unit settings are read from the project defaults when an MDI parent is present.
            if (mMdiParent != null)
                {
                mLengthUnitIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn;
                mDecimalsIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsIn;
                mAngleDecimalIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsAngIn;
                mAngleUnitIn = (int)mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn;
                }
        }
        /// <summary>
        /// New placement mode without an MDI parent. It matches the constructor above except that
        /// no clicked width is passed, so mDormerClickedWidth keeps whatever value the base class
        /// gives it.
        /// </summary>
        internal DormerDlg(VecXYZ lokalpoint, int surfaceID, eDormerTypes Typ, NCTreeStructW projectTree, BeaverRes.StringManager strMan) : base(projectTree, strMan)
        {
            InitializeComponent();
            mIsAdjustment = false;
            mIsModify = false;
            mDormerTyp = Typ;
            mSurfaceID = surfaceID;
            SaveOriginalTreeForPossibleManuells(mSurfaceID); //06.01.2011 #1971
            // Same 0.01 scaling as in the MDI-based placement constructor. A point coordinate of
            // 80 is stored as 0.8.
            mLokalPlacePoint = lokalpoint * .01; // convert back to decimeter 
            
            // As in the other tree-based constructor, units and decimals come from the static
            // DoubleBox settings instead of project defaults.
            mLengthUnitIn = (int)DoubleBox.mLengthUnit;
            mDecimalsIn = (int)DoubleBox.mDecimalPlaces;
            mAngleDecimalIn = (int)DoubleBox.mDecimalsAng;
            mAngleUnitIn = (int)DoubleBox.mAngleUnit;
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true), not
            // from a finalizer. The null check covers a form that registered no designer
            // components.
            if (disposing)
                {
                    if (components != null)
                        {
                            components.Dispose();
                        }
                }
            // Always called, whatever the value of disposing, so the base dialog can release its
            // own resources.
            base.Dispose(disposing);
        }

        #endregion Component Designer generated code
    }
}
