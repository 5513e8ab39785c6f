namespace SeldeNia.HrbCommands.Edit
{
    using System;

    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll.View3D.XModel;

    using SeldeNia.CommonHRB;

    using VelveRix;

    using MCppLink;

    internal class CmdCutTo_T : CmdCutToCorner
    {
        #region Constructors

        internal CmdCutTo_T(Plugin parent, string cmdText) : base(parent, cmdText)
        {
            string clickExtra = this.mPlugInHRB.GetStringFromResMan("ClickExt");
            this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelPlugWall") + clickExtra;
            this.mStepText2 = this.mPlugInHRB.GetStringFromResMan("SelDestWall") + clickExtra;
        }

        internal CmdCutTo_T(Plugin parent, bool isClickCmd) : base(parent, isClickCmd)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Proc for Useing "T" instead of "L"
        /// </summary>
        /// <param name="wID1">current wall id for trimming</param>
        /// <param name="wID2">the other wall where wID1 should cutend to</param>
        /// <param name="tree">the project tree</param>
        /// <param name="pickPt1">picked point on the wall to trim</param>
        /// <param name="pickPt2">picked point on the destination wall</param>
        /// <param name="withUndo">whether undo structures are created</param>
        internal override void CoordinateWallTrimming(int wID1, int wID2, NCTreeStructW tree, VecXYZ pickPt1, VecXYZ pickPt2, bool withUndo)
        {
            try
            {
                // Gets all walls from project (current and anchor)
                FormularCut fcWall1 = new FormularCut(tree, wID1, ePageTypes.fromTimber);
                FormularCut fcWall2 = new FormularCut(tree, wID2, ePageTypes.fromTimber);

                EqRay wallAxis1 = fcWall1.GetAxis();

                // PickPt1 is used to decide which end of the cutted wall should move.
                // If picked point is closer to the start point of the middle axis of the wall, the start point of the
                // selected wall should's start point should be moved.
                // If picked point is closer to the end point of the middle axis of the wall, the end point of the
                // selected wall should's end point should be moved.
                VecXYZ End_From_Timber1 = wallAxis1.NewP2;

                // Gets two axis for the wall. wall2 for a passing variant of interest points and wall2offsetRay as
                // a new axis that is the old wall axis moved parallel by the wall thickness.
                EqRay wall2Axis = fcWall2.GetAxis();
                // The offset line lies one wall thickness (sizeY) to the side of the axis of wall
                // 2. Its two planes give both candidate end points on wall 1.
                EqRay wall2offsetRay = EqRay.MoveParallelXY(wall2Axis.Org, wall2Axis.Dir, -fcWall2.sizeY);

                EqPlane wallPlane1 = new EqPlane(
                    wall2Axis.Org, wall2Axis.NewP2, new VecXYZ(wall2Axis.Org.X, wall2Axis.Org.Y, wall2Axis.Org.Z + 100));
                EqPlane wallPlane2 = new EqPlane(
                    wall2offsetRay.Org, wall2offsetRay.NewP2,
                    new VecXYZ(wall2offsetRay.Org.X, wall2offsetRay.Org.Y, wall2offsetRay.Org.Z + 100));

                // Gets the intersection point of the middle axis of the walls and a perpenticular plane on the wall
                // axis.
                VecXYZ intersection1 = wallAxis1.InterSection(wallPlane1);
                if (intersection1 == null)
                {
                    this.ResetCmd();
                    return;
                }

                VecXYZ intersection2 = wallAxis1.InterSection(wallPlane2);
                if (intersection2 == null)
                {
                    this.ResetCmd();
                    return;
                }

                // The pick point is multiplied by 100 so that it is in the same units as the wall
                // axis.
                VecXYZ pickPt11 = pickPt1 * 100;

                double dist1MiddleStart = VecXYZ.GetDistanceXY(wallAxis1.Org, pickPt11);
                double dist1MiddleEnd = VecXYZ.GetDistanceXY(End_From_Timber1, pickPt11);

                VecXYZ choosenIntersection;
                // The candidate nearer the end of wall 1 that is kept is chosen, so the plug wall
                // ends at the near face of the destination wall. For example, if the intersections
                // lie 300 and 280 from the kept end, the one at 280 is used.
                if (dist1MiddleStart < dist1MiddleEnd)
                {
                    double dist2MiddleStart = VecXYZ.GetDistanceXY(intersection2, End_From_Timber1);
                    double dist1MiddleStart2 = VecXYZ.GetDistanceXY(intersection1, End_From_Timber1);

                    if (dist2MiddleStart < dist1MiddleStart2)
                    {
                        choosenIntersection = intersection2;
                    }
                    else
                    {
                        choosenIntersection = intersection1;
                    }
                }
                else
                {
                    double dist2MiddleStart = VecXYZ.GetDistanceXY(intersection2, wallAxis1.Org);
                    double dist1MiddleStart2 = VecXYZ.GetDistanceXY(intersection1, wallAxis1.Org);

                    if (dist2MiddleStart < dist1MiddleStart2)
                    {
                        choosenIntersection = intersection2;
                    }
                    else
                    {
                        choosenIntersection = intersection1;
                    }
                }

                SawMillCNC cnc = new SawMillCNC(tree);
                NCTreeStructW newTree1 = new NCTreeStructW();

                int newWallID1 = this.TrimWall(
                    wID1, newTree1, cnc, choosenIntersection, fcWall1, wallAxis1,
                    new EqPlane(choosenIntersection, VecXYZ.Normalize(wallAxis1.Dir)), pickPt11);

                // Only wall 1 is trimmed; the destination wall stays as it is.
                if (newWallID1 < 0)
                {
                    this.ResetCmd();
                    return;
                }

                // Replace the current selected wall with the new one and creates undo structures.
                newTree1.MoveIDs(newWallID1, tree.GetLastID());

                if (withUndo)
                {
                    IUndoRedo undo = this.mRaltalia.newUndoObj;
                    undo.CreateUndoObject(tree, eInterfaceUndoTyp.changeTimbers);

                    if (newWallID1 > 0)
                    {
                        this.ReplaceWall(wID1, tree.GetLastID(), newTree1, undo);
                    }

                    undo.AddUndoToBaseObj(this.mCommandText);
                }
                else
                {
                    // Without undo the id is read again from the root of the buffer and the ids
                    // are moved once more before the replace.
                    newTree1.NODE_SetAsCurrent(0);
                    newWallID1 = newTree1.NODE_ClientGetID(0);
                    if (newWallID1 > 0)
                    {
                        newTree1.MoveIDs(newWallID1, tree.GetLastID());
                        tree.BOUGH_Replace(wID1, newTree1, tree.GetLastID());
                    }
                }

                this.ResetCmd();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Set the third step for this command.
        /// </summary>
        internal override void SetThirdStep()
        {
            this.CoordinateWallTrimming(this.mWallID1, this.mWallID2, this.mProjectTree, this.mPickPt1, this.mPickPt2, true);
        }

        #endregion
    }
}
