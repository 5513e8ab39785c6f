/*
 * Sets up one of three cladding layouts, each switched on by its own checkbox, and keeps counts,
 * spacings and overhangs consistent as boxes are edited. With a command, every edit is written
 * into mCmd.mDefault, the derived values are recomputed, and mBuffer is rebuilt through the
 * command and drawn as preview boxes. OK then copies mBuffer's components into the project tree
 * with one undo step. Without a command the dialog only edits defaults, which OK serializes. The
 * flags mOnLoad, mDoRefresh and mCntFix stop handlers from running too early, redrawing more than
 * once, or overwriting a count the user typed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using Beaver.Undo;
using DoubleEdit;
using Beaver.Commands.Components;
using BeaverDll.View3D.XModel;

namespace Beaver.Forms.Components
{
    public partial class InsertComponentsCladdingDlg : Beaver.Forms.BeaverBaseForm
    {
        /// <summary>
        /// Set when the user types a bottom/top or sliding count, so later recomputations called
        /// with a null sender return early and keep that count. Any checkbox change, db_Leave or
        /// leaving a min-overhang box clears it.
        /// </summary>
        private bool mCntFix;
        /// <summary>
        /// True until SetControls has run in Load, so the handlers fired by filling the controls do
        /// not write defaults or rebuild the preview.
        /// </summary>
        private bool mOnLoad = true;
        /// <summary>
        /// Cleared while several recomputations run in a row, so InvalidateBuffer does nothing
        /// until the single refresh at the end.
        /// </summary>
        private bool mDoRefresh = true;
        /// <summary>
        /// Tree built by the last InvalidateBuffer call; ReplaceCompnents inserts its components
        /// into the project.
        /// </summary>
        private NCTreeStructW mBuffer;
        private BeaverDll.Common.EqPlane mRefPlane;
        /// <summary>
        /// When null, the dialog only edits stored defaults: most handlers return early and EndOK
        /// serializes the values instead of inserting anything.
        /// </summary>
        private CmdHowInsertComponentsCladding mCmd;
        /// <summary>
        /// Sample solid of the chosen normal component, built by ucNormal_DoRefreshPreview and
        /// passed to the normal layout builders; null when no sample could be made.
        /// </summary>
        private BeaverDll.View3D.XModel.MBaseObj mTemplateObj = null;
        public InsertComponentsCladdingDlg()
        {
            InitializeComponent();
        }

        public InsertComponentsCladdingDlg(
            MDIParent parent, EqPlane refPlane, CmdHowInsertComponentsCladding cmd) : base(parent)
        {
            InitializeComponent();
            mRefPlane = refPlane;
            mCmd = cmd;
            // SaveStandard and FromStandard dereference mCmd, so their buttons are shown only when
            // a command exists.
            buttonStandardVisible = (mCmd != null);
            buttonFromStandardVisible = (mCmd != null);
        }

        /// <summary>
        /// Shared Leave handler for the six width and thickness boxes.
        /// </summary>
        private void db_Leave(object sender, EventArgs e)
        {
            if (mOnLoad || mCmd == null)
                return;

            // Returns when none of the six values differs from the stored defaults, so tabbing
            // through unchanged boxes causes no rebuild.
            if (!(dbWidthBottom.IsNotEqual(mCmd.mDefault.mBottomWidth) ||
                dbThickBottom.IsNotEqual(mCmd.mDefault.mBottomThick) ||
                dbWidthTop.IsNotEqual(mCmd.mDefault.mTopWidth) ||
                dbThickTop.IsNotEqual(mCmd.mDefault.mTopThick) ||
                dbWidthSliding.IsNotEqual(mCmd.mDefault.mSlidingWidth) ||
                dbThickSliding.IsNotEqual(mCmd.mDefault.mSlidingThick)))
                return;

            // Clears the count lock because new board sizes make a typed count stale; the spacing
            // is then derived again from the min overhang of whichever layout is active.
            mCntFix = false;
            mCmd.mDefault.mBottomWidth = dbWidthBottom.dValue;
            mCmd.mDefault.mBottomThick = dbThickBottom.dValue;
            mCmd.mDefault.mTopWidth = dbWidthTop.dValue;
            mCmd.mDefault.mTopThick = dbThickTop.dValue;
            mCmd.mDefault.mSlidingWidth = dbWidthSliding.dValue;
            mCmd.mDefault.mSlidingThick = dbThickSliding.dValue;
            if (chBCreateSliding.Checked)
                dbOverhangMinSliding_Leave(null, null);
            else
                dbOverhangMin_Leave(null, null);
            // The min-overhang handlers called with a null sender do not refresh, so the preview
            // is redrawn here.
            InvalidateBuffer(true);
        }

        private void InsertComponentsCladdingDlg_Load(object sender, EventArgs e)
        {
            // SetControls runs while mOnLoad is still true, so the CheckedChanged handlers fired
            // by setting values neither write defaults nor rebuild.
            SetControls();
            mOnLoad = false;
            InvalidateBuffer(true);
            mCntFix = false;
        }

        /// <summary>
        /// Fills every control from the command's defaults object, or from a new
        /// InsertComponentsCladdingDef(true) when there is no command. Then it derives counts and
        /// spacings. Exceptions are logged, not thrown.
        /// </summary>
        private void SetControls()
        {
            try
            {
                InsertComponentsCladdingDef mDefault = null;
                if (mCmd == null)
                    mDefault = new InsertComponentsCladdingDef(true);
                else
                    mDefault = mCmd.mDefault;

                rbFree.Checked = !mDefault.mStandardCladding;
                rbStandard.Checked = mDefault.mStandardCladding;

                dbWidthBottom.dValue = mDefault.mBottomWidth;
                dbThickBottom.dValue = mDefault.mBottomThick;
                dbWidthTop.dValue = mDefault.mTopWidth;
                dbThickTop.dValue = mDefault.mTopThick;
                dbOverhangMin.dValue = mDefault.mMinOverhang;
                // Each create checkbox, when checked, unchecks the other two. If several create
                // flags are set in the defaults, the last one assigned wins: normal over sliding
                // over bottom/top.
                chBCreateBotTop.Checked = mDefault.mCreateBottomTop;
                chbCreateFirstBot.Checked = mDefault.mCreateFirstBot;
                chbCreateLastBot.Checked = mDefault.mCreateLastBot;

                chBCreateSliding.Checked = mDefault.mCreateSliding;
                dbWidthSliding.dValue = mDefault.mSlidingWidth;
                dbThickSliding.dValue = mDefault.mSlidingThick;
                dbOverhangMinSliding.dValue = mDefault.mMinOverhangSliding;

                chbCreateNormal.Checked = mDefault.mCreateNormal;
                ucNormal.dbHeight.dValue = mDefault.mNormalHeight;
                ucNormal.dbWidth.dValue = mDefault.mNormalWidth;
                ucNormal.dbQuill.dValue = mDefault.mNormalQuill;
                ucNormal.dbChamber.dValue = mDefault.mNormalChamber;
                chbNormalVertical.Checked = mDefault.mNormalVertical;
                ucNormal.SetComponentDimType(mDefault.mNormalComponentType, mDefault.mNormalComponentTypeName);
                lblMatName.Text = mDefault.mMaterial;
                IniAwsFiles iniO = new IniAwsFiles();
                iniO.LoadMaterial();
                SetMaterialPicture(iniO.GetMaterial(lblMatName.Text));
                // The normal layout is offered only for the polygon command; for any other command
                // a checked normal flag falls back to bottom/top and the normal controls are
                // hidden.
                if (mCmd != null && !(mCmd is CmdHowInsertComponentsCladdingWithPolygon)) {
                    if (chbCreateNormal.Checked)
                        chBCreateBotTop.Checked = true;
                    chbCreateNormal.Visible = false;
                    gpNormal.Visible = false;
                }
                // Called directly because CheckedChanged does not fire when a value is unchanged,
                // and the group enabled states must still match the boxes.
                chBCreateBotTop_CheckedChanged(null, null);
                chBCreateSliding_CheckedChanged(null, null);
                chbCreateNormal_CheckedChanged(null, null);
                // Derives counts and spacings from the loaded min overhangs.
                // ucNormal_DBWidth_Leave returns at once here because mOnLoad is still true, so
                // the normal count is not derived until a later edit.
                dbOverhangMin_Leave(null, null);
                dbOverhangMinSliding_Leave(null, null);
                ucNormal_DBWidth_Leave(null, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds mBuffer for whichever layout is checked and, when preview is true, redraws the
        /// preview boxes. EndOK passes false to build the final tree without drawing.
        /// </summary>
        private void InvalidateBuffer(bool preview)
        {
            try
            {
                // Skipped during load, inside batched recomputations, and when there is no command
                // to build with.
                if (mOnLoad || !mDoRefresh || mCmd == null)
                    return;
                mMdiParent.view.ClearBoxes();
                // Counts are truncated to int, so 4.7 in a count box builds 4. Bottom/top uses
                // only the start offset; sliding and normal use start and end.
                if (chBCreateBotTop.Checked)
                    mBuffer = mCmd.CreateBufferTreeBotTop(
                        mCmd.mDefault, (int)dbCntBottom.dValue, dbOverhang.dValue, preview, 
                        dbStart.dValue);
                else if (chBCreateSliding.Checked)
                    mBuffer = mCmd.CreateBufferTreeSliding(
                        mCmd.mDefault, (int)dbCntSliding.dValue, dbOverhangSliding.dValue, preview,
                        dbStart.dValue, dbEnd.dValue);
                else if (chbCreateNormal.Checked)
                    if (chbNormalVertical.Checked)
                        mBuffer = mCmd.CreateBufferTreeNormal(
                            mCmd.mDefault, (int)dbCntNormal.dValue, dbAxisNormal.dValue, preview,
                            dbStart.dValue, dbEnd.dValue, mTemplateObj);
                    else
                        mBuffer = mCmd.CreateBufferTreeNormalHorizontal(
                            mCmd.mDefault, (int)dbCntNormal.dValue, dbAxisNormal.dValue, preview,
                            dbStart.dValue, dbEnd.dValue, mTemplateObj);
                if (preview)
                    mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Copies the built components into the project tree at the current build section and
        /// records them for undo, after giving the selected material to every node the tree-id
        /// query on mBuffer returns.
        /// </summary>
        private void ReplaceCompnents()
        {
            try
            {
                if (mBuffer == null || mCmd == null)
                    return;

                UndoNcTreeObj undo = new UndoNcTreeObj(
                    ProjectTree(), Beaver.Undo.eUndoTyp.Place);
                undo.text = Text;

                // Material zuweisen
                SolidObjMaterialW material = mBuffer.StandardMaterialCreateFrom(mCmd.mDefault.mMaterial, "Standard");
                if (material != null)
                {
                    longArrayW ids = mBuffer.BOUGH_GetTreeIDArray(0, 10209, 10209);
                    for (int i = 0; i < ids.Count; i++)
                    {
                        mBuffer.NODE_SetAsCurrent(ids.ItemVal(i));
                        mBuffer.NODE_SetMaterial(material);
                    }
                }

                // Finds the first client of the buffer root; the components to insert are that
                // node's clients.
                mBuffer.NODE_SetAsCurrent(0);
                int bufNodeID = mBuffer.NODE_ClientGetID(0);
                mBuffer.NODE_SetAsCurrent(bufNodeID);
                int cnt = mBuffer.NODE_ClientGetCnt();
                for (int i = 0; i < cnt; i++)
                {
                    int id = mBuffer.NODE_ClientGetID(i);
                    NCTreeStructW nctree = new NCTreeStructW(false);
                    // Each component is copied into its own tree so the undo record holds a
                    // snapshot of it.
                    nctree.BOUGH_InsertNode(0, true, mBuffer, id);
                    undo.AddPartialTree(nctree, id, id);
                    ProjectTree().BOUGH_InsertNode(mMdiParent.project.CurrentBuildSectionID, mBuffer, id);
                    mMdiParent.view.CreateBoughObjects87(id);
                    // Restores the current node so the next NODE_ClientGetID(i) indexes the
                    // children of the same parent again.
                    mBuffer.NODE_SetAsCurrent(bufNodeID);
                }
                
                // The undo is registered only if it was not disposed while parts were added.
                if (!undo.disposed)
                    mMdiParent.AddUndo(undo);
                mMdiParent.view.UpdateSolidModel();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Without a command the dialog values are saved as new defaults. With one, the final tree
        /// is built without preview and inserted. base.EndOK runs even when either path throws,
        /// because the exception is logged here.
        /// </summary>
        protected override bool EndOK()
        {
            try {
                if (mCmd == null)
                    new InsertComponentsCladdingDef() {
                        // Each create flag is true when neither of the other two boxes is checked.
                        mStandardCladding = rbStandard.Checked,
                        mCreateBottomTop = !chBCreateSliding.Checked && !chbCreateNormal.Checked,
                        mBottomWidth = dbWidthBottom.dValue,
                        mBottomThick = dbThickBottom.dValue,
                        mTopWidth = dbWidthTop.dValue,
                        mTopThick = dbThickTop.dValue,
                        mMinOverhang = dbOverhangMin.dValue,
                        mCreateFirstBot = chbCreateFirstBot.Checked,
                        mCreateLastBot = chbCreateLastBot.Checked,
                        mCreateSliding = !chBCreateBotTop.Checked && !chbCreateNormal.Checked,
                        mSlidingWidth = dbWidthSliding.dValue,
                        mSlidingThick = dbThickSliding.dValue,
                        mMinOverhangSliding = dbOverhangMinSliding.dValue,
                        mCreateNormal = !chBCreateBotTop.Checked && !chBCreateSliding.Checked,
                        mNormalVertical = chbNormalVertical.Checked,
                        mNormalHeight = ucNormal.dbHeight.dValue,
                        mNormalWidth = ucNormal.dbWidth.dValue,
                        mNormalQuill = ucNormal.dbQuill.dValue,
                        mNormalChamber = ucNormal.dbChamber.dValue,
                        mNormalComponentTypeName = ucNormal.ComponentTypeName,
                        mNormalComponentType = ucNormal.GetComponentDimType(),
                        mMaterial = lblMatName.Text,
                    }.SerializeMe();
                else {
                    InvalidateBuffer(false);
                    ReplaceCompnents();
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return base.EndOK();
        }

        /// <summary>
        /// Overhang is half the difference between the bottom spacing and the two board widths,
        /// made positive. Example: spacing 450, bottom 200, top 120 gives |450-320|/2 = 65.
        /// </summary>
        private void SetOverhang()
        {
            try
            {
                dbOverhang.dValue =
                    Math.Abs((dbAxisCa.dValue - dbWidthBottom.dValue - dbWidthTop.dValue) * 0.5);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Runs when the user leaves the bottom count box: it locks the count and derives the
        /// spacing and overhang from it.
        /// </summary>
        private void dbCntBottom_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mOnLoad || mCmd == null)
                    return;
                mCntFix = true;
                // Field width is the command's bottom/top width plus the start and end offsets; it
                // is shown in dbFieldWidth.
                double w = mCmd.GetFieldWidthBotTop(rbStandard.Checked) + 
                    dbStart.dValue + dbEnd.dValue;
                dbFieldWidth.dValue = w;
                w -= dbWidthBottom.dValue;
                // Spacing between bottom boards: the field less one bottom width, split over
                // count-1 gaps. Example: field 2000, bottom 200, 5 boards gives 1800/4 = 450. A
                // count of 1 or less is taken as one gap.
                double ax = w / Math.Max(dbCntBottom.dValue - 1, 1);
                dbAxisCa.dValue = ax;
                SetOverhang();
                InvalidateBuffer(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Derives the bottom count and spacing from the minimum overhang. Called with a null
        /// sender by other handlers, it skips the refresh and also returns early while a typed
        /// count is locked.
        /// </summary>
        private void dbOverhangMin_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mCmd == null)
                    return;
                if (mCntFix && sender == null)
                    return;
                mCntFix = false;
                mCmd.mDefault.mMinOverhang = dbOverhangMin.dValue;
                double w = mCmd.GetFieldWidthBotTop(rbStandard.Checked) + 
                    dbStart.dValue + dbEnd.dValue;
                dbFieldWidth.dValue = w;
                // Largest spacing that still leaves the minimum overhang on both sides of the top
                // board; it must be positive for a meaningful count.
                double axmax = dbWidthBottom.dValue + dbWidthTop.dValue - (dbOverhangMin.dValue * 2);

                w -= dbWidthBottom.dValue;
                // Example: field 2000, bottom 200, top 120, min overhang 20 gives axmax 280 and w
                // 1800. cnt is (int)(6.43)+1 = 7 gaps, the spacing is 1800/7 ≈ 257.1, 8 bottom
                // boards are shown, and SetOverhang yields about 31.4.
                int cnt = (int)(w / axmax) + 1;

                double ax = w / (cnt);
                dbAxisCa.dValue = ax;
                dbCntBottom.dValue = cnt + 1;
                SetOverhang();
                if (sender != null && !mOnLoad)
                    InvalidateBuffer(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Enables the bottom/top group. When it is checked, the other two layouts are unchecked.
        /// Their handlers act only when checked, so they do not rebuild.
        /// </summary>
        private void chBCreateBotTop_CheckedChanged(object sender, EventArgs e)
        {
            mCntFix = false;
            gpBotTop.Enabled = chBCreateBotTop.Checked;
            if (chBCreateBotTop.Checked)
                chbCreateNormal.Checked = chBCreateSliding.Checked = !chBCreateBotTop.Checked;
            // The bottom/top builder takes only a start offset, so the end box is disabled for
            // this layout.
            dbEnd.Enabled = !chBCreateBotTop.Checked;
            if (chBCreateBotTop.Checked)
                InvalidateBuffer(true);
        }

        private void chBCreateSliding_CheckedChanged(object sender, EventArgs e)
        {
            mCntFix = false;
            gpSliding.Enabled = chBCreateSliding.Checked;
            if (chBCreateSliding.Checked)
                chbCreateNormal.Checked = chBCreateBotTop.Checked = !chBCreateSliding.Checked;
            if (chBCreateSliding.Checked)
                InvalidateBuffer(true);
        }

        /// <summary>
        /// Runs when the user leaves the sliding count box. It locks the count and derives the
        /// overhang: the pitch is the total width over the count, and the covered width is the
        /// horizontal leg of a right triangle with the thickness as the other leg.
        /// </summary>
        private void dbCntSliding_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mOnLoad || mCmd == null)
                    return;
                mCntFix = true;
                double w = (mCmd.GetFieldWidthSliding(
                    rbStandard.Checked, dbOverhangMinSliding.dValue) +
                    dbStart.dValue + dbEnd.dValue) / dbCntSliding.dValue;
                w = Math.Sqrt(Math.Pow(w, 2) - Math.Pow(dbThickSliding.dValue, 2));
                // Example: total 3000 and 20 boards give a pitch of 150. Thickness 20 gives
                // sqrt(22500-400) ≈ 148.7, so width 180 leaves an overhang of about 31.3. The
                // pitch must exceed the thickness.
                dbOverhangSliding.dValue = dbWidthSliding.dValue - w;
                InvalidateBuffer(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dbOverhangMinSliding_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mCmd == null)
                    return;
                // Stored before the lock check, so the min overhang is kept in the defaults even
                // when the count stays fixed.
                mCmd.mDefault.mMinOverhangSliding = dbOverhangMinSliding.dValue;
                if (mCntFix && sender == null)
                    return;
                mCntFix = false;
                double w = mCmd.GetFieldWidthSliding(
                    rbStandard.Checked, dbOverhangMinSliding.dValue) +
                    dbStart.dValue + dbEnd.dValue;

                // Largest pitch: the covered width (board width less min overhang) combined with
                // the thickness as the hypotenuse. Example: width 180, min 20, thickness 20 gives
                // sqrt(25600+400) ≈ 161.2.
                double axmax = dbWidthSliding.dValue - dbOverhangMinSliding.dValue;
                axmax = Math.Sqrt(Math.Pow(axmax, 2) + Math.Pow(dbThickSliding.dValue, 2));
                // Continuing the example with a total of 3000: cnt is (int)(18.6)+1 = 19, the
                // pitch is 157.9, the covered width is sqrt(157.9²-400) ≈ 156.6, and the overhang
                // is about 23.4.
                int cnt = (int)(w / axmax) + 1;

                double ax = Math.Sqrt(Math.Pow(w / cnt, 2) - Math.Pow(dbThickSliding.dValue, 2));
                dbOverhangSliding.dValue = dbWidthSliding.dValue - ax;
                dbCntSliding.dValue = cnt;
                if (sender != null && !mOnLoad)
                    InvalidateBuffer(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Both radio buttons use this handler. Only the one becoming checked acts, so a switch is
        /// handled once. The field widths depend on the standard flag, so all three layouts are
        /// recomputed with refresh held back, then redrawn once.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            if (mOnLoad || mCmd == null)
                return;
            if (!((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked)
                return;
            mCmd.mDefault.mStandardCladding = rbStandard.Checked;
            mDoRefresh = false;
            dbOverhangMin_Leave(null, null);
            dbOverhangMinSliding_Leave(null, null);
            ucNormal_DBWidth_Leave(null, null);
            mDoRefresh = true;
            InvalidateBuffer(true);
        }

        protected override void SaveStandard()
        {
            // Saves the command's current defaults object as is.
            mCmd.mDefault.SerializeMe();
        }

        protected override void FromStandard()
        {
            // Replaces the command's defaults with a fresh object from the same constructor
            // SetControls uses without a command. mOnLoad is already false, so the checkbox
            // handlers run during the refill while mDoRefresh blocks their rebuilds.
            mCmd.mDefault = new InsertComponentsCladdingDef(true);
            mDoRefresh = false;
            SetControls();
            mDoRefresh = true;
            InvalidateBuffer(true);
        }

        /// <summary>
        /// Start and end change every field width, so all three layouts are recomputed and drawn
        /// once. Each callee checks mCmd itself.
        /// </summary>
        private void dbStart_Leave(object sender, EventArgs e)
        {
            mDoRefresh = false;
            dbOverhangMin_Leave(null, null);
            dbOverhangMinSliding_Leave(null, null);
            ucNormal_DBWidth_Leave(null, null);
            mDoRefresh = true;
            InvalidateBuffer(true);
        }

        private void dbEnd_Leave(object sender, EventArgs e)
        {
            mDoRefresh = false;
            dbOverhangMin_Leave(null, null);
            dbOverhangMinSliding_Leave(null, null);
            ucNormal_DBWidth_Leave(null, null);
            mDoRefresh = true;
            InvalidateBuffer(true);
        }

        /// <summary>
        /// The first and last bottom checkboxes share this handler, so both flags are copied on
        /// either change.
        /// </summary>
        private void chbCreateFirstBot_CheckedChanged(object sender, EventArgs e)
        {
            if (mOnLoad || mCmd == null)
                return;
            mCmd.mDefault.mCreateFirstBot = chbCreateFirstBot.Checked;
            mCmd.mDefault.mCreateLastBot = chbCreateLastBot.Checked;
            InvalidateBuffer(true);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                // Hides this dialog while the material dialog is open; the finally block restores
                // the opacity even when the material dialog throws.
                Opacity = 0d;
                using (MaterialDlg.ShowMaterialDlg showMatDlg = new MaterialDlg.ShowMaterialDlg())
                {
                    showMatDlg.materialName = lblMatName.Text;
                    if (showMatDlg.ShowDialog() == DialogResult.OK)
                    {
                        // Without a command the name is kept only in lblMatName, which EndOK
                        // reads.
                        if (mCmd != null)
                            mCmd.mDefault.mMaterial = showMatDlg.msMatNameKurz;
                        lblMatName.Text = showMatDlg.msMatNameKurz;
                        SetMaterialPicture(showMatDlg.mData);
                        // The material changes no geometry, so the buffer is rebuilt without
                        // redrawing the preview.
                        InvalidateBuffer(false);
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            finally { Opacity = 100d; }
        }

        /// <summary>
        /// Loads the texture image named by the material, with '&gt;' characters removed, from the
        /// texture folder. A null material leaves the picture unchanged, and a failed image load is
        /// logged.
        /// </summary>
        private void SetMaterialPicture(DataSetMat dataMat)
        {
            try
            {
                if (dataMat != null)
                {
                    string textur = dataMat.msTextur.Replace(">", "");
                    Image bild = new Bitmap(Globals.texturePath + textur);
                    if (bild != null)
                    {
                        pictureBox1.BackgroundImage = bild;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same exclusive pattern as the other two create checkboxes, for the normal layout group.
        /// </summary>
        private void chbCreateNormal_CheckedChanged(object sender, EventArgs e)
        {
            mCntFix = false;
            gpNormal.Enabled = chbCreateNormal.Checked;
            if (chbCreateNormal.Checked)
                chBCreateBotTop.Checked = chBCreateSliding.Checked = !chbCreateNormal.Checked;
            if (chbCreateNormal.Checked)
                InvalidateBuffer(true);
        }

        private void dbCntNormal_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mOnLoad || mCmd == null)
                    return;
                // The lock is held only while this handler runs, so dbAxisNormal_Leave cannot
                // overwrite the typed count during the rebuild; unlike the other counts, it does
                // not stay locked afterwards.
                mCntFix = true;
                // Axis spacing for a count the user typed: the usable width less one component
                // width, split over count-1 gaps. A count of 1 or less is taken as one gap.
                double w = (mCmd.GetFieldWidthNormal(
                    rbStandard.Checked, chbNormalVertical.Checked) -
                    ucNormal.dbWidth.dValue +
                    dbStart.dValue + dbEnd.dValue) / Math.Max(dbCntNormal.dValue - 1, 1);
                dbAxisNormal.dValue = w;
                InvalidateBuffer(true);
                mCntFix = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Snaps a typed spacing to a whole number of gaps. Example: available 1900 and spacing 400
        /// give 4 gaps, spacing 475 and 5 components.
        /// </summary>
        private void dbAxisNormal_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mOnLoad || mCmd == null)
                    return;
                // Ignored while a typed normal count is being applied.
                if (mCntFix) return;

                double w = mCmd.GetFieldWidthNormal(rbStandard.Checked, chbNormalVertical.Checked) -
                    ucNormal.dbWidth.dValue + dbStart.dValue + dbEnd.dValue;
                int cnt = (int)(w / dbAxisNormal.dValue);
                dbAxisNormal.dValue = w / cnt;
                dbCntNormal.dValue = cnt + 1;
                InvalidateBuffer(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void ucNormal_CBOTimberHeight_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void ucNormal_CBOTimberType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Chamber, height and quill changes all rebuild the sample component through
        /// ucNormal_DoRefreshPreview.
        /// </summary>
        private void ucNormal_DBChamber_Leave(object sender, EventArgs e)
        {
            if (mOnLoad) return;
            ucNormal_DoRefreshPreview(null, null);
        }

        private void ucNormal_DBHeight_Leave(object sender, EventArgs e)
        {
            if (mOnLoad) return;
            ucNormal_DoRefreshPreview(null, null);
        }

        private void ucNormal_DBQuill_Leave(object sender, EventArgs e)
        {
            if (mOnLoad) return;
            ucNormal_DoRefreshPreview(null, null);
        }

        /// <summary>
        /// When the user leaves the width box, the sample is rebuilt first;
        /// ucNormal_DoRefreshPreview then calls back here with a null sender to derive the count.
        /// </summary>
        private void ucNormal_DBWidth_Leave(object sender, EventArgs e)
        {
            try
            {
                if (mOnLoad || mCmd == null)
                    return;
                if (sender != null)
                {
                    ucNormal_DoRefreshPreview(null, null);
                    return;
                }
                mCntFix = false;
                double w = mCmd.GetFieldWidthNormal(rbStandard.Checked, chbNormalVertical.Checked) +
                    dbStart.dValue + dbEnd.dValue;
                // Count is how many component widths fit in the total, with the spacing spread
                // evenly. Example: total 2000 and width 160 give 12 (12.5 truncated) at a spacing
                // of about 166.7.
                int cnt = (int)(w / ucNormal.dbWidth.dValue);
                double ax = w / cnt;
                dbCntNormal.dValue = cnt;
                dbAxisNormal.dValue = ax;
                InvalidateBuffer(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds mTemplateObj from a sample of the chosen component type, placed in a scratch
        /// tree, and stores the type, name and sizes in the defaults. Steel and joist profiles get
        /// their height and width measured from the computed solid. Other types take the sizes
        /// typed in the boxes.
        /// </summary>
        private void ucNormal_DoRefreshPreview(object sender, EventArgs e)
        {
            try
            {
                if (mOnLoad || mCmd == null)
                    return;
                mTemplateObj = null;
                mCmd.mDefault.mNormalComponentType = ucNormal.GetComponentDimType();
                mCmd.mDefault.mNormalComponentTypeName = ucNormal.ComponentTypeName;
                if (mCmd.mDefault.mNormalComponentType == eComponentDimType.STEEL)
                {
                    using (NCTreeStructW nct = new NCTreeStructW(false))
                    {
                        if (nct.NODE_SelectSteel(ucNormal.ComponentTypeName))
                        {
                            // A sample 100 long along X is enough to measure the cross section.
                            int newID = nct.NODE_PlaceComponent(ucNormal.ComponentTypeName, new XYZW(), new XYZW(100d, 0, 0), 0, 0, 0);
                            if (nct.SOLID_Compute(newID))
                            {
                                nct.NODE_SetAsCurrent(newID);
                                BeaverDll.Common.FormularCut fCut = new FormularCut(nct,
                                    newID, BeaverDll.Common.ePageTypes.swZ);
                                // Measured sizes overwrite both the boxes and the defaults, so a
                                // profile's own dimensions replace whatever the user typed.
                                mCmd.mDefault.mNormalHeight = ucNormal.dbHeight.dValue = fCut.sizeZ;
                                mCmd.mDefault.mNormalWidth = ucNormal.dbWidth.dValue = fCut.sizeY;
                                if (nct.SOLID_CollectionCreate(newID) > 0)
                                {
                                    nct.SOLID_CollectionGetCntMaterials();
                                    mTemplateObj = MBaseObj.CreateFromSolid(nct, 0);
                                }
                            }
                        }
                    }
                }
                else if (mCmd.mDefault.mNormalComponentType == eComponentDimType.JOIST)
                {
                    using (NCTreeStructW nct = new NCTreeStructW(false))
                    {
                        if (nct.NODE_SelectJoist(ucNormal.ComponentTypeName))
                        {
                            int newID = nct.NODE_PlaceComponent(ucNormal.ComponentTypeName, new XYZW(), new XYZW(100d, 0, 0), 0, 0, 0);
                            if (nct.SOLID_Compute(newID))
                            {
                                nct.NODE_SetAsCurrent(newID);
                                BeaverDll.Common.FormularCut fCut = new FormularCut(nct,
                                    newID, BeaverDll.Common.ePageTypes.swZ);
                                mCmd.mDefault.mNormalHeight = ucNormal.dbHeight.dValue = fCut.sizeZ;
                                mCmd.mDefault.mNormalWidth = ucNormal.dbWidth.dValue = fCut.sizeY;
                                if (nct.SOLID_CollectionCreate(newID) > 0)
                                {
                                    nct.SOLID_CollectionGetCntMaterials();
                                    mTemplateObj = MBaseObj.CreateFromSolid(nct, 0);
                                }
                            }
                        }
                    }
                }
                else
                {
                    mCmd.mDefault.mNormalHeight = ucNormal.dbHeight.dValue;
                    mCmd.mDefault.mNormalWidth = ucNormal.dbWidth.dValue;
                    mCmd.mDefault.mNormalQuill = ucNormal.dbQuill.dValue;
                    mCmd.mDefault.mNormalChamber = ucNormal.dbChamber.dValue;
                    // NONE builds no sample, so mTemplateObj stays null.
                    if (mCmd.mDefault.mNormalComponentType != eComponentDimType.NONE)
                    {
                        using (NCTreeStructW nct = new NCTreeStructW())
                        {
                            if (nct.NODE_SelectComponent(ucNormal.ComponentTypeName))
                            {
                                // CONIC, GATE and STEP take other parameters: STEP gets RS only,
                                // CONIC gets FB only, and GATE gets none.
                                if (mCmd.mDefault.mNormalComponentType != eComponentDimType.CONIC &&
                                    mCmd.mDefault.mNormalComponentType != eComponentDimType.GATE &&
                                    mCmd.mDefault.mNormalComponentType != eComponentDimType.STEP)
                                {
                                    nct.NODE_ComponentSetParameter("QZ", ucNormal.dbQuill.dValue);
                                    nct.NODE_ComponentSetParameter("GZ", ucNormal.dbQuill.dValue + 0.1);
                                    nct.NODE_ComponentSetParameter("FB", ucNormal.dbChamber.dValue);
                                }
                                else if (mCmd.mDefault.mNormalComponentType == eComponentDimType.STEP)
                                {
                                    nct.NODE_ComponentSetParameter("RS", 3.0);
                                }
                                else if (mCmd.mDefault.mNormalComponentType != eComponentDimType.GATE)
                                {
                                    nct.NODE_ComponentSetParameter("FB", ucNormal.dbChamber.dValue);
                                }
                                // Placed from x 10 to 90 and offset by half the width and height
                                // so the cross section is centred on the axis.
                                int newID = nct.NODE_PlaceComponent(ucNormal.ComponentTypeName,
                                    new XYZW(10, -(ucNormal.dbWidth.dValue * 0.5), -(ucNormal.dbHeight.dValue * 0.5)),
                                    new XYZW(90, -(ucNormal.dbWidth.dValue * 0.5), -(ucNormal.dbHeight.dValue * 0.5)),
                                    0, ucNormal.dbWidth.dValue, ucNormal.dbHeight.dValue);
                                if (nct.SOLID_Compute(newID))
                                {
                                    nct.NODE_SetAsCurrent(newID);
                                    if (nct.SOLID_CollectionCreate(newID) > 0)
                                    {
                                        nct.SOLID_CollectionGetCntMaterials();
                                        mTemplateObj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(nct, 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // Outside the try, so the count and spacing are recomputed and the preview redrawn
            // even when building the sample failed.
            ucNormal_DBWidth_Leave(null, null);
        }

        /// <summary>
        /// Only rebuilds; InvalidateBuffer picks the vertical or horizontal builder from this box.
        /// </summary>
        private void chbNormalVertical_CheckedChanged(object sender, EventArgs e)
        {
            if (mOnLoad) return;
            InvalidateBuffer(true);
        }
    }
}
