// Stand-in for WW.Cad's DxfEntityCollection: the entities of the model space or of a block.
using System.Collections.Generic;
using WW.Cad.Model.Entities;

namespace WW.Cad.Model
{
    public class DxfEntityCollection : List<DxfEntity>
    {
    }
}
