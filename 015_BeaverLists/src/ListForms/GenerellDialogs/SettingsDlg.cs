/*
 * Lets the user pick a list type, and a sub-table where one exists, and edit that list's print
 * defaults: column captions, widths, visibility and measure units in a settings grid, plus row and
 * sum colors, logo, address, margins and orientation. Picking a list builds a fresh
 * ListPrintingDefaultsObject into mDefsObj, and RefreshGrid fills the grid and the side controls
 * from its collections. Handlers write edits back into those collections and into
 * mProj.ProjDefaults. SaveValues and SaveToXml persist the state, and mSaveDlg tracks unsaved
 * work, so switching lists can prompt first. Loading runs Load_SettingsDlg once, with mLoad
 * blocking the save prompt and orientation writes until it finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;
using C1.Win.C1FlexGrid;
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.Starting;
using DevComponents.DotNetBar;
using BeaverLists.ListRender;

namespace BeaverLists.ListForms.GenerellDialogs
{
    /// <summary>
    /// Class SettingsDlg is a ListsBaseDlg and represents all 
    /// available standard printing settings, which are saved in xml notations.
    /// Some setting changes might change the appearance of the list.
    /// <para>Type des Listenfensters kann ausgewählt werden (Standardmaterialliste, Materialliste für Firma X, Dachliste). Daraufhin ändert sich der Inhalt</para>
    /// <para>- die Ränder (Portrait/About,...), </para>
    /// <para>- welche Spalten gedruckt werden sollen, in welcher Breite ,</para>
    /// <para>- welche Farben die einzelnen Hintergründe haben (alle Spalten gleiche Breite d.h 16,67% /Breiten in Prozent angeben),</para>
    /// <para>- die Schriftgröße/Schriftart,</para>
    /// <para>- mit oder ohne Logo („No Logo“)</para>
    /// <para>Änderungen der angesagten Werte durch den Anwender sollen im PM abgelegt werden in Abhängigkeit von der ausgewählten Liste,</para>
    /// <para>- beim Ausdruck bei jeder Seite das Logo/die Adresse ja/nein ausgeben lassen.</para>
    /// </summary>
    public partial class SettingsDlg : ListsBaseDlg
    {
        #region members
        /// <summary>
        /// Defaults of the list currently selected; it is replaced each time
        /// cmbBoxListType_SelectedIndexChanged or btnOrderCols_Click loads another object, and most
        /// handlers dereference it, so it must be set before they fire.
        /// </summary>
        private BasePrintingDefaultsObj mDefsObj = null;
        /// <summary>
        /// True until Load_SettingsDlg reaches its end; while set, the save prompt in the
        /// list-change handler and SetLandscape_CheckedChanged are skipped.
        /// </summary>
        bool mLoad = true;
        /// <summary>
        /// Caption, width, measure-unit and visibility collections taken from mDefsObj in
        /// RefreshGrid; the column handlers write user edits into them by mCurrentColIndex.
        /// </summary>
        private stringCollection mRefCaps = null;
        private intCollection mRefWidths = null;
        private stringCollection mRefMeasures = null;
        private intCollection mRefVisis = null;
        /// <summary>
        /// Set to true once a new defaults object has been loaded and cleared after a successful
        /// SaveToXml; while true, switching lists asks whether to save first.
        /// </summary>
        private bool mSaveDlg = false;
        /// <summary>
        /// Height in pixels given to the added grid rows in the RefreshGrid overload.
        /// </summary>
        private const int HEAD_ROW_Height = 21;

        /// <summary>
        /// Set while the grid is being rebuilt so mC1GridSettingsGrid_SelChange ignores the
        /// selection changes caused by clearing and adding rows.
        /// </summary>
        bool mRowIsAdded = true;
        /// <summary>
        /// Column being edited in the grid, and the last accepted indexes of the list-type and
        /// sub-table combos; -1 means none, and the list-change handler compares against these to
        /// detect a real change and to roll back a cancelled one.
        /// </summary>
        int mCurrentColIndex = -1,
            mCurrentListIdx = -1,
            mCurrentSubIdx = -1;
        /// <summary>
        /// External editor started from the logo preview; non-null only while an edit session is
        /// tracked.
        /// </summary>
        private Process processPaintEXE = null;
        /// <summary>
        /// Cursor saved before the external edit; non-null doubles as the marker that an edit
        /// session is running, which blocks a second right-click.
        /// </summary>
        System.Windows.Forms.Cursor mTempCursor = null;
        /// <summary>
        /// Column keys returned by ListCaptions in RefreshGrid; they name the grid columns and are
        /// handed to OrderColumnsDlg.
        /// </summary>
        string[] keys = null;
        #endregion members

        #region constructor/destructor
        /// <summary>
        /// Builds the controls, hides the standard buttons of the base dialog and sets the
        /// tooltips; all data loading waits for the Load event.
        /// </summary>
        public SettingsDlg(ListProjekt proj) : base(proj)
        {
            InitializeComponent();
            StandardButtonsVisible(false, eVisibleBtns.fromStandard);
            SetToolTips();
        }


        /// <summary>
        /// Disposes the designer component container, which owns myToolTip, then lets the base
        /// class dispose the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion constructor/destructor

        #region protected methods
        /// <summary>
        /// Saves everything and closes with OK whatever SaveValues returns; only an exception keeps
        /// the dialog open, and it is logged via ListError.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SaveValues();
                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Makes the current settings the stored standard: SaveValues copies the controls into
        /// mDefsObj and the project defaults, then the object is written again and the XML root
        /// node is flushed.
        /// </summary>
        protected override void AsStandard()
        {
            try
            {
                // SaveValues already reports its own failures by message box, so a false result
                // just stops here.
                if (!SaveValues())
                {
                    return;
                }
                if (mDefsObj == null)
                {
                    return;
                }
                // Only a successful write clears the unsaved marker; the root node is written in
                // either case.
                if (mDefsObj.SaveToXml())
                {
                    mSaveDlg = false;
                }
                mProj.ProjDefaults.XmlMan.WriteRootNodeToXml();
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }
        #endregion protected methods

        #region private methods
        /// <summary>
        /// Copies every control on the dialog into mDefsObj and mProj.ProjDefaults, applies margins
        /// and orientation to the project's PrintDoc, and writes mDefsObj to XML; returns false
        /// when there is no defaults object or the write fails.
        /// </summary>
        private bool SaveValues()
        {
            try
            {
                if (mDefsObj == null)
                {
                    ShowNoSaveMessage(); 
                    return false;
                }
                mDefsObj.mbPaperDir = radioBtnLandscape.Checked;
                // The check boxes are negative ("no logo", "no address"), so their state is
                // inverted before being stored as the positive flags.
                mDefsObj.mbDoLogo = (checkBoxNoLogo.Checked) ? false : true;
                mDefsObj.mbPrintAddress = (checkBoxNoAddr.Checked) ? false : true;
                mDefsObj.mbContactPersonMiddle = checkBoxContactPersonMiddle.Checked;

                if (mProj != null)
                {
                    mProj.ProjDefaults.ShowGridLines = checkBoxGridLines.Checked;
                    mProj.ProjDefaults.ShowCompWith = checkBoxCompWtih.Checked;
                    mProj.ProjDefaults.PrintAddLenAndTol = checkBoxAddLenAndTol.Checked;
                    mProj.ProjDefaults.LogoAllPages = checkBoxLogoPage2.Checked;
                    mProj.ProjDefaults.DescriptionAllPages = checkBoxDescPage2.Checked;

                    // The logo path is kept only if the file exists, so the "NoLogoFile" text
                    // shown when no logo is found is never stored as a path.
                    if (File.Exists(textBoxLogoFileName.Text))
                    {
                        mProj.ProjDefaults.ImagePath = textBoxLogoFileName.Text; //to select again
                    }
                    // Only indexes 0 and 1 are valid margin units; no selection (-1) or anything
                    // larger falls back to 0.
                    int marginUnitIdx = cmbBxMarginUnit.SelectedIndex;
                    if (marginUnitIdx < 0 || marginUnitIdx > 1)
                    {
                        marginUnitIdx = 0;
                    }

                    mProj.ProjDefaults.XmlMan.MarginInput = marginUnitIdx;
                    // The DoubleBox values are truncated to int, for example 12.9 becomes 12,
                    // because Margins takes integer values.
                    mProj.ProjDefaults.XmlMan.UserMargins = new Margins((int)SetMarginLeft.dValue, (int)SetMarginRight.dValue,
                                                                                (int)SetMarginTop.dValue, (int)SetMarginBottom.dValue);
                    Margins xmlMargins = mProj.ProjDefaults.XmlMan.UserMargins;
                    // With unit index 0 the entered values go through
                    // Listhelper.ConvertMarginsToInch before reaching the print document; with
                    // index 1 they are applied as entered. System.Drawing.Printing.Margins counts
                    // in hundredths of an inch.
                    if (mProj.ProjDefaults.XmlMan.MarginInput == 0)
                    {
                        Listhelper.ConvertMarginsToInch(ref xmlMargins);
                    }

                    mProj.PrintDoc.DefaultPageSettings.Margins = xmlMargins;
                    // One assignment sets the print document's orientation and the XML manager's
                    // stored landscape flag to the same radio button state.
                    mProj.PrintDoc.DefaultPageSettings.Landscape = mProj.ProjDefaults.XmlMan.GetSetLandscape = radioBtnLandscape.Checked;
                    mProj.ProjDefaults.XmlMan.GetSetNewPrinter = radioBtnPrintNew.Checked;
                    // The check box is kept as an int flag, 1 when checked and 0 otherwise.
                    mDefsObj.CreateRoofOnOneSide = (cbPrintDocReunite.Checked) ? 1 : 0;
                }

                // Shifts the zero-based contact index to the eBlockInfo numbering starting at 1;
                // anything above 3 wraps to 1. Example: index 2 gives 3, a fourth entry (index 3)
                // gives 4 and becomes 1, no selection (-1) gives 0.
                int addrSelIdx = this.cmbBoxContact.SelectedIndex + 1;
                if (addrSelIdx > 3)
                {
                    addrSelIdx = 1;
                }


                mDefsObj.inf = (eBlockInfo)addrSelIdx;

                if (!mDefsObj.SaveToXml())
                {
                    ShowNoSaveMessage(); 
                    return false;
                }
                return true;
            }
            catch (System.Exception ex) 
            {
                // Any exception is logged and the logger's return value becomes the result.
                return ListError.AddErrorToList(ex);
            }
        }
        
        /// <summary>
        /// Refills a combo box with the names for the requested purpose; an unknown identifier
        /// leaves it empty, and a null name list also disables it.
        /// </summary>
        private void FillComboBox(ComboBox combo, eCmbBxIdf ebox)
        {
            try
            {
                combo.Items.Clear();
                StringCollection names = null;
                switch (ebox)
                {
                    case eCmbBxIdf.listNames:
                        names = ListDefaults.ListNames(mProj.StringMan, true);
                        break;
                    case eCmbBxIdf.mass:
                        names = ListDefaults.MassesSubTableNames(mProj.StringMan);
                        break;
                    case eCmbBxIdf.roof:
                        names = ListDefaults.RoofSubTableNames(mProj.StringMan);
                        break;
                    case eCmbBxIdf.contactPerson:
                        // Contact names come from the project's info block rather than from
                        // ListDefaults.
                        names = mProj.ProjectInfo.ProjData.GetAllNamesFromInfoBlockObject();
                        break;
                    default:
                        return;
                }
                if (names == null)
                {
                    combo.Enabled = false;
                    return;
                }

                foreach (string z in names)
                {
                    combo.Items.Add(z);
                }
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Fills cmbBoxUnits with the units allowed for the measure kind of column idx and selects
        /// the unit stored for that column; returns false without touching the combo when idx is
        /// outside measureUnits.
        /// </summary>
        private bool FillComboBoxUnits(stringCollection measureUnits, int idx)
        {
            try
            {
                if (measureUnits == null ||
                    measureUnits.Count < 1 ||
                    measureUnits.Count <= idx)
                {
                    return false;
                }

                // The stored entry is read twice: once as a measure kind, to get the list of
                // allowed units, and once as a unit, to find which one to select.
                StringCollection myUnits = ListDefaults.MeasureUnits(mProj.StringMan,
                                                                   ListDefaults.StringToEnumMeasureKind(measureUnits[idx].ToString()));

                this.cmbBoxUnits.Items.Clear();
                if (myUnits != null)
                {
                    foreach (string z in myUnits)
                    {
                        this.cmbBoxUnits.Items.Add(z);
                    }
                }

                string selectedKind = ListDefaults.BabylonStringFrom_eMeasureUnit(mProj.StringMan,
                                                                                ListDefaults.StringToEnumMeasureUnits(measureUnits[idx].ToString()));
                // Linear search for the display text of the stored unit; i ends at the matching
                // position. Example: items cm, mm, m and a stored unit shown as mm give i = 1.
                int i = 0;
                foreach(Object u in this.cmbBoxUnits.Items)
                {
                    if ((string)u == selectedKind)
                    {
                        break;
                    }
                    ++i;
                }


                if (cmbBoxUnits.Items.Count > 0)
                {
                    cmbBoxUnits.SelectedIndex = i;
                }
                else
                {
                    cmbBoxUnits.SelectedIndex = -1;
                }

                // An empty unit list leaves nothing to choose, so the combo is disabled.
                cmbBoxUnits.Enabled = (cmbBoxUnits.Items.Count > 0);

                return true;
            }
            catch (System.Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// SetToolTips(): Sets tooltips of some buttons for more information.
        /// </summary>
        private void SetToolTips()
        {
            try
            {
                if (mProj == null)
                {
                    return;
                }
                // Both tooltip texts are looked up by key in the project's StringMan, so they
                // follow its language.
                myToolTip.SetToolTip(this.SetHeadLogoPreview, mProj.StringMan.FindStringByKey("EditPicRMse"));

                myToolTip.SetToolTip(this.btnFonts, mProj.StringMan.FindStringByKey("SetFontsPrnt"));
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Loads the stored user margins and the margin unit index into the controls; a null margin
        /// object leaves the boxes untouched.
        /// </summary>
        private void GetMargins()
        {
            try
            {
                Margins mrgn = mProj.ProjDefaults.XmlMan.UserMargins;
                if (mrgn==null)
                {
                    return;
                }

                // Setting these values raises TextChanged, which runs the Margins_TextChanged
                // checks on each loaded value.
                SetMarginRight.dValue = (double)mrgn.Right;
                SetMarginLeft.dValue = (double)mrgn.Left;
                SetMarginTop.dValue = (double)mrgn.Top;
                SetMarginBottom.dValue = (double)mrgn.Bottom;
                int idx = mProj.ProjDefaults.XmlMan.MarginInput;
                // Only 0 and 1 exist in cmbBxMarginUnit, so any other stored value is clamped to 0
                // before it is assigned.
                if (idx >= 2 ||
                    idx <= -1)
                {
                    idx = 0;
                }
                cmbBxMarginUnit.SelectedIndex = idx;
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Empties the grid completely, rows and columns, with editing briefly enabled around Clear
        /// and left disabled afterwards.
        /// </summary>
        private void ClearGrid()
        {
            try
            {
                this.mC1GridSettingsGrid.AllowEditing = true;
                this.mC1GridSettingsGrid.Clear();
                this.mC1GridSettingsGrid.Rows.Count = 0;
                this.mC1GridSettingsGrid.Cols.Count = 0;
                this.mC1GridSettingsGrid.AllowSorting = AllowSortingEnum.None;
                this.mC1GridSettingsGrid.AllowEditing = false;
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Takes the column collections of defObj, fills in default colors, fetches the project
        /// captions and keys for the list type, and when all are present rebuilds the grid and the
        /// column controls from them.
        /// </summary>
        private void RefreshGrid(BasePrintingDefaultsObj defObj)
        {
            try
            {
                if (defObj == null)
                {
                    return;
                }

                stringCollection caps = defObj.ColumnsCaptions;
                intCollection widths = defObj.ColumnsWidthPixel;
                intCollection visis = defObj.ColumnsVisible;
                stringCollection measures = defObj.MeasureUnits;

                // A stored color of 0 is treated as unset and replaced by a default ARGB value;
                // white is used for both alternating row colors.
                if (defObj.SumColor == 0)
                {
                    defObj.SumColor = Color.FromArgb(252, 230, 212).ToArgb();
                }
                if (defObj.Row1Color == 0)
                {
                    defObj.Row1Color = Color.White.ToArgb();
                }
                if (defObj.Row2Color == 0)
                {
                    defObj.Row2Color = Color.White.ToArgb();
                }

                eListTypes listType = defObj.MyListType;
                keys = null;

                // keys is filled through the ref parameter alongside the caption list; both must
                // line up one to one.
                stringCollection userCaps = mProj.ProjDefaults.ListCaptions(listType, ref keys);

                // Any missing collection, or a key count different from the caption count, stops
                // the refresh and leaves the grid and the mRef fields as they were.
                if (caps == null ||
                    widths == null ||
                    visis == null ||
                    measures == null ||
                    keys == null ||
                    keys.Length != userCaps.Count)
                {
                    return;
                }
                mRefVisis = visis;
                mRefMeasures = measures;
                mRefCaps = caps;
                mRefWidths = widths;
                // In this call the project's ListCaptions become the fixed header captions and the
                // defaults object's ColumnsCaptions fill row 1, the row that SelChange and
                // textBoxColCaption_Leave read and edit.
                RefreshGrid( userCaps, caps, widths, eRenderGrid.comps, keys );
                SetInitialControlValues(caps, widths, visis, measures);
                // Visibility styling runs last because the grid columns only exist after the
                // rebuild.
                SetColumnBackGroundsFromDefaultVisibles(mRefVisis);
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Rebuilds the grid: the column count is caps.Count, the header row shows caps, row 1
        /// holds userCaps, and a further empty row is added; then row 1, column 0 is selected.
        /// </summary>
        private bool RefreshGrid(stringCollection caps, stringCollection userCaps, intCollection width, object tag, string[] keys)
        {
            try
            {
                // Blocks SelChange for the whole rebuild; cleared only once all rows exist.
                mRowIsAdded = true;
                ClearGrid();
                int cnt = caps.Count;
                GridFormat(cnt, tag);

                int i;
                for (i = 0; i < cnt; i++)
                {
                    // width, userCaps and keys are indexed by the same loop, so each needs at
                    // least caps.Count entries.
                    mC1GridSettingsGrid.Cols[i].Width = width[i].mVal;
                    mC1GridSettingsGrid.Cols[i].TextAlignFixed = TextAlignEnum.LeftCenter;
                    mC1GridSettingsGrid.Cols[i].Caption = caps[i];
                    // Column names are set to the keys so a column can be identified by key, not
                    // by position.
                    mC1GridSettingsGrid.Cols[i].Name = keys[i];
                }
                int headHight = HEAD_ROW_Height;
                // Editing is allowed only while this row's values are written and then turned off
                // again.
                C1.Win.C1FlexGrid.Row row = mC1GridSettingsGrid.Rows.Add();
                row.AllowEditing = true;
                for (i = 0; i < cnt; i++)
                {
                    row[i] = userCaps[i];
                    row.Height = headHight;
                }
                row.AllowEditing = false;

                for (i = 0; i < 1; i++)
                {
                    mC1GridSettingsGrid.Rows.Add();
                    row.Height = headHight;
                }
                mRowIsAdded = false;
                mC1GridSettingsGrid.AllowEditing = false;
                // Selecting row 1, column 0 makes column 0 the current column; mCurrentColIndex
                // then takes the ColSel value.
                mC1GridSettingsGrid.Select(1, 0);
                mCurrentColIndex = mC1GridSettingsGrid.ColSel;
                return true;

            }
            catch (System.Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Shows the first column's caption, width in centimetres and visibility, loads the units
        /// for the current column, and sets the three color pickers from mDefsObj; any empty
        /// collection skips all of it.
        /// </summary>
        private void SetInitialControlValues(stringCollection caps, intCollection widths, intCollection visis, stringCollection measures)
        {
            try
            {
                if (visis == null ||
                    widths == null ||
                    caps == null ||
                    visis.Count < 1 ||
                    widths.Count < 1 ||
                    caps.Count < 1)
                {
                    return;
                }
                if (measures != null)
                {
                     FillComboBoxUnits(measures, mCurrentColIndex);
                }

                textBoxColCaption.Text = caps[0];
                // Widths are stored in pixels and shown in centimetres via ListDefaults.PixelToCm.
                dblBoxColWidth.dValue = ListDefaults.PixelToCm(widths[0].mVal);
                checkBoxColVisible.Checked = (visis[0].mVal > 0);
                cpbSumBackColor.SelectedColor = Color.FromArgb(mDefsObj.SumColor);
                colorPickerRowColor1.SelectedColor = Color.FromArgb(mDefsObj.Row1Color);
                colorPickerRowColor2.SelectedColor = Color.FromArgb(mDefsObj.Row2Color);
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
            }
        }
        
        /// <summary>
        /// SetColumnBackGroundsFromDefaultVisibles(): Sets the background color of the header 
        /// columns due to the visibilty sets.
        /// </summary>
        /// <param name="visibles"></param>
        private void SetColumnBackGroundsFromDefaultVisibles(intCollection visibles)
        {
            // Greys hidden columns with a red border and gives visible ones white with a light
            // grey border, for as many columns as both the grid and the visibility list have.
            try
            {
                if (mDefsObj == null || this.mC1GridSettingsGrid.Cols.Count<1)
                {
                    return;
                }

                int cols=mC1GridSettingsGrid.Cols.Count;
                if (visibles == null || visibles.Count < 1)
                {
                    return;
                }
                // Uses the shorter of the two counts, so surplus grid columns keep their style and
                // surplus visibility entries are ignored.
                if (visibles.Count < cols)
                {
                    cols = visibles.Count;
                }

                int idx = 0;
                Color backCol=Color.White, border = Color.LightGray;
                foreach (C1.Win.C1FlexGrid.Column col in this.mC1GridSettingsGrid.Cols)
                {
                    backCol = Color.White;
                    border = Color.LightGray;
                    if (idx >= cols)
                    {
                        break;
                    }
                    // A visibility value below 1 marks the column hidden.
                    if (visibles[idx].mVal < 1)
                    {
                        backCol = Color.LightGray;
                        border = Color.Red;

                    }
                    col.StyleNew.BackColor = backCol;
                    col.StyleNew.Border.Color = border;
                    ++idx;
                }
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
            }
             
        }

        private void ShowNoSaveMessage()
        {
            // Shows the "ErrorOccrd" and "CantSaveChanges" texts from StringMan as one message
            // box.
            this.mProj.StringMan.ShowMessageBox(new string[] {"ErrorOccrd","CantSaveChanges"},"",2,2);
        }

        /// <summary>
        /// Decides whether to save the current defaults before switching lists and saves when the
        /// answer is OK; returns OK or No to let the switch go on, Retry when the save failed, or
        /// the user's other answer.
        /// </summary>
        private DialogResult ShowSaveDefaultsMessage()
        {
            try
            {
                ListMessage messg = new ListMessage(mProj, mProj.StringMan.FindStringByKey("SaveValList"), true);
                DialogResult asw = DialogResult.None;

                // The static Listhelper flags are shared with the rest of the program: once the
                // user chooses not to see the question again, the saved "always save" choice
                // answers it silently, otherwise No is returned without saving.
                if (!Listhelper.bNoMessage)
                {
                    asw = messg.ShowDialog();
                    Listhelper.bNoMessage = messg.ShowAgain;
                }
                else if (Listhelper.bAllwaysSaveDefaults)
                {
                    asw = DialogResult.OK;
                }
                else
                {
                    return DialogResult.No;
                }

                if (asw != DialogResult.OK)
                {
                    return asw;
                }
                
                // Saving only happens after an OK; a failed write is reported and turned into
                // Retry so the caller reverts the selection.
                if (!mDefsObj.SaveToXml())
                {
                    ShowNoSaveMessage();
                    return DialogResult.Retry;
                }
                return asw;
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
                return DialogResult.Retry;
            }
        }
  
        /// <summary>
        /// Sizes the grid to colCnt columns with a single row that is fixed, used as the caption
        /// header, and stores tag on the grid.
        /// </summary>
        private bool GridFormat(int colCnt, object tag)
        {
            try
            {
                mC1GridSettingsGrid.Cols.Count = colCnt;
                mC1GridSettingsGrid.Rows.Count = 1;
                mC1GridSettingsGrid.Rows.Fixed = 1;
                mC1GridSettingsGrid.Tag = tag;
                return true;
            }
            catch (System.Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Refills cmbBoxSubTable for the list type in mDefsObj: roof names for both roof types,
        /// masses names for comps, nothing for others; returns the list type these sub-tables
        /// belong to.
        /// </summary>
        private eListTypes SetCmbBoxSubTableEnabledAndFill(bool enable)
        {
            try
            {
                eListTypes ret = eListTypes.error;
                this.cmbBoxSubTable.Items.Clear();
                eListTypes e = mDefsObj.MyListType;
                switch (e)
                {
                    case eListTypes.roofArea:
                    case eListTypes.roofLen:
                        FillComboBox(cmbBoxSubTable, eCmbBxIdf.roof);
                        ret = eListTypes.roofLen;
                        break;
                    case eListTypes.comps:
                        FillComboBox(cmbBoxSubTable, eCmbBxIdf.mass);
                        ret = eListTypes.comps;
                        break;
                    default:
                        break;
                }
                cmbBoxSubTable.Enabled = enable;
                if (enable)
                {
                    // The unsaved marker is cleared first, because selecting the first sub-table
                    // below raises SelectedIndexChanged and reloads the defaults without a save
                    // prompt.
                    mSaveDlg = false;
                    if (cmbBoxSubTable.Items.Count > 0)
                    {
                        cmbBoxSubTable.SelectedItem = cmbBoxSubTable.Items[0];
                    }
                }
                return ret;
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
                return eListTypes.error;
            }
        }

        /// <summary>
        /// FindLogo_CheckAndEnableBoxes(...):
        /// Set the image path to textBoxLogoFileName
        /// to see where to find the logo if it not exists.
        /// Further the buttons are enabled if a logo exits.
        /// </summary>
        /// <param name="fileName">Path of the logo.</param>
        private bool FindLogo_CheckAndEnableBoxes(string fileName)
        {
            // Three outcomes: file exists and a logo is wanted loads the preview; file exists but
            // no logo is wanted clears the preview; file missing turns the logo flag off and shows
            // the "NoLogoFile" text. Only the first two return true.
            try
            {
                if (File.Exists(fileName))
                {
                    textBoxLogoFileName.Text = fileName;
                    if (mDefsObj != null)
                    {
                        if (mDefsObj.mbDoLogo)
                        {
                            // Image.FromFile keeps the file open while the image is in use, which
                            // is why every path that replaces or edits the logo disposes this
                            // image first.
                            SetHeadLogoPreview.Image = Image.FromFile(fileName);
                            EnableLogoButtons(mDefsObj.mbDoLogo, true);
                            return true;
                        }
                        else
                        {
                            if (SetHeadLogoPreview.Image != null)
                            {
                                SetHeadLogoPreview.Image.Dispose();
                            }
                            SetHeadLogoPreview.Image = null;
                            EnableLogoButtons(mDefsObj.mbDoLogo, true);
                            return true;
                        }
                    }
                }
                // Without a readable logo file the logo flag is forced off, so the next save
                // stores "no logo".
                if (mDefsObj != null)
                {
                    mDefsObj.mbDoLogo = false;
                }
                textBoxLogoFileName.Text = mProj.StringMan.FindStringByKey("NoLogoFile");
                EnableLogoButtons(false, false);
                return false;
            }
            catch (System.Exception ex)
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Syncs the logo check boxes: checkBoxNoLogo shows the inverse of logo and is enabled by
        /// enableLogo; the all-pages box is unchecked and disabled when there is no logo, otherwise
        /// it takes the project's LogoAllPages value.
        /// </summary>
        private void EnableLogoButtons(bool logo, bool enableLogo )
        {
            try
            {
                checkBoxNoLogo.Enabled = enableLogo;
                checkBoxNoLogo.Checked = !logo;
                if (!logo)
                {
                    checkBoxLogoPage2.Enabled = checkBoxLogoPage2.Checked = false;
                }
                else
                {
                    checkBoxLogoPage2.Checked = mProj.ProjDefaults.LogoAllPages;
                    checkBoxLogoPage2.Enabled = enableLogo;
                }
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Stores a pixel width for column idx in mRefWidths; returns false when idx is outside the
        /// collection.
        /// </summary>
        private bool TransferWidthToDefObj(int pixel,  int idx)
        {
            try
            {
                if (mRefWidths == null || 
                    mRefWidths.Count < 1 || 
                    mRefWidths.Count <= idx )
                {
                    return false;
                }

                mRefWidths[idx].mVal = pixel;

                return true;

            }
            catch (System.Exception ex) 
            {
                return ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Replaces the last path segment with an Images folder. Example: A\B\bin gives
        /// A\B\Images\, and A\B\ gives A\B\Images\; a path without a backslash is returned
        /// unchanged.
        /// </summary>
        private string MoveToImageFolder(string path)
        {
            try
            {
                int i = path.LastIndexOf("\\");
                if (i < 0)
                {
                    return path; //do not throw any error!
                }

                return path.Remove(i, path.Length - i) + "\\Images\\";
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
                return path;
            }
        }

        /// <summary>
        /// Unhooks Exited and releases the Process object; it does not call Kill on the external
        /// program.
        /// </summary>
        private bool KillPaintProcess()
        {
            try
            {
                processPaintEXE.Exited -= new EventHandler(processPaintEXE_Exited);
                processPaintEXE.Dispose();
                processPaintEXE = null;
                return true;
            }
            catch (System.Exception ex) 
            {
                return ListError.AddErrorToList(ex);
            }
        }
        #endregion private methods

        #region event functions
        /// <summary>
        /// Fills the combos and every control from the project defaults; the list-type selection is
        /// made before the other values, because mDefsObj is created only in the list-change
        /// handler.
        /// </summary>
        private void Load_SettingsDlg(object sender, EventArgs e)
        {
            if (mProj == null)
            {
                MessageBox.Show("An Error has occured: Cannot load settings! Listenausgabe", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return;
            }
            ClearGrid();

            FillComboBox(cmbBoxListType, eCmbBxIdf.listNames);
            Listhelper.SetListNameComboBoxSelectedItem(cmbBoxListType, mProj.ProjDefaults, mProj.StringMan);

            FillComboBox(cmbBoxContact, eCmbBxIdf.contactPerson);
            // The stored contact index is applied only when exactly three names were loaded.
            if (cmbBoxContact.Items.Count == 3)
            {
                cmbBoxContact.SelectedIndex = mProj.ProjDefaults.ContactPerson;
            }
            mCurrentListIdx = cmbBoxListType.SelectedIndex;


            // The landscape button is set from the stored flag and portrait gets the opposite, so
            // exactly one of the two is checked.
            radioBtnPotrait.Checked = !(radioBtnLandscape.Checked = mProj.ProjDefaults.XmlMan.GetSetLandscape);
            radioBtnPrintNew.Checked = mProj.ProjDefaults.LoadNewPrinter;
            radioBtnPrintOld.Checked = !radioBtnPrintNew.Checked;
            checkBoxGridLines.Checked = mProj.ProjDefaults.ShowGridLines;
            checkBoxCompWtih.Checked = mProj.ProjDefaults.ShowCompWith;
            checkBoxAddLenAndTol.Checked = mProj.ProjDefaults.PrintAddLenAndTol;
            cbWindowViewInside.Checked = mProj.ProjDefaults.WindowOrDoorViewInside;
            cbPrintDocReunite.Checked = ((mDefsObj != null && mDefsObj.CreateRoofOnOneSide == 1) ? true : false);
            checkBoxDescPage2.Checked = mProj.ProjDefaults.DescriptionAllPages;
            // Without a defaults object the address, logo and margin controls stay unset and mLoad
            // remains true.
            if (mDefsObj == null)
            {
                return;
            }

            checkBoxNoAddr.Checked = (!mDefsObj.mbPrintAddress);
            checkBoxContactPersonMiddle.Checked = mDefsObj.mbContactPersonMiddle;

            FindLogo_CheckAndEnableBoxes( mProj.ProjDefaults.ImagePath );
            GetMargins();
            // From here on the save prompt and orientation handler are active.
            mLoad = false;
            // label1 only shows the column index written by dblBoxColWidth_Leave and is hidden.
            label1.Visible = false;
        }

        /// <summary>
        /// Shared by both combos: a list-type change loads the defaults for the new type, sets
        /// which extra controls apply and refills the sub-tables; a sub-table change loads the
        /// defaults named by the sub-table. Both end by refreshing the grid.
        /// </summary>
        private void cmbBoxListType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                bool sub=false;
                eListTypes type = eListTypes.carpenter;

                bool listSender = (sender.Equals(cmbBoxSubTable));
                int prevSubIdx = mCurrentSubIdx;
                // Reselecting the current list exits at once; this is also what ends the nested
                // call raised when a cancelled change resets SelectedIndex.
                if (cmbBoxListType.SelectedIndex == mCurrentListIdx && !listSender)
                {
                    return;
                }
                if (listSender)
                {
                    if (mCurrentSubIdx == cmbBoxSubTable.SelectedIndex)
                    {
                        return;
                    }
                    mCurrentSubIdx = cmbBoxSubTable.SelectedIndex;
                }

                // With unsaved changes, only OK (saved) or No (discard) continue; any other answer
                // clears the marker and restores the previous selections, and that restore
                // re-enters this handler and returns at the guard above.
                if (mSaveDlg && !mLoad) 
                {
                    switch (ShowSaveDefaultsMessage())
                    {
                        case DialogResult.OK:
                        case DialogResult.No:
                            break;
                        case DialogResult.Cancel:
                        case DialogResult.Abort:
                        case DialogResult.Retry:
                        case DialogResult.Ignore:
                        case DialogResult.Yes:
                        default:
                            mSaveDlg = false;
                            if (listSender)
                            {
                                mCurrentSubIdx = prevSubIdx;
                                cmbBoxSubTable.SelectedIndex = prevSubIdx;
                            }
                            cmbBoxListType.SelectedIndex = mCurrentListIdx;
                            return;
                    }
                }
                
                ComboBox cmbBox = sender as ComboBox;
                if (cmbBox == null)
                {
                    return;
                }

                // For a sub-table change the type is parsed from the sub-table name, and the
                // switch below is skipped.
                type = ListDefaults.ListNameToEnum(cmbBox.SelectedItem.ToString(), mProj.StringMan);
                
                BasePrintingDefaultsObj defs = null;
                if (!listSender)
                {
                    sub = false;
                    // An unparsable list name falls back to the carpenter list.
                    if (type == eListTypes.error)
                    {
                        type = eListTypes.carpenter;
                    }
                    cbShowOnView.Enabled = false;
                    cbPrintDocReunite.Visible = false;
                    cbWindowViewInside.Enabled = false;
                    cbWindowViewInside.Visible = false;
                    switch (type)
                    {
                        // The masses list is loaded as comps and is given sub-tables; only this
                        // type shows the window-view check box.
                        case eListTypes.massesHRB:
                            this.btnOrderCols.Enabled = true;
                            cbShowOnView.Enabled = true;
                            cbWindowViewInside.Enabled = true;
                            cbWindowViewInside.Visible = true;
                            type = eListTypes.comps;
                            sub = true;
                            break;
                        // Both roof lists are loaded as roofLen with sub-tables, and only they
                        // show the print-reunite check box.
                        case eListTypes.roofLen:
                        case eListTypes.roofArea:
                            this.btnOrderCols.Enabled = true;
                            cbPrintDocReunite.Visible = true;
                            type = eListTypes.roofLen;
                            sub = true;
                            cbShowOnView.Enabled = true;
                            break;
                        case eListTypes.sawList:
                        case eListTypes.shifters:
                        case eListTypes.wallComp:
                            this.btnOrderCols.Enabled = false;
                            break;
                        default:
                            this.btnOrderCols.Enabled = true;
                            break;
                    }
                }

                // A fresh defaults object is read from XML for the chosen type; if any of its
                // collections is empty it is discarded, an error is shown and the previous
                // selection is restored.
                defs = new ListPrintingDefaultsObject(type,  mProj.ProjDefaults.XmlMan);
                if (!defs.AllCollectionsFilled)
                {
                    this.mProj.StringMan.ShowMessageBox(new string[] { "NoLoadSettings", "Retry" }, "Error", 2, 2);
                    mSaveDlg = false;
                    if (!listSender)
                    {
                        cmbBoxListType.SelectedIndex = mCurrentListIdx;
                    }
                    else
                    {
                        cmbBoxSubTable.SelectedIndex = mCurrentSubIdx;
                    }
                    return;
                }
                // Loading succeeded, so the new object counts as unsaved and the list index is
                // accepted.
                mSaveDlg = true;
                mCurrentListIdx = cmbBoxListType.SelectedIndex;
                this.mDefsObj = defs;
                // The two handlers are detached while the check boxes are set from the loaded
                // object, so this sync does not run them; they are reattached afterwards.
                cbShowOnView.CheckedChanged -= cbShowOnView_CheckedChanged;
                cbPrintDocReunite.CheckedChanged -= cbPrintDocReunite_CheckedChanged;
                if (mDefsObj.ShowOnView == 1)
                {
                    cbShowOnView.Checked = true;
                }
                else
                {
                    cbShowOnView.Checked = false;
                }

                if (mDefsObj.CreateRoofOnOneSide == 1)
                {
                    cbPrintDocReunite.Checked = true;
                }
                else
                {
                    cbPrintDocReunite.Checked = false;
                }

                cbShowOnView.CheckedChanged += cbShowOnView_CheckedChanged;
                cbPrintDocReunite.CheckedChanged += cbPrintDocReunite_CheckedChanged;

                // Sub-tables are refilled only for a list-type change; filling them selects the
                // first entry, which re-enters this handler as a sub-table change.
                if (!listSender)
                {
                    SetCmbBoxSubTableEnabledAndFill(sub);
                }

                RefreshGrid(mDefsObj);
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Stores the selected unit for the current column, converted from display text back to the
        /// measure-unit enum name.
        /// </summary>
        private void cmbBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mRefMeasures == null ||
                mRefMeasures.Count < 1 ||
                mRefMeasures.Count < mCurrentColIndex)
            {
                return;
            }
            mRefMeasures[mCurrentColIndex] = ListDefaults.EnumMeasureUnitsFromBabylonString(mProj.StringMan,
                                                                                          cmbBoxUnits.SelectedItem.ToString()).ToString();
        }

        /// <summary>
        /// Shows caption, width in centimetres, visibility and units of the newly selected column;
        /// ignored during a rebuild or before a column has been selected.
        /// </summary>
        private void mC1GridSettingsGrid_SelChange(object sender, EventArgs e)
        {
            try
            {
                if (mRowIsAdded || mCurrentColIndex < 0)
                {
                    return;
                }
                int i = mC1GridSettingsGrid.ColSel;
                if (i < 0)
                {
                    return;
                }
                if (mC1GridSettingsGrid.Rows.Count < 2)
                {
                    return;
                }

                mCurrentColIndex = i;
                // Captions come from row 1, the editable row filled by RefreshGrid; a grid with
                // fewer than two rows was rejected above.
                string s = mC1GridSettingsGrid.Rows[1][i].ToString();

                double mCur = ListDefaults.PixelToCm(mC1GridSettingsGrid.Cols[i].Width);
                dblBoxColWidth.dValue = mCur;
                textBoxColCaption.Text = s;
                if (mRefVisis == null ||
                    mRefVisis.Count < 1 ||
                    mRefVisis.Count <= mCurrentColIndex)
                {
                    return;
                }
                checkBoxColVisible.Checked = (mRefVisis[mCurrentColIndex].mVal > 0);

                if (mRefMeasures == null)
                {
                    cmbBoxUnits.Enabled = false;
                    return;
                }
                FillComboBoxUnits(mRefMeasures, i);
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Keeps the stored pixel width and the centimetre box in step when the user drags a column
        /// border.
        /// </summary>
        private void mC1GridSettingsGrid_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            try
            {
                int idx = e.Col;

                if (mC1GridSettingsGrid.Cols[idx] == null)
                {
                    return;
                }

                int newWidth = mC1GridSettingsGrid.Cols[idx].Width;
                TransferWidthToDefObj(newWidth, idx);
                double mVal = ListDefaults.PixelToCm(newWidth);

                dblBoxColWidth.dValue = mVal;
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Applies a typed width to the current column: invalid input is ignored, a negative value
        /// becomes 2 centimetres, and the result is converted to pixels for both the grid and
        /// mRefWidths.
        /// </summary>
        private void dblBoxColWidth_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!dblBoxColWidth.bValueOK)
                {
                    return;
                }
                if (dblBoxColWidth.dValue < 0)
                {
                    dblBoxColWidth.dValue = 2;  //Default value
                }
                if (mC1GridSettingsGrid.Cols[mCurrentColIndex] == null)
                {
                    return;
                }
                this.label1.Text = mCurrentColIndex.ToString();
                int colWidth = ListDefaults.CentimetresDoubleToPixel(dblBoxColWidth.dValue);
                mC1GridSettingsGrid.Cols[mCurrentColIndex].Width = colWidth;
                TransferWidthToDefObj(colWidth, mCurrentColIndex);
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Stores 1 or 0 for the current column's visibility and restyles the column the same way
        /// SetColumnBackGroundsFromDefaultVisibles does.
        /// </summary>
        private void checkBoxColVisible_Click(object sender, EventArgs e)
        {
            int chck = 0;
            Color backCol = Color.White, border = Color.LightGray;
            if (checkBoxColVisible.Checked)
            {
                chck = 1;
            }
            else
            {
                backCol = Color.LightGray;
                border = Color.Red;
            }

            if (mRefVisis != null &&
                mRefVisis.Count > 1 &&
                mRefVisis.Count >= mCurrentColIndex)
            {
                mRefVisis[mCurrentColIndex].mVal = chck;
            }


            mC1GridSettingsGrid.AllowEditing = true;
            C1.Win.C1FlexGrid.Column row = mC1GridSettingsGrid.Cols[mCurrentColIndex];
            row.StyleNew.BackColor = backCol;
            row.StyleNew.Border.Color = border;
            mC1GridSettingsGrid.AllowEditing = false;
        }

        /// <summary>
        /// Writes the edited caption into mRefCaps and into row 1 of the grid when focus leaves the
        /// box; skipped while no complete defaults object is loaded.
        /// </summary>
        private void textBoxColCaption_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mDefsObj == null || !mDefsObj.AllCollectionsFilled)
                {
                    return;
                }
                if (mRefCaps == null ||
                    mRefCaps.Count < 1 ||
                    mRefCaps.Count <= mCurrentColIndex)
                {
                    return;
                }

                mRefCaps[mCurrentColIndex] = textBoxColCaption.Text;
                C1.Win.C1FlexGrid.Row row = mC1GridSettingsGrid.Rows[1];
                if (row == null || row[mCurrentColIndex] == null)
                {
                    return;
                }

                row[mCurrentColIndex] = textBoxColCaption.Text;
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Keeps mDefsObj's paper direction in step with the orientation buttons; both buttons use
        /// this handler, so one click runs it twice and the last run reads the final state.
        /// </summary>
        private void SetLandscape_CheckedChanged(object sender, EventArgs e)
        {
            if (mLoad)
            {
                return;
            }

            if (mDefsObj == null)
            {
                return;
            }

            mDefsObj.mbPaperDir = radioBtnLandscape.Checked;
        }

        /// <summary>
        /// Opens the address dialog and, on OK with at least one row, splits its key/value pairs
        /// into two parallel lists: keys as strings into AddressList and values as ints into
        /// ShowOnPrint.
        /// </summary>
        private void btnAddr_Click(object sender, EventArgs e)
        {
            AddressDlg ButtonDialog = new AddressDlg(mProj);

            // Show the dialog and get result.
            DialogResult result = ButtonDialog.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }
            
            if (ButtonDialog.mAddressRowsAndShow == null ||
                ButtonDialog.mAddressRowsAndShow.Count < 1)
            {
                return;
            }

            stringCollection strC = new stringCollection();
            intCollection intC = new intCollection();
            for (int i = 0; i < ButtonDialog.mAddressRowsAndShow.Count; ++i)
            {
                strC.Add(ButtonDialog.mAddressRowsAndShow[i].mKeyObj.ToString());
                intC.Add((int)ButtonDialog.mAddressRowsAndShow[i].mValueObj);
            }
            mProj.ProjDefaults.AddressList = strC;
            mProj.ProjDefaults.ShowOnPrint = intC;
        }

        /// <summary>
        /// Lets the user pick a logo file, starting in the folder of the current logo or, if that
        /// file is missing, in the Images folder next to Globals.mProgramPath.
        /// </summary>
        private void btnLoadLogo_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog saveImage = new OpenFileDialog();
                saveImage.ShowHelp = true;
                string filt = mProj.StringMan.FindStringByKey("AllFiles");
                saveImage.Filter = "Jpeg(*.jpg)|*.jpg|Bitmap(*.bmp)|*.bmp|" + filt + "(*.*)|*.*";
                // FilterIndex is one-based, so 2 preselects the Bitmap filter.
                saveImage.FilterIndex = 2;
                string rootDir = mProj.ProjDefaults.ImagePath;
                string localImageDir;
                if (!File.Exists(rootDir))
                {
                    localImageDir = MoveToImageFolder(Globals.mProgramPath);
                }
                else
                {
                    localImageDir = Path.GetDirectoryName(rootDir);
                }
                saveImage.InitialDirectory = localImageDir;
                saveImage.Multiselect = false;

                DialogResult r = saveImage.ShowDialog();
                if (r != DialogResult.OK)
                {
                    return;
                }

                // Path is stored in the project and text box before the check, so it is kept even
                // if the file later proves unusable.
                mProj.ProjDefaults.ImagePath = textBoxLogoFileName.Text = saveImage.FileName;
                FindLogo_CheckAndEnableBoxes(saveImage.FileName);
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// A right-click on the preview opens the logo file in an external image editor and
        /// disables the form until the editor exits; the preview is reloaded in
        /// processPaintEXE_Exited.
        /// </summary>
        private void SetHeadLogoPreview_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right)
                {
                    return;
                }
                // A saved cursor means an edit is already running, so a second right-click is
                // ignored.
                if (mTempCursor != null)
                {
                    return;
                }
                if (processPaintEXE != null)
                {
                    if (!KillPaintProcess())
                    {
                        return;
                    }
                }
                string paintPath = @"C:\WINDOWS\system32\mspaint.exe";

                // Both the editor at the fixed path and the logo file must exist, otherwise
                // nothing happens.
                if (!File.Exists(paintPath) || !File.Exists(textBoxLogoFileName.Text))
                {
                    return;
                }

                //First empty box - dispose picture ---- Otherwise Exception will be thrown
                if (SetHeadLogoPreview.Image != null)
                {
                    SetHeadLogoPreview.Image.Dispose();
                    SetHeadLogoPreview.Image = null;
                }
                FileAttributes attribs = File.GetAttributes(textBoxLogoFileName.Text);

                // An enum's hash code is its numeric value; ReadOnly is the bit with value 1, so
                // an odd value means read-only and the file is reset to Normal so the editor can
                // save it.
                int att = attribs.GetHashCode();
                if (att % 2 > 0)
                {
                    File.SetAttributes(textBoxLogoFileName.Text, FileAttributes.Normal);
                }
                mTempCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                //Call the painter - wait until finished
                if (textBoxLogoFileName.Text.IndexOf(@" ") >= 0)
                {
                    string file = @"""" + textBoxLogoFileName.Text + @"""";
                    processPaintEXE = Process.Start(paintPath, file);
                }
                else
                {
                    processPaintEXE = Process.Start(paintPath, textBoxLogoFileName.Text);
                }
                // Exited is raised only with EnableRaisingEvents set, and SynchronizingObject
                // routes it to the form's thread.
                this.Enabled = false;
                processPaintEXE.SynchronizingObject = this;
                processPaintEXE.EnableRaisingEvents = true;
                processPaintEXE.Exited += new EventHandler(processPaintEXE_Exited);
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
                // On failure any started session is released so a later right-click can start
                // again.
                if (processPaintEXE != null)
                {
                    KillPaintProcess();
                }
            }
        }

        /// <summary>
        /// Exited is raised on the UI thread, because the form is set as SynchronizingObject of the
        /// process. The form and picture box are therefore touched from the UI thread here.
        /// </summary>
        private void processPaintEXE_Exited(object sender, EventArgs e)
        {
            //Call again - image is painted and saved
            this.Enabled = true;
            this.Cursor = mTempCursor;
            // Reads the edited file back into the preview; mTempCursor is cleared afterwards,
            // which allows the next edit.
            SetHeadLogoPreview.Image = Image.FromFile(textBoxLogoFileName.Text);
            mTempCursor = null;
        }

        /// <summary>
        /// Opens the font dialog modally; its result is not used here.
        /// </summary>
        private void btnFonts_Click(object sender, EventArgs e)
        {
            if (mProj == null)
            {
                return;
            }
            FontsDlg fontDlg = new FontsDlg(mProj);
            fontDlg.ShowDialog();
        }

        /// <summary>
        /// Stores the inverted "no logo" state and re-runs the logo check, which refreshes the
        /// preview and the dependent check box.
        /// </summary>
        private void checkBoxNoLogo_Click(object sender, EventArgs e)
        {
            try
            {
                if (mDefsObj != null)
                {
                    mDefsObj.mbDoLogo = (checkBoxNoLogo.Checked) ? false : true;
                }
                FindLogo_CheckAndEnableBoxes(mProj.ProjDefaults.ImagePath);
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Releases the preview image so the logo file is no longer held open after the dialog
        /// closes.
        /// </summary>
        private void SettingsDlg_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (SetHeadLogoPreview.Image != null)
                {
                    SetHeadLogoPreview.Image.Dispose();
                }
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Writes the all-pages logo choice straight into the project defaults; it returns early
        /// unless the project, its defaults and the XML manager all exist.
        /// </summary>
        private void checkBoxLogoPage2_Click(object sender, EventArgs e)
        {
            if (mProj == null || mProj.ProjDefaults == null || mProj.ProjDefaults.XmlMan == null)
            {
                return;
            }

            mProj.ProjDefaults.LogoAllPages = checkBoxLogoPage2.Checked;
        }

        /// <summary>
        /// Writes the current defaults object to XML without copying the other controls first;
        /// success clears the unsaved marker.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (mDefsObj == null)
                {
                    return;
                }
                if (mDefsObj.SaveToXml())
                {
                    mSaveDlg = false;
                }
            }
            catch (System.Exception ex) 
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Stores the margin unit index at once, clamped to 0 or 1 like SaveValues and GetMargins.
        /// </summary>
        private void cmbBxMarginUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            int marginUnit = cmbBxMarginUnit.SelectedIndex;
            if (marginUnit < 0 ||
                marginUnit > 1)
            {
                marginUnit = 0;
            }
            this.mProj.ProjDefaults.XmlMan.MarginInput = marginUnit;
        }

        /// <summary>
        /// Margins_TextChanged(): Checks if text input might be an integer and no negativ value.
        /// </summary>
        private void Margins_TextChanged(object sender, EventArgs e)
        {
            if (sender == null || !(sender is DoubleEdit.DoubleBox))
            {
                return;
            }
            DoubleEdit.DoubleBox doubleBox = sender as DoubleEdit.DoubleBox;
            try
            {
                string text = doubleBox.Text;
                if (!doubleBox.bValueOK)    //It may be a letter or nothing
                {
                    if (text != null &&
                        text.Length < 1)
                    {
                        return; //It is no exception, nothing is inputed so far ;-)
                    }
                    throw new FormatException("ValueNoLetters");
                }
                // Either separator is rejected, so "12.5" or "12,5" both raise "ValueNotKomma" and
                // end at 20.
                if (text.IndexOfAny(new char[] {'.',','}, 0, text.Length) > -1)
                {
                    throw new FormatException("ValueNotKomma");
                }
                if (doubleBox.dValue < 0)
                {
                    throw new FormatException("ValueNotNegativ");
                }
            }
            catch (FormatException ex) 
            {
                // The exception message is a StringMan key, shown under the "WrongFormat" title.
                if (mProj != null && mProj.StringMan != null)
                {
                    mProj.StringMan.ShowMessageBox(ex.Message, "WrongFormat", 2, 5);
                }
                if (doubleBox == null)
                {
                    return; //Should not happen!
                }
                doubleBox.dValue = 20; //Default value
                return;
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Writes the flag into mDefsObj as soon as it changes; while mDefsObj is null the
        /// exception is only logged.
        /// </summary>
        private void checkBoxContactPersonMiddle_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                mDefsObj.mbContactPersonMiddle = checkBoxContactPersonMiddle.Checked;
            }
            catch (System.Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Opens the column-order dialog with the current list name, defaults and keys; on OK its
        /// defaults object replaces mDefsObj, the four column collections are stored in the new key
        /// order, and the grid is rebuilt.
        /// </summary>
        private void btnOrderCols_Click(object sender, EventArgs e)
        {
            OrderColumnsDlg orderColsDlg = new OrderColumnsDlg(mProj, this.cmbBoxListType.Text, mDefsObj, keys);
            DialogResult asw = orderColsDlg.ShowDialog();
            if (asw == DialogResult.OK)
            {
                mDefsObj = orderColsDlg.mDefsObj;
                this.mProj.ProjDefaults.XmlMan.SetColIndexerCapsFromStringCollection(mDefsObj.MyListType, 
                                                                                     this.mDefsObj.ColumnsCaptions, 
                                                                                     orderColsDlg.mKeys);
                this.mProj.ProjDefaults.XmlMan.SetColIndexerMeasureUnitsFromStringCollection(mDefsObj.MyListType,
                                                                                             this.mDefsObj.MeasureUnits,
                                                                                             orderColsDlg.mKeys);
                this.mProj.ProjDefaults.XmlMan.SetColIndexerWidthUnitsFromStringCollection(mDefsObj.MyListType,
                                                                                           this.mDefsObj.ColumnsWidthPixel,
                                                                                           orderColsDlg.mKeys);
                this.mProj.ProjDefaults.XmlMan.SetColIndexerVisiUnitsFromStringCollection(mDefsObj.MyListType,
                                                                                          this.mDefsObj.ColumnsVisible,
                                                                                          orderColsDlg.mKeys);
                RefreshGrid(mDefsObj);

            }

        }

        /// <summary>
        /// Stores the show-on-view choice in mDefsObj as 1 or 0.
        /// </summary>
        private void cbShowOnView_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShowOnView.Checked)
            {
                mDefsObj.ShowOnView = 1;
            }
            else
            {
                mDefsObj.ShowOnView = 0;
            }
        }

        /// <summary>
        /// The sum and row colors are stored as ARGB ints when a picker popup closes; RefreshGrid
        /// later treats a stored 0 as unset.
        /// </summary>
        private void cpbSumBackColor_PopupClose(object sender, EventArgs e)
        {
            mDefsObj.SumColor = this.cpbSumBackColor.SelectedColor.ToArgb();
        }

        /// <summary>
        /// Stores the reunite choice in mDefsObj as 1 or 0, as SaveValues does on save.
        /// </summary>
        private void cbPrintDocReunite_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPrintDocReunite.Checked)
            {
                mDefsObj.CreateRoofOnOneSide = 1;
            }
            else
            {
                mDefsObj.CreateRoofOnOneSide = 0;
            }
        }

        private void colorPickerRowColor2_PopupClose(object sender, EventArgs e)
        {
            mDefsObj.Row2Color = this.colorPickerRowColor2.SelectedColor.ToArgb();
        }

        private void colorPickerRowColor1_PopupClose(object sender, EventArgs e)
        {
            mDefsObj.Row1Color = this.colorPickerRowColor1.SelectedColor.ToArgb();
        }

        /// <summary>
        /// Sub-table changes go through the list-type handler, which tells the two combos apart by
        /// sender.
        /// </summary>
        private void cmbBoxSubTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbBoxListType_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Writes the window/door view choice directly into the project defaults instead of
        /// mDefsObj.
        /// </summary>
        private void cbWindowViewInside_CheckedChanged(object sender, EventArgs e)
        {
            mProj.ProjDefaults.WindowOrDoorViewInside = (sender as CheckBox).Checked;
        }
        #endregion event functions

    }
}
