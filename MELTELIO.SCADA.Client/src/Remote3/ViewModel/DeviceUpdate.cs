/*
 * Wraps an update record and turns each of its update types into a tuple of the record's Id, that
 * type and the location's CmdExecuteDeviceUpdate command, so a view can bind one command to each
 * update type. The sequence is rebuilt on every read of Updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class DeviceUpdate
    {
        private readonly LocationScada _locationScada;

        public DeviceUpdate(MELTELIO.SCADA.RemoteCom.Dto.DeviceUpdate deviceUpdate, LocationScada locationScada)
        {
            DeviceUpdateM = deviceUpdate;
            _locationScada = locationScada;
        }

        public MELTELIO.SCADA.RemoteCom.Dto.DeviceUpdate DeviceUpdateM { get; }

        public IEnumerable<Tuple<byte, UpdateType, Util.RelayCommand>> Updates
        {
            get { return DeviceUpdateM.UpdateTypes.Select(item => new Tuple<byte, UpdateType, Util.RelayCommand>(DeviceUpdateM.Id, item, _locationScada.CmdExecuteDeviceUpdate)); }
        }
    }
}
