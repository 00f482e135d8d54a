/*
 * Gives a named curve whose coordinates, as pairs of doubles, are computed from device parameter
 * changes.
 */
using System;
using System.Collections.Generic;
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
    public interface ICharCurve
    {
        string AcquireName();

        IEnumerable<Tuple<double, double>> AcquireCoordinates(IEnumerable<ParameterPlant> deviceParameterChanges);
    }
}
