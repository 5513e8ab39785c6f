/*
 * Shows a dialog of category checkboxes for a list of unit objects and turns the user's choices
 * into a list of integer filter numbers. The constructor stores the units and enables each
 * checkbox whose group of numbers occurs among the units' mFilterNumber values. When the dialog is
 * confirmed, EndOK calls InitFilter, which rebuilds the public mFilter from the checked boxes.
 * Each checkbox stands for a fixed group of numbers, and the same groups appear in both the switch
 * of EnableCheckboxes and the if-blocks of InitFilter, so the two must be edited together.
 * WithAdditionalUnits exposes one extra checkbox that adds no numbers of its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

using BeaverRes;


namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Callers read mFilter and WithAdditionalUnits from this dialog once it has been confirmed.
    /// </summary>
    public class DeleteInRegionDlg : BeaverBaseForm
    {
        private MBaseObj mQuader;
        /// <summary>
        /// These units' mFilterNumber values decide which category checkboxes get enabled. If the
        /// list is null, EnableCheckboxes throws inside its try block, so no box is enabled there
        /// and the error is passed to Globals.AddError.
        /// </summary>
        private List<MBaseObj> mUnits;
        /// <summary>
        /// This is the dialog's result. It stays null until EndOK runs InitFilter; after that it
        /// holds the filter numbers of every checked category, or an empty list if nothing is
        /// checked.
        /// </summary>
        public List<int> mFilter;

        private IContainer components;
        /// <summary>
        /// This panel holds the category checkboxes; cbAdditionalUnits is added to the form itself,
        /// not to this panel.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel grpMachineUnits;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbWriting;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbPlane;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbVersatz;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTraufschalung;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbProfile;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbBoring;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbBlockhaus;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbStellbrett;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbUmfalz;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbBalttStirn;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbFalz;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbFase;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAlongcut;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbNotch;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbDoveTail;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbLapJoint;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTannerPunch;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbScarfJoint;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbKerfs;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbMarkings;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbNuten;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbPegAndHole;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbCut;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAdditionalUnits;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgeLap;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbSaegenut;

        public DeleteInRegionDlg(bool isCalledFromNemetschek, NCTreeStructW tree,
            StringManager strMan, MBaseObj obj, List<MBaseObj> units)
            : base(isCalledFromNemetschek, strMan, tree)
        {
            // This call must run first. It creates the checkboxes that EnableCheckboxes touches
            // and sets the standard buttons visible, which the assignment below turns off again.
            // Swapping the order would leave those buttons shown or reach checkboxes that do not
            // exist yet.
            InitializeComponent();

            mQuader = obj;
            // The list is assigned before EnableCheckboxes runs, because that method iterates it.
            mUnits = units;
            // This hides the two standard-related buttons for this dialog; Cancel stays visible as
            // the designer set it.
            buttonFromStandardVisible = buttonStandardVisible = false;
            EnableCheckboxes();
        }

        /// <summary>
        /// A fresh list is built on every call, so confirming twice does not pile up numbers.
        /// Categories are added in a fixed order and the numbers inside a group are not sorted; for
        /// example, with cbAlongcut and cbBoring checked, mFilter becomes 102, 101, 402, 400, 401.
        /// </summary>
        private void InitFilter()
        {
            mFilter = new List<int>();

            // Each block must list the same numbers as the matching case group in
            // EnableCheckboxes. Otherwise a category could be enabled for numbers it never
            // filters, or filter numbers it was never enabled for.
            if(this.cbAlongcut.Checked)
            {
                mFilter.Add(102);
                mFilter.Add(101);
            }
            if (this.cbBalttStirn.Checked)
            {
                mFilter.Add(304);
            }
            if (this.cbBlockhaus.Checked)
            {
                mFilter.Add(1600);
                mFilter.Add(1601);
                mFilter.Add(1699);
            }
            if (this.cbBoring.Checked)
            {
                mFilter.Add(402);
                mFilter.Add(400);
                mFilter.Add(401);
            }
            if (this.cbDoveTail.Checked)
            {
                mFilter.Add(1700);
                mFilter.Add(1701);
                mFilter.Add(1702);
                mFilter.Add(1703);
                mFilter.Add(1704);
                mFilter.Add(1705);
            }
            if (this.cbFalz.Checked)
            {
                mFilter.Add(1501);
            }
            if (this.cbFase.Checked)
            {
                mFilter.Add(1502);
            }
            if (this.cbKerfs.Checked)
            {
                mFilter.Add(203);
                mFilter.Add(204);
                mFilter.Add(201);
                mFilter.Add(200);
                mFilter.Add(205);
                mFilter.Add(210);
                mFilter.Add(202);
            }
            if (this.cbLapJoint.Checked)
            {
                mFilter.Add(300);
                mFilter.Add(306);
                mFilter.Add(305);
                mFilter.Add(301);
            }
            if (this.cbMarkings.Checked)
            {
                mFilter.Add(70002);
            }
            if (this.cbNotch.Checked)
            {
                mFilter.Add(800);
            }
            if (this.cbNuten.Checked)
            {
                mFilter.Add(1500);
            }
            if (this.cbPegAndHole.Checked)
            {
                mFilter.Add(500);
                mFilter.Add(501);
                mFilter.Add(502);
                mFilter.Add(503);
                mFilter.Add(504);
                mFilter.Add(505);
            }
            if (this.cbPlane.Checked)
            {
                mFilter.Add(1400);
            }
            if (this.cbProfile.Checked)
            {
                mFilter.Add(902);
                mFilter.Add(900);
                mFilter.Add(901);
                mFilter.Add(903);
            }
            if (this.cbScarfJoint.Checked)
            {
                mFilter.Add(1300);
            }
            if (this.cbStellbrett.Checked)
            {
                mFilter.Add(700);
            }
            if (this.cbWriting.Checked)
            {
                mFilter.Add(601);
            }
            if (this.cbTannerPunch.Checked)
            {
                mFilter.Add(1200);
            }
            if (this.cbTraufschalung.Checked)
            {
                mFilter.Add(303);
            }
            if (this.cbUmfalz.Checked)
            {
                mFilter.Add(506);
            }
            if (this.cbVersatz.Checked)
            {
                mFilter.Add(1001);
                mFilter.Add(1000);
            }
            if (this.cbCut.Checked)
            {
                mFilter.Add(100);
                mFilter.Add(103);
            }
            if (this.cbRidgeLap.Checked)
            {
                mFilter.Add(1100);
            }
            if (this.cbSaegenut.Checked)
            {
                mFilter.Add(109);
            }
        }

        /// <summary>
        /// This method only ever sets Enabled to true. A checkbox whose numbers occur in none of
        /// the units keeps the Enabled state it got from the designer resources. Repeated numbers
        /// are harmless, since a repeat sets the same flag again.
        /// </summary>
        private void EnableCheckboxes()
        {
            try
            {
                // For example, units with filter numbers 101, 400 and 9999 enable cbAlongcut and
                // cbBoring, while 9999 matches no case and changes nothing.
                foreach (MBaseObj obj in mUnits)
                {
                    // mFilterNumber uses the same integer codes that InitFilter writes into
                    // mFilter, so each case group here mirrors one if-block there.
                    switch (obj.mFilterNumber)
                    {
                        case 101:
                        case 102:
                            cbAlongcut.Enabled = true;
                            break;
                        case 304:
                            cbBalttStirn.Enabled = true;
                            break;
                        case 1600:
                        case 1601:
                        case 1699:
                            cbBlockhaus.Enabled = true;
                            break;
                        case 400:
                        case 401:
                        case 402:
                            cbBoring.Enabled = true;
                            break;
                        case 1700:
                        case 1701:
                        case 1702:
                        case 1703:
                        case 1704:
                        case 1705:
                            cbDoveTail.Enabled = true;
                            break;
                        case 1501:
                            cbFalz.Enabled = true;
                            break;
                        case 1502:
                            cbFase.Enabled = true;
                            break;
                        case 200:
                        case 201:
                        case 202:
                        case 203:
                        case 204:
                        case 205:
                        case 210:
                            cbKerfs.Enabled = true;
                            break;
                        case 300:
                        case 301:
                        case 305:
                        case 306:
                            cbLapJoint.Enabled = true;
                            break;
                        case 70002:
                            cbMarkings.Enabled = true;
                            break;
                        case 800:
                            cbNotch.Enabled = true;
                            break;
                        case 1500:
                            cbNuten.Enabled = true;
                            break;
                        case 500:
                        case 501:
                        case 502:
                        case 503:
                        case 504:
                        case 505:
                            cbPegAndHole.Enabled = true;
                            break;
                        case 1400:
                            cbPlane.Enabled = true;
                            break;
                        case 900:
                        case 901:
                        case 902:
                        case 903:
                            cbProfile.Enabled = true;
                            break;
                        case 1300:
                            cbScarfJoint.Enabled = true;
                            break;
                        case 700:
                            cbStellbrett.Enabled = true;
                            break;
                        case 601:
                            cbWriting.Enabled = true;
                            break;
                        case 1200:
                            cbTannerPunch.Enabled = true;
                            break;
                        case 303:
                            cbTraufschalung.Enabled = true;
                            break;
                        case 506:
                            cbUmfalz.Enabled = true;
                            break;
                        case 1000:
                        case 1001:
                            cbVersatz.Enabled = true;
                            break;
                        case 100:
                        case 103:
                            cbCut.Enabled = true;
                            break;
                        case 1100:
                            cbRidgeLap.Enabled = true;
                            break;
                        case 109:
                            cbSaegenut.Enabled = true;
                            break;
                        // An unlisted number is ignored and the loop continues with the next unit.
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception, such as one from a null mUnits or a null entry, ends the loop
                // early; boxes enabled before it stay enabled.
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// This overrides the base form's confirm hook and fills mFilter from the current checkbox
        /// states. Nothing in InitFilter depends on success, so it always returns true.
        /// </summary>
        protected override bool EndOK()
        {
            InitFilter();
            return true;
        }

        /// <summary>
        /// This is read independently of mFilter, because the checkbox it reflects contributes no
        /// filter numbers.
        /// </summary>
        public bool WithAdditionalUnits
        {
            get
            {
                return this.cbAdditionalUnits.Checked;
            }
        }

        #region Windows-Code
        /// <summary>
        /// Releases the designer's component container, when one exists, before the base form
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: each control's text, position and size come from the resources via
        /// ApplyResources. The form and the group panel suspend layout until all checkboxes are
        /// added. This method also makes the standard buttons visible, which the constructor
        /// reverses afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteInRegionDlg));
            this.grpMachineUnits = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbSaegenut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRidgeLap = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbWriting = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPlane = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbVersatz = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbTraufschalung = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbProfile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbBoring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbBlockhaus = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbStellbrett = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbUmfalz = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbBalttStirn = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbFalz = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbFase = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAlongcut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbNotch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbDoveTail = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbLapJoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbTannerPunch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbScarfJoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbKerfs = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbMarkings = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbNuten = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPegAndHole = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbAdditionalUnits = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpMachineUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMachineUnits
            // 
            resources.ApplyResources(this.grpMachineUnits, "grpMachineUnits");
            this.grpMachineUnits.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpMachineUnits.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpMachineUnits.Controls.Add(this.cbSaegenut);
            this.grpMachineUnits.Controls.Add(this.cbRidgeLap);
            this.grpMachineUnits.Controls.Add(this.cbCut);
            this.grpMachineUnits.Controls.Add(this.cbWriting);
            this.grpMachineUnits.Controls.Add(this.cbPlane);
            this.grpMachineUnits.Controls.Add(this.cbVersatz);
            this.grpMachineUnits.Controls.Add(this.cbTraufschalung);
            this.grpMachineUnits.Controls.Add(this.cbProfile);
            this.grpMachineUnits.Controls.Add(this.cbBoring);
            this.grpMachineUnits.Controls.Add(this.cbBlockhaus);
            this.grpMachineUnits.Controls.Add(this.cbStellbrett);
            this.grpMachineUnits.Controls.Add(this.cbUmfalz);
            this.grpMachineUnits.Controls.Add(this.cbBalttStirn);
            this.grpMachineUnits.Controls.Add(this.cbFalz);
            this.grpMachineUnits.Controls.Add(this.cbFase);
            this.grpMachineUnits.Controls.Add(this.cbAlongcut);
            this.grpMachineUnits.Controls.Add(this.cbNotch);
            this.grpMachineUnits.Controls.Add(this.cbDoveTail);
            this.grpMachineUnits.Controls.Add(this.cbLapJoint);
            this.grpMachineUnits.Controls.Add(this.cbTannerPunch);
            this.grpMachineUnits.Controls.Add(this.cbScarfJoint);
            this.grpMachineUnits.Controls.Add(this.cbKerfs);
            this.grpMachineUnits.Controls.Add(this.cbMarkings);
            this.grpMachineUnits.Controls.Add(this.cbNuten);
            this.grpMachineUnits.Controls.Add(this.cbPegAndHole);
            this.grpMachineUnits.Name = "grpMachineUnits";
            this.grpMachineUnits.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpMachineUnits.Style.BackColorGradientAngle = 90;
            this.grpMachineUnits.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpMachineUnits.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMachineUnits.Style.BorderBottomWidth = 1;
            this.grpMachineUnits.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpMachineUnits.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMachineUnits.Style.BorderLeftWidth = 1;
            this.grpMachineUnits.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMachineUnits.Style.BorderRightWidth = 1;
            this.grpMachineUnits.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpMachineUnits.Style.BorderTopWidth = 1;
            this.grpMachineUnits.Style.CornerDiameter = 4;
            this.grpMachineUnits.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpMachineUnits.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpMachineUnits.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpMachineUnits.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpMachineUnits.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbSaegenut
            // 
            this.cbSaegenut.BackColor = System.Drawing.Color.Transparent;
            this.cbSaegenut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbSaegenut, "cbSaegenut");
            this.cbSaegenut.Name = "cbSaegenut";
            // 
            // cbRidgeLap
            // 
            resources.ApplyResources(this.cbRidgeLap, "cbRidgeLap");
            this.cbRidgeLap.BackColor = System.Drawing.Color.Transparent;
            this.cbRidgeLap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRidgeLap.Name = "cbRidgeLap";
            this.cbRidgeLap.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbCut
            // 
            this.cbCut.BackColor = System.Drawing.Color.Transparent;
            this.cbCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCut, "cbCut");
            this.cbCut.Name = "cbCut";
            // 
            // cbWriting
            // 
            resources.ApplyResources(this.cbWriting, "cbWriting");
            this.cbWriting.BackColor = System.Drawing.Color.Transparent;
            this.cbWriting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbWriting.Name = "cbWriting";
            this.cbWriting.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbPlane
            // 
            resources.ApplyResources(this.cbPlane, "cbPlane");
            this.cbPlane.BackColor = System.Drawing.Color.Transparent;
            this.cbPlane.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbPlane.Name = "cbPlane";
            this.cbPlane.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbVersatz
            // 
            resources.ApplyResources(this.cbVersatz, "cbVersatz");
            this.cbVersatz.BackColor = System.Drawing.Color.Transparent;
            this.cbVersatz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbVersatz.Name = "cbVersatz";
            this.cbVersatz.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbTraufschalung
            // 
            resources.ApplyResources(this.cbTraufschalung, "cbTraufschalung");
            this.cbTraufschalung.BackColor = System.Drawing.Color.Transparent;
            this.cbTraufschalung.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTraufschalung.Name = "cbTraufschalung";
            this.cbTraufschalung.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbProfile
            // 
            resources.ApplyResources(this.cbProfile, "cbProfile");
            this.cbProfile.BackColor = System.Drawing.Color.Transparent;
            this.cbProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbProfile.Name = "cbProfile";
            this.cbProfile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbBoring
            // 
            resources.ApplyResources(this.cbBoring, "cbBoring");
            this.cbBoring.BackColor = System.Drawing.Color.Transparent;
            this.cbBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbBoring.Name = "cbBoring";
            this.cbBoring.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbBlockhaus
            // 
            resources.ApplyResources(this.cbBlockhaus, "cbBlockhaus");
            this.cbBlockhaus.BackColor = System.Drawing.Color.Transparent;
            this.cbBlockhaus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbBlockhaus.Name = "cbBlockhaus";
            this.cbBlockhaus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbStellbrett
            // 
            resources.ApplyResources(this.cbStellbrett, "cbStellbrett");
            this.cbStellbrett.BackColor = System.Drawing.Color.Transparent;
            this.cbStellbrett.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbStellbrett.Name = "cbStellbrett";
            this.cbStellbrett.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbUmfalz
            // 
            resources.ApplyResources(this.cbUmfalz, "cbUmfalz");
            this.cbUmfalz.BackColor = System.Drawing.Color.Transparent;
            this.cbUmfalz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbUmfalz.Name = "cbUmfalz";
            this.cbUmfalz.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbBalttStirn
            // 
            resources.ApplyResources(this.cbBalttStirn, "cbBalttStirn");
            this.cbBalttStirn.BackColor = System.Drawing.Color.Transparent;
            this.cbBalttStirn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbBalttStirn.Name = "cbBalttStirn";
            // 
            // cbFalz
            // 
            this.cbFalz.BackColor = System.Drawing.Color.Transparent;
            this.cbFalz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbFalz, "cbFalz");
            this.cbFalz.Name = "cbFalz";
            this.cbFalz.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbFase
            // 
            this.cbFase.BackColor = System.Drawing.Color.Transparent;
            this.cbFase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbFase, "cbFase");
            this.cbFase.Name = "cbFase";
            this.cbFase.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbAlongcut
            // 
            resources.ApplyResources(this.cbAlongcut, "cbAlongcut");
            this.cbAlongcut.BackColor = System.Drawing.Color.Transparent;
            this.cbAlongcut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAlongcut.Name = "cbAlongcut";
            // 
            // cbNotch
            // 
            resources.ApplyResources(this.cbNotch, "cbNotch");
            this.cbNotch.BackColor = System.Drawing.Color.Transparent;
            this.cbNotch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbNotch.Name = "cbNotch";
            // 
            // cbDoveTail
            // 
            resources.ApplyResources(this.cbDoveTail, "cbDoveTail");
            this.cbDoveTail.BackColor = System.Drawing.Color.Transparent;
            this.cbDoveTail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbDoveTail.Name = "cbDoveTail";
            this.cbDoveTail.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbLapJoint
            // 
            resources.ApplyResources(this.cbLapJoint, "cbLapJoint");
            this.cbLapJoint.BackColor = System.Drawing.Color.Transparent;
            this.cbLapJoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLapJoint.Name = "cbLapJoint";
            this.cbLapJoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbTannerPunch
            // 
            resources.ApplyResources(this.cbTannerPunch, "cbTannerPunch");
            this.cbTannerPunch.BackColor = System.Drawing.Color.Transparent;
            this.cbTannerPunch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTannerPunch.Name = "cbTannerPunch";
            this.cbTannerPunch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbScarfJoint
            // 
            resources.ApplyResources(this.cbScarfJoint, "cbScarfJoint");
            this.cbScarfJoint.BackColor = System.Drawing.Color.Transparent;
            this.cbScarfJoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbScarfJoint.Name = "cbScarfJoint";
            this.cbScarfJoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbKerfs
            // 
            this.cbKerfs.BackColor = System.Drawing.Color.Transparent;
            this.cbKerfs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbKerfs, "cbKerfs");
            this.cbKerfs.Name = "cbKerfs";
            this.cbKerfs.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbMarkings
            // 
            resources.ApplyResources(this.cbMarkings, "cbMarkings");
            this.cbMarkings.BackColor = System.Drawing.Color.Transparent;
            this.cbMarkings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbMarkings.Name = "cbMarkings";
            this.cbMarkings.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbNuten
            // 
            resources.ApplyResources(this.cbNuten, "cbNuten");
            this.cbNuten.BackColor = System.Drawing.Color.Transparent;
            this.cbNuten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbNuten.Name = "cbNuten";
            this.cbNuten.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbPegAndHole
            // 
            resources.ApplyResources(this.cbPegAndHole, "cbPegAndHole");
            this.cbPegAndHole.BackColor = System.Drawing.Color.Transparent;
            this.cbPegAndHole.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbPegAndHole.Name = "cbPegAndHole";
            this.cbPegAndHole.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // cbAdditionalUnits
            // 
            resources.ApplyResources(this.cbAdditionalUnits, "cbAdditionalUnits");
            this.cbAdditionalUnits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbAdditionalUnits.AntiAlias = false;
            this.cbAdditionalUnits.Name = "cbAdditionalUnits";
            this.cbAdditionalUnits.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // DeleteInRegionDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.cbAdditionalUnits);
            this.Controls.Add(this.grpMachineUnits);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteInRegionDlg";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Controls.SetChildIndex(this.grpMachineUnits, 0);
            this.Controls.SetChildIndex(this.cbAdditionalUnits, 0);
            this.grpMachineUnits.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
