/*
 * Supplies the dormer toolbar: eight entries whose tooltip, icon and actions line up by position,
 * with seven dormer types followed by a modify entry at index 7. The constructor fills the
 * tooltips and images. CheckBarVisibility hides groups of types depending on feature numbers and
 * works on mWhatBar. A click calls the MDIParent handler for the indexed entry. A right click
 * opens a modal DormerDlg with the presets of that dormer type for the active child view. Index 7
 * has a click action but no preset dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using BeaverDll.Sounds;
using BeaverDll.Common;

namespace Beaver.Whatbars
{
    /// <summary>
    /// Beinhaltet den Inhalt der Whatbar für Dachgauben
    /// </summary>
    internal class DormerWhatbarContent : WhatbarBase
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="parent">Das Objekt vom Typ MDIParent</param>
        /// <param name="bar">Das Objekt vom Typ Bar</param>
        /// <param name="stip">Das Objekt vom Typ SuperTooltip</param>
        public DormerWhatbarContent(MDIParent parent, DevComponents.DotNetBar.Bar bar, DevComponents.DotNetBar.SuperTooltip stip)
            : base(parent, bar, stip)
        {
            // Tooltips are built before images. Both methods only call Add, so each must be run
            // once.
            this.setTooltips();
            this.setImages();
        }


        /// <summary>
        /// Setz die Tooltips
        /// </summary>
        protected override void setTooltips()
        {
            // Positions 0 to 6 are SattelGbe, Walmdachgaube, SpitzGbe, SchleppGbe, TrapezGbe,
            // FlederGbe and RundGbe, and position 7 is Gaube-Anders. setImages and both switch
            // statements use the same numbering.
            try
            {
                // Header and body carry the same localized text. CheckBarVisibility and
                // whatbar_MouseUp look up the same keys, so renaming a key affects all three.
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("SattelGbe"), string.Empty, mStrMan.FindStringByKey("SattelGbe"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Walmdachgaube"), string.Empty, mStrMan.FindStringByKey("Walmdachgaube"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("SpitzGbe"), string.Empty, mStrMan.FindStringByKey("SpitzGbe"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("SchleppGbe"), string.Empty, mStrMan.FindStringByKey("SchleppGbe"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("TrapezGbe"), string.Empty, mStrMan.FindStringByKey("TrapezGbe"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("FlederGbe"), string.Empty, mStrMan.FindStringByKey("FlederGbe"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("RundGbe"), string.Empty, mStrMan.FindStringByKey("RundGbe"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Gaube-Anders"), string.Empty, mStrMan.FindStringByKey("Gaube-Anders"), null, null, DevComponents.DotNetBar.eTooltipColor.Blue, true, false, new System.Drawing.Size(0, 0)));
            }
            catch(Exception err)
            {
                // An exception leaves every later tooltip unadded, so the list can be shorter than
                // the image list.
                Globals.AddError(err);
            }
        }


        /// <summary>
        /// Setzt die Images
        /// </summary>
        protected override void setImages()
        {
            // Resources are loaded from MDIParent's assembly relative to its namespace, one per
            // tooltip position.
            try
            {
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Dormers.SaddleDorm.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Dormers.HipDorm.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Dormers.TriangleDorm.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Dormers.ShedDorm.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Dormers.TrapezoidDorm.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Dormers.BatWingDorm.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Dormers.RoundDorm.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.Dormers.ChangeDorm.ico"));
            }
            catch(Exception err)
            {
                Globals.AddError(err);
            }
        }


        /// <summary>
        /// Aktiviert/deaktiviert die Elemente in Abhängigkeit der 
        /// fehlenden Programmteile
        /// </summary>
        internal override void CheckBarVisibility(SoundControl sc)
        {
            // With 7020 available, every entry stays as it is. Otherwise the two checks below only
            // ever hide entries.
            try
            {
                if (sc.IsSoundAvailable(7020))
                {
                    return;
                }

                string tool = "";

                // Hides FlederGbe and RundGbe when neither 7000 nor 7005 is available.
                if (!sc.IsSoundAvailable(7000) &&
                    !sc.IsSoundAvailable(7005))
                {
                    tool = mStrMan.FindStringByKey("FlederGbe");
                    // Items are taken from mWhatBar here, while the delete toolbar goes through
                    // mParent.whatToolbar.
                    mWhatBar.Items[tool].Visible = mWhatBar.Items[tool].CanCustomize = false;
                    tool = mStrMan.FindStringByKey("RundGbe");
                    mWhatBar.Items[tool].Visible = mWhatBar.Items[tool].CanCustomize = false;
                }

                // Hides the five other types when 7001 is present without 7000, or 7006 is present
                // without 7005. Example: only 7001 available: the first check hides FlederGbe and
                // RundGbe and this one hides the rest, leaving only Gaube-Anders. Example: 7000
                // and 7006 without 7005: only this check fires.
                if ((sc.IsSoundAvailable(7001) &&
                    !sc.IsSoundAvailable(7000)) ||
                    (sc.IsSoundAvailable(7006) &&
                    !sc.IsSoundAvailable(7005)))
                {
                    tool = mStrMan.FindStringByKey("SattelGbe");
                    mWhatBar.Items[tool].Visible = mWhatBar.Items[tool].CanCustomize = false;
                    tool = mStrMan.FindStringByKey("Walmdachgaube");
                    mWhatBar.Items[tool].Visible = mWhatBar.Items[tool].CanCustomize = false;
                    tool = mStrMan.FindStringByKey("SpitzGbe");
                    mWhatBar.Items[tool].Visible = mWhatBar.Items[tool].CanCustomize = false;
                    tool = mStrMan.FindStringByKey("TrapezGbe");
                    mWhatBar.Items[tool].Visible = mWhatBar.Items[tool].CanCustomize = false;
                    tool = mStrMan.FindStringByKey("SchleppGbe");
                    mWhatBar.Items[tool].Visible = mWhatBar.Items[tool].CanCustomize = false;
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }


        /// <summary>
        /// Öffnet bei Rechtsklick den Dialog für die Voreinstellungen 
        /// der gewählten Dachgaube im aktiven ChildView
        /// </summary>
        protected override void whatbar_MouseUp(object sender, MouseEventArgs e)
        {
            // Declared outside the try so that the finally block can dispose it whether ShowDialog
            // returns normally or throws.
            Beaver.Forms.Roof.Dormers.DormerDlg dlg = null;

            try
            {
                // Only a right click with favOnOffMItem unchecked and a non-null sender gets this
                // far.
                if (e.Button == MouseButtons.Right)
                {
                    if (!mParent.favOnOffMItem.Checked &&
                        sender != null)
                    {
                        // The cast throws for a sender that is not a ButtonItem, and the catch
                        // logs it. A disabled button opens no dialog.
                        if (!((ButtonItem)sender).Enabled)
                        {
                            return;
                        }

                        int i = this.beginWhatbarClick(sender);

                        // The dialog title is the type's tooltip text, a space, then the localized
                        // Voreinstellung text. For index 0 that is the SattelGbe text followed by
                        // it.
                        string voreinstellung = mStrMan.FindStringByKey("Voreinstellung");
                        string r = "";
                        Beaver.Commands.Roofs.Dormers.eDormerTypes t = Beaver.Commands.Roofs.Dormers.eDormerTypes.unknow;

                        switch (i)
                        {
                            case 0:
                                r = mStrMan.FindStringByKey("SattelGbe") + " " + voreinstellung;
                                t = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerSaddel;
                                break;
                            case 1:
                                r = mStrMan.FindStringByKey("Walmdachgaube") + " " + voreinstellung;
                                t = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerHip;
                                break;
                            case 2:
                                r = mStrMan.FindStringByKey("SpitzGbe") + " " + voreinstellung;
                                t = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTriangle;
                                break;
                            case 3:
                                r = mStrMan.FindStringByKey("SchleppGbe") + " " + voreinstellung;
                                t = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerShed;
                                break;
                            case 4:
                                r = mStrMan.FindStringByKey("TrapezGbe") + " " + voreinstellung;
                                t = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTrapezoid;
                                break;
                            case 5:
                                r = mStrMan.FindStringByKey("FlederGbe") + " " + voreinstellung;
                                t = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerBat;
                                break;
                            case 6:
                                r = mStrMan.FindStringByKey("RundGbe") + " " + voreinstellung;
                                t = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerArc;
                                break;
                            // The modify entry has no presets, so it returns before any dialog is
                            // created.
                            case 7:
                                return;
                        }

                        // Catches indices outside 0 to 7, which leave t at unknow.
                        if (t == Beaver.Commands.Roofs.Dormers.eDormerTypes.unknow)
                        {
                            return;
                        }

                        // The dialog needs a ChildViewBase. With no active child, or one of
                        // another type, nothing opens.
                        ChildViewBase child = mParent.ActiveChild as ChildViewBase;
                        if (child == null)
                        {
                            return;
                        }
                        dlg = new Beaver.Forms.Roof.Dormers.DormerDlg(mParent, child, t);
                        dlg.Text = r;
                        // The dialog is modal with mParent as owner, so the method waits here
                        // until it closes.
                        dlg.ShowDialog(mParent);
                    }
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
            finally
            {
                // This runs on every path, including the early returns inside the try.
                if (dlg != null)
                {
                    dlg.Dispose();
                }
                dlg = null;
            }
        }


        /// <summary>
        /// wird bei Klick auf das Element ausgeführt
        /// </summary>
        protected override void whatbar_Click(object sender, EventArgs e)
        {
            // Unlike the other overrides, this has no try/catch: an exception from
            // beginWhatbarClick or the MDIParent handler propagates to the caller. Indices outside
            // 0 to 7 do nothing, and each handler receives null sender and arguments.
            int i = this.beginWhatbarClick(sender);
            switch (i)
            {
                case 0:
                    mParent.menuItemDormerSaddel_Click(null, null);
                    break;
                case 1:
                    mParent.menuItemDormerHip_Click(null, null);
                    break;
                case 2:
                    mParent.menuItemDormerTriangle_Click(null, null);
                    break;
                case 3:
                    mParent.menuItemDormerShed_Click(null, null);
                    break;
                case 4:
                    mParent.menuItemDormerTrapez_Click(null, null);
                    break;
                case 5:
                    mParent.menuItemDormerBat_Click(null, null);
                    break;
                case 6:
                    mParent.menuItemDormerArc_Click(null, null);
                    break;
                case 7:
                    mParent.menuItemDormerModify_Click(null, null);
                    break;
            }
        }
    }
}
