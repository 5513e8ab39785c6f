using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using SharpDX;
using BeaverDll.Common;
using SharpDX.Direct3D9;

namespace BeaverDll.View2D
{
    public class D2DHatching
    {
        public System.Drawing.Brush mGdiBrush;

        public D2DHatching()
        {

        }

        static public D2DHatchingCollection InitHatchStyles()
        {
            try
            {
                D2DHatchingCollection aHatchings = new D2DHatchingCollection();
                D2DHatching aHatching = null;

                // The bound includes HatchStyle.SolidDiamond, the highest style, so the list index of
                // each entry equals the integer value of its HatchStyle and a caller can look a brush
                // up by casting the style to int.
                for (int i = 0; i < (int)HatchStyle.SolidDiamond + 1; i++)
                {
                    aHatching = new D2DHatching();
                    aHatching.mGdiBrush = new System.Drawing.Drawing2D.HatchBrush((HatchStyle)i, System.Drawing.Color.Black, System.Drawing.Color.White);
                    aHatchings.Add(aHatching);
                }
                return aHatchings;
            }
            catch (Exception exc)
            {
                // On failure the error is logged and null is returned, never a partial list, so
                // callers must check for null.
                Globals.AddError(exc);
            }
            return null;
        }
    }

    public class D2DHatchingCollection : System.Collections.CollectionBase
    {
        public int Add(D2DHatching obj)
        {
            // Null entries are not stored and give -1 instead of an index.
            if (obj != null)
                return (List.Add(obj));
            return -1;
        }

        public D2DHatching this[int i]
        {
            get
            {
                return ((D2DHatching)List[i]);
            }

            set
            {
                List[i] = value;
            }
        }
    }
}
