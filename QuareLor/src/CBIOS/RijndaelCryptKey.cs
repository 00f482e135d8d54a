/*
 * Mutable holder that pairs a key byte array with its IV.
 */
namespace QuareLor.CBIOS
{
    internal class RijndaelCryptKey : IRijndaelCryptKey
    {
        public byte[] Key { get; set; }
        public byte[] IV { get; set; }
    }
}
