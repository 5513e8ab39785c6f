using System;

using Beaver.Common;
using VelveRix;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.Common;
using System.Windows.Forms;
using DoubleEdit;

namespace Beaver.Forms.Logcabin
{
    /// <summary>
    /// Zusammenfassung für PlaceCogs.
    /// </summary>
    public partial class PlaceCogsDlg : Beaver.Forms.ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Only InitControls reads this, to enable the dovetail radio button; nothing shown ever
        /// sets it to false.
        /// </summary>
        private bool mDovetailEnable = true;
        private bool mIsNewAperAdmin = true;
        private bool mOnlyLogs = true;

        /// <summary>
        /// Plug-in handlers that are handed on to every TreeCNC_Logcabins built in DoInBuffer. The
        /// internal constructor takes them from the parent's plug-in manager, the public one takes
        /// them as arguments.
        /// </summary>
        private VelveRix.IGetApertureEnlargementHandler mAperEnlargement = null;
        private VelveRix.IGetLogcabinApertureParamHandler mAperLogcabinParam = null;
        private VelveRix.IGetLogcabinApertureParamStringHandler mAperLogcabinParamFromString = null;

        /// <summary>
        /// Static, so the notch settings outlive the dialog. A later instance reuses the last
        /// edited values and reads the XML defaults only while this is still null.
        /// </summary>
        public static Beaver.Common.LogcabinCogParam mCogParam = null;
        Beaver.Common.LogcabinAngleCutParam mAngleCutParam;

        /// <summary>
        /// Set by the angle-cut controls. DoInBuffer applies the log-end cuts once and then clears
        /// it, so a cut is rebuilt only after one of those controls changes.
        /// </summary>
        private bool mOnlyCuts = false;

        /// <summary>
        /// Passed to GenerateLogHouseJoints as the selection count when more than plain logs are
        /// being processed.
        /// </summary>
        protected int mSelCnt1;

        internal PlaceCogsDlg()
        {
            InitializeComponent();
        }

