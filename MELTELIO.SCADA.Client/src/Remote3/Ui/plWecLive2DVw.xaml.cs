/*
 * Code-behind for a view that drives its rotor's rotation angle from an animation clock.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class plWecLive2DVw : viewBoxDep
    {
        public plWecLive2DVw()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because RotateTransformRotor exists only after
            // the markup is loaded.
            RotateTransformRotor.ApplyAnimationClock(
              RotateTransform.AngleProperty, pstrAnimClkRotor);
        }
    }
}
