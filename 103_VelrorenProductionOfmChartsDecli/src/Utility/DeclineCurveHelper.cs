// Written for this build: the first commit's decline curve analysis calls these helpers but no part
// holds them. Only what their callers use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.Input;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.TemplateModels;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Utility
{
    public static class DeclineCurveHelper
    {
        /// <summary>The rate containers (one per forecast) of the charts, each once.</summary>
        public static IEnumerable<DcaCurveContainer> ToRateContainers(this IEnumerable<IMultiChartViewModel> charts)
        {
            return (charts ?? Enumerable.Empty<IMultiChartViewModel>()).SelectMany(ToRateContainers).Distinct();
        }

        /// <summary>The rate containers of one chart.</summary>
        public static IEnumerable<DcaCurveContainer> ToRateContainers(this IMultiChartViewModel chart)
        {
            return chart == null
                ? Enumerable.Empty<DcaCurveContainer>()
                : chart.ToContainers().OfType<DcaCurveContainer>().Where(x => x.ContainerType == CurveContainerType.Rate);
        }

        /// <summary>
        /// The rate containers of the charts that show the same forecast (case, phase and entity)
        /// as the given one, the given one included.
        /// </summary>
        public static List<DcaCurveContainer> CoupledContainers(this DcaCurveContainer container, IEnumerable<IMultiChartViewModel> charts)
        {
            if (container == null)
            {
                return new List<DcaCurveContainer>();
            }

            return charts.ToRateContainers().Where(x => x == container ||
                (x.ForecastCase?.Name == container.ForecastCase?.Name && x.ForecastPhase?.Name == container.ForecastPhase?.Name &&
                 x.Entity != null && container.Entity != null && x.Entity.Name == container.Entity.Name)).ToList();
        }

        /// <summary>Has every curve of the charts draw its series again.</summary>
        public static void RefreshAllCurves(this IEnumerable<IMultiChartViewModel> charts)
        {
            foreach (var curve in (charts ?? Enumerable.Empty<IMultiChartViewModel>()).SelectMany(x => x.ToContainers()).SelectMany(x => x.GetCurves()))
            {
                curve.RefreshSeries = true;
            }
        }

        /// <summary>
        /// Sends the forecasts back to their fitted parameters in the forecast engine; with
        /// clearOverrides, the points the user left out or forced in count again.
        /// </summary>
        public static void ResetDcaWorkingParameters(this IEnumerable<DcaCurveContainer> containers, bool clearOverrides)
        {
            foreach (var container in containers ?? Enumerable.Empty<DcaCurveContainer>())
            {
                if (clearOverrides)
                {
                    container.ExcludedPoints = new List<bool>();
                    container.ForceIncludeAllPoints = false;
                }

                var identifier = container.ForecastIdentifier;
                if (identifier != null)
                {
                    OfmServices.PluginManagerFacade?.FcstResetParameters(identifier);
                }
            }
        }

        /// <summary>The forecast engine's key of an input's forecast.</summary>
        public static ForecastIdentifier ToForecastIdentifier(this DcaInput input)
        {
            return new ForecastIdentifier(input.LastEntity, input.CaseName, input.PhaseName, input.TemplateName, input.Id);
        }

        /// <summary>A parameter's value, NaN when there is none.</summary>
        public static double ToNonNullValue(this ForecastParameter parameter)
        {
            return parameter?.Value ?? double.NaN;
        }

        /// <summary>The algorithm a forecast of the given method is saved under.</summary>
        public static AlgorithmType ToAlgorithm(ForecastTypeOptions forecastType)
        {
            switch (forecastType)
            {
                case ForecastTypeOptions.Duong:
                    return AlgorithmType.Duong;
                case ForecastTypeOptions.SEPD:
                    return AlgorithmType.Sepd;
                case ForecastTypeOptions.PowerLaw:
                    return AlgorithmType.PowerLaw;
                case ForecastTypeOptions.Calculated:
                    return AlgorithmType.Calculated;
                default:
                    return AlgorithmType.Arps;
            }
        }

        /// <summary>The nearest element above (or, unless skipped, at) the element of the given type.</summary>
        public static System.Windows.DependencyObject GetAncestorFromType(this System.Windows.DependencyObject element, Type type, bool skipElement)
        {
            return Infragistics.Windows.Utilities.GetAncestorFromType(element, type, skipElement);
        }

        /// <summary>
        /// The folder an Excel or Word export starts in (the user's documents), with the file
        /// name when one is given.
        /// </summary>
        public static string GetOfficeFilePath(string fileName, string application)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            return string.IsNullOrEmpty(fileName) ? folder : Path.Combine(folder, fileName);
        }
    }
}
