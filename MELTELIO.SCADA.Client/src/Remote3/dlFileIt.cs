/*
 * Pairs a text with the minimum user level it needs. The server and protocol versions stay null
 * until they are assigned.
 */
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using System;

namespace MELTELIO.SCADA.Client.Remote3
{
    public class dlFileIt
    {
        public dlFileIt(string pstrTxt, UserLevel eMinUserLevel)
        {
            this.pstrTxt = pstrTxt;
            this.eMinUserLevel = eMinUserLevel;
        }

        public string pstrTxt { get; set; }

        public UserLevel eMinUserLevel { get; set; }

        public VersionServer ServerVersion { get; set; }

        public Version VersionProtocol { get; set; }
    }
}
