/*
 * Decodes a block of program log entries into ProgramLogs, one per negotiated entry, after
 * clearing the previous block. Each entry has a fixed 16-byte head (time, process address, action,
 * error code and six reserved bytes) followed by two text fields.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class ScadaPglOnline : Com
    {
        public List<ProgramLog> ProgramLogs { get; private set; }

        public const Byte bCNT_BYTE_PROGRAM_LOG_INFO = 100;


        public ScadaPglOnline()
            : base("SCADA", 133)
        {
            SugEntryCntPerBlock = 0xffff;

            ProgramLogs = new List<ProgramLog>();
        }

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            int _iIdx = 0;
            ProgramLogs.Clear();

            for (UInt32 _th = 0; _th < lNegEntryCntPerBlock; ++_th)
            {
                var _programLog = new ProgramLog();
                // ToDateTime takes the index by value, so the seven date bytes must be skipped
                // here.
                _programLog.DateTime = ToDateTime(payload, _iIdx); _iIdx += 7;
                _programLog.ProcessAddr = payload[_iIdx]; ++_iIdx;
                _programLog.ActionId = payload[_iIdx]; ++_iIdx;
                _programLog.ErrCode = payload[_iIdx]; ++_iIdx;
                _iIdx += 6; //Reserved
                // Info is given 101 bytes and the user name 21, and the ref index carries on past
                // each of them.
                _programLog.Info = ToString(payload, ref _iIdx, bCNT_BYTE_PROGRAM_LOG_INFO + 1);
                _programLog.UserName = ToString(payload, ref _iIdx, 21);

                ProgramLogs.Add(_programLog);
            }
        }
    }

}
