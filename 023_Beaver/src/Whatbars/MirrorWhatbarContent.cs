/*
 * Fills a whatbar with three buttons, defined by images only since setTooltips adds nothing, that
 * each queue a mirror command on the parent. A click clears and refreshes the view boxes, empties
 * the parent's command list, and then adds one CmdMirror whose argument depends on which button
 * was pressed. CheckBarVisibility does nothing, so sound codes never hide these buttons.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver.Commands;
using BeaverDll.Common;
using BeaverDll.Sounds;

namespace Beaver.Whatbars
{
    internal class MirrorWhatbarContent : WhatbarBase
    {
        #region constructor
        internal MirrorWhatbarContent(MDIParent parent, Bar bar, SuperTooltip tTip)
            : base(parent, bar, tTip)
        {
            setTooltips();
            setImages();
        }
        #endregion
        #region methods
        protected override void setTooltips()
        {
        }

        protected override void setImages()
        {
            try
            {
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Btn_View1Baut.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.ConstructOnOff.ico"));
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Boring2P.ico"));
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }
        protected override void whatbar_Click(object sender, System.EventArgs e)
        {
            try
            {

                // The click index is read first, then the boxes and the command list are cleared
                // even if the index matches no case, which leaves the list empty.
                int mem = beginWhatbarClick(sender);
                mParent.view.ClearBoxes(); mParent.view.RefreshBoxes();
                mParent.commandList.Clear();
                switch (mem)
                {
                    // Buttons 0, 1 and 2, in the order of setImages, pass 0, 1 and -1 to
                    // CmdMirror.
                    case 0:
                        mParent.commandList.Add(new Beaver.Commands.Generell.CmdMirror(mParent, 0)); break;
                    case 1:
                        mParent.commandList.Add(new Beaver.Commands.Generell.CmdMirror(mParent, 1)); break;
                    case 2:
                        mParent.commandList.Add(new Beaver.Commands.Generell.CmdMirror(mParent, -1)); break;
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        internal override void CheckBarVisibility(SoundControl sc)
        {

        }
        #endregion
    }
}
