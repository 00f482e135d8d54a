/*
 * Builds outgoing protocol frames and parses incoming ones, with one Cryptography instance shared
 * by both directions. A plain frame is DLE STX, a two-byte length, the process id, the action id,
 * the payload, a one-byte checksum, then DLE ETX. Every DLE in the length, data and checksum is
 * written twice. ReadPayloadsAsync decrypts received bytes one at a time, drops each leading DLE
 * STX and undoes the doubling. It then strips length, checksum and trailer, leaving process id,
 * action id and payload for each frame. Init sets the key table, and KeyTableChange swaps it
 * before the next read buffer is decrypted.
 */
namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Frame Protocol implementation according to document 'Protokoll-Meltelio-I02-100604-Beschreibung.pdf'
    /// </summary>
    public class Frame : IFrame
    {
        /// <summary>
        /// Gets Cryptography instance
        /// </summary>
        /// <value>
        /// The Cryptography.
        /// </value>
        public Cryptography Cryptography { get; } = new Cryptography();

        /// <summary>
        /// Gets or sets to KeyTableChange payload received from type <see cref="PayloadEncryptionKey" />
        /// </summary>
        public byte[] KeyTableChange { get; set; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <exception cref="IOException">IOException</exception>
        public void Init()
        {
            // Must run before any frame is exchanged; CreateSessionAsync calls it after each TLS
            // handshake, so every new session starts from this key table.
            this.Cryptography.SetKeyTable(
                new byte[256] /* KEY_TABLE_PLACEHOLDER */);
        }

        /// <summary>
        /// Gets the payload of the récieved frame via the stream parameter
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// Returns a <see cref="Task{T}" /> of type <see cref="List{T}" /> of <see cref="List{T}" /> of
        /// type <see cref="byte" />  containing the payload of the recieved frame via the stream parameter
        /// </returns>
        /// <exception cref="IOException">IOException</exception>
        public async Task<List<List<byte>>> ReadPayloadsAsync(Stream stream, CancellationToken cancellationToken)
        {
            var payloads = new List<List<byte>>();
            // Two bytes are skipped at the start of each frame; these are the DLE STX header that
            // BuildFramePlain puts in front of every frame.
            var cntBytesSkip = 2;
            var payloadCurrent = new List<byte>();
            // Marks that the previous stored byte was a DLE, so the next byte decides between
            // frame end and an escaped DLE.
            var isDleFound = false;
            var buffer = new byte[8192];

            var isFramesComplete = false;

            // The loop ends only when an ETX closes a frame on the last byte of a read buffer. A
            // buffer that ends mid-frame leads to another read, and a buffer holding several
            // frames yields several payloads.
            while (isFramesComplete == false)
            {
                var cntBytesRead = await Task.Run(() => stream.Read(buffer, 0, buffer.Length), cancellationToken);
                // A read of zero bytes is retried once; two empty reads in a row end the method
                // with an IOException.
                if (cntBytesRead <= 0)
                {
                    cntBytesRead = await Task.Run(() => stream.Read(buffer, 0, buffer.Length), cancellationToken);
                    if (cntBytesRead <= 0)
                    {
                        throw new IOException();
                    }
                }

                // A pending key table is installed once, before this buffer is decrypted, then
                // cleared so later reads keep using it.
                if (this.KeyTableChange != null)
                {
                    this.Cryptography.SetKeyTable(this.KeyTableChange);
                    this.KeyTableChange = null;
                }

                for (var i = 0; i < cntBytesRead; i++)
                {
                    var byte_receive = this.Cryptography.EnDecrypt(buffer[i], false);

                    // Skip First Bytes After Send & Encrypt
                    if (cntBytesSkip == 0)
                    {
                        if (isDleFound == true)
                        {
                            // The byte after a DLE is never stored. ETX ends the frame, and any
                            // other byte is dropped, such as the second DLE of a doubled pair, so
                            // DLE DLE yields a single DLE.
                            if (byte_receive == Constant.Etx)
                            {
                                // Resetting here means bytes after this ETX in the same buffer are
                                // decrypted from the reset state.
                                this.Cryptography.Reset();

                                // remove leading length
                                payloadCurrent.RemoveRange(0, 2);

                                // remove trailing CRC and DLE
                                payloadCurrent.RemoveRange(payloadCurrent.Count - 2, 2);

                                // Worked example: DLE STX 03 00 05 07 42 c DLE ETX (length 3 on a
                                // little-endian machine, checksum c) is stored as 03 00 05 07 42 c
                                // DLE, and trimming both ends leaves 05 07 42.
                                payloads.Add(payloadCurrent);

                                // More bytes left in this buffer start a new frame, which again
                                // skips its two header bytes.
                                if (i + 1 < cntBytesRead)
                                {
                                    payloadCurrent = new List<byte>();
                                    cntBytesSkip = 2;
                                }
                                else
                                {
                                    isFramesComplete = true;
                                }
                            }

                            isDleFound = false;
                        }
                        else
                        {
                            payloadCurrent.Add(byte_receive);
                            isDleFound = byte_receive == Constant.Dle;
                        }
                    }
                    else
                    {
                        cntBytesSkip--;
                    }
                }
            }

            return payloads;
        }

        /// <summary>
        /// Builds a frame
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <param name="idProcess">The id process.</param>
        /// <param name="idAction">The action identifier.</param>
        /// <returns>
        /// Returns a <see cref="List{T}" /> of type
        /// <see cref="byte" />
        /// representing a frame
        /// </returns>
        public List<byte> BuildFrame(IEnumerable<byte> payload, byte idProcess, byte idAction)
        {
            var frame = BuildFramePlain(payload, idProcess, idAction);

            // The plain frame is handed to Cryptography.EncReq, and that same list object is what
            // BuildFrame returns.
            this.Cryptography.EncReq(frame);

            return frame;
        }

        /// <summary>
        /// Builds a frame without encrypting it (the caller encrypts it when it sends it).
        /// </summary>
        public static List<byte> BuildFramePlain(IEnumerable<byte> payload, byte idProcess, byte idAction)
        {
            var frame = new List<byte>();

            // Process and action ids lead the data, so they are doubled, counted and summed
            // together with the payload.
            var data = new List<byte>(new[] { idProcess, idAction });
            data.AddRange(payload);

            // Extrapolate DLE Chars in Data Area

            for (var i = 0; i < data.Count; i++)
            {
                // Inserting a copy before the DLE and stepping past it keeps the loop from
                // matching the copy again; e.g. [p, a, DLE] becomes [p, a, DLE, DLE].
                if (data[i] == Constant.Dle)
                {
                    data.Insert(i, Constant.Dle);
                    i++;
                }
            }

            // The length counts data bytes after doubling and is cast to ushort, so counts above
            // 65535 wrap. BitConverter writes it in the machine's byte order.
            var length = BitConverter.GetBytes((ushort)data.Count).ToList();

            // Extrapolate DLE Chars in LEN Area
            for (var i = 0; i < length.Count; i++)
            {
                if (length[i] == Constant.Dle)
                {
                    length.Insert(i, Constant.Dle);
                    i++;
                }
            }

            // Generate CRC value

            var crc = new List<byte>(new[] { (byte)(Constant.SumSeperator + data.Sum(item => item) + length.Sum(item => item)) });

            // Extrapolate DLE Chars in CRC Area
            for (var i = 0; i < crc.Count; i++)
            {
                // The checksum is SumSeperator plus every data and length byte after doubling,
                // kept to its low byte; e.g. a total of 0x1A3 gives 0xA3. If it equals DLE it is
                // doubled like the other areas.
                if (crc[i] == Constant.Dle)
                {
                    crc.Insert(i, Constant.Dle);
                    i++;
                }
            }

            // The DLE STX and DLE ETX markers are added after doubling, so they stay the only
            // unpaired DLEs the reader sees.
            frame.AddRange(new byte[] { Constant.Dle, Constant.Stx });
            frame.AddRange(length);
            frame.AddRange(data);
            frame.AddRange(crc);
            frame.AddRange(new byte[] { Constant.Dle, Constant.Etx });

            return frame;
        }
    }
}
