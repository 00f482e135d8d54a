using System;
using System.Runtime.InteropServices;

namespace QuareLor.BellatraInternal.Network
{
    /// <summary>
    /// Turns the wire structs into bytes and back (layout as declared by the structs).
    /// </summary>
    internal static class NativeConvert
    {
        internal static int SizeOf<T>() where T : struct
        {
            return Marshal.SizeOf<T>();
        }

        internal static byte[] ToBytes<T>(T value) where T : struct
        {
            var ret = new byte[Marshal.SizeOf<T>()];
            var h = GCHandle.Alloc(ret, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(value, h.AddrOfPinnedObject(), false);
            }
            finally
            {
                h.Free();
            }
            return ret;
        }

        internal static T FromBytes<T>(byte[] data, int offset) where T : struct
        {
            if (data.Length - offset < Marshal.SizeOf<T>())
                throw new BellatraException("Reply too short for " + typeof(T).Name);
            var h = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure<T>(h.AddrOfPinnedObject() + offset);
            }
            finally
            {
                h.Free();
            }
        }

        /// <summary>
        /// Copies into a new array of exactly the given length, padded with zeros; null gives zeros.
        /// </summary>
        internal static byte[] Fixed(byte[] data, int length)
        {
            var ret = new byte[length];
            if (data != null)
                Buffer.BlockCopy(data, 0, ret, 0, Math.Min(data.Length, length));
            return ret;
        }

        /// <summary>The parts one after the other.</summary>
        internal static byte[] Join(params byte[][] parts)
        {
            int len = 0;
            foreach (var p in parts)
                len += p.Length;
            var ret = new Byte[len];
            int pos = 0;
            foreach (var p in parts)
            {
                Buffer.BlockCopy(p, 0, ret, pos, p.Length);
                pos += p.Length;
            }
            return ret;
        }
    }
}
