/*
 * Fills a whatbar with one button that runs the parent's angle-rafter placement command, and
 * disables the bar depending on which sound codes the SoundControl reports. The constructor builds
 * the tooltip and image lists with one entry each, so index 0 of both describes the single button.
 * A click is routed through beginWhatbarClick to the matching parent menu handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DevComponents.DotNetBar;
using Beaver.Commands;
using BeaverDll.Common;
using BeaverDll.Sounds;

namespace Beaver.Whatbars
{
    internal class GsKbWhatbarContent : WhatbarBase
    {
        internal GsKbWhatbarContent(MDIParent parent, Bar bar, SuperTooltip stip)
            : base(parent, bar, stip)
        {
            setTooltips(); 
            setImages();
        }

        protected override void setTooltips()
        {
            try
            {

                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemPlaceAngleRafter.Text,
                            "", mParent.menuItemPlaceAngleRafter.Name, null, null, eTooltipColor.Yellow, true, false,
                            new System.Drawing.Size(0, 0)));

            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        protected override void setImages()
        {
            try
            {
                mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.HipRafter.ico"));
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        internal override void CheckBarVisibility(SoundControl sc)
        {
            // Code 7020 keeps the bar enabled whatever else is available. Otherwise every item is
            // disabled when 7001 is present without 7000, or 7006 without 7005. For example, 7001
            // alone disables the bar, while 7001 together with 7000 does not.
            if (sc.IsSoundAvailable(7020))
                return;

            if ((sc.IsSoundAvailable(7001) && !sc.IsSoundAvailable(7000)) ||
                (sc.IsSoundAvailable(7006) && !sc.IsSoundAvailable(7005)))
            {
                for (int i = 0; i < mWhatBar.Items.Count; i++)
                    mWhatBar.Items[i].Enabled = false;
            }
        }

        protected override void whatbar_Click(object sender, System.EventArgs e)
        {
            try
            {
                switch (beginWhatbarClick(sender))
                {
                    case 0: mParent.menuItemPlaceAngleRafter_Click(null, null); break;
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }
    }
}
