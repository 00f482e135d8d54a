namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// 0xfe and 0xff are reserved markers for the uninitialised and inactive states.
    /// </summary>
    public enum CurrentTimeStatus : byte
    {
        Wintertime = 0,
        Summertime = 1,
        /// <summary>
        /// Time not yet received from Head Quarter
        /// </summary>
        Uninitialised = 0xfe,
        /// <summary>
        /// Time switching inactive (just one time per year activated)
        /// </summary>
        Inactive = 0xff
    }
}
