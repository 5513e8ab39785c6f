/*
 * Describes one building section and an indexed array of sections. Objects are built in a
 * new-then-create pattern tied by type: NewRoofStyle returns the IRoof.IStyle that CreateRoofStyle
 * takes, NewChimney the IChimney for CreateChimney, and NewIXYZCollection the points for
 * CreateDummySurfaceForHRB.
 */
using System.Collections.Generic;
using BeaverDll.Common;
using BeaverDll.View3D;
using MCppLink;

namespace VelveRix
{
    public interface IBulidSection
    {
        int Id { get; }
        IWallArray GetWalls();
        /// <summary>
        /// This overload takes 2D endpoints; the next one adds a z value for each end.
        /// </summary>
        IWall CreateWall(double x1, double y1, double x2, double y2, double thicknes, double height);
        IWall CreateWall(double x1, double y1, double z1, double x2, double y2, double z2, double thicknes, double height);
        bool CreateBasePlate(string name, double thick, double relativHeight, List<VecXYZ> pts, List<List<VecXYZ>> holes);
        IRoof.IStyle NewRoofStyle();
        int GetStyleCount { get; }
        IRoof.IStyle GetStyle(int iStyle);
        bool Rebuild();
        bool DeleteBoughFromTree(int treeID);
        bool CreateRoofStyle(IRoof.IStyle style);
        IChimney NewChimney();
        bool CreateChimney(IChimney param);
        IXYZCollection NewIXYZCollection();
        void CreateDummySurfaceForHRB(IXYZCollection points, string dummyName, int parentID);
        int CreateLogicalDummyNode();
    }
    public interface IBulidSectionArray
    {
        int Count { get; }
        IBulidSection Item(int i);
    }
}
