/*
 * Runs a one-step command that lets the user pick a roof surface and then opens
 * CreateInfConsoleDlg for it. SetStep1 installs a CmdHowSelectOnClick for surfaces and limits
 * picking to four node codes. It also makes sure roof surfaces with codes 80400 and 80121 are
 * shown. A pick arrives either through OnCmdComeBack with the selector's arguments or through
 * OnContainerClick. Both paths open the dialog modally, clear the highlight boxes and stay in step
 * 1, so further surfaces can be picked. A right click steps back; from step 1 that reaches 0 and
 * clears all commands.
 */
using MCppLink;
using Beaver.Buttons;
using Beaver.Buttons.Roof;
using Beaver.Whatbars;
using BeaverDll;
using BeaverDll.View3D.XModel;
using System;
using BeaverDll.Common;

namespace Beaver.Commands.Roofs.Rafter;

internal class CmdCreateInfConsole : CmdMdiBase
{
    /// <summary>
    /// Tree ID of the surface last handed to the dialog; SetStep1 resets it to -1.
    /// </summary>
    int mSourceSurfaceID;
    bool mDialogOpen;

    internal CmdCreateInfConsole(MDIParent parent, string commandText) :
        base(parent)
    {
        mTextFunction = commandText;
        mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea");

        SetStep1();
    }

    void SetStep1()
    {
        mStep = 1;

        HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.eSurfaces, 1);
        mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80400);
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80415);
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80411);
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80410);

        // Each code is added to the roof-surface display filter only when Find reports it missing.
        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(DisplayFilters.ROOF_SURFACES, 80400))
            mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(DisplayFilters.ROOF_SURFACES, 80400);
        if (!mMdiParent.ActiveChildViewBase.mDisplayFilter.Find(DisplayFilters.ROOF_SURFACES, 80121))
            mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(DisplayFilters.ROOF_SURFACES, 80121);

        mMdiParent.ActiveChildViewBase.mDisplayFilter.SetShow(DisplayFilters.ROOF_SURFACES, true);
        // Redraws the solid model so the newly shown surfaces are visible before picking.
        mMdiParent.view.RefreshSolidModel(false);
        mSourceSurfaceID = -1;
        ShowCurrendStatus();
    }

    public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
    {
        try
        {
            if (sender == null || cmdArgs == null) return;

            if (sender.IsBeingDragged) return; // Prevent OnClick from being called when changing the current view by dragging

            if (cmdArgs.mMouseButtonRigth)  //wenn  rechter Mausclick
            {
                // Step 1 is the only working step, so a right click from it drops to 0 and clears
                // the commands; case 1 applies only if mStep was 2.
                mStep--;
                switch (mStep)
                {
                    case 0: mMdiParent.CommandsClear();                                           break;
                    case 1: SetStep1();                                                   break;
                }

                return;
            }

            switch (mStep)
            {
                case 1: ///Flaeche waehlen
                    // A negative ID means nothing usable was picked; ID 0 is accepted.
                    if (cmdArgs.currentTreeID < 0) return;
                    mSourceSurfaceID = cmdArgs.currentTreeID;
                    // ShowDialog blocks until the dialog closes; only after that are the boxes
                    // cleared.
                    using (var dlg = new Beaver.Forms.Roof.CreateInfConsoleDlg(mMdiParent, mSourceSurfaceID))
                        dlg.ShowDialog();
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();
                    break;
            }
        }
        catch (Exception tte)
        {
            Globals.AddError(tte);
        }
    }

    public override void OnContainerClick(object sender, EventArgs e)
    {
        if (mDialogOpen) return;

        try
        {
            base.OnContainerClick(sender, e);

            // Handles the click the same way as OnCmdComeBack, but reads the pick and the
            // right-button state from this command's own fields.
            if (mChildView.IsBeingDragged) return;
            if (mMouseButtonRigth)  //Wenn rechter Mausklick 
            {
                mStep--;
                switch (mStep)   //wenn  rechter Mausclick
                {
                    case 0: mMdiParent.CommandsClear(); break;
                    case 1: SetStep1(); break;
                }

                return;
            }

            switch (mStep)
            {
                case 1: // Flaeche waehlen
                    if (mCurrentTreeID < 0) return;
                    mSourceSurfaceID = mCurrentTreeID;
                    using (var dlg = new Beaver.Forms.Roof.CreateInfConsoleDlg(mMdiParent, mSourceSurfaceID))
                        dlg.ShowDialog();
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();
                    break;
            }
        }

        catch (Exception ee)
        {
            Globals.AddError(ee);
        }
    }
}
