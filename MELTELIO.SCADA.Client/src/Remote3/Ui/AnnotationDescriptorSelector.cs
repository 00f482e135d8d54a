/*
 * Chooses the chart annotation descriptor for each annotation item. A DateTime item gets
 * ChartAnnotationDescriptorDateTimeSep and a Sample item gets ChartAnnotationDescriptorSample;
 * both descriptors are set through the two public properties.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls.ChartView;
using MELTELIO.SCADA.Client.Remote3.ViewModel;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public class AnnotationDescriptorSelector : ChartAnnotationDescriptorSelector
    {
        public ChartAnnotationDescriptor ChartAnnotationDescriptorDateTimeSep { get; set; }

        public ChartAnnotationDescriptor ChartAnnotationDescriptorSample { get; set; }

        public override ChartAnnotationDescriptor SelectDescriptor(ChartAnnotationsProvider provider, object context)
        {
            ChartAnnotationDescriptor cad = null;
            if (context is DateTime)
            {
                cad = ChartAnnotationDescriptorDateTimeSep;
            }
            else if (context is Sample)
            {
                cad = ChartAnnotationDescriptorSample;
            }
            // Any other context type, or a null context, matches neither test and returns null.
            return cad;
        }
    }
}
