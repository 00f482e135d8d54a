/*
 * Signature for log callbacks that carry the sender, a TraceLevel severity and a message.
 */
using System.Diagnostics;

namespace MELTELIO.SCADA.Commons.ClientBase
{

    public delegate void LogEventHandler(object sender, TraceLevel traceLevel, string message);
}
