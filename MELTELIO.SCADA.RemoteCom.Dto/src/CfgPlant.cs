/*
 * Configures one plant: id, address, control type code, BusSystem byte, serial number, alias,
 * nominal active power as a ushort, a special id, rotor diameter and IP address.
 */
using MELTELIO.SCADA.Commons.Enum;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CfgPlant
    {
        public byte Id { get; set; }

        public byte Address { get; set; }

        public ControlType Code { get; set; }

        public byte BusSystem { get; set; }

        public uint SerialNumber { get; set; }

        public string Alias { get; set; }

        public ushort PowerActiveNominal { get; set; }

        public byte IdSpecial { get; set; }

        public double DiameterRotor { get; set; }

        public string IpAddress { get; set; }
    }
}
