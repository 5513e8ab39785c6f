/*
 * Creates 2D wall views (machine 82005) or a ceiling view (82011) from boxes the user selects in
 * the 3D model. The constructors choose the prompt texts and the pick filter. SetStepOne installs
 * a multi-click selection and pushes that filter into the model cache's pick parameters.
 * OnCmdComeBack receives each finished selection: the first left return stores the tree ID and
 * moves to step 2, the next calls StartWallView, and a right click either leaves the command or
 * restarts at step one. StartWallView opens one window per ancestor found, or a single ceiling
 * window, then clears the selection and the commands.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Buttons;
using Beaver.Intern.Views;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Beaver.Commands
{
	public class CmdMultyWallView : CmdMdiBase
	{
		/// <summary>
		/// Filter numbers the 3D pick accepts; set by the constructors and applied in SetStepOne.
		/// </summary>
		private intCollection mPickFilter;

		/// <summary>
		/// Selects the branch in StartWallView; any value other than 82005 or 82011 opens no
		/// window.
		/// </summary>
		private int mMachine = -1;

		public CmdMultyWallView(MDIParent parent) : base(parent)
		{
			if (mMdiParent == null)
			{
				return;
			}
			mMachine = 82005;
			mTextFunction = Mdi.StrMan.FindStringByKey("CreateWallViews");
			mTextStep1 = Mdi.StrMan.FindStringByKey("Wnde-Mehrf");
			this.mPickFilter = new intCollection(
				new int[]
				{
					41010, 40004, 40003, 40001, 40002, 40006, 40007, 40008, 10121, 10122,
					10126, 10127, 10124, 10125, 10130, 10131, 10123, 10129, 10002, 10133, 10003
				});
			SetStepOne();
		}

		public CmdMultyWallView(MDIParent parent, int maschin) : base(parent)
		{
			if (mMdiParent == null)
			{
				return;
			}
			mMachine = maschin;
			mTextFunction = Mdi.StrMan.FindStringByKey("CreateWallViews");
			mTextStep1 = Mdi.StrMan.FindStringByKey("Wnde-Mehrf");
			// Other machine numbers keep the wall texts but leave mPickFilter null.
			if (maschin == 82005)
			{
				this.mPickFilter = new intCollection(
					new int[]
					{
						41010, 40004, 40003, 40001, 40002, 40006, 40007, 40008, 10121, 10122,
						10126, 10127, 10124, 10125, 10130, 10131, 10123, 10129, 10002, 10133, 10003
					});
			}
			else if (maschin == 82011)
			{
				mTextFunction = Mdi.StrMan.com.Fun_Dec_An;
				mTextStep1 = Mdi.StrMan.sel.Dec_Sel;
				this.mPickFilter = new intCollection(new int[] { 80240, 90001, 90002, 90003, 90004, 90005 });
			}
			SetStepOne();
		}

		public void SetStepOne()
		{
			if (mMdiParent == null)
			{
				return;
			}
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.ClearRunningObjs();
			mMdiParent.view.RefreshBoxes();
			mStep = 1;
			ShowCurrendStatus();
			// Selection runs through the click selector and a multi-click HowSelect, whose results
			// come back through OnCmdComeBack.
			HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.WallView2D);
			mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.MultyClick, eBoxTypes.MaterialInfo, false);
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.WallView2D;
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
			mMdiParent.D3DModelCache.mParameter.mPickFilter = mPickFilter;
		}

		public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
			try
			{
				if (cmdArgs.isMouseButtonRigth)
				{
					// At step 1 nothing has been picked yet, so a right click ends the command; at
					// a later step it drops the selection and restarts.
					if (mStep == 1)
					{
						mMdiParent.CommandsClear(true);
					}
					else
					{
						mMdiParent.howToolbar.Hide();
						SetStepOne();
					}
				}
				else if (mStep == 1)
				{
					mStep++;
					mCurrentTreeID = cmdArgs.mCurrentTreeID;
				}
				else
				{
					mMdiParent.howToolbar.Hide();
					StartWallView(mChildView);
				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		private void StartWallView(ChildViewBase child)
		{
			try
			{
				if (mMachine == 82005)
				{
					var arrWallIDs = new List<int>();
					// Collects each distinct 41010 ancestor of the selected boxes; three boxes
					// under ancestors A, A and B give two IDs and so two windows.
					foreach (MBaseObj box in mMdiParent.D3DModelCache.boxCollection)
					{
						var num = mMdiParent.NcTree.NODE_FindParent(box.mTreeID, 41010);
						if (num != -1 && !arrWallIDs.Contains(num))
						{
							arrWallIDs.Add(num);
						}
					}
					// The box cache is cleared only after the IDs are collected, because the loop
					// above reads it.
					mMdiParent.D3DModelCache.ClearBoxes();
					for (var i = 0; i < arrWallIDs.Count; i++)
					{
						var childWallView2D =
							new ChildWallView2D(-1, Mdi.project.defaultValues.mWallViewInside, false,
								mStep == 3 && Mdi.countBoxElements != 0);
						if (mStep == 2)
						{
							// A view with no wall yet takes this ID; otherwise the ID's tree IDs
							// are added to mValidIDs2.
							if (childWallView2D.mWallID < 0)
							{
								childWallView2D.mWallID = arrWallIDs[i];
							}
							else
							{
								if (childWallView2D.mValidIDs2 == null)
								{
									childWallView2D.mValidIDs2 = new longCollectionW(0);
								}
								childWallView2D.mValidIDs2.Add(mMdiParent.NcTree.BOUGH_GetTreeIDs(arrWallIDs[i]));
							}
						}
						// Returning here also skips the clearing at the end of the method.
						if (childWallView2D.mWallID == -1)
						{
							return;
						}
						var childViewName = new ChildViewName(mMdiParent, false);
						childViewName.SetWallViewData(childWallView2D.mWallID,
							Mdi.project.defaultValues.mWallViewInside);
						childWallView2D.printManager = mMdiParent.project.PrinterDefaults.Clone();
						// A single wall uses the naming call whose failure sends the command back
						// to step one. With several walls the name is set without that check and
						// prefixed with an incremented window counter, e.g. "3 : " + name.
						if (arrWallIDs.Count == 1)
						{
							if (!childViewName.SetWindowName(childWallView2D.printManager, true, true))
							{
								SetStepOne();
								return;
							}
						}
						else
						{
							childViewName.SetWindowName(childWallView2D.printManager, true, false);
							childViewName.WindowName = mMdiParent.IncreaseWindowMenuItemCount() + " : " +
							                           childViewName.WindowName;
						}
						childWallView2D.Text = childViewName.WindowName;
						childWallView2D.mViewNumber = childViewName.ViewNumber;
						childWallView2D.SetViewInfo(null, 82005, childViewName.mViewInfo.viewCaption);
						Mdi.ShowDialogInMenu(childWallView2D.Text);
						// The first child window opens maximized.
						if (Mdi.cntChilds < 1)
						{
							childWallView2D.WindowState = FormWindowState.Maximized;
						}
						Mdi.AddChild(childWallView2D, true);
					}
				}
				else if (mMachine == 82011)
				{
					var childCeilingView2D = new ChildCeilingView2D(
						-1,
						mbMaximized: false,
						mbMirror: false,
						mStep == 3 && Mdi.countBoxElements != 0, mMachine);
					// At step 2 the first box's 80240 ancestor becomes mWallID, and each later box
					// adds its ancestor's tree IDs to mValidIDs2.
					if (mStep == 2)
					{
						foreach (MBaseObj item in mMdiParent.D3DModelCache.boxCollection)
						{
							if (childCeilingView2D.mWallID < 0)
							{
								childCeilingView2D.mWallID = mMdiParent.NcTree.NODE_FindParent(item.mTreeID, 80240);
							}
							else
							{
								if (childCeilingView2D.mValidIDs2 == null)
								{
									childCeilingView2D.mValidIDs2 = new longCollectionW(0);
								}
								childCeilingView2D.mValidIDs2.Add(mMdiParent.NcTree.BOUGH_GetTreeIDs(mMdiParent.NcTree.NODE_FindParent(item.mTreeID, 80240)));
							}
						}
					}
					else
					{
						if (childCeilingView2D.mWallID < 0)
						{
							childCeilingView2D.mWallID = mMdiParent.NcTree.NODE_FindParent(mCurrentTreeID, 80240);
						}
						childCeilingView2D.mValidIDs = new longCollectionW(0);
						mMdiParent.NcTree.BOUGH_GetClientIDs(childCeilingView2D.mWallID);
						foreach (MBaseObj item in mMdiParent.D3DModelCache.boxCollection)
						{
							// Keeps boxes that have an 80240 ancestor, are not 80240 nodes
							// themselves and lie outside the 90000–90006 filter range; e.g. filter
							// 90003 is dropped.
							if (item.filterNumber != 80240 && (item.filterNumber < 90000 || item.filterNumber > 90006) && mMdiParent.NcTree.NODE_FindParent(item.mTreeID, 80240) != -1)
							{
								childCeilingView2D.mValidIDs.Add(item.mTreeID);
							}
						}
					}
					if (childCeilingView2D.mWallID == -1)
					{
						return;
					}
					var childViewName2 = new ChildViewName(mMdiParent, false);
					childViewName2.SetCeilingViewData(childCeilingView2D.mWallID, false);
					childCeilingView2D.printManager = mMdiParent.project.PrinterDefaults.Clone();
					if (!childViewName2.SetWindowName(childCeilingView2D.printManager, true, true))
					{
						SetStepOne();
						return;
					}
					childCeilingView2D.Text = childViewName2.WindowName;
					childCeilingView2D.mViewNumber = childViewName2.ViewNumber;
					childCeilingView2D.SetViewInfo(null, 82011, childViewName2.mViewInfo.viewCaption);
					Mdi.ShowDialogInMenu(childCeilingView2D.Text);
					if (Mdi.cntChilds < 1)
					{
						childCeilingView2D.WindowState = FormWindowState.Maximized;
					}
					Mdi.AddChild(childCeilingView2D, true);
				}
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();
				// Ends the command once the views are open.
				mMdiParent.CommandsClear();
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}
	}
}
