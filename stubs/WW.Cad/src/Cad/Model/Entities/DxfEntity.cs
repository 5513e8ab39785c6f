// Stand-in for WW.Cad's DxfEntity: the base of all entities, with the common properties (layer,
// line type, colour) and the hooks through which DxfWriter writes an entity and finds its extents.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public abstract class DxfEntity : DxfHandledObject
    {
        public DxfLayer Layer { get; set; }
        public DxfLineType LineType { get; set; }
        public EntityColor Color { get; set; }

        /// <summary>
        /// The entity's name in the file (group code 0).
        /// </summary>
        internal abstract string EntityType { get; }

        /// <summary>
        /// Writes the groups after the common ones (type, handle, layer, line type, colour).
        /// </summary>
        internal abstract void WriteGroups(DxfWriter w);

        /// <summary>
        /// Points whose box is the entity's extent.
        /// </summary>
        internal abstract void CollectPoints(List<Point3D> points);

        /// <summary>
        /// Entities that follow this one in the file, up to a SEQEND (vertices, attributes).
        /// </summary>
        internal virtual void WriteFollowers(DxfWriter w)
        {
        }
    }
}
