using System.Runtime.Serialization;

namespace QuareLor.DO
{
	///<summary>
	/// ExpirationDateRelative DataObject.
	///</summary>
	[DataContract]
	internal class CryptoExpirationDateRelative : CryptoNumberOfDays
	{
		///<summary>
		/// Default constructor
		///</summary>
		internal CryptoExpirationDateRelative() : base(DOType.CryptoExpirationDateRelative)
		{
		}
	}
}
