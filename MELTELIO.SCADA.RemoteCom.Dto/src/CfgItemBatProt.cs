/*
 * Holds one indexed BatProtection rule. It names the sensor source on a given Wec and a compare
 * operator with a compare value and a hysteresis. Its time window is held as optional date-times,
 * optional times of day and relative interval doubles, next to a TimeIndication value. It also
 * holds the control mode and its default, a test flag, a user id, an information text, optional
 * sunrise, sunset and calculated start and end times, and a control group.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CfgItemBatProt
    {
        public ushort Index { get; set; }

        public byte IdWecSensor { get; set; }

        public SensorSourceBatProtection SensorSource { get; set; }

        public CompareOperatorBatProtection CompareOperator { get; set; }

        public DateTime? DateTimeStart { get; set; }

        public DateTime? DateTimeEnd { get; set; }

        public TimeSpan? TimeStart { get; set; }

        public TimeSpan? TimeEnd { get; set; }

        public TimeIndication TimeIndication { get; set; }

        public double IntervalRelTimeStart { get; set; }

        public double IntervalRelTimeEnd { get; set; }

        public double ValueCompare { get; set; }

        public double Hysteresis { get; set; }

        public CtrlModeBatProtection CtrlMode { get; set; }

        public CtrlModeBatProtection CtrlModeDefault { get; set; }

        public bool IsTest { get; set; }

        public uint IdUser { get; set; }

        public string Information { get; set; }

        public TimeSpan? TimeSunrise { get; set; }

        public TimeSpan? TimeSunset { get; set; }
    
        public TimeSpan? TimeCalcStart { get; set; }
    
        public TimeSpan? TimeCalcEnd { get; set; }

        public byte ControlGroup { get; set; }
    }
}
