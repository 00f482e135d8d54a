/*
 * Event data describing a server by name, port and box count; the setters are private, so the
 * values are fixed at construction.
 */
using System;

namespace QuareLor.Network
{
    public sealed class ServerInfo : EventArgs
    {

        public ServerInfo(string Name, int Port, int BoxCount)
        {
            this.Name = Name;
            this.Port = Port;
            this.BoxCount = BoxCount;
        }

        public string Name { get; private set; }
        public int Port { get; private set; }
        public int BoxCount { get; private set; }
    }
}
