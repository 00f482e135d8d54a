/*
 * Wraps an event record and joins its main and additional status codes, and likewise its info
 * codes, as "main : additional" text. The display texts are separate settable properties.
 */
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class EventScada
    {
        public EventScada(MELTELIO.SCADA.RemoteCom.Dto.EventScada eventScada)
        {
            EventScadaM = eventScada;
        }

        public MELTELIO.SCADA.RemoteCom.Dto.EventScada EventScadaM { get; }

        public string Status => $"{EventScadaM.StatusMain} : {EventScadaM.StatusAdditional}";

        public string StatusText { get; set; }

        public string Info => $"{EventScadaM.InfoMain} : {EventScadaM.InfoAdditional}";

        public string InfoText { get; set; }
    }
}
