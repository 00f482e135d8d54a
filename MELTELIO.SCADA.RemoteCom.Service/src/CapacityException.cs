/*
 * Defines an exception type built only from a message, which is passed unchanged to the base
 * Exception.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Service
{
    public class CapacityException : Exception
    {
        public CapacityException(string message): base(message){}
    }
}
