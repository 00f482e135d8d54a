using MELTELIO.SCADA.Commons.ClientBase; // Interface: IResultAuth
using MELTELIO.SCADA.ClientEssp.ServiceSiam; // AuthStatus
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.SIAM.ClientEnduser
{
    /// <summary>
    /// Result of an authentication process.
    /// </summary>
    public class ResultAuth : IResultAuth
    {
        public Exception Exception { get; set; }
        public AuthStatus? AuthStatusPasswdAuthInit { get; set; }
        public AuthStatus? AuthStatusPasswdAuthChall { get; set; }

        public DateTime? PasswordExpiration { get; set; }
        public byte UserLevel { get; set; }

        /// <summary>
        /// Check if there were any communication errors and the wrapps were successful.
        /// </summary>
        /// <returns>
        /// True, if ok, else false.
        /// </returns>
        public bool IsAuthenticated()
        {
            // Both exchange steps must have reported NoError and no exception may have been
            // caught; a missing challenge status counts as not authenticated.
            return Exception == null && AuthStatusPasswdAuthInit != null && 
                AuthStatusPasswdAuthInit == AuthStatus.NoError &&
                AuthStatusPasswdAuthChall != null &&
                AuthStatusPasswdAuthChall == AuthStatus.NoError;
        }

        /// <summary>
        /// Check if access is allowed.
        /// </summary>
        /// <returns>
        /// True, if allowed, else false (denied or unknown).
        /// </returns>
        public bool IsAccess()
        {
            // Null statuses count as not allowed, so a failed or skipped step never reads as
            // access. This ignores Exception, so a thrown error after two non-denying statuses
            // still yields true.
            return AuthStatusPasswdAuthInit != null && !IsAccessDenied(AuthStatusPasswdAuthInit.Value)
                && AuthStatusPasswdAuthChall != null && !IsAccessDenied(AuthStatusPasswdAuthChall.Value);
        }

        /// <summary>
        /// Check if access is denied.
        /// </summary>
        /// <returns>
        /// True, if access is denied, else false (allowed or unknown).
        /// </returns>
        public bool IsAccessDenied()
        {
            // Not the negation of IsAccess: with a status missing or non-denying (for example
            // InvalidSignature) both can return false.
            return (AuthStatusPasswdAuthInit != null && IsAccessDenied(AuthStatusPasswdAuthInit.Value)) ||
                (AuthStatusPasswdAuthChall != null && IsAccessDenied(AuthStatusPasswdAuthChall.Value));
        }

        /// <summary>
        /// Check if an error was because of an access problem.
        /// </summary>
        /// <param name="authStatus">
        /// The authentication state.
        /// </param>
        /// <returns>
        /// True, if it is an authentication problem, else false.
        /// </returns>
        private bool IsAccessDenied(AuthStatus authStatus)
        {
            bool isAccessDenied = false;

            // Only these statuses mean the user is refused; protocol or request errors such as
            // ChallengeInvalid are not treated as denial.
            switch (authStatus)
            {
                case AuthStatus.AuthenticationFailed:
                case AuthStatus.HardlockIsDisabled:
                case AuthStatus.HardlockNoScadaLicence:
                case AuthStatus.HardlockNotFound:
                case AuthStatus.PasswordChangeExpired:
                case AuthStatus.UserAccessRights:
                    isAccessDenied = true;
                    break;
            }

            return isAccessDenied;
        }

        /// <summary>
        /// Check if the password has expired.
        /// </summary>
        /// <returns>
        /// True, if expired, else false.
        /// </returns>
        public bool IsPasswordChangeExpired()
        {
            // Only the challenge step is checked; the same status from the init step is not
            // reported here.
            return AuthStatusPasswdAuthChall != null && AuthStatusPasswdAuthChall == AuthStatus.PasswordChangeExpired;
        }

        /// <summary>
        /// Computes a list of texts in order to describe the errors that
        /// occured during the authentication process.
        /// </summary>
        /// <returns>
        /// The collection of texts describing the errors. If no error,
        /// the list will be empty.
        /// </returns>
        public List<string> GetTxtsError()
        {
            List<string> txts = new List<string>();

            // The checks follow the order of the exchange, so only the first failure is reported
            // and the list holds at most two entries.
            if (Exception != null)
            {
                txts.Add(Exception.Message);
            }
            else if (AuthStatusPasswdAuthInit == null)
            {
                txts.Add("The authentication request failed.");
            }
            else if (AuthStatusPasswdAuthInit != AuthStatus.NoError)
            {
                txts.Add(EnumText.GetTxtErrorAuthentication(AuthStatusPasswdAuthInit.Value));
                // Added as a separate entry, so a caller that joins the list gets the text
                // followed by the enum name in brackets.
                txts.Add(" (" + AuthStatusPasswdAuthInit.ToString() + ")");
            }
            else if (AuthStatusPasswdAuthChall == null)
            {
                txts.Add("The challenge request failed.");
            }
            else if(AuthStatusPasswdAuthChall != AuthStatus.NoError)
            {
                txts.Add(EnumText.GetTxtErrorAuthentication(AuthStatusPasswdAuthChall.Value));
                txts.Add(" (" + AuthStatusPasswdAuthChall.ToString() + ")");
            }

            return txts;
        }
    }
}
