using System;
using System.Runtime.Serialization;
using QuareLor.BellatraInternal.Network.Protocol.NativeStructs;

namespace QuareLor.DO
{
	///<summary>
	/// Client CryptoDataObject: fixed IP, client list and index from SDKCFG file
	///</summary>
	[DataContract]
	internal partial class CryptoClientBinding : ServerCryptoDataObject, ICryptoBinding
	{
		///<summary>
		/// Default constructor
		///</summary>
		internal CryptoClientBinding() : base(DOType.CryptoClientBinding, 115)
		{
			// The client binding is marked BindLocal. The server binding keeps the default flags.
			Flags = DOFlags.BindLocal;
		}
		///<exception cref="ProtectionException"><c>ProtectionException</c>.</exception>
		public BindingStatus GetStatus()
		{
			// Status is read the same way as on the server binding.
			return (BindingStatus)Get<DO_BIND_DATA_OUT>(0).bStatus;
		}
	}
}
