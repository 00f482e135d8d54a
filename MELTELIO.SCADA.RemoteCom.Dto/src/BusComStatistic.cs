/*
 * Holds timestamped communication statistics for the bus picked by Idx. Unsigned counters count
 * error-free records and each kind of record error: two timeouts, buffer, parity, overflow, frame,
 * Crc, answer and data size, plus an overall record error count. Double values hold a count and
 * the average, minimal and maximal use and rest counts.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class BusComStatistic : TimeBased
    {
        public byte Idx { get; set; }

        public byte CounterCount { get; set; }

        public uint NoErrorCount { get; set; }

        public uint ErrorCountRecordTimeout2 { get; set; }

        public uint ErrorCountRecordBuffer { get; set; }

        public uint ErrorCountRecordParity { get; set; }

        public uint ErrorCountRecordOverflow { get; set; }

        public uint ErrorCountRecordFrame { get; set; }

        public uint ErrorCountRecordTimeout1 { get; set; }

        public uint ErrorCountRecordCrc { get; set; }

        public uint ErrorCountRecord { get; set; }

        public uint ErrorCountRecordAnswer { get; set; }

        public uint ErrorCountRecordDataSize { get; set; }

        public double Count { get; set; }

        public double CountUseAverage { get; set; }

        public double CountUseMinimal { get; set; }

        public double CountUseMaximal { get; set; }

        public double CountRestAverage { get; set; }

        public double CountRestMinimal { get; set; }

        public double CountRestMaximal { get; set; }
    }
}
