/*
 * Flag set of forecast rights; Weather and Power combine by bitwise OR.
 */
using System;

namespace MELTELIO.SCADA.Commons.Enum.Authorities
{
    [Flags]
    public enum ForecastAuth : int {
        Weather=0x0001,
        Power=0x0002,
    }
}
