/*
 * Cuts pocket-style mortises into the stringer plates of each stair under the current build
 * section where step plates meet them, then rebuilds and redraws the affected stringers. EndOK
 * collects the stringer and step IDs per stair and hands them to Mortise, which reads plate
 * geometry through the project tree's current-node state, so each NODE_SetAsCurrent must come
 * before the reads that use -1 as the node. A checkbox decides whether IDs of type 10513 join the
 * steps.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MCppLink;
using Beaver;
using BeaverDll.Common;

namespace Beaver.Forms.Components
{
    public partial class StairMortiseDlg : BeaverBaseForm
    {
        public StairMortiseDlg(MDIParent parent)
            : base(parent)
        {
            this.InitializeComponent();
            // InitializeComponent turns both standard buttons on, so they are switched off here
            // afterwards, leaving Cancel visible.
            buttonFromStandardVisible = buttonStandardVisible = false;
        }
        protected override bool EndOK()
        {
            // Each ID returned here is one stair, and its stringers and steps are looked up
            // underneath it.
            longArrayW csIDs = this.ProjectTree().BOUGH_GetTreeIDArray(this.mMdiParent.mProject.CurrentBuildSectionID, 80267, 0);

            for (int c = 0; c != csIDs.Count; c++)
            {
                longArrayW stgIDs = ProjectTree().BOUGH_GetTreeIDArray(csIDs.ItemVal(c), 10511, 10511);
                longArrayW stepIDs;

                // Checked widens the step query to the range 10512–10513; unchecked takes type
                // 10512 only.
                if (this.chbMortiseSetstep.Checked)
                {
                    stepIDs = this.ProjectTree().BOUGH_GetTreeIDArray(csIDs.ItemVal(c), 10512, 10513);
                }
                else
                {
                    stepIDs = this.ProjectTree().BOUGH_GetTreeIDArray(csIDs.ItemVal(c), 10512, 10512);
                }
                this.Mortise(stgIDs, stepIDs);
                // The geometry was changed by Mortise, so each stringer's view objects are deleted
                // and then recreated from the tree.
                for (int s = 0; s != stgIDs.Count; s++)
                {
                    this.mMdiParent.view.DeleteBoughObjects(stgIDs.ItemVal(s));
                    this.mMdiParent.view.CreateBoughObjects_Replace(stgIDs.ItemVal(s));
                }
            }
            this.mMdiParent.view.RefreshSolidModel(true);
            // Returning true lets the base form close the dialog.
            return true;
        }

        private void Mortise(longArrayW strgIDs, longArrayW stepIDs)
        {
            PolygonW[] strgPolys = new PolygonW[strgIDs.Count];
            Matrix43W[] strgMats = new Matrix43W[strgIDs.Count];
            double[] strgThicks = new double[strgIDs.Count];

            // Stringer data is read once here, because the step loop later moves the current node
            // away from the stringers.
            for (int j = 0; j != strgIDs.Count; j++)
            {
                ProjectTree().NODE_SetAsCurrent(strgIDs.ItemVal(j));
                strgPolys[j] = ProjectTree().PLATE_GetPolygon(-1);
                strgMats[j] = ProjectTree().NODE_GetCurrentMatrixInv();
                // Parameter 2 is halved, giving the distance from the plate's mid-plane to each
                // face.
                strgThicks[j] = ProjectTree().NODE_ParameterGet(-1, 2) * .5;
            }

            // The unit and reference page are chosen once, and every placement below uses them.
            ProjectTree().CNC_SelectMachineUnit("CNC_Loch_polygonal");
            ProjectTree().CNC_SetReferencePage(2);

            for (int k = 0; k != stepIDs.Count; k++)
            {
                ProjectTree().NODE_SetAsCurrent(stepIDs.ItemVal(k));
                PolygonW polyStep = ProjectTree().PLATE_GetPolygon(-1);

                Matrix43W unterstufenMat = ProjectTree().NODE_GetCurrentMatrix();
                double stepThick = ProjectTree().NODE_ParameterGet(-1, 2) * .5;

                for (int j = 0; j != strgIDs.Count; j++)
                {
                    // Combines the step matrix with the stringer's inverse matrix, mapping step
                    // coordinates into the stringer's coordinate system.
                    Matrix43W stepMat = Matrix43.Multiply(unterstufenMat, strgMats[j]);

                    VecXYZW steppoint = stepMat.MultVec(0, 0, stepThick);

                    // The 0.01 tolerance keeps vertices lying exactly on a stringer face from
                    // counting as inside it.
                    double scontrol = strgThicks[j] - 0.01;

                    PolygonW poly = polyStep.Clone();

                    //put the polygon and the point onto the Strg-CS
                    poly.Trans(stepMat);

                    for (int m = 0; m != poly.Count; m++)
                    {
                        PolyPointW pnt1 = poly.Item(m);
                        // Looks for the first step edge whose two ends both lie within the
                        // stringer's thickness.
                        if (Math.Abs(pnt1.Z) <= scontrol)
                        {
                            PolyPointW pnt2;
                            if (m + 1 == poly.Count)
                            {
                                pnt2 = poly.Item(0);
                            }
                            else
                            {
                                pnt2 = poly.Item(m + 1);
                            }

                            if (Math.Abs(pnt2.Z) <= scontrol)
                            {
                                if (!strgPolys[j].IsPointInsideWB(pnt1.X, pnt1.Y, -0.01, true) && !strgPolys[j].IsPointInsideWB(pnt2.X, pnt2.Y, -0.01, true))
                                {
                                    // If neither end of that edge lies inside the stringer
                                    // outline, no mortise is cut for this step and stringer.
                                    break;
                                }

                                // The depth is measured from the stringer face: a half-thickness
                                // of 20 with Z = -5 gives b = 15.
                                double b = strgThicks[j] + pnt1.Z;
                                // The vertex Z is set to -b only while GetOffsetPolygon runs, and
                                // is set back to 0 right after.
                                polyStep.Item(m).Z = -b;
                                PolygonW offpoly = polyStep.GetOffsetPolygon();
                                pnt1 = stepMat.MultPoint(offpoly.Item(m));
                                if (m + 1 == offpoly.Count)
                                {
                                    pnt2 = stepMat.MultPoint(offpoly.Item(0));
                                }
                                else
                                {
                                    pnt2 = stepMat.MultPoint(offpoly.Item(m + 1));
                                }

                                polyStep.Item(m).Z = 0;
                                pnt1.Z = 0;
                                pnt2.Z = 0;
                                offpoly.Clear();
                                // The offset edge is shifted by -steppoint and then +steppoint, so
                                // the four points form a band around the edge.
                                offpoly.Add(new PolyPointW(pnt1.X - steppoint.X, pnt1.Y - steppoint.Y, 0));
                                offpoly.Add(new PolyPointW(pnt2.X - steppoint.X, pnt2.Y - steppoint.Y, 0));
                                //Point moves to the other side
                                pnt2.X = pnt2.X + steppoint.X;
                                pnt2.Y = pnt2.Y + steppoint.Y;
                                pnt1.X = pnt1.X + steppoint.X;
                                pnt1.Y = pnt1.Y + steppoint.Y;
                                offpoly.Add(pnt2);
                                offpoly.Add(pnt1);
                                offpoly.SetSenseOfRotation(true);

                                ProjectTree().CNC_UnitSetParameter("D", b);
                                ProjectTree().NODE_SetAsCurrent(strgIDs.ItemVal(j));
                                // The pocket is placed on the stringer with depth D = b and tagged
                                // with the 1-based step index.
                                ProjectTree().NODE_AttribSet("Nr", (k + 1).ToString(), ProjectTree().CNC_PlaceMachineUnit(new XYZW(), offpoly), false);
                                // At most one mortise is placed for each step and stringer pair.
                                break;
                            }
                        }
                    }
                }
            }
        }

    }
}
