/*
 * A DxfEntity kind that only passes its entity name to the base and adds nothing else.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;

namespace Beaver.Common.Exports
{
    ///////****************** DXF entity class 3DFace *****************
    class DxfEntity_3DFace : DxfEntity
    {
        public DxfEntity_3DFace(string entiyName)
            : base(entiyName)
        {
        }
    }
}
