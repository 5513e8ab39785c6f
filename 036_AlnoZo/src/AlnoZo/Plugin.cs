/*
 * Plugin entry point that loads its string resources and, on Initialize, sets up five import or
 * export coordinators in a fixed order. The last coordinator's result decides whether the plugin
 * loads.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BeaverDll.Common;
using VelveRix.IHrbWall;
using MCppLink;
using MCppRoof;

namespace AlnoZo
{
    public class Plugin : VelveRix.RaltaliaInterface
    {
        public ResourceManager ResMan;

        public Plugin() : base()
        {
            // Resources are read from "AlnoZo.Strings" embedded in this assembly.
            ResMan = new ResourceManager("AlnoZo.Strings", GetType().Assembly);
        }

        internal static bool IsEqual(double a, double b, double dTol)
        {
            // The comparison is strict, so a difference exactly equal to dTol counts as unequal.
            if (Math.Abs(a - b) < dTol)
                return true;
            else
                return false;
        }

        public override bool Initialize()
        {
            try
            {
                // When this sound check returns true, the plugin refuses to load and no
                // coordinator is created.
                if (BeaverDll.Sounds.SoundControl.s_IsSoundAvailable(true, 7020))
                    return false;

                CoordinateIFC cifc = new CoordinateIFC(this);
                cifc.Initialize();
                CoordinateDRABETRO drabetro = new CoordinateDRABETRO(this);
                drabetro.Initialize();
                Collada.CoordinateCollada col = new Collada.CoordinateCollada(this);
                col.Initialize();
                Welvano.CoordinateWelvano cc = new Welvano.CoordinateWelvano(this);
                cc.Initialize();
                CoordinateVi2000 cOri = new CoordinateVi2000(this);
                // Only the last coordinator's Initialize result is returned, and the earlier
                // results are ignored.
                return cOri.Initialize();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

            // Reached only after an exception, which falls back to the base initialization.
            return base.Initialize();
        }
    }
}
