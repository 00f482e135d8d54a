namespace MELTELIO.SCADA.ForecastProvider.Service
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ForecastProviderClient : System.ServiceModel.ClientBase<ForecastProvider.Service.IForecastProvider>, ForecastProvider.Service.IForecastProvider
    {
        public ForecastProviderClient()
        {
        }

        public ForecastProviderClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public ForecastProviderClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public ForecastProviderClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public ForecastProviderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public ForecastProvider.Service.GetForecastByPositionResponse GetForecastByPosition(ForecastProvider.Service.GetForecastByPositionRequest request)
        {
            return base.Channel.GetForecastByPosition(request);
        }

        public System.Threading.Tasks.Task<ForecastProvider.Service.GetForecastByPositionResponse> GetForecastByPositionAsync(ForecastProvider.Service.GetForecastByPositionRequest request)
        {
            return base.Channel.GetForecastByPositionAsync(request);
        }

        public ForecastProvider.Service.GetForecastByPlantResponse GetForecastByPlant(ForecastProvider.Service.GetForecastByPlantRequest request)
        {
            return base.Channel.GetForecastByPlant(request);
        }

        public System.Threading.Tasks.Task<ForecastProvider.Service.GetForecastByPlantResponse> GetForecastByPlantAsync(ForecastProvider.Service.GetForecastByPlantRequest request)
        {
            return base.Channel.GetForecastByPlantAsync(request);
        }

        public ForecastProvider.Service.GetForecastsByPositionsResponse GetForecastsByPositions(ForecastProvider.Service.GetForecastsByPositionsRequest request)
        {
            return base.Channel.GetForecastsByPositions(request);
        }

        public System.Threading.Tasks.Task<ForecastProvider.Service.GetForecastsByPositionsResponse> GetForecastsByPositionsAsync(ForecastProvider.Service.GetForecastsByPositionsRequest request)
        {
            return base.Channel.GetForecastsByPositionsAsync(request);
        }

        public ForecastProvider.Service.GetForecastsByPlantsResponse GetForecastsByPlants(ForecastProvider.Service.GetForecastsByPlantsRequest request)
        {
            return base.Channel.GetForecastsByPlants(request);
        }

        public System.Threading.Tasks.Task<ForecastProvider.Service.GetForecastsByPlantsResponse> GetForecastsByPlantsAsync(ForecastProvider.Service.GetForecastsByPlantsRequest request)
        {
            return base.Channel.GetForecastsByPlantsAsync(request);
        }

        public ForecastProvider.Service.GetLatestCalculationTimestampByPlantResponse GetLatestCalculationTimestampByPlant(ForecastProvider.Service.GetLatestCalculationTimestampByPlantRequest request)
        {
            return base.Channel.GetLatestCalculationTimestampByPlant(request);
        }

        public System.Threading.Tasks.Task<ForecastProvider.Service.GetLatestCalculationTimestampByPlantResponse> GetLatestCalculationTimestampByPlantAsync(ForecastProvider.Service.GetLatestCalculationTimestampByPlantRequest request)
        {
            return base.Channel.GetLatestCalculationTimestampByPlantAsync(request);
        }

        public ForecastProvider.Service.GetLatestCalculationTimestampByPositionResponse GetLatestCalculationTimestampByPosition(ForecastProvider.Service.GetLatestCalculationTimestampByPositionRequest request)
        {
            return base.Channel.GetLatestCalculationTimestampByPosition(request);
        }

        public System.Threading.Tasks.Task<ForecastProvider.Service.GetLatestCalculationTimestampByPositionResponse> GetLatestCalculationTimestampByPositionAsync(ForecastProvider.Service.GetLatestCalculationTimestampByPositionRequest request)
        {
            return base.Channel.GetLatestCalculationTimestampByPositionAsync(request);
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0", ConfigurationName = "ForecastProvider.Service.IForecastProvider")]
    public interface IForecastProvider
    {
        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastByPosition", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastByPositionResponse")]
        GetForecastByPositionResponse GetForecastByPosition(GetForecastByPositionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastByPosition", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastByPositionResponse")]
        System.Threading.Tasks.Task<GetForecastByPositionResponse> GetForecastByPositionAsync(GetForecastByPositionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastByPlant", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastByPlantResponse")]
        GetForecastByPlantResponse GetForecastByPlant(GetForecastByPlantRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastByPlant", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastByPlantResponse")]
        System.Threading.Tasks.Task<GetForecastByPlantResponse> GetForecastByPlantAsync(GetForecastByPlantRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastsByPositions", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastsByPositionsResponse")]
        GetForecastsByPositionsResponse GetForecastsByPositions(GetForecastsByPositionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastsByPositions", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastsByPositionsResponse")]
        System.Threading.Tasks.Task<GetForecastsByPositionsResponse> GetForecastsByPositionsAsync(GetForecastsByPositionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastsByPlants", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastsByPlantsResponse")]
        GetForecastsByPlantsResponse GetForecastsByPlants(GetForecastsByPlantsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastsByPlants", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetForecastsByPlantsResponse")]
        System.Threading.Tasks.Task<GetForecastsByPlantsResponse> GetForecastsByPlantsAsync(GetForecastsByPlantsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatestCalculationTimestampByPlant", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatestCalculationTimestampByPlantResponse")]
        GetLatestCalculationTimestampByPlantResponse GetLatestCalculationTimestampByPlant(GetLatestCalculationTimestampByPlantRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatestCalculationTimestampByPlant", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatestCalculationTimestampByPlantResponse")]
        System.Threading.Tasks.Task<GetLatestCalculationTimestampByPlantResponse> GetLatestCalculationTimestampByPlantAsync(GetLatestCalculationTimestampByPlantRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatestCalculationTimestampByPosition", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatestCalculationTimestampByPositionResponse")]
        GetLatestCalculationTimestampByPositionResponse GetLatestCalculationTimestampByPosition(GetLatestCalculationTimestampByPositionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatestCalculationTimestampByPosition", ReplyAction = "MELTELIO.EOCC.ForecastProvider.ServiceContract-1.0.0/IForecastProvider/GetLatestCalculationTimestampByPositionResponse")]
        System.Threading.Tasks.Task<GetLatestCalculationTimestampByPositionResponse> GetLatestCalculationTimestampByPositionAsync(GetLatestCalculationTimestampByPositionRequest request);
    }
}

