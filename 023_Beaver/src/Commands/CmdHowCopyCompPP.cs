using System;
using System.Linq;
using System.Windows.Forms;
using Beaver.Forms;
using Beaver.Common;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;
using VelveRix;
using MCppLink;
using WW.Cad.Model.Entities;

namespace Beaver.Commands
{
  /// <summary>
  /// Click-driven sequence: 1 source plane, 2 handle point, 3 target plane, 4 target reference
  /// point, 5 final point plus dialog for offsets and count.
  /// </summary>
  public class CmdHowCopyCompPP : CmdHowCopyCompBase
  {

    /// <summary>
    /// Cursor in world koor for running cobjects to snap
    /// </summary>
    private VecXYZ mCursorWorld;

    private VecXYZ mLastP1 = new VecXYZ();

    private bool mDlgOpen;
    /// <summary>
    /// Source matrix as picked in step 1; Ctrl+N returns to it after rotations.
    /// </summary>
    private Matrix43 mMatSrcPlaneSave = Matrix43.Init();

    /// <summary>
    /// create instance and begin command "copy component" - step one
    /// </summary>
    /// <param name="parentCmd"></param>
    public CmdHowCopyCompPP(CmdMdiBase parentCmd)
      : base(parentCmd)
    {
      string strMsgExtendedPlacing = mMdiParent.StrMan.keeCom.TST_XYZ_Dreh; //ctrl "+ Z"; alt "+ Entf"

      mTextFunction = mMdiParent.StrMan.com.Kopie_In_Ebene;     // kopieren_in_ebene; 
      mTextStep1 = mMdiParent.StrMan.genRL.Ebene1;              // "referenzebene1 anklicken"; 
      mTextStep2 = mMdiParent.StrMan.genRL.Anf_Pt;              // "anfangspunkt anklicken";
      mTextStep3 = mMdiParent.StrMan.genRL.Ziel_Eben + strMsgExtendedPlacing;        // "zielebene anklicken"   + key_XYZ_Placing;  
      mTextStep4 = mMdiParent.StrMan.genRL.Ziel_Pt + strMsgExtendedPlacing;     // "zielpunkt anklicken"   + key_XYZ_Placing;
      mTextStep5 = mMdiParent.StrMan.genRL.Abst_Ziel + strMsgExtendedPlacing;    // zielpunkt oder abstand eingeben   "zielpunkt oder abstand eingeben"
      /*          
                  1               2               3         
                 |-------|---           |----      |-------|-----  
          press here     \         press here       \    press here               
                          5                         4
       |-----------|-------|     |-----------|-----------------|
              press here          press here          press Key x,y,z or rightclick
      */
      SetStepOne();
    }

    /// <summary>
    /// Stepone is used in direct action or with a roofcomponent called from CmdInsertRoof::Init
    /// </summary>
    protected void SetStepOne()
    {
      // mMdiParent is checked only here; later steps use mMdiParent before their null check, so that check never
      // guards them.
      if (mMdiParent == null)
        return;

      // filter objekte die angeklickt werden können
      //in step 1 waren nur flächen möglich
      Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.jUnPickCollection;
      // Step 1 picks planes; steps 2, 4 and 5 switch to object picking with another unpick filter.
      mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70003 });

      mMdiParent.view.ClearBoxes();
      mMdiParent.view.RefreshBoxes();

