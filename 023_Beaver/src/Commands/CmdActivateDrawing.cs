/*
 * Makes the partial drawing that owns a clicked 2D object the active partial of the multi-view,
 * then ends the command. The constructor sets the status texts. OnContainerClick finds the
 * partial's index. Only when that index differs from the previously active one does it refresh the
 * auto-text menu items, the storey filter, the layer combobox and the view.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View2D;
using Beaver.Intern.Views;

namespace Beaver.Commands
{
    public class CmdActivateDrawing : CmdMdiBase
    {
        public CmdActivateDrawing(MDIParent parent) : base(parent)
        {
            mTextFunction = "Zeichnung aktivieren";
            mTextStep1 = mMdiParent.StrMan.sel.BauT_Sel;
            ShowCurrendStatus();
        }

        /// <summary>
        /// A right click does nothing here, but it still passes through the finally block, so the
        /// command is cleared either way.
        /// </summary>
        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            try
            {
                if (mMouseButtonRigth)
                {
                    return;
                }
                if (mCurrentObj2D != null && mCurrentObj2D.mPartialRef != null)
                {
                    MultiView2D view2d = (MultiView2D)mChildView;
                    int oldPartialItem = view2d.PartialItem;

                    // When no partial was active, the old index is forced to -1, so that
                    // activating partial 0 still counts as a change and triggers the refresh
                    // below.
                    if (!view2d.mGraphics.mbActivePartial)
                    {
                        oldPartialItem = -1;
                    }
                    view2d.mGraphics.mbActivePartial = true;

                    // Objects with filter number 0 map to partial 0. Otherwise the index is the
                    // position of the object's partialGraphics in its parent's list, matched by
                    // reference. With no match, PartialItem keeps its previous value.
                    if (mCurrentObj2D.mFilterNumber == 0)
                    {
                        view2d.PartialItem = 0;
                    }
                    else
                    {
                        foreach (D2DPartialGraphics partialgraphics in view2d.mGraphics.mPartials)
                        {
                            if (partialgraphics == mCurrentObj2D.partialGraphics)
                            {
                                view2d.PartialItem = (short)mCurrentObj2D.partialGraphics.parent.mPartials.IndexOf(partialgraphics);
                                break;
                            }
                        }
                    }

                    if (oldPartialItem != view2d.PartialItem)
                    {
                        view2d.SetAutoTextMenuItems();

                        // Only partials above index 0 can supply a group filter that replaces the
                        // view's storey collection.
                        if (view2d.PartialItem > 0)
                        {
                            ViewPartialProps partialprop = view2d.mPartialProps[view2d.PartialItem];

                            if (partialprop != null && partialprop.mGrpFilter != null)
                            {
                                view2d.mStoreyColl = view2d.mPartialProps[view2d.PartialItem].mGrpFilter;
                            }
                        }
                        mMdiParent.Reload2dLayerCombobox(mChildView.graphics2D.thePartialObjs);
                        mChildView.Repaint2D();
                    }
                }
            }
            finally
            {
                // Runs on every path, including right clicks and exceptions, so the command ends
                // after a single click.
                mMdiParent.CommandsClear(false);
            }
        }
    }
}
