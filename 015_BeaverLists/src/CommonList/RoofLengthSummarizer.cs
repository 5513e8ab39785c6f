/*
 * Totals roof edge lengths and angle values per story and building section, adding sixteen named
 * values for each RoofPartsRow in the table. Every row is cast to RoofPartsRow, each column is
 * rounded to decimalPoints before being added, and rows with the same StryID and BSecID accumulate
 * into one section.
 */
using System;
using static BeaverLists.DataSets.Timbers;

namespace BeaverLists.CommonList
{
	public class RoofLengthSummarizer : BaseSummarizer
	{
        public RoofLengthSummarizer()
        {

        }
	    
	    public static ISummarizer getSummarizer(System.Data.DataTable dataTable, int decimalPoints)
        {
            ISummarizer summarizer = new RoofLengthSummarizer();
            foreach (RoofPartsRow currentPart in dataTable.Rows)
            {
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "VergeLShort", Math.Round(currentPart.VergeL, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "VergeRShort", Math.Round(currentPart.VergeR, decimalPoints));
                // Angle columns are summed like lengths, so AngleVergeRShort for a section is the
                // sum of the rounded per-row values, e.g. 30.0 and 45.0 give 75.0.
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "AngleVergeLShort", Math.Round(currentPart.angVergL, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "AngleVergeRShort", Math.Round(currentPart.angVergR, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Eaves", Math.Round(currentPart.Eave, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "AngleEaveLShort", Math.Round(currentPart.angEaveL, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "AngleEaveRShort", Math.Round(currentPart.angEaveR, decimalPoints));
                // Ridge reads the row's Rigde column and Rip reads Bruch; stored names differ from
                // column names, so lookups must use the names given here.
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Ridge", Math.Round(currentPart.Rigde, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Hip", Math.Round(currentPart.Hip, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Valley", Math.Round(currentPart.Valley, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Rip", Math.Round(currentPart.Bruch, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "Suspens", Math.Round(currentPart.Suspens, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "PentRidge", Math.Round(currentPart.PentRidge, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "BattenShort", Math.Round(currentPart.Batten, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "CounterBatShort", Math.Round(currentPart.CounterBat, decimalPoints));
                summarizer.addValue(currentPart.StryID, currentPart.BSecID, "WallJoint", Math.Round(currentPart.wallJoint, decimalPoints));
            }
            return summarizer;
        }
	}
}
