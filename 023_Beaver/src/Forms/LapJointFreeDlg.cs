using System;
using System.IO;
using System.Xml.Serialization;
using Beaver.Common;
using BeaverDll.Common;
using BeaverDll.View3D;
using MCppLink;
using System.Windows.Forms;

namespace Beaver.Forms
{
    public class LapJointFreeDlg : ComponentPreviewBaseDlg
    {
        #region Members
        private DevComponents.DotNetBar.Controls.GroupPanel grpBoxDimension;
        private DevComponents.DotNetBar.Controls.GroupPanel grpBoxLocation;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbRecess;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbProcessingQuality;
        private DoubleEdit.DoubleBox dbBoxWidth;
        private DoubleEdit.DoubleBox dbBoxHeight;
        private DoubleEdit.DoubleBox dbBoxLocationZ;
        private DoubleEdit.DoubleBox dbBoxLocationY;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private System.ComponentModel.IContainer components;
        private Defaults.LapJointKerfDlg mDefaults;


        private FreeKerfParam mParams;
        private Matrix43 mMx;
        private VecXYZ mP0;
        private VecXYZ mPC;

        private double mLx;
        private double mWy;
        private double mWz;
        private double mTy;
        private double mTz;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbPocket;

        private string mTypeName;

        #endregion

