// Stand-in of a SCADA server (not the product's server): console start.
// dotnet run --project stubs/ScadaServer -- PORT [KEYTABLEFILE]
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace StandIn.Scada
{
    public static class Program
    {
        /// <summary>
        /// Serves the site on 127.0.0.1:PORT until Ctrl+C. The key table at the start of each
        /// connection is read from KEYTABLEFILE (256 bytes); without it, a table whose keys leave
        /// the bytes as they are.
        /// </summary>
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 4001;
            var keyTable = args.Length > 1 ? File.ReadAllBytes(args[1]) : KeyTablePlain();
            using (var server = new ScadaServer(keyTable, port).Start())
            {
                Console.WriteLine($"SCADA server stand-in, site {server.Site.Id}, on 127.0.0.1:{server.Port}; Ctrl+C ends it.");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        /// <summary>
        /// Key table whose derived keys are all 4: the cipher leaves each byte as it is.
        /// </summary>
        public static byte[] KeyTablePlain() => Enumerable.Range(0, 256).Select(i => (byte)(i % 2 == 0 ? 4 - (i & 0x3F) : 4 + (i & 0x3F))).ToArray();
    }
}
