/*
 * Defines a settings dialog of checkboxes, grouped into panels and tabs, that choose which kinds
 * of building elements and drawing aids are displayed. The constructor builds the controls, hides
 * two toolbar buttons of the base form, sets the window title from the parent's string table and
 * calls FromStandard. It then opens on the first tab and syncs each group's summary checkbox with
 * the group's member checkboxes. Most fields are designer-created controls that the rest of the
 * partial class reads and writes, and Dispose releases the designer's component container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BeaverMultiButton;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms
{
    public partial class DisplaySelectionDlg : BeaverBaseForm
    {
        #region Designer Generated
        /// <summary>
        /// Tab container holding the Surfaces, Structure, Wall, Joint, Other and Ceiling pages
        /// declared below; each TabItem is paired with a TabControlPanel that hosts that page's
        /// controls.
        /// </summary>
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlSurfaces;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRoofSurfaceTrans;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkRefline;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRoofEdges;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRoofLight;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkIsolation;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkTile;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkUnplaned;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkVisible;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxVerges;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRoofSurfaces;
        private DevComponents.DotNetBar.ButtonX button_Fl_Nothing;
        private DevComponents.DotNetBar.ButtonX button_Fl_All;
        private DevComponents.DotNetBar.TabItem tabPageSurfaces;
        private DevComponents.DotNetBar.TabControlPanel tabCont1;
        private DevComponents.DotNetBar.TabItem tabPageStructure;
        private DevComponents.DotNetBar.TabControlPanel tabControlWall;
        private DevComponents.DotNetBar.TabItem tabPageWall;
        private DevComponents.DotNetBar.TabControlPanel tabControlJoint;
        private DevComponents.DotNetBar.TabItem tabPageJoint;
        private DevComponents.DotNetBar.TabControlPanel tabControlOther;
        private DevComponents.DotNetBar.TabItem tabPageOther;
        private DevComponents.DotNetBar.Controls.GroupPanel gbRoofComponents;
        private DevComponents.DotNetBar.ButtonX buNothing;
        private DevComponents.DotNetBar.ButtonX buAll;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbBoardGroove;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxEavesBoard;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBatten;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkProjectingEdge;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkPurlin;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkCollorbeam;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkGroovePlank;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkSightHipValleyRafter;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkRafter;
        private DevComponents.DotNetBar.Controls.GroupPanel gbSteel;
        private DevComponents.DotNetBar.Controls.GroupPanel gbOther;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkAllOtherBeam;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxWoodMarker;
        private DevComponents.DotNetBar.Controls.CheckBoxX cBTimberWork;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSteelGirder;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSlideway;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTimConSys;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxStrongTieConn;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkPlate;
        private DevComponents.DotNetBar.Controls.GroupPanel gbHRBComponents;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxStud;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkLogcaBeam;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxWallBoard;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxWallBatten;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSummerAndSill;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxWallLayer;
        private DevComponents.DotNetBar.ButtonX buWallAll;
        private DevComponents.DotNetBar.ButtonX buWallNothing;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallShow;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer10;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer9;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer8;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer7;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkWallLayer6;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBDoors;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBWindows;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxChimney;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkJoint;
        private DevComponents.DotNetBar.Controls.CheckBoxX dxfCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBAperPlacard;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxGridTile;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxGridBattens;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxEavespointLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSecDraw;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBoringAxis;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFreeBorings;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkAuxiliaryLine;
        private DevComponents.DotNetBar.ButtonX button_Other_Nothing;
        private DevComponents.DotNetBar.ButtonX button_Other_All;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxLayerTransparent;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxLayerConturs;
        private DevComponents.DotNetBar.TabControlPanel tabControlCeiling;
        private DevComponents.DotNetBar.TabItem tabItemCeiling;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCeilingLayer;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayerTransparent;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayerContour;
        private DevComponents.DotNetBar.ButtonX btnAllCLayer;
        private DevComponents.DotNetBar.ButtonX btnNoneCLayer;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer10;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer5;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer9;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer4;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer8;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer3;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer7;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer6;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCLayer1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSolidSlab;
        #endregion
        /// <summary>
        /// The constructor never assigns this field, so it keeps its default value until other code
        /// sets it.
        /// </summary>
        public BeaverDll.Common.DisplayFilter mFilter;

        /// <summary>
        /// Designer-owned container for non-visual components; Dispose releases it together with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The order of steps matters: controls must exist before any property is set, and
        /// FromStandard must run before the summary pass so that pass reads the checkbox states as
        /// they are after that call.
        /// </summary>
        public DisplaySelectionDlg(MDIParent parent)
            : base(parent)
        {

            //
            // Required for Windows Forms Designer support
            //
            InitializeComponent();

            //Do not display toolbar buttons

            buttonFromStandardVisible = false;
            buttonStandardVisible = false;

            // The title comes from the parent's string table rather than a literal, so it follows
            // whatever strings that table supplies.
            this.Text = mMdiParent.StrMan.sel.Anz_Elem_Sel;

            FromStandard();
            // Forces the dialog to open on the first tab regardless of which tab was selected at
            // design time.
            tabControl1.SelectedTabIndex = 0;

            // Only direct children of tabCont1 are scanned, and only GroupPanels among them are
            // processed; any other control on that page is ignored.
            foreach(Control gb in tabCont1.Controls)
            {
                if(gb is GroupPanel)
                {
                    // Starts as true so a group counts as fully checked unless a member proves
                    // otherwise; a group with no CheckBoxX children therefore also ends up true.
                    bool bAll = true;
                    // Only direct children of the group are examined, so checkboxes nested inside
                    // another container in the group are not counted.
                    foreach(Control c in gb.Controls)
                    {
                        // The group's summary checkbox is itself a CheckBoxX, so if it sits inside
                        // the group it takes part in this test and its designer-set state can make
                        // bAll false.
                        if (c is CheckBoxX)
                        {
                            // Example: for a group holding three checkboxes where the second is
                            // unchecked, the loop stops at the second box and bAll becomes false,
                            // so the matching summary box is unchecked.
                            if (!(c as CheckBoxX).Checked)
                            {
                                bAll = false;
                                // A single unchecked box settles the result, so the remaining
                                // children are not visited.
                                break;
                            }
                        }
                    }
                    // Maps the group's designer name to its summary checkbox; a GroupPanel whose
                    // name matches none of these cases is left alone, and renaming a panel in the
                    // designer silently breaks this mapping.
                    switch (gb.Name)
                    {
                        case "gbRoofComponents":
                            // Setting Checked here may raise that checkbox's change event if a
                            // handler is attached, so any handler runs during construction.
                            cbAll_RoofComponents.Checked = bAll;
                            break;
                        case "gbRoofSkin":
                            cbAll_RoofSkin.Checked = bAll;
                            break;
                        case "gbHRBComponents":
                            cbAll_HRBComponents.Checked = bAll;
                            break;
                        case "gbOther":
                            cbAll_Other.Checked = bAll;
                            break;
                        case "gbSteel":
                            cbAll_Steel.Checked = bAll;
                            break;
                        case "gbStair":
                            cbAll_Stairs.Checked = bAll;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer created non-visual components, so the
            // null check prevents a NullReferenceException on forms without any.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Called whether disposing is true or false so the base form always releases its own
            // resources.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Further control fields outside the designer region; the constructor itself uses only the
        /// summary checkboxes among them, while the rest serve other parts of the partial class.
        /// </summary>
        private CheckBoxX cbPoint;
        private CheckBoxX chbGround;
        private CheckBoxX chbArea;
        private CheckBoxX chbBoringSymbol;
        private CheckBoxX chbRoundArch;
        private CheckBoxX chbAperture;
        private CheckBoxX cbo3DMakro;
        private CheckBoxX chbRoofTile;
        private CheckBoxX chbVisibleCladding;
        private CheckBoxX chbCeilAxis;
        private CheckBoxX chBSightRafter;
        private CheckBoxX checkHipValleyRafter;
        private CheckBoxX chbWallHatch;
        private CheckBoxX chbText;
        private CheckBoxX chbMeasure;
        private CheckBoxX chbObjs2D;
        private CheckBoxX chbTimberAllOther;
        private CheckBoxX chBSightRoofCladding;
        private CheckBoxX chbRafterDoubler;
        private CheckBoxX chbSubBatten;
        private DevComponents.DotNetBar.Controls.GroupPanel gbStair;
        private CheckBoxX checkBoxStairStud;
        private CheckBoxX checkBoxStair;
        private CheckBoxX checkBoxStairStep;
        private CheckBoxX checkBoxStairRime;
        private CheckBoxX checkBoxStairSetStep;
        private DevComponents.DotNetBar.Controls.GroupPanel gbRoofSkin;
        /// <summary>
        /// The six cbAll_ boxes are the summary checkboxes the constructor sets from its group
        /// scan; they must already exist when that scan runs, or the assignment throws.
        /// </summary>
        private CheckBoxX cbAll_Stairs;
        private CheckBoxX cbAll_Steel;
        private CheckBoxX cbAll_Other;
        private CheckBoxX cbAll_HRBComponents;
        private CheckBoxX cbAll_RoofSkin;
        private CheckBoxX cbAll_RoofComponents;
        private CheckBoxX cbPlate;
        /// <summary>
        /// groupPanel1, groupPanel2 and groupPanel3 have no case in the constructor's switch, so
        /// the summary pass skips them even if they sit on the scanned page.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private CheckBoxX cbxDoorOpener;
        private CheckBoxX cbxDoorBorder;
        private CheckBoxX cbxDoorWinBoard;
        private CheckBoxX cbxDoorFrame;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private CheckBoxX cbxWindowOpener;
        private CheckBoxX cbxWindowBorder;
        private CheckBoxX cbxWindowWinBoard;
        private CheckBoxX cbxWindowFrame;
        private CheckBoxX cbFreeCladding;
        private CheckBoxX cboFillColor;
        private CheckBoxX chbJoistGirder;
        private CheckBoxX cbWoodPlate;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private CheckBoxX chbLayerMassivUni;
        private CheckBoxX chbLayerMassivWood;
        private CheckBoxX chbLayerPlank;
        private CheckBoxX chbLayerLogcabin;
        private CheckBoxX chbLayerBatten;
        private CheckBoxX chbLayerBoard;
        private CheckBoxX chbLayerStud;
        /// <summary>
        /// Set to true when the form is created; the constructor does not change it.
        /// </summary>
        private bool bIsLoad = true;

        private CheckBoxX chBPlug;
        private CheckBoxX cb3DText;
        private CheckBoxX chBCornice;
        private CheckBoxX chbRoofGroundPolygon;
        private CheckBoxX chBSightRoof;
        private CheckBoxX chbEndBoards;
        private CheckBoxX chBRoom;
        private CheckBoxX chBCurvedSheet;
        private CheckBoxX cbWindrispe;
        private CheckBoxX cbStahlblech;
        private CheckBoxX cbProfilSheet;
        private CheckBoxX chBGutter;
    }
}
