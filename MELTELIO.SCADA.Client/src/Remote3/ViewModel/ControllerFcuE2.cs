/*
 * Wraps a controller status DTO for display, turning its packed status words into separate boolean
 * properties and its control-mode fields into text. Each property is computed on every read
 * straight from the DTO held in ControllerFcuE2M, so nothing is cached and values follow whatever
 * the DTO currently holds. The boolean groups each test one flag of InfoController, InfoWec,
 * InfoInterface1, InfoInterface2 or InfoInterface3 with Enum.HasFlag. The text properties hand a
 * nullable enum value and a text table key to EnumProvider. The class raises no change events of
 * its own, so a view sees new values only when it rereads the properties or gets a new instance.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class ControllerFcuE2
    {
        /// <summary>
        /// The DTO reference is stored without a null check; with null, construction succeeds but
        /// every property below throws NullReferenceException when read.
        /// </summary>
        public ControllerFcuE2(MELTELIO.SCADA.RemoteCom.Dto.ControllerFcuE2 controllerFcuE2)
        {
            ControllerFcuE2M = controllerFcuE2;
        }

        /// <summary>
        /// Get-only, so the wrapped DTO cannot be swapped after construction; to show a newer
        /// status, build a new view model around the new DTO.
        /// </summary>
        public MELTELIO.SCADA.RemoteCom.Dto.ControllerFcuE2 ControllerFcuE2M { get; }

        #region InfoController ControllerStatus

        /// <summary>
        /// HasFlag is true only when every bit of the tested member is set in InfoController; other
        /// bits in the word do not affect the result.
        /// </summary>
        public bool IsControllerActive => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.ControllerActive);

        public bool IsControllerAutostartActive => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.ControllerAutostartActive);

        public bool IsControllerFaulty => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.ControllerFaulty);

        public bool IsMeasurement1Avail => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.Measurement1Avail);

        public bool IsMeasurement2Avail => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.Measurement2Avail);

        public bool IsMeasurement1Active => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.Measurement1Active);

        public bool IsMeasurement2Active => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.Measurement2Active);

        #endregion InfoController ControllerStatus

        #region InfoWec WecStatus

        /// <summary>
        /// The WEC properties read the separate InfoWec word, so bits in InfoController never show
        /// up here.
        /// </summary>
        public bool IsWecFarmStop => ControllerFcuE2M.InfoWec.HasFlag(InfoWecFcuE2.WecFarmStop);

        public bool IsWecRapidDownward => ControllerFcuE2M.InfoWec.HasFlag(InfoWecFcuE2.WecRapidDownward);

        public bool IsWecFarmStartBlockActive => ControllerFcuE2M.InfoWec.HasFlag(InfoWecFcuE2.WecFarmStartBlockActive);

        #endregion InfoWec WecStatus

        #region InfoInterface1 HealthInterface

        public bool IsPModeFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.PModeFaulty);

        public bool IsP1Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.P1Faulty);

        public bool IsP2Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.P2Faulty);

        public bool IsP3Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.P3Faulty);

        public bool IsP4Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.P4Faulty);

        public bool IsP_F_Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.P_F_Faulty);

        public bool IsQModeFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.QModeFaulty);

        /// <summary>
        /// This property tests the QDynamicFaulty member of InfoInterface1, and no other flag is
        /// read for it, so keep that pairing when renaming either side.
        /// </summary>
        public bool IsCosPhiFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.QDynamicFaulty);

        public bool IsQFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.QFaulty);

        public bool IsUFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.UFaulty);

        #endregion InfoInterface1 HealthInterface

        #region InfoInterface2 HealthInterfaceEnabled

        /// <summary>
        /// InfoInterface2 is tested member by member, so several interfaces can report as selected
        /// at once if several bits are set; nothing here enforces a single selection.
        /// </summary>
        public bool IsHWInterfaceSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.HWInterfaceSelected);

        public bool IsModbusTcpSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.ModbusTcpSelected);

        public bool IsModbusRtuSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.ModbusRtuSelected);

        public bool IsIEC_60870_5_101Selected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.IEC_60870_5_101Selected);

        public bool IsIEC_60870_5_104Selected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.IEC_60870_5_104Selected);

        public bool IsDNP3SerialSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.DNP3SerialSelected);

        public bool IsOpcUaSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.OpcUaSelected);

        /// <summary>
        /// The OPC XML property reads the member OpcXmlSelected; keep this pairing if either name
        /// changes.
        /// </summary>
        public bool IsOpcXmlSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.OpcXmlSelected);

        #endregion InfoInterface2 HealthInterfaceEnabled

        #region InfoInterface3 HealthInterfaceFaulty

        /// <summary>
        /// Fault flags come from InfoInterface3, separate from the selection word, so an interface
        /// can read as faulty while not selected; the two are not combined here.
        /// </summary>
        public bool IsHWInterfaceFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.HWInterfaceFaulty);

        public bool IsModbusTcpFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.ModbusTcpFaulty);

        public bool IsModbusRtuFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.ModbusRtuFaulty);

        public bool IsIEC_60870_5_101Faulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.IEC_60870_5_101Faulty);

        public bool IsIEC_60870_5_104Faulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.IEC_60870_5_104Faulty);

        public bool IsDNP3SerialFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.DNP3SerialFaulty);

        public bool IsOpcUaFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.OpcUaFaulty);

        /// <summary>
        /// The OPC XML fault property reads the member OpcXmlFaulty, as the enable flag above
        /// does.
        /// </summary>
        public bool IsOpcXmlFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.OpcXmlFaulty);

        #endregion InfoInterface3 HealthInterfaceFaulty

        #region PFControl

        /// <summary>
        /// The DTO value goes to EnumProvider as a nullable enum without a null check, so what
        /// shows when no mode was sent depends on GetTxtEnum; each property pairs its own TextEnum
        /// table with the matching DTO field.
        /// </summary>
        public string ModusP => EnumProvider.GetTxtEnum<ModusP?>(TextEnum.TxtsFcuE2ModusP, ControllerFcuE2M.ModusP);

        public string StatusP => EnumProvider.GetTxtEnum<StatusP?>(TextEnum.TxtsFcuE2StatusP, ControllerFcuE2M.StatusP);

        public string LimitCauseP => EnumProvider.GetTxtEnum<LimitCauseP?>(TextEnum.TxtsFcuE2LimitCauseP, ControllerFcuE2M.LimitCauseP);

        public string StatusP_F => EnumProvider.GetTxtEnum<StatusP_F?>(TextEnum.TxtsFcuE2StatusP_F, ControllerFcuE2M.StatusP_F);

        public string ModusQ => EnumProvider.GetTxtEnum<ModusQ?>(TextEnum.TxtsFcuE2ModusQ, ControllerFcuE2M.ModusQ);

        public string StatusQ => EnumProvider.GetTxtEnum<StatusQ?>(TextEnum.TxtsFcuE2StatusQ, ControllerFcuE2M.StatusQ);

        public string LimitCauseQ => EnumProvider.GetTxtEnum<LimitCauseQ?>(TextEnum.TxtsFcuE2LimitCauseQ, ControllerFcuE2M.LimitCauseQ);

        #endregion PFControl PFControl
    }
}
