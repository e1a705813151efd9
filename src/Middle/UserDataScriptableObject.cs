/*
 * A shared holder for global upgrade progress, loaded from PlayerPrefs when the instance is made
 * and written by SaveData.
 */
using GALDETRO.Core.PlayerData;

namespace Middle
{
    public class UserDataScriptableObject
    {
        public static UserDataScriptableObject Instance { get; } = new UserDataScriptableObject();

        public PlayerDataProgress<GlobalUpgradeProgressData> GlobalUpgradeProgress { get; } = new PlayerDataProgress<GlobalUpgradeProgressData>();
    }
}
