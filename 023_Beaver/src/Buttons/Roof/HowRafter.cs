/*
 * Builds the rafter tool row of the "what" toolbar and switches the active rafter command when one
 * of its buttons is clicked. InitializeBtn runs from the constructor. It creates eleven
 * ButtonItems and gives each a tooltip, a scaled icon, a size, a click handler and a localized
 * text. It then adds a subset, chosen by IsSoundAvailable checks, to whatToolbar, and starts the
 * command for the index held in the static mCurrBtnItem. Each click handler clears all check marks
 * through uncheckAll, stores its own index in mCurrBtnItem, checks the clicked button and passes a
 * new command to OverrideCurrentCommand. The indices 0 to 10 used by the handlers must match the
 * cases of the switch in InitializeBtn.
 */
using System.ComponentModel;
using System.Drawing;
using Beaver.Common;
using Beaver.Commands;
using Beaver.Commands.Roofs;
using DevComponents.DotNetBar;
using Beaver.Commands.Roofs.Rafter;

namespace Beaver.Buttons.Roof
{
    /// <summary>
    /// Zuständig für das generieren des Raftertoolbar (Werkzeugleiste)
    /// </summary>
    public class HowRafter : HowBase
    {
        #region Members
        /// <summary>
        /// The eleven buttons stay null when InitializeBtn returns early. Otherwise all of them are
        /// created there, including those that are never added to the toolbar, so uncheckAll can
        /// reset every one.
        /// </summary>
        private ButtonItem singleFix, betweenCirca, betweenFix, singleSlope, copySS, copyEdge;
        private ButtonItem copyDoubler, allRafter, corniceSingle, cornice, console;
        /// <summary>
        /// Index of the last chosen tool, 0 to 10, numbered the same way as the switch in
        /// InitializeBtn and the click handlers. It is static, so a value written by one instance's
        /// click handler is what the next instance reads when it builds its toolbar.
        /// </summary>
        private static int mCurrBtnItem;
        #endregion
        #region Methoden

        /// <summary>
        /// Konstruktor - Erzeugt ein die Werkzeugleiste "WhatToolbar" mit einem Standardwerkzeug.
        /// Methoden zum Abhandeln der Klickevents
        /// für die Werkzeugleiste "WhatToolbar" besitzt die Gesamtapplikation.
        /// Die Methoden lagern im Objekt "MDIParent"
        /// </summary>
        public HowRafter(CmdMdiBase parent)
            : base(parent)
        {
            // InitializeBtn runs before the reset below, so its switch starts the command for the
            // index left over from earlier; only after that is mCurrBtnItem set back to 0.
            InitializeBtn();
            // From here the saved choice points at index 0 (betweenCirca) again, unless a button
            // of this instance is clicked and writes a new index before the next instance is
            // built.
            mCurrBtnItem = 0;
        }

