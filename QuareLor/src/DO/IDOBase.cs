namespace QuareLor.DO
{
    /// <summary>
    /// Base of the plain (password-based) data objects.
    /// </summary>
    public interface IDOBase : IDataObject
    {
    }

    /// <summary>
    /// Base of the data objects that live in a part (partition) of box memory.
    /// </summary>
    public interface IDOPartialBase : IDataObject
    {
    }

    /// <summary>
    /// Base of the Crypto data objects, whose changes need a signature.
    /// </summary>
    public interface ICDOBase : IDataObject
    {
    }

    /// <summary>
    /// Crypto usage counter.
    /// </summary>
    public interface ICryptoCounter : ICDOIntBase
    {
    }
}
