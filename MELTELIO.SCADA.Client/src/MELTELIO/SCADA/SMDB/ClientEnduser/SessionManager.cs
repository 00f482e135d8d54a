/*
 * Authenticates a user session against a master-data sync service and wraps the outcome in a
 * result object that callers can query. Session.AuthenticateAsync creates a client for one chosen
 * endpoint and fetches the server's authentication parameters. It derives credentials locally from
 * those parameters plus the stored user name and password, then sends them to request location
 * permissions. ResultAuth holds either the caught exception or the returned permission, and its
 * three methods read only those two values to classify the outcome and build messages. Client is
 * reassigned on every call, so it refers to the client of the last endpoint tried.
 */
using MELTELIO.SCADA.Commons.ClientBase;
using MELTELIO.SCADA.SMDB.ClientEnduser.Service;
using MELTELIO.SIAM.ImpersonationAuth;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.SMDB.ClientEnduser
{
    public class ResultAuth : IResultAuth
    {
        public Exception Exception { get; set; }
        public GetLocationPermissionResult1 Permission { get; set; }

        /// <summary>
        /// True only when a permission came back with one of the six listed refusal statuses.
        /// Statuses such as InvalidSignature or ChallengeInvalid make this false and also make
        /// IsAuthenticated false, so callers can tell refusals apart from other failures. A result
        /// from AuthenticateAsync that carries an exception always has a null Permission, so this
        /// returns false for it.
        /// </summary>
        public bool IsAccessDenied()
        {
            return Permission != null &&
                (
                    Permission.ImpersonationAuthResult.AuthStatus == Service.AuthStatus.AuthenticationFailed ||
                    Permission.ImpersonationAuthResult.AuthStatus == Service.AuthStatus.HardlockIsDisabled ||
                    Permission.ImpersonationAuthResult.AuthStatus == Service.AuthStatus.HardlockNoScadaLicence ||
                    Permission.ImpersonationAuthResult.AuthStatus == Service.AuthStatus.HardlockNotFound ||
                    Permission.ImpersonationAuthResult.AuthStatus == Service.AuthStatus.PasswordChangeExpired ||
                    Permission.ImpersonationAuthResult.AuthStatus == Service.AuthStatus.UserAccessRights
                );
        }

        public bool IsAuthenticated()
        {
            // All three conditions must hold; a NoError status alongside a stored exception still
            // counts as not authenticated.
            return Exception == null && Permission != null && Permission.ImpersonationAuthResult.AuthStatus == Service.AuthStatus.NoError;
        }

        /// <summary>
        /// The exception message wins over any status. With neither an exception nor a permission,
        /// a single fixed message is returned. Otherwise each status adds one message, except
        /// PasswordChangeExpired, which adds the expiry date as a second entry when the server sent
        /// one.
        /// </summary>
        public List<string> GetTxtsError()
        {
            List<string> txts = new List<string>();
            if (Exception != null)
                txts.Add(Exception.Message);
            else
            {
                // Returns a fresh list here instead of adding to txts; the result is the same
                // one-entry list.
                if (Permission == null)
                    return new List<string>() { @"No authentication started." };
                else
                    switch (Permission.ImpersonationAuthResult.AuthStatus)
                    {
                        case Service.AuthStatus.AuthenticationFailed:
                            txts.Add("The authentication failed.");
                            break;
                        case Service.AuthStatus.ChallengeInvalid:
                            txts.Add("The challenge is invalid.");
                            break;
                        case Service.AuthStatus.HardlockIsDisabled:
                            txts.Add("The hardlock is disabled.");
                            break;
                        case Service.AuthStatus.HardlockNoScadaLicence:
                            txts.Add("The hardlock has no SCADA license.");
                            break;
                        case Service.AuthStatus.HardlockNotFound:
                            txts.Add("The hardlock is not available");
                            break;
                        case Service.AuthStatus.InvalidAuthMethod:
                            txts.Add("The authentication method is invalid.");
                            break;
                        case Service.AuthStatus.InvalidClientCertificate:
                            txts.Add("The client certificate is invalid.");
                            break;
                        case Service.AuthStatus.InvalidRequest:
                            txts.Add("The request is invalid.");
                            break;
                        case Service.AuthStatus.InvalidSignature:
                            txts.Add("The signature is invalid.");
                            break;
                        case Service.AuthStatus.NoError:
                            txts.Add("No error.");
                            break;
                        case Service.AuthStatus.PasswordChangeExpired:
                            txts.Add("The password is expired:");
                            if (Permission.ImpersonationAuthResult.PasswordChangeExpired.HasValue)
                                txts.Add(Permission.ImpersonationAuthResult.PasswordChangeExpired.Value.ToLongDateString());
                            break;
                        case Service.AuthStatus.UserAccessRights:
                            txts.Add("No authority.");
                            break;
                        // Statuses without their own case fall back to the enum member's name.
                        default:
                            txts.Add(Permission.ImpersonationAuthResult.AuthStatus.ToString());
                            break;
                    }
            }

            return txts;
        }
    }

    /// <summary>
    /// Binds the shared session base to the master-data sync client and its service contract.
    /// </summary>
    public class Session : SessionBase<MasterDataSyncClient, IMasterDataSync>
    {
        public Session(Credential credential, string cfgNameEndpoint, List<string> endpointAddresses) : base(credential, cfgNameEndpoint, endpointAddresses) { }

        /// <summary>
        /// iIdxEndpoint selects from EndpointAddresses. An out-of-range index or a malformed URI
        /// fails inside the try block, so it is reported through the result and is not thrown.
        /// </summary>
        public async override Task<IResultAuth> AuthenticateAsync(int iIdxEndpoint)
        {
            ResultAuth resultAuth = new ResultAuth();

            try
            {
                // The channel is given a user principal name identity that the service must match,
                // and no extra address headers.
                Client = new MasterDataSyncClient(CfgNameEndpoint, new EndpointAddress(new Uri(EndpointAddresses[iIdxEndpoint]),
                    EndpointIdentity.CreateUpnIdentity("svc-scada-hmi@corp.example"),
                    Array.Empty<AddressHeader>()));
                // This call must come first, because the nonce, salt, authenticator name and size
                // settings it returns feed the credential derivation below.
                GetAuthenticationParameterResult currentAuthSetting = await Client.GetAuthenticationParametersAsync();

                GetUserPermissionCredentialsParameter parameter = new GetUserPermissionCredentialsParameter
                {
                    ApplicationType = Commons.Enum.AppSystem.MasterDataSync,
                    AuthenticatorFriendlyName = currentAuthSetting.AuthenticatorName,
                    NonceAuthenticator = currentAuthSetting.Nonce,
                    SaltAuthenticator = currentAuthSetting.Salt,
                    Password = Credential.Password,
                    UserName = Credential.UserName,
                    HmacSha1Size = currentAuthSetting.AuthProperties.HmacSha1Size,
                    NonceSize = currentAuthSetting.AuthProperties.NonceSize,
                    PasswdHashSize = currentAuthSetting.AuthProperties.PasswdHashSize,
                    Pbkdf2IterationCount = currentAuthSetting.AuthProperties.Pbkdf2IterationCount,
                    SaltSize = currentAuthSetting.AuthProperties.SaltSize,
                };
                // Derivation runs locally. The request built next carries only its outputs (hashed
                // password, user salt, user name and MAC), not Credential.Password.
                GetUserPermissionCredentialsResult userPermissionCredentials = AuthenticationCredentials.GetUserPermissionCredentials(parameter);

                // Permission is assigned only if this call completes; on any earlier failure it
                // stays null.
                resultAuth.Permission = await Client.GetLocationPermissionAsync(new GetLocationPermissionParameter
                {
                    AuthenticationCredentials = new Service.UserPermissionCredentials
                    {
                        ApplicationType = Service.AppSystem.MasterDataSync,
                        MessageAuthenticationCode = userPermissionCredentials.MessageAuthenticationCode,
                        UserCredentials = new Service.ImpersonationUserCredentials
                        {
                            HashedPasswd = userPermissionCredentials.HashedPasswd,
                            UserName = userPermissionCredentials.UserName,
                            UserSalt = userPermissionCredentials.UserSalt,
                        },
                    }
                });
            }
            catch (Exception ex)
            {
                // Any failure, including client construction, either service call or the
                // derivation, ends up here. The method therefore never throws, and callers read
                // the outcome from the returned result.
                resultAuth.Exception = ex;
            }

            return resultAuth;
        }
    }
}
