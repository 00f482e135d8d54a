/*
 * Lifecycle flags for the running processes.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class StatusProcesses
    {
        public bool IsStarting { get; set; }
        public bool IsRestarting { get; set; }
        public bool IsEnding { get; set; }
        /// <summary>
        /// IsRestarting does not affect this property, so when only IsRestarting is true it still
        /// reports true.
        /// </summary>
        public bool AreAllProcessesRunning { get { return !IsStarting && !IsEnding; } }
    }
}
