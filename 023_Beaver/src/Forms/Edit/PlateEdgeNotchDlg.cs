/*
 * Previews a rebate or notch machining unit on the first buffer component. Its inputs are width,
 * depth, a transverse and a longitudinal position, and an optional length. An edit box updates the
 * GrooveDlg defaults object only when focus leaves it with a changed value, and then calls
 * InvalidateBuffer. DoInBuffer reads the boxes back, picks one of four machine units according to
 * which values are zero, and places it along the edge given to the constructor. Width, depth and
 * transverse position are loaded from and saved to GrooveDlg.xml.
 */
using System;
using System.Windows.Forms;
using MCppLink;

namespace Beaver.Forms.Edit
{
    public class PlateEdgeNotchDlg : ComponentPreviewBaseDlg
    {
        private DoubleEdit.DoubleBox dbWidth;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DoubleEdit.DoubleBox dbDepth;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DoubleEdit.DoubleBox dbPosZ;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DoubleEdit.DoubleBox dbPosE;
        private DevComponents.DotNetBar.LabelX labelX4;
        /// <summary>
        /// Wird zum Speichern der Parameter benutzt
        /// </summary>
        private Beaver.Forms.Defaults.GrooveDlg mDefaults;
        private DoubleEdit.DoubleBox dbLength;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbChangeRefpoint;

        /// <summary>
        /// Edge start point and direction; the constructor scales the direction by the edge's
        /// horizontal length, and mLenE keeps that length for measuring from the far end.
        /// </summary>
        private MCppLink.VecXYZW mPos;
        private MCppLink.VecXYZW mDir;
        private double mLenE;
        private double mRotZ;
        private int miRS;

        public PlateEdgeNotchDlg(MDIParent parent, ChildViewBase child, VecXYZW P, VecXYZW v, double a, int iRS)
            : base(parent, child)
        {
            //
            // Required for Windows Form-Designer support
            //
            InitializeComponent();
            mPos = P;
            mDir = v;
            mRotZ = a;
            miRS = iRS;
            // mLenE is the length of v in the XY plane. For v = (3, 4) it is 5. With iRS = 3, mDir
            // becomes (0.6, -0.8); with iRS = 1 it becomes (-0.6, -0.8). So iRS decides the sign
            // of the X step.
            mLenE = System.Math.Sqrt(v.X * v.X + v.Y * v.Y);
            mDir.X /= mLenE * (iRS - 2);
            mDir.Y /= -mLenE;
        }

        private void PlateEdgeNotchDlg_Load(object sender, System.EventArgs e)
        {
            //Parameter vom Standard holen
            this.FromStandard();
            // The longitudinal position and length are never taken from the defaults. Zeroing them
            // keeps the Leave comparisons in step with the boxes, which start at 0.
            mDefaults.mPosX = mDefaults.mLength = 0;
            mbFirstCall = false;
        }

        #region Events

        //damit die neue Voreinstellung nicht sofort akkzeptiert wird 
        //wird Ondbvalchange auf Leave geändert
        private void dbWidth_Leave(object sender, System.EventArgs e)
        {
            if (dbWidth.dValue == mDefaults.mWidth)
                return;

            mDefaults.mWidth = dbWidth.dValue;
            InvalidateBuffer();
        }

        private void dbDepth_Leave(object sender, System.EventArgs e)
        {
            if (dbDepth.dValue == mDefaults.mDepth)
                return;

            mDefaults.mDepth = dbDepth.dValue;
            InvalidateBuffer();
        }

        private void dbPosZ_Leave(object sender, System.EventArgs e)
        {
            if (dbPosZ.dValue == mDefaults.mPosY)
                return;
            mDefaults.mPosY = dbPosZ.dValue;
            // A nonzero transverse measure disables the longitudinal position and length, matching
            // the branch in DoInBuffer.
            this.dbPosE.Enabled = this.dbLength.Enabled = (dbPosZ.dValue == 0);
            InvalidateBuffer();
        }

        private void dbPosE_Leave(object sender, System.EventArgs e)
        {
            if (dbPosE.dValue == mDefaults.mPosX)
                return;

            mDefaults.mPosX = dbPosE.dValue;
            InvalidateBuffer();
        }

        private void dbLength_Leave(object sender, System.EventArgs e)
        {
            if (dbLength.dValue == mDefaults.mLength)
                return;

            mDefaults.mLength = dbLength.dValue;
            InvalidateBuffer();
        }

        private void chbChangeRefpoint_CheckedChanged(object sender, System.EventArgs e)
        {
            InvalidateBuffer();
        }
        #endregion

