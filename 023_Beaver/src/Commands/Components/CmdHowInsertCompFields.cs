/*
 * Runs an interactive multi-step command that places beams across a rectangular field. The user
 * picks a reference plane, then three points in a 3D view, and finally a modeless dialog of the
 * circa or fix kind places the beams. mStep drives both mouse handlers: left clicks move the step
 * forward, and right clicks move it back toward mStartStep or leave the command. While the pointer
 * moves, the handlers keep mPoint2 or mPoint3 up to date and redraw a preview through
 * Place_RunningBeams. CreateSurface turns the picked points into a RoofSurface rectangle in
 * plane-local centimetres. The static mParamCirca and mParamFix hold the last used settings for
 * every instance.
 */
using System;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.Common;
using BeaverDll;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver;
using Beaver.Commands;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Forms;
using Beaver.Forms.Components;
using Beaver.Forms.Defaults;

namespace Beaver.Commands.Components
{
   /// <summary>
   /// Command
   /// </summary>
   public class CmdHowInsertCompFields : CmdHowRafterBase
   {



      #region Fields (private)




      /// <summary>
      /// Calc_RunningPoint updates these on each mouse move; a left click copies mCurrOP into the
      /// pick point for the current step.
      /// </summary>
      private VecXYZ mCurrWP;
      private VecXYZ mCurrOP;

      /// <summary>
      /// Points picked in tree units, which CreateSurface multiplies by 100 to get cm. Points 1 and
      /// 2 set the start and end of the field, and point 3 sets its extent to one side along local
      /// Y.
      /// </summary>
      private VecXYZ mPoint1;
      private VecXYZ mPoint2;
      private VecXYZ mPoint3;

      /// <summary>
      /// While true, OnContainerClick ignores both left and right clicks. The finally blocks of
      /// both close handlers set it back to false.
      /// </summary>
      private bool mDlgOpen = false; // Dlg (BeamFieldsBaseDlg) is open
      private eFieldSeperateTyp mTyp = eFieldSeperateTyp.circa;

      /// <summary>
      /// These are static, so settings from one run stay in place for the next; Init only creates
      /// them when they are still null.
      /// </summary>
      public static RafterCircaFieldsParam mParamCirca;
      public static RafterFixFieldsParam mParamFix;

      /// <summary>
      /// The lowest step that right-click back-navigation may reach before the command ends. A
      /// value of 2 makes SetStep1 skip plane picking and use the storey plane.
      /// </summary>
      protected int mStartStep = 1;


      #endregion





      #region ctor


      /// <summary>
      /// Sub-command entry point: the base gets eRefplaneTyp.nothing, and Init runs only after mTyp
      /// and mStartStep are set, because it reads both.
      /// </summary>
      internal CmdHowInsertCompFields(CmdMdiBase parentCmd, eFieldSeperateTyp typ, int startStep)
         : base(parentCmd, eRefplaneTyp.nothing)
      {
         mTyp = typ;
         mStartStep = startStep;

         Init();
      }

      /// <summary>
      /// mRefPlane is set to a horizontal plane through the origin after Init. When
      /// IsCalledFromNemetschek is true, Init does not start step 1, so the caller supplies points,
      /// step and plane through the setters below.
      /// </summary>
      public CmdHowInsertCompFields(bool isCalledFromNemetschek, eFieldSeperateTyp typ)
         : base(isCalledFromNemetschek)
      {
         mTyp = typ;
         Init();

         mRefPlane = new EqPlane(new VecXYZ(0, 0, 0), new VecXYZ(0, 0, 1));
      }


      #endregion


      #region Methods (public)



      /// <summary>
      /// These setters let an outside caller provide the state that the mouse handlers would
      /// otherwise fill in.
      /// </summary>
      public void SetPoint1(VecXYZ p1)
      {
         mPoint1 = p1;
      }

      public void SetPoint2(VecXYZ p2)
      {
         mPoint2 = p2;
      }

      public void SetPoint3(VecXYZ p3)
      {
         mPoint3 = p3;
      }

      /// <summary>
      /// CreateSurface only reads mPoint3 when mStep is 4 or higher, so a caller must set the step
      /// that high for point 3 to shape the field.
      /// </summary>
      public void SetStep(int step)
      {
         this.mStep = step;
      }

