/*
 * Selects the optimizer's local constraints that apply to active well heads, splits them by
 * control type, and reports whether the operation has the inputs for pump or gas lift
 * optimisation. Each list is built on first access and cached in a field for the life of the
 * filter, so later changes to the operation's constraints are not seen and a new filter is needed.
 * The per-type lists are all narrowed from WellConstraints, so they inherit its well-head and
 * active test.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public class OptimizerFilter
    {
        private readonly WellOptimizerOperation m_operation;
        private List<LocalConstraintItem> m_gasliftConstraints;
        private List<LocalConstraintItem> m_chokeConstraints;
        private List<LocalConstraintItem> m_espConstraints;
        private List<LocalConstraintItem> m_pcpConstraints;
        private List<LocalConstraintItem> m_wellConstraints;

        public OptimizerFilter(WellOptimizerOperation op)
        {
            m_operation = op;
        }
        /// <summary>
        /// Keeps a constraint only when its boundary node is a WellHead and that node is active, so
        /// a constraint on an inactive well head is dropped here and from every per-type list.
        /// </summary>
        public IEnumerable<LocalConstraintItem> WellConstraints => m_wellConstraints ?? 
                                                                            (m_wellConstraints = m_operation.LocalConstraints
                                                                                .Where(c => c.BoundaryNode is WellHead &&
                                                                                            c.BoundaryNode.IsActive).ToList());

        /// <summary>
        /// Adds the IsControlledWell test and matches the gas lift type; the choke, ESP and PCP
        /// lists below follow the same pattern with their own type.
        /// </summary>
        public IEnumerable<LocalConstraintItem> GasliftConstraints => m_gasliftConstraints ?? 
                                                                      (m_gasliftConstraints = WellConstraints
                                                                          .Where(c => c.IsControlledWell && 
                                                                                      c.ConstraintType == OptimizerConstraintTypes.Gaslift)
                                                                          .ToList());
        public IEnumerable<LocalConstraintItem> ChokeConstraints => m_chokeConstraints ?? 
                                                                    (m_chokeConstraints = WellConstraints
                                                                        .Where(c => c.IsControlledWell && 
                                                                                    c.ConstraintType == OptimizerConstraintTypes.Choke)
                                                                        .ToList());

        public IEnumerable<LocalConstraintItem> EspConstraints => m_espConstraints ?? 
                                                                  (m_espConstraints = WellConstraints
                                                                      .Where(c => c.IsControlledWell && 
                                                                                  c.ConstraintType == OptimizerConstraintTypes.Esp).ToList());
        public IEnumerable<LocalConstraintItem> PcpConstraints => m_pcpConstraints ?? 
                                                                  (m_pcpConstraints = WellConstraints
                                                                      .Where(c => c.IsControlledWell && 
                                                                                  c.ConstraintType == OptimizerConstraintTypes.Pcp).ToList());
        /// <summary>
        /// True when either the ESP frequency or the PCP speed flag is set and Power passes
        /// DataHelper.IsNotNaN, so a NaN power makes it false whatever the flags.
        /// </summary>
        public bool PumpLiftSatisfied => (m_operation.ESPFrequency || m_operation.PCPSpeed)
                                      && DataHelper.IsNotNaN(m_operation.Power);

        public bool GasliftSatisfied => m_operation.GasliftRate
                                     && DataHelper.IsNotNaN(m_operation.InjectionGasRate);
    }
}
