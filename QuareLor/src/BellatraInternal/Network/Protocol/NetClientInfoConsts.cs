/*
 * Fixed sizes and version numbers for network client info, kept as enum values that need a cast to
 * int.
 */
namespace QuareLor.BellatraInternal.Network.Protocol
{
    enum NetClientInfoConsts
    {
        NAME_SIZE_1 = (32),
        USER_NAME_SIZE = (32),
        INFO1_IP4_SIZE = (16),
        INFO1_MAC_SIZE = (6),
        INFO1_NAME_SIZE = (32),
        VER1 = (1),
        VER = (1),
        IP4_SIZE = (16),
        MAC_SIZE = (6)
    } // enum NetClientInfoConsts
} // namespace QuareLor.BellatraInternal.Network.Protocol
