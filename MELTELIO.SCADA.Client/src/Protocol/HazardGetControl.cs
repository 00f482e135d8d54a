/*
 * Reads the navigation light control state into NavLightCtrl, overwriting the same object on each
 * reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class HazardGetControl : Com
    {
        public HazardGetControl()
            : base("HAZARD", 171)
        {
            NavLightCtrl = new NavLightCtrl();
        }

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            int idx = 0;
            // Layout: illumination mask byte, visibility mask byte, then two 8-byte doubles at
            // offsets 2 and 10, which makes 18 bytes in all.
            NavLightCtrl.BitMaskNavLightCtrlIllum = payload[idx];
            idx++;
            NavLightCtrl.BitMaskNavLightCtrlVisibility = payload[idx];
            idx++;
            NavLightCtrl.IlluminationAvg = BitConverter.ToDouble(payload.ToArray(), idx);
            idx += 8;
            NavLightCtrl.VisibilityAvg = BitConverter.ToDouble(payload.ToArray(), idx);
        }

        public NavLightCtrl NavLightCtrl { get; set; }
    }
}
