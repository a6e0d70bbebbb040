/*
 * Presents one DCA curve model as a chart curve whose settings are kept through the base class's
 * GetValue and SetValue. Each setter compares the new value first and raises a change notification
 * only when it differs. The three marker points use their own fields and compare each coordinate
 * with MathUtility.IsEqual. The display name is built in ToolTipText from the algorithm, source
 * type, accumulation flag, phase and case name, and Name returns that same text.
 */
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels
{
    public sealed class ChartCurveViewModel : Curve, IPersistableCurve
    {
        /// <summary>
        /// The factory argument is not used; this constructor only forwards the curve to the
        /// single-argument constructor.
        /// </summary>
        public ChartCurveViewModel(OfmViewModelFactory factory, OfmDcaCurveBase curve) : this(curve)
        {
        }

        public override string Name
        {
            // The name shown for the curve is the computed tooltip, so it follows every property
            // that ToolTipText reads.
            get { return ToolTipText; }
        }

        public string VariableDisplayName
        {
            get { return ContainerVariable.FullDisplayName; }
        }

        public bool IsSaved
        {
            get { return SourceType == SourceType.Saved; }
        }

        public bool IsCompare
        {
            get { return SourceType == SourceType.Compare; }
        }

        public bool IsAccumulative
        {
            get { return GetValue<bool>(); }

            set
            {
                // The early return stops OnPropertyChanged from firing when the assigned value
                // equals the current one; the other GetValue-backed setters below use the same
                // pattern.
                if (IsAccumulative == value)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged();
            }
        }

        public AlgorithmType AlgorithmType
        {
            get { return GetValue<AlgorithmType>(); }

            set
            {
                if (AlgorithmType == value)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged();
            }
        }

        public SourceType SourceType
        {
            get { return GetValue<SourceType>(); }

            set
            {
                if (SourceType == value)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged();
            }
        }

        public string CaseName
        {
            get { return GetValue<string>(); }

            set
            {
                if (CaseName == value)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged();
            }
        }

        public string PhaseName
        {
            get { return GetValue<string>(); }

            set
            {
                if (PhaseName == value)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both coordinates start as NaN until a value is assigned; MidPoint and EndPoint start the
        /// same way.
        /// </summary>
        private Point startPointBackingField = new Point(double.NaN, double.NaN);
        public Point StartPoint
        {
            get
            {
                return startPointBackingField;
            }

            set
            {
                // The point is replaced only when MathUtility.IsEqual reports that either
                // coordinate differs.
                if (MathUtility.IsEqual(startPointBackingField.X, value.X) &&
                    MathUtility.IsEqual(startPointBackingField.Y, value.Y))
                {
                    return;
                }

                startPointBackingField = value;
                OnPropertyChanged();
            }
        }

        private Point midPointBackingField = new Point(double.NaN, double.NaN);
        public Point MidPoint
        {
            get
            {
                return midPointBackingField;
            }

            set
            {
                if (MathUtility.IsEqual(midPointBackingField.X, value.X) &&
                    MathUtility.IsEqual(midPointBackingField.Y, value.Y))
                {
                    return;
                }

                midPointBackingField = value;
                OnPropertyChanged();
            }
        }

        private Point endPointBackingField = new Point(double.NaN, double.NaN);
        public Point EndPoint {
            get
            {
                return endPointBackingField;
            }

            set
            {
                if (MathUtility.IsEqual(endPointBackingField.X, value.X) &&
                    MathUtility.IsEqual(endPointBackingField.Y, value.Y))
                {
                    return;
                }

                endPointBackingField = value;
                OnPropertyChanged();
            }
        }

        public string ToolTipText
        {
            get
            {
                // An empty or null DisplayTitle gives an empty tooltip before any algorithm check
                // is made.
                if (string.IsNullOrEmpty(DisplayTitle))
                {
                    return string.Empty;
                }

                switch (AlgorithmType)
                {
                    // For User curves only the accumulative case has a label; a non-accumulative
                    // User curve breaks out and ends with an empty string.
                    case AlgorithmType.User:

                        if (IsAccumulative)
                        {
                            return DisplayTitle.Replace(VariableDisplayName, "Cumulative " + PhaseName);
                        }

                        break;
                    case AlgorithmType.Arps:
                    case AlgorithmType.Duong:
                    case AlgorithmType.Fit:
                    case AlgorithmType.Hc:
                        // The algorithm's description is used as the label prefix. With
                        // description D and PhaseName Oil, a saved rate curve gives "D Database
                        // Oil Rate", a compare curve with case C gives "C D Oil Rate", and an
                        // accumulative curve of any other source gives "D Cumulative Oil".
                        var algorithmName = AlgorithmType.GetDescription();

                        // Saved is checked before Compare, so the source types lead to separate,
                        // exclusive labels.
                        if (IsSaved)
                        {
                            if (IsAccumulative)
                            {
                                return DisplayTitle.Replace(VariableDisplayName, algorithmName + " Database Cumulative " + PhaseName);
                            }

                            return DisplayTitle.Replace(VariableDisplayName, algorithmName + " Database " + PhaseName + " Rate");
                        }
                        else if (IsCompare)
                        {
                            if (IsAccumulative)
                            {
                                return DisplayTitle.Replace(VariableDisplayName, CaseName + " " + algorithmName + " Cumulative " + PhaseName);
                            }

                            return DisplayTitle.Replace(VariableDisplayName, CaseName + " " + algorithmName + " " + PhaseName + " Rate");
                        }
                        else
                        {
                            if (IsAccumulative)
                            {
                                return DisplayTitle.Replace(VariableDisplayName, algorithmName + " Cumulative " + PhaseName);
                            }

                            return DisplayTitle.Replace(VariableDisplayName, algorithmName + " " + PhaseName + " Rate");
                        }
                }

                // Reached for User curves that are not accumulative and for any AlgorithmType
                // value that has no case above.
                return string.Empty;
            }
        }

        public bool IsDefaultCurveStyle
        {
            get { return GetValue<bool>(); }

            set
            {
                if (IsDefaultCurveStyle == value)
                {
                    return;
                }

                SetValue(value);
                OnPropertyChanged();
            }
        }

        public ChartCurveViewModel(OfmDcaCurveBase curve) : base(curve)
        {

        }

        public ChartCurveViewModel(ICurveContainer container, OfmDcaCurveBase curve) : base(curve, container)
        {

        }

        /// <summary>
        /// When curveItems is given it is copied into a new list before it is handed to the base,
        /// so the caller's sequence is not the one that is stored; null is passed through
        /// unchanged.
        /// </summary>
        public ChartCurveViewModel(OfmDcaCurveBase curve, CurveContainer curveContainerViewModel,
                                    IEnumerable<ScatterSeriesItem> curveItems = null, Result<double> result = null) :
                                    base(curve, curveContainerViewModel, curveItems != null ? new List<ScatterSeriesItem>(curveItems) : null, result)
        {

        }

        public IPersistableCurveModel CurveModel
        {
            // Exposes the base Model as the persistable model required by IPersistableCurve.
            get { return Model; }
        }

        public string Key
        {
            get
            {
                // Key is not kept here; both the getter and the setter go straight to the
                // underlying Model.
                return Model.Key;
            }

            set
            {
                Model.Key = value;
            }
        }
    }
}
