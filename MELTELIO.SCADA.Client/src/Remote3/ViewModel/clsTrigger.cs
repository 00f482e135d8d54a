/*
 * Binding models for a logged trigger sample. triggerLogSample wraps one sample channel entry with
 * its sample rate and a list of calculated channel values that starts empty. valueChannelCalc
 * holds one such value and notifies bindings when it changes through Value.
 */
using System.Collections.Generic;
using MELTELIO.SCADA.Commons.Enum;


#pragma warning disable CS8618 // Non-nullable-Feld muss beim Beenden des Konstruktors einen Wert ungleich NULL enthalten. Erwägen Sie die Deklaration als Nullable.


namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class triggerLogSample
    {
        public triggerLogSample(MELTELIO.SCADA.Client.Protocol.SampleChannel sample, ushort wSampleRate)
        {
            Sample = sample;
            SampleRate = wSampleRate;
            ValuesChannelCalc = new List<valueChannelCalc>();
        }

        public MELTELIO.SCADA.Client.Protocol.SampleChannel Sample { get; private set; }

        private ushort SampleRate { get; set; }

        public List<valueChannelCalc> ValuesChannelCalc { get; set; }

        public short Idx
        {
            get { return Sample.sIdx; }
        }

        public double Time
        {
            // Index times rate, divided by 1000. The double cast avoids integer division: with
            // sIdx 5 and rate 100, the result is 0.5 rather than 0.
            get { return ((double) Sample.sIdx * SampleRate) / 1000; }
        }
    }

    public class valueChannelCalc
        : MELTELIO.SCADA.Util.Notify
    {
        public valueChannelCalc(double dValue)
        {
            // Writes the backing property directly, so no change notification is raised during
            // construction.
            this.dValue = dValue;
        }

        public double dValue { get; private set; }

        public double Value
        {
            get
            {
                return dValue;
            }
            set
            {
                dValue = value;
                OnPropertyChanged("Value");
            }
        }
    }
}
