using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public static class Calculation
    {
        /// <summary>
        ///  Calculate the availability value [percentage]
        /// </summary>
        /// <param name="secondsTTimes">The indexed list of timers(T0 to T4) value in second.</param>
        public static double CalcAvailability(IReadOnlyList<uint> secondsTTimes)
        {
            // Needs at least five entries or indexing throws; T2 to T4 are subtracted from T1.
            var t234 = secondsTTimes[1] - (secondsTTimes[2] + secondsTTimes[3] + secondsTTimes[4]);
            // Multiplying by 100.0 forces double division; e.g. T0=90, T1=120, T2+T3+T4=20 gives
            // 90.
            return (t234 == 0) ? 0 : secondsTTimes[0] * 100.0 / t234;
        }
    }
}
