/*
 * Turns a local constraint item query criteria object into filter conditions and sort keys on the
 * t_local_constraint_item table, then lets the base NamedItem processor add its own.
 * MakeQueryFromCriteria checks each criterion property in a fixed top-to-bottom order. For a
 * non-null property it builds a filter when an operator is set, and for most properties it also
 * passes that column's Ordering and OrderRank to the ordering helper. Conditions go into the
 * caller's conditions list and parameterBindings is shared by every builder call, so both are
 * filled in place. Operation and BoundaryNode can end the build early with false; otherwise the
 * base result is returned.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class LocalConstraintItemSeabedImplAccessor : ImplAccessor<IImplLocalConstraintItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// <b>QueryProcessor</b> implements the query(criteria) method for its class.
        /// </summary>
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Fills the caller-owned conditions and parameterBindings lists in place instead of
            /// returning a new query. Anything appended before an early false return stays in those
            /// lists. The result is false when Operation or BoundaryNode yields no condition, and
            /// otherwise whatever the base processor returns.
            /// </summary>
            public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
            {
                IStructuredQueryFactory fctr = new Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                // The direct cast throws InvalidCastException when xcriteria is any other criteria
                // type, so this processor must only receive local constraint item criteria. The
                // same object is handed to the base class later under its base type.
                LocalConstraintItemAccessor.QueryCriteria criteria = ( LocalConstraintItemAccessor.QueryCriteria )xcriteria;

                bool bFoundEntity = true;

                // A null criterion property means the field is neither filtered nor sorted. A
                // non-null one with a null Operator still reaches the ordering step, so a caller
                // can sort by sibling_well_id without filtering on it.
                if ( criteria.SiblingWellId != null )
                {
                    if ( criteria.SiblingWellId.Operator != null )
                    {
                        // GetSiblingWellId receives the same parameterBindings list that every
                        // later builder call and the base call receive, so anything it adds there
                        // comes before what later blocks add.
                        AddIfNonNull( conditions, GetSiblingWellId( criteria, parameterBindings ) );
                    }

                    // Every block looks up the table reference under the one alias
                    // t_local_constraint_item with the local_constraint_item entity, so the lookup
                    // key never changes between filters and sort keys in this method.
                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    // The sort operand names the column by a hand-written snake_case attribute
                    // name: property SiblingWellId maps to attribute sibling_well_id. Renaming the
                    // column means changing this string as well as the entity definition it is
                    // looked up in.
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "sibling_well_id" ), l_tableReference ), criteria.SiblingWellId.Ordering, criteria.SiblingWellId.OrderRank );
                }

                // IsControlledWell follows the same two steps as the first block: an optional
                // filter when an operator is present, then an ordering request on
                // is_controlled_well.
                if ( criteria.IsControlledWell != null )
                {
                    if ( criteria.IsControlledWell.Operator != null )
                    {
                        AddIfNonNull( conditions, GetIsControlledWell( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "is_controlled_well" ), l_tableReference ), criteria.IsControlledWell.Ordering, criteria.IsControlledWell.OrderRank );
                }

                // Example: if only AlhanatiCheck and MinPower are set, both with operators and
                // both builders returning a condition, conditions receives the AlhanatiCheck entry
                // first and the MinPower entry second, because the blocks run top to bottom.
                if ( criteria.AlhanatiCheck != null )
                {
                    if ( criteria.AlhanatiCheck.Operator != null )
                    {
                        AddIfNonNull( conditions, GetAlhanatiCheck( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "alhanati_check" ), l_tableReference ), criteria.AlhanatiCheck.Ordering, criteria.AlhanatiCheck.OrderRank );
                }

                // ForceStableFlow is the fourth field checked, so its condition lands after any
                // from SiblingWellId, IsControlledWell and AlhanatiCheck in the conditions list.
                if ( criteria.ForceStableFlow != null )
                {
                    if ( criteria.ForceStableFlow.Operator != null )
                    {
                        AddIfNonNull( conditions, GetForceStableFlow( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "force_stable_flow" ), l_tableReference ), criteria.ForceStableFlow.Ordering, criteria.ForceStableFlow.OrderRank );
                }

                // The ordering call sits outside the operator check, so a WellMayShutIn criterion
                // with no operator still passes its Ordering and OrderRank on for the
                // well_may_shut_in column.
                if ( criteria.WellMayShutIn != null )
                {
                    if ( criteria.WellMayShutIn.Operator != null )
                    {
                        AddIfNonNull( conditions, GetWellMayShutIn( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "well_may_shut_in" ), l_tableReference ), criteria.WellMayShutIn.Ordering, criteria.WellMayShutIn.OrderRank );
                }

                // Minimum and maximum bounds on one quantity are separate criterion properties
                // with their own operator and ordering, so MinGasliftRate and MaxGasliftRate can
                // filter independently in the same query.
                if ( criteria.MinGasliftRate != null )
                {
                    if ( criteria.MinGasliftRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMinGasliftRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "min_gaslift_rate" ), l_tableReference ), criteria.MinGasliftRate.Ordering, criteria.MinGasliftRate.OrderRank );
                }

                // When both gaslift bounds carry operators, two separate conditions are appended,
                // MinGasliftRate's first. This method does not join them; they sit as distinct
                // entries in the conditions list.
                if ( criteria.MaxGasliftRate != null )
                {
                    if ( criteria.MaxGasliftRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxGasliftRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_gaslift_rate" ), l_tableReference ), criteria.MaxGasliftRate.Ordering, criteria.MaxGasliftRate.OrderRank );
                }

                // The attribute lookup on QueryEntity uses the exact string
                // max_chp_for_gas_injection, so it must match the attribute name in the
                // local_constraint_item entity definition.
                if ( criteria.MaxChpForGasInjection != null )
                {
                    if ( criteria.MaxChpForGasInjection.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxChpForGasInjection( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_chp_for_gas_injection" ), l_tableReference ), criteria.MaxChpForGasInjection.Ordering, criteria.MaxChpForGasInjection.OrderRank );
                }

                // Each block fetches the table reference again rather than reusing one local
                // variable. Alias and entity are the same every time, so moving or reordering
                // blocks does not change which reference is requested.
                if ( criteria.MinLiquidRate != null )
                {
                    if ( criteria.MinLiquidRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMinLiquidRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "min_liquid_rate" ), l_tableReference ), criteria.MinLiquidRate.Ordering, criteria.MinLiquidRate.OrderRank );
                }

                // Example: a MaxLiquidRate criterion with both an operator and an ordering makes
                // two calls, GetMaxLiquidRate for the filter and AddOrderingIfNotNone for the
                // max_liquid_rate column.
                if ( criteria.MaxLiquidRate != null )
                {
                    if ( criteria.MaxLiquidRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxLiquidRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_liquid_rate" ), l_tableReference ), criteria.MaxLiquidRate.Ordering, criteria.MaxLiquidRate.OrderRank );
                }

                // Ordering requests are also issued in block order, so min_total_gas_rate is
                // offered before max_total_gas_rate. Each call carries its own criterion's
                // OrderRank.
                if ( criteria.MinTotalGasRate != null )
                {
                    if ( criteria.MinTotalGasRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMinTotalGasRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "min_total_gas_rate" ), l_tableReference ), criteria.MinTotalGasRate.Ordering, criteria.MinTotalGasRate.OrderRank );
                }

                // MaxTotalGasRate maps to max_total_gas_rate and is independent of the
                // MinTotalGasRate block above; either can be set without the other.
                if ( criteria.MaxTotalGasRate != null )
                {
                    if ( criteria.MaxTotalGasRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxTotalGasRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_total_gas_rate" ), l_tableReference ), criteria.MaxTotalGasRate.Ordering, criteria.MaxTotalGasRate.OrderRank );
                }

                // Only a maximum exists for water rate among these criteria. MaxWaterRate maps to
                // the max_water_rate column.
                if ( criteria.MaxWaterRate != null )
                {
                    if ( criteria.MaxWaterRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxWaterRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_water_rate" ), l_tableReference ), criteria.MaxWaterRate.Ordering, criteria.MaxWaterRate.OrderRank );
                }

                // Adding a criterion field means copying one of these blocks and changing the
                // property, the Get call and the column string together. A mismatch would filter
                // by one field and sort by another.
                if ( criteria.MaxWellheadTemperature != null )
                {
                    if ( criteria.MaxWellheadTemperature.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxWellheadTemperature( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_wellhead_temperature" ), l_tableReference ), criteria.MaxWellheadTemperature.Ordering, criteria.MaxWellheadTemperature.OrderRank );
                }

                // MaxDrawdownPressure maps to max_drawdown_pressure; its filter comes from
                // GetMaxDrawdownPressure with the shared bindings list.
                if ( criteria.MaxDrawdownPressure != null )
                {
                    if ( criteria.MaxDrawdownPressure.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxDrawdownPressure( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_drawdown_pressure" ), l_tableReference ), criteria.MaxDrawdownPressure.Ordering, criteria.MaxDrawdownPressure.OrderRank );
                }

                // MinBubblePointPressure is the only bubble point field and maps to
                // min_bubble_point_pressure.
                if ( criteria.MinBubblePointPressure != null )
                {
                    if ( criteria.MinBubblePointPressure.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMinBubblePointPressure( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "min_bubble_point_pressure" ), l_tableReference ), criteria.MinBubblePointPressure.Ordering, criteria.MinBubblePointPressure.OrderRank );
                }

                // MaxEvr maps to column max_evr, with the name used as it stands in both the
                // property and the attribute string.
                if ( criteria.MaxEvr != null )
                {
                    if ( criteria.MaxEvr.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxEvr( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_evr" ), l_tableReference ), criteria.MaxEvr.Ordering, criteria.MaxEvr.OrderRank );
                }

                // MaxVelocity maps to max_velocity; like the other scalar fields it can contribute
                // a filter, a sort key, both, or neither.
                if ( criteria.MaxVelocity != null )
                {
                    if ( criteria.MaxVelocity.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxVelocity( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_velocity" ), l_tableReference ), criteria.MaxVelocity.Ordering, criteria.MaxVelocity.OrderRank );
                }

                // Power, frequency, speed and bean size each come as a min/max pair, handled by
                // consecutive blocks with min before max.
                if ( criteria.MinPower != null )
                {
                    if ( criteria.MinPower.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMinPower( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "min_power" ), l_tableReference ), criteria.MinPower.Ordering, criteria.MinPower.OrderRank );
                }

                // MaxPower maps to max_power and follows MinPower directly, so when both filter,
                // MinPower's condition precedes it.
                if ( criteria.MaxPower != null )
                {
                    if ( criteria.MaxPower.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxPower( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_power" ), l_tableReference ), criteria.MaxPower.Ordering, criteria.MaxPower.OrderRank );
                }

                // MinFrequency maps to min_frequency.
                if ( criteria.MinFrequency != null )
                {
                    if ( criteria.MinFrequency.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMinFrequency( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "min_frequency" ), l_tableReference ), criteria.MinFrequency.Ordering, criteria.MinFrequency.OrderRank );
                }

                // MaxFrequency maps to max_frequency.
                if ( criteria.MaxFrequency != null )
                {
                    if ( criteria.MaxFrequency.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxFrequency( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_frequency" ), l_tableReference ), criteria.MaxFrequency.Ordering, criteria.MaxFrequency.OrderRank );
                }

                // MinSpeed maps to min_speed; its condition follows any frequency conditions
                // already appended.
                if ( criteria.MinSpeed != null )
                {
                    if ( criteria.MinSpeed.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMinSpeed( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "min_speed" ), l_tableReference ), criteria.MinSpeed.Ordering, criteria.MinSpeed.OrderRank );
                }

                // MaxSpeed maps to max_speed.
                if ( criteria.MaxSpeed != null )
                {
                    if ( criteria.MaxSpeed.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxSpeed( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_speed" ), l_tableReference ), criteria.MaxSpeed.Ordering, criteria.MaxSpeed.OrderRank );
                }

                // MinBeanSize maps to min_bean_size.
                if ( criteria.MinBeanSize != null )
                {
                    if ( criteria.MinBeanSize.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMinBeanSize( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "min_bean_size" ), l_tableReference ), criteria.MinBeanSize.Ordering, criteria.MinBeanSize.OrderRank );
                }

                // MaxBeanSize maps to max_bean_size and closes the run of min/max pairs.
                if ( criteria.MaxBeanSize != null )
                {
                    if ( criteria.MaxBeanSize.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxBeanSize( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_bean_size" ), l_tableReference ), criteria.MaxBeanSize.Ordering, criteria.MaxBeanSize.OrderRank );
                }

                // Produced and injection gas rates are separate maximums, max_produced_gas_rate
                // here and max_injection_gas_rate next, each filtered and sorted on its own.
                if ( criteria.MaxProducedGasRate != null )
                {
                    if ( criteria.MaxProducedGasRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxProducedGasRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_produced_gas_rate" ), l_tableReference ), criteria.MaxProducedGasRate.Ordering, criteria.MaxProducedGasRate.OrderRank );
                }

                // MaxInjectionGasRate maps to max_injection_gas_rate.
                if ( criteria.MaxInjectionGasRate != null )
                {
                    if ( criteria.MaxInjectionGasRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxInjectionGasRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_injection_gas_rate" ), l_tableReference ), criteria.MaxInjectionGasRate.Ordering, criteria.MaxInjectionGasRate.OrderRank );
                }

                // MaxGor maps to max_gor, with the name kept as it stands.
                if ( criteria.MaxGor != null )
                {
                    if ( criteria.MaxGor.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxGor( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_gor" ), l_tableReference ), criteria.MaxGor.Ordering, criteria.MaxGor.OrderRank );
                }

                // MaxCo2 maps to max_co2, with the name kept as it stands.
                if ( criteria.MaxCo2 != null )
                {
                    if ( criteria.MaxCo2.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxCo2( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_co2" ), l_tableReference ), criteria.MaxCo2.Ordering, criteria.MaxCo2.OrderRank );
                }

                // MaxH2s maps to max_h2s, with the name kept as it stands.
                if ( criteria.MaxH2s != null )
                {
                    if ( criteria.MaxH2s.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxH2s( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_h2s" ), l_tableReference ), criteria.MaxH2s.Ordering, criteria.MaxH2s.OrderRank );
                }

                // MaxOilRate maps to max_oil_rate and is the last of the plain scalar fields
                // before ConstraintType.
                if ( criteria.MaxOilRate != null )
                {
                    if ( criteria.MaxOilRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMaxOilRate( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "max_oil_rate" ), l_tableReference ), criteria.MaxOilRate.Ordering, criteria.MaxOilRate.OrderRank );
                }

                // ConstraintType is only filtered here. No column operand is built for it, unlike
                // the scalar fields above.
                if ( criteria.ConstraintType != null )
                {
                    if ( criteria.ConstraintType.Operator != null )
                    {
                        AddIfNonNull( conditions, GetConstraintType( criteria, parameterBindings ) );
                    }
                    if ( criteria.ConstraintType.Ordering != Ordering.Unordered )
                    {
                        throw new NotImplementedException();
                    }
                }

                // RegenerateCurves comes after ConstraintType but follows the full scalar pattern
                // again, including an ordering request on regenerate_curves.
                if ( criteria.RegenerateCurves != null )
                {
                    if ( criteria.RegenerateCurves.Operator != null )
                    {
                        AddIfNonNull( conditions, GetRegenerateCurves( criteria, parameterBindings ) );
                    }

                    ISimpleTableReference l_tableReference = GetSimpleTableReference( "t_local_constraint_item", Model.GetEntity( "local_constraint_item" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( l_tableReference.QueryEntity.GetAttribute( "regenerate_curves" ), l_tableReference ), criteria.RegenerateCurves.Ordering, criteria.RegenerateCurves.OrderRank );
                }

                // Operation has no Operator check: GetOperation is called whenever the criterion
                // is present, and its result decides whether the build goes on.
                if ( criteria.Operation != null )
                {
                    IConditional l_conditional = GetOperation( criteria, parameterBindings );
                    // A null from GetOperation returns false at once. The BoundaryNode block and
                    // the base call never run, while conditions appended by earlier blocks stay in
                    // the caller's list.
                    if ( l_conditional != null )
                        AddIfNonNull( conditions, l_conditional );
                    else
                        return false;
                    if ( criteria.Operation.Ordering != Ordering.Unordered )
                    {
                        throw new NotImplementedException();
                    }
                }

                // BoundaryNode works like Operation: no Operator check, and GetBoundaryNode is
                // called whenever the criterion is present.
                if ( criteria.BoundaryNode != null )
                {
                    IConditional l_conditional = GetBoundaryNode( criteria, parameterBindings );
                    // A null from GetBoundaryNode returns false before the base call, so the
                    // NamedItem-level criteria are never applied in that case.
                    if ( l_conditional != null )
                        AddIfNonNull( conditions, l_conditional );
                    else
                        return false;
                    if ( criteria.BoundaryNode.Ordering != Ordering.Unordered )
                    {
                        throw new NotImplementedException();
                    }
                }

                // The base processor runs last with the original criteria and the same two lists,
                // so its conditions follow this class's. Its return value becomes this method's
                // result.
                bFoundEntity = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );

                // After the base call, the t_local_constraint_item entry in TableReferences is set
                // to a newly created simple table reference for the same entity and alias,
                // replacing any entry already stored under that key.
                TableReferences["t_local_constraint_item"] = StarfishQueryFactory.CreateSimpleTableReference( Model.GetEntity( "local_constraint_item" ), "t_local_constraint_item" );
                IEntityDefinition entity = Model.GetEntity( "local_constraint_item" );
                ISimpleTableReference l_sTableRef = GetSimpleTableReference( "t_local_constraint_item", entity );

                // Reaching this line means neither Operation nor BoundaryNode cut the build short,
                // so the outcome rests only on what the base processor returned.
                return bFoundEntity;                
            }
        }        

    }
}
