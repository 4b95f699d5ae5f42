/*
 * Application-scoped settings with a port name and a baud rate, defaulting to COM1 and 9600,
 * reached through one synchronized shared instance whose values live in the base class's
 * string-keyed store.
 */
using System.Configuration;

namespace ObraFen.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance for thread-safe access.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("COM1")]
        public string PortName
        {
            get { return (string)this["PortName"]; }
            set { this["PortName"] = value; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("9600")]
        public int BaudRate
        {
            get { return (int)this["BaudRate"]; }
            set { this["BaudRate"] = value; }
        }
    }
}
