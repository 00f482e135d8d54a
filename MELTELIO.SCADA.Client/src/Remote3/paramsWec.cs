using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Dialog model for editing the parameters of several wind energy converters, one plantItem
    /// (id, text, Protocol.ParamWec) per turbine.
    /// </summary>
    public class paramsWec
    {
        public paramsWec()
        {
            objParamsWec = new List<plantItem>();
        }

        public List<plantItem> objParamsWec { get; }
    }
}
