/*
 * Holds one timestamped sample of several double values. The copy constructor gives the copy its
 * own value list, so changing one sample's list leaves the other's list unchanged.
 */
using MELTELIO.SCADA.RemoteCom.Dto;
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class busSample
    {
        public busSample()
        {
            // DateTime(0) is tick zero, the same value as DateTime.MinValue.
            pstrDateTime = new DateTime(0);
            pstrValues = new List<double>();
        }

        public busSample(busSample pstrSample)
        {
            pstrDateTime = pstrSample.pstrDateTime;
            pstrValues = new List<double>(pstrSample.pstrValues);
        }

        public DateTime pstrDateTime { get; set; }

        public List<double> pstrValues { get; set; }
    }
}
