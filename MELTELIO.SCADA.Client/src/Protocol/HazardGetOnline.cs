/*
 * Reads the online state of navigation lights, one 40-byte record per negotiated entry, into
 * NavLights, which is cleared on each reply. A record holds ten single bytes, six skipped bytes,
 * then three doubles: illumination average, visibility average and visibility value. Example:
 * three entries take 120 bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class HazardGetOnline : Com
    {
        public HazardGetOnline()
            : base("HAZARD", 170)
        {
            SugEntryCntPerBlock = ushort.MaxValue;
            IsEntryCnt = true;
            NavLights = new List<NavLight>();
        }

        protected override void SetPayload(List<byte> payload, UInt32 lNegEntryCntPerBlock, UInt16 wNegDataCntPerEntry)
        {
            int idx = 0;
            NavLights.Clear();
            for (UInt32 i = 0; i < lNegEntryCntPerBlock; i++)
            {
                NavLight navLight = new NavLight();
                navLight.PlantId = payload[idx];
                idx++;
                navLight.IsValueInit = payload[idx] != 0;
                idx++;
                navLight.IlluminationInst = payload[idx];
                idx++;
                navLight.IlluminationQual = payload[idx];
                idx++;
                // Mask bytes go into each light's own NavLightCtrl, so its error properties decode
                // them.
                navLight.NavLightCtrl.BitMaskNavLightCtrlIllum = payload[idx];
                idx++;
                navLight.IlluminationErrorCnt = payload[idx];
                idx++;
                navLight.VisibilityInst = payload[idx];
                idx++;
                navLight.VisibilityQual = payload[idx];
                idx++;
                navLight.NavLightCtrl.BitMaskNavLightCtrlVisibility = payload[idx];
                idx++;
                navLight.VisibilitySampleCnt = payload[idx];
                idx++;
                // Six bytes are skipped unread, which puts the doubles at record offsets 16, 24
                // and 32.
                idx += 6;
                navLight.NavLightCtrl.IlluminationAvg = BitConverter.ToDouble(payload.ToArray(), idx);
                idx += 8;
                navLight.NavLightCtrl.VisibilityAvg = BitConverter.ToDouble(payload.ToArray(), idx);
                idx += 8;
                navLight.VisibilityValue = BitConverter.ToDouble(payload.ToArray(), idx);
                idx += 8;
                NavLights.Add(navLight);
            }
        }

        public List<NavLight> NavLights { get; private set; }
    }
}
