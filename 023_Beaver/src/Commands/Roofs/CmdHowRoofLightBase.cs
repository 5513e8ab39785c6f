/*
 * Shared base for roof-light commands: it keeps a RoofLight model, reference-line matrices and
 * surface planes for derived commands. A static routine swaps an existing roof-light bough in the
 * NC tree for one freshly generated from a RoofLight, updating the view and undo when an MDI is
 * reachable.
 */
namespace Beaver.Commands.Roofs
{
  using System;
  using Common.Roof;
  using Undo;
  using Common;
  using BeaverDll.Common;
  using BeaverDll.View3D.XModel;

  public class CmdHowRoofLightBase : CmdHowCopyCompBase
  {
    /// <summary>
    /// Static, so the value is shared by all instances of every roof-light command.
    /// </summary>
    public static int mSurfaceID = -1; // to be read or get the position of the selected surface and check for the calculation of the sensor lokal

    protected RoofLight mLight;

    // plane of surface
    protected EqPlane mNullPlane;
    protected EqPlane mSurPlane;
    /// <summary>
    /// from Reflinesection calc
    /// </summary>
    public Matrix43 mReflinemat;
    public Matrix43 mInvReflinemat;
    protected EqRay mRefLine;
    protected VecXYZ mCursorWorld;

    public double mBuiltNiveau;
    public VecXYZ mLokalPoint = null;
    public double mdLenghtDistance;
    public int miSectionID = -1;

    /// <summary>
    /// Builds the RoofLight from the MDI tree and project; the public constructor below uses the
    /// given tree and passes no project.
    /// </summary>
    internal CmdHowRoofLightBase(CmdMdiBase parentCmd) // for making copy
      : base(parentCmd)
    {
      mLight = new RoofLight(mMdiParent.NcTree, mMdiParent.project, mMdiParent.StrMan);
    }// CmdHowRoofLightBase()
    public CmdHowRoofLightBase(MCppLink.NCTreeStructW tree,
      BeaverRes.StringManager strMan, bool isCalledFromNemetschek, BeaverDll.View3D.D3DSolidModel model)
      : base(tree, isCalledFromNemetschek, strMan, model)
    {
      mLight = new RoofLight(mProjectTree, null, mStrMan);
    }
    public override void ShowCurrendStatus()
    {
      mMdiParent.SetStatusBarText_Function(mTextFunction);
      string ToDoString = getStepText(mStep);
      if (ToDoString.Length > 0)
        mMdiParent.SetStatusBarText_ToDo(ToDoString + mTextStepExt);
    }
    #region static replace
    /// <summary>
    /// Builds the new tree first and fails early if that or the lookup fails. The old bough under
    /// the found parent is copied into tb2 for undo, and the new tree's IDs are moved above
    /// refWood.GetLastID(). Old view objects are removed, the parent bough is replaced, and solids
    /// are recomputed unless roof details are always computed. On success iRoofLightID becomes
    /// iRoofLightParentID. Without an MDI no view update or undo happens.
    /// </summary>
    public static bool ReplaceRoofLight87(RoofLight RL, ref int iRoofLightID, bool undo)
    {
      try
      {
        // 0 Grab some handy objects:
        MDIParent mdi = null;
        if (RL.mPrjRef != null)
          mdi = RL.mPrjRef.MDI;
        MCppLink.NCTreeStructW refWood = RL.mtree;
        UndoNcTreeObj undo2 = null;
        int snowGuardTreeID = -1;
        MCppLink.NCTreeStructW newSGTree = RL.CreateRoofLightTree(out snowGuardTreeID, true);
        if (newSGTree == null || refWood == null || snowGuardTreeID < 0)
          return false;

        // 1. get the position of the old roof light tree and delete the tree and open a new one on the this position:
        if (!refWood.NODE_SetAsCurrent(iRoofLightID))
          return false;
        int iRoofLightParentID = refWood.NODE_FindParent(iRoofLightID, 80004 /* only bis the roof style */, 80004 /*CNC_TreeMaschineLong roof style*/);
        refWood.BOUGH_GetTreeIDArray(iRoofLightParentID, 80400, 80400); // CNCTreeMaschineLong
        int iRoofLightParentGSID = refWood.NODE_GetParentID(); // could be 83000 MaschineNumberSymbol
        if (refWood.NODE_SetAsCurrent(iRoofLightParentGSID))
        {
          if (mdi != null)
          {
            undo2 = new UndoNcTreeObj(refWood, eUndoTyp.Replace);
            undo2.text = mdi.StrMan.FindStringByKey("Dachfen-Aen");
          }

          // to undo
          MCppLink.NCTreeStructW tb2 = new MCppLink.NCTreeStructW(false);
          int iHelp = tb2.BOUGH_InsertNode(0, true, refWood, iRoofLightParentID);


          newSGTree.NODE_SetAsCurrent(0);
          newSGTree.MoveIDs(snowGuardTreeID, refWood.GetLastID());
          if (mdi != null)
          {
            // With mAlwaysComputeRoofDetails the whole bough is removed from the view; otherwise
            // each tessellated object under the parent is deleted by ID.
            if (mdi.mProject.defaultValues.mAlwaysComputeRoofDetails)
            {
              mdi.view.DeleteBoughObjects(iRoofLightParentID);
            }
            else
            {

              MCppLink.longCollectionW Ids = refWood.BOUGH_GetTreeIDs(iRoofLightParentGSID);
              for (int i = 0, cnt = Ids.GetCount(); i < cnt; i++)
              {
                mdi.view.DeleteTesselObj(Ids.GetItem(i));
              }
            }
          }
          // 2. Create the new roof light tree and place it
          if (TreeCNC.FindParent(refWood, iRoofLightParentGSID, 83000 /* MaschineNumberSymbol */) > -1)
          {
            // unite the manuell placed roof light, so that the back transformation below works correctly
            TreeCNC_Roof.MoveManuelRoofLightBackToOrigin(refWood, iRoofLightParentGSID);
          }
          // from RL Parent
          if (refWood.BOUGH_Replace(iRoofLightParentGSID, newSGTree, refWood.GetLastID()))
          {
            if (mdi != null && !mdi.mProject.defaultValues.mAlwaysComputeRoofDetails)
            {
              if (refWood.SOLID_Compute(iRoofLightParentGSID))
              {
                int cnt = mdi.NcTree.SOLID_CollectionCreate(iRoofLightParentGSID);
                for (int i = 0; i < cnt; i++)
                {
                  MBaseObj tview = MBaseObj.CreateFromSolid(refWood, i);
                  if (tview != null)
                  {
                    tview.mIsActiveToView = true;
                    mdi.view.AddTesselObj(tview);
                  }
                }
              }
            }
            if (mdi != null)
            {
              undo2.AddPartialTree(tb2, iHelp, iRoofLightParentID);
            }
          }
          else
          {
            return false;
          }
          iRoofLightID = iRoofLightParentID;
        }
        else
        {
          return false;
        }

        // The undo is added only when requested, created and still valid.
        if (undo && undo2 != null)
        {
          if (undo2.disposed != true)
            mdi.AddUndo(undo2);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
      return true;
    }// ReplaceRoofLight87()
    #endregion

    /// <summary>
    /// Fills mLight's parameters from the roof light at the given tree ID.
    /// </summary>
    public bool LoadParamFromModifyRoofLight(int iRoofLightID)
    {
      return mLight.LoadParamFromModifyRoofLight(iRoofLightID);
    }// LoadParamFromModifyRoofLight()
  }// CmdHowRoofLightBase
}
