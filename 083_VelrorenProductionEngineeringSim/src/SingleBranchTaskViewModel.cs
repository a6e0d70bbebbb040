using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;

namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>
    /// Defined useful base class for single branch operations in order to externalize convenience method such as branch equipment
    /// </summary>
    public abstract class SingleBranchTaskViewModel : TaskViewModel
    {
        /// <summary>
        /// Cached list; an empty list is rebuilt on the next read of StartEquipments, unlike the
        /// end list, which is only rebuilt when null.
        /// </summary>
        protected List<NamedItem> _startEquipments;
        protected List<NamedItem> _endEquipments;
        private NamedItem _selectedStartEquipment;
        protected readonly SingleBranchOperation SingleBranchTask;

        /// <summary>
        /// Calls <see cref="TaskViewModel.OperationService_OperationFinished"/> and then resets the split button main item on the UI thread
        /// </summary>
        protected override void OperationService_OperationFinished(object sender, OperationStatusEventArgs e)
        {
            base.OperationService_OperationFinished(sender, e);

            // With no dispatcher the split button is not reset at all.
            if (CurrentDispatcher != null)
            {
                // BeginInvoke queues the reset after the base handler, so the reset runs after the
                // base handler's own work and does not block the finishing thread.
                CurrentDispatcher.BeginInvoke(new System.Action(ResetSplitButtonMainItem));
            }
        }

        protected SingleBranchTaskViewModel(Operation task)
            : base(task)
        {
            // The as cast gives null when the task is not a SingleBranchOperation, and every
            // equipment member below then throws on SingleBranchTask.
            SingleBranchTask = task as SingleBranchOperation;
            if (task.Model != null)
            {
                // Any model change with "FluidType" among its property names revalidates the
                // sensitivity variables.
                RegisterSubscription(new DomainObjectChangedSubscription(task.Model, Model_Changed));
            }
        }

        /// <summary>
        /// Returns the list of all <see cref="NamedItem"/> (e.g. <see cref="Well"/>, <see cref="WellHead"/>, other <see cref="Equipment"/>, but not <see cref="ProcessEndpoint"/>) contained in the current active <see cref="Branch" />
        /// (i.e. the active inlet branch for producers and the active outlet branch for consumers)
        /// </summary>
        public virtual List<NamedItem> StartEquipments
        {
            get
            {
                // Rebuilds when the cache is null or empty, so a lookup that found nothing is
                // retried on each read.
                if ((_startEquipments == null) || (!_startEquipments.Any()))
                {
                    bool isInjectionTemplate = false;
                    if (SingleBranchTask.Producer is WellHead)
                    {
                        WellHead wellHead = SingleBranchTask.Producer as WellHead;
                        // A user-made injection wellhead offers only its outlet equipment as
                        // start, instead of the active branch lookup.
                        if (!wellHead.IsBuiltinTemplate && wellHead.IsInjection)
                        {
                            _startEquipments = new List<NamedItem>() { wellHead.WellOutletEquipment };
                            isInjectionTemplate = true;
                        }
                    }
                    if (!isInjectionTemplate)
                    {
                        // Looks only in the first network, while EndEquipments searches the
                        // DefaultNetwork.
                        _startEquipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(SingleBranchTask.Model.Networks[0], SingleBranchTask.Context as Equipment, SingleBranchTask.BranchTerminator);
                    }
                }
                if (_startEquipments != null)
                {
                    // Display names are set again on every read, cached or not, so they follow the
                    // current task.
                    foreach (var startEquipment in _startEquipments)
                    {
                        // Only the wellhead that is the producer gets the start display name.
                        if (startEquipment is WellHead && SingleBranchTask.Producer == startEquipment)
                        {
                            (startEquipment as WellHead).SetbranchSelectorDisplayStartName(SingleBranchTask);
                        }
                    }
                }
                return _startEquipments;
            }
        }

        /// <summary>
        /// Returns the list of all <see cref="NamedItem">named items</see> (e.g. wellheads and other equipments) connected to the <see cref="SingleBranchOperation.Producer"/> of the <see cref="SingleBranchOperation"/>.
        /// It doesn't include ProcessEndpoint baseclass.
        /// </summary>
        public virtual List<NamedItem> EndEquipments
        {
            get
            {
                // Unlike the start list, an empty result is cached and not rebuilt.
                if (_endEquipments == null)
                {
                    _endEquipments = new List<NamedItem>(
                    SingleBranchTask.Model.DefaultNetwork.FindPathsConnectedWithNode(SingleBranchTask.Producer));

                    // For a producer that is not a wellhead, the path list may begin with the
                    // producer itself.
                    if (SingleBranchTask.Producer != null && !(SingleBranchTask.Producer is WellHead))
                    {
                        //if we are single branch we need to skip the producer itself
                        if (_endEquipments != null && _endEquipments.Any() && _endEquipments.First().Equals(SingleBranchTask.Producer))
                        {
                            // Removes just the first entry, and only when it equals the producer.
                            _endEquipments.RemoveAt(0);
                        }
                    }
                    else if (SingleBranchTask.Producer != null)
                    {
                        //Specific handling for produced well
                        var wellHead = SingleBranchTask.Producer as WellHead;
                        // An injection wellhead replaces the whole path list with itself; a
                        // producing wellhead keeps the list found.
                        if (wellHead != null && wellHead.IsInjection) //If it's an injection wellhead, list of consumers is always filled with Wellbore
                        {
                            _endEquipments = new List<NamedItem>() { wellHead };
                        }
                    }
                }
                if (_endEquipments != null)
                {
                    // set each wellhead end equipment available with protential end substance name
                    foreach (var named in _endEquipments)
                    {
                        // Every wellhead in the list gets the end display name, not only the
                        // producer.
                        if (named is WellHead)
                        {
                            (named as WellHead).SetbranchSelectorDisplayEndName(SingleBranchTask);
                        }
                    }
                }
                return _endEquipments;
            }
        }

        public NamedItem SelectedStartEquipment
        {
            get
            {
                // The getter recomputes the selection on each read, so a value set through the
                // setter is kept only while the list is null or empty.
                if ((StartEquipments != null) && StartEquipments.Any())
                {
                    // Picks the first active item; when several are active, list order decides.
                    _selectedStartEquipment = StartEquipments.FirstOrDefault(x => x.IsActive);
                    //if active start equipment is null and startequipment is not null, just display the first equipment
                    if (_selectedStartEquipment == null)
                    {
                        var wellHead = SingleBranchTask.Producer as WellHead;
                        // Falls back to the first item only for a user-made injection wellhead;
                        // otherwise the result stays null when nothing is active.
                        if (wellHead != null && !wellHead.IsBuiltinTemplate && wellHead.IsInjection)
                        {
                            // for injection template, display the outlet equipment
                            _selectedStartEquipment = StartEquipments.First();
                        }
                    }
                }
                return _selectedStartEquipment;
            }
            set
            {
                _selectedStartEquipment = value;
            }
        }


        private void Model_Changed(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Contains("FluidType"))
            {
                SingleBranchTask.ValidateSensitivityVariables();
            }
        }

    }
}
