/*
 * Connects UnitSetElement domain objects to the Seabed data store and translates query criteria
 * for them. The accessor builds UnitSetElementSeabedImpl instances, either fresh from init values
 * or from an existing root data object. Rebuilt ones are registered in the impl cache and given a
 * facade through the host. Deletion passes through the ImplRemoving event, where the facade
 * accessor can veto it, and then through the impl's own Delete before the base accessor removes
 * it. The nested QueryProcessor turns UnitSetElement criteria into conditions, parameter bindings
 * and orderings on table alias "A", then hands the inherited model-item criteria to its base.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    
    /// <summary>
    /// <b>UnitSetElementSeabedImplAccessor</b> is the implementation accessor for IImplUnitSetElement mapped to the Seabed
    /// data store.
    /// </summary>
    [Description("<b>UnitSetElementSeabedImplAccessor</b> is the implementation accessor for IImplUnitSetElement mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class UnitSetElementSeabedImplAccessor : ImplAccessor<IImplUnitSetElement>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Construction

        /// <summary>
        /// The constructor is private, so instances come only from Create. Every instance
        /// subscribes to its own ImplRemoving event here, which means each removal this accessor
        /// starts is first offered to the facade-level veto in the event handler below.
        /// </summary>
        private UnitSetElementSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplUnitSetElement>>(OnImplRemoving);
        }

        #endregion // Construction

        #region Type Utility

        /// <summary>
        /// Supplies the data model type to the base accessor. It returns the single static
        /// "UnitSetElement" instance, so every accessor of this class reports the same object.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return ms_UnitSetElementType;
            }
        }

        #endregion

        #region Performable Entity/Association Implementation


        /// <summary>
        /// Hides the base member with new and forwards to it unchanged, which makes the base
        /// removal check callable as an internal method of this class.
        /// </summary>
        internal new bool OnImplRemoving(IImplUnitSetElement impl)
        {
            return base.OnImplRemoving(impl);
        }

        #endregion  // Performable Entity/Association Implementation

        #region Creation methods

        /// <summary>
        /// Factory for the private constructor. The caller supplies the data source, host and
        /// association service, and the new accessor passes them to the base and hooks its removal
        /// handler.
        /// </summary>
        internal static UnitSetElementSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new UnitSetElementSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Explicit interface implementation that lets code working with model items in general
        /// look up an impl by durable id. It forwards to the typed GetImpl and returns the result
        /// as an IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>
        /// Maps a domain property name to the data part and attributes that store it. A null
        /// partName means the attribute is on the root part, and each case here yields exactly one
        /// attribute. For example, "MeasureName" gives partName null and attributes
        /// ["MeasureName"]. Any name not listed, including inherited properties, is resolved by the
        /// base class, and its return value decides whether the mapping was found.
        /// </summary>
        protected override Boolean GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames)
        {
            switch(propertyName)
            {
            	case "MeasureName":
                    {
                        partName = null;
                        attributeNames = new String[] { "MeasureName"};
                    }
                    return true;
            	case "UnitSymbol":
                    {
                        partName = null;
                        attributeNames = new String[] { "UnitSymbol"};
                    }
                    return true;
            	case "UnitSetId":
                    {
                        partName = null;
                        attributeNames = new String[] { "UnitSetId"};
                    }
                    return true;
           	case "UnitSetElementId":
                    {
                        partName = null;
                        attributeNames = new String[] { "UnitSymbol"};
                    }
                    return true;
                    
            	case "PPDMGUID":
                    {
                        partName = null;
                        attributeNames = new String[] { "PPDMGUID"};
                    }
                    return true;
            	case "RowQuality":
                    {
                        partName = null;
                        attributeNames = new String[] { "RowQuality"};
                    }
                    return true;
            	case "SourceDocumentId":
                    {
                        partName = null;
                        attributeNames = new String[] { "SourceDocumentId"};
                    }
                    return true;
            	case "ModelItemId":
                    {
                        partName = null;
                        attributeNames = new String[] { "ModelItemId"};
                    }
                    return true;
            }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Returns an empty array and adds nothing to the conditions, joins, bindings or
        /// other-attribute lists passed in, so UnitSetElement adds no part-specific filtering to
        /// the query.
        /// </summary>
        protected override String[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity("UnitSetElement");
            ISimpleTableReference table = getSimpleTableReference("A", entity);

            return new String[0];
        }

        /// <summary>
        /// Explicit interface implementation that answers whether an impl with this durable id
        /// exists, forwarding to the typed HasImpl.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        /// <summary>
        /// Static and created once, so every accessor instance shares it through DataModelType.
        /// </summary>
        static private StringDataModelType ms_UnitSetElementType = new StringDataModelType("UnitSetElement");

        /// <summary>
        /// Runs before removal. It finds the facade wrapping the impl and the facade accessor, then
        /// asks that accessor whether the facade may be deleted. When no facade exists for the
        /// impl, nothing is checked and the removal goes ahead.
        /// </summary>
        void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplUnitSetElement> args)
        {
            var facade = Host.Admin.ToFacade<UnitSetElement>(args.Impl);
            var accessor = (Accessor<UnitSetElement, IImplUnitSetElement>)Host.Admin.GetFacadeAccessor(args.Impl);

            if (facade != null)
            {
                // A false answer from the facade accessor cancels the removal through the event
                // args, and the handler stops here.
                if (!accessor.OnFacadeDeleting(facade))
                {
                    args.SetCancelled();
                    return;
                }
            }
        }
        
        /// <summary>
        /// Builds an impl from init name/value pairs. Unlike the root-part overload, it does not
        /// register the impl in ImplCache or request a facade, so the base accessor's creation path
        /// handles those steps.
        /// </summary>
        protected override IImplUnitSetElement MakeNewImpl(object[] initValuePairs)
        {
            return new UnitSetElementSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Builds an impl around an existing root data object, which must be a DataObject or the
        /// cast throws. It registers the impl in ImplCache before mapping it to a facade, so
        /// lookups made while the facade is being resolved can already find it. The ToFacade result
        /// is not kept; the call is made only for what the host does when it maps the impl.
        /// </summary>
        protected override IImplUnitSetElement MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplUnitSetElement impl = new UnitSetElementSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);
            Host.Admin.ToFacade<UnitSetElement>(impl);
            return impl;
        }
        /// <summary>
        /// Explicit interface implementation that routes generic model-item creation from a root
        /// part to the typed overload above, so registration and facade mapping still happen.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Each call returns a new QueryProcessor bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits. An impl that is not IsGood returns false without
        /// touching the store. If the impl's own Delete fails, the base DeleteImpl is not called.
        /// The cast requires the impl to be a UnitSetElementSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplUnitSetElement impl)
        {
            return impl.IsGood && ((UnitSetElementSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion

        /// <summary>
        /// Translates UnitSetElement query criteria into conditions on table alias "A". It inherits
        /// the model-item processor, which handles the inherited criteria and supplies the query
        /// factory, the table references and the ordering helpers.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {	
        	public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Names the entity whose table is the root of every query this processor builds.
            /// </summary>
            protected override String RootEntityTypeName
            {
                get
                {
                    return "UnitSetElement";
                }
            }

            #region ConcreteEntityTypes

            /// <summary>
            /// Only one concrete subtype is listed, so queries cover UnitSetElement rows alone. The
            /// same array instance is returned on every call.
            /// </summary>
            static String[] ms_ConcreteSubtypeNames = new String[] { "UnitSetElement" };

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            #endregion
            
            /// <summary>
            /// Builds the condition for the MeasureName criterion. IS_NULL and IS_NOT_NULL become a
            /// bare predicate with no parameter. Other operators become a binary predicate whose
            /// parameter operand takes parameterBindings.Count as its index, and the matching value
            /// is appended right after, so the index equals that value's position in the list. For
            /// example, with two bindings already present, the operand gets index 2 and the value
            /// becomes element 2.
            /// </summary>
            protected IConditional GetMeasureName(UnitSetElementAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference table = GetSimpleTableReference("A", (Model.GetEntity("UnitSetElement")));

                if (criteria.MeasureName.Operator == PredicateOperator.IS_NULL ||
                    criteria.MeasureName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            table.QueryEntity.GetAttribute("MeasureName"), table), criteria.MeasureName.Operator);
                    return result;
                }
                if (criteria.MeasureName.Operator != PredicateOperator.BETWEEN &&
                        criteria.MeasureName.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching applies UPPER to the column and upper-cases the
                    // bound values. For example, a criterion "Kg" is bound as "KG" and matches
                    // stored "kg" through UPPER(MeasureName).
                    if (criteria.MeasureName.IsCaseInsensitive)
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory
                                .CreateAttributeOperand(table.QueryEntity.GetAttribute("MeasureName"), table)),
                            criteria.MeasureName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR,
                                "CI_MeasureName"));
                        if (criteria.MeasureName.SetConstraintValues != null)
                        {
                            // Upper-cases a copy of the set values, so the criteria object the
                            // caller passed in is not changed.
                            string[] copyOfSetConstraintValues = new string[criteria.MeasureName.SetConstraintValues.Count];
                            criteria.MeasureName.SetConstraintValues.CopyTo(copyOfSetConstraintValues, 0);
                            for (int index = 0; index < copyOfSetConstraintValues.Length; index++)
                            {
                                copyOfSetConstraintValues[index] = copyOfSetConstraintValues[index].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(copyOfSetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.MeasureName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive path: it compares the raw column and binds the values as
                        // given. A set of values is cast to String[] and bound as one array value.
                        result = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                table.QueryEntity.GetAttribute("MeasureName"), table), criteria.MeasureName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR,
                                "MeasureName"));
                        if (criteria.MeasureName.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((String[])criteria.MeasureName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.MeasureName.SingletonConstraintValue)));
                        }
                    }

                    return result;
                }

                return result;
            }


            /// <summary>
            /// Builds the condition for the UnitSet reference criterion by comparing the integer
            /// UnitSetId column. Each UnitSet facade in the criterion is converted to its Seabed
            /// impl, and the key is read as the "UnitSetId" integer of its root part.
            /// CreateIfMissing means that root part is created if it is not yet loaded. Operators
            /// other than the null checks, equality and IN/NOT_IN return null, and
            /// MakeQueryFromCriteria then reports the criteria as not processed.
            /// </summary>
            protected IConditional GetUnitSet(UnitSetElementAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entity = Model.GetEntity("UnitSetElement");
                ISimpleTableReference table = GetSimpleTableReference("A", entity);
                IModel model = Model;

                // The null checks need no parameter, so nothing is added to parameterBindings.
                if (criteria.UnitSet.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("UnitSetId"), table), PredicateOperator.IS_NULL);
                }

                if (criteria.UnitSet.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("UnitSetId"), table), PredicateOperator.IS_NOT_NULL);
                }

                // EQUAL_TO binds one integer key, the UnitSetId of the single UnitSet given as the
                // constraint value.
                if (criteria.UnitSet.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional multiplexedPredicate = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("UnitSetId"), table), PredicateOperator.EQUAL_TO,
                           StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                               "UnitSet", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        ((UnitSetSeabedImpl)ToImpl<UnitSetSeabedImpl>(criteria.UnitSet.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("UnitSetId"))));
                    return multiplexedPredicate;
                }

                if (criteria.UnitSet.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional multiplexedPredicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("UnitSetId"), table), PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                            "UnitSet", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        ((UnitSetSeabedImpl)ToImpl<UnitSetSeabedImpl>(criteria.UnitSet.SingletonConstraintValue))
                            .GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("UnitSetId"))));
                    return multiplexedPredicate;
                }

                // IN with a set builds an Int32 array with one UnitSetId for each UnitSet, in list
                // order, and binds the whole array as a single parameter. For example, two unit
                // sets with ids 4 and 9 bind [4, 9]. Without a set, the single constraint value is
                // bound instead.
                if (criteria.UnitSet.Operator == PredicateOperator.IN)
                {
                    IConditional multiplexedPredicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("UnitSetId"), table), PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                            "UnitSet", 0));
                    if (criteria.UnitSet.SetConstraintValues != null)
                    {
                        var results = new Int32[criteria.UnitSet.SetConstraintValues.Count];
                        for (int index = 0; index < criteria.UnitSet.SetConstraintValues.Count; index++)
                        {
                            results[index] = ((UnitSetSeabedImpl)
                                ToImpl<UnitSetSeabedImpl>(((IList<UnitSet>)criteria.UnitSet.SetConstraintValues)[index]))
                                .GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("UnitSetId");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(results)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            ((UnitSetSeabedImpl)
                                ToImpl<UnitSetSeabedImpl>(
                                    criteria.UnitSet.SingletonConstraintValue))
                                .GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("UnitSetId"))));
                    }
                    return multiplexedPredicate;
                }

                // NOT_IN follows the same binding steps as IN and differs only in the predicate
                // operator.
                if (criteria.UnitSet.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional multiplexedPredicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("UnitSetId"), table), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                            "UnitSet", 0));
                    if (criteria.UnitSet.SetConstraintValues != null)
                    {
                        var results = new Int32[criteria.UnitSet.SetConstraintValues.Count];
                        for (int index = 0; index < criteria.UnitSet.SetConstraintValues.Count; index++)
                        {
                            results[index] = ((UnitSetSeabedImpl)
                                ToImpl<UnitSetSeabedImpl>(
                                    ((IList<UnitSet>)criteria.UnitSet.SetConstraintValues)[index]))
                                .GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("UnitSetId");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(results)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            ((UnitSetSeabedImpl)
                                ToImpl<UnitSetSeabedImpl>(
                                    criteria.UnitSet.SingletonConstraintValue))
                                .GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("UnitSetId"))));
                    }
                    return multiplexedPredicate;
                }

                return null;
            }

            /// <summary>
            /// Builds the UnitSymbol condition with the same steps as the MeasureName one: a bare
            /// predicate for the null checks, optional UPPER on both sides for case-insensitive
            /// matching, and a parameter index taken from the binding count before the value is
            /// appended.
            /// </summary>
            protected IConditional GetUnitSymbol(UnitSetElementAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference table = GetSimpleTableReference("A", (Model.GetEntity("UnitSetElement")));

                if (criteria.UnitSymbol.Operator == PredicateOperator.IS_NULL ||
                    criteria.UnitSymbol.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            table.QueryEntity.GetAttribute("UnitSymbol"), table), criteria.UnitSymbol.Operator);
                    return result;
                }
                if (criteria.UnitSymbol.Operator != PredicateOperator.BETWEEN &&
                        criteria.UnitSymbol.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    if (criteria.UnitSymbol.IsCaseInsensitive)
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory
                                .CreateAttributeOperand(table.QueryEntity.GetAttribute("UnitSymbol"), table)),
                            criteria.UnitSymbol.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR,
                                "CI_UnitSymbol"));
                        // Case-insensitive set values are copied and upper-cased, so the caller's
                        // criterion is left unchanged.
                        if (criteria.UnitSymbol.SetConstraintValues != null)
                        {
                            string[] copyOfSetConstraintValues = new string[criteria.UnitSymbol.SetConstraintValues.Count];
                            criteria.UnitSymbol.SetConstraintValues.CopyTo(copyOfSetConstraintValues, 0);
                            for (int index = 0; index < copyOfSetConstraintValues.Length; index++)
                            {
                                copyOfSetConstraintValues[index] = copyOfSetConstraintValues[index].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(copyOfSetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.UnitSymbol.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                table.QueryEntity.GetAttribute("UnitSymbol"), table), criteria.UnitSymbol.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR,
                                "UnitSymbol"));
                        if (criteria.UnitSymbol.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((String[])criteria.UnitSymbol.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.UnitSymbol.SingletonConstraintValue)));
                        }
                    }

                    return result;
                }

                return result;
            }


            /// <summary>
            /// The primary key is the single UnitSetElementId attribute on alias "A", which the
            /// base processor uses to identify result rows.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity("UnitSetElement");
                return new IOperand[]
                    { 
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("UnitSetElementId"),
                            GetSimpleTableReference("A", entity))
                     };
            }

            /// <summary>
            /// Entry point that fills conditions and parameterBindings from the criteria. The
            /// argument must be a UnitSetElementAccessor.QueryCriteria or the cast throws. Criteria
            /// are handled in a fixed order, MeasureName, then UnitSymbol, then UnitSet, then the
            /// inherited ones, so parameter indexes follow that order. The result is the base
            /// processor's answer, unless the UnitSet criterion cannot be expressed.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                UnitSetElementAccessor.QueryCriteria criteria = (UnitSetElementAccessor.QueryCriteria)xcriteria;
                bool processed = true;

                // A MeasureName criterion with no operator can still set ordering, so the ordering
                // is added whether or not a condition was built.
                if (criteria.MeasureName != null)
                {
                    if (criteria.MeasureName.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMeasureName(criteria, parameterBindings));
                    }

                    ISimpleTableReference table = GetSimpleTableReference("A", (Model.GetEntity("UnitSetElement")));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("MeasureName"),
                            table), criteria.MeasureName.Ordering, criteria.MeasureName.OrderRank);
                }

                if (criteria.UnitSymbol != null)
                {
                    if (criteria.UnitSymbol.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUnitSymbol(criteria, parameterBindings));
                    }

                    ISimpleTableReference table = GetSimpleTableReference("A", (Model.GetEntity("UnitSetElement")));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("UnitSymbol"),
                            table), criteria.UnitSymbol.Ordering, criteria.UnitSymbol.OrderRank);
                }

                // A UnitSet criterion whose operator yields no condition makes the whole
                // translation return false at once, before the base criteria are processed.
                if (criteria.UnitSet != null)
                {
                    IConditional conditional = GetUnitSet(criteria, parameterBindings);
                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.UnitSet.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // Inherited model-item criteria are added after this entity's own, and their
                // result decides whether the query counts as processed.
                processed = base.MakeQueryFromCriteria(criteria, conditions, parameterBindings);
                
                // Sets the "A" entry of TableReferences to a new simple reference for
                // UnitSetElement after the base call, so alias "A" refers to this entity's table
                // once translation is done.
                TableReferences["A"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("UnitSetElement"), "A");

                IEntityDefinition entity = Model.GetEntity("UnitSetElement");
                ISimpleTableReference table1 = GetSimpleTableReference("A", entity);

                return processed;
            }

        }
    }
}
