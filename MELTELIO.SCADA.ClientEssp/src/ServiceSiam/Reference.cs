namespace MELTELIO.SCADA.ClientEssp.ServiceSiam {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetProtocolTokenConfigResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization" +
        "")]
    public class GetProtocolTokenConfigResult {
        
        private System.Collections.Generic.List<ProtocolGroupMapping> ProtocolGroupMappingListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ProtocolGroupMapping> ProtocolGroupMappingList {
            get {
                return this.ProtocolGroupMappingListField;
            }
            set {
                this.ProtocolGroupMappingListField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProtocolGroupMapping", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization" +
        "")]
    public class ProtocolGroupMapping {
        
        private System.Version ScadaProtocolVersionField;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<byte, byte>> protocolMappingField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Version ScadaProtocolVersion {
            get {
                return this.ScadaProtocolVersionField;
            }
            set {
                this.ScadaProtocolVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<byte, byte>> protocolMapping {
            get {
                return this.protocolMappingField;
            }
            set {
                this.protocolMappingField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUserRoleInfoResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization" +
        "")]
    public class GetUserRoleInfoResult {
        
        private System.Collections.Generic.List<ControlActionGroupUsage> ControlActionGroupUsagesField;
        
        private System.Nullable<System.DateTime> LimitExceptionEndField;
        
        private System.Collections.Generic.List<string> RoleNamesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ControlActionGroupUsage> ControlActionGroupUsages {
            get {
                return this.ControlActionGroupUsagesField;
            }
            set {
                this.ControlActionGroupUsagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LimitExceptionEnd {
            get {
                return this.LimitExceptionEndField;
            }
            set {
                this.LimitExceptionEndField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> RoleNames {
            get {
                return this.RoleNamesField;
            }
            set {
                this.RoleNamesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlActionGroupUsage", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization" +
        "")]
    public class ControlActionGroupUsage {
        
        private byte GroupIdField;
        
        private string GroupNameField;
        
        private Usage LocField;
        
        private Usage PlantField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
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
        public Usage Loc {
            get {
                return this.LocField;
            }
            set {
                this.LocField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Usage Plant {
            get {
                return this.PlantField;
            }
            set {
                this.PlantField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Usage", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization" +
        "")]
    public class Usage {
        
        private uint TotalField;
        
        private uint UsedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint Used {
            get {
                return this.UsedField;
            }
            set {
                this.UsedField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateWithPasswdInitParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication" +
        "")]
    public class AuthenticateWithPasswdInitParameter {
        
        private ulong HardLockIdField;
        
        private string UserNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong HardLockId {
            get {
                return this.HardLockIdField;
            }
            set {
                this.HardLockIdField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateWithPasswdInitBaseResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication" +
        "")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceSiam.AuthenticateWithPasswdInitResult))]
    public class AuthenticateWithPasswdInitBaseResult {
        
        private AuthStatus AuthStatusField;
        
        private System.Collections.Generic.List<X509CertificateData> CertificatesField;
        
        private byte[] NonceAuthenticatorField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthStatus AuthStatus {
            get {
                return this.AuthStatusField;
            }
            set {
                this.AuthStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<X509CertificateData> Certificates {
            get {
                return this.CertificatesField;
            }
            set {
                this.CertificatesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] NonceAuthenticator {
            get {
                return this.NonceAuthenticatorField;
            }
            set {
                this.NonceAuthenticatorField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateWithPasswdInitResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication" +
        "")]
    public class AuthenticateWithPasswdInitResult : MELTELIO.SCADA.ClientEssp.ServiceSiam.AuthenticateWithPasswdInitBaseResult {
        
        private AuthProperties AuthPropertiesField;
        
        private byte[] SaltAuthenticatorField;
        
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
        public byte[] SaltAuthenticator {
            get {
                return this.SaltAuthenticatorField;
            }
            set {
                this.SaltAuthenticatorField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthProperties", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication" +
        "")]
    public class AuthProperties {
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateWithPasswdInitResult2", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication" +
        "")]
    public class AuthenticateWithPasswdInitResult2 {
        
        private AuthProperties AuthPropertiesField;
        
        private AuthStatus AuthStatusField;
        
        private byte[] NonceAuthenticatorField;
        
        private byte[] SaltAuthenticatorField;
        
        private byte[] X509CertificateField;
        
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
        public AuthStatus AuthStatus {
            get {
                return this.AuthStatusField;
            }
            set {
                this.AuthStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] NonceAuthenticator {
            get {
                return this.NonceAuthenticatorField;
            }
            set {
                this.NonceAuthenticatorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SaltAuthenticator {
            get {
                return this.SaltAuthenticatorField;
            }
            set {
                this.SaltAuthenticatorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] X509Certificate {
            get {
                return this.X509CertificateField;
            }
            set {
                this.X509CertificateField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateWithPasswdChallengeParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication" +
        "")]
    public class AuthenticateWithPasswdChallengeParameter {
        
        private byte[] EncUserCredentialsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] EncUserCredentials {
            get {
                return this.EncUserCredentialsField;
            }
            set {
                this.EncUserCredentialsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateWithPasswdChallengeResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication" +
        "")]
    public class AuthenticateWithPasswdChallengeResult {
        
        private AuthStatus AuthStatusField;
        
        private byte[] AuthenticatorProofField;
        
        private bool IsDosScadaServerPwdHashSetField;
        
        private System.Nullable<System.DateTime> PasswordChangeExpiredField;
        
        private byte ScadaUserlevelField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthStatus AuthStatus {
            get {
                return this.AuthStatusField;
            }
            set {
                this.AuthStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] AuthenticatorProof {
            get {
                return this.AuthenticatorProofField;
            }
            set {
                this.AuthenticatorProofField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDosScadaServerPwdHashSet {
            get {
                return this.IsDosScadaServerPwdHashSetField;
            }
            set {
                this.IsDosScadaServerPwdHashSetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PasswordChangeExpired {
            get {
                return this.PasswordChangeExpiredField;
            }
            set {
                this.PasswordChangeExpiredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte ScadaUserlevel {
            get {
                return this.ScadaUserlevelField;
            }
            set {
                this.ScadaUserlevelField = value;
            }
        }
    }
}
