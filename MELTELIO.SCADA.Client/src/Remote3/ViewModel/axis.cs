/*
 * Exposes one chart axis configuration for editing. Min, Max and IsAuto write through to the
 * wrapped axis object, and the class listens to its own change notifications so that any edit
 * marks the application's trigger-log configuration as changed. While the axis is automatic, Min
 * and Max report infinite bounds instead of the stored ones.
 */
using System;
using System.ComponentModel;
using System.Windows;
using MELTELIO.SCADA.Client.Remote3.Data;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class axis : Util.Notify
    {
        public axis(Data.axis objAxis)
        {
            this.objAxis = objAxis;
            // Subscribing to its own event means every OnPropertyChanged call below, including the
            // three raised by IsAuto, sets the changed flag.
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(AxisPropertyChanged);
        }

	/// <summary>
	/// Expects the running application to be an applicationRemote whose DataApp holds the
	/// trigger-log configuration.
	/// </summary>
	void AxisPropertyChanged(Object sender, PropertyChangedEventArgs propChgdEvtArgs)
	{
            (Application.Current as applicationRemote).DataApp.MgmtCfgTriggerLog.IsChanged = true; 
	}

        private Data.axis objAxis { get; set; }

        public double Min
        {
            get
            {
                // Only the reported value changes; bMin stays stored and is shown again once
                // IsAuto is switched off.
                if(objAxis.oIsAuto)
                    return Double.NegativeInfinity;
                else
                    return objAxis.bMin;
            }
            set
            {
                // Written even while the axis is automatic, in which case the getter still reports
                // negative infinity.
                objAxis.bMin = value;
                OnPropertyChanged("Min");
            }
        }

        public double Max
        {
            get
            {
                if (objAxis.oIsAuto)
                    return Double.PositiveInfinity;
                else
                    return objAxis.bMax;
            }
            set
            {
                objAxis.bMax = value;
                OnPropertyChanged("Max");
            }
        }

        public bool IsAuto
        {
            get
            {
                return objAxis.oIsAuto;
            }
            set
            {
                objAxis.oIsAuto = value;
                OnPropertyChanged("IsAuto");
                // Min and Max depend on IsAuto, so both are announced again for bound views to
                // re-read their bounds.
                OnPropertyChanged("Min");
                OnPropertyChanged("Max");
            }
        }

    }
}
