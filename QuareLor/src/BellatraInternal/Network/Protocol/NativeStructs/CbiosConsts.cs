/*
 * Fixed sizes for the native structs' inline arrays, cast to int in their SizeConst attributes,
 * plus BOXES_CHANGED.
 */
namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
{
    enum CbiosConsts
    {
        LABEL_LEN = (8),
        PASSW_LEN = (16),
        KEY_LEN = (16),
        CBU2_MAX_RSA_KEY_LEN = (256),
        BOXES_CHANGED = (3)
    } // enum CbiosConsts
} // namespace QuareLor.BellatraInternal.Network.Protocol.NativeStructs
