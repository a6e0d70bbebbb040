/*
 * Turns individual Model query criteria into query conditionals on the "Model_" table reference,
 * one method per criterion. Each method reads the criterion's operator and returns a predicate,
 * adding the matching value to parameterBindings when the predicate takes an operand. The
 * placeholder index is read from parameterBindings.Count before that add, so every caller must
 * pass the same list, and the order of calls fixes the parameter numbering. Enum-valued criteria
 * are bound as strings from ModelSeabedImpl.ConvertToString, while CorrosionLimits is bound as the
 * integer "ID" of each referenced object's root part.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;


    /// <summary>
    /// <b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.
    /// </summary>
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// <b>QueryProcessor</b> is a convenience class encapsulating query processing for the specified seabed implementation accessor.
        /// </summary>
        internal new partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region Criteria Processing Member Functions

            /// <summary>
            /// Processes the BICs correlation.
            /// </summary>
            /// <param name="criteria">Query Criteria containing BICsCorrelation.</param>
            /// <param name="parameterBindings">Parameter Bindings.</param>
            protected IConditional GetBICsCorrelation( ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, because neither branch
                // below handles them.
                IConditional conditional = null;
                // Each criterion method asks for the same "Model_" alias on the Model entity, so
                // conditions that are later combined name the same table reference.
                ISimpleTableReference tableReference = GetSimpleTableReference( "Model_", Model.GetEntity( ModelSeabedImpl.ModelEntityID ) );

                // Null tests take no operand, so the operator is passed straight to
                // CreatePredicate and no binding is added; the count, and so the index of the next
                // placeholder, is unchanged.
                if( criteria.BICsCorrelation.Operator == PredicateOperator.IS_NULL || criteria.BICsCorrelation.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "BICsCorrelation" ), tableReference ), criteria.BICsCorrelation.Operator );
                    return conditional;
                }
                if( criteria.BICsCorrelation.Operator != PredicateOperator.BETWEEN && criteria.BICsCorrelation.Operator != PredicateOperator.NOT_BETWEEN )
                {
                    // The placeholder index is the number of bindings before this call, and the
                    // value is added just after it. With two bindings already present, this
                    // placeholder is 2, and the value added below lands at index 2.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "BICsCorrelation" ), tableReference ), criteria.BICsCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR(1)" ) );
                    // A set of values, as an IN list needs, is bound as one string array in a
                    // single binding; otherwise the singleton value is converted and bound alone.
                    if( criteria.BICsCorrelation.SetConstraintValues != null )
                    {
                        String[] values = new String[ criteria.BICsCorrelation.SetConstraintValues.Count ];
                        // The cast needs the set to be a concrete List<BICsCorrelationType>; any
                        // other IList implementation raises InvalidCastException here.
                        List<BICsCorrelationType> constraintValues = ( List<BICsCorrelationType> )criteria.BICsCorrelation.SetConstraintValues;
                        // Values keep their order: three set values give a three-element array,
                        // where element i is the string form of value i.
                        for( int i = 0; i < criteria.BICsCorrelation.SetConstraintValues.Count; i++ )
                            values[ i ] = ModelSeabedImpl.ConvertToString( constraintValues[ i ] );
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ModelSeabedImpl.ConvertToString( criteria.BICsCorrelation.SingletonConstraintValue ) ) ) );
                    // In both cases exactly one binding has been added, matching the single
                    // placeholder in the predicate.
                    return conditional;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, returning null with parameterBindings
                // untouched.
                return conditional;
            }

            /// <summary>
            /// Processes the Characterization System.
            /// </summary>
            /// <param name="criteria">Query Criteria containing CharacterizationSystem.</param>
            /// <param name="parameterBindings">Parameter Bindings.</param>
            protected IConditional GetCharacterizationSystem( ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditional = null;
                // Same "Model_" alias as the other criterion methods.
                ISimpleTableReference tableReference = GetSimpleTableReference( "Model_", Model.GetEntity( ModelSeabedImpl.ModelEntityID ) );

                // IS_NULL and IS_NOT_NULL become a one-operand predicate and add no binding.
                if( criteria.CharacterizationSystem.Operator == PredicateOperator.IS_NULL || criteria.CharacterizationSystem.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    // The stored attribute is named "CharSys", not the criterion's name.
                    conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "CharSys" ), tableReference ), criteria.CharacterizationSystem.Operator );
                    return conditional;
                }
                if( criteria.CharacterizationSystem.Operator != PredicateOperator.BETWEEN && criteria.CharacterizationSystem.Operator != PredicateOperator.NOT_BETWEEN )
                {
                    // The placeholder takes index parameterBindings.Count, and the one value added
                    // below fills that slot.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "CharSys" ), tableReference ), criteria.CharacterizationSystem.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR(1)" ) );
                    // A non-null set is bound as one string array; otherwise the singleton is
                    // converted and bound.
                    if( criteria.CharacterizationSystem.SetConstraintValues != null )
                    {
                        String[] values = new String[ criteria.CharacterizationSystem.SetConstraintValues.Count ];
                        // Requires the set to be a concrete List<CharacterizationSystem>, or the
                        // cast throws.
                        List<CharacterizationSystem> constraintValues = ( List<CharacterizationSystem> )criteria.CharacterizationSystem.SetConstraintValues;
                        for( int i = 0; i < criteria.CharacterizationSystem.SetConstraintValues.Count; i++ )
                            values[ i ] = ModelSeabedImpl.ConvertToString( constraintValues[ i ] );
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ModelSeabedImpl.ConvertToString( criteria.CharacterizationSystem.SingletonConstraintValue ) ) ) );
                    // One binding has been added for the one placeholder.
                    return conditional;
                }
                // BETWEEN and NOT_BETWEEN end here with null and no binding.
                return conditional;
            }

            /// <summary>
            /// Processes the Compositional BI Ps.
            /// </summary>
            /// <param name="criteria">Query Criteria containing CompositionalBIPs.</param>
            /// <param name="parameterBindings">Parameter Bindings.</param>
            protected IConditional GetCompositionalBIPs( ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IEntityDefinition entity = Model.GetEntity( ModelSeabedImpl.ModelEntityID );
                ISimpleTableReference tableReference = GetSimpleTableReference( "Model_", entity );

                return null;
            }

            /// <summary>
            /// Processes the get concrete Subtype Names.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the field's array itself, so every caller gets the same array object.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Processes the Corrosion Limits.
            /// </summary>
            /// <param name="criteria">Query Criteria containing CorrosionLimits.</param>
            /// <param name="parameterBindings">Parameter Bindings.</param>
            protected IConditional GetCorrosionLimits( ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                // The attribute below is read from this entity definition, while the other methods
                // read it from tableReference.QueryEntity.
                IEntityDefinition entity = Model.GetEntity( ModelSeabedImpl.ModelEntityID );
                // The criterion is stored in the "RiskIndexLimits" attribute, and each branch
                // below handles one operator explicitly.
                ISimpleTableReference tableReference = GetSimpleTableReference( "Model_", entity );

                // Null tests need no operand and add no binding.
                if( criteria.CorrosionLimits.Operator == PredicateOperator.IS_NULL )
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "RiskIndexLimits" ), tableReference ), PredicateOperator.IS_NULL );
                }
                if( criteria.CorrosionLimits.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "RiskIndexLimits" ), tableReference ), PredicateOperator.IS_NOT_NULL );
                }
                // For equality the referenced object is converted with ToImpl, and its root part's
                // integer "ID" is bound against an INTEGER placeholder at index
                // parameterBindings.Count.
                if( criteria.CorrosionLimits.Operator == PredicateOperator.EQUAL_TO )
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "RiskIndexLimits" ), tableReference ), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0 ) );
                    // The binding is added after the predicate has captured the current count, so
                    // the value fills that placeholder.
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<RiskIndexLimitsSeabedImpl>( criteria.CorrosionLimits.SingletonConstraintValue ).GetRootPart().GetInt( "ID" ) ) ) );
                    return conditional;
                }
                // Same as equality except for the operator; the singleton's "ID" is bound.
                if( criteria.CorrosionLimits.Operator == PredicateOperator.NOT_EQUAL_TO )
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "RiskIndexLimits" ), tableReference ), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0 ) );
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<RiskIndexLimitsSeabedImpl>( criteria.CorrosionLimits.SingletonConstraintValue ).GetRootPart().GetInt( "ID" ) ) ) );
                    return conditional;
                }
                // IN binds a whole list of IDs in one binding. Two referenced limits whose root
                // parts have IDs 7 and 9 give an int array {7, 9} at the placeholder's index.
                if( criteria.CorrosionLimits.Operator == PredicateOperator.IN )
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "RiskIndexLimits" ), tableReference ), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0 ) );
                    if( criteria.CorrosionLimits.SetConstraintValues != null )
                    {
                        int[] values = new int[ criteria.CorrosionLimits.SetConstraintValues.Count ];
                        for( int i = 0; i < criteria.CorrosionLimits.SetConstraintValues.Count; i++ )
                            values[ i ] = ToImpl<RiskIndexLimitsSeabedImpl>( ( ( IList<RiskIndexLimits> )criteria.CorrosionLimits.SetConstraintValues )[ i ] ).GetRootPart().GetInt( "ID" );
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<RiskIndexLimitsSeabedImpl>( criteria.CorrosionLimits.SingletonConstraintValue ).GetRootPart().GetInt( "ID" ) ) ) );
                    return conditional;
                }
                // NOT_IN mirrors IN: a set becomes an int array of IDs, and otherwise the
                // singleton ID is bound.
                if( criteria.CorrosionLimits.Operator == PredicateOperator.NOT_IN )
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "RiskIndexLimits" ), tableReference ), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0 ) );
                    if( criteria.CorrosionLimits.SetConstraintValues != null )
                    {
                        int[] values = new int[ criteria.CorrosionLimits.SetConstraintValues.Count ];
                        for( int i = 0; i < criteria.CorrosionLimits.SetConstraintValues.Count; i++ )
                            values[ i ] = ToImpl<RiskIndexLimitsSeabedImpl>( ( ( IList<RiskIndexLimits> )criteria.CorrosionLimits.SetConstraintValues )[ i ] ).GetRootPart().GetInt( "ID" );
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<RiskIndexLimitsSeabedImpl>( criteria.CorrosionLimits.SingletonConstraintValue ).GetRootPart().GetInt( "ID" ) ) ) );
                    return conditional;
                }
                // Any other operator, such as BETWEEN or a range comparison, gives null and adds
                // no binding.
                return null;
            }

            /// <summary>
            /// Processes the Corrosion Model.
            /// </summary>
            /// <param name="criteria">Query Criteria containing CorrosionModel.</param>
            /// <param name="parameterBindings">Parameter Bindings.</param>
            protected IConditional GetCorrosionModel( ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditional = null;
                // Same "Model_" alias as the other criterion methods.
                ISimpleTableReference tableReference = GetSimpleTableReference( "Model_", Model.GetEntity( ModelSeabedImpl.ModelEntityID ) );

                // Null tests pass the operator through and bind nothing.
                if( criteria.CorrosionModel.Operator == PredicateOperator.IS_NULL || criteria.CorrosionModel.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "CorrosionModel" ), tableReference ), criteria.CorrosionModel.Operator );
                    return conditional;
                }
                if( criteria.CorrosionModel.Operator != PredicateOperator.BETWEEN && criteria.CorrosionModel.Operator != PredicateOperator.NOT_BETWEEN )
                {
                    // Every operator other than BETWEEN and NOT_BETWEEN gets an NVARCHAR
                    // placeholder at index parameterBindings.Count.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableReference.QueryEntity.GetAttribute( "CorrosionModel" ), tableReference ), criteria.CorrosionModel.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR(1)" ) );
                    // A set is bound as one string array; otherwise the singleton's string form is
                    // bound.
                    if( criteria.CorrosionModel.SetConstraintValues != null )
                    {
                        String[] values = new String[ criteria.CorrosionModel.SetConstraintValues.Count ];
                        // Requires a concrete List<CorrosionModel>, or the cast throws
                        // InvalidCastException.
                        List<CorrosionModel> constraintValues = ( List<CorrosionModel> )criteria.CorrosionModel.SetConstraintValues;
                        for( int i = 0; i < criteria.CorrosionModel.SetConstraintValues.Count; i++ )
                            values[ i ] = ModelSeabedImpl.ConvertToString( constraintValues[ i ] );
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ModelSeabedImpl.ConvertToString( criteria.CorrosionModel.SingletonConstraintValue ) ) ) );
                    // Exactly one binding was added for the placeholder.
                    return conditional;
                }
                // BETWEEN and NOT_BETWEEN return null here with no binding added.
                return conditional;
            }
            #endregion
        }
    }
}
