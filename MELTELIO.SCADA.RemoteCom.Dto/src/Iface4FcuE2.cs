/*
 * Holds a timestamped pair of Wec data and hardware data for an FcuE2; the constructor creates
 * both, so neither starts null.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Iface4FcuE2 : TimeBased
    {
        public Iface4FcuE2()
        {
            WecDataFcuE2 = new WecDataFcuE2();
            HardwareFcuE2 = new HardwareFcuE2();
        }

        public WecDataFcuE2 WecDataFcuE2 { get; set; }

        public HardwareFcuE2 HardwareFcuE2 { get; set; }
    }

}
