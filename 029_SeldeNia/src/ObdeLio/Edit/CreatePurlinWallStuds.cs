/*
 * Holds default settings for studs and optional straps as public fields of a serializable class,
 * with no logic of its own.
 */
using System;
using SeldeNia.ObdeLio;
using Winforms = System.Windows.Forms;
using Bitmap = System.Drawing.Bitmap;

namespace SeldeNia.ObdeLio.Edit
{
    /// <summary>
    /// Serialization works on these fields, so renaming or retyping them can break reading
    /// instances serialized earlier.
    /// </summary>
    [Serializable]
    public class CreatePurlinWallStuds
    {
        public double studWidth = 6;
        public double strapWidth = 6;
        public double overhang = 50;
        public bool createStraps = true;
        public bool strapsComplete = false;
        public int cntStuds = 2;
        public string studMatName = "NH II";
        public string strapMatName = "NH II";
        public string studName = "Stütze";
        public string strapName = "Lasche";
    }
}
