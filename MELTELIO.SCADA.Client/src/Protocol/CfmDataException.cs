using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    /// <summary>
    /// A reply whose data does not match the request.
    /// </summary>
    public class CfmDataException : Exception
    {
        public CfmDataException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A reply whose format does not match the request.
    /// </summary>
    public class cfmFormatException : Exception
    {
        public cfmFormatException(string message)
            : base(message)
        {
        }
    }
}
