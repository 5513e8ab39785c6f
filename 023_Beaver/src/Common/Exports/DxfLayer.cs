/*
 * A named DXF layer whose colour starts as black and whose visibility starts as on.
 */
using System;

namespace Beaver.Common.Exports
{
    ///////****************** DXF layer *****************
    public class DxfLayer
    {
        public string mName;
        public System.Drawing.Color mColor = System.Drawing.Color.Black;
        public bool mVisible = true;

        public DxfLayer(string name)
        {
            mName = name;
        }
    }
}
