using MELTELIO.SCADA.ClientEssp;
using MELTELIO.SCADA.ClientEssp.ServiceSiam;
using MELTELIO.SCADA.ClientEssp.Siam;
using MELTELIO.SCADA.Util;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    /// <summary>
    /// The signed-in SIAM session of the user: tokens for the SCADA servers and the real names
    /// behind the anonymised user names the servers report.
    /// </summary>
    public class MgmtSIAM : Notify
    {
        private readonly dataApp dataApp;

        public MgmtSIAM(dataApp dataApp, SessionSiam session)
        {
            this.dataApp = dataApp;
            Session = session;
        }

        public SessionSiam Session { get; }

        /// <summary>
        /// Requests a signed token for the location idSite and the control action group idGroup,
        /// valid from the server's time dateTimeServer; with isPlant the first payload byte is the
        /// plant the token is limited to. A failed call throws with the service's error texts.
        /// </summary>
        public async Task<GetTokenResult1> GetTokenAsync(uint idSite, byte[] payload, byte idGroup, DateTime? dateTimeServer, bool isPlant, Version versionProtocol)
        {
            var parameter = new GetTokenParameter
            {
                ScadaLoc = idSite,
                ScadaPlantNo = isPlant && payload != null && payload.Length > 0 ? payload[0] : (byte)0,
                ControlActionGroup = new List<byte> { idGroup },
                NotBefore = dateTimeServer,
                ScadaProtocolVersion = versionProtocol,
            };
            return await CallServiceFuncAsync(() => Session.Client.GetTokenAsync(parameter));
        }

        /// <summary>
        /// Requests the signed-in user's roles and the use of their control action groups (view
        /// UserLimits). A failed call throws with the service's error texts.
        /// </summary>
        public Task<GetUserRoleInfoResult> GetUserRoleInfoAsync() => CallServiceFuncAsync(() => Session.Client.GetUserRoleInfoAsync());

        /// <summary>
        /// Requests the signed token of the application appSystem (e.g. the forecast provider) for
        /// the signed-in user. A failed call throws with the service's error texts.
        /// </summary>
        public Task<GetAppTokenResult1> GetAppTokenAsync(AppSystem appSystem) =>
            CallServiceFuncAsync(() => Session.Client.GetAppTokenAsync(new GetAppTokenParameter { ApplicationType = appSystem }));

        /// <summary>
        /// Calls the service; a failed call throws with the service's error texts.
        /// </summary>
        private async Task<T> CallServiceFuncAsync<T>(Func<Task<T>> function)
        {
            ResultFunc<T> result = await Session.CallServiceFuncAsync(function);
            if (result.GetIsError())
            {
                throw new Exception(string.Join(Environment.NewLine, result.GetTxtsError()));
            }
            return result.Object;
        }

        /// <summary>
        /// Shows the user name that SIAM holds for the anonymised name userName (a hash), or the
        /// error when it cannot be read.
        /// </summary>
        public async void ShowUserNameDeanonymised(string userName)
        {
            ResultFunc<GetUsernameByHashResult> result = await Session.CallServiceFuncAsync(
                () => Session.Client.GetUsernameByHashAsync(new GetUsernameByHashParameter { ScadaHash = userName }));
            if (result.GetIsError())
            {
                dataApp.ShowError(dataApp.GetTransl("Reading of the user name failed."), result.GetTxtsError());
            }
            else
            {
                dataApp.Dialog.Show(dataApp.GetTransl("User"), result.Object?.UserName ?? userName);
            }
        }
    }
}
