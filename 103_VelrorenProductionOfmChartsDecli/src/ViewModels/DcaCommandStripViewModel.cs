/*
 * Serves as the command strip for a decline-curve chart. It wraps one DcaViewModel and exposes
 * commands and bindable properties that read from or write through to that graph. The constructor
 * builds every command as a closure over the graph it receives, fills the tooltip and group lists
 * from enum descriptions, and subscribes to the graph's PropertyChanged. Most toggles flip a flag
 * on the graph and then raise PropertyChanged for the strip's mirroring property so that bindings
 * refresh. The commands and the subscription capture the constructor argument rather than the
 * DcaGraph property, so assigning DcaGraph later leaves them tied to the first graph.
 */
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    using Velroren.Production.Ofm.Charts.ViewPort;

    public class DcaCommandStripViewModel : CommandStrip
    {
        /// <summary>
        /// Assigned at the top of the constructor because the DcaGraph getter is read further down,
        /// when the PropertyChanged handler is attached.
        /// </summary>
        private DcaViewModel dcaGraphBackingField;
        private List<string> saveOptionList;

        #region Constructor

        public DcaCommandStripViewModel(DcaViewModel graphViewModel)
        {
            dcaGraphBackingField = graphViewModel;

            // The IsAccumulative setter already raises PropertyChanged, so each toggle raises it
            // twice. The same holds for the spreadsheet toggle.
            ToggleDcaIsAccumulativeCommand = CreateCommand(x =>
            {
                IsAccumulative = !IsAccumulative;
                OnPropertyChanged(nameof(IsAccumulative));
            });

            ToggleIsShowSpreadsheetCommand = CreateCommand(x =>
            {
                IsShowSpreadsheet = !IsShowSpreadsheet;
                OnPropertyChanged(nameof(IsShowSpreadsheet));
            });

            RefreshDcaCurvesCommand = CreateCommand(x =>
            {
                DcaGraph.RebuildSeriesData();
            });

            saveOptionList = new List<string>();
            // A change to the graph's edit mode is relayed as an IsEnabled change, even though
            // IsEnabled below always returns true.
            DcaGraph.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(DcaGraph.IsInEditMode))
                {
                    OnPropertyChanged(nameof(IsEnabled));
                }
            };

            ToolTipOptionsList = new List<string>();
            // The entries are the enum members' description texts, in Enum.GetValues order.
            // SetToolTipCommand maps a chosen text back to its member with
            // TryGetValueFromDescription.
            foreach (var toolTip in Enum.GetValues(typeof(ToolTipOptions)))
            {
                ToolTipOptionsList.Add(((Enum)toolTip).GetDescription());
            }

            DcaGroupOptionsList = new List<string>();
            foreach (var dcaGroup in Enum.GetValues(typeof(DcaGroupOptions)))
            {
                DcaGroupOptionsList.Add(((Enum)dcaGroup).GetDescription());
            }

            // Writes the lock flag on the graph. IsLocked has no setter, so only this command and
            // the edit-mode command raise its change.
            ToggleInteractionLockCommand = CreateCommand(x =>
            {
                graphViewModel.IsLocked = !(graphViewModel.IsLocked);
                OnPropertyChanged(nameof(IsLocked));
            });

            // Executing only re-raises IsAnnotationsVisible, so the binding re-reads the graph. It
            // can execute only when the graph has a date x-axis whose variable is a date type.
            ToggleAnnotationVisibilityCommand = CreateCommand(x => OnPropertyChanged(nameof(IsAnnotationsVisible)),
                                                              new Predicate<object>(x => (graphViewModel.XAxisDate != null) && graphViewModel.XAxisDate.VariableViewModel.IsVariableTypeDate));

            ToggleLegendVisibilityCommand = CreateCommand(x =>
            {
                graphViewModel.LegendViewModel.IsLegendVisible = !graphViewModel.LegendViewModel.IsLegendVisible;
                OnPropertyChanged(nameof(IsLegendVisible));
            });

            // Also raises IsLegendVisible, so both legend bindings refresh after the DCA legend is
            // toggled.
            ToggleDcaLegendVisibilityCommand = CreateCommand(x =>
            {
                graphViewModel.DcaLegendViewModel.IsLegendVisible = !graphViewModel.DcaLegendViewModel.IsLegendVisible;
                OnPropertyChanged(nameof(IsLegendVisible));
                OnPropertyChanged(nameof(IsDcaLegendVisible));
            });
            SetToolTipCommand = CreateCommand(x =>
            {
                // A null parameter is ignored. Text that matches no description also leaves the
                // selection unchanged.
                if (x == null)
                {
                    return;
                }
                if (x.ToString().TryGetValueFromDescription<ToolTipOptions>(out var value))
                {
                    graphViewModel.SelectedToolTipOption = value;
                }
            });

            SetGroupOptionCommand = CreateCommand(x =>
            {
                if (x == null)
                {
                    return;
                }
                if (x.ToString().TryGetValueFromDescription<DcaGroupOptions>(out var value))
                {
                    graphViewModel.SelectedGroupOption = value;
                }
            });

            // Created as a plain RelayCommand rather than through CreateCommand. Entering or
            // leaving edit mode always clears the lock.
            ToggleEditModeCommand = new RelayCommand(x =>
            {

                graphViewModel.IsInEditMode = !graphViewModel.IsInEditMode;
                graphViewModel.IsLocked = false;
                OnPropertyChanged(nameof(IsLocked));
            });

            SelectAnnotationCommand = CreateCommand(x =>
                                                         {
                                                             // This is an exact comparison, so Ctrl plus another
                                                             // modifier takes the single-selection path.
                                                             if (Keyboard.Modifiers == ModifierKeys.Control)
                                                             {
                                                                 // Multiple selection receives a list copy of the
                                                                 // graph's annotations, while single selection
                                                                 // receives the sequence itself.
                                                                 graphViewModel.SelectionViewModel.HandleMultipleSelections(new[] { x as IAnnotationModel }, graphViewModel.AssociatedAnnotations.ToList());
                                                             }
                                                             else
                                                             {
                                                                 graphViewModel.SelectionViewModel.HandleSingleSelection(x as IAnnotationModel, graphViewModel.AssociatedAnnotations);
                                                             }
                                                         });
            MultipleSelectAnnotationCommand = CreateCommand(x => graphViewModel.SelectionViewModel.HandleMultipleSelections(new[] { x as IAnnotationModel }, graphViewModel.AssociatedAnnotations.ToList()));

            // Whether deletion is allowed is decided by the graph for the given parameter.
            DeleteSelectedDockControlCommand =
                new RelayCommand(x => graphViewModel.RemoveSelectedDockControl(x),
                                 x => graphViewModel.CanRemoveSelectedDockControl(x));
        }
        #endregion
        #region Properties

                public ICommand ToggleDcaIsAccumulativeCommand { get; }
        public ICommand ToggleIsShowSpreadsheetCommand { get; }
        public ICommand RefreshDcaCurvesCommand { get; }
        public ICommand DeleteSelectedDockControlCommand { get; }

        /// <summary>
        /// Starts as an empty list, and nothing in this class adds to it.
        /// </summary>
        public List<string> SaveOptionList { get => saveOptionList; set { saveOptionList = value; OnPropertyChanged(nameof(SaveOptionList)); } }

        public bool IsAccumulative
        {
            get => DcaGraph.IsAccumulative;
            set
            {
                DcaGraph.IsAccumulative = value;
                OnPropertyChanged(nameof(IsAccumulative));
            }
        }

        public bool IsShowSpreadsheet
        {
            get => DcaGraph.IsShowSpreadsheet;
            set
            {
                DcaGraph.IsShowSpreadsheet = value;
                OnPropertyChanged(nameof(IsShowSpreadsheet));
            }
        }

        public ICommand ToggleInteractionLockCommand { get; }

        public ICommand ToggleAnnotationVisibilityCommand { get; }

        public ICommand ToggleLegendVisibilityCommand { get; }

        public ICommand ToggleDcaLegendVisibilityCommand { get; }
        public ICommand SetToolTipCommand { get; }
        public ICommand SetGroupOptionCommand { get; }

        public List<string> ToolTipOptionsList { get; }
        public List<string> DcaGroupOptionsList { get; }
        public ICommand SelectAnnotationCommand { get; }
        public ICommand MultipleSelectAnnotationCommand { get; }

        public AnnotationDisplayState IsAnnotationsVisible
        {
            get => DcaGraph.IsAnnotationsVisible;

            set
            {
                // The guards run in order. With no date x-axis the value is dropped. With a known
                // variable that is not a date type it is dropped. An unchanged value raises no
                // event.
                if (DcaGraph ?.XAxisDate == null)
                {
                    return;
                }
                if (DcaGraph.XAxisDate.VariableViewModel != null && !DcaGraph.XAxisDate.VariableViewModel.IsVariableTypeDate)
                {
                    return;
                }
                if (DcaGraph.IsAnnotationsVisible == value)
                {
                    return;
                }

                DcaGraph.IsAnnotationsVisible = value;

                // Turning annotations to any state other than Off leaves edit mode. It also exits
                // full screen on the nearest MultiViewPortControl, which is found by walking up
                // the visual tree from the graph's View.
                if (DcaGraph.IsAnnotationsVisible != AnnotationDisplayState.Off)
                {
                    if (DcaGraph.IsInEditMode)
                    {
                        DcaGraph.IsInEditMode = false;
                    }

                    MultiViewPortControl multiViewPortControl = WPFUtility.FindVisualAncestor<MultiViewPortControl>(DcaGraph.View);
                    if (multiViewPortControl != null && multiViewPortControl.FullScreen)
                    {
                        multiViewPortControl.FullScreen = false;
                    }
                }

                // Raised only when the value actually changed, because the equality guard above
                // returns early otherwise.
                OnPropertyChanged(nameof(IsAnnotationsVisible));
            }
        }

        public bool IsLocked
        {
            // Read straight from the graph, so it reflects changes made by
            // ToggleInteractionLockCommand and ToggleEditModeCommand once they raise the
            // notification.
            get => DcaGraph.IsLocked;
        }

        /// <summary>
        /// Property to expose the state of the LegendViewModel.IsLegendVisible flag.
        /// </summary>
        public bool IsLegendVisible
        {
            // Returns false when the graph has no legend view model instead of failing.
            get => DcaGraph.LegendViewModel != null && DcaGraph.LegendViewModel.IsLegendVisible;
        }
        public bool IsDcaLegendVisible
        {
            // Returns false when the graph has no DCA legend view model.
            get => DcaGraph.DcaLegendViewModel != null && DcaGraph.DcaLegendViewModel.IsLegendVisible;
        }

        /// <summary>
        /// Gets a value indicating whether the command strip is enabled.
        /// </summary>
        public override bool IsEnabled => true;

        /// <summary>
        /// The decline curve graph view model.
        /// </summary>
        public DcaViewModel DcaGraph
        {
            get => dcaGraphBackingField;

            // Only swaps the field and notifies. The commands, option handlers and edit-mode
            // subscription set up in the constructor keep working against the earlier graph.
            set
            {
                dcaGraphBackingField = value;
                OnPropertyChanged(nameof(DcaGraph));
            }
        }
        #endregion
    }
}
