/*
 * Exposes the database connection string as an application-scoped setting on one shared,
 * synchronized instance; when configuration supplies no value, the attribute's default string is
 * returned.
 */
using System.Configuration;

namespace WindowsApplication1.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        [DefaultSettingValue("Data Source=localhost;Initial Catalog=Database1;User ID=sa")]
        public string Database1ConnectionString
        {
            get { return (string)this["Database1ConnectionString"]; }
        }
    }
}
