/*
 * Lists the update types for one device id; the sequence starts null until it is set.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class DeviceUpdate
    {
        public byte Id { get; set; }

        public IEnumerable<UpdateType> UpdateTypes { get; set; }
    }
}
