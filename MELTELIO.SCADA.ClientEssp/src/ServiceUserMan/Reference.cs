namespace MELTELIO.SCADA.ClientEssp.ServiceUserMan {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CryptoboxCredentials", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class CryptoboxCredentials {
        
        private byte[] AesKeyDownloadField;
        
        private byte[] AesKeyFileField;
        
        private byte[] AesKeyHandshakeField;
        
        private byte[] CyptoboxPasswordField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] AesKeyDownload {
            get {
                return this.AesKeyDownloadField;
            }
            set {
                this.AesKeyDownloadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] AesKeyFile {
            get {
                return this.AesKeyFileField;
            }
            set {
                this.AesKeyFileField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] AesKeyHandshake {
            get {
                return this.AesKeyHandshakeField;
            }
            set {
                this.AesKeyHandshakeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] CyptoboxPassword {
            get {
                return this.CyptoboxPasswordField;
            }
            set {
                this.CyptoboxPasswordField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class ServiceFaultException {
        
        private string ReasonField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                this.ReasonField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HardLock", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class HardLock {
        
        private string AdminField;
        
        private string CostCentreField;
        
        private System.DateTime CreateTimestampField;
        
        private string FirmwareField;
        
        private bool IsDisabledField;
        
        private uint ScadaUserIdField;
        
        private ScadaUserLevel ScadaUserLevelField;
        
        private uint SerialNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Admin {
            get {
                return this.AdminField;
            }
            set {
                this.AdminField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CostCentre {
            get {
                return this.CostCentreField;
            }
            set {
                this.CostCentreField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTimestamp {
            get {
                return this.CreateTimestampField;
            }
            set {
                this.CreateTimestampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Firmware {
            get {
                return this.FirmwareField;
            }
            set {
                this.FirmwareField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDisabled {
            get {
                return this.IsDisabledField;
            }
            set {
                this.IsDisabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaUserId {
            get {
                return this.ScadaUserIdField;
            }
            set {
                this.ScadaUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScadaUserLevel ScadaUserLevel {
            get {
                return this.ScadaUserLevelField;
            }
            set {
                this.ScadaUserLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RelUserServiceAreaGroup", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class RelUserServiceAreaGroup {
        
        private bool IsControllableField;
        
        private uint RelUserServiceAreaGroupIdField;
        
        private uint ScadaUserIdField;
        
        private uint ServiceAreaGroupIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsControllable {
            get {
                return this.IsControllableField;
            }
            set {
                this.IsControllableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint RelUserServiceAreaGroupId {
            get {
                return this.RelUserServiceAreaGroupIdField;
            }
            set {
                this.RelUserServiceAreaGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaUserId {
            get {
                return this.ScadaUserIdField;
            }
            set {
                this.ScadaUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ServiceAreaGroupId {
            get {
                return this.ServiceAreaGroupIdField;
            }
            set {
                this.ServiceAreaGroupIdField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceAreaGroup", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class ServiceAreaGroup {
        
        private string GroupNameField;
        
        private uint ServiceAreaGroupIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ServiceAreaGroupId {
            get {
                return this.ServiceAreaGroupIdField;
            }
            set {
                this.ServiceAreaGroupIdField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RelCustomerLocation", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RelCustomerLocationView))]
    public class RelCustomerLocation {
        
        private bool CanIceResetField;
        
        private bool CanPlantHighRiskField;
        
        private bool CanPlantLowRiskField;
        
        private bool CanPlantMediumRiskField;
        
        private bool CanPowerConsumptionControlField;
        
        private bool CanResetField;
        
        private bool CanScadaControlsField;
        
        private bool CanSetParameterField;
        
        private bool CanStartStopField;
        
        private uint ErrorCodeField;
        
        private uint LocationNumberField;
        
        private byte OpcControlField;
        
        private uint RelCustomerLocationIdField;
        
        private uint ScadaAdminUserIdField;
        
        private uint ScadaUserIdField;
        
        private UserSyncStatus UserSyncStatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanIceReset {
            get {
                return this.CanIceResetField;
            }
            set {
                this.CanIceResetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanPlantHighRisk {
            get {
                return this.CanPlantHighRiskField;
            }
            set {
                this.CanPlantHighRiskField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanPlantLowRisk {
            get {
                return this.CanPlantLowRiskField;
            }
            set {
                this.CanPlantLowRiskField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanPlantMediumRisk {
            get {
                return this.CanPlantMediumRiskField;
            }
            set {
                this.CanPlantMediumRiskField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanPowerConsumptionControl {
            get {
                return this.CanPowerConsumptionControlField;
            }
            set {
                this.CanPowerConsumptionControlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanReset {
            get {
                return this.CanResetField;
            }
            set {
                this.CanResetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanScadaControls {
            get {
                return this.CanScadaControlsField;
            }
            set {
                this.CanScadaControlsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanSetParameter {
            get {
                return this.CanSetParameterField;
            }
            set {
                this.CanSetParameterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanStartStop {
            get {
                return this.CanStartStopField;
            }
            set {
                this.CanStartStopField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LocationNumber {
            get {
                return this.LocationNumberField;
            }
            set {
                this.LocationNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte OpcControl {
            get {
                return this.OpcControlField;
            }
            set {
                this.OpcControlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint RelCustomerLocationId {
            get {
                return this.RelCustomerLocationIdField;
            }
            set {
                this.RelCustomerLocationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaAdminUserId {
            get {
                return this.ScadaAdminUserIdField;
            }
            set {
                this.ScadaAdminUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaUserId {
            get {
                return this.ScadaUserIdField;
            }
            set {
                this.ScadaUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserSyncStatus UserSyncStatus {
            get {
                return this.UserSyncStatusField;
            }
            set {
                this.UserSyncStatusField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RelCustomerLocationView", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class RelCustomerLocationView : RelCustomerLocation {
        private string UsernameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username {
            get {
                return this.UsernameField;
            }
            set {
                this.UsernameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PagedRead", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChangedPagedRead))]
    public class PagedRead {
        
        private uint LimitMaxField;
        
        private uint LimitPosField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LimitMax {
            get {
                return this.LimitMaxField;
            }
            set {
                this.LimitMaxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LimitPos {
            get {
                return this.LimitPosField;
            }
            set {
                this.LimitPosField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangedPagedRead", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class ChangedPagedRead : PagedRead {
        
        private System.Nullable<System.DateTime> LastChangeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastChange {
            get {
                return this.LastChangeField;
            }
            set {
                this.LastChangeField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Location", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class Location : LocationBase {
        private AdrLocationConfiguration AdrConfigurationField;
        
        private bool IsEnabledField;
        
        private byte NumberOfPlantsField;
        
        private string PostCodeField;
        
        private ScadaAdminLocationConfiguration ScadaAdminConfigurationField;
        
        private uint ServiceStationIdField;
        
        private bool SiamEnabledField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdrLocationConfiguration AdrConfiguration {
            get {
                return this.AdrConfigurationField;
            }
            set {
                this.AdrConfigurationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte NumberOfPlants {
            get {
                return this.NumberOfPlantsField;
            }
            set {
                this.NumberOfPlantsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostCode {
            get {
                return this.PostCodeField;
            }
            set {
                this.PostCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScadaAdminLocationConfiguration ScadaAdminConfiguration {
            get {
                return this.ScadaAdminConfigurationField;
            }
            set {
                this.ScadaAdminConfigurationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ServiceStationId {
            get {
                return this.ServiceStationIdField;
            }
            set {
                this.ServiceStationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SiamEnabled {
            get {
                return this.SiamEnabledField;
            }
            set {
                this.SiamEnabledField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LocationBase", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Location))]
    public class LocationBase {
        private string CountryField;
        
        private string CountryIsoCodeField;
        
        private LocationConnectionData LocationConnectionDataField;
        
        private uint LocationNumberField;
        
        private string NameField;
        
        private string ScadaHostKeyField;
        
        private ScadaServerType ScadaServerTypeField;
        
        private string SiteField;
        
        private System.Nullable<System.DateTime> TurnOffDateField;
        
        private System.Nullable<short> UtcOffsetActualField;
        
        private short UtcOffsetDesiredField;
        
        private bool VerifyScadaHostKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CountryIsoCode {
            get {
                return this.CountryIsoCodeField;
            }
            set {
                this.CountryIsoCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LocationConnectionData LocationConnectionData {
            get {
                return this.LocationConnectionDataField;
            }
            set {
                this.LocationConnectionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LocationNumber {
            get {
                return this.LocationNumberField;
            }
            set {
                this.LocationNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScadaHostKey {
            get {
                return this.ScadaHostKeyField;
            }
            set {
                this.ScadaHostKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScadaServerType ScadaServerType {
            get {
                return this.ScadaServerTypeField;
            }
            set {
                this.ScadaServerTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Site {
            get {
                return this.SiteField;
            }
            set {
                this.SiteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> TurnOffDate {
            get {
                return this.TurnOffDateField;
            }
            set {
                this.TurnOffDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> UtcOffsetActual {
            get {
                return this.UtcOffsetActualField;
            }
            set {
                this.UtcOffsetActualField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short UtcOffsetDesired {
            get {
                return this.UtcOffsetDesiredField;
            }
            set {
                this.UtcOffsetDesiredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VerifyScadaHostKey {
            get {
                return this.VerifyScadaHostKeyField;
            }
            set {
                this.VerifyScadaHostKeyField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LocationConnectionData", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class LocationConnectionData {
        private string Ip1Field;
        
        private System.Nullable<ushort> Ip1ScadaPortField;
        private System.Nullable<ushort> Ip1ScadaShPortField;
        private string Ip2Field;
        
        private System.Nullable<ushort> Ip2ScadaPortField;
        
        private System.Nullable<ushort> Ip2ScadaShPortField;

        private uint LocationNumberField;
        
        private string TelephoneNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ip1 {
            get {
                return this.Ip1Field;
            }
            set {
                this.Ip1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> Ip1ScadaPort {
            get {
                return this.Ip1ScadaPortField;
            }
            set {
                this.Ip1ScadaPortField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> Ip1ScadaShPort {
            get {
                return this.Ip1ScadaShPortField;
            }
            set {
                this.Ip1ScadaShPortField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ip2 {
            get {
                return this.Ip2Field;
            }
            set {
                this.Ip2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> Ip2ScadaPort {
            get {
                return this.Ip2ScadaPortField;
            }
            set {
                this.Ip2ScadaPortField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> Ip2ScadaShPort {
            get {
                return this.Ip2ScadaShPortField;
            }
            set {
                this.Ip2ScadaShPortField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LocationNumber {
            get {
                return this.LocationNumberField;
            }
            set {
                this.LocationNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TelephoneNumber {
            get {
                return this.TelephoneNumberField;
            }
            set {
                this.TelephoneNumberField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdrLocationConfiguration", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class AdrLocationConfiguration {
        private ushort AdrSystemIdField;
        
        private System.Nullable<byte> AvailReqField;
        
        private System.Nullable<uint> BaudRateField;
        
        private System.Nullable<bool> CanSetTimeField;
        
        private System.Nullable<bool> CanShortDialField;
        
        private System.Nullable<byte> DailyReqField;
        
        private System.Nullable<ushort> DataBlockSizeField;
        private System.Nullable<bool> IsDataRequestActiveField;

        private uint LocationNumberField;
        
        private System.Nullable<byte> MinReqField;
        
        private System.Nullable<byte> MonthlyReqField;
        
        private System.Nullable<byte> StateReqField;
        
        private System.Nullable<byte> WeekReqField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort AdrSystemId {
            get {
                return this.AdrSystemIdField;
            }
            set {
                this.AdrSystemIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> AvailReq {
            get {
                return this.AvailReqField;
            }
            set {
                this.AvailReqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<uint> BaudRate {
            get {
                return this.BaudRateField;
            }
            set {
                this.BaudRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> CanSetTime {
            get {
                return this.CanSetTimeField;
            }
            set {
                this.CanSetTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> CanShortDial {
            get {
                return this.CanShortDialField;
            }
            set {
                this.CanShortDialField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> DailyReq {
            get {
                return this.DailyReqField;
            }
            set {
                this.DailyReqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> DataBlockSize {
            get {
                return this.DataBlockSizeField;
            }
            set {
                this.DataBlockSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsDataRequestActive {
            get {
                return this.IsDataRequestActiveField;
            }
            set {
                this.IsDataRequestActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LocationNumber {
            get {
                return this.LocationNumberField;
            }
            set {
                this.LocationNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> MinReq {
            get {
                return this.MinReqField;
            }
            set {
                this.MinReqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> MonthlyReq {
            get {
                return this.MonthlyReqField;
            }
            set {
                this.MonthlyReqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> StateReq {
            get {
                return this.StateReqField;
            }
            set {
                this.StateReqField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> WeekReq {
            get {
                return this.WeekReqField;
            }
            set {
                this.WeekReqField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaAdminLocationConfiguration", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class ScadaAdminLocationConfiguration {
        private bool CanAvaUploadField;
        private bool CanParUploadField;

        private bool CanScadaUpdateUploadField;

        private bool CanSetSiamField;

        private bool CanSetTimeField;
        
        private bool CanSyncUserField;
        
        private bool CanUpdateScadaTlsCertField;
        
        private bool CanUploadStateTextFileField;
        
        private uint LocationNumberField;
        
        private uint ScadaAdminIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanAvaUpload {
            get {
                return this.CanAvaUploadField;
            }
            set {
                this.CanAvaUploadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanParUpload {
            get {
                return this.CanParUploadField;
            }
            set {
                this.CanParUploadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanScadaUpdateUpload {
            get {
                return this.CanScadaUpdateUploadField;
            }
            set {
                this.CanScadaUpdateUploadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanSetSiam {
            get {
                return this.CanSetSiamField;
            }
            set {
                this.CanSetSiamField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanSetTime {
            get {
                return this.CanSetTimeField;
            }
            set {
                this.CanSetTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanSyncUser {
            get {
                return this.CanSyncUserField;
            }
            set {
                this.CanSyncUserField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanUpdateScadaTlsCert {
            get {
                return this.CanUpdateScadaTlsCertField;
            }
            set {
                this.CanUpdateScadaTlsCertField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanUploadStateTextFile {
            get {
                return this.CanUploadStateTextFileField;
            }
            set {
                this.CanUploadStateTextFileField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LocationNumber {
            get {
                return this.LocationNumberField;
            }
            set {
                this.LocationNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaAdminId {
            get {
                return this.ScadaAdminIdField;
            }
            set {
                this.ScadaAdminIdField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaRemotePlant", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public class ScadaRemotePlant : Plant {
        private bool IsInCurrentListField;
        
        private System.DateTime LastChangeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsInCurrentList {
            get {
                return this.IsInCurrentListField;
            }
            set {
                this.IsInCurrentListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastChange {
            get {
                return this.LastChangeField;
            }
            set {
                this.LastChangeField = value;
            }
        }
    }
}
