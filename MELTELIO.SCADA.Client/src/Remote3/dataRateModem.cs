/*
 * Supported modem data rates, each member's uint value being the bit rate it names.
 */
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3
{
    public enum dataRateModem : uint
    {
         Rate9600               = 9600,
         Rate19200              = 19200,
         Rate38400              = 38400,
         Rate57600              = 57600,
         Rate115200             = 115200,
    };
}