        protected override void DoInBuffer()
        {

            // If the transverse measure is nonzero, the unit is CNC_AUSBLATTUNG. Otherwise,
            // longitudinal position and length both zero give CNC_FALZ_OFFEN, only the length zero
            // gives CNC_FALZ_BEGRENZT, and a nonzero length gives CNC_AUSBLATTUNG_BEGRENZT with L
            // set. The reference-point box is enabled only in the two limited cases.
            this.dbLength.Enabled = this.dbPosE.Enabled = (dbPosZ.dValue == 0);
            if (this.dbLength.Enabled)
            {
                if (dbPosE.dValue == 0 && dbLength.dValue == 0)
                {
                    this.chbChangeRefpoint.Enabled = false;
                    TBuffer().CNC_SelectMachineUnit("CNC_FALZ_OFFEN");
                }
                else if (dbLength.dValue == 0.0)
                {
                    this.chbChangeRefpoint.Enabled = true;
                    TBuffer().CNC_SelectMachineUnit("CNC_FALZ_BEGRENZT");
                }
                else
                {
                    this.chbChangeRefpoint.Enabled = true;
                    TBuffer().CNC_SelectMachineUnit("CNC_AUSBLATTUNG_BEGRENZT");
                    TBuffer().CNC_UnitSetParameter("L", dbLength.dValue);

                }
            }
            else
            {
                this.chbChangeRefpoint.Enabled = false;
                TBuffer().CNC_SelectMachineUnit("CNC_AUSBLATTUNG");
            }

            // These parameters and the reference page are set for every unit type, after the
            // type-specific L.
            TBuffer().CNC_UnitSetParameter("B", dbWidth.dValue);
            TBuffer().CNC_UnitSetParameter("T", dbDepth.dValue);
            TBuffer().CNC_UnitSetParameter("W", mRotZ);
            TBuffer().CNC_SetReferencePage(miRS);

            // The position is measured along mDir from the edge start. When the reference point is
            // switched, it is measured from the far end and La is set to -1. With mPos = (0, 0),
            // mDir = (0.6, -0.8), mLenE = 5 and a longitudinal measure of 2, the unit sits at
            // (1.2, -1.6), or at (1.8, -2.4) when switched.
            if (this.chbChangeRefpoint.Enabled && chbChangeRefpoint.Checked)
            {
                TBuffer().CNC_UnitSetParameter("La", -1);
                TBuffer().CNC_PlaceMachineUnit(this.mCompoIDs[0], new XYZW(mPos.X + mDir.X * (mLenE - dbPosE.dValue), mPos.Y + mDir.Y * (mLenE - dbPosE.dValue), dbPosZ.dValue));
            }
            else
                TBuffer().CNC_PlaceMachineUnit(this.mCompoIDs[0], new XYZW(mPos.X + mDir.X * dbPosE.dValue, mPos.Y + mDir.Y * dbPosE.dValue, dbPosZ.dValue));

        }

        #region CNC spezifische Aktionen
        protected override void FromStandard()
        {
            // When GetDefaultParams gives null or an object of another type, a fresh defaults
            // object is used. Only width, depth and mPosY are copied into the boxes.
            this.mDefaults = this.GetDefaultParams("GrooveDlg.xml", typeof(Beaver.Forms.Defaults.GrooveDlg)) as Beaver.Forms.Defaults.GrooveDlg;

            if (mDefaults == null)
            {
                mDefaults = new Beaver.Forms.Defaults.GrooveDlg();
                //Defaultwerte setzen wenn nicht vorhanden
            }

            dbWidth.dValue = mDefaults.mWidth;
            dbDepth.dValue = mDefaults.mDepth;
            dbPosZ.dValue = mDefaults.mPosY;
            this.InvalidateBuffer();
        }

