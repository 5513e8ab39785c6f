/*
 * Previews and applies edits to a set of components as a 3D wireframe inside a dialog.
 * CreateNcTreeBuffer copies the bough of every box in the solid model from the project tree into a
 * new buffer tree and fills parallel arrays of their tree IDs and identification planes. A
 * subclass's DoInBuffer then edits the buffer, and GeneratePreview or ShowNcTree render it in the
 * 3D control. ReplaceComponents writes each buffer bough back into the project tree under the same
 * ID, recomputes its solid and records an undo step. CreateNcTreeBuffer must run before anything
 * that reads mCompoIDs, mCompoDirs or TBuffer().
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Beaver.Undo;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using BeaverRes;
using MCppLink;
using BeaverView3DCrtl;

namespace Beaver.Forms
{
    /// <summary>
    /// Summary description for ComponentPreviewBase.
    /// </summary>
    public class ComponentPreviewBaseDlg : ComponentProcessingBaseDlg
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 3D control that shows the buffer tree. The designer creates it in wireframe mode with
        /// zoom 1.
        /// </summary>
        public BeaverView3DControl beaverView3DControl1;

        /// <summary>
        /// Number of boxes in mSolidModel.boxCollection at the last CreateNcTreeBuffer call, and so
        /// the length of the three arrays below.
        /// </summary>
        protected int mCntCompo = 0;

        /// <summary>
        /// Project-tree IDs of the components being processed, in box-collection order. The replace
        /// methods skip negative entries.
        /// </summary>
        protected int[] mCompoIDs;

        /// <summary>
        /// Filled with the same tree IDs as mCompoIDs, since the buffer keeps each copied bough
        /// under its project-tree ID.
        /// </summary>
        protected int[] mBufferIDs;

        /// <summary>
        /// Identification plane of each component, at the same index as mCompoIDs.
        /// ComputeModelCenter uses the plane points to find the view center.
        /// </summary>
        protected EqPlane[] mCompoDirs;

        protected bool mbDoNotCompute = true;

        /// <summary>
        /// View center cached by the last first-time preview. It stays null when no component
        /// planes exist.
        /// </summary>
        protected fXYZ mModelCenter = null;

        public ComponentPreviewBaseDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public ComponentPreviewBaseDlg(MDIParent parent, ChildViewBase ChildView) : base(parent, ChildView)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public ComponentPreviewBaseDlg(D3DSolidModel model, NCTreeStructW tree,
            StringManager stringMan) : base(tree, stringMan, model, true)
        {
            InitializeComponent();
            // Set after InitializeComponent, because the designer code resets this flag to false.
            beaverView3DControl1.IsCalledFromDormebex = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentPreviewBaseDlg));
            BeaverDll.Common.fXYZ fxyz1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.command = null;
            this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.Wireframe;
            this.beaverView3DControl1.IsCalledFromDormebex = false;
            this.beaverView3DControl1.Name = "beaverView3DControl1";
            this.beaverView3DControl1.objectOrigin = fxyz1;
            this.beaverView3DControl1.ShowContextMenu = true;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            this.beaverView3DControl1.zoomFactor = 1F;
            // 
            // ComponentPreviewBaseDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.beaverView3DControl1);
            this.DoubleBuffered = true;
            this.Name = "ComponentPreviewBaseDlg";
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region Show_Routines

        /// <summary>
        /// Berechnet SolidModel von rootID und zeigt dieses in der 3D-Darstellung
        /// </summary>
        /// <param name="rootID"></param>
        protected void ShowNcTree(Int32 rootID)
        {
            // Every exception is logged through Globals.AddError, so a failed preview leaves the
            // control showing what it showed before.
            try
            {
                D3DSolidModel model = new D3DSolidModel();
                // Builds the solid only from the subtree of the buffer under rootID, not from the
                // whole buffer.
                model.CreateFromNCTreeStruct(this.TBuffer(), rootID, null);

                // Only the first call sets the camera from the model center and the child view's
                // angles. Later calls pass null for center and angles.
                if (this.mbFirstCall)
                {
                    VisualAngles visualAngles = null;
                    this.mModelCenter = this.ComputeModelCenter();
                    if (this.mChildView != null)
                    {
                        visualAngles = this.mChildView.GetVisualAngles();
                    }

                    // With no component planes, the center is null and a zoom factor of 0 is
                    // passed instead of 1.
                    if (this.mModelCenter == null)
                    {
                        this.beaverView3DControl1.ShowD3DModel(model, this.mModelCenter, visualAngles,
                            0.0F);
                    }
                    else
                    {
                        this.beaverView3DControl1.ShowD3DModel(model, this.mModelCenter, visualAngles,
                            1.0F);
                    }
                }
                else
                {
                    // Later calls pass null for center and angles together with zoom 1.
                    this.beaverView3DControl1.ShowD3DModel(model, null, null, 1.0F);
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Berechnet 3D-Darstellung des NCTreeStructs
        /// </summary>
        /// <param name="isNewPreview">true, neue Vorschau-Darstellung</param>
        protected void GeneratePreview(bool isNewPreview)
        {
            try
            {
                // The caller decides whether the camera is set up again. InvalidateBuffer passes
                // mbFirstCall here.
                if (isNewPreview)
                {
                    VisualAngles visualAngles = null;
                    this.mModelCenter = this.ComputeModelCenter();
                    if (this.mChildView != null)
                    {
                        visualAngles = this.mChildView.GetVisualAngles();
                    }

                    if (this.mModelCenter == null)
                    {
                        // With no center, a zoom factor of 0 is passed, the same choice
                        // ShowNcTree(int) makes.
                        this.beaverView3DControl1.ShowNcTree(this.TBuffer(), this.mModelCenter,
                            visualAngles, 0.0F);
                    }
                    else
                    {
                        this.beaverView3DControl1.ShowNcTree(this.TBuffer(), this.mModelCenter,
                            visualAngles, 1.0F);
                    }
                }
                else
                {
                    // Repeat previews pass the buffer again with null center and angles.
                    this.beaverView3DControl1.ShowNcTree(this.TBuffer(), null, null, 1.0F);
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// 1. look for problems (e.g. wrongly entered parameters)
        /// 2. write boxes in NC tree and computes them
        /// </summary>
        protected void InitializePreview()
        {
            // When the copy fails, the error has already been logged and DoInBuffer is skipped, so
            // a subclass never edits a half-built buffer.
            if (!this.CreateNcTreeBuffer())
            {
                return;
            }

            this.DoInBuffer();
        }

        /// <summary>
        /// Berechnet den Mittelpunkt aller zu bearbeitenden Bauteilen
        /// </summary>
        /// <returns>Mittelpunkt der Bauteilen</returns>
        protected fXYZ ComputeModelCenter()
        {
            // A null result tells the callers to pass zoom 0 instead of 1.
            if (mCompoDirs == null || mCompoDirs.Length == 0)
            {
                return null;
            }

            // Starts with an inverted box far outside any real coordinates, so the first plane
            // point sets both corners.
            VecXYZ minPoint = new VecXYZ(1e16, 1e16, 1e16);
            VecXYZ maxPoint = new VecXYZ(-1e16, -1e16, -1e16);
            foreach (EqPlane plane in this.mCompoDirs)
            {
                // Null planes are skipped. If every plane is null, the corners stay at ±1e16 and
                // the midpoint works out to (0,0,0).
                if (plane == null)
                {
                    continue;
                }

                // Widens the box component by component with each plane point.
                minPoint.GetMin(minPoint, plane.P);
                maxPoint.GetMax(maxPoint, plane.P);
            }

            // Midpoint of the box. For example, points (0,0,0) and (10,4,2) give the center
            // (5,2,1).
            return new fXYZ((minPoint.fX + maxPoint.fX) * 0.5f, (minPoint.fY + maxPoint.fY) * 0.5f,
                (minPoint.fZ + maxPoint.fZ) * 0.5f);
        }
        #endregion

        #region OverrideClasses
        /// <summary>
        /// Zeigt Hauptfenster
        /// </summary>
        /// <param name="bSetZoom">true stellt View2D auf den Zoom zurück der vom Menü stammt. Sonst entspricht der Zoom dem Vorschau-Zoom.</param>
        protected override void ShowNcTree(bool bSetZoom)
        {
            try
            {
                // Nothing is drawn or refreshed until CreateNcTreeBuffer has set a buffer.
                if (TBuffer() != null)
                {
                    if ((this.mChildView != null) || (mSolidModel != null))
                    {
                        // When the menu zoom is requested and a child view exists, the view's
                        // angles are used with a fixed zoom of 5.
                        if (bSetZoom && this.mChildView != null)
                        {
                            this.mChildView.GetZoomFactor();
                            VisualAngles visualDirection = this.mChildView.GetVisualAngles();
                            this.beaverView3DControl1.ShowNcTree(this.TBuffer(), this.mModelCenter, visualDirection, 5);
                        }
                        else
                        {
                            //Zoomfaktor übernehmen
                            float zoomFactor = this.beaverView3DControl1.zoomFactor;
                            // Otherwise the control's current zoom and direction are passed back
                            // in, so redrawing keeps the user's view of the preview.
                            VisualAngles visualDirection = this.beaverView3DControl1.visualDirection;
                            this.beaverView3DControl1.ShowNcTree(this.TBuffer(), this.mModelCenter, visualDirection, zoomFactor);
                        }
                    }
                    // Runs whenever a buffer exists, even when neither a child view nor a solid
                    // model was available to redraw.
                    this.beaverView3DControl1.RefreshBoxes();
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Makes copy of NCTreeStruct and prepares preview.
        /// </summary>
        /// <returns>false falls NCTreeBuffer nicht erstellt werden konnte</returns>
        protected override bool CreateNcTreeBuffer()
        {
            try
            {
                // Reads the box collection again on every call, so each rebuild starts from the
                // unedited components in the project tree. A null mSolidModel throws here and the
                // method returns false.
                this.mCntCompo = this.mSolidModel.boxCollection.Count;
                this.mBufferIDs = new int[this.mCntCompo];
                this.mCompoIDs = new Int32[this.mCntCompo];
                this.mCompoDirs = new EqPlane[this.mCntCompo];

                // A new buffer tree replaces the old one, so edits from earlier rebuilds are
                // dropped.
                this.SetBufferTree(new NCTreeStructW(true));
                Int32 i = 0;
                foreach (MBaseObj obj in this.mSolidModel.boxCollection)
                {
                    this.mCompoIDs[i] = obj.mTreeID;
                    this.mBufferIDs[i] = obj.mTreeID;
                    this.mCompoDirs[i] = obj.mIdentPoint;
                    // Moves the project tree's current node to the component's parent client, so
                    // that NODE_GetCurrentMatrix gives the parent's placement.
                    this.ProjectTree().NODE_SetAsCurrent(obj.mTreeID);
                    this.ProjectTree().NODE_ClientParentAsCurrent();
                    // Adds a logical client node carrying the parent's matrix to the buffer, then
                    // copies the component's bough under it. This keeps the copy in its world
                    // position and under the project ID that the replace methods look up.
                    this.TBuffer().BOUGH_InsertNode(
                        this.TBuffer().NODE_CreateLogicalClient(0, "", this.ProjectTree().NODE_GetCurrentMatrix()), true,
                        this.ProjectTree(), obj.mTreeID);
                    i++;
                }

                // When the project tree's generation level 0 is 0, the buffer gets the boring
                // generation-level scheme.
                if (this.ProjectTree().GetGenLevel(0) == 0)
                {
                    ProjectData.SetBoringGenLevel_Scheme(this.TBuffer());
                }

                return true;
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Ersetzt alte Bauteile mit neuen
        /// </summary>
        protected override void ReplaceComponents()
        {
            try
            {
                // Without an MDI parent, the variant without undo or cache updates is used.
                if (mMdiParent == null)
                {
                    this.ReplaceComponentsForAllplan();
                    return;
                }

                NCTreeStructW tBufferOld;
                Int32 cntObj;
                // One undo record gathers every replaced bough, so a single undo reverts the whole
                // dialog action.
                UndoNcTreeObj undo = new UndoNcTreeObj(this.ProjectTree(), Beaver.Undo.eUndoTyp.Replace);
                undo.text = this.Text;
                foreach (int bufferID in this.mCompoIDs)
                {
                    if (bufferID >= 0)
                    {
                        // The old bough is copied before it is replaced, because BOUGH_Replace
                        // overwrites it in the project tree and the undo record needs the
                        // original.
                        tBufferOld = new NCTreeStructW(false);
                        tBufferOld.BOUGH_InsertNode(0, true, this.ProjectTree(), bufferID);
                        if (this.ProjectTree().BOUGH_Replace(bufferID, this.TBuffer(), bufferID))
                        {
                            // New solid objects are only added to the cache's replace collection
                            // when the solid computes. The undo part is recorded for any
                            // successful replace.
                            if (this.ProjectTree().SOLID_Compute(bufferID))
                            {
                                cntObj = this.ProjectTree().SOLID_CollectionCreate(bufferID);
                                // SOLID_CollectionCreate returns the number of created objects.
                                // Each one is converted by its index into an MBaseObj.
                                for (int i = 0; i != cntObj; i++)
                                {
                                    mMdiParent.D3DModelCache.replaceObjCollection.Add(MBaseObj.CreateFromSolid(this.ProjectTree(), i));
                                }
                            }
                            undo.AddPartialTree(tBufferOld, bufferID, bufferID);
                        }
                    }
                }
                // Roof numbers are cut only after every component has been replaced, in a second
                // pass over the same IDs.
                foreach (int id in this.mCompoIDs)
                {
                    if (id >= 0)
                    {
                        this.mMdiParent.mProject.RoofNumbersAutoCut(id);
                    }
                }

                // The undo record is pushed onto the parent only if it has not been disposed.
                if (!undo.disposed)
                {
                    this.mMdiParent.AddUndo(undo);
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Replace components in NCTree of Allplan. A call from Allplan is made.
        /// </summary>
        protected override void ReplaceComponentsForAllplan()
        {
            // Replaces and recomputes each ID without an undo record or cache update. Negative IDs
            // are not filtered here.
            foreach (int bufferID in this.mCompoIDs)
            {
                if (this.ProjectTree().BOUGH_Replace(bufferID, this.TBuffer(), bufferID))
                {
                    if (this.ProjectTree().SOLID_Compute(bufferID))
                    {
                        this.ProjectTree().SOLID_CollectionCreate(bufferID);
                    }
                }
            }
        }

        /// <summary>
        /// Computes NCTreeBufferStruct and shows the 3D representation in a 3D control
        /// </summary>
        protected override void InvalidateBuffer()
        {
            // Rebuilds from the project tree, lets the subclass apply its edits and shows the
            // result. A failed copy leaves the old preview in place.
            if (!this.CreateNcTreeBuffer())
            {
                return;
            }
            this.DoInBuffer();
            this.GeneratePreview(this.mbFirstCall);
        }

        /// <summary>
        /// Follows the same steps as ReplaceComponents, but first removes the bough's objects from
        /// the parent's view and adds the new tessellated objects to the view directly instead of
        /// to the cache's replace collection.
        /// </summary>
        protected void RePlaceComponentsNew()
        {
            try
            {
                if (mMdiParent == null)
                {
                    this.ReplaceComponentsForAllplan();
                    return;
                }

                NCTreeStructW tBufferOld;
                Int32 cntObj;
                UndoNcTreeObj undo = new UndoNcTreeObj(this.ProjectTree(), Beaver.Undo.eUndoTyp.Replace);
                undo.text = this.Text;
                foreach (int bufferID in this.mCompoIDs)
                {
                    if (bufferID >= 0)
                    {
                        // The view objects are deleted before the tree changes, while bufferID
                        // still refers to the old bough.
                        mMdiParent.view.DeleteBoughObjects(bufferID);
                        tBufferOld = new NCTreeStructW(false);
                        tBufferOld.BOUGH_InsertNode(0, true, this.ProjectTree(), bufferID);
                        if (this.ProjectTree().BOUGH_Replace(bufferID, this.TBuffer(), bufferID))
                        {
                            if (this.ProjectTree().SOLID_Compute(bufferID))
                            {
                                cntObj = this.ProjectTree().SOLID_CollectionCreate(bufferID);
                                for (int i = 0; i != cntObj; i++)
                                {
                                    mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(this.ProjectTree(), i));
                                }
                            }
                            undo.AddPartialTree(tBufferOld, bufferID, bufferID);
                        }
                    }
                }
                // Roof numbers are cut after all replacements, as in ReplaceComponents.
                foreach (int id in this.mCompoIDs)
                {
                    if (id >= 0)
                    {
                        this.mMdiParent.mProject.RoofNumbersAutoCut(id);
                    }
                }

                if (!undo.disposed)
                {
                    this.mMdiParent.AddUndo(undo);
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }
        #endregion
    }
}
