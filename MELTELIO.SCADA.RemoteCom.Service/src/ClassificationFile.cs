namespace MELTELIO.SCADA.RemoteCom.Service
{
	/// <summary>
	/// Kind of a file of a file type: historic file, temporary (current) file or zero file; matches
	/// <see cref="FileTypeDescription.IdActionHistoric"/>, <see cref="FileTypeDescription.IdActionTemp"/>
	/// and <see cref="FileTypeDescription.IdActionZero"/>.
	/// </summary>
	public enum ClassificationFile
	{
		Historic,
		Temp,
		Zero
	}
}
