/*
 * Describes one indexed result segment: its forecast regression method, parameter lookup by name,
 * duration, and values and cumulative values as sequences of double pairs. It raises property
 * changes and is disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;

namespace Velroren.Production.Ofm.Charts.Common.Interfaces
{
    public interface IResultSegmentViewModel : INotifyPropertyChanged, IDisposable
    {
        int Index { get; }
        bool IsSelected { get; set; }
        ForecastMethod RegressionMethod { get; }
        ForecastParameter GetParameter(string parameterName);
        IEnumerable<Tuple<double, double>> Values { get; set; }
        IEnumerable<Tuple<double, double>> CumulativeValues { get; set; }
        double Duration { get; set; }
    }
}
