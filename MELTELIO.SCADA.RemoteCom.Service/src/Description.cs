/*
 * Maps protocol error codes to English text for display, grouped by a context key. The empty
 * string holds the general codes, and "PLANTPAR" holds codes specific to that context. The table
 * is static and built once, so every caller shares the same dictionaries, and nothing in this
 * class changes them afterwards. A lookup is a plain two-step dictionary access: first the
 * context, then the error code.
 */
using MELTELIO.SCADA.RemoteCom.Dto;
using System.Collections.Generic;

namespace MELTELIO.SCADA.RemoteCom.Service
{
	/// <summary>
	/// Carries only the static table and no instance state, so creating an instance gives access to
	/// nothing extra.
	/// </summary>
	public class Description
	{
		/// <summary>
		/// Inside this class, the simple name ErrorCode in an expression binds to this field, which
		/// is why the keys are written as Dto.ErrorCode. In type arguments the same name still
		/// means the enum. Both indexers throw KeyNotFoundException for a context or code that is
		/// not listed, so a caller that needs a fallback must check with TryGetValue.
		/// ValueOutOfPermittedRange appears in both groups with identical text, so either lookup
		/// gives the same message for it.
		/// </summary>
		public static readonly Dictionary<string, Dictionary<ErrorCode, string>> ErrorCode = new Dictionary<string, Dictionary<ErrorCode, string>> {
			[""] = new Dictionary<Dto.ErrorCode, string>
			{
				[Dto.ErrorCode.DeviceUpdateInProgress] = "Device update in progress",
				[Dto.ErrorCode.DeviceUpdateNotReady] = "Device update not ready",
				[Dto.ErrorCode.Environment] = "Environment",
				[Dto.ErrorCode.NoProcessRunning] = "No process is running",
				[Dto.ErrorCode.TcpConnect] = "Error TCP/IP connection",
				[Dto.ErrorCode.ProcessCreation] = "The process could not be created",
				[Dto.ErrorCode.ProcessBusy] = "The process is busy",
				[Dto.ErrorCode.NoAccess] = "No access",
				[Dto.ErrorCode.DiskResource] = "Error disk resource",
				[Dto.ErrorCode.CpuResource] = "Error CPU resource",
				[Dto.ErrorCode.SegmentFault] = "Segmentation fault",
				[Dto.ErrorCode.FloatPointCalc] = "Error floating point calculation",
				[Dto.ErrorCode.Instruction] = "Error instruction",
				[Dto.ErrorCode.ProcessInOperation] = "The process is in operation",
				[Dto.ErrorCode.ProgStatus] = "The program status is invalid",
				[Dto.ErrorCode.Version] = "The version is invalid",
				[Dto.ErrorCode.DataInvalid] = "The data is invalid",
				[Dto.ErrorCode.ActionIsAlreadyExecuted] = "The action is already executed",
				[Dto.ErrorCode.ServerTimeOutOfTokenValidity] = "The SCADA server time is out of token validity",
				[Dto.ErrorCode.ValueErroneous] = "The values is erroneous",
				[Dto.ErrorCode.Incompatible] = "Incompatible",
				[Dto.ErrorCode.NoResetKey] = "No reset key",
				[Dto.ErrorCode.PlantResetDenied] = "The Plant reset is denied",
				[Dto.ErrorCode.WatchdogNotAvail] = "The watchdog is not available",
				[Dto.ErrorCode.Crash] = "Crash",
				[Dto.ErrorCode.UnknownError] = "Unknown error",
				[Dto.ErrorCode.ProcessTerminated] = "Process terminated",
				[Dto.ErrorCode.AvailT5Overflow] = "Availability T5 overflow",
				[Dto.ErrorCode.AvailTimeInvalid] = "The availability time is invalid",
				[Dto.ErrorCode.AvailStatusUnkown] = "The availability status is unknown",
				[Dto.ErrorCode.Threads] = "Threads",
				[Dto.ErrorCode.NoAuthorization] = "No authorization for this action",
				[Dto.ErrorCode.NoReportChoosen] = "No report is choosen",
				[Dto.ErrorCode.EmergencyMode] = "The system is in the emergency mode",
				[Dto.ErrorCode.NotSupported] = "Not supported",
				[Dto.ErrorCode.WriteError] = "Write error",
				[Dto.ErrorCode.PlantIdInvalid] = "The plant id is invalid",
				[Dto.ErrorCode.DataRecLengthInvalid] = "The data record size is invalid",
				[Dto.ErrorCode.ProccessIdInvalid] = "The process id. is invalid",
				[Dto.ErrorCode.ProccessNotAvailable] = "The process is not found",
				[Dto.ErrorCode.NoDat] = "No data available",
				[Dto.ErrorCode.NoDatum] = "No data set available",
				[Dto.ErrorCode.DataKeyInvalid] = "The data key is invalid",
				[Dto.ErrorCode.CntMaxUsersReached] = "Maximum count of users reached",
				[Dto.ErrorCode.UserNotSet] = "The user name and/or the password are invalid",
				[Dto.ErrorCode.UserLevelInvalid] = "The user level is invalid",
				[Dto.ErrorCode.ValueOutOfPermittedRange] = "The value is out of the permitted range",
				[Dto.ErrorCode.WrongIndex] = "The index is invalid",
				[Dto.ErrorCode.DuplicateEntry] = "Duplicate entry",
				[Dto.ErrorCode.CntMaxConnectionsReached] = "Maximum count of connections reached",
				[Dto.ErrorCode.OverflowValue] = "Overflow",
				[Dto.ErrorCode.FileAccess] = "The file cannot be accessed",
				[Dto.ErrorCode.ParameterFileInvalid] = "The parameter for the file modus is invalid",
				[Dto.ErrorCode.FileExists] = "The file exists",
				[Dto.ErrorCode.FileNotAvail] = "The file is not available",
				[Dto.ErrorCode.ReqInvalid] = "The request is invalid",
				[Dto.ErrorCode.Connection] = "Communication error"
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
				[Dto.ErrorCode.ValueOutOfPermittedRange] = "The value is out of the permitted range"
			}
		}; 
	}
}
