namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Status word of the FCU-E2 controller, read as a 16-bit value like LimitCauseP and ModusQ.
    /// Only 0 is named; any other value is shown as its number.
    /// </summary>
    public enum StatusQ : ushort
    {
        None = 0
    }
}
