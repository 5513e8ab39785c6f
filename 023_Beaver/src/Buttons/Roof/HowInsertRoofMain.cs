/*
 * Builds the how-bar for inserting a roof or, when the partial type is EX, part of an addition,
 * and chooses among edge-based, point-based and EX creation commands. The constructor gives each
 * button a localized tooltip, a text and a scaled icon, then adds it to the bar. The EX-and-verge
 * button exists only for EX, and the two-edge-with-areas button is shown only when a 3D-rafter
 * sound is available. Each click handler clears all check marks, overrides the current command and
 * then checks its own button.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Beaver.Commands;
using Beaver.Commands.Roofs;

namespace Beaver.Buttons.Roof 
{
    public class HowInsertRoofMain : HowBase
    {
        #region Members

        private DevComponents.DotNetBar.ButtonItem inTwoEdge;
        private DevComponents.DotNetBar.ButtonItem inSetWithTwoEdge;
        private DevComponents.DotNetBar.ButtonItem inFivePoints;
        private DevComponents.DotNetBar.ButtonItem mExAndVerge;
        /// <summary>
        /// Set once in the constructor and passed unchanged to every CmdHowCreateRoofMain command.
        /// It also selects the EX-specific names and buttons.
        /// </summary>
        private Common.Roof.ePartialTyp mTyp;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parent">Aufrufendes Kommando</param>
        /// <param name="Typ">Art des Dachanbaus (Anbauprofil bzw. Dachrand, wenn Anbau)</param>
        /// <remarks>
        /// Für Teile vom Anbau werden die selben Buttons wie bei Dach einfügen verwendet
        /// </remarks>
        public HowInsertRoofMain(CmdMdiBase parent, Common.Roof.ePartialTyp Typ)
            : base(parent)
        {
            // mTyp is stored first because every block that follows branches on it.
            mTyp = Typ;
            
            inTwoEdge = new DevComponents.DotNetBar.ButtonItem();

            mMdiParent.sTooltip.SetSuperTooltip(inTwoEdge, new DevComponents.DotNetBar.SuperTooltipInfo(
                             "2 " + mMdiParent.StrMan.FindStringByKey("Kanten"), "", ""
                             , null, null, DevComponents.DotNetBar.eTooltipColor.System));

            inTwoEdge.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.Between2Edge.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            inTwoEdge.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            inTwoEdge.Size = mMdiParent.mProject.defaultValues.ButtonSize;
            inTwoEdge.Text = "2 " + mMdiParent.StrMan.FindStringByKey("Kanten");
            
            // For EX the Name gets the localized AnbauProf-Erz prefix, as in prefix + " 2 " +
            // Kanten text. Text keeps the plain "2 " + Kanten form in both cases.
            if (mTyp == Common.Roof.ePartialTyp.EX)
            {
                inTwoEdge.Name = mMdiParent.StrMan.FindStringByKey("AnbauProf-Erz") + " 2 " + mMdiParent.StrMan.FindStringByKey("Kanten");
            }
            else
            {
                inTwoEdge.Name = "2 " + mMdiParent.StrMan.FindStringByKey("Kanten");
            }

            inTwoEdge.Click += new EventHandler(Click_inTwoEdge);
            // The first button on the bar, added with (true, false).
            mMdiParent.addToHowBar(inTwoEdge,true, false);

            inFivePoints = new DevComponents.DotNetBar.ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(inFivePoints, new DevComponents.DotNetBar.SuperTooltipInfo(
                             mMdiParent.StrMan.FindStringByKey("Punkte"), "", ""
                             , null, null, DevComponents.DotNetBar.eTooltipColor.System));
            inFivePoints.Text = mMdiParent.StrMan.FindStringByKey("Punkte");

            if (mTyp == Common.Roof.ePartialTyp.EX)
            {
                inFivePoints.Name = mMdiParent.StrMan.FindStringByKey("AnbauProf-Erz") + " " + mMdiParent.StrMan.FindStringByKey("Punkte");
            }
            else
            {
                inFivePoints.Name = mMdiParent.StrMan.FindStringByKey("Punkte");
            }

            inFivePoints.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.Between4Points.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            inFivePoints.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            inFivePoints.Size = mMdiParent.mProject.defaultValues.ButtonSize;

            inFivePoints.Click += new EventHandler(Click_inFivePoint);
            // The second flag is true only when mTyp is not EX; for EX it stays false, and the
            // EX-and-verge button is added after it.
            mMdiParent.addToHowBar(inFivePoints,false, !(mTyp == Common.Roof.ePartialTyp.EX));

            if (mTyp == Common.Roof.ePartialTyp.EX)
            {
                //Für Anbauprf & Erz ... hinzufügen

                mExAndVerge = new DevComponents.DotNetBar.ButtonItem();
                mMdiParent.sTooltip.SetSuperTooltip(mExAndVerge, new DevComponents.DotNetBar.SuperTooltipInfo(
                                 mMdiParent.StrMan.FindStringByKey("growingVerge"), "", ""
                                 , null, null, DevComponents.DotNetBar.eTooltipColor.System));
                mExAndVerge.Name =
                mExAndVerge.Text = mMdiParent.StrMan.FindStringByKey("growingVerge");
                mExAndVerge.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.RoofAddOn.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
                mExAndVerge.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                mExAndVerge.Size = mMdiParent.mProject.defaultValues.ButtonSize;

                mExAndVerge.Click += new EventHandler(mExAndVerge_Click);

                // mExAndVerge passes true as the second flag only when TTTCreateEXandVerge is
                // available; otherwise it passes false.
                if (mMdiParent.mSounder.IsSoundAvailable((short)Sounder.eSnd.TTTCreateEXandVerge))
                {
                    mMdiParent.addToHowBar(mExAndVerge, false, true);
                }
                else
                {
                    mMdiParent.addToHowBar(mExAndVerge, false, false);
                }
            }
            
            // Built and wired for every type, but added to the bar only in the sound check below;
            // otherwise it never appears.
            inSetWithTwoEdge=new DevComponents.DotNetBar.ButtonItem();
            
            mMdiParent.sTooltip.SetSuperTooltip(inSetWithTwoEdge, new DevComponents.DotNetBar.SuperTooltipInfo(
                                 "2 " + mMdiParent.StrMan.FindStringByKey("Kanten") + " 2 " + mMdiParent.StrMan.FindStringByKey("Areas"), "", ""
                                 , null, null, DevComponents.DotNetBar.eTooltipColor.System));
            // Unlike its Name, the Text always carries the ErzWithHelp prefix, as in ErzWithHelp
            // text + " 2 " + Kanten text + " 2 " + Areas text.
            inSetWithTwoEdge.Text = mMdiParent.StrMan.FindStringByKey("ErzWithHelp") + " 2 " + mMdiParent.StrMan.FindStringByKey("Kanten") + " 2 " + mMdiParent.StrMan.FindStringByKey("Areas");
            inSetWithTwoEdge.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.Between2Edge2Areas.ico"), mMdiParent.mProject.defaultValues.ButtonSize);
            inSetWithTwoEdge.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
            inSetWithTwoEdge.Size = mMdiParent.mProject.defaultValues.ButtonSize;

            if (mTyp == Common.Roof.ePartialTyp.EX)
            {
                inSetWithTwoEdge.Name = mMdiParent.StrMan.FindStringByKey("AnbauProf-Erz") + " 2 " + mMdiParent.StrMan.FindStringByKey("Kanten") + " 2 " + mMdiParent.StrMan.FindStringByKey("Areas");
            }
            else
            {
                inSetWithTwoEdge.Name = "2 " + mMdiParent.StrMan.FindStringByKey("Kanten") + " 2 " + mMdiParent.StrMan.FindStringByKey("Areas");
            }
            inSetWithTwoEdge.Click += new System.EventHandler(Click_inSetWithTwoEdge);

            // Either of the two 3D-rafter sounds is enough to show this button.
            if (mMdiParent.mSounder.IsSoundAvailable((short)Sounder.eSnd.TTTCreate3DRafter)
                || mMdiParent.mSounder.IsSoundAvailable((short)Sounder.eSnd.TTTCreate3DAbsRafter))
            {
                mMdiParent.addToHowBar(inSetWithTwoEdge, false, true);
                
            }

            

            //Dachteil-Auswahl
            if (mTyp == Common.Roof.ePartialTyp.EX && mMdiParent.mSounder.IsSoundAvailable((short)Sounder.eSnd.TTTCreateRoofEx))
            {
                // Starts with the EX command only when mTyp is EX and TTTCreateRoofEx is
                // available. The EX test also guarantees that mExAndVerge was created before it is
                // checked.
                SetStartCommand(new CmdHowCreateRoofEx(mCmdParent));
                mExAndVerge.Checked = true;
            }
            else
            {
                // Every other case, including EX without that sound, starts the two-edge command
                // with mTyp and checks inTwoEdge.
                SetStartCommand(new CmdHowCreateRoofMainTwoEdge(mCmdParent, mTyp));
                inTwoEdge.Checked = true;
            }
        }
        #endregion Constructor

        #region Functions

        //**********************************************************

        /// <summary>
        /// Event-Handler für den inTwoEdge-Button
        /// </summary>

        private void Click_inTwoEdge(Object sender, EventArgs e )
        {
            //Bei jedem Click muss auch hier alle Checkeds auf false bzw. hier es ist inTwoEdge
            uncheckAll();
            // Unlike the delete bars, this handler does not check the sender; the field itself is
            // checked after the command is replaced.
            OverrideCurrentCommand(new CmdHowCreateRoofMainTwoEdge(mCmdParent, mTyp));
            inTwoEdge.Checked = true;
        }

        //**********************************************************

        /// <summary>
        /// Event-Handler für den inSetWithTwoEdge-Button
        /// </summary>

        private void Click_inSetWithTwoEdge(Object sender, EventArgs e)
        {
            uncheckAll();
            // Reachable only when the button was added, that is, when a 3D-rafter sound is
            // available. It passes mTyp like the other roof-main commands.
            OverrideCurrentCommand(new CmdHowCreateRoofMainTwoEdgeWithFace(mCmdParent, mTyp));
            inSetWithTwoEdge.Checked = true;
        }
        //**********************************************************

        /// <summary>
        /// Event-Handler für den inFivePoints-Button
        /// </summary>

        private void Click_inFivePoint(Object sender, EventArgs e)
        {
            uncheckAll();
            // Same sequence, using the five-points command and mTyp.
            OverrideCurrentCommand(new CmdHowCreateRoofMainFivePoints(mCmdParent, mTyp));
            inFivePoints.Checked = true;
        }

        //**********************************************************

        private void mExAndVerge_Click(object sender, EventArgs e)
        {
            uncheckAll();
            // Only EX bars contain this button, and CmdHowCreateRoofEx gets no partial type.
            OverrideCurrentCommand(new CmdHowCreateRoofEx(mCmdParent));
            mExAndVerge.Checked = true;
        }
        #endregion Functions
    }
}
