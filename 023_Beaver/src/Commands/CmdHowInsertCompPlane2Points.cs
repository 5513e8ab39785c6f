/*
 * Drives an interactive, step-by-step placement of a component between two picked points on a
 * reference plane: step 1 picks a roof plane, step 2 a start point and step 3 an end point, and
 * step 5 opens an insert dialog, with step 4 falling straight through to it. The shared mStep
 * counter decides what each mouse move previews, what a left click advances to and what a right
 * click steps back to, and the SetStep methods set mStep as they run. OnSendReferencePlane stores
 * the picked plane during step 1, and SetStepTwo does nothing without it. Component type
 * (lap-joint kerf, round arch, steel or other) changes the step texts, the box clearing, the
 * allowed Ctrl keys and which dialog ends the command.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using Beaver.Forms;
using Beaver.Forms.Defaults;
using Beaver.Properties;
using MCppLink;

namespace Beaver.Commands
{
   
    public class CmdHowInsertCompPlane2Points : CmdHowInsertComponentBase
    {
        /// <summary>
        /// Builds the command under a parent command and runs OneTimeInit, which for a lap-joint
        /// kerf casts that parent to Edit.CmdCreateLapJoint to read its defaults, so the parent
        /// must be of that type in that case.
        /// </summary>
        public CmdHowInsertCompPlane2Points( CmdMdiBase parentCmd, eComponentTyp typ )
            : base( parentCmd, typ )
        {
            OneTimeInit();
        }

        /// <summary>
        /// Does not call OneTimeInit, so step texts, lap-joint defaults and the step-one pick setup
        /// are not set by this constructor.
        /// </summary>
        public CmdHowInsertCompPlane2Points( bool isCalledFromNemetschek, eComponentTyp typ )
            : base( isCalledFromNemetschek, typ )
        {
        }

        private void OneTimeInit()
        {
            mTextFunction = mMdiParent.GetCommandTextFunction();

            // A lap-joint kerf takes its box width and height from the parent lap-joint command's
            // defaults; the other types don't set them here.
            if ( mCompoTyp == eComponentTyp.lapJointKerf )
            {
                Forms.Defaults.LapJointKerfDlg pDlg =
                    ( ( Edit.CmdCreateLapJoint )mParentCmd ).mDefaults;
                mDefaultWidth   = pDlg.mdBoxWidth;
                mDefaultHeight  = pDlg.mdBoxHeight;
                // Only the step-3 hint differs by component type; the other step texts are shared
                // by all types.
                mTextStep3 = "3. " 
                           + mMdiParent.StrMan.com.End_Pt_Set 
                           + mMdiParent.StrMan.keeCom.TST_WZ_Bz;
            }  
            else if ( mCompoTyp == eComponentTyp.roundArch )
            {
                mTextStep3 = "3. " 
                           + mMdiParent.StrMan.com.End_Pt_Set 
                           + mMdiParent.StrMan.keeCom.TST_Z;
            } 
            else
            {
                mTextStep3 = "3. " 
                           + mMdiParent.StrMan.com.End_Pt_Set 
                           + mMdiParent.StrMan.keeCom.TST_QWEUZ_Bz;
            }       

            // Build editortext commands           
            mTextStep1  = "1. " + mMdiParent.StrMan.sel.BundS_Sel;
            mTextStep2  = "2. " + mMdiParent.StrMan.com.Start_Pt_Set;
            mTextStep4  = "4. " + mMdiParent.StrMan.keeCom.CLICK_Best;
            mTextStep5  = "5. " + mMdiParent.StrMan.genRL.Dialog;             
            // Starts in step 1, so click handling and the mouse preview begin with plane picking.
            SetStepOne();
        }


        /// <summary>
        /// Jumps to point selection; SetStepTwo returns without change while no reference plane is
        /// stored.
        /// </summary>
        protected override void SetTheStep()
        {
            SetStepTwo();
        }

        /// <summary>
        /// Sets picking to roof planes and resets the previews; for a lap-joint kerf the boxes are
        /// kept and only running objects are cleared.
        /// </summary>
        private void SetStepOne()
        {
            //First step: Select Reference Plane
            //-----------------------------------
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.roofPlanes;

            if( mCompoTyp != eComponentTyp.lapJointKerf )
            {
                mMdiParent.view.ClearBoxes();
            }
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Reached from OnSendReferencePlane, a left click in step 1, a right click back from step
        /// 3, or SetTheStep.
        /// </summary>
        private void SetStepTwo()  
        {
            //Second step: Select Start point
            //-------------------------------
            if (mRefPlane == null) return;

            // Placement positions are reset to 2 on every entry, so Ctrl-key changes made in step
            // 3 are lost when a right click returns here.
            if (mCompoTyp == eComponentTyp.roundArch)
            {
                mPlacePosEnd = mPlacePosStart = 2;
            }
            else if ( mCompoTyp == eComponentTyp.lapJointKerf )
            {
                mPlacePosHeight = mPlacePosEnd = mPlacePosStart = 2;
            }
            else if (mCompoTyp == eComponentTyp.steel) 
            {
                InitSteel();
            }

            // For a lap-joint kerf, coming from step 1 clears only the selected-combination boxes,
            // and coming back from step 3 (mStep already decremented to 2) clears only the running
            // beam; other types clear all boxes.
            if ( mCompoTyp == eComponentTyp.lapJointKerf )
            {
                if ( mStep == 1 )
                {
                    mMdiParent.view.ClearBoxes( eBoxTypes.SelectedCombOnly );
                }
                else
                {
                    mMdiParent.view.ClearBoxes( eBoxTypes.RunningBeam );
                }
            }
            else
            {
                mMdiParent.view.ClearBoxes();
            }          
            mMdiParent.view.RefreshBoxes();
            mStep = 2;
            // Switches picking to points so the next clicks set the start and end.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.points;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Moves the reference plane's P to a new vector from mPoint1, anchoring the plane at the
        /// start point before the end point is picked; mStep is set to 3 before that assignment.
        /// </summary>
        private void SetStepThree()
        {
            //Third step: Select End point
            //----------------------------
            try
            {
                if ( mMdiParent == null ) return;

                mStep = 3;
                ShowCurrendStatus();
                mRefPlane.P = new VecXYZ( mPoint1 );
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Step 4 has no action of its own and goes directly to step 5.
        /// </summary>
        private void SetStepFour()
        {
            SetStepFive();
        }

        private void SetStepFive()
        {
            //Fifth step: Here we launch the insert constructor dialog.
            //---------------------------------------------------------
            if ( mMdiParent == null ) return;

            mStep = 5;
            ShowCurrendStatus();

            // Types other than lap-joint kerf hand a new EqPlane built from mRefPlane to the
            // general insert dialog.
            if ( mCompoTyp != eComponentTyp.lapJointKerf )
            {
                ShowInsertDialog( new EqPlane( mRefPlane ) );
            }
            else
            {
                // The lap-joint dialog gets both picked points plus the start and height placement
                // positions; the model is redrawn only when the dialog was not canceled, but
                // previews are cleared either way.
                using ( LapJointFreeDlg lapJointFreeDlg  
                    = new LapJointFreeDlg( mMdiParent, 
                                           mChildView, 
                                           mRefPlane, 
                                           mPoint1, 
                                           mPoint2, 
                                           mPlacePosStart, 
                                           mPlacePosHeight ) )
                {
                    lapJointFreeDlg.ShowDialog();
                    if ( !lapJointFreeDlg.canceled )
                    {
                        mMdiParent.view.RefreshSolidModel();
                    }
                    mMdiParent.view.ClearRunningObjs();

                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();

                    // Expects the lap-joint command at index 0 of mCommands; the entry at index 1
                    // is removed and that command restarts at its step one.
                    mMdiParent.mCommands.RemoveAt 
                        ( 1 );
                    ( ( Edit.CmdCreateLapJoint )mMdiParent.mCommands[ 0 ] ).SetStepOne();
                }
            }
        }

        //--------------------------------------- OVERRIDE METHODS -----------------------------------------------

        public override void OnSendReferencePlane( EqPlane refPlane )
        {
            // A plane is accepted only while mStep is 1; a clone is stored and the command moves
            // straight on to point selection.
            if ( refPlane != null )
            {
                if ( mStep == 1 )
                {
                    mRefPlane = EqPlane.Clone(refPlane);
                    SetStepTwo();
                }
            }
        }

        public override void OnContainerClick( object sender, EventArgs e )
        {
            // SendInfo runs before every guard, so it is called even while a dialog is open; it
            // gets false for a right click.
            SendInfo(!mMouseButtonRigth);

            if ( mDlgOpen ) return;

            mChildView = ( ChildViewBase )sender;
            if ( mChildView == null ) return;
            if ( mDlgOpen ) return;
            // A right click that is not a drag goes one step back by decrementing mStep and
            // re-entering that step. Example: in step 3, mStep becomes 2 and SetStepTwo runs; in
            // step 1 it becomes 0, previews are cleared and the command is handed back through
            // SetOneCommandBack.
            if ( !mChildView.IsBeingDragged && mMouseButtonRigth )
            {
                switch ( --mStep )
                {
                    case 0:
                        Mdi.view.ClearBoxes();
                        Mdi.view.ClearRunningObjs();
                        Mdi.view.RefreshRunnings();
                        Mdi.view.RefreshBoxes();
            
                        Mdi.SetOneCommandBack( mChildView );
                        break;
                    case 1:
                        SetStepOne();
                        break;
                    case 2:
                        SetStepTwo();
                        break;
                    case 3:
                        SetStepThree();
                        break;
                    case 4:
                        SetStepFour();
                        break;
                    case 5:
                        SetStepFive();
                        break;
                }

                return;
            }

            if ( mChildView.IsBeingDragged ) return;

            // A left click advances one step; step 3 goes through SetStepFour to the dialog, and
            // nothing happens in step 5.
            switch ( mStep )
            {
                case 1:
                    SetStepTwo();
                    break;
                case 2:
                    SetStepThree();
                    break;
                case 3:
                    SetStepFour();
                    break;
                case 4:
                    SetStepFive();
                    break;
            }
        }

        public override void OnContainerMouseMove( object sender, 
                                                   MouseEventArgs e )
        {
            if ( mDlgOpen )
            {
                return;
            }
            base.OnContainerMouseMove( sender, e );
            try
            {
                VecXYZ        direction  = null;
                MDIParent     mdi       = Mdi;

                mChildView = (ChildViewBase)sender;
                if ( mChildView == null )
                {
                    return;
                }
                // No preview while dragging or while the right button is flagged.
                if ( mChildView.IsBeingDragged || mMouseButtonRigth )
                {
                    return;
                }
         
                switch ( mStep )
                {
                    case 1:
                        // The reference plane is dropped on every move in step 1, so a left click
                        // only advances after OnSendReferencePlane has stored a new one; a running
                        // plane is drawn only for a tree ID of 0 or more.
                        mRefPlane = null;
                        mdi.view.ClearBoxes( eBoxTypes.SelectedCombOnly);
                        mdi.view.ClearRunningObjs();
                        if (mCurrentTreeID >= 0)
                        {
                            Place_RunningPlane();
                        }
                        mdi.view.RefreshBoxes();
                        break;
                    case 2:
                        mdi.view.ClearRunningObjs();
                        // direction is filled by Calc_RunningStartPoint through ref and then used
                        // to place the start marker; the first argument is false only for a
                        // lap-joint kerf.
                        Calc_RunningStartPoint(mCompoTyp != eComponentTyp.lapJointKerf, 
                                               ref direction );
                        Place_RunningStartPoint(direction);
                        Mdi.view.RefreshRunnings(); 
                        break;
                    case 3:
                        Mdi.view.ClearBoxes( eBoxTypes.RunningBeam );
                        mdi.view.ClearRunningObjs();
                        Calc_RunningEndPoint(true, ref direction );
                        // Box width and height are divided by 100 before drawing, e.g. a default
                        // width of 1200 becomes 12.
                        Place_RunningBeam (direction, 
                                           mDefaultWidth/100, 
                                           mDefaultHeight/100,
                                           mDefaultRot,
                                           mRefPlane); 
                        mdi.view.RefreshBoxes();
                        break;
                }
            }
            catch ( Exception ex )
            {
                // Preview errors are logged here instead of leaving the mouse handler.
                Globals.AddError( ex );
            }
        }

        public override void Place_RunningBeam( D3DSolidModel model )
        {
            // Once InsertComponentDlg.mFirstCall is false, the preview uses the dialog's static
            // width, height and rotation instead of this command's defaults; both sets are divided
            // by 100.
            if ( !Beaver.Forms.InsertComponentDlg.mFirstCall )
            {
                Place_RunningBeam( mPoint1,
                                  mPoint2,                                 
                                  ( Beaver.Forms.InsertComponentDlg.mDefaultWidth / 100 ),
                                  ( Beaver.Forms.InsertComponentDlg.mDefaultHeight / 100 ),
                                  Beaver.Forms.InsertComponentDlg.mDefaultRot,
                                  mRefPlane,
                                  model);
                return;
            }
            Place_RunningBeam( mPoint1,
                              mPoint2,                              
                              ( mDefaultWidth / 100 ),
                              ( mDefaultHeight / 100 ),
                              mDefaultRot,
                              mRefPlane,
                              model);
        }

        public override void OnContainerKeyUp( object sender,
                                               KeyEventArgs e )
        {
            //Cancel, if Esc-Taste was hit
            if ( e.KeyCode == Keys.Escape )
            {
                SendInfo(false); //Esc vorn auf false, wichtig, sonst 2 Schritte zurueck
                return;
            }

            try
            {
                // Ctrl shortcuts act only in step 3, while the running beam is previewed.
                if ( e.Control && mStep == 3 )
                {
                            if ( mCompoTyp == eComponentTyp.roundArch)
                            {                                
                                // Round arches accept only Ctrl+Z.
                                if ( e.KeyCode != Keys.Z ) return;
                            }

                            // W, and Q except for a lap-joint kerf, cycle the start position
                            // through 0, 1, 2 and back to 0; W also copies it to the end. Example:
                            // start 2 with Ctrl+W gives 3, which wraps to 0, so start and end are
                            // both 0.
                            if ( ( e.KeyCode == Keys.W || (e.KeyCode == Keys.Q && mCompoTyp != eComponentTyp.lapJointKerf)))
                            {    
                                mPlacePosStart += 1;
                                if ( mPlacePosStart > 2 ) mPlacePosStart = 0;                                
                                if ( e.KeyCode == Keys.W ) mPlacePosEnd = mPlacePosStart;
                            }       
              
                            else if ( e.KeyCode == Keys.E  && mCompoTyp != eComponentTyp.lapJointKerf)
                            {    
                                // E cycles only the end position, with the same wrap from 2 back
                                // to 0.
                                mPlacePosEnd += 1;
                                if ( mPlacePosEnd > 2 ) mPlacePosEnd = 0;                             
                            }                                         

                            else if ( e.KeyCode == Keys.U && mCompoTyp != eComponentTyp.lapJointKerf )
                            {
                                Canting( 90 );
                            }

                            else if ( e.KeyCode == Keys.Z )
                            {
                                MoveZ();
                            }                           

                            else if ( e.KeyCode == Keys.S && mCompoTyp != eComponentTyp.lapJointKerf)
                            {
                                ChangeBeamOrientation();
                            }
                            else
                            {
                                // Any other key leaves the preview unchanged.
                                return;
                            }

                            // After a change the running beam is recomputed and redrawn with this
                            // command's own defaults, not the dialog's.
                            Mdi.view.ClearBoxes( eBoxTypes.RunningBeam );
                            Mdi.view.ClearRunningObjs();
                            VecXYZ direction = null;
                            Calc_RunningEndPoint(true, ref direction );
                            Place_RunningBeam(    direction
                                                , ( mDefaultWidth  / 100 )
                                                , ( mDefaultHeight / 100 )
                                                , mDefaultRot
                                                , mRefPlane);
                            Mdi.view.RefreshBoxes();
                 
                }
            }
            catch ( Exception ex )
            {
                Globals.AddError( ex );
            }
        }

        /// <summary>
        /// Passes the stored reference plane, which is null if none is held, together with the tree
        /// to the NEM insert dialog.
        /// </summary>
        public override Form ShowDialogNEM( NCTreeStructW tree )
        {
            return ShowInsertDialogNEM( mRefPlane ,tree);
        }
        
    };
}
