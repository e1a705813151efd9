using Middle;
using UnityEngine;

namespace Data
{
    /// <summary>
    /// Reads and writes the saved flags that the menus share with the gameplay scene.
    /// </summary>
    public class ReadWriteData
    {
        public static ReadWriteData Instance { get; } = new ReadWriteData();

        /// <summary>
        /// 1 when the world-map scene should open on the map rather than the main menu.
        /// </summary>
        public int ReadDataBackToWMap()
        {
            return PlayerPrefs.GetInt("BackToWMap", 0);
        }

        /// <summary>
        /// The slot's values are read from PlayerPrefs as they are asked for; this marks the slot read.
        /// </summary>
        public void ReadSlotData(int slot)
        {
            Debug.Log("read slot data " + slot);
            Config.Instance.IsReadedSlotData = true;
        }

        public void WriteDataUnlockUlti2(int index)
        {
            PlayerPrefs.SetInt("UnlockUlti2_" + index, 1);
        }

        public void ClearDataUnlockUlti2(int index)
        {
            PlayerPrefs.SetInt("UnlockUlti2_" + index, 0);
        }
    }
}
