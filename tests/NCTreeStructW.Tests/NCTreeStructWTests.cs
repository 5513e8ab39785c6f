/*
 * Tests of the project tree wrapper. Each test builds its own small tree with Project: a root, a
 * storey, a wall plate under the storey and a machine unit under the wall. One test saves the tree
 * to XML and loads it back, checking that node data and the ID counter survive. Another walks the
 * client cursor and searches parents by machine number, one deletes boughs, and the last inserts a
 * second identical tree as a buffer after moving its IDs.
 */
using System;
using System.IO;
using MCppLink;
using Xunit;

namespace MCppLink.Tests
{
    public class NCTreeStructWTests
    {
        // root - storey (80004, moved up 250) - wall (40003, plate) - unit (100)
        static NCTreeStructW Project(out int storey, out int wall, out int unit)
        {
            var tree = new NCTreeStructW(true);
            // Root 0 must be current so that the logical client is created directly under the
            // root.
            tree.NODE_SetAsCurrent(0);
            storey = tree.NODE_CreateLogicalClient("Storey 1");
            // The storey becomes current so that its machine number and movement apply to it and
            // the wall plate is created beneath it.
            tree.NODE_SetAsCurrent(storey);
            tree.NODE_SetMachineNumber(80004);
            tree.NODE_MovementAdd(1, "0", "0", "250");
            var poly = new PolygonW();
            poly.Add(new PolyPointW(0, 0, 0));
            poly.Add(new PolyPointW(500, 0, 0));
            poly.Add(new PolyPointW(500, 240, 0));
            // The last three matrix values (100, 0, 0) are the wall's own translation. Its first
            // row (0, 1, 0) is read back later through Get11 to Get13.
            wall = tree.PLATE_Create("Wall 1", poly, 40003, 24.0, new Matrix43W(0, 1, 0, -1, 0, 0, 0, 0, 1, 100, 0, 0));
            // These calls act on the wall, as the loaded tree shows, so the new plate is current
            // after PLATE_Create.
            tree.NODE_AttribSet("Material", "C24", false);
            tree.NODE_ParameterSet("L", 500.0);
            tree.NODE_SetWallLayerNumber(2);
            tree.CNC_SelectMachineUnit("CNC_Bohrung");
            tree.CNC_UnitSetParameter("D", 12.0);
            unit = tree.CNC_PlaceMachineUnit(new XYZW(10, 20, 0));
            // This overload addresses the unit by ID instead of through the current node.
            tree.NODE_SetMachineNumber(unit, 100);
            return tree;
        }

