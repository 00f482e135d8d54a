/*
 * Maps status and validation enum values from the SIAM service to fixed English messages for
 * display. Each of the four static methods switches on one enum and returns a sentence. Only the
 * authentication mapping has a fallback, returning the enum name for values it does not list; the
 * other three return null for any unlisted value. ResultAuth uses the authentication mapping when
 * it builds its error list, and the token-validation mapping covers the codes that
 * Validator.ValidateTokenMetaData returns.
 */
using MELTELIO.SCADA.ClientEssp.ServiceSiam; // AuthStatus, TokenStatus, ControlActionGroupStatus

namespace MELTELIO.SCADA.SIAM.ClientEnduser
{
    public class EnumText
    {
        /// <summary>
        /// Returns a message for a failed authentication step. ResultAuth.GetTxtsError calls it
        /// only for a status other than NoError and adds the enum name in parentheses as a separate
        /// list entry.
        /// </summary>
        public static string GetTxtErrorAuthentication(AuthStatus authStatus)
        {
            string txt = null;

            switch (authStatus)
            {
                case AuthStatus.AuthenticationFailed:
                    txt = "The authentication failed.";
                    break;
                case AuthStatus.ChallengeInvalid:
                    txt = "The challenge is invalid.";
                    break;
                case AuthStatus.HardlockIsDisabled:
                    txt = "The hardlock is disabled.";
                    break;
                case AuthStatus.HardlockNoScadaLicence:
                    txt = "No licence available.";
                    break;
                case AuthStatus.HardlockNotFound:
                    txt = "The hardlock is unknown.";
                    break;
                case AuthStatus.InvalidAuthMethod:
                    txt = "The authentication method is invalid.";
                    break;
                case AuthStatus.InvalidClientCertificate:
                    txt = "The client certificate is invalid.";
                    break;
                case AuthStatus.InvalidRequest:
                    txt = "The request is invalid.";
                    break;
                case AuthStatus.InvalidSignature:
                    txt = "The signature is invalid.";
                    break;
                case AuthStatus.PasswordChangeExpired:
                    txt = "The deadline for changing the password has expired.";
                    break;
                case AuthStatus.UserAccessRights:
                    txt = "No authorization.";
                    break;
                default:
                    // A status not listed, for example NoError, falls back to its enum name, so
                    // this method never returns null.
                    txt = authStatus.ToString();
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Describes why a token request was refused. A status not listed in the switch leaves txt
        /// null, so callers must handle a null result.
        /// </summary>
        public static string GetTxtErrorTokenStatus(TokenStatus tokenStatus)
        {
            string txt = null;

            switch (tokenStatus)
            {
                case TokenStatus.BusyTokenRequest:
                    txt = "A token request is pending.";
                    break;
                case TokenStatus.InvalidMasterData:
                    txt = "The master data of location are invalid.";
                    break;
                case TokenStatus.InvalidRequest:
                    txt = "The request is invalid.";
                    break;
                case TokenStatus.InvalidToken:
                    txt = "The token is invalid.";
                    break;
                case TokenStatus.LocationInBlackList:
                    txt = "The location is in the blacklist.";
                    break;
                case TokenStatus.NoPermissionForRequestedGroupsOrLimitReached:
                    txt = "No permission for the requested groups or the maximal value was reached.";
                    break;
                case TokenStatus.NoPermissionForScadaLoc:
                    txt = "No permission for the location.";
                    break;
                case TokenStatus.PlantUnknown:
                    txt = "The plant is not available in the Master Database.";
                    break;
                case TokenStatus.ScadaVersionNotSupported:
                    txt = "The SCADA server version is not supported.";
                    break;
                case TokenStatus.UserUnknown:
                    txt = "The user is unknown.";
                    break;
                case TokenStatus.WrongProtocolState:
                    txt = "The protocol state is invalid.";
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Turns a code returned by Validator.ValidateTokenMetaData into a message. An unlisted
        /// value leaves txt null and returns null.
        /// </summary>
        public static string GetTxtErrTokenVal(TokenValError tokenValError)
        {
            string txt = null;

            switch (tokenValError)
            {
                // Appending with += to the null txt gives just the literal, because C# string
                // concatenation treats a null operand as an empty string.
                case TokenValError.DurationInvalid:
                    txt += "The validity of the token is invalid.";
                    break;
                case TokenValError.GroupStatusInvalid:
                    txt += "The group status is invalid.";
                    break;
                case TokenValError.IdGroupNotAvailable:
                    txt += "The group id is not available.";
                    break;
                case TokenValError.IdLocationInvalid:
                    txt += "The location id is invalid.";
                    break;
                case TokenValError.IdPlantNotAvailable:
                    txt += "The plant id is not available.";
                    break;
                case TokenValError.ProtocolActionNotAvailable:
                    txt += "The action is not available.";
                    break;
                case TokenValError.TokenVersionInvalid:
                    txt += "The version is invalid.";
                    break;
                case TokenValError.UserLevelInvalid:
                    txt += "The user level is invalid.";
                    break;
                case TokenValError.UserNameInvalid:
                    txt += "The user name is invalid.";
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Describes the status of a control action group in token metadata. Validator reports any
        /// non-NoError group status only as GroupStatusInvalid, and this method names the specific
        /// status. An unlisted status, including NoError, returns null.
        /// </summary>
        public static string GetTxtCtrlActionGroupStatus(ControlActionGroupStatus controlActionGroupStatus)
        {
            string txt = null;

            switch (controlActionGroupStatus)
            {
                case ControlActionGroupStatus.GroupNotGranted:
                    txt += "No authorization for the group.";
                    break;
                case ControlActionGroupStatus.LimitReachedLocation:
                    txt += "The limit for the locations of this group is reached.";
                    break;
                case ControlActionGroupStatus.LimitReachedPlant:
                    txt += "The limit for the plants of this group is reached.";
                    break;
                case ControlActionGroupStatus.LocationInBlackList:
                    txt += "The location is in the blacklist.";
                    break;
                case ControlActionGroupStatus.LocationNotControllable:
                    txt += "For this location there is no control authorization.";
                    break;
            }

            return txt;
        }
    }
}
