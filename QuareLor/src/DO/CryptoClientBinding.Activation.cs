/*
 * Binding and activation requests of a client binding, sent to the box as data object operations.
 */
using System;

namespace QuareLor.DO
{
	internal partial class CryptoClientBinding
	{
		///<exception cref="ProtectionException"><c>ProtectionException</c>.</exception>
		public void Bind()
		{
			Inc();
		}
		///<exception cref="ProtectionException"><c>ProtectionException</c>.</exception>
		public void Activate(Byte[] activation)
		{
			// The activation bytes go as data of an Inc with parameter 1, while Bind sends an Inc
			// with no data and parameter 0.
			Operation(DOOperationType.Inc, activation, 1);
		}
		///<exception cref="ProtectionException"><c>ProtectionException</c>.</exception>
		public Byte[] GenerateActivation()
		{
			Int32 size = 20;
			return Get(ref size, 1);
		}
	}
}
