/*
 * Lists the SSH tunnel operations and deletes the selected one. The delete command can run only
 * while an operation is selected.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Util;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class SshTunnelManage : Notify
    {
        #region variables
        private SshTunnelOperation sshTunnelOperation;
        #endregion

        #region constructors
        public SshTunnelManage(ObservCollRange<SshTunnelOperation> sshTunnelOperations)
        {
            SshTunnelOperations = sshTunnelOperations;
            CmdDeleteSshTunnelOperation = new RelayCommand(async param => await ExeDeleteSshTunnelOperation(), param => SshTunnelOperation != null);
        }
        #endregion

        #region properties
        public ObservCollRange<SshTunnelOperation> SshTunnelOperations { get; }

        public SshTunnelOperation SshTunnelOperation
        {
            get { return sshTunnelOperation; }
            set
            {
                sshTunnelOperation = value;
                OnPropertyChanged("SshTunnelOperation");
            }
        }
        public RelayCommand CmdDeleteSshTunnelOperation { get; }
        #endregion

        #region methods
        /// <summary>
        /// The selection is copied first, so the disconnect and dispose act on that object whatever
        /// the selection becomes. The entry leaves the list before the tunnel is closed.
        /// ExeSshTunnelDisconnectAsync shows its errors instead of throwing them, so Dispose still
        /// runs after a failed disconnect.
        /// </summary>
        private async Task ExeDeleteSshTunnelOperation()
        {
            SshTunnelOperation sshTunnelOperationDelete = SshTunnelOperation;
            SshTunnelOperations.Remove(SshTunnelOperation);
            SshTunnelOperations.OnCollectionChangedExpl();
            await sshTunnelOperationDelete.ExeSshTunnelDisconnectAsync();
            sshTunnelOperationDelete.Dispose();
        }
        #endregion
    }
}
