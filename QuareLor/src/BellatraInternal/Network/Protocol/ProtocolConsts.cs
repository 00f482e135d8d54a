/*
 * Protocol constants: version numbers, a keep-alive type and default period of 3000 ms, crypt
 * kinds 1 to 3, and three pack sizes.
 */
using System.Runtime.InteropServices.WindowsRuntime;

namespace QuareLor.BellatraInternal.Network.Protocol
{
    enum ProtocolConsts
    {
        /// <summary>
        /// Several members share the value 1, so converting a value back to a name is ambiguous.
        /// </summary>
        VERSION = (1),
        CRYPTO_PROT_VERSION = (1),
        KEEP_ALIVE_TYPE_NOTIFICATIONS = (1),
        KEEP_ALIVE_DEFAULT_PERIOD_MS = (3000),
        UDP_PROTOCOL_VERSION_1 = (1),
        CRYPT_GENERAL = (1),
        CRYPT_PUBKEY = (2),
        CRYPT_SETKEY = (3),
        PackCryptDataSize = (12),
        PackCryptDataFullSize = (16),
        PackDataSize = (24)
    } // enum ProtocolConsts
} // namespace QuareLor.BellatraInternal.Network.Protocol
