/*
 * Totals roof part areas per story and building section from a table whose rows are all
 * RoofPartsRow, storing eleven named values per row. Each column is rounded to decimalPoints
 * before it is added, so a total is the sum of rounded row values: two rows of 1.004 with
 * decimalPoints 2 give 2.00, not the 2.01 that rounding the raw sum would give.
 */
using System;
using static BeaverLists.DataSets.Timbers;

namespace BeaverLists.CommonList
{
	public class RoofAreaSummarizer : BaseSummarizer
	{
        public RoofAreaSummarizer()
        {

        }
	    
	    public static ISummarizer getSummarizer(System.Data.DataTable dataTable, int decimalPoints)
        {
            ISummarizer summarizer = new RoofAreaSummarizer();
            // Every row is cast to RoofPartsRow, so another row type throws to the caller; an
            // empty table returns an empty summarizer.
            foreach (RoofPartsRow currentPart in dataTable.Rows)
            {
                // Math.Round without a MidpointRounding argument rounds exact midpoints to the
                // even neighbour.
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Rough", Math.Round(currentPart.Rough, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Sight", Math.Round(currentPart.Sight, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "InsulAreaShort", Math.Round(currentPart.Insul, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "InsulAreaWithoutBeam", Math.Round(currentPart.InsulWithoutBeam, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "InsulCollarsAreaShort", Math.Round(currentPart.InsulCollars, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "InsulCollarsAreaWithoutBeam", Math.Round(currentPart.InsulCollarsWithoutBeam, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Tile", Math.Round(currentPart.Tile, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Apert", Math.Round(currentPart.Aperture, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Total", Math.Round(currentPart.Sum, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "DormerSide", Math.Round(currentPart.Additnl, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "sightRoof", Math.Round(currentPart.sightRoof, decimalPoints));
            }
            return summarizer;
        }
	}
}
