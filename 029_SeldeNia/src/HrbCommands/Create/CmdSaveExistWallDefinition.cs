/*
 * Lets the user pick an existing wall and opens the wall-and-layers dialog for a wall object read
 * from the tree. The constructor turns off multiple selection, turns on the wall display filter
 * and sets the pick filter. A click in step one runs SetFirstStep, which checks the pick, stores
 * it in mPickedID and calls SetSecondStep directly. SetSecondStep resolves the pick to a wall,
 * builds an HRBWall and shows the dialog, and it returns quietly if any lookup fails. In step one,
 * mouse moves only highlight the wall under the cursor.
 */
using System;
using MCppLink;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;
using SeldeNia.HRBForms.Walls;

namespace SeldeNia.HrbCommands.Create
{
	class CmdSaveExistWallDefinition : CommandBase
	{
		private TimberFinderFromTree mTf = null;
		private int mPickedID = -1;
		private int mOldCompoID = -1;

		public CmdSaveExistWallDefinition(SeldeNia.Plugin parentPlug)
		: base(parentPlug)
		{
			// Without a plugin, the texts, step and view settings are left as they are.
			if(mPlugInHRB == null)
				return;

			this.mCommandText = mPlugInHRB.GetStringFromResMan("SaveWallDef");
			this.mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");
			this.mCmdStep = 1;
			parentPlug.Raltalia.ViewModell.mParameter.mbMultyAllowed = false;
			parentPlug.Raltalia.SetWallDisplayFilter(true);
			SetHRBPickFilter();
		}


		internal override void SetFirstStep()
		{
			PickParameter tCurrPickObj = mPlugInHRB.Raltalia.currentPickedObj;
			int id = -1;

			// A missing pick, a negative id, or a node that cannot be made current each call
			// SetStepsBack(1) instead of continuing.
			if(tCurrPickObj == null)
			{
				SetStepsBack(1);
			}
			else
			{
				id = tCurrPickObj.mCurrentTreeID;
				if(id < 0)
				{
					SetStepsBack(1);
					return;
				}

				if(!mPlugInHRB.Raltalia.getNCTreeStruct.NODE_SetAsCurrent(id))
				{
					SetStepsBack(1);
					return;
				}

				mPickedID = id;

				HighligthTheWall(null, ref id);
				SetSecondStep();
			}
		}

		internal override void SetSecondStep()
		{
			int tStartID = mPickedID;

            if (mTf == null)
                mTf = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);

            // It first tries to resolve an HRB wall. If that fails, it restores the original pick
            // and tries a Raltalia wall.
            if (!mTf.FindHRBWallFromPickedID(ref mPickedID))
            {   
                // If no HRB wall is found, mPickedID may already have moved, so it is reset to the
                // original pick before the second lookup.
                mPickedID = tStartID;
                if (!mTf.FindRaltaliaWallFromPickedID(ref mPickedID))
                    return;
            }

            // The resolved wall must become current and have a parent; a negative parent id ends
            // the step without a dialog.
            if (!mPlugInHRB.Raltalia.getNCTreeStruct.NODE_SetAsCurrent(mPickedID))
                return;

            int i = mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetParentID();

            if (i < 0)
                return;

			mPlugInHRB.Raltalia.getNCTreeStruct.NODE_SetAsCurrent(mPickedID);

            HRBWall tHRBWall = mTf.GetHRBWallFromTree(mPickedID,
				mPlugInHRB.Raltalia.getNCTreeStruct, false, false, true);

            // A null wall from the tree means no dialog is shown.
            if (tHRBWall == null)
                return;

			// The using block disposes the dialog once ShowDialog returns.
			using (CreateWallAndLayersDlg dlg = new CreateWallAndLayersDlg(mPlugInHRB, tHRBWall, true, IsCalledFromNemetschek))
			{
				dlg.ShowDialog();
			}
		}

		internal override void OnClick_Window(object sender, EventArgs e)
		{
			// Clicks that arrive while something is being dragged are ignored.
			if(mPlugInHRB.Raltalia.IsBeingDragged())
				return;

			switch(mCmdStep)
			{
				case 1:
					SetFirstStep();
					break;
				case 2:
					// Step two runs the lookup again only if an id was picked; otherwise it drops
					// back to step one.
					if(mPickedID != -1)
						SetSecondStep();
					else
						mCmdStep = 1;
					break;
				default:
					SetStepsBack(40);
					break;
			}
		}

		internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				switch(mCmdStep)
				{
					case 1:
						PickParameter tCurrPickObj = mPlugInHRB.Raltalia.currentPickedObj;

						if(tCurrPickObj != null)
							HighligthTheWall(tCurrPickObj, ref mOldCompoID);
						break;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	}
}
