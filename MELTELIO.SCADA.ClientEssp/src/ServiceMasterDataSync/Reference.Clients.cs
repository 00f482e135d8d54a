namespace MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetApplicationPermissionResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Autho" +
        "rization")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetApplicationPermissionResult1))]
    public class GetApplicationPermissionResult : object {
        
        private uint PermissionMatrixField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint PermissionMatrix {
            get {
                return this.PermissionMatrixField;
            }
            set {
                this.PermissionMatrixField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetApplicationPermissionResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authen" +
        "tication")]
    public class GetApplicationPermissionResult1 : MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.GetApplicationPermissionResult {
        
        private MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ImpersonationAuthResult ImpersonationAuthResultField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ImpersonationAuthResult ImpersonationAuthResult {
            get {
                return this.ImpersonationAuthResultField;
            }
            set {
                this.ImpersonationAuthResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImpersonationAuthResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authen" +
        "tication")]
    public class ImpersonationAuthResult : object {
        
        private MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.AuthStatus AuthStatusField;
        
        private System.Nullable<System.DateTime> PasswordChangeExpiredField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.AuthStatus AuthStatus {
            get {
                return this.AuthStatusField;
            }
            set {
                this.AuthStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PasswordChangeExpired {
            get {
                return this.PasswordChangeExpiredField;
            }
            set {
                this.PasswordChangeExpiredField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLocationPermissionParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authen" +
        "tication")]
    public class GetLocationPermissionParameter : object {
        
        private MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.UserPermissionCredentials AuthenticationCredentialsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.UserPermissionCredentials AuthenticationCredentials {
            get {
                return this.AuthenticationCredentialsField;
            }
            set {
                this.AuthenticationCredentialsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLocationPermissionResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Autho" +
        "rization")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetLocationPermissionResult1))]
    public class GetLocationPermissionResult : object {
        
        private System.Collections.Generic.List<uint> LocationsField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<uint> Locations {
            get {
                return this.LocationsField;
            }
            set {
                this.LocationsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLocationPermissionResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authen" +
        "tication")]
    public class GetLocationPermissionResult1 : MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.GetLocationPermissionResult {
        
        private MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ImpersonationAuthResult ImpersonationAuthResultField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.ImpersonationAuthResult ImpersonationAuthResult {
            get {
                return this.ImpersonationAuthResultField;
            }
            set {
                this.ImpersonationAuthResultField = value;
            }
        }
    }
}

namespace MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppSystem", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.Commons.Enum")]
    public enum AppSystem : uint {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterDataEditor = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sdbms = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Esmr = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScadaRemote = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserMan = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Esde = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationProxy = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForecastProvider = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterDataSync = 9,
    }
}

namespace MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authen" +
        "tication")]
    public enum AuthStatus {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthenticationFailed = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoError = 1,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserAccessRights = 2,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HardlockNotFound = 3,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HardlockIsDisabled = 4,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HardlockNoScadaLicence = 5,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidAuthMethod = 6,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChallengeInvalid = 7,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidRequest = 8,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidClientCertificate = 9,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidSignature = 10,

        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordChangeExpired = 11,
    }
}

