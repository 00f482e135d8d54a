using System.Collections.Generic;
using static MELTELIO.SCADA.Client.Protocol.Com;
using MELTELIO.SCADA.Client.Remote3;
using MELTELIO.SCADA.RemoteCom.Dto;
using static MELTELIO.SCADA.Commons.Enum.ControlType;
using ControlType = MELTELIO.SCADA.Commons.Enum.ControlType;
using Interval = MELTELIO.SCADA.Commons.Enum.Interval;
using UserLevel = MELTELIO.SCADA.Commons.Enum.UserLevel;

namespace MELTELIO.SCADA.Util;

/// <summary>
/// Die Klasse enthaelt Texte zu verschiedenen Enum-Werten.
/// </summary>
public static class TextEnum
{
    /// <summary>
    /// Texte zu Control-Variante.
    /// </summary>
    public static Dictionary<ControlType, string> TxtsControlType = new Dictionary<ControlType, string>
    {
        { CS82, "CS82" },
        { EP4_CS01, "EP4-CS-01" },
        { CS31a, "CS31a" },
        { EP3_CS02, "EP3-CS-02" },
        { CS30, "CS30" },
        { CS32, "CS32" },
        { CS40, "CS40" },
        { CS66, "CS66" },
        { CS44a, "CS44a" },
        { CS58a, "CS58a" },
        { CS70a, "CS70a" },
        { CS126, "CS126" },
        { CS44b, "CS44b" },
        { CS58b, "CS58b" },
        { CS70b, "CS70b" },
        { CS48, "CS48" },
        { CS101, "CS101" },
        { EP5_CS03, "EP5-CS-03" },
        { LP2_CS01, "LP2-CS-01" },

        // PI6
        { PICS, "PI-CS" },

        // BCU
        { TransformerMonitor, "Transformer monitor" },
        { MediumVoltageControl, "Medium voltage acquisition" },

        // FC
        { DesalinationControl, "Desalination controller" },
        { DesalinationUnit, "Desalination block" },
        { Solar, "Photovoltaics" },
        { Hydro, "Hydro-electric power" },
        { CS_BCSa, "CS-BCSa" },
        { CS_EVSEa, "CS-EVSEa" },

        // WVSM
        { FCtrl, "Farm control" },
        { SubsStat1, "Substation controller 1" },
        { SubsStat2, "Substation controller 2" },
        { Fcu, "FCU" },
        { Rtu, "RTU" },
        { FcuE2, "FCU E2" },
        { FcuE3, "FCU E3" },

        // SAI
        { WindMeasuring, "Wind measurement" },
        { Meteo1, "Weather measurement" },
        { Meteo2, "Weather measurement" },
        { Interface, "Interface" },
        { Sai, "SAI" },
        { Deinstalled, "Deinstalled" }
    };

    /// <summary>
    /// Texte zu Berechtigungsebene des Anwenders.
    /// </summary>
    public static Dictionary<UserLevel, string> TxtsUserLevel = new Dictionary<UserLevel, string>
    {
        { UserLevel.Customer1, "Customer 1" },
        { UserLevel.Customer2, "Customer 2" },
        { UserLevel.Customer3, "Customer 3" },
        { UserLevel.Developer, "Developer" },
        { UserLevel.Service0, "Service 0" },
        { UserLevel.Service1, "Service 1" },
        { UserLevel.Service2, "Service 2" },
        { UserLevel.Supervisor1, "Supervisor 1" },
        { UserLevel.Supervisor2, "Supervisor 2" },
        { UserLevel.Undefined, "Undefined" }
    };

    /// <summary>
    /// Texte zu Intervall.
    /// </summary>
    public static Dictionary<Interval, string> TxtsInterval = new Dictionary<Interval, string>
    {
        { Interval.Day, "Day" },
        { Interval.Week, "Week" },
        { Interval.Month, "Month" },
        { Interval.Year, "Year" },
        { Interval.Minute, "Minute" },
        { Interval.Minutes10, "10 minutes" },
        { Interval.Second, "Second" },
        { Interval.Hour, "Hour" },
        { Interval.Quarter, "Quarter" },
        { Interval.Minute15, "15 minutes" },
        { Interval._50ms, "50 ms" },
        { Interval._1s, "1 s" },
        { Interval.Status, "Status" },
        { Interval.Last10m, "Last 10 minutes" },
        { Interval.Last30m, "Last 30 minutes" },
        { Interval.Last60m, "Last 60 minutes" },
        { Interval.Last120m, "Last 120 minutes" },
        { Interval.Undef, "Undefined" }
    };

