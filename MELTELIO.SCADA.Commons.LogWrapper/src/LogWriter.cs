/*
 * Writes formatted log lines to the console and through the System.Diagnostics Trace listeners.
 * Two process-wide trace switches, whose levels come from the system.diagnostics configuration,
 * decide which levels reach each output. The static constructor creates those switches. When the
 * logWriter configuration section enables it, the constructor also starts a timer that re-reads
 * the configuration and resets Trace whenever either switch level differs from the file. Each
 * LogWriter instance carries only the type whose name appears in its lines and an optional
 * TraceSource named after that type.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Timers;

namespace MELTELIO.SCADA.Commons.LogWrapper
{	
	public class LogWriter
	{
        #region Readonly fields

	    /// <summary>
	    /// Shared by every instance; a switch's Level decides which LogLevel values reach the Trace
	    /// listeners (file) or the console.
	    /// </summary>
	    protected static readonly TraceSwitch traceSwitchFile;
        protected static readonly TraceSwitch traceSwitchConsole;

        private readonly Type type;
        private readonly TraceSource traceSource;

        #endregion
        
        #region Constructor
	
	    static LogWriter()
	    {
            // The third argument is the level used when the configuration has no switch of that
            // name: file output defaults to errors only, and console output defaults to off.
            traceSwitchFile = new TraceSwitch("LogLevel_FileAppender", "Configuration of the log level for the file output.", "1");
            traceSwitchConsole = new TraceSwitch("LogLevel_ConsoleAppender", "Configuration of the log level for the console output.", "0");
	
            Boolean isAutoRefreshActivated = LogWriterConfigurationSection.DEFAULT_STATE;
            TimeSpan refreshInterval = LogWriterConfigurationSection.DefaultRefreshInterval;
            
            // GetSection swallows configuration errors and returns null, so a missing or broken
            // logWriter section falls back to the defaults above.
            LogWriterConfigurationSection section = LogWriterConfigurationSection.GetSection();
            if (section != null)
            {
                // Read the refresh settings from the configuration.
                isAutoRefreshActivated = section.IsAutoRefreshActivated;
                refreshInterval = section.RefreshInterval;
            }    

            if (isAutoRefreshActivated)
            {
                // Because the config is static, there will only be one timer instance.
                Timer refreshTimer = new Timer();
                refreshTimer.Elapsed += OnUpdateTraceConfiguration;

                // Interval must be greater than zero; otherwise the setter throws, the type
                // initializer fails and LogWriter becomes unusable.
                refreshTimer.Interval = refreshInterval.TotalMilliseconds;
                refreshTimer.Enabled = true;
            }
	    }

        #endregion
        #region Static methods

        /// <summary>
        /// Method that gets called by the timer to refresh the logging configuration.
        /// </summary>
        private static void OnUpdateTraceConfiguration(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Must run before HasLogLevelChanged, which reads the section through
                // ConfigurationManager and would otherwise see the cached copy.
                ConfigurationManager.RefreshSection("system.diagnostics");

                // Refresh trace instance if the log level has changed.
                if (HasLogLevelChanged(traceSwitchFile) || HasLogLevelChanged(traceSwitchConsole))
                {
                    // Close flushes and closes the current listeners before Refresh reloads the
                    // switch and source settings from the configuration.
                    Trace.Close();
                    Trace.Refresh();
                }              
            }
            catch (Exception)
            {
                // Nothing to do.
            }
        }

        /// <summary>
        /// Helper method to check whether the log level for the given trace switch has changed.
        /// </summary>
        private static Boolean HasLogLevelChanged(TraceSwitch traceSwitch)
        {
            Boolean hasChanged = false;

            // The system.diagnostics section is read through the generic ConfigurationSection and
            // its ElementInformation properties, looking up the switches collection and each
            // element's name and value attributes by string.
            ConfigurationSection section = ConfigurationManager.GetSection("system.diagnostics") as ConfigurationSection;
            if (traceSwitch != null && section != null)
            {
                PropertyInformation switchinfo = section.ElementInformation.Properties["switches"];
                if (switchinfo != null)
                {
                    ConfigurationElementCollection collection = switchinfo.Value as ConfigurationElementCollection;
                    if (collection != null)
                    {
                        foreach (ConfigurationElement element in collection)
                        {
                            PropertyInformation infoname = element.ElementInformation.Properties["name"];
                            // Matches on the switch's display name, which is the name given in the
                            // static constructor.
                            if (infoname != null && infoname.Value != null && infoname.Value.Equals(traceSwitch.DisplayName))
                            {
                                PropertyInformation infovalue = element.ElementInformation.Properties["value"];
                                
                                // Get the log level from the value.
                                TraceLevel newLogLevel;
                                // The case-insensitive parse accepts a TraceLevel name or number,
                                // so "warning" and "2" both give Warning; an unparseable value
                                // leaves the result unchanged.
                                if (infovalue != null && infovalue.Value != null && Enum.TryParse(infovalue.Value.ToString(), true, out newLogLevel))
                                {
                                    // Check whether the log level has changed.
                                    hasChanged = !traceSwitch.Level.Equals(newLogLevel);
                                }
                            }
                        }
                    }
                }
            }
            
            // False when the section, the matching switch entry or a parseable value is missing.
            return hasChanged;
        }

        #endregion
        #region Constructors

	    /// <summary>
	    /// type must not be null: its Name is written into every line, and with activateTraceSource
	    /// its FullName names the TraceSource, which takes its listeners and switch from a
	    /// configured source of that name.
	    /// </summary>
	    public LogWriter(Type type, bool activateTraceSource = false)
	    {
	        this.type = type;

            if (activateTraceSource)
            {
                traceSource = new TraceSource(type.FullName);
            }
	    }
	
	    #endregion
        #region Protected methods

		public virtual void Log(LogLevel enumLevel, String message)
		{
			TraceEventType eventType = TraceEventType.Verbose; 
			bool doFileOutput = false;
			bool doConsoleOutput = false;		

			// Each case reads the matching property of both switches, which is true when the
			// switch level is at least that severity; for example, a file switch at 2 (Warning)
			// passes ERROR and WARNING but not INFO.
			switch (enumLevel)
			{
				case LogLevel.ERROR:
					doFileOutput = traceSwitchFile.TraceError;
					doConsoleOutput = traceSwitchConsole.TraceError;
					eventType = TraceEventType.Error;
					break;

				case LogLevel.WARNING:
					doFileOutput = traceSwitchFile.TraceWarning;
					doConsoleOutput = traceSwitchConsole.TraceWarning;
					eventType = TraceEventType.Warning;
					break;

				case LogLevel.INFO:
					doFileOutput = traceSwitchFile.TraceInfo;
					doConsoleOutput = traceSwitchConsole.TraceInfo;
					eventType = TraceEventType.Information;
					break;

				// eventType keeps its Verbose initial value here.
				case LogLevel.VERBOSE:
					doFileOutput = traceSwitchFile.TraceVerbose;						
					doConsoleOutput = traceSwitchConsole.TraceVerbose;
					break;
			}	

			// The message is built even when neither output is enabled, and console printing
			// happens inside this call.
			String sMessageTrace = FormatOutgoingMessage(enumLevel, type, message, doConsoleOutput);

		    // Goes to every listener in Trace.Listeners, independent of the console decision.
		    Trace.WriteLineIf(doFileOutput, sMessageTrace);

            // Activate trace source
		    if (traceSource != null)
		    {
                // Filtered only by the TraceSource's own configured switch, not by the two
                // switches above.
                traceSource.TraceEvent(eventType, 0, sMessageTrace);
		    }
		}
		
		protected String FormatOutgoingMessage(LogLevel enumLevel, System.Type classType, String sMessage, bool oConsoleOut)
		{
			StringBuilder buffer = new StringBuilder();
			
			// Produces lines such as "<invariant date and time> - WARNING - MyType - text"; the
			// level prints as its enum name.
			buffer.Append(DateTime.Now.ToString(CultureInfo.InvariantCulture));
			buffer.Append(" - ");
			buffer.Append(enumLevel);
			buffer.Append(" - ");
			buffer.Append(classType.Name);
			buffer.Append(" - ");			
			buffer.Append(sMessage);
			
			// Console output is a side effect of formatting, so a caller passing true prints
			// immediately.
			if (oConsoleOut)
			{
				Console.WriteLine(buffer.ToString());
			}
					
			return buffer.ToString();
		}
		#endregion		
	}
}
