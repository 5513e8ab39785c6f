/*
 * A window contract with size, parapet and position properties, plus methods to add or clear
 * enlargements.
 */
namespace VelveRix.IHrbWall {
    public interface IWindow {

        double WindowWidt { get; set; }
        double WindowHeight { get; set; }
        double Parapet { get; set; }
        double PositionInWall { get; set; }

        void AddEnlargement(double left, double right, double bottom, double top);
        void ClearEnlargements();
    }
}
