/*
 * Places a machining unit with length, width and depth parameters on each component the base
 * dialog holds, and shows a preview. The values start from XML defaults in FromStandard, are
 * mirrored from the numeric boxes into fields, and can be written back by SaveAsStandard. A
 * checked list picks the reference pages, and its ItemCheck handler keeps mTrimIndices in step as
 * pages are added or removed. Edits to values and reference edges run TrimComponents, which works
 * out each unit's X from the component box and the chosen edges, places it and then refreshes the
 * preview.
 */
using Beaver.Forms.Defaults;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeaverDll.Common;

namespace Beaver.Forms.Edit
{
    public partial class GrooveDlg : TrimCompoAlongBaseDlg
    {
        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label label5;

        private Label label6;

        /// <summary>
        /// Item 0 turns on per-component reference pages (mVariation), and items 1 to 4 are single
        /// reference pages whose page number equals the item index.
        /// </summary>
        private CheckedListBox chlbPages;

        private DoubleEdit.DoubleBox dbWidth;

        private DoubleEdit.DoubleBox dbLength;

        private DoubleEdit.DoubleBox dbDepth;

        private DoubleEdit.DoubleBox dbPosX;

        private DoubleEdit.DoubleBox dbPosY;

        private System.ComponentModel.Container components;

        /// <summary>
        /// The mPosY and mWidth fields hold the last value taken from their boxes; the Leave
        /// handlers compare against them so that only a real change triggers a rebuild.
        /// </summary>
        private double mPosY;

        private double mWidth;

        /// <summary>
        /// Replaced by the deserialized object in FromStandard, and filled from the fields again
        /// before SaveAsStandard writes it.
        /// </summary>
        private Beaver.Forms.Defaults.GrooveDlg mDefaults = new Beaver.Forms.Defaults.GrooveDlg();

        /// <summary>
        /// For pages 1 to 4 (index page-1) this holds the 1-based order in which that page's trim
        /// was created among the checked pages, and 0 when none was recorded.
        /// </summary>
        private int[] mTrimIndices = new int[4];

        private DevComponents.DotNetBar.Controls.GroupPanel grbChangeRefEdge;

        private DevComponents.DotNetBar.Controls.CheckBoxX chbChangeRefEdgeY;

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;

        private DevComponents.DotNetBar.Controls.CheckBoxX chbChangeRefEdgeX;

        private DevComponents.DotNetBar.Controls.CheckBoxX chbAdditional;

        /// <summary>
        /// Flipped on every change of chbChangeRefEdgeY; when set, Y is measured back from a node
        /// parameter instead of from zero.
        /// </summary>
        private bool mChangeRefEdgeY;

        public GrooveDlg(MDIParent parent, ChildViewBase ChildView, VecXYZ Point1, VecXYZ Point2) : base(parent, ChildView, Point1, Point2)
        {
            // The controls must exist before FromStandard writes the default values into them.
            this.InitializeComponent();
            this.FromStandard();
            this.GetRefPages(0);
            // In free range the X position and length stay as the base set them, so they are
            // copied into the boxes here as well, which also covers the case where FromStandard
            // failed before filling the boxes. The X edge check box is disabled because
            // TrimComponents always measures from the start in free range.
            if (this.mFreeRange)
            {
                this.dbPosX.dValue = this.mPosX;
                this.dbLength.dValue = this.mLength;
                this.chbChangeRefEdgeX.Enabled = false;
            }
        }

