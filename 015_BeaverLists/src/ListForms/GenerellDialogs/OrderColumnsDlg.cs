/*
 * Lets the user reorder a list's columns by dragging nodes in a tree, and applies each move at
 * once to the defaults object and to a key list. The constructor copies the keys. The Load handler
 * builds one child node per column caption and locks some of them. BeforeNodeDrop checks each drop
 * and saves the dragged node's index. AfterNodeDrop then moves the entry at that index to the same
 * new place in every parallel list. The reordered data stays on the public fields mDefsObj and
 * mKeys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.Starting;
using DevComponents.AdvTree;

namespace BeaverLists.ListForms.GenerellDialogs
{
    public partial class OrderColumnsDlg : ListsBaseDlg
    {

        #region Members
        /// <summary>
        /// Its lists are changed in place by every accepted drop, whether or not the dialog later
        /// ends with OK.
        /// </summary>
        public BeaverLists.CommonList.BasePrintingDefaultsObj mDefsObj;
        /// <summary>
        /// Copy of the constructor's keys, indexed like ColumnsCaptions; each drop moves a key
        /// together with its caption.
        /// </summary>
        public List<string> mKeys;
        /// <summary>
        /// Set by BeforeNodeDrop and read by AfterNodeDrop, so it holds the dragged node's position
        /// before the move.
        /// </summary>
        private int mOldIndex;
#endregion


        public OrderColumnsDlg(ListProjekt proj, string ListName, BasePrintingDefaultsObj defsObj, string[] keys)
            : base(proj)
        {
            InitializeComponent();
            // Hides the inherited standard buttons in all three variants.
            StandardButtonsVisible(false, eVisibleBtns.fromStandard);
            StandardButtonsVisible(false, eVisibleBtns.asStandard);
            StandardButtonsVisible(false, eVisibleBtns.both);
            mDefsObj = defsObj;
            lbList.Text = ListName + ":";
            mKeys = new List<string>();
            for (int i = 0; i < keys.Length; i++)
            {
                mKeys.Add(keys[i]);
            }
        }
        private void OrderColumnsDlg_Load(object sender, EventArgs e)
        {
            //fill data
            stringCollection caps = mDefsObj.ColumnsCaptions;
            for (int i = 0; i < caps.Count; i++)
            {
                Node node = new Node(caps[i].ToString());
                // Locks the first two columns and the last one: with 5 captions, indexes 0, 1 and
                // 4 are disabled.
                if (i <= 1 || i + 1 == caps.Count)
                {
                    node.Enabled = false;
                }
                // For 3D area lists the second-to-last column is locked too; with 5 captions that
                // is index 3.
                if (mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.threeDArea && caps.Count - 1 == i + 1)
                {
                    node.Enabled = false;
                }
                // Index 1 is unlocked again for the listed types, so for them only index 0 and the
                // last column stay fixed.
                if (i == 1)
                {
                    if (
                        mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.roofLen || 
                        mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.roofArea || 
                        mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.roofTiles || mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.fittings || mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.steels || mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.comps ||
                        mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.summary || mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.boards || mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.walls || mDefsObj.MyListType == BeaverLists.CommonList.eListTypes.opti)
                    {
                        node.Enabled = true;
                    }
                }
                // Disabled nodes also can't be dragged, which keeps locked columns at their
                // indexes.
                if (!node.Enabled)
                {
                    node.DragDropEnabled = false;
                }
                // All nodes go under the single root node, so a node's Index matches its caption's
                // index in ColumnsCaptions.
                advColumns.Nodes[0].Nodes.Add(node);

            }
        }

        /// <summary>
        /// Only sets the result and closes; the new column order was already written to mDefsObj
        /// during the drops.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        /// <summary>
        /// Allows reordering only among the root's children: a drop with no parent, or onto a
        /// different parent, is cancelled.
        /// </summary>
        private void advColumns_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            mOldIndex = e.Node.Index;
            if (e.NewParentNode == null)
            {
                e.Cancel = true;
            }
            else if (e.NewParentNode == e.OldParentNode)
            {
                // Also rejects positions below 1 and the position equal to the last child's index.
                if (e.InsertPosition < 1 || e.InsertPosition == e.Node.Parent.Nodes.Count - 1)
                {
                    //no node may be dropped before the first or after the last node
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Replays the tree move on each parallel list by removing at mOldIndex and inserting at
        /// the new place; optional lists that are null are skipped.
        /// </summary>
        private void advColumns_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            mDefsObj.ColumnsCaptions.RemoveAt(mOldIndex);
            // Moving down inserts at InsertPosition, moving up at InsertPosition + 1. From 2 to
            // position 4: remove at 2, insert at 4. From 5 to position 2: remove at 5, insert at
            // 3.
            if (mOldIndex < e.InsertPosition)
            {
                mDefsObj.ColumnsCaptions.Insert(e.InsertPosition, e.Node.Text);
            }
            else
            {
                mDefsObj.ColumnsCaptions.Insert(e.InsertPosition + 1, e.Node.Text);
            }

            // The keys must have at least as many entries as the captions, or indexing at
            // mOldIndex throws.
            string str = mKeys[mOldIndex];
            mKeys.RemoveAt(mOldIndex);
            if (mOldIndex < e.InsertPosition)
            {
                mKeys.Insert(e.InsertPosition, str);
            }
            else
            {
                mKeys.Insert(e.InsertPosition + 1, str);
            }

            intObj newVal;
            if (mDefsObj.BoardHeaders != null)
            {
                str = Convert.ToString(mDefsObj.BoardHeaders[mOldIndex]);
                mDefsObj.BoardHeaders.RemoveAt(mOldIndex);
                if (mOldIndex < e.InsertPosition)
                {
                    mDefsObj.BoardHeaders.Insert(e.InsertPosition, str);
                }
                else
                {
                    mDefsObj.BoardHeaders.Insert(e.InsertPosition + 1, str);
                }
            }
            if (mDefsObj.ColumnsVisible != null)
            {
                // A new intObj with the same value is inserted in place of the removed entry.
                newVal = new intObj(mDefsObj.ColumnsVisible[mOldIndex].mVal);
                mDefsObj.ColumnsVisible.RemoveAt(mOldIndex);
                if (mOldIndex < e.InsertPosition)
                {
                    mDefsObj.ColumnsVisible.Insert(e.InsertPosition, newVal);
                }
                else
                {
                    mDefsObj.ColumnsVisible.Insert(e.InsertPosition + 1, newVal);
                }
            }
            if (mDefsObj.ColumnsWidthPixel != null)
            {
                newVal = new intObj(mDefsObj.ColumnsWidthPixel[mOldIndex].mVal);
                mDefsObj.ColumnsWidthPixel.RemoveAt(mOldIndex);
                if (mOldIndex < e.InsertPosition)
                {
                    mDefsObj.ColumnsWidthPixel.Insert(e.InsertPosition, newVal);
                }
                else
                {
                    mDefsObj.ColumnsWidthPixel.Insert(e.InsertPosition + 1, newVal);
                }
            }
            if (mDefsObj.MeasureUnits != null)
            {
                str = mDefsObj.MeasureUnits[mOldIndex];
                mDefsObj.MeasureUnits.RemoveAt(mOldIndex);
                if (mOldIndex < e.InsertPosition)
                {
                    mDefsObj.MeasureUnits.Insert(e.InsertPosition, str);
                }
                else
                {
                    mDefsObj.MeasureUnits.Insert(e.InsertPosition + 1, str);
                }
            }
        }
    }
}
