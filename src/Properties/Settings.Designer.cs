namespace NicoNicoCommentGetNGCount.Properties
{
    // ログイン情報を次の起動まで保存する設定
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginID
        {
            get { return ((string)(this["LoginID"])); }
            set { this["LoginID"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LoginPass
        {
            get { return ((string)(this["LoginPass"])); }
            set { this["LoginPass"] = value; }
        }
    }
}
