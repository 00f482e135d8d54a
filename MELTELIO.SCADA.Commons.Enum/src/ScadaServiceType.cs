/*
 * Flag set of service types, each a distinct power of two, so one int holds several, e.g.
 * Proxy|Aggregator = 257.
 */
using System;

namespace MELTELIO.SCADA.Commons.Enum
{
    [Flags]
    public enum ScadaServiceType : int
    {
        Proxy = 1, OperationProxy = 2, SdbmsHdcFile = 4, SdbmsDui = 8, SdbmsFileExport = 16, SdbmsHdcOnline = 32, QuadraDataProvider = 64,
        MessageQueueConnector = 128, Aggregator = 256, PlantObserver = 512, RealtimeDataProvider = 1024, InvestService = 2048
    }
}
