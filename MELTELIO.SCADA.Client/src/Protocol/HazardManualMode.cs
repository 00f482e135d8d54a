/*
 * Builds a manual test request from NavLightManTest: cycle count, illumination mask and visibility
 * mask as single bytes, then the two averages as doubles, 19 bytes in all.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class HazardManualMode : Com
    {
        public HazardManualMode()
            : base("HAZARD", 185)
        {
            NavLightManTest = new NavLightManTest();
        }

        protected override List<byte> GetPayload()
        {
            List<byte> payload = new List<byte>()
            {
                NavLightManTest.bCntCycles,
                NavLightManTest.BitMaskNavLightCtrlIllum,
                NavLightManTest.BitMaskNavLightCtrlVisibility
            };
            // BitConverter writes in machine byte order, which is little-endian on the usual
            // platforms.
            payload.AddRange(BitConverter.GetBytes(NavLightManTest.IlluminationAvg));
            payload.AddRange(BitConverter.GetBytes(NavLightManTest.VisibilityAvg));
            return payload;
        }

        public NavLightManTest NavLightManTest { get; set; }
    }
}
