/*
 * Byte codes 0 to 10, one per stop source, plus All at 255, the byte maximum. The default value 0
 * is Undefined.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum WecStopSource : byte
    {
        Undefined       = 0,
        BatProtection   = 1,
        PlantEvent      = 2,
        RtuCtrl         = 3,
        ScadaIface      = 4,
        BatProtectionUser = 5,
        Iec61400        = 6,
        OpcCtl          = 7,        
        Remotecom       = 8,
        CronJob         = 9,
        OpcUa           = 10,
        All             = 255
    }
}
