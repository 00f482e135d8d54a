using System;

namespace QuareLor
{
    /// <summary>Exception thrown for error codes of the box server (CBIOS)</summary>
    [Serializable]
    public class CbiosException : BellatraException
    {
        public CbiosException(UInt32 err)
            : this(err, GetResString("CBIOS", err))
        {
        }

        public CbiosException(UInt32 err, String msg)
            : base(msg)
        {
            ErrId = err;
        }

        /// <summary>Error code as the box server sent it</summary>
        public UInt32 ErrId { get; private set; }
    }
}
