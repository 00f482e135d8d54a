namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Frame protocol: builds the enciphered request frames and reads the payloads of the replies.
    /// </summary>
    public interface IFrame
    {
        Cryptography Cryptography { get; }

        byte[] KeyTableChange { get; set; }

        void Init();

        Task<List<List<byte>>> ReadPayloadsAsync(Stream stream, CancellationToken cancellationToken);

        List<byte> BuildFrame(IEnumerable<byte> payload, byte idProcess, byte idAction);
    }
}
