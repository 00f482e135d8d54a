using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// Dialog model for a new password and its confirmation; the view copies the password boxes in.
    /// </summary>
    public class passwordEdit : Notify
    {
        private string sNewCur;
        private string sConfirmCur;

        public string sNew
        {
            get { return sNewCur; }
            set { sNewCur = value; OnPropertyChanged(nameof(sNew)); }
        }

        public string sConfirm
        {
            get { return sConfirmCur; }
            set { sConfirmCur = value; OnPropertyChanged(nameof(sConfirm)); }
        }
    }
}
