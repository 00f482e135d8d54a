using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Parameter configuration for IEC61400 protocol.
    /// </summary>
    public class CfgIec61400
    {
        /// <summary>
        /// UTC on/off.
        /// </summary>
        public bool IsUtcOn { get; set; }
        /// <summary>
        /// IP-Address of reading Station with 4Byte
        /// </summary>
        public string AddressIpPrimaryStation { get; set; }
        /// <summary>
        /// Particulars hours;s delay in comparision to UTC 0
        /// </summary>
        public short OffsetUtc { get; set; }
        /// <summary>
        /// group membership
        /// </summary>
        public ushort Group { get; set; }
        /// <summary>
        /// user level
        /// value of enum XX couses concfiguration update
        /// </summary>
        public UserLevel UserLevel { get; set; }
        /// <summary>
        /// Port to use with 2 byte
        /// </summary>
        public ushort Port { get; set; }
        /// <summary>
        /// MappingFile strukt for the IEC 
        /// </summary>
        public Iec61400Mapping Iec61400Mapping { get; set; }
        /// <summary>
        /// Primary Station Address using with TCP or Queue trough TCP
        /// </summary>
        public ushort AddressStation { get; set; }
        /// <summary>
        /// Parameter for flow control 
        /// </summary>
        public ushort ParameterK { get; set; }
        /// <summary>
        /// Parameter for flow control 
        /// </summary>
        public ushort ParameterW { get; set; }
        /// <summary>
        /// Timeout for t0
        /// </summary>
        public ushort Timeout0 { get; set; }
        /// <summary>
        /// Timeout for t1
        /// </summary>
        public ushort Timeout1 { get; set; }
        /// <summary>
        /// Timeout for t2
        /// </summary>
        public ushort Timeout2 { get; set; }
        /// <summary>
        /// Timeout for t3
        /// </summary>
        public ushort Timeout3 { get; set; }
        /// <summary>
        /// Number of byte in COT (Cause of Transmission)
        /// </summary>
        public ushort LengthCauseTx { get; set; }
        /// <summary>
        /// Number of byte in common address of ASDU (Application Service Data Unit)
        /// </summary>
        public ushort LengthAddressCommon { get; set; }
        /// <summary>
        /// Number of byte in information object address
        /// </summary>
        public ushort LengthAddressObj { get; set; }
        /// <summary>
        /// flag usage of Summertime
        /// </summary>
        public ushort IsUsageSummerTime { get; set; }
        /// <summary>
        /// flag usage of day of week
        /// </summary>
        public ushort IsUsageDayOfWeek { get; set; }
        /// <summary>
        /// Value for the transmission interval of UTC time synchronisation
        /// </summary>
        public ushort IntervalTxMsg { get; set; }
        /// <summary>
        /// Value for the transmition interval und so for the refresh rate of cyclic measurement data
        /// </summary>
        public ushort IntervalTxCyclic { get; set; }
        /// <summary>
        /// flag for showing accumulative values periodcally
        /// </summary>
        public ushort IsShowIntegrTotalsGenInter { get; set; }
        /// <summary>
        /// Usage of OBject address transmistion mode or COT etc.... default 0 =
        /// </summary>
        public ushort UsageCauseTx { get; set; }
        /// <summary>
        /// Timeout for select and execute commands
        /// </summary>
        public ushort TimeoutSelectExecute { get; set; }
        /// <summary>
        /// Timeoutt for prevention of Datetime from clock syc 
        /// </summary>
        public ushort TimeoutTimeDiff { get; set; }
        /// <summary>
        /// users id
        /// </summary>
        public uint IdUser { get; set; }
    }
}