        internal PlaceCogsDlg(MDIParent parent, ChildViewBase ChildView, string sCaption, bool onlyLogs)
            : base(parent, ChildView)
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            this.Text = sCaption;
            mOnlyLogs = onlyLogs;
            mAperEnlargement = parent.PlugInMan.ApertureEnlargement;
            mAperLogcabinParam = parent.PlugInMan.LogcabinApertureParam;
            mAperLogcabinParamFromString = parent.PlugInMan.LogcabinApertureParamString;
            // The public constructor always sets this to true; here the project tree decides it.
            mIsNewAperAdmin = Common.TreeCNC_Logcabins.IsNewAperAdministration(this.ProjectTree());
        }

        public PlaceCogsDlg(MCppLink.NCTreeStructW tree, BeaverRes.StringManager stringMan, BeaverDll.View3D.D3DSolidModel modelCache,
                            bool onlyLogs,
                            IGetApertureEnlargementHandler aperEnlargement, IGetLogcabinApertureParamHandler aperLogcabinParam,
                            IGetLogcabinApertureParamStringHandler aperLogcabinParamFromString)
            : base(modelCache, tree, stringMan)
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
            this.Text = stringMan.FindStringByKey("Verkaemm-Set");
            mOnlyLogs = onlyLogs;
            mIsNewAperAdmin = true;

            mAperEnlargement = aperEnlargement;
            mAperLogcabinParam = aperLogcabinParam;
            mAperLogcabinParamFromString = aperLogcabinParamFromString;
        }


        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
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

        private void PlaceCogsDlg_Load(Object sender, System.EventArgs e)
        {
            // Without a view there is nothing to preview, so the dialog shows with its designer
            // defaults and leaves mbDoNotCompute unchanged.
            if (this.mSolidModel == null)
                return;

            this.tabControl1.SelectedTabIndex = 0;

            // Only the first dialog loads the XML defaults. FromStandard(false) skips InitControls
            // because InitControls runs just below in any case.
            if (mCogParam == null)
                this.FromStandard(false);
            // A missing or unreadable defaults file leaves mCogParam null, so a default parameter
            // set is built to keep the handlers from failing.
            if (mCogParam == null)
                mCogParam = new Beaver.Common.LogcabinCogParam();

            InitControls();
            InitAngleSketch();

            // The preview may only be computed after the controls are filled; setting a radio
            // button or a value fires handlers that would otherwise compute with half-set
            // parameters.
            this.mbDoNotCompute = false;
            ShowPreview();
            // chbFormDiagonal_CheckedChanged ignores changes while this is set, so loading
            // mbTirDia into the check box does not write it back or invalidate the buffer.
            this.mbFirstCall = false;
        }
        /// <summary>
        /// Writes the current static parameters over the shared defaults file. A failure is only
        /// logged, and the method returns false in every case.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            System.IO.StreamWriter streamWriter = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Common.LogcabinCogParam));
                streamWriter = new System.IO.StreamWriter(Globals.mStandardPath + "XmlFiles\\LogcabinCogParam.xml", false);
                serializer.Serialize(streamWriter, mCogParam);

            }
            catch (System.Exception e1)
            {
                Globals.AddError(e1);
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Close();
            }
            return false;
            
        }

        protected override void FromStandard()
        {
            FromStandard(true);
        }
        /// <summary>
        /// Replaces mCogParam with the file's content. If the file is missing or does not
        /// deserialize, the error is logged and mCogParam keeps its earlier value, which may be
        /// null.
        /// </summary>
        private void FromStandard(bool initControls)
        {
            System.IO.FileStream openFile = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Common.LogcabinCogParam));
                openFile = new System.IO.FileStream(Globals.mStandardPath + "XmlFiles\\LogcabinCogParam.xml", System.IO.FileMode.Open);
                mCogParam = (Beaver.Common.LogcabinCogParam)serializer.Deserialize(openFile);
                if(initControls)
                    InitControls();
            }
            catch (System.Exception e1)
            {
                Globals.AddError(e1);
            }
            finally
            {
                if (openFile != null)
                    openFile.Close();
            }
        }

        protected override void DoInBuffer()
        {
            try
            {
                Common.TreeCNC_Logcabins treeLog = new Common.TreeCNC_Logcabins(this.TBuffer(), mIsNewAperAdmin, mAperEnlargement, mAperLogcabinParam, mAperLogcabinParamFromString);

                // Angle cuts are applied only to plain logs, and only to the first two buffer
                // entries, so mBufferIDs must hold at least two indexes here. The flag is cleared
                // first, which makes the cut happen once for each change.
                if (mOnlyCuts && mOnlyLogs)
                {
                    int lB1Ind = this.mBufferIDs[0];
                    int lB2Ind = this.mBufferIDs[1];
                    mOnlyCuts = false;
                    InitAngleCutParam();
                    treeLog.SetAngleCutToLogcabin(this.TBuffer(), lB1Ind, mAngleCutParam);
                    treeLog.SetAngleCutToLogcabin(this.TBuffer(), lB2Ind, mAngleCutParam);
                }

                // Plain logs get their notch from ComputeCog87 and keep the angle-cut group
                // usable. Any other selection goes through GenerateLogHouseJoints, and the
                // angle-cut group is disabled because it does not apply there.
                if (mOnlyLogs)
                {
                    treeLog.ComputeCog87(0, mCogParam);
                    this.grbLogCut.Enabled = true;
                }
                else
                {
                    treeLog.GenerateLogHouseJoints(mCogParam, this.mCompoIDs, this.mSelCnt1);
                    grbLogCut.Enabled = false;
                }
            }
            catch (System.Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }
        /// <summary>
        /// Writes each buffered component back into the project tree under the same index and
        /// recomputes its solid. Negative ids are skipped. A solid collection is created only when
        /// both the replace and the compute succeed.
        /// </summary>
        protected override void ReplaceComponentsForAllplan()
        {
            int lIndex;
            int lNewComponentIndex;
            for (int i = 0; i < this.mCntCompo; i++)
            {
                if (this.mCompoIDs[i] >= 0)
                {
                    lIndex = this.mCompoIDs[i];
                    lNewComponentIndex = lIndex;
                    if (this.ProjectTree().BOUGH_Replace(lIndex, this.TBuffer(), lNewComponentIndex))
                    {
                        if (this.ProjectTree().SOLID_Compute(lIndex))
                        {
                            this.ProjectTree().SOLID_CollectionCreate(lIndex);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns all offset and depth controls back on before invalidating. The tiroler and
        /// dovetail handlers call setCogRadios first and then ShowPreview, and this ShowPreview
        /// undoes the partial disabling that setCogRadios applied for those types.
        /// </summary>
        void ShowPreview()
        {
            if (mbDoNotCompute)
                return;
            this.groupBoxOffset.Enabled = true;
            this.groupBoxCogDepth.Enabled = true;
            this.doubleBoxOffsetInDepth.Enabled = true;
            this.doubleBoxOffsetOnSide.Enabled = true;
            this.checkBoxInvers.Enabled = true;
            this.labelOffsetInDepth.Enabled = true;
            this.labelOffsetOnSide.Enabled = true;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// Checks the radio button for the type, which fires that button's CheckedChanged. The
        /// handler sees mTyp already equal and does nothing, so the two do not call each other in a
        /// loop. Separate notches cannot be chosen for tiroler or dovetail.
        /// </summary>
        private void setCogRadios(eLogcabinCogTyp typ)
        {
            switch (typ)
            {
                case (eLogcabinCogTyp.plane):   radioBuCogStandard.Checked = true; break;           
                case (eLogcabinCogTyp.offset_middle): radioBuCogMiddle.Checked = true; break;       
                case (eLogcabinCogTyp.offset_bevor): radioBuBevor.Checked = true; break;            
                case (eLogcabinCogTyp.offset_dia): radioBuDia.Checked = true; break;                
                case (eLogcabinCogTyp.tiroler):
                    {
                        radioBuTiroler.Checked = true;
                        this.groupBoxOffset.Enabled = false;
                        this.groupBoxCogDepth.Enabled = false;
                    }
                    break;   
                // A dovetail uses only the depth offset. The side offset, the invert option and
                // the depth type are switched off.
                case (eLogcabinCogTyp.dovetail):
                    {
                        radioBuDovetail.Checked = true;
                        this.groupBoxOffset.Enabled = true;
                        this.groupBoxCogDepth.Enabled = false;
                        this.labelOffsetInDepth.Enabled = true;
                        this.labelOffsetOnSide.Enabled = false;
                        this.doubleBoxOffsetInDepth.Enabled = true;
                        this.doubleBoxOffsetOnSide.Enabled = false;
                        this.checkBoxInvers.Enabled = false;
                    }
                    break;     
            }
            this.checkBoxSeparated.Enabled = !(typ == eLogcabinCogTyp.tiroler || typ == eLogcabinCogTyp.dovetail);
        }
        private void setMachineVaulues()
        {
            this.doubleBoxTirolerLapLen.dValue = mCogParam.mTirolerLapLen;
            this.doubleBoxTirolerLapPitch.dValue = mCogParam.mTirolerLapPitch;            
            this.dBoxTirolMachineSpeed.dValue = mCogParam.mTirolerMachineSpeed;
            this.dBoxTirolMachineTool.dValue = mCogParam.mTirolerMachineTool;
            this.doubleBoxSealDepth.dValue = mCogParam.mSealDepth;
            this.doubleBoxSealWidth.dValue = mCogParam.mSealWidth;

            this.dbTirFrBr.dValue = mCogParam.mTirFrBr;
            this.dbTirFrTi.dValue = mCogParam.mTirFrTi;
            this.dbTirFrRa.dValue = mCogParam.mTirFrRa;
        }
        private void InitControls()
        {
            this.doubleBoxOffsetInDepth.dValue = mCogParam.mOffsetInDepthCM;
            this.doubleBoxOffsetOnSide.dValue = mCogParam.mOffsetOnSideCM;
            this.doubleBoxRabbet.dValue = mCogParam.mDepthParams.m_dRabbet;
            this.dbChamferHori.dValue = mCogParam.mFBh;
            this.dbChamferVert.dValue = mCogParam.mFBv;

            this.groupBoxOffset.Enabled = true;
            this.groupBoxCogDepth.Enabled = true;
            this.radioBuDovetail.Enabled = mDovetailEnable;

            this.checkBoxSeparated.Checked = mCogParam.mCogDiaSeperated;
            // Diagonal form applies only to tiroler notches; radioBuTiroler_CheckedChanged keeps
            // this in step later on.
            this.chbFormDiagonal.Enabled = mCogParam.mTyp == eLogcabinCogTyp.tiroler ? true : false;
            this.chbFormDiagonal.Checked = mCogParam.mbTirDia;
            setCogRadios(mCogParam.mTyp);
            setMachineVaulues();
            
            // Depth types other than 0 and 1 leave both depth radio buttons as they are.
            switch (mCogParam.mDepthParams.m_lCogDepthTyp)
            {
                case (0): radioBuDepth0.Checked = true; break;
                case (1): radioBuDepth1.Checked = true; break;
            }
        }

        private void radioBuCogStandard_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!radioBuCogStandard.Checked)
                return;
            if (mCogParam.mTyp != eLogcabinCogTyp.plane)
            {
                mCogParam.mTyp = eLogcabinCogTyp.plane;
                setCogRadios(mCogParam.mTyp);
                ShowPreview();
            }
        }

        private void radioBuCogMiddle_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!radioBuCogMiddle.Checked)
                return;
            if (mCogParam.mTyp != eLogcabinCogTyp.offset_middle)
            {
                mCogParam.mTyp = eLogcabinCogTyp.offset_middle;
                setCogRadios(mCogParam.mTyp);
                ShowPreview();
            }
        }

        private void radioBuTiroler_CheckedChanged(object sender, System.EventArgs e)
        {
            // This runs before the Checked test, so unchecking tiroler disables the diagonal
            // option too.
            this.chbFormDiagonal.Enabled = radioBuTiroler.Checked;
            if (!radioBuTiroler.Checked)
                return;
            if (mCogParam.mTyp != eLogcabinCogTyp.tiroler)
            {
                mCogParam.mTyp = eLogcabinCogTyp.tiroler;
                setCogRadios(mCogParam.mTyp);
                ShowPreview();
            }
        }

        private void radioBuBevor_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!radioBuBevor.Checked)
                return;
            if (mCogParam.mTyp != eLogcabinCogTyp.offset_bevor)
            {
                mCogParam.mTyp = eLogcabinCogTyp.offset_bevor;
                setCogRadios(mCogParam.mTyp);
                ShowPreview();
            }
        }

        private void radioBuDia_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!radioBuDia.Checked)
                return;
            if (mCogParam.mTyp != eLogcabinCogTyp.offset_dia)
            {
                mCogParam.mTyp = eLogcabinCogTyp.offset_dia;
                setCogRadios(mCogParam.mTyp);
                ShowPreview();
            }
        }

        private void radioBuDovetail_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!radioBuDovetail.Checked)
                return;
            if (mCogParam.mTyp != eLogcabinCogTyp.dovetail)
            {
                mCogParam.mTyp = eLogcabinCogTyp.dovetail;
                setCogRadios(mCogParam.mTyp);
                ShowPreview();
            }
        }

        private void checkBoxSeparated_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mCogParam.mCogDiaSeperated != checkBoxSeparated.Checked)
            {
                mCogParam.mCogDiaSeperated = checkBoxSeparated.Checked;
                ShowPreview();
            }
        }

        private void doubleBoxOffsetInDepth_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxOffsetInDepth.dValue != mCogParam.mOffsetInDepthCM)
            {
                mCogParam.mOffsetInDepthCM = (double)doubleBoxOffsetInDepth.dValue;
                ShowPreview();
            }
        }

        private void doubleBoxOffsetOnSide_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxOffsetOnSide.dValue != mCogParam.mOffsetOnSideCM)
            {
                mCogParam.mOffsetOnSideCM = (double)doubleBoxOffsetOnSide.dValue;
                ShowPreview();
            }
        }

        private void checkBoxInvers_CheckedChanged(object sender, System.EventArgs e)
        {
            bool lOK = checkBoxInvers.Checked;
            if (mCogParam.mInvers != lOK)
            {
                mCogParam.mInvers = lOK;
                ShowPreview();
            }
        }

        /// <summary>
        /// This also runs when the button is unchecked. It still works because the other button's
        /// handler then sets the type it owns.
        /// </summary>
        private void radioBuDepth0_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mCogParam.mDepthParams.m_lCogDepthTyp != 0)
            {
                mCogParam.mDepthParams.m_lCogDepthTyp = 0;
                ShowPreview();
            }
        }

        private void radioBuDepth1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mCogParam.mDepthParams.m_lCogDepthTyp != 1)
            {
                mCogParam.mDepthParams.m_lCogDepthTyp = 1;
                ShowPreview();
            }
        }

        private void doubleBoxRabbet_Leave(object sender, System.EventArgs e)
        {

            // A change below 0.001 counts as no change, so leaving the field without editing does
            // not recompute the preview.
            if ((doubleBoxRabbet.bValueOK == true)
                    && (System.Math.Abs(mCogParam.mDepthParams.m_dRabbet - doubleBoxRabbet.dValue) > 0.001))
            {
                mCogParam.mDepthParams.m_dRabbet = (double)doubleBoxRabbet.dValue;
                ShowPreview();
            }
        }

        private void doubleBoxTirolerLapLen_Leave(object sender, System.EventArgs e)
        {
            if ((doubleBoxTirolerLapLen.bValueOK == true)
                    && (System.Math.Abs(mCogParam.mTirolerLapLen - doubleBoxTirolerLapLen.dValue) > 0.001))
            {
                mCogParam.mTirolerLapLen = (double)doubleBoxTirolerLapLen.dValue;
                ShowPreview();
            }
        }

        private void doubleBoxTirolerLapPitch_Leave(object sender, System.EventArgs e)
        {
            if ((doubleBoxTirolerLapPitch.bValueOK == true)
                && (System.Math.Abs(mCogParam.mTirolerLapPitch - doubleBoxTirolerLapPitch.dValue) > 0.001))
            {
                mCogParam.mTirolerLapPitch = (double)doubleBoxTirolerLapPitch.dValue;
                ShowPreview();
            }
        }

        /// <summary>
        /// Attached to Leave even though the name says TextChanged. The value is cut to an int and
        /// stored without any preview update.
        /// </summary>
        private void dBoxTirolMachineSpeed_TextChanged(object sender, System.EventArgs e)
        {
            if (dBoxTirolMachineSpeed.bValueOK)
                mCogParam.mTirolerMachineSpeed = (int)dBoxTirolMachineSpeed.dValue;
        }

        private void dBoxTirolMachineTool_TextChanged(object sender, System.EventArgs e)
        {
            if (dBoxTirolMachineTool.bValueOK)
                mCogParam.mTirolerMachineTool = (int)dBoxTirolMachineTool.dValue;
        }

        private void doubleBoxSealDepth_Leave(object sender, System.EventArgs e)
        {
            if ((doubleBoxSealDepth.bValueOK == true)
                && (System.Math.Abs(mCogParam.mSealDepth - doubleBoxSealDepth.dValue) > 0.001))
            {
                mCogParam.mSealDepth = (double)doubleBoxSealDepth.dValue;
                ShowPreview();
            }
        }

        private void doubleBoxSealWidth_Leave(object sender, System.EventArgs e)
        {
            if ((doubleBoxSealWidth.bValueOK == true)
                && (System.Math.Abs(mCogParam.mSealWidth - doubleBoxSealWidth.dValue) > 0.001))
            {
                mCogParam.mSealWidth = (double)doubleBoxSealWidth.dValue;
                ShowPreview();
            }
        }

        /// <summary>
        /// These frame values invalidate the buffer directly and bypass ShowPreview, so
        /// mbDoNotCompute does not block them and the offset controls are not enabled again.
        /// </summary>
        private void dbTirFrBr_Leave(object sender, EventArgs e)
        {
            if (mCogParam.mTirFrBr != dbTirFrBr.dValue)
            {
                mCogParam.mTirFrBr = dbTirFrBr.dValue;
                this.InvalidateBuffer();
            }
        }

        private void dbTirFrTi_Leave(object sender, EventArgs e)
        {
            if (mCogParam.mTirFrTi != dbTirFrTi.dValue)
            {
                mCogParam.mTirFrTi = dbTirFrTi.dValue;
                this.InvalidateBuffer();
            }
        }

        private void dbTirFrRa_Leave(object sender, EventArgs e)
        {
            if (mCogParam.mTirFrRa != dbTirFrRa.dValue)
            {
                mCogParam.mTirFrRa = dbTirFrRa.dValue;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// Rebuilds the NC buffer and runs the notch computation straight away, without a change
        /// check and without mbDoNotCompute, every time the field loses focus.
        /// </summary>
        private void dbChamferHori_Leave(object sender, EventArgs e)
        {
            mCogParam.mFBh = dbChamferHori.dValue;
            this.CreateNcTreeBuffer();
            this.DoInBuffer();
        }
        private void dbChamferVert_Leave(object sender, EventArgs e)
        {
            mCogParam.mFBv = dbChamferVert.dValue;
            this.CreateNcTreeBuffer();
            this.DoInBuffer();
        }

        private void chbFormDiagonal_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored during the first load and while disabled, so setting Checked from
            // InitControls does not count as a user edit.
            if (this.mbFirstCall == false && chbFormDiagonal.Enabled == true)
            {
                mCogParam.mbTirDia = chbFormDiagonal.Checked;
                this.InvalidateBuffer();
            }
        }

        private void chbAngle_CheckedChanged(object sender, EventArgs e)
        {
            if (chbAngle.Checked)
            {
                this.dblLength.Enabled = true;
                this.grBAngles.Enabled = true;
                lblLength.Enabled = true;
                sketchLogCut.Enabled = true;
            }
            else
            {
                this.dblLength.Enabled = false;
                this.grBAngles.Enabled = false;
                lblLength.Enabled = false;
                sketchLogCut.Enabled = false;
            }
                            
            // Switching the angle cut on or off is marked for DoInBuffer, so the cut parameters,
            // including the Enabled flag, get applied again.
            mOnlyCuts = true;
            this.ShowPreview();
        }
        private void InitAngleSketch()
        {
            // Each box gets its own sketch object, and the three boxes are placed on sketchLogCut
            // at fixed positions together with their labels.
            dblLength.sketchObj      = new beaverSketch.SketchCrtl();
            dbAngleAbove.sketchObj   = new beaverSketch.SketchCrtl();
            dbAngleUnder.sketchObj   = new beaverSketch.SketchCrtl();

            sketchLogCut.AddElem(dblLength,     61, 12, 10, lblLength);
            sketchLogCut.AddElem(dbAngleAbove,  20, 40, 10, lblAngleAbove);
            sketchLogCut.AddElem(dbAngleUnder,  20, 75, 10, lblAngleUnder);

            // Starting values are a length of 5 and angles of 45 degrees. They are not taken from
            // mCogParam or from the XML file.
            dblLength.dValue = 5.0;
            dbAngleAbove.dValue = 45.0;
            dbAngleUnder.dValue = 45.0;
        }
        private void InitAngleCutParam()
        {
            // Reads the values from the controls each time, so the cut uses whatever the fields
            // show when DoInBuffer runs.
            mAngleCutParam = new LogcabinAngleCutParam(dblLength.dValue, dbAngleAbove.dValue, dbAngleUnder.dValue, chbAngle.Checked);
        }
       
        private void dbAngleCuts_Leave(object sender, System.EventArgs e)
        {
            if (sender == null)
                return;

            DoubleBox db1 = (DoubleBox)sender;
            mOnlyCuts = true;
            double dVal = (double)db1.dValue;
            // An angle outside 0 to 90 is set back to 45 and the cut flag is cleared, so the
            // preview is not recomputed. For example, 120 becomes 45 and no cut is applied.
            if (dVal > 90 || dVal < 0)
            {
                dVal = 45;
                db1.dValue = dVal;
                mOnlyCuts = false;
                return;
            }
            ShowPreview();
        }
        private void dblLength_Leave(object sender, System.EventArgs e)
        {
            if (sender == null)
                return;
            DoubleBox db1 = (DoubleBox)sender;
            mOnlyCuts = true;
            double dVal = (double)db1.dValue;
            // A negative length is set back to 5 and no preview is computed; zero is accepted.
            if (dVal < 0)
            {
                dVal = 5;
                db1.dValue = dVal;
                mOnlyCuts = false;
                return;
            }
            ShowPreview();
        }
    }
}
