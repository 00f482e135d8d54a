namespace MELTELIO.SCADA.ClientEssp.ServiceSiam {
    
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Auth" +
        "entication")]
    public enum AuthStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthenticationFailed = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoError = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserAccessRights = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HardlockNotFound = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HardlockIsDisabled = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HardlockNoScadaLicence = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidAuthMethod = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChallengeInvalid = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidRequest = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidClientCertificate = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidSignature = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordChangeExpired = 11,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangePasswdStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authe" +
        "ntication")]
    public enum ChangePasswdStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OldPasswordNotMatching = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordIsEqualToPrevious = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordPolicyInjury = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidChangeRequest = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlActionGroupStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Author" +
        "ization")]
    public enum ControlActionGroupStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoError = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LimitReachedPlant = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LimitReachedLocation = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GroupNotGranted = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocationNotControllable = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocationInBlackList = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.TokenSig" +
        "ning")]
    public enum TokenStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidMasterData = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoError = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserUnknown = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlantUnknown = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WrongProtocolState = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidRequest = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidToken = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoPermissionForRequestedGroupsOrLimitReached = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocationInBlackList = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScadaVersionNotSupported = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoPermissionForScadaLoc = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BusyTokenRequest = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidApplicationType = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoPermissionForApplicationType = 13,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="MELTELIO.SIAM.ServiceContract-2", ConfigurationName="MELTELIO.SCADA.ClientEssp.ServiceSiam.IProxyScadaRemote")]
    public interface IProxyScadaRemote {
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorization/GetProtocolTokenConfig", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorization/GetProtocolTokenConfigResponse" +
            "")]
        System.Threading.Tasks.Task<GetProtocolTokenConfigResult> GetProtocolTokenConfigAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorizationScadaRemote/GetUserRoleI" +
            "nfo", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorizationScadaRemote/GetUserRole" +
            "InfoResponse")]
        System.Threading.Tasks.Task<GetUserRoleInfoResult> GetUserRoleInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/AuthenticateWithPasswdInit", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/AuthenticateWithPasswdInit" +
            "Response")]
        System.Threading.Tasks.Task<AuthenticateWithPasswdInitResult> AuthenticateWithPasswdInitAsync(AuthenticateWithPasswdInitParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/AuthenticateWithPasswdInit2", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/AuthenticateWithPasswdInit" +
            "2Response")]
        System.Threading.Tasks.Task<AuthenticateWithPasswdInitResult2> AuthenticateWithPasswdInit2Async(AuthenticateWithPasswdInitParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/AuthenticateWithPasswdChal" +
            "lenge", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/AuthenticateWithPassw" +
            "dChallengeResponse")]
        System.Threading.Tasks.Task<AuthenticateWithPasswdChallengeResult> AuthenticateWithPasswdChallengeAsync(AuthenticateWithPasswdChallengeParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetToken", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetTokenResponse")]
        System.Threading.Tasks.Task<GetTokenResult1> GetTokenAsync(GetTokenParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetAppToken", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetAppTokenResponse")]
        System.Threading.Tasks.Task<GetAppTokenResult1> GetAppTokenAsync(GetAppTokenParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/ChangePasswd", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/ChangePasswdResponse")]
        System.Threading.Tasks.Task<ChangePasswdResult> ChangePasswdAsync(ChangePasswdParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetUsernameByHash", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetUsernameByHashRespons" +
            "e")]
        System.Threading.Tasks.Task<GetUsernameByHashResult> GetUsernameByHashAsync(GetUsernameByHashParameter parameter);

        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IAuthenticationProxy/GetScadaResponseToText", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IAuthenticationProxy/GetScadaResponseToTextRespons" +
            "e")]
        System.Threading.Tasks.Task<GetScadaResponseToTextResult> GetScadaResponseToTextAsync(GetScadaResponseToTextParameter parameter);
    }
}
