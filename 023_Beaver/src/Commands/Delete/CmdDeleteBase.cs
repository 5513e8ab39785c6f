/*
 * Base for delete commands. When a sub-command returns outside a drag with a right click or step
 * -1, picking switches back to including boxes and the command steps back one level.
 * DeleteAllGroups then deletes each positive ID from BOUGH_GetTreeIDArray(0, 20001, 20001) that
 * can be made current and reports no clients.
 */
using BeaverDll.Common;
using MCppLink;
using System;

namespace Beaver.Commands.Delete
{
  public class CmdDeleteBase : CmdMdiBase
  {
    public CmdDeleteBase(MDIParent parent)
      : base(parent)
    {
    }

    public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
    {
      try
      {
        this.mChildView = sender;
        if (!sender.IsBeingDragged && (cmdArgs.isMouseButtonRigth || cmdArgs.step == -1))
        {
          this.Mdi.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.INCludeBoxes;
          this.Mdi.SetOneCommandBack(this.mChildView);
        }
        this.DeleteAllGroups();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    protected void DeleteAllGroups()
    {
      try
      {
        if (this.mMdiParent == null)
          return;
        longArrayW idArray = this.mMdiParent.NcTree.BOUGH_GetTreeIDArray(0, 20001, 20001);
        if (idArray.Count == 0)
          return;
        for (int index = 0; index < idArray.Count; ++index)
        {
          int val = idArray.ItemVal(index);
          // Nodes that still report clients are kept.
          if (val > 0 && this.mMdiParent.NcTree.NODE_SetAsCurrent(val) && this.mMdiParent.NcTree.NODE_ClientGetCnt() <= 0)
            this.mMdiParent.view.DeleteBough(val, true, true);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }
  }
}
