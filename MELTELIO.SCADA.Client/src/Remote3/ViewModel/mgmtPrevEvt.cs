/*
 * Holds four display strings for binding in the view: a main and an additional status, and a main
 * and an additional info text. Each setter stores the value and raises a change notification under
 * the property's name.
 */
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class mgmtPrevEvt : Notify
    {
        #region Constructor
        public mgmtPrevEvt() { }
        #endregion

        #region Properties
        /// <summary>
        /// The fields stay null until first assigned, so bound views get null rather than an empty
        /// string.
        /// </summary>
        string statusMain;
        public string StatusMain
        {
            get { return statusMain; }
            set
            {
                statusMain = value;
                OnPropertyChanged("StatusMain");
            }
        }

        string statusAdd;
        public string StatusAdd
        {
            get { return statusAdd; }
            set
            {
                statusAdd = value;
                OnPropertyChanged("StatusAdd");
            }
        }

        string infoMain;
        public string InfoMain
        {
            get { return infoMain; }
            set
            {
                infoMain = value;
                OnPropertyChanged("InfoMain");
            }
        }

        string infoAdd;
        public string InfoAdd
        {
            get { return infoAdd; }
            set
            {
                infoAdd = value;
                OnPropertyChanged("InfoAdd");
            }
        }
        #endregion
    }
}
