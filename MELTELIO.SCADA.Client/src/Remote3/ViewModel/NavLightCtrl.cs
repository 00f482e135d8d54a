/*
 * Exposes a navigation-light controller model to the UI as two status texts, one for illumination
 * and one for visibility, each built from an error flag set and a status byte by one shared
 * formatter.
 */
using MELTELIO.SCADA.Client.Protocol;
using System;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class NavLightCtrl
    {
        public NavLightCtrl(Protocol.NavLightCtrl navLightCtrl)
        {
            NavLightCtrlModel = navLightCtrl;
        }

        public Protocol.NavLightCtrl NavLightCtrlModel
        { get; private set; }

        public string TxtStatusNavLightCtrlIllum
        {
            get { return GetTxtStatusNavLightCtrl(NavLightCtrlModel.BitMaskNavLightCtrlIllum, NavLightCtrlModel.ErrorNavLightCtrlIllum); }
        }

        public string TxtStatusNavLightCtrlVisibility
        {
            get { return GetTxtStatusNavLightCtrl(NavLightCtrlModel.BitMaskNavLightCtrlVisibility, NavLightCtrlModel.ErrorNavLightCtrlVisibility); }
        }

        /// <summary>
        /// Joins the translated text of every set error flag with " / ", uses "No error" when no
        /// set flag has a text and "Not installed" when the error value is null, then appends the
        /// mask as two hex digits. Example: two matched flags and mask 10 give "A / B (0x0A)"; a
        /// null error and mask 0 give "Not installed (0x00)".
        /// </summary>
        private string GetTxtStatusNavLightCtrl(byte bitMask, ErrorNavLightCtrl? errorNavLightCtrl)
        {
            string txtStatus = null;

            // Relies on the running application being applicationRemote, whose DataApp supplies
            // the translations.
            Data.dataApp dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;

            if (errorNavLightCtrl.HasValue)
            {
                foreach (Protocol.ErrorNavLightCtrl error in System.Enum.GetValues(typeof(ErrorNavLightCtrl)) )
                {
                    if (errorNavLightCtrl.Value.HasFlag(error))
                    {
                        string txtError = null;

                        if (Util.TextEnum.TxtsErrorNavLightCtrl.TryGetValue((RemoteCom.Dto.ErrorNavLightCtrl)error, out txtError))
                        {
                            if(!string.IsNullOrEmpty(txtStatus))
                            {
                                txtStatus += " / ";
                            }
                            txtStatus += dataApp.GetTransl(txtError);
                        }
                    }
                }

                if (txtStatus == null)
                {
                    txtStatus += dataApp.GetTransl("No error");
                }
            }
            else
            {
                txtStatus += dataApp.GetTransl("Not installed");
            }

            string txtMaskHex = "0x" + bitMask.ToString("X2");
            txtStatus += !string.IsNullOrEmpty(txtStatus) ? $" ({txtMaskHex})" : txtMaskHex;

            return txtStatus;
        }
    }
}
