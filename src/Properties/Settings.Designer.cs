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

        // 接続先 (ログイン、flapi、メッセージサーバー)
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://secure.nicovideo.jp/secure/login?site=niconico")]
        public string LoginUrl
        {
            get { return ((string)(this["LoginUrl"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://flapi.nicovideo.jp/api/")]
        public string FlapiUrl
        {
            get { return ((string)(this["FlapiUrl"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://nmsg.nicovideo.jp/api.json/")]
        public string MessageServerUrl
        {
            get { return ((string)(this["MessageServerUrl"])); }
        }
    }
}
