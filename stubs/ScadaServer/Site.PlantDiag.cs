// Stand-in of a SCADA server (not the product's server): the site's state behind the plant's and
// group's diagnosis tabs (descriptions' versions, device software, remote display, trigger log).
using System;
using System.Collections.Generic;
using System.Linq;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace StandIn.Scada
{
    public partial class Site
    {
        /// <summary>
        /// Versions of the descriptions of the status information and of the additional data, and of their assignment.
        /// </summary>
        public VersionStatusInfoAdditional VersionStatusInfoAdditional { get; } = new VersionStatusInfoAdditional { VersionDescription = new Version(1, 7), VersionAssignment = new Version(1, 0) };

        /// <summary>
        /// Names of the software parts of each control type, in the order of the plants' software lists.
        /// </summary>
        public Dictionary<ControlType, List<string>> DeviceSoftwareNames { get; } = new Dictionary<ControlType, List<string>>
        {
            [ControlType.CS82] = new List<string> { "Main control", "Converter", "Pitch" },
            [ControlType.CS_BCSa] = new List<string> { "Battery ctrl", "Inverter" }
        };

        private static readonly List<(DateTime Date, Version Version)> SoftwareWec = new List<(DateTime, Version)> { (new DateTime(2026, 3, 2), new Version(4, 12)), (new DateTime(2026, 3, 2), new Version(2, 5)), (new DateTime(2025, 6, 1), new Version(1, 8)) };

        private static readonly List<(DateTime Date, Version Version)> SoftwareBattery = new List<(DateTime, Version)> { (new DateTime(2026, 1, 15), new Version(3, 1)), (new DateTime(2026, 1, 15), new Version(1, 40)) };

        /// <summary>
        /// Software that each plant runs: date and version of each part (WEC 2's main control was
        /// updated after its last logged change).
        /// </summary>
        public Dictionary<byte, List<(DateTime Date, Version Version)>> DeviceSoftware { get; } = new Dictionary<byte, List<(DateTime, Version)>>
        {
            [1] = SoftwareWec.ToList(), [2] = SoftwareWec.Skip(1).Prepend((new DateTime(2026, 10, 20), new Version(4, 13))).ToList(), [3] = SoftwareBattery.ToList()
        };

        /// <summary>
        /// Logged software changes of each plant: date of the change and the software then run.
        /// </summary>
        public Dictionary<byte, List<(DateTime Date, List<(DateTime Date, Version Version)> Software)>> DeviceSoftwareChanges { get; } = new Dictionary<byte, List<(DateTime, List<(DateTime, Version)>)>>
        {
            [1] = new List<(DateTime, List<(DateTime, Version)>)> { (new DateTime(2026, 3, 2), SoftwareWec.ToList()) },
            [2] = new List<(DateTime, List<(DateTime, Version)>)> { (new DateTime(2026, 3, 2), SoftwareWec.ToList()) },
            [3] = new List<(DateTime, List<(DateTime, Version)>)> { (new DateTime(2026, 1, 15), SoftwareBattery.ToList()) }
        };

        /// <summary>
        /// Remote display of each plant: the page shown (the keys move through the pages) and the service code entered.
        /// </summary>
        public Dictionary<byte, (int Page, uint? ServiceCode)> RemoteDisplays { get; } = new byte[] { 1, 2, 3 }.ToDictionary(idPlant => idPlant, idPlant => (0, (uint?)null));

        /// <summary>
        /// Trigger logs of the plants' events flagged so (by plant and the event's time): channel
        /// keys, milliseconds per sample, samples (index from the trigger on, one value per channel).
        /// </summary>
        public Dictionary<(byte IdPlant, DateTime DateTime), (List<ushort> ChannelKeys, ushort SampleRate, List<(short Idx, ushort[] Values)> Samples)> TriggerLogs { get; } = new Dictionary<(byte, DateTime), (List<ushort>, ushort, List<(short, ushort[])>)>
        {
            [(1, new DateTime(2026, 11, 1, 3, 0, 0))] = (new List<ushort> { 101, 102, 103 }, 10, Enumerable.Range(-100, 600).Select(i =>
                ((short)i, new[] { (ushort)(1000 + 500 * Math.Sin(i / 20.0)), (ushort)(i < 0 ? 1500 : Math.Max(0, 1500 - 3 * i)), (ushort)(i < 0 ? 0 : 1) })).ToList())
        };
    }
}
