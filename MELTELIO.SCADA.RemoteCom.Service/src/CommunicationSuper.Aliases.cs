using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    /// <summary>
    /// Names the client calls for requests that the other parts of this class hold under other names.
    /// </summary>
    public partial class CommunicationSuper : CommunicationExtended
    {
        /// <summary>
        /// Acquires the IEC 61400 configuration numbered <paramref name="idPlant"/> (from 1) among
        /// the configurations of the server; null if there is none.
        /// </summary>
        public async Task<CfgIec61400> AcquireCfgIec61400Async(byte idPlant)
        {
            return (await ReadCfgIec61400Async()).ElementAtOrDefault(idPlant - 1);
        }

        /// <summary>
        /// Acquires the next blocks of the availabilities of a device (0: all devices) in a group
        /// (0: none) per interval, for the date given or the latest.
        /// </summary>
        public async Task<IEnumerable<Availability>> AcquireAvailabilitiesAsync(Range range, byte idDevice, Interval interval, byte group, DateTime? dateTime)
        {
            return await AvailabilityAsync(range, interval, idDevice, group, dateTime);
        }
    }
}
