using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Remote3.Site;
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Dialog model for connecting a location, chosen from the personal locations or from the
    /// synchronised site database; choosing one sets the SCADA connection of ConArgs.
    /// </summary>
    public class locCon : locEdit
    {
        private bool isSourceSync;

        public locCon(Dictionary<uint, Site> locsPersonal, Dictionary<uint, Site> locsSync)
            : base(locsPersonal)
        {
            LocsSync = locsSync ?? new Dictionary<uint, Site>();
            ConArgs = new conArgs();
        }

        public Dictionary<uint, Site> LocsSync { get; }

        public conArgs ConArgs { get; }

        /// <summary>
        /// Switches the list between the personal locations and those of the site database; the
        /// selection is dropped.
        /// </summary>
        public bool IsSourceSync
        {
            get { return isSourceSync; }
            set
            {
                isSourceSync = value;
                LocsSourceSel = value ? LocsSync : LocsPersonal;
                LocationSel = null;
                OnPropertyChanged(nameof(IsSourceSync));
            }
        }

        /// <summary>
        /// A location with a TCP/IP connection that has a SCADA port sets that connection; any
        /// other leaves ConArgs without connection.
        /// </summary>
        public override KeyValuePair<uint, Site>? LocationSel
        {
            get { return base.LocationSel; }
            set
            {
                base.LocationSel = value;
                var conTcpIp = value?.Value.ConnectionsTcpIp?.FirstOrDefault(item => item.Ports.ContainsKey(TypeService.Scada));
                ConArgs.Connection = conTcpIp == null ? null : new ConTcpIp(TypeService.Scada, conTcpIp.NameHost, conTcpIp.Ports[TypeService.Scada]);
            }
        }
    }
}
