/*
 * Outcome of a user management authentication, holding the permission result returned by the
 * service or the exception raised while getting it. Success needs no exception and an
 * impersonation status of NoError in the permission. The same six statuses as in the password
 * authentication result count as a denial. The error texts map the status to a message and add the
 * expiry date for an expired password.
 */
using System.Collections.Generic;
using MELTELIO.SCADA.ClientEssp.ServiceUserMan;

namespace MELTELIO.SCADA.ClientEssp.UserMan
{
    public class ResultAuthUserMan : IResultAuth
    {
        public bool IsAuthenticated()
        {
            // A missing Permission counts as not authenticated.
            return Exception == null && Permission != null && Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.NoError;
        }
        public bool IsAccessDenied()
        {
            // A missing Permission or an exception alone is not a denial, so the SessionBase
            // failover goes on to further addresses in that case.
            return Permission != null
                && (
                    Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.AuthenticationFailed
                    || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.HardlockIsDisabled
                    || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.HardlockNoScadaLicence
                    || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.HardlockNotFound
                    || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.PasswordChangeExpired
                    || Permission.ImpersonationAuthResult.AuthStatus == AuthStatus.UserAccessRights);
        }

        public List<string> GetTxtsError()
        {
            List<string> txts = new List<string>();
            // Checked first, so an exception hides whatever status Permission holds.
            if (Exception != null)
            {
                txts.Add(Exception.Message);
            }
            else if (Permission == null)
            {
                txts.Add("No authentication started.");
            }
            else
            {
                switch (Permission.ImpersonationAuthResult.AuthStatus)
                {
                    case AuthStatus.AuthenticationFailed:
                        txts.Add("The authentication failed.");
                        break;
                    case AuthStatus.ChallengeInvalid:
                        txts.Add("The challenge is invalid.");
                        break;
                    case AuthStatus.HardlockIsDisabled:
                        txts.Add("The hardlock is disabled.");
                        break;
                    case AuthStatus.HardlockNoScadaLicence:
                        txts.Add("The hardlock has no SCADA license.");
                        break;
                    case AuthStatus.HardlockNotFound:
                        txts.Add("The hardlock is not available");
                        break;
                    case AuthStatus.InvalidAuthMethod:
                        txts.Add("The authentication method is invalid.");
                        break;
                    case AuthStatus.InvalidClientCertificate:
                        txts.Add("The client certificate is invalid.");
                        break;
                    case AuthStatus.InvalidRequest:
                        txts.Add("The request is invalid.");
                        break;
                    case AuthStatus.InvalidSignature:
                        txts.Add("The signature is invalid.");
                        break;
                    case AuthStatus.NoError:
                        // Unlike the password authentication result, a successful status still
                        // yields one entry; ResultAction asks for these texts only when the result
                        // is not authenticated.
                        txts.Add("No error.");
                        break;
                    case AuthStatus.PasswordChangeExpired:
                        // The expiry date, when present, is a separate entry after this heading,
                        // in the current culture's long date format.
                        txts.Add("The password is expired:");
                        if (Permission.ImpersonationAuthResult.PasswordChangeExpired.HasValue)
                        {
                            txts.Add(Permission.ImpersonationAuthResult.PasswordChangeExpired.Value.ToLongDateString());
                        }
                        break;
                    case AuthStatus.UserAccessRights:
                        txts.Add("No authority.");
                        break;
                    default:
                        // Statuses without their own text fall back to the enum member name.
                        txts.Add(Permission.ImpersonationAuthResult.AuthStatus.ToString());
                        break;
                }
            }
            return txts;
        }
        public System.Exception Exception { get; set; }
        public GetApplicationPermissionResult1 Permission { get; set; }
    }
}