    /// <summary>
    /// Texte zu der Anwendereingabe-Prozess-Fehler-Code. 
    /// </summary>
    public static Dictionary<string, Dictionary<processErrCode?, string>> TxtsProcessErrCode =
        new Dictionary<string, Dictionary<processErrCode?, string>>
        {
            {
                "",
                new Dictionary<processErrCode?, string>()
                {
                    { processErrCode.RTUERR_UNEXPECTED_ERROR, "Environment" },
                    { processErrCode.PROCERR_NOT_RUNNING, "No process is running" },
                    { processErrCode.PROCERR_SOCKET_ERROR, "Error TCP/IP connection" },
                    { processErrCode.PROCERR_PROC_ERR, "The process could not be created" },
                    { processErrCode.PROCERR_BUSY, "The process is busy" },
                    { processErrCode.PROCERR_ACCESS_ERROR, "No access" },
                    { processErrCode.PROCERR_RES_DISK, "Error disk resource" },
                    { processErrCode.PROCERR_RES_CPU, "Error CPU resource" },
                    { processErrCode.PROCERR_SEGMENTATION_ERROR, "Segmentation fault" },
                    { processErrCode.PROCERR_FLOAT_POINT, "Error floating point calculation" },
                    { processErrCode.PROCERR_INSTRUCTION_ERROR, "Error instruction" },
                    { processErrCode.PROCERR_RUNNING, "The process is in operation" },
                    { processErrCode.PROCERR_INVALID_STATE, "The program status is invalid" },
                    { processErrCode.PROCERR_INVALID_VERSION, "The version is invalid" },
                    { processErrCode.PROCERR_INVALID_DATA, "The data is invalid" },
                    { processErrCode.PROCERR_FAIL, "The process is running" },
                    { processErrCode.ESSP_ERR_INVALID_TOKEN, "The SCADA server time is out of token validity" },
                    { processErrCode.ESSP_ERR_VALUE_ERRONEOUS, "The values is erroneous" },
                    { processErrCode.PROCERR_NO_ACCESS, "No authorization for this action." },
                    { processErrCode.PROCERR_UNAVAILABLE_COMM, "" },
                    { processErrCode.PROCERR_NOT_SUPPORTED, "Not supported" },
                    { processErrCode.PROCERR_FWRITE, "Write error" },
                    { processErrCode.PROCERR_REC_SIZE_INVALID, "The data record size is invalid" },
                    { processErrCode.PROCERR_BAD_ID, "The process id. is invalid" },
                    { processErrCode.PROCERR_NOT_FOUND, "The process is not found" },
                    { processErrCode.PROCERR_NO_DATA, "No data available" },
                    { processErrCode.PROCERR_NO_DATUM, "No datum available" },
                    { processErrCode.PROCERR_OUT_OF_SPACE, "Maximum count of users reached" },
                    { processErrCode.ESSP_ERR_INVALID_LOGIN, "The user name and/or the password are invalid." },
                    { processErrCode.ESSP_ERR_INVALID_USER_LEVEL, "The user level is invalid" },
                    { processErrCode.ESSP_ERR_INVALID_DATE, "The date and time is invalid" },
                    { processErrCode.PROCERR_DUPLICATE_ENTRY, "Duplicate entry" },
                    { processErrCode.PROCERR_OUT_OF_CONNECTIONS, "Maximum count of connections reached" },
                    { processErrCode.PROCERR_OVERFLOW, "Overflow" },
                    { processErrCode.PROCERR_FILE_CANNOT_ACCESSED, "The file cannot be accessed" },
                    { processErrCode.PROCERR_INVALID_MODE, "The parameter for the file modus is invalid" },
                    { processErrCode.PROCERR_FILE_EXISTED, "The file exists" },
                    { processErrCode.PROCERR_FILE_NOT_AVAILABLE, "The file is not available." },
                    { processErrCode.PROCERR_REQ_INVALID, "The request is invalid" },
                    { processErrCode.PROCERR_COMMUNICATION, "Communication error" },
                }
            },
            {
                "PLANTPAR",
                new Dictionary<processErrCode?, string>()
                {
                    { processErrCode.PROCERR_PARAM_WRITE_PROTECTED, "The parameter is not writable" },
                    { processErrCode.PROCERR_PARAM_INVALID_STATE, "The parameter is not initialised" },
                    { processErrCode.PROCERR_PARAM_GENERAL, "General error" },
                    { processErrCode.PROCERR_PARAM_NOT_SUPPORTED, "The parameter is not yet supported by the plant" },
                    { processErrCode.PROCERR_PARAM_DISCONTINUED, "The parameter is discontinued" },
                    { processErrCode.PROCERR_PARAM_ERR, "Write error of parameter" },
                    { processErrCode.PROCERR_PARAM_NOT_FOUND, "The parameter is not available" },
                    { processErrCode.PROCERR_INVALID_PARAM, "The value is out of the permitted range" }
                }
            }
        };

