/*
 * Groups a byte plant id, an optional time stamp and a list of 32-bit period values. The
 * constructor creates the list empty, so callers can add to it at once.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public class AvailBase
    {
        #region Constructor

        public AvailBase()
        {
            TPeriods = new List<UInt32>();
        }

        #endregion Constructor

        #region Properties

        public byte PlantId { get; set; }
        public DateTime? DateTime { get; set; }
        public List<UInt32> TPeriods { get; set; }

        #endregion Properties
    }
}
