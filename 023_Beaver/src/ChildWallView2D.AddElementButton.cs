/*
 * Starts a single-wall command in the 3D view from this 2D wall view. The click handler brings the
 * first 3D child window to the front and queues the command. It then sets a box element for each
 * valid ID, refreshes the boxes, stores the box count on the current selection command and turns
 * off double selection before preparing it. The file also maps the up-down layer control to a
 * layer ID, and defines a menu item that carries an integer tag.
 */
using System;
using System.Windows.Forms;
using WW.Cad.Model.Entities;
using WW.Cad.IO;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;

namespace Beaver
{
	public partial class ChildWallView2D : Beaver.ChildView2D
    {
        public int activeAddWallLayerID
        {
            get
            {
                // A value of 0 means no layer and gives -1. A value of n reads mLayerIDs[n-1], so
                // 3 reads index 2.
                if (upDownAddActLayer.Value == 0)
                    return -1;
                else
                return mLayerIDs[(int)(upDownAddActLayer.Value - 1)].mVal;
            }
        }

		private void mButtonAddElement_Click(object sender, EventArgs e)
		{
			for(int i=0; i<mMdi.MdiChildren.Length; i++)
				if(mMdi.MdiChildren[i] is Beaver.ChildView3D)
				{
					mMdi.MdiChildren[i].Activate();
					// Stops after the first match, so only one 3D window is activated.
					break;
                }

			mMdi.mCommands.Add(new Beaver.Commands.CmdSingleWallView(mMdi, this));
            for (int i = 0; i < mValidIDs.GetCount(); i++)
                mMdi.view.SetBoxElement((BeaverDll.eBoxTypes)CONST_MAXLAYERCOUNT, new BeaverDll.Common.VecXYZ(), mValidIDs.GetItem(i));

			mMdi.view.RefreshBoxes();

			((mMdi.currentCommand as Beaver.Commands.CmdHowSelectOnClick)).mCountExt = mMdi.D3DModelCache.boxCollection.Count;
			((mMdi.currentCommand as Beaver.Commands.CmdHowSelectOnClick)).mAllowDoubleSelection = false;

            mMdi.PrepareNewCommand(null, null);

			// Clears the button's checked state once the command is set up.
			mButtonAddElement.Checked = false;
		}

        public class MenuItemEx : MenuItem
        {
            private int mTag;
            public int Tag
            {
                get
                {
                    return mTag;
                }
                set
                {
                    mTag = value;
                }
            }
        }
	}
}
