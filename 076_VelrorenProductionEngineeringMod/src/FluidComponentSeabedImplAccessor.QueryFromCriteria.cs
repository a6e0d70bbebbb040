/*
 * Turns a fluid component query criteria object into filter conditions, orderings and parameter
 * bindings for a structured query against the Seabed store. The single override checks each
 * criterion property in a fixed sequence. For each one that is set, it adds a filter condition
 * when an operator is given, and it registers an ordering on the matching attribute of one shared
 * table alias. Once every fluid component criterion is handled, the inherited model item processor
 * gets the same lists to append its own criteria, and its result becomes the return value, unless
 * a model criterion fails first and the method returns early.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using QueryCriteria = FluidComponentAccessor.QueryCriteria;
    
    /// <summary>
    /// <ul>
    /// <li>Entity involved : <see cref="Entity.FLUID_COMPONENT"/></li>
    /// <li>Implementation class involved : <see cref="IImplFluidComponent"/></li>
    /// <li>Implementation accessor class involved : <see cref="FluidComponentSeabedImplAccessor"/></li>
    /// </ul>
    /// <para>
    /// <b>FluidComponentSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplFluidComponent"/> mapped to the 
    /// Seabed data store. This accessor can be used to :
    /// <ul>
    /// <li>retrieve <see cref="IImplFluidComponent"/>(s) using the method <see cref="ImplAccessor{T}.GetByExample"/></li>
    /// <li>deletes <see cref="IImplFluidComponent"/>(s) using the method <see cref="ImplAccessor{T}.Delete"/></li>
    /// <li>add or update <see cref="IImplFluidComponent"/> using the method <see cref="ImplAccessor{T}.ApplyDifference()"/></li>
    /// </ul>
    /// </para>
    /// </summary>
    public partial class FluidComponentSeabedImplAccessor : ImplAccessor<IImplFluidComponent>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Private classes



        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Appends to the caller's conditions and parameterBindings lists rather than building
            /// new ones, so anything already in them is kept and the new entries follow it.
            /// Orderings are not returned; they are recorded on this processor through
            /// AddOrderingIfNotNone. Returns false without calling the base processor when the
            /// Model criterion gives no conditional; otherwise it returns whatever the base
            /// processor returns.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
                                                        IList<IConditional> conditions,
                                                        IList<IValueOperand> parameterBindings)
            {

                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // A direct cast, so passing any AbstractQueryCriteria that is not a
                // FluidComponentAccessor.QueryCriteria throws InvalidCastException before any list
                // is touched.
                QueryCriteria criteria = (QueryCriteria)xcriteria;

                bool success = true;
                // A null criterion means the caller put no constraint on this property and did not
                // ask to sort by it, so the whole block is skipped and nothing is added.
                if (criteria.Name != null)
                {
                    // Filtering and ordering are decided separately: a criterion with a null
                    // Operator but an Ordering of Ascending adds no condition, yet the ordering
                    // step below still runs, so results are sorted by name without being filtered.
                    if (criteria.Name.Operator != null)
                    {
                        // where name = ?
                        this.AddIfNonNull(conditions, this.GetName(criteria, parameterBindings));
                    }

                    // Each block looks up the alias again with the same alias string and entity
                    // key, so all attribute operands built in this method refer to one table
                    // reference.
                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    // AddOrderingIfNotNone gets the caller's Ordering and OrderRank unchanged, and
                    // it runs whether or not a condition was added above. Only the attribute key
                    // differs from block to block.
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"43257"), alias),
                        criteria.Name.Ordering, criteria.Name.OrderRank); // name
                }

                // Same shape as the Name block: a set criterion with an operator adds a condition
                // through its own Get helper, and its ordering is registered either way.
                if (criteria.MolecularWeight != null)
                {
                    // GetMolecularWeight reads the criterion and receives the shared
                    // parameterBindings list; whatever conditional it returns is passed to
                    // AddIfNonNull rather than added directly.
                    if (criteria.MolecularWeight.Operator != null)
                    {
                        // where MolecularWeight = ?
                        this.AddIfNonNull(conditions, this.GetMolecularWeight(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    // The orderings are recorded in the order the blocks run, and each one keeps
                    // the OrderRank the caller set on its criterion.
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"3"), alias),
                        criteria.MolecularWeight.Ordering, criteria.MolecularWeight.OrderRank); // MW
                }

                // The blocks run in a fixed order, so the conditions list always receives Name,
                // then MolecularWeight, then Tcrit and so on, whatever order the caller set them
                // in.
                if (criteria.Tcrit != null)
                {
                    if (criteria.Tcrit.Operator != null)
                    {
                        // where Tcrit = ?
                        this.AddIfNonNull(conditions, this.GetTcrit(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    // Only the attribute key passed to GetAttribute ties this ordering to the
                    // Tcrit column; copying a block without changing that key would sort by the
                    // wrong attribute.
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"43252"), alias),
                        criteria.Tcrit.Ordering, criteria.Tcrit.OrderRank); // Tcrit
                }

                // Each Get helper is called at most once per invocation, so at most one condition
                // is added here even if the caller later reuses the same criteria object.
                if (criteria.Tboil != null)
                {
                    if (criteria.Tboil.Operator != null)
                    {
                        // where Tboil = ?
                        this.AddIfNonNull(conditions, this.GetTboil(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"8549"), alias),
                        criteria.Tboil.Ordering, criteria.Tboil.OrderRank); // Tboil
                }

                // The Tmelt block follows the same rules: a condition only when Operator is set,
                // and an ordering request handled independently of it.
                if (criteria.Tmelt != null)
                {
                    if (criteria.Tmelt.Operator != null)
                    {
                        // where Tmelt = ?
                        this.AddIfNonNull(conditions, this.GetTmelt(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"62017"), alias),
                        criteria.Tmelt.Ordering, criteria.Tmelt.OrderRank); // Tmelt
                }

                // When adding a new numeric property, add a block like this one: a null check, an
                // Operator-gated Get helper call, then an ordering on the property's attribute of
                // the shared alias.
                if (criteria.Pcrit != null)
                {
                    if (criteria.Pcrit.Operator != null)
                    {
                        // where Pcrit = ?
                        this.AddIfNonNull(conditions, this.GetPcrit(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"58902"), alias),
                        criteria.Pcrit.Ordering, criteria.Pcrit.OrderRank); // Pcrit
                }

                // Vcrit and VcritViscosity are separate criteria with separate attribute keys;
                // setting one has no effect on the other.
                if (criteria.Vcrit != null)
                {
                    if (criteria.Vcrit.Operator != null)
                    {
                        // where Vcrit = ?
                        this.AddIfNonNull(conditions, this.GetVcrit(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"13528"), alias),
                        criteria.Vcrit.Ordering, criteria.Vcrit.OrderRank); // Vcrit
                }

                // A Zcrit criterion whose Operator is null still reaches the ordering step, so it
                // can act as a sort-only request.
                if (criteria.Zcrit != null)
                {
                    if (criteria.Zcrit.Operator != null)
                    {
                        // where Zcrit = ?
                        this.AddIfNonNull(conditions, this.GetZcrit(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"24968"), alias),
                        criteria.Zcrit.Ordering, criteria.Zcrit.OrderRank); // Zcrit
                }

                // Like the blocks above, this one relies on GetVcritViscosity to build the
                // comparison from the criterion's operator and value.
                if (criteria.VcritViscosity != null)
                {
                    if (criteria.VcritViscosity.Operator != null)
                    {
                        // where VcritViscosity = ?
                        this.AddIfNonNull(conditions, this.GetVcritViscosity(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"62024"), alias),
                        criteria.VcritViscosity.Ordering, criteria.VcritViscosity.OrderRank); // VcritViscosity
                }

                // The Acf condition is appended after every condition from the earlier blocks,
                // which keeps the conditions list in the same order on every call.
                if (criteria.Acf != null)
                {
                    if (criteria.Acf.Operator != null)
                    {
                        // where Acf = ?
                        this.AddIfNonNull(conditions, this.GetAcf(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"65396"), alias),
                        criteria.Acf.Ordering, criteria.Acf.OrderRank); // Acf
                }

                // Parachor follows the shared pattern with no special cases for empty or default
                // values; only null on the criterion or its Operator changes what happens.
                if (criteria.Parachor != null)
                {
                    if (criteria.Parachor.Operator != null)
                    {
                        // where Parachor = ?
                        this.AddIfNonNull(conditions, this.GetParachor(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"31171"), alias),
                        criteria.Parachor.Ordering, criteria.Parachor.OrderRank); // Parachor
                }

                // OmegaA and OmegaB are handled independently, each with its own helper and
                // attribute key.
                if (criteria.OmegaA != null)
                {
                    if (criteria.OmegaA.Operator != null)
                    {
                        // where OmegaA = ?
                        this.AddIfNonNull(conditions, this.GetOmegaA(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"1156"), alias),
                        criteria.OmegaA.Ordering, criteria.OmegaA.OrderRank); // OmegaA
                }

                if (criteria.OmegaB != null)
                {
                    if (criteria.OmegaB.Operator != null)
                    {
                        // where OmegaB = ?
                        this.AddIfNonNull(conditions, this.GetOmegaB(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"8152"), alias),
                        criteria.OmegaB.Ordering, criteria.OmegaB.OrderRank); // OmegaB
                }

                // A set ReferenceDensity criterion with Ordering left at None adds only the
                // condition, because AddOrderingIfNotNone is given None for it.
                if (criteria.ReferenceDensity != null)
                {
                    if (criteria.ReferenceDensity.Operator != null)
                    {
                        // where ReferenceDensity = ?
                        this.AddIfNonNull(conditions, this.GetReferenceDensity(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"9249"), alias),
                        criteria.ReferenceDensity.Ordering, criteria.ReferenceDensity.OrderRank); // ReferenceDensity
                }

                // EoSVolumeShift uses the same alias lookup and ordering path as the other numeric
                // columns.
                if (criteria.EoSVolumeShift != null)
                {
                    if (criteria.EoSVolumeShift.Operator != null)
                    {
                        // where EoSVolumeShift = ?
                        this.AddIfNonNull(conditions, this.GetEoSVolumeShift(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"46080"), alias),
                        criteria.EoSVolumeShift.Ordering, criteria.EoSVolumeShift.OrderRank); // EoSVolumeShift
                }

                // The inner comments use the name specific_gravity, but the code path is identical
                // to the other numeric blocks.
                if (criteria.SpecificGravity != null)
                {
                    if (criteria.SpecificGravity.Operator != null)
                    {
                        // where specific_gravity = ?
                        this.AddIfNonNull(conditions, this.GetSpecificGravity(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"7265"), alias),
                        criteria.SpecificGravity.Ordering, criteria.SpecificGravity.OrderRank); // specific_gravity
                }

                // WatsonKFactor is filtered through GetWatsonKFactor and sorted on its own
                // attribute of the shared alias.
                if (criteria.WatsonKFactor != null)
                {
                    if (criteria.WatsonKFactor.Operator != null)
                    {
                        // where WatsonKFactor = ?
                        this.AddIfNonNull(conditions, this.GetWatsonKFactor(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"29960"), alias),
                        criteria.WatsonKFactor.Ordering, criteria.WatsonKFactor.OrderRank); // WatsonKFactor
                }

                // HeatVapourisation and CalorificValue below are separate criteria; each adds at
                // most one condition and one ordering request.
                if (criteria.HeatVapourisation != null)
                {
                    if (criteria.HeatVapourisation.Operator != null)
                    {
                        // where HeatVapourisation = ?
                        this.AddIfNonNull(conditions, this.GetHeatVapourisation(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"5125"), alias),
                        criteria.HeatVapourisation.Ordering, criteria.HeatVapourisation.OrderRank); // HeatVapourisation
                }

                if (criteria.CalorificValue != null)
                {
                    if (criteria.CalorificValue.Operator != null)
                    {
                        // where CalorificValue = ?
                        this.AddIfNonNull(conditions, this.GetCalorificValue(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"5170"), alias),
                        criteria.CalorificValue.Ordering, criteria.CalorificValue.OrderRank); // CalorificValue
                }

                // ThermExpCoeff is the last numeric property before the criteria that differ in
                // how they treat ordering.
                if (criteria.ThermExpCoeff != null)
                {
                    if (criteria.ThermExpCoeff.Operator != null)
                    {
                        // where ThermExpCoeff = ?
                        this.AddIfNonNull(conditions, this.GetThermExpCoeff(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"7302"), alias),
                        criteria.ThermExpCoeff.Ordering, criteria.ThermExpCoeff.OrderRank); // ThermExpCoeff
                }

                // Unlike the blocks above, this criterion has no ordering attribute, so no table
                // alias is looked up here; only a filter condition can come from it.
                if (criteria.HydrocarbonForm != null)
                {
                    if (criteria.HydrocarbonForm.Operator != null)
                    {
                        // where hydrocarbon_form = ?
                        this.AddIfNonNull(conditions, this.GetHydrocarbonForm(criteria, parameterBindings));
                    }
                    // Callers must leave Ordering at None for HydrocarbonForm; any other value
                    // raises NotImplementedException after the condition may already have been
                    // added to the list.
                    if (criteria.HydrocarbonForm.Ordering != Ordering.None)
                        throw new NotImplementedException();
                }

                // IsActive supports both filtering and ordering, like the numeric properties.
                if (criteria.IsActive != null)
                {
                    if (criteria.IsActive.Operator != null)
                    {
                        // where is_active = ?
                        this.AddIfNonNull(conditions, this.GetIsActive(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"9313"), alias),
                        criteria.IsActive.Ordering, criteria.IsActive.OrderRank); // is_active
                }

                // IsUserDefined follows the same pattern, with its own helper and attribute key.
                if (criteria.IsUserDefined != null)
                {
                    if (criteria.IsUserDefined.Operator != null)
                    {
                        // where user_defined = ?
                        this.AddIfNonNull(conditions, this.GetIsUserDefined(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"61773"), alias),
                        criteria.IsUserDefined.Ordering, criteria.IsUserDefined.OrderRank); // user_defined
                }

                // The seven ThermalCoefficient criteria, numbered 0 to 6, are independent: each
                // has its own helper, its own attribute key and its own ordering request, so any
                // subset can be set.
                if (criteria.ThermalCoefficient0 != null)
                {
                    if (criteria.ThermalCoefficient0.Operator != null)
                    {
                        // where CP0 = ?
                        this.AddIfNonNull(conditions, this.GetThermalCoefficient0(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"10230"), alias),
                        criteria.ThermalCoefficient0.Ordering, criteria.ThermalCoefficient0.OrderRank); // CP0
                }

                // Same handling as ThermalCoefficient0, with a different helper and attribute.
                if (criteria.ThermalCoefficient1 != null)
                {
                    if (criteria.ThermalCoefficient1.Operator != null)
                    {
                        // where CP1 = ?
                        this.AddIfNonNull(conditions, this.GetThermalCoefficient1(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"40828"), alias),
                        criteria.ThermalCoefficient1.Ordering, criteria.ThermalCoefficient1.OrderRank); // CP1
                }

                if (criteria.ThermalCoefficient2 != null)
                {
                    if (criteria.ThermalCoefficient2.Operator != null)
                    {
                        // where CP2 = ?
                        this.AddIfNonNull(conditions, this.GetThermalCoefficient2(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"60684"), alias),
                        criteria.ThermalCoefficient2.Ordering, criteria.ThermalCoefficient2.OrderRank); // CP2
                }

                // Same handling as the other ThermalCoefficient blocks, with this criterion's own
                // helper and attribute key.
                if (criteria.ThermalCoefficient3 != null)
                {
                    if (criteria.ThermalCoefficient3.Operator != null)
                    {
                        // where CP3 = ?
                        this.AddIfNonNull(conditions, this.GetThermalCoefficient3(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"19360"), alias),
                        criteria.ThermalCoefficient3.Ordering, criteria.ThermalCoefficient3.OrderRank); // CP3
                }

                if (criteria.ThermalCoefficient4 != null)
                {
                    if (criteria.ThermalCoefficient4.Operator != null)
                    {
                        // where CP4 = ?
                        this.AddIfNonNull(conditions, this.GetThermalCoefficient4(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"44374"), alias),
                        criteria.ThermalCoefficient4.Ordering, criteria.ThermalCoefficient4.OrderRank); // CP4
                }

                // Same handling as the other ThermalCoefficient blocks, with this criterion's own
                // helper and attribute key.
                if (criteria.ThermalCoefficient5 != null)
                {
                    if (criteria.ThermalCoefficient5.Operator != null)
                    {
                        // where CP5 = ?
                        this.AddIfNonNull(conditions, this.GetThermalCoefficient5(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"64443"), alias),
                        criteria.ThermalCoefficient5.Ordering, criteria.ThermalCoefficient5.OrderRank); // CP5
                }

                // ThermalCoefficient6 is the last ordering-capable criterion handled in this class
                // before the relationship-style criteria.
                if (criteria.ThermalCoefficient6 != null)
                {
                    if (criteria.ThermalCoefficient6.Operator != null)
                    {
                        // where CP6 = ?
                        this.AddIfNonNull(conditions, this.GetThermalCoefficient6(criteria, parameterBindings));
                    }

                    ISimpleTableReference alias = this.GetSimpleTableReference(@"T1184", this.Model.GetEntity(@"15456")); // Seabed_Fluid_Components
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(alias.QueryEntity.GetAttribute(@"36613"), alias),
                        criteria.ThermalCoefficient6.Ordering, criteria.ThermalCoefficient6.OrderRank); // CP6
                }

                // Unlike every other block, Model is not gated on Operator: a non-null Model
                // criterion always asks GetModel for a conditional, and a null result is treated
                // as failure instead of being skipped.
                if (criteria.Model != null)
                {
                    IConditional conditional = this.GetModel(criteria, parameterBindings);
                    if (conditional != null)
                    {
                        this.AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        // Returning here leaves in the conditions and parameterBindings lists
                        // whatever the earlier blocks added, skips the base processor, and skips
                        // the table reference reset below. Callers should treat false as meaning
                        // the query cannot be built.
                        return false;
                    }

                    // Model cannot be used for sorting; any Ordering other than None throws
                    // NotImplementedException.
                    if (criteria.Model.Ordering != Ordering.None)
                        throw new NotImplementedException();
                }

                // UsedBy supports only filtering: an Operator adds a condition, and any ordering
                // request throws.
                if (criteria.UsedBy != null)
                {
                    if (criteria.UsedBy.Operator != null)
                    {
                        // where OwnerTypeID6 = ?
                        this.AddIfNonNull(conditions, this.GetUsedBy(criteria, parameterBindings));
                    }
                    if (criteria.UsedBy.Ordering != Ordering.None)
                        throw new NotImplementedException();
                }

                // BinaryCoefficients1 and BinaryCoefficients2 share the filter-only rule: a
                // condition when Operator is set, and NotImplementedException for any ordering
                // other than None.
                if (criteria.BinaryCoefficients1 != null)
                {
                    if (criteria.BinaryCoefficients1.Operator != null)
                    {
                        // where binary_coefficients1 = ?
                        this.AddIfNonNull(conditions, this.GetBinaryCoefficients1(criteria, parameterBindings));
                    }
                    if (criteria.BinaryCoefficients1.Ordering != Ordering.None)
                        throw new NotImplementedException();
                }

                // Handled exactly like BinaryCoefficients1, through its own helper.
                if (criteria.BinaryCoefficients2 != null)
                {
                    if (criteria.BinaryCoefficients2.Operator != null)
                    {
                        // where binary_coefficients2 = ?
                        this.AddIfNonNull(conditions, this.GetBinaryCoefficients2(criteria, parameterBindings));
                    }
                    if (criteria.BinaryCoefficients2.Ordering != Ordering.None)
                        throw new NotImplementedException();
                }



                // The base model item processor gets the same lists, so its conditions and
                // bindings are appended after all the fluid component ones. Its return value
                // replaces the earlier success value.
                success = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Don't keep track of tables which only had "accessory" functions in conditions.
                this.TableReferences["T1184"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("15456"),"T1184");

                IEntityDefinition tableEntity = Model.GetEntity("15456");
                ISimpleTableReference tableAlias = GetSimpleTableReference("T1184", tableEntity);

                // The method's result is the base processor's result, since every failure path
                // before the base call returns false directly.
                return success;
            }
        }

        #endregion
    }
}
