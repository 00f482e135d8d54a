/*
 * Serializable output of GetUserPermissionCredentials: the user name, the generated user salt, the
 * derived password hash, the application type, and the MAC computed by that method.
 */
using MELTELIO.SCADA.Commons.Enum;
using System.Runtime.Serialization;

namespace MELTELIO.SIAM.ImpersonationAuth
{
    [DataContract]
    public class GetUserPermissionCredentialsResult
    {
        [DataMember]
        public string UserName;

        [DataMember]
        public byte[] HashedPasswd;

        [DataMember]
        public byte[] UserSalt;

        [DataMember]
        public AppSystem ApplicationType { get; set; }

        [DataMember]
        public byte[] MessageAuthenticationCode { get; set; }
    }
}
