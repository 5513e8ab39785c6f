/*
 * Recolours DotNetBar toolbars. Static helpers copy one bar's colour scheme to another, paint a
 * bar in the shared highlight colour, and restore a bar to the fixed normal gradient. An instance
 * bound to one bar runs a short blink that alternates between its blink colour and highlightColor,
 * so the bar ends highlighted rather than normal, and only resetHighlightToolbar restores the
 * normal look. Every method catches exceptions and passes them to Globals.AddError instead of
 * rethrowing.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using BeaverDll.Common;
using System.Drawing;
using System.Threading;

namespace Beaver
{
    class ToolbarLayout
    {
        Bar tbar;

        /// <summary>
        /// These two opaque gradient colours are what resetHighlightToolbar restores.
        /// </summary>
        static Color normalBackColor1 = Color.FromArgb(255, 227, 239, 255);
        static Color normalBackColor2 = Color.FromArgb(255, 169, 206, 254);
        /// <summary>
        /// Public and static, so changing it affects every later highlight and the off phase of
        /// every blink.
        /// </summary>
        public static Color highlightColor = Color.Orange;
        Color blinkColor = Color.Red;

        public ToolbarLayout(DevComponents.DotNetBar.Bar tbar, Color blinkColor)
        {
            this.blinkColor = blinkColor;
            this.tbar = tbar;
        }

        /// <summary>
        /// Copies the dock-site, bar, customize and menu-side colours from toCopy onto tbar. Other
        /// scheme entries and BackColor keep their values.
        /// </summary>
        public static void copyLayout(Bar tbar, Bar toCopy)
        {
            try
            {
                tbar.ColorScheme.DockSiteBackColor = toCopy.ColorScheme.DockSiteBackColor;
                tbar.ColorScheme.DockSiteBackColor2 = toCopy.ColorScheme.DockSiteBackColor2;

                tbar.ColorScheme.BarBackground2 = toCopy.ColorScheme.BarBackground2;
                tbar.ColorScheme.BarBackground = toCopy.ColorScheme.BarBackground;
                tbar.ColorScheme.CustomizeBackground = toCopy.ColorScheme.CustomizeBackground;
                tbar.ColorScheme.CustomizeBackground2 = toCopy.ColorScheme.CustomizeBackground2;
                tbar.ColorScheme.CustomizeText = toCopy.ColorScheme.CustomizeText;
                tbar.ColorScheme.MenuSide = toCopy.ColorScheme.MenuSide;
                tbar.ColorScheme.MenuSide2 = toCopy.ColorScheme.MenuSide2;
             
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        public static void highlightToolbar(Bar tbar)
        {
            try
            {
                // Both gradient stops get the same colour, which gives a flat fill. BackColor is
                // set too, and Refresh repaints the bar at once.
                tbar.ColorScheme.BarBackground = highlightColor;
                tbar.ColorScheme.BarBackground2 = highlightColor;
                tbar.BackColor = highlightColor;
                tbar.Refresh();

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        public static void resetHighlightToolbar(Bar toolbar)
        {
            try
            {
                toolbar.ColorScheme.BarBackground = normalBackColor1;
                toolbar.ColorScheme.BarBackground2 = normalBackColor2;
                toolbar.BackColor = normalBackColor1;
                toolbar.Refresh();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Performs three red/highlight cycles at 100 ms per phase, about 600 ms in total, and
        /// blocks the calling thread for that time. The colour changes are marshalled through
        /// Invoke, so this is meant to run off the UI thread.
        /// </summary>
        public void toolbarBlink()
        {
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    // Invoke runs each colour change on the bar's UI thread and waits for it to
                    // finish, so the Sleep calls alone set how long each phase lasts.
                    tbar.Invoke(new MethodInvoker(blinkON));
                    Thread.Sleep(100);
                    tbar.Invoke(new MethodInvoker(blinkOFF));
                    Thread.Sleep(100);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        private void blinkON()
        {
            try
            {
                tbar.ColorScheme.BarBackground = blinkColor;
                tbar.ColorScheme.BarBackground2 = blinkColor;
                tbar.BackColor = blinkColor;
                tbar.Refresh();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// The off phase sets highlightColor, not the normal colours, so the bar stays highlighted
        /// after toolbarBlink finishes.
        /// </summary>
        private void blinkOFF()
        {
            try
            {
                tbar.ColorScheme.BarBackground = highlightColor;
                tbar.ColorScheme.BarBackground2 = highlightColor;
                tbar.BackColor = highlightColor;
                tbar.Refresh();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

    }

   
}
