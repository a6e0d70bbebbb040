/*
 * Works out which forecast-type row groups and which parameter rows can be offered, from the
 * DcaViewModel in the window's data context. For every rate container it reads the working
 * results, the saved results, or both, depending on the schedule or summary flags. From those
 * results it gathers parameter names and flags the model types it finds in a fresh DcaTypes. That
 * DcaTypes is published through DcaType with a change notification. Each ParameterOption in the
 * view model is then marked valid only if its parameter name was gathered. The whole rebuild
 * reruns on every data-context change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Annotations;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.TemplateModels;

using ParameterOption = Velroren.Production.Ofm.Charts.DeclineCurves.Results.Rows.ParameterOption;


namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Views
{
    /// <summary>
    /// Interaction logic for RowChooser.xaml
    /// </summary>
    public partial class RowChooser : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for DcaType; replaced as a whole on each rebuild rather than edited.
        /// </summary>
        private DcaTypes dcaType;

        /// <summary>
        /// Set only from OnDataContextChanged; stays null until a DcaViewModel context arrives, and
        /// InitializeChooser does nothing while it is null.
        /// </summary>
        private DcaViewModel ViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed in the constructor; chooses between the schedule and summary working/database
        /// flags.
        /// </summary>
        private bool IsSchedule
        {
            get;
            set;
        }

        public DcaTypes DcaType
        {
            get
            {
                return dcaType;
            }
            set
            {
                dcaType = value;
                // Notifies so that bindings re-read the flags after InitializeChooser swaps in a
                // new instance.
                OnPropertyChanged();
            }
        }

        public RowChooser(bool isSchedule)
        {
            IsSchedule = isSchedule;
            // Attached first so that a DataContext assigned after construction, such as through an
            // object initializer, triggers a rebuild.
            DataContextChanged += this.OnDataContextChanged;
            // set the DataContext of the window to the view model.
            DataContext = ViewModel;
            InitializeComponent();
            // Returns early while ViewModel is still null; the real population happens when
            // DataContext is assigned.
            InitializeChooser();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast gives null for any other context type, which makes InitializeChooser
            // exit without changing anything.
            ViewModel = e.NewValue as DcaViewModel;

            InitializeChooser();
        }

        private void InitializeChooser()
        {
            if (ViewModel == null) return;

            // A new instance, so flags from an earlier context never carry over; flags below are
            // only ever set to true.
            var rowchooser = new DcaTypes();
            var parameters = ViewModel.ParameterRowOptions;

            // Used as a set of parameter names: the key and value are the same string.
            Dictionary<string, string> dict = new Dictionary<string, string>();

            var rates = ViewModel.MultiChartViewModels.ToRateContainers();
            foreach (var rate in rates)
            {
                var summary = rate.DcaSummaryResult;
                // Both flags of a pair can be true, so working and saved results can both
                // contribute for the same rate.
                var workingStatus = IsSchedule ? ViewModel.ShowScheduleWorking : ViewModel.ShowSummaryWorking;
                var databaseStatus = IsSchedule ? ViewModel.ShowScheduleDatabase : ViewModel.ShowSummaryDatabase;
                if (workingStatus)
                {
                    // add all the rows
                    CollectParameters(summary?.Results, dict);
                    // An Arps ratio forecast sets HasRatio instead of HasArps, and Combination
                    // counts as Arps. For example, a ratio Arps rate sets only HasRatio.
                    switch (rate.ForecastType)
                    {
                        case ForecastTypeOptions.Arps:
                            if (rate.IsRatio)
                            {
                                rowchooser.HasRatio = true;
                            }
                            else
                            {
                                rowchooser.HasArps = true;
                            }
                            break;
                        case ForecastTypeOptions.Duong:
                            rowchooser.HasDuong = true;
                            break;
                        case ForecastTypeOptions.Sepd:
                            rowchooser.HasSepd = true;
                            break;
                        case ForecastTypeOptions.Powerlaw:
                            rowchooser.HasPowerlaw = true;
                            break;
                        case ForecastTypeOptions.Combination:
                            rowchooser.HasArps = true;
                            break;
                    }
                }

                if (databaseStatus)
                {
                    // only add the saved rows we have saved results
                    if (summary?.SavedResults?.DcaType != null)
                    {
                        CollectParameters(summary?.SavedResults, dict);
                        // Switches on the saved type, not rate.ForecastType, so a working Arps
                        // forecast with a saved Duong result flags both HasArps and HasDuong.
                        switch (summary?.SavedResults.DcaType)
                        {
                            case ForecastTypeOptions.Arps:
                                if (rate.IsRatio)
                                {
                                    rowchooser.HasRatio = true;
                                }
                                else
                                {
                                    rowchooser.HasArps = true;
                                }
                                break;
                            case ForecastTypeOptions.Duong:
                                rowchooser.HasDuong = true;
                                break;
                            case ForecastTypeOptions.Sepd:
                                rowchooser.HasSepd = true;
                                break;
                            case ForecastTypeOptions.Powerlaw:
                                rowchooser.HasPowerlaw = true;
                                break;
                            case ForecastTypeOptions.Combination:
                                rowchooser.HasArps = true;
                                break;
                        }
                    }
                }
            }

            // assign then notify the property chagned.
            DcaType = rowchooser;

            // OfType skips entries that are not ParameterOption. If the gathered names are {A, B},
            // an option for C becomes invalid.
            foreach (ParameterOption parameter in parameters.OfType<ParameterOption>())
            {
                parameter.IsValid = dict.ContainsKey(parameter.Parameter);
            }
        }

        /// <summary>
        /// A null container adds nothing; names repeated across rates or results are added once.
        /// </summary>
        private static void CollectParameters(ForecastParameterRowContainer result, Dictionary<string, string> dict)
        {
            if (result == null) return;

            foreach (var keyvalue in result.Parameters)
            {
                if (!dict.ContainsKey(keyvalue.Key))
                {
                    dict.Add(keyvalue.Key, keyvalue.Key);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional skips raising the event when there are no subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
