/*
 * Reports a software change on one device: an optional time, an error code and the software
 * entries, whose list starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class DeviceSoftwareChange
    {
        public DeviceSoftwareChange()
        {
            DeviceSoftware = new List<DeviceSoftware>();
        }

        public byte IdDevice { get; set; }

        public DateTime? DateTime { get; set; }

        public byte CodeError { get; set; }

        public List<DeviceSoftware> DeviceSoftware { get; set; }
    }
}
