namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Version of the availability control for a given control type.
    /// </summary>
    public class VersionAvail
    {
        /// <summary>
        /// Type of the control to which the version applies.
        /// </summary>
        public MELTELIO.SCADA.Commons.Enum.ControlType ControlType { get; set; }
        /// <summary>
        /// The version of the availability control.
        /// </summary>
        public double Version { get; set; }
    }
}
