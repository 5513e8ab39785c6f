/*
 * Read-only wall geometry: middle and outside endpoints, thickness and height; IWallArray gives
 * indexed access.
 */
namespace VelveRix
{
    public interface IWall
    {
        IXYZ P1Middle{ get; }
        IXYZ P2Middle { get; }
        IXYZ P1OutSide { get; }
        IXYZ P2OutSide { get; }
        double thickness { get; }
        double height { get; }        
    }
    public interface IWallArray
    {
        int Count { get; }
        IWall Item(int i);
    }
}
