/*
 * Holds one roof-tile entry for a storey and building section: names, tile count, ridge and hip
 * values, a remark and a flag.
 */
namespace BeaverLists.CommonList
{
    public class RoofTileValue
    {
        public int StoryId { get; set; }
        public int BuildSecId { get; set; }
        public string StoryName { get; set; }
        public string BuildSecName { get; set; }
        public string TileName { get; set; }
        public string RoofTileName { get; set; }
        public string Remark { get; set; }
        public int TileCount { get; set; }
        public double Ridge { get; set; }
        public double Hip { get; set; }
        public bool AddTileCount { get; set; }

        /// <summary>
        /// Matches on storey id, section id, tile name and roof-tile name, with names compared by
        /// string value; count, ridge, hip, remark and flag are ignored.
        /// </summary>
        public bool isSame(RoofTileValue tileValue)
        {
            if (tileValue.StoryId == StoryId && tileValue.BuildSecId == BuildSecId && tileValue.TileName == TileName && tileValue.RoofTileName == RoofTileName)
            {
                return true;
            }else{
                return false;
            }
        }
    }
}
