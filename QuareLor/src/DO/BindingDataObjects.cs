using System;
using System.Runtime.Serialization;
using QuareLor.BellatraInternal.Network.Protocol.NativeStructs;

namespace QuareLor.DO
{
    ///<summary>
    /// Base of the Crypto bindings: parameter 0 addresses the binding, parameter 1 its activation.
    ///</summary>
    [DataContract]
    internal abstract class ServerCryptoDataObject : CryptoDataObject
    {
        protected ServerCryptoDataObject(DOType type, Int32 size) : base(type)
        {
            DataSize = size;
        }

        /// <summary>Size of the object's data in the box.</summary>
        [DataMember]
        internal Int32 DataSize { get; private set; }
    }

    ///<summary>
    /// Plain binding to a client or server; Set needs no signature.
    ///</summary>
    [DataContract]
    internal abstract class Binding : PlainDataObject, IBinding
    {
        protected Binding(DOType type) : base(type)
        {
        }

        public BindingStatus GetStatus()
        {
            return (BindingStatus) Get<DO_BIND_DATA_OUT>(0).bStatus;
        }

        public void Bind()
        {
            Inc();
        }

        public Byte[] GenerateActivation()
        {
            Int32 size = 20;
            return Get(ref size, 1);
        }

        public void Activate(Byte[] activation)
        {
            Operation(DOOperationType.Inc, activation, 1);
        }
    }

    ///<summary>DataObject: client binding (local)</summary>
    [DataContract]
    internal class ClientBinding : Binding
    {
        internal ClientBinding() : base(DOType.ClientBinding)
        {
            Flags = DOFlags.BindLocal;
        }
    }

    ///<summary>DataObject: server binding</summary>
    [DataContract]
    internal class ServerBinding : Binding
    {
        internal ServerBinding() : base(DOType.ServerBinding)
        {
        }
    }
}