    /// <summary>
    /// Texte zu der Anwender-Gerätegruppe. 
    /// </summary>
    public static Dictionary<PlantGroup, string> TxtsPlantGroup = new Dictionary<PlantGroup, string>
    {
        { PlantGroup.Wec, "Wind energy converter" },
        { PlantGroup.Wec2, "Wind energy converter" },
        { PlantGroup.Sensor, "Sensor" },
        { PlantGroup.OtherConv, "Other converter" },
        { PlantGroup.Control, "Control" },
        { PlantGroup.MeteoMeasu, "Meteorological measurement" },
        { PlantGroup.Actuator, "Actuator" }
    };

    /// <summary>
    /// Texte zu der Fehlermeldung der Navigationsgefahrenbefeuerungssteuerungskommunikation. 
    /// </summary>
    public static Dictionary<ErrorNavLightCtrl, string> TxtsErrorNavLightCtrl =
        new Dictionary<ErrorNavLightCtrl, string>
        {
            { ErrorNavLightCtrl.Communication, "Error communication" },
            { ErrorNavLightCtrl.MeasuredValAcq, "Error measured value acquisition" },
        };

    /// <summary>
    /// Texte zu der Quelle des Batterieschutzes. 
    /// </summary>
    public static Dictionary<SensorSourceBatProtection, string> TxtsSensorSourceBatProtection =
        new Dictionary<SensorSourceBatProtection, string>
        {
            { SensorSourceBatProtection.Without, "Without" },
            { SensorSourceBatProtection.WindSpeed, "Wind speed" },
            { SensorSourceBatProtection.NacellePosition, "Nacelle position" },
            { SensorSourceBatProtection.Rain, "Rain" },
            { SensorSourceBatProtection.Visibility, "Visibility" },
            { SensorSourceBatProtection.Illumination, "Illumination" },
            { SensorSourceBatProtection.TemperatureNacelle, "Temperature nacelle" },
            { SensorSourceBatProtection.TemperatureGround, "Temperature ground" },
            { SensorSourceBatProtection.MeteoWindSpeed, "Meteo wind speed" },
            { SensorSourceBatProtection.MeteoWindDirection, "Meteo wind direction" },
            { SensorSourceBatProtection.MeteoTemperature, "Meteo temperature" },
            { SensorSourceBatProtection.MeteoAirHumidity, "Meteo air humidity" },
            { SensorSourceBatProtection.MeteoRain, "Meteo rain" },
            { SensorSourceBatProtection.MeteoSolarIrrad, "Meteo solar irradiation" },
        };

    /// <summary>
    /// Texte zu der Vergleichsoperator des Batterieschutzes. 
    /// </summary>
    public static Dictionary<CompareOperatorBatProtection, string> TxtsCompareOperatorBatProtection =
        new Dictionary<CompareOperatorBatProtection, string>
        {
            { CompareOperatorBatProtection.LessThan, "<" },
            { CompareOperatorBatProtection.LessThanOrEqual, "<=" },
            { CompareOperatorBatProtection.GreaterThan, ">" },
            { CompareOperatorBatProtection.GreaterThanOrEqual, ">=" },
            { CompareOperatorBatProtection.Equality, "==" },
            { CompareOperatorBatProtection.Inequality, "!=" },
        };

