using System;
using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    /// <summary>
    /// View Model for Characteristics Curve
    /// </summary>
    public class CharCurve
    {
        /// <summary>
        /// the constructor
        /// </summary>
        /// <param name="name">name of curve</param>
        /// <param name="coordinates">coordinates of curve</param>
        public CharCurve(string name, IEnumerable<Tuple<double, double>> coordinates)
        {
            Name = name;
            // The sequence is stored as given and not copied, so a lazy query is evaluated again
            // on each enumeration.
            Coordinates = coordinates;
        }

        /// <summary>
        /// Name of curve
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// coordinates of curve
        /// </summary>
        public IEnumerable<Tuple<double, double>> Coordinates { get; private set; }
    }
}