        public GrooveDlg(BeaverDll.View3D.D3DSolidModel model, MCppLink.NCTreeStructW tree, BeaverRes.StringManager stringMan) : base(model, tree, stringMan)
        {
            this.InitializeComponent();
            this.FromStandard();
            this.GetRefPages(0);
            // Same free-range handling as the other constructor.
            if (this.mFreeRange)
            {
                this.dbPosX.dValue = this.mPosX;
                this.dbLength.dValue = this.mLength;
                this.chbChangeRefEdgeX.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Beaver.Forms.Edit.GrooveDlg));
            fXYZ fXYZ = new fXYZ();
            VisualAngles visualAngle = new VisualAngles();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.dbPosX = new DoubleEdit.DoubleBox();
            this.dbLength = new DoubleEdit.DoubleBox();
            this.dbDepth = new DoubleEdit.DoubleBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.chlbPages = new CheckedListBox();
            this.label5 = new Label();
            this.dbPosY = new DoubleEdit.DoubleBox();
            this.label6 = new Label();
            this.grbChangeRefEdge = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbChangeRefEdgeY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbChangeRefEdgeX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbAdditional = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grbChangeRefEdge.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ;
            this.beaverView3DControl1.visualDirection = visualAngle;
            this.dbWidth.CreateMeasureText = true;
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0;
            componentResourceManager.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.etLength;
            this.dbWidth.Name = "dbWidth";
            this.dbWidth.Leave += new EventHandler(this.dbWidth_Leave);
            this.dbPosX.CreateMeasureText = true;
            this.dbPosX.decimalPlaces = 0;
            this.dbPosX.dValue = 0;
            componentResourceManager.ApplyResources(this.dbPosX, "dbPosX");
            this.dbPosX.MeasureTyp = DoubleEdit.eMeasureTyp.etLength;
            this.dbPosX.Name = "dbPosX";
            this.dbLength.CreateMeasureText = true;
            this.dbLength.decimalPlaces = 0;
            this.dbLength.dValue = 0;
            componentResourceManager.ApplyResources(this.dbLength, "dbLength");
            this.dbLength.MeasureTyp = DoubleEdit.eMeasureTyp.etLength;
            this.dbLength.Name = "dbLength";
            this.dbDepth.CreateMeasureText = true;
            this.dbDepth.decimalPlaces = 0;
            this.dbDepth.dValue = 0;
            componentResourceManager.ApplyResources(this.dbDepth, "dbDepth");
            this.dbDepth.MeasureTyp = DoubleEdit.eMeasureTyp.etLength;
            this.dbDepth.Name = "dbDepth";
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            componentResourceManager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            componentResourceManager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            componentResourceManager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.chlbPages.CheckOnClick = true;
            componentResourceManager.ApplyResources(this.chlbPages, "chlbPages");
            this.chlbPages.Items.AddRange(new object[] { componentResourceManager.GetString("chlbPages.Items"), componentResourceManager.GetString("chlbPages.Items1"), componentResourceManager.GetString("chlbPages.Items2"), componentResourceManager.GetString("chlbPages.Items3"), componentResourceManager.GetString("chlbPages.Items4") });
            this.chlbPages.Name = "chlbPages";
            this.chlbPages.TabStop = false;
            this.chlbPages.ThreeDCheckBoxes = true;
            this.chlbPages.ItemCheck += new ItemCheckEventHandler(this.chlbPages_ItemCheck);
            componentResourceManager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.dbPosY.CreateMeasureText = true;
            this.dbPosY.decimalPlaces = 0;
            this.dbPosY.dValue = 0;
            componentResourceManager.ApplyResources(this.dbPosY, "dbPosY");
            this.dbPosY.MeasureTyp = DoubleEdit.eMeasureTyp.etLength;
            this.dbPosY.Name = "dbPosY";
            this.dbPosY.Leave += new EventHandler(this.dbPosY_Leave);
            componentResourceManager.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.grbChangeRefEdge.AntiAlias = false;
            this.grbChangeRefEdge.CanvasColor = SystemColors.Control;
            this.grbChangeRefEdge.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grbChangeRefEdge.Controls.Add(this.chbChangeRefEdgeY);
            this.grbChangeRefEdge.Controls.Add(this.checkBoxX2);
            this.grbChangeRefEdge.Controls.Add(this.chbChangeRefEdgeX);
            componentResourceManager.ApplyResources(this.grbChangeRefEdge, "grbChangeRefEdge");
            this.grbChangeRefEdge.Name = "grbChangeRefEdge";
            this.grbChangeRefEdge.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbChangeRefEdge.Style.BackColorGradientAngle = 90;
            this.grbChangeRefEdge.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbChangeRefEdge.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbChangeRefEdge.Style.BorderBottomWidth = 1;
            this.grbChangeRefEdge.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbChangeRefEdge.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbChangeRefEdge.Style.BorderLeftWidth = 1;
            this.grbChangeRefEdge.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbChangeRefEdge.Style.BorderRightWidth = 1;
            this.grbChangeRefEdge.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbChangeRefEdge.Style.BorderTopWidth = 1;
            this.grbChangeRefEdge.Style.CornerDiameter = 4;
            this.grbChangeRefEdge.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbChangeRefEdge.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbChangeRefEdge.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grbChangeRefEdge.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grbChangeRefEdge.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbChangeRefEdgeY.AntiAlias = false;
            this.chbChangeRefEdgeY.BackColor = Color.Transparent;
            this.chbChangeRefEdgeY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            componentResourceManager.ApplyResources(this.chbChangeRefEdgeY, "chbChangeRefEdgeY");
            this.chbChangeRefEdgeY.Name = "chbChangeRefEdgeY";
            this.chbChangeRefEdgeY.TabStop = false;
            this.chbChangeRefEdgeY.CheckedChanged += new EventHandler(this.chbChangeRefEdgeY_CheckedChanged);
            this.checkBoxX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            componentResourceManager.ApplyResources(this.checkBoxX2, "checkBoxX2");
            this.checkBoxX2.Name = "checkBoxX2";
            this.checkBoxX2.TabStop = false;
            this.chbChangeRefEdgeX.CheckedChanged += new EventHandler(this.chbChangeRefEdgeX_CheckedChanged);
            this.chbChangeRefEdgeX.AntiAlias = false;
            this.chbChangeRefEdgeX.BackColor = Color.Transparent;
            this.chbChangeRefEdgeX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            componentResourceManager.ApplyResources(this.chbChangeRefEdgeX, "chbChangeRefEdgeX");
            this.chbChangeRefEdgeX.Name = "chbChangeRefEdgeX";
            this.chbChangeRefEdgeX.TabStop = false;
            this.chbAdditional.AntiAlias = false;
            this.chbAdditional.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            componentResourceManager.ApplyResources(this.chbAdditional, "chbAdditional");
            this.chbAdditional.Name = "chbAdditional";
            this.chbAdditional.TabStop = false;
            componentResourceManager.ApplyResources(this, "$this");
            base.Controls.Add(this.chbAdditional);
            base.Controls.Add(this.grbChangeRefEdge);
            base.Controls.Add(this.chlbPages);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.dbWidth);
            base.Controls.Add(this.dbPosX);
            base.Controls.Add(this.dbLength);
            base.Controls.Add(this.dbDepth);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.dbPosY);
            base.Controls.Add(this.label6);
            this.DoubleBuffered = true;
            base.Name = "GrooveDlg";
            this.Load += new EventHandler(this.GrooveDlg_Load);
            base.Controls.SetChildIndex(this.label6, 0);
            base.Controls.SetChildIndex(this.dbPosY, 0);
            base.Controls.SetChildIndex(this.label5, 0);
            base.Controls.SetChildIndex(this.label4, 0);
            base.Controls.SetChildIndex(this.label3, 0);
            base.Controls.SetChildIndex(this.label2, 0);
            base.Controls.SetChildIndex(this.dbDepth, 0);
            base.Controls.SetChildIndex(this.dbLength, 0);
            base.Controls.SetChildIndex(this.dbPosX, 0);
            base.Controls.SetChildIndex(this.dbWidth, 0);
            base.Controls.SetChildIndex(this.label1, 0);
            base.Controls.SetChildIndex(this.chlbPages, 0);
            base.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            base.Controls.SetChildIndex(this.grbChangeRefEdge, 0);
            base.Controls.SetChildIndex(this.chbAdditional, 0);
            this.grbChangeRefEdge.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Unhooks before FromStandard changes values, so that setting chbAdditional.Checked does
        /// not fire its handler, and so that AddDialogEvents afterwards leaves each handler
        /// attached only once, including the two already wired in InitializeComponent.
        /// </summary>
        private void RemoveDialogEvents()
        {
            try
            {
                this.dbWidth.Leave -= new EventHandler(this.dbWidth_Leave);
                this.dbDepth.Leave -= new EventHandler(this.dbDepth_Leave);
                this.dbLength.Leave -= new EventHandler(this.dbLength_Leave);
                this.dbPosX.Leave -= new EventHandler(this.dbPosX_Leave);
                this.dbPosY.Leave -= new EventHandler(this.dbPosY_Leave);
                this.chbAdditional.CheckedChanged -= new EventHandler(this.chbAdditional_CheckedChanged);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        private void AddDialogEvents()
        {
            try
            {
                this.dbWidth.Leave += new EventHandler(this.dbWidth_Leave);
                this.dbDepth.Leave += new EventHandler(this.dbDepth_Leave);
                this.dbLength.Leave += new EventHandler(this.dbLength_Leave);
                this.dbPosX.Leave += new EventHandler(this.dbPosX_Leave);
                this.dbPosY.Leave += new EventHandler(this.dbPosY_Leave);
                this.chbAdditional.CheckedChanged += new EventHandler(this.chbAdditional_CheckedChanged);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// With additional false, one unit is placed per checked list item and the reference page
        /// is taken from that item. With additional true, exactly one unit is placed per component
        /// on the current mRefPage, and existing trims are not reset.
        /// </summary>
        private void TrimComponents(bool additional)
        {
            try
            {
                MCppLink.XYZW boxMin = new MCppLink.XYZW();
                MCppLink.XYZW boxMax = new MCppLink.XYZW();
                // The value 1 is the additional case; otherwise it becomes the count of checked
                // items, and trims are reset to that count unless a rebuild has already deleted
                // them.
                int pageCount = 1;
                if (!additional)
                {
                    pageCount = this.chlbPages.CheckedIndices.Count;
                    if (!this.mRebuild)
                    {
                        base.ResetTrims(pageCount);
                    }
                }
                for (int i = 0; i != base.mCntCompo; i++)
                {
                    int item = base.mBufferIDs[i];
                    EqPlane mCompoDir = base.mCompoDirs[i];
                    if (this.TBuffer().NODE_SetAsCurrent(item) && mCompoDir != null)
                    {
                        // The base result, 0 or 1, selects which end of the component X is
                        // measured from; a ray built from the component direction point (scaled by
                        // 100) is passed to decide it.
                        int fromEnd = this.TBuffer().NODE_ComponentIsPointOnBegin(item, new MCppLink.EqRayW(mCompoDir.P.X * 100, mCompoDir.P.Y * 100, mCompoDir.P.Z * 100, 0, 0, 0));
                        // Free range and zero length both force measuring from the start, and the
                        // X edge option reverses the choice only in the remaining case.
                        if (base.mFreeRange)
                        {
                            fromEnd = 0;
                        }
                        else if (this.mLength == 0)
                        {
                            fromEnd = 0;
                        }
                        else if (this.mChangeRefEdgeX)
                        {
                            fromEnd = 1 - fromEnd;
                        }
                        // In variation mode each component has its own reference page from
                        // mRefPages.
                        if (base.mVariation)
                        {
                            base.mRefPage = base.mRefPages[i];
                        }
                        for (int j = 0; j != pageCount; j++)
                        {
                            if (this.TBuffer().CNC_SelectMachineUnit("CNC_Nuten"))
                            {
                                this.TBuffer().CNC_UnitSetParameter("L", this.mLength);
                                this.TBuffer().CNC_UnitSetParameter("B", this.mWidth);
                                this.TBuffer().CNC_UnitSetParameter("T", this.mDepth);
                                // RL is the complement of fromEnd, so it is 1 when measuring from
                                // the start.
                                this.TBuffer().CNC_UnitSetParameter("RL", (double)(1 - fromEnd));
                                // Item 0 (variation) leaves mRefPage unchanged. For a page item,
                                // the page's position in the checked order is recorded as j+1, so
                                // checked items 1 and 3 give positions 1 and 2.
                                if (!additional && this.chlbPages.CheckedIndices[j] != 0)
                                {
                                    this.mRefPage = this.chlbPages.CheckedIndices[j];
                                    this.mTrimIndices[this.mRefPage - 1] = j + 1;
                                }
                                // Example: a box from X 0 to 2000 with mPosX 100 gives x = 1900
                                // when measuring from the end and x = 100 from the start; with
                                // zero length x is 0 and the length parameter is 0.
                                double x;
                                if (base.mFreeRange)
                                {
                                    x = this.mPosX;
                                }
                                else if (this.mLength != 0)
                                {
                                    this.TBuffer().NODE_GetBox(true, boxMin, boxMax);
                                    if (fromEnd != 0)
                                    {
                                        x = boxMax.GetX() - this.mPosX;
                                    }
                                    else
                                    {
                                        x = boxMin.GetX() + this.mPosX;
                                    }
                                }
                                else
                                {
                                    x = 0;
                                }
                                this.TBuffer().CNC_SetReferencePage(this.mRefPage);
                                // With the Y edge flipped, Y is node parameter 2 minus mPosY on
                                // pages 1 and 3 and node parameter 1 minus mPosY on the other
                                // pages. For example, a parameter of 80 with mPosY 20 gives Y =
                                // 60.
                                if (this.mChangeRefEdgeY)
                                {
                                    if (this.mRefPage != 1 && this.mRefPage != 3)
                                    {
                                        this.TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(x, this.TBuffer().NODE_ParameterGet(-1, 1) - this.mPosY, 0));
                                    }
                                    else
                                    {
                                        this.TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(x, this.TBuffer().NODE_ParameterGet(-1, 2) - this.mPosY, 0));
                                    }
                                }
                                else
                                {
                                    this.TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(x, this.mPosY, 0));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// This is the full rebuild used after a value changes: outside additional mode it first
        /// deletes the existing trims when rebuilding, then places units for all checked pages and
        /// redraws the preview.
        /// </summary>
        protected override void TrimComponents()
        {
            try
            {
                if (this.mRebuild && !this.chbAdditional.Checked)
                {
                    base.DeleteTrims(0x5dc);
                }
                this.TrimComponents(false);
                this.GeneratePreview(false);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Errors such as a missing file are logged; the fields and boxes then keep whatever values
        /// they already had.
        /// </summary>
        protected override void FromStandard()
        {
            FileStream fileStream = null;
            try
            {
                this.RemoveDialogEvents();
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.GrooveDlg));
                fileStream = new FileStream(string.Concat(Globals.mStandardPath, "XmlFiles\\GrooveDlg.xml"), FileMode.Open);
                this.mDefaults = (Beaver.Forms.Defaults.GrooveDlg)xmlSerializer.Deserialize(fileStream);
                // In free range, length and X come from the base dialog, so the defaults supply
                // only width, depth and Y.
                if (!base.mFreeRange)
                {
                    this.mLength = this.mDefaults.mLength;
                    this.mPosX = this.mDefaults.mPosX;
                }
                this.mWidth = this.mDefaults.mWidth;
                this.mDepth = this.mDefaults.mDepth;
                this.mPosY = this.mDefaults.mPosY;
                this.dbWidth.dValue = this.mWidth;
                this.dbDepth.dValue = this.mDepth;
                this.dbLength.dValue = this.mLength;
                this.dbPosX.dValue = this.mPosX;
                this.dbPosY.dValue = this.mPosY;
                this.chbAdditional.Checked = this.mDefaults.mAdditional;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                // This also attaches the Leave handlers for depth, length and X. Those handlers
                // are not wired in InitializeComponent, so this runs even when loading fails.
                this.AddDialogEvents();
            }
        }

        protected override bool SaveAsStandard()
        {
            bool result = false;
            StreamWriter streamWriter = null;
            try
            {
                // The current field values, not the box texts, are stored, and the file is
                // overwritten rather than appended to.
                this.mDefaults.mWidth = this.mWidth;
                this.mDefaults.mDepth = this.mDepth;
                this.mDefaults.mLength = this.mLength;
                this.mDefaults.mPosX = this.mPosX;
                this.mDefaults.mPosY = this.mPosY;
                this.mDefaults.mAdditional = this.chbAdditional.Checked;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.GrooveDlg));
                streamWriter = new StreamWriter(string.Concat(Globals.mStandardPath, "XmlFiles\\GrooveDlg.xml"), false);
                xmlSerializer.Serialize(streamWriter, this.mDefaults);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                result = false;
                return result;
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// ItemCheck is unhooked so that the initial check does not run the page logic. A single
        /// reference page is recorded as trim position 1, or item 0 is checked in variation mode,
        /// and one unit per component is then placed on that page.
        /// </summary>
        private void GrooveDlg_Load(object sender, EventArgs e)
        {
            try
            {
                this.chlbPages.ItemCheck -= new ItemCheckEventHandler(this.chlbPages_ItemCheck);
                if (!base.mVariation)
                {
                    this.mTrimIndices[this.mRefPage - 1] = 1;
                    this.chlbPages.SetItemChecked(this.mRefPage, true);
                }
                else
                {
                    this.chlbPages.SetItemChecked(0, true);
                }
                this.chlbPages.ItemCheck += new ItemCheckEventHandler(this.chlbPages_ItemCheck);
                // Existing trims are deleted unless additional mode is on, in which case the new
                // unit is added to them.
                if (!this.chbAdditional.Checked)
                {
                    base.DeleteTrims(0x5dc);
                }
                this.TrimComponents(true);
                this.GeneratePreview(true);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Leave fires on each focus exit, so the comparison skips a rebuild when the value has not
        /// changed.
        /// </summary>
        private void dbWidth_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.dbWidth.dValue != this.mWidth)
                {
                    this.mWidth = this.dbWidth.dValue;
                    this.TrimComponents();
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        private void dbPosY_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.dbPosY.dValue != this.mPosY)
                {
                    this.mPosY = this.dbPosY.dValue;
                    this.TrimComponents();
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// The handler unhooks itself because its own SetItemChecked calls would re-enter it, and
        /// every exit path hooks it back, including the error path. ItemCheck fires before the
        /// state changes, so CheckedIndices still reflects the old state.
        /// </summary>
        private void chlbPages_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                this.chlbPages.ItemCheck -= new ItemCheckEventHandler(this.chlbPages_ItemCheck);
                base.mRefPage = e.Index;
                // Choosing any item while variation (item 0) is checked leaves variation mode and
                // resets to a single trim first.
                if (this.chlbPages.GetItemChecked(0))
                {
                    base.ResetTrims(1);
                    this.chlbPages.SetItemChecked(0, false);
                    base.mVariation = false;
                }
                if (e.NewValue != CheckState.Checked)
                {
                    if (base.mRefPage >= 1)
                    {
                        // Example: with pages 1, 3 and 4 at positions 1, 2 and 3, unchecking page
                        // 3 passes 3 - 2 = 1, the number of trims created after it, and page 4's
                        // position drops from 3 to 2 so the positions stay consecutive.
                        int mTrimIndices = this.mTrimIndices[base.mRefPage - 1];
                        base.ResetSelectedTrim(this.chlbPages.CheckedIndices.Count - mTrimIndices);
                        for (int i = 0; i != 4; i++)
                        {
                            if (this.mTrimIndices[i] > mTrimIndices)
                            {
                                this.mTrimIndices[i]--;
                            }
                        }
                    }
                }
                else if (base.mRefPage >= 1)
                {
                    // The new page takes the next position after the currently checked items, and
                    // a single unit per component is added on that page (mRefPage was set from
                    // e.Index above).
                    this.mTrimIndices[base.mRefPage - 1] = this.chlbPages.CheckedIndices.Count + 1;
                    this.TrimComponents(true);
                }
                else if (base.mRefPages != null)
                {
                    base.ResetTrims(this.chlbPages.CheckedIndices.Count);
                    base.mVariation = true;
                    foreach (int checkedIndex in this.chlbPages.CheckedIndices)
                    {
                        this.chlbPages.SetItemChecked(checkedIndex, false);
                    }
                    this.TrimComponents(true);
                }
                else
                {
                    e.NewValue = CheckState.Unchecked;
                    this.chlbPages.ItemCheck += new ItemCheckEventHandler(this.chlbPages_ItemCheck);
                    return;
                }
                this.GeneratePreview(false);
                this.chlbPages.ItemCheck += new ItemCheckEventHandler(this.chlbPages_ItemCheck);
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                this.chlbPages.ItemCheck += new ItemCheckEventHandler(this.chlbPages_ItemCheck);
            }
        }

        /// <summary>
        /// The flag is toggled rather than read from Checked, and the whole trim set is rebuilt
        /// with the new Y reference.
        /// </summary>
        private void chbChangeRefEdgeY_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.mChangeRefEdgeY = !this.mChangeRefEdgeY;
                this.TrimComponents();
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
    }
}
