/*
 * A storey with build sections, level, ID, name and roof styles, where GetStyleCount and GetStyle
 * take a flag to include dormer styles; IStoreyArray gives indexed access.
 */
using System;

namespace VelveRix
{
    public interface IStorey
    {
        IBulidSectionArray GetBuildSections();
        double StoreyNiveau { get; set; }
        int StoreyID { get; }
        int GetStyleCount(bool withDormerStyles);
        IRoof.IStyle GetStyle(int iStyle, bool withDormerStyles);
        String StoreyName { get; set; }
        bool CreateNewBuildSection(string buildSecName);
    }
    public interface IStoreyArray
    {
        int Count { get; }
        IStorey Item(int i);
    }
}
