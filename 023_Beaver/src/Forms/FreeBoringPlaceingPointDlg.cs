/*
 * A dialog that shows a boring's X distance, Y distance and depth, taken from the command it was
 * built with, and passes edited values back to that command. On load the command's stored values
 * fill the three boxes and go to ShowRunningDeltaXY and showTheCollisions. Leaving any box with a
 * valid value that differs from the command's stored value sends all three current box values
 * through the same two calls. This class never assigns the command's fields, and EndOK accepts
 * without checks.
 */
using System;
using Beaver.Commands.Borings;
using BeaverDll.Common;

namespace Beaver.Forms
{
        public class FreeBoringPlaceingPointDlg : BeaverBaseForm
        {
            #region Variable Declaration

            /// <summary>
            /// Shared by every handler: it supplies the starting values and is the baseline that
            /// the Leave handlers compare against.
            /// </summary>
            private CmdHowFreeBoringVertical mCmd;
            private System.Windows.Forms.Label labelDistanceX;
            private DoubleEdit.DoubleBox doubleBoxDistanceX;
            private DoubleEdit.DoubleBox doubleBoxDistanceY;
            private System.Windows.Forms.Label labelDistanceY;
            private DoubleEdit.DoubleBox doubleBoxDepth;
            private System.Windows.Forms.Label labelDepth;

            private System.ComponentModel.IContainer components;

            #endregion

            #region class functions

            //***************************************************
            //
            // Formularklasse Konstruktor - Destruktor
            //
            //***************************************************

            public FreeBoringPlaceingPointDlg(CmdHowFreeBoringVertical cmd)
                : base(cmd.Mdi)
            {
                InitializeComponent();

                mCmd = cmd;

                // These must follow InitializeComponent, which sets both buttons visible; set
                // earlier, they would be overwritten.
                buttonStandardVisible = false;
                buttonFromStandardVisible = false;
            }

            /// <summary>
            /// Same setup as the other constructor, but the base form gets the flag instead of the
            /// command's Mdi.
            /// </summary>
            public FreeBoringPlaceingPointDlg(CmdHowFreeBoringVertical cmd, Boolean isCalledFromNemetschek)
                : base(isCalledFromNemetschek)
            {
                InitializeComponent();

                mCmd = cmd;

                buttonStandardVisible = false;
                buttonFromStandardVisible = false;
            }

            /// <summary>
            /// Ressourcen bereinigen (Ausschalten)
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

            #endregion

            #region Eigener Windows Form Designer generierter Code

