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
        { EP4CS01, "EP4-CS-01" },
        { CS31a, "CS31a" },
        { EP3CS02, "EP3-CS-02" },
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
        { EP5CS03, "EP5-CS-03" },
        { LP2CS01, "LP2-CS-01" },

        // PI6
        { PICS, "PI-CS" },

        // BCU
        { TransformerMonitor, "Transformer monitor" },
        { MediumVoltageAcquisition, "Medium voltage acquisition" },

        // FC
        { DesalinationController, "Desalination controller" },
        { DesalinationBlock, "Desalination block" },
        { Photovoltaics, "Photovoltaics" },
        { HydroElectricPower, "Hydro-electric power" },
        { CS_BCSa, "CS-BCSa" },
        { CS_EVSEa, "CS-EVSEa" },

        // WVSM
        { FarmControl, "Farm control" },
        { SubstationController1, "Substation controller 1" },
        { SubstationController2, "Substation controller 2" },
        { FCU, "FCU" },
        { RTU, "RTU" },
        { FCU_E2, "FCU E2" },
        { FCU_E3, "FCU E3" },

        // SAI
        { WindMeasurement, "Wind measurement" },
        { WeatherMeasurement, "Weather measurement" },
        { WeatherMeasurementBoom, "Weather measurement" },
        { Interface, "Interface" },
        { SAI, "SAI" },
        { DeinstalledControl, "Deinstalled" }
    };

    /// <summary>
    /// Texte zu Berechtigungsebene des Anwenders.
    /// </summary>
    public static Dictionary<UserLevel, string> TxtsUserLevel = new Dictionary<UserLevel, string>
    {
        { UserLevel.CUSTOMER1, "Customer 1" },
        { UserLevel.CUSTOMER2, "Customer 2" },
        { UserLevel.CUSTOMER3, "Customer 3" },
        { UserLevel.DEVELOPER, "Developer" },
        { UserLevel.SERVICE0, "Service 0" },
        { UserLevel.SERVICE1, "Service 1" },
        { UserLevel.SERVICE2, "Service 2" },
        { UserLevel.SUPERVISOR1, "Supervisor 1" },
        { UserLevel.SUPERVISOR2, "Supervisor 2" },
        { UserLevel.UNDEFINED, "Undefined" }
    };

    /// <summary>
    /// Texte zu Intervall.
    /// </summary>
    public static Dictionary<Interval, string> TxtsInterval = new Dictionary<Interval, string>
    {
        { Interval.DAY, "Day" },
        { Interval.WEEK, "Week" },
        { Interval.MONTH, "Month" },
        { Interval.YEAR, "Year" },
        { Interval.MINUTE, "Minute" },
        { Interval.TEN_MINUTES, "10 minutes" },
        { Interval.SECOND, "Second" },
        { Interval.HOUR, "Hour" },
        { Interval.UNDEFINED, "Undefined" }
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
        { PlantGroup.MainWindTurbine, "Wind energy converter" },
        { PlantGroup.SubWindTurbine, "Wind energy converter" },
        { PlantGroup.Sensor, "Sensor" },
        { PlantGroup.OtherConverter, "Other converter" },
        { PlantGroup.Regeleinrichtung, "Control" },
        { PlantGroup.MeteoMessung, "Meteorological measurement" },
        { PlantGroup.Actuator, "Actuator" }
    };

    /// <summary>
    /// Texte zu der Fehlermeldung der Navigationsgefahrenbefeuerungssteuerungskommunikation. 
    /// </summary>
    public static Dictionary<ErrorNavLightCtrl, string> TxtsErrorNavLightCtrl =
        new Dictionary<ErrorNavLightCtrl, string>
        {
            { ErrorNavLightCtrl.ERR_NAVLIGHTCTRL_SERIAL_COMMUNICATION, "Error communication" },
            { ErrorNavLightCtrl.ERR_NAVLIGHTCTRL_SERIAL_MEASURE, "Error measured value acquisition" },
        };

    /// <summary>
    /// Texte zu der Quelle des Batterieschutzes. 
    /// </summary>
    public static Dictionary<SensorSourceBatProtection, string> TxtsSensorSourceBatProtection =
        new Dictionary<SensorSourceBatProtection, string>
        {
            { SensorSourceBatProtection.WITHOUT, "Without" },
            { SensorSourceBatProtection.WIND_SPEED, "Wind speed" },
            { SensorSourceBatProtection.NACELLE_POSITION, "Nacelle position" },
            { SensorSourceBatProtection.RAIN, "Rain" },
            { SensorSourceBatProtection.VISIBILITY, "Visibility" },
            { SensorSourceBatProtection.ILLUMINATION, "Illumination" },
            { SensorSourceBatProtection.TEMPERATURE_NACELLE, "Temperature nacelle" },
            { SensorSourceBatProtection.TEMPERATURE_GROUND, "Temperature ground" },
            { SensorSourceBatProtection.METEO_WIND_SPEED, "Meteo wind speed" },
            { SensorSourceBatProtection.METEO_WIND_DIRECTION, "Meteo wind direction" },
            { SensorSourceBatProtection.METEO_TEMPERATURE, "Meteo temperature" },
            { SensorSourceBatProtection.METEO_AIR_HUMIDITY, "Meteo air humidity" },
            { SensorSourceBatProtection.METEO_RAIN, "Meteo rain" },
            { SensorSourceBatProtection.METEO_SOLAR_IRRADIATION, "Meteo solar irradiation" },
        };

    /// <summary>
    /// Texte zu der Vergleichsoperator des Batterieschutzes. 
    /// </summary>
    public static Dictionary<CompareOperatorBatProtection, string> TxtsCompareOperatorBatProtection =
        new Dictionary<CompareOperatorBatProtection, string>
        {
            { CompareOperatorBatProtection.LESS, "<" },
            { CompareOperatorBatProtection.LESSEQUAL, "<=" },
            { CompareOperatorBatProtection.GREATER, ">" },
            { CompareOperatorBatProtection.GREATEREQUAL, ">=" },
            { CompareOperatorBatProtection.EQUAL, "==" },
            { CompareOperatorBatProtection.NOTEQUAL, "!=" },
        };

    /// <summary>
    /// Texte zu dem Steuermodus des Batterieschutzes. 
    /// </summary>
    public static Dictionary<CtrlModeBatProtection, string> TxtsCtrlModeBatProtection =
        new Dictionary<CtrlModeBatProtection, string>
        {
            { CtrlModeBatProtection.START, "Start" },
            { CtrlModeBatProtection.STOP60, "Stop 60°" },
            { CtrlModeBatProtection.STOP90, "Stop 90°" },
            { CtrlModeBatProtection.STOP60_SPEED, "Stop 60° gradient" },
            { CtrlModeBatProtection.STOP90_SPEED, "Stop 90° gradient" },
            { CtrlModeBatProtection.STOP60_ANIMAL, "Stop 60° animal protection" },
            { CtrlModeBatProtection.STOP90_ANIMAL, "Stop 90° animal protection" },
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
        { ModusP.MODUS_P_100PROZENT, "P = 100 %" },
        { ModusP.MODUS_P_CTRL, "P control" },
        { ModusP.MODUS_FCTRL_TYPE1, "P(f) control type 1" },
        { ModusP.MODUS_FCTRL_TYPE2, "P(f) control type 2" },
        { ModusP.MODUS_FCTRL_TYPE3a, "P(f) control type 3" },
        { ModusP.MODUS_FCTRL_TYPE3b, "P(f) control type 3b" },
        { ModusP.MODUS_FCTRL_TYPE4a, "P(f) control type 4" },
        { ModusP.MODUS_FCTRL_TYPE4b_OL, "P(f) control type 4 OL" },
        { ModusP.MODUS_FCTRL_TYPE5, "P(f) control type 5" },
        { ModusP.MODUS_DEV_P_CTRL1, "Dev. P control 1" },
        { ModusP.MODUS_DEV_P_CTRL2, "Dev. P control 2" },
        { ModusP.MODUS_P_OL, "P OLC" }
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
        { LimitCauseP.LIMIT_CAUSE_P_NO, "No limit" },
        { LimitCauseP.LIMIT_CAUSE_P_PMAX_S, "P max (S)" },
        { LimitCauseP.LIMIT_CAUSE_P_PMAX_U, "P max (U)" },
        { LimitCauseP.LIMIT_CAUSE_P_PMAX_PAR, "P max (Parameter)" },
        { LimitCauseP.LIMIT_CAUSE_P_PMAX_VLT_STOP, "P max WF stop" }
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
        { ModusQ.MODUS_VOLTAGE_CTRL, "Voltage control" },
        { ModusQ.MODUS_VOLTAGE_WITH_LDC, "VC with LDC" },
        { ModusQ.MODUS_VDROOP_CTRL1_FROM_U, "V. droop control 1 (U)" },
        { ModusQ.MODUS_VC_ADD_Q, "VC additional Q" },
        { ModusQ.MODUS_Q_CTRL, "Q control" },
        { ModusQ.MODUS_PHI_CTRL, "Phi control" },
        { ModusQ.MODUS_VDROOP_CTRL2_FROM_Q, "V. droop control 2 (Q)" },
        { ModusQ.MODUS_VDROOP_CTRL3_FROM_U, "V. droop control 3 (U)" },
        { ModusQ.MODUS_VC_AUTO_Q, "VC automatic Q" },
        { ModusQ.MODUS_VCTRL_SUBMODE1, "Voltage sub mode 1" },
        { ModusQ.MODUS_VCTRL_LEVELM, "Voltage level M." },
        { ModusQ.MODUS_Q_P_CURVE_CTRL, "Q(P) curve control" },
        { ModusQ.MODUS_PHI_OL, "Phi OL" },
        { ModusQ.MODUS_Q_OL, "Q OLC" },
        { ModusQ.MODUS_COSPHIP_CURVE_CTRL, "CosPhi(P) curve control" },
        { ModusQ.MODUS_COSPHIU_CURVE_CTRL, "CosPhi(U) curve control" },
        { ModusQ.MODUS_Q_U_CURVE_CTRL, "Q(U) curve control" },
        { ModusQ.MODUS_Q_CTRL_QU_SLOPE, "Q control + Q(U) slope" },
        { ModusQ.MODUS_DEV_Q_CTRL1, "Dev. Q control 1" },
        { ModusQ.MODUS_DEV_Q_CTRL2, "Dev. Q control 2" }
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
        { LimitCauseQ.LIMIT_CAUSE_Q_NO, "No limit" },
        { LimitCauseQ.LIMIT_CAUSE_Q_MIN_S, "Q min (S)" },
        { LimitCauseQ.LIMIT_CAUSE_Q_MAX_S, "Q max (S)" },
        { LimitCauseQ.LIMIT_CAUSE_Q_MIN_U, "Q min (U)" },
        { LimitCauseQ.LIMIT_CAUSE_Q_MAX_U, "Q max (U)" },
        { LimitCauseQ.LIMIT_CAUSE_Q_MIN_P, "Q min (P)" },
        { LimitCauseQ.LIMIT_CAUSE_Q_MAX_P, "Q max (P)" },
        { LimitCauseQ.LIMIT_CAUSE_Q_MIN_PAR, "Q min (Parameter)" },
        { LimitCauseQ.LIMIT_CAUSE_Q_MAX_PAR, "Q max (Parameter)" }
    };

    /// <summary>
    /// Texte zu der Notification-Notification-Typ. 
    /// </summary>
    public static Dictionary<NotificationType, string> TxtsNotificationType =
        new Dictionary<NotificationType, string>
        {
            { NotificationType.NOTIFICATION_TYPE_INFO, "Information" },
            { NotificationType.NOTIFICATION_TYPE_WARNING, "Warning" }
        };

    /// <summary>
    /// Texte zu der Modus-Betrieb. 
    /// </summary>
    public static Dictionary<ModusOperating, string> TxtsModusOperating = new Dictionary<ModusOperating, string>
    {
        { ModusOperating.OFF, "dP/dt off" },
        { ModusOperating.ON, "dP/dt on" }
    };

    /// <summary>
    /// Texte zu der Wochentag. 
    /// </summary>
    public static Dictionary<Weekday, string> TxtsWeekday = new Dictionary<Weekday, string>
    {
        { Weekday.MONDAY, "Monday" },
        { Weekday.TUESDAY, "Tuesday" },
        { Weekday.WEDNESDAY, "Wednesday" },
        { Weekday.THURSDAY, "Thursday" },
        { Weekday.FRIDAY, "Friday" },
        { Weekday.SATURDAY, "Saturday" },
        { Weekday.SUNDAY, "Sunday" },
        { Weekday.MONDAY_FRIDAY, "Monday - Friday" },
        { Weekday.SATURDAY_SUNDAY, "Saturday - Sunday" },
        { Weekday.ALL, "All days" },
    };
}
