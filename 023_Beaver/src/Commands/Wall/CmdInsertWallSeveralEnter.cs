/*
 * Places a chain of walls by clicks. Step 1 picks a start point and step 2 tracks the end point
 * with a running wall preview. A click in step 2 runs step 3, which inserts the wall and, on
 * success, makes its end point the next start and returns to step 2. In step 2 a context menu sets
 * the direction constraint in mEqRayWall (horizontal, vertical, by angle or free) and whether a
 * length dialog appears before inserting. F4 toggles that dialog through a static flag. Non-drag
 * right clicks with no menu attached step back, and leaving or clearing the command detaches the
 * menu.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

using Beaver.Buttons;
using Beaver.Forms;
using Beaver.Forms.Wall;
using Beaver.Undo;

namespace Beaver.Commands.Wall
{
	public class CmdInsertWallSeveralEnter : CmdHowInsertWallBase
	{
		#region Member Declarations
		/// <summary>
		/// Arc construction points, assigned in Preview_Arc: mP1 and mP2 come from mEqRayWall, and
		/// mP3 is the rotated end point.
		/// </summary>
		protected VecXYZ mP1  		= null;
		protected VecXYZ mP2  		= null;
		protected VecXYZ mP3 		= null;

		/// <summary>
		/// Start of the current wall; copied from mPoint1 on mouse moves in step 1 and moved to the
		/// last end point after each inserted wall. Angle rays are anchored here.
		/// </summary>
		protected VecXYZ mStartPoint  	= null;

		#region Kontextmenu
		private System.Windows.Forms.ContextMenu contextMenuWall;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemLenght;
		private System.Windows.Forms.MenuItem menuItemFree;
		private System.Windows.Forms.MenuItem menuItemAngle;
		private System.Windows.Forms.MenuItem menuItemVertikal;
		private System.Windows.Forms.MenuItem menuItemHorizontal;


		/// <summary>
		/// Direction constraint for the end point, or null in free mode; mouse moves pass a shifted
		/// copy to Calc_RunningEndPoint.
		/// </summary>
		protected EqRay mEqRayWall 			= null;
		

		#endregion
		
		/// <summary>
		/// XY distance from mPoint1 to mPoint2 times 100, handed to the length dialog; reset to 0
		/// after each wall and by Back.
		/// </summary>
		protected double mdKontextLenght 	= 0;
        /// <summary>
        /// Static, so an F4 toggle carries over to every instance of this command for the life of
        /// the process.
        /// </summary>
        private static bool mbShowDlg = true;

        /// <summary>
        /// Wall angle in radians, taken from the points or converted from the degrees a dialog
        /// returns.
        /// </summary>
        public double mAngle = 0;
		#endregion

		#region Contructor
		public CmdInsertWallSeveralEnter(CmdMdiBase parentCmd) : base(parentCmd)
		{
			if(mMdiParent == null)
				return;
			mTextFunction = mMdiParent.StrMan.FindStringByKey("Wnde-Einf");
			mTextStep1 = "1. "+mMdiParent.StrMan.com.Start_Pt_Set;
			mTextStep2 = "2. "+mMdiParent.StrMan.com.End_Pt_Set+mMdiParent.StrMan.keeCom.TST_QWE_Bz+" ( "+mMdiParent.StrMan.FindStringByKey("Key-F4")+" )";
			mTextStep3 = "3. "+mMdiParent.StrMan.keeCom.CLICK_Best;

			this.mbPaintArrowObj = false;
			this.InitContextMenu();
			SetStep1();
		}

		/// <summary>
		/// Builds the seven-item menu; every item except the separator at index 5 gets a click
		/// handler.
		/// </summary>
		private void InitContextMenu()
		{
			contextMenuWall = new System.Windows.Forms.ContextMenu();
			menuItemHorizontal = new MenuItem();
			menuItemVertikal = new MenuItem();
			menuItemAngle = new MenuItem();
			menuItemFree = new MenuItem();
			menuItemLenght = new MenuItem();
			menuItem6 = new MenuItem();
			menuItemBack = new MenuItem();
			contextMenuWall.MenuItems.AddRange(new MenuItem[]{menuItemHorizontal,menuItemVertikal,menuItemAngle,menuItemFree,menuItemLenght,menuItem6,menuItemBack});

			this.menuItemHorizontal.Index = 0;
			this.menuItemHorizontal.Text = mMdiParent.StrMan.FindStringByKey("Horizontal");
			this.menuItemHorizontal.Click += new System.EventHandler(this.Click_menuItemHorizontal);

			this.menuItemVertikal.Index = 1;
			this.menuItemVertikal.Text = mMdiParent.StrMan.FindStringByKey("Vertikal");
			this.menuItemVertikal.Click += new System.EventHandler(this.Click_menuItemVertikal);
			
			this.menuItemAngle.Index = 2;
			this.menuItemAngle.Text = mMdiParent.StrMan.FindStringByKey("Angles");
			this.menuItemAngle.Click += new System.EventHandler(this.Click_menuItemAngle);
			
			this.menuItemFree.Index = 3;
			this.menuItemFree.Text = mMdiParent.StrMan.FindStringByKey("Frei");
			this.menuItemFree.Click += new System.EventHandler(this.Click_menuItemFree);
			
			this.menuItemLenght.Index = 4;
			this.menuItemLenght.Text = mMdiParent.StrMan.genRL.Laenge;
			this.menuItemLenght.Click += new System.EventHandler(this.Click_menuItemLenght);
			
			this.menuItem6.Index = 5;
			this.menuItem6.Text = "-";
			
			this.menuItemBack.Index = 6;
			this.menuItemBack.Text = mMdiParent.StrMan.FindStringByKey("Zurueck");
			this.menuItemBack.Click += new System.EventHandler(this.Click_menuItemBack);
		}
		#endregion

		#region Do Work
		
		/// <summary>
		/// Resets to picking a start point; the menu is detached and set back to free direction
		/// with the Length item checked.
		/// </summary>
		private void SetStep1()
		{
			mDefaultRot = 0;
			mPoint1 = null;
			if(mMdiParent == null)
				return;

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();

            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_POINT;

            mMdiParent.ContextMenu = null;
            this.SetMenuItemsUnchecked();
            menuItemFree.Checked = true;
            menuItemLenght.Checked = true;

            ShowCurrendStatus();
		}

		/// <summary>
		/// Needs mPoint1. Attaches the menu and moves the null plane's point P to mPoint1, which
		/// also serves as the plane for the running wall and for insertion.
		/// </summary>
		private void SetStep2()
		{
			if(mMdiParent == null)
				return;
			if(mPoint1 == null)
				return;

            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_POINT;

            mMdiParent.ContextMenu = contextMenuWall;
            ShowCurrendStatus();

            mNullPlane.P = mPoint1;
		}

		/// <summary>
		/// Inserts the wall just drawn. With Length checked, the angle is first taken from the
		/// points and mEqRayWall set to a +X ray at mStartPoint. If mbShowDlg is also set, the
		/// SetWallLenght dialog either replaces the angle (degrees in, radians stored) or, when
		/// cancelled, switches to free mode and returns to step 2 without inserting.
		/// </summary>
		private void SetStep3()
		{
			if(mMdiParent == null)
				return;

            mStep = 3;            
            ShowCurrendStatus();
            

            //inf mAngle must according to Radians
            if (menuItemLenght.Checked)
            {
                mAngle = ComputeRADAngel87();  
                
                mEqRayWall = new EqRay(true, new VecXYZ(mStartPoint), new VecXYZ(mStartPoint) + new VecXYZ(2, 0, 0));
                if (mbShowDlg)
                    using (SetWallLenght testDialog = new SetWallLenght(this, mdKontextLenght))
                    {
                        testDialog.ShowDialog();
                        if (!testDialog.isOK)
                        {
                            this.Do_menuItemFree();
                            this.SetStep2();
                            return;
                        }
                        else
                        {
                            mAngle = doubleObj.toRAD87(testDialog.mdAngle);
                        }
                    }
            }
            
            // On success the chain goes on: the end point becomes both mStartPoint and mPoint1,
            // and the next wall starts in free mode. On failure the command steps back out.
            if (this.InsertWall(mNullPlane))
            {
                
                if (mPoint2 != null)
                {
                    mStartPoint = mPoint1 = mPoint2;
                    mNullPlane.P = mPoint2;

                    Do_menuItemFree();
                    mPoint2 = null;
                }
                mEqRayWall = null;
                mdKontextLenght = 0;
                this.SetStep2();
            }
            else
            {
                Mdi.SetOneCommandBack(mChildView);
            }
		}
		#endregion

		#region Events

        /// <summary>
        /// F4 is consumed here; other keys go to the base handler.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4)
            {
                mbShowDlg = !mbShowDlg;
                return;
            }
            base.OnContainerKeyUp(sender,e);
        }

		/// <summary>
		/// Outside a drag, attaches the menu from step 2 on. With no right-button state, it updates
		/// the running preview: step 1 tracks the start point, and step 2 tracks the end point,
		/// constrained when mEqRayWall is set, and stores the length for the dialog.
		/// </summary>
		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);
			
			try
			{
				VecXYZ mPointNull = null;

				mChildView = (ChildViewBase)sender;
				if(mChildView == null)
					return;

				if(mChildView.IsBeingDragged)
				{
					mMdiParent.ContextMenu = null;
					return;
				}

				if(mStep > 1)
				{
					mMdiParent.ContextMenu = contextMenuWall;
				}

				if(!mMouseButtonRigth)
				{
					switch(mStep)
					{
						case 1:
							mPoint2 = null;
                            
							Mdi.view.ClearBoxes();
							Mdi.view.ClearRunningObjs();
							Calc_RunningStartPoint(true, ref mPointNull);
                            if (mPoint1 != null)
                            {
                                mStartPoint = new VecXYZ(mPoint1);
                            }
                            if (mPointNull != null)
                            {
                                Place_RunningStartPoint(mPointNull);
                            }
							Mdi.view.RefreshBoxes();
							break;

						case 2:
							Mdi.view.ClearBoxes();
							Mdi.view.ClearRunningObjs();
							if(mEqRayWall != null)
                            {						
								// mRefEdge is rebuilt from mEqRayWall on every move, so the shift
								// SetDistance applies never builds up across moves.
								mRefEdge = EqRay.Clone(this.mEqRayWall);
                                SetDistance();
								Calc_RunningEndPoint(true, ref mPointNull, true, mRefEdge);
								//inf Length of the Wall for KontextMenü
								mdKontextLenght = VecXYZ.GetDistanceXY(mPoint2, mPoint1) * 100;
							}
							else
							{
								Calc_RunningEndPoint(true, ref mPointNull, false, null);
								// Same length as in the constrained branch; e.g. points 3 apart in
								// XY give 300.
								mdKontextLenght = VecXYZ.GetDistanceXY(mPoint2, mPoint1) * 100;
							}

							Place_RunningWall(mPointNull, mDefaultRot, this.mNullPlane);
							Mdi.view.RefreshBoxes();
							break;

						default:
							break;
					}
				}				
			}
			catch(Exception exp)
			{
				Globals.AddError(exp);
			}
		}

		/// <summary>
		/// A right click while the menu is attached only detaches it. A non-drag right click with
		/// no menu attached steps back: mStep is decremented and that step rerun, and 0 leaves the
		/// command. Other non-drag clicks advance from step 1 to 2 or from 2 to 3.
		/// </summary>
		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			mChildView = (ChildViewBase)sender;
			if(mChildView == null)
				return;

			if(mMouseButtonRigth)
			{
				if(mMdiParent.ContextMenu != null)
				{
					mMdiParent.ContextMenu = null;
					return;
				}
			}

			if(!mChildView.IsBeingDragged && mMouseButtonRigth && mMdiParent.ContextMenu == null)
			{
				mMouseButtonRigth = false;				
				switch(--mStep)
				{
                    case 0:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
                        Mdi.SetOneCommandBack(mChildView);
                        break;
                    case 1: SetStep1(); break;
                    case 2: SetStep2(); break;
                    case 3: SetStep3(); break;
					default: break;
				}
				return;
			}
			
			if(mChildView.IsBeingDragged)
				return;
   
            switch (mStep)
            {
                case 1: SetStep2(); break;
                case 2: SetStep3(); break;
                default: break;
            }
			return;
		}
		#endregion

        /// <summary>
        /// Moves mRefEdge in parallel by adding one offset to both ends: mPoint1 minus
        /// EqRay.SounderPoint of mPoint1 on the edge. E.g. with mPoint1 at (4,2,0), a returned
        /// point of (4,0,0) gives an offset of (0,2,0).
        /// </summary>
        public void SetDistance()
        {
            if(this.mPoint1!= null && this.mRefEdge != null)
            {
                VecXYZ mTemPoint = EqRay.SounderPoint(mRefEdge, this.mPoint1);
                VecXYZ mDiff = mPoint1 - mTemPoint;
                mRefEdge = new EqRay(true, mRefEdge.Org + mDiff, mRefEdge.NewP2 + mDiff);
            }
        }

		#region Arc Contourenplan
		/// <summary>
		/// Previews an end point placed by angle (degrees). It keeps the cursor's distance c from
		/// mP1 and puts mP3 at angle alpha and distance c in the local frame of ComputeMatrix, then
		/// maps it to world coordinates. E.g. c 5 and 90 degrees give local (0,5,0) up to rounding.
		/// mPoint2 then becomes mP3 for the running wall. Needs mEqRayWall set; otherwise the
		/// exception is logged.
		/// </summary>
		public override void Preview_Arc(double dAngleGRAD)
		{
			try
			{
				Mdi.view.ClearBoxes();
				Mdi.view.ClearRunningObjs();

				if(mChildView == null)
					return;

				mP1 = mEqRayWall.NewP1;
				mP2 = mEqRayWall.NewP2;

				VecXYZ mPoint = null;
                VecXYZ mPointNull = null;
                if (!Get_RunningCursorPointsOnPlane(ref mPoint, ref mPointNull))
                {
                    return;
                }
				this.mP3 = new VecXYZ(mPoint2);

				this.AddRunningArrowObj(mP1, mP2);

				double dRadAngle = dAngleGRAD*Math.PI/180;	// alpha

				double dLenght = mP3.GetDistanceTo(mP1);	// c

				VecXYZ P3_new = new VecXYZ(dLenght*Math.Cos(dRadAngle), dLenght*Math.Sin(dRadAngle), 0);
                P3_new = this.ComputeMatrix().MultPoint(P3_new);
                mP3 = P3_new;
				this.AddRunningArrowObj(mP1, mP3);
				
				CreateArc(dRadAngle, Mdi.D3DModelCache.runningCollection);

                mPoint2 = new VecXYZ(mP3);
                    
				Place_RunningWall(mPointNull, mDefaultRot, this.mNullPlane);

				Mdi.view.RefreshBoxes();				
			}
			catch(Exception exp)
			{
				Globals.AddError(exp);
			}
		}

        /// <summary>
        /// Inverse of ComputeMatrixInvert, mapping local arc coordinates to world; null when either
        /// step throws.
        /// </summary>
        private Matrix43 ComputeMatrix()
        {
            try
            {
                return Matrix43.Invert(this.ComputeMatrixInvert());
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return null;
            }
        }

        /// <summary>
        /// Built from the null plane and mP1 and mP2, so those must be set first.
        /// </summary>
        private Matrix43 ComputeMatrixInvert()
        {
            try
            {
                return Auxiliary.CmdHowAuxLineAngle.ComputeMatrixInvers(mNullPlane, mP1, mP2);
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return null;
            }
        }

		/// <summary>
		/// The arc radius is half the mP1 to mP2 distance; e.g. points 4 apart give radius 2.
		/// </summary>
		private void CreateArc(double dAngle, MObjCollection collection)
		{
            double dRadius = mP1.GetDistanceTo(mP2) / 2;
            this.CreateArcObjs(ComputeMatrix(), dRadius, dAngle, Color.Red, collection);
		}
		#endregion
		#region Events with SencClearOrLeave
		/// <summary>
		/// Detaches the menu so it does not stay on the parent window after this command ends.
		/// </summary>
		public override void OnSendLeaveCommand(CmdMdiBase newCommand)
		{
			mMdiParent.ContextMenu = null;
			base.OnSendLeaveCommand(newCommand);
		}

		public override void OnSendClearCommands()
		{
			mMdiParent.ContextMenu = null;
			base.OnSendClearCommands(); 
		}
		#endregion
		
		#region Kontextmenu
		/// <summary>
		/// Clears only the four direction items; the Length item keeps its own state.
		/// </summary>
		private void SetMenuItemsUnchecked()
		{
			menuItemHorizontal.Checked = false;
			menuItemVertikal.Checked = false;
			menuItemAngle.Checked = false;
			menuItemFree.Checked = false;
		}

		private void Click_menuItemHorizontal(object sender, System.EventArgs e)
		{
			SetMenuItemsUnchecked();
			menuItemHorizontal.Checked = true;

			// Direction-only ray along +X through the origin; mouse moves shift a copy of it by
			// SetDistance's offset.
			mEqRayWall = new EqRay(true, 0, 0, 0, 1, 0, 0);
			SetStep2();
		}

		private void Click_menuItemVertikal(object sender, System.EventArgs e)
		{
			SetMenuItemsUnchecked();
			menuItemVertikal.Checked = true;
			
			mEqRayWall = new EqRay(true, 0, 0, 0, 0, 1, 0);
			SetStep2();
		}

        /// <summary>
        /// Starts from a +X ray at mStartPoint and shows the current angle in degrees. On OK it
        /// stores the entered angle in radians, checks the Horizontal item and uses the ray from
        /// mP1 to mP3, the points Preview_Arc last stored. Returns to step 2 either way.
        /// </summary>
        private void Click_menuItemAngle(object sender, System.EventArgs e)
        {
            mEqRayWall = new EqRay(true, mStartPoint, mStartPoint + new VecXYZ(2, 0, 0));
            this.mAngle = ComputeRADAngel87();	
            
			using(AuxLineAngleDlg mAngleDlg = new AuxLineAngleDlg(this, doubleObj.toGRAD87(this.mAngle)))
			{
				mAngleDlg.ShowDialog();
				if(mAngleDlg.isOK)
				{
					SetMenuItemsUnchecked();
                    menuItemHorizontal.Checked = true;
                    
                    this.mAngle = doubleObj.toRAD87(mAngleDlg.mAngle);
					mEqRayWall = new EqRay(this.mP1, this.mP3);
				}
			}
			SetStep2();
        }

		private void Do_menuItemFree()
		{
			SetMenuItemsUnchecked();
			menuItemFree.Checked = true;

			mEqRayWall = null;
		}
		private void Click_menuItemFree(object sender, System.EventArgs e)
		{
			Do_menuItemFree();
			SetStep2();
		}
		private void Click_menuItemLenght(object sender, System.EventArgs e)
		{
			// Toggles independently of the direction items; SetStep3 opens the length dialog only
			// while it is checked.
			menuItemLenght.Checked = !menuItemLenght.Checked;
			SetStep2();
		}
		/// <summary>
		/// Goes back to picking a new start point and clears the stored length.
		/// </summary>
		private void Click_menuItemBack(object sender, System.EventArgs e)
		{
			mdKontextLenght = 0;			
			mMdiParent.ContextMenu = null;
			SetStep1();
		}
		#endregion


        /// <summary>
        /// Angle of mPoint1 to mPoint2 in radians from Atan2, in the range -π to π; e.g. (0,0) to
        /// (1,1) gives π/4. Returns 0 when either point is null.
        /// </summary>
        private double ComputeRADAngel87()
        {
            try
            {
                if (mPoint1 != null && mPoint2 != null)
                {
                    double dDx = mPoint2.X - mPoint1.X;
                    return Math.Atan2(mPoint2.Y - mPoint1.Y, dDx);
                }
                else
                    return 0;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return 0;
            }
        }
	}
        
}
