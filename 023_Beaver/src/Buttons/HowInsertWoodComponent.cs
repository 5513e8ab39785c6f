/*
 * Builds the placement buttons for inserting timber, steel, plate or round-arch components and
 * wires each button to a command. The constructor stores the component type and calls
 * InitializeBtn. InitializeBtn creates buttons according to mTyp and to which numeric sounds
 * mSounder reports. It then places them on the what-toolbar or, for steel and plate, on the
 * how-bar, checks the plane-two-points button and registers that button's command as the start
 * command. Most MouseUp handlers clear every check mark through uncheckAll, then either open a
 * settings dialog on a right click or check the clicked button and replace the current command.
 * Button fields stay null when their branch is skipped, so the placement code null-checks the
 * optional ones.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using Beaver.Commands;
using Beaver.Forms;
using Beaver.Forms.Components;
using Beaver.Commands.Components;
using Beaver.Forms.Defaults;

namespace Beaver.Buttons
{
    /// <summary>
    /// A group of tool buttons, each of which starts a placement command for the component type
    /// given at construction. On most buttons a right click opens a settings dialog instead of
    /// starting a command.
    /// </summary>
    public class HowInsertWoodComponent : HowBase
    {
        #region attribute...
        /// <summary>
        /// These fields are assigned only in InitializeBtn, and only on the branches that the type
        /// and sounder checks select. Any of them can stay null, which is why the placement code
        /// and uncheckAll test them before use.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem Component2Points;
        private DevComponents.DotNetBar.ButtonItem CompPlane2Points;
        private DevComponents.DotNetBar.ButtonItem CompPlanePara;
        private DevComponents.DotNetBar.ButtonItem CompPlaneOrtho;
        private DevComponents.DotNetBar.ButtonItem Comp2Planes2Points;
        private DevComponents.DotNetBar.ButtonItem CompPlaneAngle;
        private DevComponents.DotNetBar.ButtonItem Comp2Planes2PointsAlongCut;
        private DevComponents.DotNetBar.ButtonItem CompsForPurlin;
        private DevComponents.DotNetBar.ButtonItem cladding;
        private DevComponents.DotNetBar.ButtonItem claddingPoly;
        private DevComponents.DotNetBar.ButtonItem partitionTimber;
        private DevComponents.DotNetBar.ButtonItem CompForTimber;

        /// <summary>
        /// The component type chosen by the caller. It decides which buttons are built, which
        /// toolbar receives them and which type the created commands are given. The timber
        /// initializer is overwritten in the constructor.
        /// </summary>
        eComponentTyp mTyp = eComponentTyp.timber;

        #endregion

        #region Constructors

        public HowInsertWoodComponent(CmdMdiBase parent, eComponentTyp typ) : base(parent)
        {
            // mTyp must be assigned before InitializeBtn runs, because nearly every branch there
            // reads it.
            mTyp = typ;
            InitializeBtn();
        }

        #endregion

        #region InitializeBtn

        /// <summary>
        /// Builds, places and wires the buttons in three phases: creation gated by mTyp and sounder
        /// checks, placement per type, and finally the initial check mark plus the start command.
        /// The order matters, because the placement code null-checks fields that only the creation
        /// phase may have filled.
        /// </summary>
        public void InitializeBtn()
        {
            // With no sounds at all nothing is built: every button field stays null, no toolbar is
            // touched and no start command is set.
            if (!mMdiParent.mSounder.ExistsSounds())
                return;

            // txtIntoWall is the shared text for the plane-based buttons. txtInsert is put in
            // front of the Name of steel buttons only, while their Text and tooltip stay
            // unprefixed.
            string txtIntoWall = mMdiParent.StrMan.tTip.BundS_An;
            string txtInsert = mMdiParent.StrMan.FindStringByKey("Stahl-Einf");
            // The plane-two-points button is built on every path past the sounder check. It is the
            // button checked at the end, and its command is the start command.
            this.CompPlane2Points = new DevComponents.DotNetBar.ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(this.CompPlane2Points, new DevComponents.DotNetBar.SuperTooltipInfo(txtIntoWall, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.CompPlane2Points.Text = txtIntoWall;
            // For steel the Name gets txtInsert and a space in front. For example, txtInsert "A"
            // and txtIntoWall "B" give the Name "A B", while the Text stays "B".
            if (mTyp == eComponentTyp.steel)
                this.CompPlane2Points.Name = txtInsert + " " + txtIntoWall;
            else
                this.CompPlane2Points.Name = txtIntoWall;

            // The icon is read from an embedded resource located relative to the MDIParent type,
            // then copied into a new bitmap scaled to the project's ButtonSize. All buttons
            // therefore share one size whatever the icon's own resolution.
            CompPlane2Points.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PlaceOnPlane.ico"), MDI.mProject.defaultValues.ButtonSize);
            CompPlane2Points.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            this.CompPlane2Points.Size = MDI.mProject.defaultValues.ButtonSize;
            this.CompPlane2Points.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_CompPlane2Points);

            // If sound 7021 is available, or both 7013 and 7002 are, only this one button is shown
            // on the what-toolbar under gBarBtnBundholz, whatever mTyp is. The method returns
            // here, so no other button is created, setToolTipToButton is not called, the button
            // stays unchecked and no start command is set.
            if (mMdiParent.mSounder.IsSoundAvailable(7021) || 
                (mMdiParent.mSounder.IsSoundAvailable(7013) && mMdiParent.mSounder.IsSoundAvailable(7002)))
            {
                // beginPrepareWhatbar and endPrepareWhatbar bracket the single addition, just as
                // they bracket the longer what-toolbar lists further down.
                mMdiParent.beginPrepareWhatbar();
                mMdiParent.whatToolbar.Items.Add(this.CompPlane2Points);
                mMdiParent.endPrepareWhatbar(mMdiParent.gBarBtnBundholz);
                return;
            }
            else
            {
                // The parallel button is built for every type on the full path. Its text joins the
                // localized parallel word and txtIntoWall with a comma, and its Name follows the
                // same steel prefix rule.
                this.CompPlanePara = new DevComponents.DotNetBar.ButtonItem();
                mMdiParent.sTooltip.SetSuperTooltip(this.CompPlanePara, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.genRL.Parallel_Small + ", " + txtIntoWall, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                this.CompPlanePara.Text = mMdiParent.StrMan.genRL.Parallel_Small + ", " + txtIntoWall;
                if (mTyp == eComponentTyp.steel)
                    this.CompPlanePara.Name = txtInsert + " " + mMdiParent.StrMan.genRL.Parallel_Small + ", " + txtIntoWall;
                else
                    this.CompPlanePara.Name = mMdiParent.StrMan.genRL.Parallel_Small + ", " + txtIntoWall;

                CompPlanePara.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PlacePara.ico"), MDI.mProject.defaultValues.ButtonSize);
                CompPlanePara.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                this.CompPlanePara.Size = MDI.mProject.defaultValues.ButtonSize;
                this.CompPlanePara.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_CompPlanePara);

                // Round-arch components get neither the orthogonal nor the half-angle button;
                // every other type gets both. Whether they are shown is decided by the placement
                // code below, so a built button may never reach a toolbar.
                if (mTyp != eComponentTyp.roundArch)
                {
                    this.CompPlaneOrtho = new DevComponents.DotNetBar.ButtonItem();
                    mMdiParent.sTooltip.SetSuperTooltip(this.CompPlaneOrtho, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.genRL.Rechtwi + ", " + txtIntoWall, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                    this.CompPlaneOrtho.Text = mMdiParent.StrMan.genRL.Rechtwi + ", " + txtIntoWall;
                    if (mTyp == eComponentTyp.steel)
                        this.CompPlaneOrtho.Name = txtInsert + " " + mMdiParent.StrMan.genRL.Rechtwi + ", " + txtIntoWall;
                    else
                        this.CompPlaneOrtho.Name = mMdiParent.StrMan.genRL.Rechtwi + ", " + txtIntoWall;

                    CompPlaneOrtho.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PlacePlumb.ico"), MDI.mProject.defaultValues.ButtonSize);
                    CompPlaneOrtho.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    this.CompPlaneOrtho.Size = MDI.mProject.defaultValues.ButtonSize;
                    this.CompPlaneOrtho.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_CompPlaneOrtho);

                    this.Comp2Planes2Points = new DevComponents.DotNetBar.ButtonItem();
                    // The same halfAngle key is looked up again in the along-cut branch, so both
                    // half-angle buttons begin their text with the same word.
                    string halfAngle = mMdiParent.StrMan.FindStringByKey("halfAngle");
                    mMdiParent.sTooltip.SetSuperTooltip(this.Comp2Planes2Points, new DevComponents.DotNetBar.SuperTooltipInfo(halfAngle + ", " + txtIntoWall, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                    this.Comp2Planes2Points.Text = halfAngle + ", " + txtIntoWall;
                    if (mTyp == eComponentTyp.steel)
                        this.Comp2Planes2Points.Name = txtInsert + " " + halfAngle + ", " + txtIntoWall;
                    else
                        this.Comp2Planes2Points.Name = halfAngle + ", " + txtIntoWall;

                    Comp2Planes2Points.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.TimberSurfaces.ico"), MDI.mProject.defaultValues.ButtonSize);
                    Comp2Planes2Points.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    this.Comp2Planes2Points.Size = MDI.mProject.defaultValues.ButtonSize;
                    this.Comp2Planes2Points.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_Comp2Planes2Points);
                }

                // Only timber gets the angle button. Depending on sounds, it also gets the
                // CompsForPurlin, CompForTimber, cladding, claddingPoly, partitionTimber and
                // Comp2Planes2PointsAlongCut buttons.
                if (mTyp == eComponentTyp.timber)
                {
                    this.CompPlaneAngle = new DevComponents.DotNetBar.ButtonItem();
                    // The angle text is looked up from the same key for the tooltip, Text and
                    // Name, so all three match. Unlike the other buttons, this one has no steel
                    // prefix, since this block runs for timber only.
                    mMdiParent.sTooltip.SetSuperTooltip(this.CompPlaneAngle, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("mit Winkel") + ", " + txtIntoWall, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                    this.CompPlaneAngle.Text = mMdiParent.StrMan.FindStringByKey("mit Winkel") + ", " + txtIntoWall;
                    this.CompPlaneAngle.Name = mMdiParent.StrMan.FindStringByKey("mit Winkel") + ", " + txtIntoWall;

                    CompPlaneAngle.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PlaceAngle.ico"), MDI.mProject.defaultValues.ButtonSize);
                    CompPlaneAngle.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                    this.CompPlaneAngle.Size = MDI.mProject.defaultValues.ButtonSize;
                    this.CompPlaneAngle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_CompPlaneAngle);

                    // Every optional timber button depends on 7022 being unavailable. When it is
                    // available, timber shows only the plane, parallel, orthogonal, angle and axis
                    // buttons, plus the half-angle one if 7002 is unavailable.
                    if (!mMdiParent.mSounder.IsSoundAvailable(7022))
                    {
                        // CompsForPurlin and CompForTimber also need 7002 to be unavailable.
                        if (!mMdiParent.mSounder.IsSoundAvailable(7002))
                        {
                            this.CompsForPurlin = new DevComponents.DotNetBar.ButtonItem();
                            // Name and Text are set together from one lookup. The tooltip then
                            // reads Text, so this assignment must come first.
                            this.CompsForPurlin.Name = this.CompsForPurlin.Text = mMdiParent.StrMan.FindStringByKey("TimberToHoriTimber");
                            mMdiParent.sTooltip.SetSuperTooltip(this.CompsForPurlin, new DevComponents.DotNetBar.SuperTooltipInfo(CompsForPurlin.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                            CompsForPurlin.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Components.PurlinConstruction.ico"), MDI.mProject.defaultValues.ButtonSize);
                            CompsForPurlin.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                            this.CompsForPurlin.Size = MDI.mProject.defaultValues.ButtonSize;
                            this.CompsForPurlin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_CompsForPurlin);

                            this.CompForTimber = new DevComponents.DotNetBar.ButtonItem();
                            this.CompForTimber.Name = this.CompForTimber.Text = mMdiParent.StrMan.FindStringByKey("CompForTimber");
                            mMdiParent.sTooltip.SetSuperTooltip(this.CompForTimber, new DevComponents.DotNetBar.SuperTooltipInfo(CompForTimber.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                            CompForTimber.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Components.StudConstruction.ico"), MDI.mProject.defaultValues.ButtonSize);
                            CompForTimber.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                            this.CompForTimber.Size = MDI.mProject.defaultValues.ButtonSize;
                            this.CompForTimber.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_CompForTimber);
                        }
                        // The three buttons in this block (cladding, polygon cladding and
                        // partition) appear when any of 7000, 7001 or 7020 is available,
                        // independent of the 7002 check above.
                        if (mMdiParent.mSounder.IsSoundAvailable(7000) || mMdiParent.mSounder.IsSoundAvailable(7001) || mMdiParent.mSounder.IsSoundAvailable(7020))
                        {
                            this.cladding = new DevComponents.DotNetBar.ButtonItem();
                            mMdiParent.sTooltip.SetSuperTooltip(this.cladding, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Schalung"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                            this.cladding.Name = this.cladding.Text = mMdiParent.StrMan.FindStringByKey("Schalung");
                            cladding.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Components.Cladding.ico"), MDI.mProject.defaultValues.ButtonSize);
                            cladding.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

                            this.cladding.Size = MDI.mProject.defaultValues.ButtonSize;
                            this.cladding.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_cladding);

                            this.claddingPoly = new DevComponents.DotNetBar.ButtonItem();
                            mMdiParent.sTooltip.SetSuperTooltip(this.claddingPoly, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("SchalungPolygon"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                            this.claddingPoly.Name = this.claddingPoly.Text = mMdiParent.StrMan.FindStringByKey("SchalungPolygon");
                            claddingPoly.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Components.CladdingPoly.ico"), MDI.mProject.defaultValues.ButtonSize);
                            claddingPoly.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

                            this.claddingPoly.Size = MDI.mProject.defaultValues.ButtonSize;
                            this.claddingPoly.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_claddingPoly);

                            this.partitionTimber = new DevComponents.DotNetBar.ButtonItem();
                            mMdiParent.sTooltip.SetSuperTooltip(this.partitionTimber, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey("Teilung"), "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                            this.partitionTimber.Name = this.partitionTimber.Text = mMdiParent.StrMan.FindStringByKey("Teilung");
                            partitionTimber.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Components.RunningPartition.ico"), MDI.mProject.defaultValues.ButtonSize);
                            partitionTimber.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

                            this.partitionTimber.Size = MDI.mProject.defaultValues.ButtonSize;
                            this.partitionTimber.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_partitionTimber);
                        }
                        // The along-cut button accepts the same three sounds plus 7003 or 7004. It
                        // can therefore appear without the cladding buttons; for example, with
                        // only 7003 available it is built alone.
                        if (mMdiParent.mSounder.IsSoundAvailable(7000) || mMdiParent.mSounder.IsSoundAvailable(7001) || mMdiParent.mSounder.IsSoundAvailable(7020) ||
                            mMdiParent.mSounder.IsSoundAvailable(7003) || mMdiParent.mSounder.IsSoundAvailable(7004))
                        {
                            this.Comp2Planes2PointsAlongCut = new DevComponents.DotNetBar.ButtonItem();
                            string halfAngle = mMdiParent.StrMan.FindStringByKey("halfAngle");
                            // Its text extends the half-angle text with " + " and the along-cut
                            // word. Its handler later passes this same Text into the command it
                            // creates.
                            this.Comp2Planes2PointsAlongCut.Name = this.Comp2Planes2PointsAlongCut.Text = halfAngle + ", " + txtIntoWall + " + " + mMdiParent.StrMan.FindStringByKey("AlongCut");
                            mMdiParent.sTooltip.SetSuperTooltip(this.Comp2Planes2PointsAlongCut, new DevComponents.DotNetBar.SuperTooltipInfo(this.Comp2Planes2PointsAlongCut.Text, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
                            Comp2Planes2PointsAlongCut.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.TimberSurfacesPlus.ico"),  MDI.mProject.defaultValues.ButtonSize);
                            Comp2Planes2PointsAlongCut.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

                            this.Comp2Planes2PointsAlongCut.Size = MDI.mProject.defaultValues.ButtonSize;
                            this.Comp2Planes2PointsAlongCut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_Comp2Planes2PointsCutAlong);
                        }
                    }

                }
            }

            // The axis button is built for every type on the full path, and each placement branch
            // below adds it.
            this.Component2Points = new DevComponents.DotNetBar.ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(this.Component2Points, new DevComponents.DotNetBar.SuperTooltipInfo(mMdiParent.StrMan.genRL.Achse_Bel, "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.Component2Points.Text = mMdiParent.StrMan.genRL.Achse_Bel;
            if (mTyp == eComponentTyp.steel)
                this.Component2Points.Name = txtInsert + " " + mMdiParent.StrMan.genRL.Achse_Bel;
            else
                this.Component2Points.Name = mMdiParent.StrMan.genRL.Achse_Bel;

            Component2Points.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PlaceGlobal.ico"), MDI.mProject.defaultValues.ButtonSize);
            Component2Points.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            this.Component2Points.Size = MDI.mProject.defaultValues.ButtonSize;
            this.Component2Points.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_Component2Points);

            // Timber placement, traced with 7021, 7022 and 7002 unavailable and 7000 available:
            // all twelve buttons exist and are added in the order plane, parallel, orthogonal,
            // angle, axis, half-angle, along-cut, CompForTimber, CompsForPurlin, cladding,
            // claddingPoly, partitionTimber. With 7022 available instead, the list ends after the
            // half-angle button.
            if (mTyp == eComponentTyp.timber)
            {
                mMdiParent.beginPrepareWhatbar();
                // Each Items.Add is paired with a setToolTipToButton call that names the toolbar
                // the button was just added to.
                mMdiParent.whatToolbar.Items.Add(this.CompPlane2Points);
                mMdiParent.setToolTipToButton(this.CompPlane2Points, mMdiParent.whatToolbar.Name);
                mMdiParent.whatToolbar.Items.Add(this.CompPlanePara);
                mMdiParent.setToolTipToButton(this.CompPlanePara, mMdiParent.whatToolbar.Name);
                mMdiParent.whatToolbar.Items.Add(this.CompPlaneOrtho);
                mMdiParent.setToolTipToButton(this.CompPlaneOrtho, mMdiParent.whatToolbar.Name);
                mMdiParent.whatToolbar.Items.Add(this.CompPlaneAngle);
                mMdiParent.setToolTipToButton(this.CompPlaneAngle, mMdiParent.whatToolbar.Name);
                mMdiParent.whatToolbar.Items.Add(this.Component2Points);
                mMdiParent.setToolTipToButton(this.Component2Points, mMdiParent.whatToolbar.Name);
                // The half-angle button is added only when 7002 is unavailable, even though it is
                // built for every type except round-arch.
                if (this.Comp2Planes2Points != null && !mMdiParent.mSounder.IsSoundAvailable(7002))
                {
                    mMdiParent.whatToolbar.Items.Add(this.Comp2Planes2Points);
                    mMdiParent.setToolTipToButton(this.Comp2Planes2Points, mMdiParent.whatToolbar.Name);
                }
                if (this.Comp2Planes2PointsAlongCut != null)
                {
                    mMdiParent.whatToolbar.Items.Add(this.Comp2Planes2PointsAlongCut);
                    mMdiParent.setToolTipToButton(this.Comp2Planes2PointsAlongCut, mMdiParent.whatToolbar.Name);
                }
                if (this.CompForTimber != null)
                {
                    mMdiParent.whatToolbar.Items.Add(this.CompForTimber);
                    mMdiParent.setToolTipToButton(this.CompForTimber, mMdiParent.whatToolbar.Name);
                }
                if (this.CompsForPurlin != null)
                {
                    mMdiParent.whatToolbar.Items.Add(this.CompsForPurlin);
                    mMdiParent.setToolTipToButton(this.CompsForPurlin, mMdiParent.whatToolbar.Name);
                }
                if (this.cladding != null)
                {
                    mMdiParent.whatToolbar.Items.Add(this.cladding);
                    mMdiParent.setToolTipToButton(this.cladding, mMdiParent.whatToolbar.Name);
                }
                if (this.claddingPoly != null)
                {
                    mMdiParent.whatToolbar.Items.Add(this.claddingPoly);
                    mMdiParent.setToolTipToButton(this.claddingPoly, mMdiParent.whatToolbar.Name);
                }
                if (this.partitionTimber != null)
                {
                    mMdiParent.whatToolbar.Items.Add(this.partitionTimber);
                    mMdiParent.setToolTipToButton(this.partitionTimber, mMdiParent.whatToolbar.Name);
                }

                // The end call receives gBarBtnBundholz, the same argument the early-return path
                // uses.
                mMdiParent.endPrepareWhatbar(mMdiParent.gBarBtnBundholz);
            }
            else if (mTyp == eComponentTyp.steel || mTyp == eComponentTyp.plate)
            {
                // Steel and plate go to the how-bar instead. In every sequence the second argument
                // is true only for the first button, and the third argument only for the last
                // button added.
                mMdiParent.addToHowBar(this.CompPlane2Points, true, false);
                mMdiParent.setToolTipToButton(this.CompPlane2Points, mMdiParent.howToolbar.Name);
                mMdiParent.addToHowBar(this.CompPlanePara, false, false);
                mMdiParent.setToolTipToButton(this.CompPlanePara, mMdiParent.howToolbar.Name);
                mMdiParent.addToHowBar(this.CompPlaneOrtho, false, false);
                mMdiParent.setToolTipToButton(this.CompPlaneOrtho, mMdiParent.howToolbar.Name);
                // With none of 7002, 7003 and 7004 available, the half-angle button closes the
                // list. If any of them is available, it is left out and the axis button becomes
                // the last item; for example, 7003 alone gives plane, parallel, orthogonal, axis.
                if (!(mMdiParent.mSounder.IsSoundAvailable(7002) || mMdiParent.mSounder.IsSoundAvailable(7003) ||
                                            mMdiParent.mSounder.IsSoundAvailable(7004)))
                {
                    mMdiParent.addToHowBar(this.Component2Points, false, false);
                    mMdiParent.setToolTipToButton(this.Component2Points, mMdiParent.howToolbar.Name);
                    mMdiParent.addToHowBar(this.Comp2Planes2Points, false, true);
                    mMdiParent.setToolTipToButton(this.Comp2Planes2Points, mMdiParent.howToolbar.Name);
                }
                else
                {
                    mMdiParent.addToHowBar(this.Component2Points, false, true);
                    mMdiParent.setToolTipToButton(this.Component2Points, mMdiParent.howToolbar.Name);
                }
            }
            else
            {
                // Every remaining type, round-arch included, gets only the plane, parallel and
                // axis buttons, on the what-toolbar under gBarBtnRoundArch.
                mMdiParent.beginPrepareWhatbar();
                mMdiParent.whatToolbar.Items.Add(this.CompPlane2Points);
                mMdiParent.setToolTipToButton(this.CompPlane2Points, mMdiParent.whatToolbar.Name);
                mMdiParent.whatToolbar.Items.Add(this.CompPlanePara);
                mMdiParent.setToolTipToButton(this.CompPlanePara, mMdiParent.whatToolbar.Name);
                mMdiParent.whatToolbar.Items.Add(this.Component2Points);
                mMdiParent.setToolTipToButton(this.Component2Points, mMdiParent.whatToolbar.Name);

                mMdiParent.endPrepareWhatbar(mMdiParent.gBarBtnRoundArch);
            }

            // The plane-two-points button starts checked and the matching command is registered as
            // the start command, so the initial check mark and the initial command agree.
            this.CompPlane2Points.Checked = true;
            SetStartCommand(new CmdHowInsertCompPlane2Points(mCmdParent, mTyp));
        }

        /// <summary>
        /// A disabled button ignores the click entirely. Otherwise every check mark is cleared
        /// first. A right click then opens the settings dialog and leaves no button checked; any
        /// other click checks this button and replaces the current command with an axis placement
        /// command for mTyp.
        /// </summary>
        void MouseUp_Component2Points(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            uncheckAll();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ShowSettings();
                return;
            }
            else
            {
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                OverrideCurrentCommand(new CmdHowInsertComponent2Points(mCmdParent, mTyp));
            }
        }

        /// <summary>
        /// Same pattern as the axis handler. A non-right click creates a new command of the same
        /// class that InitializeBtn registered as the start command.
        /// </summary>
        void MouseUp_CompPlane2Points(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            uncheckAll();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ShowSettings();
                return;
            }
            else
            {
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                OverrideCurrentCommand(new CmdHowInsertCompPlane2Points(mCmdParent, mTyp));
            }
        }

        /// <summary>
        /// Same pattern; a non-right click starts the half-angle placement command for mTyp.
        /// </summary>
        void MouseUp_Comp2Planes2Points(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            uncheckAll();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ShowSettings();
                return;
            }
            else
            {
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                OverrideCurrentCommand(new CmdHowInsertComp2Planes2Points(mCmdParent, mTyp));
            }
        }

        /// <summary>
        /// Same pattern. The command also receives the button's current Text, which is the combined
        /// half-angle and along-cut text built in InitializeBtn.
        /// </summary>
        void MouseUp_Comp2Planes2PointsCutAlong(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            uncheckAll();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ShowSettings();
                return;
            }
            else
            {
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                OverrideCurrentCommand(new CmdHowInsertComp2Planes2PointsAlongCut(mCmdParent, mTyp, this.Comp2Planes2PointsAlongCut.Text));
            }
        }

        /// <summary>
        /// Same pattern; a non-right click starts the parallel placement command for mTyp.
        /// </summary>
        void MouseUp_CompPlanePara(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            uncheckAll();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ShowSettings();
                return;
            }
            else
            {
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                OverrideCurrentCommand(new CmdHowInsertCompPlanePara(mCmdParent, mTyp));
            }
        }

        /// <summary>
        /// Same pattern; a non-right click starts the orthogonal placement command for mTyp.
        /// </summary>
        void MouseUp_CompPlaneOrtho(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            uncheckAll();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ShowSettings();
                return;
            }
            else
            {
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                OverrideCurrentCommand(new CmdHowInsertCompPlaneOrtho(mCmdParent, mTyp));
            }
        }


        /// <summary>
        /// Same pattern; a non-right click starts the angle placement command for mTyp. This button
        /// exists only for timber.
        /// </summary>
        void MouseUp_CompPlaneAngle(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            uncheckAll();
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ShowSettings();
                return;
            }
            else
            {
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                OverrideCurrentCommand(new CmdHowInsertCompPlaneAngle(mCmdParent, mTyp));
            }
        }

        /// <summary>
        /// Only a left click acts here. Any other click, right included, still clears every check
        /// mark and then starts nothing. The command receives the button Text but no component
        /// type.
        /// </summary>
        void MouseUp_CompsForPurlin(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            uncheckAll();
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                OverrideCurrentCommand(new CmdHowInsertComponentsForPurlin(mCmdParent, this.CompsForPurlin.Text));
            }
        }

        void MouseUp_cladding(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            // A right click opens the cladding dialog only while favOnOffMItem is unchecked, and
            // it returns before uncheckAll, so the current check marks stay. With favOnOffMItem
            // checked, a right click falls through and behaves like a left click.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if(!mMdiParent.favOnOffMItem.Checked)
                {
                    ShowCladdingStandardDialog();
                    return;
                }
            }
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            // The cladding command is built from the button Text alone; mTyp is not passed.
            OverrideCurrentCommand(new CmdHowInsertComponentsCladding(mCmdParent, this.cladding.Text));
        }

        /// <summary>
        /// Follows the same right-click rules as the cladding handler and shares
        /// ShowCladdingStandardDialog with it, but starts the polygon variant of the cladding
        /// command.
        /// </summary>
        void MouseUp_claddingPoly(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (!mMdiParent.favOnOffMItem.Checked)
                {
                    ShowCladdingStandardDialog();
                    return;
                }
            }
            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdHowInsertComponentsCladdingWithPolygon(mCmdParent, this.claddingPoly.Text));
        }

        /// <summary>
        /// Shows the cladding dialog modally, constructed with three null arguments. When it is
        /// confirmed, every CmdHowInsertComponentsCladding in the parent's command list gets a
        /// fresh InsertComponentsCladdingDef built with true, replacing whatever default object it
        /// held.
        /// </summary>
        private void ShowCladdingStandardDialog()
        {
            // Any exception from the dialog or the loop is logged with Globals.AddError and not
            // rethrown, so the calling click handler is not interrupted.
            try
            {
                // The using block disposes the dialog once it closes, whether or not it was
                // confirmed.
                using (InsertComponentsCladdingDlg dlg  = new InsertComponentsCladdingDlg(null, null, null))
                {
                    dlg.ShowDialog();
                    if (dlg.isOK)
                    {
                        foreach (CmdMdiBase cmdBase in mMdiParent.commandList)
                        {
                            if(cmdBase is CmdHowInsertComponentsCladding)
                                (cmdBase as CmdHowInsertComponentsCladding).mDefault = new InsertComponentsCladdingDef(true);
                        }
                    }
                }
            }
            catch (Exception eg)
            {
                Globals.AddError(eg);
            }
        }

        /// <summary>
        /// A right click is ignored before uncheckAll, so unlike most handlers it leaves the check
        /// marks untouched. Any other click checks this button and starts a partition command that
        /// receives the button Text.
        /// </summary>
        void MouseUp_partitionTimber(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }

            uncheckAll();
            ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdInsertTimberPartition(mCmdParent, this.partitionTimber.Text));
        }

        /// <summary>
        /// Like the purlin handler: only a left click starts a command. Every other click clears
        /// the check marks and leaves nothing selected.
        /// </summary>
        void MouseUp_CompForTimber(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!((DevComponents.DotNetBar.ButtonItem)sender).Enabled)
                return;

            uncheckAll();
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ((DevComponents.DotNetBar.ButtonItem)sender).Checked = true;
                OverrideCurrentCommand(new CmdHowInsertComponentForTimber(mCmdParent, this.CompForTimber.Text));
            }
        }

        /// <summary>
        /// Steel defers to the base implementation. Every other type, plate included, clears every
        /// ButtonItem currently on the what-toolbar and then each of this class's own button fields
        /// that exists.
        /// </summary>
        protected override void uncheckAll()
        {
            // Any exception while clearing is logged with Globals.AddError instead of propagating,
            // so the calling handler still goes on to check its button and start its command.
            try
            {
                if (mTyp == eComponentTyp.steel)
                    base.uncheckAll();
                else
                {
                    for (int iItem = 0; iItem < mMdiParent.whatToolbar.Items.Count; iItem++)
                    {
                        // Items that are not a ButtonItem fail the as-cast and are skipped by the
                        // null test.
                        DevComponents.DotNetBar.ButtonItem mButton = mMdiParent.whatToolbar.Items[iItem] as DevComponents.DotNetBar.ButtonItem;
                        if (mButton != null)
                            mButton.Checked = false;
                    }

                    // The own fields are cleared separately because some of them may not be on the
                    // what-toolbar, such as buttons placed on the how-bar for plate.
                    if (Component2Points != null) Component2Points.Checked = false;
                    if (CompPlane2Points != null) CompPlane2Points.Checked = false;
                    if (CompPlanePara != null) CompPlanePara.Checked = false;
                    if (CompPlaneOrtho != null) CompPlaneOrtho.Checked = false;
                    if (Comp2Planes2Points != null) Comp2Planes2Points.Checked = false;
                    if (Comp2Planes2PointsAlongCut != null) Comp2Planes2PointsAlongCut.Checked = false;
                    if (CompPlaneAngle != null) CompPlaneAngle.Checked = false;
                    if (CompsForPurlin != null) CompsForPurlin.Checked = false;
                    if (cladding != null) cladding.Checked = false;
                    if (claddingPoly != null) claddingPoly.Checked = false;
                    if (partitionTimber != null) partitionTimber.Checked = false;
                    if (CompForTimber != null) CompForTimber.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return;
        }

        /// <summary>
        /// Opens the general component-insertion dialog modally over MDI, but does nothing while
        /// favOnOffMItem on MDI is checked. The dialog's result is not read here.
        /// </summary>
        void ShowSettings()
        {
            if (MDI.favOnOffMItem.Checked)
                return;

            Beaver.Forms.InsertComponentDlg frm = new Beaver.Forms.InsertComponentDlg(null, MDI);
            frm.ShowDialog(MDI);
        }

        #endregion
    }
}
