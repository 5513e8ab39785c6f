/*
 * Runs a three-step interactive command that turns selected surface objects into a new, separate
 * tree and passes it to a save dialog. Step 1 collects tree IDs of picked surface objects, step 2
 * picks a plane, and step 3 tracks the mouse for a point relative to that plane; a right click
 * goes back one step. The command expects the model cache's box collection to hold one box per
 * picked object, followed by the plane box. CreateTimber reads each object's face geometry in
 * global coordinates and maps it into a frame built from the plane and the chosen point. It then
 * centres the geometry in Y and Z and writes it, with its materials, into the new tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeaverDll;
using BeaverDll.Common;
using System.Drawing;
using BeaverDll.View3D;
using System.Windows.Forms;
using MCppLink;
using Beaver.Forms.Components;

namespace Beaver.Commands.Components
{
    class CmdCreateTimConSys : CmdMdiBase
    {
        /// <summary>
        /// Tree IDs of the picked objects, in pick order. Their count is also the index of the
        /// plane box in the box collection, and CreateTimber expands each entry into face geometry.
        /// </summary>
        List<int> mPickedIDs = new List<int>();
        /// <summary>
        /// Plane chosen in step 2, copied from the plane box. It is null until step 3 and is reset
        /// each time step 2 starts. The mouse preview uses it for the projection arrow, and
        /// CreateTimber uses a copy scaled by 100.
        /// </summary>
        EqPlane mRefPlane;

        //######################################################################

        internal CmdCreateTimConSys(MDIParent parent, bool isContext)
            : base(parent)
        {
            mTextFunction = "Verbinder anlegen";
            mTextStep1 = "Flächenobjekt wählen";
            mTextStep2 = "Ebene für Objektachse wählen";
            mTextStep3 = "Richtung der Objektachse wählen";

            // In context mode the current boxes become the picked objects and step 1 is skipped.
            // The box count then equals mPickedIDs.Count when step 2 adds the plane box.
            if (isContext)
            {
                // im Kontextmenü sind die Objekte schon selectiert 
                mPickedIDs = new List<int>();
                foreach (BeaverDll.View3D.XModel.MBaseObj bas in mMdiParent.D3DModelCache.boxCollection)
                {
                    mPickedIDs.Add(bas.mTreeID);
                }
                SetStep2();
            }
            else
            {
                // mit Tastenklick passiert Schritt 1
                SetStep1();
            }
        }

        //######################################################################

        void SetStep1()
        {
            // Step 1 installs a click selector limited to surface objects; each click then reaches
            // OnContainerClick with mCurrentTreeID set.
            try
            {
                //Step1
                mStep = 1;

                // Statusmeldung in die Statusbar schreiben
                ShowCurrendStatus();

                // Koordinatenstart
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.surfaceObject);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        void SetStep2()
        {
            // Clearing the plane first means the step 3 preview projects only onto a plane picked
            // in this pass. The selector asks for a single plane point.
            try
            {
                //Step2
                mStep = 2;

                // Statusmeldung in die Statusbar schreiben
                ShowCurrendStatus();

                mRefPlane = null;

                // Koordinatenstart
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.planePoint, 1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        void SetStep3()
        {
            // The plane box is read at index mPickedIDs.Count, the first box after those of the
            // picked objects; with three picked objects it is box 3. Cloning keeps the stored
            // plane separate from later changes to the boxes.
            try
            {
                //Step3
                mStep = 3;

                // Statusmeldung in die Statusbar schreiben
                ShowCurrendStatus();

                // die gewählte Ebene speichern
                mRefPlane = EqPlane.Clone(mMdiParent.D3DModelCache.boxCollection[mPickedIDs.Count].mIdentPoint);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                mChildView = (ChildViewBase)sender;
                if (mChildView == null) { return; }

                // A right click undoes one step: mStep is decremented first, and the switch
                // handles the step being returned to.
                if (!mChildView.IsBeingDragged && mMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        // Leaving step 1 cancels the command: boxes and running objects are
                        // cleared and redrawn before control returns to the previous command.
                        case 0:
                            Mdi.view.ClearBoxes();
                            Mdi.view.ClearRunningObjs();
                            Mdi.view.RefreshRunnings();
                            Mdi.view.RefreshBoxes();
                            Mdi.SetOneCommandBack(mChildView);
                            break;
                        case 1:
                            SetStep1();
                            break;
                        case 2:
                            // Going back from step 3 to step 2 removes the plane box, so the
                            // collection again ends with the picked objects and the index used by
                            // SetStep3 stays valid for the next plane pick.
                            mMdiParent.D3DModelCache.boxCollection.RemoveAt(mPickedIDs.Count);
                            SetStep2();
                            break;
                    }
                }
                else if (!mChildView.IsBeingDragged)
                {
                    switch (this.mStep)
                    {
                        case 1:// Objektselektion + Filter aufsetzen
                            // Clicks toggle membership: a valid ID not yet picked is added, and a
                            // picked one is removed. If a removal empties the list, the handler
                            // returns and the command stays in step 1.
                            if (mCurrentTreeID >= 0 && !mPickedIDs.Contains(mCurrentTreeID))
                                mPickedIDs.Add(mCurrentTreeID);
                            else if (mPickedIDs.Contains(mCurrentTreeID))
                            {
                                mPickedIDs.Remove(mCurrentTreeID);
                                if (mPickedIDs.Count == 0)
                                    return;
                            }

                            // Without multi-selection the first pick moves straight to step 2;
                            // with it enabled, a click here only updates the list.
                            if (!mMdiParent.D3DModelCache.mParameter.mbMultySelection && mPickedIDs.Count > 0)
                                SetStep2();
                            break;
                        case 2:// Fläche Auswählen
                            SetStep3();
                            break;
                        case 3://den Punkt für das koordinatenbasierte System wählen 
                            // The point comes from the last mouse move; if no model point or
                            // intersection point was under the cursor, nothing is created.
                            if (this.mSelPoint1 == null)
                                return;
                            CreateTimber();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                MDIParent p = Mdi;
                mChildView = (ChildViewBase)sender;
                if (mChildView == null) { return; }

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    // In step 3 the preview is rebuilt on every move. A model point takes
                    // precedence over an intersection point, and mSelPoint1 stays null when
                    // neither exists, which the click handler checks.
                    if (this.mStep == 3)
                    {
                        p.view.ClearRunningObjs();
                        mSelPoint1 = null;
                        if (mMdiParent.D3DModelCache.mParameter.mCurModelPoint != null)
                        {
                            mSelPoint1 = mMdiParent.D3DModelCache.mParameter.mCurModelPoint;
                        }
                        else if (mMdiParent.D3DModelCache.mParameter.mCurInterPoint != null)
                        {
                            mSelPoint1 = mMdiParent.D3DModelCache.mParameter.mCurInterPoint.P;
                        }

                        if (mSelPoint1 != null)
                        {
                            this.AddRuningCursorObj(mSelPoint1, Color.Red);

                            VecXYZ proPoint = EqPlane.GetPointProjection(mRefPlane, mSelPoint1);
                            // The arrow from the point's foot on the plane to the point is drawn
                            // only when the point lies more than 0.0001 off the plane; a point on
                            // the plane shows just the red cursor.
                            if (proPoint != null && proPoint.GetDistanceTo(mSelPoint1) > 0.0001)
                            {
                                this.AddRunningArrowObj(proPoint, mSelPoint1);
                            }
                        }
                        p.view.RefreshBoxes();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // When control returns from a sub-command, a box beyond the picked objects means a
                // plane was picked, so the command resumes at step 3; otherwise it starts over at
                // step 1.
                if (cmdArgs.Mdi.D3DModelCache.boxCollection.Count > mPickedIDs.Count)
                    SetStep3();
                else
                    SetStep1();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        public override void ReturnToParentCmd(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        void CreateTimber()
        {
            try
            {
                // The plane and the point are scaled by 100 before they are combined with the face
                // points read from the tree.
                EqPlane refplane = mRefPlane * 100;
                mSelPoint1 *= 100;

                // The frame running from the point's foot on the plane towards the chosen point is
                // inverted, so MultPoint maps global points into that frame's local coordinates.
                Matrix43 m = Matrix43.FromTwoPoints(EqPlane.GetPointProjection(refplane, mSelPoint1), mSelPoint1).Invert();
                List<List<XYZW>> ptsLists = new List<List<XYZW>>();
                List<List<XYZW>> texLists = new List<List<XYZW>>();
                List<List<Face>> facesLists = new List<List<Face>>();
                List<AttributeW> materials = new List<AttributeW>();
                List<string> names = new List<string>();

                foreach (int id in mPickedIDs)
                {
                    if (mMdiParent.NcTree.NODE_GetMachineNumber(id) == 20001)/* wenn Klammer gehören die CKB's zu der Klammer geschrieben */
                    {
                        mMdiParent.NcTree.NODE_SetAsCurrent(id);
                        int n = mMdiParent.NcTree.NODE_ClientGetCnt();
                        for (int i = 0; i < n; ++i)
                        {
                            // The node is made current again on every pass because AddObjToLists
                            // switches the current node with NODE_SetCurrent, and NODE_ClientGetID
                            // reads the client of the current node.
                            mMdiParent.NcTree.NODE_SetAsCurrent(id);
                            AddObjToLists(mMdiParent.NcTree.NODE_ClientGetID(i), ptsLists, texLists, facesLists, materials, names);
                        }
                    }
                    else
                    {
                        // Any other ID is collected as a single object.
                        AddObjToLists(id, ptsLists, texLists, facesLists, materials, names);
                    }
                }
                // AddObjToLists has already brought the points to global coordinates. This pass
                // maps them into the axis frame and rebuilds each point from the transformed X, Y
                // and Z.
                foreach (List<XYZW> l in ptsLists)
                {
                    for (int i = 0; i < l.Count; ++i)
                    {
                        VecXYZ p = m.MultPoint(l[i]);
                        l[i] = new XYZW(p.X, p.Y, p.Z);
                    }
                }

                // The bounding box starts from the first point of the first list. If no object
                // returned face geometry, this indexing throws and the catch below reports the
                // error.
                double minx = ptsLists[0][0].GetX();
                double maxx = ptsLists[0][0].GetX();
                double miny = ptsLists[0][0].GetY();
                double maxy = ptsLists[0][0].GetY();
                double minz = ptsLists[0][0].GetZ();
                double maxz = ptsLists[0][0].GetZ();
                foreach (List<XYZW> l in ptsLists)
                {
                    foreach (XYZW p in l)
                    {
                        minx = Math.Min(minx, p.GetX());
                        maxx = Math.Max(maxx, p.GetX());
                        miny = Math.Min(miny, p.GetY());
                        maxy = Math.Max(maxy, p.GetY());
                        minz = Math.Min(minz, p.GetZ());
                        maxz = Math.Max(maxz, p.GetZ());
                    }
                }
                // Y and Z are shifted so the bounding box is centred on the X axis, while X stays
                // as mapped. Example: miny 2 and maxy 6 give w1 4 and wz -4, which moves Y from
                // 2..6 to -2..2; wy does the same for Z using w2.
                double w1 = maxy - miny;
                double w2 = maxz - minz;

                double wy = -w2 / 2 - minz;
                double wz = -w1 / 2 - miny;
                foreach (List<XYZW> l in ptsLists)
                {
                    for (int i = 0; i < l.Count; ++i)
                    {
                        XYZW p = l[i];
                        l[i] = new XYZW(p.GetX(), p.GetY() + wz, p.GetZ() + wy);
                    }
                }

                // The result tree has one logical node with one face object per collected list
                // beneath it. The five lists are parallel, so index i selects matching points,
                // texture coordinates, faces, name and material.
                NCTreeStructW nTree = new NCTreeStructW(false);

                int id0 = nTree.NODE_CreateLogicalClient(0, "Verbinder", new Matrix43W());

                for (int i = 0; i < ptsLists.Count; i++)
                {
                    nTree.NODE_SetAsCurrent(id0);
                    int temp_id = nTree.NODE_CreateFaceObj(names[i], 80604, ptsLists[i], texLists[i], facesLists[i], new Matrix43W());
                    // A material can be null because AddObjToLists adds null when neither
                    // attribute exists; such faces get no material.
                    if (materials[i] != null)
                    {
                        nTree.NODE_SetCurrent(temp_id);
                        // Values that start with neither RGB nor v_RGB are copied back as the same
                        // named attribute; RGB values are parsed into a material instead.
                        if (!materials[i].cVal.StartsWith("RGB") && !materials[i].cVal.StartsWith("v_RGB"))
                        {
                            nTree.NODE_AttribSet(materials[i].cName, materials[i].cVal, false);
                        }
                        else
                        {
                            SolidObjMaterialW matW = new SolidObjMaterialW();
                            matW.MatName = materials[i].cVal;
                            // The value is split at underscores, and a sixth token means there is
                            // a prefix before RGB, which offset 1 skips. Example: RGB_255_0_0_1
                            // gives colour 255,0,0 and textured 1, and v_RGB_10_20_30_0 gives
                            // 10,20,30 and 0.
                            string[] tokens = materials[i].cVal.Split('_');
                            int offset = 0;
                            if (tokens.Length > 5)
                                offset = 1;
                            matW.lIsTextured = int.Parse(tokens[4 + offset]);
                            matW.SetColor(int.Parse(tokens[1 + offset]), int.Parse(tokens[2 + offset]), int.Parse(tokens[3 + offset]));
                            nTree.NODE_SetMaterial(matW);
                        }
                    }
                }

                /* Elementdialog */
                SaveTimConSysDlg dlg = new SaveTimConSysDlg(mMdiParent, nTree, names[0]);

                // The dialog receives the new tree and the first object's name. Boxes are cleared
                // once it closes, whatever the outcome.
                dlg.ShowDialog();
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        void TransList(List<XYZW> l, Matrix43W mat)
        {
            try
            {
                // Points are replaced in place, so the caller's list ends up transformed by mat.
                for (int i = 0; i < l.Count; ++i)
                {
                    XYZW p = mat.MultPoint(l[i].GetX(), l[i].GetY(), l[i].GetZ());
                    l[i] = p;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################

        void AddObjToLists(int id, List<List<XYZW>> ptsLists, List<List<XYZW>> texLists, List<List<Face>> facesLists, List<AttributeW> materials, List<string> names)
        {
            try
            {
                List<XYZW> pts = new List<XYZW>();
                List<XYZW> tex = new List<XYZW>();
                List<Face> faces = new List<Face>();

                // Only objects that return face geometry are appended, and then each of the five
                // lists gets one entry, which keeps them index-aligned for CreateTimber.
                if (mMdiParent.NcTree.NODE_GetFaceObj(id, pts, tex, faces))
                {
                    ptsLists.Add(pts);
                    texLists.Add(tex);
                    facesLists.Add(faces);
                    mMdiParent.NcTree.NODE_SetCurrent(id);
                    names.Add(mMdiParent.NcTree.NODE_GetName());

                    // The material falls back to VisuMat when the node has no Material attribute;
                    // either may be null and is added as it is.
                    AttributeW material = mMdiParent.NcTree.NODE_AttribGet("Material");
                    if (material == null)
                        material = mMdiParent.NcTree.NODE_AttribGet("VisuMat");
                    materials.Add(material);
                    // Transforming after appending still changes the collected data, because pts
                    // is the same list object that was added to ptsLists.
                    TransList(pts, mMdiParent.NcTree.NODE_GetMatrix(id)); /* Matrix zur Geometry multiplizieren */
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //######################################################################
    }
}