        /// <summary>
        /// Buttons erstellen und bei Event registrieren
        /// </summary>
        private void InitializeBtn()
        {
            // When ExistsSounds reports false the method leaves at once. No button is created,
            // nothing is added to whatToolbar, no start command is set, and every button field
            // stays null.
            if (!mMdiParent.mSounder.ExistsSounds())
            {
                return;
            }
            // All buttons are created up front, whichever ones the checks further down end up
            // showing.
            singleFix = new ButtonItem();
            betweenCirca = new ButtonItem();
            betweenFix = new ButtonItem();
            singleSlope = new ButtonItem();
            copySS = new ButtonItem();
            copyEdge = new ButtonItem();
            copyDoubler = new ButtonItem();
            allRafter = new ButtonItem();
            corniceSingle = new ButtonItem();
            cornice = new ButtonItem();
            console = new ButtonItem();
            #region ToolTip
            // Each tooltip shows one localized string looked up by key, with empty header and
            // footer texts and a yellow color.
            mMdiParent.sTooltip.SetSuperTooltip(betweenCirca, new SuperTooltipInfo(
                                                                  mMdiParent.StrMan.FindStringByKey(
                                                                      MainString.Teil_Ax_Circa), "", "",
                                                                  null, null, eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(betweenFix, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                      MainString.Teil_Ax_Fix), "", "",
                                                                                  null, null, eTooltipColor.Yellow));
            // This tooltip is looked up with the literal key "SingleRafter", while the button
            // caption further down comes from MainString.Einzelholz, so the two strings come from
            // different keys.
            mMdiParent.sTooltip.SetSuperTooltip(singleFix, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                     "SingleRafter"), "", "",
                                                                                 null, null, eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(copySS, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                  MainString.Sparr_Fl_Fl), "", "", null,
                                                                              null, eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(copyEdge, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                    MainString.Sparr_DKant_Kopie), "",
                                                                                "", null, null,
                                                                                eTooltipColor.Yellow));
            // This tooltip is set only under the same condition that later adds singleSlope to the
            // toolbar: IsSoundAvailable(7022) returns false.
            if (!mMdiParent.mSounder.IsSoundAvailable(7022))
                mMdiParent.sTooltip.SetSuperTooltip(singleSlope, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                           MainString.SlopeRafter), "", "",
                                                                                       null, null,
                                                                                       eTooltipColor.Yellow));
            // The copyDoubler tooltip uses the same four-ID check that later decides whether
            // copyDoubler is added. If any one of the four IDs is available, both happen.
            if (mMdiParent.mSounder.IsSoundAvailable(7000) ||
                mMdiParent.mSounder.IsSoundAvailable(7005) ||
                mMdiParent.mSounder.IsSoundAvailable(7004) ||
                mMdiParent.mSounder.IsSoundAvailable(7020))
                mMdiParent.sTooltip.SetSuperTooltip(copyDoubler, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                           MainString.CreateDoubler), "",
                                                                                       "", null, null,
                                                                                       eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(allRafter, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                     MainString.Sparrenautomatik), "",
                                                                                 "", null, null, eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(corniceSingle, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                         MainString.SingleSimKast), "",
                                                                                     "", null, null,
                                                                                     eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(cornice, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                   MainString.SimKast), "", "", null,
                                                                               null, eTooltipColor.Yellow));
            mMdiParent.sTooltip.SetSuperTooltip(console, new SuperTooltipInfo(mMdiParent.StrMan.FindStringByKey(
                                                                                   MainString.RafCons), "", "", null,
                                                                               null, eTooltipColor.Yellow));
            #endregion
            #region Image
            // The inner Bitmap loads the embedded icon resource, whose name is resolved relative
            // to the namespace of MDIParent. The outer Bitmap makes a copy scaled to the project's
            // ButtonSize. A resource name that does not exist makes the inner constructor throw.
            betweenCirca.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RafterBetweenCirca.ico"), MDI.mProject.defaultValues.ButtonSize);
            betweenFix.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RafterBetweenFix.ico"),
                                          MDI.mProject.defaultValues.ButtonSize);
            singleFix.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RafterFix.ico"),
                                         MDI.mProject.defaultValues.ButtonSize);
            copySS.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RafterCopySS.ico"),
                                      MDI.mProject.defaultValues.ButtonSize);
            copyEdge.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RafterCopyEdge.ico"),
                                        MDI.mProject.defaultValues.ButtonSize);
            singleSlope.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.SlopeRafter.ico"),
                                           MDI.mProject.defaultValues.ButtonSize);
            copyDoubler.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.InsertRafterDoubler.ico"),
                                           MDI.mProject.defaultValues.ButtonSize);
            allRafter.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.AllRafters.ico"),
                                         MDI.mProject.defaultValues.ButtonSize);
            corniceSingle.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.InsertCorniceSingle.ico"),
                                             MDI.mProject.defaultValues.ButtonSize);
            cornice.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.InsertCornice.ico"),
                                       MDI.mProject.defaultValues.ButtonSize);
            console.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.InsertConsole.ico"),
                                       MDI.mProject.defaultValues.ButtonSize);

            // ImageFixedSize and Size get the same ButtonSize as the scaled icons, so image and
            // button dimensions stay in step if that default changes.
            betweenCirca.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            betweenFix.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            singleFix.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            copySS.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            copyEdge.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            singleSlope.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            copyDoubler.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            allRafter.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            corniceSingle.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            cornice.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            console.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;

            betweenCirca.Size = MDI.mProject.defaultValues.ButtonSize;
            betweenFix.Size = MDI.mProject.defaultValues.ButtonSize;
            singleFix.Size = MDI.mProject.defaultValues.ButtonSize;
            copySS.Size = MDI.mProject.defaultValues.ButtonSize;
            copyEdge.Size = MDI.mProject.defaultValues.ButtonSize;
            singleSlope.Size = MDI.mProject.defaultValues.ButtonSize;
            copyDoubler.Size = MDI.mProject.defaultValues.ButtonSize;
            allRafter.Size = MDI.mProject.defaultValues.ButtonSize;
            corniceSingle.Size = MDI.mProject.defaultValues.ButtonSize;
            cornice.Size = MDI.mProject.defaultValues.ButtonSize;
            console.Size = MDI.mProject.defaultValues.ButtonSize;
            #endregion
            #region Register Event

            // Each handler writes its own index into mCurrBtnItem. A new button needs both a
            // handler and a matching case in the switch below.
            betweenCirca.Click += Click_betweenCirca;
            betweenFix.Click += Click_betweenFix;
            singleFix.Click += Click_singleFix;
            copySS.Click += Click_copySS;
            copyEdge.Click += Click_copyEdge;
            singleSlope.Click += Click_singleSlope;
            copyDoubler.Click += copyDoubler_Click;
            allRafter.Click += allRafter_Click;
            corniceSingle.Click += corniceSingle_Click;
            cornice.Click += cornice_Click;
            console.Click += console_Click;
            #endregion
            #region Name-Text-Description
            // Chained assignment: Text receives the localized string and Name receives the same
            // value, so each button's name depends on the current language.
            betweenCirca.Name = betweenCirca.Text = mMdiParent.StrMan.FindStringByKey(MainString.Teil_Ax_Circa);
            betweenFix.Name = betweenFix.Text = mMdiParent.StrMan.FindStringByKey(MainString.Teil_Ax_Fix);
            singleFix.Name = singleFix.Text = mMdiParent.StrMan.FindStringByKey(MainString.Einzelholz);
            copySS.Name = copySS.Text = mMdiParent.StrMan.FindStringByKey(MainString.Sparr_Fl_Fl);
            copyEdge.Name = copyEdge.Text = mMdiParent.StrMan.FindStringByKey(MainString.Sparr_DKant_Kopie);
            singleSlope.Name = singleSlope.Text = mMdiParent.StrMan.FindStringByKey(MainString.SlopeRafter);
            copyDoubler.Name = copyDoubler.Text = mMdiParent.StrMan.FindStringByKey(MainString.CreateDoubler);
            allRafter.Name = allRafter.Text = mMdiParent.StrMan.FindStringByKey(MainString.Sparrenautomatik);
            corniceSingle.Name = corniceSingle.Text = mMdiParent.StrMan.FindStringByKey(MainString.SingleSimKast);
            cornice.Name = cornice.Text = mMdiParent.StrMan.FindStringByKey(MainString.SimKast);
            console.Name = console.Text = mMdiParent.StrMan.FindStringByKey(MainString.RafCons);
            #endregion Name-Text-Description
            #region Einfügen nach Lib
            // All toolbar additions happen between beginPrepareWhatbar and endPrepareWhatbar; new
            // buttons belong inside this pair.
            mMdiParent.beginPrepareWhatbar();
            // With ID 7500 available, only betweenCirca can appear, and only if 7510 is available
            // too; the other ten buttons are created but never added. Without 7500 the full set is
            // considered. Example: 7500 present and 7510 absent leaves no rafter button on the
            // toolbar, yet setToolTipToButton still runs for betweenCirca.
            if (mMdiParent.mSounder.IsSoundAvailable(7500))
            {
                if (mMdiParent.mSounder.IsSoundAvailable(7510))
                {
                    mMdiParent.whatToolbar.Items.Add(betweenCirca);
                }
                mMdiParent.setToolTipToButton(betweenCirca, mMdiParent.whatToolbar.Name);
            }
            else
            {
                mMdiParent.whatToolbar.Items.Add(betweenCirca);
                mMdiParent.setToolTipToButton(betweenCirca, mMdiParent.whatToolbar.Name);

                mMdiParent.whatToolbar.Items.Add(betweenFix);
                mMdiParent.setToolTipToButton(betweenFix, mMdiParent.whatToolbar.Name);

                mMdiParent.whatToolbar.Items.Add(singleFix);
                mMdiParent.setToolTipToButton(singleFix, mMdiParent.whatToolbar.Name);

                mMdiParent.whatToolbar.Items.Add(copySS);
                mMdiParent.setToolTipToButton(copySS, mMdiParent.whatToolbar.Name);

                mMdiParent.whatToolbar.Items.Add(copyEdge);
                mMdiParent.setToolTipToButton(copyEdge, mMdiParent.whatToolbar.Name);

                // singleSlope is added only when ID 7022 is not available, the inverse of the
                // tests around it.
                if (!mMdiParent.mSounder.IsSoundAvailable(7022))
                {
                    mMdiParent.whatToolbar.Items.Add(singleSlope);
                    mMdiParent.setToolTipToButton(singleSlope, mMdiParent.whatToolbar.Name);
                }
                // copyDoubler appears when at least one of the IDs 7000, 7005, 7004 or 7020 is
                // available.
                if (mMdiParent.mSounder.IsSoundAvailable(7000) ||
                    mMdiParent.mSounder.IsSoundAvailable(7005) ||
                    mMdiParent.mSounder.IsSoundAvailable(7004) ||
                    mMdiParent.mSounder.IsSoundAvailable(7020))
                {
                    mMdiParent.whatToolbar.Items.Add(copyDoubler);
                    mMdiParent.setToolTipToButton(copyDoubler, mMdiParent.whatToolbar.Name);
                }
                // allRafter is left out in one case only: 7001 available and 7000 not. For
                // example, 7001 absent makes the first test true at once, and 7001 and 7000 both
                // present pass through the second test.
                if (!mMdiParent.mSounder.IsSoundAvailable(7001) ||
                    mMdiParent.mSounder.IsSoundAvailable(7000))
                {
                    mMdiParent.whatToolbar.Items.Add(allRafter);
                    mMdiParent.setToolTipToButton(allRafter, mMdiParent.whatToolbar.Name);
                }
                // The two cornice buttons and the console button come as a group: all three are
                // added when 7000 or 7005 is available, and none otherwise.
                if (mMdiParent.mSounder.IsSoundAvailable(7000) ||
                    mMdiParent.mSounder.IsSoundAvailable(7005))
                {
                    mMdiParent.whatToolbar.Items.Add(corniceSingle);
                    mMdiParent.setToolTipToButton(corniceSingle, mMdiParent.whatToolbar.Name);

                    mMdiParent.whatToolbar.Items.Add(cornice);
                    mMdiParent.setToolTipToButton(cornice, mMdiParent.whatToolbar.Name);

                    mMdiParent.whatToolbar.Items.Add(console);
                    mMdiParent.setToolTipToButton(console, mMdiParent.whatToolbar.Name);
                }
            }
            mMdiParent.endPrepareWhatbar(mMdiParent.gBarBtnSparren);
            #endregion Einfügen nach Lib

            // Starts the command for the remembered index and checks its button without calling
            // uncheckAll, because every button has just been created unchecked. The case numbers
            // match the indices written by the click handlers below.
            switch (mCurrBtnItem)
            {
                case 0:
                    // Cases 0 and 1 build the same command type and differ only in the
                    // eFieldSeperateTyp value, circa versus fix.
                    SetStartCommand(new CmdHowRafterFields(mCmdParent, eFieldSeperateTyp.circa));
                    betweenCirca.Checked = true;
                    break;
                case 1:
                    SetStartCommand(new CmdHowRafterFields(mCmdParent, eFieldSeperateTyp.fix));
                    betweenFix.Checked = true;
                    break;
                case 2:
                    SetStartCommand(new CmdHowRafterSingle(mCmdParent));
                    singleFix.Checked = true;
                    break;
                case 3:
                    SetStartCommand(new CmdHowRafterCopySS(mCmdParent));
                    copySS.Checked = true;
                    break;
                case 4:
                    SetStartCommand(new CmdHowRafterCopyAtLine(mCmdParent));
                    copyEdge.Checked = true;
                    break;
                case 5:
                    // Cases 5 to 10 pass the button's localized text to the command; cases 0 to 4
                    // pass no text.
                    SetStartCommand(new CmdHowSlopeRafter(mCmdParent, singleSlope.Text));
                    singleSlope.Checked = true;
                    break;
                case 6:
                    SetStartCommand(new CmdHowInsertRafterDouble(mCmdParent, copyDoubler.Text));
                    copyDoubler.Checked = true;
                    break;
                case 7:
                    SetStartCommand(new CmdHowRafterAll(mCmdParent, allRafter.Text));
                    allRafter.Checked = true;
                    break;
                case 8:
                    // Cases 8 to 10 pass mMdiParent instead of mCmdParent to their command
                    // constructors, as their click handlers do too.
                    SetStartCommand(new CmdCreateCorniceSingle(mMdiParent, corniceSingle.Text));
                    corniceSingle.Checked = true;
                    break;
                case 9:
                    SetStartCommand(new CmdCreateCornice(mMdiParent, cornice.Text));
                    cornice.Checked = true;
                    break;
                case 10:
                    SetStartCommand(new CmdCreateInfConsole(mMdiParent, console.Text));
                    console.Checked = true;
                    break;
            }
        }


        /// <summary>
        /// The metode corniceSingle_Click function click on the button
        /// </summary>
        private void corniceSingle_Click(object sender, System.EventArgs e)
        {
            // Same steps in every rafter handler: clear all check marks, store the index used by
            // the switch in InitializeBtn, check the clicked button, then replace the running
            // command with a fresh instance.
            uncheckAll();
            // Index 8 matches case 8 in InitializeBtn, so this tool is the one started the next
            // time the toolbar is built.
            mCurrBtnItem = 8;
            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdCreateCorniceSingle(mMdiParent, corniceSingle.Text));
        }

        /// <summary>
        /// The metode cornice_Click function click on the button
        /// </summary>
        private void cornice_Click(object sender, System.EventArgs e)
        {
            uncheckAll();
            mCurrBtnItem = 9;
            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdCreateCornice(mMdiParent, cornice.Text));
        }

        /// <summary>
        /// The metode console_Click function click on the button
        /// </summary>
        private void console_Click(object sender, System.EventArgs e)
        {
            uncheckAll();
            // 10 is the highest index; it matches the last case of the switch in InitializeBtn.
            mCurrBtnItem = 10;
            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdCreateInfConsole(mMdiParent, console.Text));
        }


        /// <summary>
        /// The metode Click_betweenCirca function click on the button
        /// </summary>
        private void Click_betweenCirca(object sender, System.EventArgs e)
        {
            uncheckAll();
            mCurrBtnItem = 0;
            ((ButtonItem)sender).Checked = true;
            // Builds the same command type as the betweenFix handler and differs only in passing
            // eFieldSeperateTyp.circa.
            OverrideCurrentCommand(new CmdHowRafterFields(mCmdParent, eFieldSeperateTyp.circa));
        }

        /// <summary>
        /// The metode Click_betweenFix function click on the button
        /// </summary>
        private void Click_betweenFix(object sender, System.EventArgs e)
        {
            uncheckAll();
            mCurrBtnItem = 1;
            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdHowRafterFields(mCmdParent, eFieldSeperateTyp.fix));
        }

        /// <summary>
        /// The metode Click_singleFix function click on the button
        /// </summary>
        private void Click_singleFix(object sender, System.EventArgs e)
        {
            uncheckAll();
            mCurrBtnItem = 2;
            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdHowRafterSingle(mCmdParent));
        }

        /// <summary>
        /// The metode Click_copySS function click on the button
        /// </summary>
        private void Click_copySS(object sender, System.EventArgs e)
        {
            uncheckAll();
            mCurrBtnItem = 3;
            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdHowRafterCopySS(mCmdParent));
        }

        /// <summary>
        /// The metode Click_copyEdge function click on the button
        /// </summary>
        private void Click_copyEdge(object sender, System.EventArgs e)
        {
            uncheckAll();
            mCurrBtnItem = 4;
            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdHowRafterCopyAtLine(mCmdParent));
        }

        /// <summary>
        /// Create rafter with slope
        /// </summary>
        private void Click_singleSlope(object sender, System.EventArgs e)
        {
            uncheckAll();
            mCurrBtnItem = 5;
            ((ButtonItem)sender).Checked = true;
            // Reads the text from the sender. Only singleSlope is wired to this handler, so this
            // is the same string as singleSlope.Text used in case 5.
            OverrideCurrentCommand(new CmdHowSlopeRafter(mCmdParent, ((ButtonItem)sender).Text));
        }

        /// <summary>
        /// The metode copyDoubler_Click function click on the button: Insert right rafter-Doubler
        /// </summary>
        private void copyDoubler_Click(object sender, System.EventArgs e)
        {
            uncheckAll();
            mCurrBtnItem = 6;
            ((ButtonItem)sender).Checked = true;
            // Passes the field's text, just as case 6 does, so the command gets the same caption
            // whether it starts at build time or on a click.
            OverrideCurrentCommand(new CmdHowInsertRafterDouble(mCmdParent, copyDoubler.Text));
        }

        /// <summary>
        /// The metode allRafter_Click function click on the button: Insert checking Rafter-Automat
        /// </summary>
        private void allRafter_Click(object sender, System.EventArgs e)
        {
            uncheckAll();
            mCurrBtnItem = 7;
            ((ButtonItem)sender).Checked = true;
            OverrideCurrentCommand(new CmdHowRafterAll(mCmdParent, allRafter.Text));
        }

        /// <summary>
        /// Uncheck alle Baritem's
        /// </summary>
        protected override void uncheckAll()
        {
            // Resets all eleven buttons, including those never added to the toolbar, and relies on
            // InitializeBtn having created them.
            singleFix.Checked = false;
            betweenCirca.Checked = false;
            betweenFix.Checked = false;
            copySS.Checked = false;
            copyEdge.Checked = false;
            singleSlope.Checked = false;
            copyDoubler.Checked = false;
            allRafter.Checked = false;
            corniceSingle.Checked = false;
            cornice.Checked = false;
            console.Checked = false;
        }

        #endregion
    }
}
