/*
 * Builds storage-side query predicates, orderings and property-to-attribute mappings for trilinear
 * transient model records, and creates, looks up and deletes their implementation objects. The
 * nested QueryProcessor turns each populated criterion into a condition plus at most one parameter
 * binding, then orders by that attribute, and finally hands the same lists to its base processor.
 * The outer accessor wires a removal handler in its constructor, forwards the completion-model and
 * model-item interface calls to its own methods, and builds TrilinearTransientModelSeabedImpl
 * instances over the shared Cache and DataSource. Every table reference in the file uses one
 * alias, so all conditions and orderings address a single table.
 */
#pragma warning disable

using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.StandardDomain;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Serves IImplTrilinearTransientModel objects and also answers as an accessor for
    /// IImplCompletionModel and IImplModelItem, so callers working with the wider types reach the
    /// same instances. Query building lives in the nested QueryProcessor, object creation in the
    /// MakeNewImpl overloads, and deletion in DeleteImpl together with the removal handler.
    /// </summary>
    [Description("<b>TrilinearTransientModelSeabedImplAccessor</b> is the implementation accessor for IImplTrilinearTransientModel mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class TrilinearTransientModelSeabedImplAccessor : ImplAccessor<IImplTrilinearTransientModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Extends the completion-model query processor, so the criteria handled by the base are
        /// still applied after the ones added here; this class only adds the attributes specific to
        /// the trilinear transient entity.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Only forwards the meta model; the entity and attribute lookups in the getters go
            /// through the Model it stores.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Reports the same entity-name value that every getter passes to Model.GetEntity, so
            /// the base processor and this class resolve the same root entity.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return dh17u8.mf5ztghr(null, 36759); }
            }

            /// <summary>
            /// Builds the condition for the CalcSkin criterion. IS_NULL and IS_NOT_NULL give a
            /// one-operand predicate and bind nothing; other non-range operators give a binary
            /// predicate against a new INTEGER parameter and append exactly one binding. The caller
            /// must have checked that criteria.CalcSkin and its Operator are non-null, since both
            /// are dereferenced without a check here.
            /// </summary>
            protected IConditional GetCalcSkin(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                // Resolves the entity definition and the table reference under the file's single
                // alias; the attribute operands below are bound to this table so the condition
                // lines up with the orderings added in MakeQueryFromCriteria.
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                // Null tests need no value, so this branch returns before anything is added to
                // parameterBindings and the count used for later parameter indices stays
                // unchanged.
                if (criteria.CalcSkin.Operator == PredicateOperator.IS_NULL || criteria.CalcSkin.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    // CreatePredicate takes only the attribute operand and the operator, unlike
                    // the binary form below.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 36887)), table),
                                    criteria.CalcSkin.Operator );
                    return predicate;
                }

                else if (criteria.CalcSkin.Operator != PredicateOperator.BETWEEN && criteria.CalcSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is the current count of parameterBindings, and exactly
                    // one binding is appended right after, so the placeholder and its value share
                    // a position. With two bindings already present, this placeholder gets index 2
                    // and the value added below becomes element 2.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 36887)), table),
                                    criteria.CalcSkin.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr(null, 40227)));
                    // A non-null set means a multi-value comparison; the whole set is bound as one
                    // array value behind the single placeholder rather than as one binding per
                    // element.
                    if (criteria.CalcSkin.SetConstraintValues != null)
                    {
                        // The attribute is queried as INTEGER, so the boolean set values are
                        // copied into an int array of the same length.
                        int[] values = new int[criteria.CalcSkin.SetConstraintValues.Count];
                        // The set must really be a List of bool at run time; any other collection
                        // type makes this cast throw InvalidCastException before any binding is
                        // added.
                        List<bool> setConstraintValues = (List<bool>)criteria.CalcSkin.SetConstraintValues;
                        for (int i = 0; i < criteria.CalcSkin.SetConstraintValues.Count; i++)
                        {
                            // Each boolean goes through
                            // TrilinearTransientModelSeabedImpl.ConvertToInt32Internal, the same
                            // conversion used for the singleton case below, so sets and single
                            // values are bound in one representation.
                            values[i] = TrilinearTransientModelSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
                        }
                        // An empty set still produces one binding holding a zero-length array,
                        // keeping the placeholder and binding counts in step.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // Without a set, the singleton value is converted to int and bound on its
                        // own.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(TrilinearTransientModelSeabedImpl.ConvertToInt32Internal(criteria.CalcSkin.SingletonConstraintValue))));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the condition for CalculationType, which is bound as NVARCHAR:
            /// IprCalculationType values are converted to strings through
            /// TrilinearTransientModelSeabedImpl.ConvertToString before binding. The branches
            /// follow the same rules as the other getters, with null tests binding nothing and
            /// comparisons binding exactly one value.
            /// </summary>
            protected IConditional GetCalculationType(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.CalculationType.Operator == PredicateOperator.IS_NULL || criteria.CalculationType.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 10910)), table),
                                    criteria.CalculationType.Operator );
                    return predicate;
                }

                else if (criteria.CalculationType.Operator != PredicateOperator.BETWEEN && criteria.CalculationType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The third argument to CreateParameterOperand differs from the ones used for
                    // INTEGER and DOUBLE parameters, matching the NVARCHAR type given here.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 10910)), table),
                                    criteria.CalculationType.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, dh17u8.mf5ztghr(null, 56119)));
                    if (criteria.CalculationType.SetConstraintValues != null)
                    {
                        // The string array has one slot per set element, and the loop below fills
                        // every slot in order.
                        string[] values = new string[criteria.CalculationType.SetConstraintValues.Count];
                        // The set must be a List of IprCalculationType at run time, otherwise this
                        // cast throws.
                        List<IprCalculationType> setConstraintValues = (List<IprCalculationType>)criteria.CalculationType.SetConstraintValues;
                        for (int i = 0; i < criteria.CalculationType.SetConstraintValues.Count; i++)
                        {
                            // Each enum value is turned into the stored string form so it compares
                            // correctly against the NVARCHAR column.
                            values[i] = TrilinearTransientModelSeabedImpl.ConvertToString(setConstraintValues[i]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // The single enum value gets the same string conversion as set elements.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(TrilinearTransientModelSeabedImpl.ConvertToString(criteria.CalculationType.SingletonConstraintValue))));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Returns the shared static array with one entry, the same entity-name value as
            /// RootEntityTypeName; callers receive the same array instance each time, so changing
            /// its contents would affect every later query.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the condition for DistanceToBoundary as a DOUBLE comparison. Unlike the
            /// boolean getters, no element conversion is needed, so set values are bound by casting
            /// the set straight to a double array.
            /// </summary>
            protected IConditional GetDistanceToBoundary(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.DistanceToBoundary.Operator == PredicateOperator.IS_NULL || criteria.DistanceToBoundary.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 40942)), table),
                                    criteria.DistanceToBoundary.Operator );
                    return predicate;
                }

                else if (criteria.DistanceToBoundary.Operator != PredicateOperator.BETWEEN && criteria.DistanceToBoundary.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The attribute-name argument here must stay identical to the one used for
                    // DistanceToBoundary in MakeQueryFromCriteria and
                    // GetPartAndAttributeForProperty, or filtering, ordering and property mapping
                    // would name different attributes.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 40942)), table),
                                    criteria.DistanceToBoundary.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.DistanceToBoundary.SetConstraintValues != null)
                    {
                        // The set must be a double array at run time; a List of double or any
                        // other collection makes the cast throw.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.DistanceToBoundary.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton is unboxed or converted with a double cast; a value that
                        // cannot be cast to double throws here.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.DistanceToBoundary.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for HydraulicFracCompressibility, using the same DOUBLE
            /// parameter argument as every other double-valued getter in this class.
            /// </summary>
            protected IConditional GetHydraulicFracCompressibility(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.HydraulicFracCompressibility.Operator == PredicateOperator.IS_NULL || criteria.HydraulicFracCompressibility.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 1455)), table),
                                    criteria.HydraulicFracCompressibility.Operator );
                    return predicate;
                }

                else if (criteria.HydraulicFracCompressibility.Operator != PredicateOperator.BETWEEN && criteria.HydraulicFracCompressibility.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // One placeholder is created at index parameterBindings.Count and one binding
                    // follows in either branch below.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 1455)), table),
                                    criteria.HydraulicFracCompressibility.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.HydraulicFracCompressibility.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.HydraulicFracCompressibility.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.HydraulicFracCompressibility.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for HydraulicFracHalf, following the same null-test, set
            /// and singleton rules as the other double getters.
            /// </summary>
            protected IConditional GetHydraulicFracHalf(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.HydraulicFracHalf.Operator == PredicateOperator.IS_NULL || criteria.HydraulicFracHalf.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    // This attribute name comes from a call with a literal first argument instead
                    // of null; the same two arguments appear three times here and again in
                    // MakeQueryFromCriteria and GetPartAndAttributeForProperty, and all must stay
                    // identical.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ʺʋʖʀʓʇʞʛʑʴʀʓʑʺʓʞʔ", 754)), table),
                                    criteria.HydraulicFracHalf.Operator );
                    return predicate;
                }

                else if (criteria.HydraulicFracHalf.Operator != PredicateOperator.BETWEEN && criteria.HydraulicFracHalf.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ʺʋʖʀʓʇʞʛʑʴʀʓʑʺʓʞʔ", 754)), table),
                                    criteria.HydraulicFracHalf.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.HydraulicFracHalf.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.HydraulicFracHalf.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.HydraulicFracHalf.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for HydraulicFracPerm; set values must be a double array
            /// and a singleton must be castable to double.
            /// </summary>
            protected IConditional GetHydraulicFracPerm(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.HydraulicFracPerm.Operator == PredicateOperator.IS_NULL || criteria.HydraulicFracPerm.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    // Like HydraulicFracHalf, this attribute name is obtained with a literal first
                    // argument, repeated unchanged in the ordering and property mapping code.
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ĄĵĨľĭĹĠĥįĊľĭįĜĩľġ", 332)), table),
                                    criteria.HydraulicFracPerm.Operator );
                    return predicate;
                }

                else if (criteria.HydraulicFracPerm.Operator != PredicateOperator.BETWEEN && criteria.HydraulicFracPerm.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ĄĵĨľĭĹĠĥįĊľĭįĜĩľġ", 332)), table),
                                    criteria.HydraulicFracPerm.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.HydraulicFracPerm.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.HydraulicFracPerm.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.HydraulicFracPerm.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for HydraulicFracPorosity, binding either the whole
            /// double array or one double behind a single placeholder.
            /// </summary>
            protected IConditional GetHydraulicFracPorosity(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.HydraulicFracPorosity.Operator == PredicateOperator.IS_NULL || criteria.HydraulicFracPorosity.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 26282)), table),
                                    criteria.HydraulicFracPorosity.Operator );
                    return predicate;
                }

                else if (criteria.HydraulicFracPorosity.Operator != PredicateOperator.BETWEEN && criteria.HydraulicFracPorosity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 26282)), table),
                                    criteria.HydraulicFracPorosity.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.HydraulicFracPorosity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.HydraulicFracPorosity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.HydraulicFracPorosity.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for HydraulicFracWidth; null tests return before any
            /// binding, so they never shift later parameter indices.
            /// </summary>
            protected IConditional GetHydraulicFracWidth(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.HydraulicFracWidth.Operator == PredicateOperator.IS_NULL || criteria.HydraulicFracWidth.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 3495)), table),
                                    criteria.HydraulicFracWidth.Operator );
                    return predicate;
                }

                else if (criteria.HydraulicFracWidth.Operator != PredicateOperator.BETWEEN && criteria.HydraulicFracWidth.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 3495)), table),
                                    criteria.HydraulicFracWidth.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.HydraulicFracWidth.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.HydraulicFracWidth.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.HydraulicFracWidth.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for InnerResCompressibility with the same branch
            /// structure as the other double getters.
            /// </summary>
            protected IConditional GetInnerResCompressibility(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.InnerResCompressibility.Operator == PredicateOperator.IS_NULL || criteria.InnerResCompressibility.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 22253)), table),
                                    criteria.InnerResCompressibility.Operator );
                    return predicate;
                }

                else if (criteria.InnerResCompressibility.Operator != PredicateOperator.BETWEEN && criteria.InnerResCompressibility.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 22253)), table),
                                    criteria.InnerResCompressibility.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.InnerResCompressibility.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.InnerResCompressibility.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.InnerResCompressibility.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for InnerResPerm; the placeholder index is taken from
            /// parameterBindings.Count at the moment of the call, so its value depends on the
            /// conditions built before it.
            /// </summary>
            protected IConditional GetInnerResPerm(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.InnerResPerm.Operator == PredicateOperator.IS_NULL || criteria.InnerResPerm.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 39451)), table),
                                    criteria.InnerResPerm.Operator );
                    return predicate;
                }

                else if (criteria.InnerResPerm.Operator != PredicateOperator.BETWEEN && criteria.InnerResPerm.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 39451)), table),
                                    criteria.InnerResPerm.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.InnerResPerm.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.InnerResPerm.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.InnerResPerm.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for InnerResPorosity, binding a double array for sets
            /// and a single double otherwise.
            /// </summary>
            protected IConditional GetInnerResPorosity(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.InnerResPorosity.Operator == PredicateOperator.IS_NULL || criteria.InnerResPorosity.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 33063)), table),
                                    criteria.InnerResPorosity.Operator );
                    return predicate;
                }

                else if (criteria.InnerResPorosity.Operator != PredicateOperator.BETWEEN && criteria.InnerResPorosity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 33063)), table),
                                    criteria.InnerResPorosity.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.InnerResPorosity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.InnerResPorosity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.InnerResPorosity.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the condition for IsGasModel, a boolean criterion queried as INTEGER. Set
            /// elements and the singleton value both pass through ConvertToInt32Internal, and a set
            /// must be a List of bool at run time.
            /// </summary>
            protected IConditional GetIsGasModel(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.IsGasModel.Operator == PredicateOperator.IS_NULL || criteria.IsGasModel.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 55398)), table),
                                    criteria.IsGasModel.Operator );
                    return predicate;
                }

                else if (criteria.IsGasModel.Operator != PredicateOperator.BETWEEN && criteria.IsGasModel.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 55398)), table),
                                    criteria.IsGasModel.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr(null, 40227)));
                    if (criteria.IsGasModel.SetConstraintValues != null)
                    {
                        // The converted array is sized from the set count, so every element of the
                        // list is carried into the binding.
                        int[] values = new int[criteria.IsGasModel.SetConstraintValues.Count];
                        List<bool> setConstraintValues = (List<bool>)criteria.IsGasModel.SetConstraintValues;
                        for (int i = 0; i < criteria.IsGasModel.SetConstraintValues.Count; i++)
                        {
                            values[i] = TrilinearTransientModelSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(TrilinearTransientModelSeabedImpl.ConvertToInt32Internal(criteria.IsGasModel.SingletonConstraintValue))));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the INTEGER condition for NumHydraulicFrac. The values are already integers,
            /// so unlike the boolean criteria that share the INTEGER type, nothing is converted
            /// element by element.
            /// </summary>
            protected IConditional GetNumHydraulicFrac(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.NumHydraulicFrac.Operator == PredicateOperator.IS_NULL || criteria.NumHydraulicFrac.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 55531)), table),
                                    criteria.NumHydraulicFrac.Operator );
                    return predicate;
                }

                else if (criteria.NumHydraulicFrac.Operator != PredicateOperator.BETWEEN && criteria.NumHydraulicFrac.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 55531)), table),
                                    criteria.NumHydraulicFrac.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr(null, 40227)));
                    if (criteria.NumHydraulicFrac.SetConstraintValues != null)
                    {
                        // The set must be an int array at run time; a List of int would make this
                        // cast throw.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int[])criteria.NumHydraulicFrac.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton must be castable to int; for example a boxed long would
                        // make this cast throw.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int)criteria.NumHydraulicFrac.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for OuterResCompressibility, mirroring
            /// InnerResCompressibility except for the attribute name.
            /// </summary>
            protected IConditional GetOuterResCompressibility(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.OuterResCompressibility.Operator == PredicateOperator.IS_NULL || criteria.OuterResCompressibility.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 60178)), table),
                                    criteria.OuterResCompressibility.Operator );
                    return predicate;
                }

                else if (criteria.OuterResCompressibility.Operator != PredicateOperator.BETWEEN && criteria.OuterResCompressibility.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 60178)), table),
                                    criteria.OuterResCompressibility.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.OuterResCompressibility.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.OuterResCompressibility.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.OuterResCompressibility.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for OuterResPerm, mirroring InnerResPerm except for the
            /// attribute name.
            /// </summary>
            protected IConditional GetOuterResPerm(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.OuterResPerm.Operator == PredicateOperator.IS_NULL || criteria.OuterResPerm.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 21763)), table),
                                    criteria.OuterResPerm.Operator );
                    return predicate;
                }

                else if (criteria.OuterResPerm.Operator != PredicateOperator.BETWEEN && criteria.OuterResPerm.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 21763)), table),
                                    criteria.OuterResPerm.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.OuterResPerm.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.OuterResPerm.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.OuterResPerm.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for OuterResPorosity, mirroring InnerResPorosity except
            /// for the attribute name.
            /// </summary>
            protected IConditional GetOuterResPorosity(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.OuterResPorosity.Operator == PredicateOperator.IS_NULL || criteria.OuterResPorosity.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 27602)), table),
                                    criteria.OuterResPorosity.Operator );
                    return predicate;
                }

                else if (criteria.OuterResPorosity.Operator != PredicateOperator.BETWEEN && criteria.OuterResPorosity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 27602)), table),
                                    criteria.OuterResPorosity.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.OuterResPorosity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.OuterResPorosity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.OuterResPorosity.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for ReservoirThickness with the shared double-criterion
            /// rules.
            /// </summary>
            protected IConditional GetReservoirThickness(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.ReservoirThickness.Operator == PredicateOperator.IS_NULL || criteria.ReservoirThickness.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 15326)), table),
                                    criteria.ReservoirThickness.Operator );
                    return predicate;
                }

                else if (criteria.ReservoirThickness.Operator != PredicateOperator.BETWEEN && criteria.ReservoirThickness.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 15326)), table),
                                    criteria.ReservoirThickness.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.ReservoirThickness.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirThickness.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.ReservoirThickness.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for Time; a set is bound as one double array value and a
            /// singleton as one double.
            /// </summary>
            protected IConditional GetTime(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.Time.Operator == PredicateOperator.IS_NULL || criteria.Time.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 26682)), table),
                                    criteria.Time.Operator );
                    return predicate;
                }

                else if (criteria.Time.Operator != PredicateOperator.BETWEEN && criteria.Time.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 26682)), table),
                                    criteria.Time.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.Time.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.Time.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.Time.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the INTEGER condition for UseVogelBelowBubblePoint, converting each boolean
            /// through ConvertToInt32Internal exactly as IsGasModel and CalcSkin do.
            /// </summary>
            protected IConditional GetUseVogelBelowBubblePoint(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.UseVogelBelowBubblePoint.Operator == PredicateOperator.IS_NULL || criteria.UseVogelBelowBubblePoint.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 46955)), table),
                                    criteria.UseVogelBelowBubblePoint.Operator );
                    return predicate;
                }

                else if (criteria.UseVogelBelowBubblePoint.Operator != PredicateOperator.BETWEEN && criteria.UseVogelBelowBubblePoint.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 46955)), table),
                                    criteria.UseVogelBelowBubblePoint.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr(null, 40227)));
                    if (criteria.UseVogelBelowBubblePoint.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.UseVogelBelowBubblePoint.SetConstraintValues.Count];
                        List<bool> setConstraintValues = (List<bool>)criteria.UseVogelBelowBubblePoint.SetConstraintValues;
                        for (int i = 0; i < criteria.UseVogelBelowBubblePoint.SetConstraintValues.Count; i++)
                        {
                            values[i] = TrilinearTransientModelSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(TrilinearTransientModelSeabedImpl.ConvertToInt32Internal(criteria.UseVogelBelowBubblePoint.SingletonConstraintValue))));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the INTEGER condition for UseVogelWaterCutCorrection; its set must be a List
            /// of bool, and both branches append one binding.
            /// </summary>
            protected IConditional GetUseVogelWaterCutCorrection(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.IS_NULL || criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 31517)), table),
                                    criteria.UseVogelWaterCutCorrection.Operator );
                    return predicate;
                }

                else if (criteria.UseVogelWaterCutCorrection.Operator != PredicateOperator.BETWEEN && criteria.UseVogelWaterCutCorrection.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 31517)), table),
                                    criteria.UseVogelWaterCutCorrection.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr(null, 40227)));
                    if (criteria.UseVogelWaterCutCorrection.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.UseVogelWaterCutCorrection.SetConstraintValues.Count];
                        List<bool> setConstraintValues = (List<bool>)criteria.UseVogelWaterCutCorrection.SetConstraintValues;
                        for (int i = 0; i < criteria.UseVogelWaterCutCorrection.SetConstraintValues.Count; i++)
                        {
                            values[i] = TrilinearTransientModelSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(TrilinearTransientModelSeabedImpl.ConvertToInt32Internal(criteria.UseVogelWaterCutCorrection.SingletonConstraintValue))));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Builds the DOUBLE condition for WellRadius, the last criterion handled in
            /// MakeQueryFromCriteria.
            /// </summary>
            protected IConditional GetWellRadius(TrilinearTransientModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));

                if (criteria.WellRadius.Operator == PredicateOperator.IS_NULL || criteria.WellRadius.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 51806)), table),
                                    criteria.WellRadius.Operator );
                    return predicate;
                }

                else if (criteria.WellRadius.Operator != PredicateOperator.BETWEEN && criteria.WellRadius.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 51806)), table),
                                    criteria.WellRadius.Operator, 
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr(null, 42544)));
                    if (criteria.WellRadius.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.WellRadius.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double)criteria.WellRadius.SingletonConstraintValue)));
                    }

                    return predicate;
                }
                return predicate;       
            }

            /// <summary>
            /// Returns a one-element array: the key attribute of the entity bound to the file's
            /// shared table alias. The same attribute-name argument is mapped to itself in
            /// GetPartAndAttributeForProperty.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity(dh17u8.mf5ztghr(null, 36759));
                return new[] { AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr(null, 1541)), GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), entity))
                };
            }

            /// <summary>
            /// Translates every populated criterion into conditions and orderings, then lets the
            /// base processor add its own. The blocks run in a fixed sequence, and that sequence
            /// sets both the order of conditions and the parameter indices. For example, starting
            /// from empty bindings with a comparison on DistanceToBoundary, an IS_NULL test on Time
            /// and a comparison on WellRadius, DistanceToBoundary gets index 0, Time binds nothing,
            /// and WellRadius gets index 1.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                // The criteria must be the TrilinearTransientModelAccessor.QueryCriteria type; any
                // other AbstractQueryCriteria makes this cast throw.
                TrilinearTransientModelAccessor.QueryCriteria criteria = (TrilinearTransientModelAccessor.QueryCriteria)xcriteria;
                bool makeQuery = true;

                // A null criterion is skipped entirely, contributing neither a condition nor an
                // ordering.
                if (criteria.DistanceToBoundary != null)
                {
                    // A criterion with no operator still reaches the ordering step below, so a
                    // caller can sort by an attribute without filtering on it.
                    if ( criteria.DistanceToBoundary.Operator != null )
                    {
                        // AddIfNonNull adds the predicate only when the getter returned one, and
                        // the getter appends any parameter binding the predicate needs.
                        this.AddIfNonNull(conditions, this.GetDistanceToBoundary(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    // AddOrderingIfNotNone receives the attribute operand together with the
                    // criterion's ordering and rank; the rank lets orderings from different
                    // criteria be arranged independently of this block order.
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 40942)), table), criteria.DistanceToBoundary.Ordering, criteria.DistanceToBoundary.OrderRank);
                }

                // Every later block repeats this shape with its own getter and attribute name:
                // filter when an operator is set, then pass the same attribute to the ordering
                // step.
                if (criteria.OuterResPerm != null)
                {
                    if ( criteria.OuterResPerm.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetOuterResPerm(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 21763)), table), criteria.OuterResPerm.Ordering, criteria.OuterResPerm.OrderRank);
                }

                if (criteria.InnerResPerm != null)
                {
                    if ( criteria.InnerResPerm.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetInnerResPerm(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 39451)), table), criteria.InnerResPerm.Ordering, criteria.InnerResPerm.OrderRank);
                }

                if (criteria.OuterResPorosity != null)
                {
                    if ( criteria.OuterResPorosity.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetOuterResPorosity(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 27602)), table), criteria.OuterResPorosity.Ordering, criteria.OuterResPorosity.OrderRank);
                }

                if (criteria.InnerResPorosity != null)
                {
                    if ( criteria.InnerResPorosity.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetInnerResPorosity(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 33063)), table), criteria.InnerResPorosity.Ordering, criteria.InnerResPorosity.OrderRank);
                }

                if (criteria.OuterResCompressibility != null)
                {
                    if ( criteria.OuterResCompressibility.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetOuterResCompressibility(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 60178)), table), criteria.OuterResCompressibility.Ordering, criteria.OuterResCompressibility.OrderRank);
                }

                if (criteria.InnerResCompressibility != null)
                {
                    if ( criteria.InnerResCompressibility.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetInnerResCompressibility(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 22253)), table), criteria.InnerResCompressibility.Ordering, criteria.InnerResCompressibility.OrderRank);
                }

                // Blocks can be reordered only with care, because moving one changes which
                // parameter index its getter takes from parameterBindings.Count.
                if (criteria.Time != null)
                {
                    if ( criteria.Time.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetTime(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 26682)), table), criteria.Time.Ordering, criteria.Time.OrderRank);
                }

                if (criteria.CalculationType != null)
                {
                    // CalculationType still contributes its filter condition through the same
                    // AddIfNonNull step as the other criteria.
                    if ( criteria.CalculationType.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetCalculationType(criteria, parameterBindings)); 
                    }
                    if (criteria.CalculationType.Ordering != Ordering.NONE)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                if (criteria.NumHydraulicFrac != null)
                {
                    if ( criteria.NumHydraulicFrac.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetNumHydraulicFrac(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 55531)), table), criteria.NumHydraulicFrac.Ordering, criteria.NumHydraulicFrac.OrderRank);
                }

                if (criteria.HydraulicFracHalf != null)
                {
                    if ( criteria.HydraulicFracHalf.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetHydraulicFracHalf(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ʺʋʖʀʓʇʞʛʑʴʀʓʑʺʓʞʔ", 754)), table), criteria.HydraulicFracHalf.Ordering, criteria.HydraulicFracHalf.OrderRank);
                }

                if (criteria.HydraulicFracWidth != null)
                {
                    if ( criteria.HydraulicFracWidth.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetHydraulicFracWidth(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 3495)), table), criteria.HydraulicFracWidth.Ordering, criteria.HydraulicFracWidth.OrderRank);
                }

                if (criteria.HydraulicFracPerm != null)
                {
                    if ( criteria.HydraulicFracPerm.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetHydraulicFracPerm(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr("ĄĵĨľĭĹĠĥįĊľĭįĜĩľġ", 332)), table), criteria.HydraulicFracPerm.Ordering, criteria.HydraulicFracPerm.OrderRank);
                }

                if (criteria.HydraulicFracPorosity != null)
                {
                    if ( criteria.HydraulicFracPorosity.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetHydraulicFracPorosity(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 26282)), table), criteria.HydraulicFracPorosity.Ordering, criteria.HydraulicFracPorosity.OrderRank);
                }

                if (criteria.HydraulicFracCompressibility != null)
                {
                    if ( criteria.HydraulicFracCompressibility.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetHydraulicFracCompressibility(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 1455)), table), criteria.HydraulicFracCompressibility.Ordering, criteria.HydraulicFracCompressibility.OrderRank);
                }

                // CalcSkin, IsGasModel and the two UseVogel criteria are boolean values stored as
                // integers; their getters convert the values, while ordering uses the plain
                // attribute operand.
                if (criteria.CalcSkin != null)
                {
                    if ( criteria.CalcSkin.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetCalcSkin(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 36887)), table), criteria.CalcSkin.Ordering, criteria.CalcSkin.OrderRank);
                }

                if (criteria.ReservoirThickness != null)
                {
                    if ( criteria.ReservoirThickness.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetReservoirThickness(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 15326)), table), criteria.ReservoirThickness.Ordering, criteria.ReservoirThickness.OrderRank);
                }

                if (criteria.IsGasModel != null)
                {
                    if ( criteria.IsGasModel.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetIsGasModel(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 55398)), table), criteria.IsGasModel.Ordering, criteria.IsGasModel.OrderRank);
                }

                if (criteria.UseVogelBelowBubblePoint != null)
                {
                    if ( criteria.UseVogelBelowBubblePoint.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetUseVogelBelowBubblePoint(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 46955)), table), criteria.UseVogelBelowBubblePoint.Ordering, criteria.UseVogelBelowBubblePoint.OrderRank);
                }

                if (criteria.UseVogelWaterCutCorrection != null)
                {
                    if ( criteria.UseVogelWaterCutCorrection.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetUseVogelWaterCutCorrection(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 31517)), table), criteria.UseVogelWaterCutCorrection.Ordering, criteria.UseVogelWaterCutCorrection.OrderRank);
                }

                if (criteria.WellRadius != null)
                {
                    if ( criteria.WellRadius.Operator != null )
                    {
                        this.AddIfNonNull(conditions, this.GetWellRadius(criteria, parameterBindings)); 
                    }
                    ISimpleTableReference table = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), Model.GetEntity(dh17u8.mf5ztghr(null, 36759)));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(dh17u8.mf5ztghr(null, 51806)), table), criteria.WellRadius.Ordering, criteria.WellRadius.OrderRank);
                }

                // The base processor is handed the same lists, so its conditions and bindings come
                // after those built above, and its result becomes this method's return value.
                makeQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                
                // After the base has run, the entry for the shared alias in TableReferences is set
                // to a freshly created simple table reference for the same entity.
                TableReferences[dh17u8.mf5ztghr(null, 1184)] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(dh17u8.mf5ztghr(null, 36759)), dh17u8.mf5ztghr(null, 1184));
                IEntityDefinition entity = Model.GetEntity(dh17u8.mf5ztghr(null, 36759));
                ISimpleTableReference table1 = GetSimpleTableReference(dh17u8.mf5ztghr(null, 1184), entity);
                return makeQuery;
            }

            /// <summary>
            /// Holds the single concrete subtype name, built once from the same entity-name value
            /// used by RootEntityTypeName.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { dh17u8.mf5ztghr(null, 36759) };
        }

        /// <summary>
        /// Created once per process from the entity-name value and shared by every accessor
        /// instance through DataModelType.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType(dh17u8.mf5ztghr(null, 36759));

        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Private so that instances come only from Create; the removal handler is attached here,
        /// before any caller can use the accessor.
        /// </summary>
        private TrilinearTransientModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribes the handler that checks the facade layer before an implementation is
            // removed; see OnImplRemovingHandler.
            ImplRemoving += OnImplRemovingHandler;
        }

        /// <summary>
        /// Gives internal callers access to the protected OnImplRemoving for a given implementation
        /// and passes its boolean result back unchanged.
        /// </summary>
        internal bool RaiseImplRemoving(IImplTrilinearTransientModel impl)
        {
            return OnImplRemoving(impl);
        }
        /// <summary>
        /// Factory for the private constructor; the three arguments go straight to the base
        /// accessor.
        /// </summary>
        internal static TrilinearTransientModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new TrilinearTransientModelSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Explicit interface member that forwards to this accessor's own GetImpl, returning the
        /// trilinear transient implementation through the model-item type.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {

            return GetImpl(id);
        }

        /// <summary>
        /// Same forwarding as above, exposed through the completion-model type.
        /// </summary>
        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(DurableId id)
        {

            return GetImpl(id);
        }

        /// <summary>
        /// Maps a property name to its storage attribute names. Every branch handled here sets
        /// partName to null and returns a one-element attribute list; most branches map a name to
        /// itself, while the branches starting at the one with the literal argument map to a
        /// different attribute name. Comparisons use string equality, so matching is exact and
        /// case-sensitive, and names not handled here are passed to the base accessor.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // The argument value here is the one GetDistanceToBoundary uses, so the property
            // mapping and the query predicate refer to the same attribute.
            if (dh17u8.mf5ztghr(null, 40942) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 40942)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 21763) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 21763)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 39451) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 39451)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 27602) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 27602)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 33063) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 33063)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 60178) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 60178)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 22253) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 22253)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 26682) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 26682)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 10910) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 10910)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 55531) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 55531)
                    };
                return true;
            }
            // Same literal-argument call as in GetHydraulicFracHalf; it is used both for the
            // comparison and for the returned attribute, so the property maps to itself.
            if (dh17u8.mf5ztghr("ʺʋʖʀʓʇʞʛʑʴʀʓʑʺʓʞʔ", 754) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr("ʺʋʖʀʓʇʞʛʑʴʀʓʑʺʓʞʔ", 754)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 3495) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 3495)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr("ĄĵĨľĭĹĠĥįĊľĭįĜĩľġ", 332) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr("ĄĵĨľĭĹĠĥįĊľĭįĜĩľġ", 332)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 26282) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 26282)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 1455) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 1455)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 36887) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 36887)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 15326) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 15326)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 55398) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 55398)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 46955) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 46955)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 31517) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 31517)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 51806) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 51806)
                    };
                return true;
            }
            // This is the key attribute returned by GetPrimaryKeyAttributes, mapped to itself like
            // the criterion attributes above.
            if (dh17u8.mf5ztghr(null, 1541) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 1541)
                    };
                return true;
            }
            // From here the property name and the returned attribute name come from different
            // calls, so these properties are stored under attribute names unlike their own;
            // changing either argument alone breaks only that one mapping.
            if (dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 50336)
                    };
                return true;
            }
            // Another property whose attribute name is produced by a separate call from the one it
            // is compared against.
            if (dh17u8.mf5ztghr(null, 25802) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 64642)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 37841) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 47889)
                    };
                return true;
            }
            if (dh17u8.mf5ztghr(null, 62186) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 19869)
                    };
                return true;
            }
            // The last handled property maps to itself again, like the criterion attributes.
            if (dh17u8.mf5ztghr(null, 60588) == propertyName)
            {
                partName = null;

                attributeNames = new[]
                {
                    dh17u8.mf5ztghr(null, 60588)
                    };
                return true;
            }

            // Properties not matched above are resolved by the base accessor, which also sets both
            // out parameters in that case.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Contributes no conditions, joins or parameters for any part name: the lists passed in
        /// are left untouched and an empty array is returned.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // Resolves the entity through the meta model passed in, not the processor's Model, and
            // obtains its table reference under the shared alias through the supplied delegate.
            IEntityDefinition entity = metaModel.GetEntity(dh17u8.mf5ztghr(null, 36759));
            ISimpleTableReference table = getSimpleTableReference.Invoke(dh17u8.mf5ztghr(null, 1184), entity);

            string.IsNullOrEmpty(partName);
            // A new zero-length array is returned on every call, whatever partName holds.
            return new string[0];
        }

        /// <summary>
        /// Explicit interface member forwarding to this accessor's HasImpl, so lookups by DurableId
        /// through the model-item type see the same records.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {

            return HasImpl(id);
        }

        /// <summary>
        /// Same forwarding for the completion-model type.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(DurableId id)
        {

            return HasImpl(id);
        }

        /// <summary>
        /// Runs before an implementation is removed and vetoes the removal when the facade layer
        /// refuses. Without a facade for the implementation, nothing is checked and the removal
        /// goes ahead.
        /// </summary>
        private void OnImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplTrilinearTransientModel> e)
        {
            TrilinearTransientModel innerFacade = Host.Admin.ToFacade<TrilinearTransientModel>(e.Impl);
            // The accessor returned for the implementation must be the TrilinearTransientModel
            // accessor type; this cast runs before the facade null check, so a different accessor
            // type throws even when no facade exists.
            var facadeAccessor = (Accessor<TrilinearTransientModel, IImplTrilinearTransientModel>)Host.Admin.GetFacadeAccessor(e.Impl);
            // OnFacadeDeleting is called only for an existing facade; a false result cancels
            // through the event arguments instead of throwing.
            if (innerFacade != null && !facadeAccessor.OnFacadeDeleting(innerFacade))
            {
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Explicit interface member forwarding to the root-part MakeNewImpl, so creation through
        /// the model-item type also registers the object and creates its facade.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Same forwarding for the completion-model type.
        /// </summary>
        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Builds an implementation from initial name/value pairs over the shared Cache and
        /// DataSource; unlike the root-part overload, it neither registers the object in ImplCache
        /// nor creates a facade.
        /// </summary>
        protected override IImplTrilinearTransientModel MakeNewImpl(object[] initValuePairs)
        {
            return new TrilinearTransientModelSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing root part as an implementation. The part must be a DataObject at run
        /// time, otherwise the cast throws before anything is registered.
        /// </summary>
        protected override IImplTrilinearTransientModel MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var value = new TrilinearTransientModelSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            // The new object is registered before its facade is requested, so a lookup made during
            // facade creation already finds it in ImplCache.
            ImplCache.Register(value);
            // The returned facade is discarded; the call is made only so that a facade exists for
            // the new implementation.
            Host.Admin.ToFacade<TrilinearTransientModel>(value);
            return value;
        }

        /// <summary>
        /// Supplies the nested QueryProcessor, so queries through this accessor use the criterion
        /// translation defined above.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new TrilinearTransientModelSeabedImplAccessor.QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletion runs in three steps that stop at the first failure: a bad implementation
        /// returns false untouched, and a failed storage delete keeps the base accessor from
        /// removing its own state.
        /// </summary>
        public override bool DeleteImpl(IImplTrilinearTransientModel impl)
        {
            // The implementation must be a TrilinearTransientModelSeabedImpl for the cast to
            // succeed, which holds for objects built by the MakeNewImpl overloads here.
            return impl.IsGood && ((TrilinearTransientModelSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
    }
}
