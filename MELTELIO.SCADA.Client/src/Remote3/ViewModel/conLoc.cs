/*
 * Represents a listed connection entry with two commands. One removes the entry from the
 * mgmtContent passed as parameter; the other removes it the same way and then runs a
 * ProcessConnect for the entry's TCP/IP connection under the entry's id.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class conLoc : itemContent
    {
        public conLoc(int iId, ConTcpIp conTcpIp)
            : base(iId)
        {
            TcpIpCon = conTcpIp;
            CmdLocRem = new RelayCommand(LocRem);
            CmdLocCon = new RelayCommand(async (param) => await LocCon(param));
        }
        public ConTcpIp TcpIpCon { get; private set; }
        public RelayCommand CmdLocRem { get; private set; }
        public RelayCommand CmdLocCon { get; private set; }

        private void LocRem(object param)
        {
            (param as mgmtContent).ItemsContent.Remove(this);
        }
        /// <summary>
        /// The parameter must be a mgmtContent. The entry is removed before connecting, so it
        /// leaves the list even if the connection fails.
        /// </summary>
        private async Task LocCon(object param)
        {
            mgmtContent mgmtContent = param as mgmtContent;
            CmdLocRem.Execute(mgmtContent);
            ProcessConnect processConnect = new ProcessConnect(iId);
            processConnect.Progress.Message += iId.ToString();
            await processConnect.RunAsync(new conArgs() { Connection = TcpIpCon });
        }
    }
}
