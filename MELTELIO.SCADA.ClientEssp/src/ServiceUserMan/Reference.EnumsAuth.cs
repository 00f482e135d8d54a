namespace MELTELIO.SCADA.ClientEssp.ServiceUserMan {
    
    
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
}
