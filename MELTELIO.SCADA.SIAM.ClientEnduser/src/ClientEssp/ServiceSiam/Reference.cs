namespace MELTELIO.SCADA.ClientEssp.ServiceSiam {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Authe" +
        "ntication")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChangePasswdStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContra" +
        "ct.Authentication")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlActionGroupStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataCon" +
        "tract.Authorization")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TokenStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.SIAM.DataContract.Toke" +
        "nSigning")]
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
}


namespace MELTELIO.SCADA.ClientEssp.ServiceSiam {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="MELTELIO.SIAM.ServiceContract-2", ConfigurationName="ServiceSiam.IProxyScadaRemote", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IProxyScadaRemote {
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorization/GetProtocolTokenConfig", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorization/GetProtocolTokenConfigRespo" +
            "nse")]
        GetProtocolTokenConfigResult GetProtocolTokenConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorization/GetProtocolTokenConfig", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorization/GetProtocolTokenConfigRespo" +
            "nse")]
        System.Threading.Tasks.Task<GetProtocolTokenConfigResult> GetProtocolTokenConfigAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorizationScadaRemote/GetUserRoleI" +
            "nfo", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorizationScadaRemote/GetUserRoleI" +
            "nfoResponse")]
        GetUserRoleInfoResult GetUserRoleInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorizationScadaRemote/GetUserRoleI" +
            "nfo", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IAuthenticationAuthorizationScadaRemote/GetUserRoleI" +
            "nfoResponse")]
        System.Threading.Tasks.Task<GetUserRoleInfoResult> GetUserRoleInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/Authenticate" +
            "WithPasswdInit", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/Authenticate" +
            "WithPasswdInitResponse")]
        AuthenticateWithPasswdInitResult AuthenticateWithPasswdInit(AuthenticateWithPasswdInitParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/Authenticate" +
            "WithPasswdInit", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/Authenticate" +
            "WithPasswdInitResponse")]
        System.Threading.Tasks.Task<AuthenticateWithPasswdInitResult> AuthenticateWithPasswdInitAsync(AuthenticateWithPasswdInitParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/Authenticate" +
            "WithPasswdChallenge", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/Authenticate" +
            "WithPasswdChallengeResponse")]
        AuthenticateWithPasswdChallengeResult AuthenticateWithPasswdChallenge(AuthenticateWithPasswdChallengeParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/Authenticate" +
            "WithPasswdChallenge", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/Authenticate" +
            "WithPasswdChallengeResponse")]
        System.Threading.Tasks.Task<AuthenticateWithPasswdChallengeResult> AuthenticateWithPasswdChallengeAsync(AuthenticateWithPasswdChallengeParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetToken", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetTokenResponse" +
            "")]
        GetTokenResult1 GetToken(GetTokenParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetToken", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetTokenResponse" +
            "")]
        System.Threading.Tasks.Task<GetTokenResult1> GetTokenAsync(GetTokenParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetAppToken", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetAppTokenRespons" +
            "e")]
        GetAppTokenResult1 GetAppToken(GetAppTokenParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetAppToken", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetAppTokenRespons" +
            "e")]
        System.Threading.Tasks.Task<GetAppTokenResult1> GetAppTokenAsync(GetAppTokenParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/ChangePasswd", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/ChangePasswdResponse")]
        ChangePasswdResult ChangePasswd(ChangePasswdParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/ChangePasswd", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/ChangePasswdResponse")]
        System.Threading.Tasks.Task<ChangePasswdResult> ChangePasswdAsync(ChangePasswdParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetUsernameBy" +
            "Hash", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetUsernameBy" +
            "HashResponse")]
        GetUsernameByHashResult GetUsernameByHash(GetUsernameByHashParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetUsernameBy" +
            "Hash", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IScadaRemoteAuthentication/GetUsernameBy" +
            "HashResponse")]
        System.Threading.Tasks.Task<GetUsernameByHashResult> GetUsernameByHashAsync(GetUsernameByHashParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IAuthenticationProxy/GetScadaResponseToT" +
            "ext", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IAuthenticationProxy/GetScadaResponseToT" +
            "extResponse")]
        GetScadaResponseToTextResult GetScadaResponseToText(GetScadaResponseToTextParameter parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="MELTELIO.SIAM.ServiceContract-2/IAuthenticationProxy/GetScadaResponseToT" +
            "ext", ReplyAction="MELTELIO.SIAM.ServiceContract-2/IAuthenticationProxy/GetScadaResponseToT" +
            "extResponse")]
        System.Threading.Tasks.Task<GetScadaResponseToTextResult> GetScadaResponseToTextAsync(GetScadaResponseToTextParameter parameter);
    }
}
