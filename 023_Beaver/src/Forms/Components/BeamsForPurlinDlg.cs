/*
 * Builds a frame of studs, head braces, a sill, crossbars and end braces under a horizontal timber
 * given by its node ID, shows it as a live 3D preview and, on OK, inserts it into the project tree
 * with undo. The constructor turns the two given points into signed start and end distances along
 * the timber axis, and Load copies the stored settings in mDef into the controls and computes the
 * offset planes. After that, each control handler writes its value back to mDef, recomputes the
 * plane it affects and calls InvalidateBuffer, which rebuilds the separate tree mBuffer in
 * CreateBufferTree and draws it with CreatePreview. The project tree is therefore untouched while
 * the user edits. The onLoad flag blocks these rebuilds while Load fills the controls, and EndOK
 * serializes mDef before ReplaceCompnents copies the buffer's nodes into the project tree.
 * PlacePegAndHole adds a matched peg and hole machining pair between two timbers whenever a peg
 * option is checked.
 */
using Beaver.Common;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DoubleEdit;
using MCppLink;
using MaterialDlg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Beaver.Forms.Components
{
    /// <summary>
    /// Positions are kept as distances along the timber axis plus vertical planes through that
    /// axis, and the project tree is changed only from EndOK.
    /// </summary>
    public class BeamsForPurlinDlg : BeaverBaseForm
    {
        /// <summary>
        /// Stays -1 until the constructor stores the timber's node ID. The axis, the peg target
        /// copy and the replacement on OK all use it.
        /// </summary>
        int mPurlinID = -1;

        /// <summary>
        /// Axis of the timber from FormularCut, with its origin Z moved down to the lowest Z of the
        /// project tree's box. Every start, end and stud position is a distance from this origin
        /// along Dir.
        /// </summary>
        EqRay mPurlinAxis;
        /// <summary>
        /// Vertical plane containing the axis, shifted sideways by the head brace side option. Both
        /// end points of each head brace are projected onto it.
        /// </summary>
        EqPlane mHeadSupportPlane;
        /// <summary>
        /// Same kind of plane as mHeadSupportPlane, shifted by the crossbar side option. Crossbar
        /// end points are projected onto it.
        /// </summary>
        EqPlane mCrossPlane;
        /// <summary>
        /// This plane and the next two are set together by ComputePlanes. Each is the vertical axis
        /// plane offset by its own move value: sill, stud and end support.
        /// </summary>
        EqPlane mSillPlane;
        EqPlane mStudPlane;
        EqPlane mSupportPlane;

        /// <summary>
        /// True until Load has filled the controls. InvalidateBuffer returns at once while it is
        /// set, so the many CheckedChanged events raised by setting control values in Load do not
        /// each rebuild the preview.
        /// </summary>
        bool onLoad = true;

        /// <summary>
        /// Scratch tree rebuilt from nothing on every InvalidateBuffer. It is null until the first
        /// build, and CreatePreview and ReplaceCompnents return early while it is null.
        /// </summary>
        NCTreeStructW mBuffer;

        /// <summary>
        /// Stored dialog settings. Load reads them into the controls, the handlers write changes
        /// back, and EndOK serializes them.
        /// </summary>
        BeamsForPurlinDlgDef mDef;

        /// <summary>
        /// true falls nur ein Stud erzeugt werden soll
        /// </summary>
        bool mOnlyOneStud;

        /// <summary>
        /// Cycles 0, 1, 2 through btnSwitchEdge and is read only in single-stud mode. It chooses
        /// where the lone stud sits relative to the start point: 0 puts its centre half a stud
        /// width before, 1 on the point, 2 half a width after.
        /// </summary>
        int mBeamPosition;

        /// <summary>
        /// Designer container for non-visual components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateSill;
        private DevComponents.DotNetBar.LabelX lblSillWidth;
        private DevComponents.DotNetBar.LabelX lblSillHeight;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSide;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbInside;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbMiddle;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbOutside;
        private DoubleEdit.DoubleBox dbHeadSupporting;
        private DevComponents.DotNetBar.LabelX lblHeadSupporting;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateHeadSupport;
        private DoubleEdit.DoubleBox dbHeadSupportHeight;
        private DoubleEdit.DoubleBox dbHeadSupportWidth;
        private DevComponents.DotNetBar.LabelX lblHeadSupportHeight;
        private DevComponents.DotNetBar.LabelX lblHeadSupportWidth;
        private DoubleEdit.DoubleBox dbWholeWidth;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSill;
        private DoubleEdit.DoubleBox dbSillHeight;
        private DoubleEdit.DoubleBox dbSillWidth;
        private DoubleEdit.DoubleBox dbNivPurlin;
        private DevComponents.DotNetBar.LabelX lblNivPurlin;
        private DevComponents.DotNetBar.LabelX lblNivCurBuildSec;
        private DoubleEdit.DoubleBox dbNivBuildSec;
        private DevComponents.DotNetBar.LabelX lblStudWidth;
        private DoubleEdit.DoubleBox dbCount;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbLastStud;
        private DoubleEdit.DoubleBox dbField;
        private DevComponents.DotNetBar.LabelX lblStudHeight;
        private DoubleEdit.DoubleBox dbStudHeight;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFirstStud;
        private DoubleEdit.DoubleBox dbStudWidth;
        private DevComponents.DotNetBar.LabelX lblField;
        private DevComponents.DotNetBar.LabelX lblCount;
        private DevComponents.DotNetBar.Controls.GroupPanel gpCrossBar;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DoubleEdit.DoubleBox dbCrossBarCount;
        private DoubleEdit.DoubleBox dbCrossBarField;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DoubleEdit.DoubleBox dbCrossBarHeight;
        private DoubleEdit.DoubleBox dbCrossBarWidth;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.SuperTabControl tabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private DevComponents.DotNetBar.SuperTabItem tbCross;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem tbHeadSupport;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem tbStud;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
        private DevComponents.DotNetBar.SuperTabItem tbSupport;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSupportStart;
        private DoubleEdit.DoubleBox dbSupportHeight;
        private DoubleEdit.DoubleBox dbSupportWidth;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSupportEnd;
        private DoubleEdit.DoubleBox dbSupportBottom;
        private DoubleEdit.DoubleBox dbSupportTop;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFirstStudSup;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbLastStudSup;
        private DoubleEdit.DoubleBox dbStartPt;
        private DevComponents.DotNetBar.LabelX lblStartPt;
        private DoubleEdit.DoubleBox dbEndPt;
        private DevComponents.DotNetBar.LabelX lblEndPt;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSideCross;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbInsideCross;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbMiddleCross;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbOutsideCross;
        private DoubleEdit.DoubleBox dbStartHeightCrossBar;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbRelativHeightCross;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbHeadSupMove;
        private DoubleEdit.DoubleBox dbSillMove;
        private DevComponents.DotNetBar.LabelX lbSillMove;
        private DoubleEdit.DoubleBox dbCrossBarMove;
        private DevComponents.DotNetBar.LabelX lbCrossBarMove;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbCrossBarMove;
        private DoubleEdit.DoubleBox dbSupportMove;
        private DevComponents.DotNetBar.LabelX lbSupportMove;
        private DoubleEdit.DoubleBox dbStudMove;
        private DevComponents.DotNetBar.LabelX lbStudMove;
        private DoubleEdit.DoubleBox dbHeadSupMove;
        private DevComponents.DotNetBar.LabelX lbHeadSupMove;
        private DoubleEdit.DoubleBox dbSupportAngle;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFixSupportBottom;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFixSupportTop;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel5;
        private DevComponents.DotNetBar.SuperTabItem tbPegHole;
        private DoubleEdit.DoubleBox dbOffset;
        private DoubleEdit.DoubleBox dbPegAddDepth;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DoubleEdit.DoubleBox dbPegDepth;
        private DoubleEdit.DoubleBox dbPegWidth;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbStudCreatePeg;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbHeadSupportCreatePeg;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCrossBarCreatePeg;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSupportCreatePeg;
        private DoubleEdit.DoubleBox dbHeadSupportingVertical;
        private DevComponents.DotNetBar.LabelX lblHeadSupportingVertical;
        private DevComponents.DotNetBar.ButtonX btnSwitchEdge;
        private System.Windows.Forms.PictureBox picBoxMaterial;
        private DevComponents.DotNetBar.LabelX lblMaterialName;
        private DevComponents.DotNetBar.LabelX lblMaterial;

        /// <summary>
        /// Only builds the controls. mPurlinAxis and mDef stay unset, so the geometry code has
        /// nothing to work on with this form.
        /// </summary>
        internal BeamsForPurlinDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// p1 and p2 are points for the two ends of the stud run. A null p2 switches the dialog
        /// into single-stud mode.
        /// </summary>
        internal BeamsForPurlinDlg(MDIParent parent, int purlinID, VecXYZ p1, VecXYZ p2)
            : base(parent)
        {
            InitializeComponent();

            // Hides the base form's standard buttons; only OK and Cancel take part here.
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;

            mPurlinID = purlinID;

            // FormularCut on the facing page supplies the timber's axis; Load builds another one
            // to read the cross-section size.
            FormularCut formularCut = new FormularCut(this.ProjectTree(), mPurlinID, ePageTypes.FacingPage);

            mPurlinAxis = formularCut.GetAxis();

            XYZW xyzMin = new XYZW();
            XYZW xyzMax = new XYZW();

            // Box of the whole project tree; only its minimum Z is used.
            this.ProjectTree().NODE_GetBox(false, xyzMin, xyzMax, false);

            // The axis origin is dropped to that lowest Z, and dbNivPurlin later shows this value
            // as the timber level.
            mPurlinAxis.Org.Z = xyzMin.GetZ();

            // SetStartAndEnd compares the direction from the axis origin to each point with the
            // axis direction. That comparison only separates the two signs for points taken
            // through EqRay.SounderPoint against the axis, which is why both points pass through
            // it.
            p1 = EqRay.SounderPoint(mPurlinAxis, p1);

            if (p2 != null)
            {
                p2 = EqRay.SounderPoint(mPurlinAxis, p2);
            }
            else
            {
                // With one point the run has zero length: the end equals the start, and the
                // controls for count, spacing, end point, supports and crossbars are hidden
                // because CreateBufferTree ignores them in this mode.
                p2 = p1;
                mOnlyOneStud = true;

                tbSupport.Visible = false;
                tbCross.Visible = false;

                chbFirstStud.Visible = chbLastStud.Visible = false;
                lblEndPt.Visible = dbEndPt.Visible = false;
                lblCount.Visible = dbCount.Visible = false;
                lblField.Visible = dbField.Visible = false;
            }

            // The edge switch only matters in single-stud mode, since mBeamPosition is read
            // nowhere else.
            btnSwitchEdge.Visible = mOnlyOneStud;

            // Fills dbStartPt and dbEndPt with the signed, sorted distances.
            SetStartAndEnd(p1, p2, mPurlinAxis);

            // Created here so Load can read the stored values. The true argument is passed to
            // BeamsForPurlinDlgDef as it stands.
            mDef = new BeamsForPurlinDlgDef(true);
        }

        /// <summary>
        /// Fills the controls from mDef and the timber, then builds the first preview. A timber
        /// that isn't horizontal gets a message and closes the dialog instead.
        /// </summary>
        private void BeamsForPurlinDlg_Load(object sender, EventArgs e)
        {
            // If any of these three sound options is available, all four peg options are hidden
            // and cleared and the peg tab is disabled. The later restores from mDef only test
            // WALL_PERI_SPLINT.
            if (this.mMdiParent.mSounder.IsSoundAvailable((short)ESOUND.WALL_PERI_SPLINT) || this.mMdiParent.mSounder.IsSoundAvailable((short)ESOUND.WALL_MONO) ||
                this.mMdiParent.mSounder.IsSoundAvailable((short)ESOUND.WALL_BI))
            {
                chbStudCreatePeg.Visible = false;
                chbStudCreatePeg.Checked = false;
                chbHeadSupportCreatePeg.Visible = false;
                chbHeadSupportCreatePeg.Checked = false;
                chbCrossBarCreatePeg.Visible = false;
                chbCrossBarCreatePeg.Checked = false;
                chbSupportCreatePeg.Visible = false;
                chbSupportCreatePeg.Checked = false;
                this.superTabControlPanel5.Enabled = false;
                this.tbPegHole.Visible = false;
            }

            // Close is deferred until after the finally block so that onLoad is cleared before the
            // form goes away.
            bool retCancel = false;

            try
            {
                // Only an axis with nearly zero vertical direction (under 0.001) counts as
                // horizontal.
                if (Math.Abs(mPurlinAxis.Dir.Z) < 0.001)
                {
                    // A second FormularCut is built only to read sizeY, the timber's cross-section
                    // size.
                    FormularCut formularCut = new FormularCut(this.ProjectTree(), mPurlinID, ePageTypes.FacingPage);

                    // Run length along the axis. It is 0 in single-stud mode because the end
                    // equals the start.
                    dbWholeWidth.dValue = dbEndPt.dValue - dbStartPt.dValue;

                    dbNivPurlin.dValue = mPurlinAxis.Org.Z;
                    // Build section level, read as element 43 of the current build section's node
                    // matrix. CreateBufferTree starts all stud bottoms from it.
                    dbNivBuildSec.dValue = this.ProjectTree().NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID).Get43();

                    // Stud width and height, sill, crossbar and support widths all start at the
                    // timber's sizeY. These widths are not stored in mDef, so every opening resets
                    // them.
                    dbSupportWidth.dValue = dbCrossBarWidth.dValue = dbStudWidth.dValue = dbStudHeight.dValue = dbSillWidth.dValue = formularCut.sizeY;

                    // Setting dValue does not raise Leave, so mDef's count is not written back
                    // here.
                    dbCount.dValue = mDef.mStudCount;
                    dbStudMove.dValue = mDef.mStudMove;

                    if (!this.mMdiParent.mSounder.IsSoundAvailable((short)ESOUND.WALL_PERI_SPLINT))
                    {
                        chbStudCreatePeg.Checked = mDef.mStudCreatePeg;
                    }

                    chbCreateSill.Checked = mDef.mCreateSill;
                    dbSillHeight.dValue = mDef.mSillHeight;
                    dbSillMove.dValue = mDef.mSillMove;

                    dbCrossBarHeight.dValue = mDef.mCrossbarHeight;
                    dbCrossBarCount.dValue = mDef.mCrossBarCount;

                    // 0 outside, 1 middle, 2 inside, 3 moved by a distance; any other stored value
                    // falls back to middle. Checking a radio raises rbSideCross_CheckedChanged,
                    // which recomputes the plane, but onLoad stops the rebuild.
                    switch (mDef.mCrossBarSide)
                    {
                        case 0:
                            rbOutsideCross.Checked = true;
                            break;
                        case 1:
                            rbMiddleCross.Checked = true;
                            break;
                        case 2:
                            rbInsideCross.Checked = true;
                            break;
                        case 3:
                            rbCrossBarMove.Checked = true;
                            break;
                        default:
                            rbMiddleCross.Checked = true;
                            break;
                    }

                    dbStartHeightCrossBar.dValue = mDef.mCrossBarStartHeight;
                    chbRelativHeightCross.Checked = mDef.mWithCrossBarStartHeight;

                    dbCrossBarMove.dValue = mDef.mCrossBarMove;

                    if (!this.mMdiParent.mSounder.IsSoundAvailable((short)ESOUND.WALL_PERI_SPLINT))
                    {
                        chbCrossBarCreatePeg.Checked = mDef.mCrossBarCreatePeg;
                    }

                    dbHeadSupportHeight.dValue = mDef.mHeadSupportHeight;
                    dbHeadSupportWidth.dValue = mDef.mHeadSupportWidth;
                    dbHeadSupporting.dValue = mDef.mHeadSupporting;
                    dbHeadSupportingVertical.dValue = mDef.mHeadSupportingVertical;
                    chbCreateHeadSupport.Checked = mDef.mCreateHeadSupport;
                    chbFirstStudSup.Checked = mDef.mHeadSupportFirstStud;
                    chbLastStudSup.Checked = mDef.mHeadSupportLastStud;

                    dbHeadSupMove.dValue = mDef.mHeadSupportMove;

                    if (!this.mMdiParent.mSounder.IsSoundAvailable((short)ESOUND.WALL_PERI_SPLINT))
                    {
                        chbHeadSupportCreatePeg.Checked = mDef.mHeadSupportCreatePeg;
                    }

                    // Same mapping as for crossbars: 0 outside, 1 middle, 2 inside, 3 moved,
                    // anything else middle.
                    switch (mDef.mHeadSupportSide)
                    {
                        case 0:
                            rbOutside.Checked = true;
                            break;
                        case 1:
                            rbMiddle.Checked = true;
                            break;
                        case 2:
                            rbInside.Checked = true;
                            break;
                        case 3:
                            rbHeadSupMove.Checked = true;
                            break;
                        default:
                            rbMiddle.Checked = true;
                            break;
                    }

                    dbSupportHeight.dValue = mDef.mSupportHeight;
                    dbSupportTop.dValue = mDef.mSupportTop;
                    dbSupportBottom.dValue = mDef.mSupportBottom;

                    chbSupportEnd.Checked = mDef.mCreateSupportEnd;
                    chbSupportStart.Checked = mDef.mCreateSupportStart;

                    dbSupportMove.dValue = mDef.mSupportMove;

                    if (!this.mMdiParent.mSounder.IsSoundAvailable((short)ESOUND.WALL_PERI_SPLINT))
                    {
                        chbSupportCreatePeg.Checked = mDef.mSupportCreatePeg;
                    }

                    // Needs dbNivPurlin, dbNivBuildSec and the sill values set above, because it
                    // derives the angle or a free measure from the height between them.
                    this.ComputeSupportAngleOrMeasure();

                    // Initial spacing shown before the first build. Example: width 4000, stud
                    // width 160, count 4 gives (4000 - 160) / 4 = 960. CreateBufferTree later
                    // overwrites it with the pitch it actually uses.
                    dbField.dValue = (dbWholeWidth.dValue - dbStudWidth.dValue) / dbCount.dValue;

                    // A run shorter than 0.01, which includes every single-stud case, leaves room
                    // for no bays. Sill and crossbars are disabled and the end options cleared.
                    // Clearing chbFirstStud and chbLastStud raises chbStud_CheckedChanged, which
                    // lowers dbCount, so the count is forced to 1 only after those lines.
                    if (dbWholeWidth.dValue < 0.01)
                    {
                        this.gpCrossBar.Enabled = this.gpSill.Enabled = false;
                        this.chbFirstStud.Checked = chbLastStud.Checked = false;
                        this.chbSupportEnd.Checked = chbSupportStart.Checked = false;
                        this.dbCount.dValue = 1;
                        this.dbCrossBarCount.dValue = 0;
                    }

                    dbPegWidth.dValue = mDef.mPegWidth;
                    dbPegDepth.dValue = mDef.mPegDepth;
                    dbPegAddDepth.dValue = mDef.mPegAddDepth;
                    dbOffset.dValue = mDef.mPegOffset;

                    // The picture is looked up by the label's name, so the name must be set first.
                    lblMaterialName.Text = mDef.mMaterial;
                    this.SetMaterialPicture(null);

                    // The designer selects tab 3; the dialog always opens on the stud tab.
                    this.tabControl.SelectedTabIndex = 0;

                    // The plane computations read the radio and move values just loaded, so they
                    // run after all controls are filled and before the first build.
                    this.SetControlsEnable();
                    this.ComputeCrossBarPlane();
                    this.ComputeHeadSupportingPlane();
                    this.ComputePlanes();

                    // Must be cleared before InvalidateBuffer, or that call would return without
                    // building.
                    this.onLoad = false;
                    this.InvalidateBuffer();
                }
                else
                {
                    // The looked-up "SelHoriTimber" text is shown, and the dialog closes after the
                    // finally block.
                    DevComponents.DotNetBar.MessageBoxEx.Show(this.mMdiParent.StrMan.FindStringByKey("SelHoriTimber"), this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    retCancel = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged; the finally block still clears onLoad so later edits rebuild
                // the preview.
                Globals.AddError(ex);
            }
            finally
            {
                this.onLoad = false;
            }

            if (retCancel)
            {
                this.Close();
            }
        }

        private void rbSide_CheckedChanged(object sender, EventArgs e)
        {
            //nur beim Ckecked true in den true Zweig gehen, zwecks Zweifachlösch/-neuanlag
            if (!((CheckBoxX)sender).Checked)
            {
                return;
            }

            // The plane is recomputed first because it also stores the side index in mDef, and the
            // rebuild reads the new plane.
            ComputeHeadSupportingPlane();
            SetControlsEnable();
            InvalidateBuffer();
        }

        /// <summary>
        /// Shared by the first and last stud options. Checking one adds a stud to the count;
        /// unchecking removes one, but never below 1. Example: count 3, uncheck first gives 2;
        /// CreateBufferTree adds an empty slot for each unchecked end, so 3 slots remain with the
        /// first one skipped.
        /// </summary>
        private void chbStud_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBoxX)sender).Checked)
            {
                dbCount.dValue += 1;
            }
            else if (dbCount.dValue > 1)
            {
                dbCount.dValue -= 1;
            }

            // The count is stored as a whole number.
            mDef.mStudCount = (int)dbCount.dValue;

            SetControlsEnable();
            InvalidateBuffer();
        }

        private void chbCreateHeadSupport_CheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment enables the brace size, spacing and side controls and stores
            // the flag in mDef, all from the checkbox.
            this.dbHeadSupporting.Enabled = this.gpSide.Enabled = dbHeadSupportWidth.Enabled = dbHeadSupportHeight.Enabled = mDef.mCreateHeadSupport = chbCreateHeadSupport.Checked;
            InvalidateBuffer();
        }

        private void chbCreateSill_CheckedChanged(object sender, EventArgs e)
        {
            // Sill size fields follow the checkbox, and the flag is written to mDef in the same
            // chain.
            dbSillHeight.Enabled = dbSillWidth.Enabled = mDef.mCreateSill = chbCreateSill.Checked;
            InvalidateBuffer();
        }

        /// <summary>
        /// Stud width is not stored in mDef because Load resets it from the timber size; only the
        /// preview is rebuilt.
        /// </summary>
        private void dbStudWidth_Leave(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }

        private void dbStudHeight_Leave(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }

        /// <summary>
        /// dValue is truncated to int when stored, so 3.7 is kept as 3.
        /// </summary>
        private void dbCount_Leave(object sender, EventArgs e)
        {
            mDef.mStudCount = (int)dbCount.dValue;
            InvalidateBuffer();
        }

        private void dbSillWidth_Leave(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }

        /// <summary>
        /// The build section level is not stored in mDef; Load reads it from the matrix each time.
        /// </summary>
        private void dbNivBuildSec_Leave(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }

        private void dbSillHeight_Leave(object sender, EventArgs e)
        {
            // Leaving the field without changing it neither writes mDef nor rebuilds. The handlers
            // below that use IsNotEqual follow the same pattern.
            if (dbSillHeight.IsNotEqual(mDef.mSillHeight))
            {
                mDef.mSillHeight = dbSillHeight.dValue;
                InvalidateBuffer();
            }
        }

        private void dbHeadSupportWidth_Leave(object sender, EventArgs e)
        {
            if (dbHeadSupportWidth.IsNotEqual(mDef.mHeadSupportWidth))
            {
                mDef.mHeadSupportWidth = dbHeadSupportWidth.dValue;
                // Brace width changes the sideways shift of the brace plane, (stud height - brace
                // width) / 2, so the plane must be recomputed before the rebuild.
                ComputeHeadSupportingPlane();
                InvalidateBuffer();
            }
        }

        private void dbHeadSupportHeight_Leave(object sender, EventArgs e)
        {
            if (dbHeadSupportHeight.IsNotEqual(mDef.mHeadSupportHeight))
            {
                mDef.mHeadSupportHeight = dbHeadSupportHeight.dValue;
                InvalidateBuffer();
            }
        }

        private void dbHeadSupporting_Leave(object sender, EventArgs e)
        {
            if (dbHeadSupporting.IsNotEqual(mDef.mHeadSupporting))
            {
                // The horizontal reach of the brace; CreateBufferTree derives the brace end points
                // from it together with the vertical reach.
                mDef.mHeadSupporting = dbHeadSupporting.dValue;
                InvalidateBuffer();
            }
        }

        private void dbHeadSupportingVertical_Leave(object sender, EventArgs e)
        {
            if (dbHeadSupportingVertical.IsNotEqual(mDef.mHeadSupportingVertical))
            {
                mDef.mHeadSupportingVertical = dbHeadSupportingVertical.dValue;
                InvalidateBuffer();
            }
        }

        private void dbCrossBarWidth_Leave(object sender, EventArgs e)
        {
            // Crossbar width sets the sideways shift of the crossbar plane the same way brace
            // width does. The width itself is not stored in mDef.
            ComputeCrossBarPlane();
            InvalidateBuffer();
        }

        private void dbCrossBarHeight_Leave(object sender, EventArgs e)
        {
            if (dbCrossBarHeight.IsNotEqual(mDef.mCrossbarHeight))
            {
                mDef.mCrossbarHeight = dbCrossBarHeight.dValue;
                InvalidateBuffer();
            }
        }

        private void dbCrossBarCount_Leave(object sender, EventArgs e)
        {
            if (dbCrossBarCount.IsNotEqual(mDef.mCrossBarCount))
            {
                // The count is truncated to int when stored.
                mDef.mCrossBarCount = (int)dbCrossBarCount.dValue;
                InvalidateBuffer();
            }
        }

        private void rbSideCross_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxX checkB = (CheckBoxX)sender;

            //nur beim Ckecked true in den true Zweig gehen, zwecks Zweifachlösch/-neuanlag
            if (!checkB.Checked)
            {
                return;
            }

            // Enable state runs first so the move field follows the radio, and the plane is
            // recomputed before the rebuild.
            SetControlsEnable();
            ComputeCrossBarPlane();
            InvalidateBuffer();
        }

        private void dbStartHeightCrossBar_Leave(object sender, EventArgs e)
        {
            if (dbStartHeightCrossBar.IsNotEqual(mDef.mCrossBarStartHeight))
            {
                mDef.mCrossBarStartHeight = dbStartHeightCrossBar.dValue;
                InvalidateBuffer();
            }
        }

        private void chbRelativHeightCross_CheckedChanged(object sender, EventArgs e)
        {
            // The start height field is editable only while the relative start option is checked;
            // the rebuild reads that checkbox directly.
            dbStartHeightCrossBar.Enabled = chbRelativHeightCross.Checked;
            InvalidateBuffer();
        }

        private void dbSupportWidth_Leave(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }

        private void dbSupportHeight_Leave(object sender, EventArgs e)
        {
            if (dbSupportHeight.IsNotEqual(mDef.mSupportHeight))
            {
                mDef.mSupportHeight = dbSupportHeight.dValue;
                InvalidateBuffer();
            }
        }

        private void dbSupportTop_Leave(object sender, EventArgs e)
        {
            if (dbSupportTop.IsNotEqual(mDef.mSupportTop))
            {
                mDef.mSupportTop = dbSupportTop.dValue;
                // A new top point changes the angle when both ends are fixed, or moves the free
                // bottom otherwise.
                ComputeSupportAngleOrMeasure();
                InvalidateBuffer();
            }
        }

        private void dbSupportBottom_Leave(object sender, EventArgs e)
        {
            if (dbSupportBottom.IsNotEqual(mDef.mSupportBottom))
            {
                mDef.mSupportBottom = dbSupportBottom.dValue;
                // A new bottom point changes the angle when both ends are fixed, or moves the free
                // top otherwise.
                ComputeSupportAngleOrMeasure();
                InvalidateBuffer();
            }
        }

        private void dbSupportAngle_Leave(object sender, EventArgs e)
        {
            // The angle field is only enabled while one end is free, so this recomputes that free
            // end from the entered angle.
            ComputeSupportAngleOrMeasure();
            InvalidateBuffer();
        }

        private void chbFixSupportTop_CheckedChanged(object sender, EventArgs e)
        {
            // At least one end of the support stays fixed: unchecking the top while the bottom is
            // already free re-checks the bottom. That re-check raises the bottom handler, which
            // repeats the updates below.
            if (!chbFixSupportTop.Checked && !chbFixSupportBottom.Checked)
            {
                chbFixSupportBottom.Checked = true;
            }

            SetSupportControlsEnable();
            ComputeSupportAngleOrMeasure();
            InvalidateBuffer();
        }

        private void chbFixSupportBottom_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the rule above: unchecking the bottom while the top is free re-checks the
            // top.
            if (!chbFixSupportTop.Checked && !chbFixSupportBottom.Checked)
            {
                chbFixSupportTop.Checked = true;
            }

            SetSupportControlsEnable();
            ComputeSupportAngleOrMeasure();
            InvalidateBuffer();
        }

        private void chbSupportStart_CheckedChanged(object sender, EventArgs e)
        {
            mDef.mCreateSupportStart = chbSupportStart.Checked;

            InvalidateBuffer();
        }

        private void chbSupportEnd_CheckedChanged(object sender, EventArgs e)
        {
            mDef.mCreateSupportEnd = chbSupportEnd.Checked;
            InvalidateBuffer();
        }

        private void chbFirstStudSup_CheckedChanged(object sender, EventArgs e)
        {
            mDef.mHeadSupportFirstStud = chbFirstStudSup.Checked;
            InvalidateBuffer();
        }

        private void chbLastStudSup_CheckedChanged(object sender, EventArgs e)
        {
            mDef.mHeadSupportLastStud = chbLastStudSup.Checked;
            InvalidateBuffer();
        }

        private void dbStartPt_Leave(object sender, EventArgs e)
        {
            // In single-stud mode the end follows the start, keeping the run length at 0.
            if (this.mOnlyOneStud)
            {
                dbEndPt.dValue = dbStartPt.dValue;
            }

            InvalidateBuffer();
        }

        private void dbEndPt_Leave(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }

        private void dbSupportMove_Leave(object sender, EventArgs e)
        {
            // Stored first so the plane offsets use the new value; all three move planes are
            // recomputed together.
            mDef.mSupportMove = dbSupportMove.dValue;

            ComputePlanes();
            InvalidateBuffer();
        }

        private void dbStudMove_Leave(object sender, EventArgs e)
        {
            mDef.mStudMove = dbStudMove.dValue;
            ComputePlanes();
            InvalidateBuffer();
        }

        private void dbSillMove_Leave(object sender, EventArgs e)
        {
            mDef.mSillMove = dbSillMove.dValue;
            ComputePlanes();
            InvalidateBuffer();
        }

        private void dbCrossBarMove_Leave(object sender, EventArgs e)
        {
            // Only the crossbar plane depends on this move, and only while the moved-side radio is
            // checked.
            mDef.mCrossBarMove = dbCrossBarMove.dValue;
            ComputeCrossBarPlane();
            InvalidateBuffer();
        }

        private void dbHeadSupMove_Leave(object sender, EventArgs e)
        {
            // Only the head brace plane depends on this move, and only while the moved-side radio
            // is checked.
            mDef.mHeadSupportMove = dbHeadSupMove.dValue;
            ComputeHeadSupportingPlane();
            InvalidateBuffer();
        }

        private void dbPegWidth_Leave(object sender, EventArgs e)
        {
            // The peg fields are read directly from the controls during the build; storing them in
            // mDef keeps them for the next opening.
            mDef.mPegWidth = dbPegWidth.dValue;
            InvalidateBuffer();
        }

        private void dbPegDepth_Leave(object sender, EventArgs e)
        {
            mDef.mPegDepth = dbPegDepth.dValue;
            InvalidateBuffer();
        }

        private void dbPegAddDepth_Leave(object sender, EventArgs e)
        {
            mDef.mPegAddDepth = dbPegAddDepth.dValue;
            InvalidateBuffer();
        }

        private void dbOffset_Leave(object sender, EventArgs e)
        {
            mDef.mPegOffset = dbOffset.dValue;
            InvalidateBuffer();
        }

        private void chbStudCreatePeg_CheckedChanged(object sender, EventArgs e)
        {
            mDef.mStudCreatePeg = chbStudCreatePeg.Checked;
            InvalidateBuffer();
        }

        private void chbHeadSupportCreatePeg_CheckedChanged(object sender, EventArgs e)
        {
            mDef.mHeadSupportCreatePeg = chbHeadSupportCreatePeg.Checked;
            InvalidateBuffer();
        }

        private void chbCrossBarCreatePeg_CheckedChanged(object sender, EventArgs e)
        {
            mDef.mCrossBarCreatePeg = chbCrossBarCreatePeg.Checked;
            InvalidateBuffer();
        }

        private void chbSupportCreatePeg_CheckedChanged(object sender, EventArgs e)
        {
            mDef.mSupportCreatePeg = chbSupportCreatePeg.Checked;
            InvalidateBuffer();
        }

        /// <summary>
        /// Keeps the support angle, its top point and its bottom point consistent. The rise is
        /// dbNivPurlin minus zLow, where zLow is the build section level plus the sill height when
        /// a sill is built. Which value is derived depends on which ends are fixed.
        /// </summary>
        void ComputeSupportAngleOrMeasure()
        {
            try
            {
                double zLow = dbNivBuildSec.dValue;

                if (this.chbCreateSill.Checked && gpSill.Enabled)
                {
                    // Supports stand on the sill when there is one, so its height shortens the
                    // rise.
                    zLow += dbSillHeight.dValue;
                }

                if (chbFixSupportBottom.Checked && chbFixSupportTop.Checked)
                {
                    // Both ends fixed: the angle comes from rise and horizontal run. Example: rise
                    // 2000, bottom 1500, top 500 gives atan2(2000, 1000) ≈ 63.43 degrees.
                    double rad = Math.Atan2(dbNivPurlin.dValue - zLow, dbSupportBottom.dValue - dbSupportTop.dValue);
                    dbSupportAngle.dValue = rad * (180 / Math.PI);
                }
                else if (!chbFixSupportBottom.Checked)
                {
                    // Bottom free: bottom = top + rise / tan(angle). Example: top 500, rise 2000,
                    // 45 degrees gives a bottom of 2500.
                    dbSupportBottom.dValue = dbSupportTop.dValue + ((dbNivPurlin.dValue - zLow) / Math.Tan(dbSupportAngle.dValue / 180 * Math.PI));
                }
                else
                {
                    // Top free: top = bottom - rise / tan(angle). Example: bottom 2500, rise 2000,
                    // 45 degrees gives a top of 500.
                    dbSupportTop.dValue = dbSupportBottom.dValue - ((dbNivPurlin.dValue - zLow) / Math.Tan(dbSupportAngle.dValue / 180 * Math.PI));
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Fixed ends are editable. The angle is editable only when an end is free, because with
        /// both fixed it is derived.
        /// </summary>
        void SetSupportControlsEnable()
        {
            dbSupportBottom.Enabled = chbFixSupportBottom.Checked;
            dbSupportTop.Enabled = chbFixSupportTop.Checked;
            dbSupportAngle.Enabled = !chbFixSupportBottom.Checked || !chbFixSupportTop.Checked;
        }

        /// <summary>
        /// Stores each point as a signed distance from the axis origin along the axis, with the
        /// smaller one as the start. A point counts as ahead of the origin when its unit direction
        /// from the origin lies within 0.01 of the axis's unit direction; otherwise its distance is
        /// negated.
        /// </summary>
        void SetStartAndEnd(VecXYZ p1, VecXYZ p2, EqRay timRay)
        {
            try
            {
                VecXYZ timDir = VecXYZ.Normalize(timRay.Dir);
                VecXYZ dirP1 = VecXYZ.Normalize(p1 - timRay.Org);
                VecXYZ dirP2 = VecXYZ.Normalize(p2 - timRay.Org);

                bool dir1IsPositive = timDir.GetDistanceTo(dirP1) < 0.01;
                bool dir2IsPositive = timDir.GetDistanceTo(dirP2) < 0.01;

                double dirDist1 = p1.GetDistanceTo(timRay.Org);
                double dirDist2 = p2.GetDistanceTo(timRay.Org);

                if (!dir1IsPositive)
                {
                    dirDist1 = -dirDist1;
                }

                if (!dir2IsPositive)
                {
                    dirDist2 = -dirDist2;
                }

                // Sorting makes the start the smaller distance whatever order the points came in.
                // Example: axis origin at 0 along +X, p1 at 3000, p2 at -500 gives distances 3000
                // and -500, which swap to start -500 and end 3000.
                if (dirDist2 < dirDist1)
                {
                    double temp = dirDist1;
                    dirDist1 = dirDist2;
                    dirDist2 = temp;
                }

                dbStartPt.dValue = dirDist1;
                dbEndPt.dValue = dirDist2;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Builds the vertical plane through the axis origin, with normal (Dir.Y, -Dir.X, 0) lying
        /// flat and across the axis, then shifts it by the side option. The chosen side is also
        /// written to mDef, so this must run for mDef to match the radios.
        /// </summary>
        void ComputeHeadSupportingPlane()
        {
            try
            {
                mHeadSupportPlane = new EqPlane(mPurlinAxis.Org, new VecXYZ(mPurlinAxis.Dir.Y, -(mPurlinAxis.Dir.X), 0));
                mHeadSupportPlane.N.Normalize();
                // Middle is the default, index 1, and keeps the plane through the axis itself.
                mDef.mHeadSupportSide = 1;

                if (rbOutside.Checked)
                {
                    mDef.mHeadSupportSide = 0;
                    // Outside moves the plane so the brace is flush with one face of the stud.
                    // Example: stud height 160, brace width 100 gives a shift of (160 - 100) / 2 =
                    // 30.
                    mHeadSupportPlane = EqPlane.CloneParallel(mHeadSupportPlane, (dbStudHeight.dValue - dbHeadSupportWidth.dValue) * 0.5);
                }
                else if (rbInside.Checked)
                {
                    mDef.mHeadSupportSide = 2;
                    // Inside is the same shift toward the other face, -30 in the example above.
                    mHeadSupportPlane = EqPlane.CloneParallel(mHeadSupportPlane, (-(dbStudHeight.dValue - dbHeadSupportWidth.dValue)) * 0.5);
                }
                else if (rbHeadSupMove.Checked)
                {
                    // Moved starts from the outside shift and adds dbHeadSupMove. Example: 30 + 15
                    // = 45.
                    mDef.mHeadSupportSide = 3;
                    //von Vorgabeebene aus nach innen verschieben
                    mHeadSupportPlane = EqPlane.CloneParallel(mHeadSupportPlane, ((dbStudHeight.dValue - dbHeadSupportWidth.dValue) * 0.5) + dbHeadSupMove.dValue);
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Same construction as ComputeHeadSupportingPlane, using the crossbar width, the crossbar
        /// side radios and dbCrossBarMove, and it writes mDef.mCrossBarSide.
        /// </summary>
        void ComputeCrossBarPlane()
        {
            try
            {
                mCrossPlane = new EqPlane(mPurlinAxis.Org, new VecXYZ(mPurlinAxis.Dir.Y, -(mPurlinAxis.Dir.X), 0));
                mCrossPlane.N.Normalize();
                mDef.mCrossBarSide = 1;

                if (rbOutsideCross.Checked)
                {
                    mDef.mCrossBarSide = 0;
                    mCrossPlane = EqPlane.CloneParallel(mCrossPlane, (dbStudHeight.dValue - dbCrossBarWidth.dValue) * 0.5);
                }
                else if (rbInsideCross.Checked)
                {
                    mDef.mCrossBarSide = 2;
                    mCrossPlane = EqPlane.CloneParallel(mCrossPlane, (-(dbStudHeight.dValue - dbCrossBarWidth.dValue)) * 0.5);
                }
                else if (rbCrossBarMove.Checked)
                {
                    mDef.mCrossBarSide = 3;
                    //von Vorgabeebene aus nach innen verschieben
                    mCrossPlane = EqPlane.CloneParallel(mCrossPlane, ((dbStudHeight.dValue - dbCrossBarWidth.dValue) * 0.5) + dbCrossBarMove.dValue);
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Builds the three plain-offset planes used for studs, supports and the sill, each moved
        /// from the vertical axis plane by its own distance.
        /// </summary>
        void ComputePlanes()
        {
            try
            {
                mSillPlane = new EqPlane(mPurlinAxis.Org, new VecXYZ(mPurlinAxis.Dir.Y, -(mPurlinAxis.Dir.X), 0));
                mSillPlane.N.Normalize();

                mStudPlane = EqPlane.CloneParallel(mSillPlane, dbStudMove.dValue);
                mSupportPlane = EqPlane.CloneParallel(mSillPlane, dbSupportMove.dValue);
                // The sill plane is overwritten last because the stud and support clones above
                // must be taken from the unshifted axis plane.
                mSillPlane = EqPlane.CloneParallel(mSillPlane, dbSillMove.dValue);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        void SetControlsEnable()
        {
            // The move field and its label are enabled only while the moved-side radio of their
            // group is checked.
            this.lbHeadSupMove.Enabled = this.dbHeadSupMove.Enabled = this.rbHeadSupMove.Checked;
            this.lbCrossBarMove.Enabled = this.dbCrossBarMove.Enabled = this.rbCrossBarMove.Checked;
        }

        /// <summary>
        /// The single entry point for refreshing the preview after any edit. It does nothing during
        /// Load.
        /// </summary>
        void InvalidateBuffer()
        {
            if (onLoad)
            {
                return;
            }

            CreateBufferTree();
            CreatePreview();
        }

        /// <summary>
        /// Rebuilds mBuffer from the current control values. The tree holds an optional copy of the
        /// timber for peg joints and a group client holding every stud, brace, sill, crossbar and
        /// support. Positions along the axis are taken relative to studOrg, and placement follows
        /// the stud loop, then sill, crossbars and end supports.
        /// </summary>
        void CreateBufferTree()
        {
            try
            {
                // A fresh tree on every call, so no earlier preview parts survive. It is
                // constructed with the project tree's last ID.
                mBuffer = new NCTreeStructW(this.ProjectTree().GetLastID());

                SolidObjMaterialW material = mBuffer.StandardMaterialCreateFrom(lblMaterialName.Text, "Standard");

                // Stays -1 unless studs, supports or braces are pegged. Crossbars are not in this
                // test because their pegs go into studs, not into the timber.
                int peg = -1;

                if (chbStudCreatePeg.Checked || chbSupportCreatePeg.Checked || chbHeadSupportCreatePeg.Checked)
                {
                    // A client carrying the matrix of the timber's parent gets a copy of the
                    // timber, and peg then holds that copy's ID so pegs and holes can target it.
                    peg = mBuffer.NODE_CreateLogicalClient(0, "h", this.ProjectTree().NODE_GetMatrix(this.ProjectTree().NODE_GetParentID(mPurlinID, 1)));
                    peg = mBuffer.BOUGH_InsertNode(peg, this.ProjectTree(), mPurlinID);
                    mBuffer.NODE_SetAsCurrent(0);
                }

                // A client with the build section's matrix, then a group client below it; every
                // part is placed under the group client, and NODE_SetAsCurrent(client) is repeated
                // before each placement because setting material and cuts changes the current
                // node.
                int client = mBuffer.NODE_CreateLogicalClient(0, "h", this.ProjectTree().NODE_GetMatrix(this.mMdiParent.project.CurrentBuildSectionID));
                mBuffer.NODE_SetAsCurrent(client);
                client = mBuffer.NODE_CreateLogicalClient(this.mMdiParent.StrMan.FindStringByKey("Gruppe"));
                mBuffer.NODE_SetAsCurrent(client);
                mBuffer.NODE_SetMachineNumber(20001);

                VecXYZ timberAxis = mPurlinAxis.Dir;

                // Starts as the full run length and is divided into the stud pitch below.
                double studPitch = dbEndPt.dValue - dbStartPt.dValue;

                mBuffer.SetPlacingTyp(false);

                // Without the BEAM component nothing can be placed; the buffer keeps only its
                // clients.
                if (!mBuffer.NODE_SelectComponent("BEAM"))
                {
                    return;
                }

                // Plan angle of the axis, passed as the stud rotation. Later code reuses the
                // variable for the support angle.
                double timberRot = Math.Atan2(timberAxis.X, timberAxis.Y);
                VecXYZ timDir = VecXYZ.Normalize(timberAxis);

                // Bottom level of the studs: build section level, raised by the sill height when a
                // sill is built.
                double zLow = dbNivBuildSec.dValue;

                if (chbCreateSill.Checked && gpSill.Enabled)
                {
                    zLow += dbSillHeight.dValue;
                }

                // Brace end offsets for a brace of depth h. With equal horizontal and vertical
                // reach (45 degrees) both are sqrt(2) * h / 2; h = 100 gives 70.71.
                double headSupporting = Math.Sqrt(2d) * dbHeadSupportHeight.dValue * 0.5;
                double headSupportingPart = headSupporting;

                if (!dbHeadSupporting.IsEqual(dbHeadSupportingVertical.dValue))
                {
                    // Unequal reaches: headSupporting = (h/2) / sin(atan2(vertical, horizontal))
                    // and headSupportingPart = (h/2) / sin(atan2(horizontal, vertical)). Example:
                    // horizontal 800, vertical 600, h 100 gives 50 / 0.6 = 83.33 and 50 / 0.8 =
                    // 62.5.
                    double rad = Math.Atan2(dbHeadSupportingVertical.dValue, dbHeadSupporting.dValue);

                    headSupporting = (dbHeadSupportHeight.dValue * 0.5) / Math.Sin(rad);

                    rad = Math.Atan2(dbHeadSupporting.dValue, dbHeadSupportingVertical.dValue);

                    headSupportingPart = (dbHeadSupportHeight.dValue * 0.5) / Math.Sin(rad);
                }

                double pos = 0;

                // Slot count: the stud count plus one empty slot for each unchecked end stud. The
                // loop skips those slots but they keep the spacing. Example: count 3 with the
                // first stud off gives 4 slots.
                int anzahl = (int)dbCount.dValue;

                if (!chbFirstStud.Checked && !mOnlyOneStud)
                {
                    anzahl++;
                }

                if (!chbLastStud.Checked && !mOnlyOneStud)
                {
                    anzahl++;
                }

                // Both ends present: pitch = (run - width) / (slots - 1), starting half a width
                // in, so the outer faces meet the start and end. Example: run 4000, width 160, 4
                // slots gives pitch 1280 and centres at 80, 1360, 2640, 3920.
                if (chbFirstStud.Checked && chbLastStud.Checked && !mOnlyOneStud)
                {
                    studPitch = (studPitch - dbStudWidth.dValue) / (anzahl - 1);
                    pos = dbStudWidth.dValue * 0.5;
                }
                else if (!chbFirstStud.Checked && !chbLastStud.Checked || this.mOnlyOneStud)
                {
                    // Single stud: 2 slots over a zero run make the pitch one stud width. The
                    // position comes from mBeamPosition, and the slot count drops to 1 so exactly
                    // one stud is placed.
                    if (this.mOnlyOneStud)
                    {
                        anzahl = 2;
                    }

                    studPitch = (studPitch + dbStudWidth.dValue) / (anzahl - 1);
                    pos = -dbStudWidth.dValue * 0.5;

                    if (this.mOnlyOneStud)
                    {
                        if (this.mBeamPosition == 1)
                        {
                            pos = 0;
                        }
                        else if (this.mBeamPosition == 2)
                        {
                            pos = dbStudWidth.dValue * 0.5;
                        }

                        anzahl = 1;
                    }
                }
                else if (!chbFirstStud.Checked)
                {
                    // Only the first stud missing: pitch = run / (slots - 1), starting half a
                    // width before the start.
                    studPitch /= (anzahl - 1);
                    pos = -dbStudWidth.dValue * 0.5;
                }
                else if (!chbLastStud.Checked)
                {
                    // Only the last stud missing: pitch = run / (slots - 1), starting half a width
                    // after the start.
                    studPitch /= (anzahl - 1);
                    pos = dbStudWidth.dValue * 0.5;
                }

                // Shows the pitch actually used, replacing the estimate from Load.
                dbField.dValue = studPitch;

                // Horizontal plane at the axis origin's level with a downward normal. Stud tops,
                // brace tops and support tops are cut or pegged against it.
                EqPlaneW studCutterPlane = new EqPlaneW(mPurlinAxis.Org.X, mPurlinAxis.Org.Y, mPurlinAxis.Org.Z, 0, 0, -1);

                // Collects, as pairs of points along the axis, the open bays between neighbouring
                // studs, from one stud's far face to the next stud's near face. The crossbar pass
                // places one crossbar per pair and per row.
                List<KeyValue<VecXYZ, VecXYZ>> supportPart = new List<KeyValue<VecXYZ, VecXYZ>>();

                VecXYZ studOrg = this.mPurlinAxis.Org + timDir * dbStartPt.dValue;
                VecXYZ studEnd = this.mPurlinAxis.Org + timDir * dbEndPt.dValue;

                // IDs of placed studs in axis order. Sill pegs and crossbar pegs look up their
                // studs here.
                List<int> studList = new List<int>();

                // Set when studs get pegs into the timber copy. Those studs receive their end cuts
                // after the loop, unless the sill pass clears the flag.
                bool createPeg = false;

                for (int a = 0; a < anzahl; a++)
                {
                    mBuffer.NODE_SetAsCurrent(client);

                    if (!mOnlyOneStud)
                    {
                        // An empty first slot places no stud but still adds its bay, running from
                        // studOrg to the next stud's near face at pitch - width. It advances pos
                        // itself because continue skips the step at the loop end.
                        if (!chbFirstStud.Checked && a == 0)
                        {
                            supportPart.Add(new KeyValue<VecXYZ, VecXYZ>(studOrg, studOrg + (timDir * (studPitch - dbStudWidth.dValue))));
                            pos += studPitch;
                            continue;
                        }
                        else if (!chbLastStud.Checked && a == anzahl - 1)
                        {
                            // The empty last slot places nothing. pos need not advance because the
                            // loop ends here.
                            continue;
                        }
                    }

                    // Stud centre on the axis at offset pos, projected onto the stud plane. The
                    // stud runs from that point at axis level down to zLow.
                    VecXYZ studAxis = timDir * pos + studOrg;

                    //Achse der Stud
                    VecXYZ studPos = EqPlane.GetPointProjection(mStudPlane, studAxis);

                    int stud = mBuffer.NODE_PlaceComponent(
                        mMdiParent.StrMan.FindStringByKey("Stiel"),
                        studPos.convertW(),
                        new XYZW(studPos.X, studPos.Y, zLow),
                        timberRot,
                        this.dbStudWidth.dValue,
                        this.dbStudHeight.dValue);

                    studList.Add(stud);

                    // Machine number and material apply to the current node, so the new stud is
                    // made current first.
                    mBuffer.NODE_SetAsCurrent(stud);
                    mBuffer.NODE_SetMachineNumber(10001);
                    mBuffer.NODE_SetMaterial(material);

                    // Without pegs the stud gets standard end cuts. With pegs, its top is pegged
                    // upward into the timber copy at the cutter plane.
                    if (!chbStudCreatePeg.Checked)
                    {
                        TreeCNC.PlaceAlwaysCutsOnTheEnd(mBuffer, stud);
                    }
                    else
                    {
                        PlacePegAndHole(mBuffer, studCutterPlane, new EqRayW(studPos.X, studPos.Y, studPos.Z, 0, 0, 1), peg, stud, dbStudWidth.dValue, dbStudHeight.dValue);
                        createPeg = true;
                    }

                    if (chbCreateHeadSupport.Checked)
                    {
                        VecXYZ headSupportAn = null;

                        // Brace on the start-side face: every stud except the first gets one, and
                        // the first gets one only when the first-stud option is set and there is
                        // no start support.
                        if (a != 0 || (chbFirstStudSup.Checked && !chbSupportStart.Checked))
                        {
                            // The last stud gets no braces at all when an end support is built.
                            // pos advances here because continue skips the step at the loop end.
                            if (a == anzahl - 1 && chbSupportEnd.Checked)
                            {
                                pos += studPitch;
                                continue;
                            }

                            // The point on the stud face is half a width back from the centre; the
                            // other point lies further along the axis by the horizontal reach
                            // minus headSupporting. Only the stud-face point is then lowered by
                            // headSupportingPart minus the vertical reach. Example: reach 800/600,
                            // h 100 gives 716.67 along and 537.5 down.
                            VecXYZ headSupportPos = studAxis - (timDir * (dbStudWidth.dValue * 0.5));
                            headSupportAn = headSupportPos - timDir * (dbHeadSupporting.dValue - headSupporting);

                            headSupportPos.Z += headSupportingPart - dbHeadSupportingVertical.dValue;

                            headSupportPos = EqPlane.GetPointProjection(mHeadSupportPlane, headSupportPos);
                            headSupportAn = EqPlane.GetPointProjection(mHeadSupportPlane, headSupportAn);

                            mBuffer.NODE_SetAsCurrent(client);

                            int sup1 = mBuffer.NODE_PlaceComponent(
                                this.mMdiParent.StrMan.FindStringByKey("Kopfband"),
                                headSupportAn.convertW(),
                                headSupportPos.convertW(),
                                0,
                                this.dbHeadSupportWidth.dValue,
                                this.dbHeadSupportHeight.dValue);

                            mBuffer.NODE_SetAsCurrent(sup1);
                            mBuffer.NODE_SetMachineNumber(10001);
                            mBuffer.NODE_SetMaterial(material);

                            // Without pegs the brace is sawn flat against the stud face, a plane
                            // whose normal is the axis, and at its top against the cutter plane.
                            // With pegs it is pegged into the stud and into the timber copy
                            // instead.
                            if (!chbHeadSupportCreatePeg.Checked)
                            {
                                mBuffer.CNC_PlaceSaw(sup1, new EqRayW(headSupportPos.X, headSupportPos.Y, headSupportPos.Z, headSupportAn.X - headSupportPos.X, headSupportAn.Y - headSupportPos.Y, headSupportAn.Z - headSupportPos.Z), new EqPlaneW(headSupportPos.X, headSupportPos.Y, headSupportPos.Z, timDir.X, timDir.Y, timDir.Z), new EqPlaneW(), 0, false);
                                mBuffer.CNC_PlaceSaw(sup1, new EqRayW(headSupportAn.X, headSupportAn.Y, headSupportAn.Z, headSupportPos.X - headSupportAn.X, headSupportPos.Y - headSupportAn.Y, headSupportPos.Z - headSupportAn.Z), studCutterPlane, new EqPlaneW(), 0, false);
                            }
                            else
                            {
                                PlacePegAndHole(mBuffer, new EqPlaneW(headSupportPos.X, headSupportPos.Y, headSupportPos.Z, timDir.X, timDir.Y, timDir.Z), new EqRayW(headSupportPos.X, headSupportPos.Y, headSupportPos.Z, headSupportAn.X - headSupportPos.X, headSupportAn.Y - headSupportPos.Y, headSupportAn.Z - headSupportPos.Z), stud, sup1, dbHeadSupportWidth.dValue, dbHeadSupportHeight.dValue);
                                PlacePegAndHole(mBuffer, studCutterPlane, new EqRayW(headSupportAn.X, headSupportAn.Y, headSupportAn.Z, headSupportPos.X - headSupportAn.X, headSupportPos.Y - headSupportAn.Y, headSupportPos.Z - headSupportAn.Z), peg, sup1, this.dbHeadSupportWidth.dValue, this.dbHeadSupportHeight.dValue);
                            }
                        }

                        // Brace on the end-side face: every stud except the last gets one, and the
                        // last gets one only when the last-stud option is set and there is no end
                        // support.
                        if (a < anzahl - 1 || (chbLastStudSup.Checked && !this.chbSupportEnd.Checked))
                        {
                            // Where a start support is built, the first stud gets no end-side
                            // brace. Its bay is added here, and continue skips the normal bay step
                            // below so the bay is not added twice.
                            if (a == 0 && this.chbSupportStart.Checked)
                            {
                                supportPart.Add(new KeyValue<VecXYZ, VecXYZ>(studOrg + (timDir * (pos + dbStudWidth.dValue * 0.5)), studOrg + (timDir * (pos + studPitch - dbStudWidth.dValue * 0.5))));
                                pos += studPitch;
                                continue;
                            }

                            VecXYZ headSupportPos = studAxis + (timDir * (dbStudWidth.dValue * 0.5));
                            headSupportAn = headSupportPos + timDir * (dbHeadSupporting.dValue - headSupporting);

                            headSupportPos.Z += headSupportingPart - dbHeadSupportingVertical.dValue;

                            headSupportPos = EqPlane.GetPointProjection(this.mHeadSupportPlane, headSupportPos);
                            headSupportAn = EqPlane.GetPointProjection(this.mHeadSupportPlane, headSupportAn);

                            mBuffer.NODE_SetAsCurrent(client);

                            int sup1 = mBuffer.NODE_PlaceComponent(
                                this.mMdiParent.StrMan.FindStringByKey("Kopfband"),
                                headSupportAn.convertW(),
                                headSupportPos.convertW(),
                                0,
                                this.dbHeadSupportWidth.dValue,
                                this.dbHeadSupportHeight.dValue);

                            mBuffer.NODE_SetAsCurrent(sup1);
                            mBuffer.NODE_SetMachineNumber(10001);
                            mBuffer.NODE_SetMaterial(material);

                            if (!chbHeadSupportCreatePeg.Checked)
                            {
                                mBuffer.CNC_PlaceSaw(sup1, new EqRayW(headSupportPos.X, headSupportPos.Y, headSupportPos.Z, headSupportAn.X - headSupportPos.X, headSupportAn.Y - headSupportPos.Y, headSupportAn.Z - headSupportPos.Z), new EqPlaneW(headSupportPos.X, headSupportPos.Y, headSupportPos.Z, timDir.X, timDir.Y, timDir.Z), new EqPlaneW(), 0, false);
                                mBuffer.CNC_PlaceSaw(sup1, new EqRayW(headSupportAn.X, headSupportAn.Y, headSupportAn.Z, headSupportPos.X - headSupportAn.X, headSupportPos.Y - headSupportAn.Y, headSupportPos.Z - headSupportAn.Z), studCutterPlane, new EqPlaneW(), 0, false);
                            }
                            else
                            {
                                PlacePegAndHole(mBuffer, new EqPlaneW(headSupportPos.X, headSupportPos.Y, headSupportPos.Z, timDir.X, timDir.Y, timDir.Z), new EqRayW(headSupportPos.X, headSupportPos.Y, headSupportPos.Z, headSupportAn.X - headSupportPos.X, headSupportAn.Y - headSupportPos.Y, headSupportAn.Z - headSupportPos.Z), stud, sup1, this.dbHeadSupportWidth.dValue, this.dbHeadSupportHeight.dValue);
                                PlacePegAndHole(mBuffer, studCutterPlane, new EqRayW(headSupportAn.X, headSupportAn.Y, headSupportAn.Z, headSupportPos.X - headSupportAn.X, headSupportPos.Y - headSupportAn.Y, headSupportPos.Z - headSupportAn.Z), peg, sup1, this.dbHeadSupportWidth.dValue, this.dbHeadSupportHeight.dValue);
                            }
                        }
                    }

                    // Every stud except the last opens a bay up to the next stud's near face.
                    if (a < anzahl - 1)
                    {
                        supportPart.Add(new KeyValue<VecXYZ, VecXYZ>(studOrg + (timDir * (pos + dbStudWidth.dValue * 0.5)), studOrg + (timDir * (pos + studPitch - dbStudWidth.dValue * 0.5))));
                    }

                    pos += studPitch;
                }

                int sill = -1;

                // The sill spans the whole run from start to end along the sill plane. It is not
                // built in single-stud mode or while the sill group is disabled.
                if (chbCreateSill.Checked && gpSill.Enabled && !mOnlyOneStud)
                {
                    mBuffer.NODE_SetAsCurrent(client);

                    VecXYZ sillStart = EqPlane.GetPointProjection(mSillPlane, studOrg);
                    VecXYZ sillEnd = EqPlane.GetPointProjection(mSillPlane, studEnd);

                    // The sill's centre line lies half its height below zLow, so its top is level
                    // with the stud bottoms. Example: build section level 0, sill height 120 gives
                    // zLow 120 and a centre at 60.
                    sill = mBuffer.NODE_PlaceComponent(
                        mMdiParent.StrMan.FindStringByKey("Schwelle"),
                        new XYZW(sillStart.X, sillStart.Y, zLow - dbSillHeight.dValue * 0.5),
                        new XYZW(sillEnd.X, sillEnd.Y, zLow - dbSillHeight.dValue * 0.5),
                        0,
                        this.dbSillWidth.dValue,
                        this.dbSillHeight.dValue);

                    mBuffer.NODE_SetAsCurrent(sill);
                    mBuffer.NODE_SetMachineNumber(10001);
                    mBuffer.NODE_SetMaterial(material);

                    TreeCNC.PlaceAlwaysCutsOnTheEnd(mBuffer, sill);

                    // With a sill, stud bottoms are pegged into it and createPeg is cleared. The
                    // end-cut pass below therefore runs only for studs pegged into the timber
                    // without a sill.
                    if (chbStudCreatePeg.Checked)
                    {
                        createPeg = false;

                        foreach (int stud in studList)
                        {
                            PlacePegAndHole(mBuffer, new EqPlaneW(sillStart.X, sillStart.Y, zLow, 0, 0, 1), new EqRayW(sillStart.X, sillStart.Y, zLow, 0, 0, 1), sill, stud, dbStudWidth.dValue, dbStudHeight.dValue);
                        }
                    }
                }

                if (createPeg)
                {
                    foreach (int stud in studList)
                    {
                        TreeCNC.PlaceAlwaysCutsOnTheEnd(mBuffer, stud);
                    }
                }

                // Crossbar rows fill the height between zLow and the timber level, once per bay.
                // They are skipped in single-stud mode, with a count of 0, or while the group is
                // disabled.
                if (this.gpCrossBar.Enabled && dbCrossBarCount.dValue > 0 && !mOnlyOneStud)
                {
                    double cBarZLow = zLow;

                    // A relative start height is measured from the build section level, so the
                    // sill height is taken back off the base.
                    if (this.chbCreateSill.Checked && this.chbRelativHeightCross.Checked)
                    {
                        cBarZLow -= this.dbSillHeight.dValue;
                    }

                    // Without a relative start the rows split the full height into count + 1
                    // fields. Example: timber level 3000, zLow 120, 2 rows, height 100 gives
                    // fields of (2880 + 100) / 3 = 993.33 and row centres at 1063.33 and 2056.67.
                    double cutHeight = this.dbNivPurlin.dValue - cBarZLow;

                    int cBarCount = (int)(this.dbCrossBarCount.dValue + 1);

                    // With a relative start the first row sits at the start height and the
                    // remaining height is split into count fields. Example: start 500, zLow 120
                    // with no sill gives (2280 + 100) / 2 = 1190 and centres at 670 and 1860.
                    if (this.chbRelativHeightCross.Checked)
                    {
                        cutHeight = this.dbNivPurlin.dValue - cBarZLow - this.dbStartHeightCrossBar.dValue - this.dbCrossBarHeight.dValue;
                        cBarCount--;
                    }

                    double crossField = (cutHeight + this.dbCrossBarHeight.dValue) / cBarCount;
                    this.dbCrossBarField.dValue = crossField;

                    double start = crossField - this.dbCrossBarHeight.dValue * 0.5;

                    if (chbRelativHeightCross.Checked)
                    {
                        start = this.dbStartHeightCrossBar.dValue + (this.dbCrossBarHeight.dValue * 0.5);
                    }

                    // Outer loop over rows, inner loop over bays; studNumber counts bays for the
                    // peg lookup.
                    for (int s = 0; s < this.dbCrossBarCount.dValue; s++)
                    {
                        int studNumber = 0;

                        foreach (KeyValue<VecXYZ, VecXYZ> value in supportPart)
                        {
                            VecXYZ cBarStart = new VecXYZ(value.mKey.X, value.mKey.Y, cBarZLow + start);
                            VecXYZ cBarEnd = new VecXYZ(value.mValue.X, value.mValue.Y, cBarZLow + start);

                            cBarStart = EqPlane.GetPointProjection(mCrossPlane, cBarStart);
                            cBarEnd = EqPlane.GetPointProjection(mCrossPlane, cBarEnd);

                            mBuffer.NODE_SetAsCurrent(client);

                            int riegel = mBuffer.NODE_PlaceComponent(
                                this.mMdiParent.StrMan.FindStringByKey("Riegel"),
                                cBarStart.convertW(),
                                cBarEnd.convertW(),
                                0,
                                this.dbCrossBarWidth.dValue,
                                this.dbCrossBarHeight.dValue);

                            mBuffer.NODE_SetAsCurrent(riegel);
                            mBuffer.NODE_SetMachineNumber(10001);
                            mBuffer.NODE_SetMaterial(material);

                            if (!chbCrossBarCreatePeg.Checked)
                            {
                                TreeCNC.PlaceAlwaysCutsOnTheEnd(mBuffer, riegel);
                            }
                            else
                            {
                                // Picks the stud at each end of the bay from studList. Without a
                                // first stud, bay 0 has only an end stud; bay n otherwise runs
                                // from stud n-1 to stud n. With a first stud, bay n runs from stud
                                // n to stud n+1. A -1 end gets no peg.
                                int timStart = -1;
                                int timEnd = -1;

                                if (!chbFirstStud.Checked && studNumber == 0)
                                {
                                    timEnd = studList[studNumber];
                                }
                                else if (!chbFirstStud.Checked)
                                {
                                    timStart = studList[studNumber - 1];

                                    if (studNumber != studList.Count)
                                    {
                                        timEnd = studList[studNumber];
                                    }
                                }
                                else
                                {
                                    timStart = studList[studNumber];

                                    if (studNumber != studList.Count - 1)
                                    {
                                        timEnd = studList[studNumber + 1];
                                    }
                                }

                                if (timStart != -1)
                                {
                                    PlacePegAndHole(mBuffer, new EqPlaneW(cBarStart.X, cBarStart.Y, cBarStart.Z, timDir.X, timDir.Y, timDir.Z), new EqRayW(cBarStart.X, cBarStart.Y, cBarStart.Z, cBarEnd.X - cBarStart.X, cBarEnd.Y - cBarStart.Y, cBarEnd.Z - cBarStart.Z), timStart, riegel, this.dbCrossBarWidth.dValue, this.dbCrossBarHeight.dValue);
                                }

                                if (timEnd != -1)
                                {
                                    PlacePegAndHole(mBuffer, new EqPlaneW(cBarEnd.X, cBarEnd.Y, cBarEnd.Z, timDir.X, timDir.Y, timDir.Z), new EqRayW(cBarEnd.X, cBarEnd.Y, cBarEnd.Z, cBarStart.X - cBarEnd.X, cBarStart.Y - cBarEnd.Y, cBarStart.Z - cBarEnd.Z), timEnd, riegel, this.dbCrossBarWidth.dValue, this.dbCrossBarHeight.dValue);
                                }

                                studNumber++;
                            }
                        }

                        // Moves up one field for the next row.
                        start += crossField;
                    }
                }

                // The variables are reused: timberRot becomes the support's tilt from vertical,
                // and headSupporting becomes half the support depth measured along the axis.
                // Example: bottom 1500, top 500, rise 2000 gives atan2(1000, 2000) ≈ 26.57 degrees
                // and, with depth 120, 60 / cos ≈ 67.08.
                if (chbSupportStart.Checked || chbSupportEnd.Checked && !mOnlyOneStud)
                {
                    timberRot = Math.Atan2(Math.Abs(this.dbSupportBottom.dValue - this.dbSupportTop.dValue), this.dbNivPurlin.dValue - zLow);

                    headSupporting = (this.dbSupportHeight.dValue * 0.5) / Math.Cos(timberRot);
                }

                // Start support: both points are measured from studOrg along the axis and pulled
                // back by the half-depth offset. The foot is set to zLow, the top stays at axis
                // level, and both are projected onto the support plane. The tab test skips it in
                // single-stud mode.
                if (this.chbSupportStart.Checked && this.tbSupport.Visible)
                {
                    VecXYZ supStart = studOrg + timDir * (this.dbSupportBottom.dValue - headSupporting);
                    VecXYZ supEnd = studOrg + timDir * (this.dbSupportTop.dValue - headSupporting);
                    supStart.Z = zLow;

                    VecXYZ startP = EqPlane.GetPointProjection(this.mSupportPlane, supStart);
                    VecXYZ endP = EqPlane.GetPointProjection(this.mSupportPlane, supEnd);

                    mBuffer.NODE_SetAsCurrent(client);

                    int support = mBuffer.NODE_PlaceComponent(
                        this.mMdiParent.StrMan.FindStringByKey("Strebe"),
                        startP.convertW(),
                        endP.convertW(),
                        0,
                        dbSupportWidth.dValue,
                        dbSupportHeight.dValue);

                    mBuffer.NODE_SetAsCurrent(support);
                    mBuffer.NODE_SetMachineNumber(10001);
                    mBuffer.NODE_SetMaterial(material);

                    // Without pegs the foot is sawn level and the top against the cutter plane.
                    // With pegs the foot is pegged into the sill when one exists, otherwise sawn
                    // level, and the top is pegged into the timber copy.
                    if (!chbSupportCreatePeg.Checked)
                    {
                        mBuffer.CNC_PlaceSaw(support, new EqRayW(startP.X, startP.Y, startP.Z, startP.X - endP.X, startP.Y - endP.Y, startP.Z - endP.Z), new EqPlaneW(startP.X, startP.Y, startP.Z, 0, 0, 1), new EqPlaneW(), 0, false);
                        mBuffer.CNC_PlaceSaw(support, new EqRayW(endP.X, endP.Y, endP.Z, endP.X - startP.X, endP.Y - startP.Y, endP.Z - startP.Z), studCutterPlane, new EqPlaneW(), 0, false);
                    }
                    else
                    {
                        if (sill != -1)
                        {
                            PlacePegAndHole(mBuffer, new EqPlaneW(startP.X, startP.Y, zLow, 0, 0, 1), new EqRayW(startP.X, startP.Y, startP.Z, startP.X - endP.X, startP.Y - endP.Y, startP.Z - endP.Z), sill, support, this.dbSupportWidth.dValue, this.dbSupportHeight.dValue);
                        }
                        else
                        {
                            mBuffer.CNC_PlaceSaw(support, new EqRayW(startP.X, startP.Y, startP.Z, startP.X - endP.X, startP.Y - endP.Y, startP.Z - endP.Z), new EqPlaneW(startP.X, startP.Y, startP.Z, 0, 0, 1), new EqPlaneW(), 0, false);
                        }

                        PlacePegAndHole(mBuffer, studCutterPlane, new EqRayW(endP.X, endP.Y, endP.Z, endP.X - startP.X, endP.Y - startP.Y, endP.Z - startP.Z), peg, support, this.dbSupportWidth.dValue, this.dbSupportHeight.dValue);
                    }
                }

                // End support mirrors the start support, measuring backward from studEnd.
                if (this.chbSupportEnd.Checked && !mOnlyOneStud)
                {
                    VecXYZ supStart = studEnd + timDir * (-(this.dbSupportBottom.dValue - headSupporting));
                    VecXYZ supEnd = studEnd + timDir * (-(this.dbSupportTop.dValue - headSupporting));
                    supStart.Z = zLow;

                    VecXYZ startP = EqPlane.GetPointProjection(this.mSupportPlane, supStart);
                    VecXYZ endP = EqPlane.GetPointProjection(this.mSupportPlane, supEnd);

                    mBuffer.NODE_SetAsCurrent(client);

                    int support = mBuffer.NODE_PlaceComponent(
                        this.mMdiParent.StrMan.FindStringByKey("Strebe"),
                        startP.convertW(),
                        endP.convertW(),
                        0,
                        dbSupportWidth.dValue,
                        dbSupportHeight.dValue);

                    mBuffer.NODE_SetAsCurrent(support);
                    mBuffer.NODE_SetMachineNumber(10001);
                    mBuffer.NODE_SetMaterial(material);

                    if (!chbSupportCreatePeg.Checked)
                    {
                        mBuffer.CNC_PlaceSaw(support, new EqRayW(startP.X, startP.Y, startP.Z, startP.X - endP.X, startP.Y - endP.Y, startP.Z - endP.Z), new EqPlaneW(startP.X, startP.Y, startP.Z, 0, 0, 1), new EqPlaneW(), 0, false);
                        mBuffer.CNC_PlaceSaw(support, new EqRayW(endP.X, endP.Y, endP.Z, endP.X - startP.X, endP.Y - startP.Y, endP.Z - startP.Z), studCutterPlane, new EqPlaneW(), 0, false);
                    }
                    else
                    {
                        if (sill != -1)
                        {
                            PlacePegAndHole(mBuffer, new EqPlaneW(startP.X, startP.Y, zLow, 0, 0, 1), new EqRayW(startP.X, startP.Y, startP.Z, startP.X - endP.X, startP.Y - endP.Y, startP.Z - endP.Z), sill, support, dbSupportWidth.dValue, dbSupportHeight.dValue);
                        }
                        else
                        {
                            mBuffer.CNC_PlaceSaw(support, new EqRayW(startP.X, startP.Y, startP.Z, startP.X - endP.X, startP.Y - endP.Y, startP.Z - endP.Z), new EqPlaneW(startP.X, startP.Y, startP.Z, 0, 0, 1), new EqPlaneW(), 0, false);
                        }

                        PlacePegAndHole(mBuffer, studCutterPlane, new EqRayW(endP.X, endP.Y, endP.Z, endP.X - startP.X, endP.Y - startP.Y, endP.Z - startP.Z), peg, support, this.dbSupportWidth.dValue, this.dbSupportHeight.dValue);
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Turns mBuffer into display objects and replaces the view's boxes with them, marking each
        /// as SideRails3 boxes with material item 0.
        /// </summary>
        void CreatePreview()
        {
            try
            {
                if (this.mBuffer == null)
                {
                    return;
                }

                D3DSolidModel odm = new D3DSolidModel();

                odm.CreateFromNCTreeStruct(this.mBuffer, false);

                // Clearing first keeps only the latest build on screen.
                this.mMdiParent.view.ClearBoxes();

                foreach (MBaseObj obj in odm.objCollection)
                {
                    obj.mBoxTyp = eBoxTypes.SideRails3;
                    obj.mMaterialItem = 0;
                    this.mMdiParent.D3DModelCache.boxCollection.Add(obj);
                }

                this.mMdiParent.view.RefreshBoxes();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Copies the buffer's parts into the project tree under the current build section and
        /// records them for undo. When the chosen client holds more than one child, the original
        /// timber is also replaced from the buffer.
        /// </summary>
        void ReplaceCompnents()
        {
            try
            {
                if (this.mBuffer == null)
                {
                    return;
                }

                UndoBaseObj undoBase = new UndoBaseObj();
                undoBase.text = this.Text;

                UndoNcTreeObj undoNC = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Place);

                mBuffer.NODE_SetAsCurrent(0);
                int childrenCnt = mBuffer.NODE_ClientGetCnt();
                int part = 0;

                // A second root client exists only when pegs made the timber-copy client, so the
                // build section client is then at index 1 instead of 0.
                if (childrenCnt != 1)
                {
                    part = 1;
                }

                int cmpID = mBuffer.NODE_ClientGetID(part);

                mBuffer.NODE_SetAsCurrent(cmpID);
                childrenCnt = mBuffer.NODE_ClientGetCnt();

                // Each child is first copied into a partial tree for the undo record, then
                // inserted into the project tree and given view objects. The current node is reset
                // afterwards because those calls change it.
                for (int a = 0; a < childrenCnt; a++)
                {
                    int boardID = mBuffer.NODE_ClientGetID(a);

                    NCTreeStructW part1 = new NCTreeStructW(false);

                    part1.BOUGH_InsertNode(0, true, mBuffer, boardID);

                    undoNC.AddPartialTree(part1, boardID, boardID);

                    this.ProjectTree().BOUGH_InsertNode(this.mMdiParent.project.CurrentBuildSectionID, mBuffer, boardID);

                    this.mMdiParent.view.CreateBoughObjects87(boardID);

                    mBuffer.NODE_SetAsCurrent(cmpID);
                }

                UndoNcTreeObj undoNCBoard = null;

                // The replacement takes the first child of the first root client, stores the old
                // timber for undo, deletes its view objects, replaces it and rebuilds its view
                // objects.
                if (childrenCnt > 1)
                {
                    undoNCBoard = new UndoNcTreeObj(this.ProjectTree(), eUndoTyp.Replace);
                    undoNC.text = this.Text;

                    mBuffer.NODE_SetAsCurrent(0);
                    cmpID = mBuffer.NODE_ClientGetID(0);
                    mBuffer.NODE_SetAsCurrent(cmpID);
                    cmpID = mBuffer.NODE_ClientGetID(0);

                    NCTreeStructW part1 = new NCTreeStructW(false);
                    part1.BOUGH_InsertNode(0, true, this.ProjectTree(), mPurlinID);
                    undoNCBoard.AddPartialTree(part1, mPurlinID, mPurlinID);
                    this.mMdiParent.view.DeleteBoughObjects(mPurlinID);
                    this.ProjectTree().BOUGH_Replace(mPurlinID, mBuffer, cmpID);
                    this.mMdiParent.view.CreateBoughObjects87(mPurlinID);
                }

                // Only undo parts that are still live are added, and the combined undo entry is
                // registered only if it is live as well.
                if (!undoNC.disposed)
                {
                    undoBase.AddPartial(undoNC);
                }

                if (undoNCBoard != null)
                {
                    undoBase.AddPartial(undoNCBoard);
                }

                if (!undoBase.disposed)
                {
                    this.mMdiParent.AddUndo(undoBase);
                }

                this.mMdiParent.view.RefreshSolidModel(false);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Saves the settings before inserting parts, so they are kept even if insertion fails.
        /// base.EndOK runs in every case.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                mDef.SerializeMe();
                ReplaceCompnents();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            return base.EndOK();
        }

        /// <summary>
        /// Joins the pegged timber to the target with a peg on one and a hole in the other. trimDir
        /// points along the pegged timber at the joined end, and pTarget is the face it meets. The
        /// peg is offset from each edge by dbOffset, so its length starts as timHeight - 2 * offset
        /// (160 - 2 * 20 = 120).
        /// </summary>
        void PlacePegAndHole(NCTreeStructW tree, EqPlaneW pTarget, EqRayW trimDir, int targetID, int pegTimberID, double timWidth, double timHeight)
        {
            try
            {
                PegAndHoleParamW peg = new PegAndHoleParamW();
                PegAndHoleParamW hole = new PegAndHoleParamW();

                // Finds which end of the pegged timber trimDir is on; a negative result means
                // neither, and no joint is made.
                int aPoint = tree.NODE_ComponentIsPointOnBegin(pegTimberID, trimDir);

                if (aPoint < 0)
                {
                    return;
                }

                tree.NODE_SetAsCurrent(pegTimberID);
                // Existing cutting units at that end are removed so the tenon replaces the plain
                // end cut.
                tree.NODE_CNC_DeleteCuttingUnits(aPoint == 0);

                // Computes the peg and hole parameters into peg and hole. On failure the end is
                // left without cuts.
                if (!tree.NODE_TrimPegAndHole(pegTimberID, trimDir, 4, 0, dbOffset.dValue, timHeight - dbOffset.dValue * 2, dbPegWidth.dValue, dbPegDepth.dValue, timWidth * 0.5, 0, targetID, pTarget, peg, hole))
                {
                    return;
                }

                int cuPeg = -1;
                int cuHole = -1;

                if (peg.lTyp == 0)
                {
                    tree.NODE_SetAsCurrent(pegTimberID);

                    // A peg at 90 degrees with no side tilt lets CheckTenonParams choose between
                    // the "CNC_Zapfen_quer" unit, angled by pitch + 90, and the
                    // "CNC_Zapfen_laengs" unit, angled by the peg angle.
                    if (Math.Abs(peg.dAngle - 90) < 0.0001 && Math.Abs(peg.dAngleX) < 0.0001)
                    {
                        if (TreeCNCKerfs.CheckTenonParams(peg, timWidth, timWidth * 0.5, peg.MaxPegLength - dbOffset.dValue * 2, dbPegWidth.dValue, dbOffset.dValue, Math.Abs(peg.dPitch) < 0.0001))
                        {
                            tree.CNC_SelectMachineUnit("CNC_Zapfen_quer");
                            tree.CNC_UnitSetParameter("Wi", peg.dPitch + 90);
                        }
                        else
                        {
                            tree.CNC_SelectMachineUnit("CNC_Zapfen_laengs");
                            tree.CNC_UnitSetParameter("Wi", peg.dAngle);
                        }

                        tree.CNC_UnitSetParameter("B", peg.PegWidth);
                        tree.CNC_UnitSetParameter("T", dbPegDepth.dValue);
                        tree.CNC_UnitSetParameter("Abs", peg.PegDisplacement);
                        tree.CNC_UnitSetParameter("Eck", 2);
                        tree.CNC_UnitSetParameter("L", peg.MaxPegLength);
                        tree.CNC_UnitSetParameter("RL", peg.lLeft);
                        tree.CNC_SetReferencePage(peg.lPage);
                        cuPeg = tree.CNC_PlaceMachineUnit(new XYZW(peg.dX, peg.dY, 0));
                    }
                    else
                    {
                        // Other angles always use "CNC_Zapfen_laengs" with pitch and tilt, and the
                        // peg length is cut by twice the offset before it is set.
                        if (tree.CNC_SelectMachineUnit("CNC_Zapfen_laengs"))
                        {
                            TreeCNCKerfs.CheckTenonParams(peg, timWidth, timWidth * 0.5, peg.MaxPegLength, dbPegWidth.dValue, dbOffset.dValue, false);

                            tree.CNC_UnitSetParameter("Wi", peg.dAngle);
                            tree.CNC_UnitSetParameter("Nei", peg.dPitch);
                            tree.CNC_UnitSetParameter("Dreh", peg.dAngleX);
                            tree.CNC_UnitSetParameter("B", peg.PegWidth);
                            tree.CNC_UnitSetParameter("T", dbPegDepth.dValue);
                            tree.CNC_UnitSetParameter("Abs", peg.PegDisplacement);
                            tree.CNC_UnitSetParameter("Eck", 2);
                            peg.MaxPegLength -= dbOffset.dValue * 2;
                            tree.CNC_UnitSetParameter("L", peg.MaxPegLength);
                            tree.CNC_UnitSetParameter("RL", peg.lLeft);
                            tree.CNC_SetReferencePage(peg.lPage);
                            cuPeg = tree.CNC_PlaceMachineUnit(new XYZW(peg.dX, peg.dY, 0));
                        }
                    }
                }

                // The "Ext" attribute string holds fixed fields followed by the additional hole
                // depth. cuPeg stays -1 when no peg unit was placed.
                StringBuilder ns = new StringBuilder();

                ns.Append("1;0;0;0;");
                ns.Append(dbPegAddDepth.dValue);
                ns.Append(";0");

                tree.NODE_AttribSet("Ext", ns.ToString(), cuPeg, false);

                tree.NODE_SetAsCurrent(targetID);

                // The hole goes into the target timber, deeper than the peg by dbPegAddDepth. Hole
                // type 0 uses the lengthwise unit and type 2 the crosswise one; other types place
                // no hole and cuHole stays -1.
                if (hole.lTyp == 0)
                {
                    if (tree.CNC_SelectMachineUnit("CNC_Zapfenloch_laengs"))
                    {
                        tree.CNC_UnitSetParameter("L", peg.MaxPegLength);
                        tree.CNC_UnitSetParameter("B", dbPegWidth.dValue);
                        tree.CNC_UnitSetParameter("T", dbPegDepth.dValue + dbPegAddDepth.dValue);
                        tree.CNC_UnitSetParameter("RL", hole.lLeft);
                        tree.CNC_UnitSetParameter("Eck", 0);
                        tree.CNC_SetReferencePage(hole.lPage);
                        double zAdd = 0;

                        cuHole = tree.CNC_PlaceMachineUnit(new XYZW(hole.dX - zAdd, hole.dY, 0));
                    }
                }
                else if (hole.lTyp == 2)
                {
                    if (tree.CNC_SelectMachineUnit("CNC_Zapfenloch_quer"))
                    {
                        tree.CNC_UnitSetParameter("Wi", hole.dAngle);
                        tree.CNC_UnitSetParameter("B", peg.PegWidth);
                        tree.CNC_UnitSetParameter("L", peg.MaxPegLength);
                        tree.CNC_UnitSetParameter("T", dbPegDepth.dValue + dbPegAddDepth.dValue);
                        tree.CNC_UnitSetParameter("Eck", 2);
                        tree.CNC_SetReferencePage(hole.lPage);
                        double zAdd = 0;

                        cuHole = tree.CNC_PlaceMachineUnit(new XYZW(hole.dX - zAdd, hole.dY, 0));
                    }
                }

                // Both units are linked into one joint so peg and hole belong together.
                tree.JOINT_Create("Zapfen und Zapfenloch", 50003);
                tree.JOINT_Add(cuHole);
                tree.JOINT_Add(cuPeg);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Steps mBeamPosition 0 → 1 → 2 → 0 and rebuilds, moving the single stud by half a width
        /// each time.
        /// </summary>
        private void btnSwitchEdge_Click(object sender, EventArgs e)
        {
            mBeamPosition++;

            if (mBeamPosition > 2)
            {
                mBeamPosition = 0;
            }

            InvalidateBuffer();
        }

        private void picBoxMaterial_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is made invisible while the material dialog is open and restored in
                // finally, even if the material dialog throws.
                this.Opacity = 0;

                using (ShowMaterialDlg vdlg = new ShowMaterialDlg())
                {
                    vdlg.materialName = this.lblMaterialName.Text;

                    if (vdlg.ShowDialog() == DialogResult.OK)
                    {
                        // The short material name goes into both the label and mDef, because
                        // CreateBufferTree reads it from the label.
                        mDef.mMaterial = lblMaterialName.Text = vdlg.msMatNameKurz;
                        this.SetMaterialPicture(vdlg.mData);

                        this.InvalidateBuffer();
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally
            {
                this.Opacity = 100;
            }
        }

        /// <summary>
        /// Shows the texture of the given material, or of the one named in the label when null is
        /// passed, as the picture box background.
        /// </summary>
        void SetMaterialPicture(DataSetMat dataMat)
        {
            try
            {
                if (dataMat == null)
                {
                    IniAwsFiles iniFile = new IniAwsFiles();
                    iniFile.LoadMaterial();
                    dataMat = iniFile.GetMaterial(this.lblMaterialName.Text);
                }

                if (dataMat != null)
                {
                    // '>' characters are removed from the texture name before it is appended to
                    // the texture path. A missing file makes the Bitmap constructor throw, and the
                    // error is logged.
                    string texture = dataMat.msTextur.Replace(">", "");
                    Image img = new Bitmap(Globals.texturePath + texture);

                    if (img != null)
                    {
                        this.picBoxMaterial.BackgroundImage = img;
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout and event wiring. Several defaults here matter to the
        /// geometry: middle sides, sill, head braces, both end studs, both support ends and both
        /// fixed support measures start checked. The selected tab 3 is overridden in Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeamsForPurlinDlg));
            this.dbWholeWidth = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.gpSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbHeadSupMove = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbInside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbHeadSupporting = new DoubleEdit.DoubleBox();
            this.lblHeadSupporting = new DevComponents.DotNetBar.LabelX();
            this.chbCreateHeadSupport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbHeadSupportHeight = new DoubleEdit.DoubleBox();
            this.dbHeadSupportWidth = new DoubleEdit.DoubleBox();
            this.lblHeadSupportHeight = new DevComponents.DotNetBar.LabelX();
            this.lblHeadSupportWidth = new DevComponents.DotNetBar.LabelX();
            this.gpSill = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbSillMove = new DoubleEdit.DoubleBox();
            this.lbSillMove = new DevComponents.DotNetBar.LabelX();
            this.chbCreateSill = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbSillHeight = new DoubleEdit.DoubleBox();
            this.dbSillWidth = new DoubleEdit.DoubleBox();
            this.lblSillHeight = new DevComponents.DotNetBar.LabelX();
            this.lblSillWidth = new DevComponents.DotNetBar.LabelX();
            this.dbNivPurlin = new DoubleEdit.DoubleBox();
            this.lblNivPurlin = new DevComponents.DotNetBar.LabelX();
            this.lblNivCurBuildSec = new DevComponents.DotNetBar.LabelX();
            this.dbNivBuildSec = new DoubleEdit.DoubleBox();
            this.lblStudWidth = new DevComponents.DotNetBar.LabelX();
            this.dbCount = new DoubleEdit.DoubleBox();
            this.chbLastStud = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbField = new DoubleEdit.DoubleBox();
            this.lblStudHeight = new DevComponents.DotNetBar.LabelX();
            this.dbStudHeight = new DoubleEdit.DoubleBox();
            this.chbFirstStud = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbStudWidth = new DoubleEdit.DoubleBox();
            this.lblField = new DevComponents.DotNetBar.LabelX();
            this.lblCount = new DevComponents.DotNetBar.LabelX();
            this.gpCrossBar = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCrossBarCreatePeg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbCrossBarMove = new DoubleEdit.DoubleBox();
            this.chbRelativHeightCross = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbCrossBarMove = new DevComponents.DotNetBar.LabelX();
            this.gpSideCross = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbCrossBarMove = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbInsideCross = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbMiddleCross = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbOutsideCross = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbStartHeightCrossBar = new DoubleEdit.DoubleBox();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbCrossBarCount = new DoubleEdit.DoubleBox();
            this.dbCrossBarField = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbCrossBarHeight = new DoubleEdit.DoubleBox();
            this.dbCrossBarWidth = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.picBoxMaterial = new System.Windows.Forms.PictureBox();
            this.lblMaterialName = new DevComponents.DotNetBar.LabelX();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.btnSwitchEdge = new DevComponents.DotNetBar.ButtonX();
            this.chbStudCreatePeg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbStudMove = new DoubleEdit.DoubleBox();
            this.lbStudMove = new DevComponents.DotNetBar.LabelX();
            this.dbStartPt = new DoubleEdit.DoubleBox();
            this.lblStartPt = new DevComponents.DotNetBar.LabelX();
            this.dbEndPt = new DoubleEdit.DoubleBox();
            this.lblEndPt = new DevComponents.DotNetBar.LabelX();
            this.tbStud = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel5 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.dbOffset = new DoubleEdit.DoubleBox();
            this.dbPegAddDepth = new DoubleEdit.DoubleBox();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.dbPegDepth = new DoubleEdit.DoubleBox();
            this.dbPegWidth = new DoubleEdit.DoubleBox();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.tbPegHole = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.chbSupportCreatePeg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbFixSupportBottom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbFixSupportTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbSupportAngle = new DoubleEdit.DoubleBox();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.dbSupportMove = new DoubleEdit.DoubleBox();
            this.lbSupportMove = new DevComponents.DotNetBar.LabelX();
            this.chbSupportStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbSupportHeight = new DoubleEdit.DoubleBox();
            this.dbSupportWidth = new DoubleEdit.DoubleBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.chbSupportEnd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbSupportBottom = new DoubleEdit.DoubleBox();
            this.dbSupportTop = new DoubleEdit.DoubleBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.tbSupport = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tbCross = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.dbHeadSupportingVertical = new DoubleEdit.DoubleBox();
            this.lblHeadSupportingVertical = new DevComponents.DotNetBar.LabelX();
            this.chbHeadSupportCreatePeg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbHeadSupMove = new DoubleEdit.DoubleBox();
            this.lbHeadSupMove = new DevComponents.DotNetBar.LabelX();
            this.chbFirstStudSup = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLastStudSup = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tbHeadSupport = new DevComponents.DotNetBar.SuperTabItem();
            this.gpSide.SuspendLayout();
            this.gpSill.SuspendLayout();
            this.gpCrossBar.SuspendLayout();
            this.gpSideCross.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMaterial)).BeginInit();
            this.superTabControlPanel5.SuspendLayout();
            this.superTabControlPanel4.SuspendLayout();
            this.superTabControlPanel3.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dbWholeWidth
            // 
            resources.ApplyResources(this.dbWholeWidth, "dbWholeWidth");
            this.dbWholeWidth.CreateMeasureText = true;
            this.dbWholeWidth.decimalPlaces = 0;
            this.dbWholeWidth.dValue = 0D;
            this.dbWholeWidth.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbWholeWidth.Name = "dbWholeWidth";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // gpSide
            // 
            this.gpSide.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpSide.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.gpSide.Controls.Add(this.rbHeadSupMove);
            this.gpSide.Controls.Add(this.rbInside);
            this.gpSide.Controls.Add(this.rbMiddle);
            this.gpSide.Controls.Add(this.rbOutside);
            resources.ApplyResources(this.gpSide, "gpSide");
            this.gpSide.Name = "gpSide";
            // 
            // 
            // 
            this.gpSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSide.Style.BackColorGradientAngle = 90;
            this.gpSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSide.Style.BorderBottomWidth = 1;
            this.gpSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSide.Style.BorderLeftWidth = 1;
            this.gpSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSide.Style.BorderRightWidth = 1;
            this.gpSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSide.Style.BorderTopWidth = 1;
            this.gpSide.Style.CornerDiameter = 4;
            this.gpSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbHeadSupMove
            // 
            this.rbHeadSupMove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbHeadSupMove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbHeadSupMove.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbHeadSupMove, "rbHeadSupMove");
            this.rbHeadSupMove.Name = "rbHeadSupMove";
            this.rbHeadSupMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.rbHeadSupMove.TabStop = false;
            this.rbHeadSupMove.CheckedChanged += new System.EventHandler(this.rbSide_CheckedChanged);
            // 
            // rbInside
            // 
            this.rbInside.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbInside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbInside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbInside, "rbInside");
            this.rbInside.Name = "rbInside";
            this.rbInside.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.rbInside.TabStop = false;
            this.rbInside.CheckedChanged += new System.EventHandler(this.rbSide_CheckedChanged);
            // 
            // rbMiddle
            // 
            this.rbMiddle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbMiddle.Checked = true;
            this.rbMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbMiddle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbMiddle.CheckValue = "Y";
            resources.ApplyResources(this.rbMiddle, "rbMiddle");
            this.rbMiddle.Name = "rbMiddle";
            this.rbMiddle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.rbMiddle.TabStop = false;
            this.rbMiddle.CheckedChanged += new System.EventHandler(this.rbSide_CheckedChanged);
            // 
            // rbOutside
            // 
            this.rbOutside.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbOutside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbOutside, "rbOutside");
            this.rbOutside.Name = "rbOutside";
            this.rbOutside.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.rbOutside.TabStop = false;
            this.rbOutside.CheckedChanged += new System.EventHandler(this.rbSide_CheckedChanged);
            // 
            // dbHeadSupporting
            // 
            resources.ApplyResources(this.dbHeadSupporting, "dbHeadSupporting");
            this.dbHeadSupporting.CreateMeasureText = true;
            this.dbHeadSupporting.decimalPlaces = 0;
            this.dbHeadSupporting.dValue = 0D;
            this.dbHeadSupporting.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbHeadSupporting.Name = "dbHeadSupporting";
            this.dbHeadSupporting.Leave += new System.EventHandler(this.dbHeadSupporting_Leave);
            // 
            // lblHeadSupporting
            // 
            this.lblHeadSupporting.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHeadSupporting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeadSupporting, "lblHeadSupporting");
            this.lblHeadSupporting.Name = "lblHeadSupporting";
            this.lblHeadSupporting.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // chbCreateHeadSupport
            // 
            this.chbCreateHeadSupport.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCreateHeadSupport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCreateHeadSupport.Checked = true;
            this.chbCreateHeadSupport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCreateHeadSupport.CheckValue = "Y";
            resources.ApplyResources(this.chbCreateHeadSupport, "chbCreateHeadSupport");
            this.chbCreateHeadSupport.Name = "chbCreateHeadSupport";
            this.chbCreateHeadSupport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbCreateHeadSupport.CheckedChanged += new System.EventHandler(this.chbCreateHeadSupport_CheckedChanged);
            // 
            // dbHeadSupportHeight
            // 
            resources.ApplyResources(this.dbHeadSupportHeight, "dbHeadSupportHeight");
            this.dbHeadSupportHeight.CreateMeasureText = true;
            this.dbHeadSupportHeight.decimalPlaces = 0;
            this.dbHeadSupportHeight.dValue = 0D;
            this.dbHeadSupportHeight.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbHeadSupportHeight.Name = "dbHeadSupportHeight";
            this.dbHeadSupportHeight.Leave += new System.EventHandler(this.dbHeadSupportHeight_Leave);
            // 
            // dbHeadSupportWidth
            // 
            resources.ApplyResources(this.dbHeadSupportWidth, "dbHeadSupportWidth");
            this.dbHeadSupportWidth.CreateMeasureText = true;
            this.dbHeadSupportWidth.decimalPlaces = 0;
            this.dbHeadSupportWidth.dValue = 0D;
            this.dbHeadSupportWidth.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbHeadSupportWidth.Name = "dbHeadSupportWidth";
            this.dbHeadSupportWidth.Leave += new System.EventHandler(this.dbHeadSupportWidth_Leave);
            // 
            // lblHeadSupportHeight
            // 
            this.lblHeadSupportHeight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHeadSupportHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeadSupportHeight, "lblHeadSupportHeight");
            this.lblHeadSupportHeight.Name = "lblHeadSupportHeight";
            this.lblHeadSupportHeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // lblHeadSupportWidth
            // 
            this.lblHeadSupportWidth.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHeadSupportWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeadSupportWidth, "lblHeadSupportWidth");
            this.lblHeadSupportWidth.Name = "lblHeadSupportWidth";
            this.lblHeadSupportWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // gpSill
            // 
            this.gpSill.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpSill.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.gpSill.Controls.Add(this.dbSillMove);
            this.gpSill.Controls.Add(this.lbSillMove);
            this.gpSill.Controls.Add(this.chbCreateSill);
            this.gpSill.Controls.Add(this.dbSillHeight);
            this.gpSill.Controls.Add(this.dbSillWidth);
            this.gpSill.Controls.Add(this.lblSillHeight);
            this.gpSill.Controls.Add(this.lblSillWidth);
            resources.ApplyResources(this.gpSill, "gpSill");
            this.gpSill.Name = "gpSill";
            // 
            // 
            // 
            this.gpSill.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSill.Style.BackColorGradientAngle = 90;
            this.gpSill.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSill.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSill.Style.BorderBottomWidth = 1;
            this.gpSill.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSill.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSill.Style.BorderLeftWidth = 1;
            this.gpSill.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSill.Style.BorderRightWidth = 1;
            this.gpSill.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSill.Style.BorderTopWidth = 1;
            this.gpSill.Style.CornerDiameter = 4;
            this.gpSill.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSill.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSill.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpSill.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpSill.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbSillMove
            // 
            resources.ApplyResources(this.dbSillMove, "dbSillMove");
            this.dbSillMove.CreateMeasureText = true;
            this.dbSillMove.decimalPlaces = 0;
            this.dbSillMove.dValue = 0D;
            this.dbSillMove.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbSillMove.Name = "dbSillMove";
            this.dbSillMove.Leave += new System.EventHandler(this.dbSillMove_Leave);
            // 
            // lbSillMove
            // 
            this.lbSillMove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbSillMove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbSillMove, "lbSillMove");
            this.lbSillMove.Name = "lbSillMove";
            this.lbSillMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // chbCreateSill
            // 
            this.chbCreateSill.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCreateSill.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbCreateSill.Checked = true;
            this.chbCreateSill.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCreateSill.CheckValue = "Y";
            resources.ApplyResources(this.chbCreateSill, "chbCreateSill");
            this.chbCreateSill.Name = "chbCreateSill";
            this.chbCreateSill.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbCreateSill.CheckedChanged += new System.EventHandler(this.chbCreateSill_CheckedChanged);
            // 
            // dbSillHeight
            // 
            resources.ApplyResources(this.dbSillHeight, "dbSillHeight");
            this.dbSillHeight.CreateMeasureText = true;
            this.dbSillHeight.decimalPlaces = 0;
            this.dbSillHeight.dValue = 0D;
            this.dbSillHeight.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbSillHeight.Name = "dbSillHeight";
            this.dbSillHeight.Leave += new System.EventHandler(this.dbSillHeight_Leave);
            // 
            // dbSillWidth
            // 
            resources.ApplyResources(this.dbSillWidth, "dbSillWidth");
            this.dbSillWidth.CreateMeasureText = true;
            this.dbSillWidth.decimalPlaces = 0;
            this.dbSillWidth.dValue = 0D;
            this.dbSillWidth.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbSillWidth.Name = "dbSillWidth";
            this.dbSillWidth.Leave += new System.EventHandler(this.dbSillWidth_Leave);
            // 
            // lblSillHeight
            // 
            this.lblSillHeight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblSillHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSillHeight, "lblSillHeight");
            this.lblSillHeight.Name = "lblSillHeight";
            this.lblSillHeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // lblSillWidth
            // 
            this.lblSillWidth.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblSillWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblSillWidth, "lblSillWidth");
            this.lblSillWidth.Name = "lblSillWidth";
            this.lblSillWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbNivPurlin
            // 
            resources.ApplyResources(this.dbNivPurlin, "dbNivPurlin");
            this.dbNivPurlin.CreateMeasureText = true;
            this.dbNivPurlin.decimalPlaces = 0;
            this.dbNivPurlin.dValue = 0D;
            this.dbNivPurlin.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbNivPurlin.Name = "dbNivPurlin";
            // 
            // lblNivPurlin
            // 
            this.lblNivPurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblNivPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblNivPurlin, "lblNivPurlin");
            this.lblNivPurlin.Name = "lblNivPurlin";
            this.lblNivPurlin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // lblNivCurBuildSec
            // 
            this.lblNivCurBuildSec.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblNivCurBuildSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblNivCurBuildSec, "lblNivCurBuildSec");
            this.lblNivCurBuildSec.Name = "lblNivCurBuildSec";
            this.lblNivCurBuildSec.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbNivBuildSec
            // 
            resources.ApplyResources(this.dbNivBuildSec, "dbNivBuildSec");
            this.dbNivBuildSec.CreateMeasureText = true;
            this.dbNivBuildSec.decimalPlaces = 0;
            this.dbNivBuildSec.dValue = 0D;
            this.dbNivBuildSec.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbNivBuildSec.Name = "dbNivBuildSec";
            this.dbNivBuildSec.Leave += new System.EventHandler(this.dbNivBuildSec_Leave);
            // 
            // lblStudWidth
            // 
            this.lblStudWidth.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblStudWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblStudWidth, "lblStudWidth");
            this.lblStudWidth.Name = "lblStudWidth";
            this.lblStudWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbCount
            // 
            resources.ApplyResources(this.dbCount, "dbCount");
            this.dbCount.CreateMeasureText = true;
            this.dbCount.decimalPlaces = 0;
            this.dbCount.dValue = 0D;
            this.dbCount.MeasureTyp = DoubleEdit.eMeasureTyp.ORIGINALNUMERIC;
            this.dbCount.Name = "dbCount";
            this.dbCount.Leave += new System.EventHandler(this.dbCount_Leave);
            // 
            // chbLastStud
            // 
            this.chbLastStud.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLastStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbLastStud.Checked = true;
            this.chbLastStud.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLastStud.CheckValue = "Y";
            resources.ApplyResources(this.chbLastStud, "chbLastStud");
            this.chbLastStud.Name = "chbLastStud";
            this.chbLastStud.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbLastStud.CheckedChanged += new System.EventHandler(this.chbStud_CheckedChanged);
            // 
            // dbField
            // 
            resources.ApplyResources(this.dbField, "dbField");
            this.dbField.CreateMeasureText = true;
            this.dbField.decimalPlaces = 0;
            this.dbField.dValue = 0D;
            this.dbField.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbField.Name = "dbField";
            // 
            // lblStudHeight
            // 
            this.lblStudHeight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblStudHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblStudHeight, "lblStudHeight");
            this.lblStudHeight.Name = "lblStudHeight";
            this.lblStudHeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbStudHeight
            // 
            resources.ApplyResources(this.dbStudHeight, "dbStudHeight");
            this.dbStudHeight.CreateMeasureText = true;
            this.dbStudHeight.decimalPlaces = 0;
            this.dbStudHeight.dValue = 0D;
            this.dbStudHeight.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbStudHeight.Name = "dbStudHeight";
            this.dbStudHeight.Leave += new System.EventHandler(this.dbStudHeight_Leave);
            // 
            // chbFirstStud
            // 
            this.chbFirstStud.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbFirstStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFirstStud.Checked = true;
            this.chbFirstStud.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFirstStud.CheckValue = "Y";
            resources.ApplyResources(this.chbFirstStud, "chbFirstStud");
            this.chbFirstStud.Name = "chbFirstStud";
            this.chbFirstStud.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbFirstStud.CheckedChanged += new System.EventHandler(this.chbStud_CheckedChanged);
            // 
            // dbStudWidth
            // 
            resources.ApplyResources(this.dbStudWidth, "dbStudWidth");
            this.dbStudWidth.CreateMeasureText = true;
            this.dbStudWidth.decimalPlaces = 0;
            this.dbStudWidth.dValue = 0D;
            this.dbStudWidth.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbStudWidth.Name = "dbStudWidth";
            this.dbStudWidth.Leave += new System.EventHandler(this.dbStudWidth_Leave);
            // 
            // lblField
            // 
            this.lblField.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblField.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblField, "lblField");
            this.lblField.Name = "lblField";
            this.lblField.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // lblCount
            // 
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.Name = "lblCount";
            this.lblCount.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // gpCrossBar
            // 
            this.gpCrossBar.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpCrossBar.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpCrossBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.gpCrossBar.Controls.Add(this.chbCrossBarCreatePeg);
            this.gpCrossBar.Controls.Add(this.dbCrossBarMove);
            this.gpCrossBar.Controls.Add(this.chbRelativHeightCross);
            this.gpCrossBar.Controls.Add(this.lbCrossBarMove);
            this.gpCrossBar.Controls.Add(this.gpSideCross);
            this.gpCrossBar.Controls.Add(this.dbStartHeightCrossBar);
            this.gpCrossBar.Controls.Add(this.labelX10);
            this.gpCrossBar.Controls.Add(this.labelX1);
            this.gpCrossBar.Controls.Add(this.dbCrossBarCount);
            this.gpCrossBar.Controls.Add(this.dbCrossBarField);
            this.gpCrossBar.Controls.Add(this.labelX2);
            this.gpCrossBar.Controls.Add(this.dbCrossBarHeight);
            this.gpCrossBar.Controls.Add(this.dbCrossBarWidth);
            this.gpCrossBar.Controls.Add(this.labelX3);
            this.gpCrossBar.Controls.Add(this.labelX4);
            resources.ApplyResources(this.gpCrossBar, "gpCrossBar");
            this.gpCrossBar.Name = "gpCrossBar";
            // 
            // 
            // 
            this.gpCrossBar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpCrossBar.Style.BackColorGradientAngle = 90;
            this.gpCrossBar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpCrossBar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCrossBar.Style.BorderBottomWidth = 1;
            this.gpCrossBar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpCrossBar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCrossBar.Style.BorderLeftWidth = 1;
            this.gpCrossBar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCrossBar.Style.BorderRightWidth = 1;
            this.gpCrossBar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpCrossBar.Style.BorderTopWidth = 1;
            this.gpCrossBar.Style.CornerDiameter = 4;
            this.gpCrossBar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpCrossBar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpCrossBar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpCrossBar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpCrossBar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCrossBarCreatePeg
            // 
            this.chbCrossBarCreatePeg.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCrossBarCreatePeg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCrossBarCreatePeg, "chbCrossBarCreatePeg");
            this.chbCrossBarCreatePeg.Name = "chbCrossBarCreatePeg";
            this.chbCrossBarCreatePeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbCrossBarCreatePeg.CheckedChanged += new System.EventHandler(this.chbCrossBarCreatePeg_CheckedChanged);
            // 
            // dbCrossBarMove
            // 
            resources.ApplyResources(this.dbCrossBarMove, "dbCrossBarMove");
            this.dbCrossBarMove.CreateMeasureText = true;
            this.dbCrossBarMove.decimalPlaces = 0;
            this.dbCrossBarMove.dValue = 0D;
            this.dbCrossBarMove.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbCrossBarMove.Name = "dbCrossBarMove";
            this.dbCrossBarMove.Leave += new System.EventHandler(this.dbCrossBarMove_Leave);
            // 
            // chbRelativHeightCross
            // 
            this.chbRelativHeightCross.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRelativHeightCross.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRelativHeightCross, "chbRelativHeightCross");
            this.chbRelativHeightCross.Name = "chbRelativHeightCross";
            this.chbRelativHeightCross.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbRelativHeightCross.CheckedChanged += new System.EventHandler(this.chbRelativHeightCross_CheckedChanged);
            // 
            // lbCrossBarMove
            // 
            this.lbCrossBarMove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbCrossBarMove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbCrossBarMove, "lbCrossBarMove");
            this.lbCrossBarMove.Name = "lbCrossBarMove";
            this.lbCrossBarMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // gpSideCross
            // 
            this.gpSideCross.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpSideCross.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpSideCross.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.gpSideCross.Controls.Add(this.rbCrossBarMove);
            this.gpSideCross.Controls.Add(this.rbInsideCross);
            this.gpSideCross.Controls.Add(this.rbMiddleCross);
            this.gpSideCross.Controls.Add(this.rbOutsideCross);
            resources.ApplyResources(this.gpSideCross, "gpSideCross");
            this.gpSideCross.Name = "gpSideCross";
            // 
            // 
            // 
            this.gpSideCross.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpSideCross.Style.BackColorGradientAngle = 90;
            this.gpSideCross.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpSideCross.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSideCross.Style.BorderBottomWidth = 1;
            this.gpSideCross.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpSideCross.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSideCross.Style.BorderLeftWidth = 1;
            this.gpSideCross.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSideCross.Style.BorderRightWidth = 1;
            this.gpSideCross.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSideCross.Style.BorderTopWidth = 1;
            this.gpSideCross.Style.CornerDiameter = 4;
            this.gpSideCross.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSideCross.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpSideCross.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpSideCross.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpSideCross.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbCrossBarMove
            // 
            this.rbCrossBarMove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbCrossBarMove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbCrossBarMove.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbCrossBarMove, "rbCrossBarMove");
            this.rbCrossBarMove.Name = "rbCrossBarMove";
            this.rbCrossBarMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.rbCrossBarMove.TabStop = false;
            this.rbCrossBarMove.CheckedChanged += new System.EventHandler(this.rbSideCross_CheckedChanged);
            // 
            // rbInsideCross
            // 
            this.rbInsideCross.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbInsideCross.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbInsideCross.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbInsideCross, "rbInsideCross");
            this.rbInsideCross.Name = "rbInsideCross";
            this.rbInsideCross.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.rbInsideCross.TabStop = false;
            this.rbInsideCross.CheckedChanged += new System.EventHandler(this.rbSideCross_CheckedChanged);
            // 
            // rbMiddleCross
            // 
            this.rbMiddleCross.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbMiddleCross.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbMiddleCross.Checked = true;
            this.rbMiddleCross.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbMiddleCross.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbMiddleCross.CheckValue = "Y";
            resources.ApplyResources(this.rbMiddleCross, "rbMiddleCross");
            this.rbMiddleCross.Name = "rbMiddleCross";
            this.rbMiddleCross.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.rbMiddleCross.TabStop = false;
            this.rbMiddleCross.CheckedChanged += new System.EventHandler(this.rbSideCross_CheckedChanged);
            // 
            // rbOutsideCross
            // 
            this.rbOutsideCross.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbOutsideCross.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbOutsideCross.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbOutsideCross, "rbOutsideCross");
            this.rbOutsideCross.Name = "rbOutsideCross";
            this.rbOutsideCross.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.rbOutsideCross.TabStop = false;
            this.rbOutsideCross.CheckedChanged += new System.EventHandler(this.rbSideCross_CheckedChanged);
            // 
            // dbStartHeightCrossBar
            // 
            resources.ApplyResources(this.dbStartHeightCrossBar, "dbStartHeightCrossBar");
            this.dbStartHeightCrossBar.CreateMeasureText = true;
            this.dbStartHeightCrossBar.decimalPlaces = 0;
            this.dbStartHeightCrossBar.dValue = 0D;
            this.dbStartHeightCrossBar.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbStartHeightCrossBar.Name = "dbStartHeightCrossBar";
            this.dbStartHeightCrossBar.Leave += new System.EventHandler(this.dbStartHeightCrossBar_Leave);
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.Name = "labelX10";
            this.labelX10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbCrossBarCount
            // 
            resources.ApplyResources(this.dbCrossBarCount, "dbCrossBarCount");
            this.dbCrossBarCount.CreateMeasureText = true;
            this.dbCrossBarCount.decimalPlaces = 0;
            this.dbCrossBarCount.dValue = 0D;
            this.dbCrossBarCount.MeasureTyp = DoubleEdit.eMeasureTyp.ORIGINALNUMERIC;
            this.dbCrossBarCount.Name = "dbCrossBarCount";
            this.dbCrossBarCount.Leave += new System.EventHandler(this.dbCrossBarCount_Leave);
            // 
            // dbCrossBarField
            // 
            resources.ApplyResources(this.dbCrossBarField, "dbCrossBarField");
            this.dbCrossBarField.CreateMeasureText = true;
            this.dbCrossBarField.decimalPlaces = 0;
            this.dbCrossBarField.dValue = 0D;
            this.dbCrossBarField.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbCrossBarField.Name = "dbCrossBarField";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbCrossBarHeight
            // 
            resources.ApplyResources(this.dbCrossBarHeight, "dbCrossBarHeight");
            this.dbCrossBarHeight.CreateMeasureText = true;
            this.dbCrossBarHeight.decimalPlaces = 0;
            this.dbCrossBarHeight.dValue = 0D;
            this.dbCrossBarHeight.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbCrossBarHeight.Name = "dbCrossBarHeight";
            this.dbCrossBarHeight.Leave += new System.EventHandler(this.dbCrossBarHeight_Leave);
            // 
            // dbCrossBarWidth
            // 
            resources.ApplyResources(this.dbCrossBarWidth, "dbCrossBarWidth");
            this.dbCrossBarWidth.CreateMeasureText = true;
            this.dbCrossBarWidth.decimalPlaces = 0;
            this.dbCrossBarWidth.dValue = 0D;
            this.dbCrossBarWidth.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbCrossBarWidth.Name = "dbCrossBarWidth";
            this.dbCrossBarWidth.Leave += new System.EventHandler(this.dbCrossBarWidth_Leave);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.Transparent;
            this.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            // 
            // 
            // 
            this.tabControl.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.MenuBox.Visible = false;
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.tabControl.ControlBox.MenuBox,
                    this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.superTabControlPanel1);
            this.tabControl.Controls.Add(this.superTabControlPanel5);
            this.tabControl.Controls.Add(this.superTabControlPanel4);
            this.tabControl.Controls.Add(this.superTabControlPanel3);
            this.tabControl.Controls.Add(this.superTabControlPanel2);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.ReorderTabsEnabled = false;
            this.tabControl.SelectedTabIndex = 3;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tbStud,
            this.tbHeadSupport,
            this.tbCross,
            this.tbSupport,
            this.tbPegHole});
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.picBoxMaterial);
            this.superTabControlPanel1.Controls.Add(this.lblMaterialName);
            this.superTabControlPanel1.Controls.Add(this.lblMaterial);
            this.superTabControlPanel1.Controls.Add(this.btnSwitchEdge);
            this.superTabControlPanel1.Controls.Add(this.chbStudCreatePeg);
            this.superTabControlPanel1.Controls.Add(this.dbStudMove);
            this.superTabControlPanel1.Controls.Add(this.lbStudMove);
            this.superTabControlPanel1.Controls.Add(this.dbStartPt);
            this.superTabControlPanel1.Controls.Add(this.lblStartPt);
            this.superTabControlPanel1.Controls.Add(this.dbEndPt);
            this.superTabControlPanel1.Controls.Add(this.lblEndPt);
            this.superTabControlPanel1.Controls.Add(this.lblStudWidth);
            this.superTabControlPanel1.Controls.Add(this.dbCount);
            this.superTabControlPanel1.Controls.Add(this.chbLastStud);
            this.superTabControlPanel1.Controls.Add(this.lblCount);
            this.superTabControlPanel1.Controls.Add(this.dbField);
            this.superTabControlPanel1.Controls.Add(this.lblField);
            this.superTabControlPanel1.Controls.Add(this.lblStudHeight);
            this.superTabControlPanel1.Controls.Add(this.dbStudWidth);
            this.superTabControlPanel1.Controls.Add(this.dbStudHeight);
            this.superTabControlPanel1.Controls.Add(this.chbFirstStud);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.tbStud;
            // 
            // picBoxMaterial
            // 
            resources.ApplyResources(this.picBoxMaterial, "picBoxMaterial");
            this.picBoxMaterial.Name = "picBoxMaterial";
            this.picBoxMaterial.TabStop = false;
            this.picBoxMaterial.Click += new System.EventHandler(this.picBoxMaterial_Click);
            // 
            // lblMaterialName
            // 
            // 
            // 
            // 
            this.lblMaterialName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMaterialName, "lblMaterialName");
            this.lblMaterialName.Name = "lblMaterialName";
            this.lblMaterialName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // lblMaterial
            // 
            // 
            // 
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMaterial, "lblMaterial");
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // btnSwitchEdge
            // 
            this.btnSwitchEdge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSwitchEdge.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnSwitchEdge, "btnSwitchEdge");
            this.btnSwitchEdge.Name = "btnSwitchEdge";
            this.btnSwitchEdge.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.btnSwitchEdge.Click += new System.EventHandler(this.btnSwitchEdge_Click);
            // 
            // chbStudCreatePeg
            // 
            this.chbStudCreatePeg.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbStudCreatePeg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbStudCreatePeg, "chbStudCreatePeg");
            this.chbStudCreatePeg.Name = "chbStudCreatePeg";
            this.chbStudCreatePeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbStudCreatePeg.CheckedChanged += new System.EventHandler(this.chbStudCreatePeg_CheckedChanged);
            // 
            // dbStudMove
            // 
            resources.ApplyResources(this.dbStudMove, "dbStudMove");
            this.dbStudMove.CreateMeasureText = true;
            this.dbStudMove.decimalPlaces = 0;
            this.dbStudMove.dValue = 0D;
            this.dbStudMove.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbStudMove.Name = "dbStudMove";
            this.dbStudMove.Leave += new System.EventHandler(this.dbStudMove_Leave);
            // 
            // lbStudMove
            // 
            this.lbStudMove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbStudMove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbStudMove, "lbStudMove");
            this.lbStudMove.Name = "lbStudMove";
            this.lbStudMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbStartPt
            // 
            resources.ApplyResources(this.dbStartPt, "dbStartPt");
            this.dbStartPt.CreateMeasureText = true;
            this.dbStartPt.decimalPlaces = 0;
            this.dbStartPt.dValue = 0D;
            this.dbStartPt.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbStartPt.Name = "dbStartPt";
            this.dbStartPt.Leave += new System.EventHandler(this.dbStartPt_Leave);
            // 
            // lblStartPt
            // 
            this.lblStartPt.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblStartPt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblStartPt, "lblStartPt");
            this.lblStartPt.Name = "lblStartPt";
            this.lblStartPt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbEndPt
            // 
            resources.ApplyResources(this.dbEndPt, "dbEndPt");
            this.dbEndPt.CreateMeasureText = true;
            this.dbEndPt.decimalPlaces = 0;
            this.dbEndPt.dValue = 0D;
            this.dbEndPt.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbEndPt.Name = "dbEndPt";
            this.dbEndPt.Leave += new System.EventHandler(this.dbEndPt_Leave);
            // 
            // lblEndPt
            // 
            this.lblEndPt.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblEndPt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblEndPt, "lblEndPt");
            this.lblEndPt.Name = "lblEndPt";
            this.lblEndPt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // tbStud
            // 
            this.tbStud.AttachedControl = this.superTabControlPanel1;
            this.tbStud.GlobalItem = false;
            this.tbStud.Name = "tbStud";
            resources.ApplyResources(this.tbStud, "tbStud");
            // 
            // superTabControlPanel5
            // 
            this.superTabControlPanel5.Controls.Add(this.dbOffset);
            this.superTabControlPanel5.Controls.Add(this.dbPegAddDepth);
            this.superTabControlPanel5.Controls.Add(this.labelX14);
            this.superTabControlPanel5.Controls.Add(this.labelX15);
            this.superTabControlPanel5.Controls.Add(this.dbPegDepth);
            this.superTabControlPanel5.Controls.Add(this.dbPegWidth);
            this.superTabControlPanel5.Controls.Add(this.labelX12);
            this.superTabControlPanel5.Controls.Add(this.labelX13);
            resources.ApplyResources(this.superTabControlPanel5, "superTabControlPanel5");
            this.superTabControlPanel5.Name = "superTabControlPanel5";
            this.superTabControlPanel5.TabItem = this.tbPegHole;
            // 
            // dbOffset
            // 
            resources.ApplyResources(this.dbOffset, "dbOffset");
            this.dbOffset.CreateMeasureText = true;
            this.dbOffset.decimalPlaces = 0;
            this.dbOffset.dValue = 0D;
            this.dbOffset.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbOffset.Name = "dbOffset";
            this.dbOffset.Leave += new System.EventHandler(this.dbOffset_Leave);
            // 
            // dbPegAddDepth
            // 
            resources.ApplyResources(this.dbPegAddDepth, "dbPegAddDepth");
            this.dbPegAddDepth.CreateMeasureText = true;
            this.dbPegAddDepth.decimalPlaces = 0;
            this.dbPegAddDepth.dValue = 0D;
            this.dbPegAddDepth.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbPegAddDepth.Name = "dbPegAddDepth";
            this.dbPegAddDepth.Leave += new System.EventHandler(this.dbPegAddDepth_Leave);
            // 
            // labelX14
            // 
            this.labelX14.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.Name = "labelX14";
            this.labelX14.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // labelX15
            // 
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX15, "labelX15");
            this.labelX15.Name = "labelX15";
            this.labelX15.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbPegDepth
            // 
            resources.ApplyResources(this.dbPegDepth, "dbPegDepth");
            this.dbPegDepth.CreateMeasureText = true;
            this.dbPegDepth.decimalPlaces = 0;
            this.dbPegDepth.dValue = 0D;
            this.dbPegDepth.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbPegDepth.Name = "dbPegDepth";
            this.dbPegDepth.Leave += new System.EventHandler(this.dbPegDepth_Leave);
            // 
            // dbPegWidth
            // 
            resources.ApplyResources(this.dbPegWidth, "dbPegWidth");
            this.dbPegWidth.CreateMeasureText = true;
            this.dbPegWidth.decimalPlaces = 0;
            this.dbPegWidth.dValue = 0D;
            this.dbPegWidth.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbPegWidth.Name = "dbPegWidth";
            this.dbPegWidth.Leave += new System.EventHandler(this.dbPegWidth_Leave);
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.Name = "labelX12";
            this.labelX12.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.Name = "labelX13";
            this.labelX13.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // tbPegHole
            // 
            this.tbPegHole.AttachedControl = this.superTabControlPanel5;
            this.tbPegHole.GlobalItem = false;
            this.tbPegHole.Name = "tbPegHole";
            resources.ApplyResources(this.tbPegHole, "tbPegHole");
            // 
            // superTabControlPanel4
            // 
            this.superTabControlPanel4.Controls.Add(this.chbSupportCreatePeg);
            this.superTabControlPanel4.Controls.Add(this.chbFixSupportBottom);
            this.superTabControlPanel4.Controls.Add(this.chbFixSupportTop);
            this.superTabControlPanel4.Controls.Add(this.dbSupportAngle);
            this.superTabControlPanel4.Controls.Add(this.labelX11);
            this.superTabControlPanel4.Controls.Add(this.dbSupportMove);
            this.superTabControlPanel4.Controls.Add(this.lbSupportMove);
            this.superTabControlPanel4.Controls.Add(this.chbSupportStart);
            this.superTabControlPanel4.Controls.Add(this.dbSupportHeight);
            this.superTabControlPanel4.Controls.Add(this.dbSupportWidth);
            this.superTabControlPanel4.Controls.Add(this.labelX8);
            this.superTabControlPanel4.Controls.Add(this.labelX9);
            this.superTabControlPanel4.Controls.Add(this.chbSupportEnd);
            this.superTabControlPanel4.Controls.Add(this.dbSupportBottom);
            this.superTabControlPanel4.Controls.Add(this.dbSupportTop);
            this.superTabControlPanel4.Controls.Add(this.labelX6);
            this.superTabControlPanel4.Controls.Add(this.labelX7);
            resources.ApplyResources(this.superTabControlPanel4, "superTabControlPanel4");
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.TabItem = this.tbSupport;
            // 
            // chbSupportCreatePeg
            // 
            this.chbSupportCreatePeg.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSupportCreatePeg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSupportCreatePeg, "chbSupportCreatePeg");
            this.chbSupportCreatePeg.Name = "chbSupportCreatePeg";
            this.chbSupportCreatePeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbSupportCreatePeg.CheckedChanged += new System.EventHandler(this.chbSupportCreatePeg_CheckedChanged);
            // 
            // chbFixSupportBottom
            // 
            // 
            // 
            // 
            this.chbFixSupportBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFixSupportBottom.Checked = true;
            this.chbFixSupportBottom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFixSupportBottom.CheckValue = "Y";
            resources.ApplyResources(this.chbFixSupportBottom, "chbFixSupportBottom");
            this.chbFixSupportBottom.Name = "chbFixSupportBottom";
            this.chbFixSupportBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbFixSupportBottom.CheckedChanged += new System.EventHandler(this.chbFixSupportBottom_CheckedChanged);
            // 
            // chbFixSupportTop
            // 
            // 
            // 
            // 
            this.chbFixSupportTop.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbFixSupportTop.Checked = true;
            this.chbFixSupportTop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFixSupportTop.CheckValue = "Y";
            resources.ApplyResources(this.chbFixSupportTop, "chbFixSupportTop");
            this.chbFixSupportTop.Name = "chbFixSupportTop";
            this.chbFixSupportTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbFixSupportTop.CheckedChanged += new System.EventHandler(this.chbFixSupportTop_CheckedChanged);
            // 
            // dbSupportAngle
            // 
            resources.ApplyResources(this.dbSupportAngle, "dbSupportAngle");
            this.dbSupportAngle.CreateMeasureText = true;
            this.dbSupportAngle.decimalPlaces = 0;
            this.dbSupportAngle.dValue = 0D;
            this.dbSupportAngle.MeasureTyp = DoubleEdit.eMeasureTyp.NUMERICORIGINAL;
            this.dbSupportAngle.Name = "dbSupportAngle";
            this.dbSupportAngle.Leave += new System.EventHandler(this.dbSupportAngle_Leave);
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            this.labelX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // dbSupportMove
            // 
            resources.ApplyResources(this.dbSupportMove, "dbSupportMove");
            this.dbSupportMove.CreateMeasureText = true;
            this.dbSupportMove.decimalPlaces = 0;
            this.dbSupportMove.dValue = 0D;
            this.dbSupportMove.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbSupportMove.Name = "dbSupportMove";
            this.dbSupportMove.Leave += new System.EventHandler(this.dbSupportMove_Leave);
            // 
            // lbSupportMove
            // 
            this.lbSupportMove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbSupportMove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbSupportMove, "lbSupportMove");
            this.lbSupportMove.Name = "lbSupportMove";
            this.lbSupportMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // chbSupportStart
            // 
            this.chbSupportStart.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSupportStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSupportStart.Checked = true;
            this.chbSupportStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSupportStart.CheckValue = "Y";
            resources.ApplyResources(this.chbSupportStart, "chbSupportStart");
            this.chbSupportStart.Name = "chbSupportStart";
            this.chbSupportStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbSupportStart.CheckedChanged += new System.EventHandler(this.chbSupportStart_CheckedChanged);
            // 
            // dbSupportHeight
            // 
            resources.ApplyResources(this.dbSupportHeight, "dbSupportHeight");
            this.dbSupportHeight.CreateMeasureText = true;
            this.dbSupportHeight.decimalPlaces = 0;
            this.dbSupportHeight.dValue = 0D;
            this.dbSupportHeight.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbSupportHeight.Name = "dbSupportHeight";
            this.dbSupportHeight.Leave += new System.EventHandler(this.dbSupportHeight_Leave);
            // 
            // dbSupportWidth
            // 
            resources.ApplyResources(this.dbSupportWidth, "dbSupportWidth");
            this.dbSupportWidth.CreateMeasureText = true;
            this.dbSupportWidth.decimalPlaces = 0;
            this.dbSupportWidth.dValue = 0D;
            this.dbSupportWidth.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbSupportWidth.Name = "dbSupportWidth";
            this.dbSupportWidth.Leave += new System.EventHandler(this.dbSupportWidth_Leave);
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            this.labelX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // labelX9
            // 
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            this.labelX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // chbSupportEnd
            // 
            this.chbSupportEnd.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSupportEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbSupportEnd.Checked = true;
            this.chbSupportEnd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSupportEnd.CheckValue = "Y";
            resources.ApplyResources(this.chbSupportEnd, "chbSupportEnd");
            this.chbSupportEnd.Name = "chbSupportEnd";
            this.chbSupportEnd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbSupportEnd.CheckedChanged += new System.EventHandler(this.chbSupportEnd_CheckedChanged);
            // 
            // dbSupportBottom
            // 
            resources.ApplyResources(this.dbSupportBottom, "dbSupportBottom");
            this.dbSupportBottom.CreateMeasureText = true;
            this.dbSupportBottom.decimalPlaces = 0;
            this.dbSupportBottom.dValue = 0D;
            this.dbSupportBottom.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbSupportBottom.Name = "dbSupportBottom";
            this.dbSupportBottom.Leave += new System.EventHandler(this.dbSupportBottom_Leave);
            // 
            // dbSupportTop
            // 
            resources.ApplyResources(this.dbSupportTop, "dbSupportTop");
            this.dbSupportTop.CreateMeasureText = true;
            this.dbSupportTop.decimalPlaces = 0;
            this.dbSupportTop.dValue = 0D;
            this.dbSupportTop.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbSupportTop.Name = "dbSupportTop";
            this.dbSupportTop.Leave += new System.EventHandler(this.dbSupportTop_Leave);
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // tbSupport
            // 
            this.tbSupport.AttachedControl = this.superTabControlPanel4;
            this.tbSupport.GlobalItem = false;
            this.tbSupport.Name = "tbSupport";
            resources.ApplyResources(this.tbSupport, "tbSupport");
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.gpSill);
            this.superTabControlPanel3.Controls.Add(this.gpCrossBar);
            resources.ApplyResources(this.superTabControlPanel3, "superTabControlPanel3");
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.TabItem = this.tbCross;
            // 
            // tbCross
            // 
            this.tbCross.AttachedControl = this.superTabControlPanel3;
            this.tbCross.GlobalItem = false;
            this.tbCross.Name = "tbCross";
            resources.ApplyResources(this.tbCross, "tbCross");
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.dbHeadSupportingVertical);
            this.superTabControlPanel2.Controls.Add(this.lblHeadSupportingVertical);
            this.superTabControlPanel2.Controls.Add(this.chbHeadSupportCreatePeg);
            this.superTabControlPanel2.Controls.Add(this.dbHeadSupMove);
            this.superTabControlPanel2.Controls.Add(this.lbHeadSupMove);
            this.superTabControlPanel2.Controls.Add(this.chbFirstStudSup);
            this.superTabControlPanel2.Controls.Add(this.chbLastStudSup);
            this.superTabControlPanel2.Controls.Add(this.gpSide);
            this.superTabControlPanel2.Controls.Add(this.dbHeadSupporting);
            this.superTabControlPanel2.Controls.Add(this.lblHeadSupportWidth);
            this.superTabControlPanel2.Controls.Add(this.lblHeadSupporting);
            this.superTabControlPanel2.Controls.Add(this.lblHeadSupportHeight);
            this.superTabControlPanel2.Controls.Add(this.chbCreateHeadSupport);
            this.superTabControlPanel2.Controls.Add(this.dbHeadSupportWidth);
            this.superTabControlPanel2.Controls.Add(this.dbHeadSupportHeight);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.tbHeadSupport;
            // 
            // dbHeadSupportingVertical
            // 
            resources.ApplyResources(this.dbHeadSupportingVertical, "dbHeadSupportingVertical");
            this.dbHeadSupportingVertical.CreateMeasureText = true;
            this.dbHeadSupportingVertical.decimalPlaces = 0;
            this.dbHeadSupportingVertical.dValue = 0D;
            this.dbHeadSupportingVertical.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbHeadSupportingVertical.Name = "dbHeadSupportingVertical";
            this.dbHeadSupportingVertical.Leave += new System.EventHandler(this.dbHeadSupportingVertical_Leave);
            // 
            // lblHeadSupportingVertical
            // 
            this.lblHeadSupportingVertical.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblHeadSupportingVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblHeadSupportingVertical, "lblHeadSupportingVertical");
            this.lblHeadSupportingVertical.Name = "lblHeadSupportingVertical";
            this.lblHeadSupportingVertical.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // chbHeadSupportCreatePeg
            // 
            this.chbHeadSupportCreatePeg.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbHeadSupportCreatePeg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbHeadSupportCreatePeg, "chbHeadSupportCreatePeg");
            this.chbHeadSupportCreatePeg.Name = "chbHeadSupportCreatePeg";
            this.chbHeadSupportCreatePeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbHeadSupportCreatePeg.CheckedChanged += new System.EventHandler(this.chbHeadSupportCreatePeg_CheckedChanged);
            // 
            // dbHeadSupMove
            // 
            resources.ApplyResources(this.dbHeadSupMove, "dbHeadSupMove");
            this.dbHeadSupMove.CreateMeasureText = true;
            this.dbHeadSupMove.decimalPlaces = 0;
            this.dbHeadSupMove.dValue = 0D;
            this.dbHeadSupMove.MeasureTyp = DoubleEdit.eMeasureTyp.METERTYP;
            this.dbHeadSupMove.Name = "dbHeadSupMove";
            this.dbHeadSupMove.Leave += new System.EventHandler(this.dbHeadSupMove_Leave);
            // 
            // lbHeadSupMove
            // 
            this.lbHeadSupMove.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbHeadSupMove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbHeadSupMove, "lbHeadSupMove");
            this.lbHeadSupMove.Name = "lbHeadSupMove";
            this.lbHeadSupMove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            // 
            // chbFirstStudSup
            // 
            this.chbFirstStudSup.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbFirstStudSup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbFirstStudSup, "chbFirstStudSup");
            this.chbFirstStudSup.Name = "chbFirstStudSup";
            this.chbFirstStudSup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbFirstStudSup.CheckedChanged += new System.EventHandler(this.chbFirstStudSup_CheckedChanged);
            // 
            // chbLastStudSup
            // 
            this.chbLastStudSup.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLastStudSup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLastStudSup, "chbLastStudSup");
            this.chbLastStudSup.Name = "chbLastStudSup";
            this.chbLastStudSup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControls;
            this.chbLastStudSup.CheckedChanged += new System.EventHandler(this.chbLastStudSup_CheckedChanged);
            // 
            // tbHeadSupport
            // 
            this.tbHeadSupport.AttachedControl = this.superTabControlPanel2;
            this.tbHeadSupport.GlobalItem = false;
            this.tbHeadSupport.Name = "tbHeadSupport";
            resources.ApplyResources(this.tbHeadSupport, "tbHeadSupport");
            // 
            // BeamsForPurlinDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.dbNivBuildSec);
            this.Controls.Add(this.lblNivCurBuildSec);
            this.Controls.Add(this.dbNivPurlin);
            this.Controls.Add(this.lblNivPurlin);
            this.Controls.Add(this.dbWholeWidth);
            this.Controls.Add(this.labelX5);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeamsForPurlinDlg";
            this.Load += new System.EventHandler(this.BeamsForPurlinDlg_Load);
            this.Controls.SetChildIndex(this.labelX5, 0);
            this.Controls.SetChildIndex(this.dbWholeWidth, 0);
            this.Controls.SetChildIndex(this.lblNivPurlin, 0);
            this.Controls.SetChildIndex(this.dbNivPurlin, 0);
            this.Controls.SetChildIndex(this.lblNivCurBuildSec, 0);
            this.Controls.SetChildIndex(this.dbNivBuildSec, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.gpSide.ResumeLayout(false);
            this.gpSill.ResumeLayout(false);
            this.gpSill.PerformLayout();
            this.gpCrossBar.ResumeLayout(false);
            this.gpCrossBar.PerformLayout();
            this.gpSideCross.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMaterial)).EndInit();
            this.superTabControlPanel5.ResumeLayout(false);
            this.superTabControlPanel5.PerformLayout();
            this.superTabControlPanel4.ResumeLayout(false);
            this.superTabControlPanel4.PerformLayout();
            this.superTabControlPanel3.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.superTabControlPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
