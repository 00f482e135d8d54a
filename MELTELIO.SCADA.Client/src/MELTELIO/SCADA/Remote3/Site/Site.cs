/*
 * Holds plain data for site records. Each site has TCP/IP connections with one port per service
 * type and devices keyed by a byte id, where a device may carry a geographic position and
 * sub-devices. SiteDb keeps sites keyed by site id along with the time of the last change. The
 * constructors create the site's and database's collections so they start empty, but a Device's
 * SubDevices and GeoPos start null.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Remote3.Site
{
    public enum TypeService
    {
        Scada = 0,
        /// <summary>
        /// Has the implicit value 1.
        /// </summary>
        Terminal 
    }

    public enum OperatingSystem
    {
        Unkown = 0,
        Dos = 1,
        Esld = 2,
        Edge = 3
    }

    public class ConTcpIp
    {
        public ConTcpIp()
        {
            Ports = new Dictionary<TypeService, int>();
        }
        public string NameHost { get; set; }
        /// <summary>
        /// Being a dictionary, it allows at most one port per service type.
        /// </summary>
        public Dictionary<TypeService, int> Ports { get; set; }
    }

    public class GeoPos
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class SubDevice
    {
        public uint IdType { get; set; }
        public string Hostname { get; set; }
    }

    public class Device
    {
        public byte Id { get; set; }
        public uint SerialNumber { get; set; }
        public ControlType ControlType { get; set; }
        public byte IdSpecial { get; set; }
        public string Type { get; set; }
        public string Alias { get; set; }
        public DateTime? DateTimeCommissioning { get; set; }
        public DateTime? DateTimeDismantling { get; set; }
        public GeoPos GeoPos { get; set; }
        public bool IsNotDisplayed { get; set; }
        /// <summary>
        /// No initializer, so this stays null until it is assigned.
        /// </summary>
        public List<SubDevice> SubDevices { get; set; }
    }

    public class Site
    {
        public Site()
        {
            ConnectionsTcpIp = new List<ConTcpIp>();
            // A byte key allows at most 256 devices per site. Nothing here ties the key to
            // Device.Id.
            Devices = new Dictionary<byte, Device>();
        }
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Region { get; set; }
        public uint? IdCountry { get; set; }
        public Country? Country { get; set; }
        public string ServiceStation { get; set; }
        public string ServiceArea { get; set; }
        public DateTime? DateTimeCommissioning { get; set; }
        public DateTime? DateTimeDismantling { get; set; }
        public decimal? HoursOffsetUtc { get; set; }
        public short? MinutesOffsetUtc { get; set; }
        public OperatingSystem OperatingSystem { get; set; }
        public bool ValidateSshHostKeyFingerprint { get; set; }
        public string SshHostKeyFingerPrint { get; set; }
        public List<ConTcpIp> ConnectionsTcpIp { get; set; }
        public Dictionary<byte, Device> Devices { get; set; }
    }

    public class SiteDb
    {
        public SiteDb()
        {
            // Set to default(DateTime), which is DateTime.MinValue and not null, so a new SiteDb
            // already has a value.
            DateTimeLastChange = default(DateTime);
            Locations = new Dictionary<uint, Site>();
        }

        public DateTime? DateTimeLastChange { get; set; }
        
        /// <summary>
        /// The key is not checked against Site.Id.
        /// </summary>
        public Dictionary<uint, Site> Locations { get; set; } // <SiteId, Site>
    }
}
