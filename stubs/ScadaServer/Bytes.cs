// Stand-in of a SCADA server (not the product's server): writer of reply payloads in the byte
// layouts that 009's readers take (little endian, texts NUL-terminated or in fixed fields).
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.RemoteCom.Service;

namespace StandIn.Scada
{
    /// <summary>
    /// Reply payload under construction.
    /// </summary>
    public class Bytes : List<byte>
    {
        public Bytes U8(params byte[] values) { this.AddRange(values); return this; }

        public Bytes Bool(bool? value) { this.Add(value == true ? (byte)1 : (byte)0); return this; }

        public Bytes U16(int value) { this.AddRange(BitConverter.GetBytes((ushort)value)); return this; }

        public Bytes U32(uint value) { this.AddRange(BitConverter.GetBytes(value)); return this; }

        public Bytes F64(double value) { this.AddRange(BitConverter.GetBytes(value)); return this; }

        /// <summary>
        /// Text NUL-terminated (<paramref name="width"/> 0) or in a field of fixed width.
        /// </summary>
        public Bytes Text(string text, int width = 0) { this.AddRange(text.GetBytes(width)); return this; }

        /// <summary>
        /// Date and time: year (UInt16), month, day, hour, minute, second; with milliseconds (UInt16) on request.
        /// </summary>
        public Bytes Date(DateTime? dateTime, bool isMilliseconds = false)
        {
            var value = dateTime ?? default;
            this.AddRange(CommunicationProtocol.GetBytes(value, Intervals.Second));
            return isMilliseconds ? this.U16(value.Millisecond) : this;
        }

        /// <summary>
        /// Date in DOS form (UInt16: year - 1980, month, day), with the time on request (UInt16: hour, minute, second / 2).
        /// </summary>
        public Bytes DateDos(DateTime dateTime, bool isTime = true)
        {
            this.U16(((dateTime.Year - 1980) << 9) | (dateTime.Month << 5) | dateTime.Day);
            return isTime ? this.U16((dateTime.Hour << 11) | (dateTime.Minute << 5) | (dateTime.Second / 2)) : this;
        }
    }
}
