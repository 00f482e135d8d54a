/*
 * Holds one decoded event-control configuration as plain settable properties, filled in by
 * PlantEventCtrCfg.SetPayload. The constructor creates the start and end times, the sensor event
 * and the Values array up front, so the decoder can assign to their members straight away.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class PlEvtCtrlCfg
    {
        public DateTime DateTimeStart { get; set; }
        public DateTime DateTimeEnd { get; set; }
        public Byte bPlantIdSensor { get; set; }
        public Byte bPlantGroupSensor { get; set; }
        public Evt EventSensor { get; set; }
        public Byte bErrorMsg { get; set; }
        public Byte bWarnMsg { get; set; }
        public Byte bCtrlTypeActuator { get; set; }
        public Byte bPlantIdActuator { get; set; }
        public Byte bPlantGroupActuator { get; set; }
        public Double dValueActuator { get; set; }
        public String sMessageActuator { get; set; }
        public Byte bPlantIdSensor2 { get; set; }
        public Byte bPlantGroupSensor2 { get; set; }
        public Boolean oIsForce { get; set; }

        /// <summary>
        /// Fixes the length of Values, so the decoder reads exactly this many text fields.
        /// </summary>
        public const Byte bCNT_VALUES = 20;


        public String[] Values { get; set; }

        public PlEvtCtrlCfg()
        {
            DateTimeStart = new DateTime();
            DateTimeEnd = new DateTime();
            EventSensor = new Evt();
            Values = new string[bCNT_VALUES];
        }

        /// <summary>
        /// Inside this class the name DateTime means this nested type, not System.DateTime; it
        /// keeps year, month and day apart from the time of day.
        /// </summary>
        public class DateTime
        {
            public UInt16 wYear { get; set; }
            public Byte bMonth { get; set; }
            public Byte bDay { get; set; }
            public TimeSpan TimeSpan { get; set; }

            public DateTime()
            {
            }
        }

    }

}
