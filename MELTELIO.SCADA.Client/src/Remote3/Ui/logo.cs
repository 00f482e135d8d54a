/*
 * Logo view box whose rotor rotates only when an application setting enables it.
 */
using System.Configuration;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;


namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class logo : viewBoxDep
    {
        #region Constructors
        public logo()
        {
            InitializeComponent();

            // Only the exact string "true" turns the animation on. A missing key yields null, so
            // the rotor then stays still.
            if (ConfigurationManager.AppSettings["Animation"] == "true")
            {
                RotateTransformRotor.ApplyAnimationClock(RotateTransform.AngleProperty, pstrAnimClkRotor);
            }
        }
        #endregion
    }
}
