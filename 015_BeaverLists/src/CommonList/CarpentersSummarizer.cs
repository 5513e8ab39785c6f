/*
 * Builds carpenter list summaries from a DataTable, choosing from the type of the table's rows
 * which columns to total under which names per story and building section. getSummarizer sums
 * timber rows without materials and falls back to the material-aware getMaterialSummarizer for any
 * other row type or any exception, including an empty table whose first-row access throws.
 * getMaterialSummarizer handles timber, 3D area, single wall and cover list rows, each with its
 * own column-to-name mapping. The two area methods cast every row to ThreeDAreaRow and differ only
 * in whether totals are split by material.
 */
using System;
using static BeaverLists.DataSets.Timbers;

namespace BeaverLists.CommonList
{
	public class CarpentersSummarizer : BaseSummarizer
	{
        public CarpentersSummarizer()
        {

        }
	    
	    public static ISummarizer getSummarizer(System.Data.DataTable dataTable, int decimalPoints)
        {
            // An empty table makes Rows[0] throw, and a row that is not a TimberRow makes the
            // foreach cast throw; both land in the empty catch, and the work restarts in
            // getMaterialSummarizer with a new summarizer, so partial totals are dropped.
            try
            {
                ISummarizer summarizer = new CarpentersSummarizer();
                // Only a table whose first row is a TimberRow is summarized here; any other type
                // skips to the fallback below.
                if (dataTable.Rows[0] is TimberRow)
                {
                    foreach (TimberRow currentRow in dataTable.Rows)
                    {
                        // Three names per row: Volume from Vol, RngMtrSmall from Length and Area
                        // from Qm, accumulated per (StryID, BSecID).
                        summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Volume", currentRow.Vol);
                        summarizer.addValue(currentRow.StryID, currentRow.BSecID, "RngMtrSmall", currentRow.Length);
                        summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Area", currentRow.Qm);
                    }
                    return summarizer;
                }
            }
            catch (System.Exception)
            {
            }
            // Reached for tables that are not timber tables and after any exception above.
            return getMaterialSummarizer(dataTable, decimalPoints);
        }
		
		/// <summary>
		/// The row type of the first row picks the branch, and every row is then cast to that type.
		/// Mixed tables throw. An empty table gives an empty summary.
		/// </summary>
		public static ISummarizer getMaterialSummarizer(System.Data.DataTable dataTable, int decimalPoints)
		{
            ISummarizer summarizer = new CarpentersSummarizer();
            if (dataTable.Rows.Count == 0)
                return summarizer;
            if (dataTable.Rows[0] is TimberRow)
            {
                foreach (TimberRow currentRow in dataTable.Rows)
                {
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Volume", currentRow.Vol, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "RngMtrSmall", currentRow.Length, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Area", currentRow.Qm, currentRow.Material);
                }
            }
            else if ((object)dataTable.Rows[0] is ThreeDAreaRow)
            {
                foreach (ThreeDAreaRow currentRow in dataTable.Rows)
                {
                    // Area rows contribute four names: BRTFL from AreaBrutto, NETFL from
                    // AreaNetto, Apert from ApertureQm and Circumf from Circumference, each split
                    // by the row's Material.
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "BRTFL", currentRow.AreaBrutto, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "NETFL", currentRow.AreaNetto, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Apert", currentRow.ApertureQm, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Circumf", currentRow.Circumference, currentRow.Material);
                }
            }
            else if ((object)dataTable.Rows[0] is SingleWallRow)
            {
                foreach (SingleWallRow currentRow in dataTable.Rows)
                {
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "BRTFL", currentRow.BRTFL, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "NETFL", currentRow.NETFL, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Apert", currentRow.InsulAreaShort, currentRow.Material);
                    // Circumf receives four columns per row (AperWin, WinFlash, AperDoor,
                    // DoorFlash); as they share name and material, SummarizeSection adds them into
                    // one total, e.g. 1.2 + 0.3 + 2.0 + 0.5 gives 4.0.
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Circumf", currentRow.AperWin, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Circumf", currentRow.WinFlash, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Circumf", currentRow.AperDoor, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Circumf", currentRow.DoorFlash, currentRow.Material);
                }
            }
            else if ((object)dataTable.Rows[0] is CoverListRow)
            {
                foreach (CoverListRow currentRow in dataTable.Rows)
                {
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "BRTFL", currentRow.BRTFL, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "NETFL", currentRow.NETFL, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "InsulAreaShort", currentRow.InsulAreaShort, currentRow.Material);
                    // Insulation volume, circumference and aperture are each totalled under the
                    // name of their own column.
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "InsulVolShort", currentRow.InsulVolShort, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Circumf", currentRow.Circumf, currentRow.Material);
                    summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Apert", currentRow.Apert, currentRow.Material);
                }
            }
            // A first row of any other type falls through every branch and returns an empty
            // summarizer.
            return summarizer;
		}
		/// <summary>
		/// Casts every row to ThreeDAreaRow, so a table with another row type throws to the caller;
		/// an empty table simply returns an empty summarizer. Totals are per name only, with no
		/// material split.
		/// </summary>
		public static ISummarizer getAreaSummarizer(System.Data.DataTable dataTable, int decimalPoints)
        {
            ISummarizer summarizer = new CarpentersSummarizer();
            foreach (ThreeDAreaRow currentRow in dataTable.Rows)
            {
                summarizer.addValue(currentRow.StryID, currentRow.BSecID, "BRTFL", currentRow.AreaBrutto);
                summarizer.addValue(currentRow.StryID, currentRow.BSecID, "NETFL", currentRow.AreaNetto);
                summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Apert", currentRow.ApertureQm);
                summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Circumf", currentRow.Circumference);
            }
            return summarizer;
		}
		
		/// <summary>
		/// Same four names and columns as getAreaSummarizer, but each total is kept per material,
		/// so getValue(story, section, name, mat) reads them back separately.
		/// </summary>
		public static ISummarizer getAreaMaterialSummarizer(System.Data.DataTable dataTable, int decimalPoints)
        {
            ISummarizer summarizer = new CarpentersSummarizer();

            foreach (ThreeDAreaRow currentRow in dataTable.Rows)
            {
                summarizer.addValue(currentRow.StryID, currentRow.BSecID, "BRTFL", currentRow.AreaBrutto, currentRow.Material);
                summarizer.addValue(currentRow.StryID, currentRow.BSecID, "NETFL", currentRow.AreaNetto, currentRow.Material);
                summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Apert", currentRow.ApertureQm, currentRow.Material);
                summarizer.addValue(currentRow.StryID, currentRow.BSecID, "Circumf", currentRow.Circumference, currentRow.Material);
            }
            return summarizer;
		}

	}
}
