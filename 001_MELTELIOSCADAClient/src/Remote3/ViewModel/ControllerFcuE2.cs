using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Read-only view over one controller DTO; every property is computed on each get, so nothing
    /// here caches or raises change notifications.
    /// </summary>
    public class ControllerFcuE2
    {
        /// <summary>
        /// The DTO is stored as given; a null argument only fails later, when a property is first
        /// read.
        /// </summary>
        public ControllerFcuE2(MELTELIO.SCADA.RemoteCom.Dto.ControllerFcuE2 controllerFcuE2)
        {
            ControllerFcuE2M = controllerFcuE2;
        }

        public MELTELIO.SCADA.RemoteCom.Dto.ControllerFcuE2 ControllerFcuE2M { get; }

        #region InfoController ControllerStatus

        /// <summary>
        /// Each flag property tests one bit of the InfoController word; HasFlag is true only when
        /// every bit of the named member is set.
        /// </summary>
        public bool IsControllerActive => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.EsmlCf14IsActive);

        public bool IsControllerAutostartActive => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.EsmlCf14IsAutostartActive);

        public bool IsControllerFaulty => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.EsmlCf14IsFaulty);

        public bool IsMeasurement1Avail => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.EsmlCf14IsM1Available);

        public bool IsMeasurement2Avail => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.EsmlCf14IsM2Available);

        public bool IsMeasurement1Active => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.EsmlCf14IsM1Active);

        public bool IsMeasurement2Active => ControllerFcuE2M.InfoController.HasFlag(InfoControllerFcuE2.EsmlCf14IsM2Active);

        #endregion InfoController ControllerStatus

        #region InfoWec WecStatus

        /// <summary>
        /// These flags read the InfoWec word, a separate status word from InfoController.
        /// </summary>
        public bool IsWecFarmStop => ControllerFcuE2M.InfoWec.HasFlag(InfoWecFcuE2.EsmlWecIsFarmStop);

        public bool IsWecRapidDownward => ControllerFcuE2M.InfoWec.HasFlag(InfoWecFcuE2.EsmlWecIsRapidDownWard);

        public bool IsWecFarmStartBlockActive => ControllerFcuE2M.InfoWec.HasFlag(InfoWecFcuE2.EsmlWecIsFarmStartBlockActive);

        #endregion InfoWec WecStatus

        #region InfoInterface1 HealthInterface

        /// <summary>
        /// Each property reports whether one interface in the InfoInterface1 word is marked faulty.
        /// </summary>
        public bool IsPModeFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfacePModeIsFaulty);

        public bool IsP1Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfaceP1IsFaulty);

        public bool IsP2Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfaceP2IsFaulty);

        public bool IsP3Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfaceP3IsFaulty);

        public bool IsP4Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfaceP4IsFaulty);

        public bool IsP_F_Faulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfaceP_F_IsFaulty);

        public bool IsQModeFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfaceQModeIsFaulty);

        public bool IsCosPhiFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfaceCosPhiIsFaulty);

        public bool IsQFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfaceQIsFaulty);

        public bool IsUFaulty => ControllerFcuE2M.InfoInterface1.HasFlag(InfoInterface1FcuE2.EsmlInf1InterfaceUIsFaulty);

        #endregion InfoInterface1 HealthInterface

        #region InfoInterface2 HealthInterfaceEnabled

        /// <summary>
        /// InfoInterface2 records which protocol interfaces are enabled; it does not show whether
        /// they work.
        /// </summary>
        public bool IsHWInterfaceSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.EsmlInf2IsHwInterfaceEnabled);

        public bool IsModbusTcpSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.EsmlInf2IsModbusTcpEnabled);

        public bool IsModbusRtuSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.EsmlInf2IsModbusRtuEnabled);

        public bool IsIEC_60870_5_101Selected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.EsmlInf2IsIec101Enabled);

        public bool IsIEC_60870_5_104Selected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.EsmlInf2IsIec104Enabled);

        public bool IsDNP3SerialSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.EsmlInf2IsDnp3SerialEnabled);

        public bool IsOpcUaSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.EsmlInf2IsOpcuaEnabled);

        /// <summary>
        /// The OPC XML property reads the member named for OPC DA; keep this pairing if either name
        /// changes.
        /// </summary>
        public bool IsOpcXmlSelected => ControllerFcuE2M.InfoInterface2.HasFlag(InfoInterface2FcuE2.EsmlInf2IsOpcdaEnabled);

        #endregion InfoInterface2 HealthInterfaceEnabled

        #region InfoInterface3 HealthInterfaceFaulty

        /// <summary>
        /// InfoInterface3 holds the fault bits for the same interfaces whose enable bits are in
        /// InfoInterface2; read a fault together with its enable flag.
        /// </summary>
        public bool IsHWInterfaceFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.EsmlInf3IsHwInterfaceFaulty);

        public bool IsModbusTcpFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.EsmlInf3IsModbusTcpFaulty);

        public bool IsModbusRtuFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.EsmlInf3IsModbusRtuFaulty);

        public bool IsIEC_60870_5_101Faulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.EsmlInf3IsIec101Faulty);

        public bool IsIEC_60870_5_104Faulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.EsmlInf3IsIec104Faulty);

        public bool IsDNP3SerialFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.EsmlInf3IsDnp3SerialFaulty);

        public bool IsOpcUaFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.EsmlInf3IsOpcuaFaulty);

        /// <summary>
        /// The OPC XML fault property reads the member named for OPC DA, as the enable flag above
        /// does.
        /// </summary>
        public bool IsOpcXmlFaulty => ControllerFcuE2M.InfoInterface3.HasFlag(InfoInterface3FcuE2.EsmlInf3IsOpcdaFaulty);

        #endregion InfoInterface3 HealthInterfaceFaulty

        #region PFControl

        /// <summary>
        /// The enum values are nullable; EnumProvider turns each into a display text through its
        /// text table, so an absent value still goes through that lookup.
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
