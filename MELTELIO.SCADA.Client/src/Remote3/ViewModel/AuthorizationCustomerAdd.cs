/*
 * Holds the users that can be offered when adding a customer authorization and tracks the one
 * picked.
 */
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class AuthorizationCustomerAdd : MELTELIO.SCADA.Util.Notify
    {
        public AuthorizationCustomerAdd()
        {
            // Starts empty; the list can be filled in place, but adding to it raises no
            // notification.
            Users = new List<RemoteCom.Dto.User>();
        }

        public List<RemoteCom.Dto.User> Users { get; private set; }

        private RemoteCom.Dto.User selUser;

        public RemoteCom.Dto.User SelUser 
        {
            get
            {
                return selUser;
            }

            set
            {
                selUser = value;
                // Raised so a bound view updates when the chosen user changes.
                OnPropertyChanged("SelUser");
            }
        }

    }
}