            /// <summary>
            /// Erforderliche Methode für die Designerunterstützung.
            /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
            /// </summary>
            private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreeBoringPlaceingPointDlg));
            this.labelDistanceX = new System.Windows.Forms.Label();
            this.doubleBoxDistanceX = new DoubleEdit.DoubleBox();
            this.doubleBoxDistanceY = new DoubleEdit.DoubleBox();
            this.labelDistanceY = new System.Windows.Forms.Label();
            this.doubleBoxDepth = new DoubleEdit.DoubleBox();
            this.labelDepth = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelDistanceX
            // 
            resources.ApplyResources(this.labelDistanceX, "labelDistanceX");
            this.labelDistanceX.Name = "labelDistanceX";
            // 
            // doubleBoxDistanceX
            // 
            this.doubleBoxDistanceX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistanceX.decimalPlaces = 0;
            this.doubleBoxDistanceX.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDistanceX, "doubleBoxDistanceX");
            this.doubleBoxDistanceX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxDistanceX.Name = "doubleBoxDistanceX";
            this.doubleBoxDistanceX.Leave += new System.EventHandler(this.doubleBoxDistanceX_Leave);
            // 
            // doubleBoxDistanceY
            // 
            this.doubleBoxDistanceY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDistanceY.decimalPlaces = 0;
            this.doubleBoxDistanceY.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDistanceY, "doubleBoxDistanceY");
            this.doubleBoxDistanceY.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxDistanceY.Name = "doubleBoxDistanceY";
            this.doubleBoxDistanceY.Leave += new System.EventHandler(this.doubleBoxDistanceY_Leave);
            // 
            // labelDistanceY
            // 
            resources.ApplyResources(this.labelDistanceY, "labelDistanceY");
            this.labelDistanceY.Name = "labelDistanceY";
            // 
            // doubleBoxDepth
            // 
            this.doubleBoxDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDepth.decimalPlaces = 0;
            this.doubleBoxDepth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDepth, "doubleBoxDepth");
            this.doubleBoxDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxDepth.Name = "doubleBoxDepth";
            this.doubleBoxDepth.Leave += new System.EventHandler(this.doubleBoxDepth_Leave);
            // 
            // labelDepth
            // 
            resources.ApplyResources(this.labelDepth, "labelDepth");
            this.labelDepth.Name = "labelDepth";
            // 
            // FreeBoringPlaceingPointDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.labelDistanceX);
            this.Controls.Add(this.doubleBoxDistanceX);
            this.Controls.Add(this.doubleBoxDistanceY);
            this.Controls.Add(this.labelDistanceY);
            this.Controls.Add(this.doubleBoxDepth);
            this.Controls.Add(this.labelDepth);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FreeBoringPlaceingPointDlg";
            this.Load += new System.EventHandler(this.FreeBoringPlaceingPointDlg_Load);
            this.Controls.SetChildIndex(this.labelDepth, 0);
            this.Controls.SetChildIndex(this.doubleBoxDepth, 0);
            this.Controls.SetChildIndex(this.labelDistanceY, 0);
            this.Controls.SetChildIndex(this.doubleBoxDistanceY, 0);
            this.Controls.SetChildIndex(this.doubleBoxDistanceX, 0);
            this.Controls.SetChildIndex(this.labelDistanceX, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
            }

            #endregion

            #region Eigene ereignisbehandlungs Methoden

            private void FreeBoringPlaceingPointDlg_Load(object sender, EventArgs e)
            {
                // Any exception is logged through Globals.AddError and not rethrown, so the boxes
                // keep whatever was assigned before the throw.
                try
                {
                    this.doubleBoxDistanceX.dValue = mCmd.distanceX_cm;
                    this.doubleBoxDistanceY.dValue = mCmd.distanceY_cm;
                    this.doubleBoxDepth.dValue = mCmd.axisLen_cm;
                    // The command's own values are passed here rather than the boxes, so the first
                    // call matches the command exactly.
                    this.mCmd.ShowRunningDeltaXY(this.mCmd.distanceX_cm, this.mCmd.distanceY_cm, this.mCmd.axisLen_cm);
                    this.mCmd.showTheCollisions();
                    return;
                }
                catch (System.Exception theException)
                {
                    BeaverDll.Common.Globals.AddError(theException);
                    return;
                }
            }
            #endregion

            /// <summary>
            /// Returns true with no validation, so confirming the dialog never rejects the entered
            /// values.
            /// </summary>
            protected override Boolean EndOK()
            {
                return true;
            }

            private void doubleBoxDistanceX_Leave(object sender, EventArgs e)
            {
                // Reacts only to a valid value more than 0.01 away from the stored X. With a
                // stored 120, typing 120.005 does nothing, while typing 125 calls with all three
                // box values. Because the baseline is the stored value and not the last one shown,
                // leaving again at 125 repeats the call.
                if ((doubleBoxDistanceX.bValueOK == true) && (Math.Abs(doubleBoxDistanceX.dValue - mCmd.distanceX_cm) > 0.01))
                {
                    this.mCmd.ShowRunningDeltaXY(this.doubleBoxDistanceX.dValue, this.doubleBoxDistanceY.dValue, this.doubleBoxDepth.dValue);
                    this.mCmd.showTheCollisions();
                }
            }

            private void doubleBoxDistanceY_Leave(object sender, EventArgs e)
            {
               // Same rule for Y, measured against distanceY_cm.
               if ((doubleBoxDistanceY.bValueOK == true) && (Math.Abs(doubleBoxDistanceY.dValue - mCmd.distanceY_cm) > 0.01))
               {
                   this.mCmd.ShowRunningDeltaXY(this.doubleBoxDistanceX.dValue, this.doubleBoxDistanceY.dValue, this.doubleBoxDepth.dValue);
                   this.mCmd.showTheCollisions();
               }
            }

            private void doubleBoxDepth_Leave(object sender, EventArgs e)
            {
                // Same rule for depth, measured against axisLen_cm.
                if ((doubleBoxDepth.bValueOK == true) && (Math.Abs(doubleBoxDepth.dValue - mCmd.axisLen_cm) > 0.01))
                {
                    this.mCmd.ShowRunningDeltaXY(this.doubleBoxDistanceX.dValue, this.doubleBoxDistanceY.dValue, this.doubleBoxDepth.dValue);
                    this.mCmd.showTheCollisions();
                }
            }
        }
}