      public void SetPlane(EqPlane plane)
      {
         mRefPlane = plane;
      }

      #endregion



      #region Methods(private)




      /// <summary>
      /// Creates the shared parameter objects on first use, loads the status texts for the chosen
      /// type, and starts step 1 unless the command was started with the Nemetschek flag.
      /// </summary>
      private void Init()
      {
         if (mParamCirca == null)
         {
            mParamCirca = new RafterCircaFieldsParam();
         }

         if (mParamFix == null)
         {
            mParamFix = new RafterFixFieldsParam();
         }

         if (mTyp == eFieldSeperateTyp.circa)
         {
            mTextFunction = mStrMan.FindStringByKey("Balken-Var-Ax");  // "Variable Balkenlage in Gleichen Distance"
         }
         else
         {
            mTextFunction = mStrMan.FindStringByKey("Balken-Fest-Ax");  // "Festmasse in Gleichen Distance"
         }

         mTextStep2 = mStrMan.FindStringByKey("Pt1-Bereich-Sel");  //  "Select Field"
         mTextStep3 = mStrMan.FindStringByKey("Pt2-Bereich-Sel");  //  "Select Field"
         mTextStep4 = mStrMan.FindStringByKey("Pt3-Bereich-Sel");  //  "Select Field"
         mTextStep5 = mStrMan.FindStringByKey("CLICK-Best");  //  "click here !"
         mTextStep6 = mStrMan.FindStringByKey("Dialog");  //  "Dialog"

         // Both parameter sets get this flag reset to false on every construction, even when they
         // already existed.
         mParamCirca.mPlaneIsOnTop = false;
         mParamFix.mPlaneIsOnTop = false;

         if (!IsCalledFromNemetschek)
         {
            SetStep1();
         }
      }

      /// <summary>
      /// Exposes mSurPoly, which CreateSurface87 and Place_RunningBeams replace, so callers see the
      /// most recently built field.
      /// </summary>
      public RoofSurface surPoly2D
      {
         get
         {
            return mSurPoly;
         }
      }

