/*
 * Shows a modal dialog for editing project data (project, builder, planner and structure-planner
 * contact fields) and keeps it in step with the project's stored defaults. The dialog and the
 * parent are kept in static fields so that the static button handlers can reach them while
 * ShowDialog is blocking. Two buttons copy data in either direction between the dialog's data
 * object and the defaults. When the dialog closes, the state of the "show next" checkbox is
 * written to the defaults, which are then saved. On OK, the active 2D view gets a fresh standard
 * title block.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.Forms;

namespace Beaver.Common
{    
    public class ProjektDataInfo
    {
        #region Dynamic-Data
        /// <summary>
        /// Parent passed to the latest ShowProjektDataDlg call; it stays set after the dialog
        /// closes, and the handlers and SaveCheckbox reach the project defaults through it.
        /// </summary>
        static MDIParent MDI = null;
        /// <summary>
        /// Dialog shared with the static click handlers; it is non-null only from creation until
        /// the end of ShowProjektDataDlg, and the handlers return early when it is null.
        /// </summary>
        static ProjektDataInfoDlg mDlg = null;
        #endregion
        #region public/static
        /// <summary>
        /// Returns false only when parent is null or an exception is caught and logged; both OK and
        /// cancel return true. With loadFromStandard set, the dialog is filled from the stored
        /// defaults before it is shown.
        /// </summary>
        public static bool ShowProjektDataDlg(MDIParent parent, bool loadFromStandard=false)
        {
            try
            {
                if (parent == null)
                    return false;
                // Must be set before any handler can fire, because the handlers read the parent
                // through this static field rather than through the sender.
                MDI = parent;
                mDlg = new ProjektDataInfoDlg(parent.mProject.mFileName, parent.NcTree);
                mDlg.SetVisibleButtons(true, true, true);

                // The checkbox caption comes from the project's string manager, and its initial
                // state from the stored defaults.
                mDlg.SetCheckboxText = parent.mProject.StrMan.FindStringByKey("ShowDialogNext");
                mDlg.isChecked = MDI.mProject.defaultValues.mProjectDataDlg.mbShowNextProject;

                // The handlers are static, so they are attached per dialog instance here and
                // detached again once the dialog has closed.
                mDlg.buStandardSave.Click += Click_ProdatSaveStandart;
                mDlg.buFromStandard.Click += Click_ProdatFromStandart;

                // Calls the handler directly with null sender and args, which it ignores; the data
                // fields and controls are filled before the dialog appears.
                if (loadFromStandard == true)
                    Click_ProdatFromStandart(null, null);

                // Blocks until the dialog closes; both button handlers run inside this call.
                if (mDlg.ShowDialog() == DialogResult.OK)
                {
                    // Only a 2D child view gets the new title block; any other active child is
                    // left untouched.
                    if (parent.ActiveChild is ChildViewBase2D)
                    {
                        ChildViewBase2D mView = (ChildViewBase2D)parent.ActiveChild;
                        if (mView != null)
                        {
                            // Clear removes every anchored object, not only an old title block, so
                            // afterwards the view holds exactly the one standard block built from
                            // the current project data.
                            mView.mGraphics.theAnchoredObjs.Clear();

                            mView.mGraphics.theAnchoredObjs.Add(TitleBlockManager.GetStandardTitleBlock(MDI.mProject, mView));
                            mView.Repaint2D();
                        }
                    }
                }
                // Runs after both OK and cancel, so the checkbox state and any defaults copied by
                // the save-standard button are written to disk either way.
                SaveCheckbox();
                // Handlers are detached before disposal, and the field is nulled so the handlers
                // and SaveCheckbox see no dialog after this point.
                mDlg.buStandardSave.Click -= Click_ProdatSaveStandart;
                mDlg.buFromStandard.Click -= Click_ProdatFromStandart;
                mDlg.Dispose();
                mDlg = null;
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Copies the dialog's current entries into the project defaults in memory only; they reach
        /// disk when SaveCheckbox runs after the dialog closes.
        /// </summary>
        static void Click_ProdatSaveStandart(object sender, EventArgs e)
        {
            try
            {
                // A local copy that shadows the static field; if MDI was never set, the next line
                // throws, and the catch below logs the error.
                ProjektDataInfoDlg mDlg = ProjektDataInfo.mDlg;
                if (MDI.mProject.defaultValues == null || mDlg == null)
                    return;

                // SetInfoData must run first so that getProjektData holds what the user typed; if
                // it returns false, the defaults are left unchanged.
                if (mDlg.SetInfoData() == false)
                    return;
                #region ProjektInfo
            	// The project block has eleven fields and no first-name or title entries. The
            	// field pairs here must mirror those in Click_ProdatFromStandart, or a
            	// save-then-load round trip loses values.
            	MDI.mProject.defaultValues.mProjectDataDlg.mProName = mDlg.getProjektData.mProjInfo.msName;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProStrasse = mDlg.getProjektData.mProjInfo.msStrasse;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProHNr = mDlg.getProjektData.mProjInfo.msHNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProPLZ = mDlg.getProjektData.mProjInfo.msPLZ;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProOrt = mDlg.getProjektData.mProjInfo.msOrt;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProTel = mDlg.getProjektData.mProjInfo.msTelefonNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProFax = mDlg.getProjektData.mProjInfo.msFaxNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProMail = mDlg.getProjektData.mProjInfo.msMail;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProLand = mDlg.getProjektData.mProjInfo.msLand;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProZusatz = mDlg.getProjektData.mProjInfo.msZusatz;
            	MDI.mProject.defaultValues.mProjectDataDlg.mProRem = mDlg.getProjektData.mProjInfo.msRemark;
                #endregion
                #region BuilderInfo
            	// The dialog's msTitle is stored in the defaults' Anr field; the same pairing
            	// holds for the planner and structure-planner blocks.
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauName = mDlg.getProjektData.mBuilderInfo.msName;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauNName = mDlg.getProjektData.mBuilderInfo.msNName;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauAnr = mDlg.getProjektData.mBuilderInfo.msTitle;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauStrasse = mDlg.getProjektData.mBuilderInfo.msStrasse;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauHNr = mDlg.getProjektData.mBuilderInfo.msHNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauPLZ = mDlg.getProjektData.mBuilderInfo.msPLZ;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauOrt = mDlg.getProjektData.mBuilderInfo.msOrt;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauTel = mDlg.getProjektData.mBuilderInfo.msTelefonNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauFax = mDlg.getProjektData.mBuilderInfo.msFaxNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauMail = mDlg.getProjektData.mBuilderInfo.msMail;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauLand = mDlg.getProjektData.mBuilderInfo.msLand;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauZusatz = mDlg.getProjektData.mBuilderInfo.msZusatz;
            	MDI.mProject.defaultValues.mProjectDataDlg.mBauRem = mDlg.getProjektData.mBuilderInfo.msRemark;
                #endregion
                #region PlanerInfo
            	// Same thirteen-field mapping as the builder block, into the Plan-prefixed
            	// defaults.
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanName = mDlg.getProjektData.mPlanerInfo.msName;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanNName = mDlg.getProjektData.mPlanerInfo.msNName;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanAnr = mDlg.getProjektData.mPlanerInfo.msTitle;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanStrasse = mDlg.getProjektData.mPlanerInfo.msStrasse;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanHNr = mDlg.getProjektData.mPlanerInfo.msHNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanPLZ = mDlg.getProjektData.mPlanerInfo.msPLZ;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanOrt = mDlg.getProjektData.mPlanerInfo.msOrt;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanTel = mDlg.getProjektData.mPlanerInfo.msTelefonNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanFax = mDlg.getProjektData.mPlanerInfo.msFaxNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanMail = mDlg.getProjektData.mPlanerInfo.msMail;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanLand = mDlg.getProjektData.mPlanerInfo.msLand;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanZusatz = mDlg.getProjektData.mPlanerInfo.msZusatz;
            	MDI.mProject.defaultValues.mProjectDataDlg.mPlanRem = mDlg.getProjektData.mPlanerInfo.msRemark;
                #endregion
                #region TräglageplanerInfo
            	// Same thirteen-field mapping, into the Trag-prefixed defaults.
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragName = mDlg.getProjektData.mStructurePlanerInfo.msName;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragNName = mDlg.getProjektData.mStructurePlanerInfo.msNName;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragAnr = mDlg.getProjektData.mStructurePlanerInfo.msTitle;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragStrasse = mDlg.getProjektData.mStructurePlanerInfo.msStrasse;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragHNr = mDlg.getProjektData.mStructurePlanerInfo.msHNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragPLZ = mDlg.getProjektData.mStructurePlanerInfo.msPLZ;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragOrt = mDlg.getProjektData.mStructurePlanerInfo.msOrt;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragTel = mDlg.getProjektData.mStructurePlanerInfo.msTelefonNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragFax = mDlg.getProjektData.mStructurePlanerInfo.msFaxNr;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragMail = mDlg.getProjektData.mStructurePlanerInfo.msMail;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragLand = mDlg.getProjektData.mStructurePlanerInfo.msLand;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragZusatz = mDlg.getProjektData.mStructurePlanerInfo.msZusatz;
            	MDI.mProject.defaultValues.mProjectDataDlg.mTragRem = mDlg.getProjektData.mStructurePlanerInfo.msRemark;
                #endregion
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Returns false when the defaults or the dialog are missing or saving throws; otherwise it
        /// stores the checkbox state and saves all defaults.
        /// </summary>
        static bool SaveCheckbox()
        {
            try
            {
                ProjektDataInfoDlg mDlg = ProjektDataInfo.mDlg;
                if (MDI.mProject.defaultValues == null || mDlg == null)
                    return false;
                MDI.mProject.defaultValues.mProjectDataDlg.mbShowNextProject = mDlg.isChecked;
                // Saves the whole defaults object, including address fields copied earlier by the
                // save-standard button, via the parent's comData.
                MDI.mProject.defaultValues.SaveXmlIni(MDI.comData);
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Overwrites the dialog's data object with the stored defaults, then refreshes the
        /// controls; anything typed but not saved is replaced.
        /// </summary>
        static void Click_ProdatFromStandart(object sender, EventArgs e)
        {
            try
            {
                ProjektDataInfoDlg mDlg = ProjektDataInfo.mDlg;
                if (MDI.mProject.defaultValues == null || mDlg == null)
                    return;

                #region ProjektInfo
            	// Reverse of the mapping in Click_ProdatSaveStandart; each pair must match it
            	// field for field.
            	mDlg.getProjektData.mProjInfo.msName = MDI.mProject.defaultValues.mProjectDataDlg.mProName;
            	mDlg.getProjektData.mProjInfo.msStrasse = MDI.mProject.defaultValues.mProjectDataDlg.mProStrasse;
            	mDlg.getProjektData.mProjInfo.msHNr = MDI.mProject.defaultValues.mProjectDataDlg.mProHNr;
            	mDlg.getProjektData.mProjInfo.msPLZ = MDI.mProject.defaultValues.mProjectDataDlg.mProPLZ;
            	mDlg.getProjektData.mProjInfo.msOrt = MDI.mProject.defaultValues.mProjectDataDlg.mProOrt;
            	mDlg.getProjektData.mProjInfo.msTelefonNr = MDI.mProject.defaultValues.mProjectDataDlg.mProTel;
            	mDlg.getProjektData.mProjInfo.msFaxNr = MDI.mProject.defaultValues.mProjectDataDlg.mProFax;
            	mDlg.getProjektData.mProjInfo.msMail = MDI.mProject.defaultValues.mProjectDataDlg.mProMail;
            	mDlg.getProjektData.mProjInfo.msLand = MDI.mProject.defaultValues.mProjectDataDlg.mProLand;
            	mDlg.getProjektData.mProjInfo.msZusatz = MDI.mProject.defaultValues.mProjectDataDlg.mProZusatz;
            	mDlg.getProjektData.mProjInfo.msRemark = MDI.mProject.defaultValues.mProjectDataDlg.mProRem;
                #endregion
                #region BuilderInfo
            	// The defaults' Anr field is loaded into msTitle, matching the save direction.
            	mDlg.getProjektData.mBuilderInfo.msName = MDI.mProject.defaultValues.mProjectDataDlg.mBauName;
            	mDlg.getProjektData.mBuilderInfo.msNName = MDI.mProject.defaultValues.mProjectDataDlg.mBauNName;
            	mDlg.getProjektData.mBuilderInfo.msTitle = MDI.mProject.defaultValues.mProjectDataDlg.mBauAnr;
            	mDlg.getProjektData.mBuilderInfo.msStrasse = MDI.mProject.defaultValues.mProjectDataDlg.mBauStrasse;
            	mDlg.getProjektData.mBuilderInfo.msHNr = MDI.mProject.defaultValues.mProjectDataDlg.mBauHNr;
            	mDlg.getProjektData.mBuilderInfo.msPLZ = MDI.mProject.defaultValues.mProjectDataDlg.mBauPLZ;
            	mDlg.getProjektData.mBuilderInfo.msOrt = MDI.mProject.defaultValues.mProjectDataDlg.mBauOrt;
            	mDlg.getProjektData.mBuilderInfo.msTelefonNr = MDI.mProject.defaultValues.mProjectDataDlg.mBauTel;
            	mDlg.getProjektData.mBuilderInfo.msFaxNr = MDI.mProject.defaultValues.mProjectDataDlg.mBauFax;
            	mDlg.getProjektData.mBuilderInfo.msMail = MDI.mProject.defaultValues.mProjectDataDlg.mBauMail;
            	mDlg.getProjektData.mBuilderInfo.msLand = MDI.mProject.defaultValues.mProjectDataDlg.mBauLand;
            	mDlg.getProjektData.mBuilderInfo.msZusatz = MDI.mProject.defaultValues.mProjectDataDlg.mBauZusatz;
            	mDlg.getProjektData.mBuilderInfo.msRemark = MDI.mProject.defaultValues.mProjectDataDlg.mBauRem;
                #endregion
                #region PlanerInfo
            	mDlg.getProjektData.mPlanerInfo.msName = MDI.mProject.defaultValues.mProjectDataDlg.mPlanName;
            	mDlg.getProjektData.mPlanerInfo.msNName = MDI.mProject.defaultValues.mProjectDataDlg.mPlanNName;
            	mDlg.getProjektData.mPlanerInfo.msTitle = MDI.mProject.defaultValues.mProjectDataDlg.mPlanAnr;
            	mDlg.getProjektData.mPlanerInfo.msStrasse = MDI.mProject.defaultValues.mProjectDataDlg.mPlanStrasse;
            	mDlg.getProjektData.mPlanerInfo.msHNr = MDI.mProject.defaultValues.mProjectDataDlg.mPlanHNr;
            	mDlg.getProjektData.mPlanerInfo.msPLZ = MDI.mProject.defaultValues.mProjectDataDlg.mPlanPLZ;
            	mDlg.getProjektData.mPlanerInfo.msOrt = MDI.mProject.defaultValues.mProjectDataDlg.mPlanOrt;
            	mDlg.getProjektData.mPlanerInfo.msTelefonNr = MDI.mProject.defaultValues.mProjectDataDlg.mPlanTel;
            	mDlg.getProjektData.mPlanerInfo.msFaxNr = MDI.mProject.defaultValues.mProjectDataDlg.mPlanFax;
            	mDlg.getProjektData.mPlanerInfo.msMail = MDI.mProject.defaultValues.mProjectDataDlg.mPlanMail;
            	mDlg.getProjektData.mPlanerInfo.msLand = MDI.mProject.defaultValues.mProjectDataDlg.mPlanLand;
            	mDlg.getProjektData.mPlanerInfo.msZusatz = MDI.mProject.defaultValues.mProjectDataDlg.mPlanZusatz;
            	mDlg.getProjektData.mPlanerInfo.msRemark = MDI.mProject.defaultValues.mProjectDataDlg.mPlanRem;
                #endregion
                #region TräglageplanerInfo
            	mDlg.getProjektData.mStructurePlanerInfo.msName = MDI.mProject.defaultValues.mProjectDataDlg.mTragName;
            	mDlg.getProjektData.mStructurePlanerInfo.msNName = MDI.mProject.defaultValues.mProjectDataDlg.mTragNName;
            	mDlg.getProjektData.mStructurePlanerInfo.msTitle = MDI.mProject.defaultValues.mProjectDataDlg.mTragAnr;
            	mDlg.getProjektData.mStructurePlanerInfo.msStrasse = MDI.mProject.defaultValues.mProjectDataDlg.mTragStrasse;
            	mDlg.getProjektData.mStructurePlanerInfo.msHNr = MDI.mProject.defaultValues.mProjectDataDlg.mTragHNr;
            	mDlg.getProjektData.mStructurePlanerInfo.msPLZ = MDI.mProject.defaultValues.mProjectDataDlg.mTragPLZ;
            	mDlg.getProjektData.mStructurePlanerInfo.msOrt = MDI.mProject.defaultValues.mProjectDataDlg.mTragOrt;
            	mDlg.getProjektData.mStructurePlanerInfo.msTelefonNr = MDI.mProject.defaultValues.mProjectDataDlg.mTragTel;
            	mDlg.getProjektData.mStructurePlanerInfo.msFaxNr = MDI.mProject.defaultValues.mProjectDataDlg.mTragFax;
            	mDlg.getProjektData.mStructurePlanerInfo.msMail = MDI.mProject.defaultValues.mProjectDataDlg.mTragMail;
            	mDlg.getProjektData.mStructurePlanerInfo.msLand = MDI.mProject.defaultValues.mProjectDataDlg.mTragLand;
            	mDlg.getProjektData.mStructurePlanerInfo.msZusatz = MDI.mProject.defaultValues.mProjectDataDlg.mTragZusatz;
            	mDlg.getProjektData.mStructurePlanerInfo.msRemark = MDI.mProject.defaultValues.mProjectDataDlg.mTragRem;
                #endregion

                // The assignments above change only the data object; without this call the
                // controls keep showing their old values.
                mDlg.WriteInfoDataInControls();
            	// Also resets the checkbox to its stored value, discarding any toggle made earlier
            	// in this dialog session.
            	mDlg.isChecked = MDI.mProject.defaultValues.mProjectDataDlg.mbShowNextProject;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
    }
}
