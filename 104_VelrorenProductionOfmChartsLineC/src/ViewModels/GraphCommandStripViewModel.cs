/*
 * Exposes a line graph's toolbar commands and state to a bound view, and forwards each user action
 * to the wrapped LineGraphViewModel. The constructor builds every command as a closure over the
 * graph passed in, and turns the graph's own property changes into change notices for this strip.
 * Most toggle commands change the graph first and then raise a change notice for the matching
 * strip property, so bindings read the new value back from the graph. The annotation visibility
 * setter also reaches into the visual tree to leave full screen.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Keyboard = System.Windows.Input.Keyboard;
using ModifierKeys = System.Windows.Input.ModifierKeys;

#endregion Using Directives

namespace Velroren.Production.Ofm.Charts.LineChart.ViewModels
{
    /// <summary>
    /// This is the command strip view model
    /// </summary>
    public class GraphCommandStripViewModel : CommandStrip
    {
        #region Fields

        /// <summary>
        /// Holds the graph behind the LineGraph property; the getters below read through it without
        /// null checks.
        /// </summary>
        private LineGraphViewModel lineGraphBackingField;

        #endregion Fields

        #region Construction

        /// <summary>
        /// Creates the GraphCommandStripViewModel
        /// </summary>
        /// <param name="lineGraph">The lineGraph associated with this model</param>
        /// <exception cref="ArgumentNullException">Raised when the given parameters are 'null'.</exception>
        public GraphCommandStripViewModel(LineGraphViewModel lineGraph)
        {
            // A null graph is rejected at once, because every command closure and getter
            // dereferences it.
            if (lineGraph == null)
            {
                throw new ArgumentNullException();
            }

            LineGraph = lineGraph;
            // Only a change to IsInEditMode is relayed, as IsEnabled, so bindings query this
            // strip's enabled state again.
            LineGraph.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "IsInEditMode")
                {
                    OnPropertyChanged("IsEnabled");
                }
            };

            // Builds one display string per ToolTipOptions value, in enum order, for the view to
            // list. SetToolTipCommand maps these strings back to enum values.
            ToolTipOptionsList = new List<string>();
            foreach (ToolTipOptions option in Enum.GetValues(typeof(ToolTipOptions)))
            {
                ToolTipOptionsList.Add(option.GetDescription());
            }

            // Only raises a SyncChannel change notice. The channel value itself is changed through
            // the SyncChannel setter.
            ToggleIsSynchronizedCommand = CreateCommand(x =>
            {
                OnPropertyChanged("SyncChannel");
            });

            // Flips the lock on the graph, then announces IsLocked, whose getter reads the graph's
            // new value.
            ToggleInteractionLockCommand = CreateCommand(x =>
            {
                lineGraph.IsLocked = !lineGraph.IsLocked;
                OnPropertyChanged("IsLocked");
            });

            ToggleLegendVisibilityCommand = CreateCommand(x =>
            {
                lineGraph.LegendViewModel.IsLegendVisible = !lineGraph.LegendViewModel.IsLegendVisible;
                OnPropertyChanged("IsLegendVisible");
            });

            // A null parameter, or a string that matches no option description, leaves the current
            // tooltip option unchanged.
            SetToolTipCommand = CreateCommand(x =>
            {
                ToolTipOptions selectedOption;
                if ((x != null) && x.ToString().TryGetValueFromDescription(out selectedOption))
                {
                    lineGraph.SelectedToolTipOption = selectedOption;
                }
            });

            // Toggling edit mode in either direction also clears the lock, so IsLocked is
            // announced as well.
            ToggleEditModeCommand = new RelayCommand(x =>
            {
                lineGraph.IsInEditMode = !lineGraph.IsInEditMode;
                lineGraph.IsLocked = false;
                OnPropertyChanged("IsLocked");
            });

            SelectAnnotationCommand = CreateCommand(x =>
            {
                var annotation = x as IAnnotationModel;
                // The Control modifier alone adds to the current selection. Any other modifier
                // state, including Control with Shift, makes a single selection instead.
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    lineGraph.SelectionViewModel.HandleMultipleSelections(new[] { annotation }, lineGraph.AssociatedAnnotations.ToList());
                }
                else
                {
                    lineGraph.SelectionViewModel.HandleSingleSelection(annotation, lineGraph.AssociatedAnnotations);
                }
            });

            MultipleSelectAnnotationCommand = CreateCommand(x =>
            {
                // Always treats the click as a multiple selection. The parameter is cast to
                // AnnotationViewModel, not to the IAnnotationModel interface.
                var annotation = x as AnnotationViewModel;
                lineGraph.SelectionViewModel.HandleMultipleSelections(new IAnnotationModel[] { annotation }, lineGraph.AssociatedAnnotations.ToList());
            });

            // Whether the command can run is decided by the graph's CanRemoveSelectedDockControl
            // for the same parameter.
            DeleteSelectedDockControlCommand = new RelayCommand(x =>
            {
                this.LineGraph.RemoveSelectedDockControl(x);
            }, x => this.LineGraph.CanRemoveSelectedDockControl(x));
        }

        #endregion Construction

        #region Instance properties

        /// <summary>
        /// Gets or Sets whether annotations are visible
        /// </summary>
        public AnnotationDisplayState IsAnnotationsVisible
        {
            get
            {
                return this.LineGraph.IsAnnotationsVisible;
            }

            set
            {
                // With no graph or no X axis, the assignment is ignored and no notice is raised.
                if (this.LineGraph?.XAxis == null)
                {
                    return;
                }

                // If the X axis has a variable, annotations can only be changed when that variable
                // is a date type. With no variable, the change is allowed.
                if (this.LineGraph.XAxis.VariableViewModel != null)
                {
                    if (!this.LineGraph.XAxis.VariableViewModel.IsVariableTypeDate)
                    {
                        return;
                    }
                }

                // Assigning the current state again returns early, so no duplicate change notice
                // is raised.
                if (this.LineGraph.IsAnnotationsVisible == value)
                {
                    return;
                }

                this.LineGraph.IsAnnotationsVisible = value;
                // Any state other than Off first ends edit mode, then turns off full screen on the
                // nearest MultiViewPortControl above the graph's view, if there is one.
                if (this.LineGraph.IsAnnotationsVisible != AnnotationDisplayState.Off)
                {
                    if (this.LineGraph.IsInEditMode)
                    {
                        this.LineGraph.IsInEditMode = false;
                    }

                    var parentMvpc =
                        LineGraph.View.FindVisualAncestor<MultiViewPortControl>();
                    if (parentMvpc != null)
                    {
                        if (parentMvpc.FullScreen)
                        {
                            parentMvpc.FullScreen = false;
                        }
                    }
                }

                this.OnPropertyChanged("IsAnnotationsVisible");
            }
        }

        /// <summary>
        /// Gets whether the line graph is locked.
        /// </summary>
        public bool IsLocked => this.LineGraph.IsLocked;

        /// <summary>
        /// Gets whether the legend is visible
        /// </summary>
        public bool IsLegendVisible => this.LineGraph.LegendViewModel?.IsLegendVisible ?? false;

        /// <summary>
        /// Gets whether commands are enabled
        /// </summary>
        public override bool IsEnabled => true;

        /// <summary>
        /// Gets or Sets the channel that this line is registered in
        /// </summary>
        public string SyncChannel
        {
            get
            {
                return this.LineGraph.SyncChannel;
            }

            set
            {
                this.LineGraph.SyncChannel = value;
                OnPropertyChanged("SyncChannel");
            }
        }

        /// <summary>
        /// Gets or Sets the associated line graph
        /// </summary>
        public LineGraphViewModel LineGraph
        {
            get { return this.lineGraphBackingField; }

            set
            {
                this.lineGraphBackingField = value;
                OnPropertyChanged("LineGraph");
            }
        }

        #endregion Instance properties

        #region Commands
        public ICommand ToggleInteractionLockCommand { get; }
        public ICommand ToggleLegendVisibilityCommand { get; }
        public ICommand SetToolTipCommand { get; }
        public ICommand SelectAnnotationCommand { get; }
        public ICommand MultipleSelectAnnotationCommand { get; }
        public ICommand DeleteSelectedDockControlCommand { get; }
        public ICommand ToggleIsSynchronizedCommand { get; }
        public List<string> ToolTipOptionsList { get; }

        /// <summary>
        /// Uses the graph's hash when a graph is set, and falls back to this strip's own hash when
        /// it is null.
        /// </summary>
        public int HashCode => this.LineGraph?.GetHashCode() ?? this.GetHashCode();
        #endregion Commands
    }
}
