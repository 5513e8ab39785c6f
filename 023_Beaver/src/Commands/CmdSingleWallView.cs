/*
 * Opens one 2D wall view (82005) or ceiling view (82011) for a picked element, or narrows an
 * already open wall view to selected components. Picking starts in SetStepOne. The first returned
 * pick stores the tree ID, moves to step 2 and adds a toolbar button; clicking that button moves
 * to step 3 and opens a multi-click component selection. The next return, or a right click when an
 * existing view was given, calls StartWallView. At step 2 the window's IDs come from the ancestors
 * of the selected boxes, while at step 3 mValidIDs lists the selected components themselves.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using Beaver.Buttons;
using Beaver.Intern.Views;
using DevComponents.DotNetBar;
using MCppLink;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Commands
{
	public class CmdSingleWallView : CmdMdiBase
	{
		/// <summary>
		/// Stays -1 unless a constructor sets it; the constructor taking a view never does, so
		/// StartWallView then takes the mView branch.
		/// </summary>
		private int mMachine = -1;

		private intCollection mPickFilter;

		/// <summary>
		/// Set only by the constructor taking an existing view; with it set, StartWallView updates
		/// that view instead of opening a window.
		/// </summary>
		private ChildWallView2D mView;

		public CmdSingleWallView(MDIParent parent) : base(parent)
		{
			if (mMdiParent == null)
			{
				return;
			}
			mMachine = 82005;
			mTextFunction = Mdi.StrMan.com.Fun_Wan_An;
			mTextStep1 = Mdi.StrMan.sel.Wan_Sel;
			this.mPickFilter = new intCollection(
				new int[]
				{
					41010, 40004, 40003, 40001, 40002, 40006, 40007, 40008, 10121, 10122,
					10126, 10127, 10124, 10125, 10130, 10131, 10123, 10129, 10002, 10133, 10003
				});
			SetStepOne();
		}

		public CmdSingleWallView(MDIParent parent, int maschin) : base(parent)
		{
			if (mMdiParent == null)
			{
				return;
			}
			mMachine = maschin;
			mTextFunction = Mdi.StrMan.com.Fun_Wan_An;
			mTextStep1 = Mdi.StrMan.sel.Wan_Sel;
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

		public CmdSingleWallView(MDIParent parent, ChildWallView2D view) : base(parent)
		{
			mView = view;
			// Starts at step 2 with the view's active wall, skipping the first pick.
			mStep = 2;
			mCurrentTreeID = view.activeWallID;
			AddToolBarButton(mMdiParent.StrMan.sel.BauT_Sel, "Images.Btn_View1Baut.ico");
			// Raises the click of the first how-toolbar item straight away instead of waiting for
			// the user.
			mMdiParent.howToolbar.Items[0].RaiseClick();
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
			HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.WallView2D, 30);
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
					// For an existing view the selection is emptied before StartWallView, so the
					// view's mValidIDs is rebuilt from an empty box collection.
					if (mView != null)
					{
						mMdiParent.D3DModelCache.boxCollection.Clear();
						StartWallView();
					}
					else if (mStep == 1)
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
					// The component button only appears once a first element has been picked.
					AddToolBarButton(mMdiParent.StrMan.sel.BauT_Sel, "Images.Btn_View1Baut.ico");
				}
				else
				{
					mMdiParent.howToolbar.Hide();
					StartWallView();
				}
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		private void SelectComponent_Click(object sender, EventArgs e)
		{
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			// Step 3 makes StartWallView build mValidIDs from the selected components instead of
			// using ancestor IDs.
			mStep = 3;
			mTextStep3 = mMdiParent.StrMan.sel.BauT_Ausw;
			mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.MultyClick, eBoxTypes.MaterialInfo, true);
		}

		private void AddToolBarButton(string text, string imgPath)
		{
			try
			{
				var buttonCrossingConstruction = new ButtonItem();
				buttonCrossingConstruction.Text = text;
				buttonCrossingConstruction.Name = text;
				// Loads the icon as a resource relative to MDIParent and scales it to the project
				// button size.
				buttonCrossingConstruction.Image = new Bitmap(new Bitmap(typeof(MDIParent), imgPath),
					Mdi.mProject.defaultValues.ButtonSize);
				buttonCrossingConstruction.ImageFixedSize = Mdi.mProject.defaultValues.ButtonSize;
				buttonCrossingConstruction.Size = Mdi.mProject.defaultValues.ButtonSize;
				// Each call adds a new button wired to SelectComponent_Click.
				buttonCrossingConstruction.Click += SelectComponent_Click;
				mMdiParent.sTooltip.SetSuperTooltip(buttonCrossingConstruction,
					new SuperTooltipInfo(text, "", "", null, null, eTooltipColor.Fuchsia));
				mMdiParent.addToHowBar(buttonCrossingConstruction, true, true);
				mMdiParent.Focus();
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		private void StartWallView()
		{
			try
			{
				if (mMachine == 82005)
				{
					var childWallView2D = new ChildWallView2D(
						-1,
						Mdi.project.defaultValues.mWallViewInside,
						wasSavedView: false,
						mStep == 3 && Mdi.countBoxElements != 0);
					// At step 2 the first selected box sets mWallID through its 41010 ancestor,
					// and each later box adds its ancestor's tree IDs to mValidIDs2.
					if (mStep == 2)
					{
						foreach (MBaseObj item in mMdiParent.D3DModelCache.boxCollection)
						{
							if (childWallView2D.mWallID < 0)
							{
								childWallView2D.mWallID = mMdiParent.NcTree.NODE_FindParent(item.mTreeID, 41010);
							}
							else
							{
								if (childWallView2D.mValidIDs2 == null)
								{
									childWallView2D.mValidIDs2 = new longCollectionW(0);
								}
								childWallView2D.mValidIDs2.Add(
									mMdiParent.NcTree.BOUGH_GetTreeIDs(mMdiParent.NcTree.NODE_FindParent(item.mTreeID, 41010)));
							}
						}
					}
					else
					{
						if (childWallView2D.mWallID < 0)
						{
							childWallView2D.mWallID = mMdiParent.NcTree.NODE_FindParent(mCurrentTreeID, 41010);
						}
						childWallView2D.mValidIDs = new longCollectionW(0);
						foreach (MBaseObj item2 in mMdiParent.D3DModelCache.boxCollection)
						{
							// Keeps only boxes below a 41010 node that are not 41010 nodes and
							// whose filter number lies outside 40000–40009; e.g. 10121 under such
							// a node is kept and 40004 is dropped.
							if (item2.filterNumber != 41010 && (item2.filterNumber < 40000 || item2.filterNumber > 40009) &&
								mMdiParent.NcTree.NODE_FindParent(item2.mTreeID, 41010) != -1)
							{
								childWallView2D.mValidIDs.Add(item2.mTreeID);
							}
						}
					}
					// Returns before the final clearing when no ancestor was found.
					if (childWallView2D.mWallID == -1)
					{
						return;
					}
					var childViewName = new ChildViewName(mMdiParent, false);
					childViewName.SetWallViewData(childWallView2D.mWallID,
						Mdi.project.defaultValues.mWallViewInside);
					childWallView2D.printManager = mMdiParent.project.PrinterDefaults.Clone();
					// If the naming call fails, the command restarts at step one instead of
					// opening the window.
					if (!childViewName.SetWindowName(childWallView2D.printManager, true, true))
					{
						SetStepOne();
						return;
					}
					childWallView2D.Text = childViewName.WindowName;
					childWallView2D.mViewNumber = childViewName.ViewNumber;
					childWallView2D.SetViewInfo(null, 82005, childViewName.mViewInfo.viewCaption);
					Mdi.ShowDialogInMenu(childWallView2D.Text);
					if (Mdi.cntChilds < 1)
					{
						childWallView2D.WindowState = FormWindowState.Maximized;
					}
					Mdi.AddChild(childWallView2D, true);
				}
				else if (mMachine == 82011)
				{
					var childCeilingView2D = new ChildCeilingView2D(
						-1,
						mbMaximized: false,
						mbMirror: false,
						mStep == 3 && Mdi.countBoxElements != 0, mMachine);
					if (mStep == 2)
					{
						foreach (MBaseObj item3 in mMdiParent.D3DModelCache.boxCollection)
						{
							if (childCeilingView2D.mWallID < 0)
							{
								childCeilingView2D.mWallID = mMdiParent.NcTree.NODE_FindParent(item3.mTreeID, 80240);
							}
							else
							{
								if (childCeilingView2D.mValidIDs2 == null)
								{
									childCeilingView2D.mValidIDs2 = new longCollectionW(0);
								}
								childCeilingView2D.mValidIDs2.Add(
									mMdiParent.NcTree.BOUGH_GetTreeIDs(mMdiParent.NcTree.NODE_FindParent(item3.mTreeID, 80240)));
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
						foreach (MBaseObj item4 in mMdiParent.D3DModelCache.boxCollection)
						{
							if (item4.filterNumber != 80240 && (item4.filterNumber < 90000 || item4.filterNumber > 90006) &&
								mMdiParent.NcTree.NODE_FindParent(item4.mTreeID, 80240) != -1)
							{
								childCeilingView2D.mValidIDs.Add(item4.mTreeID);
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
				else if (mView != null)
				{
					// Rebuilds the existing view's component list with the same rule as step 3
					// above, then activates and redraws it.
					mView.mValidIDs = new longCollectionW(0);
					foreach (MBaseObj item5 in mMdiParent.D3DModelCache.boxCollection)
					{
						if (item5.filterNumber != 41010 && (item5.filterNumber < 40000 || item5.filterNumber > 40009) &&
							mMdiParent.NcTree.NODE_FindParent(item5.mTreeID, 41010) != -1)
						{
							mView.mValidIDs.Add(item5.mTreeID);
						}
					}
					mView.Activate();
					mView.RefreshSolidModel(true);
				}
				// Reached by every branch that did not return early.
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();
				mMdiParent.CommandsClear();
			}
			catch (Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}
	}
}
