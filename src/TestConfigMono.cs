/*
 * Holds test settings in three places: the UI controls, private fields, and PlayerPrefs under keys
 * prefixed "TEST". It also pushes the fields into the TestConfig singleton. Init loads the stored
 * values and applies them without touching the controls. Open loads PlayerPrefs into the fields
 * and then into the controls; Close reads the controls back, applies and saves the values, then
 * hides the panel. The fields are the only path between these places, so each sync step copies all
 * of them in one direction.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;

public class TestConfigMono : SingletonMonoBehaviour<TestConfigMono>
{
    [SerializeField]
    [Header("GENERAL")]
    Slider sliderNumberTowerCanBuy;
    [SerializeField]
    Toggle toggleUnlockUlti2;
    [SerializeField]
    Toggle toggleUnlockAllTower;
    [SerializeField]
    Toggle toggleUnlockAllWeapon;

    /// <summary>
    /// Working copies of the settings, filled from PlayerPrefs or the controls and read by
    /// ApplyValue and SaveToPlayerprefs.
    /// </summary>
    bool unlockAllTowers;
    bool unlockAllUlti2;
    bool unlockAllWeapons;
    int numberTowerCanBuy;
    /// <summary>
    /// SaveToPlayerprefs writes this back, so Close saves whatever value was last loaded.
    /// </summary>
    bool desktopInput;

    [Header("WORLD MAP")]
    [SerializeField]
    Slider sliderMaxMapIdUnlocked;
    [SerializeField]
    Toggle toggleUnlockAllMap;
    bool unlockAllMaps;
    int maxMapIdUnlocked;
    int gemNumber;
    int starsNumber;

    [SerializeField]
    [Header("GAMEPLAY")]
    Slider sliderNumberWave;
    [SerializeField]
    Slider sliderNumberEnemyOneWave;
    [SerializeField]
    Toggle toggleUiTest;
    [SerializeField]
    Toggle toggleUseCustomEnemyWave;
    [SerializeField]
    Toggle toggleViewEnemyBlood;

    [SerializeField]
    InputField inputFieldGem;
    [SerializeField]
    InputField inputFieldStar;


    bool uiTest;
    bool customEnemyWave;
    bool viewBloodNumber;
    int numberWave;
    int numberEnemyOneWave;

    /// <summary>
    /// Prefix shared by every key; for example, the gem count is stored under "TESTgemNumber".
    /// </summary>
    static string keyTest = "TEST";
    /// <summary>
    /// Static initialisers run in textual order, so keyTest is already set when these
    /// concatenations read it.
    /// </summary>
    static string KeyUnlockAllTowers = keyTest + "unlockAllTowers";
    static string KeyUnlockAllWeapons = keyTest + "unlockAllWeapons";
    static string KeyUnlockAllUlti2 = keyTest + "unlockAllUlti2";
    static string KeyDesktopInput = keyTest + "desktopInput";
    static string KeyUnlockAllMaps = keyTest + "unlockAllMaps";
    static string KeyUiTest = keyTest + "uiTest";
    static string KeyViewBloodNumber = keyTest + "viewBloodNumber";
    static string KeyCustomEnemyWave = keyTest + "customEnemyWave";
    static string KeyNumberWave = keyTest + "numberWave";
    static string KeyNumberEnemyOneWave = keyTest + "numberEnemyOneWave";
    static string KeyNumberTowerCanBuy = keyTest + "numberTowerCanBuy";
    static string KeyMaxMapIdUnlocked = keyTest + "maxMapIdUnlocked";
    static string KeyGemNumber = keyTest + "gemNumber";
    static string KeyStarsNumber = keyTest + "starsNumber";

    /// <summary>
    /// Applies the stored values at startup; the panel and its controls are never read here.
    /// </summary>
    public void Init()
    {
        LoadPlayerprefs();
        ApplyValue();
    }

    /// <summary>
    /// Copies every field into TestConfig, so code reading TestConfig sees new values only after
    /// this runs.
    /// </summary>
    public void ApplyValue()
    {
        Singleton<TestConfig>.Instance.UnlockAllTowers = unlockAllTowers;
        Singleton<TestConfig>.Instance.UnlockAllWeapons = unlockAllWeapons;
        Singleton<TestConfig>.Instance.UnlockAllUlti2 = unlockAllUlti2;
        Singleton<TestConfig>.Instance.DesktopInput = desktopInput;
        Singleton<TestConfig>.Instance.UnlockAllMaps = unlockAllMaps;
        Singleton<TestConfig>.Instance.UiTest = uiTest;
        Singleton<TestConfig>.Instance.ViewBloodNumber = viewBloodNumber;
        Singleton<TestConfig>.Instance.NumberWave = numberWave;
        Singleton<TestConfig>.Instance.NumberEnemyOneWave = numberEnemyOneWave;
        Singleton<TestConfig>.Instance.CustomEnemyWave = customEnemyWave;
        Singleton<TestConfig>.Instance.NumberTowerCanBuy = numberTowerCanBuy;
        Singleton<TestConfig>.Instance.maxMapIdUnlocked = maxMapIdUnlocked;
        Singleton<TestConfig>.Instance.gemNumber = gemNumber;
        Singleton<TestConfig>.Instance.starsNumber = starsNumber;
    }

    void SaveToPlayerprefs()
    {
        // Booleans are stored as 1 or 0, matching the == 1 test in LoadPlayerprefs.
        PlayerPrefs.SetInt(KeyUnlockAllTowers, unlockAllTowers ? 1 : 0);
        PlayerPrefs.SetInt(KeyUnlockAllWeapons, unlockAllWeapons ? 1 : 0);
        PlayerPrefs.SetInt(KeyUnlockAllUlti2, unlockAllUlti2 ? 1 : 0);
        PlayerPrefs.SetInt(KeyDesktopInput, desktopInput ? 1 : 0);
        PlayerPrefs.SetInt(KeyUnlockAllMaps, unlockAllMaps ? 1 : 0);
        PlayerPrefs.SetInt(KeyUiTest, uiTest ? 1 : 0);
        PlayerPrefs.SetInt(KeyViewBloodNumber, viewBloodNumber ? 1 : 0);
        PlayerPrefs.SetInt(KeyCustomEnemyWave, customEnemyWave ? 1 : 0);
        PlayerPrefs.SetInt(KeyNumberWave, numberWave);
        PlayerPrefs.SetInt(KeyNumberEnemyOneWave, numberEnemyOneWave);
        PlayerPrefs.SetInt(KeyNumberTowerCanBuy, numberTowerCanBuy);
        PlayerPrefs.SetInt(KeyMaxMapIdUnlocked, maxMapIdUnlocked);
        PlayerPrefs.SetInt(KeyGemNumber, gemNumber);
        // There is no PlayerPrefs.Save call here; Unity writes PlayerPrefs to disk on quit.
        PlayerPrefs.SetInt(KeyStarsNumber, starsNumber);
    }

    /// <summary>
    /// Reads every control into the fields. The int cast truncates slider values, so 5.9 becomes 5.
    /// An empty or non-numeric gem or star field reads as 0. desktopInput has no control and keeps its
    /// loaded value.
    /// </summary>
    void LoadValueFromUI()
    {
        unlockAllTowers = toggleUnlockAllTower.isOn;
        unlockAllWeapons = toggleUnlockAllWeapon.isOn;
        unlockAllUlti2 = toggleUnlockUlti2.isOn;
        numberTowerCanBuy = (int)sliderNumberTowerCanBuy.value;
        int.TryParse(inputFieldGem.text, out gemNumber);
        int.TryParse(inputFieldStar.text, out starsNumber);

        unlockAllMaps = toggleUnlockAllMap.isOn;
        maxMapIdUnlocked = (int)sliderMaxMapIdUnlocked.value;

        uiTest = toggleUiTest.isOn;
        customEnemyWave = toggleUseCustomEnemyWave.isOn;
        viewBloodNumber = toggleViewEnemyBlood.isOn;
        numberWave = (int)sliderNumberWave.value;
        numberEnemyOneWave = (int)sliderNumberEnemyOneWave.value;
    }

    void SynUiFromValue()
    {
        // Setting a Toggle's isOn fires its value-changed event when the value changes. If
        // UnlockUlti2_OnValueChanged is wired to toggleUnlockUlti2, opening the panel can run it.
        toggleUnlockAllTower.isOn = unlockAllTowers;
        toggleUnlockAllWeapon.isOn = unlockAllWeapons;
        toggleUnlockUlti2.isOn = unlockAllUlti2;
        // A Slider clamps its value to its own min and max, so a stored value outside that range
        // is shown clamped and saved clamped on Close.
        sliderNumberTowerCanBuy.value = numberTowerCanBuy;
        // Gem and star counts use text fields; Close parses them back into ints.
        inputFieldGem.text = gemNumber.ToString();
        inputFieldStar.text = starsNumber.ToString();

        toggleUnlockAllMap.isOn = unlockAllMaps;
        sliderMaxMapIdUnlocked.value = maxMapIdUnlocked;

        toggleUiTest.isOn = uiTest;
        toggleUseCustomEnemyWave.isOn = customEnemyWave;
        toggleViewEnemyBlood.isOn = viewBloodNumber;
        sliderNumberWave.value = numberWave;
        sliderNumberEnemyOneWave.value = numberEnemyOneWave;
    }

    void LoadPlayerprefs()
    {
        // A missing key reads as the given default, and any stored value other than 1 counts as
        // false.
        unlockAllTowers = PlayerPrefs.GetInt(KeyUnlockAllTowers, 0) == 1;
        unlockAllWeapons = PlayerPrefs.GetInt(KeyUnlockAllWeapons, 0) == 1;
        unlockAllUlti2 = PlayerPrefs.GetInt(KeyUnlockAllUlti2, 0) == 1;
        desktopInput = PlayerPrefs.GetInt(KeyDesktopInput, 0) == 1;
        unlockAllMaps = PlayerPrefs.GetInt(KeyUnlockAllMaps, 0) == 1;
        uiTest = PlayerPrefs.GetInt(KeyUiTest, 0) == 1;
        viewBloodNumber = PlayerPrefs.GetInt(KeyViewBloodNumber, 0) == 1;
        customEnemyWave = PlayerPrefs.GetInt(KeyCustomEnemyWave, 0) == 1;
        numberWave = PlayerPrefs.GetInt(KeyNumberWave, 0);
        numberEnemyOneWave = PlayerPrefs.GetInt(KeyNumberEnemyOneWave, 0);
        // The defaults differ here: 6 for towers you can buy and 1 for the max map id; every other
        // value defaults to 0.
        numberTowerCanBuy = PlayerPrefs.GetInt(KeyNumberTowerCanBuy, 6);
        maxMapIdUnlocked = PlayerPrefs.GetInt(KeyMaxMapIdUnlocked, 1);
        gemNumber = PlayerPrefs.GetInt(KeyGemNumber, 0);
        starsNumber = PlayerPrefs.GetInt(KeyStarsNumber, 0);
    }

    /// <summary>
    /// Reloading PlayerPrefs before syncing overwrites any control changes that Close never saved.
    /// </summary>
    public void Open()
    {
        gameObject.SetActive(true);
        LoadPlayerprefs();
        SynUiFromValue();
    }

    /// <summary>
    /// The fields must be read from the controls first, because ApplyValue and SaveToPlayerprefs
    /// both use them.
    /// </summary>
    public void Close()
    {
        LoadValueFromUI();
        ApplyValue();
        SaveToPlayerprefs();

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Writes unlock data at once, without waiting for Close; the unlockAllUlti2 field itself
    /// changes only on Close.
    /// </summary>
    public void UnlockUlti2_OnValueChanged()
    {
        if (toggleUnlockUlti2.isOn)
        {
            UnlockAllUlti2();
        }
        else
        {
            LockAllUlti2();
        }
    }

    void UnlockAllUlti2()
    {
        Debug.Log("unlock all ulti2");
        // Covers indices 0 through 11.
        for (int i = 0; i < 12; i++)
        {
            ReadWriteData.Instance.WriteDataUnlockUlti2(i);
        }
    }

    void LockAllUlti2()
    {
        Debug.Log("lock all ulti2");
        for (int i = 0; i < 12; i++)
        {
            ReadWriteData.Instance.ClearDataUnlockUlti2(i);
        }
    }
}
