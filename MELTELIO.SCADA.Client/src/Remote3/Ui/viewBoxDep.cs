/*
 * Viewbox that turns a RotorSpeed dependency property into the speed of a repeating animation
 * clock running from 0 to 360 over one minute. The clock is created in the constructor, starts
 * paused at ratio 0, and is exposed to derived classes through a protected property. Speed changes
 * are applied only while the control is visible. The visibility handler re-applies the current
 * speed when the control is shown and pauses the clock when it is hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public class viewBoxDep : Viewbox
    {
        #region Deplendency properties

        /// <summary>
        /// The metadata sets only a change callback, so the default is 0 and the callback runs only
        /// when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty RotorSpeedProperty =
            DependencyProperty.Register("RotorSpeed", typeof(double), typeof(viewBoxDep),
                new UIPropertyMetadata(RotorSpeedChanged));

        #endregion Deplendency properties

        #region Constructor

        public viewBoxDep()
        {
            // At a speed ratio of 1 the clock makes one full turn per minute; a ratio of 60 gives
            // one turn per second.
            pstrAnimClkRotor = new DoubleAnimation(0, 360, new Duration(new TimeSpan(0, 1, 0)))
            {
                RepeatBehavior = RepeatBehavior.Forever
            }.CreateClock();
            pstrAnimClkRotor.Controller.Pause();
            pstrAnimClkRotor.Controller.SpeedRatio = 0;
            IsVisibleChanged += ViewBoxDepIsVisibleChanged;
        }

        #endregion Constructor

        #region Properties

        protected AnimationClock pstrAnimClkRotor { get; private set; }

        public double RotorSpeed
        {
            get { return (double)GetValue(RotorSpeedProperty); }
            set { SetValue(RotorSpeedProperty, value); }
        }

        #endregion Properties

        #region Methods

        private static void RotorSpeedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs depPropChgdEvtArgs)
        {
            var viewBoxDep = sender as viewBoxDep;
            viewBoxDep.SetRotorSpeed((double)depPropChgdEvtArgs.NewValue);
        }

        private void SetRotorSpeed(double dRotorSpeed)
        {
            // While the control is hidden, new speeds are not applied; ViewBoxDepIsVisibleChanged
            // picks up the current value once it is shown.
            if (IsVisible)
            {
                // Values outside [0, 100) are ignored and keep the previous ratio, so setting 150
                // after 20 leaves the speed at 20.
                if (0 <= dRotorSpeed && dRotorSpeed < 100)
                {
                    pstrAnimClkRotor.Controller.SpeedRatio = dRotorSpeed;

                    if (dRotorSpeed == 0)
                        pstrAnimClkRotor.Controller.Pause();
                    else
                        pstrAnimClkRotor.Controller.Resume();
                }
            }
        }

        private void ViewBoxDepIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs pstrDepPropChgdEvtArgs)
        {
            // If the control becomes visible while RotorSpeed is 100 or more, SetRotorSpeed
            // ignores the value, but Resume still restarts the clock at its last valid ratio.
            if ((bool)pstrDepPropChgdEvtArgs.NewValue && RotorSpeed > 0)
            {
                SetRotorSpeed(RotorSpeed);
                pstrAnimClkRotor.Controller.Resume();
            }
            else
                pstrAnimClkRotor.Controller.Pause();
        }

        #endregion Methods
    }
}
