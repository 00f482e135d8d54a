/*
 * Wraps a customer authorization record and supplies the choices for its control-parameter group.
 */
using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class AuthorizationCustomer
    {
        public AuthorizationCustomer(RemoteCom.Dto.AuthorizationCustomer authorizationCustomer) 
        {
            AuthorizationCustomerM = authorizationCustomer;

            // Six entries in all: a blank label with a null value first, meaning no group, then
            // labels "0" to "4" paired with bytes 0 to 4.
            GroupsControlParameter = new List<Tuple<string, System.Byte?>>() { new Tuple<string, byte?>(string.Empty, null) };

            for (System.Byte c = 0; c < 5; c++)
            {
                GroupsControlParameter.Add(new Tuple<string, byte?>(c.ToString(), c));
            }
        }

        public List<Tuple<string, System.Byte?>> GroupsControlParameter { get; }

        public RemoteCom.Dto.AuthorizationCustomer AuthorizationCustomerM { get; }
    }
}
