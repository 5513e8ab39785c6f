/*
 * Reads default roof settings from an INI file into one string list per roof component and keeps
 * the dialog's controls consistent with them. On load, `loadData` fills the lists, `setData` runs
 * next, and then the tab control and tab panels are colored. The check states are then re-applied
 * and some profile controls are locked. The click and check handlers enable or hide dependent
 * controls. Some handlers also open sub-dialogs and copy their results into input fields, the
 * battens list or the head-profile strings. `EndOK` calls `saveData` and reports whether it
 * finished without an exception.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BeaverDll.Common;
using VelveRix.IHrbWall;
using MaterialDlg;

namespace Beaver.Forms.Roof
{
    public partial class DefaultSettingsRoofDlg : BeaverBaseFormDummy
    {
        #region initializations

        /// <summary>
        /// Farbschema der Registerkarten: das Metro-Schema der Symbolleisten des Hauptfensters.
        /// </summary>
        private DevComponents.DotNetBar.ColorScheme GetColorScheme()
        {
            // A new scheme object is built on every call, so each caller gets its own instance to
            // read colors from.
            return new DevComponents.DotNetBar.ColorScheme(DevComponents.DotNetBar.eDotNetBarStyle.Metro);
        }

        /// <summary>
        /// Runs the whole setup in one try block with an empty catch. An exception in any step
        /// skips every step after it, and nothing is logged.
        /// </summary>
        private void DefaultSettingsRoofDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // The lists are filled here first; `setData` runs only after that.
                loadData();
                setData();

                DevComponents.DotNetBar.ColorScheme col = GetColorScheme();

                // The tab strip takes the menu colors for its background, the inactive caption
                // colors for unselected tabs and panel colors for the selected tab. Both item
                // borders are fixed to black rather than taken from the scheme.
                tbSettings.ColorScheme.TabBackground = col.MenuBackground;
                tbSettings.ColorScheme.TabBackground2 = col.MenuBackground2;
                tbSettings.ColorScheme.TabBackgroundGradientAngle = col.MenuBackgroundGradientAngle;
                tbSettings.ColorScheme.TabBorder = col.MenuBorder;
                tbSettings.ColorScheme.TabItemBackground = col.BarCaptionInactiveBackground;
                tbSettings.ColorScheme.TabItemBackground2 = col.BarCaptionInactiveBackground2;
                tbSettings.ColorScheme.TabItemBorder = Color.Black;
                tbSettings.ColorScheme.TabItemBorderDark = Color.Black;
                tbSettings.ColorScheme.TabItemSelectedBackground = col.PanelBackground;
                tbSettings.ColorScheme.TabItemSelectedBackground2 = col.ItemExpandedBackground2;
                tbSettings.ColorScheme.TabItemSelectedBorder = col.PanelBorder;
                tbSettings.ColorScheme.TabItemSelectedText = col.PanelText;
                tbSettings.ColorScheme.TabPanelBackground = col.ItemExpandedBackground2;
                tbSettings.ColorScheme.TabPanelBackground2 = col.PanelBackground;
                tbSettings.ColorScheme.TabPanelBorder = col.PanelBorder;

                // Every tab panel gets the same two-color gradient, `ItemExpandedBackground2` to
                // `PanelBackground`. This is the same order as `TabPanelBackground` above and the
                // reverse of the selected tab item's pair.
                tabConPRafter.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPRafter.Style.BackColor2.Color = col.PanelBackground;

                tbConPanelEavesBohle.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tbConPanelEavesBohle.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelBattens.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelBattens.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelCollarBeam.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelCollarBeam.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelCollarBeamEdge.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelCollarBeamEdge.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelInfPurlin.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelInfPurlin.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelProjectionEdge.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelProjectionEdge.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelPurlin.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelPurlin.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelRidgePurlin.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelRidgePurlin.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelRidgeStraps.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelRidgeStraps.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelRoof.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelRoof.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelVerge.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelVerge.Style.BackColor2.Color = col.PanelBackground;

                tabConPanelWall.Style.BackColor1.Color = col.ItemExpandedBackground2;
                tabConPanelWall.Style.BackColor2.Color = col.PanelBackground;

                // The two handlers are called directly with null sender and arguments so their
                // dependent controls match the check states present at this point.
                cbCollarBeamEdgeRafterBohring_CheckedChanged(null, null);
                cbCollarBeamEdgePurlinBohring_CheckedChanged(null, null);

                // If the sounder reports either id as available, the eaves profile checkbox and
                // the four header-profile buttons are disabled. Those profiles then cannot be
                // changed in this dialog.
                if(mMdiParent.mSounder.IsSoundAvailable((int)SoundIds.ID_KONTAKTHOLZ) || mMdiParent.mSounder.IsSoundAvailable((int)SoundIds.ID_PLATTE))
                {
                    cbRafterTraufeProfil.Enabled = false;
                    btnRafterTraufeHeaderProfil.Enabled = false;

                    btnInfPurlinHeaderProf.Enabled = false;
                    btnPurlinHeaderProf.Enabled = false;
                    btnRidgePurlinHeaderProf.Enabled = false;
                }

            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region clicks

        /// <summary>
        /// The two-section options are enabled only while the two-section box is checked. The
        /// corner input also needs the corner box. For example, with two-section on and corner off,
        /// the corner checkbox is enabled but its value input is not.
        /// </summary>
        private void cbRafterTraufeTwoSection_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                cbRafterTraufeTwoSectionHorizontal.Enabled = cbRafterTraufeTwoSection.Checked;
                cbRafterTraufeTwoSectionCorner.Enabled = cbRafterTraufeTwoSection.Checked;
                dIRafterTraufeTwoSectionCorner.Enabled = cbRafterTraufeTwoSection.Checked && cbRafterTraufeTwoSectionCorner.Checked;

                lbRafterTraufeTwoSectionAbStirn.Enabled = cbRafterTraufeTwoSection.Checked;
                dIRafterTraufeTwoSectionAbStirn.Enabled = cbRafterTraufeTwoSection.Checked;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Opens the roof tile dialog with the button's current text. It writes results back only
        /// on OK.
        /// </summary>
        private void btnBattensRoofTile_Click(object sender, EventArgs e)
        {
            try
            {
                var dlg = new RoofTileDefinitionDlg(false, mMdiParent.StrMan, btnBattensRoofTile.Text);
                // Hooks the material preview refresh to the dialog's event so the dialog can
                // update previews while it is open.
                dlg.SetMaterialPicture += new MaterialDlg.SetMaterialPictureHandler(ViewManager.RefreshMaterialPreview);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The four spacing values go straight into the batten input fields. The
                    // remaining values are kept only in `mDataBattens`.
                    dIBattensParamsDist.dValue = dlg.RoofTile.dis;
                    dIBattensParamsFirstDist.dValue = dlg.RoofTile.eaves;
                    dIBattensParamsLastDist.dValue = dlg.RoofTile.lastDis;
                    dIBattensParamsRidgePurlinDist.dValue = dlg.RoofTile.ridge;
                    // The numbers are stored with any comma replaced by a point, so the stored
                    // text uses a point as decimal separator even under a culture whose `ToString`
                    // writes a comma. For example, 12,5 becomes "12.5". Indexes 25 to 27 and 31
                    // exist because `loadData` pads the list to 36 entries.
                    mDataBattens[25] = dlg.RoofTile.width.ToString().Replace(",", ".");
                    mDataBattens[26] = dlg.RoofTile.vergeLeft.ToString().Replace(",", ".");
                    mDataBattens[27] = dlg.RoofTile.vergeRight.ToString().Replace(",", ".");
                    mDataBattens[31] = dlg.RoofTile.material;
                    // The button shows the chosen tile as parent name and tile name joined by a
                    // slash.
                    btnBattensRoofTile.Text = dlg.RoofTile.parentName + "/" + dlg.RoofTile.name;
                    
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void cbRoofCreateCladding_CheckedChanged(object sender, EventArgs e)
        {
            // The roof cladding group is enabled exactly while the roof cladding checkbox is
            // checked.
            gpRoofRoofCladding.Enabled = cbRoofCreateRoofCladding.Checked;
        }

        private void cbRoofCreateIsulation_CheckedChanged(object sender, EventArgs e)
        {
            gpRoofIsulation.Enabled = cbRoofCreateIsulation.Checked;
        }

        private void cbRoofCreate_CheckedChanged(object sender, EventArgs e)
        {
            gpRoofCladding.Enabled = cbRoofCreate.Checked;
        }

        /// <summary>
        /// Copies the chosen roof layer's thicknesses, spacings and widths into the roof input
        /// fields on OK. Unlike most handlers here, its catch block discards exceptions without
        /// logging them.
        /// </summary>
        private void btnRoofStructure_Click(object sender, EventArgs e)
        {
            try
            {
                MaterialDlg.RoofLayer dlg = new MaterialDlg.RoofLayer(false);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dIRoofRoofCladdingThick.dValue = dlg.RoofLayerAttribute.FrontThick;
                    dIRoofRoofCladdingDist.dValue = dlg.RoofLayerAttribute.FrontSpacing;
                    dIRoofRoofCladdingWidth.dValue = dlg.RoofLayerAttribute.BoardWidth;

                    dIRoofCladdingThick.dValue = dlg.RoofLayerAttribute.InsulationThick;
                    dIRoofCladdingDist.dValue = dlg.RoofLayerAttribute.InsulationSpacing;
                    dIRoofSurfaceThick.dValue = dlg.RoofLayerAttribute.CoveringThick;

                    dIRoofIsulationThick.dValue = dlg.RoofLayerAttribute.RoughThick;
                    dIRoofIsulationDist.dValue = dlg.RoofLayerAttribute.RoughSpacing;

                    dIRoofSubBattenThick.dValue = dlg.RoofLayerAttribute.CounterThick;
                    dIRoofSubBattenDist.dValue = dlg.RoofLayerAttribute.CounterSpacing;
                    dIRoofSubBattenWidth.dValue = dlg.RoofLayerAttribute.SubBattenWidth;
                    dlRoofCoverWidth.dValue = dlg.RoofLayerAttribute.SightRoofBoardWidth;

                    dbSightRoofCladThick.dValue = dlg.RoofLayerAttribute.SightRoofBoardThick;

                    // The button shows the layer's group and construction name joined by a slash.
                    btnRoofStructure.Text = dlg.RoofLayerAttribute.group + "/" + dlg.RoofLayerAttribute.roofConstName;
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// The dialog starts from the current head-profile string. The field is replaced only when
        /// the dialog's `canceled` flag is false; the `ShowDialog` result itself is not checked.
        /// The purlin and ridge purlin handlers below follow the same pattern for their own fields.
        /// </summary>
        private void btnInfPurlinHeaderProf_Click(object sender, EventArgs e)
        {
            try
            {
                PurlinHeadProfileDlg inPurlinHeaderProf = new PurlinHeadProfileDlg(15.0, 16.0, mHeadProfInfPurlin);
                inPurlinHeaderProf.ShowDialog();
                if (!inPurlinHeaderProf.canceled)
                {
                    mHeadProfInfPurlin = inPurlinHeaderProf.GetValueString();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void btnPurlinHeaderProf_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the inf purlin handler, but it reads and writes `mHeadProfPurlin`.
                PurlinHeadProfileDlg purlinHeaderProf = new PurlinHeadProfileDlg(15.0, 16.0, mHeadProfPurlin);
                purlinHeaderProf.ShowDialog();
                if (!purlinHeaderProf.canceled)
                {
                    mHeadProfPurlin = purlinHeaderProf.GetValueString();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void btnRidgePurlinHeaderProf_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow again, for `mHeadProfRidgePurlin`.
                PurlinHeadProfileDlg ridgePurlinHeaderProf = new PurlinHeadProfileDlg(15.0, 16.0, mHeadProfRidgePurlin);
                ridgePurlinHeaderProf.ShowDialog();
                if (!ridgePurlinHeaderProf.canceled)
                {
                    mHeadProfRidgePurlin = ridgePurlinHeaderProf.GetValueString();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Picks one of three layouts from the verge type boxes. With `cbVergeTypePara` there is
        /// one overhang label, and the right and purlin overhang inputs are hidden. With
        /// `cbVergeTypeDrei` the left and right overhangs are shown and the purlin overhang is
        /// hidden. In every other case all three are shown.
        /// </summary>
        private void cbVergeType_CheckedChanged(object sender, EventArgs e)
        {
            if (cbVergeTypePara.Checked)
            {
                // The label text comes from the string manager by key, with a colon appended. For
                // example, key "overhang" is looked up and ":" is added.
                lbVergeOverhangLeft.Text = mMdiParent.StrMan.FindStringByKey("overhang") + ":";
                lbVergeOverhangRigth.Visible = false;
                dIVergeOverhangRigth.setVisibleAll(false);
                lbVergeOverhangPurlin.Visible = false;
                dIVergeOverhangPurlin.setVisibleAll(false);
            }
            else if (cbVergeTypeDrei.Checked)
            {
                lbVergeOverhangLeft.Text = mMdiParent.StrMan.FindStringByKey("overhangLeft") + ":";
                lbVergeOverhangRigth.Visible = true;
                dIVergeOverhangRigth.setVisibleAll(true);
                lbVergeOverhangPurlin.Visible = false;
                dIVergeOverhangPurlin.setVisibleAll(false);
            }
            else
            {
                lbVergeOverhangLeft.Text = mMdiParent.StrMan.FindStringByKey("overhangLeft") + ":";
                lbVergeOverhangRigth.Visible = true;
                dIVergeOverhangRigth.setVisibleAll(true);
                lbVergeOverhangPurlin.Visible = true;
                dIVergeOverhangPurlin.setVisibleAll(true);
            }
        }

        /// <summary>
        /// When creating walls is checked, the assistant box is enabled, and the width label, width
        /// input and inf-purlin option follow the assistant's check state.
        /// </summary>
        private void cbWall_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbCreateWall.Checked)
                {
                    cbWallShowAssistent.Enabled = true;
                    lbWallWidth.Enabled = cbWallShowAssistent.Checked;
                    dIWallWidth.Enabled = cbWallShowAssistent.Checked;
                    cbWallOnInfPurlin.Enabled = cbWallShowAssistent.Checked;
                }
                else
                {
                    // In this branch `cbCreateWall.Checked` is false, so the assistant box becomes
                    // disabled. The width label, width input and inf-purlin option become enabled.
                    cbWallShowAssistent.Enabled = cbCreateWall.Checked && !cbWallOnInfPurlin.Checked;
                    lbWallWidth.Enabled = !cbCreateWall.Checked;
                    dIWallWidth.Enabled = !cbCreateWall.Checked;
                    cbWallOnInfPurlin.Enabled = !cbCreateWall.Checked;
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void btnSellWallType_Click(object sender, EventArgs e)
        {
            // Opens the wall definition dialog through the plug-in manager. A null result leaves
            // the button text unchanged.
            IHrbWall helper = mMdiParent.PlugInMan.CallWallDefinitionDlg();

            if (helper != null)
            {
                btnSellWallType.Text = helper.WallName;
            }
        }

        private void btnResetWallType_Click(object sender, EventArgs e)
        {
            // Restores the button text stored in `btnSellWallTypeText`.
            btnSellWallType.Text = btnSellWallTypeText;
        }

        #endregion

        #region writeData

        /// <summary>
        /// Reads the settings file under the standard path and takes the section at index 1, the
        /// second section. Each named entry's value is split on commas and appended word by word to
        /// its own list. The lists are not cleared here. `Split` keeps empty fields, so "a,,b" adds
        /// three entries, the middle one empty. Any exception is logged, and the entries after the
        /// failing one are not read.
        /// </summary>
        private void loadData()
        {
            try
            {
                mPathRoofAss = Globals.mStandardPath + "RoofAss\\RoofAss.ini";
                mIniFile = new BeaverDll.Common.IniFile();
                mIniFile.Read(mPathRoofAss);

                // Every entry read below comes from this one section.
                mAdjustmentSection = mIniFile.mSections[1];

                // rafter
                foreach (String word in mAdjustmentSection.SelectEntry("Rafter").entryWerte.Split(','))
                {
                    mDataRafter.Add(word);
                }

                // inf purlin
                foreach (String word in mAdjustmentSection.SelectEntry("InfPurlin").entryWerte.Split(','))
                {
                    mDataInfPurlin.Add(word);
                }

                // purlin
                foreach (String word in mAdjustmentSection.SelectEntry("Purlin").entryWerte.Split(','))
                {
                    mDataPurlin.Add(word);
                }

                // ridge purlin
                foreach (String word in mAdjustmentSection.SelectEntry("RidgePurlin").entryWerte.Split(','))
                {
                    mDataRidgePurlin.Add(word);
                }

                // collar beam
                foreach (String word in mAdjustmentSection.SelectEntry("Collar").entryWerte.Split(','))
                {
                    mDataCollar.Add(word);
                }

                // straps
                foreach (String word in mAdjustmentSection.SelectEntry("Straps").entryWerte.Split(','))
                {
                    mDataStraps.Add(word);
                }

                // battens
                foreach (String word in mAdjustmentSection.SelectEntry("Battens").entryWerte.Split(','))
                {
                    mDataBattens.Add(word);
                }
                // Auffüllen
                while(mDataBattens.Count < 36)
                {
                    mDataBattens.Add(" ");
                }
                // edge
                foreach (String word in mAdjustmentSection.SelectEntry("Edge").entryWerte.Split(','))
                {
                    mDataEdge.Add(word);
                }

                // collarbeam Connections
                foreach (String word in mAdjustmentSection.SelectEntry("CollarbeamConnections").entryWerte.Split(','))
                {
                    mDataCollarbeamConnections.Add(word);
                }
                // Only a list of exactly five connection values gets a sixth value,
                // `boolToString(false)`. A list of four or seven stays as it is.
                if (mDataCollarbeamConnections.Count == 5)
                {
                    mDataCollarbeamConnections.Add(boolToString(false));
                }

                // EavesBoard
                foreach (String word in mAdjustmentSection.SelectEntry("EavesBoard").entryWerte.Split(','))
                {
                    mDataEavesBoard.Add(word);
                }

                // Verge
                foreach (String word in mAdjustmentSection.SelectEntry("Verge").entryWerte.Split(','))
                {
                    mDataVerge.Add(word);
                }

                // Other
                foreach (String word in mAdjustmentSection.SelectEntry("Other").entryWerte.Split(','))
                {
                    mDataOther.Add(word);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns true only for exactly "1". Values such as "true", " 1", "0" or null all give
        /// false, and null does not throw.
        /// </summary>
        private bool stringToBool(String s)
        {
            if (s == "1")
            {
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Returns true only if `saveData` finishes without an exception. Otherwise the error is
        /// logged and false is returned.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                saveData();

                return true;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }
    }
}
