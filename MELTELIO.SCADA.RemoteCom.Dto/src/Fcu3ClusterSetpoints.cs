/*
 * Holds cluster setpoints for one FcuE3 as a byte array.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Fcu3ClusterSetpoints
    {
        public Fcu3ClusterSetpoints()
        {
            // The array starts as 30 zero bytes; the setter may replace it.
            Setpoints = new byte[30];
        }

        public byte IdFcuE3 { get; set; }

        public byte[] Setpoints { get; set; }
    }
}
