/*
 * Checks token metadata against the group, plants, action, time, user and location that a caller
 * is about to use. ValidateTokenMetaData runs the checks in a fixed order and returns the code of
 * the first one that fails, or null when all pass. ToUtc normalises the token's expiry so it can
 * be compared with the caller's UTC time.
 */
using MELTELIO.SCADA.ClientEssp.ServiceSiam; // TokenMetaData
using System;
using System.Collections.Generic;
using System.Linq; // All

namespace MELTELIO.SCADA.SIAM.ClientEnduser
{
    public class Validator
    {
        /// <summary>
        /// dateTimeUtc is compared without conversion, so it must already be UTC. An empty idsPlant
        /// passes the plant check, since All over no items is true.
        /// </summary>
        public static TokenValError? ValidateTokenMetaData(TokenMetaData tokenMetaData, byte idGroup,
            List<byte> idsPlant, ProtocolAction protocolAction, DateTime dateTimeUtc, string userName, byte userLevel, uint idLocation, uint tokenVersion)
        {
            TokenValError? tokenValError = null;

            // group status
            ControlActionGroupAuthorization ctrlActGrpAuth;

            if (!tokenMetaData.ControlActionGroupStatus.TryGetValue(idGroup, out ctrlActGrpAuth))
            {
                tokenValError = TokenValError.IdGroupNotAvailable;
            }
            else if (ctrlActGrpAuth.Status != ControlActionGroupStatus.NoError)
            {
                tokenValError = TokenValError.GroupStatusInvalid;
            }
            else if (!idsPlant.All(item => ctrlActGrpAuth.PlantList.Contains(item)))
            {
                tokenValError = TokenValError.IdPlantNotAvailable;
            }
            else
            {
                // An action matches only on both ScadaProcess and ActionId; an equal ActionId
                // under another process does not count.
                bool isIdActionAvailable = false;
                foreach (ProtocolAction pa in ctrlActGrpAuth.ProtocolActions)
                {
                    if (pa.ScadaProcess == protocolAction.ScadaProcess && pa.ActionId == protocolAction.ActionId)
                    {
                        isIdActionAvailable = true;
                        break;
                    }
                }
                if (!isIdActionAvailable)
                {
                    tokenValError = TokenValError.ProtocolActionNotAvailable;
                }
                else if (dateTimeUtc > ToUtc(tokenMetaData.TokenBase.NotAfter))
                {
                    // Expiry is inclusive: a time equal to NotAfter still passes, and only a later
                    // time fails.
                    tokenValError = TokenValError.DurationInvalid;
                }
                else if (tokenMetaData.TokenBase.UserName != userName)
                {
                    tokenValError = TokenValError.UserNameInvalid;
                }
                else if (tokenMetaData.TokenBase.UserLevel > userLevel)
                {
                    // A lower level number carries more rights, so a higher number than asked is too low.
                    tokenValError = TokenValError.UserLevelInvalid;
                }
                else if (tokenMetaData.TokenBase.ScadaLoc != idLocation)
                {
                    tokenValError = TokenValError.IdLocationInvalid;
                }
                else if (tokenMetaData.TokenBase.Version != tokenVersion)
                {
                    tokenValError = TokenValError.TokenVersionInvalid;
                }
            }

            return tokenValError;
        }

        private static DateTime ToUtc(DateTime dateTime)
        {
            if (dateTime.Kind == DateTimeKind.Local)
            {
                return dateTime.ToUniversalTime();
            }

            // A Utc value stays as it is, and an Unspecified value is taken as UTC without
            // shifting; for example, an Unspecified 12:00 is read as 12:00 UTC.
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
        }
    }
}