        public LapJointFreeDlg(MDIParent parent, ChildViewBase child, EqPlane E, VecXYZ P1, VecXYZ P2, int iPy, int iPz)
            : base(parent, child)
        {
            InitializeComponent();
            VecXYZ X;
            VecXYZ Y = P2 - P1;
            // Flip the normal when it points downward (Z below -0.00001) so the cross-product X
            // axis keeps a consistent side regardless of which face was picked.
            if (E.N.Z < -0.00001)
                X = E.N * -1.0 * Y;
            else
                X = E.N * Y;
            mPC = (P1 + P2) * 0.5;
            // The beam length is the edge length times 100, the same scale applied to the plane
            // point below; an edge of 0.3 gives mLx = 30.
            mLx = Math.Sqrt(Y.X * Y.X + Y.Y * Y.Y + Y.Z * Y.Z) * 100.0;
            Y.Normalize();
            X.Normalize();
            // The rows are the edge direction, the side axis and the plane normal, with the origin
            // taken from the plane point scaled by 100.
            mMx = new Matrix43(Y.X, Y.Y, Y.Z, X.X, X.Y, X.Z, E.N.X, E.N.Y, E.N.Z, E.P.X * 100, E.P.Y * 100, E.P.Z * 100);
            // mP0 starts with no Y/Z offset; the location handlers rebuild it from this same
            // origin.
            mP0 = mMx.NewOrigin;
            mTypeName = GetComponentName(iPy, iPz);
            mDefaults = ((Beaver.Commands.Edit.CmdCreateLapJoint)mMdiParent.currentCommand.mParentCmd).mDefaults;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LapJointFreeDlg));
            fXYZ fXYZ1 = new fXYZ();
            VisualAngles visualAngles1 = new VisualAngles();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dbBoxWidth = new DoubleEdit.DoubleBox();
            this.dbBoxHeight = new DoubleEdit.DoubleBox();
            this.chbRecess = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbProcessingQuality = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpBoxDimension = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpBoxLocation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.dbBoxLocationZ = new DoubleEdit.DoubleBox();
            this.dbBoxLocationY = new DoubleEdit.DoubleBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chbPocket = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpBoxDimension.SuspendLayout();
            this.grpBoxLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dbBoxWidth
            // 
            this.dbBoxWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbBoxWidth.decimalPlaces = 0;
            this.dbBoxWidth.dValue = 0D;
            resources.ApplyResources(this.dbBoxWidth, "dbBoxWidth");
            this.dbBoxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MT_LONG;
            this.dbBoxWidth.Name = "dbBoxWidth";
            this.dbBoxWidth.Leave += new System.EventHandler(this.dbBoxWidth_Leave);
            // 
            // dbBoxHeight
            // 
            this.dbBoxHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbBoxHeight.decimalPlaces = 0;
            this.dbBoxHeight.dValue = 0D;
            resources.ApplyResources(this.dbBoxHeight, "dbBoxHeight");
            this.dbBoxHeight.MeasureTyp = DoubleEdit.eMeasureTyp.MT_LONG;
            this.dbBoxHeight.Name = "dbBoxHeight";
            this.dbBoxHeight.Leave += new System.EventHandler(this.dbBoxHeight_Leave);
            // 
            // chbRecess
            // 
            this.chbRecess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRecess, "chbRecess");
            this.chbRecess.BackColor = System.Drawing.Color.Transparent;
            this.chbRecess.Name = "chbRecess";
            this.chbRecess.TabStop = false;
            this.chbRecess.CheckedChanged += new System.EventHandler(this.chbRecess_CheckedChanged);
            // 
            // chbProcessingQuality
            // 
            this.chbProcessingQuality.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbProcessingQuality, "chbProcessingQuality");
            this.chbProcessingQuality.BackColor = System.Drawing.Color.Transparent;
            this.chbProcessingQuality.Name = "chbProcessingQuality";
            this.chbProcessingQuality.TabStop = false;
            this.chbProcessingQuality.CheckedChanged += new System.EventHandler(this.chbProcessingQuality_CheckedChanged);
            // 
            // grpBoxDimension
            // 
            this.grpBoxDimension.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpBoxDimension.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpBoxDimension.Controls.Add(this.label2);
            this.grpBoxDimension.Controls.Add(this.dbBoxHeight);
            this.grpBoxDimension.Controls.Add(this.dbBoxWidth);
            this.grpBoxDimension.Controls.Add(this.label1);
            resources.ApplyResources(this.grpBoxDimension, "grpBoxDimension");
            this.grpBoxDimension.Name = "grpBoxDimension";
            this.grpBoxDimension.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpBoxDimension.Style.BackColorGradientAngle = 90;
            this.grpBoxDimension.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpBoxDimension.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBoxDimension.Style.BorderBottomWidth = 1;
            this.grpBoxDimension.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpBoxDimension.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBoxDimension.Style.BorderLeftWidth = 1;
            this.grpBoxDimension.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBoxDimension.Style.BorderRightWidth = 1;
            this.grpBoxDimension.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBoxDimension.Style.BorderTopWidth = 1;
            this.grpBoxDimension.Style.CornerDiameter = 4;
            this.grpBoxDimension.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpBoxDimension.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpBoxDimension.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpBoxDimension.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpBoxDimension.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpBoxDimension.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // grpBoxLocation
            // 
            this.grpBoxLocation.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpBoxLocation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpBoxLocation.Controls.Add(this.label4);
            this.grpBoxLocation.Controls.Add(this.dbBoxLocationZ);
            this.grpBoxLocation.Controls.Add(this.dbBoxLocationY);
            this.grpBoxLocation.Controls.Add(this.label3);
            resources.ApplyResources(this.grpBoxLocation, "grpBoxLocation");
            this.grpBoxLocation.Name = "grpBoxLocation";
            this.grpBoxLocation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpBoxLocation.Style.BackColorGradientAngle = 90;
            this.grpBoxLocation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpBoxLocation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBoxLocation.Style.BorderBottomWidth = 1;
            this.grpBoxLocation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpBoxLocation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBoxLocation.Style.BorderLeftWidth = 1;
            this.grpBoxLocation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBoxLocation.Style.BorderRightWidth = 1;
            this.grpBoxLocation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBoxLocation.Style.BorderTopWidth = 1;
            this.grpBoxLocation.Style.CornerDiameter = 4;
            this.grpBoxLocation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpBoxLocation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpBoxLocation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpBoxLocation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpBoxLocation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpBoxLocation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // dbBoxLocationZ
            // 
            this.dbBoxLocationZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbBoxLocationZ.decimalPlaces = 0;
            this.dbBoxLocationZ.dValue = 0D;
            resources.ApplyResources(this.dbBoxLocationZ, "dbBoxLocationZ");
            this.dbBoxLocationZ.MeasureTyp = DoubleEdit.eMeasureTyp.MT_LONG;
            this.dbBoxLocationZ.Name = "dbBoxLocationZ";
            this.dbBoxLocationZ.Leave += new System.EventHandler(this.dbBoxLocationZ_Leave);
            // 
            // dbBoxLocationY
            // 
            this.dbBoxLocationY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbBoxLocationY.decimalPlaces = 0;
            this.dbBoxLocationY.dValue = 0D;
            resources.ApplyResources(this.dbBoxLocationY, "dbBoxLocationY");
            this.dbBoxLocationY.MeasureTyp = DoubleEdit.eMeasureTyp.MT_LONG;
            this.dbBoxLocationY.Name = "dbBoxLocationY";
            this.dbBoxLocationY.Leave += new System.EventHandler(this.dbBoxLocationY_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chbPocket
            // 
            this.chbPocket.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbPocket, "chbPocket");
            this.chbPocket.BackColor = System.Drawing.Color.Transparent;
            this.chbPocket.Name = "chbPocket";
            this.chbPocket.TabStop = false;
            this.chbPocket.CheckedChanged += new System.EventHandler(this.chbPocket_CheckedChanged);
            // 
            // LapJointFreeDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grpBoxLocation);
            this.Controls.Add(this.grpBoxDimension);
            this.Controls.Add(this.chbRecess);
            this.Controls.Add(this.chbPocket);
            this.Controls.Add(this.chbProcessingQuality);
            this.Name = "LapJointFreeDlg";
            this.Load += new System.EventHandler(this.LapJointFreeDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.chbProcessingQuality, 0);
            this.Controls.SetChildIndex(this.chbPocket, 0);
            this.Controls.SetChildIndex(this.chbRecess, 0);
            this.Controls.SetChildIndex(this.grpBoxDimension, 0);
            this.Controls.SetChildIndex(this.grpBoxLocation, 0);
            this.grpBoxDimension.ResumeLayout(false);
            this.grpBoxDimension.PerformLayout();
            this.grpBoxLocation.ResumeLayout(false);
            this.grpBoxLocation.PerformLayout();
            this.ResumeLayout(false);

        }
        protected override void DoInBuffer()
        {
            try
            {
                Matrix43W mxW = Matrix43.Convert(mMx);
                mxW.SetOrigin(mP0.X, mP0.Y, mP0.Z);
                mCompoDirs = new EqPlane[]{new EqPlane(mPC, new VecXYZ())};

                TBuffer().NODE_SelectComponent(mTypeName);
                TBuffer().NODE_SetCurrent(TBuffer().NODE_CreateLogicalClient(0, "", mxW));
                // The temporary beam runs from the local origin along local X for mLx, with
                // cross-section mWy by mWz.
                mParams.mSupportingCompoID = TBuffer().NODE_PlaceComponent("", new XYZW(), new XYZW(mLx, 0.0, 0.0), 0.0, mWy, mWz);
                TBuffer().NODE_SetCurrent(mParams.mSupportingCompoID);
                TBuffer().NODE_SetMachineNumber(40002);
                TBuffer().NODE_AttribDelete("Material");
                TreeCNC.SetComponentColor(TBuffer(), -1, System.Drawing.Color.Cyan, 0);

                TreeCNCKerfs          tm    = new TreeCNCKerfs(TBuffer());
                // mCntCompo is decremented on every call, and the loop below runs over the reduced
                // count.
                mCntCompo--;
                for (int i = 0; i != mCntCompo; i++)
                {
                    mParams.mCompoID1 = mCompoIDs[i];
                    tm.PlaceKerfAuto(mParams, false, NcCollisionCollectionW.GetRefSide(mMdiParent.NcTree,
                                                                        mParams.mCompoID1, mSolidModel.boxCollection[i].mIdentPoint.N.convertW()));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected override bool SaveAsStandard()
        {
            StreamWriter stream = null;
            try
            {
                // Only the sizes and the two quality flags are stored, not the location offsets or
                // the pocket option.
                mDefaults.mdBoxWidth = dbBoxWidth.dValue;
                mDefaults.mdBoxHeight = dbBoxHeight.dValue;
                if (chbProcessingQuality.Checked)
                    mDefaults.mAusrissFrei = 1;
                else
                    mDefaults.mAusrissFrei = 0;
                if (chbRecess.Checked)
                    mDefaults.mFreistich = 1;
                else
                    mDefaults.mFreistich = 0;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Defaults.LapJointKerfDlg));
                stream = new StreamWriter(Globals.mStandardPath + @"XmlFiles\LapJointKerfDlg.xml");
                xmlSerializer.Serialize(stream, mDefaults);
            }
            finally { if (stream != null) stream.Close(); }
            return false;
        }
        protected override void FromStandard()
        {
            FileStream stream = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Defaults.LapJointKerfDlg));
                stream = new FileStream(Globals.mStandardPath + @"XmlFiles\LapJointKerfDlg.xml", FileMode.Open);
                mDefaults = (Defaults.LapJointKerfDlg)xmlSerializer.Deserialize(stream);
                // During the first load the buffer is built by the Load handler, so no
                // invalidation is needed here.
                if (!mbFirstCall)
                    InvalidateBuffer();
            }
            finally
            {
                // If the file is missing, FileMode.Open throws, but this block still leaves
                // mDefaults non-null before the exception propagates.
                if (stream != null)
                    stream.Close();
                if (mDefaults == null)
                    mDefaults = new Defaults.LapJointKerfDlg();
            }
        }
        /// <summary>
        /// iPy selects the side (0, 1, other) and iPz selects the top, middle or bottom (0..2); any
        /// other iPz falls through to "Beam".
        /// </summary>
        private string GetComponentName(int iPy, int iPz)
        {
            if(iPy == 0)
            {
                if (iPz == 0)
                    return "Beam_T";
                else if (iPz == 1)
                    return "Beam";
                else if (iPz == 2)
                    return "Beam_B";
            }
            else if (iPy == 1)
            {
                if (iPz == 0)
                    return "Beam_TL";
                else if (iPz == 1)
                    return "Beam_L";
                else if (iPz == 2)
                    return "Beam_BL";
            }
            else
            {
                if (iPz == 0)
                    return "Beam_TR";
                else if (iPz == 1)
                    return "Beam_R";
                else if (iPz == 2)
                    return "Beam_BR";
            }
            return "Beam";

        }

        #region Events
        private void LapJointFreeDlg_Load(object sender, EventArgs e)
        {
            // Fields take the default sizes before the buffer is built, so the first DoInBuffer
            // uses them.
            dbBoxWidth.dValue = mWy = mDefaults.mdBoxWidth;
            dbBoxHeight.dValue = mWz = mDefaults.mdBoxHeight;
            // mParams is created before the boxes are set, so that their handlers write the
            // default flags into it.
            mParams = new FreeKerfParam(eFreeKerfPlacingTyp.automatic_multy);
            mParams.mTyp = 2;
            mParams.mPlaceParam = new PlaceParamW();
            mParams.mbPlaceMarking = false;
            if (mDefaults.mAusrissFrei == 1)
                chbProcessingQuality.Checked = true;
            else
                chbProcessingQuality.Checked = false;
            if (mDefaults.mFreistich == 1)
                chbRecess.Checked = true;
            else
                chbRecess.Checked = false;

            CreateNcTreeBuffer();

            // The buffer must be filled before the preview is generated from it.
            DoInBuffer();
            GeneratePreview(true);

            // Cleared only after the first build, so handlers that check mbFirstCall skip
            // redundant rebuilds during loading.
            mbFirstCall = false;

            D3DSolidDevice dev = beaverView3DControl1.SolidDevice;
            // Axis arrows of length 50 are drawn at the edge midpoint along the rows of mMx.
            dev.mTheExternObjs.Add(new BeaverDll.View3D.XDevice.RunningArrowObj(dev, mPC, mMx[0,-1], System.Drawing.Color.Red, "X", 50));
            dev.mTheExternObjs.Add(new BeaverDll.View3D.XDevice.RunningArrowObj(dev, mPC, mMx[1,-1], System.Drawing.Color.Green, "Y", 50));
            dev.mTheExternObjs.Add(new BeaverDll.View3D.XDevice.RunningArrowObj(dev, mPC, mMx[2,-1], System.Drawing.Color.Blue, "Z", 50));


        }
        private void dbBoxWidth_Leave(object sender, EventArgs e)
        {
            // The 0.001 tolerance stops leaving an unchanged field from triggering a rebuild.
            if (Math.Abs(dbBoxWidth.dValue - mWy) > 0.001)
            {
                mWy = dbBoxWidth.dValue;
                InvalidateBuffer();
            }
        }
        private void dbBoxHeight_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(dbBoxHeight.dValue - mWz) > 0.001)
            {
                mWz = dbBoxHeight.dValue;
                InvalidateBuffer();
            }
        }
        private void dbBoxLocationY_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(dbBoxLocationY.dValue - mTy) > 0.001)
            {
                mTy = dbBoxLocationY.dValue;
                // Both offsets are reapplied from the unshifted origin, so Y and Z edits can come
                // in any order without accumulating.
                mP0 = mMx.NewOrigin + mMx[1, -1] * mTy + mMx[2, -1] * mTz;
                InvalidateBuffer();
            }
        }
        private void dbBoxLocationZ_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(dbBoxLocationZ.dValue - mTz) > 0.001)
            {
                mTz = dbBoxLocationZ.dValue;
                mP0 = mMx.NewOrigin + mMx[1, -1] * mTy + mMx[2, -1] * mTz;
                InvalidateBuffer();
            }
        }

        private void chbProcessingQuality_CheckedChanged(object sender, EventArgs e)
        {
            if (chbProcessingQuality.Checked)
                mParams.mAusrissFrei = 1;
            else
                mParams.mAusrissFrei = 0;
            if (!mbFirstCall)
                InvalidateBuffer();
        }
        private void chbRecess_CheckedChanged(object sender, EventArgs e)
        {
            if (chbRecess.Checked)
                mParams.mFreistich = 1;
            else
                mParams.mFreistich = 0;
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        private void chbPocket_CheckedChanged(object sender, EventArgs e)
        {
            if(chbPocket.Checked)
                mParams.mPurlinWidthUnlimited = 0;
            else
                mParams.mPurlinWidthUnlimited = 1;

            // Switching pocket mode resets lap length and page width to 0 before the rebuild.
            mParams.mPlaceParam.dLapJointLen = 0;
            mParams.mPlaceParam.dPageWidth   = 0;
            InvalidateBuffer();
        }

        #endregion




    }
}
