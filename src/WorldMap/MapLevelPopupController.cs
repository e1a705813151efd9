using Gameplay;
using Parameter;
using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// The popup of one map, opened over it; its play button enters the map's battle.
    /// </summary>
    public class MapLevelPopupController : NGUIPopupController
    {
        public NGUIPopupController confirmOpenShopPoppupController;

        [SerializeField]
        UILabel mapNameLabel;

        int mapId;

        public void Init(int mapId, Vector3 position)
        {
            this.mapId = mapId;
            mapNameLabel.text = WorldMapParameter.Instance.GetMapInfo(mapId).name;
            transform.position = position;
            Open();
        }

        public void OnClickPlayButton()
        {
            GameData.Instance.MapID = mapId;
            WorldMapManager.Current.EnterGame();
        }
    }
}
