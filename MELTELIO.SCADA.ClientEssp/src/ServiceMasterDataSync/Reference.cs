namespace MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantParameterMainGroup", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class PlantParameterMainGroup {
        
        private string NameDeField;
        
        private string NameEnField;
        
        private byte PlantCodeField;
        
        private uint PlantParameterMainGroupIdField;
        
        private System.Collections.Generic.Dictionary<byte, PlantParameterSubGroup> PlantParameterSubGroupsField;
        
        private string SapAreaIdField;
        
        private System.Nullable<byte> ScadaMainGroupIdField;
        
        private uint SequenceOrderField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameDe {
            get {
                return this.NameDeField;
            }
            set {
                this.NameDeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameEn {
            get {
                return this.NameEnField;
            }
            set {
                this.NameEnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte PlantCode {
            get {
                return this.PlantCodeField;
            }
            set {
                this.PlantCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterMainGroupId {
            get {
                return this.PlantParameterMainGroupIdField;
            }
            set {
                this.PlantParameterMainGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<byte, PlantParameterSubGroup> PlantParameterSubGroups {
            get {
                return this.PlantParameterSubGroupsField;
            }
            set {
                this.PlantParameterSubGroupsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SapAreaId {
            get {
                return this.SapAreaIdField;
            }
            set {
                this.SapAreaIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> ScadaMainGroupId {
            get {
                return this.ScadaMainGroupIdField;
            }
            set {
                this.ScadaMainGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SequenceOrder {
            get {
                return this.SequenceOrderField;
            }
            set {
                this.SequenceOrderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaRemoteLocation", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class ScadaRemoteLocation : LocationBase {
        
        private bool IsInCurrentListField;
        
        private System.DateTime LastChangeField;
        
        private string ServiceAreaField;
        
        private string ServiceStationField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceArea {
            get {
                return this.ServiceAreaField;
            }
            set {
                this.ServiceAreaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceStation {
            get {
                return this.ServiceStationField;
            }
            set {
                this.ServiceStationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LocationBase", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ScadaRemoteLocation))]
    public partial class LocationBase {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LocationConnectionData", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class LocationConnectionData {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantParameterSubGroup", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class PlantParameterSubGroup {
        
        private string NameDeField;
        
        private string NameEnField;
        
        private uint PlantParameterMainGroupIdField;
        
        private uint PlantParameterSubGroupIdField;
        
        private int SapFieldGroupIdField;
        
        private System.Nullable<byte> ScadaSubGroupIdField;
        
        private uint SequenceOrderField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameDe {
            get {
                return this.NameDeField;
            }
            set {
                this.NameDeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameEn {
            get {
                return this.NameEnField;
            }
            set {
                this.NameEnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterMainGroupId {
            get {
                return this.PlantParameterMainGroupIdField;
            }
            set {
                this.PlantParameterMainGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantParameterSubGroupId {
            get {
                return this.PlantParameterSubGroupIdField;
            }
            set {
                this.PlantParameterSubGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SapFieldGroupId {
            get {
                return this.SapFieldGroupIdField;
            }
            set {
                this.SapFieldGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> ScadaSubGroupId {
            get {
                return this.ScadaSubGroupIdField;
            }
            set {
                this.ScadaSubGroupIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SequenceOrder {
            get {
                return this.SequenceOrderField;
            }
            set {
                this.SequenceOrderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaRemotePlant", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class ScadaRemotePlant : Plant {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Plant", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ScadaRemotePlant))]
    public partial class Plant {
        
        private string AliasField;
        
        private System.Nullable<System.DateTime> ComDateField;
        
        private string DeviceIpField;
        
        private System.Nullable<ushort> HubHeightField;
        
        private bool IsEpkContractAvailableField;
        
        private bool IsMaintenanceContractAvailableField;
        
        private bool IsSupportContractAvailableField;
        
        private System.Nullable<decimal> LatitudeField;
        
        private uint LocationNumberField;
        
        private System.Nullable<decimal> LongitudeField;
        
        private uint NominalPowerField;
        
        private string PlantHwTypeField;
        
        private uint PlantIdField;
        
        private byte PlantNumberField;
        
        private PlantSwType PlantSwTypeField;
        
        private uint SerialNumberField;
        
        private byte SpecialIdField;
        
        private System.Nullable<System.DateTime> TurnOffDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Alias {
            get {
                return this.AliasField;
            }
            set {
                this.AliasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ComDate {
            get {
                return this.ComDateField;
            }
            set {
                this.ComDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceIp {
            get {
                return this.DeviceIpField;
            }
            set {
                this.DeviceIpField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> HubHeight {
            get {
                return this.HubHeightField;
            }
            set {
                this.HubHeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEpkContractAvailable {
            get {
                return this.IsEpkContractAvailableField;
            }
            set {
                this.IsEpkContractAvailableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMaintenanceContractAvailable {
            get {
                return this.IsMaintenanceContractAvailableField;
            }
            set {
                this.IsMaintenanceContractAvailableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSupportContractAvailable {
            get {
                return this.IsSupportContractAvailableField;
            }
            set {
                this.IsSupportContractAvailableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                this.LatitudeField = value;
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
        public System.Nullable<decimal> Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                this.LongitudeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint NominalPower {
            get {
                return this.NominalPowerField;
            }
            set {
                this.NominalPowerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlantHwType {
            get {
                return this.PlantHwTypeField;
            }
            set {
                this.PlantHwTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantId {
            get {
                return this.PlantIdField;
            }
            set {
                this.PlantIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte PlantNumber {
            get {
                return this.PlantNumberField;
            }
            set {
                this.PlantNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PlantSwType PlantSwType {
            get {
                return this.PlantSwTypeField;
            }
            set {
                this.PlantSwTypeField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte SpecialId {
            get {
                return this.SpecialIdField;
            }
            set {
                this.SpecialIdField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantSwType", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class PlantSwType {
        
        private byte PlantCodeField;
        
        private string SwTypeNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte PlantCode {
            get {
                return this.PlantCodeField;
            }
            set {
                this.PlantCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SwTypeName {
            get {
                return this.SwTypeNameField;
            }
            set {
                this.SwTypeNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaRemoteSubDevice", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class ScadaRemoteSubDevice {
        
        private System.DateTime LastChangeField;
        
        private uint LocationNumberField;
        
        private byte PlantNumberField;
        
        private string SubDeviceIpField;
        
        private uint SubDeviceTypeIdentifierField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastChange {
            get {
                return this.LastChangeField;
            }
            set {
                this.LastChangeField = value;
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
        public byte PlantNumber {
            get {
                return this.PlantNumberField;
            }
            set {
                this.PlantNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubDeviceIp {
            get {
                return this.SubDeviceIpField;
            }
            set {
                this.SubDeviceIpField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SubDeviceTypeIdentifier {
            get {
                return this.SubDeviceTypeIdentifierField;
            }
            set {
                this.SubDeviceTypeIdentifierField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangedStatusText", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class ChangedStatusText : StatusText {
        
        private System.DateTime LastChangeField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TextBase", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.InfoText))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ChangedInfoText))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.StatusText))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ChangedStatusText))]
    public partial class TextBase {
        
        private ushort AddField;
        
        private string AddTextDeField;
        
        private string AddTextGbField;
        
        private ushort MainField;
        
        private string MainTextDeField;
        
        private string MainTextGbField;
        
        private uint PlantCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort Add {
            get {
                return this.AddField;
            }
            set {
                this.AddField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddTextDe {
            get {
                return this.AddTextDeField;
            }
            set {
                this.AddTextDeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddTextGb {
            get {
                return this.AddTextGbField;
            }
            set {
                this.AddTextGbField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort Main {
            get {
                return this.MainField;
            }
            set {
                this.MainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MainTextDe {
            get {
                return this.MainTextDeField;
            }
            set {
                this.MainTextDeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MainTextGb {
            get {
                return this.MainTextGbField;
            }
            set {
                this.MainTextGbField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantCode {
            get {
                return this.PlantCodeField;
            }
            set {
                this.PlantCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfoText", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ChangedInfoText))]
    public partial class InfoText : TextBase {
        
        private bool ActionPlanningField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ActionPlanning {
            get {
                return this.ActionPlanningField;
            }
            set {
                this.ActionPlanningField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangedInfoText", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class ChangedInfoText : InfoText {
        
        private System.DateTime LastChangeField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusText", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ChangedStatusText))]
    public partial class StatusText : TextBase {
        
        private StatusResetLockLevel ResetLockLevelField;
        
        private byte TimeKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StatusResetLockLevel ResetLockLevel {
            get {
                return this.ResetLockLevelField;
            }
            set {
                this.ResetLockLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte TimeKey {
            get {
                return this.TimeKeyField;
            }
            set {
                this.TimeKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAuthenticationParameterResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class GetAuthenticationParameterResult {
        
        private AuthProperties AuthPropertiesField;
        
        private string AuthenticatorNameField;
        
        private byte[] NonceField;
        
        private byte[] SaltField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthProperties AuthProperties {
            get {
                return this.AuthPropertiesField;
            }
            set {
                this.AuthPropertiesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthenticatorName {
            get {
                return this.AuthenticatorNameField;
            }
            set {
                this.AuthenticatorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Nonce {
            get {
                return this.NonceField;
            }
            set {
                this.NonceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Salt {
            get {
                return this.SaltField;
            }
            set {
                this.SaltField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthProperties", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Aut" +
        "hentication")]
    public partial class AuthProperties {
        
        private int HmacSha1SizeField;
        
        private int NonceSizeField;
        
        private int PasswdHashSizeField;
        
        private int Pbkdf2IterationCountField;
        
        private int SaltSizeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HmacSha1Size {
            get {
                return this.HmacSha1SizeField;
            }
            set {
                this.HmacSha1SizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NonceSize {
            get {
                return this.NonceSizeField;
            }
            set {
                this.NonceSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PasswdHashSize {
            get {
                return this.PasswdHashSizeField;
            }
            set {
                this.PasswdHashSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Pbkdf2IterationCount {
            get {
                return this.Pbkdf2IterationCountField;
            }
            set {
                this.Pbkdf2IterationCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SaltSize {
            get {
                return this.SaltSizeField;
            }
            set {
                this.SaltSizeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetApplicationPermissionParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Aut" +
        "hentication")]
    public partial class GetApplicationPermissionParameter {
        
        private UserPermissionCredentials AuthenticationCredentialsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserPermissionCredentials AuthenticationCredentials {
            get {
                return this.AuthenticationCredentialsField;
            }
            set {
                this.AuthenticationCredentialsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPermissionCredentials", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Aut" +
        "hentication")]
    public partial class UserPermissionCredentials {
        
        private AppSystem ApplicationTypeField;
        
        private byte[] MessageAuthenticationCodeField;
        
        private ImpersonationUserCredentials UserCredentialsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AppSystem ApplicationType {
            get {
                return this.ApplicationTypeField;
            }
            set {
                this.ApplicationTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] MessageAuthenticationCode {
            get {
                return this.MessageAuthenticationCodeField;
            }
            set {
                this.MessageAuthenticationCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ImpersonationUserCredentials UserCredentials {
            get {
                return this.UserCredentialsField;
            }
            set {
                this.UserCredentialsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImpersonationUserCredentials", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Aut" +
        "hentication")]
    public partial class ImpersonationUserCredentials {
        
        private byte[] HashedPasswdField;
        
        private string UserNameField;
        
        private byte[] UserSaltField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] HashedPasswd {
            get {
                return this.HashedPasswdField;
            }
            set {
                this.HashedPasswdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] UserSalt {
            get {
                return this.UserSaltField;
            }
            set {
                this.UserSaltField = value;
            }
        }
    }
}
