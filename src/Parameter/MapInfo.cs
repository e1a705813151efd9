namespace Parameter
{
    /// <summary>
    /// One row of the world map's table.
    /// </summary>
    public class MapInfo
    {
        public string name;
        public int starCountRequirement;

        public MapInfo(string name, int starCountRequirement)
        {
            this.name = name;
            this.starCountRequirement = starCountRequirement;
        }
    }
}