        protected override bool SaveAsStandard()
        {
            // Saves the whole defaults object, including the longitudinal position and length
            // written by the Leave handlers.
            this.SaveDefaultParams(mDefaults, "GrooveDlg.xml", typeof(Beaver.Forms.Defaults.GrooveDlg));
            return true;
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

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

        private void InitializeComponent()
        {
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbDepth = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbPosZ = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbPosE = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.dbLength = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.chbChangeRefpoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            this.beaverView3DControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.beaverView3DControl1.Location = new System.Drawing.Point(184, 0);
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.Size = new System.Drawing.Size(350, 300);
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // dbWidth
            // 
            this.dbWidth.CreateMeasureText = true;
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0;
            this.dbWidth.Location = new System.Drawing.Point(93, 14);
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.L;
            this.dbWidth.Name = "dbWidth";
            this.dbWidth.Size = new System.Drawing.Size(60, 20);
            this.dbWidth.TabIndex = 0;
            this.dbWidth.Leave += new System.EventHandler(this.dbWidth_Leave);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Breite :";
            // 
            // dbDepth
            // 
            this.dbDepth.CreateMeasureText = true;
            this.dbDepth.decimalPlaces = 0;
            this.dbDepth.dValue = 0;
            this.dbDepth.Location = new System.Drawing.Point(93, 43);
            this.dbDepth.MeasureTyp = DoubleEdit.eMeasureTyp.L;
            this.dbDepth.Name = "dbDepth";
            this.dbDepth.Size = new System.Drawing.Size(60, 20);
            this.dbDepth.TabIndex = 1;
            this.dbDepth.Leave += new System.EventHandler(this.dbDepth_Leave);
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 41);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "Tiefe :";
            // 
            // dbPosZ
            // 
            this.dbPosZ.CreateMeasureText = true;
            this.dbPosZ.decimalPlaces = 0;
            this.dbPosZ.dValue = 0;
            this.dbPosZ.Location = new System.Drawing.Point(93, 72);
            this.dbPosZ.MeasureTyp = DoubleEdit.eMeasureTyp.L;
            this.dbPosZ.Name = "dbPosZ";
            this.dbPosZ.Size = new System.Drawing.Size(60, 20);
            this.dbPosZ.TabIndex = 2;
            this.dbPosZ.Leave += new System.EventHandler(this.dbPosZ_Leave);
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(12, 70);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 0;
            this.labelX3.Text = "Quermaß :";
            // 
            // dbPosE
            // 
            this.dbPosE.CreateMeasureText = true;
            this.dbPosE.decimalPlaces = 0;
            this.dbPosE.dValue = 0;
            this.dbPosE.Location = new System.Drawing.Point(93, 98);
            this.dbPosE.MeasureTyp = DoubleEdit.eMeasureTyp.L;
            this.dbPosE.Name = "dbPosE";
            this.dbPosE.Size = new System.Drawing.Size(60, 20);
            this.dbPosE.TabIndex = 3;
            this.dbPosE.Leave += new System.EventHandler(this.dbPosE_Leave);
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(12, 96);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "Längsmaß :";
            // 
            // dbLength
            // 
            this.dbLength.CreateMeasureText = true;
            this.dbLength.decimalPlaces = 0;
            this.dbLength.dValue = 0;
            this.dbLength.Location = new System.Drawing.Point(93, 124);
            this.dbLength.MeasureTyp = DoubleEdit.eMeasureTyp.L;
            this.dbLength.Name = "dbLength";
            this.dbLength.Size = new System.Drawing.Size(60, 20);
            this.dbLength.TabIndex = 4;
            this.dbLength.Leave += new System.EventHandler(this.dbLength_Leave);
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(12, 122);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(75, 23);
            this.labelX5.TabIndex = 0;
            this.labelX5.Text = "Länge :";
            // 
            // chbChangeRefpoint
            // 
            // 
            // 
            // 
            this.chbChangeRefpoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbChangeRefpoint.Location = new System.Drawing.Point(12, 151);
            this.chbChangeRefpoint.Name = "chbChangeRefpoint";
            this.chbChangeRefpoint.Size = new System.Drawing.Size(166, 23);
            this.chbChangeRefpoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbChangeRefpoint.TabIndex = 8;
            this.chbChangeRefpoint.Text = "Bezugspunkt wechseln";
            this.chbChangeRefpoint.CheckedChanged += new System.EventHandler(this.chbChangeRefpoint_CheckedChanged);
            // 
            // PlateEdgeNotchDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 332);
            this.Controls.Add(this.chbChangeRefpoint);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.dbLength);
            this.Controls.Add(this.dbPosE);
            this.Controls.Add(this.dbPosZ);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.dbDepth);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dbWidth);
            this.Name = "PlateEdgeNotchDlg";
            this.Text = "Nut/Falz erzeugen";
            this.Load += new System.EventHandler(this.PlateEdgeNotchDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.dbWidth, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.dbDepth, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.dbPosZ, 0);
            this.Controls.SetChildIndex(this.dbPosE, 0);
            this.Controls.SetChildIndex(this.dbLength, 0);
            this.Controls.SetChildIndex(this.labelX3, 0);
            this.Controls.SetChildIndex(this.labelX4, 0);
            this.Controls.SetChildIndex(this.labelX5, 0);
            this.Controls.SetChildIndex(this.chbChangeRefpoint, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
