using System;
using System.Runtime.Serialization;

namespace QuareLor.DO
{
	///<summary>
	/// CryptoDataObject: network, unlimited use counter
	///</summary>
	[DataContract]
	internal class CryptoCounter : CDOIntBase, ICryptoCounter
	{
		///<summary>
		/// Default constructor
		///</summary>
		internal CryptoCounter() : base(DOType.CryptoCounter)
		{
		}
		///<summary>
		/// Returns 0 if counter is closed
		///</summary>
		///<exception cref="ProtectionException"><c>ProtectionException</c>.</exception>
		public override Int32 Get(Byte[] password)
		{
			// An error with ErrId 74 reads as 0, since the counter is then released rather than
			// failing. Any other DoException propagates unchanged.
			try
			{
				return base.Get(password);
			}
			catch (DoException e)
			{
				/* Some counters have been relesased */
				if (e.ErrId == 74u)
					return 0;
				else throw;
			}
		}
	}
}
