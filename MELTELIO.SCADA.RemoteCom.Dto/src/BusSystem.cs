/*
 * Describes one bus connection: id, address, interrupt, baud rate, Uart type, last error code and
 * plant, an error counter, a nullable port and an IP address string.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class BusSystem
    {
        public byte Id { get; set; }

        public ushort Address { get; set; }

        public byte Interrupt { get; set; }

        public uint BaudRate { get; set; }

        public byte UartType { get; set; }

        public byte LastErrorCode { get; set; }

        public byte LastErrorPlant { get; set; }

        public ushort ErrorCnt { get; set; }

        public ushort? Port { get; set; }

        public string IpAddress { get; set; }
    }
}
