namespace MELTELIO.SCADA.Commons.Enum
{
    /// <summary>
    /// Bestimmt welche Themenbereiche auf welche Themenbereiche zugreifen dürfen.
    /// Die Themenbereiche spielen auch bei der Mandantentrennung eine Rolle
    /// </summary>
    public enum AppSystem : uint
    {
        /// <summary>
        /// Numbered from 1, so a 0 cast to AppSystem has no name.
        /// </summary>
        MasterDataEditor = 1,
        Sdbms = 2,
        Esmr = 3,
        ScadaRemote = 4,
        UserMan = 5,
        Esde = 6,
        OperationProxy = 7,
        ForecastProvider=8,
        MasterDataSync=9
    }
}
