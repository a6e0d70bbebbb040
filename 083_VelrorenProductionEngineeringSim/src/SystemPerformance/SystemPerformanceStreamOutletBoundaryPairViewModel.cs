/*
 * Shows a boundary pair whose node is a wellhead stream. It resolves the well string fed by that
 * stream and derives the display name, the inlet or outlet label and the flow direction from it.
 * The constructor throws if the node is not a WellHead. It stops early when no well string is
 * found. Once set up, changes to the wellhead's tubing configuration, the well string's flow
 * direction or outlet, and downhole equipment names refresh the name and label. The only flow
 * direction offered is the well string's own, and the pair's direction is forced to match it.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.Controls;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Simulation.SystemPerformance
{
    public class SystemPerformanceStreamOutletBoundaryPairViewModel : SystemPerformanceBoundaryPairViewModel
    {
        public SystemPerformanceStreamOutletBoundaryPairViewModel(BoundaryPair dataSource)
            : base(SystemPerformanceEquipmentEnumType.WellString, dataSource)
        {
            var wellHead = DataSource.BoundaryNode as WellHead;
            
            if (wellHead == null)
            {
                throw new System.ArgumentException("DataSource.BoundaryNode must be a WellHead");
            }

            wellString = wellHead.DefaultBorehole.GetWellStringFromSource(DataSource.WellStreamNode);
            
            // With no well string, the constructor returns here, so the display name, label,
            // wellhead subscription and flow direction are never set.
            if(wellString == null)
                return;

            displayName = wellString.StreamName;
            
            RegisterSubscription(new DomainObjectChangedSubscription(wellString.Borehole.WellHead, OnWellHeadChanged));

            SetEquipmentTypeName();
            SetFlowDirectionIfNeed();
        }

        private void OnWellHeadChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Only a TubingConfig change on the wellhead can alter the label and stream name.
            // Every other property change is ignored.
            if (!e.PropertyNames.Contains<string>("TubingConfig"))
                return;

            SetEquipmentTypeName();
            displayName = wellString.StreamName;
            OnPropertyChanged("DisplayName");
        }

        public override void OnWellStringChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // The handler receives changes from any well string, so those from other well strings
            // are filtered out by comparing with this pair's own.
            if (!sender.Equals(wellString))
                return;

            // A changed flow direction flips the inlet/outlet label and realigns the pair's
            // direction with the well string.
            if (e.PropertyNames.Contains<string>("FlowDirectionType"))
            {
                SetEquipmentTypeName();
                SetFlowDirectionIfNeed();
            }

            // For a system performance operation, the wellstring's display name (StreamName) needs to be
            // updated when the outlet equipment changes
            if (e.PropertyNames.Contains<string>("OutletEquipmentId"))
            {

                displayName = wellString.StreamName;
                OnPropertyChanged("DisplayName");
                SetEquipmentTypeName();
            }

        }

        private void SetEquipmentTypeName()
        {
            equipmentTypeName = wellString.FlowDirectionType == FlowDirectionType.Injection ? CoreStrings.BoundaryTypeInletLabel : CoreStrings.BoundaryTypeOutletLabel;
            OnPropertyChanged("EquipmentTypeName");
        }

        private void SetFlowDirectionIfNeed()
        {
            // Only reached once wellString is set, so the single allowed direction is the well
            // string's. If the pair already matches it, no change is raised.
            if(FlowDirectionType == PossibleDirectionTypes.First())
                return;

            FlowDirectionType = PossibleDirectionTypes.First();
            OnFlowDirectionChanged();
        }

        public override bool IsPhaseRatiosEnabled
        {
            // Phase ratios are enabled for every direction except Production.
            get { return FlowDirectionType != FlowDirectionType.Production; }
        }
     
        public override void OnDownholeEquipmentChanged(object sender, DomainObjectChangeEventArgs e)
        {
            if (!e.PropertyNames.Contains<string>("Name"))
                return;

            var changedEquipment = e.AffectedObject as Equipment;

            // Only renames of equipment that has no well string refresh the name, since the stream
            // name is rebuilt from the well string here.
            if (changedEquipment == null || changedEquipment.WellString != null)
                return;

            displayName = wellString.StreamName;
            OnPropertyChanged("DisplayName");
        }

        public override PressureFlowrateRequirement PressureFlowrateRequirement
        {
            get
            {
                // An active pair needs either pressure or flowrate. An inactive pair needs
                // neither.
                if (DataSource.IsActive)
                {
                    return PressureFlowrateRequirement.RequirePressureOrFlowrate;
                }

                return PressureFlowrateRequirement.RequireNone;
            }
        }

        

        public override string BCFluidName
        {
            get
            {
                if (wellString == null || wellString.StreamOutlet == null)
                {
                    return null;
                }

                // The fluid is looked up from the stream outlet against the operation's model.
                // When no fluid is associated, the name is null.
                var fluid = wellString.StreamOutlet.GetAssociatedFluid(DataSource.Operation.Model);
                
                return fluid?.Name;
            }
        }

        public override bool IsTemperatureEnabled
        {
            get
            {
                // Temperature is editable only for an active pair whose well string injects.
                // IsTemperatureRequired returns the same result.
                return DataSource.IsActive && wellString != null && wellString.FlowDirectionType == FlowDirectionType.Injection;
            }
        }

        public override bool IsTemperatureRequired
        {
            get
            {
                return IsTemperatureEnabled;
            }
        }

        /// <summary>
        /// Always returns at most one direction, so the list offered for selection never differs
        /// from the well string's own direction.
        /// </summary>
        public override IEnumerable<FlowDirectionType> PossibleDirectionTypes
        {
            get
            {
                // A single allowed direction, the well string's (none without one), so the user
                // cannot pick a different one here.
                return wellString == null ? new FlowDirectionType[0] : new FlowDirectionType[] { wellString.FlowDirectionType };
            }
        }
    }
}
