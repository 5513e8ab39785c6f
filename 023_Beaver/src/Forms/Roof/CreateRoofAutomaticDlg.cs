using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beaver.Common.Roof;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;

namespace Beaver.Forms.Roof
{
    /// <summary>
    /// Builds a roof over a closed ground polygon, or changes the type of an existing roof. Every
    /// eaves line becomes a hip partial roof, the checked ones a verge (gable) partial roof, as the
    /// building wizard does for a free roof.
    /// </summary>
    public class CreateRoofAutomaticDlg : BeaverBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX lblEaves;
        private CheckedListBox clbEaves;

        private ChildViewBase mChildView;
        /// <summary>
        /// eaves lines of the roof, in the order of the list
        /// </summary>
        private List<EqRayW> mEaves = new List<EqRayW>();
        /// <summary>
        /// roof style read from the tree when an existing roof is changed; null for a new roof
        /// </summary>
        private RoofStyleW mOldStyle;
        private int mRoofStyleID = -1;
        private int mStrucNo = -1;
        private bool mIsOnWall;

        /// <summary>
        /// New roof over the polygon, inserted into the build section strucNo. With isOnWall the
        /// roof creates its walls, otherwise the picked walls carry it.
        /// </summary>
        internal CreateRoofAutomaticDlg(MDIParent parent, ChildViewBase childView, PolygonW poly, int strucNo, bool isOnWall)
            : base(parent)
        {
            this.InitializeComponent();
            this.mChildView = childView;
            this.mStrucNo = strucNo;
            this.mIsOnWall = isOnWall;
            // counter-clockwise, so the roof lies left of each eaves line (as the surface
            // direction of CreateRoofExDlg)
            poly.SetDirection(false, false);
            for (int i = 0; i < poly.Count; i++)
            {
                PolyPointW p1 = poly.Item(i);
                PolyPointW p2 = poly.Item((i + 1) % poly.Count);
                // A closing point that repeats the first one gives no side.
                if (Math.Abs(p2.X - p1.X) + Math.Abs(p2.Y - p1.Y) < 0.001)
                    continue;
                this.AddEaves(new EqRayW(p1.X, p1.Y, p1.Z, p2.X - p1.X, p2.Y - p1.Y, p2.Z - p1.Z), false);
            }
            this.buttonAcceptEnable = this.mEaves.Count > 2;
        }

        /// <summary>
        /// Changes the type of the roof of the roof style node roofStyleID.
        /// </summary>
        internal CreateRoofAutomaticDlg(MDIParent parent, ChildViewBase childView, int roofStyleID)
            : base(parent)
        {
            this.InitializeComponent();
            this.mChildView = childView;
            this.mRoofStyleID = roofStyleID;
            this.mOldStyle = ProjectData.CreateRoofStyleFromTree87(parent.NcTree, roofStyleID);
            if (this.mOldStyle != null)
            {
                for (int i = 0; i < this.mOldStyle.CntPartials(); i++)
                {
                    RoofPartialBaseW partial = this.mOldStyle.GetPartialRoof(i);
                    bool isVerge = partial.GetStyleTyp() == (int)ePartialTyp.VERGE;
                    this.AddEaves(partial.GetRoofSectionLeft().GetRefline(), isVerge);
                    // main and ex roofs have a second eaves line
                    if (partial.GetStyleTyp() == (int)ePartialTyp.MAIN || partial.GetStyleTyp() == (int)ePartialTyp.EX)
                        this.AddEaves(partial.GetRoofSectionRight().GetRefline(), isVerge);
                }
            }
            this.buttonAcceptEnable = this.mEaves.Count > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
                if (this.mOldStyle != null)
                    this.mOldStyle.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblEaves = new DevComponents.DotNetBar.LabelX();
            this.clbEaves = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // lblEaves
            // 
            this.lblEaves.Location = new System.Drawing.Point(8, 8);
            this.lblEaves.Name = "lblEaves";
            this.lblEaves.Size = new System.Drawing.Size(384, 20);
            this.lblEaves.Text = "Angehakte Seiten: Ortgang (Giebel), übrige Seiten: Walm";
            // 
            // clbEaves
            // 
            this.clbEaves.CheckOnClick = true;
            this.clbEaves.Location = new System.Drawing.Point(8, 32);
            this.clbEaves.Name = "clbEaves";
            this.clbEaves.Size = new System.Drawing.Size(384, 220);
            // 
            // CreateRoofAutomaticDlg
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.lblEaves);
            this.Controls.Add(this.clbEaves);
            this.Name = "CreateRoofAutomaticDlg";
            this.Text = "Dachtyp";
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;
            this.ResumeLayout(false);
        }

        private void AddEaves(EqRayW eaves, bool isVerge)
        {
            this.mEaves.Add(eaves);
            double length = Math.Sqrt(eaves.DirX * eaves.DirX + eaves.DirY * eaves.DirY);
            this.clbEaves.Items.Add((this.mEaves.Count).ToString() + ":  " + length.ToString("0.00"), isVerge);
        }

        /// <summary>
        /// Builds the roof style from the list and creates or replaces the roof; the dialog stays
        /// open when that fails.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                RoofStyleW style = new RoofStyleW();
                // a new roof gets walls under its eaves, as the building wizard's free roof
                double thickness = this.defaultValues.mWallPropertiesDlg.mdWidth;
                double height = this.defaultValues.mWallPropertiesDlg.mdHeight;
                if (this.mOldStyle == null)
                    style.SetWallInfo(height, thickness, true, true, this.mIsOnWall);
                for (int i = 0; i < this.mEaves.Count; i++)
                {
                    // as BuildingWizardDlg.AddVergeRoof / AddHipRoof
                    if (this.clbEaves.GetItemChecked(i))
                        style.NewPartialRoofVerge(this.mEaves[i], 50, 10, -1);
                    else
                        style.NewPartialRoofHip(this.mEaves[i]).GetRoofSectionLeft().NewCrease();
                    if (this.mOldStyle == null)
                        style.NewWall(thickness, height, true, this.mEaves[i]);
                }

                if (this.mOldStyle == null)
                {
                    style.ReadAdjustmentAndTransferToRoof(Globals.mStandardPath + "RoofAss\\RoofAss.ini");
                    // computed and inserted into the build section as a plug-in's roof
                    Beaver.Intern.Plugin.BuildSection section = new Beaver.Intern.Plugin.BuildSection(this.mMdiParent, this.mStrucNo);
                    return section.CreateRoofStyle(new Beaver.Intern.Plugin.Roof.Style(style, this.mMdiParent));
                }

                // the walls stay those of the old roof (BuildingWizardDlg.TransferWalls)
                style.DeleteWalls();
                for (int i = 0; i < this.mOldStyle.CntWalls(); i++)
                {
                    RoofWallW wall = this.mOldStyle.GetWallPtr(i, true);
                    style.NewWall(wall.Thickness, wall.Height, wall.WallInfPur, wall.GetStr());
                }
                bool bCnc02 = this.ProjectTree().NODE_GetMachineNumber(this.mRoofStyleID) == (int)Beaver.Commands.eMachineNumbers.Cnc02;
                TreeRoof treeRoof = new TreeRoof(this.mMdiParent, this.Text);
                return treeRoof.ComputeAndReplace(style, this.mRoofStyleID, bCnc02);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        protected override void FormIsClosing()
        {
            // key presses while the dialog was open never reach the view
            if (this.mChildView != null)
                this.mChildView.IsKeyPressed = false;
        }
    }
}
