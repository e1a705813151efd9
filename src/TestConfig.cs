/// <summary>
/// Tester overrides, written by TestConfigMono.ApplyValue and read by the game's scripts.
/// </summary>
public class TestConfig
{
    public bool UnlockAllTowers;
    public bool UnlockAllWeapons;
    public bool UnlockAllUlti2;
    public bool DesktopInput;
    public bool UnlockAllMaps;
    public bool UiTest;
    public bool ViewBloodNumber;
    public int NumberWave;
    public int NumberEnemyOneWave;
    public bool CustomEnemyWave;
    public int NumberTowerCanBuy;
    public int maxMapIdUnlocked;
    public int gemNumber;
    public int starsNumber;
}
