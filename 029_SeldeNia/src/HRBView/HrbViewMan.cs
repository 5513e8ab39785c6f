/*
 * Forwards box refresh, lookup, placement and deletion requests to the plugin's Raltalia object,
 * but only when both the plugin and that object exist. Each method catches any exception and
 * records it with Globals.AddError instead of throwing. The bool methods then return false, so a
 * missing plugin, a missing Raltalia, a failed call and a plain negative answer all look the same
 * to the caller.
 */
using System;
using VelveRix;
using BeaverDll.Common;
using BeaverDll;
using MCppLink;
using System.Windows.Forms;

namespace SeldeNia.HRBView
{
    /// <summary>
    /// Thin wrapper over the plugin's Raltalia box calls, so callers need not check for a missing
    /// plugin or view.
    /// </summary>
    public class HrbViewMan
    {
        /// <summary>
        /// Stays null when the constructor gets null; every method then skips the call, and the
        /// bool ones return false.
        /// </summary>
        private SeldeNia.Plugin mPlug = null;

        public HrbViewMan(Plugin ParentPlug)
        {
            if (ParentPlug != null)
                mPlug = ParentPlug;
        }

        public void RefreshRaltaliaBoxElements()
        {
            try
            {
                if (mPlug != null && mPlug.Raltalia != null)
                {
                    mPlug.Raltalia.RefreshBoxesFromPlugin();
                }
            }
            catch (Exception rr)
            {
                Globals.AddError(rr);
            }
        }

        public bool FindRaltaliaBoxElement(int compoID)
        {
            try
            {
                if (mPlug != null && mPlug.Raltalia != null)
                {
                    return mPlug.Raltalia.FindBoxElement(compoID);
                }
                return false;
            }
            catch (Exception rr)
            {
                Globals.AddError(rr);
                // This false comes from an error, yet a caller can't tell it apart from "element
                // not found".
                return false;
            }
        }
        public bool SetRaltaLiaBoxElement(eBoxTypes typ, VecXYZ InterPoint, int compoID)
        {
            try
            {
                if (mPlug != null && mPlug.Raltalia != null)
                {
                    // Returns Raltalia's own answer unchanged; typ, InterPoint and compoID are
                    // passed through as given.
                    return mPlug.Raltalia.SetBoxElement(typ, InterPoint, compoID);
                }
                return false;
            }
            catch (Exception rr)
            {
                Globals.AddError(rr);
                return false;
            }
        }
        public bool DeleteRaltaLiaBoxElement(int compoID)
        {
            try
            {
                if (mPlug != null && mPlug.Raltalia != null)
                {
                    return mPlug.Raltalia.DeleteBoxElement(compoID);
                }
                return false;
            }
            catch (Exception rr)
            {
                Globals.AddError(rr);
                return false;
            }
        }
    }
}
