namespace MELTELIO.SCADA.ClientEssp.ServiceUserMan {
    /// <summary>
    /// Kind of Server
    /// </summary>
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

    /// <summary>
    /// Identifier of the ScadaUserLevel
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaUserLevel", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SCADA.Commons.Enum.Authorities")
    ]
    public enum ScadaUserLevel : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Supervisor1 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Supervisor2 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Developer = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Service0 = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Service1 = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Service2 = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customer1 = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customer2 = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customer3 = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 255,
    }

    /// <summary>
    /// Kind of ScadaUser
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScadaUserType", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public enum ScadaUserType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceCode = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Customer = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Meltelio = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserSyncStatus", Namespace="http://schemas.datacontract.org/2004/07/MELTELIO.SMD.DataContract.Model")]
    public enum UserSyncStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Finished = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Create = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Update = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delete = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PasswordUpdate = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FinishedManually = 5,
    }
}
