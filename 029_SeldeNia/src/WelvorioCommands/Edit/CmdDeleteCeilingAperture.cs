/*
 * Deletes a ceiling aperture in two clicks. The constructor limits picking to ceiling apertures
 * and hides the wall display. In step 1, mouse moves highlight the aperture under the cursor, and
 * the first click moves on to a confirm step. The second click rebuilds the ceiling without that
 * hole. Deletion reads the hole from the first highlighted box, so the step 1 highlighting must
 * have run before the confirming click.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using VelveRix;
using MCppLink;
using BeaverDll.View3D.XModel;
using SeldeNia.HrbCommands;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdDeleteCeilingAperture : CommandBase
    {
        IPluginHost mRaltalia;
        public CmdDeleteCeilingAperture(Plugin plug)
            : base(plug)
        {
            mRaltalia = plug.Raltalia;
            mCmdStep = 1;

            string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt"); 

            this.mCommandText = mPlugInHRB.GetStringFromResMan("DeleteAperture"); 
            this.mStepText1 = mPlugInHRB.GetStringFromResMan("SelectAperture") + clickExt; 
            this.mStepText2 = mPlugInHRB.GetStringFromResMan("AssertSelektion") + clickExt; 

            // A new filter replaces any earlier one, so only ceiling apertures can be picked while
            // this command is active.
            mRaltalia.ViewModell.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
            mRaltalia.ViewModell.mParameter.mPickFilter.Add((int)ePickFilterType.ceilingAperture);
            ShowCommandAndStatus();

            mRaltalia.SetWallDisplayFilter(false);
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            try
            {
                // With no highlighted box there is nothing to confirm or delete, so the click is
                // ignored and the step does not advance.
                if (mRaltalia.ViewModell.boxCollection.Count == 0)
                    return;

                if (mCmdStep == 1)
                {
                    mCmdStep = 2;
                    ShowCommandAndStatus();
                }
                else
                {
                    DeleteAperture();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mCmdStep != 1)
                return;

            try
            {
                if (mRaltalia.currentPickedObj != null)
                {
                    // Boxes are cleared before each highlight so that only the object under the
                    // cursor stays marked; DeleteAperture later reads that box as item 0.
                    mRaltalia.ClearBoxesFromPlugin();
                    HighlightComponent(eBoxTypes.runningObj, mRaltalia.currentPickedObj.mCurModelPoint, mRaltalia.currentPickedObj.mCurrentTreeID);
                    mRaltalia.RefreshBoxesFromPlugin();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void DeleteAperture()
        {
            try
            {
                int holeID = mRaltalia.ViewModell.boxCollection[0].mTreeID;
                int refpointID;
                // The parent of the hole, looked up in the NODE_DOWN direction, is the reference
                // point node under which the ceiling part is copied and rebuilt.
                refpointID = mRaltalia.getNCTreeStruct.NODE_GetParentID(holeID, (int)NodeNivo.NODE_DOWN);

                NCTreeStructW ceilingTree = new NCTreeStructW();

                // A temporary tree is set up with the current build section's matrix. The
                // reference point branch is copied into it, the hole is removed there, and the
                // model objects are recreated from that copy.
                ceilingTree.NODE_CreateLogicalClient(0, "", mRaltalia.getNCTreeStruct.NODE_GetMatrix(mRaltalia.getCurrentBulidSection.Id));
                ceilingTree.BOUGH_InsertNode((int)NODE_Items.UFS_NODE_NEUTRAL, true, mRaltalia.getNCTreeStruct, refpointID);
                TimberWorkPoly.DeleteAperture(mRaltalia, ceilingTree, refpointID, holeID);
                TimberWorkPoly.CreateModelObjects(mRaltalia, mRaltalia.getNCTreeStruct, ceilingTree, refpointID, true);

                // After deleting, the command ends itself: its events are reset and the active
                // command is cleared, so later clicks no longer reach it.
                mPlugInHRB.ActiveHrbCommand.ResetEvents();
                mPlugInHRB.ActiveHrbCommand = null;
                mRaltalia.ResetHrbCommand();
               
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }   
}
