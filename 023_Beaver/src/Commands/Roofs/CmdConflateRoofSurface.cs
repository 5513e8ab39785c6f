/*
 * Rewrites a roof surface from new polygons and, when two polygons are given, adds a second plate
 * built from the second one. The static ReplaceRoofSurface removes the surface's view objects,
 * prepares placing, optionally creates the extra plate with its own EDGES child, gives the
 * existing surface the first polygon, rebuilds its edges and creates the view objects again. It
 * returns the new plate's id, or -1 when only the existing surface changed.
 */
using MCppLink;
using Beaver.Common;
using System.Drawing;

namespace Beaver.Commands.Roofs
{
    public class CmdConflateRoofSurface
    {
        #region Fields
        #endregion

        #region Constructor
        public CmdConflateRoofSurface()
        {

        }
        #endregion

        #region Methods
        /// <summary>
        /// polys.Item(0) always replaces the polygon of surID; with bEdges the node's EDGES client
        /// must already exist, since it is looked up and refilled.
        /// </summary>
        public static int ReplaceRoofSurface(MDIParent mMdiParent, NCTreeStructW tree, PolygonArrayW polys, int surID, bool bEdges)
        {
            PolygonW poly;
            int newHipID;
            mMdiParent.view.DeleteBoughObjects(surID);

            //hierfür AUXILIARY_LINE festlegen, damit die Struktur danach richtig weiter läuft
            tree.NODE_SelectComponent("AUXILIARY_LINE");
            tree.SetPlacingTyp(true);


            if (polys.Count == 2) //zusätzlich neue Fläche(Kehle),da in der original unten am Grat ein Bogen ist
            {
                poly = polys.Item(1);
                // Every point's Typ is set to -1 before the polygon is used for a plate.
                for (int i = 0; i != poly.Count; i++) poly.Item(i).Typ = -1;
                // The new plate takes the current node's name and machine number and is created
                // after a parent node is made current.
                string s = tree.NODE_GetName();
                int i1 = tree.NODE_GetMachineNumber();
                tree.NODE_ParentSetCurrent(-1, 1, -1);
                newHipID = tree.PLATE_Create(s, poly, i1, 0, null);
                // The last client, the plate just created, becomes the current parent for coloring
                // and for the EDGES child.
                tree.NODE_ClientSetCurrentAsParent(tree.NODE_ClientGetCnt() - 1);
                TreeCNC.SetComponentColor(tree, -1, Color.Black, 0);

                if (bEdges)
                {
                    tree.NODE_CreateLogicalClient("EDGES");
                    tree.NODE_ClientSetCurrentAsParent(0);
                    tree.NODE_SetMachineNumber(80123);
                    for (int i = 0; i != poly.Count; i++)
                    {
                        // Each edge runs from point i to point i+1 at z = 0; the placed component
                        // is then made current by client index i to set its number and color.
                        tree.NODE_PlaceComponent(string.Empty, new XYZW(poly.Item(i).X, poly.Item(i).Y, 0), new XYZW(poly.Item(i + 1).X, poly.Item(i + 1).Y, 0), 0, 0, 0);
                        tree.NODE_ClientSetCurrent(i);
                        tree.NODE_SetMachineNumber(80300);
                        TreeCNC.SetComponentColor(tree, -1, Color.Blue, 0);
                    }
                }
            }
            else
                newHipID = -1;


            poly = polys.Item(0);
            for (int i = 0; i != poly.Count; i++) poly.Item(i).Typ = -1;
            tree.NODE_SetCurrent(surID);
            tree.PLATE_SetPolygon(-1, poly);

            if (bEdges)
            {
                // BOUGH_Delete is applied to the existing EDGES client before the first polygon's
                // edges are placed under it.
                int cid = tree.NODE_ClientFind("EDGES");
                tree.BOUGH_Delete(cid, false, false);
                tree.NODE_SetCurrent(cid);
                for (int i = 0; i != poly.Count; i++)
                {
                    tree.NODE_PlaceComponent(string.Empty, new XYZW(poly.Item(i).X, poly.Item(i).Y, 0), new XYZW(poly.Item(i + 1).X, poly.Item(i + 1).Y, 0), 0, 0, 0);
                    tree.NODE_ClientSetCurrent(i);
                    tree.NODE_SetMachineNumber(80300);
                    TreeCNC.SetComponentColor(tree, -1, Color.Blue, 0);
                }
            }


            // View objects are created again for the surface and, if one was made, for the new
            // plate.
            mMdiParent.view.CreateBoughObjects87(surID);
            if (newHipID != -1)
                mMdiParent.view.CreateBoughObjects87(newHipID);

            return newHipID;
        }
        #endregion
    }
}
