/*
 * Declares only contracts: two handler delegate shapes, plus door and door-collection interfaces
 * that implementers must back with their own storage and logic.
 */
using VelveRix.IHrbWall;

namespace VelveRix {
    /// <summary>
    /// Both parameter and result are int lists; what the returned ids mean is left to each handler.
    /// </summary>
    public delegate System.Collections.Generic.List<int> IDeleteApertureHandler(System.Collections.Generic.List<int> ids);
    public delegate bool IEditStairHandler(int stairID);

    namespace IHrbWall {

        public interface IDoor {

            double DoorWidth { get; set; }
            double DoorHeight { get; set; }
            double Parapet { get; set; }
            double PositionInWall { get; set; }

            void AddEnlargement(double left, double right, double bottom, double top);
            void ClearEnlargements();
        }

        public interface IDoorCollection {

            int AddDoor(IDoor door);

            IDoor GetItem(int i);
            int GetCount();
        }
    }
}