    /// <summary>
    /// Texte zu dem Steuermodus des Batterieschutzes. 
    /// </summary>
    public static Dictionary<CtrlModeBatProtection, string> TxtsCtrlModeBatProtection =
        new Dictionary<CtrlModeBatProtection, string>
        {
            { CtrlModeBatProtection.Start, "Start" },
            { CtrlModeBatProtection.Stop60Degree, "Stop 60°" },
            { CtrlModeBatProtection.Stop90Degree, "Stop 90°" },
            { CtrlModeBatProtection.Stop60DegreeGradient, "Stop 60° gradient" },
            { CtrlModeBatProtection.Stop90DegreeGradient, "Stop 90° gradient" },
            { CtrlModeBatProtection.Stop60DegreeAnimalProtection, "Stop 60° animal protection" },
            { CtrlModeBatProtection.Stop90DegreeAnimalProtection, "Stop 90° animal protection" },
        };

    /// <summary>
    /// Texte zu der Messdatenstoplampe im Wirkbetrieb. 
    /// </summary>
    public static Dictionary<rtuCtrlIfPMode, string> TxtsRtuModusP = new Dictionary<rtuCtrlIfPMode, string>
    {
        { rtuCtrlIfPMode.Off, "Off" },
        { rtuCtrlIfPMode.OLC, "OLC" },
        { rtuCtrlIfPMode.CLC, "CLC" },
        { rtuCtrlIfPMode.P_FromU_OLC, "P(U) OLC" },
        { rtuCtrlIfPMode.P_FromU_CLC, "P(U) CLC" },
        { rtuCtrlIfPMode.PEqual100Percent, "P = 100 %" },
        { rtuCtrlIfPMode.PCtrl, "P control" },
        { rtuCtrlIfPMode.P_F_CtrlType1, "P(f) control type 1" },
        { rtuCtrlIfPMode.P_F_CtrlType2, "P(f) control type 2" },
        { rtuCtrlIfPMode.P_F_CtrlType3, "P(f) control type 3" },
        { rtuCtrlIfPMode.P_F_CtrlType3b, "P(f) control type 3b" },
        { rtuCtrlIfPMode.P_F_CtrlType4, "P(f) control type 4" },
        { rtuCtrlIfPMode.P_F_CtrlType4_OL, "P(f) control type 4 OL" },
        { rtuCtrlIfPMode.P_F_CtrlType5, "P(f) control type 5" },
        { rtuCtrlIfPMode.P_OLC, "P OLC" },
        { rtuCtrlIfPMode.DevPCtrl1, "Dev. P control 1" },
        { rtuCtrlIfPMode.DevPCtrl2, "Dev. P control 2" }
    };

    /// <summary>
    /// Texte zu der Messdatenstoplampe im Blindleistungsbetrieb. 
    /// </summary>
    public static Dictionary<rtuCtrlIfQMode, string> TxtsRtuModusQ = new Dictionary<rtuCtrlIfQMode, string>
    {
        { rtuCtrlIfQMode.Off, "Off" },
        { rtuCtrlIfQMode.Q_P_OLC, "Q/P OLC" },
        { rtuCtrlIfQMode.Q_OLC, "Q OLC" },
        { rtuCtrlIfQMode.Q_P_CLC, "Q/P CLC" },
        { rtuCtrlIfQMode.Q_CLC, "Q CLC" },
        { rtuCtrlIfQMode.Q_P_FromP_CLC, "Q/P(P) CLC" },
        { rtuCtrlIfQMode.Q_FromU_CLC, "Q(U) CLC" },
        { rtuCtrlIfQMode.Q_P_FromU_CLC, "Q/P(U) CLC" },
        { rtuCtrlIfQMode.Q_P_FromP_OLC, "Q/P(P) OLC" },
        { rtuCtrlIfQMode.Q_FromU_OLC, "Q(U) OLC" },
        { rtuCtrlIfQMode.Q_P_FromU_OLC, "Q/P(U) OLC" },
        { rtuCtrlIfQMode.Q_FromP_OLC, "Q(P) OLC" },
        { rtuCtrlIfQMode.Q_FromP_CLC, "Q(P) CLC" },
        { rtuCtrlIfQMode.Q_P_And_Q_OL, "Q/P + Q OL" },
        { rtuCtrlIfQMode.Q_P_OL_FromQ_OL, "Q/P(Q OL)" },
        { rtuCtrlIfQMode.Q_OLDef, "OL def. value" },
        { rtuCtrlIfQMode.Q_FromU_CL2, "Q(U) CL 2" },
        { rtuCtrlIfQMode.VoltageCtrl, "Voltage control" },
        { rtuCtrlIfQMode.VCWithLDC, "VC with LDC" },
        { rtuCtrlIfQMode.VDroopControl1_FromU, "V. droop control 1 (U)" },
        { rtuCtrlIfQMode.VCAdditionalQ, "VC additional Q" },
        { rtuCtrlIfQMode.QCtrl, "Q control" },
        { rtuCtrlIfQMode.PhiCtrl, "Phi control" },
        { rtuCtrlIfQMode.VDroopControl2_FromQ, "V. droop control 2 (Q)" },
        { rtuCtrlIfQMode.VDroopControl3_FromU, "V. droop control 3 (U)" },
        { rtuCtrlIfQMode.VCAutomaticQ, "VC automatic Q" },
        { rtuCtrlIfQMode.VoltageSubMode1, "Voltage sub mode 1" },
        { rtuCtrlIfQMode.VoltageLevelM, "Voltage level M." },
        { rtuCtrlIfQMode.Q_FromP_CurveCtrl, "Q(P) curve control" },
        { rtuCtrlIfQMode.PhiCtrl_OL, "Phi OL" },
        { rtuCtrlIfQMode.Q_OLC2, "Q OLC" },
        { rtuCtrlIfQMode.CosPhi_FromP_CurveCtrl, "CosPhi(P) curve control" },
        { rtuCtrlIfQMode.CosPhi_FromU_CurveCtrl, "CosPhi(U) curve control" },
        { rtuCtrlIfQMode.Q_FromU_CurveCtrl, "Q(U) curve control" },
        { rtuCtrlIfQMode.Q_CtrlAnd_Q_FromU_Slope, "Q control + Q(U) slope" },
        { rtuCtrlIfQMode.DevQCtrl1, "Dev. Q control 1" },
        { rtuCtrlIfQMode.DevQCtrl2, "Dev. Q control 2" }
    };

