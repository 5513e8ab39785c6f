// Stand-in for WW.Cad's handled DXF objects: everything that gets a handle (group code 5) in the
// file. DxfModel.CheckAndSetHandles and DxfWriter give out the numbers.
namespace WW.Cad.Model
{
    public abstract class DxfHandledObject
    {
        public ulong Handle { get; set; }
    }
}
