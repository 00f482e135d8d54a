/*
 * Holds FcuE2 hardware readings: system info, optional utilization of four CPUs, optional byte
 * temperatures of the CPU, the mainboard and two cabinets, six typed hardware status blocks and
 * six raw ushort hardware states.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class HardwareFcuE2
    {
        public SystemInfoFcuE2 SystemInfo { get; set; }

        public byte? UtilizationCpu1 { get; set; }

        public byte? UtilizationCpu2 { get; set; }

        public byte? UtilizationCpu3 { get; set; }

        public byte? UtilizationCpu4 { get; set; }

        public byte? TempCpu { get; set; }

        public byte? TempMainboard { get; set; }

        public byte? TempCabinet1 { get; set; }

        public byte? TempCabinet2 { get; set; }

        public HardwareStatus1FcuE2 HardwareStatus1 { get; set; }

        public HardwareStatus2FcuE2 HardwareStatus2 { get; set; }

        public HardwareStatus3FcuE2 HardwareStatus3 { get; set; }

        public HardwareStatus4FcuE2 HardwareStatus4 { get; set; }

        public HardwareStatus5FcuE2 HardwareStatus5 { get; set; }

        public HardwareStatus6FcuE2 HardwareStatus6 { get; set; }

        /// <summary>
        /// HardwareState1 to HardwareState6 sit beside the typed HardwareStatus1 to
        /// HardwareStatus6, and nothing in this class keeps the two sets in step.
        /// </summary>
        public ushort HardwareState1 { get; set; }

        public ushort HardwareState2 { get; set; }

        public ushort HardwareState3 { get; set; }

        public ushort HardwareState4 { get; set; }

        public ushort HardwareState5 { get; set; }

        public ushort HardwareState6 { get; set; }
    }
}
