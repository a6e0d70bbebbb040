/*
 * Maps perforation domain objects onto records in the Seabed data store, and turns perforation
 * query criteria into conditions, parameter bindings and orderings for the query builder. The
 * outer accessor creates, looks up, maps and deletes impls. The nested QueryProcessor, built by
 * MakeQueryProcessor for a meta model, handles the nine perforation columns in a fixed order and
 * then passes the same condition and binding lists to its fluid-link base, which appends the
 * inherited criteria after them. The explicit interface members forward to the accessor's own
 * GetImpl, MakeNewImpl and HasImpl, so one impl serves every ancestor interface. Removals pass
 * through HandleImplRemoving, which the constructor subscribes, and which can cancel a removal
 * when the facade accessor refuses it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Hosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Data = Velroren.Production.Engineering.Model.Infrastructure.Data;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///   <b>PerforationSeabedImplAccessor</b> is the implementation accessor for IImplPerforation mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class PerforationSeabedImplAccessor : ImplAccessor<IImplPerforation>, IAbstractEntityImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Declarations

        /// <summary>
        ///   The StringDataModelType of the entity.
        /// </summary>
        static StringDataModelType ms_DataModelType = new StringDataModelType(EntityTypeName);

        /// <summary>
        ///   The registered property names, each paired with the attribute that stores it.
        /// </summary>
        static readonly string[][] ms_PropertyAttributeMap = new string[][] {
            new[] { DiameterAttributeName, DiameterAttributeName },
            new[] { LengthAttributeName, LengthAttributeName },
            new[] { PhaseAngleAttributeName, PhaseAngleAttributeName },
            new[] { ShotDensityAttributeName, ShotDensityAttributeName },
            new[] { PenetrationDepthAttributeName, PenetrationDepthAttributeName },
            new[] { FluidEntryTypeAttributeName, FluidEntryTypeAttributeName },
            new[] { GeometryProfileTypeAttributeName, GeometryProfileTypeAttributeName },
            new[] { SandProductionRatioAttributeName, SandProductionRatioAttributeName },
            new[] { SandGrainSizeAttributeName, SandGrainSizeAttributeName },
            new[] { PropertyName10, PropertyName10 },
            new[] { PropertyName11, PropertyName11 },
            new[] { PropertyName12, PropertyName12 },
            new[] { PropertyName13, PropertyName13 },
            new[] { PropertyName14, PropertyName14 },
            new[] { PropertyName15, PropertyName15 },
            new[] { PropertyName16, PropertyName16 },
            new[] { PropertyName17, PropertyName17 },
            new[] { PropertyName18, PropertyName18 },
            new[] { PropertyName19, PropertyName19 },
            new[] { PropertyName20, PropertyName20 },
            new[] { PropertyName21, PropertyName21 },
            new[] { PropertyName22, PropertyName22 },
            new[] { PropertyName23, PropertyName23 },
            new[] { PropertyName24, PropertyName24 },
            new[] { PropertyName25, PropertyName25 },
            new[] { PropertyName26, PropertyName26 },
            new[] { PropertyName27, PropertyName27 },
            new[] { PropertyName28, PropertyName28 },
            new[] { PrimaryKeyAttributeName, PrimaryKeyAttributeName },
            new[] { PropertyName30, AttributeName30 },
            new[] { PropertyName31, AttributeName31 },
            new[] { PropertyName32, AttributeName32 },
            new[] { PropertyName33, AttributeName33 },
            new[] { PropertyName34, PropertyName34 },
            new[] { PropertyName35, PropertyName35 },
            new[] { PropertyName36, PropertyName36 },
            new[] { PropertyName37, PropertyName37 },
            new[] { PropertyName38, PropertyName38 },
            new[] { PropertyName39, PropertyName39 },
            new[] { PropertyName40, PropertyName40 },
            new[] { PropertyName41, PropertyName41 }
        };

        /// <summary>
        ///   The QueryProcessor is responsible for converting query criteria into
        ///   a series of query parameters that can be passed to SQL to select the
        ///   correct records.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : FluidLinkSeabedImplAccessor.QueryProcessor
        {

            /// <summary>
            /// The list of concrete type names.
            /// </summary>
            static string[] ms_ConcreteSubtypeNames = new string[] {EntityTypeName};

            /// <summary>
            /// Initializes a new instance of the <see cref="QueryProcessor" /> class.
            /// </summary>
            /// <param name="metaModel">The meta model to use as the DOG.</param>
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            /// <summary>
            /// Retrieves the name of the query entity to which parent entities and concrete subtypes must be joined.
            /// </summary>
            /// <value>The name of the query entity.</value>
            protected override string RootEntityTypeName
            {
                // Roots the query at the perforation entity, so the table reached through
                // TableAlias is the perforation table that every column operand built below refers
                // to.
                get { return EntityTypeName; }
            }

            /// <summary>
            /// The method for retrieving the concrete subtype names.
            /// </summary>
            /// <returns>An array of concrete subtype names.</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array, not a copy, and the entity itself is its only
                // entry. A caller that wrote into the array would change it for every
                // QueryProcessor instance.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Constrains the value loaded for Diameter.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            protected IConditional GetDiameter(PerforationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional predicate = null;
                // Resolves the perforation table under TableAlias. The attribute operand built
                // from it ties the predicate to the Diameter column of that aliased table rather
                // than to a parent or subtype table.
                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));

                // IS_NULL and IS_NOT_NULL take no value, so a unary predicate is built and nothing
                // is added to parameterBindings. The indexes of later parameters therefore stay
                // where they were.
                if (criteria.Diameter.Operator == PredicateOperator.IS_NULL || criteria.Diameter.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(DiameterAttributeName), tblEntity), criteria.Diameter.Operator);
                    

                    return predicate;
                }

                // Every remaining operator outside the two range operators compares the column
                // with one bound value and takes exactly one parameter slot.
                if (criteria.Diameter.Operator != PredicateOperator.BETWEEN && criteria.Diameter.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read from parameterBindings.Count before the value is
                    // added, so it equals the position the value will occupy. With two bindings
                    // already present, the operand gets index 2 and the Add below stores the value
                    // at index 2. Adding the value first would make the operand point one slot
                    // past it.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(DiameterAttributeName), tblEntity), criteria.Diameter.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DoubleParameterName));
                    // A non-null set takes precedence over the singleton value. The whole set is
                    // bound as one double array in the single slot named by the operand, so a set
                    // of three diameters still uses one parameter index.
                    if (criteria.Diameter.SetConstraintValues != null) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(Array)criteria.Diameter.SetConstraintValues)));
                    }
                    else {
                        // With no set, the singleton value is bound. The operand was declared
                        // DOUBLE under DoubleParameterName, so this value has to be a double for
                        // the binding to match.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Diameter.SingletonConstraintValue)));
                    }
                    
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Constrains the value loaded for FluidEntryType.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            protected IConditional GetFluidEntryType(PerforationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional predicate = null;
                // Same aliased perforation table as in GetDiameter. This column is filtered as
                // text rather than as a number.
                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));

                // A null test on the entry type takes no binding, just like the numeric columns.
                if (criteria.FluidEntryType.Operator == PredicateOperator.IS_NULL || criteria.FluidEntryType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(FluidEntryTypeAttributeName), tblEntity), criteria.FluidEntryType.Operator);
                    

                    return predicate;
                }

                if (criteria.FluidEntryType.Operator != PredicateOperator.BETWEEN && criteria.FluidEntryType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Unlike the numeric columns, this operand is declared NVARCHAR with
                    // StringParameterName, so every value bound for it below is converted to text
                    // first.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(FluidEntryTypeAttributeName), tblEntity), criteria.FluidEntryType.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, StringParameterName));
                    if (criteria.FluidEntryType.SetConstraintValues != null) {
                        // Each set member is replaced by its ToString text so that the bound array
                        // matches the NVARCHAR operand. A set of two entry types becomes a
                        // two-element string array held in one binding slot.
                        var strValues = new string[criteria.FluidEntryType.SetConstraintValues.Count];
                        // At run time the set must be a List of FluidEntryType. Any other list
                        // type makes this cast throw InvalidCastException before any binding is
                        // added.
                        var values = (List<FluidEntryType>)criteria.FluidEntryType.SetConstraintValues;
                        for (int i = 0; i < criteria.FluidEntryType.SetConstraintValues.Count; i++) {
                            strValues[i] = values[i].ToString();
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(strValues)));

                    }
                    else {
                        // The singleton is converted with ToString as well, so a single value and
                        // a set of values are compared against the column in the same text form.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FluidEntryType.SingletonConstraintValue.ToString())));
                    }

                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Constrains the value loaded for GeometryProfileType.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            protected IConditional GetGeometryProfileType(PerforationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional predicate = null;
                // The geometry profile column follows the same text path as the entry type: the
                // attribute operand is taken from the aliased perforation table.
                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));

                if (criteria.GeometryProfileType.Operator == PredicateOperator.IS_NULL || criteria.GeometryProfileType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(GeometryProfileTypeAttributeName), tblEntity), criteria.GeometryProfileType.Operator);
                    

                    return predicate;
                }

                if (criteria.GeometryProfileType.Operator != PredicateOperator.BETWEEN && criteria.GeometryProfileType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Declared NVARCHAR, so the value bound at the index taken from
                    // parameterBindings.Count must be a string. The loop below produces one.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(GeometryProfileTypeAttributeName), tblEntity), criteria.GeometryProfileType.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, StringParameterName));
                    if (criteria.GeometryProfileType.SetConstraintValues != null) {
                        // The string array has the same length as the set, and position i holds
                        // the ToString text of the i-th profile type, so the order of the set is
                        // kept in the bound array.
                        var strValues = new string[criteria.GeometryProfileType.SetConstraintValues.Count];
                        // At run time the set must be a List of GeometryProfileType, otherwise
                        // this cast throws InvalidCastException.
                        var values = (List<GeometryProfileType>)criteria.GeometryProfileType.SetConstraintValues;
                        for (int i = 0; i < criteria.GeometryProfileType.SetConstraintValues.Count; i++) {
                            strValues[i] = values[i].ToString();
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(strValues)));

                    }
                    else {
                        // The singleton is bound as its ToString text to match the NVARCHAR
                        // declaration of the operand.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.GeometryProfileType.SingletonConstraintValue.ToString())));
                    }

                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Constrains the value loaded for Length.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            protected IConditional GetLength(PerforationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional predicate = null;
                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));

                // Null tests on Length build a value-free predicate and leave parameterBindings
                // untouched.
                if (criteria.Length.Operator == PredicateOperator.IS_NULL || criteria.Length.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(LengthAttributeName), tblEntity), criteria.Length.Operator);
                    

                    return predicate;
                }

                if (criteria.Length.Operator != PredicateOperator.BETWEEN && criteria.Length.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The double operand for Length takes the next free binding index. If this is
                    // the first bound criterion, that index is 0 and the value added just below
                    // lands at position 0.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(LengthAttributeName), tblEntity), criteria.Length.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DoubleParameterName));
                    if (criteria.Length.SetConstraintValues != null) {
                        // A Length set is bound whole as one double array, so it uses one slot
                        // whatever its size.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(Array)criteria.Length.SetConstraintValues)));
                    }
                    else {
                        // Without a set, the single Length value fills the slot reserved by the
                        // operand above.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Length.SingletonConstraintValue)));
                    }
                    
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Constrains the value loaded for PenetrationDepth.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            protected IConditional GetPenetrationDepth(PerforationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional predicate = null;
                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));

                // A penetration-depth null test needs no value and binds nothing.
                if (criteria.PenetrationDepth.Operator == PredicateOperator.IS_NULL || criteria.PenetrationDepth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(PenetrationDepthAttributeName), tblEntity), criteria.PenetrationDepth.Operator);
                    

                    return predicate;
                }

                if (criteria.PenetrationDepth.Operator != PredicateOperator.BETWEEN && criteria.PenetrationDepth.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Binds to the PenetrationDepth attribute of the aliased table. Because the
                    // index is read before the Add below, the operand and its value always share
                    // the same position.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(PenetrationDepthAttributeName), tblEntity), criteria.PenetrationDepth.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DoubleParameterName));
                    if (criteria.PenetrationDepth.SetConstraintValues != null) {
                        // The set path binds one double array. The singleton path below binds one
                        // double. Either way exactly one binding is added.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(Array)criteria.PenetrationDepth.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PenetrationDepth.SingletonConstraintValue)));
                    }
                    
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Constrains the value loaded for PhaseAngle.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            protected IConditional GetPhaseAngle(PerforationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional predicate = null;
                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));

                // A phase-angle null test adds only a predicate.
                if (criteria.PhaseAngle.Operator == PredicateOperator.IS_NULL || criteria.PhaseAngle.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(PhaseAngleAttributeName), tblEntity), criteria.PhaseAngle.Operator);
                    

                    return predicate;
                }

                if (criteria.PhaseAngle.Operator != PredicateOperator.BETWEEN && criteria.PhaseAngle.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The phase-angle comparison reserves the next parameter position as a DOUBLE
                    // named by DoubleParameterName.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(PhaseAngleAttributeName), tblEntity), criteria.PhaseAngle.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DoubleParameterName));
                    if (criteria.PhaseAngle.SetConstraintValues != null) {
                        // A non-null set of phase angles wins over the singleton and is bound as
                        // one array.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(Array)criteria.PhaseAngle.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PhaseAngle.SingletonConstraintValue)));
                    }
                    
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Constrains the value loaded for SandGrainSize.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            protected IConditional GetSandGrainSize(PerforationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional predicate = null;
                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));

                // A grain-size null test is built without a parameter.
                if (criteria.SandGrainSize.Operator == PredicateOperator.IS_NULL || criteria.SandGrainSize.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(SandGrainSizeAttributeName), tblEntity), criteria.SandGrainSize.Operator);
                    

                    return predicate;
                }

                if (criteria.SandGrainSize.Operator != PredicateOperator.BETWEEN && criteria.SandGrainSize.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The grain-size comparison reserves one DOUBLE slot at the current end of
                    // parameterBindings.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(SandGrainSizeAttributeName), tblEntity), criteria.SandGrainSize.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DoubleParameterName));
                    if (criteria.SandGrainSize.SetConstraintValues != null) {
                        // Either branch adds exactly one binding, which keeps the count in step
                        // with the index just handed out.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(Array)criteria.SandGrainSize.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.SandGrainSize.SingletonConstraintValue)));
                    }
                    
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Constrains the value loaded for SandProductionRatio.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            protected IConditional GetSandProductionRatio(PerforationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional predicate = null;
                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));

                // A sand-production-ratio null test binds nothing, so the next criterion reuses
                // the index that a value here would have taken.
                if (criteria.SandProductionRatio.Operator == PredicateOperator.IS_NULL || criteria.SandProductionRatio.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(SandProductionRatioAttributeName), tblEntity), criteria.SandProductionRatio.Operator);
                    

                    return predicate;
                }

                if (criteria.SandProductionRatio.Operator != PredicateOperator.BETWEEN && criteria.SandProductionRatio.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The ratio comparison takes the current binding count as its index, and the
                    // value follows immediately.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(SandProductionRatioAttributeName), tblEntity), criteria.SandProductionRatio.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DoubleParameterName));
                    if (criteria.SandProductionRatio.SetConstraintValues != null) {
                        // A set of ratios is bound as a single double array in that one slot.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(Array)criteria.SandProductionRatio.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.SandProductionRatio.SingletonConstraintValue)));
                    }
                    
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Constrains the value loaded for ShotDensity.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            protected IConditional GetShotDensity(PerforationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional predicate = null;
                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));

                // A shot-density null test takes no binding.
                if (criteria.ShotDensity.Operator == PredicateOperator.IS_NULL || criteria.ShotDensity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(ShotDensityAttributeName), tblEntity), criteria.ShotDensity.Operator);
                    

                    return predicate;
                }

                if (criteria.ShotDensity.Operator != PredicateOperator.BETWEEN && criteria.ShotDensity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The shot-density operand is bound at the next free position, exactly as for
                    // the other double columns.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblEntity.QueryEntity.GetAttribute(ShotDensityAttributeName), tblEntity), criteria.ShotDensity.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, DoubleParameterName));
                    if (criteria.ShotDensity.SetConstraintValues != null) {
                        // A shot-density set goes in as one double array, and a lone value goes in
                        // as one double in the else branch.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(Array)criteria.ShotDensity.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ShotDensity.SingletonConstraintValue)));
                    }
                    
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Gets the attributes that form the primary key of the entity.
            /// </summary>
            /// <returns>The primary key attribute operands.</returns>
            public override IOperand[] GetPrimaryKeyAttributes() {
                // The key is rebuilt from the meta model on each call.
                var dog = Model;
                IEntityDefinition perforationeObj = dog.GetEntity(EntityTypeName);

                // The result always holds exactly one operand: PrimaryKeyAttributeName on the
                // perforation table under TableAlias, which is the same aliased table the column
                // criteria use.
                return new IOperand[] {
                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(perforationeObj.GetAttribute(PrimaryKeyAttributeName), GetSimpleTableReference(TableAlias, perforationeObj))
                };
            }

            /// <summary>
            /// The method for building the query statement and building the parameter criteria.
            /// </summary>
            /// <param name="xcriteria">An instance of PerforationQueryCriteria.</param>
            /// <param name="conditions">An empty list of conditions that will be passed to the SqlStatementBuilder.</param>
            /// <param name="parameterBindings">An empty list of parameter bindings.</param>
            /// <returns>Returns a boolean value indicating whether a valid query was built or not.</returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The cast fixes the criteria type. Criteria of any other class throw
                // InvalidCastException here, before any condition, binding or ordering is added.
                PerforationAccessor.QueryCriteria criteria = (PerforationAccessor.QueryCriteria)xcriteria;
                
                bool qryEngineHasCriteria = true;

                // The columns are visited in a fixed order, and that order sets the parameter
                // positions. For example, with only Length equal to 5.0 and a ShotDensity set
                // given, the Length value is bound at index 0 and the ShotDensity array at index
                // 1. Reordering these blocks would renumber the bindings.
                if ((criteria.Diameter != null)) {
                    
                    // A criterion with no operator adds no condition but still reaches the
                    // ordering step below, so a column can be sorted on without being filtered.
                    if ((criteria.Diameter.Operator != null)) {
                        AddIfNonNull(conditions, GetDiameter(criteria, parameterBindings));
                    }


                    // The ordering operand is taken from the same aliased perforation table as the
                    // filter, so sorting and filtering refer to one column.
                    ISimpleTableReference tblForColumn = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));
                    
                    // Ordering and OrderRank are passed through together. The rank places this
                    // column among the sort keys gathered from all criteria, including those added
                    // later by the base.
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblForColumn.QueryEntity.GetAttribute(DiameterAttributeName), tblForColumn), criteria.Diameter.Ordering, criteria.Diameter.OrderRank);

                }

                // Length is handled second, so a Length value is bound after a Diameter value
                // whenever both are present.
                if ((criteria.Length != null)) {
                    
                    if ((criteria.Length.Operator != null)) {
                        AddIfNonNull(conditions, GetLength(criteria, parameterBindings));
                    }


                    ISimpleTableReference tblForColumn = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));
                    
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblForColumn.QueryEntity.GetAttribute(LengthAttributeName), tblForColumn), criteria.Length.Ordering, criteria.Length.OrderRank);

                }

                // PhaseAngle comes third, after Diameter and Length, in both binding and ordering
                // collection.
                if ((criteria.PhaseAngle != null)) {
                    
                    if ((criteria.PhaseAngle.Operator != null)) {
                        AddIfNonNull(conditions, GetPhaseAngle(criteria, parameterBindings));
                    }


                    ISimpleTableReference tblForColumn = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));
                    
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblForColumn.QueryEntity.GetAttribute(PhaseAngleAttributeName), tblForColumn), criteria.PhaseAngle.Ordering, criteria.PhaseAngle.OrderRank);

                }

                // ShotDensity is visited fourth.
                if ((criteria.ShotDensity != null)) {
                    
                    if ((criteria.ShotDensity.Operator != null)) {
                        AddIfNonNull(conditions, GetShotDensity(criteria, parameterBindings));
                    }


                    ISimpleTableReference tblForColumn = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));
                    
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblForColumn.QueryEntity.GetAttribute(ShotDensityAttributeName), tblForColumn), criteria.ShotDensity.Ordering, criteria.ShotDensity.OrderRank);

                }

                // PenetrationDepth is visited fifth.
                if ((criteria.PenetrationDepth != null)) {
                    
                    if ((criteria.PenetrationDepth.Operator != null)) {
                        AddIfNonNull(conditions, GetPenetrationDepth(criteria, parameterBindings));
                    }


                    ISimpleTableReference tblForColumn = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));
                    
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblForColumn.QueryEntity.GetAttribute(PenetrationDepthAttributeName), tblForColumn), criteria.PenetrationDepth.Ordering, criteria.PenetrationDepth.OrderRank);

                }

                // FluidEntryType only contributes a text condition here. Its binding, when
                // present, follows those of the five numeric columns above.
                if ((criteria.FluidEntryType != null)) {
                    
                    if ((criteria.FluidEntryType.Operator != null)) {
                        AddIfNonNull(conditions, GetFluidEntryType(criteria, parameterBindings));
                    }


                    if (criteria.FluidEntryType.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }

                // GeometryProfileType is filtered as text in the same way and comes after
                // FluidEntryType.
                if ((criteria.GeometryProfileType != null)) {
                    
                    if ((criteria.GeometryProfileType.Operator != null)) {
                        AddIfNonNull(conditions, GetGeometryProfileType(criteria, parameterBindings));
                    }


                    if (criteria.GeometryProfileType.Ordering != Ordering.NONE)
                        throw new NotImplementedException();
                }

                // SandProductionRatio is numeric again and returns to the normal pattern of
                // condition plus ordering.
                if ((criteria.SandProductionRatio != null)) {
                    
                    if ((criteria.SandProductionRatio.Operator != null)) {
                        AddIfNonNull(conditions, GetSandProductionRatio(criteria, parameterBindings));
                    }


                    ISimpleTableReference tblForColumn = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));
                    
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblForColumn.QueryEntity.GetAttribute(SandProductionRatioAttributeName), tblForColumn), criteria.SandProductionRatio.Ordering, criteria.SandProductionRatio.OrderRank);

                }

                // SandGrainSize is the last perforation column, so its binding is the last one
                // added before the base takes over.
                if ((criteria.SandGrainSize != null)) {
                    
                    if ((criteria.SandGrainSize.Operator != null)) {
                        AddIfNonNull(conditions, GetSandGrainSize(criteria, parameterBindings));
                    }


                    ISimpleTableReference tblForColumn = GetSimpleTableReference(TableAlias, Model.GetEntity(EntityTypeName));
                    
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblForColumn.QueryEntity.GetAttribute(SandGrainSizeAttributeName), tblForColumn), criteria.SandGrainSize.Ordering, criteria.SandGrainSize.OrderRank);

                }

                // The base processor handles the inherited criteria with the same lists, so its
                // conditions and bindings are appended after the perforation ones and keep
                // counting from the current binding count. Its result is the value this method
                // returns.
                qryEngineHasCriteria = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After the base call, the entry under TableAlias is replaced with a fresh simple
                // table reference for the perforation entity, so the alias names this entity's
                // table whatever the base stored there.
                TableReferences[TableAlias] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(EntityTypeName), TableAlias);
                
                var myEntityObj = Model.GetEntity(EntityTypeName);

                ISimpleTableReference tblEntity = GetSimpleTableReference(TableAlias, myEntityObj);

                return qryEngineHasCriteria;
            }

        }

        #endregion
        /// <summary>
        ///   Initializes a new instance of the <see cref = "PerforationSeabedImplAccessor" /> class
        ///   with a data source, a host, and an association service.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="host">The host.</param>
        /// <param name="associationService">The association service.</param>
        PerforationSeabedImplAccessor(OdtDataSource dataSource, Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService) {
            // Subscribing here routes every removal raised by the base accessor through
            // HandleImplRemoving, which can veto it. The constructor is private, so instances come
            // only from Create.
            base.ImplRemoving += this.HandleImplRemoving;
        }

        /// <summary>
        /// Gets the type of the data model.
        /// </summary>
        /// <value>The type of the data model.</value>
        protected override StringDataModelType DataModelType {
            get {
                // One static instance built from EntityTypeName is shared by every accessor of
                // this class.
                return ms_DataModelType;
            }
        }

        /// <summary>
        /// Calls the overridden method of the base class, OnImplRemoving.
        /// </summary>
        /// <param name="impl">The impl.</param>
        /// <returns>Returns the result from the base method call.</returns>
        internal bool CallBaseOnImplRemoving(IImplPerforation impl) {
            // Reaches the base OnImplRemoving directly, so a caller gets the base behavior even
            // when this class supplies its own handling.
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Factory method which creates an instance of this accessor.
        /// </summary>
        /// <param name="dataSource">the data source to use</param>
        /// <param name="host">the host</param>
        /// <param name="associationService">Provides access to the association holder</param>
        /// <returns>a new instance of this accessor</returns>
        internal static PerforationSeabedImplAccessor Create(OdtDataSource dataSource, Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) {
            // The factory is the only way to construct the accessor from outside, and it passes
            // its arguments unchanged to the private constructor.
            return new PerforationSeabedImplAccessor(dataSource, host, associationService);
        }

        #region IImplEntity
        /// <summary>
        /// Each ancestor interface is implemented explicitly and forwards to the accessor's own
        /// GetImpl, so callers at the model-item, named-item, equipment or fluid-link level all get
        /// the same perforation impl for a given id.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Data.DurableId id) {
            return this.GetImpl(id);
        }
        /// <summary>
        /// Same forwarding for the named-item view.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(Data.DurableId id) {
            return this.GetImpl(id);
        }
        /// <summary>
        /// Same forwarding for the equipment view.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(Data.DurableId id) {
            return this.GetImpl(id);
        }
        /// <summary>
        /// Same forwarding for the fluid-link view.
        /// </summary>
        IImplFluidLink IAbstractEntityImplAccessor<IImplFluidLink>.GetImpl(Data.DurableId id) {
            return this.GetImpl(id);
        }
        #endregion

        #region Property Mapping
        /// <summary>
        /// Gets the part and the attributes that store the given property.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="partName">The name of the part holding the attributes.</param>
        /// <param name="attributeNames">The names of the attributes.</param>
        /// <returns>Returns true if the property is mapped.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
            // A linear scan over the property and attribute pairs, where the first pair whose
            // property name matches wins. Most pairs map a name to itself, while PropertyName30 to
            // PropertyName33 map to differently named attributes. For example, a lookup of
            // LengthAttributeName returns true with a null part and the single attribute
            // LengthAttributeName.
            foreach (var mapping in ms_PropertyAttributeMap) {
                if (mapping[0] == propertyName) {
                    partName = null;
                    // A fresh one-element array is built on each match, so callers never hold a
                    // reference into the shared static map.
                    attributeNames = new string[] { mapping[1] };
                    return true;
                }
            }
            // Names missing from the map go to the base. The string comparison above is ordinal
            // and case-sensitive, so a name that differs only in case also goes to the base.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Gets the conditions and parameters for a part of the entity.
        /// </summary>
        /// <param name="partName">The name of the part.</param>
        /// <param name="metaModel">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <param name="getSimpleTableReference">Retrieves a simple table reference.</param>
        /// <param name="tableReferences">The table references.</param>
        /// <param name="parameterBindings">The parameter bindings.</param>
        /// <param name="conditions">The conditions.</param>
        /// <param name="joins">The joins.</param>
        /// <param name="otherAttributes">The other attributes.</param>
        /// <returns>An empty array, as the entity has no extra parts.</returns>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes) {
            // The entity definition is looked up by EntityTypeName in the meta model passed in,
            // not in the processor's own model.
            IEntityDefinition entity = metaModel.GetEntity(EntityTypeName);
            // The table reference for the alias is requested, but the returned value is not kept.
            getSimpleTableReference(TableAlias, entity);
            // An empty array means this entity adds no extra part attributes, conditions or joins
            // to the query.
            return new string[0];
        }
        #endregion

        #region IImplFluidLink
        /// <summary>
        /// Each explicit MakeNewImpl forwards to the rootPart overload, which also registers the
        /// new impl and builds its facade, whichever interface the caller used.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return this.MakeNewImpl(rootPart);
        }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return this.MakeNewImpl(rootPart);
        }
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return this.MakeNewImpl(rootPart);
        }
        IImplFluidLink IAbstractEntityImplAccessor<IImplFluidLink>.MakeNewImpl(IDictionaryObjectEx rootPart) {
            return this.MakeNewImpl(rootPart);
        }
        #endregion

        #region IImplPerforation
        /// <summary>
        /// Each explicit HasImpl forwards to the accessor's own HasImpl, so every interface view
        /// answers the same for a given id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Data.DurableId id) {
            return this.HasImpl(id);
        }
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(Data.DurableId id) {
            return this.HasImpl(id);
        }
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(Data.DurableId id) {
            return this.HasImpl(id);
        }
        bool IAbstractEntityImplAccessor<IImplFluidLink>.HasImpl(Data.DurableId id) {
            return this.HasImpl(id);
        }
        #endregion

        #region Interceptors
        /// <summary>
        ///   Intercepted to trigger the call to OnFacadeDeleting if necessary.
        /// </summary>
        /// <param name="source">The source of the ImplRemoving event.</param>
        /// <param name="e">Additional event data.</param>
        private void HandleImplRemoving(object source, Toolkit.Common.ImplDeletingEventArgs<IImplPerforation> e) {
            // Call OnFacadeDeleting if necessary
            Perforation facade = this.Host.Admin.ToFacade<Perforation>(e.Impl);
            // The accessor is looked up from the same impl as the facade. The cast throws
            // InvalidCastException if the registered facade accessor is not an Accessor of
            // Perforation and IImplPerforation.
            var accessor = (Accessor<Perforation, IImplPerforation>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            // With no facade there is no one to refuse the deletion, so the handler returns
            // without touching the event and the removal proceeds.
            if (facade != null) {
                // A false answer from OnFacadeDeleting cancels the removal through the event
                // arguments. A true answer leaves the event untouched so the base accessor carries
                // on.
                if (!accessor.OnFacadeDeleting(facade)) {
                    e.SetCancelled();
                    return;
                }
            }
        } // end: HandleImplRemoving
        #endregion

        #region Implementation
        /// <summary>
        /// Makes the new impl.
        /// </summary>
        /// <param name="rootPart">The root part.</param>
        protected override IImplPerforation MakeNewImpl(IDictionaryObjectEx rootPart) {
            // The cast requires rootPart to be a DataObject, otherwise it throws
            // InvalidCastException. The new impl wraps that existing record with this accessor's
            // cache and data source.
            var newImpl = new PerforationSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
            // The impl is registered before the facade is requested, so it is already in the impl
            // cache when ToFacade runs.
            this.ImplCache.Register(newImpl);
            // touch the façade to trigger impl-based construction chain
            this.Host.Admin.ToFacade<Perforation>(newImpl);
            // The facade built above is not returned. Only the new impl is.
            return newImpl;
        }

        /// <summary>
        /// Makes the new impl.
        /// </summary>
        /// <param name="initValuePairs">The init value pairs.</param>
        protected override IImplPerforation MakeNewImpl(object[] initValuePairs) {
            // Unlike the rootPart overload, this one neither registers the impl in ImplCache nor
            // requests its facade. It only builds the impl from the initial value pairs.
            return new PerforationSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Makes the query processor.
        /// </summary>
        /// <param name="metaModel">The meta model.</param>
        /// <returns>Returns an instance of QueryProcessor.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
            // A new processor is made on each call, so the table references and orderings it
            // gathers while building one query belong to that processor alone.
            return new QueryProcessor(metaModel);
        }
        #endregion

        #region DeleteImpl
        /// <summary>
        /// Deletes the impl.
        /// </summary>
        /// <param name="impl">The impl.</param>
        /// <returns>returns true if impl was deleted</returns>
        public override bool DeleteImpl(IImplPerforation impl) {
            // The short-circuit order matters. An impl that is not IsGood is never cast or
            // deleted, and a failed Delete skips the base removals, so the method returns false
            // without touching base state. The cast throws InvalidCastException for an impl of any
            // other class.
            bool success = impl.IsGood && ((PerforationSeabedImpl)impl).Delete();

            // Now do the ImplAccessor specific removals.
            success = success && base.DeleteImpl(impl);

            // The result is true only when the impl was good, its own Delete succeeded and the
            // base removals succeeded, all in that order.
            return success;
        }
        #endregion
    }
}
