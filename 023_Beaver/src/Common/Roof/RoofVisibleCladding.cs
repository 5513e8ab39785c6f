using System;
using BeaverRes;
using BeaverDll.Common;

namespace Beaver.Common.Roof
{
    /// <summary>
    /// Sichtschalung im Dachüberstand (Maschinennummer 10204, "Sichtschalungsbrett Vordach"): the
    /// visible boards under the eaves overhang of every roof surface. They take the thickness
    /// (ThVis) and board width (WClad) of the roof layer; a layer whose visible boards are not to
    /// be created keeps its thickness at zero or below, and the surface gets none.
    /// </summary>
    public class RoofVisibleCladding
    {
        MCppLink.NCTreeStructW mRoofTree;
        ProjectData mPrj;
        MCppLink.SolidObjMaterialW mMaterial;
        string mName;

        internal RoofVisibleCladding(ProjectData project, MCppLink.NCTreeStructW roofTree)
        {
            mRoofTree = roofTree;
            mPrj = project;
            mMaterial = mPrj.MDI.comData.mStandardMaterials.StandardMaterialCreateFrom(mPrj.MatDefs.GetMatStringByMachine(10204), "Standard");
            mName = mPrj.StrMan.FindStringByKey("roofClad");
        }

        /// <summary>
        /// Every roof surface (80461) of the current build section gets its visible boards anew. A
        /// surface that fails does not stop the others.
        /// </summary>
        public bool CoordinateCladdingCreating()
        {
            try
            {
                MCppLink.longCollectionW iDs = mRoofTree.BOUGH_GetTreeIDs(mPrj.CurrentBuildSectionID, 80461, 80461);
                if (iDs == null || iDs.GetCount() < 1)
                {
                    return false;
                }
                for (int j = 0; j < iDs.GetCount(); j++)
                {
                    CreateCladdingAtSurface(iDs.GetItem(j));
                }
                return true;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }

        private bool CreateCladdingAtSurface(int surfaceID)
        {
            try
            {
                // Boards of an earlier run are removed first, so a rerun does not stack them.
                MCppLink.longArrayW oldIDs = mRoofTree.BOUGH_GetTreeIDArray(surfaceID, 10204, 10204);
                for (int i = 0; oldIDs != null && i < oldIDs.Count; i++)
                {
                    mPrj.MDI.view.DeleteBoughObjects(oldIDs.ItemVal(i));
                    mRoofTree.BOUGH_Delete(oldIDs.ItemVal(i));
                }

                // Pitch and layer come from the batten board (80004) and its batten node (80136),
                // as for the battens.
                int boardID = TreeCNC.FindParent(mRoofTree, surfaceID, 80004);
                if (boardID < 1 || !mRoofTree.NODE_SetAsCurrent(boardID))
                {
                    return false;
                }
                double pitch = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofCreaseW.SPitch()) * Math.PI / 180.0;

                MCppLink.longCollectionW battIDs = mRoofTree.BOUGH_GetTreeIDs(boardID, 80136, 80136);
                if (battIDs == null || battIDs.GetCount() < 1 || !mRoofTree.NODE_SetAsCurrent(battIDs.GetItem(0)))
                {
                    return false;
                }
                double thick = TreeCNC.GetAttibuteDouble(mRoofTree, "ThVis");
                double width = TreeCNC.GetAttibuteDouble(mRoofTree, "WClad");
                if (thick < 0.01 || width < 0.01)
                {
                    return false;
                }
                // The surface lies on the top of the battens; the batten board, on which the
                // visible boards lie from below, is batten width plus roof distance lower.
                double depth = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SBattenWidth())
                             + TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SRoofDistance());

                if (!mRoofTree.NODE_SetAsCurrent(surfaceID))
                {
                    return false;
                }
                MCppLink.PolygonW sur = mRoofTree.PLATE_GetPolygon(-1);
                if (sur == null || sur.Count < 3)
                {
                    return false;
                }
                MCppLink.PolyPointW min = new MCppLink.PolyPointW();
                MCppLink.PolyPointW max = new MCppLink.PolyPointW();
                sur.GetBox(min, max);

                // The overhang runs from the eaves (the lowest y of the surface) to the outer face
                // of the wall, which the battens place at y 0 on the batten top; at the batten
                // board it lies depth·tan(pitch) further down the slope.
                double yEnd = -depth * Math.Tan(pitch);
                double overhang = yEnd - min.Y;
                if (overhang < 0.1)
                {
                    return false;
                }

                // The boards are laid from the eaves up, one board width apart; the last board
                // takes what is left. Example: overhang 50 and width 12 give four boards and one
                // of 2.
                int count = (int)(overhang / width);
                double restWidth = overhang - count * width;
                MCppLink.EqRayArrayW lines = new MCppLink.EqRayArrayW();
                MCppLink.EqRayArrayW restLines = new MCppLink.EqRayArrayW();
                for (int i = 0; i < count; i++)
                {
                    lines.Add(new MCppLink.EqRayW(min.X, min.Y + (i + 0.5) * width, 0, max.X - min.X, 0, 0));
                }
                if (restWidth >= 0.1)
                {
                    restLines.Add(new MCppLink.EqRayW(min.X, yEnd - restWidth * 0.5, 0, max.X - min.X, 0, 0));
                }

                double z = -depth - thick * 0.5;
                PlaceBoards(surfaceID, MCppLink.PolygonW.ClippLines(lines, sur, new MCppLink.PolygonArrayW(), 1), width, thick, z);
                PlaceBoards(surfaceID, MCppLink.PolygonW.ClippLines(restLines, sur, new MCppLink.PolygonArrayW(), 1), restWidth, thick, z);
                return true;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }

        private void PlaceBoards(int surfaceID, MCppLink.EqRayArrayW lines, double width, double thick, double z)
        {
            if (lines == null)
            {
                return;
            }
            mRoofTree.SetPlacingTyp(true);
            for (int i = 0; i < lines.Count; i++)
            {
                MCppLink.EqRayW ray = lines.Item(i);
                if (!mRoofTree.NODE_SetAsCurrent(surfaceID) || !mRoofTree.NODE_SelectComponent("BEAM"))
                {
                    return;
                }
                int id = mRoofTree.NODE_PlaceComponent(mName, new MCppLink.XYZW(ray.OrgX, ray.OrgY, z),
                                                       new MCppLink.XYZW(ray.OrgX + ray.DirX, ray.OrgY + ray.DirY, z), 0, width, thick);
                if (mRoofTree.NODE_SetAsCurrent(id))
                {
                    mRoofTree.NODE_SetMachineNumber(10204);
                    if (mMaterial != null)
                    {
                        mRoofTree.NODE_SetMaterial(mMaterial);
                    }
                }
            }
        }
    }
}
