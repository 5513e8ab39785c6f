/*
 * Groups a storey's name-number pair with its building sections' pairs.
 */
namespace BeaverLists.CommonList
{
    using System.Collections.Generic;
    public class StoreyWithBuildSections
    {
        public StringIntPair StoreyNumberName { get; set; }
        public List<StringIntPair> BuildingSections { get; set; }
    }
}
