/*
 * Builds material subtotal and grand-total rows in the list grid, and guards edits of material
 * cells. setSumMatWallCoverList scans the data rows top to bottom and treats any row with its own
 * style as a sum row. Each data row goes through addOrSub into two pairs of parallel lists keyed
 * by material text and layer width: one pair per block between sum rows, one pair for the whole
 * list. The summing then replaces the old sum rows with new read-only rows. It also reads
 * mOldEntryMat, which mC1FlexGrid_BeforeEdit fills from the selected rows' edited column, so that
 * snapshot has to be taken for the current selection first.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using System.Collections.Generic;

using BeaverLists.CommonList;

using BeaverDll.Common;
using BeaverDll;

using C1.Win.C1FlexGrid;
using System.Diagnostics.Eventing.Reader;


namespace BeaverLists.ListForms
{
    /// <summary>
    /// Zusammenfassung für TheList.
    /// </summary>
    public partial class TheList : BaseList
    {
        #region sumList

        //
        // in einer bereits differenzierten Liste werden die Summen der gewünschten Summen gezogen
        //

        private void setSumMatWallCoverList(RowColEventArgs e)
        {
            // mögliche Summentexte einfügen
            string txtSub = mProject.StringMan.FindStringByKey("subTotal") + ":";
            // Each caption gets a colon appended. The scan recognises the grand total row only by
            // comparing its Caption with txtSum exactly, so the caption written later and this
            // text must stay identical.
            string txtMatSum = mProject.StringMan.FindStringByKey("TotalMat") + ":";
            string txtSum = mProject.StringMan.FindStringByKey("Total") + ":";

            // Anfangs- & Endzeile bestimmen
            int first = mC1FlexGrid.Rows.Fixed+1;
            // first skips the fixed header rows plus one more row. last starts at the row count
            // and is cut down to the grand total row once that row is found, and the second pass
            // starts there.
            int last = mC1FlexGrid.Rows.Count;

            // Listen für differenzierte Summe erstellen
            List<List<string>> allValuesTxt = new List<List<string>>(); // [index]{material_text, lattenweite}
            // The block lists only hold totals since the previous sum row, so each run of data
            // rows between sum rows gets its own subtotal. allValuesTxt and allValues collect
            // across the whole list for the grand total.
            List<List<string>> allValuesBlock = new List<List<string>>();   // [index]{material_text, lattenweite}

            // Each inner value list belongs to the text entry at the same index. It holds eight
            // numbers for wall lists and six for other lists; for the latter the order is BRTFL,
            // NETFL, InsulAreaShort, InsulVolShort, Circumf, Apert, as stored by addOrSub.
            List<List<double>> allValues = new List<List<double>>(); // [index]{BRTFL, NETFL, ApertWin, ApertDoor, AperFree, InsulAreaShort, WinFlashShort, DoorFlashShort}
            List<List<double>> allValues2 = new List<List<double>>();   // [index]{BRTFL, NETFL, ApertWin, ApertDoor, AperFree, InsulAreaShort, WinFlashShort, DoorFlashShort}
            
            // in jeder Zeile schaun ob diese zum selben Material passt
            for (int i = first; i < last; i++)
            {
                // gibt's die Zeile?
                if (mC1FlexGrid[i, "BRTFL"] == null)
                {
                    // A row without BRTFL counts as empty. Its Material cell is cleared and it
                    // adds to no sum.
                    mC1FlexGrid[i, "Material"] = null;
                    continue;
                }

                // gibt's Summen in der Zeile okay dann weiter damit (ignoriere die Summe)
                if (mC1FlexGrid.Rows[i].Style != null)
                {
                    // ist es eine Summe für alles
                    if (mC1FlexGrid.Rows[i].Caption == txtSum)
                    {
                        // Grenze setzen
                        last = i;
                        // und aussteigen
                        break;
                    }


                    // Any row with its own style is handled as a sum row, since sum rows are
                    // created through StyleNew below. When sums are switched off, such rows only
                    // reset the block totals.
                    if (checkBoxCreateSums.Checked)
                    {

                        // Zeige die Summen wenn im markierten Block
                        if (i >= mC1FlexGrid.Selection.r1 && allValuesBlock.Count > 0)
                        {
                            // zeige alle Zeilen im Block an bzw. setze Inhalte aus Abspeicherung
                            for (int j = i; j <= mC1FlexGrid.Selection.r2; j++)
                            {
                                // Writes the snapshot from BeforeEdit back into the edited column.
                                // mOldEntryMat[0] belongs to Selection.r1, so row r1 + 2 gets
                                // entry 2.
                                mC1FlexGrid[j, e.Col] = mOldEntryMat[j - mC1FlexGrid.Selection.r1];
                            }

                            // Zeilen mit anderen Materialien entfernen
                            while (i < mC1FlexGrid.Rows.Count && mC1FlexGrid.Rows[i].Style != null && mC1FlexGrid.Rows[i].Caption != txtSum)
                            {
                                // Removing at the same index moves the next row up into position
                                // i. The loop therefore deletes the whole run of old subtotal rows
                                // and stops at the grand total row or at the first unstyled row.
                                mC1FlexGrid.Rows.Remove(i);
                            }

                            // Zeilen mit Summen für die Materialien hinzufügen
                            int idx = 0;
                            foreach (List<string> l1 in allValuesBlock)
                            {
                                // Inserting at i + idx places the new subtotal rows in first-seen
                                // order at the spot the old sum rows held; only the first one
                                // carries the subtotal caption.
                                Row mRowSum = mC1FlexGrid.Rows.Insert(i + idx);

                                if (idx == 0) mRowSum.Caption = txtSub;
                                mRowSum["Material"] = l1[0];
                                mRowSum["LayerWidth"] = l1[1];


                                mRowSum["BRTFL"] = allValues2[idx][0];
                                mRowSum["NETFL"] = allValues2[idx][1];

                                // Wall lists fill eight columns, all other list types six, and the
                                // indices must match the order in which addOrSub stored the
                                // values.
                                if (mListType == CommonList.eListTypes.wallList)
                                {
                                    mRowSum["ApertWin"] = allValues2[idx][2];
                                    mRowSum["ApertDoor"] = allValues2[idx][3];
                                    mRowSum["AperFree"] = allValues2[idx][4];
                                    mRowSum["InsulAreaShort"] = allValues2[idx][5];
                                    mRowSum["WinFlashShort"] = allValues2[idx][6];
                                    mRowSum["DoorFlashShort"] = allValues2[idx][7];
                                }
                                else
                                {
                                    mRowSum["InsulAreaShort"] = allValues2[idx][2];
                                    mRowSum["InsulVolShort"] = allValues2[idx][3];
                                    mRowSum["Circumf"] = allValues2[idx][4];
                                    mRowSum["Apert"] = allValues2[idx][5];
                                }

                                // Zeile soll nicht editierbar sein
                                mRowSum.StyleNew.BackColor = Color.Wheat;
                                // These rows now have a style, so later turns of the outer loop
                                // reach them as sum rows with empty block totals and only reset
                                // and move on.
                                mRowSum.AllowEditing = false;

                                idx++;
                            }
                        }
                    }
                    //reset
                    allValuesBlock.Clear();
                    // Clearing here starts the next block's subtotal from nothing, whether or not
                    // subtotal rows were written.
                    allValues2.Clear();
                    continue;
                }

                // geht nur wenn die Zeilen sortiert sind!!
                addOrSub(ref allValuesTxt, ref allValues, mC1FlexGrid.Rows[i]);
                // Every data row feeds both the whole-list totals and the current block totals.
                // Rows with the same material and layer width are merged into one entry.
                addOrSub(ref allValuesBlock, ref allValues2, mC1FlexGrid.Rows[i]);
            }



            // Summen unter die jeweiligen Stoffe schrübbem
            if (allValues.Count > 0)
            {
                // The second pass starts at the grand total row found above. If none was found,
                // topRow is the row count taken before the first pass inserted or removed any
                // rows.
                int topRow = last;
                last = mC1FlexGrid.Rows.Count;

                for (int i = topRow; i < last; i++)
                {
                    // gibt's die Zeile?
                    if (mC1FlexGrid[i, "BRTFL"] == null)
                    {
                        mC1FlexGrid[i, "Material"] = null;
                        continue;
                    }


                    // gibt's Summen in der Zeile okay dann weiter damit (ignoriere die Summe)
                    if (mC1FlexGrid.Rows[i].Style != null)
                    {
                        // aber erst mal alle alte Summen weg machen
                        while (i < mC1FlexGrid.Rows.Count && mC1FlexGrid.Rows[i].Style != null)
                        {
                            // Every consecutive styled row from here on is deleted before the new
                            // total and material rows are inserted in its place. That covers the
                            // old grand total and the old material sums.
                            mC1FlexGrid.Rows.Remove(i);
                        }


                        // Übersicht
                        Row mRowSum = mC1FlexGrid.Rows.Insert(i);

                        mRowSum.Caption = txtSum;

                        // The grand total starts at zero in every shown column and is raised below
                        // by each material's sum. For example, materials with BRTFL 12.5 and 7.5
                        // give a total BRTFL of 20.
                        if (mListType == CommonList.eListTypes.wallList)
                        {
                            mRowSum["BRTFL"] = 0.0d;
                            mRowSum["NETFL"] = 0.0d;
                            mRowSum["ApertWin"] = 0.0d;
                            mRowSum["ApertDoor"] = 0.0d;
                            mRowSum["AperFree"] = 0.0d;
                            mRowSum["InsulAreaShort"] = 0.0d;
                            mRowSum["WinFlashShort"] = 0.0d;
                            mRowSum["DoorFlashShort"] = 0.0d;
                        }
                        else
                        {
                            mRowSum["BRTFL"] = 0.0d;
                            mRowSum["NETFL"] = 0.0d;
                            mRowSum["InsulAreaShort"] = 0.0d;
                            mRowSum["InsulVolShort"] = 0.0d;
                            mRowSum["Circumf"] = 0.0d;
                            mRowSum["Apert"] = 0.0d;
                        }

                        // und ablegen
                        i++;

                        // Zeile soll nicht editierbar sein
                        mRowSum.StyleNew.BackColor = Color.Wheat;
                        mRowSum.AllowEditing = false;




                        // ergebnis abspeicher
                        int idx = 0;
                        foreach (List<string> l1 in allValuesTxt)
                        {
                            // After the increment above, the per-material rows go directly below
                            // the grand total row, the first one with the material-total caption.
                            Row mRowSub = mC1FlexGrid.Rows.Insert(i + idx);

                            if (idx == 0) mRowSub.Caption = txtMatSum;
                            mRowSub["Material"] = l1[0];
                            mRowSub["LayerWidth"] = l1[1];

                            if (mListType == CommonList.eListTypes.wallList)
                            {
                                mRowSub["BRTFL"] = allValues[idx][0];
                                mRowSub["NETFL"] = allValues[idx][1];
                                mRowSub["ApertWin"] = allValues[idx][2];
                                mRowSub["ApertDoor"] = allValues[idx][3];
                                mRowSub["AperFree"] = allValues[idx][4];
                                mRowSub["InsulAreaShort"] = allValues[idx][5];
                                mRowSub["WinFlashShort"] = allValues[idx][6];
                                mRowSub["DoorFlashShort"] = allValues[idx][7];

                                // The running total is read back from the cell as text, parsed and
                                // increased by this material's value, once per material entry.
                                mRowSum["BRTFL"] = double.Parse(mRowSum["BRTFL"].ToString()) + allValues[idx][0];
                                mRowSum["NETFL"] = double.Parse(mRowSum["NETFL"].ToString()) + allValues[idx][1];
                                mRowSum["ApertWin"] = double.Parse(mRowSum["ApertWin"].ToString()) + allValues[idx][2];
                                mRowSum["ApertDoor"] = double.Parse(mRowSum["ApertDoor"].ToString()) + allValues[idx][3];
                                mRowSum["AperFree"] = double.Parse(mRowSum["AperFree"].ToString()) + allValues[idx][4];
                                mRowSum["InsulAreaShort"] = double.Parse(mRowSum["InsulAreaShort"].ToString()) + allValues[idx][5];
                                mRowSum["WinFlashShort"] = double.Parse(mRowSum["WinFlashShort"].ToString()) + allValues[idx][6];
                                mRowSum["DoorFlashShort"] = double.Parse(mRowSum["DoorFlashShort"].ToString()) + allValues[idx][7];
                            }
                            else
                            {
                                mRowSub["BRTFL"] = allValues[idx][0];
                                mRowSub["NETFL"] = allValues[idx][1];
                                mRowSub["InsulAreaShort"] = allValues[idx][2];
                                mRowSub["InsulVolShort"] = allValues[idx][3];
                                mRowSub["Circumf"] = allValues[idx][4];
                                mRowSub["Apert"] = allValues[idx][5];

                                mRowSum["BRTFL"] = double.Parse(mRowSum["BRTFL"].ToString()) + allValues[idx][0];
                                mRowSum["NETFL"] = double.Parse(mRowSum["NETFL"].ToString()) + allValues[idx][1];
                                mRowSum["InsulAreaShort"] = double.Parse(mRowSum["InsulAreaShort"].ToString()) + allValues[idx][2];
                                mRowSum["InsulVolShort"] = double.Parse(mRowSum["InsulVolShort"].ToString()) + allValues[idx][3];
                                mRowSum["Circumf"] = double.Parse(mRowSum["Circumf"].ToString()) + allValues[idx][4];
                                mRowSum["Apert"] = double.Parse(mRowSum["Apert"].ToString()) + allValues[idx][5];
                            }

                            // Zeile soll nicht editierbar sein
                            mRowSub.StyleNew.BackColor = Color.Wheat;
                            mRowSub.AllowEditing = false;

                            idx++;
                        }
                        // Moves i to the last inserted material row, so the loop's own increment
                        // continues with the row after them. With the total row at 10 and three
                        // materials, i goes from 11 to 13 and then on to 14.
                        i = i + idx - 1;
                    }
                }
            }
        }


        //
        // Sums helper
        //

        private void addOrSub(ref List<List<string>> mat, ref List<List<double>> values, Row aktRow)
        {
            // Folds one data row into the parallel lists: mat[k] holds material text and layer
            // width, values[k] the summed numbers for that pair. Both lists must keep the same
            // length and order. A matching entry is increased in place, otherwise a new entry is
            // appended, so entries stay in first-seen order.
            if (mat.Count > 0)
            {
                int idx = -1;
                // die Zeile in bereits bekannten Arrays suchen
                for (int j = 0; j < mat.Count; j++)
                {
                    if (aktRow["Material"].ToString() != mat[j][0]) continue;
                    // Layer widths are compared as numbers, so "12.5" and "12.50" count as the
                    // same entry, while the material text must match exactly. The width text kept
                    // is the one from the first row seen.
                    if (double.Parse(aktRow["LayerWidth"].ToString()) != double.Parse(mat[j][1])) continue;

                    // Index merken
                    idx = j;
                    break;
                }

                // zur Werteliste addieren
                if (idx != -1)
                {
                    if (mListType == CommonList.eListTypes.wallList)
                    {
                        values[idx][0] += double.Parse(aktRow["BRTFL"].ToString());
                        values[idx][1] += double.Parse(aktRow["NETFL"].ToString());
                        values[idx][2] += double.Parse(aktRow["ApertWin"].ToString());
                        values[idx][3] += double.Parse(aktRow["ApertDoor"].ToString());
                        values[idx][4] += double.Parse(aktRow["AperFree"].ToString());
                        values[idx][5] += double.Parse(aktRow["InsulAreaShort"].ToString());
                        values[idx][6] += double.Parse(aktRow["WinFlashShort"].ToString());
                        values[idx][7] += double.Parse(aktRow["DoorFlashShort"].ToString());
                    }
                    else
                    {
                        values[idx][0] += double.Parse(aktRow["BRTFL"].ToString());
                        values[idx][1] += double.Parse(aktRow["NETFL"].ToString());
                        values[idx][2] += double.Parse(aktRow["InsulAreaShort"].ToString());
                        values[idx][3] += double.Parse(aktRow["InsulVolShort"].ToString());
                        values[idx][4] += double.Parse(aktRow["Circumf"].ToString());
                        values[idx][5] += double.Parse(aktRow["Apert"].ToString());
                    }

                    // Returning here skips the append below, which would otherwise add a second
                    // entry for the same material and width.
                    return;
                }
            }

            // wenn nicht gefunden dort vorhanden neu rein
            mat.Add(new List<string> { aktRow["Material"].ToString(), aktRow["LayerWidth"].ToString() });

            if (mListType == CommonList.eListTypes.wallList)
            {
                // A null cell, or text double.Parse cannot read, throws out of this method;
                // setSumMatWallCoverList does not catch it. A wall row with BRTFL 10 and NETFL 8
                // starts an entry as 10, 8 followed by its six opening and flashing values.
                values.Add(new List<double> { double.Parse(aktRow["BRTFL"].ToString()),
                    double.Parse(aktRow["NETFL"].ToString()),
                    double.Parse(aktRow["ApertWin"].ToString()),
                    double.Parse(aktRow["ApertDoor"].ToString()),
                    double.Parse(aktRow["AperFree"].ToString()),
                    double.Parse(aktRow["InsulAreaShort"].ToString()),
                    double.Parse(aktRow["WinFlashShort"].ToString()),
                    double.Parse(aktRow["DoorFlashShort"].ToString()),
                });
            }
            else
            {
                values.Add(new List<double> { double.Parse(aktRow["BRTFL"].ToString()),
                    double.Parse(aktRow["NETFL"].ToString()),
                    double.Parse(aktRow["InsulAreaShort"].ToString()),
                    double.Parse(aktRow["InsulVolShort"].ToString()),
                    double.Parse(aktRow["Circumf"].ToString()),
                    double.Parse(aktRow["Apert"].ToString()),
                });
            }
        }
        #endregion

        private bool isCellValueEmptySetOldValue(int rowIdx, int colIdx)
        {
                return false;
            }

        /// <summary>
        /// Returns true only when the cell text is exactly a plus, a minus or a single space, so
        /// "+" gives true and "+1" or "--" gives false. An empty cell makes ToString throw.
        /// </summary>
        private bool isCellValuePlusOrMinus(int rowIdx, int colIdx)
        {
            bool bRetVal = false;

            string s1 = mC1FlexGrid[rowIdx, colIdx].ToString();
            string strTemp1 = "+"; string strTemp2 = "-"; string strTemp3 = " ";
            if (s1 == strTemp1 || s1 == strTemp2 || s1 == strTemp3)
            {
                bRetVal = true;
            }

            return bRetVal;
        }



        //
        // FlexGrid-Events
        //


        private void mC1FlexGrid_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Decides before an edit starts whether it may go ahead. If so, it stores the edited
            // cell in mOldEntry and the edited column of every selected row, r1 to r2 in order, in
            // mOldEntryMat. Any exception goes to Globals.AddError, and the edit then proceeds
            // unless Cancel was already set.
            try
            {
                // Listen haben Material nur in den letzten beiden einträgen
                if (mListType != CommonList.eListTypes.steels && mListType != CommonList.eListTypes.roofTiles && mListType != CommonList.eListTypes.areaList && mC1FlexGrid[e.Row, mC1FlexGrid.Cols.Count - 2] != null)
                {
                    // Wenn die beiden Inhalte nicht identisch sind, bedeutet das, in der Zeile ist bereits im Menü definiertes Material gleichen Inhalts! Damit kann editiert werden, wird aber an andere Liste geschickt oder gedruckt
                    if (mC1FlexGrid[e.Row, 2].ToString() != mC1FlexGrid[e.Row, mC1FlexGrid.Cols.Count - 2].ToString())
                    {
                        mOldEntry = mC1FlexGrid[e.Row, e.Col];
                        // The snapshot is rebuilt on each allowed edit, so entry 0 always belongs
                        // to Selection.r1 of the current selection.
                        mOldEntryMat.Clear();
                        // alle Inhalte der marikiserten Zeilen abspeichern
                        for (int i = mC1FlexGrid.Selection.r1; i <= mC1FlexGrid.Selection.r2; i++)
                        {
                            mOldEntryMat.Add(mC1FlexGrid[i, e.Col]);
                        }
                    }
                    else if (mC1FlexGrid[e.Row, 2].ToString() == mC1FlexGrid[e.Row, mC1FlexGrid.Cols.Count - 2].ToString())
                    {
                        // Equal texts in column 2 and the second-to-last column block the edit. No
                        // snapshot is taken, so mOldEntryMat keeps the previous edit's values.
                        e.Cancel = true;
                    }
                }
                else if (mListType == CommonList.eListTypes.areaList && mC1FlexGrid[e.Row, mC1FlexGrid.Cols.Count - 1] != null)
                {
                    // Wenn die beiden Inhalte nicht identisch sind, bedeutet das, in der Zeile ist bereits im Menü definiertes Material gleichen Inhalts! Damit kann editiert werden, wird aber an andere Liste geschickt oder gedruckt
                    if (mC1FlexGrid[e.Row, 1].ToString() != mC1FlexGrid[e.Row, mC1FlexGrid.Cols.Count - 1].ToString())
                    {
                        // Area lists run the same check with column 1 and the last column instead
                        // of column 2 and the second-to-last.
                        mOldEntry = mC1FlexGrid[e.Row, e.Col];
                        mOldEntryMat.Clear();
                        // alle Inhalte der marikiserten Zeilen abspeichern
                        for (int i = mC1FlexGrid.Selection.r1; i <= mC1FlexGrid.Selection.r2; i++)
                        {
                            mOldEntryMat.Add(mC1FlexGrid[i, e.Col]);
                        }
                    }
                    else if (mC1FlexGrid[e.Row, 1].ToString() == mC1FlexGrid[e.Row, mC1FlexGrid.Cols.Count - 1].ToString())
                    {
                        e.Cancel = true;
                    }
                }
                // alles ausser area und stein
                else if (mC1FlexGrid[e.Row, 2] != null && mC1FlexGrid[e.Row, 1] != null)
                {
                    // an andere Listen schicken
                    mOldEntry = mC1FlexGrid[e.Row, e.Col];
                    // This branch is reached by steels and roof tiles, and by any row whose
                    // comparison column is empty, as long as columns 1 and 2 both hold values. The
                    // snapshot is taken without any comparison.
                    mOldEntryMat.Clear();
                    // alle Inhalte der marikiserten Zeilen abspeichern
                    for (int i = mC1FlexGrid.Selection.r1; i <= mC1FlexGrid.Selection.r2; i++)
                    {
                        mOldEntryMat.Add(mC1FlexGrid[i, e.Col]);
                    }
                }
                else
                {
                    // A row missing column 1 or column 2 cannot be edited at all.
                    e.Cancel = true;
                }

                // sicher ist sicher wenn der Inhalt nicht da sein sollte, hier abfangen falls doch was passiert
                if (mOldEntry == null) mOldEntry = string.Empty;
                if (mOldEntryMat == null) mOldEntryMat = new List<object>();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }



        }

        private void mC1FlexGrid_CellButtonClick(object sender, RowColEventArgs e)
        {
            // TopMost is off while ListGridManager.ChangeMaterial works on the clicked cell and
            // the selected row range. It is set back to true afterwards, whatever it was before.
            TopMost = false;
            ListGridManager.ChangeMaterial(mC1FlexGrid, e.Col, e.Row, mC1FlexGrid.Selection.r1, mC1FlexGrid.Selection.r2);
            TopMost = true;
        }

        #region allFcts

        private void menuItemDelLine_Click(object sender, System.EventArgs e)
        {
            // Deletion is left wholly to RemoveLine; the menu event's arguments are not used.
            RemoveLine();
        }

        #endregion
    }
}
