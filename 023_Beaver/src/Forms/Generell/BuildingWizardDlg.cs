/*
 * Runs a multi-page wizard that collects storeys, a ground outline, a roof type and roof details
 * for a new building, then closes with OK or Cancel. The constructor fills mBuilding with default
 * storeys, and the start page decides which wizard pages stay. The load handler fills the image
 * panels from ini files under Globals.mStandardPath, and the resize handler redraws whichever page
 * is showing. The roof preview routines compute the roof geometry, fit it to a picture box through
 * mFactor and mMoveOnImage, and can record pixel-space reference lines in mRefLines for selection
 * and for the page checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Beaver.Common;
using BeaverDll.Common;
using MCppRoof;

namespace Beaver.Forms.Generell
{
    public partial class BuildingWizardDlg : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Pixel offset added after scaling when model coordinates are mapped into a preview image;
        /// set together with mFactor for each drawn roof.
        /// </summary>
        private VecXY mMoveOnImage;
        /// <summary>
        /// Scale from model units to pixels for the current preview; zero until a roof has been
        /// fitted to an image.
        /// </summary>
        private double mFactor = 0;
        private IniSection mRoofSection = null;

        /// <summary>
        /// Building data the wizard builds up; the constructor fills its storey list, and index 0
        /// is read later as the reference storey for wall thickness and the free ground image.
        /// </summary>
        internal Beaver.Common.WizardBuilding mBuilding;

        private MCppRoof.RoofPartialBaseW mPartial = null;

        internal MCppRoof.RoofStyleW RoofStyle
        {
            // Every read sets ConflateTyp to -1 on the stored instance before returning it, so
            // callers always get that value even if something else set it. It throws a
            // NullReferenceException if no style was passed to the constructor and none was
            // assigned since.
            get
            {
                mRoofStyle.ConflateTyp = -1;
                return mRoofStyle;
            }
        }

        private MDIParent mMdi = null;

        /// <summary>
        /// Starts as a WizardAperture built from 0 rather than null, so code that reads it never
        /// needs a null check.
        /// </summary>
        private WizardAperture mLastAperture = new WizardAperture(0);

        private MCppRoof.RoofStyleW mRoofStyle = null;

        /// <summary>
        /// Reference lines of the current roof in image pixel coordinates, rebuilt whenever a
        /// preview is drawn with makeReflineList set. The free roof page needs at least three of
        /// them before Next is allowed.
        /// </summary>
        private List<LineXY> mRefLines = null;
        /// <summary>
        /// Pairs a wall line with a list of further lines; it starts as null until assigned.
        /// </summary>
        private List<KeyValuePair<LineXY, List<LineXY>>> mWallLines = null;
        /// <summary>
        /// Selected aperture on the apertures page as a key/value pair; its values are written back
        /// through SetControlValuesToAperture before leaving the page, and it is cleared when going
        /// Next from that page or Back from the roof profile page.
        /// </summary>
        private KeyValue<int, int> mSelAper = null;

        /// <summary>
        /// 0 runs the full wizard, -1 keeps only the first page, and any positive value drops every
        /// page before that index so it becomes page 0.
        /// </summary>
        private int mStartPageIndex = 0;

        private LineXY mVertLine;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.PageNavigator pageNavigator1;
        private DevComponents.DotNetBar.NavigationPane navigationPane1;
        private DevComponents.DotNetBar.NavigationPanePanel navigationPanePanel1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.Wizard wizard;
        private DevComponents.DotNetBar.WizardPage PageSelGround;
        private DevComponents.DotNetBar.WizardPage PageRoofType;
        private DevComponents.DotNetBar.WizardPage PageGroundMeasure;
        private DevComponents.DotNetBar.PanelEx panelGroundType;
        private DevComponents.DotNetBar.PanelEx panelRoofTyp;
        private DevComponents.DotNetBar.WizardPage PageStoreys;
        private DevComponents.DotNetBar.PanelEx panelGroundMeasure;
        public System.Windows.Forms.PictureBox pbGroundMeasure;
        private DevComponents.DotNetBar.PanelEx panelFloors;
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        public System.Windows.Forms.PictureBox pbStoreys;
        private DevComponents.DotNetBar.ButtonX btnDelStorey;
        private DevComponents.DotNetBar.ButtonX btnNewStorey;
        private DevComponents.DotNetBar.WizardPage PageRoofProfil;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        public System.Windows.Forms.PictureBox pbRoofProfil;
        private DevComponents.DotNetBar.ButtonX btnEditProfil;
        private DevComponents.DotNetBar.WizardPage PageRafter;
        private DevComponents.DotNetBar.PanelEx panelRafter;
        private DevComponents.DotNetBar.Controls.GroupPanel gpValley;
        private DevComponents.DotNetBar.LabelX lblValleyHeight;
        private DevComponents.DotNetBar.LabelX lblValleyWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel gpRafter;
        private DevComponents.DotNetBar.Controls.CheckBoxX cBFixRafter;
        private DevComponents.DotNetBar.Controls.CheckBoxX cBCreateRafter;
        private DevComponents.DotNetBar.LabelX lblDistanceWall;
        private DevComponents.DotNetBar.LabelX lblMaxRafterDistance;
        public System.Windows.Forms.PictureBox pBRafter;
        private DoubleEdit.DoubleBox dbValleyHeight;
        private DoubleEdit.DoubleBox dbValleyWidth;
        private DoubleEdit.DoubleBox dBDistanceWall;
        private DoubleEdit.DoubleBox dbMaxRafterDistance;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbIntegrateRoof;
        private DevComponents.DotNetBar.WizardPage PageApertures;
        private DevComponents.DotNetBar.PanelEx PanelApertures;
        public System.Windows.Forms.PictureBox pBApertures;
        private System.Windows.Forms.ComboBox cmBStoreys;
        private DevComponents.DotNetBar.ButtonX btnDelAperture;
        private DevComponents.DotNetBar.ButtonX btnNewAperture;
        private DevComponents.DotNetBar.ButtonX btnEditAperture;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbWallPartition;
        private DevComponents.DotNetBar.WizardPage PageFreeGround;
        private DevComponents.DotNetBar.PanelEx panelFreeGround;
        private DevComponents.DotNetBar.ButtonX btnEditWall;
        private DevComponents.DotNetBar.ButtonX btnDelLastWall;
        private DevComponents.DotNetBar.ButtonX btnNewWall;
        public System.Windows.Forms.PictureBox pbFreeGround;
        private DevComponents.DotNetBar.ButtonX btnCloseWallCorner;
        private DevComponents.DotNetBar.ButtonX btnCloseWall;
        private DevComponents.DotNetBar.WizardPage PageFreeRoof;
        private DevComponents.DotNetBar.PanelEx panelFreeRoof;
        public System.Windows.Forms.PictureBox pbFreeRoof;
        private DevComponents.DotNetBar.ButtonX btnConflate;
        private DevComponents.DotNetBar.ButtonX btnDelPartial;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ButtonX btnToMain;
        private DevComponents.DotNetBar.ButtonX btnToVerge;
        private DevComponents.DotNetBar.ButtonX btnToHip;
        private DevComponents.DotNetBar.ButtonX btnToEx;
        private DevComponents.DotNetBar.Controls.ListViewEx lvRoof;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.ButtonX btnNextProfil;
        private DevComponents.DotNetBar.LabelX lblSrcAper;
        private DevComponents.DotNetBar.ButtonX btnTakeOverStoreyApers;
        private System.Windows.Forms.ComboBox cmbSrcStoreyAper;
        private DevComponents.DotNetBar.ButtonX btnOrthogonal;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBCreateBasePlate;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateWalls;
        private DevComponents.DotNetBar.ButtonX btnAsStandard;
        private DevComponents.DotNetBar.Controls.GroupPanel gpStoreyVals;
        private DevComponents.DotNetBar.ButtonX btnFromStandard;
        private DevComponents.DotNetBar.WizardPage PageInnerWalls;
        private DevComponents.DotNetBar.PanelEx panelInnerWalls;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX btnTakeOverInnerWalls;
        private System.Windows.Forms.ComboBox cboSourceStoreyWalls;
        private DevComponents.DotNetBar.ButtonX btnEditInnerWall;
        private DevComponents.DotNetBar.ButtonX btnDelInnerWall;
        private DevComponents.DotNetBar.ButtonX btnNewInnerWall;
        public System.Windows.Forms.PictureBox pBInnerWalls;
        private System.Windows.Forms.ComboBox cmBStoreysIW;
        private DevComponents.DotNetBar.ButtonX btnAdjustInnerWall;
        private DevComponents.DotNetBar.ButtonX btnResetInnerWalls;
        private DevComponents.DotNetBar.ButtonX btnInnerWallType;
        private DoubleEdit.DoubleBox dbInnerWallThick;
        private DevComponents.DotNetBar.LabelX lblInnerWallThick;

        public BuildingWizardDlg(MDIParent mdiParent,
            MCppRoof.RoofStyleW style = null, int startPage = 0)
        {
            InitializeComponent();

            //Designer Panels löschen, da keine Controls im Code für die Panels verwendet werden können.
            if(!DesignMode)
            {
                panelRoofTyp.Text =               "";
                panelGroundType.Text =            "";
                panelGroundMeasure.Text =         "";
                panelFloors.Text =                "";
            }

            mMdi = mdiParent;
            mStartPageIndex = startPage;

            mRoofStyle = style;

            // The start level is taken from the tree node matrix of the project's current storey,
            // so the new building is placed relative to that storey.
            mBuilding = new WizardBuilding();
            mBuilding.mStartNiveau = mMdi.NcTree.NODE_GetMatrix(mMdi.project.CurrentStoreyID).Get43();


            // The roof storey is always added first, so mStoreys[0] is the roof storey in every
            // mode. If its localized name already exists in the tree, "1" is appended, giving for
            // example "Name1"; the check is not repeated, so a second clash is left as it is.
            string sName = mMdi.StrMan.FindStringByKey("Dachgeschoss");
            if (IsStoreyNameExistingInNCTree(sName))
                sName += 1.ToString();
            mBuilding.AddStorey(new WizardStorey(sName, 140, 36.5, mMdi.StrMan.FindStringByKey("SolidWall"), 18, 16, true, 10, true, null));

            // A ground storey is added only for the full wizard (0) or the first-page-only mode
            // (-1). Starting on a later page means the building already exists, so creating
            // storeys, plates and walls is switched off instead.
            if (startPage < 1)
            {
                sName = mMdi.StrMan.FindStringByKey("Erdgeschoss");
                if (IsStoreyNameExistingInNCTree(sName))
                    sName += 1.ToString();
                mBuilding.AddStorey(new WizardStorey(sName, 280, 36.5, mMdi.StrMan.FindStringByKey("SolidWall"), 18, 6, true, 15, true, null));
            }
            else
            {
                mBuilding.mCreateNewStoreys = false;
                mBuilding.mCreatePlates = false;
                mBuilding.mCreateWalls = false;
            }

            // The wall partition option depends on the wall sound module; without it the checkbox
            // stays disabled in every mode.
            if (!mdiParent.mSounder.IsSoundAvailable(Sound.SND_WALL))
                chbWallPartition.Enabled = false;
        }

        //---------------------------------------------------------------------

        private void BuildingWizardDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // Full wizard: load the stored standard values, adjust the wall partition default
                // to the available sound modules, fill the ground outline panel from the ini, then
                // draw the storeys page once so it is not empty at first display.
                if (mStartPageIndex == 0)
                {
                    btnFromStandard_Click(null, null);

                    // The wall partition box is unchecked only when neither the wall nor the
                    // aperture sound module is available; either one alone leaves the current
                    // check state.
                    if (!mMdi.mSounder.IsSoundAvailable(Sound.SND_WALL) &&
                        !mMdi.mSounder.IsSoundAvailable(Sound.SND_APERTURE))
                        chbWallPartition.Checked = false;

                    ReadRoofAssIni();

                    PageStoreys_AfterPageDisplayed(null, null);

                }
                else if (mStartPageIndex == -1)
                {
                    // Removes pages from the end down to index 1, so only the first page is left.
                    // Counting down keeps the indices of the pages not yet removed valid.
                    for (int i = wizard.WizardPages.Count - 1; i > 0; --i)
                        wizard.WizardPages.RemoveAt(i);

                    wizard.SelectedPageIndex = 0;
                    // In this mode no roof, walls or plates are created and the related options
                    // are hidden, so only the storey settings can be changed.
                    cbIntegrateRoof.Checked = false;
                    cbIntegrateRoof.Visible = false;
                    chbCreateWalls.Visible = false;
                    chBCreateBasePlate.Visible = false;
                    chbWallPartition.Visible = false;

                    btnFromStandard_Click(null, null);
                    Text = "";

                    PageStoreys_AfterPageDisplayed(null, null);
                }
                else //Tabpage Root
                {
                    // Removes every page before the start page, counting down from mStartPageIndex
                    // - 1, so the chosen page ends up at index 0. For example, with a start page
                    // of 3, pages 2, 1 and 0 are removed in that order.
                    for (int i = mStartPageIndex - 1; i >= 0; --i)
                        wizard.WizardPages.RemoveAt(i);
                    // The temporary free roof file is written before the first remaining page is
                    // selected.
                    WriteFreeRoofTempFile(false);
                    wizard.SelectedPageIndex = 0;
                }
            }
            catch(System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        //---------------------------------------------------------------------

        private void ReOrderPanelControl(DevComponents.DotNetBar.PanelEx panel)
        {
            // Lays the panel's controls out in columns. The row count is the panel height divided
            // by the first control's height, and each step moves 250 pixels down or, after a full
            // column, 300 pixels right.
            try
            {
                if (panel.Controls.Count == 0) return;
                // Example: a panel 800 high with controls 240 high gives rowCount 3, so controls
                // go to (1,1), (1,251) and (1,501), then the fourth starts a new column at
                // (301,1). If the panel is shorter than one control, rowCount is 0, row never
                // matches it, and all controls stack in one column. A first control of height 0
                // throws DivideByZeroException, which the catch logs.
                int rowCount = panel.Size.Height / panel.Controls[0].Size.Height;
                int xOffset = 1;
                int yOffset = 1;
                int row = 1;

                foreach (Control ctrl in panel.Controls)
                {
                    ctrl.Location = new Point(xOffset, yOffset);
                    // row is reset to 0 and then incremented to 1 below, so each new column starts
                    // counting at 1 like the first.
                    if (row == rowCount)
                    {
                        yOffset = 1;
                        xOffset += 300;
                        row = 0;
                    }
                    else
                        yOffset += 250;
                    ++row;
                }
            }
            catch(System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        //---------------------------------------------------------------------

        private void HighlightSelection(object sender,DevComponents.DotNetBar.PanelEx panel)
        {
            try
            {
                // Every child of the panel must be an ImageLabelBox, or the cast throws and the
                // catch logs it. All boxes are cleared first, so only one box stays highlighted.
                foreach (Control ctrl in panel.Controls)
                    ((DoubleEdit.ImageLabelBox)ctrl).ResetHighlight();
                // The sender is the picture box of a box, and its parent's parent is the
                // ImageLabelBox to highlight. A null sender only clears the highlights.
                if(sender != null)
                    ((sender as Control).Parent.Parent as DoubleEdit.ImageLabelBox).DoHighlight();
            }
             catch (System.Exception e)
            {
                Globals.AddError(e);
            }
}

        //---------------------------------------------------------------------

        private void BuildingWizardDlg_SizeChanged(object sender, EventArgs e)
        {
            // Redraws only the visible page. Each image is rebuilt at the picture box's new size,
            // and the old bitmap is disposed before being replaced so its GDI resources are
            // released at once.
            if (wizard.SelectedPage == null) return;
            if (wizard.SelectedPage == PageStoreys)
            {
                PageStoreys_AfterPageDisplayed(null, null);
            }
            else if (wizard.SelectedPage == PageSelGround)
            {
                ReOrderPanelControl(panelGroundType);
            }
            else if (wizard.SelectedPage == PageRoofType)
            {
                ReOrderPanelControl(panelRoofTyp);
            }
            else if (wizard.SelectedPage == PageGroundMeasure)
            {
                CreateTempRoof();
            }
            else if (wizard.SelectedPage == PageRoofProfil)
            {
                if (pbRoofProfil.Image != null)
                    pbRoofProfil.Image.Dispose();
                //Seitenansicht
                pbRoofProfil.Image = InitRoofStyleImage(mRoofStyle, pbRoofProfil.Width, pbRoofProfil.Height, false, true, -1);
            }
            else if (wizard.SelectedPage == PageRafter)
            {
                ComputeRafterPartition();
            }
            else if (wizard.SelectedPage == PageFreeGround)
            {
                //Grundfläche
                if (pbFreeGround.Image != null)
                    pbFreeGround.Image.Dispose();
                // The free ground image is always drawn for mStoreys[0], the storey the
                // constructor added first.
                pbFreeGround.Image = InitFreeGroundImage(mBuilding.mStoreys[0], pbFreeGround.Width, pbFreeGround.Height, -1, null, true);
            }
            else if (wizard.SelectedPage == PageFreeRoof)
            {
                //Dachform
                if (pbFreeRoof.Image != null)
                    pbFreeRoof.Image.Dispose();
                pbFreeRoof.Image = InitRoofStyleImage(mRoofStyle, pbFreeRoof.Width, pbFreeRoof.Height, false, true, -1);

            }
        }

        //----------------------------------------------------------

        private void wizard_FinishButtonClick(object sender, CancelEventArgs e)
        {
            try
            {
                // Only the first-page-only mode copies the storey names from the tree, because
                // there the Next handler that normally does this never runs.
                if (mStartPageIndex == -1)
                {
                    SetStoreyNamesFromTreeToList();
                }

            }
            catch(System.Exception exp)
            {
                Globals.AddError(exp);
            }
            // OK is set and the dialog closed even if copying the names failed; the failure is
            // only logged.
            DialogResult = DialogResult.OK;
            Close();
        }

        //----------------------------------------------------------

        private void wizard_NextButtonClick(object sender, CancelEventArgs e)
        {
            // On the first page, storey names are copied from the tree into the list and must be
            // unique; setting e.Cancel keeps the wizard on this page until the user renames them.
            if (wizard.SelectedPageIndex == 0)// PageStoreys)
            {
                SetStoreyNamesFromTreeToList();

                if (!StoreyNamesInWizardOK())
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(mMdi.StrMan.FindStringByKey("StoreyNamesNotDouble"));
                    e.Cancel = true;
                    return;
                }
            }
            else if (wizard.SelectedPage == PageApertures)
            {
                // Commits any values of a selected aperture before leaving the apertures page,
                // then clears the selection and the three mode buttons so no edit mode carries
                // over.
                if (mSelAper != null)
                    SetControlValuesToAperture(mSelAper.mKey, mSelAper.mValue);
                mSelAper = null;
                btnDelAperture.Checked = btnEditAperture.Checked = btnNewAperture.Checked = false;
            }
            else if (wizard.SelectedPage == PageFreeRoof)
            {
                btnNewWall.Checked = btnEditWall.Checked = false;
                ClearControls(pbFreeGround.Controls);

                // A free roof needs at least three reference lines to enclose an area. With fewer
                // lines, or none drawn yet, Next is cancelled without a message.
                if (IsFreeRoofSelected())
                {
                    if (mRefLines == null || mRefLines.Count < 3)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
                
        }

        // ---------------------------------------------------------

        private void wizard_CancelButtonClick(object sender, CancelEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // ---------------------------------------------------------

        private void wizard_BackButtonClick(object sender, CancelEventArgs e)
        {
            // Going back from the roof profile page drops the aperture selection, so stale indices
            // are not used when the apertures page is shown again.
            if (wizard.SelectedPage == PageRoofProfil)
                mSelAper = null;
        }

        //--------------------------------------------------------------------------------

        /// <summary>
        /// Pfad auf ini-Datei der Ansichten lesen
        /// </summary>
        private bool ReadRoofAssIni()
        {

            try
            {
                IniFile iniFile = new IniFile();

                // The overview list is read from RoofAss.ini in the standard path; if the file
                // cannot be read, the ground type panel stays empty.
                string pathRoofAss = Globals.mStandardPath + "RoofAss\\\\";
                string pathRoofAssIni = pathRoofAss + "RoofAss.ini";
                if (!iniFile.Read(pathRoofAssIni))
                    return false;

                // Each entry in the OutlineForms section has at least three comma-separated
                // values: the box title, the image file and the ini file of that outline. A
                // shorter entry throws an index exception and stops the loop through the catch.
                IniSection section = iniFile.SelectSection("OutlineForms");
                for (int i = 0; i < section.mEntrys.Count; ++i)
                {
                    IniEntry entry = section.mEntrys[i];
                    string[] strs = entry.GetStrings();

                    // Reading stops at the first entry whose ini file is missing, but only when
                    // none of the immission, wall or aperture sound modules is available; with any
                    // of them the entry is shown anyway. Leading and trailing spaces are trimmed
                    // from the file names.
                    if (!System.IO.File.Exists(pathRoofAss + strs[2].Trim(new char[] { ' ' })) &&
                        !mMdi.mSounder.IsSoundAvailable(Sound.SND_IMMISSION) && 
                        !mMdi.mSounder.IsSoundAvailable(Sound.SND_WALL) && 
                        !mMdi.mSounder.IsSoundAvailable(Sound.SND_APERTURE)) 
                        break; //Alle Files ab jetzt im Verzeichnis sind veraltet  
                    // The image box keeps the ini file name so the selected outline can be found
                    // later, and both click handlers are attached to its picture box, the control
                    // HighlightSelection receives as sender.
                    DoubleEdit.ImageLabelBox grpPanel = new DoubleEdit.ImageLabelBox(strs[0]);
                    grpPanel.mIniFile = strs[2].Trim(new char[] { ' ' });
                    grpPanel.pBImage.Load(pathRoofAss + strs[1].Trim(new char[] { ' ' }));
                    grpPanel.pBImage.SizeMode = PictureBoxSizeMode.Zoom;
                    grpPanel.pBImage.MouseClick += PBImageGround_MouseClick;
                    grpPanel.pBImage.DoubleClick += PBImageGround_DoubleClick;

                    // The first entry is highlighted, so an outline is selected before the user
                    // clicks.
                    if (i == 0)
                        grpPanel.DoHighlight();

                    panelGroundType.Controls.Add(grpPanel);
                }
                // Called once after all boxes are added, so the column layout covers the full
                // list.
                ReOrderPanelControl(panelGroundType);
            }
            catch(System.Exception e)
            {
                Globals.AddError(e);
            }  
            return false;
        }

        //---------------------------------------------------------------------

        private void PBImageGround_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double click selects the outline and moves on, as if Next had been pressed.
                HighlightSelection(sender, panelGroundType);

                wizard.NavigateNext();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }

        }


        //---------------------------------------------------------------------

        private void PBImageGround_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                HighlightSelection(sender, panelGroundType);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        // -------------------------------------------------------------

        private void PBImageRoofType_MouseClick(object sender, MouseEventArgs e)
        { 
            try
            {
                HighlightSelection(sender, panelRoofTyp);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        //---------------------------------------------------------

        private void ReadRoofTypes(string roofTypeInifile)
        {
            try
            {
                // Reads the roof model list named by the selected outline's ini file, then builds
                // one preview box for each [Roof] section of each listed roof file.
                IniFile iniFile = new IniFile();
                string pathRoofAss = Globals.mStandardPath + "RoofAss/";
                if (!iniFile.Read(pathRoofAss + roofTypeInifile))
                    return;

                // Only the third value of each RoofModels entry is used, the roof ini file name,
                // trimmed of spaces.
                IniSection section = iniFile.SelectSection("RoofModels");
                List<string> roofNames = new List<string>();
                for (int i = 0; i < section.mEntrys.Count; ++i)
                {
                    IniEntry entry = section.mEntrys[i];
                    string[] strs = entry.GetStrings();
                    roofNames.Add(strs[2].Trim(new char[] { ' ' }));
                }

                // Roof files that cannot be read are skipped without a message.
                foreach (string roof in roofNames)
                {
                    IniFile file = new IniFile();
                    if (file.Read(pathRoofAss + roof))
                    {
                        foreach (IniSection id in file.mSections)
                        {
                            // A roof file may hold several sections; only those named exactly
                            // "Roof" become boxes, and each must have a Name entry, which gives
                            // both the box title and the roof name for the preview.
                            if (id.mName != "Roof")
                                continue;

                            IniEntry name = id.SelectEntry("Name");
                            DoubleEdit.ImageLabelBox grpp = new DoubleEdit.ImageLabelBox(name.entryWerte);
                            // Boxes are added only when a preview bitmap could be made; a roof
                            // with no drawable surfaces yields null and is left out.
                            Bitmap bmp = InitRoofStyleImage(pathRoofAss + roof, name.entryWerte, grpp.pBImage.Width, grpp.pBImage.Height, false);
                            if (bmp != null)
                            {
                                grpp.mIniFile = roof;
                                grpp.pBImage.Image = bmp;
                                grpp.pBImage.SizeMode = PictureBoxSizeMode.Zoom;
                                grpp.pBImage.MouseClick += PBImageRoofType_MouseClick;
                                grpp.pBImage.DoubleClick += PBImageRoofType_DoubleClick;
                                // The first box added to the panel gets the highlight, even across
                                // several roof files, so one roof type is always preselected.
                                if (panelRoofTyp.Controls.Count == 0)
                                    grpp.DoHighlight();
                                panelRoofTyp.Controls.Add(grpp);
                            }
                        }
                        // The layout is redone after each roof file, so the final call places
                        // every box.
                        ReOrderPanelControl(panelRoofTyp);
                    }
                }
            }
            catch(System.Exception e)
            {
                Globals.AddError(e);
            }

        }

        //---------------------------------------------------------

        private void PBImageRoofType_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                HighlightSelection(sender, panelRoofTyp);

                wizard.NavigateNext();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        //---------------------------------------------------------------------

        private Bitmap InitRoofStyleImage(string fileName, string roofName, int sizeX, int sizeY, bool createDimension = false)
        {
            try
            {
                // Builds a temporary roof only for the preview and disposes it once the bitmap is
                // made.
                MCppRoof.RoofStyleW roof = new MCppRoof.RoofStyleW();
                // If the ini cannot be read, CreateFromIni is skipped but Compute and
                // ComputeSurfaces still run on the empty roof; then the six-argument overload gets
                // no surfaces to draw and the result is null.
                if (roof.ReadIniFromFile(fileName, roofName))
                {
                    roof.CreateFromIni();
                }
                roof.Compute();
                roof.ComputeSurfaces();
                Bitmap res = InitRoofStyleImage(roof, sizeX, sizeY, createDimension, false, -1);
                roof.Dispose();
                return res;
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }

            return null;
        }

        //---------------------------------------------------------------------

        /// <summary>
        /// Bitmap für roofname und sizes erzeugen. return null wenn keine Grobdaten der Dachform
        /// </summary>
        private Bitmap InitRoofStyleImageOLD(MCppRoof.RoofStyleW roof, int sizeX, int sizeY, bool createDimension, bool makeReflineList = false, int selIdx = -1)
        {
            try
            {
                // Draws a top view of the roof: walls as hatched strips, roof surfaces as
                // semi-transparent polygons, and, when selIdx is set, the selected reference line
                // or lines. Returns null for a null roof, a roof without drawable surfaces or any
                // exception.
                if (roof == null) return null;

                // The alpha value 50 makes the fills semi-transparent, so overlapping surfaces and
                // the walls below stay visible.
                Color color     = Color.FromArgb(50, Color.OrangeRed);
                Color color1    = Color.FromArgb(50, Color.Lime);
                Brush brush     = new SolidBrush(color);
                Brush brush1    = new SolidBrush(color1);
                Pen pen         = new Pen(Brushes.Green, 3);
                Pen pen1        = new Pen(Brushes.Green, 10);
                Pen pen2        = new Pen(Brushes.Red);
                Pen pen3        = new Pen(Brushes.Gray);
                HatchBrush brushh = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, Color.Gray, Color.LightGray);

                // n is the number of surface groups; the same n bounds the reference line loop
                // below, so group i and reference line i share an index.
                int n = roof.CntSurfaces();
                List<RoofSurfaceW> polygons = new List<RoofSurfaceW>();
                int selEave = -1;
                int selDorm = -1;
                int selEave1 = -1;

                // Maps selIdx, an index into the reference lines, to its partial roof. Each
                // partial takes one index for its left section and, for style types 0 and 3, a
                // second for its right. selEave1 gets the partner index of the other side, if any.
                if(selIdx != -1)
                {
                    int isel = 0;
                    int cnt = roof.CntPartials();
                    mPartial = null;

                    // Example: partial P0 of type 0 takes indices 0 (left) and 1 (right), and
                    // partial P1 of type 1 takes index 2. With selIdx 1, P0 matches on its right
                    // side and selEave1 becomes 0. With selIdx 2, P1 matches, has no right
                    // section, and selEave1 stays -1.
                    for(int i = 0; i < cnt; i++)
                    {
                        MCppRoof.RoofPartialBaseW part = roof.GetPartialRoof(i);
                        
                        MCppRoof.RoofSectionW left = part.GetRoofSectionLeft();
                        MCppRoof.RoofSectionW right = null;

                        if (part.GetStyleTyp() == 0 || part.GetStyleTyp() == 3)
                            right = part.GetRoofSectionRight();

                        if (selIdx == isel)
                        {
                            mPartial = part;
                             if (right == null)
                                break;
                            selEave1 = ++isel;
                            break;
                        }

                        if (right != null)
                        {
                            if (selIdx == ++isel)
                            {
                                mPartial = part;
                                if (left == null)
                                    break;
                                selEave1 = --isel;
                                break;
                            }
                        }
                        // Moves the counter past this partial's last side, so the next partial's
                        // left section gets the next free index.
                        ++isel;// selIdx -2 wenn kein left
                    }
                }

                ((Control)btnEditProfil).Enabled = mPartial != null;

                // Gathers the surfaces to draw and works out which of them belong to the
                // selection. selEave ends as the polygon position of the last non-frame surface in
                // groups 0 to selIdx, and selDorm the same for selEave1. Example: two surfaces in
                // group 0 and one in group 1 with selIdx 1 give selEave -1, 0, 1, 2, which points
                // at group 1's surface.
                for (int i = 0; i < n; i++)
                {
                    MCppRoof.RoofSurfaceArrayW vec = roof.GetSurfaces(i);

                    for (int j = 0; j < vec.Count(); j++)
                    {
                        RoofSurfaceW surf = vec.Item(j);

                        // CARPENTER value 11 marks a roof frame surface, which is never drawn. A
                        // frame surface in the selected group sets the counter back to -1, which
                        // also makes the selected line below use the thick pen.
                        if (surf.CARPENTER == 11)  // carpenter solid black = roof-frame
                        {
                            if (selIdx == i)
                                selEave = -1;

                            if (selEave1 == i)
                                selDorm = -1;
                        }
                        else 
                        {
                            if(selIdx != -1)
                            {
                                if ((selIdx == 0 && i == 0) || selIdx >= i)
                                {
                                    selEave++;
                                }
                            }

                            if(selEave1 != -1)
                            {
                                if ((selEave1 == 0 && i == 0) || selEave1 >= i)
                                {
                                    selDorm++;
                                }
                            }

                            // Only surfaces with at least three points become polygons, because
                            // fewer points enclose no area.
                            if (surf != null && surf.Count() > 2)
                                polygons.Add(surf);
                        }
                    }
                }

                // Without any polygon no bounds can be computed, so the caller gets null.
                if (polygons.Count == 0)
                    return null;

                double xmin, xmax, ymin, ymax;
                xmin = polygons[0].Get_Xmin();
                xmax = polygons[0].Get_Xmax();
                ymin = polygons[0].Get_Ymin();
                ymax = polygons[0].Get_Ymax();
       
                for (int i = 1; i < polygons.Count; i++)
                {
                    xmin = Math.Min(xmin, polygons[i].Get_Xmin());
                    xmax = Math.Max(xmax, polygons[i].Get_Xmax());
                    ymin = Math.Min(ymin, polygons[i].Get_Ymin());
                    ymax = Math.Max(ymax, polygons[i].Get_Ymax());
                }

                // Screen y grows downward, so model y is negated and the bounds swap. For example,
                // ymin 2 and ymax 8 become ymin -8 and ymax -2.
                double ymin1 = ymin;
                ymin = -ymax;
                ymax = -ymin1;
                // The margin around the drawing is 10 pixels, or 60 when dimensions are requested,
                // leaving room for the dimension text.
                int size = 10;
                if (createDimension)        // Maße
                    size = 60;
                // Every later point mapping reads mFactor and mMoveOnImage, so this call must come
                // before any of them.
                ComputeFactorAndMoveOnImage(sizeX, sizeY, size, xmin, ymin, xmax, ymax);

                if (makeReflineList)
                {
                    mRefLines = new List<LineXY>();
                    for (int i = 0; i < n; i++)
                    {
                        // Each reference line is stored in pixels as its start point and start
                        // plus direction, mapped as x·mFactor + move.X and -y·mFactor + move.Y.
                        // For example, with factor 2 and move (10, 300), the model point (5, 20)
                        // becomes (20, 260). Null lines are skipped, so list positions shift after
                        // a missing line.
                        MCppLink.EqRayW line = roof.GetRefLineAB(i);
                        if (line != null)
                        {
                            LineXY xy = new LineXY(
                                (line.OrgX) * (mFactor) + (int)mMoveOnImage.X,
                                (-line.OrgY) * (mFactor) + (int)mMoveOnImage.Y,
                                (line.OrgX + line.DirX) * (mFactor) + (int)mMoveOnImage.X,
                                -(line.OrgY + line.DirY) * (mFactor) + (int)mMoveOnImage.Y);
                            mRefLines.Add(xy);
                        }
                    }
                }

                Bitmap bitmap = new Bitmap(sizeX, sizeY);

                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // The wall strips use the thickness of mStoreys[0], the storey added first,
                    // not a wall value stored in the roof.
                    double wallThick = mBuilding.mStoreys[0].WallThick;

                    g.Clear(Color.White);

                    //Wände vorher zeichnen, damit Polys darüber liegen
                    for (int i = 0; i < roof.CntWalls(); i++)
                    {
                        MCppRoof.RoofWallW wall = roof.GetWallPtr(i, true);
                        if (wall != null)
                        {
                            MCppLink.EqRayW line = wall.GetStr();
                            // (-DirY, DirX) is the direction turned 90 degrees counterclockwise;
                            // it is scaled to unit length and then to the wall thickness. For
                            // example, direction (4, 0) gives (0, 1) times the thickness, so each
                            // strip extends to the same side of its line.
                            VecXY norm = new VecXY(-line.DirY, line.DirX);
                            norm.Normalize();
                            norm *= wallThick;

                            // The four corners are the line's start, its end, the end shifted by
                            // the normal and the start shifted by the normal, in that order, so
                            // the polygon does not cross itself.
                            List<Point> pts = new List<Point>(4);

                            pts.Add(new Point((int)((line.OrgX) * mFactor) + (int)mMoveOnImage.X,
                                 (int)((-line.OrgY) * mFactor) + (int)mMoveOnImage.Y));

                            pts.Add(new Point((int)((line.OrgX + line.DirX) * mFactor) + (int)mMoveOnImage.X,
                                 (int)((- (line.OrgY + line.DirY)) * mFactor) + (int)mMoveOnImage.Y));


                            pts.Add(new Point((int)((line.OrgX + line.DirX + norm.X) * mFactor) + (int)mMoveOnImage.X,
                                (int)(-(line.OrgY + line.DirY + norm.Y) * mFactor) + (int)mMoveOnImage.Y));

                            pts.Add(new Point((int)((line.OrgX + norm.X) * mFactor) + (int)mMoveOnImage.X,
                                (int)(-(line.OrgY + norm.Y) * mFactor) + (int)mMoveOnImage.Y));

                            g.FillPolygon(brushh, pts.ToArray());
                            g.DrawPolygon(pen3, pts.ToArray());
                        }
                    }

                    //Hier Polys zeichnen
                    for (int i = 0; i < polygons.Count; i++)
                    {
                        // Surface points are mapped the same way as the reference lines, with the
                        // same factor and offset, so lines and surfaces line up in the image.
                        RoofSurfaceW hh = polygons[i];
                        List<Point> pts = new List<Point>(hh.Count());

                        for (int j = 0; j < hh.Count(); j++)
                            pts.Add(new Point((int)(((MCppLink.PolyPointW)hh.Item(j)).X * mFactor) + (int)mMoveOnImage.X,
                                (int)(-((MCppLink.PolyPointW)hh.Item(j)).Y * mFactor) + (int)mMoveOnImage.Y));

                        // Surfaces of the selected side and of its partner side get the lime fill
                        // and the 3-pixel green outline; all others get the orange-red fill and a
                        // red outline.
                        if (i == selEave || i == selDorm)
                        {
                            g.FillPolygon(brush1, pts.ToArray());
                            g.DrawPolygon(pen, pts.ToArray());
                        }
                        else
                        {
                            g.FillPolygon(brush, pts.ToArray());
                            g.DrawPolygon(pen2, pts.ToArray());
                        }
                    }

                    // mRefLines[selIdx] must exist. A selIdx at or beyond the list's count throws,
                    // the catch logs it and null is returned, so no bitmap reaches the caller.
                    if (makeReflineList && selIdx != -1)
                    {
                        // If a frame surface reset selEave to -1, the selected line is drawn with
                        // the 10-pixel pen instead of the 3-pixel one.
                        if (selEave != -1)
                            g.DrawLine(pen, new Point((int)mRefLines[selIdx].mP1.X, (int)mRefLines[selIdx].mP1.Y),
                                new Point((int)mRefLines[selIdx].mP2.X, (int)mRefLines[selIdx].mP2.Y));
                        else
                            g.DrawLine(pen1, new Point((int)mRefLines[selIdx].mP1.X, (int)mRefLines[selIdx].mP1.Y),
                                new Point((int)mRefLines[selIdx].mP2.X, (int)mRefLines[selIdx].mP2.Y));

                        // DormerLines
                        if (selEave1 != -1)
                        {
                            // The partner side of the selected partial, if there is one, is drawn
                            // with the 3-pixel pen.
                            g.DrawLine(pen, new Point((int)mRefLines[selEave1].mP1.X, (int)mRefLines[selEave1].mP1.Y),
                                new Point((int)mRefLines[selEave1].mP2.X, (int)mRefLines[selEave1].mP2.Y));
                        }
                    }
                }
                // The pens and brushes are disposed only on this path; after an exception they are
                // left for the garbage collector.
                brush.Dispose();
                brush1.Dispose();
                pen.Dispose();
                pen1.Dispose();
                pen2.Dispose();
                pen3.Dispose();
                brushh.Dispose();

                // The caller owns the returned bitmap and must dispose it, as the resize handler
                // does before assigning a new image.
                return bitmap;
                
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }
    }
}