        [Fact]
        public void SavedTreeLoadsBackTheSameAndKeepsNewIdsUnique()
        {
            int storey, wall, unit;
            var tree = Project(out storey, out wall, out unit);
            // A fresh GUID name keeps parallel runs apart, and finally removes the file even when
            // an assert fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                Assert.True(tree.SaveAsXML(file, true));
                var loaded = new NCTreeStructW(false);
                Assert.True(loaded.LoadFromXML(file));

                // The ID counter is restored on load, so IDs handed out afterwards cannot clash
                // with loaded ones.
                Assert.Equal(tree.GetLastID(), loaded.GetLastID());
                Assert.True(loaded.NODE_SetAsCurrent(wall));
                Assert.Equal("Wall 1", loaded.NODE_GetName());
                Assert.Equal(40003, loaded.NODE_GetMachineNumber());
                Assert.Equal(2, loaded.NODE_GetWallLayerNumber());
                Assert.Equal(storey, loaded.NODE_GetParentID());
                Assert.Equal("C24", loaded.NODE_AttribGet("Material").cVal);
                Assert.Equal(500.0, loaded.NODE_ParameterGet("L").dVal);
                Assert.Equal(3, loaded.PLATE_GetPolygon(wall).Count);
                // With -1 the thickness is read from the current node, which is the wall made
                // current above.
                Assert.Equal(24.0, loaded.PLATE_GetThickness(-1));
                // the wall's placement in the world takes the storey's movement
                Matrix43W m = loaded.NODE_GetMatrix(wall);
                // Storey movement (0, 0, 250) plus the wall's own translation (100, 0, 0) gives
                // the world translation 100, 0, 250. The rotation row stays 0, 1, 0.
                Assert.Equal(new[] { 0.0, 1, 0, 100, 0, 250 }, new[] { m.Get11(), m.Get12(), m.Get13(), m.Get41(), m.Get42(), m.Get43() });
                Assert.Equal(12.0, loaded.NODE_ParameterGet(unit, "D").dVal);
                Assert.Equal(100, loaded.NODE_GetMachineNumber(unit));

                int newID = loaded.NODE_CreateLogicalClient("Storey 2");
                // A new node must get an ID above every loaded node, including the unit, which was
                // created last.
                Assert.True(newID > unit && newID >= tree.GetLastID());
                // CreateNewID hands out yet another ID and does not repeat the one just used.
                Assert.NotEqual(newID, loaded.CreateNewID());
                // A failed load returns false and leaves the loaded tree usable, as the next line
                // checks.
                Assert.False(loaded.LoadFromXML(file + ".missing"));
                Assert.True(loaded.NODE_SetAsCurrent(newID));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CursorWalksClientsAndFindsParentsByMachineNumber()
        {
            int storey, wall, unit;
            var tree = Project(out storey, out wall, out unit);
            // The test expects this second wall to become the storey's second client, next to the
            // first wall.
            int wall2 = tree.NODE_PlaceComponent("Wall 2", new XYZW(0, 0, 0), new XYZW(0, 300, 0), 0, 10, 20);

            // a client set as current becomes the parent whose clients are walked
            Assert.True(tree.NODE_SetAsCurrent(0));
            // The root has one client, the storey.
            Assert.Equal(1, tree.NODE_ClientGetCnt());
            // The storey is now both current and the parent being walked, so the count becomes its
            // two walls.
            Assert.Equal(storey, tree.NODE_ClientSetAsCurrent(0));
            Assert.Equal(2, tree.NODE_ClientGetCnt());
            // NODE_ClientSetCurrent moves only the current node
            Assert.Equal(wall2, tree.NODE_ClientSetCurrent(1));
            Assert.Equal(wall2, tree.NODE_GetCurrentID());
            Assert.Equal(wall, tree.NODE_ClientGetID(0));
            Assert.Equal(wall, tree.NODE_ClientSetCurrent(0));
            // The wall becomes the parent, and its only client is the unit.
            Assert.Equal(wall, tree.NODE_ClientSetCurrentAsParent());
            Assert.Equal(unit, tree.NODE_ClientGetID(0));
            // Each call climbs one level and returns the new parent: storey, then root 0, then -1
            // above the root.
            Assert.Equal(storey, tree.NODE_ClientParentAsCurrent());
            Assert.Equal(2, tree.NODE_ClientGetCnt());
            Assert.Equal(0, tree.NODE_ClientParentAsCurrent());
            Assert.Equal(-1, tree.NODE_ClientParentAsCurrent());

            // the search starts above the node and makes the parent found current
            Assert.Equal(storey, tree.NODE_FindParent(unit, 80004));
            Assert.Equal(storey, tree.NODE_GetCurrentID());
            // The range 40000 to 40009 includes the wall's 40003, so the wall is found before the
            // storey.
            Assert.Equal(wall, tree.NODE_FindParent(unit, 40000, 40009));
            // From the wall upward only the storey (80004) and the root remain, so nothing matches
            // and current stays at the wall found before.
            Assert.Equal(-1, tree.NODE_FindParent(wall, 40000, 40009));
            Assert.Equal(wall, tree.NODE_GetCurrentID());
            Assert.False(tree.NODE_SetAsCurrent(9999));
        }

        [Fact]
        public void DeletingABoughRemovesItsClients()
        {
            int storey, wall, unit;
            var tree = Project(out storey, out wall, out unit);
            // The four IDs are root, storey, wall and unit.
            Assert.Equal(4, tree.BOUGH_GetTreeIDs(0).GetCount());
            // With both flags false the storey itself stays and only its clients are removed.
            Assert.True(tree.BOUGH_Delete(storey, false, false));
            Assert.False(tree.NODE_SetAsCurrent(unit));
            Assert.True(tree.NODE_SetAsCurrent(storey));
            Assert.Equal(0, tree.NODE_ClientGetCnt());
            // The default overload removes the storey too, so only the root remains.
            Assert.True(tree.BOUGH_Delete(storey));
            Assert.False(tree.NODE_SetAsCurrent(storey));
            Assert.Equal(1, tree.BOUGH_GetTreeIDs(0).GetCount());
        }

        [Fact]
        public void BufferInsertedWithMovedIdsKeepsThemUniqueInTheProject()
        {
            int storey, wall, unit;
            var project = Project(out storey, out wall, out unit);
            int storey2, wall2, unit2;
            // Built the same way, the buffer carries the same IDs as the project.
            var buffer = Project(out storey2, out wall2, out unit2);
            // The buffer's IDs are moved relative to the project's last ID so that, after
            // insertion, no ID occurs twice, as the loop below checks.
            buffer.MoveIDs(storey2, project.GetLastID());
            int inserted = project.BOUGH_InsertNode(0, true, buffer, project.GetLastID());
            Assert.NotEqual(storey, inserted);
            var ids = project.BOUGH_GetTreeIDArray(0, int.MinValue, int.MaxValue);
            // Four original nodes plus the inserted storey, wall and unit give 7. The buffer's
            // root is not inserted.
            Assert.Equal(7, ids.Count);
            for (int i = 0; i < ids.Count; i++)
                Assert.Single(ids.mArray.FindAll(x => x == ids.ItemVal(i)));
            Assert.Equal(wall, project.NODE_FindParent(unit, 40003));
            // The unit is found inside the inserted bough by machine number 100 to 100, then its
            // wall (40003), whose parent must be the inserted storey.
            Assert.Equal(inserted, project.NODE_GetParentID(project.NODE_FindParent(project.BOUGH_GetTreeIDArray(inserted, 100, 100).ItemVal(0), 40003)));
        }
    }
}
