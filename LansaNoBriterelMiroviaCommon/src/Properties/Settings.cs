/*
 * Holds user-scoped settings on top of ApplicationSettingsBase. Each value is read and written
 * through the base indexer under the property's name, and all access goes through the one
 * synchronized Default instance.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace LansaNo.Briterel.MiroviaCommon.Properties
{
    /// <summary>
    /// ユーザーごとに保存する設定です。
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// 既定のインスタンスです。
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// 既定のインスタンスを取得します。
        /// </summary>
        public static Settings Default
        {
            // The instance is wrapped by Synchronized, so it can be shared across threads.
            get { return defaultInstance; }
        }

        /// <summary>
        /// カウンターを取得、設定します。
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Counter
        {
            // The default "0" means the cast to int works even before a value has been saved.
            get { return (int)this["Counter"]; }
            set { this["Counter"] = value; }
        }

        /// <summary>
        /// メッセージボックスで記憶した答えの一覧（"答え:メッセージ"）を取得、設定します。
        /// </summary>
        [UserScopedSetting]
        public StringCollection DialogFixedActionMap
        {
            // No DefaultSettingValue is given, so nothing supplies an initial collection and
            // callers should allow for null.
            get { return (StringCollection)this["DialogFixedActionMap"]; }
            set { this["DialogFixedActionMap"] = value; }
        }
    }
}
