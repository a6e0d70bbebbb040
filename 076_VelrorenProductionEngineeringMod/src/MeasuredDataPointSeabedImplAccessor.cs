/*
 * Maps measured data points onto the MEASURED_DATA_POINT entity of the Seabed data store and
 * builds store queries for them. Instances come only from Create, and the constructor hooks
 * removal so that each impl removal is first checked by the facade accessor, which can cancel it.
 * The MakeNewImpl overloads create impls from init pairs or wrap an existing root part.
 * GetPartAndAttributeForProperty translates domain property names into storage attribute names.
 * The nested QueryProcessor turns a QueryCriteria into conditions, orderings and positional
 * parameter bindings, then passes the remaining criteria to its base processor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using System.Collections.Immutable;

    /// <summary>
    /// <para><b>MeasuredDataPointSeabedImplAccessor</b> is the implementation accessor for IImplMeasuredDataPoint mapped to the Seabed data store.</para>
    /// </summary>
    [Description("<b>MeasuredDataPointSeabedImplAccessor</b> is the implementation accessor for IImplMeasuredDataPoint mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class MeasuredDataPointSeabedImplAccessor : ImplAccessor<IImplMeasuredDataPoint>,  IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// The constructor is private, so Create is the only way to obtain an instance, and every
        /// instance gets the removal handler attached.
        /// </summary>
        private MeasuredDataPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
                          IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here puts the facade veto in place before any impl can be removed
            // through this accessor. Without it, removals would go ahead without asking the facade
            // accessor.
            this.ImplRemoving += On_ImplRemoving;
        }

        /// <summary>
        /// Returns one static StringDataModelType keyed by "MEASURED_DATA_POINT", so every instance
        /// reports the same model type object.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return s_SeabedModelType; }
        }

        /// <summary>
        /// Hides the inherited member with new and only forwards to it, so its result is exactly
        /// the base result. Because it hides rather than overrides, a call through a base-typed
        /// reference goes straight to the base member.
        /// </summary>
        internal new bool OnImplRemoving(IImplMeasuredDataPoint i_Impl)
        {
            return base.OnImplRemoving(i_Impl);
        }

        /// <summary>
        /// This factory is the single construction point. The data source passed here becomes
        /// DataSource and is handed to every impl that MakeNewImpl builds.
        /// </summary>
        internal static MeasuredDataPointSeabedImplAccessor Create(OdtDataSource seabedDataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new MeasuredDataPointSeabedImplAccessor(seabedDataSource, host, associationService);
        }

        #region IAbstractEntityImplAccessor<StandardDomain.IImplModelItem> Members

        /// <summary>
        /// Explicit interface member that delegates to the inherited GetImpl, so callers holding
        /// the non-generic model-item accessor get the same impl, typed as IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId i_ImplId)
        {
            return this.GetImpl(i_ImplId);
        }

        /// <summary>
        /// Translates a domain property name into the attribute names that store it, with partName
        /// null for every name handled here. Matching uses string ==, so it is ordinal and
        /// case-sensitive. Most names map to an attribute of the same spelling, but two differ. For
        /// example, "OBSERVATION_TYPE" yields true with attributeNames ["OBSERVATION_TYPE_ID"].
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("MD" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MD" };
                return true;
            }
            if ("P" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "P" };
                return true;
            }
            if ("T" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "T" };
                return true;
            }
            if ("LIQUID_HOLDUP" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "LIQUID_HOLDUP" };
                return true;
            }
            if ("ID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ID" };
                return true;
            }
            if ("STATION_ID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "STATION_ID" };
                return true;
            }
            if ("OBSERVATION_TYPE" == propertyName)
            {
                partName = null;
                // The stored attribute carries an _ID suffix that the property name lacks, so
                // queries and writes on OBSERVATION_TYPE target OBSERVATION_TYPE_ID.
                attributeNames = new string[] { "OBSERVATION_TYPE_ID" };
                return true;
            }
            if ("RELATIVE_DISTANCE_FROM_START" == propertyName)
            {
                partName = null;
                // The trailing underscore is part of the stored attribute name and must be kept
                // exactly as written for the lookup to match.
                attributeNames = new string[] { "RELATIVE_DISTANCE_FROM_START_" };
                return true;
            }
            if ("MEASUREMENT_ERROR" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MEASUREMENT_ERROR" };
                return true;
            }
            if ("USER_ID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "USER_ID" };
                return true;
            }
            if ("MEASURE_ID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MEASURE_ID" };
                return true;
            }

            // Any name not listed, including a listed name in different letter case, is resolved
            // by the base accessor, which also decides the out values and return value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

       
        /// <summary>
        /// Resolves the MEASURED_DATA_POINT entity from the supplied meta model and requests its
        /// table reference under the alias "Base" through the caller's delegate. It adds nothing to
        /// the conditions, joins, parameterBindings or otherAttributes lists it receives.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
                                                                   GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
                                                                   IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes )
        {
            // Define the "root" table entity for this part for this implementation
            IEntityDefinition entity = metaModel.GetEntity("MEASURED_DATA_POINT");

            // "Base" is the same alias the nested QueryProcessor uses for this entity, so both
            // sides refer to the root table under one name.
            ISimpleTableReference table = getSimpleTableReference.Invoke("Base", entity);

           
            // An empty array tells the caller that this override contributes no strings for the
            // part.
            return new string[0];

        }

        /// <summary>
        /// Explicit interface member that delegates to the inherited HasImpl with the same id and
        /// returns its answer unchanged.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId i_ImplId)
        {
            return this.HasImpl(i_ImplId);
        }

        /// <summary>
        /// A static field, created once and shared by every accessor instance, that backs
        /// DataModelType.
        /// </summary>
        private static StringDataModelType s_SeabedModelType = new StringDataModelType("MEASURED_DATA_POINT");
        #endregion

        /// <summary>
        /// Runs before an impl is removed. It converts the impl to its MeasuredDataPoint facade,
        /// looks up the facade's accessor, and asks that accessor through OnFacadeDeleting whether
        /// deletion may proceed. The explicit cast throws InvalidCastException if the host returns
        /// an accessor of another type.
        /// </summary>
        private void On_ImplRemoving(Object sender, ImplDeletingEventArgs<IImplMeasuredDataPoint> e)
        {
            MeasuredDataPoint facade = Host.Admin.ToFacade<MeasuredDataPoint>(e.Impl);
            Accessor<MeasuredDataPoint, IImplMeasuredDataPoint> accessor = (Accessor<MeasuredDataPoint, IImplMeasuredDataPoint>)Host.Admin.GetFacadeAccessor(e.Impl);
            // The && short-circuit means OnFacadeDeleting is only called when a facade exists.
            // When the facade is null, nothing cancels the removal.
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                // Marks the event as cancelled, so the pending removal of e.Impl does not go
                // ahead.
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Builds a brand-new impl from init value pairs, sharing this accessor's Cache and
        /// DataSource. Unlike the rootPart overload, this method itself neither registers the
        /// result in ImplCache nor requests a facade.
        /// </summary>
        protected override IImplMeasuredDataPoint MakeNewImpl(Object[] initValuePairs)
        {
            return new MeasuredDataPointSeabedImpl(Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an already loaded root part in an impl. The cast to DataObject throws
        /// InvalidCastException if rootPart is some other IDictionaryObjectEx implementation.
        /// </summary>
        protected override IImplMeasuredDataPoint MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Create a new MeasuredDataPointSeabedImpl which wraps rootPart
            IImplMeasuredDataPoint result = new MeasuredDataPointSeabedImpl(Cache, this, this.DataSource, ((DataObject)rootPart));
            // The new impl is registered in ImplCache before the facade is requested, so it is
            // cached before ToFacade sees it.
            ImplCache.Register(result);
            // Called for its side effect: the returned facade is discarded, but the facade is
            // obtained as soon as the impl exists.
            Host.Admin.ToFacade<MeasuredDataPoint>(result);
            return result;
        }

        #region IAbstractEntityImplAccessor<StandardDomain.IImplModelItem> Members

        /// <summary>
        /// Explicit interface member that forwards to the rootPart overload, so the impl is cached
        /// and its facade obtained just as in a direct call.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx i_RootPart)
        {
            return this.MakeNewImpl(i_RootPart);
        }

        // Called to get the relevant query processor for the EntityImplAccessor (not the individual impl)
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Each call builds a new QueryProcessor bound to the given metaModel. The processor
            // writes into its own TableReferences while building a query, so instances are not
            // reused here.
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletion runs three steps joined by &amp;&amp; and stops at the first false. The impl
        /// must report IsGood, then the concrete impl's Delete must succeed, and only then does the
        /// base DeleteImpl run. The casts throw InvalidCastException if impl is not a
        /// MeasuredDataPointSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplMeasuredDataPoint impl)
        {
            return ((IDomainObjectImpl)impl).IsGood && ((MeasuredDataPointSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }


        /// <summary>
        /// Extends the model-item query processor with the criteria specific to measured data
        /// points. MakeQueryFromCriteria handles those criteria first and then lets the base
        /// processor add the inherited ones.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The same static array instance is returned on every call, so a caller that modified
            /// it would change it for all queries.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { "MEASURED_DATA_POINT" };
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Names MEASURED_DATA_POINT as the root entity type for queries built by this
            /// processor.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "MEASURED_DATA_POINT"; }
            }

            /// <summary>
            /// Returns the single concrete subtype name, MEASURED_DATA_POINT, as held in
            /// ms_ConcreteSubtypeNames.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the condition on the FLOWLINE_MDL_CALIB_OPERATION_ID column of the Base table
            /// from criteria.FlowlineModelCalibrationOperation. IS_NULL and IS_NOT_NULL need no
            /// parameter. The other four supported operators compare against integer IDs read from
            /// the referenced operations' root parts. Any other operator returns null, which makes
            /// MakeQueryFromCriteria return false.
            /// </summary>
            protected IConditional GetFlowlineModelCalibrationOperation(MeasuredDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                // Establish the root entity for this query context known as Base
                IEntityDefinition entity = Model.GetEntity("MEASURED_DATA_POINT");
                ISimpleTableReference table = GetSimpleTableReference("Base", entity);
                IModel metaModel = this.Model;

               
                  // A null test only checks the column, so nothing is added to parameterBindings.
                  if( criteria.FlowlineModelCalibrationOperation.Operator == PredicateOperator.IS_NULL )
                  {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(
                              StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("FLOWLINE_MDL_CALIB_OPERATION_ID"), table),
                              PredicateOperator.IS_NULL);
                    return predicate;
                  }
                  else 
                  if (criteria.FlowlineModelCalibrationOperation.Operator == PredicateOperator.IS_NOT_NULL)
                  {
                      IConditional predicate = StarfishQueryFactory.CreatePredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("FLOWLINE_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.IS_NOT_NULL);
                      return predicate;
                  }
                  else 
                  if( criteria.FlowlineModelCalibrationOperation.Operator == PredicateOperator.EQUAL_TO)
                  {
                      // The parameter operand takes parameterBindings.Count as its index just
                      // before the matching value is appended. For example, with two bindings
                      // already present, the operand gets index 2 and the ID becomes binding 2.
                      // Reversing these two steps would shift the index by one.
                      IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("FLOWLINE_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.EQUAL_TO,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0));
                      // The bound value is the integer "ID" of the constraint operation's root
                      // part, reached by converting the facade to its Seabed impl with ToImpl.
                      parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.FlowlineModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt("ID"))));
                      return predicate;
                  }
                  else 
                  if( criteria.FlowlineModelCalibrationOperation.Operator == PredicateOperator.NOT_EQUAL_TO)
                  {
                      IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("FLOWLINE_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.NOT_EQUAL_TO,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0));
                      parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.FlowlineModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt("ID"))));
                      return predicate;
                  }
                  else 
                  if( criteria.FlowlineModelCalibrationOperation.Operator == PredicateOperator.IN)
                  {
                      IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("FLOWLINE_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.IN,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0));
                      // For IN, a non-null set is bound as one int array parameter. For example,
                      // three operations whose root-part IDs are 4, 9 and 12 bind the array [4, 9,
                      // 12] at a single index. An empty set binds a zero-length array.
                      if( criteria.FlowlineModelCalibrationOperation.SetConstraintValues != null )
                      {
                          int [] values = new Int32[criteria.FlowlineModelCalibrationOperation.SetConstraintValues.Count];
                          for( int i = 0; i < criteria.FlowlineModelCalibrationOperation.SetConstraintValues.Count; i++)
                          {
                              // The set is cast to IList of ModelCalibrationOperation for indexed
                              // access, which throws InvalidCastException if it holds another list
                              // type.
                              values[i] = ToImpl<ModelCalibrationOperationSeabedImpl>(((IList<ModelCalibrationOperation>)criteria.FlowlineModelCalibrationOperation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.NONE).GetInt("ID");
                          }
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                      }
                      else 
                      {
                          // With no set values, the singleton's ID is bound instead, so IN is
                          // compared against a single integer.
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.FlowlineModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt("ID"))));
                      }
                      return predicate;
                  }
                  else 
                  if( criteria.FlowlineModelCalibrationOperation.Operator == PredicateOperator.NOT_IN)
                  {
                      IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("FLOWLINE_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.NOT_IN,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0));
                      // NOT_IN binds its values the same way as IN: an int array of IDs when a set
                      // is given, otherwise the singleton's ID.
                      if( criteria.FlowlineModelCalibrationOperation.SetConstraintValues != null )
                      {
                          int [] values = new Int32[criteria.FlowlineModelCalibrationOperation.SetConstraintValues.Count];
                          for( int i = 0; i < criteria.FlowlineModelCalibrationOperation.SetConstraintValues.Count; i++)
                          {
                              values[i] = ToImpl<ModelCalibrationOperationSeabedImpl>(((IList<ModelCalibrationOperation>)criteria.FlowlineModelCalibrationOperation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.NONE).GetInt("ID");
                          }
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                      }
                      else 
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.FlowlineModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt("ID"))));
                      }
                      return predicate;
                  }

                // Reached for any operator other than the six handled above.
                return null;

            }

            /// <summary>
            /// Builds the condition on the LIQUID_HOLDUP attribute from criteria.LiquidHoldup.
            /// IS_NULL and IS_NOT_NULL pass the operator straight through without a parameter.
            /// Other operators compare against a DOUBLE parameter indexed at
            /// parameterBindings.Count.
            /// </summary>
            protected IConditional GetLiquidHoldup(MeasuredDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional predicate = null;
                // Establish the root entity for this query context known as Base
                ISimpleTableReference table = GetSimpleTableReference("Base", Model.GetEntity("MEASURED_DATA_POINT"));

                // The operator object is passed through as it stands, so either null test uses one
                // branch.
                if (criteria.LiquidHoldup.Operator == PredicateOperator.IS_NULL ||
                    criteria.LiquidHoldup.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                                      StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("LIQUID_HOLDUP"), table),
                                      criteria.LiquidHoldup.Operator);
                    return predicate;
                }
                else
                    if (criteria.LiquidHoldup.Operator != PredicateOperator.BETWEEN &&
                        criteria.LiquidHoldup.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        // The operand index is taken before the value is appended, which keeps
                        // operand and binding positions equal.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                      StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("LIQUID_HOLDUP"), table),
                                      criteria.LiquidHoldup.Operator,
                                      StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "System.Double"));
                        if (criteria.LiquidHoldup.SetConstraintValues != null)
                        {
                            // Set values are cast to Double[], which throws InvalidCastException
                            // if the criterion holds any other collection type. The whole array is
                            // bound as one parameter.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.LiquidHoldup.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidHoldup.SingletonConstraintValue)));
                        }
                        return predicate;
                    }

                // For BETWEEN and NOT_BETWEEN neither branch runs and predicate is still null
                // here. The caller passes this result to AddIfNonNull.
                return predicate;

            }

            /// <summary>
            /// Same steps as GetLiquidHoldup, applied to criteria.MeasuredDepth and the attribute
            /// MD.
            /// </summary>
            protected IConditional GetMeasuredDepth(MeasuredDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional predicate = null;
                // Establish the root entity for this query context known as Base
                ISimpleTableReference table = GetSimpleTableReference("Base", Model.GetEntity("MEASURED_DATA_POINT"));

                if (criteria.MeasuredDepth.Operator == PredicateOperator.IS_NULL ||
                    criteria.MeasuredDepth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                                      StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("MD"), table),
                                      criteria.MeasuredDepth.Operator);
                    return predicate;
                }
                else
                    if (criteria.MeasuredDepth.Operator != PredicateOperator.BETWEEN &&
                        criteria.MeasuredDepth.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        // Index, then value: the parameter operand takes the current binding
                        // count, and the value is appended right after.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                      StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("MD"), table),
                                      criteria.MeasuredDepth.Operator,
                                      StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "System.Double"));
                        if (criteria.MeasuredDepth.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.MeasuredDepth.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MeasuredDepth.SingletonConstraintValue)));
                        }
                        return predicate;
                    }

                // BETWEEN and NOT_BETWEEN reach this line with predicate still null.
                return predicate;

            }

            /// <summary>
            /// Same steps as GetLiquidHoldup, applied to criteria.Pressure and the attribute P.
            /// </summary>
            protected IConditional GetPressure(MeasuredDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional predicate = null;
                // Establish the root entity for this query context known as Base
                ISimpleTableReference table = GetSimpleTableReference("Base", Model.GetEntity("MEASURED_DATA_POINT"));

                if (criteria.Pressure.Operator == PredicateOperator.IS_NULL ||
                    criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                                      StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("P"), table),
                                      criteria.Pressure.Operator);
                    return predicate;
                }
                else
                    if (criteria.Pressure.Operator != PredicateOperator.BETWEEN &&
                        criteria.Pressure.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        // Index, then value, as in the other numeric builders.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                      StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("P"), table),
                                      criteria.Pressure.Operator,
                                      StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "System.Double"));
                        if (criteria.Pressure.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.Pressure.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
                        }
                        return predicate;
                    }

                // BETWEEN and NOT_BETWEEN reach this line with predicate still null.
                return predicate;

            }

            /// <summary>
            /// Same steps as GetLiquidHoldup, applied to criteria.Temperature and the attribute T.
            /// </summary>
            protected IConditional GetTemperature(MeasuredDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional predicate = null;
                // Establish the root entity for this query context known as Base
                ISimpleTableReference table = GetSimpleTableReference("Base", Model.GetEntity("MEASURED_DATA_POINT"));

                if (criteria.Temperature.Operator == PredicateOperator.IS_NULL ||
                    criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                                      StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("T"), table),
                                      criteria.Temperature.Operator);
                    return predicate;
                }
                else
                    if (criteria.Temperature.Operator != PredicateOperator.BETWEEN &&
                        criteria.Temperature.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        // Index, then value, as in the other numeric builders.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                      StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("T"), table),
                                      criteria.Temperature.Operator,
                                      StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "System.Double"));
                        if (criteria.Temperature.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.Temperature.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
                        }
                        return predicate;
                    }

                // BETWEEN and NOT_BETWEEN reach this line with predicate still null.
                return predicate;

            }

            /// <summary>
            /// Mirror of GetFlowlineModelCalibrationOperation for
            /// criteria.WellModelCalibrationOperation against the WELL_MDL_CALIB_OPERATION_ID
            /// column. It handles the same six operators, binds the same integer IDs from root
            /// parts, and returns null for any other operator.
            /// </summary>
            protected IConditional GetWellModelCalibrationOperation(MeasuredDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                // Establish the root entity for this query context known as Base
                IEntityDefinition entity = Model.GetEntity("MEASURED_DATA_POINT");
                ISimpleTableReference table = GetSimpleTableReference("Base", entity);
                IModel metaModel = this.Model;

               
                  if( criteria.WellModelCalibrationOperation.Operator == PredicateOperator.IS_NULL )
                  {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(
                              StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WELL_MDL_CALIB_OPERATION_ID"), table),
                              PredicateOperator.IS_NULL);
                    return predicate;
                  }
                  else 
                  if (criteria.WellModelCalibrationOperation.Operator == PredicateOperator.IS_NOT_NULL)
                  {
                      IConditional predicate = StarfishQueryFactory.CreatePredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WELL_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.IS_NOT_NULL);
                      return predicate;
                  }
                  else 
                  if( criteria.WellModelCalibrationOperation.Operator == PredicateOperator.EQUAL_TO)
                  {
                      // The operand index equals the current binding count, and the ID is appended
                      // immediately afterwards so the two stay aligned.
                      IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WELL_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.EQUAL_TO,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0));
                      parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.WellModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt("ID"))));
                      return predicate;
                  }
                  else 
                  if( criteria.WellModelCalibrationOperation.Operator == PredicateOperator.NOT_EQUAL_TO)
                  {
                      IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WELL_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.NOT_EQUAL_TO,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0));
                      parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.WellModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt("ID"))));
                      return predicate;
                  }
                  else 
                  if( criteria.WellModelCalibrationOperation.Operator == PredicateOperator.IN)
                  {
                      IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WELL_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.IN,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0));
                      // A non-null set becomes one int array parameter of IDs. Otherwise the
                      // singleton's ID is bound.
                      if( criteria.WellModelCalibrationOperation.SetConstraintValues != null )
                      {
                          int [] values = new Int32[criteria.WellModelCalibrationOperation.SetConstraintValues.Count];
                          for( int i = 0; i < criteria.WellModelCalibrationOperation.SetConstraintValues.Count; i++)
                          {
                              values[i] = ToImpl<ModelCalibrationOperationSeabedImpl>(((IList<ModelCalibrationOperation>)criteria.WellModelCalibrationOperation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.NONE).GetInt("ID");
                          }
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                      }
                      else 
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.WellModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt("ID"))));
                      }
                      return predicate;
                  }
                  else 
                  if( criteria.WellModelCalibrationOperation.Operator == PredicateOperator.NOT_IN)
                  {
                      IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("WELL_MDL_CALIB_OPERATION_ID"), table),
                                PredicateOperator.NOT_IN,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0));
                      if( criteria.WellModelCalibrationOperation.SetConstraintValues != null )
                      {
                          int [] values = new Int32[criteria.WellModelCalibrationOperation.SetConstraintValues.Count];
                          for( int i = 0; i < criteria.WellModelCalibrationOperation.SetConstraintValues.Count; i++)
                          {
                              values[i] = ToImpl<ModelCalibrationOperationSeabedImpl>(((IList<ModelCalibrationOperation>)criteria.WellModelCalibrationOperation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.NONE).GetInt("ID");
                          }
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                      }
                      else 
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelCalibrationOperationSeabedImpl>(criteria.WellModelCalibrationOperation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt("ID"))));
                      }
                      return predicate;
                  }

                // Reached for any operator other than the six handled above. MakeQueryFromCriteria
                // then stops and returns false.
                return null;

            }

            /// <summary>
            /// The primary key is the single ID attribute of the Base table, so the array always
            /// has exactly one operand.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity("MEASURED_DATA_POINT");

                return new IOperand[]
                           {
                               StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), 
                                                                           GetSimpleTableReference("Base", entity)), 
                           };
            }

            /// <summary>
            /// Casts the criteria to MeasuredDataPointAccessor.QueryCriteria, which throws
            /// InvalidCastException for any other type. It then handles MD, P, T, LIQUID_HOLDUP,
            /// the well operation and the flowline operation in that fixed order, and finally calls
            /// the base. That order sets the parameter indices. For example, with empty bindings,
            /// MeasuredDepth EQUAL_TO gets index 0 and Pressure EQUAL_TO gets index 1.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                MeasuredDataPointAccessor.QueryCriteria criteria = (MeasuredDataPointAccessor.QueryCriteria)xcriteria;
                // On every path that reaches the end, this value is replaced by the base result.
                // The early exits return false directly.
                bool doesUseJoins = true;

                if (criteria.MeasuredDepth != null)
                {
                   // The condition is built only when an operator is set, so a criterion with no
                   // operator adds no condition and no parameter.
                   if ( criteria.MeasuredDepth.Operator != null )
                   {
                        AddIfNonNull(conditions, GetMeasuredDepth(criteria, parameterBindings));
                   }

                   ISimpleTableReference table = GetSimpleTableReference("Base", Model.GetEntity("MEASURED_DATA_POINT"));
                   // Ordering is registered whenever the criterion object exists, even without an
                   // operator, so a criterion can be used only for sorting.
                   AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("MD"), table), criteria.MeasuredDepth.Ordering, criteria.MeasuredDepth.OrderRank);
                }
                                
                if (criteria.Pressure != null)
                {
                   if ( criteria.Pressure.Operator != null )
                   {
                        AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
                   }

                   ISimpleTableReference table = GetSimpleTableReference("Base", Model.GetEntity("MEASURED_DATA_POINT"));
                   AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("P"), table), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
                }
                                
                if (criteria.Temperature != null)
                {
                   if ( criteria.Temperature.Operator != null )
                   {
                        AddIfNonNull(conditions, GetTemperature(criteria, parameterBindings));
                   }

                   ISimpleTableReference table = GetSimpleTableReference("Base", Model.GetEntity("MEASURED_DATA_POINT"));
                   AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("T"), table), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
                }
                                
                if (criteria.LiquidHoldup != null)
                {
                   if ( criteria.LiquidHoldup.Operator != null )
                   {
                        AddIfNonNull(conditions, GetLiquidHoldup(criteria, parameterBindings));
                   }

                   ISimpleTableReference table = GetSimpleTableReference("Base", Model.GetEntity("MEASURED_DATA_POINT"));
                   AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("LIQUID_HOLDUP"), table), criteria.LiquidHoldup.Ordering, criteria.LiquidHoldup.OrderRank);
                }
                                
                if (criteria.WellModelCalibrationOperation != null)
                {
                    // A calibration-operation criterion must yield a condition. This is evaluated
                    // before the ordering check, so its condition and parameters are added even if
                    // the ordering later throws.
                    IConditional condition = GetWellModelCalibrationOperation(criteria, parameterBindings);
                    if (condition != null)
                    {
                        AddIfNonNull(conditions, condition);
                    }
                    else
                    {
                        // Returns without calling the base processor. Conditions and bindings
                        // added by earlier criteria remain in the caller's lists.
                        return false;
                    }
                    if (criteria.WellModelCalibrationOperation.Ordering != Ordering.NONE)
                    {
                        // Sorting by a calibration operation is rejected: any Ordering other than
                        // NONE throws.
                        throw new NotSupportedException();
                    }

                }
                                
                if (criteria.FlowlineModelCalibrationOperation != null)
                {
                    // Handled like the well operation: a null condition ends the method with
                    // false, and any requested ordering throws.
                    IConditional condition = GetFlowlineModelCalibrationOperation(criteria, parameterBindings);
                    if (condition != null)
                    {
                        AddIfNonNull(conditions, condition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.FlowlineModelCalibrationOperation.Ordering != Ordering.NONE)
                    {
                        throw new NotSupportedException();
                    }

                }
                                
                // The base processor runs after all local criteria, so its parameter indices
                // follow theirs, and its return value becomes the result.
                doesUseJoins = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After the base has run, the "Base" entry in TableReferences is replaced with a
                // freshly created reference to MEASURED_DATA_POINT, whatever the entry held
                // before.
                this.TableReferences["Base"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("MEASURED_DATA_POINT"), "Base");
                           
                var entity = Model.GetEntity("MEASURED_DATA_POINT");
                var tableX = GetSimpleTableReference("Base", entity);
                
                // The result is whatever the base MakeQueryFromCriteria returned.
                return doesUseJoins;
            }
        }       
                }
    #endregion
}
