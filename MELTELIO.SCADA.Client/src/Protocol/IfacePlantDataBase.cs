/*
 * Base for IFACEL commands; it passes the action id given by the subclass to Com and adds
 * ToDateTimeIface, which reads a 14-byte timestamp of day, month, one-byte year, hour, minute, one
 * skipped byte, millisecond word, microsecond word and four skipped bytes.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class IfacePlantDataBase : Com
    {
        public IfacePlantDataBase(Byte idAction)
            : base("IFACEL", idAction)
        { }

        public DateTime? ToDateTimeIface(List<Byte> bytes, ref int idx)
        {
            Byte bDay = ToByte(bytes, ref idx);
            Byte bMonth = ToByte(bytes, ref idx);
            Byte bYear = ToByte(bytes, ref idx);
            Byte bHour = ToByte(bytes, ref idx);
            Byte bMinute = ToByte(bytes, ref idx);
            idx++; // Sum
            UInt16 wMilliSec = ToUInt16(bytes, ref idx);
            UInt16 wMicroSec = ToUInt16(bytes, ref idx);
            idx += 4; // lNanoSec
            // Seconds come from the millisecond word: 12345 becomes second 12, and (12345 % 1000)
            // / 10 = 34 is passed as the last argument.
            return ToValidDateTime(bYear, bMonth, bDay, bHour, bMinute, (Byte) (wMilliSec / 1000), (Byte) (wMilliSec % 1000 / 10));
        }
    }
}
