using System;
using System.Runtime.Serialization;
using QuareLor.BellatraInternal.Network.Protocol.NativeStructs;

namespace QuareLor.DO
{
	///<summary>
	/// Server CryptoDataObject: network binding (IP and index from SDKCFG file)
	///</summary>
	[DataContract]
	internal class CryptoServerBinding : ServerCryptoDataObject, ICryptoBinding
	{
		///<summary>
		/// Default constructor
		///</summary>
		internal CryptoServerBinding() : base(DOType.CryptoServerBinding, 115)
		{
		}
		///<exception cref="ProtectionException"><c>ProtectionException</c>.</exception>
		public BindingStatus GetStatus()
		{
			// Status is the bStatus field of the DO_BIND_DATA_OUT read at 0, cast to
			// BindingStatus.
			return (BindingStatus)Get<DO_BIND_DATA_OUT>(0).bStatus;
		}
		///<exception cref="ProtectionException"><c>ProtectionException</c>.</exception>
		public void Bind()
		{
			Inc();
		}
		///<exception cref="ProtectionException"><c>ProtectionException</c>.</exception>
		public void Activate(Byte[] activation)
		{
			// Activation is an increment with the supplied activation bytes, passed with 1. Bind
			// uses the plain increment instead.
			Operation(DOOperationType.Inc, activation, 1);
		}
		///<exception cref="ProtectionException"><c>ProtectionException</c>.</exception>
		public Byte[] GenerateActivation()
		{
			// The request size starts at 20 bytes. It is passed by ref, so Get may change it.
			Int32 size = 20;
			return Get(ref size, 1);
		}
	}
}
