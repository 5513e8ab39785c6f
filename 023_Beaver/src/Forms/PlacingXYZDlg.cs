/*
 * Collects an offset vector in centimetres from three edit boxes, optionally rescaled to a typed
 * length, and previews it through the calling command. The constructors set the labels via Init
 * and hide the standard buttons. The Load handler fills the boxes, and only after that do field
 * events take effect. Leaving a box or the length field then calls ShowRunnings, which rebuilds
 * mDeltaCM and, for a CmdHowMoveBase parent, passes it on scaled by 0.01 before the view is
 * redrawn. NewDeltaCM hands the result to the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using Beaver.Commands;
using Beaver.Commands.Components;
using BeaverDll;

namespace Beaver.Forms
{
    public class PlacingXYZDlg : BeaverBaseForm
    {
        /// <summary>
        /// Delta-Koordinate in Zentimeter
        /// </summary>
        VecXYZ mDeltaCM = new VecXYZ();
        /// <summary>
        /// Stays true until the Load handler has finished, so ShowRunnings ignores any events
        /// raised while the boxes are being filled.
        /// </summary>
        bool mIsOnload = true;
        /// <summary>
        /// Zuletzt übernommener Abstand in Zentimeter
        /// </summary>
        double mOldDistance;
        /// <summary>
        /// Kommando, von dem aus diese Dialogbox aufgerufen wurde
        /// </summary>
        CmdHowBase mParentCmd;
        /// <summary>
        /// False when the caller locked the Z box
        /// </summary>
        bool mEnableZ = true;

        /// <summary>
        /// mParentCmd must be set before Init, which reads its string manager. The designer shows
        /// the standard buttons, so they are hidden only after InitializeComponent has run.
        /// </summary>
        public PlacingXYZDlg(CmdHowBase parentCmd, eXYZDlgTyp typ)
        {
            InitializeComponent();
            mParentCmd = parentCmd;

            Init(typ);

            this.buttonFromStandardVisible = false;
            this.buttonStandardVisible = false;
        }
        /// <summary>
        /// Works like the other constructor, but enableZ false disables the Z box, and mEnableZ
        /// keeps that lock so chbDistance_CheckedChanged cannot re-enable it.
        /// </summary>
        public PlacingXYZDlg(CmdHowBase parentCmd, eXYZDlgTyp typ, bool enableZ)
        {
            InitializeComponent();
            mParentCmd = parentCmd;

            Init(typ);

            this.buttonFromStandardVisible = false;
            this.buttonStandardVisible = false;

            mEnableZ = enableZ;
            this.doubleBoxDistanceZ.Enabled = enableZ;
        }

        /// <summary>
        /// Relabels the boxes for the dialog type. xyz prefixes the distance string, and koords
        /// also retitles the window; any other type keeps the designer labels. Errors are logged
        /// rather than thrown, so the dialog still opens.
        /// </summary>
        private void Init(eXYZDlgTyp typ)
        {
            try
            {
                switch (typ)
                {
                    case eXYZDlgTyp.xyz:
                        {
                            string str = mParentCmd.Mdi.StrMan.genRL.Abstand;
                            labelDistanceX.Text = "X-" + str;
                            labelDistanceY.Text = "Y-" + str;
                            labelDistanceZ.Text = "Z-" + str;
                        }
                        break;
                    case eXYZDlgTyp.koords:
                        {
                            this.Text = mParentCmd.Mdi.StrMan.FindStringByKey("Koord-Eing");
                            string str = mParentCmd.Mdi.StrMan.FindStringByKey("Koordinate");
                            labelDistanceX.Text = "X-" + str;
                            labelDistanceY.Text = "Y-" + str;
                            labelDistanceZ.Text = "Z-" + str;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
            }
        }
        #region Windows Form-Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlacingXYZDlg));
            this.doubleBoxDistanceX = new DoubleEdit.DoubleBox();
            this.labelDistanceX = new System.Windows.Forms.Label();
            this.doubleBoxDistanceY = new DoubleEdit.DoubleBox();
            this.labelDistanceY = new System.Windows.Forms.Label();
            this.doubleBoxDistanceZ = new DoubleEdit.DoubleBox();
            this.labelDistanceZ = new System.Windows.Forms.Label();
            this.chbDistance = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbDistance = new DoubleEdit.DoubleBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // doubleBoxDistanceX
            // 
            this.doubleBoxDistanceX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistanceX.CreateMeasureText = true;
            this.doubleBoxDistanceX.decimalPlaces = 0;
            this.doubleBoxDistanceX.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDistanceX, "doubleBoxDistanceX");
            this.doubleBoxDistanceX.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.doubleBoxDistanceX.Name = "doubleBoxDistanceX";
            this.doubleBoxDistanceX.Leave += new System.EventHandler(this.doubleBoxDistanceX_TextChanged);
            // 
            // labelDistanceX
            // 
            this.labelDistanceX.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.labelDistanceX, "labelDistanceX");
            this.labelDistanceX.Name = "labelDistanceX";
            // 
            // doubleBoxDistanceY
            // 
            this.doubleBoxDistanceY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistanceY.CreateMeasureText = true;
            this.doubleBoxDistanceY.decimalPlaces = 0;
            this.doubleBoxDistanceY.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDistanceY, "doubleBoxDistanceY");
            this.doubleBoxDistanceY.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.doubleBoxDistanceY.Name = "doubleBoxDistanceY";
            this.doubleBoxDistanceY.Leave += new System.EventHandler(this.doubleBoxDistanceY_TextChanged);
            // 
            // labelDistanceY
            // 
            this.labelDistanceY.ForeColor = System.Drawing.Color.Lime;
            resources.ApplyResources(this.labelDistanceY, "labelDistanceY");
            this.labelDistanceY.Name = "labelDistanceY";
            // 
            // doubleBoxDistanceZ
            // 
            this.doubleBoxDistanceZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistanceZ.CreateMeasureText = true;
            this.doubleBoxDistanceZ.decimalPlaces = 0;
            this.doubleBoxDistanceZ.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDistanceZ, "doubleBoxDistanceZ");
            this.doubleBoxDistanceZ.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.doubleBoxDistanceZ.Name = "doubleBoxDistanceZ";
            this.doubleBoxDistanceZ.Leave += new System.EventHandler(this.doubleBoxDistanceZ_TextChanged);
            // 
            // labelDistanceZ
            // 
            this.labelDistanceZ.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelDistanceZ, "labelDistanceZ");
            this.labelDistanceZ.Name = "labelDistanceZ";
            // 
            // chbDistance
            // 
            // 
            // 
            // 
            this.chbDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbDistance, "chbDistance");
            this.chbDistance.Name = "chbDistance";
            this.chbDistance.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDistance.CheckedChanged += new System.EventHandler(this.chbDistance_CheckedChanged);
            // 
            // dbDistance
            // 
            this.dbDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDistance.CreateMeasureText = true;
            this.dbDistance.decimalPlaces = 0;
            this.dbDistance.dValue = 0D;
            resources.ApplyResources(this.dbDistance, "dbDistance");
            this.dbDistance.MeasureTyp = DoubleEdit.eMeasureTyp.CM;
            this.dbDistance.Name = "dbDistance";
            this.dbDistance.Leave += new System.EventHandler(this.dbDistance_Leave);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.DarkSlateBlue;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PlacingXYZDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.dbDistance);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chbDistance);
            this.Controls.Add(this.doubleBoxDistanceX);
            this.Controls.Add(this.labelDistanceX);
            this.Controls.Add(this.doubleBoxDistanceY);
            this.Controls.Add(this.labelDistanceY);
            this.Controls.Add(this.doubleBoxDistanceZ);
            this.Controls.Add(this.labelDistanceZ);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PlacingXYZDlg";
            this.Load += new System.EventHandler(this.PlacingXYZDlg_Load);
            this.Controls.SetChildIndex(this.labelDistanceZ, 0);
            this.Controls.SetChildIndex(this.doubleBoxDistanceZ, 0);
            this.Controls.SetChildIndex(this.labelDistanceY, 0);
            this.Controls.SetChildIndex(this.doubleBoxDistanceY, 0);
            this.Controls.SetChildIndex(this.labelDistanceX, 0);
            this.Controls.SetChildIndex(this.doubleBoxDistanceX, 0);
            this.Controls.SetChildIndex(this.chbDistance, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.dbDistance, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form-Designer generated code


        /// <summary>
        /// Returns a new VecXYZ built from mDeltaCM, in centimetres, including any length rescaling
        /// applied by the last ShowRunnings.
        /// </summary>
        public VecXYZ NewDeltaCM { get => new VecXYZ(mDeltaCM); }

        #region Control-Events
        /// <summary>
        /// Clears the view, rebuilds mDeltaCM from the boxes, previews it through a move command,
        /// then refreshes the boxes.
        /// </summary>
        private void ShowRunnings()
        {
            if (mIsOnload)
                return;

            mParentCmd.Mdi.view.ClearBoxes();
            mParentCmd.Mdi.view.ClearRunningObjs();

            mDeltaCM.X = doubleBoxDistanceX.dValue;
            mDeltaCM.Y = doubleBoxDistanceY.dValue;
            mDeltaCM.Z = doubleBoxDistanceZ.dValue;
            // The direction comes from the boxes and the length from dbDistance. For example,
            // boxes (30,40,0) with length 10 give (0.6,0.8,0)*10 = (6,8,0). The boxes keep
            // (30,40,0), so later length edits reuse the same direction.
            if (chbDistance.Checked)
            {
                VecXYZ vec = VecXYZ.Normalize(mDeltaCM);
                vec *= this.dbDistance.dValue;
                mDeltaCM = vec;
            }

            //Achtung: bereits beim Load muss der CmdHow... die Ausgangssituation anzeigen.
            //           Sonst kann dieser Dialog mit Escape abgebrochen werden,
            //           ohne dass der Normalzustand hergestellt wird.
            if (mParentCmd is CmdHowMoveBase)
            {
                CmdHowMoveBase cmdHowMove = (CmdHowMoveBase)mParentCmd;

                VecXYZ deltaCMToCalcLocal = null;
                try
                {
                    // Converts centimetres to the command's unit, e.g. (6,8,0) becomes
                    // (0.06,0.08,0), the inverse of the factor 100 used in the Load handler.
                    deltaCMToCalcLocal = mDeltaCM * 0.01;
                    cmdHowMove.Place_RunningsToShowTargetDistanceXYZ(deltaCMToCalcLocal);
                }
                catch (System.Exception ex2)
                {
                    Globals.AddError(ex2);
                    // On failure the error is logged and RefreshBoxes is skipped.
                    return;
                }
            }
            mParentCmd.Mdi.view.RefreshBoxes();
        }
        #endregion Control-Events

        #region Ereignishandler
        private void PlacingXYZDlg_Load(object sender, EventArgs e)
        {
            try
            {
                if (mParentCmd is CmdHowMoveBase)
                {
                    //Die Ausgangssituation anzeigen, sonst kann dieser Dialog mit Escape abgebrochen werden,
                    //                          ohne dass der Normalzustand hergestellt wird.
                    CmdHowMoveBase cmdHowMove = (CmdHowMoveBase)mParentCmd;
                    try
                    {
                        // placingDistanceLocal is scaled by 100 into centimetres. If this throws,
                        // mDeltaCM and the boxes keep their previous values while the preview
                        // below still runs.
                        mDeltaCM = cmdHowMove.placingDistanceLocal * 100;
                        doubleBoxDistanceX.dValue = mDeltaCM.X;
                        doubleBoxDistanceY.dValue = mDeltaCM.Y;
                        doubleBoxDistanceZ.dValue = mDeltaCM.Z;
                    }
                    catch (System.Exception ex2)
                    {
                        Globals.AddError(ex2);
                    }

                    cmdHowMove.Mdi.view.ClearBoxes();
                    cmdHowMove.Mdi.view.ClearRunningObjs();
                    cmdHowMove.Place_RunningsToShowTargetDistanceXYZ(null);

                    cmdHowMove.Mdi.view.RefreshRunnings();

                    // The length field starts at the vector's length, e.g. (30,40,0) gives 50, and
                    // mOldDistance remembers it for dbDistance_Leave.
                    mOldDistance = this.dbDistance.dValue = mDeltaCM.Length();
                }
                else
                {
                    doubleBoxDistanceX.dValue = mDeltaCM.X;
                    doubleBoxDistanceY.dValue = mDeltaCM.Y;
                    doubleBoxDistanceZ.dValue = mDeltaCM.Z;

                    mParentCmd.Mdi.view.ClearBoxes();
                    mParentCmd.Mdi.view.ClearRunningObjs();
                    mParentCmd.Mdi.view.RefreshRunnings();

                    mOldDistance = this.dbDistance.dValue = mDeltaCM.Length();

                    // Only the branch for other commands moves focus to the X box.
                    doubleBoxDistanceX.Focus();
                    doubleBoxDistanceX.Select();
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Cleared even when loading failed, so later edits always reach ShowRunnings.
                mIsOnload = false;
            }
        }
        /// <summary>
        /// Wired to the Leave event despite its name, as are the Y and Z handlers. Invalid input
        /// and changes of 0.01 cm or less are ignored, e.g. 10.004 against a stored 10, so leaving
        /// an unchanged box does not redraw.
        /// </summary>
        private void doubleBoxDistanceX_TextChanged(object sender, EventArgs e)
        {
            if (!this.doubleBoxDistanceX.bValueOK)
                return;

            if (Math.Abs(doubleBoxDistanceX.dValue - mDeltaCM.X) > 0.01)
            {
                ShowRunnings();
            }
        }

        private void doubleBoxDistanceY_TextChanged(object sender, EventArgs e)
        {
            if (!this.doubleBoxDistanceY.bValueOK)
                return;

            if (Math.Abs(doubleBoxDistanceY.dValue - mDeltaCM.Y) > 0.01)
            {
                ShowRunnings();
            }
        }

        private void doubleBoxDistanceZ_TextChanged(object sender, EventArgs e)
        {
            if (!this.doubleBoxDistanceZ.bValueOK)
                return;

            if (Math.Abs(doubleBoxDistanceZ.dValue - mDeltaCM.Z) > 0.01)
            {
                ShowRunnings();
            }
        }

        private void chbDistance_CheckedChanged(object sender, EventArgs e)
        {
            // Checking is refused when the vector is shorter than 0.001 cm, since it has no
            // direction to scale.
            if (chbDistance.Checked)
            {
                if (mDeltaCM.Length() < 0.001)
                {
                    // Setting Checked false re-enters this handler through the else branch, which
                    // restores the boxes and the enable states, so returning here is enough.
                    chbDistance.Checked = false;
                    return;
                }
            }
            else
            {
                // Unchecking writes the possibly rescaled mDeltaCM back into the boxes, so they
                // show what was last previewed.
                doubleBoxDistanceX.dValue = mDeltaCM.X;
                doubleBoxDistanceY.dValue = mDeltaCM.Y;
                doubleBoxDistanceZ.dValue = mDeltaCM.Z;
            }

            // While checked, only the length field is editable, and the Z box also stays locked
            // when mEnableZ is false.
            this.doubleBoxDistanceX.Enabled = this.doubleBoxDistanceY.Enabled = !chbDistance.Checked;
            this.doubleBoxDistanceZ.Enabled = !chbDistance.Checked && mEnableZ;
            this.dbDistance.Enabled = chbDistance.Checked;
        }

        private void dbDistance_Leave(object sender, System.EventArgs e)
        {
            if (!this.dbDistance.bValueOK)
                return;

            // mOldDistance is updated before ShowRunnings, so leaving the field again with the
            // same length does not redraw.
            if (Math.Abs(dbDistance.dValue - mOldDistance) > 0.01)
            {
                mOldDistance = dbDistance.dValue;
                ShowRunnings();
            }
        }
        #endregion Ereignishandler

        #region variables
        private DoubleEdit.DoubleBox doubleBoxDistanceX;
        private System.Windows.Forms.Label labelDistanceX;
        private DoubleEdit.DoubleBox doubleBoxDistanceY;
        private System.Windows.Forms.Label labelDistanceY;
        private DoubleEdit.DoubleBox doubleBoxDistanceZ;
        private System.Windows.Forms.Label labelDistanceZ;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDistance;
        private DoubleEdit.DoubleBox dbDistance;
        private System.Windows.Forms.Label label1;
        #endregion variables
    }
}
