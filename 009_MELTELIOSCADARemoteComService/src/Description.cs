using MELTELIO.SCADA.RemoteCom.Dto;
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Service
{
	public class Description
	{
		public static readonly Dictionary<string, Dictionary<ErrorCode, string>> ErrorCode = new Dictionary<string, Dictionary<ErrorCode, string>> {
			[""] = new Dictionary<Dto.ErrorCode, string>
			{
				[Dto.ErrorCode.WTRemCom_UpdateInProgress] = "Device update in progress",
				[Dto.ErrorCode.WTRemCom_UpdateNotReady] = "Device update not ready",
				[Dto.ErrorCode.DOIENV] = "Environment",
				[Dto.ErrorCode.DOINOPR] = "No process is running",
				[Dto.ErrorCode.DOICOM] = "Error TCP/IP connection",
				[Dto.ErrorCode.DOIFTS] = "The process could not be created",
				[Dto.ErrorCode.DOILBU] = "The process is busy",
				[Dto.ErrorCode.DOILNZ] = "No access",
				[Dto.ErrorCode.DOIDFU] = "Error disk resource",
				[Dto.ErrorCode.DOIFTB] = "Error CPU resource",
				[Dto.ErrorCode.DOISEG] = "Segmentation fault",
				[Dto.ErrorCode.DOIZDV] = "Error floating point calculation",
				[Dto.ErrorCode.DOIILL] = "Error instruction",
				[Dto.ErrorCode.DOIAKA] = "The process is in operation",
				[Dto.ErrorCode.DOILPZ] = "The program status is invalid",
				[Dto.ErrorCode.DOILVE] = "The version is invalid",
				[Dto.ErrorCode.DOIUDA] = "The data is invalid",
				[Dto.ErrorCode.DOIAAD] = "The action is already executed",
				[Dto.ErrorCode.DOIAZE] = "The SCADA server time is out of token validity",
				[Dto.ErrorCode.DOIINV] = "The values is erroneous",
				[Dto.ErrorCode.DOIICL] = "Incompatible",
				[Dto.ErrorCode.DOINRS] = "No reset key",
				[Dto.ErrorCode.DOISRD] = "The Plant reset is denied",
				[Dto.ErrorCode.DOINWD] = "The watchdog is not available",
				[Dto.ErrorCode.DOIABT] = "Crash",
				[Dto.ErrorCode.DOIIGN] = "Unknown error",
				[Dto.ErrorCode.DOIKLD] = "Process terminated",
				[Dto.ErrorCode.DOIAOV] = "Availability T5 overflow",
				[Dto.ErrorCode.DOIAIV] = "The availability time is invalid",
				[Dto.ErrorCode.DOIUAV] = "The availability status is unknown",
				[Dto.ErrorCode.DOIMPH] = "Threads",
				[Dto.ErrorCode.DOINAN] = "No authorization for this action",
				[Dto.ErrorCode.DOINRC] = "No report is choosen",
				[Dto.ErrorCode.DOIEMG] = "The system is in the emergency mode",
				[Dto.ErrorCode.WTRemCom_NotSupported] = "Not supported",
				[Dto.ErrorCode.DOIWER] = "Write error",
				[Dto.ErrorCode.DOIPID] = "The plant id is invalid",
				[Dto.ErrorCode.DOSIZE] = "The data record size is invalid",
				[Dto.ErrorCode.DOIPRI] = "The process id. is invalid",
				[Dto.ErrorCode.DOIPRA] = "The process is not found",
				[Dto.ErrorCode.DOINOD] = "No data available",
				[Dto.ErrorCode.DOINOS] = "No data set available",
				[Dto.ErrorCode.DOIKEY] = "The data key is invalid",
				[Dto.ErrorCode.DOIMEU] = "Maximum count of users reached",
				[Dto.ErrorCode.DOIUID] = "The user name and/or the password are invalid",
				[Dto.ErrorCode.DOIULV] = "The user level is invalid",
				[Dto.ErrorCode.DOIOOR] = "The value is out of the permitted range",
				[Dto.ErrorCode.DOIIDX] = "The index is invalid",
				[Dto.ErrorCode.DOIDPE] = "Duplicate entry",
				[Dto.ErrorCode.DOIMCO] = "Maximum count of connections reached",
				[Dto.ErrorCode.DOIOVL] = "Overflow",
				[Dto.ErrorCode.DOIFAC] = "The file cannot be accessed",
				[Dto.ErrorCode.DOIMOD] = "The parameter for the file modus is invalid",
				[Dto.ErrorCode.DOIFAV] = "The file exists",
				[Dto.ErrorCode.DOIFNV] = "The file is not available",
				[Dto.ErrorCode.DOIREQ] = "The request is invalid",
				[Dto.ErrorCode.DOIFCE] = "Communication error"
			},
			["PLANTPAR"] = new Dictionary<ErrorCode, string>
			{
				[Dto.ErrorCode.DOIOWR] = "The parameter is not writable",
				[Dto.ErrorCode.DOIUIN] = "The parameter is not initialised",
				[Dto.ErrorCode.DOIFAU] = "General error",
				[Dto.ErrorCode.DOISWP] = "The parameter is not supported by the plant",
				[Dto.ErrorCode.DOISDC] = "The parameter is discontinued",
				[Dto.ErrorCode.DOIWRI] = "Write error of parameter",
				[Dto.ErrorCode.DOINAV] = "The parameter is not available",
				[Dto.ErrorCode.DOIOVL] = "The value is out of the permitted range"
			}
		}; 
	}
}
