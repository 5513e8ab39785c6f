/*
 * Four read-only IInfoData blocks: general, building owner, architect and stress analysts.
 */
namespace VelveRix
{
    public interface IProjectData
    {
        IInfoData InfoGenrell
        {
            get;
        }
        IInfoData InfoBuildingOwner
        {
            get;
        }
        IInfoData InfoArchitect
        {
            get;
        }
        IInfoData InfoStressAnalysts
        {
            get;
        }
    }
}