namespace MELTELIO.SCADA.ClientEssp.ServiceForecastProvider {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Position", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.ESSP.ForecastProvider.WC" +
        "F.Model")]
    public class Position : object {
        
        private float LatitudeField;
        
        private float LongitudeField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                this.LatitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                this.LongitudeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Forecast", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.ESSP.ForecastProvider.WCF." +
        "Model")]
    public class Forecast : object {
        
        private System.DateTime CalculationTimestampField;
        
        private System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.ForecastEvent> ForecastEventsField;
        
        private System.Nullable<float> LatitudeField;
        
        private System.Nullable<float> LongitudeField;
        
        private MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Plant PlantField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CalculationTimestamp {
            get {
                return this.CalculationTimestampField;
            }
            set {
                this.CalculationTimestampField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.ForecastEvent> ForecastEvents {
            get {
                return this.ForecastEventsField;
            }
            set {
                this.ForecastEventsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<float> Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                this.LatitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<float> Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                this.LongitudeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Plant Plant {
            get {
                return this.PlantField;
            }
            set {
                this.PlantField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Plant", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.ESSP.ForecastProvider.WC" +
        "F.Model")]
    public class Plant : object {
        
        private ushort PlantNumberField;
        
        private uint ScadaNumberField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort PlantNumber {
            get {
                return this.PlantNumberField;
            }
            set {
                this.PlantNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ScadaNumber {
            get {
                return this.ScadaNumberField;
            }
            set {
                this.ScadaNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ForecastEvent", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.ESSP.ForecastProvider.W" +
        "CF.Model")]
    public class ForecastEvent : object {
        
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<float, MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.ForecastValue>> ForecastCollectionsField;
        
        private System.DateTime TimestampField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<float, MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.ForecastValue>> ForecastCollections {
            get {
                return this.ForecastCollectionsField;
            }
            set {
                this.ForecastCollectionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ForecastValue", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.ESSP.ForecastProvider.W" +
        "CF.Model")]
    public class ForecastValue : object {
        
        private MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.ConfidenceInterval ConfidenceField;
        
        private float ValueField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.ConfidenceInterval Confidence {
            get {
                return this.ConfidenceField;
            }
            set {
                this.ConfidenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfidenceInterval", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.ESSP.Forec" +
        "astProvider.WCF.Model")]
    public class ConfidenceInterval : object {
        
        private float LowerField;
        
        private float UpperField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Lower {
            get {
                return this.LowerField;
            }
            set {
                this.LowerField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Upper {
            get {
                return this.UpperField;
            }
            set {
                this.UpperField = value;
            }
        }
    }
}

namespace MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class MasterDataSyncClient : System.ServiceModel.ClientBase<MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.IMasterDataSync>, MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.IMasterDataSync {
        
        public MasterDataSyncClient() : 
                base(MasterDataSyncClient.GetDefaultBinding(), MasterDataSyncClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.NetTcpBinding_IMasterDataSync.ToString();
        }
        
        public MasterDataSyncClient(EndpointConfiguration endpointConfiguration) : 
                base(MasterDataSyncClient.GetBindingForEndpoint(endpointConfiguration), MasterDataSyncClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public MasterDataSyncClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(MasterDataSyncClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public MasterDataSyncClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(MasterDataSyncClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public MasterDataSyncClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<PlantParameterEnumText>> GetParameterEnumTextAsync(PagedRead pagedRead) {
            return base.Channel.GetParameterEnumTextAsync(pagedRead);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<PlantParameterText>> GetParameterEnumTextRelationsAsync(PagedRead pagedRead) {
            return base.Channel.GetParameterEnumTextRelationsAsync(pagedRead);
        }

        public System.Threading.Tasks.Task<System.DateTime> GetLastParameterEnumUpdateAsync() {
            return base.Channel.GetLastParameterEnumUpdateAsync();
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, PlantParameterMainGroup>>> GetParameterGroupsAsync() {
            return base.Channel.GetParameterGroupsAsync();
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemoteLocation>> GetScadaLocationsAsync(ChangedPagedRead changedPagedRead) {
            return base.Channel.GetScadaLocationsAsync(changedPagedRead);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemotePlant>> GetScadaPlantsAsync(ChangedPagedRead changedPagedRead) {
            return base.Channel.GetScadaPlantsAsync(changedPagedRead);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemoteSubDevice>> GetScadaSubDevicesAsync(ChangedPagedRead changedPagedRead) {
            return base.Channel.GetScadaSubDevicesAsync(changedPagedRead);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedStatusText>> GetStatusTextUpdatesAsync(ChangedPagedRead changedPagedRead) {
            return base.Channel.GetStatusTextUpdatesAsync(changedPagedRead);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedStatusText>> GetStatusTextDeletesAsync(ChangedPagedRead changedPagedRead) {
            return base.Channel.GetStatusTextDeletesAsync(changedPagedRead);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedInfoText>> GetInfoTextDeletesAsync(ChangedPagedRead changedPagedRead) {
            return base.Channel.GetInfoTextDeletesAsync(changedPagedRead);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedInfoText>> GetInfoTextUpdatesAsync(ChangedPagedRead changedPagedRead) {
            return base.Channel.GetInfoTextUpdatesAsync(changedPagedRead);
        }

        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.GetAuthenticationParameterResult> GetAuthenticationParametersAsync() {
            return base.Channel.GetAuthenticationParametersAsync();
        }

        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.GetApplicationPermissionResult1> GetApplicationPermissionAsync(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.GetApplicationPermissionParameter parameter) {
            return base.Channel.GetApplicationPermissionAsync(parameter);
        }

        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.GetLocationPermissionResult1> GetLocationPermissionAsync(MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.GetLocationPermissionParameter parameter) {
            return base.Channel.GetLocationPermissionAsync(parameter);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetTcpBinding_IMasterDataSync)) {
                System.ServiceModel.NetTcpBinding result = new System.ServiceModel.NetTcpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = ((long)(2147483647));
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetTcpBinding_IMasterDataSync)) {
                return new System.ServiceModel.EndpointAddress("net.tcp://masterdata-host.example:12407/MasterDataSyncService/3/tcp");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return MasterDataSyncClient.GetBindingForEndpoint(EndpointConfiguration.NetTcpBinding_IMasterDataSync);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return MasterDataSyncClient.GetEndpointAddress(EndpointConfiguration.NetTcpBinding_IMasterDataSync);
        }
        
        public enum EndpointConfiguration {
            
            NetTcpBinding_IMasterDataSync,
        }
    }
}

namespace MELTELIO.SCADA.ClientEssp.ServiceForecastProvider {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", ConfigurationName="MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.IForecastProvider")]
    public interface IForecastProvider {
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecast" +
            "ByPosition", ReplyAction="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetFo" +
            "recastByPositionResponse")]
        System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Forecast> GetForecastByPositionAsync(MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Position position, byte[] token);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecast" +
            "ByPlant", ReplyAction="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetFore" +
            "castByPlantResponse")]
        System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Forecast> GetForecastByPlantAsync(MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Plant plant, byte[] token);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecast" +
            "sByPositions", ReplyAction="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForec" +
            "astsByPositionsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Forecast>> GetForecastsByPositionsAsync(System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Position> positions, byte[] token);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecast" +
            "sByPlants", ReplyAction="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForec" +
            "astsByPlantsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Forecast>> GetForecastsByPlantsAsync(System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Plant> plants, byte[] token);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatest" +
            "CalculationTimestampByPlant", ReplyAction="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLat" +
            "estCalculationTimestampByPlantResponse")]
        System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetLatestCalculationTimestampByPlantAsync(MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Plant plant);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatest" +
            "CalculationTimestampByPosition", ReplyAction="MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLate" +
            "stCalculationTimestampByPositionResponse")]
        System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetLatestCalculationTimestampByPositionAsync(MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Position position);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class ForecastProviderClient : System.ServiceModel.ClientBase<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.IForecastProvider>, MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.IForecastProvider {
        
        public ForecastProviderClient(EndpointConfiguration endpointConfiguration) : 
                base(ForecastProviderClient.GetBindingForEndpoint(endpointConfiguration), ForecastProviderClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public ForecastProviderClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(ForecastProviderClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public ForecastProviderClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(ForecastProviderClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public ForecastProviderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Forecast> GetForecastByPositionAsync(MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Position position, byte[] token) {
            return base.Channel.GetForecastByPositionAsync(position, token);
        }
        
        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Forecast> GetForecastByPlantAsync(MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Plant plant, byte[] token) {
            return base.Channel.GetForecastByPlantAsync(plant, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Forecast>> GetForecastsByPositionsAsync(System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Position> positions, byte[] token) {
            return base.Channel.GetForecastsByPositionsAsync(positions, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Forecast>> GetForecastsByPlantsAsync(System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Plant> plants, byte[] token) {
            return base.Channel.GetForecastsByPlantsAsync(plants, token);
        }
        
        public System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetLatestCalculationTimestampByPlantAsync(MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Plant plant) {
            return base.Channel.GetLatestCalculationTimestampByPlantAsync(plant);
        }
        
        public System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetLatestCalculationTimestampByPositionAsync(MELTELIO.SCADA.ClientEssp.ServiceForecastProvider.Position position) {
            return base.Channel.GetLatestCalculationTimestampByPositionAsync(position);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetTcpBinding_IForecastProvider)) {
                System.ServiceModel.NetTcpBinding result = new System.ServiceModel.NetTcpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = ((long)(2147483647));
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetNamedPipeBinding_IForecastProvider)) {
                return new System.ServiceModel.EndpointAddress("net.pipe://forecast-host.example/ForecastProvider/Pipe");
            }
            if ((endpointConfiguration == EndpointConfiguration.NetTcpBinding_IForecastProvider)) {
                return new System.ServiceModel.EndpointAddress("net.tcp://forecast-host.example:8001/ForecastProvider/Tcp");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        public enum EndpointConfiguration {
            
            NetNamedPipeBinding_IForecastProvider,
            
            NetTcpBinding_IForecastProvider,
        }
    }
}
