/*
 * Reads scheduled plant control items, one per negotiated entry, into ScheduleWecCtrlItems, which
 * is cleared on each reply. An item holds a timestamp, plant id, plant type, control value, two
 * skipped axis bytes, six flags, a 21-byte user name and 17 skipped bytes. The last three flags
 * are folded into a single StopExtern value.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class PlantControlCron : Com //scheduled user-defined Control
    {
        public PlantControlCron()
            : base("PLANTCTR", 162)
        {
            SugEntryCntPerBlock = ushort.MaxValue;
            IsEntryCnt = true;
            CntProcessErrCodeWithActionId = (byte)2;
            ScheduleWecCtrlItems = new List<ScheduleWecCtrlItem>();
        }

        protected override void SetPayload(List<byte> payload, UInt32 negEntryCntPerBlock, UInt16 negDataCntPerEntry)
        {
            int idx = 0;
            ScheduleWecCtrlItems.Clear();
            for (uint i = 0; i < negEntryCntPerBlock; i++)
            {
                // Idx is the entry position cast to a byte, so it wraps past 255.
                ScheduleWecCtrlItem scheduleWecCtrlItem = new ScheduleWecCtrlItem() { Idx = (byte)i, DateTime = ToDateTime(payload, ref idx) };
                scheduleWecCtrlItem.CtrlAction.bPlantId = ToByte(payload, ref idx);
                scheduleWecCtrlItem.CtrlAction.bPlantType = ToByte(payload, ref idx);
                scheduleWecCtrlItem.CtrlAction.bCtrlVal = (CtrlVal)ToByte(payload, ref idx);
                idx += 2;   // axis
                scheduleWecCtrlItem.CtrlAction.oIs90DegreeStop = ToBool(payload, ref idx);
                scheduleWecCtrlItem.CtrlAction.IsStopGradient = ToBool(payload, ref idx);
                scheduleWecCtrlItem.CtrlAction.IsStopForce = ToBool(payload, ref idx);
                bool IsIPStopValid = ToBool(payload, ref idx);
                bool IsStopDuVendor = ToBool(payload, ref idx);
                bool IsStopDuServiceApp = ToBool(payload, ref idx);
                // The first set flag wins, in this order; if none is set, StopExtern keeps
                // whatever the new CtrlAction started with.
                if (IsIPStopValid)
                {
                    scheduleWecCtrlItem.CtrlAction.StopExtern = StopExtern.IceAccretionDetection;
                }
                else if (IsStopDuVendor)
                {
                    scheduleWecCtrlItem.CtrlAction.StopExtern = StopExtern.Shadow;
                }
                else if (IsStopDuServiceApp)
                {
                    scheduleWecCtrlItem.CtrlAction.StopExtern = StopExtern.AnimalProtection;
                }
                scheduleWecCtrlItem.NameUser = ToString(payload, ref idx, 21);
                idx += 17;   // the unused rest of User structure
                ScheduleWecCtrlItems.Add(scheduleWecCtrlItem);
            }
        }

        public List<ScheduleWecCtrlItem> ScheduleWecCtrlItems { get; private set; }
    }
}
