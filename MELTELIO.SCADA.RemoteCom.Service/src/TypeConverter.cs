namespace MELTELIO.SCADA.RemoteCom.Service
{
    using System;
    using System.Buffers.Binary;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using MELTELIO.SCADA.RemoteCom.Dto;

    /// <summary>
    /// Readers and writers of the remote communication payloads. Each reader takes the bytes and
    /// the read index and moves the index past the value. The readers are extension methods, so
    /// they are called as <c>TypeConverter.ToByte(bytes, ref idx)</c> or as <c>bytes.ToByte(ref idx)</c>.
    /// </summary>
    public static class TypeConverter
    {
        /// <summary>
        /// Text encoding of the protocol: one byte per character (the low byte of the character).
        /// </summary>
        public static readonly Encoding EncodingText = Encoding.Latin1;

        public static bool ToBool(this byte[] bytes, ref int idx)
        {
            return bytes[idx++] != 0;
        }

        public static byte ToByte(this byte[] bytes, ref int idx)
        {
            return bytes[idx++];
        }

        public static sbyte ToSByte(this byte[] bytes, ref int idx)
        {
            return unchecked((sbyte)bytes[idx++]);
        }

        /// <summary>
        /// Reads a signed 16-bit value.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <param name="idx">The read index; moved past the value.</param>
        /// <param name="isTSP"><c>true</c>: byte order of the protocol (little endian); <c>false</c>: byte order of <see cref="BitConverter"/> (host).</param>
        public static short ToInt16(this byte[] bytes, ref int idx, bool isTSP = true)
        {
            var value = isTSP ? BinaryPrimitives.ReadInt16LittleEndian(bytes.AsSpan(idx)) : BitConverter.ToInt16(bytes, idx);
            idx += 2;
            return value;
        }

        public static ushort ToUInt16(this byte[] bytes, ref int idx, bool isTSP = true)
        {
            var value = ToUInt16(bytes, idx, isTSP);
            idx += 2;
            return value;
        }

        /// <summary>
        /// Reads an unsigned 16-bit value without moving the index.
        /// </summary>
        public static ushort ToUInt16(this byte[] bytes, int idx, bool isTSP)
        {
            return isTSP ? BinaryPrimitives.ReadUInt16LittleEndian(bytes.AsSpan(idx)) : BitConverter.ToUInt16(bytes, idx);
        }

        public static int ToInt32(this byte[] bytes, ref int idx, bool isTSP = true)
        {
            var value = isTSP ? BinaryPrimitives.ReadInt32LittleEndian(bytes.AsSpan(idx)) : BitConverter.ToInt32(bytes, idx);
            idx += 4;
            return value;
        }

        public static uint ToUInt32(this byte[] bytes, ref int idx, bool isTSP = true)
        {
            var value = ToUInt32(bytes, idx, isTSP);
            idx += 4;
            return value;
        }

        /// <summary>
        /// Reads an unsigned 32-bit value without moving the index.
        /// </summary>
        public static uint ToUInt32(this byte[] bytes, int idx, bool isTSP)
        {
            return isTSP ? BinaryPrimitives.ReadUInt32LittleEndian(bytes.AsSpan(idx)) : BitConverter.ToUInt32(bytes, idx);
        }

        public static float ToFloat(this byte[] bytes, ref int idx, bool isTSP = true)
        {
            var value = isTSP ? BinaryPrimitives.ReadSingleLittleEndian(bytes.AsSpan(idx)) : BitConverter.ToSingle(bytes, idx);
            idx += 4;
            return value;
        }

        public static double ToDouble(this byte[] bytes, ref int idx, bool isTSP = true)
        {
            var value = isTSP ? BinaryPrimitives.ReadDoubleLittleEndian(bytes.AsSpan(idx)) : BitConverter.ToDouble(bytes, idx);
            idx += 8;
            return value;
        }

        /// <summary>
        /// Reads a NUL-terminated text.
        /// </summary>
        public static string ToString(this byte[] bytes, ref int idx)
        {
            var end = Array.IndexOf(bytes, (byte)0, idx);
            if (end < 0)
            {
                end = bytes.Length;
            }

            var text = EncodingText.GetString(bytes, idx, end - idx);
            idx = Math.Min(end + 1, bytes.Length);
            return text;
        }

        /// <summary>
        /// Reads a text field of fixed width; the text ends at the first NUL inside the field.
        /// </summary>
        public static string ToString(this byte[] bytes, ref int idx, int width)
        {
            var end = Array.IndexOf(bytes, (byte)0, idx, width);
            var text = EncodingText.GetString(bytes, idx, (end < 0 ? idx + width : end) - idx);
            idx += width;
            return text;
        }

        /// <summary>
        /// Gets the bytes of a text: NUL-terminated with <paramref name="width"/> 0, else a field of
        /// exactly <paramref name="width"/> bytes filled up with NUL.
        /// </summary>
        public static IEnumerable<byte> GetBytes(this string text, int width)
        {
            var bytes = EncodingText.GetBytes(text ?? string.Empty).ToList();
            if (width == 0)
            {
                bytes.Add(0);
            }
            else
            {
                bytes = bytes.Take(width).Concat(Enumerable.Repeat((byte)0, Math.Max(0, width - bytes.Count))).ToList();
            }

            return bytes;
        }

        /// <summary>
        /// Maps a value to null when it is at or above <paramref name="max"/> or below <paramref name="min"/>;
        /// else the value plus <paramref name="offset"/>.
        /// </summary>
        public static byte? ToByteNull(this byte value, byte max = byte.MaxValue, byte min = 0, int offset = 0)
        {
            return value >= max || value < min ? null : (byte)(value + offset);
        }

        public static ushort? ToUInt16Null(this ushort value, ushort max = ushort.MaxValue, ushort min = 0, int offset = 0)
        {
            return value >= max || value < min ? null : (ushort)(value + offset);
        }

        public static int? ToInt32Null(this int value, int max = int.MaxValue, int min = int.MinValue, int offset = 0)
        {
            return value >= max || value < min ? null : value + offset;
        }

        public static uint? ToUInt32Null(this uint value, uint max = uint.MaxValue, uint min = 0, long offset = 0)
        {
            return value >= max || value < min ? null : (uint)(value + offset);
        }

        /// <summary>
        /// Maps a value to null when it is at or above <paramref name="max"/> or below <paramref name="min"/>;
        /// else (value + offset) * factor.
        /// </summary>
        public static double? ToDoubleNull(this double value, double max = double.MaxValue, double min = double.MinValue, double offset = 0, double factor = 1)
        {
            return double.IsNaN(value) || value >= max || value < min ? null : (value + offset) * factor;
        }

        public static Signal ToSignalBool(string name, byte[] bytes, ref int idx)
        {
            return new Signal { Name = name, Value = ToBool(bytes, ref idx) };
        }

        public static Signal ToSignalByte(string name, byte[] bytes, ref int idx)
        {
            return new Signal { Name = name, Value = ToByte(bytes, ref idx) };
        }

        public static Signal ToSignalUInt16(string name, byte[] bytes, ref int idx)
        {
            return new Signal { Name = name, Value = ToUInt16(bytes, ref idx) };
        }

        public static Signal ToSignalDouble(string name, byte[] bytes, ref int idx)
        {
            return new Signal { Name = name, Value = ToDouble(bytes, ref idx) };
        }
    }
}
