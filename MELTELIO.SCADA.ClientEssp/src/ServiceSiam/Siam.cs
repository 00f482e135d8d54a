namespace MELTELIO.SCADA.ClientEssp.ServiceSiam {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication")]
    public class GetTokenParameter  {
        private System.Collections.Generic.List<byte> ControlActionGroupField;
        
        private System.Nullable<System.DateTime> NotBeforeField;
        
        private uint ScadaLocField;
        
        private byte ScadaPlantNoField;
        
        private System.Version ScadaProtocolVersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<byte> ControlActionGroup {
            get {
                return this.ControlActionGroupField;
            }
            set {
                this.ControlActionGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> NotBefore {
            get {
                return this.NotBeforeField;
            }
            set {
                this.NotBeforeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaLoc {
            get {
                return this.ScadaLocField;
            }
            set {
                this.ScadaLocField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte ScadaPlantNo {
            get {
                return this.ScadaPlantNoField;
            }
            set {
                this.ScadaPlantNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Version ScadaProtocolVersion
        {
            get {
                return this.ScadaProtocolVersionField;
            }
            set {
                this.ScadaProtocolVersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.TokenSigning")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAppTokenResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAppTokenResult1))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetTokenResult1))]
    public class GetTokenResult  {
        private byte[] SignedTokenDataField;
        
        private TokenStatus StatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SignedTokenData {
            get {
                return this.SignedTokenDataField;
            }
            set {
                this.SignedTokenDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TokenStatus Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAppTokenResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.TokenSigning")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAppTokenResult1))]
    public class GetAppTokenResult : GetTokenResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAppTokenResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization")]
    public class GetAppTokenResult1 : GetAppTokenResult {
        private AppTokenBase AppTokenMetaDataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AppTokenBase AppTokenMetaData {
            get {
                return this.AppTokenMetaDataField;
            }
            set {
                this.AppTokenMetaDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetTokenResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization")]
    public class GetTokenResult1  : GetTokenResult {
        private TokenMetaData TokenMetaDataField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TokenMetaData TokenMetaData {
            get {
                return this.TokenMetaDataField;
            }
            set {
                this.TokenMetaDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenMetaData", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization")]
    public class TokenMetaData  {
        private System.Collections.Generic.Dictionary<byte, ControlActionGroupAuthorization> ControlActionGroupStatusField;
        
        private TokenBase TokenBaseField;
        
        private int UtcTimeOffsetField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<byte, ControlActionGroupAuthorization> ControlActionGroupStatus
        {
            get {
                return this.ControlActionGroupStatusField;
            }
            set {
                this.ControlActionGroupStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TokenBase TokenBase
        {
            get {
                return this.TokenBaseField;
            }
            set {
                this.TokenBaseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UtcTimeOffset
        {
            get {
                return this.UtcTimeOffsetField;
            }
            set {
                this.UtcTimeOffsetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppTokenBase", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.TokenSigning")]
    public class AppTokenBase  {
        private AppSystem ApplicationTypeField;
        
        private System.DateTime NotAfterField;
        
        private System.DateTime NotBeforeField;
        
        private uint PermissionMatrixField;
        
        private string UserNameField;
        
        private uint VersionField;
        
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
        public System.DateTime NotAfter {
            get {
                return this.NotAfterField;
            }
            set {
                this.NotAfterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NotBefore {
            get {
                return this.NotBeforeField;
            }
            set {
                this.NotBeforeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PermissionMatrix {
            get {
                return this.PermissionMatrixField;
            }
            set {
                this.PermissionMatrixField = value;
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
        public uint Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenBase", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.TokenSigning")]
    public class TokenBase  {
        private System.DateTime NotAfterField;
        
        private System.DateTime NotBeforeField;
        
        private uint ScadaLocField;
        
        private byte UserLevelField;
        
        private string UserNameField;
        
        private uint VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NotAfter {
            get {
                return this.NotAfterField;
            }
            set {
                this.NotAfterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NotBefore {
            get {
                return this.NotBeforeField;
            }
            set {
                this.NotBeforeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaLoc {
            get {
                return this.ScadaLocField;
            }
            set {
                this.ScadaLocField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte UserLevel {
            get {
                return this.UserLevelField;
            }
            set {
                this.UserLevelField = value;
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
        public uint Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlActionGroupAuthorization", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization")]
    public class ControlActionGroupAuthorization  {
        private byte GroupField;
        
        private System.Collections.Generic.List<byte> PlantListField;
        
        private System.Collections.Generic.List<ProtocolAction> ProtocolActionsField;
        
        private ControlActionGroupStatus StatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte Group {
            get {
                return this.GroupField;
            }
            set {
                this.GroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<byte> PlantList {
            get {
                return this.PlantListField;
            }
            set {
                this.PlantListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ProtocolAction> ProtocolActions {
            get {
                return this.ProtocolActionsField;
            }
            set {
                this.ProtocolActionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ControlActionGroupStatus Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProtocolAction", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization")]
    public class ProtocolAction  {
        private byte ActionIdField;
        
        private string ScadaProcessField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte ActionId {
            get {
                return this.ActionIdField;
            }
            set {
                this.ActionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScadaProcess {
            get {
                return this.ScadaProcessField;
            }
            set {
                this.ScadaProcessField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAppTokenParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication")]
    public class GetAppTokenParameter  {
        private AppSystem ApplicationTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AppSystem ApplicationType {
            get {
                return this.ApplicationTypeField;
            }
            set {
                this.ApplicationTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangePasswdParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication")]
    public class ChangePasswdParameter  {
        private ulong HardLockSerialField;
        
        private string NewPasswordField;
        
        private string OldPasswordField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong HardLockSerial {
            get {
                return this.HardLockSerialField;
            }
            set {
                this.HardLockSerialField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NewPassword {
            get {
                return this.NewPasswordField;
            }
            set {
                this.NewPasswordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OldPassword {
            get {
                return this.OldPasswordField;
            }
            set {
                this.OldPasswordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangePasswdResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication")]
    public class ChangePasswdResult  {
        private ChangePasswdStatus StatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ChangePasswdStatus Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUsernameByHashParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication")]
    public class GetUsernameByHashParameter  {
        private string ScadaHashField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScadaHash {
            get {
                return this.ScadaHashField;
            }
            set {
                this.ScadaHashField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetUsernameByHashResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication")]
    public class GetUsernameByHashResult  {
        private string UserNameField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetScadaResponseToTextParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication")]
    public class GetScadaResponseToTextParameter  {
        private byte[] ScadaResponseField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ScadaResponse {
            get {
                return this.ScadaResponseField;
            }
            set {
                this.ScadaResponseField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetScadaResponseToTextResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization")]
    public class GetScadaResponseToTextResult  {
        private System.Collections.Generic.List<ScadaResponseText> ScadaResponseTextListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ScadaResponseText> ScadaResponseTextList
        {
            get {
                return this.ScadaResponseTextListField;
            }
            set {
                this.ScadaResponseTextListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaResponseText", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization")]
    public class ScadaResponseText  {
        private System.Collections.Generic.List<string> DeniedActionField;
        
        private byte GroupIdField;
        
        private System.Collections.Generic.List<byte> PlantListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> DeniedAction {
            get {
                return this.DeniedActionField;
            }
            set {
                this.DeniedActionField = value;
            }
        }
        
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
        public System.Collections.Generic.List<byte> PlantList {
            get {
                return this.PlantListField;
            }
            set {
                this.PlantListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ProxyScadaRemoteClient : System.ServiceModel.ClientBase<IProxyScadaRemote>, IProxyScadaRemote {
        
        public ProxyScadaRemoteClient() : 
                base(ProxyScadaRemoteClient.GetDefaultBinding(), ProxyScadaRemoteClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.NetTcpBinding_IProxyScadaRemote.ToString();
        }
        
        public ProxyScadaRemoteClient(EndpointConfiguration endpointConfiguration) : 
                base(ProxyScadaRemoteClient.GetBindingForEndpoint(endpointConfiguration), ProxyScadaRemoteClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public ProxyScadaRemoteClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(ProxyScadaRemoteClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public ProxyScadaRemoteClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(ProxyScadaRemoteClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        

        public ProxyScadaRemoteClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        

        public System.Threading.Tasks.Task<GetProtocolTokenConfigResult> GetProtocolTokenConfigAsync() {
            return base.Channel.GetProtocolTokenConfigAsync();
        }

        public System.Threading.Tasks.Task<GetUserRoleInfoResult> GetUserRoleInfoAsync() {
            return base.Channel.GetUserRoleInfoAsync();
        }
        

        public System.Threading.Tasks.Task<AuthenticateWithPasswdInitResult> AuthenticateWithPasswdInitAsync(AuthenticateWithPasswdInitParameter parameter) {
            return base.Channel.AuthenticateWithPasswdInitAsync(parameter);
        }
        

        public System.Threading.Tasks.Task<AuthenticateWithPasswdInitResult2> AuthenticateWithPasswdInit2Async(AuthenticateWithPasswdInitParameter parameter) {
            return base.Channel.AuthenticateWithPasswdInit2Async(parameter);
        }
        

        public System.Threading.Tasks.Task<AuthenticateWithPasswdChallengeResult> AuthenticateWithPasswdChallengeAsync(AuthenticateWithPasswdChallengeParameter parameter) {
            return base.Channel.AuthenticateWithPasswdChallengeAsync(parameter);
        }
        

        public System.Threading.Tasks.Task<GetTokenResult1> GetTokenAsync(GetTokenParameter parameter) {
            return base.Channel.GetTokenAsync(parameter);
        }
        

        public System.Threading.Tasks.Task<GetAppTokenResult1> GetAppTokenAsync(GetAppTokenParameter parameter) {
            return base.Channel.GetAppTokenAsync(parameter);
        }

        public System.Threading.Tasks.Task<ChangePasswdResult> ChangePasswdAsync(ChangePasswdParameter parameter) {
            return base.Channel.ChangePasswdAsync(parameter);
        }
        

        public System.Threading.Tasks.Task<GetUsernameByHashResult> GetUsernameByHashAsync(GetUsernameByHashParameter parameter) {
            return base.Channel.GetUsernameByHashAsync(parameter);
        }
        

        public System.Threading.Tasks.Task<GetScadaResponseToTextResult> GetScadaResponseToTextAsync(GetScadaResponseToTextParameter parameter) {
            return base.Channel.GetScadaResponseToTextAsync(parameter);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetTcpBinding_IProxyScadaRemote)) {
                System.ServiceModel.NetTcpBinding result = new System.ServiceModel.NetTcpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.Security.Transport.ClientCredentialType = System.ServiceModel.TcpClientCredentialType.None;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetTcpBinding_IProxyScadaRemote)) {
                return new System.ServiceModel.EndpointAddress(new System.Uri("net.tcp://localhost:8735/siam/2/ProxyScadaRemote/service"), new System.ServiceModel.DnsEndpointIdentity("auth-server.example"), new System.ServiceModel.Channels.AddressHeader[0]);
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return ProxyScadaRemoteClient.GetBindingForEndpoint(EndpointConfiguration.NetTcpBinding_IProxyScadaRemote);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return ProxyScadaRemoteClient.GetEndpointAddress(EndpointConfiguration.NetTcpBinding_IProxyScadaRemote);
        }
        
        public enum EndpointConfiguration {
            NetTcpBinding_IProxyScadaRemote,
        }
    }
}
