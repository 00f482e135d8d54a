/*
 * Turns status enumerations from the service interface into English messages for users, each
 * method being a plain switch from one value to one sentence. The authentication mapper falls back
 * to the enum member name for values it does not list, so it never returns null. The token status,
 * token validation and control group mappers return null for any value they do not list, and
 * callers have to allow for that. ResultAuthSiam uses the authentication texts when it lists
 * errors for either authentication step.
 */
using MELTELIO.SCADA.ClientEssp.ServiceSiam;

namespace MELTELIO.SCADA.ClientEssp.Siam
{
    public class EnumText
    {
        /// <summary>
        /// Used for both steps of the password authentication; NoError is not listed, so it falls
        /// to the default and yields its member name, "NoError".
        /// </summary>
        public static string GetTxtErrorAuthentication(AuthStatus authStatus)
        {
            string txtError;
            switch (authStatus)
            {
                case AuthStatus.AuthenticationFailed:
                    txtError = "The authentication failed.";
                    break;
                case AuthStatus.ChallengeInvalid:
                    txtError = "The challenge is invalid.";
                    break;
                case AuthStatus.HardlockIsDisabled:
                    txtError = "The hardlock is disabled.";
                    break;
                // This status is worded differently here than in the user management result texts.
                case AuthStatus.HardlockNoScadaLicence:
                    txtError = "No licence available.";
                    break;
                case AuthStatus.HardlockNotFound:
                    txtError = "The hardlock is unknown.";
                    break;
                case AuthStatus.InvalidAuthMethod:
                    txtError = "The authentication method is invalid.";
                    break;
                case AuthStatus.InvalidClientCertificate:
                    txtError = "The client certificate is invalid.";
                    break;
                case AuthStatus.InvalidRequest:
                    txtError = "The request is invalid.";
                    break;
                case AuthStatus.InvalidSignature:
                    txtError = "The signature is invalid.";
                    break;
                // The same status that ResultAuthSiam.IsPasswordChangeExpired tests on the
                // challenge step.
                case AuthStatus.PasswordChangeExpired:
                    txtError = "The deadline for changing the password has expired.";
                    break;
                case AuthStatus.UserAccessRights:
                    txtError = "No authorization.";
                    break;
                default:
                    // ToString on an enum gives the member name, or the number if the value has no
                    // name.
                    txtError = authStatus.ToString();
                    break;
            }
            return txtError;
        }

        /// <summary>
        /// Describes a failed token request; any status not listed returns null.
        /// </summary>
        public static string GetTxtErrorTokenStatus(TokenStatus tokenStatus)
        {
            string txtError = null;
            switch (tokenStatus)
            {
                case TokenStatus.BusyTokenRequest:
                    txtError = "A token request is pending.";
                    break;
                case TokenStatus.InvalidMasterData:
                    txtError = "The master data of location are invalid.";
                    break;
                case TokenStatus.InvalidRequest:
                    txtError = "The request is invalid.";
                    break;
                case TokenStatus.InvalidToken:
                    txtError = "The token is invalid.";
                    break;
                case TokenStatus.LocationInBlackList:
                    txtError = "The location is in the blacklist.";
                    break;
                // One status covers both a missing permission and a reached limit, so the message
                // names both.
                case TokenStatus.NoPermissionForRequestedGroupsOrLimitReached:
                    txtError = "No permission for the requested groups or the maximal value was reached.";
                    break;
                case TokenStatus.NoPermissionForScadaLoc:
                    txtError = "No permission for the location.";
                    break;
                case TokenStatus.PlantUnknown:
                    txtError = "The plant is not available in the Master Database.";
                    break;
                case TokenStatus.ScadaVersionNotSupported:
                    txtError = "The SCADA server version is not supported.";
                    break;
                case TokenStatus.UserUnknown:
                    txtError = "The user is unknown.";
                    break;
                case TokenStatus.WrongProtocolState:
                    txtError = "The protocol state is invalid.";
                    break;
            }
            return txtError;
        }

        /// <summary>
        /// Describes why a token failed validation.
        /// </summary>
        public static string GetTxtErrTokenVal(TokenValError tokenValError)
        {
            // The += below appends to null, which in C# string concatenation yields just the
            // message, so each case returns one sentence; unlisted values return null.
            string txtError = null;
            switch (tokenValError)
            {
                case TokenValError.DurationInvalid:
                    txtError += "The validity of the token is invalid.";
                    break;
                case TokenValError.GroupStatusInvalid:
                    txtError += "The group status is invalid.";
                    break;
                case TokenValError.IdGroupNotAvailable:
                    txtError += "The group id is not available.";
                    break;
                case TokenValError.IdLocationInvalid:
                    txtError += "The location id is invalid.";
                    break;
                case TokenValError.IdPlantNotAvailable:
                    txtError += "The plant id is not available.";
                    break;
                case TokenValError.ProtocolActionNotAvailable:
                    txtError += "The action is not available.";
                    break;
                case TokenValError.TokenVersionInvalid:
                    txtError += "The version is invalid.";
                    break;
                case TokenValError.UserLevelInvalid:
                    txtError += "The user level is invalid.";
                    break;
                case TokenValError.UserNameInvalid:
                    txtError += "The user name is invalid.";
                    break;
            }
            return txtError;
        }

        /// <summary>
        /// Describes why a control action was refused for a group; unlisted values return null, as
        /// in the token validation mapper.
        /// </summary>
        public static string GetTxtCtrlActionGroupStatus(ControlActionGroupStatus controlActionGroupStatus)
        {
            string txtError = null;
            switch (controlActionGroupStatus)
            {
                case ControlActionGroupStatus.GroupNotGranted:
                    txtError += "No authorization for the group.";
                    break;
                case ControlActionGroupStatus.LimitReachedLocation:
                    txtError += "The limit for the locations of this group is reached.";
                    break;
                case ControlActionGroupStatus.LimitReachedPlant:
                    txtError += "The limit for the plants of this group is reached.";
                    break;
                case ControlActionGroupStatus.LocationInBlackList:
                    txtError += "The location is in the blacklist.";
                    break;
                case ControlActionGroupStatus.LocationNotControllable:
                    txtError += "For this location there is no control authorization.";
                    break;
            }
            return txtError;
        }
    }
}
