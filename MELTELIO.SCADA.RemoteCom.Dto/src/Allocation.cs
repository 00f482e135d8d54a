/*
 * Holds unsigned total and free counts for Hd1, Hd2 and Xms, each as a matching pair of values.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Allocation
    {
        public uint Hd1TotalCnt { get; set; }

        public uint Hd1FreeCnt { get; set; }

        public uint Hd2TotalCnt { get; set; }

        public uint Hd2FreeCnt { get; set; }

        public uint XmsTotalCnt { get; set; }

        public uint XmsFreeCnt { get; set; }
    }
}
