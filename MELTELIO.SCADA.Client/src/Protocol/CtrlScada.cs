// RemoteControlPC
using System;
using System.Collections.Generic;
namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Base for FARMCTR commands that carry set-value presetting entries.
    /// ReadLocCtrlSetValPresettings and EditLocCtrlSetValPresettings share one entry layout, so a
    /// change to one needs the same change in the other.
    /// </summary>
    public class CtrlScada : Com
    {
        /// <summary>
        /// Read appends to this list and Edit enumerates it, so it must be non-null when either
        /// runs.
        /// </summary>
        public List<LocCtrlSetValPresetting> LocCtrlSetValPresettings { get; set; }
        /// <summary>
        /// When true, each entry has four extra bytes between the time fields and the doubles, in
        /// both directions.
        /// </summary>
        public bool IsEsdd { get; set; }

        public CtrlScada(string processClassName, byte bActionId) : base(processClassName, bActionId) { }

        protected void ReadLocCtrlSetValPresettings(List<byte> payload)
        {
            int iIndex = 0;
            // Ids are numbered from 1 in arrival order rather than taken from the payload.
            byte bId = 1; // list ID starts with ID 1
            // Consumes the entire payload: for example, 40 bytes with IsEsdd false yields two
            // entries with ids 1 and 2. A length that is not a whole number of entries makes the
            // indexer or BitConverter throw.
            while (iIndex < payload.Count)
            {
                LocCtrlSetValPresetting locCtrlSetValPresetting = new LocCtrlSetValPresetting
                {
                    bId = bId++,
                    bDayOfWeek = payload[iIndex]
                };
                iIndex++;
                locCtrlSetValPresetting.bHour = payload[iIndex];
                iIndex++;
                locCtrlSetValPresetting.bMinute = payload[iIndex];
                iIndex++;
                locCtrlSetValPresetting.bSecond = payload[iIndex];
                iIndex++;
                if (IsEsdd)
                {
                    // if parameter dword_dummy missing then NOK
                    // 4 Bytes for dword_dummy
                    iIndex = iIndex + 4;
                }
                locCtrlSetValPresetting.dRelPowerSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                locCtrlSetValPresetting.dPhaseAngleSetValue = BitConverter.ToDouble(payload.ToArray(), iIndex);
                iIndex = iIndex + 8;
                LocCtrlSetValPresettings.Add(locCtrlSetValPresetting);
            }
        }

        protected void EditLocCtrlSetValPresettings(List<byte> payload)
        {
            foreach (LocCtrlSetValPresetting locCtrlSetValPresetting in LocCtrlSetValPresettings)
            {
                payload.Add(locCtrlSetValPresetting.bDayOfWeek);
                payload.Add(locCtrlSetValPresetting.bHour);
                payload.Add(locCtrlSetValPresetting.bMinute);
                payload.Add(locCtrlSetValPresetting.bSecond);
                if (IsEsdd)
                {
                    // if parameter dword_dummy missing then NOK
                    //4 Bytes for dword_dummy
                    payload.AddRange(new byte[4]);
                }
                payload.AddRange(BitConverter.GetBytes(locCtrlSetValPresetting.dRelPowerSetValue));
                payload.AddRange(BitConverter.GetBytes(locCtrlSetValPresetting.dPhaseAngleSetValue));
            }
        }
    }
}
