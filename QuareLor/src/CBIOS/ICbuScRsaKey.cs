using System.Runtime.InteropServices;

namespace QuareLor.CBIOS
{
    /// <summary>
    /// RSA key pair for the key slots of a CBU-SC box; same members as the base key.
    /// </summary>
    [Guid("6E0C7B55-3C8F-4B6B-9D3E-1F2A0C4D5B61")]
    public interface ICbuScRsaKey : IBellatraRsaKey
    {
    }
}
