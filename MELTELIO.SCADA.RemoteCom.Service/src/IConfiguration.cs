namespace MELTELIO.SCADA.RemoteCom.Service
{
	using MELTELIO.SCADA.Commons.Enum;
	using MELTELIO.SCADA.RemoteCom.Dto;

	/// <summary>
	/// Configuration of the service: signal ids per control type and the file type descriptions.
	/// </summary>
	public interface IConfiguration
	{
		uint? GetIdSignal(ControlType controlType, CategorySignal categorySignal, Aggregate aggregate, string specifier = "");

		FileTypeDescription GetFileTypeDescription(string idFile);
	}
}
