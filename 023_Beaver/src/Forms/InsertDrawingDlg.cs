/*
 * Lists the open and exported drawing views, previews the one the user picks, and places a copy of
 * it on the active multi-view plan. Picking a list entry finds the matching form and stores it in
 * mCurrentDrawing. A 2D drawing is previewed as a rendered bitmap. A 3D view is captured from its
 * back buffer as a JPEG and wrapped in a temporary 2D view that holds one image. Insert then
 * either places the drawing straight into the next free cell of a row/column grid, or hands the
 * dialog to a CmdInsertDrawing command and hides itself. InsertDrawing and PlaceDrawing copy the
 * drawing's partials, view properties and objects into the plan, using mCurrentDrawing, mOrigin,
 * mAssociated and Scalar, so a selection must come before any insert.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using DevComponents.Editors;
using BeaverDll.View3D;
using Beaver.Intern.Views;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar.Controls;
using Beaver.SectionDrawing2D;
using DevComponents.DotNetBar;
using BeaverDll.View2D;
using Beaver.Commands;
using DoubleEdit;
using SharpDX.Direct3D9;

namespace Beaver.Forms
{
    public class InsertDrawingDlg : Office2007Form
    {
        /// <summary>
        /// Main window that supplies the child views, exported views, the active plan and the
        /// command list.
        /// </summary>
        private MDIParent mMdiParent;
        /// <summary>
        /// Number of grid cells filled so far in raster mode; the next cell is mCounter + 1,
        /// counted row by row from the top left.
        /// </summary>
        private int mCounter;
        public ChildViewBase mCurrentDrawing;
        /// <summary>
        /// Centre of the selected drawing's bounding box; btnInsert_Click moves this point to the
        /// centre of the target cell.
        /// </summary>
        public VecXY mOrigin;
        /// <summary>
        /// True unless the non-associated box is checked; PlaceDrawing then shares the source
        /// partials' view angles and 2D objects instead of converting them to static lines.
        /// </summary>
        public bool mAssociated;
        private IContainer components = null;
        private PictureBox pictureBox;
        private Panel panel;
        private ButtonX btnClose;
        private ButtonX btnInsert;
        private LabelX labelX1;
        private DoubleBox dbScal;
        private CheckBoxX chbNonAssociated;
        internal ListViewEx listBox;
        private GroupPanel grpRaster;
        private IntegerInput numColumns;
        private IntegerInput numRaws;
        private LabelX labelX3;
        private LabelX labelX2;
        private CheckBoxX chbRaster;

        public InsertDrawingDlg(MDIParent parent)
        {
            InitializeComponent();
            mMdiParent = parent;
        }

        /// <summary>
        /// Factor that converts the drawing's own scale denominator to the one typed in dbScal. For
        /// example, a drawing at mMasure 50 with 100 entered gives 0.5, which halves the drawing on
        /// the plan. The field is enabled only for single-partial drawings, so other drawings use
        /// 1.
        /// </summary>
        public double Scalar
        {
            get
            {
                if (dbScal.Enabled)
                {
                    return mCurrentDrawing.graphics2D[0].mMasure / dbScal.dValue;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Unions the boxes of all PartialObjects into rec and keeps its centre in mOrigin. It then
        /// renders the shared objects through a throwaway ChildView2D framed on that box.
        /// GetThumbnailImage at full size makes a separate image, so the rendered bitmap can be
        /// disposed while the copy stays in the picture box.
        /// </summary>
        private void ShowPreview()
        {
            try
            {
                RectangleXY rec = new RectangleXY();
                foreach (PartialObjects obj in mCurrentDrawing.graphics2D.theDrawingObjs)
                {
                    obj.GetBox(rec);
                }
                mOrigin = rec.centerPt;
                ChildView2D viewer = new ChildView2D(mMdiParent);
                viewer.graphics2D.Add(new D2DPartialGraphics(viewer.graphics2D, 0.0, 0.0, 0.0, 0.0));
                viewer.graphics2D.theDrawingObjs = mCurrentDrawing.graphics2D.theDrawingObjs;
                viewer.graphics2D.mIsLayout = false;
                viewer.graphics2D.theDevice.SetView(rec, true);
                Bitmap img = viewer.graphics2D.CreateBitmap();
                pictureBox.Image = img.GetThumbnailImage(img.Width, img.Height, null, IntPtr.Zero);
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                img.Dispose();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void InsertDrawingDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // Scale 1 and a disabled Insert button until a list entry is selected.
                dbScal.dValue = 1.0;
                btnInsert.Enabled = false;
                grpRaster.Enabled = false;
                // The active child is cast to a 2D view, so the dialog expects a 2D plan to be
                // active. Raster placement is offered only when that plan holds exactly one
                // PartialObjects entry.
                ChildViewBase2D viewer = (ChildViewBase2D)mMdiParent.ActiveChildViewBase;
                if (viewer.graphics2D.theDrawingObjs.Count == 1)
                    chbRaster.Enabled = true;
                else
                    chbRaster.Enabled = false;
                // Child windows that are ChildViewBase, and whose machineNumber is not 82008, are
                // listed by window text. An entry turns red when the plan already holds a
                // PartialObjects named after the view's caption; PlaceDrawing gives inserted
                // drawings exactly that name.
                foreach (Form form in mMdiParent.MdiChildren)
                {
                    ChildViewBase drawing = form as ChildViewBase;
                    if (drawing != null && drawing.viewInfo.machineNumber != 82008)
                    {
                        listBox.Items.Add(form.Text);
                        foreach (PartialObjects obj in viewer.mGraphics.theDrawingObjs)
                        {
                            if (obj.Name == drawing.viewInfo.viewCaption)
                            {
                                listBox.Items[listBox.Items.Count - 1].ForeColor = Color.Red;
                                break;
                            }
                        }
                    }
                }
                // Same listing for exported views, which here must be ChildViewBase2D.
                foreach (Form form in mMdiParent.ExportedViews)
                {
                    ChildViewBase2D drawing = form as ChildViewBase2D;
                    if (drawing != null && drawing.viewInfo.machineNumber != 82008)
                    {
                        listBox.Items.Add(form.Text);
                        foreach (PartialObjects obj in viewer.mGraphics.theDrawingObjs)
                        {
                            if (obj.Name == drawing.viewInfo.viewCaption)
                            {
                                listBox.Items[listBox.Items.Count - 1].ForeColor = Color.Red;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Resolves the selected text back to a form, searching child windows first and exported
        /// views second. It then prepares mCurrentDrawing, the preview, the scale field and the
        /// association option. Clearing the selection drops the preview image and disables Insert.
        /// </summary>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnInsert.Enabled = listBox.SelectedIndices.Count != 0;
                if (!btnInsert.Enabled)
                {
                    pictureBox.Image.Dispose();
                    pictureBox.Image = null;
                }
                else
                {
                    bool bFound = false;
                    foreach (Form form in mMdiParent.MdiChildren)
                    {
                        if (form.Text == listBox.SelectedItems[0].Text)
                        {
                            mCurrentDrawing = (ChildViewBase)form;
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        foreach (Form form in mMdiParent.ExportedViews)
                        {
                            if (form.Text == listBox.SelectedItems[0].Text)
                            {
                                mCurrentDrawing = (ChildView2D)form;
                                break;
                            }
                        }
                    }
                    // 2D drawing: preview the drawing's own objects. The scale field is preset to
                    // its mMasure, so Scalar starts at 1.
                    if (mCurrentDrawing.graphics2D != null)
                    {
                        if (mCurrentDrawing.graphics2D.mPartials.Count == 1)
                        {
                            mMdiParent.view.SetComponentDisplaymode(mCurrentDrawing, null, true);
                        }
                        mCurrentDrawing.RefreshSolidModel(false);
                        ShowPreview();
                        dbScal.dValue = mCurrentDrawing.graphics2D[0].mMasure;
                        // Only single-partial drawings can be rescaled; multi-partial drawings
                        // keep each partial's own scale and Scalar stays 1.
                        dbScal.Enabled = mCurrentDrawing.graphics2D.mPartials.Count == 1;
                        chbNonAssociated.Enabled = true;
                    }
                    else
                    {
                        // 3D view: when it has no device, one is created, filled from the shared
                        // model cache and rendered just for this capture. It is torn down again at
                        // the end, so views that already had a device keep theirs.
                        ChildView3D view3D = (ChildView3D)mCurrentDrawing;
                        bool bSolid = view3D.mDevice == null;
                        if (bSolid)
                        {
                            view3D.InitDevice();
                            view3D.SolidDevice.UpdateMaterials(mMdiParent.D3DModelCache, true);
                            view3D.SolidDevice.CreateSolidsFromModel(mMdiParent.D3DModelCache);
                            view3D.Render();
                        }
                        Surface hSurface = view3D.mDevice.GetBackBuffer(0, 0);
                        // The back buffer is encoded as a JPEG and wrapped in an Image2D inside a
                        // new ChildView2D with one partial and one layer. mCurrentDrawing now
                        // points at this wrapper, not at the 3D view. Later code treats a drawing
                        // with null CaptionSettings as this image case and reads the image at
                        // theDrawingObjs[0][0][0].
                        mCurrentDrawing = new ChildView2D(mMdiParent);
                        mCurrentDrawing.graphics2D.Add(new D2DPartialGraphics(mCurrentDrawing.graphics2D));
                        mCurrentDrawing.SetViefInfo = view3D.viewInfo;
                        Image2D oImage = new Image2D(
                            mCurrentDrawing.graphics2D[0], Image.FromStream(Surface.ToStream(hSurface, ImageFileFormat.Jpg)), new VecXY(), null, 1.0);
                        mCurrentDrawing.graphics2D.theDrawingObjs = new DrawingObjects(new Obj2DList(oImage));
                        mCurrentDrawing.graphics2D.theDrawingObjs[0][0].Name = "Layer_0";
                        hSurface.Dispose();
                        mOrigin = new VecXY();
                        pictureBox.Image = oImage.mImg;
                        pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                        // The image sits at the origin and has no partial geometry to keep
                        // associated, so mOrigin is zero and the non-associated option is
                        // disabled.
                        dbScal.dValue = 3;
                        chbNonAssociated.Enabled = false;
                        if (bSolid)
                        {
                            view3D.mDevice.Dispose();
                            view3D.SolidDevice.Dispose(true);
                            view3D.mDevice = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Raster mode, while free cells remain, places the drawing at once into the next grid
        /// cell. Otherwise a CmdInsertDrawing is queued with this dialog and the dialog hides;
        /// InsertDrawing makes it visible again.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            mAssociated = !chbNonAssociated.Checked;
            if (chbRaster.Checked && mCounter < numRaws.Value * numColumns.Value)
            {
                PageDimension size = ((MultiView2D)mMdiParent.ActiveChild).mGraphics.pageDimension;
                // Cell size is the printable page area split evenly. For example, a 0.42 m wide
                // page with 0.02 m side margins and 2 columns gives 0.19 m per column.
                double dColWidth = (size.widthMeter - size.marginLeftMeter - size.marginRightMeter) / numColumns.Value;
                double dRawHeight = (size.heightMeter - size.marginBottomMeter - size.marginTopMeter) / numRaws.Value;
                mCounter++;
                // Reduces the 1-based counter to a 1-based column, and the row follows from it.
                // With 2 columns and mCounter 5 the loop gives 5, 3, 1, so iCol is 1 and iRaw is
                // (5 - 1) / 2 = 2, which is the third row from the top.
                int iCol;
                for (iCol = mCounter; iCol - numColumns.Value > 0; iCol -= numColumns.Value)
                    continue;
                int iRaw = (mCounter - iCol) / numColumns.Value;
                // Cell centre: half a column in from the left margin, and half a row down from the
                // top margin, measured from the page bottom.
                VecXY ptScal = new VecXY(
                    size.marginLeftMeter + dColWidth * (iCol - 0.5),
                    size.heightMeter - size.marginTopMeter - dRawHeight * (iRaw + 0.5));
                Matrix43 M;
                // Drawings with caption settings are scaled through the matrix. The image case
                // keeps the identity matrix, because GetDrawingBox scales the image through its
                // mFac instead.
                if (mCurrentDrawing.CaptionSettings != null)
                {
                    M = Matrix43.Scaling(Scalar);
                }
                else
                {
                    M = Matrix43.Init();
                }
                // Translation that moves mOrigin, after scaling, onto the cell centre.
                M.SetOrigin(new VecXY(ptScal.X - mOrigin.X * Scalar, ptScal.Y - mOrigin.Y * Scalar));
                // GetDrawingBox must run before InsertDrawing here; in the image case it is what
                // sets mFac. The transformed box decides where the caption sits.
                Rect2D rec = (Rect2D)GetDrawingBox().TransCoordinates(M, null);
                InsertDrawing(GetCaptionObj(rec), M);
                // Once every cell is used, raster mode is switched off, and later inserts go
                // through the command path.
                if (mCounter == numRaws.Value * numColumns.Value)
                {
                    grpRaster.Enabled = chbRaster.Enabled = false;
                }
            }
            else
            {
                mMdiParent.mCommands.Add(new CmdInsertDrawing(mMdiParent, this));
                base.Visible = false;
            }
        }

        /// <summary>
        /// Gives the main window back its bars and Escape handling, which stay off while the dialog
        /// is in use.
        /// </summary>
        private void InsertDrawingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            mMdiParent.SetWhatBarEnable(true, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            InsertDrawingDlg_FormClosing(null, null);
            this.Close();
        }

        /// <summary>
        /// Puts the prepared drawing on the active plan with transform M and caption oCaption,
        /// refreshes the plan, and shows the dialog again for the next insert. An image gets its
        /// own JPEG file with a GUID name under the standard Images folder, so each placed image
        /// refers to a separate file.
        /// </summary>
        public void InsertDrawing(Obj2DCaption oCaption, Matrix43 M)
        {
            if (mCurrentDrawing.CaptionSettings == null)
            {
                // Save preview image as unique file
                Image2D oImg = (Image2D)mCurrentDrawing.graphics2D.theDrawingObjs[0][0][0];
                oImg.mPath = Globals.mStandardPath + @"Images\" + Guid.NewGuid().ToString() + @".jpg";
                oImg.mImg.Save(oImg.mPath, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            MultiView2D Plan = (MultiView2D)mMdiParent.ActiveChild;
            PlaceDrawing(Plan, oCaption, M);
            Plan.SetAutoTextMenuItems();
            // When the plan's active partial, which PlaceDrawing sets to the first new one,
            // carries a storey filter, the plan's storey collection is taken from it.
            var P = Plan.mPartialProps[Plan.PartialItem];
            if (P != null && P.mGrpFilter != null)
            {
                Plan.mStoreyColl = Plan.mPartialProps[Plan.PartialItem].mGrpFilter;
            }
            Plan.Repaint2D();
            mMdiParent.CommandsClear(false);
            // These view types trigger the "warn-ins-draw" message after insertion.
            if (this.mCurrentDrawing is ChildWallView2D
                || this.mCurrentDrawing is ChildRoofSectionDrawing2D
                || this.mCurrentDrawing is ChildSingleCompDrawing2D
                || this.mCurrentDrawing is ChildDormerView2D)
            {
                MessageBox.Show(mMdiParent.StrMan.FindStringByKey("warn-ins-draw"), mMdiParent.StrMan.FindStringByKey("Achtung"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // After a normal insert, raster mode can no longer be started; an insert already in
            // raster mode keeps the option.
            if (!chbRaster.Checked)
            {
                chbRaster.Enabled = false;
            }
            // Marks the entry red, just as the load handler marks drawings already on the plan.
            listBox.SelectedItems[0].ForeColor = Color.Red;
            Visible = true;
            listBox.Focus();
        }

        /// <summary>
        /// Runs in two passes over the source partials. The first pass adds one plan partial for
        /// each non-null source partial and builds its ViewPartialProps. The second pass walks the
        /// same non-null partials in the same order and copies their layers and objects, so plan
        /// partial iFirstPartial + k belongs to the k-th non-null source.
        /// </summary>
        private void PlaceDrawing(MultiView2D Plan, Obj2DCaption oCaption, Matrix43 M)
        {
            int iFirstPartial = Plan.graphics2D.mPartials.Count;
            Plan.graphics2D.mbActivePartial = true;
            int viewIndex = 0;
            foreach (D2DPartialGraphics source in mCurrentDrawing.graphics2D.mPartials)
            {
                // A null source partial gets no plan partial and no properties, and only advances
                // viewIndex.
                if (source == null)
                {
                    viewIndex++;
                    continue;
                }
                else if (source.mViewAngles == null)
                {
                    Plan.graphics2D.Add(new D2DPartialGraphics(Plan.graphics2D));
                    Plan.mPartialProps.Add(null);
                    viewIndex++;
                    continue;
                }
                else
                {
                    // Scale and placement combine the source's own values with this insert: the
                    // scale denominator is divided by Scalar, and M is applied after the source's
                    // own transform.
                    D2DPartialGraphics current = new D2DPartialGraphics(Plan.graphics2D)
                    {
                        mMasure = source.mMasure / Scalar,
                        mTransMatrix = source.mTransMatrix * M,
                        mHasManualClippedObjs = source.mHasManualClippedObjs
                    };
                    current.mTransMatrixInv = Matrix43.Invert0(current.mTransMatrix);
                    if (mAssociated)
                    {
                        current.mViewAngles = source.mViewAngles;
                        current.mObjs2D = source.mObjs2D;
                    }
                    Plan.graphics2D.Add(current);
                }
                // Properties record which components and filters regenerate the partial, chosen by
                // view type. In the wall, component, multi and dormer branches viewIndex advances
                // and picks out the first or last partial; the other branches leave it as it is.
                ViewPartialProps partialProps = new ViewPartialProps();
                switch (source.mViewAngles.viewTyp)
                {
                    case eViewTypes.SECTIONAL_DRAW:
                        var cSD = (ChildSectionalDrawing)mCurrentDrawing;
                        partialProps.mCutOrg = cSD.mOrigin;
                        partialProps.mCutDepth = cSD.mdDepth;
                        partialProps.mComFilter = mMdiParent.mProject.mFilter.Clone();
                        partialProps.mGrpFilter = new StorCollection(mCurrentDrawing.mStoreyColl, true);
                        break;
                    case eViewTypes.ROOFSECTIONAL_DRAW:
                        var cRSD = (ChildRoofSectionDrawing2D)mCurrentDrawing;
                        partialProps.mCompoID = cRSD.mRoofPartialID;
                        partialProps.mCutOrg = cRSD.mOrigin;
                        partialProps.mCutDepth = cRSD.mdDepth;
                        partialProps.mComFilter = cRSD.mDisplayFilter.Clone();
                        if (cRSD.mOrigin == null)
                        {
                            partialProps.mCompoIDs = new List<int>();
                            foreach (MBaseObj obj in cRSD.mD3DModel.objCollection)
                                partialProps.mCompoIDs.Add(obj.mTreeID);
                        }
                        break;
                    case eViewTypes.WALLSECTIONAL_DRAW:
                    case eViewTypes.WALLFACADE_DRAW:
                        var cWSD = (ChildWallView2D)mCurrentDrawing;
                        partialProps.mCompoIDs = new List<int>();
                        partialProps.mCompoID = cWSD.mWallID;
                        // Section views store the wall layer number as cut depth; facades store it
                        // plus 10.
                        if (source.mViewAngles.viewTyp == eViewTypes.WALLSECTIONAL_DRAW)
                            partialProps.mCutDepth = source.parent.currWallLayerNumber;
                        else
                            partialProps.mCutDepth = source.parent.currWallLayerNumber + 10;
                        // With the ground view shown, the last partial covers every wall of the
                        // storey. Otherwise the first partial uses the layer filter with the wall
                        // and its included IDs. Later partials use the display filter with either
                        // every storey wall, when objects were clipped by hand, or the wall alone.
                        if (++viewIndex == mCurrentDrawing.graphics2D.mPartials.Count && cWSD.mWallViewProps.showGroundView)
                        {
                            partialProps.mCompoID = -1;  // Ganze Etage
                            for (int iSCount = cWSD.mStoreyWallIds.GetCount(), iS = 0; iS != iSCount; ++iS)
                                partialProps.mCompoIDs.Add(cWSD.mStoreyWallIds.GetItem(iS));
                        }
                        else
                        {
                            if (viewIndex == 1)
                            {
                                partialProps.mComFilter = cWSD.mLayerFilter.Clone();
                                partialProps.mCompoIDs.Add(cWSD.mWallID);
                                foreach (intObj obj in cWSD.mIncludeIDs)
                                    partialProps.mCompoIDs.Add(obj.mVal);
                            }
                            else
                            {
                                partialProps.mComFilter = cWSD.mDisplayFilter.Clone();
                                if (source.mHasManualClippedObjs)
                                    for (int iSCount = cWSD.mStoreyWallIds.GetCount(), iS = 0; iS != iSCount; ++iS)
                                        partialProps.mCompoIDs.Add(cWSD.mStoreyWallIds.GetItem(iS));
                                else
                                    partialProps.mCompoIDs.Add(cWSD.mWallID);
                            }
                            if (cWSD.mValidIDs2 != null)
                                partialProps.mCompoIDs.Add(cWSD.mValidIDs2.GetItem(0));
                        }
                        break;
                    case eViewTypes.COMPONENT_DRAW:
                        partialProps.mCompoID = ((ChildSingleCompDrawing2D)mCurrentDrawing).mTreeID;
                        // The fourth component partial lists its objects' tree IDs without
                        // adjacent repeats; for example, IDs 5, 5, 7, 5 give 5, 7, 5.
                        if (viewIndex++ == 3)
                        {
                            partialProps.mCompoIDs = new List<int>(source.mObjs2D.Count);
                            int iOldID = -1;
                            foreach (Obj2D obj in source.mObjs2D)
                            {
                                if (iOldID != obj.mTreeID)
                                {
                                    iOldID = obj.mTreeID;
                                    partialProps.mCompoIDs.Add(iOldID);
                                }
                            }
                        }
                        break;
                    case eViewTypes.POINT_DRAW:
                        partialProps.mCompoID = ((ChildViewBase2D)mCurrentDrawing).mValidID;
                        partialProps.mComFilter = mCurrentDrawing.mDisplayFilter.Clone();
                        break;
                    case eViewTypes.MULTI:
                        // A multi-view source already has properties per partial, so the one at
                        // the same index is copied.
                        partialProps.Init(((MultiView2D)mCurrentDrawing).mPartialProps[viewIndex++]);
                        break;
                    case eViewTypes.DORMER_DRAW:
                        var cDS = (ChildDormerView2D)mCurrentDrawing;
                        partialProps.mCompoID = cDS.mDormerID;
                        // The last dormer partial lists the storey crease IDs. Earlier partials
                        // use the layer filter for the first partial and the side-view filter
                        // after that, plus the valid dormer IDs.
                        if (++viewIndex == cDS.mGraphics.mPartials.Count)
                        {
                            int iSCount = cDS.mStoreyCreaseIds.GetCount();
                            partialProps.mCompoIDs = new List<int>(iSCount);
                            for (int iS = 0; iS != iSCount; ++iS)
                                partialProps.mCompoIDs.Add(cDS.mStoreyCreaseIds.GetItem(iS));
                        }
                        else
                        {
                            if (viewIndex == 1)
                            {
                                partialProps.mComFilter = cDS.mLayerFilter.Clone();
                            }
                            else
                            {
                                partialProps.mComFilter = cDS.mSideViewFilter.Clone();
                            }
                            int iSCount = cDS.mValidIDs.GetCount();
                            partialProps.mCompoIDs = new List<int>(iSCount);
                            for (int iS = 0; iS != iSCount; ++iS)
                                partialProps.mCompoIDs.Add(cDS.mValidIDs.GetItem(iS));
                        }
                        break;
                    default:
                        partialProps.mComFilter = mCurrentDrawing.mDisplayFilter.Clone();
                        partialProps.mGrpFilter = new StorCollection(mCurrentDrawing.mStoreyColl, true);
                        break;
                }
                Plan.mPartialProps.Add(partialProps);
                // Associated copies keep only the filter entries 0 to 6 that are shown.
                // Unassociated copies drop both filters, because their geometry no longer
                // regenerates.
                if (partialProps.mComFilter != null)
                {
                    if (mAssociated)
                    {
                        for (int i = 0; i != 7; ++i)
                        {
                            if (!partialProps.mComFilter.GetShow(i))
                                partialProps.mComFilter.Remove(i);
                        }
                    }
                    else
                    {
                        partialProps.mComFilter = null;
                        partialProps.mGrpFilter = null;
                    }
                }
            }
            // The caption belongs to the first new plan partial.
            oCaption.partialGraphics = Plan.graphics2D[iFirstPartial];
            int iNewActive = iFirstPartial;
            // When the drawing has several PartialObjects, each plan partial takes its layers from
            // the matching one, and takes all objects of its ordinary layers. Otherwise every
            // partial reads the first PartialObjects and keeps only objects whose mPartialRef is
            // that partial.
            bool forceLines = mCurrentDrawing.graphics2D.theDrawingObjs.Count > 1;
            int layerIndex = 0;
            foreach (D2DPartialGraphics partial in mCurrentDrawing.graphics2D.mPartials)
            {
                if (partial == null)
                    continue;
                D2DPartialGraphics source = Plan.graphics2D[iFirstPartial++];
                PartialObjects partialObj = new PartialObjects
                {
                    Name = mCurrentDrawing.viewInfo.viewCaption
                };
                foreach (LayerObjects layer in mCurrentDrawing.graphics2D.theDrawingObjs[layerIndex])
                {
                    LayerObjects myLayer = new LayerObjects(layer.Name, layer.TypeNum, layer.Visible, layer.Locked);
                    // Layers with a negative TypeNum stand for the partial's own generated 2D
                    // objects. Associated copies move them with the new partial's matrix.
                    // Otherwise hidden lines are computed and stored as plain line lists on a type
                    // 0 layer.
                    if (layer.TypeNum < 0)
                    {
                        if (partial.mObjs2D == null)
                            continue;
                        if (mAssociated)
                        {
                            foreach (Obj2D obj in partial.mObjs2D)
                            {
                                myLayer.AddObj(obj.TransCoordinates(source.mTransMatrix, source));
                            }
                        }
                        else
                        {
                            // Wandelt die Kanten-Polyline in 2D-Liniensatz um
                            myLayer.TypeNum = 0;
                            foreach (Obj2D obj in D3DSolidModel.ComputeHiddenline(partial.mObjs2D))
                            {
                                myLayer.Add(obj.CreateLineList(source.mTransMatrix, source));
                            }
                        }
                    }
                    else
                    {
                        foreach (Obj2D obj in layer)
                        {
                            // Ordinary layer objects are moved by the insert transform M alone.
                            if (forceLines || obj.mPartialRef == partial)
                                myLayer.AddObj(obj.TransCoordinates(M, source));
                        }
                    }
                    // Empty layers are kept only when their type is zero or negative.
                    if (myLayer.Count != 0 || myLayer.TypeNum <= 0)
                    {
                        partialObj.Add(myLayer);
                    }
                }
                Plan.graphics2D.theDrawingObjs.Add(partialObj);
                partialObj.miLayer = partialObj.Count - 1;
                if (forceLines)
                    layerIndex++;
            }
            // The first inserted partial becomes the plan's active partial, the current layer is
            // reset to -1, and the caption is added as an extra object.
            Plan.PartialItem = iNewActive;
            Plan.graphics2D.SetCurrentLayer(-1);
            Plan.graphics2D.theExtObjs.Add(oCaption);
        }

        /// <summary>
        /// Union of all PartialObjects boxes in drawing coordinates, or null after a logged error.
        /// In the image case it first sets the image's mFac to Scalar, so the box and the placed
        /// image both reflect the chosen scale.
        /// </summary>
        public Rect2D GetDrawingBox()
        {
            try
            {
                Image2D oImg;
                if (mCurrentDrawing.CaptionSettings == null)
                {
                    oImg = (Image2D)mCurrentDrawing.graphics2D.theDrawingObjs[0][0][0];
                    oImg.mFac = Scalar;
                }
                RectangleXY recMax = new RectangleXY();
                foreach (PartialObjects obj in mCurrentDrawing.graphics2D.theDrawingObjs)
                {
                    obj.GetBox(recMax);
                }
                return new Rect2D(recMax.mPointMin, recMax.mPointMax);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Anchors the caption at the box's top left corner, 0.01 above the top edge. An image uses
        /// the active plan's caption style and shows only the view caption. Other drawings add "M
        /// 1 : " and their scale. Multi-partial drawings join the whole mMasure of each partial
        /// that has view angles with "/" and drop the last slash; for example, 50 and 20 give
        /// "50/20". A single partial shows mMasure / Scalar, which equals the entered value; for
        /// example, 50 / (50 / 100) = 100.
        /// </summary>
        public Obj2DCaption GetCaptionObj(Rect2D DrawingBox)
        {
            try
            {
                VecXY A = new VecXY(
                    DrawingBox.mCenter.X - DrawingBox.mWidth * 0.5,
                    DrawingBox.mCenter.Y + DrawingBox.mHeight * 0.5 + 0.01);
                if (mCurrentDrawing.CaptionSettings == null)
                {
                    var P = ((ChildViewBase2D)mMdiParent.ActiveChild).CaptionSettings;
                    var oCaption = new Obj2DCaption(A, A, mCurrentDrawing.viewInfo.viewCaption, 81011)
                    {
                        mTextInd = P.Index_TXT_HEADLINE
                    };
                    oCaption.mEdgeColor = oCaption.mFillColor = Color.FromArgb(P.Color_TXT_HEADLINE);
                    return oCaption;
                }
                string strCaption = mCurrentDrawing.viewInfo.viewCaption + "    M  1 : ";
                if (mCurrentDrawing.graphics2D.mPartials.Count > 1)
                {
                    foreach (var partial in mCurrentDrawing.graphics2D.mPartials)
                    {
                        if (partial != null && partial.mViewAngles != null)
                            strCaption += ((int)partial.mMasure).ToString() + "/";
                    }
                    strCaption = strCaption.Remove(strCaption.Length - 1);
                }
                else
                {
                    strCaption += (mCurrentDrawing.graphics2D[0].mMasure / Scalar).ToString();
                }
                var oCaption2 = new Obj2DCaption(A, A, strCaption, 81011)
                {
                    mTextInd = mCurrentDrawing.CaptionSettings.Index_TXT_HEADLINE
                };
                oCaption2.mEdgeColor = oCaption2.mFillColor = Color.FromArgb(mCurrentDrawing.CaptionSettings.Color_TXT_HEADLINE);
                return oCaption2;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// The row and column inputs are editable only while raster mode is checked.
        /// </summary>
        private void chbRaster_CheckedChanged(object sender, EventArgs e)
        {
            grpRaster.Enabled = chbRaster.Checked;
        }

        /// <summary>
        /// Double-clicking an entry acts like the Insert button.
        /// </summary>
        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            btnInsert_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from the form resources. Columns and rows are each limited to 1 to
        /// 5, so a raster holds at most 25 cells. The list allows a single selection, so selection
        /// handling reads only SelectedItems[0].
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertDrawingDlg));
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panel = new System.Windows.Forms.Panel();
            this.grpRaster = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.numColumns = new DevComponents.Editors.IntegerInput();
            this.numRaws = new DevComponents.Editors.IntegerInput();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.chbRaster = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbNonAssociated = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbScal = new DoubleEdit.DoubleBox();
            this.btnClose = new DevComponents.DotNetBar.ButtonX();
            this.btnInsert = new DevComponents.DotNetBar.ButtonX();
            this.listBox = new DevComponents.DotNetBar.Controls.ListViewEx();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panel.SuspendLayout();
            this.grpRaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRaws)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.grpRaster);
            this.panel.Controls.Add(this.chbRaster);
            this.panel.Controls.Add(this.chbNonAssociated);
            this.panel.Controls.Add(this.labelX1);
            this.panel.Controls.Add(this.dbScal);
            this.panel.Controls.Add(this.btnClose);
            this.panel.Controls.Add(this.btnInsert);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // grpRaster
            // 
            this.grpRaster.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpRaster.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpRaster.Controls.Add(this.numColumns);
            this.grpRaster.Controls.Add(this.numRaws);
            this.grpRaster.Controls.Add(this.labelX3);
            this.grpRaster.Controls.Add(this.labelX2);
            resources.ApplyResources(this.grpRaster, "grpRaster");
            this.grpRaster.Name = "grpRaster";
            // 
            // 
            // 
            this.grpRaster.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpRaster.Style.BackColorGradientAngle = 90;
            this.grpRaster.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpRaster.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRaster.Style.BorderBottomWidth = 1;
            this.grpRaster.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpRaster.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRaster.Style.BorderLeftWidth = 1;
            this.grpRaster.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRaster.Style.BorderRightWidth = 1;
            this.grpRaster.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRaster.Style.BorderTopWidth = 1;
            this.grpRaster.Style.CornerDiameter = 4;
            this.grpRaster.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpRaster.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpRaster.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpRaster.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpRaster.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // numColumns
            // 
            // 
            // 
            // 
            this.numColumns.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numColumns.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.numColumns.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.numColumns, "numColumns");
            this.numColumns.MaxValue = 5;
            this.numColumns.MinValue = 1;
            this.numColumns.Name = "numColumns";
            this.numColumns.ShowUpDown = true;
            this.numColumns.TabStop = false;
            this.numColumns.Value = 1;
            // 
            // numRaws
            // 
            // 
            // 
            // 
            this.numRaws.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numRaws.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.numRaws.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.numRaws, "numRaws");
            this.numRaws.MaxValue = 5;
            this.numRaws.MinValue = 1;
            this.numRaws.Name = "numRaws";
            this.numRaws.ShowUpDown = true;
            this.numRaws.TabStop = false;
            this.numRaws.Value = 1;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // chbRaster
            // 
            this.chbRaster.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRaster.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRaster, "chbRaster");
            this.chbRaster.Name = "chbRaster";
            this.chbRaster.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRaster.TabStop = false;
            this.chbRaster.CheckedChanged += new System.EventHandler(this.chbRaster_CheckedChanged);
            // 
            // chbNonAssociated
            // 
            this.chbNonAssociated.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbNonAssociated.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbNonAssociated, "chbNonAssociated");
            this.chbNonAssociated.Name = "chbNonAssociated";
            this.chbNonAssociated.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbNonAssociated.TabStop = false;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // dbScal
            // 
            this.dbScal.CreateMeasureText = true;
            this.dbScal.decimalPlaces = 0;
            this.dbScal.dValue = 0D;
            resources.ApplyResources(this.dbScal, "dbScal");
            this.dbScal.MeasureTyp = DoubleEdit.eMeasureTyp.DT_None;
            this.dbScal.Name = "dbScal";
            // 
            // btnClose
            // 
            this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInsert.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnInsert, "btnInsert");
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnInsert.TabStop = false;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // listBox
            // 
            // 
            // 
            // 
            this.listBox.Border.Class = "ListViewBorder";
            this.listBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.listBox, "listBox");
            this.listBox.MultiSelect = false;
            this.listBox.Name = "listBox";
            this.listBox.TileSize = new System.Drawing.Size(170, 20);
            this.listBox.UseCompatibleStateImageBehavior = false;
            this.listBox.View = System.Windows.Forms.View.Tile;
            this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            this.listBox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
            // 
            // InsertDrawingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertDrawingDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InsertDrawingDlg_FormClosing);
            this.Load += new System.EventHandler(this.InsertDrawingDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.grpRaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRaws)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
