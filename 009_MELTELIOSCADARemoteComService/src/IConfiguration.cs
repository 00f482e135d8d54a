namespace MELTELIO.SCADA.RemoteCom.Service
{
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using MELTELIO.SCADA.Commons.Enum;
	using MELTELIO.SCADA.RemoteCom.Dto;

	/// <summary>
	/// Configuration of the service: signal ids per control type and the file type descriptions.
	/// </summary>
	public interface IConfiguration
	{
		Task InitAsync(string fileNameFileTypeDescription);

		void Init(string fileNameFileTypeDescription);

		uint? GetIdSignal(ControlType controlType, CategorySignal categorySignal, Aggregate aggregate, string specifier = "");

		FileTypeDescription GetFileTypeDescription(string idFile);

		IEnumerable<FileTypeDescription> GetFileTypeDescriptions();
	}
}
