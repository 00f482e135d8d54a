/*
 * Holds the status of one Eks module: state, global, Ups, Rs232, Pof and Eks bus flags, byte
 * states for modules 1A to 3B, a message count and the last message hour, software and hardware
 * versions and an optional serial number.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    // ReSharper disable once InconsistentNaming
    public class EksModul
    {
        public byte Id { get; set; }

        public bool State { get; set; }

        public bool GlobState { get; set; }

        public bool UpsState { get; set; }

        public bool Rs232State { get; set; }

        public bool PofState { get; set; }

        public bool EksBusState { get; set; }

        public byte Module1AState { get; set; }

        public byte Module1BState { get; set; }

        public byte Module2AState { get; set; }

        public byte Module2BState { get; set; }

        public byte Module3AState { get; set; }

        public byte Module3BState { get; set; }

        public byte MsgCnt { get; set; }

        public byte LastMsgHour { get; set; }

        public Version SoftwareVersion { get; set; }

        public Version HardwareVersion { get; set; }

        public uint? Serialnumber { get; set; }
    }
}
