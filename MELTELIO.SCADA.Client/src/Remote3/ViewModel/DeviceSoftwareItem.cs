/*
 * Pairs a software description with a list holding one DeviceSoftware entry for each element of
 * idsDevice, each made with the parameterless constructor. An empty idsDevice gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class DeviceSoftwareItem
    {
        public DeviceSoftwareItem(DeviceSoftwareDescription deviceSoftwareDescription,
            IEnumerable<byte> idsDevice)
        {
            DeviceSoftwareDescription = deviceSoftwareDescription;
            DeviceSoftware = idsDevice.Select(item => new DeviceSoftware()).ToList();
        }

        public DeviceSoftwareDescription DeviceSoftwareDescription { get; }

        public List<DeviceSoftware> DeviceSoftware { get; }
    }
}
