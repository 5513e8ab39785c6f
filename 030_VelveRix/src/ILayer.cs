/*
 * Exposes a layer's number as a read-only int.
 */
namespace VelveRix
{
    public interface ILayer
    {
        int LayerNumber { get; }
    }
}
