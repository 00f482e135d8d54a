// Stand-in of a SCADA server (not the product's server): the site's state behind the files that a
// connect downloads (the descriptions of the status entries' additional values, the trigger
// logger's channels).
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;

namespace StandIn.Scada
{
    public partial class Site
    {
        /// <summary>
        /// Descriptions of the status entries' additional values (PLANTEVENT 0x93 gives value id 0
        /// with the event's measurement value) by value id and control type: the description and
        /// each value's name, range and unit.
        /// </summary>
        public Dictionary<(byte IdValue, ControlType Type), (string Description, List<(string Name, double Minimum, double Maximum, string Unit)> Values)> DescriptionsInfoAdditional { get; } =
            new Dictionary<(byte, ControlType), (string, List<(string, double, double, string)>)>
            {
                [(0, ControlType.CS82)] = ("Status with measurement", new List<(string, double, double, string)> { ("Measurement", 0, 1000, "-") })
            };

        /// <summary>
        /// Version of the trigger logger's channel descriptions.
        /// </summary>
        public Version VersionChannelsTriggerLog { get; } = new Version(1, 10);

        /// <summary>
        /// Channels of the trigger logs by key: name, unit, signed flag, scale and offset of the raw value.
        /// </summary>
        public Dictionary<ushort, (string Name, string Unit, bool IsSigned, double Scale, double Offset)> ChannelsTriggerLog { get; } = new Dictionary<ushort, (string, string, bool, double, double)>
        {
            [101] = ("Wind speed", "m/s", false, 0.01, 0), [102] = ("Power", "kW", false, 1, 0), [103] = ("Brake", "-", false, 1, 0)
        };
    }
}
