/*
 * Builds three buttons on the parent's how bar, each offering a way to create a one-section roof:
 * by one edge, by two points, or by one edge plus a face or point. The ePartialTyp passed in is
 * kept in mTyp and handed to every command created here. For HIP it changes the button names, and
 * for the third button also its label and image. The constructor sets the one-edge command as the
 * start command and checks its button. Each click handler calls uncheckAll, passes a fresh command
 * to OverrideCurrentCommand, then checks the clicked button.
 */
using Beaver.Commands;
using Beaver.Commands.Roofs;
using Beaver.Common.Roof;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using System;
using System.Drawing;

namespace Beaver.Buttons.Roof
{
    public class HowInsertRoofOneSection : HowBase
    {
        #region Fields (4)

        private ButtonItem inOneEdge;
        private ButtonItem inOneEdgeWithFace;
        private ButtonItem inTwoPoints;
        /// <summary>
        /// Partial type from the constructor; every command built in this class receives it, and
        /// HIP switches the names and the third button's content.
        /// </summary>
        ePartialTyp mTyp;

        #endregion Fields

        #region Constructors (1)

        public HowInsertRoofOneSection(CmdMdiBase parent, ePartialTyp Typ)
            : base(parent)
        {
            mTyp = Typ;
            //Kante auswählen
            #region 1 Kante auswählen
            inOneEdge = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(inOneEdge, new DevComponents.DotNetBar.SuperTooltipInfo("1 " + mMdiParent.StrMan.FindStringByKey("Kante")
                                             , "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            inOneEdge.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.On1Edge.ico"), MDI.mProject.defaultValues.ButtonSize);
            inOneEdge.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            inOneEdge.Text = "1 " + mMdiParent.StrMan.FindStringByKey("Kante");
            // For HIP only the Name gains the string looked up for OrtgProf-Erz as a prefix; Text
            // and tooltip stay "1 " plus the Kante string in both cases.
            if (mTyp == ePartialTyp.HIP)
            {
                inOneEdge.Name = mMdiParent.StrMan.FindStringByKey("OrtgProf-Erz") + " 1 " + mMdiParent.StrMan.FindStringByKey("Kante");
            }
            else
            {
                inOneEdge.Name = "1 " + mMdiParent.StrMan.FindStringByKey("Kante");
            }
            
            
            

            inOneEdge.Click += new EventHandler(Click_inOneEdge);
            // First button added, and the only one passing true as the first flag; the later
            // buttons pass false there.
            mMdiParent.addToHowBar(inOneEdge, true, false);
            #endregion
            //Zweiseitig
            #region 2 Punkte
            inTwoPoints = new ButtonItem();
            mMdiParent.sTooltip.SetSuperTooltip(inTwoPoints, new DevComponents.DotNetBar.SuperTooltipInfo(
                                    "2 " + mMdiParent.StrMan.FindStringByKey("Punkte"), "",
                                    "", null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            inTwoPoints.Text = "2 " + mMdiParent.StrMan.FindStringByKey("Punkte");
            if (mTyp == ePartialTyp.HIP)
            {
                inTwoPoints.Name = mMdiParent.StrMan.FindStringByKey("OrtgProf-Erz") + " 2 " + mMdiParent.StrMan.FindStringByKey("Punkte");
            }
            else
            {
                inTwoPoints.Name ="2 " + mMdiParent.StrMan.FindStringByKey("Punkte");
            }
            inTwoPoints.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.Between2Points.ico"), MDI.mProject.defaultValues.ButtonSize);
            inTwoPoints.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
            inTwoPoints.Size = MDI.mProject.defaultValues.ButtonSize;
            inTwoPoints.Click += new EventHandler(Click_inTwoPoint);
            // The final addToHowBar argument is true only when neither sound 7000 nor 7005 is
            // available. That is also the case in which the third button is never added, so the
            // last button actually added always gets true there.
            if (mMdiParent.mSounder.IsSoundAvailable(7000) ||
                mMdiParent.mSounder.IsSoundAvailable(7005))
            {
                mMdiParent.addToHowBar(inTwoPoints, false, false);
            }
            else
            {
                mMdiParent.addToHowBar(inTwoPoints, false, true);
            }
            #endregion
            //Mit Fläche
            #region 1 Kante 1 Fläche zeigen
            inOneEdgeWithFace = new ButtonItem();
            // HIP pairs the edge with the "area" string and the On1Edge1Area icon; other types
            // pair it with genRL.Punkt and the On1Edge1Point icon. Both variants use the same
            // click handler and command type.
            if (mTyp == ePartialTyp.HIP)
            {
                mMdiParent.sTooltip.SetSuperTooltip(inOneEdgeWithFace, new DevComponents.DotNetBar.SuperTooltipInfo(
                                        "1 " + mMdiParent.StrMan.FindStringByKey("Kante")
                                         + " 1 " + mMdiParent.StrMan.FindStringByKey("area"), "",
                                        "", null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                inOneEdgeWithFace.Name = mMdiParent.StrMan.FindStringByKey("OrtgProf-Erz") + " 1 " + mMdiParent.StrMan.FindStringByKey("Kante")
                                        + " 1 " + mMdiParent.StrMan.FindStringByKey("area");
                inOneEdgeWithFace.Text = "1 " + mMdiParent.StrMan.FindStringByKey("Kante")
                                        + " 1 " + mMdiParent.StrMan.FindStringByKey("area");
                inOneEdgeWithFace.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.On1Edge1Area.ico"), MDI.mProject.defaultValues.ButtonSize);
                inOneEdgeWithFace.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                inOneEdgeWithFace.Size = MDI.mProject.defaultValues.ButtonSize;
            }
            else
            {
                mMdiParent.sTooltip.SetSuperTooltip(inOneEdgeWithFace, new DevComponents.DotNetBar.SuperTooltipInfo(
                                        "1 " + mMdiParent.StrMan.FindStringByKey("Kante")
                                         + " 1 " + mMdiParent.StrMan.genRL.Punkt, "",
                                        "", null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                inOneEdgeWithFace.Name = "1 " + mMdiParent.StrMan.FindStringByKey("Kante")
                                        + " 1 " + mMdiParent.StrMan.genRL.Punkt;
                inOneEdgeWithFace.Text = "1 " + mMdiParent.StrMan.FindStringByKey("Kante")
                                        + " 1 " + mMdiParent.StrMan.genRL.Punkt;
                inOneEdgeWithFace.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.On1Edge1Point.ico"), MDI.mProject.defaultValues.ButtonSize);
                inOneEdgeWithFace.ImageFixedSize = MDI.mProject.defaultValues.ButtonSize;
                inOneEdgeWithFace.Size = MDI.mProject.defaultValues.ButtonSize;
            }
            inOneEdgeWithFace.Click += new EventHandler(Click_inOneEdgeWithFace);
            // Without either sound the button is still created and has its click handler, but it
            // is never placed on the how bar.
            if (mMdiParent.mSounder.IsSoundAvailable(7000) ||
                mMdiParent.mSounder.IsSoundAvailable(7005))
            {
                mMdiParent.addToHowBar(inOneEdgeWithFace, false, true);
            }
            #endregion
            // The start command matches the button checked next, so the bar opens in one-edge mode
            // without any click event being raised.
            SetStartCommand(new CmdHowCreateRoofOneSectionEdge(mCmdParent, mTyp));
            inOneEdge.Checked = true;
        }

        #endregion Constructors

        #region Methods (3)

        // Private Methods (3)

        private void Click_inOneEdge(object sender, EventArgs e)
        {
            // Every click builds a new command instance, replacing the current one, and then
            // checks the sender, which is the button this handler is attached to.
            uncheckAll();
            OverrideCurrentCommand(new CmdHowCreateRoofOneSectionEdge(mCmdParent, mTyp));
            ((ButtonItem)sender).Checked = true;
        }
        /// <summary>
        /// Uses CmdHowCreateRoofOneSectionEdgeWithFace for both the HIP area variant and the
        /// non-HIP point variant of this button.
        /// </summary>
        private void Click_inOneEdgeWithFace(object sender, EventArgs e)
        {
            uncheckAll();
            OverrideCurrentCommand(new CmdHowCreateRoofOneSectionEdgeWithFace(mCmdParent, mTyp));
            ((ButtonItem)sender).Checked = true;
        }
        /// <summary>
        /// Handler for the two-points button, which is added whatever the sound check returns.
        /// </summary>
        private void Click_inTwoPoint(object sender, EventArgs e)
        {
            uncheckAll();
            OverrideCurrentCommand(new CmdHowCreateRoofOneSectionTwoPoints(mCmdParent, mTyp));
            ((ButtonItem)sender).Checked = true;
        }

        #endregion Methods
    }
}
