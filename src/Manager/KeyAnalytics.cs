namespace Manager
{
    /// <summary>
    /// The names of analytics categories, actions, labels and views.
    /// </summary>
    public static class KeyAnalytics
    {
        public const string CATA_WMAP_BUTTON = "WorldMapButton";
        public const string ACTI_CLICK_BUTTON = "ClickButton";
        public const string LABE_BACK_BUTTON = "BackButton";
        public const string LABE_SETTING_BUTTON = "SettingButton";
        public const string VIEW_MAIN_MENU = "MainMenu";
    }
}
