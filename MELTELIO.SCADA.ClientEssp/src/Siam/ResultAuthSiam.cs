/*
 * Holds the outcome of a two-step password authentication, an initial request followed by a
 * challenge, each with an optional status, together with any exception raised. Success needs both
 * steps answered with NoError and no exception. A denial is any answered step whose status is one
 * of six fixed values. Error texts report only the first step that failed.
 */
using MELTELIO.SCADA.ClientEssp.ServiceSiam;
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.ClientEssp.Siam
{
    public class ResultAuthSiam : IResultAuth
    {
        public bool IsAuthenticated()
        {
            return Exception == null && AuthStatusPasswdAuthInit.HasValue && AuthStatusPasswdAuthInit == AuthStatus.NoError && AuthStatusPasswdAuthChall.HasValue && AuthStatusPasswdAuthChall == AuthStatus.NoError;
        }
        /// <summary>
        /// True when both steps answered and neither answer is a denial; unlike IsAuthenticated, it
        /// also holds for non-denial errors such as ChallengeInvalid.
        /// </summary>
        public bool IsAccess()
        {
            return AuthStatusPasswdAuthInit.HasValue && !IsAccessDenied(AuthStatusPasswdAuthInit.Value) && AuthStatusPasswdAuthChall.HasValue && !IsAccessDenied(AuthStatusPasswdAuthChall.Value);
        }
        public bool IsAccessDenied()
        {
            // Unanswered steps and the Exception are ignored here, so a result holding only an
            // exception is neither authenticated nor denied.
            return (AuthStatusPasswdAuthInit.HasValue && IsAccessDenied(AuthStatusPasswdAuthInit.Value)) || (AuthStatusPasswdAuthChall.HasValue && IsAccessDenied(AuthStatusPasswdAuthChall.Value));
        }
        private bool IsAccessDenied(AuthStatus authStatus)
        {
            switch (authStatus)
            {
                case AuthStatus.AuthenticationFailed:
                case AuthStatus.HardlockIsDisabled:
                case AuthStatus.HardlockNoScadaLicence:
                case AuthStatus.HardlockNotFound:
                case AuthStatus.PasswordChangeExpired:
                case AuthStatus.UserAccessRights:
                    return true;
            }
            return false;
        }

        public bool IsPasswordChangeExpired()
        {
            return AuthStatusPasswdAuthChall.HasValue && AuthStatusPasswdAuthChall.Value == AuthStatus.PasswordChangeExpired;
        }

        public List<string> GetTxtsError()
        {
            List<string> txts = new List<string>();
            if (Exception != null)
            {
                txts.Add(Exception.Message);
            }
            else if(!AuthStatusPasswdAuthInit.HasValue)
            {
                txts.Add("The authentication request failed.");
            }
            else if (AuthStatusPasswdAuthInit.Value != AuthStatus.NoError)
            {
                // Each failing step adds two entries, the message and then the member name in
                // brackets; InvalidSignature on the first step gives "The signature is invalid."
                // and " (InvalidSignature)".
                txts.Add(EnumText.GetTxtErrorAuthentication(AuthStatusPasswdAuthInit.Value));
                txts.Add(" (" + AuthStatusPasswdAuthInit.ToString() + ")");
            }
            else if(!AuthStatusPasswdAuthChall.HasValue)
            {
                txts.Add("The challenge request failed.");
            }
            else if (AuthStatusPasswdAuthChall.Value != AuthStatus.NoError)
            {
                txts.Add(EnumText.GetTxtErrorAuthentication(AuthStatusPasswdAuthChall.Value));
                txts.Add(" (" + AuthStatusPasswdAuthChall.ToString() + ")");
            }

            // With both steps at NoError and no exception, the list is empty.
            return txts;
        }
        public System.Exception Exception { get; set; }
        public AuthStatus? AuthStatusPasswdAuthInit { get; set; }
        public AuthStatus? AuthStatusPasswdAuthChall { get; set; }
        public DateTime? PasswordExpiration { get; set; }
        public byte UserLevel { get; set; }
    }
}
