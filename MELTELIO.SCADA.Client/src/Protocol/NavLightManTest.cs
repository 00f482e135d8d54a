/*
 * Control settings for a manual light test, plus its cycle count.
 */
using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public class NavLightManTest : NavLightCtrl
    {
        public Byte bCntCycles { get; set; }

        public NavLightManTest()
        { }
    }
}
