/*
 * A DxfEntity kind that passes its entity name to the base and adds no members.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;

namespace Beaver.Common.Exports
{
    ///////****************** DXF entity class Point *****************
    class DxfEntity_Point : DxfEntity
    {
        public DxfEntity_Point(string entiyName)
            : base(entiyName)
        {
        }
    }
}
