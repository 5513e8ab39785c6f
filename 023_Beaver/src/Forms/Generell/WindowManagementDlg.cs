using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Intern;
using Beaver.Intern.Views;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.Forms;
using BeaverDll.View2D;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
using GroupPanel = DevComponents.DotNetBar.Controls.GroupPanel;

namespace Beaver.Forms.Generell
{
	internal class WindowManagementDlg : BeaverBaseForm
	{
		private Office2007Form dlg;

		private List<List<string>> mDelViews = new List<List<string>>();

		private List<string> nums;

		private MDIParent mMdiParent;

		private IContainer components;

		private AdvTree viewSelectionTree;

		private NodeConnector nodeConnector1;

		private PictureBox picBoxPreview;

		private ButtonX btnPrintOptions;

		private GroupPanel groupPanel1;

		private CheckBoxX cBoxVertikal;

		private CheckBoxX cBoxHorizontal;

		private CheckBoxX cBoxUeberlappen;

		private CheckBoxX cBoxNoChanges;

		private ElementStyle elementStyle1;

		private ColumnHeader columnHeaderWindow;

		private ColumnHeader columnHeaderPrint;

		private ColumnHeader columnHeaderOpened;

		private ImageList imageListViews;

		private LabelX lblNoPreview;

		private Node nodeAll;

		private Cell AllCellPrint;

		private Cell AllCellOpen;

		private ElementStyle elementStyle2;

		private ElementStyle elementStyle3;

		private ElementStyle elementStyle4;

		private ColumnHeader columnHeaderDelete;

		private Cell AllCellDelete;

		private ColumnHeader columnHeaderNumber;

		private ButtonX btnClearInactive;

		private string tbiOldVal = "";

		private ContextMenuStrip cmsTree;

		private ToolStripMenuItem tsmiChange;

