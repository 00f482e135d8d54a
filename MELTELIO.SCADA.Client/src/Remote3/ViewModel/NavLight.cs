/*
 * Wraps a protocol navigation light for the view, keeping the model and building a NavLightCtrl
 * view model from its controller once, at construction.
 */
using MELTELIO.SCADA.Client.Protocol;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class NavLight
    {
        public NavLight(Protocol.NavLight navLight)
        {
            NavLightModel = navLight;

            NavLightCtrl = new NavLightCtrl(navLight.NavLightCtrl);
        }

        public Protocol.NavLight NavLightModel
        { get; private set; }

        public NavLightCtrl NavLightCtrl
        { get; private set; }
    }
}
