/*
 * Wraps the outcome of a master-data-sync location-permission request: either an exception caught
 * during the request or the returned permission, whose impersonation auth status drives every
 * check. IsAuthenticated and IsAccessDenied sort that status into success and denial, and
 * GetTxtsError turns the same state into readable text. The exception takes priority over the
 * permission. The caller fills Exception and Permission before querying, since nothing here sets
 * them.
 */
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.ClientEssp.ServiceMasterDataSync;

namespace MELTELIO.SCADA.ClientEssp.MasterDataSync
{
    public class ResultAuthMasterDataSync : IResultAuth
    {
        /// <summary>
        /// All three must hold, so a result carrying both an Exception and a NoError permission
        /// counts as not authenticated.
        /// </summary>
        public bool IsAuthenticated()
        {
            return Exception == null && Permission!=null && Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.NoError;
        }
        /// <summary>
        /// Only credential, hardlock, password-expiry and rights statuses count as denied. Protocol
        /// statuses such as ChallengeInvalid, InvalidSignature or InvalidRequest are neither
        /// authenticated nor denied, so callers can tell them apart. A null Permission gives false
        /// even when Exception is set.
        /// </summary>
        public bool IsAccessDenied()
        {
            return Permission != null && (Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.AuthenticationFailed
                || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.HardlockIsDisabled
                || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.HardlockNoScadaLicence
                || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.HardlockNotFound
                || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.PasswordChangeExpired
                || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.UserAccessRights);
        }


        /// <summary>
        /// Always returns at least one entry, chosen in order of precedence: exception message,
        /// then missing permission, then status text. Only PasswordChangeExpired can add a second
        /// entry.
        /// </summary>
        public List<string> GetTxtsError()
        {
            var result = new List<string>();
            if (Exception != null) result.Add(Exception.Message);
            else if (Permission==null) result.Add($"No authentication started.");
            else switch (Permission.ImpersonationAuthResult.AuthStatus)
                {
                    case ServiceMasterDataSync.AuthStatus.AuthenticationFailed:
                        result.Add($"The authentication failed.");
                        break;
                    case ServiceMasterDataSync.AuthStatus.ChallengeInvalid:
                        result.Add($"The challenge is invalid.");
                        break;
                    case ServiceMasterDataSync.AuthStatus.HardlockIsDisabled:
                        result.Add($"The hardlock is disabled.");
                        break;
                    case ServiceMasterDataSync.AuthStatus.HardlockNoScadaLicence:
                        result.Add($"The hardlock has no SCADA license.");
                        break;
                    case ServiceMasterDataSync.AuthStatus.HardlockNotFound:
                        result.Add($"The hardlock is not available");
                        break;
                    case ServiceMasterDataSync.AuthStatus.InvalidAuthMethod:
                        result.Add($"The authentication method is invalid.");
                        break;
                    case ServiceMasterDataSync.AuthStatus.InvalidClientCertificate:
                        result.Add($"The client certificate is invalid.");
                        break;
                    case ServiceMasterDataSync.AuthStatus.InvalidRequest:
                        result.Add($"The request is invalid.");
                        break;
                    case ServiceMasterDataSync.AuthStatus.InvalidSignature:
                        result.Add($"The signature is invalid.");
                        break;
                    case ServiceMasterDataSync.AuthStatus.NoError:
                        result.Add($"No error.");
                        break;
                    case ServiceMasterDataSync.AuthStatus.PasswordChangeExpired:
                        // The trailing colon introduces the date line added next. ToLongDateString
                        // formats it with the current culture. Without a date the list holds only
                        // this line.
                        result.Add($"The password is expired:");
                        if (Permission.ImpersonationAuthResult.PasswordChangeExpired != null)
                            result.Add(Permission.ImpersonationAuthResult.PasswordChangeExpired.Value.ToLongDateString());
                        break;
                    case ServiceMasterDataSync.AuthStatus.UserAccessRights:
                        result.Add($"No authority.");
                        break;
                    default:
                        // Statuses without their own text fall back to the enum member name.
                        result.Add(Permission.ImpersonationAuthResult.AuthStatus.ToString());
                        break;
                }
            return result;
        }


        public Exception Exception { get; set; }
        public GetLocationPermissionResult1 Permission { get; set; }
    }
}
