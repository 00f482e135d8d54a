/*
 * Holds one report row (a data log, an availability object and a day count) and formats the day
 * count and measurement coverage as text, returning null when inputs are missing.
 */
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class reportDataItem
    {
        // DataLog
        public MELTELIO.SCADA.Client.Protocol.DataLog objDataLog { get; set; }

        public AvailBase objAvail { get; set; }

        // number of days
        public Int32? CntDays { get; set; }
        public String TxtCntDays
        { 
            get { if (! this.CntDays.HasValue) return null; else return this.CntDays.Value.ToString("N0"); }
        }

        // text of percentage for measuremnts
        public String TxtMeasurementPerc
        { 
            get
            {
                // Expects one sample per minute, 1440 per day; 2 days with 1440 samples gives 100
                // / 2880 * 1440 = 50.0 %.
                Double? dblMeasurementPerc = null;
                // compute -> measurement percentage
                if (this.CntDays.HasValue && this.objDataLog.lCntSamples.HasValue)
                    dblMeasurementPerc = (100 / (Double?)(this.CntDays.Value * 1440)) * (Double)this.objDataLog.lCntSamples.Value;
                // text
                if (! dblMeasurementPerc.HasValue) return null;
                return dblMeasurementPerc.Value.ToString("N1") + " %";
            }
        }
    }
}
