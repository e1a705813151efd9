/*
 * A fixed table of sixteen maps, indexed by id, each with a name and the stars needed to open it.
 * UserData sizes its per-map status array by MapCount, so each row added is one more saved map.
 */
namespace Parameter
{
    /// <summary>
    /// The world map's table: one row a map, by id, with the stars that the map asks for.
    /// </summary>
    public class WorldMapParameter
    {
        public static WorldMapParameter Instance { get; } = new WorldMapParameter();

        /// <summary>
        /// Requirements rise in groups of five: ids 0-4 need 0 stars, 5-9 need 12, 10-14 need 27,
        /// and id 15 needs 42.
        /// </summary>
        readonly MapInfo[] maps =
        {
            new MapInfo("Green Gate", 0),
            new MapInfo("Old Mill", 0),
            new MapInfo("River Ford", 0),
            new MapInfo("Pine Hollow", 0),
            new MapInfo("Stone Bridge", 0),
            new MapInfo("Dune Road", 12),
            new MapInfo("Dry Well", 12),
            new MapInfo("Sand Fort", 12),
            new MapInfo("Oasis", 12),
            new MapInfo("Red Canyon", 12),
            new MapInfo("Frost Pass", 27),
            new MapInfo("Ice Lake", 27),
            new MapInfo("Snow Keep", 27),
            new MapInfo("White Peak", 27),
            new MapInfo("Glacier", 27),
            new MapInfo("Dark Tower", 42),
        };

        public int MapCount
        {
            get { return maps.Length; }
        }

        /// <summary>
        /// An id outside 0 to MapCount-1 throws IndexOutOfRangeException.
        /// </summary>
        public MapInfo GetMapInfo(int id)
        {
            return maps[id];
        }

        public int GetStarCountRequirement(int id)
        {
            return maps[id].starCountRequirement;
        }
    }
}
