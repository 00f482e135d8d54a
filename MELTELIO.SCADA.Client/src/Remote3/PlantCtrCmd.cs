namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Action ids of the plant control process (PLANTCTR).
    /// </summary>
    public static class PlantCtrCmd
    {
        /// <summary>
        /// Setting of WEC parameters (as the legacy request PlantControlWecPara sends it).
        /// </summary>
        public const byte PWecSetting = 53;
    }
}
