/*
 * Holds a certificate's optional expiry time, its thumbprint bytes and its serial number.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class Certificate
    {
        public Certificate()
        {
            // A new instance starts with 20 zero bytes, so the array is not null; the setter
            // accepts an array of any length.
            Thumbprint = new byte[20];
        }

        public DateTime? DateTimeNotAfter { get; set; }

        public byte[] Thumbprint { get; set; }

        public uint SerialNumber { get; set; }
    }
}
