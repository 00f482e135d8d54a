/*
 * Adds no members to BellatraRsaKey; it only also implements ICbuScRsaKey.
 */
namespace QuareLor.CBIOS
{
    internal class CbuScRsaKey : BellatraRsaKey, ICbuScRsaKey
    {
        public CbuScRsaKey()
        {
        }
    }
}