      /// <summary>
      /// Element 43 of the current storey's node matrix is taken as a height in cm and scaled to
      /// metres; for example 280 gives a plane at z = 2.8 with an upward normal. If an exception
      /// occurs it is logged and mRefPlane stays as it was.
      /// </summary>
      private void InitStoreyPlane87()
      {
         try
         {
            // REGPROP_HEIGHT in cm !!
            double h = this.mMdiParent.NcTree.NODE_GetMatrix(Mdi.project.CurrentStoreyID).Get43() * 0.01;


            mRefPlane = new EqPlane(new VecXYZ(0, 0, h), new VecXYZ(0, 0, 1));
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
      }


      /// <summary>
      /// With a start step of 2, the plane pick is skipped: the surface is cleared, the storey
      /// plane is used, and the command moves straight to point picking.
      /// </summary>
      protected override void SetStep1()
      {
         if (mStartStep == 2)
         {
            this.mSurPoly = null;
            this.mSurfaceID = -1;
            InitStoreyPlane87();
            SetStep2();
            return;
         }

         base.SetStep1();
      }


      /// <summary>
      /// Returns without changing the step if there is no parent window or no plane, so the command
      /// stays on its current step.
      /// </summary>
      private void SetStep2()
      {
         if (mMdiParent == null)
         {
            return;
         }

         if (mRefPlane == null)
         {
            return;
         }

         mStep = 2;

         mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.nothing;
         mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
         mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;

         this.ShowCurrendStatus();   //   "Beams: Choose 1st Pos." ;

         // Looks for the abutment template above mSurfaceID; only a positive result lets the
         // stored rafter size take over the beam dimensions.
         int parentID = this.mMdiParent.NcTree.NODE_FindParent(this.mSurfaceID, (int)eNodeTypTemplate.COMPTYPE_WOODABUTMENT_DATA, (int)eNodeTypTemplate.COMPTYPE_WOODABUTMENT_DATA);

         if (parentID > 0)  // copy the last used settings only if they exist
         {
            VecXY vecSize = RoofStyleFromTree.Template_ReadRafterSize(parentID, this.mMdiParent.NcTree, this.SightRoofSelected);
            if (vecSize != null)
            {
               // Width and height are copied into both parameter sets, so the size stays the same
               // whichever dialog type is used.
               mParamCirca.mBeamWidth = mParamFix.mBeamWidth = vecSize.X;
               mParamCirca.mBeamHeight = mParamFix.mBeamHeight = vecSize.Y;
            }
         }

      }


      /// <summary>
      /// Resets the circa separation count before the second point is picked.
      /// </summary>
      private void SetStep3()
      {
         mParamCirca.mCntSep = 0;
         mStep = 3;

         mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.nothing;

         this.ShowCurrendStatus();

         //   "Beams: Choose Last Pos." ;
      }

      private void SetStep4()
      {
         mStep = 4;

         mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.nothing;

         this.ShowCurrendStatus();

         //   "Beams: Choose Last Pos." ;
      }

      /// <summary>
      /// No separate action happens on step 5; it goes straight to opening the dialog.
      /// </summary>
      private void SetStep5()
      {
         SetStep6();
      }

      /// <summary>
      /// Builds the dialog with the extra true argument, but neither shows it nor attaches a close
      /// handler, so the caller must do both. It returns null for a type other than circa or fix.
      /// </summary>
      public BeamFieldsBaseDlg ShowDialogNEM()
      {
         switch (mTyp)
         {
            case eFieldSeperateTyp.circa:
               BeamCircaFieldsDlg dlgCirca = new BeamCircaFieldsDlg(this, mParamCirca, mSurPoly, true);
               dlgCirca.Text = mTextFunction;

               return dlgCirca;

            case eFieldSeperateTyp.fix:
               BeamFixFieldsDlg dlgFix = new BeamFixFieldsDlg(this, mParamFix, mSurPoly, true);
               dlgFix.Text = mTextFunction;

               return dlgFix;
         }

         return null;
      }

      /// <summary>
      /// Opens the dialog modelessly and on top. It turns off the Escape key and the bar and sets
      /// mDlgOpen, and the matching FormClosed handler restores all three.
      /// </summary>
      private void SetStep6()
      {
         mStep = 6;

         mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.nothing;

         this.ShowCurrendStatus();

         switch (mTyp)
         {
            case eFieldSeperateTyp.circa:
               BeamCircaFieldsDlg dlgCirca = new BeamCircaFieldsDlg(this, mParamCirca, mSurPoly);
               dlgCirca.Text = mTextFunction;
               dlgCirca.FormClosed += new FormClosedEventHandler(dlgCirca_FormClosed);
               dlgCirca.TopMost = true;
               mMdiParent.mIsChildviewEscapeKeyAllowed = false;
               mMdiParent.SetWhatBarEnable(false, true);
               mDlgOpen = true;
               dlgCirca.Show();
               break;

            case eFieldSeperateTyp.fix:
               BeamFixFieldsDlg dlgFix = new BeamFixFieldsDlg(this, mParamFix, mSurPoly);
               dlgFix.Text = mTextFunction;
               dlgFix.FormClosed += new FormClosedEventHandler(dlgFix_FormClosed);
               dlgFix.TopMost = true;
               mMdiParent.mIsChildviewEscapeKeyAllowed = false;
               mMdiParent.SetWhatBarEnable(false, true);
               mDlgOpen = true;
               dlgFix.Show();
               break;
         }
      }

      /// <summary>
      /// On cancel, the preview boxes are cleared and the parent goes back one command. On OK, the
      /// dialog's parameters are cloned into the shared set, the surface is rebuilt from them,
      /// beams are placed, and the command restarts at step 1. The finally block restores the UI
      /// state on every path.
      /// </summary>
      private void dlgFix_FormClosed(object sender, FormClosedEventArgs e)
      {

         try
         {
            if (sender == null)
            {
               return;
            }

            BeamFixFieldsDlg dlg = new BeamFixFieldsDlg(this, mParamFix, mSurPoly);
            // Only the dialog passed as sender is used from here on.
            dlg = sender as BeamFixFieldsDlg;
            if (dlg == null)
            {
               return;
            }

            if (dlg.canceled)
            {
               this.Mdi.view.ClearBoxes();
               this.Mdi.view.RefreshBoxes();
               mMdiParent.SetOneCommandBack(mChildView);
               return;
            }
            else
            {
               mParamFix = dlg.fixParams.Clone();
               mSurPoly = CreateSurface87(mParamFix);

               if (PlaceBeams(dlg.fixParams, dlg.CompoName, dlg.Material, dlg.MachineNumber))
               {
                  mMdiParent.view.RefreshSolidModel(false);
               }

               this.SetStep1();
               return;
            }

         }
         catch (Exception exc)
         {
            Globals.AddError(exc);
         }
         finally
         {
            mMdiParent.SetWhatBarEnable(true, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = true;
            mDlgOpen = false;
         }
      }


      /// <summary>
      /// Works like the fix handler, except that cancelling restarts at step 1 instead of leaving
      /// the command.
      /// </summary>
      private void dlgCirca_FormClosed(object sender, FormClosedEventArgs e)
      {
         try
         {
            if (sender == null)
            {
               return;
            }

            BeamCircaFieldsDlg dlg = new BeamCircaFieldsDlg(this, mParamCirca, mSurPoly);
            dlg = sender as BeamCircaFieldsDlg;
            if (dlg == null)
            {
               return;
            }

            if (dlg.canceled)
            {
               this.Mdi.view.ClearBoxes();
               this.Mdi.view.RefreshBoxes();
               this.SetStep1();
               return;
            }
            else
            {
               mParamCirca = dlg.circaParams.Clone();
               mSurPoly = CreateSurface87(mParamCirca);

               if (PlaceBeams(dlg.circaParams, dlg.CompoName, dlg.Material, dlg.MachineNumber))
               {
                  mMdiParent.view.RefreshSolidModel(false);
               }

               this.SetStep1();

               return;
            }

         }
         catch (Exception exc)
         {
            Globals.AddError(exc);
         }
         finally
         {
            mMdiParent.SetWhatBarEnable(true, true);
            mMdiParent.mIsChildviewEscapeKeyAllowed = true;
            mDlgOpen = false;
         }
      }



      /// <summary>
      /// Always passes mParamCirca, so the overhangs come from the circa settings whatever mTyp is,
      /// and the p1/p2 output values are discarded.
      /// </summary>
      public RoofSurface CreateSurface()
      {
         try
         {

            VecXYZ p1 = new VecXYZ();
            VecXYZ p2 = new VecXYZ();

            return CreateSurface(mParamCirca, ref p1, ref p2);
         }
         catch (Exception e)
         {
            Globals.AddError(e);
            return null;
         }
      }

      /// <summary>
      /// Same as CreateSurface, but the caller chooses which parameter set supplies the overhangs.
      /// </summary>
      public RoofSurface CreateSurface87(FieldSeperateParam param)
      {
         try
         {

            VecXYZ p1 = new VecXYZ();
            VecXYZ p2 = new VecXYZ();

            return CreateSurface(param, ref p1, ref p2);
         }
         catch (Exception e)
         {
            Globals.AddError(e);
            return null;
         }
      }


      /// <summary>
      /// Maps the picked points into the reference plane's local frame in cm. It then builds an
      /// axis-aligned rectangle whose X range covers the start and end positions and whose Y range
      /// comes from point 3 and the overhangs, and returns it with the plane-to-world matrix.
      /// Errors are logged and null is returned.
      /// </summary>
      private RoofSurface CreateSurface(FieldSeperateParam param, ref
         VecXYZ p1, ref VecXYZ p2)
      {
         try
         {
            Matrix43 mtrl = EqPlane.GetMatrixInvers(mRefPlane); /* war Invers !!! */
            p1 = mtrl.MultPoint(mPoint1 * 100);  /* mPoint ist von TreeView, muss in cm umgerechnet werden !!! */
            p2 = mtrl.MultPoint(mPoint2 * 100);  /* mPoint ist von TreeView, muss in cm umgerechnet werden !!! */
            VecXYZ p3 = new VecXYZ();
            VecXYZ p4 = new VecXYZ();

            Matrix43 mtrx = Matrix43.Invert(mtrl);

            /* Gradlinig machen */
            if (p1.GetDistanceTo(p2) > 1)
            {
               mtrx = Matrix43.FromTwoPoints(p1, p2) * mtrx;
               mtrl = Matrix43.Invert(mtrx);
               p1 = mtrl.MultPoint(mPoint1 * 100);  /* mPoint ist von TreeView, muss in cm umgerechnet werden !!! */
               p2 = mtrl.MultPoint(mPoint2 * 100);  /* mPoint ist von TreeView, muss in cm umgerechnet werden !!! */
            }



            // Without a usable third point, the field is 300 cm deep on the positive Y side.
            double ymin = 0;
            double ymax = 300;
            // For example, if p5.Y = -250 and the overhangs are 20 and 30, the range becomes
            // -250..0 and then -270..30. A |Y| of 0.1 cm or less is ignored, and the 0..300
            // default is kept.
            if ((mStep >= 4) && (mPoint3 != null))
            {
               VecXYZ p5 = mtrl.MultPoint(mPoint3 * 100);
               if (Math.Abs(p5.Y) > 0.1)
               {
                  /* aus 3.Pkt */
                  if (p5.Y > 0)
                  {
                     ymin = 0;
                     ymax = p5.Y;
                  }
                  else
                  {
                     ymax = 0;
                     ymin = p5.Y;
                  }
               }
            }

            ymin -= param.mOverhang1;
            ymax += param.mOverhang2;



            // GetFieldPointsOnRefline may adjust p1 and p2 for the active type; their X values
            // become the start and end positions of that type's parameter set.
            if (mTyp == eFieldSeperateTyp.circa)
            {
               GetFieldPointsOnRefline(mParamCirca, ref p1, ref p2);
               mParamCirca.mStartPosCM = p1.X;
               mParamCirca.mEndPosCM = p2.X;
            }
            else if (mTyp == eFieldSeperateTyp.fix)
            {
               GetFieldPointsOnRefline(mParamFix, ref p1, ref p2);
               mParamFix.mStartPosCM = p1.X;
               mParamFix.mEndPosCM = p2.X;
            }


            // The rectangle reaches 100 cm past both ends along X; for example, a start of 0 and
            // an end of 500 give X from -100 to 600. The polygon reads param, which matches the
            // values just written only when param is the set for mTyp.
            PolygonW poly2D = new PolygonW(4);

            poly2D.Add(new PolyPointW(param.mStartPosCM - 100, ymin, 0));
            poly2D.Add(new PolyPointW(param.mEndPosCM + 100, ymin, 0));
            poly2D.Add(new PolyPointW(param.mEndPosCM + 100, ymax, 0));
            poly2D.Add(new PolyPointW(param.mStartPosCM - 100, ymax, 0));

            //  mSurfaceID damit Fl mit subfl auch geht
            return new RoofSurface(0, mtrx, poly2D);
         }
         catch (Exception e)
         {
            Globals.AddError(e);
            return null;
         }

      }



      /// <summary>
      /// Rebuilds mSurPoly from the current points and draws a beam preview for the active type;
      /// mouse moves in steps 3 and 4 call it.
      /// </summary>
      public void Place_RunningBeams()
      {
         try
         {
            VecXYZ p1 = new VecXYZ();
            VecXYZ p2 = new VecXYZ();

            switch (mTyp)
            {

               case eFieldSeperateTyp.circa:
                  mSurPoly = CreateSurface(mParamCirca, ref p1, ref p2);

                  CmdHowRafterBase.Place_RunningBeams(Model, mParamCirca, mSurPoly, mIsCurvedSurface);
                  break;

               case eFieldSeperateTyp.fix:
                  mSurPoly = CreateSurface(mParamFix, ref p1, ref p2);

                  // Hier gibt es den Run zwischen den Abstaenden noch nicht
                  mParamFix.mCntBeams = -1;

                  CmdHowRafterBase.Place_RunningBeams(Model, mParamFix, mSurPoly, mIsCurvedSurface);
                  break;
            }
         }
         catch (Exception e)
         {
            Globals.AddError(e);
         }
      }


      #endregion


      #region Methods(envirement events)


      /// <summary>
      /// Step 1 previews the plane under the cursor, step 2 previews the point, and steps 3 and 4
      /// feed the cursor into mPoint2 or mPoint3 so the beam preview follows the mouse. Nothing is
      /// redrawn while the view is dragged or the right button is held.
      /// </summary>
      public override void OnContainerMouseMove(object sender, MouseEventArgs e)
      {
         base.OnContainerMouseMove(sender, e);
         try
         {
            MDIParent mdi = Mdi;
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
            {
               return;
            }

            if (mChildView.IsBeingDragged || mMouseButtonRigth)
            {
               return;
            }
            switch (mStep)
            {
               case 1:
                  // Clearing the plane first means that if no tree node is under the cursor, the
                  // plane stays null, and SetStep2 then refuses to advance.
                  mRefPlane = null;
                  mdi.view.ClearBoxes();
                  mdi.view.ClearRunningObjs();

                  if (mCurrentTreeID >= 0)
                  {
                     Place_RunningPlane(ref mRefPlane);
                  }
                  mdi.view.RefreshBoxes();
                  break;

               case 2:
                  mdi.view.ClearBoxes();
                  mdi.view.ClearRunningObjs();
                  if (Calc_RunningPoint(ref mCurrWP, ref mCurrOP))
                  {
                     Place_RunningPoint(mCurrWP, mCurrOP);
                  }
                  mdi.view.RefreshBoxes();
                  break;

               case 3:
                  mdi.view.ClearBoxes();
                  mdi.view.ClearRunningObjs();

                  if (Calc_RunningPoint(ref mCurrWP, ref mCurrOP))
                  {
                     mPoint2 = new VecXYZ(mCurrOP);
                     Place_RunningPoint(mCurrWP, mCurrOP);
                     Place_RunningBeams();
                  }
                  mdi.view.RefreshBoxes();
                  break;

               case 4:

                  mdi.view.ClearBoxes();
                  mdi.view.ClearRunningObjs();
                  if (Calc_RunningPoint(ref mCurrWP, ref mCurrOP))
                  {
                     mPoint3 = new VecXYZ(mCurrOP);
                     Place_RunningPoint(mCurrWP, mCurrOP);
                     Place_RunningBeams();
                  }
                  mdi.view.RefreshBoxes();
                  break;

            }

         }
         catch (Exception exc)
         {
            Globals.AddError(exc);
         }
      }



      /// <summary>
      /// A right click steps back one step; a left click moves forward when a current point exists.
      /// Neither does anything while the dialog is open or the view is being dragged.
      /// </summary>
      public override void OnContainerClick(object sender, EventArgs e)
      {
         mChildView = (ChildViewBase)sender;
         if (mChildView == null)
         {
            return;
         }

         // rigth button   
         if (!mDlgOpen && mChildView.IsBeingDragged == false && mMouseButtonRigth)
         {
            this.mStep--;
            // For example, with mStartStep 2 and the command at step 2, the step drops to 1, which
            // is below the start, so it becomes 0 and the command is left.
            if (mStep < mStartStep)
            {
               mStep = 0;
            }

            switch (mStep)
            {
               case 0:
                  this.Mdi.view.ClearBoxes();
                  this.Mdi.view.ClearRunningObjs();
                  this.Mdi.view.RefreshRunnings();
                  this.Mdi.view.RefreshBoxes();
                  Mdi.SetOneCommandBack(mChildView);
                  break;

               case 1:
                  SetStep1();
                  break;

               case 2:
                  SetStep2();
                  break;

               case 3:
                  SetStep3();
                  break;

               case 4:
                  SetStep4();
                  break;

               case 5:
                  SetStep5();
                  break;

               // Step 6 falls back to SetStep5, which opens the dialog again.
               case 6:
                  SetStep5();
                  break;
            }
            return;
         }

         if (mChildView.IsBeingDragged)
         {
            return;
         }

         if (!mDlgOpen)
         {
            switch (mStep)
            {
               case 1:
                  SetStep2();
                  break;
               case 2:
                  // No point is stored and the step stays the same until a mouse move has produced
                  // mCurrOP.
                  if ((mCurrOP != null))
                  {
                     mPoint1 = new VecXYZ(mCurrOP);
                     SetStep3();
                  }
                  break;
               case 3:
                  if ((mCurrOP != null))
                  {
                     mPoint2 = new VecXYZ(mCurrOP);
                     SetStep4();
                  }
                  break;
               case 4:
                  if ((mCurrOP != null))
                  {
                     mPoint3 = new VecXYZ(mCurrOP);
                     SetStep5();
                  }
                  break;
               case 5:
                  SetStep6();
                  break;
            }
         }
      }



      #region KeyUp


      /// <summary>
      /// Handles no keys, so key releases have no effect while this command is active.
      /// </summary>
      public override void OnContainerKeyUp(object sender, KeyEventArgs e)
      {
      }

      #endregion KeyUp

      #endregion

      
   }
}
