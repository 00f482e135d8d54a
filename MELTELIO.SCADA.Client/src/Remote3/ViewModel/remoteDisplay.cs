using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Util;
using System;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// The remote display (keypad and four display rows) of one plant, shown in its own window.
    /// </summary>
    public class remoteDisplay : Notify
    {
        private plant plantCur;
        private KeyCode keyCode;
        private bool isShownWindow;

        public remoteDisplay()
        {
            CmdSetDirectServiceCode = new RelayCommand(param => SetDirectServiceCode(param as string));
        }

        /// <summary>
        /// Sends the service code typed in (a number) to the plant's display; anything else is ignored.
        /// </summary>
        public RelayCommand CmdSetDirectServiceCode { get; }

        /// <summary>
        /// The plant whose display is shown; its RemoteCtrDatNr request reads the display rows and
        /// sends the keys.
        /// </summary>
        public plant Plant
        {
            get { return plantCur; }
            set { plantCur = value; OnPropertyChanged(nameof(Plant)); }
        }

        public KeyCode KeyCode
        {
            get { return keyCode; }
            set { keyCode = value; OnPropertyChanged(nameof(KeyCode)); }
        }

        public bool IsShownWindow
        {
            get { return isShownWindow; }
            set { isShownWindow = value; OnPropertyChanged(nameof(IsShownWindow)); }
        }

        public DateTime? DateTimeKeyCode { get; set; }

        public DateTime? DateTimeSessionExtended { get; set; }

        private void SetDirectServiceCode(string code)
        {
            if (Plant?.Location is LocationScada location && uint.TryParse(code, out uint value))
            {
                Plant.RemoteCtrDirecNr.IsIdMenu = false;
                Plant.RemoteCtrDirecNr.Value = value;
                location.ExecuteAction(Plant.RemoteCtrDirecNr);
            }
        }

        /// <summary>
        /// Resumes reading the display when its window is open and its plant belongs to the given
        /// location, e.g. after the location's plants were selected again.
        /// </summary>
        public void Continue(LocationScada location)
        {
            if (!IsShownWindow || Plant == null || location == null || Plant.Location != location)
            {
                return;
            }
            Plant.RemoteCtrDatNr.IsRunnable = true;
            if (Plant.RemoteCtrDatNr.StateCom == Com.State.bReady)
            {
                location.ExecuteAction(Plant.RemoteCtrDatNr);
            }
        }
    }
}
