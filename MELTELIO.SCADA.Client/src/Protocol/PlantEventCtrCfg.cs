/*
 * Decodes a single event-control configuration from a received payload into one PlEvtCtrlCfg,
 * which becomes the only item of EvtCtrlCfgs. SetPayload walks the bytes with one running index,
 * and each read advances it by the field's width, so the order of the reads below is the byte
 * layout. Multi-byte numbers are read with BitConverter in the machine's byte order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class PlantEventCtrCfg : Com
    {
        public List<PlEvtCtrlCfg> EvtCtrlCfgs { get; private set; }

        public const byte bCNT_MESSAGE_ACTUATOR_TXT = 50;
        public const byte bCNT_VALUES_TXT = 65;


        public PlantEventCtrCfg()
            : base("PEVECTR", 168)
        {
            SugEntryCntPerBlock = (UInt16)0;
            EvtCtrlCfgs = new List<PlEvtCtrlCfg>();

        }//EoM PlantEventCtrCfg

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            int _iIdx = 0;
            Byte bHour = 0;
            Byte bMinute = 0;

            // Clearing first means a repeated call replaces the old entry rather than adding a
            // second one.
            EvtCtrlCfgs.Clear();

            var _evtCtrlCfg = new PlEvtCtrlCfg();
            EvtCtrlCfgs.Add(_evtCtrlCfg);

            #region 'DateTimeStart'

            _evtCtrlCfg.DateTimeStart.wYear = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
            _evtCtrlCfg.DateTimeStart.bMonth = payload[_iIdx]; ++_iIdx;
            _evtCtrlCfg.DateTimeStart.bDay = payload[_iIdx]; ++_iIdx;
            bHour = payload[_iIdx]; ++_iIdx;
            bMinute = payload[_iIdx]; ++_iIdx;
            // Hour and minute become a TimeSpan with no range check: hour 25, minute 0 gives one
            // day and one hour.
            _evtCtrlCfg.DateTimeStart.TimeSpan = new TimeSpan(bHour, bMinute, 0);

            #endregion

            #region 'DateTimeEnd'

            _evtCtrlCfg.DateTimeEnd.wYear = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
            _evtCtrlCfg.DateTimeEnd.bMonth = payload[_iIdx]; ++_iIdx;
            _evtCtrlCfg.DateTimeEnd.bDay = payload[_iIdx]; ++_iIdx;
            bHour = payload[_iIdx]; ++_iIdx;
            bMinute = payload[_iIdx]; ++_iIdx;
            _evtCtrlCfg.DateTimeEnd.TimeSpan = new TimeSpan(bHour, bMinute, 0);

            #endregion

            // The sensor fields start at offset 12, after the two six-byte time blocks.
            _evtCtrlCfg.bPlantIdSensor = payload[_iIdx]; ++_iIdx;
            _evtCtrlCfg.bPlantGroupSensor = payload[_iIdx]; ++_iIdx;
            _evtCtrlCfg.EventSensor.wMainStatus = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
            _evtCtrlCfg.EventSensor.wAddStatus = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
            // The index is advanced twice, so the byte at offset 19 after the error flag is
            // skipped and main info starts at 20.
            _evtCtrlCfg.bErrorMsg = payload[_iIdx]; ++_iIdx; ++_iIdx;
            _evtCtrlCfg.EventSensor.wMainInfo = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
            _evtCtrlCfg.EventSensor.wAddInfo = BitConverter.ToUInt16(payload.ToArray(), _iIdx); _iIdx += 2;
            _evtCtrlCfg.bWarnMsg = payload[_iIdx]; ++_iIdx;
            _evtCtrlCfg.bCtrlTypeActuator = payload[_iIdx]; ++_iIdx;
            _evtCtrlCfg.bPlantIdActuator = payload[_iIdx]; ++_iIdx;
            _evtCtrlCfg.bPlantGroupActuator = payload[_iIdx]; ++_iIdx;
            // The actuator value takes eight bytes at offset 28, and the message text follows at
            // 36.
            _evtCtrlCfg.dValueActuator = BitConverter.ToDouble(payload.ToArray(), _iIdx); _iIdx += sizeof(Double);
            // The index is passed by ref, so the following fields are read from wherever this text
            // read leaves it; the length given is 51 (50 + 1).
            _evtCtrlCfg.sMessageActuator = ToString(payload, ref _iIdx, bCNT_MESSAGE_ACTUATOR_TXT + 1);

            _evtCtrlCfg.bPlantIdSensor2 = payload[_iIdx]; ++_iIdx;
            _evtCtrlCfg.bPlantGroupSensor2 = payload[_iIdx]; ++_iIdx;
            // Any non-zero byte counts as true, and two further bytes are then skipped before the
            // value texts.
            _evtCtrlCfg.oIsForce = BitConverter.ToBoolean(payload.ToArray(), _iIdx); ++_iIdx; _iIdx += 2;

            // Reads bCNT_VALUES (20) text fields in a row, each given a length of 66.
            for (int _iValueNo = 0; _iValueNo < _evtCtrlCfg.Values.Length; ++_iValueNo)
            {
                _evtCtrlCfg.Values[_iValueNo] = ToString(payload, ref _iIdx, bCNT_VALUES_TXT + 1);
            }
        }//eof SetPayload
    }//eoc PlantEventCtrCfg

}//eon MELTELIO.SCADA.Client.Protocol
