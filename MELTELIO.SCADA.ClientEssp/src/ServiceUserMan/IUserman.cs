#pragma warning disable 1591

namespace MELTELIO.SCADA.ClientEssp.ServiceUserMan {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="MELTELIO.SMD.DataContract-2.0.0", ConfigurationName="MELTELIO.SCADA.ClientEssp.ServiceUserMan.IUserman")]
    public interface IUserman {
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IHardLock/GetHardLockAdminPassword", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IHardLock/GetHardLockAdminPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IHardLock/GetHardLockAdminPasswordServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.CryptoboxCredentials> GetHardLockAdminPasswordAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IHardLock/CreateHardLock", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IHardLock/CreateHardLockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IHardLock/CreateHardLockServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task CreateHardLockAsync(HardLock hardLock);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IHardLock/UpdateHardLock", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IHardLock/UpdateHardLockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IHardLock/UpdateHardLockServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task UpdateHardLockAsync(HardLock hardLock);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IHardLock/DeleteHardLock", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IHardLock/DeleteHardLockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IHardLock/DeleteHardLockServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task DeleteHardLockAsync(uint hardLockSerial);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IHardLock/GetHardLockByUser", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IHardLock/GetHardLockByUserResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<HardLock>> GetHardLockByUserAsync(uint scadaUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelUserServiceAreaGroup/CreateRelUserServiceAreaGroup", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelUserServiceAreaGroup/CreateRelUserServiceAreaGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelUserServiceAreaGroup/CreateRelUserServiceAreaGroupServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<uint> CreateRelUserServiceAreaGroupAsync(RelUserServiceAreaGroup relUserServiceAreaGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelUserServiceAreaGroup/DeleteRelUserServiceAreaGroup", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelUserServiceAreaGroup/DeleteRelUserServiceAreaGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelUserServiceAreaGroup/DeleteRelUserServiceAreaGroupServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task DeleteRelUserServiceAreaGroupAsync(RelUserServiceAreaGroup relUserServiceAreaGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelUserServiceAreaGroup/GetRelUserServiceAreaGroupByUserId", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelUserServiceAreaGroup/GetRelUserServiceAreaGroupByUserIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelUserServiceAreaGroup/GetRelUserServiceAreaGroupByUserIdServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RelUserServiceAreaGroup>> GetRelUserServiceAreaGroupByUserIdAsync(uint scadaUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IServiceAreaGroup/GetServiceAreaGroups", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IServiceAreaGroup/GetServiceAreaGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IServiceAreaGroup/GetServiceAreaGroupsServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ServiceAreaGroup>> GetServiceAreaGroupsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/CreateRelCustomerLocation", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/CreateRelCustomerLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/CreateRelCustomerLocationServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<uint> CreateRelCustomerLocationAsync(RelCustomerLocation relCustomerLocation);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/UpdateRelCustomerLocation", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/UpdateRelCustomerLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/UpdateRelCustomerLocationServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<uint> UpdateRelCustomerLocationAsync(RelCustomerLocation relCustomerLocation);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/UpdateRelCustomerLocationOnlyUserSyncStatus", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/UpdateRelCustomerLocationOnlyUserSyncStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/UpdateRelCustomerLocationOnlyUserSyncStatusServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task UpdateRelCustomerLocationOnlyUserSyncStatusAsync(RelCustomerLocation relCustomerLocation);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/DeleteRelCustomerLocation", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/DeleteRelCustomerLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/DeleteRelCustomerLocationServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task DeleteRelCustomerLocationAsync(RelCustomerLocation relCustomerLocation);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetRelCustomerLocationByUser", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetRelCustomerLocationByUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetRelCustomerLocationByUserServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RelCustomerLocationView>> GetRelCustomerLocationByUserAsync(uint scadaUserId, PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetRelCustomerLocation", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetRelCustomerLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetRelCustomerLocationServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RelCustomerLocationView>> GetRelCustomerLocationAsync(PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetLocations", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetLocationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetLocationsServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Location>> GetLocationsAsync(PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetLocationRelationsByRelCustomerLocation", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetLocationRelationsByRelCustomerLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetLocationRelationsByRelCustomerLocationServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Location>> GetLocationRelationsByRelCustomerLocationAsync(uint scadaUserId, PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetPlantsRelCustomerLocation", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetPlantsRelCustomerLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetPlantsRelCustomerLocationServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemotePlant>> GetPlantsRelCustomerLocationAsync(System.Collections.Generic.List<uint> locationNumbers, PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetCustomersOfLocation", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetCustomersOfLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetCustomersOfLocationServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaUser>> GetCustomersOfLocationAsync(uint locationNumber, PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetCustomerRelationsOfLocation", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetCustomerRelationsOfLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/GetCustomerRelationsOfLocationServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RelCustomerLocationView>> GetCustomerRelationsOfLocationAsync(uint locationNumber, PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/UpdateRelCustomerLocationOnlyUserSyncStatusByLocation", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/UpdateRelCustomerLocationOnlyUserSyncStatusByLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelCustomerLocation/UpdateRelCustomerLocationOnlyUserSyncStatusByLocationServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task UpdateRelCustomerLocationOnlyUserSyncStatusByLocationAsync(uint scadaLocationNumber, UserSyncStatus userSyncStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/GetScadaServerCaRole", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/GetScadaServerCaRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/GetScadaServerCaRoleServiceFaultException" +
            "Fault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaServerCaRole>> GetScadaServerCaRoleAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/DeleteScadaServerCaRole", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/DeleteScadaServerCaRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/DeleteScadaServerCaRoleService" +
            "FaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task DeleteScadaServerCaRoleAsync(uint roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/UpdateScadaServerCaRole", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/UpdateScadaServerCaRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/UpdateScadaServerCaRoleService" +
            "FaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task UpdateScadaServerCaRoleAsync(ScadaServerCaRole role);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/CreateScadaServerCaRole", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/CreateScadaServerCaRoleResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaServerCaRole/CreateScadaServerCaRoleService" +
            "FaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<uint> CreateScadaServerCaRoleAsync(ScadaServerCaRole role);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelScadaServerCaRoleToUser/GetRelScadaServerCaRoleToUserBy" +
            "UserId", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelScadaServerCaRoleToUser/GetRelScadaServerCaRoleToUserBy" +
            "UserIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelScadaServerCaRoleToUser/GetRelScadaServerCaRoleToUserBy" +
            "UserIdServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RelScadaServerCaRoleToUser>> GetRelScadaServerCaRoleToUserByUserIdAsync(uint scadaUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelScadaServerCaRoleToUser/CreateRelScadaServerCaRoleToUs" +
            "er", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelScadaServerCaRoleToUser/CreateRelScadaServerCaRoleToUs" +
            "erResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelScadaServerCaRoleToUser/CreateRelScadaServerCaRoleToUs" +
            "erServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task CreateRelScadaServerCaRoleToUserAsync(RelScadaServerCaRoleToUser relScadaServerCaRoleToUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IRelScadaServerCaRoleToUser/DeleteRelScadaServerCaRoleToUse" +
            "r", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IRelScadaServerCaRoleToUser/DeleteRelScadaServerCaRoleToUse" +
            "rResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IRelScadaServerCaRoleToUser/DeleteRelScadaServerCaRoleToUse" +
            "rServiceFaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task DeleteRelScadaServerCaRoleToUserAsync(uint relScadaServerCaRoleToUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaCaProfile/GetScadaCaProfile", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaCaProfile/GetScadaCaProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaCaProfile/GetScadaCaProfileServiceFaultExcept" +
            "ionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaCaProfile>> GetScadaCaProfileAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/CreateScadaUser", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/CreateScadaUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/CreateScadaUserServiceFaultException" +
            "Fault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<uint> CreateScadaUserAsync(ScadaUser scadaUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/UpdateScadaUser", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/UpdateScadaUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/UpdateScadaUserServiceFaultExcepti" +
            "onFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task UpdateScadaUserAsync(ScadaUser scadaUser);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/DeleteScadaUser", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/DeleteScadaUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/DeleteScadaUserServiceFaultExceptionFa" +
            "ult", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task DeleteScadaUserAsync(uint scadaUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUser", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserServiceFaultExceptionF" +
            "ault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaUser>> GetScadaUserAsync(ScadaUserType userType, PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserByUserId", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserByUserIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserByUserIdServiceFaultExce" +
            "ptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<ScadaUser> GetScadaUserByUserIdAsync(uint scadaUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetUserByHardLock", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetUserByHardLockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetUserByHardLockServiceFaultExce" +
            "ptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<ScadaUser> GetUserByHardLockAsync(uint hardLockSerial);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserForAddUserList", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserForAddUserListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserForAddUserListServiceFaul" +
            "tExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaUser>> GetScadaUserForAddUserListAsync(ChangedPagedRead changedPagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetPasswordHistory", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetPasswordHistoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetPasswordHistoryServiceFaultEx" +
            "ceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaUserPasswordHistory>> GetPasswordHistoryAsync(ChangedPagedRead changedPagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserByIds", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserByIdsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetScadaUserByIdsServiceFaultExc" +
            "eptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaUser>> GetScadaUserByIdsAsync(System.Collections.Generic.List<uint> scadaUserIds, PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetUserAuthorityDescription", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetUserAuthorityDescriptionResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/GetUserAuthorityDescriptionService" +
            "FaultExceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<UserAuthorityDescription>> GetUserAuthorityDescriptionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/SetUserNameHashes", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/SetUserNameHashesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELTELIO.SCADA.ClientEssp.ServiceUserMan.ServiceFaultException), Action="MELTELIO.SMD.DataContract-2.0.0/IScadaUser/SetUserNameHashesServiceFaultEx" +
            "ceptionFault", Name="ServiceFaultException", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
        System.Threading.Tasks.Task<int> SetUserNameHashesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetAuthenticationParameters", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetAuthenticationParametersResp" +
            "onse")]
        System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetAuthenticationParameterResult> GetAuthenticationParametersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetApplicationPermission", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetApplicationPermissionRe" +
            "sponse")]
        System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetApplicationPermissionResult1> GetApplicationPermissionAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetApplicationPermissionParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetLocationPermission", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetLocationPermissionRespon" +
            "se")]
        System.Threading.Tasks.Task<MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetLocationPermissionResult1> GetLocationPermissionAsync(MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetLocationPermissionParameter parameter);
    }
}
#pragma warning restore 1591
