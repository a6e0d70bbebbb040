// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using static Velroren.Production.Ofm.Common.OfmServices;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// One Arps segment of a type well result: its parameters (qi in rate per day, Di as a monthly
    /// nominal decline, b, and the start and end dates ti and te as OLE Automation dates), and the
    /// monthly rate and cumulative curves they give from ti to te.
    /// </summary>
    public class ArpsResultSegmentViewModel : ViewModelBase, IResultSegmentViewModel
    {
        /// <summary>
        /// Days in an average month, the step of the cumulative curve.
        /// </summary>
        private const double DaysPerMonth = 30.4368;

        private readonly TypeWellResultSegment model;
        private bool isSelected;
        private IEnumerable<Tuple<double, double>> values;
        private IEnumerable<Tuple<double, double>> cumulativeValues;
        private double duration;

        public ArpsResultSegmentViewModel(TypeWellResultSegment model, TypeWellResultViewModel parent)
        {
            this.model = model;
            Parent = parent;
            UpdateDuration();
            UpdateValues();
        }

        public TypeWellResultViewModel Parent { get; }

        public int Index => model.Index;

        public string Name => Parent?.Name;

        public ForecastMethod RegressionMethod => model.RegressionName;

        public bool IsSelected
        {
            get { return isSelected; }
            set { Set(ref isSelected, value); }
        }

        public DateTime Arps_ti => ToDate(ParameterBase.Ti);

        public DateTime Arps_te => ToDate(ParameterBase.Te);

        public double? Arps_b => GetParameter(ParameterBase.B)?.Value;

        /// <summary>
        /// Di in the decline rate type the application is set to.
        /// </summary>
        public double? Arps_di
        {
            get
            {
                var di = GetParameter(ParameterBase.Di)?.Value;
                if (!di.HasValue)
                {
                    return null;
                }

                var format = PluginManagerFacade?.GetDeclineRateType() ?? DeclineRateFormat.MonthlyNominal;
                return DeclineRateUnitConverter.ConvertDeclineRatesFromMonthlyNormal(format, di.Value, Arps_b ?? 0);
            }
        }

        public double? Arps_qi => GetParameter(ParameterBase.Qi)?.Value;

        public string Arps_qi_unit => GetParameter(ParameterBase.Qi)?.Unit;

        public double? Arps_final_rate => GetParameter(ParameterBase.FinalRate)?.Value;

        public string Arps_final_rate_unit => GetParameter(ParameterBase.FinalRate)?.Unit;

        public double? Arps_Res => GetParameter(ParameterBase.Reserve)?.Value;

        public string Arps_res_unit => GetParameter(ParameterBase.Reserve)?.Unit;

        /// <summary>
        /// Months from ti to te.
        /// </summary>
        public double Duration
        {
            get { return duration; }
            set { Set(ref duration, value); }
        }

        /// <summary>
        /// (elapsed month, rate) for each whole month from ti to te.
        /// </summary>
        public IEnumerable<Tuple<double, double>> Values
        {
            get { return values; }
            set { Set(ref values, value); }
        }

        /// <summary>
        /// (elapsed month, cumulative volume) for each whole month from ti to te.
        /// </summary>
        public IEnumerable<Tuple<double, double>> CumulativeValues
        {
            get { return cumulativeValues; }
            set { Set(ref cumulativeValues, value); }
        }

        /// <summary>
        /// The parameter of that name, or null.
        /// </summary>
        public ForecastParameter GetParameter(string parameterName)
        {
            return model.Parameters?.FirstOrDefault(p => p.Name == parameterName);
        }

        /// <summary>
        /// Announces the unit columns again (after the decline rate type changed).
        /// </summary>
        public void UpdateUnits()
        {
            OnPropertyChanged(nameof(Arps_di));
            OnPropertyChanged(nameof(Arps_qi_unit));
            OnPropertyChanged(nameof(Arps_final_rate_unit));
            OnPropertyChanged(nameof(Arps_res_unit));
        }

        public void Dispose()
        {
            values = null;
            cumulativeValues = null;
        }

        private DateTime ToDate(string parameterName)
        {
            var value = GetParameter(parameterName)?.Value;
            return value.HasValue ? DateTime.FromOADate(value.Value) : DateTime.MinValue;
        }

        private void UpdateDuration()
        {
            var ti = GetParameter(ParameterBase.Ti);
            var te = GetParameter(ParameterBase.Te);
            Duration = ti == null || te == null ? 0 : ChartHelper.CalculateDuration(DateTime.FromOADate(ti.Value), DateTime.FromOADate(te.Value));
        }

        private void UpdateValues()
        {
            var qi = Arps_qi ?? 0;
            var di = GetParameter(ParameterBase.Di)?.Value ?? 0;
            var b = Arps_b ?? 0;
            var rates = new List<Tuple<double, double>>();
            var cumulatives = new List<Tuple<double, double>>();
            for (var month = 0; month <= (int)Math.Floor(Duration); month++)
            {
                rates.Add(Tuple.Create((double)month, OfmArpsCalculation.ArpsRate(month, qi, di, b)));
                cumulatives.Add(Tuple.Create((double)month, OfmArpsCalculation.ArpsCum(month * DaysPerMonth, qi, di, b)));
            }

            Values = rates;
            CumulativeValues = cumulatives;
        }
    }
}
