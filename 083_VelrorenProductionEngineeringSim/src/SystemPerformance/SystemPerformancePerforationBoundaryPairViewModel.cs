/*
 * Completion variant of the boundary-pair view model, built only for a pair whose boundary node is
 * a Perforation. It takes its multilayer flag, well string and display name from that perforation.
 * The allowed flow directions come from WellHead for this perforation and are recomputed when
 * downhole equipment or the well string changes. When only one direction is allowed, it is written
 * to the pair through the base class's transactional setter. Pressure is required in a multilayer
 * well; otherwise pressure or flow rate is required, regardless of IsActive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.Controls;

namespace Velroren.Production.Engineering.Simulation.SystemPerformance {
    public class SystemPerformancePerforationBoundaryPairViewModel : SystemPerformanceBoundaryPairViewModel {
        private IEnumerable<FlowDirectionType> possibleDirectionTypes;

        public SystemPerformancePerforationBoundaryPairViewModel(BoundaryPair dataSource) : base(SystemPerformanceEquipmentEnumType.Perforation, dataSource) {
            // Overwrites the enum display name set by the base constructor.
            equipmentTypeName = CoreStrings.BoundaryTypeCompletionLabel;

            var node = DataSource.BoundaryNode as Perforation;
            if (node == null) {
                throw new ArgumentException("Boundary node has to be a completion");
            }

            wellString = node.WellString;
            // Reads the multilayer flag through the perforation's own borehole well head. Later
            // refreshes use the base WellHead taken from the operation instead.
            IsCompletionInMultiLayerWell = node.WellString.Borehole.WellHead.IsMultilayered();
            displayName = node.Name;
            PopulatePossibleDirectionTypes();
        }

        /// <summary>
        /// If the node is not a Perforation, the previous list is kept. When exactly one direction
        /// is possible it is assigned, which writes DataSource inside a transaction; with more, the
        /// current value is left as is.
        /// </summary>
        void PopulatePossibleDirectionTypes() {
            var node = DataSource.BoundaryNode as Perforation;
            if (node == null) { return; }

            possibleDirectionTypes = WellHead.GetPossiblePerforationFlowDirectionTypes(node);

            if (possibleDirectionTypes.Count() == 1) {
                FlowDirectionType = possibleDirectionTypes.First();
            }
        }

        /// <summary>
        /// Recomputes directions on every downhole change. The display name is updated only when
        /// Name changed on this same perforation, matched by Id.
        /// </summary>
        public override void OnDownholeEquipmentChanged(object sender, DomainObjectChangeEventArgs e) {
            PopulatePossibleDirectionTypes();

            OnFlowDirectionChanged();

            if (!e.PropertyNames.Contains("Name")) { return; }

            var perf = e.AffectedObject as Perforation;

            if (perf == null || perf.Id != DataSource.BoundaryNode.Id) { return; }

            displayName = perf.Name;
            OnPropertyChanged("DisplayName");
        }

        public override void OnBoreholeChanged(object sender, DomainObjectChangeEventArgs e) {
            // What events we handle is up to each ViewModel
        }

        /// <summary>
        /// A DownholeEquipment change refreshes the multilayer flag and directions only when the
        /// well string is not valid tubing. A FlowDirectionType change always refreshes, so one
        /// event can trigger both blocks.
        /// </summary>
        public override void OnWellStringChanged(object sender, DomainObjectChangeEventArgs e) {
            var wellString = sender as WellString;
            if (wellString == null) { return; }

            if (wellString.IsValidTubing == false) {
                if (e.PropertyNames.Contains("DownholeEquipment")) {
                    IsCompletionInMultiLayerWell = WellHead.IsMultilayered();
                    PopulatePossibleDirectionTypes();
                    OnFlowDirectionChanged();
                }
            }

            if (e.PropertyNames.Contains("FlowDirectionType")) {
                PopulatePossibleDirectionTypes();
                OnFlowDirectionChanged();
            }
        }

        /// <summary>
        /// Null until PopulatePossibleDirectionTypes assigns it in the constructor.
        /// </summary>
        public override IEnumerable<FlowDirectionType> PossibleDirectionTypes {
            get { return possibleDirectionTypes; }
        }

        /// <summary>
        /// Unlike the base class, this ignores IsActive.
        /// </summary>
        public override PressureFlowrateRequirement PressureFlowrateRequirement {
            get {
                if (IsCompletionInMultiLayerWell) { return PressureFlowrateRequirement.RequirePressure; }

                return PressureFlowrateRequirement.RequirePressureOrFlowrate;
            }
        }

        public override bool IsPressureReadOnly {
            get {
                return false;
            }
        }
    }
}
