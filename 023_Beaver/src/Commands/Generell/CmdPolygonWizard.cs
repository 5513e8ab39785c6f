/*
 * Runs a three-step command that creates a polygon plate and places it in the model. In step 1 the
 * non-modal PolyWizardDlg is shown while the main window is disabled; closing it with OK takes
 * over the polygon, thickness, tree, local polygon id and material and moves to step 2. In step 2,
 * mouse moves track a reference plane under the cursor and a left click fixes it. In step 3, mouse
 * moves show a running start point and a plate preview, Ctrl shortcuts shift the polygon, and a
 * left click inserts the plate into the project tree with an undo entry. Right clicks step back or
 * leave the command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using MCppLink;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using Beaver.Undo;

namespace Beaver.Commands.Generell
{
    public class CmdPolygonWizard : CmdMdiBase
    {
        private PolyWizardDlg mPolyWizardDlg;
        private readonly MDIParent mMdiParent;
        private double mThickness;        //dicke der rechteck/polygon platte (mm)
        private NCTreeStructW mTree;           // der in der PolyDlg erstellte Baum
        private int mLocalPolygonId;
        private readonly string[] mTextSteps = new[]
        {
            "Polygon erstellen...",
            "Ebene auswählen",
            "Polygon platzieren (Strg + W, Strg + Q)",
        };
        private Tuple<string, string> mMaterial;
        private EqPlane mRefPlane;
        private PolygonW mPolygon;
        /// <summary>
        /// mMoveIndex starts at -1 and cycles through -1, 0, 1 on Ctrl+W. mPlacePosStart is the
        /// polygon vertex index cycled by Ctrl+Q.
        /// </summary>
        private sbyte mMoveIndex = -1;
        private short mPlacePosStart;

        /// <summary>
        /// Setting Step also writes mTextSteps[value - 1] to both status bar fields, so only values
        /// 1 to 3 are valid. Other handlers read mStep directly.
        /// </summary>
        public int Step
        {
            set
            {
                mStep = value;
                mMdiParent.SetStatusBarText_ToDo(mTextSteps[value - 1]);
                mMdiParent.SetStatusBarText_Function(mTextSteps[value - 1]);
            }
            get => mStep;
        }

        protected VecXYZ PlacePoint1;		// Punkt der als Startpunkt dargestellt wird.
        protected VecXYZ Point1;
        protected VecXYZ Point2;           // Punkt der im vorherigen Schritt berechnet wurde.
        protected EqRay RefEdge;			 // Referenzkante.
        protected VecXYZ RefDir;
        protected VecXYZ SounderOnEdge;	 // Lotpunkt von SounderPt1 auf RefEdge.
        protected eBeamOrientation BeamOrientation = eBeamOrientation.right_angeled;

        public CmdPolygonWizard(MDIParent mdiParent, string cmdText) : base(mdiParent)
        {
            mTextFunction = cmdText;
            mMdiParent = mdiParent;

            SetStep1();
        }

        private void SetStep1()
        {
            Step = CmdSteps.Step1;

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();

            try
            {
                // The main window stays disabled while the wizard is open and is re-enabled in
                // FormClosed. The dialog is centred over the main window: for example, a 1000 px
                // wide window at Left 100 with a 400 px dialog gives Left = 100 + 300 = 400.
                mPolyWizardDlg = new PolyWizardDlg(mMdiParent);
                mMdiParent.SetAllEnable(false);
                mPolyWizardDlg.Left = mMdiParent.Left + (mMdiParent.Width - mPolyWizardDlg.Width) / 2;
                mPolyWizardDlg.Top = mMdiParent.Top + (mMdiParent.Height - mPolyWizardDlg.Height) / 2;
                mPolyWizardDlg.Show();
                mPolyWizardDlg.Refresh();
                mMdiParent.Refresh();
                // All results are handled in FormClosed because Show returns at once. Only OK
                // copies the dialog's outputs and moves to step 2; any other result steps the
                // command back.
                mPolyWizardDlg.FormClosed += (sender, args) =>
                {
                    mMdiParent.SetAllEnable(true);
                    if (mPolyWizardDlg.DialogResult == DialogResult.OK)
                    {
                        mPolygon = mPolyWizardDlg.MPolygon;
                        mThickness = mPolyWizardDlg.MThickness;
                        mTree = mPolyWizardDlg.MTreeStruct;
                        mLocalPolygonId = mPolyWizardDlg.MLocalPolygonId;
                        mMaterial = new Tuple<string, string>(mPolyWizardDlg.MatName, mPolyWizardDlg.VisuMatName);
                        Step = CmdSteps.Step2;
                    }
                    else
                    {
                        mMdiParent.SetOneCommandBack(mChildView);
                    }
                    mPolyWizardDlg.ReportEvent("dialog", $"Closed Polygon Wizard Dialog with DialogResult {mPolyWizardDlg.DialogResult}");
                    // After Dispose, mPolyWizardDlg.IsDisposed is true, which is the condition
                    // OnContainerMouseMove waits for before it tracks planes or start points.
                    mPolyWizardDlg.Dispose();

                    //If the model is empty automatically select a reference plane
                    if (Step == CmdSteps.Step2 && mMdiParent.D3DModelCache.objCollection.Count == 0)
                    {
                        // With no objects to pick a plane from, the plate is inserted at once with
                        // the default matrix. This skips the plane and start point steps, so
                        // Point1 and mRefPlane are not used.
                        SetStep3(true);
                    }
                };
            }
            catch (Exception)
            {
            }
        }

        private void SetStep2()
        {
            // A click in step 2 advances only when the last mouse move found a plane; otherwise
            // the click is ignored and the command stays in step 2.
            if (mRefPlane == null)
                return;
            Step = CmdSteps.Step3;

            mMdiParent.SetAllEnable(true);
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            // Auswahlparameter setzen für Auswahl
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Ortography;
            mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = false;
            mMdiParent.D3DModelCache.mParameter.mbMultySelection = false;

            // The context menu is turned off here and turned back on in SetStep3 after the plate
            // has been inserted.
            MDIParent.WithContextMenu = false;

            // mSelPoint1 takes the Get31, Get32 and Get33 entries of the matrix returned by
            // PLATE_GetMatrix.
            var refIdMatrix = mMdiParent.NcTree.PLATE_GetMatrix();
            mSelPoint1 = new VecXYZ(refIdMatrix.Get31(), refIdMatrix.Get32(), refIdMatrix.Get33());
        }

        private void SetStep3(bool defaultMatrix = false)
        {
            try
            {
                var tStruct = mMdiParent.mProject.NcTree;
                Matrix43 inv;
                // Without defaultMatrix, the transform is the inverse of the matrix that
                // EqPlane.GetMatrixInvers builds for a plane through Point1 with the reference
                // normal, scaled by 100. ShowPreview uses the same transform, so the inserted
                // plate matches the preview.
                if (!defaultMatrix)
                {
                    // Inverse Matrix, um Platte in die Lage + Ausdehnung zu bringen
                    inv = EqPlane.GetMatrixInvers(new EqPlane(Point1, mRefPlane.N) * 100);
                    inv = inv.Invert();
                }
                else
                {
                    inv = Matrix43.Init();
                }

                // The build section is made current before the material is created and set with
                // NODE_SetMaterial, and the wizard's tree is then inserted under that same
                // section.
                tStruct.NODE_SetAsCurrent(mMdiParent.mProject.CurrentBuildSectionID);

                SolidObjMaterialW mat = tStruct.StandardMaterialCreateFrom(mMaterial.Item1, mMaterial.Item2);
                tStruct.NODE_SetMaterial(mat);

                int nodeId = tStruct.BOUGH_InsertNode(mMdiParent.mProject.CurrentBuildSectionID, false, mTree, mLocalPolygonId);
                var poly = tStruct.PLATE_GetPolygon(nodeId);

                // The new node is made current, transformed with the plate matrix and has its
                // solid computed before the undo entry and the view objects are made from it.
                tStruct.NODE_SetAsCurrent(nodeId);
                tStruct.BOUGH_TranslationCoordinatesForNemetschek(nodeId, inv.ConvertW());
                tStruct.SOLID_Compute(nodeId);
                CreateUndoObject(nodeId);
                mMdiParent.view.CreateBoughObjects87(nodeId);
                mMdiParent.view.RefreshSolidModel();
                MDIParent.WithContextMenu = true;
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshRunnings();
                mMdiParent.view.RefreshBoxes();
                // Only a successful insert steps the command back. An exception is recorded with
                // Globals.AddError and leaves the command in its current step.
                mMdiParent.SetOneCommandBack(mChildView);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        private void CreateUndoObject(int newNodeId)
        {
            var tStructDel = new NCTreeStructW(false);
            // Den im Baum neu hinzugefügten Node als kopie im leeren tStructDel einsetzen, 
            int delId = tStructDel.BOUGH_InsertNode(0, true, Mdi.NcTree, newNodeId);
            // The solids of the new node are collected in the main tree, so item 0 is its own.
            // Its view objects are made by CreateBoughObjects87 afterwards.
            mMdiParent.mProject.NcTree.SOLID_CollectionCreate(newNodeId);
            MBaseObj delObj = MBaseObj.CreateFromSolid(mMdiParent.mProject.NcTree, 0);
            // If no object can be made from solid 0, the method returns before AddPartialTree and
            // AddUndo, so the placement gets no undo entry.
            var undoNcTree = new UndoNcTreeObj(mMdiParent.mProject.NcTree, eUndoTyp.Place);
            if (delObj == null)
                return;

            // Veränderungen im NCTree registrieren 
            undoNcTree.AddPartialTree(tStructDel, delId, newNodeId);
            mMdiParent.AddUndo(undoNcTree);
        }

        private void Place_RunningPlane()
        {
            // The base overload fills mRefPlane for the hovered node and may leave it null, in
            // which case nothing is flipped.
            Place_RunningPlane(ref mRefPlane);
            if (mChildView == null || mRefPlane == null)
            {
                return;
            }

            // Div. Pkt auf Ebene liegend kann die Sichtstrahl-Richtung nicht ausreichen...
            var p = mRefPlane.P + mChildView.viewRay.Dir;
            // The normal is negated when the point one view-direction step away from the plane
            // point lies more than 1e-05 from the plane according to DistanceToPoint. This makes
            // the plane's orientation depend on the viewing direction.
            if (mRefPlane.DistanceToPoint(p) > 1e-05)
            {
                mRefPlane.N *= -1.0;
            }
        }

        protected bool Get_RunningCursorPointsOnPlane(ref VecXYZ cursorWorld, ref VecXYZ desPoint)
        {
            bool result;
            // Right-angled orientation and vertical planes, whose normal Z is below 1e-06 in
            // magnitude, use the plain projection. Any other orientation on a sloped or horizontal
            // plane also passes the world Z axis (0, 0, 1) as an extra direction.
            if (BeamOrientation == eBeamOrientation.right_angeled)
            {
                result = Get_RunningCursorPointsOnPlane(mRefPlane, ref cursorWorld, ref desPoint);
            }
            else
            {
                if (System.Math.Abs(mRefPlane.N.Z) < 1e-06)
                {
                    result = Get_RunningCursorPointsOnPlane(mRefPlane, ref cursorWorld, ref desPoint);
                }
                else
                {
                    result = Get_RunningCursorPointsOnPlane(mRefPlane, new VecXYZ(0.0, 0.0, 1.0), ref cursorWorld, ref desPoint);
                }
            }
            return result;
        }

        protected void Calc_RunningStartPoint(bool useRefPlane, ref VecXYZ realPoint)
        {
            try
            {
                VecXYZ p1 = null;
                // Wenn auch in einem 2D View ein 3D Bauteil erstellt wird (wenn View 3Dach blockiert),
                // dann werden snaps ignoriert und die aktuelle Mausposition einfach in die Referenzebene projiziert
                if (useRefPlane)
                {
                    // Wenn ich auf eine Platte oder einen Stiel klicke gibt es keine Referenzebene.
                    if (mRefPlane == null)
                    {
                        // An absent plane, a failed projection or a null p1 each return early and
                        // leave Point1 and PlacePoint1 as set by the previous call.
                        return;
                    }
                    // Schnittpunkt des Mausstrahls mit der Referenzebene. (falls konstruktiv gefangen, dann den Snap).
                    if (Get_RunningCursorPointsOnPlane(ref realPoint, ref p1))
                    {
                        if (p1 == null)
                            return;
                        // Point1 keeps the snapped or projected point p1, and PlacePoint1 keeps
                        // the raw cursor point. When a RefEdge is set, both are replaced by their
                        // foot points on that edge.
                        Point1 = new VecXYZ(p1);
                        PlacePoint1 = new VecXYZ(realPoint);
                        if (RefEdge == null)
                        {
                            return;
                        }
                        Point1 = EqRay.SounderPoint(RefEdge, Point1);
                        PlacePoint1 = EqRay.SounderPoint(RefEdge, PlacePoint1);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Without the reference plane, the plain cursor point is used. If no plane has
                    // been picked yet, a plane through that point facing the normalised view
                    // direction is created, because ShowPreview builds its transform from
                    // mRefPlane.
                    Get_RunningCursorPoint(ref realPoint);
                    if (realPoint == null)
                    {
                        return;
                    }
                    if (mRefPlane == null)
                    {
                        mRefPlane = new EqPlane(realPoint, VecXYZ.Normalize(mChildView.viewRay.Dir));
                    }
                    Point1 = new VecXYZ(realPoint);
                    PlacePoint1 = new VecXYZ(realPoint);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected void Place_RunningStartPoint(VecXYZ realPoint)
        {
            if (realPoint == null)
            {
                return;
            }
            try
            {
                // Blue marks the raw cursor point, red marks the computed Point1, and an arrow
                // joins them; in the branch without a reference plane both points coincide.
                AddRuningCursorObj(realPoint, Color.Blue);
                AddRuningCursorObj(Point1, Color.Red);
                AddRunningArrowObj(realPoint, Point1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows a preview of the polygon using the parameters defined
        /// in step 1
        /// </summary>
        public void ShowPreview()
        {
            // No preview is shown until Calc_RunningStartPoint has set a start point. The old
            // preview box is cleared first so only one is ever shown.
            if (Point1 == null)
                return;
            mMdiParent.view.ClearBoxes();
            NCTreeStructW tmpStruct = new NCTreeStructW(false);
            Matrix43 inv = EqPlane.GetMatrixInvers(new EqPlane(Point1, mRefPlane.N) * 100);
            inv = inv.Invert();
            // The plate is built in a throwaway tree with the same transform SetStep3 uses, and
            // only the first solid of the resulting model is added as a box.
            tmpStruct.PLATE_Create("", mPolygon, 0, mThickness, inv.ConvertW());

            D3DSolidModel modelCache = new D3DSolidModel();
            modelCache.CreateFromNCTreeStruct(tmpStruct, 2, false);
            if (modelCache.objCollection.Count == 0)
                return;
            mMdiParent.D3DModelCache.boxCollection.Add(modelCache.objCollection[0]);
            mMdiParent.view.RefreshBoxes();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            base.OnContainerClick(sender, e);

            mChildView = (ChildViewBase)sender;
            // Left clicks, and clicks during a drag, advance the current step. Right clicks go
            // back: in step 2 they clear the display and leave the command, and in step 3 they
            // clear the preview and return to step 2. Step 1 ignores clicks because the dialog
            // drives it.
            if (mChildView.IsBeingDragged || !mMouseButtonRigth) //Beim drag mittlere scrolltaste links click abrufen
            {
                switch (Step)
                {
                    case CmdSteps.Step1:
                        break;
                    case CmdSteps.Step2:
                        SetStep2();
                        break;
                    case CmdSteps.Step3:
                        SetStep3();
                        break;
                }
            }
            else
            {
                switch (Step)
                {
                    case CmdSteps.Step1:
                        break;
                    case CmdSteps.Step2:
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.ClearRunningObjs();
                        mMdiParent.view.RefreshRunnings();
                        mMdiParent.view.RefreshBoxes();
                        mMdiParent.SetOneCommandBack(mChildView);
                        break;
                    case CmdSteps.Step3:
                        mMdiParent.view.ClearRunningObjs();
                        mMdiParent.view.ClearBoxes();
                        Step = CmdSteps.Step2;
                        break;
                }
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);

            // Mouse tracking starts only once the wizard dialog exists and has been disposed, that
            // is after it was closed, and it pauses while the view is being dragged.
            if (mPolyWizardDlg == null)
                return;
            if (!mPolyWizardDlg.IsDisposed)
                return;
            if (mChildView.IsBeingDragged)
            {
                return;
            }

            VecXYZ dummyPoint = null;
            switch (mStep)
            {
                case CmdSteps.Step2:
                    // Each move in step 2 discards the previous plane and looks for a new one only
                    // over a tree node (mCurrentTreeID >= 0), so moving over empty space leaves no
                    // plane for the next click.
                    mRefPlane = null;
                    mMdiParent.view.ClearBoxes(eBoxTypes.Plane);
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.ClearRunningObjs();
                    if (mCurrentTreeID >= 0)
                    {
                        Place_RunningPlane();
                    }
                    mMdiParent.view.RefreshBoxes();
                    break;
                case CmdSteps.Step3:
                    mMdiParent.view.ClearRunningObjs();
                    // Step 3 always calls Calc_RunningStartPoint with useRefPlane false, so the
                    // start point follows the plain cursor point.
                    Calc_RunningStartPoint(false, ref dummyPoint);
                    Place_RunningStartPoint(dummyPoint);
                    Mdi.view.RefreshRunnings();
                    ShowPreview();
                    break;
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            // Key shortcuts work only with Ctrl held and only in step 3.
            if (!e.Control || mStep != CmdSteps.Step3) 
                return;

            switch (e.KeyCode)
            {
                case Keys.Q:
                    // Ctrl+Q advances to the next vertex and wraps to 0 after the last one; with 4
                    // vertices, for example, the index runs 1, 2, 3, 0. The polygon is then
                    // translated by the negated coordinates of that vertex.
                    mPlacePosStart++;
                    if (mPlacePosStart >= mPolygon.Count)
                        mPlacePosStart = 0;
                    var p = mPolygon.Item(mPlacePosStart);
                    mPolygon.Translate(-p.X, -p.Y);
                    ShowPreview();
                    break;
                case Keys.W:
                    // Ctrl+W cycles mMoveIndex from -1 to 0 to 1 and back to -1, stores it in Flag
                    // and translates the polygon by it along Y. The first press gives 0.
                    mMoveIndex++;
                    if (mMoveIndex > 1)
                        mMoveIndex = -1;
                    mPolygon.Flag = mMoveIndex;
                    mPolygon.Translate(0, mMoveIndex);
                    ShowPreview();
                    break;
                case Keys.N:
                    // Ctrl+N shifts the polygon by 10 along X; this shortcut is not listed in the
                    // step 3 status text.
                    mPolygon.Translate(10, 0);
                    ShowPreview();
                    break;
            }

        }
    }
}
