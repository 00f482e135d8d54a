using System;
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// View model of a plant parameter read with the legacy protocol (PLANTPAR).
    /// </summary>
    public class param : Notify
    {
        public param(Param param)
        {
            Param = param;
        }

        public Param Param { get; }

        public ushort wKey => Param.wKey;

        public double dValue => Param.dValue;

        public bool oIsValueSet => Param.oIsValueSet;

        public DateTime? DateTimeChange => Param.DateTimeChange;

        public string UserName => Param.UserName;

        /// <summary>
        /// True when the plant answered the parameter with an error code.
        /// </summary>
        public bool IsError => Param.bProcessErrCode != null && Param.bProcessErrCode != Com.processErrCode.bOK;
    }
}
