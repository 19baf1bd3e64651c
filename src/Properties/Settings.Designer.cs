namespace win8startmenu.Properties
{
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("True")]
        public bool firsttime
        {
            get { return ((bool)(this["firsttime"])); }
            set { this["firsttime"] = value; }
        }

        /// <summary>服务器地址</summary>
        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("203.0.113.10")]
        public string server
        {
            get { return ((string)(this["server"])); }
        }
    }
}
