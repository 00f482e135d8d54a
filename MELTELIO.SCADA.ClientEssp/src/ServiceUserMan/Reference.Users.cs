namespace MELTELIO.SCADA.ClientEssp.ServiceUserMan {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Plant", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaRemotePlant))]
    public partial class Plant : object {
        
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
        
        private MELTELIO.SCADA.ClientEssp.ServiceUserMan.PlantSwType PlantSwTypeField;
        
        private uint SerialNumberField;
        
        private byte SpecialIdField;
        
        private System.Nullable<System.DateTime> TurnOffDateField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Alias {
            get {
                return this.AliasField;
            }
            set {
                if ((object.ReferenceEquals(this.AliasField, value) != true)) {
                    this.AliasField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ComDate {
            get {
                return this.ComDateField;
            }
            set {
                if ((this.ComDateField.Equals(value) != true)) {
                    this.ComDateField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceIp {
            get {
                return this.DeviceIpField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceIpField, value) != true)) {
                    this.DeviceIpField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<ushort> HubHeight {
            get {
                return this.HubHeightField;
            }
            set {
                if ((this.HubHeightField.Equals(value) != true)) {
                    this.HubHeightField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEpkContractAvailable {
            get {
                return this.IsEpkContractAvailableField;
            }
            set {
                if ((this.IsEpkContractAvailableField.Equals(value) != true)) {
                    this.IsEpkContractAvailableField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMaintenanceContractAvailable {
            get {
                return this.IsMaintenanceContractAvailableField;
            }
            set {
                if ((this.IsMaintenanceContractAvailableField.Equals(value) != true)) {
                    this.IsMaintenanceContractAvailableField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSupportContractAvailable {
            get {
                return this.IsSupportContractAvailableField;
            }
            set {
                if ((this.IsSupportContractAvailableField.Equals(value) != true)) {
                    this.IsSupportContractAvailableField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                if ((this.LatitudeField.Equals(value) != true)) {
                    this.LatitudeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint LocationNumber {
            get {
                return this.LocationNumberField;
            }
            set {
                if ((this.LocationNumberField.Equals(value) != true)) {
                    this.LocationNumberField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                if ((this.LongitudeField.Equals(value) != true)) {
                    this.LongitudeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint NominalPower {
            get {
                return this.NominalPowerField;
            }
            set {
                if ((this.NominalPowerField.Equals(value) != true)) {
                    this.NominalPowerField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PlantHwType {
            get {
                return this.PlantHwTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.PlantHwTypeField, value) != true)) {
                    this.PlantHwTypeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint PlantId {
            get {
                return this.PlantIdField;
            }
            set {
                if ((this.PlantIdField.Equals(value) != true)) {
                    this.PlantIdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte PlantNumber {
            get {
                return this.PlantNumberField;
            }
            set {
                if ((this.PlantNumberField.Equals(value) != true)) {
                    this.PlantNumberField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceUserMan.PlantSwType PlantSwType {
            get {
                return this.PlantSwTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.PlantSwTypeField, value) != true)) {
                    this.PlantSwTypeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                if ((this.SerialNumberField.Equals(value) != true)) {
                    this.SerialNumberField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte SpecialId {
            get {
                return this.SpecialIdField;
            }
            set {
                if ((this.SpecialIdField.Equals(value) != true)) {
                    this.SpecialIdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> TurnOffDate {
            get {
                return this.TurnOffDateField;
            }
            set {
                if ((this.TurnOffDateField.Equals(value) != true)) {
                    this.TurnOffDateField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlantSwType", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class PlantSwType : object {
        
        private byte PlantCodeField;
        
        private string SwTypeNameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte PlantCode {
            get {
                return this.PlantCodeField;
            }
            set {
                if ((this.PlantCodeField.Equals(value) != true)) {
                    this.PlantCodeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SwTypeName {
            get {
                return this.SwTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SwTypeNameField, value) != true)) {
                    this.SwTypeNameField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaUser", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class ScadaUser : object {
        
        private string AdminField;
        
        private string CompanyField;
        
        private string ContactPersonField;
        
        private string DepartmentField;
        
        private System.Nullable<uint> EcNoField;
        
        private uint EsdeAuthField;
        
        private uint EsmrAuthField;
        
        private uint ForecastAuthField;
        
        private bool IsDisabledField;
        
        private bool IsDosScadaServerPwdHashSetField;
        
        private bool IsServiceTechnicianField;
        
        private System.Nullable<System.DateTime> LastChangeField;
        
        private System.Nullable<System.DateTime> LastLoginField;
        
        private System.Nullable<System.DateTime> LimitExceptionEndField;
        
        private string LimitExceptionReasonField;
        
        private uint NoLoginField;
        
        private string PasswordField;
        
        private System.Nullable<System.DateTime> PasswordExpiredField;
        
        private uint ScadaUserIdField;
        
        private MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUserLevel ScadaUserLevelField;
        
        private MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUserType ScadaUserTypeField;
        
        private uint SdbmsAuthField;
        
        private uint SmdeAuthField;
        
        private System.Nullable<System.DateTime> UserCreateField;
        
        private uint UserManAuthField;
        
        private string UserNoteField;
        
        private string UsernameField;
        
        private string UsernameHashField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Admin {
            get {
                return this.AdminField;
            }
            set {
                if ((object.ReferenceEquals(this.AdminField, value) != true)) {
                    this.AdminField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactPerson {
            get {
                return this.ContactPersonField;
            }
            set {
                if ((object.ReferenceEquals(this.ContactPersonField, value) != true)) {
                    this.ContactPersonField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Department {
            get {
                return this.DepartmentField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartmentField, value) != true)) {
                    this.DepartmentField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<uint> EcNo {
            get {
                return this.EcNoField;
            }
            set {
                if ((this.EcNoField.Equals(value) != true)) {
                    this.EcNoField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint EsdeAuth {
            get {
                return this.EsdeAuthField;
            }
            set {
                if ((this.EsdeAuthField.Equals(value) != true)) {
                    this.EsdeAuthField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint EsmrAuth {
            get {
                return this.EsmrAuthField;
            }
            set {
                if ((this.EsmrAuthField.Equals(value) != true)) {
                    this.EsmrAuthField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint ForecastAuth {
            get {
                return this.ForecastAuthField;
            }
            set {
                if ((this.ForecastAuthField.Equals(value) != true)) {
                    this.ForecastAuthField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDisabled {
            get {
                return this.IsDisabledField;
            }
            set {
                if ((this.IsDisabledField.Equals(value) != true)) {
                    this.IsDisabledField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDosScadaServerPwdHashSet {
            get {
                return this.IsDosScadaServerPwdHashSetField;
            }
            set {
                if ((this.IsDosScadaServerPwdHashSetField.Equals(value) != true)) {
                    this.IsDosScadaServerPwdHashSetField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsServiceTechnician {
            get {
                return this.IsServiceTechnicianField;
            }
            set {
                if ((this.IsServiceTechnicianField.Equals(value) != true)) {
                    this.IsServiceTechnicianField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastChange {
            get {
                return this.LastChangeField;
            }
            set {
                if ((this.LastChangeField.Equals(value) != true)) {
                    this.LastChangeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastLogin {
            get {
                return this.LastLoginField;
            }
            set {
                if ((this.LastLoginField.Equals(value) != true)) {
                    this.LastLoginField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LimitExceptionEnd {
            get {
                return this.LimitExceptionEndField;
            }
            set {
                if ((this.LimitExceptionEndField.Equals(value) != true)) {
                    this.LimitExceptionEndField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LimitExceptionReason {
            get {
                return this.LimitExceptionReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.LimitExceptionReasonField, value) != true)) {
                    this.LimitExceptionReasonField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint NoLogin {
            get {
                return this.NoLoginField;
            }
            set {
                if ((this.NoLoginField.Equals(value) != true)) {
                    this.NoLoginField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PasswordExpired {
            get {
                return this.PasswordExpiredField;
            }
            set {
                if ((this.PasswordExpiredField.Equals(value) != true)) {
                    this.PasswordExpiredField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaUserId {
            get {
                return this.ScadaUserIdField;
            }
            set {
                if ((this.ScadaUserIdField.Equals(value) != true)) {
                    this.ScadaUserIdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUserLevel ScadaUserLevel {
            get {
                return this.ScadaUserLevelField;
            }
            set {
                if ((this.ScadaUserLevelField.Equals(value) != true)) {
                    this.ScadaUserLevelField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUserType ScadaUserType {
            get {
                return this.ScadaUserTypeField;
            }
            set {
                if ((this.ScadaUserTypeField.Equals(value) != true)) {
                    this.ScadaUserTypeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint SdbmsAuth {
            get {
                return this.SdbmsAuthField;
            }
            set {
                if ((this.SdbmsAuthField.Equals(value) != true)) {
                    this.SdbmsAuthField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint SmdeAuth {
            get {
                return this.SmdeAuthField;
            }
            set {
                if ((this.SmdeAuthField.Equals(value) != true)) {
                    this.SmdeAuthField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> UserCreate {
            get {
                return this.UserCreateField;
            }
            set {
                if ((this.UserCreateField.Equals(value) != true)) {
                    this.UserCreateField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint UserManAuth {
            get {
                return this.UserManAuthField;
            }
            set {
                if ((this.UserManAuthField.Equals(value) != true)) {
                    this.UserManAuthField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserNote {
            get {
                return this.UserNoteField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNoteField, value) != true)) {
                    this.UserNoteField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Username {
            get {
                return this.UsernameField;
            }
            set {
                if ((object.ReferenceEquals(this.UsernameField, value) != true)) {
                    this.UsernameField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UsernameHash {
            get {
                return this.UsernameHashField;
            }
            set {
                if ((object.ReferenceEquals(this.UsernameHashField, value) != true)) {
                    this.UsernameHashField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaServerCaRole", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class ScadaServerCaRole : object {
        
        private string DescriptionField;
        
        private string NameField;
        
        private uint ScadaServerCaRoleIdField;
        
        private System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaCaProfile> ScadaServerProfilesField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaServerCaRoleId {
            get {
                return this.ScadaServerCaRoleIdField;
            }
            set {
                if ((this.ScadaServerCaRoleIdField.Equals(value) != true)) {
                    this.ScadaServerCaRoleIdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaCaProfile> ScadaServerProfiles {
            get {
                return this.ScadaServerProfilesField;
            }
            set {
                if ((object.ReferenceEquals(this.ScadaServerProfilesField, value) != true)) {
                    this.ScadaServerProfilesField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaCaProfile", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class ScadaCaProfile : object {
        
        private System.Collections.Generic.List<string> ControlActionsField;
        
        private string DescriptionField;
        
        private string NameField;
        
        private uint NumberOfActionsPerLocField;
        
        private uint NumberOfActionsPerLocIntervallField;
        
        private System.Nullable<uint> NumberOfActionsPerPlantField;
        
        private System.Nullable<uint> NumberOfActionsPerPlantIntervallField;
        
        private uint ScadaCaProfileIdField;
        
        private string ScadaGroupDescField;
        
        private uint ScadaServerCaGroupIdField;
        
        private uint ScadaServerCaProfileTypeIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> ControlActions {
            get {
                return this.ControlActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ControlActionsField, value) != true)) {
                    this.ControlActionsField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint NumberOfActionsPerLoc {
            get {
                return this.NumberOfActionsPerLocField;
            }
            set {
                if ((this.NumberOfActionsPerLocField.Equals(value) != true)) {
                    this.NumberOfActionsPerLocField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint NumberOfActionsPerLocIntervall {
            get {
                return this.NumberOfActionsPerLocIntervallField;
            }
            set {
                if ((this.NumberOfActionsPerLocIntervallField.Equals(value) != true)) {
                    this.NumberOfActionsPerLocIntervallField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<uint> NumberOfActionsPerPlant {
            get {
                return this.NumberOfActionsPerPlantField;
            }
            set {
                if ((this.NumberOfActionsPerPlantField.Equals(value) != true)) {
                    this.NumberOfActionsPerPlantField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<uint> NumberOfActionsPerPlantIntervall {
            get {
                return this.NumberOfActionsPerPlantIntervallField;
            }
            set {
                if ((this.NumberOfActionsPerPlantIntervallField.Equals(value) != true)) {
                    this.NumberOfActionsPerPlantIntervallField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaCaProfileId {
            get {
                return this.ScadaCaProfileIdField;
            }
            set {
                if ((this.ScadaCaProfileIdField.Equals(value) != true)) {
                    this.ScadaCaProfileIdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ScadaGroupDesc {
            get {
                return this.ScadaGroupDescField;
            }
            set {
                if ((object.ReferenceEquals(this.ScadaGroupDescField, value) != true)) {
                    this.ScadaGroupDescField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaServerCaGroupId {
            get {
                return this.ScadaServerCaGroupIdField;
            }
            set {
                if ((this.ScadaServerCaGroupIdField.Equals(value) != true)) {
                    this.ScadaServerCaGroupIdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaServerCaProfileTypeId {
            get {
                return this.ScadaServerCaProfileTypeIdField;
            }
            set {
                if ((this.ScadaServerCaProfileTypeIdField.Equals(value) != true)) {
                    this.ScadaServerCaProfileTypeIdField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RelScadaServerCaRoleToUser", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class RelScadaServerCaRoleToUser : object {
        
        private uint RelScadaServerCaRoleToUserIdField;
        
        private uint ScadaServerCaRoleIdField;
        
        private uint ScadaUserIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint RelScadaServerCaRoleToUserId {
            get {
                return this.RelScadaServerCaRoleToUserIdField;
            }
            set {
                if ((this.RelScadaServerCaRoleToUserIdField.Equals(value) != true)) {
                    this.RelScadaServerCaRoleToUserIdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaServerCaRoleId {
            get {
                return this.ScadaServerCaRoleIdField;
            }
            set {
                if ((this.ScadaServerCaRoleIdField.Equals(value) != true)) {
                    this.ScadaServerCaRoleIdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaUserId {
            get {
                return this.ScadaUserIdField;
            }
            set {
                if ((this.ScadaUserIdField.Equals(value) != true)) {
                    this.ScadaUserIdField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaUserPasswordHistory", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class ScadaUserPasswordHistory : object {
        
        private System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.HistoricPassword> PasswordHistoryField;
        
        private string ScadaUserNameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.HistoricPassword> PasswordHistory {
            get {
                return this.PasswordHistoryField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordHistoryField, value) != true)) {
                    this.PasswordHistoryField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ScadaUserName {
            get {
                return this.ScadaUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ScadaUserNameField, value) != true)) {
                    this.ScadaUserNameField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoricPassword", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class HistoricPassword : object {
        
        private bool IsDosScadaServerPwdHashSetField;
        
        private string PasswordField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDosScadaServerPwdHashSet {
            get {
                return this.IsDosScadaServerPwdHashSetField;
            }
            set {
                if ((this.IsDosScadaServerPwdHashSetField.Equals(value) != true)) {
                    this.IsDosScadaServerPwdHashSetField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserAuthorityDescription", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class UserAuthorityDescription : object {
        
        private string AuthorityDescriptionField;
        
        private uint BitNumberField;
        
        private uint SystemIdField;
        
        private uint UserAuthorityDescriptionIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthorityDescription {
            get {
                return this.AuthorityDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthorityDescriptionField, value) != true)) {
                    this.AuthorityDescriptionField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint BitNumber {
            get {
                return this.BitNumberField;
            }
            set {
                if ((this.BitNumberField.Equals(value) != true)) {
                    this.BitNumberField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint SystemId {
            get {
                return this.SystemIdField;
            }
            set {
                if ((this.SystemIdField.Equals(value) != true)) {
                    this.SystemIdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint UserAuthorityDescriptionId {
            get {
                return this.UserAuthorityDescriptionIdField;
            }
            set {
                if ((this.UserAuthorityDescriptionIdField.Equals(value) != true)) {
                    this.UserAuthorityDescriptionIdField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAuthenticationParameterResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public partial class GetAuthenticationParameterResult : object {
        
        private MELTELIO.SCADA.ClientEssp.ServiceUserMan.AuthProperties AuthPropertiesField;
        
        private string AuthenticatorNameField;
        
        private byte[] NonceField;
        
        private byte[] SaltField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceUserMan.AuthProperties AuthProperties {
            get {
                return this.AuthPropertiesField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthPropertiesField, value) != true)) {
                    this.AuthPropertiesField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthenticatorName {
            get {
                return this.AuthenticatorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthenticatorNameField, value) != true)) {
                    this.AuthenticatorNameField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Nonce {
            get {
                return this.NonceField;
            }
            set {
                if ((object.ReferenceEquals(this.NonceField, value) != true)) {
                    this.NonceField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Salt {
            get {
                return this.SaltField;
            }
            set {
                if ((object.ReferenceEquals(this.SaltField, value) != true)) {
                    this.SaltField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthProperties", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentica" +
        "tion")]
    public partial class AuthProperties : object {
        
        private int HmacSha1SizeField;
        
        private int NonceSizeField;
        
        private int PasswdHashSizeField;
        
        private int Pbkdf2IterationCountField;
        
        private int SaltSizeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HmacSha1Size {
            get {
                return this.HmacSha1SizeField;
            }
            set {
                if ((this.HmacSha1SizeField.Equals(value) != true)) {
                    this.HmacSha1SizeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NonceSize {
            get {
                return this.NonceSizeField;
            }
            set {
                if ((this.NonceSizeField.Equals(value) != true)) {
                    this.NonceSizeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PasswdHashSize {
            get {
                return this.PasswdHashSizeField;
            }
            set {
                if ((this.PasswdHashSizeField.Equals(value) != true)) {
                    this.PasswdHashSizeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Pbkdf2IterationCount {
            get {
                return this.Pbkdf2IterationCountField;
            }
            set {
                if ((this.Pbkdf2IterationCountField.Equals(value) != true)) {
                    this.Pbkdf2IterationCountField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SaltSize {
            get {
                return this.SaltSizeField;
            }
            set {
                if ((this.SaltSizeField.Equals(value) != true)) {
                    this.SaltSizeField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetApplicationPermissionParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentica" +
        "tion")]
    public partial class GetApplicationPermissionParameter : object {
        
        private MELTELIO.SCADA.ClientEssp.ServiceUserMan.UserPermissionCredentials AuthenticationCredentialsField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceUserMan.UserPermissionCredentials AuthenticationCredentials {
            get {
                return this.AuthenticationCredentialsField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthenticationCredentialsField, value) != true)) {
                    this.AuthenticationCredentialsField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserPermissionCredentials", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentica" +
        "tion")]
    public partial class UserPermissionCredentials : object {
        
        private MELTELIO.SCADA.ClientEssp.ServiceUserMan.AppSystem ApplicationTypeField;
        
        private byte[] MessageAuthenticationCodeField;
        
        private MELTELIO.SCADA.ClientEssp.ServiceUserMan.ImpersonationUserCredentials UserCredentialsField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceUserMan.AppSystem ApplicationType {
            get {
                return this.ApplicationTypeField;
            }
            set {
                if ((this.ApplicationTypeField.Equals(value) != true)) {
                    this.ApplicationTypeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] MessageAuthenticationCode {
            get {
                return this.MessageAuthenticationCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageAuthenticationCodeField, value) != true)) {
                    this.MessageAuthenticationCodeField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceUserMan.ImpersonationUserCredentials UserCredentials {
            get {
                return this.UserCredentialsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserCredentialsField, value) != true)) {
                    this.UserCredentialsField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImpersonationUserCredentials", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentica" +
        "tion")]
    public partial class ImpersonationUserCredentials : object {
        
        private byte[] HashedPasswdField;
        
        private string UserNameField;
        
        private byte[] UserSaltField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] HashedPasswd {
            get {
                return this.HashedPasswdField;
            }
            set {
                if ((object.ReferenceEquals(this.HashedPasswdField, value) != true)) {
                    this.HashedPasswdField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] UserSalt {
            get {
                return this.UserSaltField;
            }
            set {
                if ((object.ReferenceEquals(this.UserSaltField, value) != true)) {
                    this.UserSaltField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetApplicationPermissionResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Author" +
        "ization")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetApplicationPermissionResult1))]
    public partial class GetApplicationPermissionResult : object {
        
        private uint PermissionMatrixField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint PermissionMatrix {
            get {
                return this.PermissionMatrixField;
            }
            set {
                if ((this.PermissionMatrixField.Equals(value) != true)) {
                    this.PermissionMatrixField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetApplicationPermissionResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentica" +
        "tion")]
    public partial class GetApplicationPermissionResult1 : MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetApplicationPermissionResult {
        
        private MELTELIO.SCADA.ClientEssp.ServiceUserMan.ImpersonationAuthResult ImpersonationAuthResultField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceUserMan.ImpersonationAuthResult ImpersonationAuthResult {
            get {
                return this.ImpersonationAuthResultField;
            }
            set {
                if ((object.ReferenceEquals(this.ImpersonationAuthResultField, value) != true)) {
                    this.ImpersonationAuthResultField = value;
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImpersonationAuthResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentica" +
        "tion")]
    public partial class ImpersonationAuthResult : object {
        
        private MELTELIO.SCADA.ClientEssp.ServiceUserMan.AuthStatus AuthStatusField;
        
        private System.Nullable<System.DateTime> PasswordChangeExpiredField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceUserMan.AuthStatus AuthStatus {
            get {
                return this.AuthStatusField;
            }
            set {
                if ((this.AuthStatusField.Equals(value) != true)) {
                    this.AuthStatusField = value;
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PasswordChangeExpired {
            get {
                return this.PasswordChangeExpiredField;
            }
            set {
                if ((this.PasswordChangeExpiredField.Equals(value) != true)) {
                    this.PasswordChangeExpiredField = value;
                }
            }
        }
    }
}
