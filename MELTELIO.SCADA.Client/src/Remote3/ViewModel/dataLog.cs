/*
 * Wraps a protocol DataLog as a grid row, passing its timestamp through and holding a plant plus
 * produced and consumed energy differences that other code assigns.
 */
using MELTELIO.SCADA.Client.Protocol;
using System;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class dataLog
    {
        public dataLog(DataLog objDataLog)
        {
            DataLog = objDataLog;
        }

        public DataLog DataLog
        { get; set; }

        public plant Plant
        { get; set; }

        public DateTime? DateTime
        { get { return DataLog.DateTime; } }

        public double? dEnergyDiffProd
        { get; set; }

        public double? dEnergyDiffCons
        { get; set; }
    }
}
