namespace MELTELIO.SCADA.RemoteCom.Service
{
	/// <summary>
	/// Widths of the fixed text fields: the characters plus the closing NUL.
	/// </summary>
	public static class StringLength
	{
		public const int VarChat20 = 21;
		public const int VarChat1000 = 1001;
	}
}
