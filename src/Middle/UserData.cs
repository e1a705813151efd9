using System.Linq;
using Parameter;
using UnityEngine;

namespace Middle
{
    /// <summary>
    /// The player's progress on the world map, saved per map.
    /// </summary>
    public class UserData
    {
        public static UserData Instance { get; } = new UserData();

        /// <summary>
        /// Stars earned on each map by id; a negative value means the map is not open yet. Map 0 is open at first.
        /// </summary>
        public int[] GetMapStatus()
        {
            return Enumerable.Range(0, WorldMapParameter.Instance.MapCount)
                .Select(id => PlayerPrefs.GetInt("MapStatus" + id, id == 0 ? 0 : -1)).ToArray();
        }

        public void SetMapStatus(int id, int stars)
        {
            PlayerPrefs.SetInt("MapStatus" + id, stars);
        }

        /// <summary>
        /// Whether the map was bought with gems.
        /// </summary>
        public bool HasUnlockedMap(int id)
        {
            return PlayerPrefs.GetInt("MapUnlocked" + id, 0) == 1;
        }

        /// <summary>
        /// The highest map id bought with gems, or 0.
        /// </summary>
        public int maxMapIdUnlocked
        {
            get { return Enumerable.Range(0, WorldMapParameter.Instance.MapCount).Where(HasUnlockedMap).DefaultIfEmpty(0).Max(); }
        }

        public int StarCount
        {
            get { return GetMapStatus().Where(stars => stars > 0).Sum(); }
        }
    }
}