      mStep = 1;
      this.ShowCurrendStatus();
    }
    /// <summary>
    /// Steptwo is used in direct action or with a CmdCopyComponents called from CmdInsertRoof::Init
    /// </summary>
    protected virtual void SetStepTwo()
    {
      mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.jObjects;
      mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70013, 60003 });

      if (mMdiParent == null)
        return;
      //1.referenzpunkt auf referenzebene im Objekt klicken
      mStep = 2;
      this.ShowCurrendStatus();
    }
    /// <summary>
    /// Stepthree is used in direct action or with a roofcomponent called from CmdInsertRoof::Init
    /// </summary>
    protected virtual void SetStepThree()
    {
      Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.jUnPickCollection;
      mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70003 });

      if (mMdiParent == null)
        return;
      //2.referenzebene in objekt klicken auf der eingefügt werden soll
      mStep = 3;
      this.ShowCurrendStatus();
    }
    /// <summary>
    /// Stepfour is used in direct action or with a roofcomponent called from CmdInsertRoof::Init
    /// </summary>
    protected virtual void SetStepFour()
    {
      Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.jObjects;
      mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70013, 60003 });

      if (mMdiParent == null)
        return;
      //3.referenzpunkt für einfügen auf ziel referenzebene im objekt klicken
      mStep = 4;
      this.ShowCurrendStatus();
    }
    /// <summary>
    /// Stepfive is used in direct action or with a roofcomponent called from CmdInsertRoof::Init
    /// </summary>
    protected virtual void SetStepFive()
    {
      //filter objekte die angeklickt werden können
      Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.jObjects;
      mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70013, 60003 });

      if (mMdiParent == null)
        return;
      //4. auswahldialog x,y, z einbenen mit "kopieren" button
      mStep = 5;
      this.ShowCurrendStatus();
    }

    public override void ShowCurrendStatus()
    {
      mMdiParent.SetStatusBarText_Function(mTextFunction);
      String strTxt = getStepText(mStep);
      // An empty step text leaves the previous to-do text in the status bar.
      if (strTxt.Length > 0)
        mMdiParent.SetStatusBarText_ToDo(strTxt + mTextStepExt);
    }

    public override void OnContainerKeyUp(object sender, KeyEventArgs e)
    {
      // While the dialog is open keys are ignored so the preview is not moved under it.
      if (mDlgOpen)
        return;

      try
      {
        // Rotation keys work only from step 3 on, once the handle point exists.
        if (e.Control && (mStep > 2))
        {
          switch (e.KeyCode)
          {
            case System.Windows.Forms.Keys.N:// strg + n zurücksetzen
              // Resets the matrix only; the preview updates on the next mouse move.
              mMatSrcPlane = Matrix43.Clone(mMatSrcPlaneSave);
              break;
            case System.Windows.Forms.Keys.X:// strg + x drehen
              RotateSrcPlaneAnymate(BeaverDll.Space.X);
              break;
            case System.Windows.Forms.Keys.Y:// strg + y drehen
              RotateSrcPlaneAnymate(BeaverDll.Space.Y);
              break;
            case System.Windows.Forms.Keys.Z:// strg + z drehen
              RotateSrcPlaneAnymate(BeaverDll.Space.Z);
              break;
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Target matrix and its inverse must always be set together, since the placement uses both.
    /// </summary>
    private void setTransformations(int treeID, EqPlane refPlane)
    {
      mMatTargetPlane = GetPlaneMatrix(treeID, refPlane);
      mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);
    }

    public override void OnContainerMouseMove(object sender, MouseEventArgs e)
    {
      if (mDlgOpen)
        return;

      base.OnContainerMouseMove(sender, e);

      try
      {
        MDIParent md = Mdi;

        mChildView = (ChildViewBase)sender;
        if (mChildView == null)
          return;

        // Nothing is updated while the view is dragged or the right button is down, so the preview
        // stays still during navigation or stepping back.
        if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
        {
          switch (mStep)
          {
            case 1:// referenzebene anklicken
              md.view.ClearBoxes();
              md.view.ClearRunningObjs();
              Place_RunningPlane(ref mRefPlane);
              md.view.RefreshBoxes();
              break;

            case 2:// referenzpunkt in einer referenzebene anklicken
              md.view.ClearBoxes();
              md.view.ClearRunningObjs();
              Place_RunningPoint(mRefPlane);
              md.view.RefreshBoxes();
              break;

            case 3:// zielebene anklicken
              md.view.ClearBoxes();
              md.view.ClearRunningObjs();
              Place_RunningPlane(ref mRefPlane);

              // Only with a component under the cursor; outside a component the Z plane would be
              // wrong.
              if (mCurrentTreeID >= 0)// nicht außerhalb des bauteiles
              {
                //sd weil außerhalb z-ebene falsch ist
                Get_RunningCursorPoint(ref mCursorWorld);
                if (mCursorWorld != null)
                  mPlacePoint = new VecXYZ(mCursorWorld);
                else
                  mPlacePoint = this.currentInterPoint;

                // Step 3 follows the plane under the cursor live; the click then fixes that tree
                // as target.
                setTransformations(currentTreeID, mCurrentInterPoint);

                if (!mbIsRoofStyleSelected)
                  Place_RunningObjects();
                else
                  //make a little more complicated handling with z direction
                  Place_RunningObjects(false);
              }
              md.view.RefreshBoxes();
              break;
            case 4:// referenzpunkt für einfügen anklicken
              md.view.ClearBoxes();
              md.view.ClearRunningObjs();
              Place_RunningPoint(mRefPlane);

              Get_RunningCursorPoint(ref mCursorWorld);
              if (mCursorWorld != null)
                mPlacePoint = new VecXYZ(mCursorWorld);
              else
                mPlacePoint = this.currentInterPoint;

              // Uses the target tree fixed in step 3 but the plane currently hovered.
              setTransformations(mTargetPlaneTreeID, mRefPlane);

              if (! mbIsRoofStyleSelected)
                Place_RunningObjects();
              else
                //make a little more complicated handling with z direction
                Place_RunningObjects(false);
             md.view.RefreshBoxes();
              break;
            case 5:// Einfügepunkt anklicken oder tastatur eingaben
              md.view.ClearBoxes();
              md.view.ClearRunningObjs();

              Place_RunningPoint(mRefPlane);

              if (mCurrentTreeID >= 0)// nicht außerhalb des bauteiles
              {
                //sd weil außerhalb z-ebene falsch ist
                Get_RunningCursorPoint(ref mCursorWorld);
                if (mCursorWorld != null)
                  mPlacePoint = new VecXYZ(mCursorWorld); //get current mouse position
                else
                  mPlacePoint = new VecXYZ(mCurrentInterPoint.P);
              }
              else // out of bounds of component -> schnapp auf ebenen der koordinatenachsen
              {
                // Outside any component the point snaps to the nearest target axis through the
                // reference point.
                VecXYZ curPoint = Get_RunningCursorPointInKoorsys(mPlaceRefPoint);
                if (curPoint != null)
                  mPlacePoint = new VecXYZ(curPoint);
                else
                  mPlacePoint = this.currentInterPoint;
              }
              setTransformations(mTargetPlaneTreeID, mRefPlane);

              Place_RunningsToShowTargetDistanceXYZ(null);
              md.view.RefreshBoxes();
              break;
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    #region OnContainerDoubleClick
    public override void OnContainerDoubleClick(object sender, EventArgs e)
    {
    }

    #endregion

    public override void OnContainerClick(object sender, EventArgs e)
    {
      if (mDlgOpen)
        return;

      MDIParent md = Mdi;

      mChildView = (ChildViewBase)sender;
      if (mChildView == null)
        return;

      if (!mChildView.IsBeingDragged && mMouseButtonRigth)
      {// go back in command during runing command
        // Right click goes one step back; from step 1 it leaves the command.
        switch (--mStep)
        {
          case 0:
            GoBack();
            break;
          case 1:
            SetStepOne();
            break;
          // Step 2 is only revisited when copying components; group and roof inserts go back out
          // instead.
          case 2:
            //call from CmdInsertRoof with mBuffer with CmdCopyComponents not from "CmdInsertGroup"
            if (mParentCmd is CmdCopyComponents)
              SetStepTwo();
            else
              GoBack();
            break;
          case 3:
            SetStepThree();
            break;
          case 4:
            SetStepFour();
            break;
        }
        return;
      }

      if (mChildView.IsBeingDragged)
        return;
      switch (mStep)
      {
        case 1://referenzebene mantel é dach anklicken
          // Tree IDs below 1 mean nothing usable was hit, so the click is ignored.
          if (mCurrentTreeID < 1)//kein elemente gefunden
            return;		
          else
          {
            mSrcPlaneTreeID = mCurrentTreeID;
            mMatSrcPlane = GetPlaneMatrix(mCurrentTreeID, mCurrentInterPoint);
            this.mMatSrcPlaneSave = Matrix43.Clone(mMatSrcPlane);
            SetStepTwo();
          }
          break;
        case 2:// referenzpunkt in einer referenzebene anklicken
          if (mCurrentTreeID < 1)//kein elemente gefunden
            return;		
          else
          {
            Get_RunningCursorPoint(ref mCursorWorld);

            if (mCursorWorld != null)
              mHandlePoint = new VecXYZ(mCursorWorld);
            else
              mHandlePoint = this.currentInterPoint;

            SetStepThree();
          }
          break;
        case 3://zielebene anklicken
          if (mCurrentTreeID < 1)//kein elemente gefunden
            return;		
          else
          {
            mTargetPlaneTreeID = mCurrentTreeID;
            mMatTargetPlane = GetPlaneMatrix(mCurrentTreeID, mCurrentInterPoint);
            mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

            SetStepFour();
          }
          break;
        case 4:// referenzpunkt auf einer referenzebene anklicken
          if (mCurrentTreeID < 1)//kein elemente gefunden
            return;		
          else
          {
            // Copy, because mouse moves keep changing mPlacePoint afterwards.
            mPlaceRefPoint = new VecXYZ(mPlacePoint);
            SetStepFive();
          }
          break;
        case 5://referenzpunkt
          //Dialog einfügen XYZ Distanz
          CopyComponentPlacingXYZDlg VecXYZLocDlg =  new CopyComponentPlacingXYZDlg((mParentCmd is CmdCopyComponents), (!mbIsRoofStyleSelected), (CmdHowCopyCompBase)this);
          VecXYZLocDlg.FormClosed += new FormClosedEventHandler(copyComp_Closed);
          VecXYZLocDlg.Show();
          VecXYZLocDlg.TopMost = true;

          mDlgOpen = true;
          mMdiParent.SetAllEnable(false); //Statusleiste toogeln
          break;
      }
    }

    private void copyComp_Closed(Object sender, FormClosedEventArgs args)
    {
      try
      {
        CopyComponentPlacingXYZDlg dlg = sender as CopyComponentPlacingXYZDlg;

        // Any parent that is not copy-components is cast to CmdInsertGroup, so a roof parent would
        // fail here and only be logged.
        bool isCopy = mParentCmd is CmdCopyComponents;

        if (dlg.isOK) //copy
        {
          //do copy komponent !!!!!!!!!!!!!!!!!!
          if (isCopy)
            ((CmdCopyComponents)mParentCmd).CopyComponents(dlg.cntCopys, relativTranslation, mTargetPlaneTreeID);
          else
            ((CmdInsertGroup)mParentCmd).InsertCroup(relativTranslation, mTargetPlaneTreeID);

          Mdi.view.RefreshSolidModel(false);
        }
        else
        {
          GoBack();
          return;
        }

        // After a successful copy the user is back at step 3 to pick another target with the same
        // source and handle.
        SetStepThree();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      finally
      {
        // In finally so input is enabled again even when copying throws.
        mDlgOpen = false;
        mMdiParent.SetAllEnable(true);
        if (mStep == 3)
          MDIParent.WithContextMenu = false;
      }
    }

  } // CmdHowCopyCompPP : CmdHowCopyCompBase

}
