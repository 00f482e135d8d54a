namespace MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatusResetLockLevel", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public enum StatusResetLockLevel : sbyte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        L0 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        L1 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        L2n = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        L2t = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        L2ns = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        L2ts = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaServerType", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public enum ScadaServerType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dos = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Esld = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Edge = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="MELTELIO.SMD.DataContract-2.0.0", ConfigurationName="MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync.IMasterDataSync")]
    public interface IMasterDataSync {
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumText", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumTextResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<PlantParameterEnumText>> GetParameterEnumTextAsync(PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumTextRelations", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumTextRelationsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<PlantParameterText>> GetParameterEnumTextRelationsAsync(PagedRead pagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IParameter/GetLastParameterEnumUpdate", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IParameter/GetLastParameterEnumUpdateResponse")]
        System.Threading.Tasks.Task<System.DateTime> GetLastParameterEnumUpdateAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterGroups", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, PlantParameterMainGroup>>> GetParameterGroupsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaLocations", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaLocationsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemoteLocation>> GetScadaLocationsAsync(ChangedPagedRead changedPagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaPlants", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaPlantsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemotePlant>> GetScadaPlantsAsync(ChangedPagedRead changedPagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaSubDevices", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaSubDevicesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemoteSubDevice>> GetScadaSubDevicesAsync(ChangedPagedRead changedPagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextUpdates", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextUpdatesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedStatusText>> GetStatusTextUpdatesAsync(ChangedPagedRead changedPagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextDeletes", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextDeletesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedStatusText>> GetStatusTextDeletesAsync(ChangedPagedRead changedPagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextDeletes", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextDeletesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedInfoText>> GetInfoTextDeletesAsync(ChangedPagedRead changedPagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextUpdates", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextUpdatesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedInfoText>> GetInfoTextUpdatesAsync(ChangedPagedRead changedPagedRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetAuthenticationParameters", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetAuthenticationParametersResponse")]
        System.Threading.Tasks.Task<GetAuthenticationParameterResult> GetAuthenticationParametersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetApplicationPermission", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetApplicationPermissionResponse")]
        System.Threading.Tasks.Task<GetApplicationPermissionResult1> GetApplicationPermissionAsync(GetApplicationPermissionParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetLocationPermission", ReplyAction="MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetLocationPermissionResponse")]
        System.Threading.Tasks.Task<GetLocationPermissionResult1> GetLocationPermissionAsync(GetLocationPermissionParameter parameter);
    }
}
