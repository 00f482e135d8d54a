namespace MELTELIO.SCADA.ClientEssp.ServiceUserMan {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLocationPermissionParameter", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication" +
        "")]
    public class GetLocationPermissionParameter {
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLocationPermissionResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authorization" +
        "")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetLocationPermissionResult1))]
    public class GetLocationPermissionResult {
        
        private System.Collections.Generic.List<uint> LocationsField;
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLocationPermissionResult", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication" +
        "")]
    public class GetLocationPermissionResult1 : MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetLocationPermissionResult {
        
        private ImpersonationAuthResult ImpersonationAuthResultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ImpersonationAuthResult ImpersonationAuthResult {
            get {
                return this.ImpersonationAuthResultField;
            }
            set {
                this.ImpersonationAuthResultField = value;
            }
        }
    }
}

namespace MELTELIO.SCADA.ClientEssp.ServiceUserMan {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class UsermanClient : System.ServiceModel.ClientBase<MELTELIO.SCADA.ClientEssp.ServiceUserMan.IUserman>, MELTELIO.SCADA.ClientEssp.ServiceUserMan.IUserman
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UsermanClient"/> class.
        /// </summary>
        public UsermanClient() : 
                base(UsermanClient.GetDefaultBinding(), UsermanClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.NetTcpBinding_IUserman.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UsermanClient"/> class.
        /// </summary>
        public UsermanClient(EndpointConfiguration endpointConfiguration) : 
                base(UsermanClient.GetBindingForEndpoint(endpointConfiguration), UsermanClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UsermanClient"/> class.
        /// </summary>
        public UsermanClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(UsermanClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UsermanClient"/> class.
        /// </summary>
        public UsermanClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(UsermanClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UsermanClient"/> class.
        /// </summary>
        public UsermanClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.CryptoboxCredentials> GetHardLockAdminPasswordAsync() {
            return base.Channel.GetHardLockAdminPasswordAsync();
        }
        
        public System.Threading.Tasks.Task CreateHardLockAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.HardLock hardLock) {
            return base.Channel.CreateHardLockAsync(hardLock);
        }
        
        public System.Threading.Tasks.Task UpdateHardLockAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.HardLock hardLock) {
            return base.Channel.UpdateHardLockAsync(hardLock);
        }
        
        public System.Threading.Tasks.Task DeleteHardLockAsync(uint hardLockSerial) {
            return base.Channel.DeleteHardLockAsync(hardLockSerial);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.HardLock>> GetHardLockByUserAsync(uint scadaUserId) {
            return base.Channel.GetHardLockByUserAsync(scadaUserId);
        }
        
        public System.Threading.Tasks.Task<uint> CreateRelUserServiceAreaGroupAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelUserServiceAreaGroup relUserServiceAreaGroup) {
            return base.Channel.CreateRelUserServiceAreaGroupAsync(relUserServiceAreaGroup);
        }
        
        public System.Threading.Tasks.Task DeleteRelUserServiceAreaGroupAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelUserServiceAreaGroup relUserServiceAreaGroup) {
            return base.Channel.DeleteRelUserServiceAreaGroupAsync(relUserServiceAreaGroup);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelUserServiceAreaGroup>> GetRelUserServiceAreaGroupByUserIdAsync(uint scadaUserId) {
            return base.Channel.GetRelUserServiceAreaGroupByUserIdAsync(scadaUserId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceAreaGroup>> GetServiceAreaGroupsAsync() {
            return base.Channel.GetServiceAreaGroupsAsync();
        }
        
        public System.Threading.Tasks.Task<uint> CreateRelCustomerLocationAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelCustomerLocation relCustomerLocation) {
            return base.Channel.CreateRelCustomerLocationAsync(relCustomerLocation);
        }
        
        public System.Threading.Tasks.Task<uint> UpdateRelCustomerLocationAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelCustomerLocation relCustomerLocation) {
            return base.Channel.UpdateRelCustomerLocationAsync(relCustomerLocation);
        }
        
        public System.Threading.Tasks.Task UpdateRelCustomerLocationOnlyUserSyncStatusAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelCustomerLocation relCustomerLocation) {
            return base.Channel.UpdateRelCustomerLocationOnlyUserSyncStatusAsync(relCustomerLocation);
        }
        
        public System.Threading.Tasks.Task DeleteRelCustomerLocationAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelCustomerLocation relCustomerLocation) {
            return base.Channel.DeleteRelCustomerLocationAsync(relCustomerLocation);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelCustomerLocationView>> GetRelCustomerLocationByUserAsync(uint scadaUserId, MELTELIO.SCADA.ClientEssp.ServiceUserMan.PagedRead pagedRead) {
            return base.Channel.GetRelCustomerLocationByUserAsync(scadaUserId, pagedRead);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelCustomerLocationView>> GetRelCustomerLocationAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.PagedRead pagedRead) {
            return base.Channel.GetRelCustomerLocationAsync(pagedRead);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.Location>> GetLocationsAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.PagedRead pagedRead) {
            return base.Channel.GetLocationsAsync(pagedRead);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.Location>> GetLocationRelationsByRelCustomerLocationAsync(uint scadaUserId, MELTELIO.SCADA.ClientEssp.ServiceUserMan.PagedRead pagedRead) {
            return base.Channel.GetLocationRelationsByRelCustomerLocationAsync(scadaUserId, pagedRead);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaRemotePlant>> GetPlantsRelCustomerLocationAsync(System.Collections.Generic.List<uint> locationNumbers, MELTELIO.SCADA.ClientEssp.ServiceUserMan.PagedRead pagedRead) {
            return base.Channel.GetPlantsRelCustomerLocationAsync(locationNumbers, pagedRead);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUser>> GetCustomersOfLocationAsync(uint locationNumber, MELTELIO.SCADA.ClientEssp.ServiceUserMan.PagedRead pagedRead) {
            return base.Channel.GetCustomersOfLocationAsync(locationNumber, pagedRead);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelCustomerLocationView>> GetCustomerRelationsOfLocationAsync(uint locationNumber, MELTELIO.SCADA.ClientEssp.ServiceUserMan.PagedRead pagedRead) {
            return base.Channel.GetCustomerRelationsOfLocationAsync(locationNumber, pagedRead);
        }
        
        public System.Threading.Tasks.Task UpdateRelCustomerLocationOnlyUserSyncStatusByLocationAsync(uint scadaLocationNumber, MELTELIO.SCADA.ClientEssp.ServiceUserMan.UserSyncStatus userSyncStatus) {
            return base.Channel.UpdateRelCustomerLocationOnlyUserSyncStatusByLocationAsync(scadaLocationNumber, userSyncStatus);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaServerCaRole>> GetScadaServerCaRoleAsync() {
            return base.Channel.GetScadaServerCaRoleAsync();
        }
        
        public System.Threading.Tasks.Task DeleteScadaServerCaRoleAsync(uint roleId) {
            return base.Channel.DeleteScadaServerCaRoleAsync(roleId);
        }
        
        public System.Threading.Tasks.Task UpdateScadaServerCaRoleAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaServerCaRole role) {
            return base.Channel.UpdateScadaServerCaRoleAsync(role);
        }
        
        public System.Threading.Tasks.Task<uint> CreateScadaServerCaRoleAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaServerCaRole role) {
            return base.Channel.CreateScadaServerCaRoleAsync(role);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelScadaServerCaRoleToUser>> GetRelScadaServerCaRoleToUserByUserIdAsync(uint scadaUserId) {
            return base.Channel.GetRelScadaServerCaRoleToUserByUserIdAsync(scadaUserId);
        }
        
        public System.Threading.Tasks.Task CreateRelScadaServerCaRoleToUserAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.RelScadaServerCaRoleToUser relScadaServerCaRoleToUser) {
            return base.Channel.CreateRelScadaServerCaRoleToUserAsync(relScadaServerCaRoleToUser);
        }
        
        public System.Threading.Tasks.Task DeleteRelScadaServerCaRoleToUserAsync(uint relScadaServerCaRoleToUserId) {
            return base.Channel.DeleteRelScadaServerCaRoleToUserAsync(relScadaServerCaRoleToUserId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaCaProfile>> GetScadaCaProfileAsync() {
            return base.Channel.GetScadaCaProfileAsync();
        }
        
        public System.Threading.Tasks.Task<uint> CreateScadaUserAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUser scadaUser) {
            return base.Channel.CreateScadaUserAsync(scadaUser);
        }
        
        public System.Threading.Tasks.Task UpdateScadaUserAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUser scadaUser) {
            return base.Channel.UpdateScadaUserAsync(scadaUser);
        }
        
        public System.Threading.Tasks.Task DeleteScadaUserAsync(uint scadaUserId) {
            return base.Channel.DeleteScadaUserAsync(scadaUserId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUser>> GetScadaUserAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUserType userType, MELTELIO.SCADA.ClientEssp.ServiceUserMan.PagedRead pagedRead) {
            return base.Channel.GetScadaUserAsync(userType, pagedRead);
        }
        
        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUser> GetScadaUserByUserIdAsync(uint scadaUserId) {
            return base.Channel.GetScadaUserByUserIdAsync(scadaUserId);
        }
        
        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUser> GetUserByHardLockAsync(uint hardLockSerial) {
            return base.Channel.GetUserByHardLockAsync(hardLockSerial);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUser>> GetScadaUserForAddUserListAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ChangedPagedRead changedPagedRead) {
            return base.Channel.GetScadaUserForAddUserListAsync(changedPagedRead);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUserPasswordHistory>> GetPasswordHistoryAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ChangedPagedRead changedPagedRead) {
            return base.Channel.GetPasswordHistoryAsync(changedPagedRead);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.ScadaUser>> GetScadaUserByIdsAsync(System.Collections.Generic.List<uint> scadaUserIds, MELTELIO.SCADA.ClientEssp.ServiceUserMan.PagedRead pagedRead) {
            return base.Channel.GetScadaUserByIdsAsync(scadaUserIds, pagedRead);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<MELTELIO.SCADA.ClientEssp.ServiceUserMan.UserAuthorityDescription>> GetUserAuthorityDescriptionAsync() {
            return base.Channel.GetUserAuthorityDescriptionAsync();
        }
        
        public System.Threading.Tasks.Task<int> SetUserNameHashesAsync() {
            return base.Channel.SetUserNameHashesAsync();
        }
        
        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetAuthenticationParameterResult> GetAuthenticationParametersAsync() {
            return base.Channel.GetAuthenticationParametersAsync();
        }
        
        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetApplicationPermissionResult1> GetApplicationPermissionAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetApplicationPermissionParameter parameter) {
            return base.Channel.GetApplicationPermissionAsync(parameter);
        }
        
        public System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetLocationPermissionResult1> GetLocationPermissionAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetLocationPermissionParameter parameter) {
            return base.Channel.GetLocationPermissionAsync(parameter);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetTcpBinding_IUserman)) {
                System.ServiceModel.NetTcpBinding result = new System.ServiceModel.NetTcpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetTcpBinding_IUserman)) {
                return new System.ServiceModel.EndpointAddress("net.tcp://userman-server.example:12405/SmdUsermanService/3/tcp");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return UsermanClient.GetBindingForEndpoint(EndpointConfiguration.NetTcpBinding_IUserman);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return UsermanClient.GetEndpointAddress(EndpointConfiguration.NetTcpBinding_IUserman);
        }
        
        public enum EndpointConfiguration {
            
            NetTcpBinding_IUserman,
        }
    }
}