    /// <summary>
    /// Texte zu der Messdatenstoplampe im Modus-P-Betrieb. 
    /// </summary>
    public static Dictionary<ModusP?, string> TxtsFcuE2ModusP = new Dictionary<ModusP?, string>
    {
        { ModusP.PEqual100Percent, "P = 100 %" },
        { ModusP.PCtrl, "P control" },
        { ModusP.P_F_CtrlType1, "P(f) control type 1" },
        { ModusP.P_F_CtrlType2, "P(f) control type 2" },
        { ModusP.P_F_CtrlType3, "P(f) control type 3" },
        { ModusP.P_F_CtrlType3b, "P(f) control type 3b" },
        { ModusP.P_F_CtrlType4, "P(f) control type 4" },
        { ModusP.P_F_CtrlType4_OL, "P(f) control type 4 OL" },
        { ModusP.P_F_CtrlType5, "P(f) control type 5" },
        { ModusP.DevPCtrl1, "Dev. P control 1" },
        { ModusP.DevPCtrl2, "Dev. P control 2" },
        { ModusP.P_OLC, "P OLC" }
    };

    /// <summary>
    /// Texte zu der Messdatenstoplampe im Status-P-Betrieb. 
    /// </summary>
    public static Dictionary<StatusP?, string> TxtsFcuE2StatusP = new Dictionary<StatusP?, string>
    {
    };

    /// <summary>
    /// Texte zu der Messdatenstoplampe im Modus-P-Grenzgrundfall. 
    /// </summary>
    public static Dictionary<LimitCauseP?, string> TxtsFcuE2LimitCauseP = new Dictionary<LimitCauseP?, string>
    {
        { LimitCauseP.NoLimit, "No limit" },
        { LimitCauseP.PMax_S_, "P max (S)" },
        { LimitCauseP.PMax_U_, "P max (U)" },
        { LimitCauseP.PMax_Parameter_, "P max (Parameter)" },
        { LimitCauseP.PMaxWfStop, "P max WF stop" }
    };

    /// <summary>
    /// Texte zu der Messdatenstoplampe im Status-P-Frequenzkennlinie-Betrieb. 
    /// </summary>
    public static Dictionary<StatusP_F?, string> TxtsFcuE2StatusP_F = new Dictionary<StatusP_F?, string>
    {
    };

