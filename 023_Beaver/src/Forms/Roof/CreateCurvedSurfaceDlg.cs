/*
 * Builds, previews and commits a warped roof surface for the crease held by the command object.
 * CreateCurvedSurface turns the command's polygon points and surface matrix into edge rays, trims
 * them and fills a fresh buffer tree: a triangulated face spanning two opposite sides, one line
 * component per edge, a repositioned member from RotateInfPurlin and rafters cut by RotateRafters.
 * The embedded 3D view then shows that buffer. Every option control rebuilds the whole buffer, but
 * only after Load has drawn the red outline and cleared mIsOnload. EndOK stores the chosen
 * options, and ReplaceComponents moves the buffer's nodes into the project tree under the crease
 * as one undo step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Commands.Roofs;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;
using Beaver.Undo;
using BeaverDll.View3D.XModel;

namespace Beaver.Forms.Roof
{
    public class CreateCurvedSurfaceDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Chosen surface variant. Each radio handler sets it, RotateInfPurlin branches on it, and
        /// EndOK writes it back. The radios toggled in SetControls set it too, even though no
        /// rebuild runs yet.
        /// </summary>
        eCurvedSurType mType;

        /// <summary>
        /// Source of every input read here: polygon points, the surface matrix and its inverse, the
        /// surface and crease node IDs, and the index of the point that RotateInfPurlin starts
        /// from.
        /// </summary>
        CmdCreateCurvedSurface mCmd;

        /// <summary>
        /// Re-read from the project tree on each rebuild. The iTyp of item i becomes the tag of
        /// edge i, so this code expects it to match mPolyPointsCol in count and order.
        /// </summary>
        PolygonW mSur;

        // plane dlg
        DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        /// <summary>
        /// Five radio-style buttons, each mapped by its handler to one eCurvedSurType value.
        /// rdbOverhangFix also covers any stored type that SetControls does not match.
        /// </summary>
        DevComponents.DotNetBar.Controls.CheckBoxX rdbHeightFix;
        DevComponents.DotNetBar.Controls.CheckBoxX rdbOverhangFix;
        DevComponents.DotNetBar.Controls.CheckBoxX rdbFix;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbFixAndFix;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbFixAndFixHori;
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// Target segment length for the face strips. A value of zero or less gives a single
        /// segment.
        /// </summary>
        private DoubleEdit.DoubleBox dbSegment;
        private DevComponents.DotNetBar.Controls.GroupPanel gpUpWood;
        /// <summary>
        /// rbUpWoodRightAngled and rbUpWoodVert are a pair; rbUpWoodVert.Checked alone is stored as
        /// mVertUpWood.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX rbUpWoodRightAngled;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbUpWoodVert;

        /// <summary>
        /// Keeps CreateCurvedSurface inert while the constructor sets up controls; Load clears it
        /// after the outline is drawn.
        /// </summary>
        private bool mIsOnload = true;
        /// <summary>
        /// SetControls changes radio states, which raises their handlers. Those handlers only
        /// record mType here, because mIsOnload is still true and CreateCurvedSurface returns at
        /// once.
        /// </summary>
        public CreateCurvedSurfaceDlg(MDIParent parent, ChildViewBase childView, CmdCreateCurvedSurface cmd) : base(parent, childView)
        {
            InitializeComponent();

            mCmd = cmd;

            SetControls();

            // The base dialog's standard import and export buttons play no part in this dialog.
            buttonAsStandard.Visible = buttonFromStandard.Visible = false;
        }

        /// <summary>
        /// Copies the settings of a CurveSurfaceDef built with true into the controls. EndOK later
        /// serializes a new CurveSurfaceDef with the user's choices.
        /// </summary>
        void SetControls()
        {
            CurveSurfaceDef def = new CurveSurfaceDef(true);

            rbUpWoodRightAngled.Checked = !def.mVertUpWood;
            rbUpWoodVert.Checked = def.mVertUpWood;

            dbSegment.dValue = def.mMinSegment; 
            // Checking one radio raises its CheckedChanged, so mType follows the stored type
            // without a direct assignment.
            if (def.mType == eCurvedSurType.fix)
            {
                rdbFix.Checked = true;
            }    
            else if (def.mType == eCurvedSurType.fix_and_fix)
            {
                rdbFixAndFix.Checked = true;
            }
            else if (def.mType == eCurvedSurType.fix_and_fix_hori)
            {
                rdbFixAndFixHori.Checked = true;
            }
            else if (def.mType == eCurvedSurType.heightFix)
            {
                rdbHeightFix.Checked = true;
            }  
            else
            {
                rdbOverhangFix.Checked = true;
            }
        }

        /// <summary>
        /// Unchecking the previous radio also raises CheckedChanged. The early return lets only the
        /// newly checked button set mType and rebuild, so one switch gives one rebuild.
        /// </summary>
        private void rdbFix_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdbFix.Checked) return;

            mType = eCurvedSurType.fix;
            CreateCurvedSurface();
        }

        private void rdbFixAndFix_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdbFixAndFix.Checked) return;

            mType = eCurvedSurType.fix_and_fix;
            CreateCurvedSurface();
        }

        private void rdbFixAndFixHori_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdbFixAndFixHori.Checked) return;

            mType = eCurvedSurType.fix_and_fix_hori;
            CreateCurvedSurface();
        }

        private void rdbOverhangFix_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdbOverhangFix.Checked) return;

            mType = eCurvedSurType.overhangFix;
            CreateCurvedSurface();
        }

        private void rdbHeightFix_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdbHeightFix.Checked) return;

            mType = eCurvedSurType.heightFix;
            CreateCurvedSurface();
        }

        /// <summary>
        /// Order matters: the outline goes into the view's running objects first, then the guard is
        /// lifted, and only then does the first real build run. Any exception is logged and the
        /// dialog stays open.
        /// </summary>
        private void CreateCurvedSurfaceDlg_Load(object sender, EventArgs e)
        {
            try
            {
                PlaceRefLines();

                mIsOnload = false;

                CreateCurvedSurface();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Draws the polygon as a closed outline in red. Point i joins point i+1, and the last
        /// point joins back to point 0, so four points give four lines, the last from pts[3] to
        /// pts[0].
        /// </summary>
        private void PlaceRefLines()
        {
            try
            {
                beaverView3DControl1.ClearRunningObjs();

                List<VecXYZ> pts = new List<VecXYZ>();

                foreach (VecXYZ pt in mCmd.mPolyPointsCol)
                {
                    // Points go through the surface matrix and are scaled by 0.01 for the running
                    // collection only; the buffer geometry built later is not scaled.
                    pts.Add(mCmd.mSurfaceMat.MultPoint(pt) * 0.01);
                }

                for (int i = 0; i < pts.Count; i++)
                {
                    VecXYZ p2;
                    if (i == pts.Count - 1) p2 = pts[0];
                    else p2 = pts[i + 1];

                    Line3DObj line = new Line3DObj(pts[i], p2, Color.Red);

                    beaverView3DControl1.D3DModelCache.runningCollection.Add(line);
                }

                beaverView3DControl1.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void CreateCurvedSurface()
        {
            try
            {
                // Radio changes made in the constructor reach this point before Load; they must
                // not build anything.
                if (mIsOnload) return;

                // A fresh buffer tree per call discards the previous preview, so each option
                // change rebuilds everything from scratch.
                SetBufferTree(new NCTreeStructW());

                mSur = ProjectTree().PLATE_GetPolygon(mCmd.mSurfaceID);

                // create edges
                List<EqRay> edges = new List<EqRay>();

                // Builds a closed loop of rays in surface-matrix space. Ray i runs from point i to
                // point i+1, wraps to point 0 after the last point, and carries mSur's type of
                // point i as its Tag.
                for (int i = 0; i < mCmd.mPolyPointsCol.Count; i++)
                {
                    VecXYZ p1 = mCmd.mSurfaceMat.MultPoint(mCmd.mPolyPointsCol[i]);
                    VecXYZ p2;
                    if (i == mCmd.mPolyPointsCol.Count - 1)
                    {
                        p2 = mCmd.mSurfaceMat.MultPoint(mCmd.mPolyPointsCol[0]);
                    }
                    else
                    {
                        p2 = mCmd.mSurfaceMat.MultPoint(mCmd.mPolyPointsCol[i + 1]);
                    }

                    edges.Add(new EqRay(true, p1, p2, mSur.Item(i).iTyp));
                }

                // Must run before the tag searches and the face build. For overhangFix and
                // heightFix it replaces entries of edges in place, so every later step, including
                // the placed edge lines and the rafter cuts, uses the trimmed edges.
                RotateInfPurlin(0, edges);

                // find the top edge and the ess edge
                int edgeEss = 0;
                int edgeKamm = 0;
                bool kammFound = false;
            
                foreach (EqRay edge in edges)
                {
                    if ((int)edge.Tag == 2) break;
                              
                    edgeEss++;
                }

                
                // edgeKamm is the first edge tagged 4 or 3. Without one the user gets a message
                // and no preview.
                foreach (EqRay edge in edges)
                {
                    if ((int)edge.Tag == 4 || (int)edge.Tag == 3)
                    {
                        kammFound = true;
                        break;
                    }
                    edgeKamm++;
                }

                if (!kammFound)
                {
                    System.Windows.Forms.MessageBox.Show("Es ist keine Firstkante in der Dachfläche vorhanden!", this.Text);
                    return;
                }

                // The remaining edges, plus the leftover pieces cut off below, form the extra face
                // beside the strip.
                List<EqRay> middleEdges = new List<EqRay>(edges);

                // Removing the higher index first keeps the lower index valid. With edgeKamm 3 and
                // edgeEss 1, index 3 goes first; removing 1 first would shift the kamm edge to
                // index 2.
                if (edgeKamm > edgeEss)
                {
                    middleEdges.RemoveAt(edgeKamm); // FIRST
                    middleEdges.RemoveAt(edgeEss); // ESS
                }
                else
                {
                    middleEdges.RemoveAt(edgeEss);
                    middleEdges.RemoveAt(edgeKamm);
                }

                EqRay FirstRay = EqRay.Clone(edges[edgeEss]); // der Tag is noch rin
                // In a closed loop, opposite sides run in opposite directions. Reversing the kamm
                // edge makes both sides run the same way, so their points pair up start to start.
                EqRay SecondRay = new EqRay(edges[edgeKamm].NewP2, edges[edgeKamm].Org);

                // eq planes to get the intersection point with the overhang line
                EqPlane EssPlane = new EqPlane(SecondRay.Org, VecXYZ.Normalize(SecondRay.Dir));
                // Both planes are normal to SecondRay, one through each of its ends, so they cut
                // FirstRay across from SecondRay's start and end.
                EqPlane firstPlane = new EqPlane(SecondRay.NewP2, VecXYZ.Normalize(SecondRay.Dir));

                // small check at the profiles are rectangular to each other inside the plane
                VecXYZ P_IntersectionTopEssFirst = FirstRay.InterSection(EssPlane);
                VecXYZ P_IntersectionBottomEssFirst = FirstRay.InterSection(firstPlane);

                VecXYZ mKammSide = FirstRay.Org;
                VecXYZ mEssSide = SecondRay.Org;
                // If the start of FirstRay lies more than 0.1 from the plane crossing, the sides
                // are offset. If the crossing lies on FirstRay, the first side starts there. If
                // not, the second side starts at the point EqRay.SounderPoint gives for
                // FirstRay.Org. Either way the two starts face each other.
                if (P_IntersectionTopEssFirst.GetDistanceTo(FirstRay.Org) > 0.1)
                {
                    if (FirstRay.IsPointOn(P_IntersectionTopEssFirst, 0.001))
                        mKammSide = P_IntersectionTopEssFirst;
                    else
                        mEssSide = EqRay.SounderPoint(SecondRay, FirstRay.Org);
                }

                VecXYZ mKammSideBottem = FirstRay.NewP2;
                VecXYZ mEssSideBottom = SecondRay.NewP2;
                // Same test at the far ends, using the plane through SecondRay.NewP2.
                if (P_IntersectionBottomEssFirst.GetDistanceTo(FirstRay.NewP2) > 0.1)
                {
                    if (FirstRay.IsPointOn(P_IntersectionBottomEssFirst, 0.001))
                        mKammSideBottem = P_IntersectionBottomEssFirst;
                    else
                        mEssSideBottom = EqRay.SounderPoint(SecondRay, FirstRay.NewP2);
                }

                VecXYZ FirstDir = VecXYZ.Normalize(FirstRay.Dir);
                EqRay PitchOverhang = null;
                // The part of FirstRay cut off at the start becomes an extra edge so the side face
                // closes the gap. Nothing is added when the trim is 0.1 or less.
                if (mKammSide.GetDistanceTo(FirstRay.Org) > 0.1)
                    PitchOverhang = new EqRay(FirstRay.Org, mKammSide);

                if (PitchOverhang != null)
                {
                    // some pitches has been set up in the wrong direction ???
                    // we move the up side to the lower and agggin ;-) --- seems to ba a bug
                    if (VecXYZ.Normalize(PitchOverhang.Dir).GetDistanceTo(FirstDir) > 1.5)
                        PitchOverhang = new EqRay(PitchOverhang.NewP2, PitchOverhang.Org);

                    middleEdges.Add(PitchOverhang);
                }

                PitchOverhang = null;
                // The piece cut off at the far end of FirstRay, if longer than 0.1.
                if (mKammSideBottem.GetDistanceTo(FirstRay.NewP2) > 0.1)
                    PitchOverhang = new EqRay(mKammSideBottem, FirstRay.NewP2);

                if (PitchOverhang != null)
                {
                    // some pitches has been set up in the wrong direction ???
                    // we move the up side to the lower and agggin ;-) --- seems to ba a bug
                    if (VecXYZ.Normalize(PitchOverhang.Dir).GetDistanceTo(FirstDir) > 1.5)
                        PitchOverhang = new EqRay(PitchOverhang.NewP2, PitchOverhang.Org);

                    middleEdges.Add(PitchOverhang);
                }

                // second overhanglinie------------------------------------
                FirstDir = VecXYZ.Normalize(SecondRay.Dir);
                PitchOverhang = null;
                if (mEssSide.GetDistanceTo(SecondRay.Org) > 0.1)
                    PitchOverhang = new EqRay(SecondRay.Org, mEssSide);

                if (PitchOverhang != null)
                {
                    // some pitches has been set up in the wrong direction ???
                    // we move the up side to the lower and agggin ;-) --- seems to ba a bug
                    if (VecXYZ.Normalize(PitchOverhang.Dir).GetDistanceTo(FirstDir) < 0.5)
                        PitchOverhang = new EqRay(PitchOverhang.NewP2, PitchOverhang.Org);

                    middleEdges.Add(PitchOverhang);
                }

                PitchOverhang = null;
                if (mEssSideBottom.GetDistanceTo(SecondRay.NewP2) > 0.1)
                    PitchOverhang = new EqRay(mEssSideBottom, SecondRay.NewP2);

                if (PitchOverhang != null)
                {
                    // some pitches has been set up in the wrong direction ???
                    // we move the up side to the lower and agggin ;-) --- seems to ba a bug
                    if (VecXYZ.Normalize(PitchOverhang.Dir).GetDistanceTo(FirstDir) < 0.5)
                        PitchOverhang = new EqRay(PitchOverhang.NewP2, PitchOverhang.Org);

                    middleEdges.Add(PitchOverhang);
                }
                //End: find intersection parallel ray with overhang line

                FirstRay = new EqRay(mKammSide, mKammSideBottem);
                SecondRay = new EqRay(mEssSide, mEssSideBottom);

                // we assume the panel can have different for side, but better have the same
                double internDist = FirstRay.Dir.Length();
                if (SecondRay.Dir.Length() < internDist)
                    internDist = SecondRay.Dir.Length();

                // count of steps wie many analysising points
                int mCountSeperations = dbSegment.dValue > 0 ? (int)(internDist / dbSegment.dValue) : 1;
                if (mCountSeperations < 1) mCountSeperations = 1;

                // internal width
                double FirstInternDist = FirstRay.Dir.Length() / mCountSeperations;
                double SecondInternDist = SecondRay.Dir.Length() / mCountSeperations;

                List<VecXYZ> FirstMiddlePoints = new List<VecXYZ>();
                List<VecXYZ> SecondMiddlePoints = new List<VecXYZ>();

                // Clones with unit directions, so direction times step distance gives positions,
                // while FirstRay and SecondRay still supply the exact end points.
                EqRay FirstIntern = EqRay.Clone(FirstRay);
                FirstIntern.Dir.Normalize(); //normalize

                EqRay SecondIntern = EqRay.Clone(SecondRay);
                SecondIntern.Dir.Normalize(); //normalize

                // Each side yields n+1 points: the start, n-1 inner steps and the exact end, which
                // avoids rounding drift at the far corner.
                FirstMiddlePoints.Add(FirstRay.Org);
                SecondMiddlePoints.Add(SecondRay.Org);

                for (int i = 1; i < mCountSeperations; i++)
                {
                    FirstMiddlePoints.Add(FirstRay.Org + FirstIntern.Dir * (FirstInternDist * i));
                    SecondMiddlePoints.Add(SecondRay.Org + SecondIntern.Dir * (SecondInternDist * i));
                }

                FirstMiddlePoints.Add(FirstRay.NewP2);
                SecondMiddlePoints.Add(SecondRay.NewP2);

                // The inverse of the crease node's matrix takes points from surface-matrix space
                // into crease-local space for the edge lines and the face transform.
                ProjectTree().NODE_SetAsCurrent(mCmd.mCreaseID);
                Matrix43 mNodeMatInverted = new Matrix43(ProjectTree().NODE_GetCurrentMatrixInv());

                // Holds all preview content of this build. It is created at buffer root 0 with the
                // crease's matrix, matching the crease node in the project tree.
                int tempcrease = TBuffer().NODE_CreateLogicalClient(0, "crease", ProjectTree().NODE_GetCurrentMatrix());

                // Vertex order is fixed: first-side points take indices 0..n and second-side
                // points take n+1..2n+1. Both are mapped back through mInvSurfaceMat to
                // surface-local coordinates.
                List<XYZW> pts = new List<XYZW>();

                for (int i = 0; i < FirstMiddlePoints.Count; i++)
                {
                    pts.Add(mCmd.mInvSurfaceMat.MultPoint(FirstMiddlePoints[i]).convertW());
                }

                for (int i = 0; i < SecondMiddlePoints.Count; i++)
                {
                    pts.Add(mCmd.mInvSurfaceMat.MultPoint(SecondMiddlePoints[i]).convertW());
                }

                List<Face> faces = new List<Face>();

                // Two triangles per strip. With n = 2 the first side is 0,1,2 and the second is
                // 3,4,5, giving (0,1,3), (1,4,3), (1,2,4) and (2,5,4).
                for (int i = 0; i < mCountSeperations; i++)
                {
                    Face face = new Face();

                    face.m_Pts.Add(i);
                    face.m_Pts.Add(i + 1);
                    face.m_Pts.Add(i + mCountSeperations + 1);

                    faces.Add(face);

                    face = new Face();

                    face.m_Pts.Add(i + 1);
                    face.m_Pts.Add(i + 2 + mCountSeperations);
                    face.m_Pts.Add(i + mCountSeperations + 1);

                    faces.Add(face);
                }

                // Leftover edges become extra polygon faces only when more than two remain; with
                // two or fewer none are added.
                if (middleEdges.Count > 2)
                {
                    // there is more edge
                    while (middleEdges.Count > 0)
                    {
                        // Grows a chain from the first remaining edge. An edge whose end meets a
                        // chain edge's start is inserted before it. An edge whose start meets a
                        // chain edge's end is appended. Resetting i to -1 restarts the scan after
                        // each change, because the list has shifted.
                        List<EqRay> objLayer = new List<EqRay>();
                        objLayer.Add(middleEdges[0]);
                        middleEdges.RemoveAt(0);

                        for (int i = 0; i < middleEdges.Count; i++)
                        {
                            for (int j = 0; j < objLayer.Count; j++)
                            {
                                if (objLayer[j].Org.GetDistanceTo(middleEdges[i].NewP2) < 0.001)
                                {
                                    objLayer.Insert(j, middleEdges[i]);
                                    middleEdges.RemoveAt(i);
                                    i = -1;
                                    break;
                                }
                                else if (objLayer[j].NewP2.GetDistanceTo(middleEdges[i].Org) < 0.001)
                                {
                                    objLayer.Add(middleEdges[i]);
                                    middleEdges.RemoveAt(i);
                                    i = -1;
                                    break;
                                }
                            }
                        }

                        // A lone edge cannot bound a face; it is already removed from middleEdges,
                        // so it is simply dropped.
                        if (objLayer.Count <= 1) continue;

                        // Polygon vertices are each chain edge's start plus the last edge's end,
                        // mapped back to surface-local coordinates like the strip points.
                        List<VecXYZ> ocol = new List<VecXYZ>();

                        foreach (EqRay mray in objLayer)
                        {
                            ocol.Add(mCmd.mInvSurfaceMat.MultPoint(mray.Org));
                        }

                        ocol.Add(mCmd.mInvSurfaceMat.MultPoint(objLayer[objLayer.Count - 1].NewP2));

                        // reuse points that already exist
                        List<int> npids = new List<int>();

                        // Corners within 0.001 of an existing vertex reuse its index, so the extra
                        // face shares vertices with the strip. Other corners are appended to pts
                        // with a new index.
                        foreach (VecXYZ p2 in ocol)
                        {
                            int Nearpointid = GetPointIndexInList(pts, p2);

                            if (Nearpointid != -1)
                            {
                                npids.Add(Nearpointid);
                            }
                            else
                            {
                                npids.Add(pts.Count);
                                pts.Add(p2.convertW());
                            }
                        }

                        // make a face out of it for the other panels left
                        Face face = new Face();

                        foreach (int id1 in npids)
                        {
                            face.m_Pts.Add(id1);
                        }

                        faces.Add(face);
                    }
                }

                TBuffer().NODE_SetAsCurrent(tempcrease);

                // Vertices are surface-local, so the face transform is the surface matrix followed
                // by the inverse crease matrix, which places the face in crease-local space. The
                // red colour marks it as preview content.
                int faceID = TBuffer().NODE_CreateFaceObj("Dach windschief", 80416, pts, null, faces, (mCmd.mSurfaceMat * mNodeMatInverted).ConvertW());
                TBuffer().NODE_SetAsCurrent(faceID);
                TreeCNC.SetComponentColor(TBuffer(), faceID, System.Drawing.Color.Red, 0);

                // Groups one line component per edge under tempcrease. It is only filled when the
                // AUXILIARY_LINE component can be selected.
                int edges_create_crease = TBuffer().NODE_CreateLogicalClient("Edges");
                TBuffer().NODE_SetAsCurrent(edges_create_crease);
                TBuffer().NODE_SetMachineNumber(80123);

                if (TBuffer().NODE_SelectComponent("AUXILIARY_LINE"))
                {
                    for (int i = 0; i < edges.Count; i++)
                    {
                        VecXYZ start = mNodeMatInverted.MultPoint(edges[i].Org);
                        VecXYZ end = mNodeMatInverted.MultPoint(edges[i].NewP2);

                        // The group is made current again on every pass, because the
                        // NODE_SetAsCurrent below moves the current node to the placed edge.
                        TBuffer().NODE_SetAsCurrent(edges_create_crease);

                        // Edge i is drawn in crease-local space. Its name and machine number come
                        // from mSur's type of point i offset by 80300, while its ends come from
                        // the possibly trimmed edges list.
                        int edgeNodeID = TBuffer().NODE_PlaceComponent(RoofSurface.GetRoofEdgesName(mSur.Item(i).iTyp + 80300), start.convertW(), end.convertW(), 0, 0, 0);

                        // Machine number and blue colour are set only when the face was created
                        // with a positive ID and the new edge node could be made current.
                        if ((faceID > 0) && (TBuffer().NODE_SetAsCurrent(edgeNodeID)))
                        {
                            TBuffer().NODE_SetMachineNumber(mSur.Item(i).iTyp + 80300);

                            TreeCNC.SetComponentColor(TBuffer(), edgeNodeID, System.Drawing.Color.Blue, 0);
                        }
                    }
                }

                // Rafters are cut against the final edges, after RotateInfPurlin's trims.
                RotateRafters(tempcrease, edges);

                
                beaverView3DControl1.ShowNcTree(TBuffer(), null, null, 1);
                beaverView3DControl1.Refresh3DOrbit(null, true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Stores the current options for the next time the dialog opens, then lets the base dialog
        /// finish.
        /// </summary>
        protected override bool EndOK()
        {
            CurveSurfaceDef def = new CurveSurfaceDef();
            def.mType = mType;
            def.mVertUpWood = rbUpWoodVert.Checked;
            def.mMinSegment = dbSegment.dValue; 
            def.SerializeMe();

            return base.EndOK();
        }

        /// <summary>
        /// Linear search for the first vertex within 0.001 of p. Returns -1 when none matches, and
        /// also when an exception was logged.
        /// </summary>
        int GetPointIndexInList(List<XYZW> pts, VecXYZ p)
        {
            try
            {
                for (int i = 0; i < pts.Count; i++)
                {
                    if (p.GetDistanceTo(pts[i].GetX(), pts[i].GetY(), pts[i].GetZ()) < 0.001) return i;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return -1;
        }

        /// <summary>
        /// Takes the crease's nodes returned for the range 10006 to 10007. For each one whose XZ
        /// plane crosses two polygon edges, it places a copy spanning the two crossings in a
        /// RAFTERS group under the buffer crease. It returns without changes when no such nodes
        /// exist.
        /// </summary>
        void RotateRafters(int bufferCreaseID, List<EqRay> edges)
        {
            try
            {
                longArrayW purlinIDs = ProjectTree().BOUGH_GetTreeIDArray(mCmd.mCreaseID, 10006, 10007);

                if (purlinIDs == null || purlinIDs.Count == 0) return;

                // All placements use the inverse matrix of the first node's parent, so every copy
                // lands in that parent's local frame.
                int group = ProjectTree().NODE_GetParentID(purlinIDs.ItemVal(0), 1);
                ProjectTree().NODE_SetAsCurrent(group);
                Matrix43 mat = new Matrix43(ProjectTree().NODE_GetCurrentMatrixInv());


                TBuffer().NODE_SetAsCurrent(bufferCreaseID);
                // The project tree's current node is still the parent group, so the RAFTERS client
                // gets the group's matrix, matching the inverse used for the points.
                group = TBuffer().NODE_CreateLogicalClient(0, "RAFTERS", ProjectTree().NODE_GetCurrentMatrix());
                TBuffer().NODE_SelectComponent("RAFTER");

                int edgeKammW = 0;
                int edgeBottoW = 0;

                for (int i = 0; i < purlinIDs.Count; i++)
                {
                    FormularCut formu = new FormularCut(ProjectTree(), purlinIDs.ItemVal(i));

                    EqPlane plane = formu.GetPlaneXZ(0);

                    VecXYZ mTopIntersection = null, mBottomIntersection = null;

                    if (GetEdgeIntersections(edges, plane, ref mTopIntersection, ref mBottomIntersection, ref edgeKammW, ref edgeBottoW))
                    {
                        TBuffer().NODE_SetAsCurrent(group);
                        // Name, machine number and Material are then read from the project tree's
                        // current node, so it must be this node before the placement and material
                        // calls.
                        ProjectTree().NODE_SetAsCurrent(formu.id);
                        // Placed from the crossing with the smaller Z to the one with the larger
                        // Z, using the original's sizeY and sizeZ.
                        int id = TBuffer().NODE_PlaceComponent(ProjectTree().NODE_GetName(), mat.MultPoint(mTopIntersection).convertW(), 
                            mat.MultPoint(mBottomIntersection).convertW(), 0, formu.sizeY, formu.sizeZ);

                        TBuffer().NODE_SetAsCurrent(id);
                        TBuffer().NODE_SetMachineNumber(ProjectTree().NODE_GetMachineNumber(formu.id));
                        TBuffer().NODE_SetMaterial(TBuffer().StandardMaterialCreateFrom(ProjectTree().NODE_AttribGet("Material").cVal, "Standard"));
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Intersects plane with each edge in order and keeps hits that lie on the segment within
        /// 0.001, stopping at the second hit. With fewer than two hits, or on an exception, it
        /// returns false and leaves the ref values unchanged.
        /// </summary>
        bool GetEdgeIntersections(List<EqRay> edges, EqPlane plane, ref VecXYZ p1, ref VecXYZ p2, ref int edge1, ref int edge2 )
        {
            try
            {                
                List<VecXYZ> pts = new List<VecXYZ>();
                int edgeCounter = -1;

                List<int> edgeIds = new List<int>();
                foreach (EqRay r in edges)
                {
                    edgeCounter++;

                    VecXYZ p = r.InterSection(plane);

                    if (p != null && r.IsPointOn(p, 0.001))
                    {
                        edgeIds.Add(edgeCounter);
                        pts.Add(p);

                        if (pts.Count == 2) break;
                    }
                }

                if (pts.Count != 2) return false;

                // to ensure that the right edge are choosen
                if (pts[0].Z > pts[1].Z)
                {
                    p1 = pts[1];
                    p2 = pts[0];

                    edge1 = edgeIds[1];
                    edge2 = edgeIds[0];
                }
                else
                {
                    p1 = pts[0];
                    p2 = pts[1];

                    edge1 = edgeIds[0];
                    edge2 = edgeIds[1];
                }
                    
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Computes a new line for one member and places it as a PURLIN2 component in a "template"
        /// client under bufferCreaseID. For overhangFix and heightFix it also rewrites the two
        /// crossed edges and the edge at id in edges, which changes the caller's list.
        /// </summary>
        void RotateInfPurlin(int bufferCreaseID, List<EqRay> edges)
        {
            try
            {
                VecXYZ pt2 = mCmd.mPolyPointsCol[mCmd.mNumberOfPoint];
                pt2 = mCmd.mSurfaceMat.MultPoint(pt2);

                VecXYZ pt1 = mCmd.mSurfaceMat.MultPoint(mSur.Item(mCmd.mNumberOfPoint));

                VecXYZ edgeDir;

                int id = mCmd.mNumberOfPoint;
                bool isHori = false;

                // When the point's edge type maps to machine 80302, the direction runs from this
                // point to the next (wrapping to 0) and id stays on this point. Otherwise it runs
                // from the previous point (wrapping to the last) to this one, and id becomes that
                // previous index. With 4 points and index 0, id becomes 3.
                if (Beaver.Common.Roof.RoofSurface.GetRoofEdgeMachine(mSur.Item(mCmd.mNumberOfPoint).iTyp) == 80302)
                {
                    int nextpt = id + 1;
                    if (nextpt == mSur.Count) nextpt = 0;

                    VecXYZ pt3 = mCmd.mSurfaceMat.MultPoint(new VecXYZ(mSur.Item(nextpt)));
                    edgeDir = pt3 - pt2;

                    isHori = true;
                }
                else
                {    
                    // we assume his it is more easier and more understandable
                    // the eaves areound the panel

                    id = mCmd.mNumberOfPoint - 1; 
                    if (id < 0) id = mSur.Count - 1;

                    VecXYZ pt3 = mCmd.mSurfaceMat.MultPoint(new VecXYZ(mSur.Item(id)));
                    edgeDir = pt2 - pt3;
                }

                edgeDir.Normalize();

                // Uses the first node of 80132 under the crease and the first 10008 node under
                // that. When no 10008 node exists, nothing is placed and edges stay unchanged.
                longArrayW ids = ProjectTree().BOUGH_GetTreeIDArray(mCmd.mCreaseID, 80132, 80132);
                longArrayW ids2 = ProjectTree().BOUGH_GetTreeIDArray(ids.ItemVal(0), 10008, 10008);
        
                if (ids2 == null || ids2.Count == 0) return;

                FormularCut formu = new FormularCut(ProjectTree(), ids2.ItemVal(0));
                // Axis of that member, offset by half its sizeY and half its sizeZ from the
                // FormularCut origin.
                EqRay Mray = formu.GetAxis(-formu.sizeY * 0.5, formu.sizeZ * 0.5);

                EqRay reflineRay = GetReflineRay();

                // get projection point on the top edge to min on the Ray
                VecXYZ SP;

                // Projection is taken from the reference line's end in the isHori case and from
                // its start otherwise.
                if (isHori)
                {
                    SP= VecXYZ.SounderPoint(reflineRay.NewP2, Mray.Org, Mray.Dir);
                }
                else
                {
                    SP = VecXYZ.SounderPoint(reflineRay.Org, Mray.Org, Mray.Dir);
                }

                // draw a line parallel to the diagonale beam
                double len = SP.GetDistanceTo(Mray.NewP2);
                VecXYZ P4 = SP + edgeDir * len;

                len = SP.GetDistanceTo(Mray.Org);
                VecXYZ P3 = SP - edgeDir * len;

                ProjectTree().NODE_SetAsCurrent(ids.ItemVal(0));
                Matrix43 mat = new Matrix43(ProjectTree().NODE_GetCurrentMatrixInv());

                TBuffer().NODE_SetAsCurrent(bufferCreaseID);
                int templateId = TBuffer().NODE_CreateLogicalClient(0, "template", ProjectTree().NODE_GetCurrentMatrix());
                TBuffer().NODE_SetAsCurrent(templateId);

                // build the right rafter edge thickness
                if (mType != eCurvedSurType.fix)
                {
                    double upWoodRightAnged = 0;
                    double vertUpWood = GetPurlinVertUpWood(ids.ItemVal(0), ref upWoodRightAnged);

                    // eventually build a hrizontal up wood on the both ends
                    EqPlane rafterEndPlane = new EqPlane(P3, new VecXYZ(-edgeDir.Y, edgeDir.X, 0));
                    VecXYZ mintop = new VecXYZ();
                    VecXYZ minbottom = new VecXYZ();

                    int minTopEdge = 0;
                    int minBottomEdge = 0;

                    // Here the crossings come instead from a horizontal plane raised by vertUpWood
                    // above P3. For the vertical option both ends are then lowered by the same
                    // amount.
                    if (mType == eCurvedSurType.fix_and_fix_hori)
                    {
                        rafterEndPlane = new EqPlane(new VecXYZ( 0, 0, P3.Z + vertUpWood), new VecXYZ(0, 0, 1));
                        GetEdgeIntersections(edges, rafterEndPlane, ref mintop, ref minbottom, ref minTopEdge, ref minBottomEdge);

                        if (rbUpWoodVert.Checked)
                        {
                            // The crossing nearer the old P3 becomes P3, so the line keeps its
                            // direction.
                            if (mintop.GetDistanceTo(P3) < mintop.GetDistanceTo(P4))
                            {
                                P3 = mintop;
                                P4 = minbottom;
                            }
                            else
                            {
                                P3 = minbottom;
                                P4 = mintop;
                            }

                            P3.Z -= vertUpWood;
                            P4.Z -= vertUpWood;
                        }
                        else
                        {
                            // Right-angled up wood becomes a vertical drop per edge: upWood /
                            // cos(pitch of that edge). With 100 and a 30 degree edge that is about
                            // 115.5. Each edge is re-cut at its own raised height before lowering.
                            double topAngle = ComputePitchFromEdgeRAD(edges[minTopEdge]);
                            double bottomAngle = ComputePitchFromEdgeRAD(edges[minBottomEdge]);

                            double length = upWoodRightAnged / Math.Cos(topAngle);
                            double length2 = upWoodRightAnged / Math.Cos(bottomAngle);

                            mintop = edges[minTopEdge].InterSection(new EqPlane(new VecXYZ(0, 0, P3.Z + length), new VecXYZ(0, 0, 1)));
                            minbottom = edges[minBottomEdge].InterSection(new EqPlane(new VecXYZ(0, 0, P3.Z + length2), new VecXYZ(0, 0, 1)));

                            mintop.Z -= length;
                            minbottom.Z -= length2;

                            if (mintop.GetDistanceTo(P3) < mintop.GetDistanceTo(P4))
                            {
                                P3 = mintop;
                                P4 = minbottom;
                            }
                            else
                            {
                                P3 = minbottom;
                                P4 = mintop;
                            }
                        }

                    }
                    else
                    {
                        // For fix_and_fix, overhangFix and heightFix the ends come from the
                        // vertical plane along the line.
                        GetEdgeIntersections(edges, rafterEndPlane, ref mintop, ref minbottom, ref minTopEdge, ref minBottomEdge);

                        if (mType == eCurvedSurType.fix_and_fix)
                        {
                            if (rbUpWoodVert.Checked)
                            {
                                if (mintop.GetDistanceTo(P3) < mintop.GetDistanceTo(P4))
                                {
                                    P3 = mintop;
                                    P4 = minbottom;
                                }
                                else
                                {
                                    P3 = minbottom;
                                    P4 = mintop;
                                }

                                P3.Z -= vertUpWood;
                                P4.Z -= vertUpWood;
                            }
                            else
                            {
                                double topAngle = ComputePitchFromEdgeRAD(edges[minTopEdge]);
                                double bottomAngle = ComputePitchFromEdgeRAD(edges[minBottomEdge]);

                                // Unlike the horizontal variant, the crossings are lowered by each
                                // edge's drop without a new intersection.
                                double length = upWoodRightAnged / Math.Cos(topAngle);
                                double length2 = upWoodRightAnged / Math.Cos(bottomAngle);

                                mintop.Z -= length;
                                minbottom.Z -= length2;

                                if (mintop.GetDistanceTo(P3) < mintop.GetDistanceTo(P4))
                                {
                                    P3 = mintop;
                                    P4 = minbottom;
                                }
                                else
                                {
                                    P3 = minbottom;
                                    P4 = mintop;
                                }
                            }
                        }
                        else if (mType == eCurvedSurType.overhangFix)
                        {
                            // Both ends default to the vertical up-wood height. The right-angled
                            // option below replaces each with upWood / cos(angle), where angle is
                            // the pitch of the segment from the end point to the edge's far corner
                            // plus Math.Sin(upWood / segment length).
                            double length = vertUpWood;
                            double length2 = vertUpWood;

                            if (rbUpWoodRightAngled.Checked)
                            {
                                // The sign of the top edge's Z direction decides which corner of
                                // each crossed edge the segments run to, and which end of each
                                // edge is cut below.
                                if (edges[minTopEdge].Dir.Z < 0)
                                {
                                    // Middle Top
                                    // get the height of the edge cross
                                    EqRay topedg = new EqRay(P3, edges[minTopEdge].Org);
                                    len = topedg.Dir.Length();
                                    double angle = ComputePitchFromEdgeRAD(topedg);
                                    angle += Math.Sin(upWoodRightAnged / len);
                                    length = upWoodRightAnged / Math.Cos(angle);

                                    // get the height of the Ray cross
                                    topedg = new EqRay(P4, edges[minBottomEdge].NewP2);
                                    len = topedg.Dir.Length();
                                    angle = ComputePitchFromEdgeRAD(topedg);
                                    angle += Math.Sin(upWoodRightAnged / len);
                                    length2 = upWoodRightAnged / Math.Cos(angle);
                                }
                                else
                                {
                                    // get the height of the edge cross
                                    EqRay topedg = new EqRay(P3, edges[minTopEdge].NewP2);
                                    len = topedg.Dir.Length();
                                    double angle = ComputePitchFromEdgeRAD(topedg);
                                    angle += Math.Sin(upWoodRightAnged / len);
                                    length = upWoodRightAnged / Math.Cos(angle);

                                    // get the height of the Ray cross
                                    topedg = new EqRay(P4, edges[minBottomEdge].Org);
                                    len = topedg.Dir.Length();
                                    angle = ComputePitchFromEdgeRAD(topedg);
                                    angle += Math.Sin(upWoodRightAnged / len);
                                    length2 = upWoodRightAnged / Math.Cos(angle);
                                }
                            }

                            // Each crossed edge is cut by a vertical plane with the edge's plan
                            // direction as normal, aimed at a point raised above the crossing. The
                            // edge list then gets the shortened crossed edges and a new edge at id
                            // between the two cut points. That edge runs from whichever cut point
                            // lies nearer its old start.
                            if (edges[minTopEdge].Dir.Z < 0)
                            {
                                // get intersect cut plane top edge
                                EqPlane p = new EqPlane(edges[minTopEdge].NewP2, new VecXYZ(edges[minTopEdge].Dir.X, edges[minTopEdge].Dir.Y, 0));
                                VecXYZ T3 = new VecXYZ(mintop.X, mintop.Y, P3.Z + length);
                                T3 = new EqRay(edges[minTopEdge].Org, T3).InterSection(p);
                                edges[minTopEdge] = new EqRay(true, edges[minTopEdge].Org, T3, edges[minTopEdge].Tag);

                                p = new EqPlane(edges[minBottomEdge].Org, new VecXYZ(edges[minBottomEdge].Dir.X, edges[minBottomEdge].Dir.Y, 0));
                                VecXYZ T4 = new VecXYZ(minbottom.X, minbottom.Y, P4.Z + length2);
                                T4 = new EqRay(edges[minBottomEdge].NewP2, T4).InterSection(p);
                                edges[minBottomEdge] = new EqRay(true, T4, edges[minBottomEdge].NewP2, edges[minBottomEdge].Tag);   

                                //order the edge to the right direction
                                if (edges[id].Org.GetDistanceTo(T3) < edges[id].Org.GetDistanceTo(T4))
                                {
                                    edges[id] = new EqRay(true, T3, T4, edges[id].Tag);
                                }
                                else
                                {
                                    edges[id] = new EqRay(true, T4, T3, edges[id].Tag);
                                }  
                            }
                            else
                            {
                                //get intersect cut plane bottom edge
                                EqPlane p = new EqPlane(edges[minBottomEdge].NewP2, new VecXYZ(edges[minBottomEdge].Dir.X, edges[minBottomEdge].Dir.Y, 0));
                                VecXYZ T4 = new VecXYZ(minbottom.X, minbottom.Y, P4.Z + length2);
                                T4 = new EqRay(edges[minBottomEdge].Org, T4).InterSection(p);
                                edges[minBottomEdge] = new EqRay(true, edges[minBottomEdge].Org, T4, edges[minBottomEdge].Tag);

                                p = new EqPlane(edges[minTopEdge].Org, new VecXYZ(edges[minTopEdge].Dir.X, edges[minTopEdge].Dir.Y, 0));
                                VecXYZ T3 = new VecXYZ(mintop.X, mintop.Y, P3.Z + length);
                                T3 = new EqRay(edges[minTopEdge].NewP2, T3).InterSection(p);
                                edges[minTopEdge] = new EqRay(true, T3, edges[minTopEdge].NewP2, edges[minTopEdge].Tag);

                                //order the edge to the right direction
                                if (edges[id].Org.GetDistanceTo(T4) < edges[id].Org.GetDistanceTo(T3))
                                {
                                    edges[id] = new EqRay(true, T4, T3, edges[id].Tag);
                                }
                                else
                                {
                                    edges[id] = new EqRay(true, T3, T4, edges[id].Tag);
                                }  
                            }
                        }
                        else if (mType == eCurvedSurType.heightFix)
                        {
                            double length = vertUpWood;
                            double length2 = vertUpWood;

                            if (rbUpWoodRightAngled.Checked)
                            {
                                if (edges[minTopEdge].Dir.Z < 0)
                                {
                                    // Middle Top
                                    // get the height of the edge cross
                                    EqRay topedg = new EqRay(P3, edges[minTopEdge].Org);
                                    len = topedg.Dir.Length();
                                    double angle = ComputePitchFromEdgeRAD(topedg);
                                    angle += Math.Sin(upWoodRightAnged / len);
                                    length = upWoodRightAnged / Math.Cos(angle);

                                    // Middle Bottom
                                    // get the height of the Ray cross
                                    topedg = new EqRay(P4, edges[minBottomEdge].NewP2);

                                    len = topedg.Dir.Length();
                                    angle = ComputePitchFromEdgeRAD(topedg);
                                    angle += Math.Sin(upWoodRightAnged / len);
                                    length2 = upWoodRightAnged / Math.Cos(angle);
                                }
                                else
                                {
                                    // Middle Top
                                    // get the height of the edge cross
                                    EqRay topedg = new EqRay(P3, edges[minTopEdge].NewP2);

                                    len = topedg.Dir.Length();
                                    double angle = ComputePitchFromEdgeRAD(topedg);
                                    angle += Math.Sin(upWoodRightAnged / len);
                                    length = upWoodRightAnged / Math.Cos(angle);

                                    // Middle Bottom
                                    // get the height of the Ray cross
                                    topedg = new EqRay(P4, edges[minBottomEdge].Org);

                                    len = topedg.Dir.Length();
                                    angle = ComputePitchFromEdgeRAD(topedg);
                                    angle += Math.Sin(upWoodRightAnged / len);
                                    length2 = upWoodRightAnged / Math.Cos(angle);
                                }
                            }

                            // Same rewrite as overhangFix, but both cuts use one horizontal plane
                            // through a single corner of one crossed edge, so T3 and T4 end at the
                            // same height.
                            if (edges[minTopEdge].Dir.Z < 0)
                            {
                                // horizontal cut of the top bar
                                EqPlane p = new EqPlane(edges[minTopEdge].NewP2, new VecXYZ(0, 0, 1));
                                VecXYZ T3 = new VecXYZ(mintop.X, mintop.Y, P3.Z + length);
                                T3 = new EqRay(edges[minTopEdge].Org, T3).InterSection(p);
                                edges[minTopEdge] = new EqRay(true, edges[minTopEdge].Org, T3, edges[minTopEdge].Tag);

                                // horizontal cut of the bottom bar
                                VecXYZ T4 = new VecXYZ(minbottom.X, minbottom.Y, P4.Z + length2);
                                T4 = new EqRay(edges[minBottomEdge].NewP2, T4).InterSection(p);
                                edges[minBottomEdge] = new EqRay(true, T4, edges[minBottomEdge].NewP2, edges[minBottomEdge].Tag);

                                //order the edge to the right direction
                                if (edges[id].Org.GetDistanceTo(T3) < edges[id].Org.GetDistanceTo(T4))
                                {
                                    edges[id] = new EqRay(true, T3, T4, edges[id].Tag);
                                }
                                else
                                {
                                    edges[id] = new EqRay(true, T4, T3, edges[id].Tag);
                                }

                            }
                            else
                            {
                                EqPlane p = new EqPlane(edges[minBottomEdge].NewP2, new VecXYZ(0, 0, 1));

                                VecXYZ T4 = new VecXYZ(minbottom.X, minbottom.Y, P4.Z + length2);
                                T4 = new EqRay(edges[minBottomEdge].Org, T4).InterSection(p);
                                edges[minBottomEdge] = new EqRay(true, edges[minBottomEdge].Org, T4, edges[minBottomEdge].Tag);

                                VecXYZ T3 = new VecXYZ(mintop.X, mintop.Y, P3.Z + length);
                                T3 = new EqRay(edges[minTopEdge].NewP2, T3).InterSection(p);
                                edges[minTopEdge] = new EqRay(true, T3, edges[minTopEdge].NewP2, edges[minTopEdge].Tag);

                                //order the edge to the right direction
                                if (edges[id].Org.GetDistanceTo(T4) < edges[id].Org.GetDistanceTo(T3))
                                {
                                    edges[id] = new EqRay(true, T4, T3, edges[id].Tag);
                                }
                                else
                                {
                                    edges[id] = new EqRay(true, T3, T4, edges[id].Tag);

                                }
                            }
                        }
                    }
                }
                
                // Moves the final end points into the local frame of the first 80132 node, whose
                // matrix the template client also carries.
                P4 = mat.MultPoint(P4);
                P3 = mat.MultPoint(P3);

                TBuffer().NODE_SelectComponent("PURLIN2");
                // The project tree's current node must be the member before NODE_GetName and the
                // Material lookup, since both read the current node.
                ProjectTree().NODE_SetAsCurrent(formu.id);
                int bufferid = TBuffer().NODE_PlaceComponent(ProjectTree().NODE_GetName(), P3.convertW(), P4.convertW(), 0, formu.sizeY, formu.sizeZ);
                SolidObjMaterialW mat1 = TBuffer().StandardMaterialCreateFrom(ProjectTree().NODE_AttribGet("Material").cVal, "Standard");
                TBuffer().NODE_SetAsCurrent(bufferid);
                TBuffer().NODE_SetMaterial(mat1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Pitch angle of an edge in radians. Flipping downward directions upward keeps the result
        /// between 0 and π/2 for either run direction. Direction (3, 0, 4) gives atan2(0.8, 0.6) ≈
        /// 0.927, about 53.13 degrees. A null edge or an exception gives 0.
        /// </summary>
        double ComputePitchFromEdgeRAD(EqRay edge)
        {
            try
            {
                if (edge == null) return 0;

                VecXYZ dir = VecXYZ.Normalize(edge.Dir);

                if (dir.Z < 0)
                    dir *= -1.0; // turn with minus for the right flow	

                double len = dir.LengthXY();
                return Math.Atan2(dir.Z, len);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return 0;
        }

        /// <summary>
        /// Returns the up-wood height measured vertically: the node's right-angled up wood divided
        /// by the cosine of the crease pitch, read in degrees. 100 at 45 degrees gives about
        /// 141.42. The right-angled value is returned through the ref parameter, and 0 is returned
        /// on an exception.
        /// </summary>
        double GetPurlinVertUpWood(int purlinID, ref double upWoodRightAngled)
        {
            try
            {
                upWoodRightAngled = TreeCNC.GetAttibuteDouble (ProjectTree(), purlinID, RoofPurlinW.SUpWood());

                double mPitch = TreeCNC.GetAttibuteDouble(ProjectTree(), mCmd.mCreaseID, RoofCreaseW.SPitch());

                return upWoodRightAngled / Math.Cos((mPitch / 180.0) * Math.PI);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return 0.0;
        }

        /// <summary>
        /// Builds a ray along the X axis of the surface's 80121 parent, with the length from that
        /// node's LX attribute. It returns null on an exception, which makes RotateInfPurlin fail
        /// into its own catch.
        /// </summary>
        EqRay GetReflineRay()
        {
            try
            {
                int referenceNodeID = ProjectTree().NODE_FindParent(mCmd.mSurfaceID, 80121);

                double length = TreeCNC.GetAttibuteDouble(ProjectTree(), referenceNodeID,  "LX");

                Matrix43 surMatInv = new Matrix43(ProjectTree().NODE_GetMatrix(referenceNodeID));

                return surMatInv.GetXAxis(length); // edge from reference line
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Applies the preview. The crease subtree is first copied into the undo record so it can
        /// be restored. Then the listed old nodes are deleted and the buffer's new nodes are
        /// inserted, solids are recomputed and the view is rebuilt, all as one undo step.
        /// </summary>
        protected override void ReplaceComponents()
        {
            try
            {
                Beaver.Undo.UndoBaseObj undoset = new Beaver.Undo.UndoBaseObj();
                undoset.text = this.Text;

                // nodes to put away
                UndoNcTreeObj undoReplace = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Replace);

                // The copy must be taken before any deletion, otherwise the undo record would hold
                // the already-changed subtree.
                NCTreeStructW copyTree = new NCTreeStructW(false);
                copyTree.BOUGH_InsertNode(0, true, ProjectTree(), mCmd.mCreaseID);

                undoReplace.AddPartialTree(copyTree, mCmd.mCreaseID, mCmd.mCreaseID);

                mMdiParent.view.DeleteBoughObjects(mCmd.mCreaseID);

                longArrayW ids = new longArrayW();

                // Collects IDs 80399 through 80449 (51 values) plus 10006 and 10007. Every node of
                // these kinds under the crease is deleted before the buffer's versions arrive.
                for (int i = 80399; i < 80450; i++)
                {
                    ids.Add(i);
                }

                ids.Add(10006);
                ids.Add(10007);

                longArrayW list1 = ProjectTree().BOUGH_GetTreeIDArray(mCmd.mCreaseID, ids);

                for (int i = 0; i < list1.Count; i++)
                {
                    ProjectTree().BOUGH_Delete(list1.ItemVal(i));
                }


                // Only the first 80132 node is used, both for deleting its 10008 nodes and as the
                // parent of the first 10008 node taken from the buffer.
                longArrayW list2 = ProjectTree().BOUGH_GetTreeIDArray(mCmd.mCreaseID, 80132, 80132);
                longArrayW list3 = ProjectTree().BOUGH_GetTreeIDArray(list2.ItemVal(0), 10008, 10008);

                for (int i = 0; i < list3.Count; i++)
                {
                    ProjectTree().BOUGH_Delete(list3.ItemVal(i));
                }

                longArrayW SortIds = TBuffer().BOUGH_GetTreeIDArray(0, 10008, 10008);

                if (SortIds != null)
                {
                    if (SortIds.Count > 0)
                    {
                        ProjectTree().BOUGH_InsertNode(list2.ItemVal(0), false, TBuffer(), SortIds.ItemVal(0));
                    }
                }

                // bring back the rafters
                SortIds = TBuffer().BOUGH_GetTreeIDArray(0, 10006, 10007);
                // Every 10006 to 10007 node from the buffer goes under the crease's first 80202
                // node.
                longArrayW rafterGroups = ProjectTree().BOUGH_GetTreeIDArray(mCmd.mCreaseID, 80202, 80202);

                for (int i = 0; i < SortIds.Count; i++)
                {
                    ProjectTree().BOUGH_InsertNode(rafterGroups.ItemVal(0), false, TBuffer(), SortIds.ItemVal(i));
                }

                // the surface is back
                SortIds = TBuffer().BOUGH_GetTreeIDArray(0, 80416, 80416);

                if (SortIds != null && SortIds.Count > 0)
                {
                    ProjectTree().BOUGH_InsertNode(mCmd.mCreaseID, false, TBuffer(), SortIds.ItemVal(0));
                }

                ProjectTree().SOLID_Compute(mCmd.mCreaseID);
                mMdiParent.view.CreateBoughObjects87(mCmd.mCreaseID);
                mMdiParent.view.RefreshSolidModel(false);


                // Undo entries are registered only if they were not disposed during the operation.
                if (!undoReplace.disposed)
                    undoset.AddPartial(undoReplace);

                if (!undoset.disposed)
                    mMdiParent.AddUndo(undoset);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The segment length is applied only when focus leaves the box, not on every keystroke.
        /// </summary>
        private void dbSegment_Leave(object sender, EventArgs e)
        {
            CreateCurvedSurface();
        }

        /// <summary>
        /// Both up-wood buttons call this handler and it has no Checked test, so a state change of
        /// either button triggers a rebuild.
        /// </summary>
        private void rbUpWoodVert_CheckedChanged(object sender, EventArgs e)
        {
            CreateCurvedSurface();
        }

        #region Vom Designer generiert

        /// <summary>
        /// Frees the designer's component container when disposing, then the base dialog's
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Designer layout. It starts with rdbFix and rbUpWoodVert checked and the segment box at 0
        /// in integer mode, and wires the handlers and Load. SetControls then overrides these
        /// initial states from the stored settings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateCurvedSurfaceDlg));
            BeaverDll.Common.fXYZ fxyz1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rdbFixAndFixHori = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbFixAndFix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbHeightFix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbOverhangFix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbFix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbSegment = new DoubleEdit.DoubleBox();
            this.gpUpWood = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbUpWoodRightAngled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbUpWoodVert = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1.SuspendLayout();
            this.gpUpWood.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fxyz1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.rdbFixAndFixHori);
            this.groupPanel1.Controls.Add(this.rdbFixAndFix);
            this.groupPanel1.Controls.Add(this.rdbHeightFix);
            this.groupPanel1.Controls.Add(this.rdbOverhangFix);
            this.groupPanel1.Controls.Add(this.rdbFix);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rdbFixAndFixHori
            // 
            this.rdbFixAndFixHori.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbFixAndFixHori.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbFixAndFixHori, "rdbFixAndFixHori");
            this.rdbFixAndFixHori.Name = "rdbFixAndFixHori";
            this.rdbFixAndFixHori.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbFixAndFixHori.CheckedChanged += new System.EventHandler(this.rdbFixAndFixHori_CheckedChanged);
            // 
            // rdbFixAndFix
            // 
            this.rdbFixAndFix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbFixAndFix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbFixAndFix, "rdbFixAndFix");
            this.rdbFixAndFix.Name = "rdbFixAndFix";
            this.rdbFixAndFix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbFixAndFix.CheckedChanged += new System.EventHandler(this.rdbFixAndFix_CheckedChanged);
            // 
            // rdbHeightFix
            // 
            this.rdbHeightFix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbHeightFix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbHeightFix, "rdbHeightFix");
            this.rdbHeightFix.Name = "rdbHeightFix";
            this.rdbHeightFix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbHeightFix.CheckedChanged += new System.EventHandler(this.rdbHeightFix_CheckedChanged);
            // 
            // rdbOverhangFix
            // 
            this.rdbOverhangFix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbOverhangFix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbOverhangFix, "rdbOverhangFix");
            this.rdbOverhangFix.Name = "rdbOverhangFix";
            this.rdbOverhangFix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbOverhangFix.CheckedChanged += new System.EventHandler(this.rdbOverhangFix_CheckedChanged);
            // 
            // rdbFix
            // 
            this.rdbFix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbFix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbFix.Checked = true;
            this.rdbFix.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbFix.CheckValue = "Y";
            resources.ApplyResources(this.rdbFix, "rdbFix");
            this.rdbFix.Name = "rdbFix";
            this.rdbFix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbFix.CheckedChanged += new System.EventHandler(this.rdbFix_CheckedChanged);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // dbSegment
            // 
            this.dbSegment.decimalPlaces = 0;
            this.dbSegment.dValue = 0D;
            resources.ApplyResources(this.dbSegment, "dbSegment");
            this.dbSegment.MeasureTyp = DoubleEdit.eMeasureTyp._Int;
            this.dbSegment.Name = "dbSegment";
            this.dbSegment.Leave += new System.EventHandler(this.dbSegment_Leave);
            // 
            // gpUpWood
            // 
            this.gpUpWood.BackColor = System.Drawing.Color.Transparent;
            this.gpUpWood.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpUpWood.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpUpWood.Controls.Add(this.rbUpWoodRightAngled);
            this.gpUpWood.Controls.Add(this.rbUpWoodVert);
            resources.ApplyResources(this.gpUpWood, "gpUpWood");
            this.gpUpWood.Name = "gpUpWood";
            this.gpUpWood.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpUpWood.Style.BackColorGradientAngle = 90;
            this.gpUpWood.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpUpWood.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUpWood.Style.BorderBottomWidth = 1;
            this.gpUpWood.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpUpWood.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUpWood.Style.BorderLeftWidth = 1;
            this.gpUpWood.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUpWood.Style.BorderRightWidth = 1;
            this.gpUpWood.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpUpWood.Style.BorderTopWidth = 1;
            this.gpUpWood.Style.CornerDiameter = 4;
            this.gpUpWood.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpUpWood.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpUpWood.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpUpWood.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpUpWood.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpUpWood.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbUpWoodRightAngled
            // 
            this.rbUpWoodRightAngled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbUpWoodRightAngled.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbUpWoodRightAngled, "rbUpWoodRightAngled");
            this.rbUpWoodRightAngled.Name = "rbUpWoodRightAngled";
            this.rbUpWoodRightAngled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbUpWoodRightAngled.CheckedChanged += new System.EventHandler(this.rbUpWoodVert_CheckedChanged);
            // 
            // rbUpWoodVert
            // 
            this.rbUpWoodVert.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbUpWoodVert.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbUpWoodVert.Checked = true;
            this.rbUpWoodVert.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbUpWoodVert.CheckValue = "Y";
            resources.ApplyResources(this.rbUpWoodVert, "rbUpWoodVert");
            this.rbUpWoodVert.Name = "rbUpWoodVert";
            this.rbUpWoodVert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbUpWoodVert.CheckedChanged += new System.EventHandler(this.rbUpWoodVert_CheckedChanged);
            // 
            // CreateCurvedSurfaceDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpUpWood);
            this.Controls.Add(this.dbSegment);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.groupPanel1);
            this.Name = "CreateCurvedSurfaceDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CreateCurvedSurfaceDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.dbSegment, 0);
            this.Controls.SetChildIndex(this.gpUpWood, 0);
            this.groupPanel1.ResumeLayout(false);
            this.gpUpWood.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
