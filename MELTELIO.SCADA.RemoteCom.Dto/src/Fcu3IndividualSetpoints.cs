/*
 * Holds individual setpoints for one FcuE3 in an array that starts as 30 zero doubles.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Fcu3IndividualSetpoints
    {
        public Fcu3IndividualSetpoints()
        {
            Setpoints = new double[30];
        }

        public byte IdFcuE3 { get; set; }

        public double[] Setpoints { get; set; }
    }
}
