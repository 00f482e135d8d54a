using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// Represents a com object get the plant device values. <br />
    /// [From LogProcessInfo 18.12.2014]
    /// </summary>
    public class PlantContDevState : Com
    {
        /// <summary>
        /// Gets the plant device operating values.
        /// </summary>
        public PlantDevOpVals PlantDevOpVals { get; private set; }

        /// <summary>
        /// Creates a new object.
        /// </summary>
        public PlantContDevState()
            : base("PLANTCTR", 188)
        {
            PlantDevOpVals = new PlantDevOpVals();
        }

        /// <summary>
        /// Sets the payload.
        /// </summary>
        /// <param name="payload">the payload as an array of 8-bit unsigned integers</param>
        protected override void SetPayload(List<byte> payload, uint lNegEntryCntPerBlock, ushort wNegDataCntPerEntry)
        {
            int iOff = 0;
            PlantDevOpVals.TypeId = payload[iOff];
            iOff++;
            // + 2 reserved
            iOff += 2;
            // + 1 comm error
            PlantDevOpVals.ComError = payload[iOff];
            iOff++;
            // + 1 reserved
            iOff += 1;
            // The device block is read only for type id 1; for other types its three bytes are not
            // skipped, so the reserved and checksum skips land at different offsets.
            if (PlantDevOpVals.TypeId == 1)
            {
                // + 2 Automatic Heating Control Value OPVAL
                PlantDevOpVals.PlantDevOpValsRbh = new PlantDevOpValsRbh {Status = (PlantDevStatusRbh)BitConverter.ToUInt16(payload.ToArray(), iOff)};
                iOff += 2;
                // + 1 Ice Accretion Warning Value OPVAL
                PlantDevOpVals.PlantDevOpValsIceAccWarn = new PlantDevOpValsIceAccWarn() {Status = (PlantDevStatusIceAccWarn)payload[iOff]};
                iOff += 1;
            }
            // + 2 Reserved
            iOff += 2;
            // + 2 Checksum
            iOff += 2;
        }
    }
}
