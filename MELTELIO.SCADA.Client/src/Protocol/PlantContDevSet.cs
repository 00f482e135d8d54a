using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a com object to control the plant devices. <br />
    /// [From LogProcessInfo 18.12.2014]
    /// </summary>
    public class PlantContDevSet : Com
    {
        /// <summary>
        /// Creates a new object.
        /// </summary>
        public PlantContDevSet() : base("PLANTCTR", 189)
        {
        }

        /// <summary>
        /// Gets or sets the plant device.
        /// </summary>
        public PlantDevCtrl PlantDevCtrl { get; set; }

        /// <summary>
        /// Returns the payload.
        /// </summary>
        /// 
        /// <returns>the payload as an array of 8-bit unsigned integers</returns>
        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>();
            // The device type byte leads the request, and the reply is checked against it in
            // SetPayload.
            payload.Add((byte)PlantDevCtrl.PlDeviceType);
            switch (PlantDevCtrl.PlDeviceType)
            {
                case PlantDevCtrl.PlantDevType.RotorBladeHeating:
                    // Rotor blade heating sends CtrlAction as two bytes in machine byte order,
                    // little-endian on this platform.
                    payload.AddRange(BitConverter.GetBytes(PlantDevCtrl.CtrlAction));
                    break;
                case PlantDevCtrl.PlantDevType.IceAccretionWarning:
                    // Ice accretion warning sends only the low byte, so action values above 255
                    // lose their high byte. Other device types send the type byte alone.
                    payload.Add((byte)PlantDevCtrl.CtrlAction);
                    break;
            }
            return payload;
        }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iOff = 0;
            // The reply must name the same device type as the request; otherwise decoding stops
            // with cfmFormatException.
            if (payload[iOff] != (int) PlantDevCtrl.PlDeviceType)
            {
                throw new cfmFormatException("The plant device is invalid.");
            }
            iOff++;
            // A zero status byte means success and leaves ProcessErrCode as it was.
            if (payload[iOff] != 0)
            {
                ProcessErrCode = (processErrCode)payload[iOff];
            }
        }
    }
}
