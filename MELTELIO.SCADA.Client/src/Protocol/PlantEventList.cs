/*
 * Decodes a block of historical plant events into HistEvts, one HistEvt per negotiated entry. Each
 * entry is a fixed 30-byte record read with one running index, so entry n starts at byte 30 × n. A
 * payload shorter than the negotiated count needs makes the reads throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Protocol
{

    public class PlantEventList : Com
    {
        public List<HistEvt> HistEvts { get; set; }

        public PlantEventList()
            : base("PLANTEVENT", 141)
        {
            // Suggests the largest possible entry count per block.
            SugEntryCntPerBlock = UInt16.MaxValue;
            HistEvts = new List<HistEvt>();
        }//EoM PlantEventList

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            int _iIdx = 0;
            // Earlier results are dropped, so the list holds only the latest block.
            HistEvts.Clear();

            for (UInt32 _th = 0; _th < lNegEntryCntPerBlock; ++_th)
            {
                var _histEvt = new HistEvt();
                UInt16 _year = 0; Byte _month = 0; Byte _day = 0; Byte _hour = 0; Byte _minute = 0; Byte _sec = 0;

                // Seven bytes of date and time, a two-byte year then month, day, hour, minute and
                // second, are handed to ToValidDateTime together.
                _year = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
                _month = payload[_iIdx]; ++_iIdx;
                _day = payload[_iIdx]; ++_iIdx;
                _hour = payload[_iIdx]; ++_iIdx;
                _minute = payload[_iIdx]; ++_iIdx;
                _sec = payload[_iIdx]; ++_iIdx;

                _histEvt.DateTime = ToValidDateTime(_year, _month, _day, _hour, _minute, _sec);

                _histEvt.wUserId = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
                _histEvt.wMainStatus = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
                _histEvt.wAddStatus = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;

                // BitConverter.ToBoolean treats any non-zero byte as true.
                _histEvt.oIsService = BitConverter.ToBoolean(payload.ToArray(), _iIdx); ++_iIdx;
                _histEvt.oIsErrorMsg = BitConverter.ToBoolean(payload.ToArray(), _iIdx); ++_iIdx;

                _histEvt.wMainInfo = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
                _histEvt.wAddInfo = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;

                _histEvt.oIsWarnMsg = BitConverter.ToBoolean(payload.ToArray(), _iIdx); ++_iIdx;
                _histEvt.IsAdditionalInformation = BitConverter.ToBoolean(payload.ToArray(), _iIdx); ++_iIdx;
                _histEvt.oIsTrigLogEvt = BitConverter.ToBoolean(payload.ToArray(), _iIdx); ++_iIdx;
                // The measured value fills the last eight bytes of the entry, offsets 22 to 29.
                _histEvt.dMeasuredValue = BitConverter.ToDouble(payload.ToArray(), _iIdx); _iIdx += 8;

                HistEvts.Add(_histEvt);
            }

        }

    }//EoC PlantEventList
}//eon MELTELIO.SCADA.Client.Protocol
