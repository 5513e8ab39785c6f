/*
 * A building's Id and storeys; CreateNewStorey takes name, level, base-plate flag and ffb, which
 * defaults to 0.
 */
namespace VelveRix
{
    public interface IBuilding
    {
        int Id { get; }
        IStoreyArray GetStoreys();
        bool CreateNewStorey(string storeyName, double niveau, bool withBasePlate, double ffb = 0);
        void RefreshStoreyCollection();
    }
}
