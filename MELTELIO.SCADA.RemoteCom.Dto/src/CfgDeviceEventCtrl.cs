/*
 * Holds one device event control setting. A start and an end are each split into year, month, day
 * and a time of day. The sensor side has a device id, a device group, the EventBase to match and a
 * second sensor device. The actuator side has a control type, a device, a group, a value and a
 * message. A force flag and a list of strings complete it, and that list starts empty rather than
 * null.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class CfgDeviceEventCtrl
    {
        public CfgDeviceEventCtrl()
        {
            Values = new List<string>();
        }

        public ushort YearStart { get; set; }

        public byte MonthStart { get; set; }

        public byte DayStart { get; set; }

        public TimeSpan TimeSpanStart { get; set; }

        public ushort YearEnd { get; set; }

        public byte MonthEnd { get; set; }

        public byte DayEnd { get; set; }

        public TimeSpan TimeSpanEnd { get; set; }

        public byte IdDeviceSensor { get; set; }

        public byte DeviceGroupSensor { get; set; }

        public EventBase EventSensor { get; set; }

        /// <summary>
        /// IsError and IsWarning are bytes, not booleans, despite their names.
        /// </summary>
        public byte IsError { get; set; }

        public byte IsWarning { get; set; }

        public byte CtrlTypeActuator { get; set; }

        public byte IdDeviceActuator { get; set; }

        /// <summary>
        /// SINGLE_PLANT or ALL_PLANTs
        /// </summary>
        public byte DeviceGroupActuator { get; set; }

        public double ValueActuator { get; set; }

        public string MessageActuator { get; set; }

        public byte IdDeviceSensor2 { get; set; }

        public byte DeviceGroupSensor2 { get; set; }

        public bool IsForce { get; set; }

        public List<string> Values { get; set; }
    }
}
