/*
 * Reads master-data lists of sites, plants and sub-devices from a remote sync service over a
 * session that must first be authenticated. AuthenticateAsync builds the service client for one
 * endpoint and obtains a location permission using locally derived credentials. Each read method
 * wraps a paged fetch in the base class's CallServiceFuncAsync and turns its outcome into either
 * the item list or an error message. AcquireItemsAsync does the paging, and two static helpers
 * classify a fetched site.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using OneOf;
using OneOf.Types;
using MELTELIO.SIAM.ImpersonationAuth;
using MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync;

namespace MELTELIO.SCADA.ClientEssp.MasterDataSync
{
    public class SessionMasterDataSync : SessionBase<MasterDataSyncClient, IMasterDataSync>
    {

        #region Constructor

        public SessionMasterDataSync(Credential credential, List<String> endpointAddresses) : base(credential, endpointAddresses)
        { }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Creates the client for the chosen endpoint, asks the service for authentication
        /// parameters, derives credentials from them, then requests the location permission. Any
        /// exception, including an out-of-range idxEndpoint, is stored on the result instead of
        /// being thrown, so callers must check Exception.
        /// </summary>
        public override async Task<IResultAuth> AuthenticateAsync(int idxEndpoint)
        {
            var resultAuth = new ResultAuthMasterDataSync();
            try
            {
                // Assigning Client here replaces any earlier client, and the read methods later
                // call through this one.
                Client = new MasterDataSyncClient(MasterDataSyncClient.EndpointConfiguration.NetTcpBinding_IMasterDataSync,
                    new EndpointAddress(new Uri(EndpointAddresses[idxEndpoint]), new UpnEndpointIdentity("svc-sync@corp.example")));

                var authParamRes = await Client.GetAuthenticationParametersAsync();

                // Nonce, salt and size settings come from the server, so credentials are derived
                // fresh for each authentication; the request below carries only the hashed
                // password, user salt and MAC, not the plain password.
                var authCredentials = MELTELIO.SIAM.ImpersonationAuth.AuthenticationCredentials.GetUserPermissionCredentials(new GetUserPermissionCredentialsParameter()
                {
                    ApplicationType = MELTELIO.SCADA.Commons.Enum.AppSystem.MasterDataSync,
                    AuthenticatorFriendlyName = authParamRes.AuthenticatorName,
                    NonceAuthenticator = authParamRes.Nonce,
                    SaltAuthenticator = authParamRes.Salt,
                    Password = this.Credential.Password,
                    UserName = this.Credential.UserName,
                    HmacSha1Size = authParamRes.AuthProperties.HmacSha1Size,
                    NonceSize = authParamRes.AuthProperties.NonceSize,
                    PasswdHashSize = authParamRes.AuthProperties.PasswdHashSize,
                    Pbkdf2IterationCount = authParamRes.AuthProperties.Pbkdf2IterationCount,
                    SaltSize = authParamRes.AuthProperties.SaltSize
                });
                resultAuth.Permission = await Client.GetLocationPermissionAsync(new GetLocationPermissionParameter()
                {
                    AuthenticationCredentials = new UserPermissionCredentials()
                    {
                        ApplicationType = SCADA.ClientEssp.ServiceMasterDataSync.AppSystem.MasterDataSync,
                        MessageAuthenticationCode = authCredentials.MessageAuthenticationCode,
                        UserCredentials = new ImpersonationUserCredentials()
                        {
                            HashedPasswd = authCredentials.HashedPasswd,
                            UserName = authCredentials.UserName,
                            UserSalt = authCredentials.UserSalt
                        }
                    }
                });

                return resultAuth;
            }
            catch (Exception exc)
            {
                resultAuth.Exception = exc;
                return resultAuth;
            }
        }

        public async Task<OneOf<IEnumerable<ScadaRemoteLocation>, Error<string>>> ReadSitesAsync(Action progress = null)
        {
            var resultRaw = await CallServiceFuncAsync(async () =>
            {
                return await AcquireItemsAsync(Client.GetScadaLocationsAsync, progress);
            });
            // A failed call takes precedence over a failed authentication; the item list is
            // returned only when neither holds an exception.
            return resultRaw.Exception != null ? new Error<string>(resultRaw.Exception.Message)
                : resultRaw.ResultAuth?.Exception != null ? new Error<string>(resultRaw.ResultAuth.Exception.Message)
                    : resultRaw.Object;
        }

        /// <summary>
        /// Same pattern as ReadSitesAsync, reading plants through GetScadaPlantsAsync.
        /// </summary>
        public async Task<OneOf<IEnumerable<ScadaRemotePlant>, Error<string>>> ReadDevicesAsync(Action progress = null)
        {
            var resultRaw = await CallServiceFuncAsync(async () =>
            {
                return await AcquireItemsAsync(Client.GetScadaPlantsAsync, progress);
            });
            return resultRaw.Exception != null ? new Error<string>(resultRaw.Exception.Message)
                : resultRaw.ResultAuth?.Exception != null ? new Error<string>(resultRaw.ResultAuth.Exception.Message)
                    : resultRaw.Object;
        }

        /// <summary>
        /// Same pattern as ReadSitesAsync, reading sub-devices through GetScadaSubDevicesAsync.
        /// </summary>
        public async Task<OneOf<IEnumerable<ScadaRemoteSubDevice>, Error<string>>> ReadSubDevicesAsync(Action progress = null)
        {
            var resultRaw = await CallServiceFuncAsync(async () =>
            {
                return await AcquireItemsAsync(Client.GetScadaSubDevicesAsync, progress);
            });
            return resultRaw.Exception != null ? new Error<string>(resultRaw.Exception.Message)
                : resultRaw.ResultAuth?.Exception != null ? new Error<string>(resultRaw.ResultAuth.Exception.Message)
                    : resultRaw.Object;
        }

        /// <summary>
        /// Reads pages of 2000 until a page comes back short. With 2000, 2000 and 500 items, the
        /// offset is 2000, then 4000, matching the count each time, then 6000 against 4500, so the
        /// loop stops. With exactly 4000 items, a third call returns none and ends the loop.
        /// </summary>
        private async Task<List<T>> AcquireItemsAsync<T>(Func<ChangedPagedRead, Task<List<T>>> func, Action progress)
        {
            var items = new List<T>();
            var chgedPgRead = new ChangedPagedRead() { LimitMax = 2000, LimitPos = 0 };
            do
            {
                // The same request object is passed on every call, and only its offset changes
                // between pages.
                items.AddRange(await func(chgedPgRead));
                chgedPgRead.LimitPos += chgedPgRead.LimitMax;
                // Called once per page, including a final empty page.
                progress?.Invoke();
            } while (chgedPgRead.LimitPos == items.Count);
            return items;
        }

        #endregion Public methods

        #region Public and internal methods

        /// <summary>
        /// A site counts as active only when it is in the current list and has no turn-off date.
        /// </summary>
        public static bool IsActive(ScadaRemoteLocation scadaRemoteLocation) =>
            scadaRemoteLocation.IsInCurrentList && scadaRemoteLocation.TurnOffDate == null;

        /// <summary>
        /// A missing LocationConnectionData yields false; either IP alone is enough for true.
        /// </summary>
        public static bool HasConnection(ScadaRemoteLocation scadaRemoteLocation) =>
            scadaRemoteLocation.LocationConnectionData?.Ip1 != null || scadaRemoteLocation.LocationConnectionData?.Ip2 != null;

        #endregion Public and internal methods
    }
}
