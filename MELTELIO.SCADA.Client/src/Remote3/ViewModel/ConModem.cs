/*
 * Wraps a site modem model as an IConnection whose display text is "Modem " followed by the
 * model's phone number.
 */
using MELTELIO.SCADA.Remote3.Site;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class ConModem : IConnection
    {
        public ConModem(MELTELIO.SCADA.Remote3.Site.ConModem conModemMod)
        {
            ConModemMod = conModemMod;
        }

        public MELTELIO.SCADA.Remote3.Site.ConModem   ConModemMod     { get; }

        public string   Txt                         => "Modem "+ConModemMod.PhoneNumber;
    }
}
