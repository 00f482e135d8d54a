/*
 * Byte-backed enums give GPS evaluation mode, status, time mode and sync source, so each value
 * fits one byte.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public enum GpsEvalModus : byte
    {
        PosFixed = 0,
        Pos3D = 1,
        /// <summary>
        /// 0xFF, the largest byte value, marks an undefined value here and in the other enums.
        /// </summary>
        Undef = 0xFF
    }

    public enum GpsStatus : byte
    {
        /// <summary>
        /// Status has no undefined member; only zero means no error.
        /// </summary>
        NoError = 0x00,
        SatError = 0x56,
        ResetSat = 0x57,
        SyncError = 0x58,
        ProcessTimeSet = 0x59,
        SystemTimeSet = 0x5A
    }

    public enum GpsTimeModus : byte
    {
        Utc = 1,
        LocalSummerTime = 2,
        LocalWinterTime = 3,
        Error = 4,
        Undef = 0xFF
    }

    public enum GpsTimeSync : byte
    {
        RadioSyncQuartz = 1,
        RadioSync = 2,
        Quartz = 3,
        Error = 4,
        Undef = 0xFF
    }
}
