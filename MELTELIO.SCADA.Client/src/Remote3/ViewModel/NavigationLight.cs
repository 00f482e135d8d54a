/*
 * Wraps a navigation light transfer object for the view, keeping the object itself and a
 * NavigationLightCtrl view model built from its controller part at construction.
 */
namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class NavigationLight
    {
        #region Constructors
        public NavigationLight(RemoteCom.Dto.NavigationLight navigationLight)
        {
            NavigationLightM = navigationLight;
            NavLightCtrl = new NavigationLightCtrl(navigationLight.NavLightCtrl!);
        }
        #endregion

        #region Properties
        public RemoteCom.Dto.NavigationLight NavigationLightM { get; private set; }

        public NavigationLightCtrl NavLightCtrl { get; private set; }
        #endregion
    }
}
