/*
 * Keeps the saved login ID, password and auto-login flag as user-scoped settings, which start as
 * empty strings and false; Module_Main.ReadEnvironmentInfo points EnvironmentInfo at Default, and
 * App saves it on exit.
 */
using System.Configuration;

namespace 이미지무한생성기.Properties
{
    /// <summary>
    /// The saved login, kept in the user's settings; App saves it when the program exits.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps this one shared instance so that reads and writes coming from several
        /// threads are serialized.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LoginID
        {
            get { return (string)this["LoginID"]; }
            set { this["LoginID"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LoginPassword
        {
            get { return (string)this["LoginPassword"]; }
            set { this["LoginPassword"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoLogin
        {
            get { return (bool)this["AutoLogin"]; }
            set { this["AutoLogin"] = value; }
        }
    }
}
