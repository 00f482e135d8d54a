namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Status byte of the bat protection control (BATPROT); shown as text by its name. Only 0 is
    /// named; any other value is shown as its number.
    /// </summary>
    public enum StatusCtrlBatProtection : byte
    {
        None = 0
    }
}
