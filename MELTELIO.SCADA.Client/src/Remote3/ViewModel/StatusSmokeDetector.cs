
/*
 * Wraps a smoke detector status flags value from the remote side and exposes each flag as a
 * read-only bool for binding. The value is fixed at construction and no change notification is
 * raised, so showing a new status needs a new wrapper.
 */
namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class StatusSmokeDetector
    {
        private SCADA.RemoteCom.Dto.StatusSmokeDetector StatusSmokeDetectorM;

        public StatusSmokeDetector(SCADA.RemoteCom.Dto.StatusSmokeDetector statusSmokeDetector)
        {
            StatusSmokeDetectorM = statusSmokeDetector;
        }

        public bool IsError
        {
            // HasFlag is true only when every bit of the given flag is set in the wrapped value.
            get { return  StatusSmokeDetectorM.HasFlag(SCADA.RemoteCom.Dto.StatusSmokeDetector.Error); }
        }

        public bool IsTemperatur
        {
            get { return StatusSmokeDetectorM.HasFlag(SCADA.RemoteCom.Dto.StatusSmokeDetector.Temperatur); }
        }

        public bool IsHeavySoiled
        {
            get { return StatusSmokeDetectorM.HasFlag(SCADA.RemoteCom.Dto.StatusSmokeDetector.HeavySoiled); }
        }

        public bool IsSoiled
        {
            get { return StatusSmokeDetectorM.HasFlag(SCADA.RemoteCom.Dto.StatusSmokeDetector.Soiled); }
        }

        public bool IsAlarm
        {
            get { return StatusSmokeDetectorM.HasFlag(SCADA.RemoteCom.Dto.StatusSmokeDetector.Alarm); }
        }
    }
}
