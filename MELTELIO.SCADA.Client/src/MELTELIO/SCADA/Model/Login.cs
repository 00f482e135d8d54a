/*
 * Holds the name and password entered for login and raises a change notification on each set, so
 * views bound to them update. The constants give the minimum and maximum byte counts for name and
 * password.
 */
namespace MELTELIO.SCADA.Model
{
    public class Login : Util.Notify
    {
        public const byte bMIN_NAME_BYTE_CNT = 1;
        public const byte bMAX_NAME_BYTE_CNT = 20;
        public const byte bMIN_PWD_BYTE_CNT = 1;
        public const byte bMAX_PWD_BYTE_CNT = 10;


        #region PROPERTIES

        private string sName { get; set; }
        public string Name
        {
            get { return sName; }
            set
            {
                sName = value;
                OnPropertyChanged("Name");
            }
        }

        private string sPassword { get; set; }

        public string Password
        {
            get { return sPassword; }
            set 
            {
                sPassword = value;
                OnPropertyChanged("Password");
            }
        }

        #endregion  PROPERTIES
    }
}