namespace MELTELIO.SCADA.SMDB.ClientEnduser.Service
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AppSystem", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.Commons.Enum")]
    public enum AppSystem : uint
    {
        /// <summary>
        /// Bezeichnet einen AEWD bzw. MasterDataEditor
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterDataEditor = 1,

        /// <summary>
        /// Bezeichnet die SDBMS
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sdbms = 2,

        /// <summary>
        /// Bezeichnet den Connector für die ESMR
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Esmr = 3,

        /// <summary>
        /// Bezeichnet die SCADA-Remote-Umgebung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScadaRemote = 4,

        /// <summary>
        /// Bezeichnet die SCADA-UserManagement-Umgebung
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserMan = 5,

        /// <summary>
        /// Bezeichnet den Connector für die ESDE
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Esde = 6,

        /// <summary>
        /// Bezeichnet den OperationProxy
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationProxy = 7,

        /// <summary>
        /// Bezeichnet den ForecastProvider
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForecastProvider = 8,

        /// <summary>
        /// Bezeichnet den Connector für die Master Daten Synchronisation
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MasterDataSync = 9,
    }

    /// <summary>
    /// Authentifizierung am SIAM
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AuthStatus", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authentication")]
    public enum AuthStatus : int
    {
        /// <summary>
        /// Authentifizierung fehlgeschlagen
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthenticationFailed = 0,

        /// <summary>
        /// Authentifizierung erfolgreich
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoError = 1,

        /// <summary>
        /// Der Benutzer hat keine Rechtezur Authentifizierung an diesem System.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserAccessRights = 2,

        /// <summary>
        /// Es wurde kein Hardlock gefunden.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HardlockNotFound = 3,

        /// <summary>
        /// Der Hardlock ist deaktiviert.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HardlockIsDisabled = 4,

        /// <summary>
        /// Der Hardlock enthält keine Lizenz für dieses System.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HardlockNoScadaLicence = 5,

        /// <summary>
        /// Die Authentifizierungsmethode ist nicht zugelassen.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidAuthMethod = 6,

        /// <summary>
        /// Die berechnete Challenge war ungültig.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChallengeInvalid = 7,

        /// <summary>
        /// Der SIAM konnte das Request-SOAP-Objekt nicht auswerten.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidRequest = 8,

        /// <summary>
        /// Das Client-Zertifikat ist ungültig oder ungültig.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidClientCertificate = 9,

        /// <summary>
        /// Die Digitale Signatur des SOAP-Objekts ist ungültig.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidSignature = 10,

        /// <summary>
        /// Kennwort muss geändert werden
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordChangeExpired = 11,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "MELTELIO.SMD.DataContract-2.0.0", ConfigurationName = "Service.IMasterDataSync", SessionMode = System.ServiceModel.SessionMode.Required)]
    public interface IMasterDataSync
    {
        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumText", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumTextResponse")]
        System.Collections.Generic.List<PlantParameterEnumText> GetParameterEnumText(PagedRead pagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumText", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumTextResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<PlantParameterEnumText>> GetParameterEnumTextAsync(PagedRead pagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumTextRelations", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumTextRelationsResponse")]
        System.Collections.Generic.List<PlantParameterText> GetParameterEnumTextRelations(PagedRead pagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumTextRelations", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterEnumTextRelationsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<PlantParameterText>> GetParameterEnumTextRelationsAsync(PagedRead pagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetLastParameterEnumUpdate", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetLastParameterEnumUpdateResponse")]
        System.DateTime GetLastParameterEnumUpdate();

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetLastParameterEnumUpdate", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetLastParameterEnumUpdateResponse")]
        System.Threading.Tasks.Task<System.DateTime> GetLastParameterEnumUpdateAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterGroups", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterGroupsResponse")]
        System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, PlantParameterMainGroup>> GetParameterGroups();

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterGroups", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IParameter/GetParameterGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, PlantParameterMainGroup>>> GetParameterGroupsAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaLocations", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaLocationsResponse")]
        System.Collections.Generic.List<ScadaRemoteLocation> GetScadaLocations(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaLocations", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaLocationsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemoteLocation>> GetScadaLocationsAsync(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaPlants", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaPlantsResponse")]
        System.Collections.Generic.List<ScadaRemotePlant> GetScadaPlants(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaPlants", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaPlantsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemotePlant>> GetScadaPlantsAsync(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaSubDevices", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaSubDevicesResponse")]
        System.Collections.Generic.List<ScadaRemoteSubDevice> GetScadaSubDevices(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaSubDevices", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiteData/GetScadaSubDevicesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ScadaRemoteSubDevice>> GetScadaSubDevicesAsync(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextUpdates", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextUpdatesResponse")]
        System.Collections.Generic.List<ChangedStatusText> GetStatusTextUpdates(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextUpdates", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextUpdatesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedStatusText>> GetStatusTextUpdatesAsync(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextDeletes", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextDeletesResponse")]
        System.Collections.Generic.List<ChangedStatusText> GetStatusTextDeletes(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextDeletes", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IText/GetStatusTextDeletesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedStatusText>> GetStatusTextDeletesAsync(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextDeletes", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextDeletesResponse")]
        System.Collections.Generic.List<ChangedInfoText> GetInfoTextDeletes(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextDeletes", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextDeletesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedInfoText>> GetInfoTextDeletesAsync(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextUpdates", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextUpdatesResponse")]
        System.Collections.Generic.List<ChangedInfoText> GetInfoTextUpdates(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextUpdates", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/IText/GetInfoTextUpdatesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ChangedInfoText>> GetInfoTextUpdatesAsync(ChangedPagedRead changedPagedRead);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetAuthenticationParameters", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetAuthenticationParametersResponse")]
        GetAuthenticationParameterResult GetAuthenticationParameters();

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetAuthenticationParameters", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetAuthenticationParametersResponse")]
        System.Threading.Tasks.Task<GetAuthenticationParameterResult> GetAuthenticationParametersAsync();

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetApplicationPermission", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetApplicationPermissionResponse")]
        GetApplicationPermissionResult1 GetApplicationPermission(GetApplicationPermissionParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetApplicationPermission", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetApplicationPermissionResponse")]
        System.Threading.Tasks.Task<GetApplicationPermissionResult1> GetApplicationPermissionAsync(GetApplicationPermissionParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetLocationPermission", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetLocationPermissionResponse")]
        GetLocationPermissionResult1 GetLocationPermission(GetLocationPermissionParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetLocationPermission", ReplyAction = "MELTELIO.SMD.DataContract-2.0.0/ISiamAuthentication/GetLocationPermissionResponse")]
        System.Threading.Tasks.Task<GetLocationPermissionResult1> GetLocationPermissionAsync(GetLocationPermissionParameter parameter);
    }

    /// <summary>
    /// Wird dem Client übergeben und bezeichnet das aktuell verwendete ScadaServerType.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ScadaServerType", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public enum ScadaServerType : int
    {
        /// <summary>
        /// Der SMDB Server konnte die Systemversion nicht bestimmen
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,

        /// <summary>
        /// Es handelt sich um einen MD-Server
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dos = 1,

        /// <summary>
        /// Es handelt sich um einen ESLD-Server
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Esld = 2,

        /// <summary>
        /// Es handelt sich um einen SCADA-Server
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Edge = 3,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "StatusResetLockLevel", Namespace = "http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public enum StatusResetLockLevel : sbyte
    {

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
}