    /// <summary>
    /// Texte zu der Messdatenstoplampe im Modus-Q-Betrieb. 
    /// </summary>
    public static Dictionary<ModusQ?, string> TxtsFcuE2ModusQ = new Dictionary<ModusQ?, string>
    {
        { ModusQ.VoltageCtrl, "Voltage control" },
        { ModusQ.VCWithLDC, "VC with LDC" },
        { ModusQ.VDroopControl1_FromU, "V. droop control 1 (U)" },
        { ModusQ.VCAdditionalQ, "VC additional Q" },
        { ModusQ.QCtrl, "Q control" },
        { ModusQ.PhiCtrl, "Phi control" },
        { ModusQ.VDroopControl2_FromQ, "V. droop control 2 (Q)" },
        { ModusQ.VDroopControl3_FromU, "V. droop control 3 (U)" },
        { ModusQ.VCAutomaticQ, "VC automatic Q" },
        { ModusQ.VoltageSubMode1, "Voltage sub mode 1" },
        { ModusQ.VoltageLevelM, "Voltage level M." },
        { ModusQ.Q_FromP_CurveCtrl, "Q(P) curve control" },
        { ModusQ.PhiCtrl_OL, "Phi OL" },
        { ModusQ.Q_OLC, "Q OLC" },
        { ModusQ.CosPhi_FromP_CurveCtrl, "CosPhi(P) curve control" },
        { ModusQ.CosPhi_FromU_CurveCtrl, "CosPhi(U) curve control" },
        { ModusQ.Q_FromU_CurveCtrl, "Q(U) curve control" },
        { ModusQ.Q_CtrlAnd_Q_FromU_Slope, "Q control + Q(U) slope" },
        { ModusQ.DevQCtrl1, "Dev. Q control 1" },
        { ModusQ.DevQCtrl2, "Dev. Q control 2" }
    };

    /// <summary>
    /// Texte zu der Messdatenstoplampe im Status-Q-Betrieb. 
    /// </summary>
    public static Dictionary<StatusQ?, string> TxtsFcuE2StatusQ = new Dictionary<StatusQ?, string>
    {
    };

    /// <summary>
    /// Texte zu der Messdatenstoplampe im Modus-Q-Grenzgrundfall. 
    /// </summary>
    public static Dictionary<LimitCauseQ?, string> TxtsFcuE2LimitCauseQ = new Dictionary<LimitCauseQ?, string>
    {
        { LimitCauseQ.NoLimit, "No limit" },
        { LimitCauseQ.QMin_S_, "Q min (S)" },
        { LimitCauseQ.QMax_S_, "Q max (S)" },
        { LimitCauseQ.QMin_U_, "Q min (U)" },
        { LimitCauseQ.QMax_U_, "Q max (U)" },
        { LimitCauseQ.QMin_P_, "Q min (P)" },
        { LimitCauseQ.QMax_P_, "Q max (P)" },
        { LimitCauseQ.QMin_Parameter_, "Q min (Parameter)" },
        { LimitCauseQ.QMax_Parameter_, "Q max (Parameter)" }
    };

    /// <summary>
    /// Texte zu der Notification-Notification-Typ. 
    /// </summary>
    public static Dictionary<NotificationType, string> TxtsNotificationType =
        new Dictionary<NotificationType, string>
        {
            { NotificationType.Information, "Information" },
            { NotificationType.Warning, "Warning" }
        };

    /// <summary>
    /// Texte zu der Modus-Betrieb. 
    /// </summary>
    public static Dictionary<ModusOperating, string> TxtsModusOperating = new Dictionary<ModusOperating, string>
    {
        { ModusOperating.DpDtOff, "dP/dt off" },
        { ModusOperating.DpDtOn, "dP/dt on" }
    };

    /// <summary>
    /// Texte zu der Wochentag. 
    /// </summary>
    public static Dictionary<Weekday, string> TxtsWeekday = new Dictionary<Weekday, string>
    {
        { Weekday.Monday, "Monday" },
        { Weekday.Tuesday, "Tuesday" },
        { Weekday.Wednesday, "Wednesday" },
        { Weekday.Thursday, "Thursday" },
        { Weekday.Friday, "Friday" },
        { Weekday.Saturday, "Saturday" },
        { Weekday.Sunday, "Sunday" },
        { Weekday.MondayUntilFriday, "Monday - Friday" },
        { Weekday.SaturdayUntilSunday, "Saturday - Sunday" },
        { Weekday.AllDays, "All days" },
    };
}
