/*
 * Edits a wall definition chosen by name and type. A selection dialog picks the definition. The
 * wall and its group are then loaded from the default XML values, unless the dialog already holds
 * a wall, and CreateWallAndLayersDlg edits them. A dialog injected through selDefinitionDlg counts
 * as already answered and is neither shown nor disposed; a dialog created here is shown and then
 * disposed. Cancelling or choosing no name unchecks mHowbutton.
 */
using System;
using BeaverDll.Common;
using BeaverDll.View3D;
using System.Windows.Forms;
using MCppLink;
using SeldeNia.CommonHRB;
using BeaverDll;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HRBForms;
using DevComponents.DotNetBar;
using System.Security.Cryptography.X509Certificates;


namespace SeldeNia.HrbCommands.Edit
{
    public class CmdEditWallDefinition : CommandBase
    {
        /// <summary>
        /// Write-only. Set it before SetFirstStep to reuse a selection dialog the caller has
        /// already shown.
        /// </summary>
        public SelectDefinitionDlg selDefinitionDlg { set { mSelDlg = value;} }

        SelectDefinitionDlg mSelDlg = null;

        public CmdEditWallDefinition(Plugin parent, bool isClickCommand)
            : base(parent, isClickCommand)
        {
        }


        public CmdEditWallDefinition(Plugin parent, int nodeID)
            : base(parent)
        {
        }

        /// <summary>
        /// Runs one pass of selection and editing; exceptions are logged and the dialog created
        /// here is still disposed.
        /// </summary>
        internal override void SetFirstStep()
        {
            SelectDefinitionDlg dlg = null;
 
            try
            {
                DialogResult retVal = DialogResult.Cancel;

                if (mSelDlg == null)
                {
                    dlg = new SelectDefinitionDlg(mPlugInHRB, IsCalledFromNemetschek, false, true);
                    retVal = dlg.ShowDialog();
                }
                else
                    dlg = mSelDlg;

                // With an injected dialog retVal stays Cancel, so the mSelDlg != null test is what
                // lets that case through.
                if (retVal != DialogResult.Cancel || mSelDlg != null)
                {
                    if (dlg.SelectedWallName.Length < 1)
                    {
                        mPlugInHRB.butMan.mHowbutton.UncheckBt();
                        return;
                    }
                    HRBWall wa = null;
                    // A wall already held by the dialog takes precedence over loading one by name
                    // and type.
                    if (dlg.mWall == null)
                        wa = mPlugInHRB.HRBDefaultVals.LoadXmlWall(dlg.SelectedWallName, dlg.SelectedWallType);
                    else
                        wa = dlg.mWall;

                    // A definition with no layers is not opened; an error message is shown
                    // instead.
                    if (wa != null && wa.myLayers.Count > 0)
                    {
                        using (CreateWallAndLayersDlg createWallLayerDlg = new CreateWallAndLayersDlg(mPlugInHRB,wa ,
                                            mPlugInHRB.HRBDefaultVals.LoadXmlGroup(dlg.SelectedWallName, dlg.SelectedWallType), IsCalledFromNemetschek))
                        {
                            createWallLayerDlg.ShowDialog();//this will replace the compo and redraw
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoLayers"), mPlugInHRB.GetStringFromResMan("Error"));
                    }
                }
                else
                {
                    if (mPlugInHRB.butMan.mHowbutton != null)
                        mPlugInHRB.butMan.mHowbutton.UncheckBt();
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally 
            {
                // Only a dialog created here is disposed; an injected one stays with the caller.
                if (dlg != null && mSelDlg == null)
                {
                    dlg.Dispose();
                    dlg = null;
                }
            }
        }

        /// <summary>
        /// Same flow as SetFirstStep(), except that isImpExp is passed to the selection dialog it
        /// creates; an injected dialog is used unchanged.
        /// </summary>
        internal void SetFirstStep(bool isImpExp)
        {
            SelectDefinitionDlg dlg = null;

            try
            {
                DialogResult retVal = DialogResult.Cancel;

                if (mSelDlg == null)
                {
                    dlg = new SelectDefinitionDlg(mPlugInHRB, IsCalledFromNemetschek, isImpExp, true);
                    retVal = dlg.ShowDialog();
                }
                else
                    dlg = mSelDlg;

                if (retVal != DialogResult.Cancel || mSelDlg != null)
                {
                    if (dlg.SelectedWallName.Length < 1)
                    {
                        mPlugInHRB.butMan.mHowbutton.UncheckBt();
                        return;
                    }
                    HRBWall wa = null;
                    if (dlg.mWall == null)
                        wa = mPlugInHRB.HRBDefaultVals.LoadXmlWall(dlg.SelectedWallName, dlg.SelectedWallType);
                    else
                        wa = dlg.mWall;

                    if (wa != null && wa.myLayers.Count > 0)
                    {
                        using (CreateWallAndLayersDlg createWallLayerDlg = new CreateWallAndLayersDlg(mPlugInHRB,wa,
                                            mPlugInHRB.HRBDefaultVals.LoadXmlGroup(dlg.SelectedWallName, dlg.SelectedWallType), IsCalledFromNemetschek))
                        {
                            createWallLayerDlg.ShowDialog();//this will replace the compo and redraw
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoLayers"), mPlugInHRB.GetStringFromResMan("Error"));
                    }
                }
                else
                {
                    if (mPlugInHRB.butMan.mHowbutton != null)
                        mPlugInHRB.butMan.mHowbutton.UncheckBt();
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                if (dlg != null && mSelDlg == null)
                {
                    dlg.Dispose();
                    dlg = null;
                }
            }
        }
    }
}
