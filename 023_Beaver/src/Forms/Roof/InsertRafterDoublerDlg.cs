/*
 * Lets the user edit the settings a rafter-doubler command keeps in its mDefaults object, and
 * shows each change in the command's preview. On Load the controls are filled from mDefaults and
 * one preview is drawn. Later edits go back through SetValues, which copies every control into
 * mDefaults, derives the firring angle or distance from the other, and then triggers a new
 * preview. The mOnload flag silences the handlers that check it while controls are being filled in
 * code. Some handlers (overhang, cut type, angle/distance mode) write their single field into
 * mDefaults directly instead of going through SetValues.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using Beaver.Commands.Material;

namespace Beaver.Forms.Roof
{
    public partial class InsertRafterDoublerDlg : BeaverBaseForm
    {
        /// <summary>
        /// Supplies mDefaults, the settings object this dialog reads and writes, and
        /// CoordinatePreviewCreating, which is called after each change.
        /// </summary>
        private Beaver.Commands.Roofs.Rafter.CmdHowInsertRafterDouble mCmd;

        private global::System.ComponentModel.IContainer components = null;

        private global::DevComponents.DotNetBar.Controls.TextBoxX txtName;
        private global::DoubleEdit.DoubleBox dbWidth;
        private global::DevComponents.DotNetBar.LabelX labelX1;
        private global::DevComponents.DotNetBar.LabelX labelX2;
        private global::DevComponents.DotNetBar.LabelX labelX3;
        private global::DoubleEdit.DoubleBox dbAdditionEaves;
        private global::DevComponents.DotNetBar.LabelX lblAdditionRidge;
        private global::DoubleEdit.DoubleBox dbAdditionRidge;
        private global::DevComponents.DotNetBar.LabelX labelX5;
        private global::DoubleEdit.DoubleBox dbDistance;
        private global::DevComponents.DotNetBar.LabelX labelX6;
        private global::DoubleEdit.DoubleBox dbHeight;
        private global::DevComponents.DotNetBar.LabelX lblAdditionEavesWall;
        private global::DoubleEdit.DoubleBox dbAdditionRefline;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX chbRefline;
        private global::DevComponents.DotNetBar.LabelX labelX8;
        private global::DevComponents.DotNetBar.LabelX lblMatName;
        /// <summary>
        /// Starts true so that change and leave events raised while Load fills the controls are
        /// ignored until the first preview has been drawn.
        /// </summary>
        private bool mOnload = true;
        private global::System.Windows.Forms.PictureBox pictureBox1;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX chBAsFirring;
        private global::DevComponents.DotNetBar.Controls.GroupPanel gpFirring;
        private global::DevComponents.DotNetBar.Controls.GroupPanel gpEavesCut;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX rbVert;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX rbHori;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX rbRect;
        private global::DevComponents.DotNetBar.LabelX lblDisEavesFirring;
        private global::DoubleEdit.DoubleBox dbDisEavesFirring;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX rbFirringAngle;
        private global::DevComponents.DotNetBar.LabelX lblFirringAngle;
        private global::DoubleEdit.DoubleBox dbFirringAngle;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX rbFirringDistance;
        private global::DevComponents.DotNetBar.LabelX lblOverhangHori;
        private global::DoubleEdit.DoubleBox dbOverhangHori;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX chbWithOverhang;


        public InsertRafterDoublerDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor sets mCmd, which the Load handler and every other handler
        /// dereference.
        /// </summary>
        internal InsertRafterDoublerDlg(Beaver.Commands.Roofs.Rafter.CmdHowInsertRafterDouble cmd) : base(cmd.Mdi)
        {
            this.InitializeComponent();
            this.mCmd = cmd;
        }


        private void InsertRafterDoublerDlg_Load(object sender, System.EventArgs e)
        {
            this.SetDefaultsToControls();
            // One preview is drawn after all controls hold their defaults, and before mOnload is
            // cleared, so the first preview comes from here and not from a handler.
            this.mCmd.CoordinatePreviewCreating();
            this.mOnload = false;
        }

        /// <summary>
        /// Shared Leave handler for every DoubleBox except dbOverhangHori. SetValues rereads all
        /// controls, so it does not matter which box was left.
        /// </summary>
        private void db_Leave(object sender, System.EventArgs e)
        {
            if (this.mOnload) { return; }
            this.SetValues();
            this.mCmd.CoordinatePreviewCreating();
        }


        /// <summary>
        /// Copies the whole dialog state into mDefaults and fixes which controls are enabled. Order
        /// matters: height and eaves addition are stored first because the angle and distance
        /// formulas below read them from mDefaults.
        /// </summary>
        private void SetValues()
        {
            this.mCmd.mDefaults.mName = this.txtName.Text;
            this.mCmd.mDefaults.mWidth = this.dbWidth.dValue;
            this.mCmd.mDefaults.mHeight = this.dbHeight.dValue;
            this.mCmd.mDefaults.mDistance = this.dbDistance.dValue;
            this.mCmd.mDefaults.mAdditionBottom = this.dbAdditionEaves.dValue;
            this.mCmd.mDefaults.mAdditionTop = this.dbAdditionRidge.dValue;
            this.mCmd.mDefaults.mCheckRefline = this.chbRefline.Checked;
            this.mCmd.mDefaults.mAdditionRefline = this.dbAdditionRefline.dValue;
            this.mCmd.mDefaults.mMatName = lblMatName.Text;

            if (this.mCmd.mDefaults.mCheckRefline)
            {
                lblAdditionEavesWall.Enabled = dbAdditionRefline.Enabled = true;
            }
            else
            {
                lblAdditionEavesWall.Enabled = dbAdditionRefline.Enabled = false;
            }

            //-----------------------------------------------------------
            this.mCmd.mDefaults.mAsFirring = this.chBAsFirring.Checked;
            this.mCmd.mDefaults.mEavesFirringDis = this.dbDisEavesFirring.dValue;

            // Exactly one cut radio button should be checked. If neither rect nor hori is checked,
            // vert is assumed.
            if (rbRect.Checked) { this.mCmd.mDefaults.mFirringCut = eEavesCut.rect; }
            else if (rbHori.Checked) { this.mCmd.mDefaults.mFirringCut = eEavesCut.hori; }
            else { this.mCmd.mDefaults.mFirringCut = eEavesCut.vert; }

            this.mCmd.mDefaults.mFirringAngle = this.dbFirringAngle.dValue;
            this.mCmd.mDefaults.mUseFirringDistance = this.rbFirringDistance.Checked;

            // Angle mode: the distance is derived as height / sin(angle) minus the eaves addition.
            // Example: height 100, angle 30° gives sin 0.5 and 100 / 0.5 = 200, and with an
            // addition of 20 the distance is 180. An angle of 0 makes the double division infinite
            // instead of throwing.
            if (!this.mCmd.mDefaults.mUseFirringDistance)
            {
                rbFirringAngle.Checked = true;

                dbFirringAngle.Enabled = lblFirringAngle.Enabled = true;
                dbDisEavesFirring.Enabled = lblDisEavesFirring.Enabled = false;

                //"Dis" wird noch ausgerechnet oder ist schon
                this.dbDisEavesFirring.dValue = this.mCmd.mDefaults.mHeight / System.Math.Sin(this.dbFirringAngle.dValue / 180 * System.Math.PI) - this.mCmd.mDefaults.mAdditionBottom;
                this.mCmd.mDefaults.mEavesFirringDis = this.dbDisEavesFirring.dValue;
            }
            else
            {
                rbFirringDistance.Checked = true;

                this.dbFirringAngle.Enabled = this.lblFirringAngle.Enabled = false;
                this.dbDisEavesFirring.Enabled = this.lblDisEavesFirring.Enabled = true;


                //"Dis" wird noch ausgerechnet oder ist schon
                double vRatio = this.mCmd.mDefaults.mHeight / (this.dbDisEavesFirring.dValue + this.mCmd.mDefaults.mAdditionBottom);
                // Asin is defined only for ratios from -1 to 1. Outside that range, or when the
                // ratio is NaN, the angle box keeps its previous value, and that old value is what
                // gets stored below.
                if (System.Math.Abs(vRatio) <= 1)
                {
                    this.dbFirringAngle.dValue = System.Math.Asin(vRatio) * 180 / System.Math.PI;
                }
                this.mCmd.mDefaults.mFirringAngle = this.dbFirringAngle.dValue;
            }


            // Runs last so that, in firring mode, the refline and ridge controls are disabled even
            // though the refline branch above may have enabled them.
            this.gpFirring.Enabled = this.chBAsFirring.Checked;
            lblAdditionEavesWall.Enabled = lblAdditionRidge.Enabled = dbAdditionRefline.Enabled = dbAdditionRidge.Enabled = chbRefline.Enabled = !this.chBAsFirring.Checked;

        }

        /// <summary>
        /// Reverse of SetValues: loads mDefaults into the controls. It has no preview call of its
        /// own, so callers set mOnload first and trigger the preview afterwards.
        /// </summary>
        private void SetDefaultsToControls()
        {
            this.txtName.Text = this.mCmd.mDefaults.mName;
            this.dbWidth.dValue = this.mCmd.mDefaults.mWidth;
            this.dbHeight.dValue = this.mCmd.mDefaults.mHeight;
            this.dbDistance.dValue = this.mCmd.mDefaults.mDistance;
            this.dbAdditionEaves.dValue = this.mCmd.mDefaults.mAdditionBottom;
            this.dbAdditionRidge.dValue = this.mCmd.mDefaults.mAdditionTop;
            this.dbAdditionRefline.dValue = this.mCmd.mDefaults.mAdditionRefline;
            this.chbRefline.Checked = this.mCmd.mDefaults.mCheckRefline;
            this.lblMatName.Text = this.mCmd.mDefaults.mMatName;
            // Draws the stored material's preview image into pictureBox1 from the short material
            // name.
            ViewManager.RefreshMaterialPreview(this.pictureBox1, this.lblMatName.Text);

            if (this.mCmd.mDefaults.mCheckRefline)
            {
                lblAdditionEavesWall.Enabled = dbAdditionRefline.Enabled = true;
            }
            else
            {
                lblAdditionEavesWall.Enabled = dbAdditionRefline.Enabled = false;
            }

            //-----------------------------------------------------------
            this.dbDisEavesFirring.dValue = this.mCmd.mDefaults.mEavesFirringDis;
            this.chbWithOverhang.Checked = this.mCmd.mDefaults.mWithHorizontalOverhang;
            this.dbOverhangHori.dValue = mCmd.mDefaults.mHorizontalOverhang;

            // Checking one button of the cut group may raise rbRect_CheckedChanged, which does not
            // test mOnload and can write mFirringCut back and request a preview.
            if (this.mCmd.mDefaults.mFirringCut == eEavesCut.rect) { this.rbRect.Checked = true; }
            else if (this.mCmd.mDefaults.mFirringCut == eEavesCut.hori) { this.rbHori.Checked = true; }
            else { this.rbVert.Checked = true; }

            this.dbFirringAngle.dValue = this.mCmd.mDefaults.mFirringAngle;
            if (!this.mCmd.mDefaults.mUseFirringDistance)
            {
                this.rbFirringAngle.Checked = true;

                this.dbFirringAngle.Enabled = this.lblFirringAngle.Enabled = true;
                this.dbDisEavesFirring.Enabled = this.lblDisEavesFirring.Enabled = false;
            }
            else
            {
                this.rbFirringDistance.Checked = true;

                this.dbFirringAngle.Enabled = this.lblFirringAngle.Enabled = false;
                this.dbDisEavesFirring.Enabled = this.lblDisEavesFirring.Enabled = true;
            }

            // Set after the other firring controls so that the final enabled state of gpFirring
            // and the refline and ridge controls follows the firring flag.
            this.chBAsFirring.Checked = this.mCmd.mDefaults.mAsFirring;
            this.gpFirring.Enabled = this.chBAsFirring.Checked;
            lblAdditionEavesWall.Enabled = lblAdditionRidge.Enabled = dbAdditionRefline.Enabled = dbAdditionRidge.Enabled = chbRefline.Enabled = !this.chBAsFirring.Checked;

        }


        /// <summary>
        /// SetValues runs first so that the serialized defaults match what is on screen, including
        /// edits whose Leave event has not fired yet.
        /// </summary>
        protected override void SaveStandard()
        {
            this.SetValues();
            this.mCmd.mDefaults.SerializeMe();
        }

        /// <summary>
        /// Replaces mDefaults with a fresh InsertRafterDoublerDef built with true, then refills the
        /// controls with mOnload raised so that no handler fires a preview in between, and draws
        /// one preview at the end.
        /// </summary>
        protected override void FromStandard()
        {
            this.mCmd.mDefaults = new InsertRafterDoublerDef(true);
            this.mOnload = true;
            this.SetDefaultsToControls();
            this.mOnload = false;
            this.mCmd.CoordinatePreviewCreating();
        }

        /// <summary>
        /// Opens the material chooser with the current material name. The dialog is made invisible
        /// through Opacity while the chooser is open.
        /// </summary>
        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            if(this.mOnload) { return; }

            try
            {
                this.Opacity = 0;
                CmdInitSetMaterial vCmd = new CmdInitSetMaterial(this.mMdiParent, true, this.lblMatName.Text);

                // The label and preview image change only when the chooser returns OK. Any other
                // result keeps the old material.
                if (vCmd.GetDialogResult == DialogResult.OK)
                {
                    this.lblMatName.Text = vCmd.msMatNameKurz;
                    ViewManager.RefreshMaterialPreview(this.pictureBox1, vCmd.msMatNameKurz);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the method carries on, so opacity is still restored
                // and the values are still stored.
                Globals.AddError(ex);
            }

            this.Opacity = 100;
            // Stores the possibly new material name in mDefaults. No preview is requested here.
            this.SetValues();
        }

        //---------------------------------------------

        private void chbRefline_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.mOnload) { return; }

            this.SetValues();
            this.mCmd.CoordinatePreviewCreating();
        }

        //---------------------------------------------

        private void chBAsFirring_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.mOnload) { return; }

            this.SetValues();
            this.mCmd.CoordinatePreviewCreating();
        }

        /// <summary>
        /// Wired to all three cut radio buttons. The button being unchecked is ignored, so each
        /// switch writes mFirringCut and redraws only once. The button is told apart by its Name
        /// string, and any name other than rbHori or rbVert counts as rect.
        /// </summary>
        private void rbRect_CheckedChanged(object sender, System.EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX cbx = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (cbx == null || !cbx.Checked) { return; }

            if(cbx.Name == "rbHori") { this.mCmd.mDefaults.mFirringCut  = eEavesCut.hori; }
            else if(cbx.Name == "rbVert") { this.mCmd.mDefaults.mFirringCut  = eEavesCut.vert; }
            else { this.mCmd.mDefaults.mFirringCut  = eEavesCut.rect; }

            
            this.mCmd.CoordinatePreviewCreating();
        }

        

        /// <summary>
        /// Wired to both the angle and distance radio buttons. As above, only the newly checked
        /// button acts. It toggles which of the two boxes can be edited, and the other value is
        /// derived on the next SetValues.
        /// </summary>
        private void rbFirringDistance_CheckedChanged(object sender, System.EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX cbx = sender as DevComponents.DotNetBar.Controls.CheckBoxX;
            if (cbx == null || !cbx.Checked) { return; }

            if (cbx.Name == "rbFirringAngle")
            {
                this.mCmd.mDefaults.mUseFirringDistance = false;

                dbFirringAngle.Enabled = lblFirringAngle.Enabled = true;
                dbDisEavesFirring.Enabled = lblDisEavesFirring.Enabled = false;
            }
            else
            {
                this.mCmd.mDefaults.mUseFirringDistance = true;

                this.dbFirringAngle.Enabled = this.lblFirringAngle.Enabled = false;
                this.dbDisEavesFirring.Enabled = this.lblDisEavesFirring.Enabled = true;
            }
            this.mCmd.CoordinatePreviewCreating();
        }

        private void chbWithOverhang_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment passes Checked into mWithHorizontalOverhang and into the
            // enabled state of the overhang box and its label. SetValues never copies the overhang
            // settings, so this handler and the next one are what store them.
            this.dbOverhangHori.Enabled = this.lblOverhangHori.Enabled = this.mCmd.mDefaults.mWithHorizontalOverhang =  chbWithOverhang.Checked;
            this.mCmd.CoordinatePreviewCreating();
        }

        private void dbOverhangHori_Leave(object sender, EventArgs e)
        {
            // Sets a floor on the horizontal overhang: any value below 0.5, for example 0 or -3,
            // is replaced by 0.5 before it is stored.
            if(this.dbOverhangHori.dValue < 0.5) { this.dbOverhangHori.dValue = 0.5; }
            this.mCmd.mDefaults.mHorizontalOverhang = dbOverhangHori.dValue;
            this.mCmd.CoordinatePreviewCreating();
        }
    }
}
