using System;
using System.Configuration;

namespace MELTELIO.SCADA.Commons.LogWrapper
{
    /// <summary>
    /// Definition of a logger wrapper configuration section in the application configuration file
    /// <example>
    /// <![CDATA[
    /// <configSections>
    ///    <section name="logWriter" type="MELTELIO.SCADA.Commons.LogWrapper.LogWriterConfigurationSection, MELTELIO.LogWrapper" />
    /// </configSections>
    ///       
    /// <logWriter autoRefresh="True" refreshInterval="00:00:30"/>
    /// ]]>
    /// </example>
    /// </summary>
    public class LogWriterConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Default state of auto refresh.
        /// </summary>
        public const Boolean DEFAULT_STATE = false;

        /// <summary>
        /// Name of the "logWriter" section inside the application configuration file
        /// </summary>
        private const String SECTION_NAME = "logWriter";

        /// <summary>
        /// Name of the "refreshInterval" property inside the logWriter section
        /// </summary>
        private const String PROPERTY_NAME_REFRESH_INTERVAL = "refreshInterval";

        /// <summary>
        /// Name of the "autoRefresh" property inside the logWriter section
        /// </summary>
        private const String PROPERTY_NAME_AUTO_REFRESH = "autoRefresh";

        /// <summary>
        /// Default value of the refresh interval property/attribute.
        /// </summary>
        public static TimeSpan DefaultRefreshInterval = new TimeSpan(0, 0, 30);

        /// <summary>
        /// The time period when the logger configuration should be reloaded.
        /// </summary>
        [ConfigurationProperty(PROPERTY_NAME_REFRESH_INTERVAL)]
        public TimeSpan RefreshInterval
        {
            // A missing or non-TimeSpan value falls back to DefaultRefreshInterval, so callers
            // never see a zero interval from an absent attribute.
            get
            {
                if (ElementInformation.Properties[PROPERTY_NAME_REFRESH_INTERVAL].ValueOrigin == PropertyValueOrigin.Default)
                {
                    return DefaultRefreshInterval;
                }
                return (base[PROPERTY_NAME_REFRESH_INTERVAL] as TimeSpan?) ?? DefaultRefreshInterval;
            }
            set { base[PROPERTY_NAME_REFRESH_INTERVAL] = value; }
        }

        /// <summary>
        /// Property indicating whether auto refresh of the logger configuration should be activated.
        /// </summary>
        [ConfigurationProperty(PROPERTY_NAME_AUTO_REFRESH, DefaultValue = DEFAULT_STATE)]
        public Boolean IsAutoRefreshActivated
        {
            // Any value that is not a bool reads as false, which matches DEFAULT_STATE.
            get { return (base[PROPERTY_NAME_AUTO_REFRESH] is bool) ? (bool) base[PROPERTY_NAME_AUTO_REFRESH] : false; }
            set { base[PROPERTY_NAME_AUTO_REFRESH] = value; }
        }

        /// <summary>
        /// Get the logWriter section from the application configuration file.
        /// </summary>
        /// <returns>Instance of the log writer section or null if section is not defined in the config file.</returns>
        internal static LogWriterConfigurationSection GetSection()
        {
            // A malformed section throws while being read; the exception is swallowed so logging
            // can still start with defaults.
            try
            {
                // Returns null when the section is absent or is registered with a different type.
                return ConfigurationManager.GetSection(SECTION_NAME) as LogWriterConfigurationSection;
            }
            catch (Exception)
            {
                // Nothing to do.
            }

            // Callers must treat null as "use defaults".
            return null;
        }
    }
}
