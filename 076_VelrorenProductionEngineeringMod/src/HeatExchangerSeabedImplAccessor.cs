/*
 * Maps heat exchanger domain objects onto stored "HEATEXCHANGER" records. The accessor creates,
 * finds and deletes implementation objects, and translates interface property names into stored
 * attribute names. Requests made through the equipment, named-item and model-item accessor
 * interfaces are forwarded to its own heat exchanger methods. Deletion goes through the
 * ImplRemoving event, so the facade's accessor can cancel it. The nested QueryProcessor turns heat
 * exchanger criteria into conditions, parameter bindings and orderings on the "MODELITEM" table
 * reference, then passes the same lists to the equipment query processor for the inherited
 * criteria.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    ///<summary>
    ///<b>HeatExchangerSeabedImplAccessor</b> is 
    /// the implementation accessor for IImplHeatExchanger mapped to the Seabed data store.
    ///</summary>
    [Description("<b>HeatExchangerSeabedImplAccessor</b> is the implementation accessor for IImplHeatExchanger mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class HeatExchangerSeabedImplAccessor :
      ImplAccessor<IImplHeatExchanger>,
      IAbstractEntityImplAccessor<IImplEquipment>,
      IAbstractEntityImplAccessor<IImplNamedItem>,
      IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// The constructor is private, and in this class only Create calls it, so every instance
        /// made through Create has the removal handler attached before any caller can use it.
        /// </summary>
        private HeatExchangerSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource,
            Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host,
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
            // Hooks the removal check at construction time. Every removal of an impl raised
            // through ImplRemoving therefore reaches ImplRemovingHandler, which can cancel it
            // through the event args.
            ImplRemoving += new EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplHeatExchanger>>(ImplRemovingHandler);
        }

        /// <summary>
        /// The value is static and read-only, so all accessor instances share one type key. The
        /// same "HEATEXCHANGER" string is used for every metamodel entity lookup in the query
        /// processor below.
        /// </summary>
        private static readonly StringDataModelType dataModelType = new StringDataModelType("HEATEXCHANGER");
        /// <summary>
        /// Reports the shared static type key. The result is the same object for every instance and
        /// never changes.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return dataModelType; }
        }

        /// <summary>
        /// The `new` modifier hides the base member and exposes it as internal, so other types in
        /// the assembly can ask whether removing an impl is allowed. It only forwards, so the
        /// answer is exactly what the base returns.
        /// </summary>
        internal new  bool OnImplRemoving(IImplHeatExchanger impl) { return base.OnImplRemoving(impl); }
        #region AbstractImplAccessor interface methods

        /// <summary>
        /// The `new` modifier hides any inherited static Create, so calls through this type get a
        /// HeatExchangerSeabedImplAccessor rather than a base-typed object.
        /// </summary>
        new internal static  HeatExchangerSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
        {
            return new HeatExchangerSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reached only through an
        /// IAbstractEntityImplAccessor&lt;IImplModelItem&gt; reference. It compiles only because
        /// the heat exchanger impl returned by GetImpl converts implicitly to IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
           return GetImpl(id);
        }

        /// <summary>
        /// This is the same forwarding for the named-item view. The heat exchanger impl is returned
        /// as an IImplNamedItem without any conversion step.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
           return GetImpl(id);
        }

        /// <summary>
        /// This is the same forwarding for the equipment view, so equipment-level lookups by
        /// DurableId return heat exchanger impls from this accessor.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
        {
           return GetImpl(id);
        }
        /// <summary>
        /// Resolves a qualified property name such as "IHeatExchanger.Duty" to its stored attribute
        /// by exact, case-sensitive string comparison. Every match here sets partName to null and
        /// yields one attribute name. For example, "IHeatExchanger.Duty" gives partName null and
        /// attributeNames { "DUTY" }, and the method returns true. Names not listed here go to the
        /// base implementation.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
          if ("IHeatExchanger.DischargePressure" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "DISCHARGE_PRESS" };
            return true;
          }
          if ("IHeatExchanger.DischargeTemperature" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "DISCHARGE_TEMP" };
            return true;
          }
          if ("IHeatExchanger.Duty" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "DUTY" };
            return true;
          }
          // The Identifier property is stored in REFERENCE, the same attribute
          // GetPrimaryKeyAttributes uses as the query key.
          if ("IHeatExchanger.Identifier" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "REFERENCE" };
            return true;
          }
          if ("IHeatExchanger.PressureDrop" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "PRESSURE_DROP" };
            return true;
          }
          if ("IHeatExchanger.PressureSpec" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "PRESSURE_SPEC" };
            return true;
          }
          if ("IHeatExchanger.TemperatureDifferential" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "TEMPERATURE_DIFF" };
            return true;
          }
          if ("IHeatExchanger.TemperatureSpec" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "TEMPERATURE_SPEC" };
            return true;
          }
          // The entries from here down map the inherited IEquipment, INamedItem and IModelItem
          // properties, so they resolve the same way whichever interface the caller names.
          if ("IEquipment.IsPlaced" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "ISPLACED" };
            return true;
          }
          if ("IEquipment.IsProxy" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "ISPROXY" };
            return true;
          }
          // "IEquipment.Name", "INamedItem.Name" and "IModelItem.Name" all resolve to ALIAS, so
          // the three properties read and write one stored value. A change to one mapping should
          // be matched in the others.
          if ("IEquipment.Name" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "ALIAS" };
            return true;
          }
          // "IEquipment.Description" and "IModelItem.Description" both resolve to COMMENTS and
          // share one stored value.
          if ("IEquipment.Description" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "COMMENTS" };
            return true;
          }
          if ("INamedItem.Name" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "ALIAS" };
            return true;
          }
          if ("IModelItem.Description" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "COMMENTS" };
            return true;
          }
          if ("IModelItem.Name" == propertyName)
          {
            partName = null;
            attributeNames = new string[] { "ALIAS" };
            return true;
          }
          // For unmatched names, the outputs and the return value come from the base
          // implementation.
          return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        /// <summary>
        /// Returns an empty array for every partName. This type therefore adds no part-specific
        /// condition or parameter names, whatever the caller passes in the lists.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
          IEntityDefinition entityDef = metaModel.GetEntity("HEATEXCHANGER");
          ISimpleTableReference tableRef = getSimpleTableReference("MODELITEM", entityDef);
          return new string[] { };
        }


        /// <summary>
        /// This is the equipment-view existence check. It forwards to HasImpl, so it agrees with
        /// the heat exchanger view for the same DurableId.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }


        /// <summary>
        /// This is the named-item view of the same existence check. It gives the same answer as
        /// HasImpl for the id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }


        /// <summary>
        /// This is the model-item view of the same existence check. It gives the same answer as
        /// HasImpl for the id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        #endregion

        /// <summary>
        /// Runs before an impl is removed. It finds the impl's facade and the facade's accessor.
        /// Removal is cancelled only when a facade exists and the accessor's OnFacadeDeleting
        /// returns false. With no facade, the removal goes ahead.
        /// </summary>
        private void ImplRemovingHandler(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplHeatExchanger> e)
        {
            HeatExchanger facade = this.Host.Admin.ToFacade<HeatExchanger>((IDomainObjectImpl) e.Impl);
            // The direct cast throws InvalidCastException if the host returns an accessor of
            // another type. The accessor is fetched before the facade null check, so this cast
            // runs even when no facade exists.
            Accessor<HeatExchanger, IImplHeatExchanger> accessor = (Accessor<HeatExchanger, IImplHeatExchanger>) this.Host.Admin.GetFacadeAccessor((IDomainObjectImpl) e.Impl);
            if (facade != null && !accessor.OnFacadeDeleting(facade))
                e.SetCancelled();
        }

        /// <summary>
        /// Builds an impl from an existing root part. It registers the impl in ImplCache and then
        /// asks the host for its facade. The facade result is discarded, so only the call's effect
        /// on the host matters, and that call happens after registration.
        /// </summary>
        protected override IImplHeatExchanger MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var impl = new HeatExchangerSeabedImpl(Cache, this, DataSource, rootPart);
            ImplCache.Register(impl);
            this.Host.Admin.ToFacade<HeatExchanger>((IDomainObjectImpl) impl);
            return impl;
        }

        /// <summary>
        /// This forwards the equipment view's creation request, so the new impl is cached and gets
        /// a facade exactly as with the heat exchanger overload.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart);  }
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart);  }

        /// <summary>
        /// Unlike the root-part overload, this one only constructs the impl from the initial value
        /// pairs. It neither registers it in ImplCache nor asks the host for a facade.
        /// </summary>
        protected override IImplHeatExchanger MakeNewImpl(object[] initValuePairs)
        {
            return new HeatExchangerSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// This forwards the model-item view's creation request to the root-part overload, so
        /// registration and facade creation happen there too.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart);  }

        /// <summary>
        /// Each call returns a new processor bound to the given metamodel.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits. If the impl is not good, the method returns false
        /// without touching the store. If the impl's own Delete returns false, the base deletion is
        /// skipped. The result is true only when all three steps succeed. The cast throws if the
        /// impl is not a HeatExchangerSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplHeatExchanger impl)
        {
            return ((IDomainObjectImpl) impl).IsGood && ((HeatExchangerSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
        }
        
        /// <summary>
        /// Extends the equipment query processor with the heat exchanger's own attributes.
        /// Everything is resolved on the "HEATEXCHANGER" entity through the "MODELITEM" table
        /// reference.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }
            
            /// <summary>
            /// The "HEATEXCHANGER" entity is the root of queries built by this processor.
            /// </summary>
            protected override string RootEntityTypeName
            {
              get { return "HEATEXCHANGER";  }
            }

           /// <summary>
           /// This returns the same static array instance on every call, so a change a caller makes
           /// to its contents is seen by all processors.
           /// </summary>
           protected override string[] GetConcreteSubtypeNames()
           {
              return concreteSubtypeNames;
           }
            //
            //conditionals
            //

            protected IConditional GetDischargePressure(HeatExchangerAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                // Builds the condition for DischargePressure. IS_NULL and IS_NOT_NULL give a
                // one-operand predicate and bind no parameter. Other operators give a binary
                // predicate whose parameter index is parameterBindings.Count taken before the
                // value is appended. For example, with two bindings already present the operand
                // uses index 2 and the value is added at position 2, so index and list position
                // stay in step.
                IConditional conds = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                if (criteria.DischargePressure.Operator == PredicateOperator.IS_NULL || criteria.DischargePressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conds = StarfishQueryFactory.CreatePredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("DISCHARGE_PRESS"), tableRef),
                       criteria.DischargePressure.Operator);
                    return conds;
                }

                if (criteria.DischargePressure.Operator != PredicateOperator.BETWEEN &&
                    criteria.DischargePressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conds = StarfishQueryFactory.CreateBinaryPredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("DISCHARGE_PRESS"), tableRef),
                       criteria.DischargePressure.Operator,
                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ":282f3b8d83ff46d487e241149c84caef"));

                       // A non-null set of constraint values is bound as one array value, for set
                       // operators. Otherwise the single constraint value is bound.
                       if (criteria.DischargePressure.SetConstraintValues != null)
                       {
                           parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                              StarfishQueryFactory.CreateDataValue((double[])(object)criteria.DischargePressure.SetConstraintValues)));
                       } else
                       parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DischargePressure.SingletonConstraintValue)));

                    return conds;
                }

                return conds;
            }

            /// <summary>
            /// This builds the DischargeTemperature condition against DISCHARGE_TEMP as a DOUBLE
            /// parameter, using the same index-then-append order, so it must run in the same
            /// sequence that adds to parameterBindings.
            /// </summary>
            protected IConditional GetDischargeTemperature(HeatExchangerAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional conds = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                if (criteria.DischargeTemperature.Operator == PredicateOperator.IS_NULL || criteria.DischargeTemperature.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conds = StarfishQueryFactory.CreatePredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("DISCHARGE_TEMP"), tableRef),
                       criteria.DischargeTemperature.Operator);
                    return conds;
                }

                if (criteria.DischargeTemperature.Operator != PredicateOperator.BETWEEN &&
                    criteria.DischargeTemperature.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conds = StarfishQueryFactory.CreateBinaryPredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("DISCHARGE_TEMP"), tableRef),
                       criteria.DischargeTemperature.Operator,
                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ":282f3b8d83ff46d487e241149c84caef"));

                       if (criteria.DischargeTemperature.SetConstraintValues != null)
                       {
                           parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                              StarfishQueryFactory.CreateDataValue((double[])(object)criteria.DischargeTemperature.SetConstraintValues)));
                       } else
                       parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DischargeTemperature.SingletonConstraintValue)));

                    return conds;
                }

                return conds;
            }

            /// <summary>
            /// This builds the Duty condition against DUTY. A comparison binds exactly one value,
            /// either the set array or the singleton, at the index captured from
            /// parameterBindings.Count.
            /// </summary>
            protected IConditional GetDuty(HeatExchangerAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional conds = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                if (criteria.Duty.Operator == PredicateOperator.IS_NULL || criteria.Duty.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conds = StarfishQueryFactory.CreatePredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("DUTY"), tableRef),
                       criteria.Duty.Operator);
                    return conds;
                }

                if (criteria.Duty.Operator != PredicateOperator.BETWEEN &&
                    criteria.Duty.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conds = StarfishQueryFactory.CreateBinaryPredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("DUTY"), tableRef),
                       criteria.Duty.Operator,
                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ":282f3b8d83ff46d487e241149c84caef"));

                       if (criteria.Duty.SetConstraintValues != null)
                       {
                           parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                              StarfishQueryFactory.CreateDataValue((double[])(object)criteria.Duty.SetConstraintValues)));
                       } else
                       parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Duty.SingletonConstraintValue)));

                    return conds;
                }

                return conds;
            }

            /// <summary>
            /// This builds the PressureDrop condition against PRESSURE_DROP. The null-check
            /// operators add nothing to parameterBindings, so later parameter indexes do not shift
            /// in that case.
            /// </summary>
            protected IConditional GetPressureDrop(HeatExchangerAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional conds = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                if (criteria.PressureDrop.Operator == PredicateOperator.IS_NULL || criteria.PressureDrop.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conds = StarfishQueryFactory.CreatePredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("PRESSURE_DROP"), tableRef),
                       criteria.PressureDrop.Operator);
                    return conds;
                }

                if (criteria.PressureDrop.Operator != PredicateOperator.BETWEEN &&
                    criteria.PressureDrop.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conds = StarfishQueryFactory.CreateBinaryPredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("PRESSURE_DROP"), tableRef),
                       criteria.PressureDrop.Operator,
                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ":282f3b8d83ff46d487e241149c84caef"));

                       if (criteria.PressureDrop.SetConstraintValues != null)
                       {
                           parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                              StarfishQueryFactory.CreateDataValue((double[])(object)criteria.PressureDrop.SetConstraintValues)));
                       } else
                       parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PressureDrop.SingletonConstraintValue)));

                    return conds;
                }

                return conds;
            }

            /// <summary>
            /// PressureSpec holds enum values but is stored as text, so it binds an NVARCHAR
            /// parameter. Each value first goes through HeatExchangerSeabedImpl.ConvertToString.
            /// </summary>
            protected IConditional GetPressureSpec(HeatExchangerAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional conds = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                if (criteria.PressureSpec.Operator == PredicateOperator.IS_NULL || criteria.PressureSpec.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conds = StarfishQueryFactory.CreatePredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("PRESSURE_SPEC"), tableRef),
                       criteria.PressureSpec.Operator);
                    return conds;
                }

                if (criteria.PressureSpec.Operator != PredicateOperator.BETWEEN &&
                    criteria.PressureSpec.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conds = StarfishQueryFactory.CreateBinaryPredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("PRESSURE_SPEC"), tableRef),
                       criteria.PressureSpec.Operator,
                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ":ea3de117cda649c6abae170c29c7c2b4"));

                       if (criteria.PressureSpec.SetConstraintValues != null)
                       {
                          // Converts the set element by element, keeping the order. For example,
                          // three HeatExchangerPressureSpec values become a three-element string
                          // array that is bound as a single value.
                          var valuesArray = new string[criteria.PressureSpec.SetConstraintValues.Count];
                          // The set is cast to List<HeatExchangerPressureSpec>. This throws
                          // InvalidCastException if the criteria hold the set in another
                          // collection type.
                          var enumValues = (List<HeatExchangerPressureSpec>) criteria.PressureSpec.SetConstraintValues;
                          for (int i = 0; i < criteria.PressureSpec.SetConstraintValues.Count; i++)
                          {
                             valuesArray[i] = HeatExchangerSeabedImpl.ConvertToString(enumValues[i]);
                          }
                           parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                              StarfishQueryFactory.CreateDataValue((string[])(object)valuesArray)));
                       } else
                       parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(HeatExchangerSeabedImpl.ConvertToString(criteria.PressureSpec.SingletonConstraintValue))));

                    return conds;
                }

                return conds;
            }

            /// <summary>
            /// This builds the TemperatureDifferential condition against TEMPERATURE_DIFF as a
            /// DOUBLE parameter. It appends at most one binding, after capturing its index.
            /// </summary>
            protected IConditional GetTemperatureDifferential(HeatExchangerAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional conds = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                if (criteria.TemperatureDifferential.Operator == PredicateOperator.IS_NULL || criteria.TemperatureDifferential.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conds = StarfishQueryFactory.CreatePredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("TEMPERATURE_DIFF"), tableRef),
                       criteria.TemperatureDifferential.Operator);
                    return conds;
                }

                if (criteria.TemperatureDifferential.Operator != PredicateOperator.BETWEEN &&
                    criteria.TemperatureDifferential.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conds = StarfishQueryFactory.CreateBinaryPredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("TEMPERATURE_DIFF"), tableRef),
                       criteria.TemperatureDifferential.Operator,
                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ":282f3b8d83ff46d487e241149c84caef"));

                       if (criteria.TemperatureDifferential.SetConstraintValues != null)
                       {
                           parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                              StarfishQueryFactory.CreateDataValue((double[])(object)criteria.TemperatureDifferential.SetConstraintValues)));
                       } else
                       parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TemperatureDifferential.SingletonConstraintValue)));

                    return conds;
                }

                return conds;
            }

            /// <summary>
            /// TemperatureSpec is handled like PressureSpec, except that its values are the
            /// EquipmentTemperatureSpec enum. They are still converted through
            /// HeatExchangerSeabedImpl.ConvertToString and bound as NVARCHAR.
            /// </summary>
            protected IConditional GetTemperatureSpec(HeatExchangerAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional conds = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                if (criteria.TemperatureSpec.Operator == PredicateOperator.IS_NULL || criteria.TemperatureSpec.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conds = StarfishQueryFactory.CreatePredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("TEMPERATURE_SPEC"), tableRef),
                       criteria.TemperatureSpec.Operator);
                    return conds;
                }

                if (criteria.TemperatureSpec.Operator != PredicateOperator.BETWEEN &&
                    criteria.TemperatureSpec.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conds = StarfishQueryFactory.CreateBinaryPredicate(
                       StarfishQueryFactory.CreateAttributeOperand((IAttributeDefinition)tableRef.QueryEntity.GetAttribute("TEMPERATURE_SPEC"), tableRef),
                       criteria.TemperatureSpec.Operator,
                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ":ea3de117cda649c6abae170c29c7c2b4"));

                       if (criteria.TemperatureSpec.SetConstraintValues != null)
                       {
                          var valuesArray = new string[criteria.TemperatureSpec.SetConstraintValues.Count];
                          // This cast expects a List<EquipmentTemperatureSpec> and throws
                          // InvalidCastException for any other collection type.
                          var enumValues = (List<EquipmentTemperatureSpec>) criteria.TemperatureSpec.SetConstraintValues;
                          for (int i = 0; i < criteria.TemperatureSpec.SetConstraintValues.Count; i++)
                          {
                             valuesArray[i] = HeatExchangerSeabedImpl.ConvertToString(enumValues[i]);
                          }
                           parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                              StarfishQueryFactory.CreateDataValue((string[])(object)valuesArray)));
                       } else
                       parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(HeatExchangerSeabedImpl.ConvertToString(criteria.TemperatureSpec.SingletonConstraintValue))));

                    return conds;
                }

                return conds;
            }

            /// <summary>
            /// The only key operand is REFERENCE on the MODELITEM table reference, the attribute
            /// that the Identifier property maps to.
            /// </summary>
            public override IOperand[]  GetPrimaryKeyAttributes()
            {
                IEntityDefinition entityDef = Model.GetEntity("HEATEXCHANGER");
                IOperand [] ops = new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("REFERENCE"), GetSimpleTableReference("MODELITEM", entityDef)) };
                return ops;
            }

            /// <summary>
            /// Casts the criteria to heat exchanger criteria, which throws for any other type. For
            /// each non-null field criterion, it adds a condition when an operator is set and then
            /// an ordering. The fields are handled in a fixed order, so conditions and parameter
            /// bindings are appended in that order, and parameter indexes depend on it.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                HeatExchangerAccessor.QueryCriteria criteria = (HeatExchangerAccessor.QueryCriteria) xcriteria;
                var any = true;

                //
                // Build queries from supplied criteria pass off to base to actually construct
                //

                if (criteria.DischargePressure != null)
                {
                    // A field criterion with a null Operator adds no condition, so it can serve
                    // only to request an ordering.
                    if (criteria.DischargePressure.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDischargePressure(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                    // The ordering is requested even when no condition was added. The field's
                    // Ordering and OrderRank are passed to AddOrderingIfNotNone unchanged.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("DISCHARGE_PRESS"), tableRef), criteria.DischargePressure.Ordering, criteria.DischargePressure.OrderRank);
                }
                if (criteria.DischargeTemperature != null)
                {
                    if (criteria.DischargeTemperature.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDischargeTemperature(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("DISCHARGE_TEMP"), tableRef), criteria.DischargeTemperature.Ordering, criteria.DischargeTemperature.OrderRank);
                }
                if (criteria.Duty != null)
                {
                    if (criteria.Duty.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDuty(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("DUTY"), tableRef), criteria.Duty.Ordering, criteria.Duty.OrderRank);
                }
                if (criteria.PressureDrop != null)
                {
                    if (criteria.PressureDrop.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPressureDrop(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("PRESSURE_DROP"), tableRef), criteria.PressureDrop.Ordering, criteria.PressureDrop.OrderRank);
                }
                // For PressureSpec, filtering is supported but ordering is not.
                if (criteria.PressureSpec != null)
                {
                    if (criteria.PressureSpec.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPressureSpec(criteria, parameterBindings));
                    }
                    // Any ordering other than NONE on PressureSpec throws NotSupportedException.
                    // This happens after its condition has already been added to the lists.
                    if (criteria.PressureSpec.Ordering != Ordering.NONE)
                    {
                        throw new NotSupportedException();
                    }
                }
                if (criteria.TemperatureDifferential != null)
                {
                    if (criteria.TemperatureDifferential.Operator != null)
                    {
                        AddIfNonNull(conditions, GetTemperatureDifferential(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableRef = GetSimpleTableReference("MODELITEM", Model.GetEntity("HEATEXCHANGER"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("TEMPERATURE_DIFF"), tableRef), criteria.TemperatureDifferential.Ordering, criteria.TemperatureDifferential.OrderRank);
                }
                // TemperatureSpec follows the same rule as PressureSpec: it can filter, but any
                // requested ordering throws NotSupportedException.
                if (criteria.TemperatureSpec != null)
                {
                    if (criteria.TemperatureSpec.Operator != null)
                    {
                        AddIfNonNull(conditions, GetTemperatureSpec(criteria, parameterBindings));
                    }
                    if (criteria.TemperatureSpec.Ordering != Ordering.NONE)
                    {
                        throw new NotSupportedException();
                    }
                }

              // The equipment-level criteria are processed after the heat exchanger ones and
              // append to the same conditions and parameterBindings. Their bindings therefore get
              // indexes after these, and the base result becomes this method's return value.
              any = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);        
            // give a copy of table ref to subclass
              TableReferences["MODELITEM"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("HEATEXCHANGER"), "MODELITEM");
              IEntityDefinition entityDef = Model.GetEntity("HEATEXCHANGER");
              ISimpleTableReference tableRef0 = GetSimpleTableReference("MODELITEM", entityDef);

              return any;
            }
            /// <summary>
            /// There is one entry, so the processor treats "HEATEXCHANGER" as the only concrete
            /// subtype of its root entity.
            /// </summary>
            private static string[] concreteSubtypeNames = new string[] { "HEATEXCHANGER"};
        } // Query Processor
    }
}