		internal WindowManagementDlg(MDIParent parent)
		{
			try
			{
				mMdiParent = parent;
				// Without a parent the form is left uninitialized. The controls are null, so Load
				// would fail and log the error.
				if (mMdiParent == null)
				{
					return;
				}
				InitializeComponent();
				columnHeaderOpened.Text = mMdiParent.StrMan.FindStringByKey("Open");
				columnHeaderPrint.Text = mMdiParent.StrMan.FindStringByKey("Print");
				columnHeaderWindow.Text = mMdiParent.StrMan.FindStringByKey("Fenster");
				columnHeaderDelete.Text = mMdiParent.StrMan.FindStringByKey("Delete");
				columnHeaderNumber.Text = mMdiParent.StrMan.FindStringByKey("PlanNumShort");
				// Hides the inherited standard buttons, which InitializeComponent turns on.
				buttonFromStandardVisible = (buttonStandardVisible = false);
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private void WindowManagementDlg_Load(object sender, EventArgs e)
		{
			try
			{
				nums = new List<string>();
				// The -1 tag marks the "all" row and its cells. Every loop and check handler skips
				// items carrying it.
				nodeAll.Tag = -1;
				AllCellOpen.Tag = -1;
				AllCellPrint.Tag = -1;
				// Three buckets, matched to the caption split in OpenOrCloseViews.
				mDelViews.Add(new List<string>());
				mDelViews.Add(new List<string>());
				mDelViews.Add(new List<string>());
				CreateAllParents();
				viewSelectionTree.BeginUpdate();
				int menuIndex = 0;
				// The window menu lists view entries first, and the first item marked BeginGroup
				// ends that block. Each entry is checked against the open MDI children by caption.
				// If no child matches, the entry is looked up in the closed-view list. The loop
				// assumes such a separator item exists.
				while (!mMdiParent.WindowMenu.SubItems[menuIndex].BeginGroup)
				{
					bool isOpen = false;
					string viewCaption = mMdiParent.WindowMenu.SubItems[menuIndex].Text;
					foreach (ChildViewBase mdiChild in mMdiParent.MdiChildren)
					{
						string viewNumber = mMdiParent.NcTree.NODE_AttribGet("ViewNr", mdiChild.mViewTreeID);
						// Open children with no tree ID or no stored number fall back to the
						// number kept on the child itself.
						if (mdiChild.mViewTreeID < 0 || viewNumber == null || viewNumber == "")
						{
							viewNumber = mdiChild.mViewNumber;
						}
						if (!(mdiChild.Text == viewCaption))
						{
							continue;
						}
						if (mdiChild is ChildView2D)
						{
							eViewTypes viewTyp = ((ChildView2D)mdiChild).mVisualAngles.viewTyp;
							// Machine number 82004 is always listed under Cut, whatever angle type
							// the view carries.
							if (((ChildView2D)mdiChild).viewInfo.machineNumber == 82004)
							{
								viewTyp = eViewTypes.Cut;
							}
							CreateWindowNode(GetParentNodeFromAdvTree(viewTyp, isChildView2D: true), viewCaption, isOpened: true, viewNumber, mdiChild.mViewTreeID);
						}
						else if (mdiChild is ChildView3D)
						{
							CreateWindowNode(GetParentNodeFromAdvTree(eViewTypes._3DView), viewCaption, isOpened: true, viewNumber, mdiChild.mViewTreeID);
						}
						isOpen = true;
						break;
					}
					if (isOpen)
					{
						menuIndex++;
						continue;
					}
					int closedViewID = mMdiParent.comData.mClosedViewList.Find(viewCaption);
					if (mMdiParent.NcTree.NODE_SetAsCurrent(closedViewID))
					{
						string closedViewNumber = mMdiParent.NcTree.NODE_AttribGet("ViewNr", closedViewID);
						int machineNumber = mMdiParent.NcTree.NODE_GetMachineNumber();
						// Closed 2D views have machine numbers in 82001–82017, excluding 82002.
						// Their type is Area3DPlan unless it is fixed by 82004 or 82010, or read
						// from the stored angle attribute. 82002 goes under the 3D parent.
						if (machineNumber > 82000 && machineNumber < 82018 && machineNumber != 82002)
						{
							eViewTypes viewType = eViewTypes.Area3DPlan;
							if (machineNumber == 82004)
							{
								viewType = eViewTypes.Cut;
							}
							else
							{
								if (machineNumber == 82010)
								{
									viewType = eViewTypes.ViewXYZ;
								}
								else
								{
									MCppLink.AttributeW attributeW = mMdiParent.NcTree.NODE_AttribGet("VisualAngles.viewTyp");
									if (attributeW != null)
									{
										viewType = (eViewTypes)int.Parse(attributeW.cVal);
									}
								}
							}
							CreateWindowNode(GetParentNodeFromAdvTree(viewType, isChildView2D: true), viewCaption, isOpened: false, closedViewNumber, closedViewID);
						}
						else if (machineNumber == 82002)
						{
							CreateWindowNode(GetParentNodeFromAdvTree(eViewTypes._3DView), viewCaption, isOpened: false, closedViewNumber, closedViewID);
						}
					}
					menuIndex++;
				}
				viewSelectionTree.EndUpdate();
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private void CreateWindowNode(Node parentNode, string childText, bool isOpened, string valNr, int nodeID)
		{
			try
			{
				if (parentNode == null)
				{
					return;
				}
				Node node = new Node();
				node.Tag = nodeID;
				node.Text = childText;
				Cell printCell = new Cell(mMdiParent.StrMan.FindStringByKey("Print"));
				Cell openCell = new Cell(mMdiParent.StrMan.FindStringByKey("Open"));
				openCell.Checked = isOpened;
				openCell.CheckBoxVisible = (printCell.CheckBoxVisible = true);
				Cell deleteCell = new Cell(mMdiParent.StrMan.FindStringByKey("Delete"));
				deleteCell.CheckBoxVisible = (printCell.CheckBoxVisible = true);
				Cell numberCell = new Cell("number");
				numberCell.StyleNormal = new ElementStyle();
				numberCell.StyleNormal.TextAlignment = eStyleTextAlignment.Far;
				// The plan number stored on the tree node is preferred. Without one, the caption
				// text before the first ':' is used.
				if (valNr != null && valNr.Length > 0)
				{
					numberCell.Text = valNr;
				}
				else
				{
					numberCell.Text = childText.Split(':')[0].Trim();
				}
				if (!nums.Contains(valNr))
				{
					nums.Add(valNr);
				}
				node.Cells.Add(printCell);
				node.Cells.Add(openCell);
				node.Cells.Add(deleteCell);
				node.Cells.Add(numberCell);
				parentNode.Nodes.Add(node);
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private void tbi_LostFocus(object sender, EventArgs e)
		{
			try
			{
				TextBoxX textBoxX = sender as TextBoxX;
				// Counting runs against the tree, which still holds the old value until OK. So the
				// edited row is not counted, and any match means another row already uses the
				// number. Where that happens, the old text is restored.
				if (textBoxX.Text == tbiOldVal)
				{
					return;
				}
				int matchCount = 0;
				foreach (Node parentNode in viewSelectionTree.Nodes)
				{
					foreach (Node node in parentNode.Nodes)
					{
						if (node.Cells[4].Text == textBoxX.Text)
						{
							matchCount++;
						}
					}
				}
				if (matchCount > 0)
				{
					textBoxX.Text = tbiOldVal;
					dlg.TopMost = false;
					MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("PlanNumError"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					dlg.TopMost = true;
				}
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private void tbi_GotFocus(object sender, EventArgs e)
		{
			try
			{
				TextBoxX textBoxX = sender as TextBoxX;
				tbiOldVal = textBoxX.Text;
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private void tbi_TextChanged(object sender, EventArgs e)
		{
			try
			{
				TextBoxX textBoxX = sender as TextBoxX;
				if (textBoxX.Text.Length == 0)
				{
					return;
				}
				int result = 0;
				if (!int.TryParse(textBoxX.Text, out result))
				{
					// Only digits are accepted. The character just before the caret, normally the
					// one just typed, is removed. A paste that ends at position 0 would make
					// Remove throw, and that exception is swallowed.
					int selectionStart = textBoxX.SelectionStart;
					textBoxX.Text = textBoxX.Text.Remove(selectionStart - 1, 1);
				}
			}
			catch (Exception)
			{
			}
		}

		private Node GetParentNodeFromAdvTree(eViewTypes viewType, bool isChildView2D = false)
		{
			try
			{
				Node node = null;
				foreach (Node candidate in viewSelectionTree.Nodes)
				{
					// Skips the "all" row, tagged -1. A 2D view matches only a parent whose tag is
					// the same eViewTypes value. A 3D view matches only the untagged parent that
					// CreateAllParents adds first. With no match, node stays null and the
					// exception is logged, so the caller gets null and CreateWindowNode adds
					// nothing.
					if ((candidate.Tag is int && (int)candidate.Tag == -1) || (isChildView2D && ((!(candidate.Tag is eViewTypes)) || viewType != (eViewTypes)candidate.Tag)) || (!isChildView2D && candidate.Tag != null))
					{
						continue;
					}
					node = candidate;
					break;
				}
				// Parent rows start hidden in CreateParentNode and CreateAllParents. A view type's
				// group appears only once a child is placed under it.
				node.Visible = true;
				return node;
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
				return null;
			}
		}

		private bool CreateParentNode(int ImageIndex, string text, eViewTypes type)
		{
			try
			{
				Node node = new Node();
				node.ImageIndex = ImageIndex;
				node.Text = text;
				node.Tag = type;
				node.ExpandAll();
				node.Expand();
				node.Visible = false;
				viewSelectionTree.Nodes.Add(node);
				return true;
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
				return false;
			}
		}

		private void viewSelectionTree_AfterCheck(object sender, AdvTreeCellEventArgs e)
		{
			// Unsubscribed while this handler sets other cells' Checked, so those changes do not
			// re-enter it. The finally block restores the subscription on every path, including
			// the early returns.
			viewSelectionTree.AfterCheck -= viewSelectionTree_AfterCheck;
			try
			{
				if (e.Cell == null)
				{
					return;
				}
				if (e.Cell.Tag is int && (int)e.Cell.Tag == -1)
				{
					return;
				}
				// Per-row cell layout, as added in CreateWindowNode: 0 is the node text, 1 Print,
				// 2 Open, 3 Delete, 4 plan number. The rules kept here are that printing requires
				// the view to be open, and that Print and Delete exclude each other. Whenever a
				// row leaves a column unset, the matching "all" cell is cleared.
				if (e.Cell == viewSelectionTree.SelectedNode.Cells[2])
				{
					if (!viewSelectionTree.SelectedNode.Cells[2].Checked && viewSelectionTree.SelectedNode.Cells[1].Checked)
					{
						viewSelectionTree.SelectedNode.Cells[1].Checked = false;
						AllCellPrint.Checked = false;
					}
					if (!viewSelectionTree.SelectedNode.Cells[2].Checked)
					{
						AllCellOpen.Checked = false;
					}
					if (viewSelectionTree.SelectedNode.Cells[3].Checked)
					{
						AllCellDelete.Checked = false;
					}
				}
				else if (e.Cell == viewSelectionTree.SelectedNode.Cells[1])
				{
					if (viewSelectionTree.SelectedNode.Cells[1].Checked && !viewSelectionTree.SelectedNode.Cells[2].Checked)
					{
						viewSelectionTree.SelectedNode.Cells[2].Checked = true;
					}
					if (viewSelectionTree.SelectedNode.Cells[3].Checked && viewSelectionTree.SelectedNode.Cells[1].Checked)
					{
						viewSelectionTree.SelectedNode.Cells[3].Checked = false;
					}
					if (!viewSelectionTree.SelectedNode.Cells[1].Checked)
					{
						AllCellPrint.Checked = false;
					}
					if (!viewSelectionTree.SelectedNode.Cells[3].Checked)
					{
						AllCellDelete.Checked = false;
					}
				}
				else if (e.Cell == viewSelectionTree.SelectedNode.Cells[3])
				{
					if (viewSelectionTree.SelectedNode.Cells[3].Checked && !viewSelectionTree.SelectedNode.Cells[1].Checked)
					{
						viewSelectionTree.SelectedNode.Cells[3].Checked = true;
					}
					if (viewSelectionTree.SelectedNode.Cells[3].Checked && viewSelectionTree.SelectedNode.Cells[1].Checked)
					{
						viewSelectionTree.SelectedNode.Cells[1].Checked = false;
					}
					if (!viewSelectionTree.SelectedNode.Cells[1].Checked)
					{
						AllCellPrint.Checked = false;
					}
					if (viewSelectionTree.SelectedNode.Cells[2].Checked)
					{
						AllCellOpen.Checked = false;
					}
				}
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
			finally
			{
				viewSelectionTree.AfterCheck += viewSelectionTree_AfterCheck;
			}
		}

		private void SetViewNumber()
		{
			for (int parentIndex = viewSelectionTree.Nodes.Count - 1; parentIndex >= 0; parentIndex--)
			{
				Node node = viewSelectionTree.Nodes[parentIndex];
				if (!(node.Tag is int) || (int)node.Tag != -1)
				{
					for (int childIndex = node.Nodes.Count - 1; childIndex >= 0; childIndex--)
					{
						Node childNode = node.Nodes[childIndex];
						string viewNumber = childNode.Cells[4].Text;
						// Only rows whose tag is a tree ID above 0 get their number written back
						// to the tree. Open children are matched by caption and updated in memory.
						if (int.Parse(childNode.Tag.ToString()) > 0)
						{
							mMdiParent.NcTree.NODE_AttribSet("ViewNr", viewNumber, int.Parse(childNode.Tag.ToString()), false);
						}
						foreach (ChildViewBase mdiChild in mMdiParent.MdiChildren)
						{
							if (mdiChild.Text == childNode.Cells[0].Text)
							{
								mdiChild.mViewNumber = viewNumber;
							}
						}
					}
				}
			}
		}

		private bool OpenOrCloseViews()
		{
			try
			{
				// The save-view prompt settings are forced so that closing children below neither
				// asks nor skips saving. The originals are restored afterwards. If an exception is
				// thrown in between, the forced values stay in place.
				bool isToSave = mMdiParent.project.defaultValues.mAskForSaveViewDlg.IsToSave;
				bool dontShowSaveViewQuestion = mMdiParent.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = true;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.IsToSave = true;
				// Walked from the back so that opening or closing children cannot shift indices
				// still to be visited.
				for (int parentIndex = viewSelectionTree.Nodes.Count - 1; parentIndex >= 0; parentIndex--)
				{
					Node node = viewSelectionTree.Nodes[parentIndex];
					if (node.Tag is int && (int)node.Tag == -1)
					{
						continue;
					}
					for (int childIndex = node.Nodes.Count - 1; childIndex >= 0; childIndex--)
					{
						Node childNode = node.Nodes[childIndex];
						// Rows marked Delete are not opened or closed here. They are collected
						// into mDelViews for DeleteViews. They are bucketed by where the first ':'
						// sits in the caption: position 2, position 3, or anywhere else, including
						// not found.
						if (!childNode.Cells[3].Checked)
						{
							if (childNode.Cells[2].Checked)
							{
								OpenSingleChild(childNode.Text, cBoxNoChanges.Checked);
								continue;
							}
							foreach (ChildViewBase mdiChild in mMdiParent.MdiChildren)
							{
								if (!(mdiChild.Text != childNode.Text))
								{
									// The thumbnail is taken before Close, while the child still
									// exists.
									ShowPreview(mdiChild);
									mdiChild.BringToFront();
									mdiChild.Close();
									break;
								}
							}
						}
						else if (childNode.Text.IndexOf(':') == 2)
						{
							mDelViews[0].Add(childNode.Text);
						}
						else if (childNode.Text.IndexOf(':') == 3)
						{
							mDelViews[1].Add(childNode.Text);
						}
						else
						{
							mDelViews[2].Add(childNode.Text);
						}
					}
				}
				mMdiParent.mSaveAllWindows = false;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = dontShowSaveViewQuestion;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.IsToSave = isToSave;
				return true;
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
				return false;
			}
		}

		private bool DeleteViews()
		{
			try
			{
				bool isToSave = mMdiParent.project.defaultValues.mAskForSaveViewDlg.IsToSave;
				bool dontShowSaveViewQuestion = mMdiParent.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion;
				bool mSaveAllWindows = mMdiParent.mSaveAllWindows;
				// Deletion runs with saving suppressed: mSaveAllWindows is set, and the prompt is
				// turned off with IsToSave false. Closed windows are therefore discarded rather
				// than saved. The previous values are restored at the end.
				mMdiParent.mSaveAllWindows = true;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = true;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.IsToSave = false;
				for (int parentIndex = viewSelectionTree.Nodes.Count - 1; parentIndex >= 0; parentIndex--)
				{
					Node node = viewSelectionTree.Nodes[parentIndex];
					if (node.Tag is int && (int)node.Tag == -1)
					{
						continue;
					}
					// The delete buckets are processed for every non-"all" parent row, not once.
					// After the first pass, later lookups of the same caption find nothing in the
					// closed-view list or among the children. DeleteMenuItem is still called again
					// for each caption.
					for (int bucketIndex = mDelViews.Count - 1; bucketIndex >= 0; bucketIndex--)
					{
						List<string> list = mDelViews[bucketIndex];
						list.Sort();
						for (int captionIndex = list.Count - 1; captionIndex >= 0; captionIndex--)
						{
							// A stored (closed) view is removed from the tree and from the
							// closed-view list by its tree ID. An open view is matched by caption
							// instead.
							if (mMdiParent.comData.mClosedViewList.Find(list[captionIndex]) >= 0)
							{
								int closedViewID = mMdiParent.comData.mClosedViewList.Find(list[captionIndex]);
								mMdiParent.NcTree.BOUGH_Delete(closedViewID);
								mMdiParent.comData.mClosedViewList.Remove(closedViewID);
							}
							else
							{
								foreach (ChildViewBase mdiChild in mMdiParent.MdiChildren)
								{
									if (!(mdiChild.Text == list[captionIndex]))
									{
										continue;
									}
									int mViewTreeID = mdiChild.mViewTreeID;
									// An open child that has no closed-view entry is simply
									// closed. Only one that also has such an entry gets its tree
									// bough deleted and, for 3D, the 3D child counter decremented.
									if (mMdiParent.comData.mClosedViewList.Find(mdiChild.Text) < 0)
									{
										mdiChild.Close();
										break;
									}
									if (mViewTreeID > 0)
									{
										mMdiParent.NcTree.BOUGH_Delete(mViewTreeID);
									}
									if (mdiChild is ChildView3D)
									{
										mMdiParent.mCntView3DChilds--;
										break;
									}
									break;
								}
							}
							mMdiParent.DeleteMenuItem(list[captionIndex]);
						}
					}
					mMdiParent.deactivate2DView();
				}
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = dontShowSaveViewQuestion;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.IsToSave = isToSave;
				mMdiParent.mSaveAllWindows = mSaveAllWindows;
				return true;
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
				return false;
			}
		}

		private bool DeleteInactiveViews()
		{
			try
			{
				int removedCount = 0;
				bool isToSave = mMdiParent.project.defaultValues.mAskForSaveViewDlg.IsToSave;
				bool dontShowSaveViewQuestion = mMdiParent.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion;
				bool mSaveAllWindows = mMdiParent.mSaveAllWindows;
				mMdiParent.mSaveAllWindows = true;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = true;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.IsToSave = false;
				int menuIndex = 0;
				// The same window-menu scan as on load. Here only closed views with machine
				// numbers 82003, 82005, 82006, 82009 or 82013 are tested. Such a view is removed
				// when the ID read from its attributes is not found in the tree.
				while (!mMdiParent.GetWindowItem().SubItems[menuIndex].BeginGroup)
				{
					int viewID = mMdiParent.comData.mClosedViewList.Find(mMdiParent.GetWindowItem().SubItems[menuIndex].Text);
					if (!mMdiParent.NcTree.NODE_SetAsCurrent(viewID))
					{
						menuIndex++;
						continue;
					}
					int machineNumber = mMdiParent.NcTree.NODE_GetMachineNumber();
					if (machineNumber != 82005 && machineNumber != 82003 && machineNumber != 82006 && machineNumber != 82013 && machineNumber != 82009)
					{
						menuIndex++;
						continue;
					}
					if (!IDExists(IDFromView(viewID)))
					{
						mMdiParent.NcTree.BOUGH_Delete(viewID);
						mMdiParent.comData.mClosedViewList.Remove(viewID);
						removedCount++;
					}
					menuIndex++;
				}
				for (int i = 0; i < mMdiParent.MdiChildren.Length; i++)
				{
					Form form = mMdiParent.MdiChildren[i];
					if (!(form is ChildViewBase))
					{
						continue;
					}
					ChildViewBase childViewBase = form as ChildViewBase;
					int validationID = childViewBase.GetValidationID();
					// -1 from GetValidationID means the child has no linked ID, and it is left
					// alone. Otherwise, a child whose ID is gone is deleted from the tree, if it
					// has a tree ID above 0, and closed.
					if (validationID != -1 && !IDExists(validationID))
					{
						if (childViewBase.mViewTreeID > 0)
						{
							mMdiParent.NcTree.BOUGH_Delete(childViewBase.mViewTreeID);
							mMdiParent.comData.mClosedViewList.Remove(childViewBase.mViewTreeID);
							childViewBase.Close();
						}
						else
						{
							childViewBase.Close();
						}
						removedCount++;
					}
				}
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = dontShowSaveViewQuestion;
				mMdiParent.project.defaultValues.mAskForSaveViewDlg.IsToSave = isToSave;
				mMdiParent.mSaveAllWindows = mSaveAllWindows;
				SetViewNumber();
				// The count includes both removed stored views and handled open children. The
				// message is shown only when something was removed.
				if (removedCount != 0)
				{
					MessageBoxEx.Show($"Es wurden {removedCount} inaktive Ansichten entfernt.", Text);
				}
				return true;
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
				return false;
			}
		}

		private bool IDExists(int id)
		{
			// NODE_SetCurrent returns whether the ID could be made current. This changes the
			// tree's current node as a side effect.
			return mMdiParent.NcTree.NODE_SetCurrent(id);
		}

		private HashSet<int> IDsFromView(ClosedViewList.ClosedView view)
		{
			mMdiParent.mProject.NcTree.NODE_SetAsCurrent(view.mID);
			MCppLink.AttributeW attributeW = null;
			// Attribute names are tried in turn until one exists on the current node. HashSet
			// enumeration order is not guaranteed, so if a node carries several of these
			// attributes, which one wins is not fixed. An attribute value that is not an integer
			// makes int.Parse throw.
			HashSet<string>.Enumerator enumerator = CollectionUtils.HashSet("PartID", "RoofSectionID", "ValidID", "WallID", "DormerID").GetEnumerator();
			while (attributeW == null && enumerator.MoveNext())
			{
				string current = enumerator.Current;
				attributeW = mMdiParent.mProject.NcTree.NODE_AttribGet(current);
			}
			if (attributeW != null)
			{
				return CollectionUtils.HashSet<int>(int.Parse(attributeW.cVal));
			}
			return CollectionUtils.EmptyHashSet<int>();
		}

		private int IDFromView(int viewID)
		{
			// Sets the current node first, because NODE_AttribGet without an ID reads from the
			// current node. It returns -1 when none of the ID attributes is present.
			mMdiParent.NcTree.NODE_SetAsCurrent(viewID);
			MCppLink.AttributeW attributeW = null;
			HashSet<string>.Enumerator enumerator = CollectionUtils.HashSet("PartID", "RoofSectionID", "ValidID", "WallID", "DormerID").GetEnumerator();
			while (attributeW == null && enumerator.MoveNext())
			{
				string current = enumerator.Current;
				attributeW = mMdiParent.mProject.NcTree.NODE_AttribGet(current);
			}
			if (attributeW != null)
			{
				return int.Parse(attributeW.cVal);
			}
			// -1 never names a node here, so IDExists(-1) decides whether the view counts as
			// inactive.
			return -1;
		}

		private void ShowPreview(ChildViewBase view)
		{
			try
			{
				if (view is ChildViewBase2D)
				{
					using Bitmap bitmap = ((D2DGraphics)view.graphics2D).CreateBitmap();
					picBoxPreview.Image = bitmap.GetThumbnailImage(picBoxPreview.Width, picBoxPreview.Height, null, IntPtr.Zero);
				}
				else
				{
					if (!((ChildView3D)view).Save3DViewToTempFile())
					{
						return;
					}
					using Bitmap tempBitmap = new Bitmap(Globals.mTexturePath + "temp.bmp");
					picBoxPreview.Image = tempBitmap.GetThumbnailImage(picBoxPreview.Width, picBoxPreview.Height, null, IntPtr.Zero);
				}
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		protected override bool EndOK()
		{
			try
			{
				// The order matters. Plan numbers are written first. Open and close run before
				// deletion, because deletion uses the mDelViews lists they fill. Printing runs
				// last, on the children that are open by then. If a step returns false, later
				// steps are skipped, but the dialog still closes because true is returned.
				SetViewNumber();
				if (!OpenOrCloseViews())
				{
					return true;
				}
				if (!DeleteViews())
				{
					return true;
				}
				// cBoxNoChanges keeps windows maximized. Otherwise they are set to Normal first,
				// because LayoutMdi arranges only non-maximized children. Cascade is used when
				// that box is checked, then horizontal tiling, and vertical tiling by default.
				if (!cBoxNoChanges.Checked)
				{
					foreach (Form mdiChild in mMdiParent.MdiChildren)
					{
						((ChildViewBase)mdiChild).WindowState = FormWindowState.Normal;
					}
					if (cBoxUeberlappen.Checked)
					{
						mMdiParent.LayoutMdi(MdiLayout.Cascade);
					}
					else if (cBoxHorizontal.Checked)
					{
						mMdiParent.LayoutMdi(MdiLayout.TileHorizontal);
					}
					else
					{
						mMdiParent.LayoutMdi(MdiLayout.TileVertical);
					}
				}
				else
				{
					foreach (Form mdiChild2 in mMdiParent.MdiChildren)
					{
						((ChildViewBase)mdiChild2).WindowState = FormWindowState.Maximized;
					}
				}
				if (mMdiParent.ActiveChild != null)
				{
					((ChildViewBase)mMdiParent.ActiveChild).ChildViewBase_Activated(true);
				}
				PrintAllViews();
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
			return true;
		}

		private void CreateAllParents()
		{
			try
			{
				Node node = new Node();
				node.Expand();
				// The untagged first parent receives 3D children through GetParentNodeFromAdvTree.
				// The other parents are tagged with their eViewTypes value.
				node.Text = mMdiParent.StrMan.genRL._3D_Ansicht;
				node.ImageIndex = 9;
				node.Visible = false;
				viewSelectionTree.Nodes.Add(node);
				CreateParentNode(2, mMdiParent.StrMan.genRL.Draufsicht, eViewTypes.Top);
				CreateParentNode(6, mMdiParent.StrMan.genRL.Ansicht_Links, eViewTypes.Left);
				CreateParentNode(7, mMdiParent.StrMan.genRL.Ansicht_Rechts, eViewTypes.Right);
				CreateParentNode(3, mMdiParent.StrMan.genRL.Ansicht_Vorn, eViewTypes.Front);
				CreateParentNode(4, mMdiParent.StrMan.genRL.Ansicht_Hinten, eViewTypes.Back);
				CreateParentNode(8, mMdiParent.StrMan.FindStringByKey("Perspektive"), eViewTypes._3DView);
				CreateParentNode(5, mMdiParent.StrMan.FindStringByKey("Profilzeichnung"), eViewTypes.Profile);
				CreateParentNode(0, mMdiParent.StrMan.genRL.Bautl_Zei, eViewTypes.Plan);
				CreateParentNode(13, mMdiParent.StrMan.genRL.Schnitt, eViewTypes.Cut);
				CreateParentNode(1, mMdiParent.StrMan.genRL.Ansicht_Wand, eViewTypes.Wall);
				CreateParentNode(14, mMdiParent.StrMan.FindStringByKey("Deckenansicht"), eViewTypes.BlanketView);
				CreateParentNode(15, mMdiParent.StrMan.FindStringByKey("Gaubenansicht"), eViewTypes.DormerView);
				CreateParentNode(10, mMdiParent.StrMan.FindStringByKey("Area3D"), eViewTypes.Area3D);
				CreateParentNode(11, mMdiParent.StrMan.FindStringByKey("plan"), eViewTypes.Area3DPlan);
				CreateParentNode(12, mMdiParent.StrMan.FindStringByKey("UserDefView"), eViewTypes.ViewXYZ);
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private void btnPrintOptions_Click(object sender, EventArgs e)
		{
			try
			{
				ViewPropertieBase viewPropertieBase = null;
				// Acts only on a child row. For a closed view, the print settings are edited
				// inside the serialized ViewProps and written back. For an open 2D view, its live
				// printManager is edited.
				if (viewSelectionTree.SelectedNode?.Parent == null)
				{
					return;
				}
				if (viewSelectionTree.SelectedNode.Parent.Tag is eViewTypes)
				{
					int closedViewID = mMdiParent.comData.mClosedViewList.Find(viewSelectionTree.SelectedNode.Text);
					if (mMdiParent.NcTree.NODE_SetAsCurrent(closedViewID))
					{
						MCppLink.AttributeW attributeW = mMdiParent.NcTree.NODE_AttribGet("ViewProps");
						if (attributeW == null || attributeW.cVal == "")
						{
							return;
						}
						viewPropertieBase = ViewPropertieBase.DeSerializeMe(attributeW.cVal);
					}
					else
					{
						foreach (Form mdiChild in mMdiParent.MdiChildren)
						{
							if (!(mdiChild.Text == viewSelectionTree.SelectedNode.Cells[0].Text) || !(mdiChild is ChildViewBase))
							{
								continue;
							}
							if (mdiChild is ChildViewBase2D)
							{
								ChildViewBase2D childViewBase2D = mdiChild as ChildViewBase2D;
								childViewBase2D.printManager = EditChildPrintOption(childViewBase2D.printManager);
								childViewBase2D.RefreshLayout(true);
							}
							return;
						}
					}
				}
				if (viewPropertieBase != null && viewPropertieBase.PrintMan != null)
				{
					viewPropertieBase.PrintMan = EditChildPrintOption(viewPropertieBase.PrintMan);
					mMdiParent.NcTree.NODE_AttribSet("ViewProps", viewPropertieBase.SerializeMe());
				}
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private PrintManager EditChildPrintOption(PrintManager printMan)
		{
			try
			{
				using ProjectOptionsDlg projectOptionsDlg = new ProjectOptionsDlg(mMdiParent, printMan, false);
				projectOptionsDlg.Text = mMdiParent.StrMan.FindStringByKey("Fenster-Einstell");
				projectOptionsDlg.ShowDialog();
				// Cancelling keeps the passed settings unchanged. An exception yields null, which
				// is then assigned to the caller's field.
				if (projectOptionsDlg.isOK)
				{
					printMan = projectOptionsDlg.printManager;
				}
				return printMan;
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
				return null;
			}
		}

		private void PrintAllViews()
		{
			try
			{
				foreach (Node parentNode in viewSelectionTree.Nodes)
				{
					if (parentNode.Tag is int && (int)parentNode.Tag == -1)
					{
						continue;
					}
					foreach (Node node in parentNode.Nodes)
					{
						if (!node.Cells[1].Checked)
						{
							continue;
						}
						foreach (Form mdiChild in mMdiParent.MdiChildren)
						{
							if (!(mdiChild.Text != node.Text))
							{
								if (mdiChild is ChildViewBase2D childViewBase2D)
								{
									childViewBase2D.PrintChild(false, false);
								}
								if (mdiChild is ChildView3D childView3D)
								{
									// The 3D child is maximized only for printing, then returned
									// to its previous state. This presumably gives the render the
									// full window size.
									FormWindowState windowState = childView3D.WindowState;
									childView3D.WindowState = FormWindowState.Maximized;
									childView3D.PrintCurrendView(false, false);
									childView3D.WindowState = windowState;
								}
							}
						}
					}
				}
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private void viewSelectionTree_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
		{
			// A double-click in the plan-number column or to its right edits the number. Anywhere
			// else it opens that view alone, maximized, and closes the dialog.
			if (e.X >= viewSelectionTree.Columns[4].Bounds.X)
			{
				if (e.Node.Cells.Count < 5)
				{
					return;
				}
				string val = e.Node.Cells[4].Text;
				string newPlanNum = changePlanNum(val);
				if (!string.IsNullOrEmpty(newPlanNum))
				{
					e.Node.Cells[4].Text = newPlanNum;
				}
				return;
			}
			if (e.Node.Tag is int && (int)e.Node.Tag == -1)
			{
				return;
			}
			// Selection handling is paused while children are minimized and reopened, so no
			// previews are rendered during the switch.
			viewSelectionTree.AfterNodeSelect -= viewSelectionTree_AfterNodeSelect;
			try
			{
				foreach (Form mdiChild in mMdiParent.MdiChildren)
				{
					mdiChild.WindowState = FormWindowState.Minimized;
				}
				OpenSingleChild(e.Node.Text, minimized: false);
				mMdiParent.ActiveChild.WindowState = FormWindowState.Maximized;
				if (mMdiParent.ActiveChild is ChildViewBase childViewBase)
				{
					if (childViewBase is ChildView3D)
					{
						mMdiParent.deactivate2DView();
					}
					childViewBase.ChildViewBase_Activated(true);
					mMdiParent.ChangeName();
					childViewBase.ZoomAll();
				}
				Close();
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
			finally
			{
				viewSelectionTree.AfterNodeSelect += viewSelectionTree_AfterNodeSelect;
			}
		}

		private void OpenSingleChild(string childText, bool minimized)
		{
			try
			{
				foreach (ChildViewBase mdiChild in mMdiParent.MdiChildren)
				{
					if (mdiChild.Text == childText)
					{
						mdiChild.Activate();
						return;
					}
				}
				int closedViewID = mMdiParent.comData.mClosedViewList.Find(childText);
				// A found ID must be above 0. The view leaves the closed-view list only when
				// CreateView succeeds.
				if (closedViewID > 0 && mMdiParent.view.CreateView(closedViewID, childText, minimized))
				{
					mMdiParent.comData.mClosedViewList.Remove(closedViewID);
				}
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private void viewSelectionTree_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
		{
			try
			{
				picBoxPreview.Image = null;
				lblNoPreview.Visible = true;
				foreach (Form mdiChild in mMdiParent.MdiChildren)
				{
					if (!(mdiChild.Text == viewSelectionTree.SelectedNode.Cells[0].Text) || !(mdiChild is ChildViewBase))
					{
						continue;
					}
					ChildViewBase childViewBase = mdiChild as ChildViewBase;
					lblNoPreview.Visible = false;
					bool wasMinimized = false;
					// A minimized child is briefly maximized so that its bitmap has a usable size.
					// It is minimized again afterwards. If saving the 3D temp file fails, the loop
					// breaks before that restore step.
					if (childViewBase.WindowState == FormWindowState.Minimized)
					{
						childViewBase.WindowState = FormWindowState.Maximized;
						wasMinimized = true;
					}
					childViewBase.RefreshSolidModel(false);
					childViewBase.ZoomAll();
					// 2D previews are drawn straight from the graphics bitmap. 3D previews go
					// through temp.bmp under the texture path, which is shared with ShowPreview.
					if (childViewBase is ChildViewBase2D)
					{
						using (Bitmap bitmap = ((D2DGraphics)((ChildViewBase2D)childViewBase).graphics2D).CreateBitmap())
						{
							picBoxPreview.Image = bitmap.GetThumbnailImage(picBoxPreview.Width, picBoxPreview.Height, null, IntPtr.Zero);
						}
					}
					else if (childViewBase is ChildView3D)
					{
						if (!((ChildView3D)childViewBase).Save3DViewToTempFile())
						{
							break;
						}
						using Bitmap tempBitmap = new Bitmap(Globals.mTexturePath + "temp.bmp");
						picBoxPreview.Image = tempBitmap.GetThumbnailImage(picBoxPreview.Width, picBoxPreview.Height, null, IntPtr.Zero);
					}
					if (wasMinimized)
					{
						childViewBase.WindowState = FormWindowState.Minimized;
					}
				}
			}
			catch (Exception obj)
			{
				Globals.AddError(obj);
			}
		}

		private void CheckAllPrint(bool isChecked)
		{
			foreach (Node parentNode in viewSelectionTree.Nodes)
			{
				// Checking all Print also checks the "all" Open cell, because printing requires
				// open views. Each row's Delete is cleared.
				if (isChecked)
				{
					AllCellOpen.Checked = true;
				}
				if (parentNode.Tag is int && (int)parentNode.Tag == -1)
				{
					continue;
				}
				foreach (Node node in parentNode.Nodes)
				{
					node.Cells[1].Checked = isChecked;
					if (node.Cells[1].Checked && !node.Cells[2].Checked)
					{
						node.Cells[2].Checked = true;
					}
					if (node.Cells[3].Checked)
					{
						node.Cells[3].Checked = false;
					}
				}
			}
		}

		private void CheckAllDelete(bool isChecked)
		{
			foreach (Node parentNode in viewSelectionTree.Nodes)
			{
				if (isChecked)
				{
					// Checking all Delete also clears Print on every row.
					AllCellOpen.Checked = true;
				}
				if (parentNode.Tag is int && (int)parentNode.Tag == -1)
				{
					continue;
				}
				foreach (Node node in parentNode.Nodes)
				{
					node.Cells[3].Checked = isChecked;
					if (isChecked)
					{
						node.Cells[1].Checked = false;
					}
				}
			}
		}

		private void CheckAllOpen(bool isChecked)
		{
			foreach (Node parentNode in viewSelectionTree.Nodes)
			{
				if (parentNode.Tag is int && (int)parentNode.Tag == -1)
				{
					continue;
				}
				foreach (Node node in parentNode.Nodes)
				{
					node.Cells[2].Checked = isChecked;
					if (!node.Cells[2].Checked && node.Cells[1].Checked)
					{
						node.Cells[1].Checked = false;
						AllCellPrint.Checked = false;
					}
					if (node.Cells[3].Checked)
					{
						node.Cells[3].Checked = false;
					}
				}
			}
		}

		private void nodeAll_NodeClick(object sender, EventArgs e)
		{
			// The "all" row has its cells toggled here by click rather than through AfterCheck,
			// whose handler ignores cells tagged -1. IsMouseDown identifies which column was
			// clicked.
			if (AllCellOpen.IsMouseDown)
			{
				AllCellOpen.Checked = !AllCellOpen.Checked;
				CheckAllOpen(AllCellOpen.Checked);
			}
			else if (AllCellPrint.IsMouseDown)
			{
				AllCellPrint.Checked = !AllCellPrint.Checked;
				CheckAllPrint(AllCellPrint.Checked);
			}
			else if (AllCellDelete.IsMouseDown)
			{
				AllCellDelete.Checked = !AllCellDelete.Checked;
				CheckAllDelete(AllCellDelete.Checked);
			}
		}

		private void btnClearInactive_Click(object sender, EventArgs e)
		{
			DeleteInactiveViews();
		}

		private void cmsTree_Opening(object sender, CancelEventArgs e)
		{
			// The menu is blocked for the "all" row and parent rows, which have fewer than five
			// cells, so Cells[4] exists when the menu runs.
			if (viewSelectionTree.SelectedNode == null || viewSelectionTree.SelectedNode.Cells.Count < 5)
			{
				e.Cancel = true;
			}
		}

		private string changePlanNum(string val)
		{
			// The dialog is kept in a field so that tbi_LostFocus can drop TopMost while its error
			// box is shown. Otherwise the box could be hidden behind the topmost dialog.
			dlg = new Office2007Form
			{
				Width = 50,
				Height = 100,
				FormBorderStyle = FormBorderStyle.FixedDialog,
				Text = viewSelectionTree.Columns[4].Text,
				StartPosition = FormStartPosition.CenterScreen,
				ShowIcon = false,
				ShowInTaskbar = false,
				MinimizeBox = false,
				MaximizeBox = false,
				TopMost = true
			};
			TextBoxX textBoxX = new TextBoxX
			{
				Left = 30,
				Top = 10,
				Width = 50,
				Text = val,
				TextAlign = HorizontalAlignment.Right
			};
			textBoxX.TextChanged += tbi_TextChanged;
			textBoxX.LostFocus += tbi_LostFocus;
			textBoxX.GotFocus += tbi_GotFocus;
			Button button = new Button
			{
				Text = mMdiParent.StrMan.FindStringByKey("Ok"),
				Left = 45,
				Width = 35,
				Top = 35,
				DialogResult = DialogResult.OK
			};
			dlg.Controls.Add(textBoxX);
			dlg.Controls.Add(button);
			dlg.AcceptButton = button;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				return textBoxX.Text;
			}
			return null;
		}

		private void tsmiChange_Click(object sender, EventArgs e)
		{
			string val = viewSelectionTree.SelectedNode.Cells[4].Text;
			string newPlanNum = changePlanNum(val);
			if (!string.IsNullOrEmpty(newPlanNum))
			{
				viewSelectionTree.SelectedNode.Cells[4].Text = newPlanNum;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Beaver.Forms.Generell.WindowManagementDlg));
			this.viewSelectionTree = new DevComponents.AdvTree.AdvTree();
			this.columnHeaderWindow = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeaderPrint = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeaderOpened = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeaderDelete = new DevComponents.AdvTree.ColumnHeader();
			this.columnHeaderNumber = new DevComponents.AdvTree.ColumnHeader();
			this.cmsTree = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiChange = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListViews = new System.Windows.Forms.ImageList(this.components);
			this.nodeAll = new DevComponents.AdvTree.Node();
			this.AllCellPrint = new DevComponents.AdvTree.Cell();
			this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
			this.AllCellOpen = new DevComponents.AdvTree.Cell();
			this.AllCellDelete = new DevComponents.AdvTree.Cell();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			this.picBoxPreview = new System.Windows.Forms.PictureBox();
			this.btnPrintOptions = new DevComponents.DotNetBar.ButtonX();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cBoxNoChanges = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cBoxVertikal = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cBoxHorizontal = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cBoxUeberlappen = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblNoPreview = new DevComponents.DotNetBar.LabelX();
			this.btnClearInactive = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.viewSelectionTree)).BeginInit();
			this.cmsTree.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).BeginInit();
			this.groupPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// viewSelectionTree
			// 
			this.viewSelectionTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.viewSelectionTree.AllowDrop = true;
			resources.ApplyResources(this.viewSelectionTree, "viewSelectionTree");
			this.viewSelectionTree.BackColor = System.Drawing.SystemColors.Window;
			this.viewSelectionTree.BackgroundStyle.Class = "TreeBorderKey";
			this.viewSelectionTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.viewSelectionTree.Columns.Add(this.columnHeaderWindow);
			this.viewSelectionTree.Columns.Add(this.columnHeaderPrint);
			this.viewSelectionTree.Columns.Add(this.columnHeaderOpened);
			this.viewSelectionTree.Columns.Add(this.columnHeaderDelete);
			this.viewSelectionTree.Columns.Add(this.columnHeaderNumber);
			this.viewSelectionTree.ContextMenuStrip = this.cmsTree;
			this.viewSelectionTree.DragDropEnabled = false;
			this.viewSelectionTree.ImageIndex = 0;
			this.viewSelectionTree.ImageList = this.imageListViews;
			this.viewSelectionTree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.viewSelectionTree.Name = "viewSelectionTree";
			this.viewSelectionTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeAll});
			this.viewSelectionTree.NodesConnector = this.nodeConnector1;
			this.viewSelectionTree.NodeStyle = this.elementStyle1;
			this.viewSelectionTree.PathSeparator = ";";
			this.viewSelectionTree.Styles.Add(this.elementStyle1);
			this.viewSelectionTree.Styles.Add(this.elementStyle2);
			this.viewSelectionTree.Styles.Add(this.elementStyle3);
			this.viewSelectionTree.Styles.Add(this.elementStyle4);
			this.viewSelectionTree.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.viewSelectionTree_AfterCheck);
			this.viewSelectionTree.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.viewSelectionTree_AfterNodeSelect);
			this.viewSelectionTree.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.viewSelectionTree_NodeDoubleClick);
			// 
			// columnHeaderWindow
			// 
			this.columnHeaderWindow.Name = "columnHeaderWindow";
			this.columnHeaderWindow.SortingEnabled = false;
			resources.ApplyResources(this.columnHeaderWindow, "columnHeaderWindow");
			this.columnHeaderWindow.Width.Absolute = 250;
			// 
			// columnHeaderPrint
			// 
			this.columnHeaderPrint.Name = "columnHeaderPrint";
			this.columnHeaderPrint.SortingEnabled = false;
			resources.ApplyResources(this.columnHeaderPrint, "columnHeaderPrint");
			this.columnHeaderPrint.Width.Absolute = 100;
			// 
			// columnHeaderOpened
			// 
			this.columnHeaderOpened.Name = "columnHeaderOpened";
			this.columnHeaderOpened.SortingEnabled = false;
			resources.ApplyResources(this.columnHeaderOpened, "columnHeaderOpened");
			this.columnHeaderOpened.Width.Absolute = 100;
			// 
			// columnHeaderDelete
			// 
			this.columnHeaderDelete.Name = "columnHeaderDelete";
			this.columnHeaderDelete.SortingEnabled = false;
			resources.ApplyResources(this.columnHeaderDelete, "columnHeaderDelete");
			this.columnHeaderDelete.Width.Absolute = 100;
			// 
			// columnHeaderNumber
			// 
			this.columnHeaderNumber.Name = "columnHeaderNumber";
			this.columnHeaderNumber.SortingEnabled = false;
			resources.ApplyResources(this.columnHeaderNumber, "columnHeaderNumber");
			this.columnHeaderNumber.Width.Absolute = 45;
			// 
			// cmsTree
			// 
			this.cmsTree.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.cmsTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiChange});
			this.cmsTree.Name = "cmsTree";
			resources.ApplyResources(this.cmsTree, "cmsTree");
			this.cmsTree.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTree_Opening);
			// 
			// tsmiChange
			// 
			this.tsmiChange.Name = "tsmiChange";
			resources.ApplyResources(this.tsmiChange, "tsmiChange");
			this.tsmiChange.Click += new System.EventHandler(this.tsmiChange_Click);
			// 
			// imageListViews
			// 
			this.imageListViews.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListViews.ImageStream")));
			this.imageListViews.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListViews.Images.SetKeyName(0, "Btn_View1Bauz.ico");
			this.imageListViews.Images.SetKeyName(1, "Btn_ViewWall.ico");
			this.imageListViews.Images.SetKeyName(2, "Btn_ViewTop2.ico");
			this.imageListViews.Images.SetKeyName(3, "Btn_ViewFront_P.ico");
			this.imageListViews.Images.SetKeyName(4, "Btn_ViewBack_P.ico");
			this.imageListViews.Images.SetKeyName(5, "Btn_ViewRoofSection.ico");
			this.imageListViews.Images.SetKeyName(6, "Btn_ViewLeft_P.ico");
			this.imageListViews.Images.SetKeyName(7, "Btn_ViewRight_P.ico");
			this.imageListViews.Images.SetKeyName(8, "Perspective.ico");
			this.imageListViews.Images.SetKeyName(9, "Btn3d.ico");
			this.imageListViews.Images.SetKeyName(10, "Plane3PMeasure.ico");
			this.imageListViews.Images.SetKeyName(11, "Open.ico");
			this.imageListViews.Images.SetKeyName(12, "mSelect.ico");
			this.imageListViews.Images.SetKeyName(13, "SectDraw.ico");
			this.imageListViews.Images.SetKeyName(14, "Btn_ViewBlanket.ico");
			this.imageListViews.Images.SetKeyName(15, "DormerView.ico");
			// 
			// nodeAll
			// 
			this.nodeAll.Cells.Add(this.AllCellPrint);
			this.nodeAll.Cells.Add(this.AllCellOpen);
			this.nodeAll.Cells.Add(this.AllCellDelete);
			this.nodeAll.Name = "nodeAll";
			this.nodeAll.NodeClick += new System.EventHandler(this.nodeAll_NodeClick);
			// 
			// AllCellPrint
			// 
			this.AllCellPrint.Name = "AllCellPrint";
			this.AllCellPrint.StyleMouseDown = this.elementStyle3;
			this.AllCellPrint.StyleMouseOver = null;
			this.AllCellPrint.StyleNormal = this.elementStyle4;
			resources.ApplyResources(this.AllCellPrint, "AllCellPrint");
			// 
			// elementStyle3
			// 
			this.elementStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(230)))), ((int)(((byte)(247)))));
			this.elementStyle3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(168)))), ((int)(((byte)(228)))));
			this.elementStyle3.BackColorGradientAngle = 90;
			this.elementStyle3.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle3.BorderBottomWidth = 1;
			this.elementStyle3.BorderColor = System.Drawing.Color.DarkGray;
			this.elementStyle3.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle3.BorderLeftWidth = 1;
			this.elementStyle3.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle3.BorderRightWidth = 1;
			this.elementStyle3.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle3.BorderTopWidth = 1;
			this.elementStyle3.CornerDiameter = 4;
			this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle3.Description = "Blue";
			this.elementStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.elementStyle3.Name = "elementStyle3";
			this.elementStyle3.PaddingBottom = 1;
			this.elementStyle3.PaddingLeft = 1;
			this.elementStyle3.PaddingRight = 1;
			this.elementStyle3.PaddingTop = 1;
			this.elementStyle3.TextColor = System.Drawing.Color.Black;
			// 
			// elementStyle4
			// 
			this.elementStyle4.BackColor = System.Drawing.Color.White;
			this.elementStyle4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(240)))));
			this.elementStyle4.BackColorGradientAngle = 90;
			this.elementStyle4.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle4.BorderBottomWidth = 1;
			this.elementStyle4.BorderColor = System.Drawing.Color.DarkGray;
			this.elementStyle4.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle4.BorderLeftWidth = 1;
			this.elementStyle4.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle4.BorderRightWidth = 1;
			this.elementStyle4.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle4.BorderTopWidth = 1;
			this.elementStyle4.CornerDiameter = 4;
			this.elementStyle4.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle4.Description = "Gray";
			this.elementStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.elementStyle4.Name = "elementStyle4";
			this.elementStyle4.PaddingBottom = 1;
			this.elementStyle4.PaddingLeft = 1;
			this.elementStyle4.PaddingRight = 1;
			this.elementStyle4.PaddingTop = 1;
			this.elementStyle4.TextColor = System.Drawing.Color.Black;
			// 
			// AllCellOpen
			// 
			this.AllCellOpen.Name = "AllCellOpen";
			this.AllCellOpen.StyleMouseDown = this.elementStyle3;
			this.AllCellOpen.StyleMouseOver = null;
			this.AllCellOpen.StyleNormal = this.elementStyle4;
			resources.ApplyResources(this.AllCellOpen, "AllCellOpen");
			// 
			// AllCellDelete
			// 
			this.AllCellDelete.Name = "AllCellDelete";
			this.AllCellDelete.StyleMouseDown = this.elementStyle3;
			this.AllCellDelete.StyleMouseOver = null;
			this.AllCellDelete.StyleNormal = this.elementStyle4;
			resources.ApplyResources(this.AllCellDelete, "AllCellDelete");
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			// 
			// elementStyle2
			// 
			this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle2.Name = "elementStyle2";
			// 
			// picBoxPreview
			// 
			resources.ApplyResources(this.picBoxPreview, "picBoxPreview");
			this.picBoxPreview.Name = "picBoxPreview";
			this.picBoxPreview.TabStop = false;
			// 
			// btnPrintOptions
			// 
			this.btnPrintOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnPrintOptions, "btnPrintOptions");
			this.btnPrintOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnPrintOptions.Name = "btnPrintOptions";
			this.btnPrintOptions.Click += new System.EventHandler(this.btnPrintOptions_Click);
			// 
			// groupPanel1
			// 
			resources.ApplyResources(this.groupPanel1, "groupPanel1");
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel1.Controls.Add(this.cBoxNoChanges);
			this.groupPanel1.Controls.Add(this.cBoxVertikal);
			this.groupPanel1.Controls.Add(this.cBoxHorizontal);
			this.groupPanel1.Controls.Add(this.cBoxUeberlappen);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cBoxNoChanges
			// 
			this.cBoxNoChanges.BackColor = System.Drawing.Color.Transparent;
			this.cBoxNoChanges.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cBoxNoChanges.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.cBoxNoChanges.Checked = true;
			this.cBoxNoChanges.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cBoxNoChanges.CheckValue = "Y";
			resources.ApplyResources(this.cBoxNoChanges, "cBoxNoChanges");
			this.cBoxNoChanges.Name = "cBoxNoChanges";
			// 
			// cBoxVertikal
			// 
			this.cBoxVertikal.BackColor = System.Drawing.Color.Transparent;
			this.cBoxVertikal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cBoxVertikal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.cBoxVertikal, "cBoxVertikal");
			this.cBoxVertikal.Name = "cBoxVertikal";
			// 
			// cBoxHorizontal
			// 
			this.cBoxHorizontal.BackColor = System.Drawing.Color.Transparent;
			this.cBoxHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cBoxHorizontal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.cBoxHorizontal, "cBoxHorizontal");
			this.cBoxHorizontal.Name = "cBoxHorizontal";
			// 
			// cBoxUeberlappen
			// 
			this.cBoxUeberlappen.BackColor = System.Drawing.Color.Transparent;
			this.cBoxUeberlappen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cBoxUeberlappen.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.cBoxUeberlappen, "cBoxUeberlappen");
			this.cBoxUeberlappen.Name = "cBoxUeberlappen";
			// 
			// lblNoPreview
			// 
			resources.ApplyResources(this.lblNoPreview, "lblNoPreview");
			this.lblNoPreview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblNoPreview.Name = "lblNoPreview";
			// 
			// btnClearInactive
			// 
			this.btnClearInactive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnClearInactive, "btnClearInactive");
			this.btnClearInactive.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnClearInactive.Name = "btnClearInactive";
			this.btnClearInactive.Click += new System.EventHandler(this.btnClearInactive_Click);
			// 
			// WindowManagementDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnClearInactive);
			this.Controls.Add(this.lblNoPreview);
			this.Controls.Add(this.groupPanel1);
			this.Controls.Add(this.btnPrintOptions);
			this.Controls.Add(this.viewSelectionTree);
			this.Controls.Add(this.picBoxPreview);
			this.Name = "WindowManagementDlg";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.WindowManagementDlg_Load);
			this.Controls.SetChildIndex(this.picBoxPreview, 0);
			this.Controls.SetChildIndex(this.viewSelectionTree, 0);
			this.Controls.SetChildIndex(this.btnPrintOptions, 0);
			this.Controls.SetChildIndex(this.groupPanel1, 0);
			this.Controls.SetChildIndex(this.lblNoPreview, 0);
			this.Controls.SetChildIndex(this.btnClearInactive, 0);
			((System.ComponentModel.ISupportInitialize)(this.viewSelectionTree)).EndInit();
			this.cmsTree.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).EndInit();
			this.groupPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
