/*
 * Saves, loads and refreshes the list form's grid and the controls around it. Saving writes the
 * single mC1FlexGrid to XML through the passed ListSaveAndLoader. Loading either rebuilds the
 * grids with FillAllDataGrids, for a sawList when mOptimizeMan is set, or reads them back from
 * XML. On_LoadList and RefreshGrids both refill the grids and set which sums, tolerance and
 * toolbar controls are usable for the current mListType. Every method catches exceptions and
 * passes them to ListError.AddErrorToList, and the bool methods then return its result or false
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using BeaverLists.CommonList;

namespace BeaverLists.ListForms
{
    public partial class TheList : BaseList
    {
        #region accessLoadAndSave

        public override bool SaveProjectToDisc(ListSaveAndLoader lsal)
        {
            try
            {
                // WriteListToXml takes an array of grids, so the form's one grid is wrapped in a
                // one-element array, and the list type definitions go along as a string.
                C1FlexGrid[] flexGridArr = { mC1FlexGrid };
                lsal.WriteListToXml(flexGridArr, ListTypeDefinitions.ToString());
                return true;
            }
            catch (Exception e)
            {
                // On failure the result of AddErrorToList becomes the return value, so callers get
                // whatever that method reports rather than a fixed false.
                return ListError.AddErrorToList(e);
            }
        }

        public override bool LoadProjectFromDisc(ListSaveAndLoader lsal)
        {
            try
            {
                // A sawList with an optimisation manager is rebuilt from current data, so lsal and
                // the file contents are not used in that case.
                if (mOptimizeMan != null && mListType == eListTypes.sawList)
                {
                    return FillAllDataGrids();
                }
                else
                {
                    lsal.FillGridFromXml(mC1FlexGrid, mListType, mProject);
                    if (mListType == eListTypes.sawList)
                    {
                        CreateContextMenu(false);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }

        }
        #endregion


        protected override void On_LoadList()
        {
            try 
            {
                SetTitle();
                // These four types get a sums checkbox that starts unchecked but can be changed,
                // and both sort buttons are disabled.
                List<eListTypes> listTypes = new List<eListTypes> { eListTypes.fittings, eListTypes.roofTiles, eListTypes.shifters, eListTypes.wallComp };

                if (listTypes.Contains(mListType))
                {
                    checkBoxCreateSums.Checked = false;
                    checkBoxCreateSums.Enabled = true;
                    tbBtnSortDescend.Enabled = false;
                    tbBtnAscend.Enabled = false;
                }
                else if (mListType == eListTypes.areaList)
                {
                    checkBoxCreateSums.Checked = false;
                    checkBoxCreateSums.Enabled = false;
                    tbBtnSortDescend.Enabled = false;
                    tbBtnAscend.Enabled = false;
                }
                else
                {
                    // All other types show the tolerance and offcut fields. Of these, only sawList,
                    // threeDArea, wallList and coverList take the sums setting from the project.
                    SetTolAndOffCutVisible(true);
                    if (mListType == eListTypes.sawList || mListType == eListTypes.threeDArea || mListType == eListTypes.wallList || mListType == eListTypes.coverList)
                    {
                        checkBoxCreateSums.Enabled = true;
                        checkBoxCreateSums.Checked = mProject.ProjectInfo.mbCreateSums;
                        if (mListType == eListTypes.wallList || mListType == eListTypes.coverList)
                        {
                            tbBtnSortDescend.Enabled = false;
                            tbBtnAscend.Enabled = false;

                        }
                    }
                }

                // The grids are filled only after the controls are set up, and the tolerance
                // refresh then works on the filled grid. An exception is only logged, so the form
                // can be left with partly set controls.
                FillAllDataGrids();
                RefreshGridFromToleranz();

            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
            }
        }

        #region Optimierung
        public override bool RefreshOpti(string type, int num)
        {
            try
            {
                // The loop starts at row 0, so fixed rows are checked too, and null cells are
                // skipped. Contains is a substring match: with type "Opt" and num 3, a cell "Opt
                // 1" becomes "Opt 3", as would any other cell whose text includes "Opt".
                for (int i = 0; i < mC1FlexGrid.Rows.Count; i++)
                {
                    if (mC1FlexGrid[i, "Opitmiztn"] != null && mC1FlexGrid[i, "Opitmiztn"].ToString().Contains(type) == true)
                    {
                        mC1FlexGrid[i, "Opitmiztn"] = type + " " + num.ToString();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                ListError.AddErrorToList(e);
            }
            // Reached only when an exception was caught, since the try block returns true.
            return false;
        }
        #endregion

        public override bool RefreshGrids()
        {

            try
            {
                // Controls change only when refilling succeeded; a false from FillAllDataGrids is
                // passed straight back and the form's controls stay as they were.
                if (FillAllDataGrids() == true)
                {
                    RemoveContextMenu();
                    // areaList and coverList are not in this set, so apart from the removed
                    // context menu their controls keep whatever state they had. The listed types
                    // get the sums, cut-off, tolerance and decimals controls enabled.
                    if (mListType == eListTypes.sawList || mListType == eListTypes.threeDArea || mListType == eListTypes.shifters || mListType == eListTypes.wallComp || mListType == eListTypes.roofTiles || mListType == eListTypes.fittings || mListType == eListTypes.wallList)
                    {
                        checkBoxCreateSums.Enabled = true;
                        dblBoxCutOff.Enabled = dblBoxTol.Enabled = numUpDownDecimals.Enabled = lblCutOff.Enabled = lblTol.Enabled = lblDecimals.Enabled = true;
                        if (mListType == eListTypes.areaList)
                        {
                            dblBoxCutOff.Enabled = lblCutOff.Enabled = lblTol.Enabled = lblDecimals.Enabled = dblBoxTol.Enabled = true;
                        }
                        // Only sawList keeps moving, inserting, deleting and sorting rows; the
                        // other listed types lose the row editing buttons.
                        if (mListType != eListTypes.sawList)
                        {
                            tbBtnMoveUp.Enabled = tbBtnMoveDown.Enabled = tbBtnInsertEnd.Enabled = tbBtnInsertAt.Enabled = tbBtnDeleteAt.Enabled = false;
                        }
                        else if (mListType == eListTypes.sawList)
                        {
                            tbBtnMoveUp.Enabled = tbBtnSortDescend.Enabled = tbBtnAscend.Enabled = tbBtnMoveDown.Enabled = tbBtnInsertEnd.Enabled = tbBtnInsertAt.Enabled = tbBtnDeleteAt.Enabled = true;
                        }
                    }
                    tbBtnDisCon.ToolTipText = mStrMan.FindStringByKey("Edit");
                    return true;
                }
                return false;

            }
            catch (Exception e)
            {
                return ListError.AddErrorToList(e);
            }
        }



    }
}
