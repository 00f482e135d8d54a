/*
 * Turns a navigation light controller transfer object into status text for display. Each of the
 * two properties pairs a bit mask with a nullable error flag value from the same object and passes
 * them to one formatter. The formatter joins translated error texts and appends the mask in hex.
 * Text is built on every get, so it always reflects the wrapped object's current fields.
 */
using System;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class NavigationLightCtrl
    {
        public NavigationLightCtrl(RemoteCom.Dto.NavigationLightCtrl navigationLightCtrl)
        {
            NavigationLightCtrlM = navigationLightCtrl;
        }

        public RemoteCom.Dto.NavigationLightCtrl NavigationLightCtrlM { get; private set; }
  
        public string TxtStatusNavLightCtrlIllum
        {
            get
            {
                return GetTxtStatusNavLightCtrl(NavigationLightCtrlM.BitMaskNavLightCtrlIllum, NavigationLightCtrlM.ErrorNavLightCtrlIllum);
            }
        }

        public string TxtStatusNavLightCtrlVisibility
        {
            get
            {
                return GetTxtStatusNavLightCtrl(NavigationLightCtrlM.BitMaskNavLightCtrlVisibility, NavigationLightCtrlM.ErrorNavLightCtrlVisibility);
            }
        }
        
        /// <summary>
        /// A null error value gives the translated "Not installed", for example "Not installed
        /// (0x0A)" for mask 10. Otherwise, every enum member set in the value that has an entry in
        /// Util.TextEnum.TxtsErrorNavLightCtrl is translated and joined with " / ". The translated
        /// "No error" is used only when no member matched.
        /// </summary>
        private string GetTxtStatusNavLightCtrl(byte bitMask, RemoteCom.Dto.ErrorNavLightCtrl? errorNavLightCtrl)
        {
            string? txt = null;
            // The running application must be an applicationRemote; its DataApp supplies the
            // translations used below.
            Data.dataApp objDataApp = (System.Windows.Application.Current as applicationRemote)!.DataApp;

            if (errorNavLightCtrl != null)
            {
                foreach (RemoteCom.Dto.ErrorNavLightCtrl objErroNavLightCtrl in Enum.GetValues(typeof(RemoteCom.Dto.ErrorNavLightCtrl)))
                {
                    if (((RemoteCom.Dto.ErrorNavLightCtrl)errorNavLightCtrl!).HasFlag(objErroNavLightCtrl))
                    {
                        string? sTxt = null;
                        if (Util.TextEnum.TxtsErrorNavLightCtrl.TryGetValue(objErroNavLightCtrl, out sTxt))
                        {
                            if (!string.IsNullOrEmpty(txt)) txt += " / ";
                            txt += objDataApp.GetTransl(sTxt!);
                        }
                    }
                }

                if (txt == null)
                    txt += objDataApp.GetTransl("No error");
            }
            else
                txt += objDataApp.GetTransl("Not installed");

            string sTxtByte = "0x" + bitMask.ToString("X2");
            txt += !string.IsNullOrEmpty(txt) ? " (" + sTxtByte + ")" : sTxtByte;

            return txt;
        }
    }
}
