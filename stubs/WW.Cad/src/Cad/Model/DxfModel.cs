// Stand-in for WW.Cad's DxfModel: the drawing in memory — header, layer and line type tables,
// blocks, image definitions and the model space entities. DxfWriter writes it, DxfReader fills it.
using System.Collections.Generic;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;

namespace WW.Cad.Model
{
    public class DxfModel
    {
        public DxfHeader Header { get; private set; }
        public List<DxfLayer> Layers { get; private set; }
        public List<DxfLineType> LineTypes { get; private set; }
        public List<DxfBlock> Blocks { get; private set; }
        public List<DxfImageDef> Images { get; private set; }
        public DxfEntityCollection Entities { get; private set; }
        public DxfLayout ModelLayout { get; private set; }

        public DxfModel()
            : this(DxfVersion.Dxf15)
        {
        }

        public DxfModel(DxfVersion version)
        {
            Header = new DxfHeader();
            Header.AcadVersion = version;
            Layers = new List<DxfLayer>();
            LineTypes = new List<DxfLineType>();
            Blocks = new List<DxfBlock>();
            Images = new List<DxfImageDef>();
            Entities = new DxfEntityCollection();
            ModelLayout = new DxfLayout(this);
        }

        /// <summary>
        /// Gives every table entry, block, image definition and entity that has none a handle of
        /// its own, above the highest one in use.
        /// </summary>
        public void CheckAndSetHandles()
        {
            List<DxfHandledObject> all = new List<DxfHandledObject>();
            all.AddRange(LineTypes);
            all.AddRange(Layers);
            foreach (DxfBlock block in Blocks)
            {
                all.Add(block);
                all.AddRange(block.Entities);
            }
            all.AddRange(Images);
            all.AddRange(Entities);
            ulong next = 0x20;
            foreach (DxfHandledObject obj in all)
            {
                if (obj != null && obj.Handle >= next)
                    next = obj.Handle + 1;
            }
            foreach (DxfHandledObject obj in all)
            {
                if (obj != null && obj.Handle == 0)
                    obj.Handle = next++;
            }
        }

        internal DxfLayer GetOrAddLayer(string name)
        {
            if (string.IsNullOrEmpty(name))
                name = "0";
            foreach (DxfLayer layer in Layers)
            {
                if (string.Equals(layer.Name, name, System.StringComparison.OrdinalIgnoreCase))
                    return layer;
            }
            DxfLayer added = new DxfLayer(name);
            Layers.Add(added);
            return added;
        }

        internal DxfLineType FindLineType(string name)
        {
            foreach (DxfLineType lineType in LineTypes)
            {
                if (string.Equals(lineType.Name, name, System.StringComparison.OrdinalIgnoreCase))
                    return lineType;
            }
            return null;
        }

        internal DxfBlock FindBlock(string name)
        {
            foreach (DxfBlock block in Blocks)
            {
                if (string.Equals(block.Name, name, System.StringComparison.OrdinalIgnoreCase))
                    return block;
            }
            return null;
        }
    }
}
