using System;

namespace MELTELIO.SCADA.Commons.Enum.Authorities
{
    /// <summary>
    /// A bit mask of rights; one user can hold several at once. Test them with HasFlag or a mask,
    /// not with ==. FullAdmin is a separate bit and does not set the others by itself.
    /// </summary>
    [Flags]
    public enum UserManAuthority : uint
    {
        BasicAccess = 0x00000001,        //Grundzugriff (Lesen)
        FullAdmin =   0x00000002,        //Admin, kompletter Zugriff    
        SetAuthorities = 0x00000004,     //Rechte setzen
        Roles = 0x00000008,              //Rollen erstellen/anpassen        
        LimitException = 0x00000010,     //Ausnahme von Eingabebeschränkung
        /// <summary>
        /// The Read and Edit bits for each user kind are independent, so Edit does not imply Read.
        /// </summary>
        UserCustomerRead = 0x00000020,   //Kunden-Benutzer sehen
        UserCustomerEdit = 0x00000040,   //Kunden-Benutzer bearbeiten
        UserMeltelioRead = 0x00000080,    //MELTELIO-Benutzer sehen
        UserMeltelioEdit = 0x00000100,    //MELTELIO-Benutzer bearbeiten
        UserServiceCodeRead = 0x00000200,//Servicecode-Benutzer sehen
        UserServiceCodeEdit = 0x00000400, //Servicecode-Benutzer bearbeiten
    }
}
