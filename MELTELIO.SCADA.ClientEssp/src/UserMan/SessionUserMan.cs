/*
 * Authenticates a user against the user management service and then reads that user's rights as
 * flags. Authentication asks the service for its parameters, builds the credential fields locally
 * from them and the stored user name and password, and sends only the derived values back to
 * request the application permission. The permission matrix becomes the Authorities flags, which
 * the IsAccess properties test, some of them combining several flags. Locations are read page by
 * page through the current client.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MELTELIO.SCADA.ClientEssp.ServiceUserMan;
using System.ServiceModel;
using MELTELIO.SIAM.ImpersonationAuth;

namespace MELTELIO.SCADA.ClientEssp.UserMan
{
    public class SessionUserMan : SessionBase<UsermanClient, IUserman>
    {
        public SessionUserMan(Credential credential, List<string> endpointAddresses) : base(credential, endpointAddresses)
        {
        }

        /// <summary>
        /// Each attempt builds a new client for the chosen address and stores it in Client before
        /// any request, so the reuse check and GetUriEndpoint in SessionBase see that client even
        /// when the attempt fails. Every exception is caught into the result, so this neither
        /// throws nor returns null.
        /// </summary>
        public override async Task<IResultAuth> AuthenticateAsync(int idxEndpoint)
        {
            ResultAuthUserMan resultAuth = new ResultAuthUserMan();
            try
            {
                // Uses the NetTcp configuration with an expected UPN identity for the server, and
                // takes the address from EndpointAddresses.
                Client = new UsermanClient(UsermanClient.EndpointConfiguration.NetTcpBinding_IUserman,
                    new EndpointAddress(new Uri(EndpointAddresses[idxEndpoint]), new UpnEndpointIdentity("service-account@identity.example"),
                        new System.ServiceModel.Channels.AddressHeader[0])
                    );
                // First round trip: the service supplies the nonce, salt and authenticator name,
                // and the sizes and iteration count to use.
                GetAuthenticationParameterResult getAuthenticationParameterResult = await Client.GetAuthenticationParametersAsync();
                // Combines those server values with the stored user name and password locally; the
                // SecureString is never put into the request below, only the hashed password, user
                // salt and message authentication code this step returns.
                MELTELIO.SIAM.ImpersonationAuth.GetUserPermissionCredentialsResult getUserPermissionCredentialsResult = AuthenticationCredentials.GetUserPermissionCredentials(new MELTELIO.SIAM.ImpersonationAuth.GetUserPermissionCredentialsParameter()
                {
                    ApplicationType = Commons.Enum.AppSystem.UserMan,
                    AuthenticatorFriendlyName = getAuthenticationParameterResult.AuthenticatorName,
                    NonceAuthenticator = getAuthenticationParameterResult.Nonce,
                    SaltAuthenticator = getAuthenticationParameterResult.Salt,
                    Password = Credential.Password,
                    UserName = Credential.UserName,
                    HmacSha1Size = getAuthenticationParameterResult.AuthProperties.HmacSha1Size,
                    NonceSize = getAuthenticationParameterResult.AuthProperties.NonceSize,
                    PasswdHashSize = getAuthenticationParameterResult.AuthProperties.PasswdHashSize,
                    Pbkdf2IterationCount = getAuthenticationParameterResult.AuthProperties.Pbkdf2IterationCount,
                    SaltSize = getAuthenticationParameterResult.AuthProperties.SaltSize,
                });

                // Second round trip: the status inside the returned permission decides
                // IsAuthenticated.
                resultAuth.Permission = await Client.GetApplicationPermissionAsync(new MELTELIO.SCADA.ClientEssp.ServiceUserMan.GetApplicationPermissionParameter()
                {
                    AuthenticationCredentials = new MELTELIO.SCADA.ClientEssp.ServiceUserMan.UserPermissionCredentials()
                    {
                        ApplicationType = MELTELIO.SCADA.ClientEssp.ServiceUserMan.AppSystem.UserMan,
                        MessageAuthenticationCode = getUserPermissionCredentialsResult.MessageAuthenticationCode,
                        UserCredentials = new MELTELIO.SCADA.ClientEssp.ServiceUserMan.ImpersonationUserCredentials()
                        {
                            HashedPasswd = getUserPermissionCredentialsResult.HashedPasswd,
                            UserName = getUserPermissionCredentialsResult.UserName,
                            UserSalt = getUserPermissionCredentialsResult.UserSalt
                        }
                    }
                });
                // The matrix is cast straight to the Authority flags. Authorities becomes None on
                // a non-NoError status, but keeps its earlier value if an exception is thrown
                // before this line.
                Authorities = resultAuth.IsAuthenticated() ? (Authority)resultAuth.Permission.PermissionMatrix : Authority.None;
            }
            catch(Exception ex)
            {
                resultAuth.Exception = ex;
            }
            return resultAuth;
        }

        /// <summary>
        /// Uses the current Client directly, outside the SessionBase failover and semaphore, so a
        /// prior successful authentication is needed. It keeps requesting while every page comes
        /// back full: with cntItemsPerReq 100 and LimitPos starting at 0, pages of 100 and then 40
        /// items give 140 items against a position of 200, and the loop stops.
        /// </summary>
        public async Task<List<Location>> GetLocations(uint cntItemsPerReq)
        {
            List<Location> locations = new List<Location>();
            PagedRead pages = new PagedRead() { LimitMax = cntItemsPerReq };
            do
            {
                locations.AddRange(await Client.GetLocationsAsync(pages));
                // A short page leaves the count behind the position and ends the loop; a last page
                // that is exactly full costs one more request.
                pages.LimitPos += pages.LimitMax;
            } while ((uint)locations.Count == pages.LimitPos);

            return locations;
        }
        /// <summary>
        /// None until an authentication succeeds, and None again whenever one ends with a
        /// non-NoError status.
        /// </summary>
        public Authority Authorities { get; private set; }

        /// <summary>
        /// Each IsAccess property tests flags of Authorities with HasFlag, which is true only when
        /// every bit of the tested flag is set.
        /// </summary>
        public bool IsAccessFullAdmin
        {
            get
            {
                return Authorities.HasFlag(Authority.FullAdmin);
            }
        }
        public bool IsAccessAuthorities
        {
            get
            {
                return Authorities.HasFlag(Authority.SetAuthorities);
            }
        }
        public bool IsAccessEditRoles
        {
            get
            {
                return Authorities.HasFlag(Authority.Roles);
            }
        }
        /// <summary>
        /// Tests the FullAdmin flag, the same as IsAccessFullAdmin.
        /// </summary>
        public bool IsAccessViewRelationsCaRole
        {
            get
            {
                return Authorities.HasFlag(Authority.FullAdmin);
            }
        }
        public bool IsAccessLimitException
        {
            get
            {
                return Authorities.HasFlag(Authority.LimitException);
            }
        }
        public bool IsAccessReadUserMeltelio
        {
            get
            {
                return Authorities.HasFlag(Authority.UserMeltelioRead);
            }
        }
        public bool IsAccessAddRemoveEditUserMeltelio
        {
            get
            {
                return Authorities.HasFlag(Authority.UserMeltelioEdit);
            }
        }
        public bool IsAccessReadUserServiceCode
        {
            get
            {
                return Authorities.HasFlag(Authority.UserServiceCodeRead);
            }
        }
        public bool IsAccessAddRemoveEditUserServiceCode
        {
            get
            {
                return Authorities.HasFlag(Authority.UserServiceCodeEdit);
            }
        }
        public bool IsAccessReadUserCustomer
        {
            get
            {
                return Authorities.HasFlag(Authority.UserCustomerRead);
            }
        }
        public bool IsAccessAddRemoveEditUserCustomer
        {
            get
            {
                return Authorities.HasFlag(Authority.UserCustomerEdit);
            }
        }

        /// <summary>
        /// Needs both the FullAdmin and UserMeltelioRead flags, while the two properties below need
        /// only one of three flags.
        /// </summary>
        public bool IsAccessUserList
        {
            get
            {
                return IsAccessFullAdmin && IsAccessReadUserMeltelio;
            }
        }

        /// <summary>
        /// True if reading any of the three user kinds is allowed.
        /// </summary>
        public bool IsAccessReadUser
        {
            get
            {
                return IsAccessReadUserMeltelio || IsAccessReadUserServiceCode || IsAccessReadUserCustomer;
            }
        }

        /// <summary>
        /// True if editing any of the three user kinds is allowed.
        /// </summary>
        public bool IsAccessAddRemoveEditUser
        {
            get
            {
                return IsAccessAddRemoveEditUserMeltelio || IsAccessAddRemoveEditUserCustomer || IsAccessAddRemoveEditUserServiceCode;
            }
        }
    }
}
