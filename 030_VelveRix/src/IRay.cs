/*
 * A ray given by a settable origin and direction, both IXYZ.
 */
namespace VelveRix
{
    public interface IRay
    {
        IXYZ Org { get; set; }
        IXYZ Dir { get; set; }
    }
}
