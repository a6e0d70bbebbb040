/*
 * Maps the VogelModel entity onto the Seabed data store. A private constructor, reached only
 * through Create, subscribes a removal handler that asks the facade layer before an impl goes
 * away. The accessor resolves property names to stored attribute names, builds and registers new
 * impls, and deletes an impl only after it reports itself good and deletes its own data. Explicit
 * interface members let the CompletionModel and ModelItem abstract accessor views reach the same
 * IImplVogelModel methods. The nested QueryProcessor turns criteria on two double attributes into
 * conditions, parameter bindings and orderings on the TheThing alias, then hands inherited
 * criteria to the CompletionModel processor.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>VogelModelSeabedImplAccessor</b> is the implementation accessor for IImplVogelModel mapped to the
    /// Seabed data store.
    /// <para>
    /// This implementation accessor implements the query construction and Starfish adapted queries of the
    ///          abstract services used to generate the methods of the corresponding abstract Standard Domain accessor.
    ///          </para>
    /// </summary>
    [ExcludeFromCodeCoverage, Description("<b>VogelModelSeabedImplAccessor</b> is the implementation accessor for IImplVogelModel mapped to the Seabed data store.")]
    public partial class VogelModelSeabedImplAccessor : ImplAccessor<IImplVogelModel>,
                                                        IAbstractEntityImplAccessor<IImplCompletionModel>,
                                                        IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Private Constructor.
        /// </summary>
        /// <param name='dataSource'>The OdtDatasource we're mapped to.</param>
        /// <param name='host'>The Host we're associated with.</param>
        /// <param name='associationService'>The Association Service for managing parent navigation caches.</param>
        private VogelModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    : base(dataSource, host, associationService)
        {
            // The constructor is private and Create is its only caller here, so every instance
            // gets this subscription and consults OnVogelModelImplRemoving before any of its impls
            // is removed.
            ImplRemoving += this.OnVogelModelImplRemoving;
        }

        #region ImplAccessor Protected Members

        /// <summary>
        /// Overrides ImplAccessor mechanism to retrieve a string which
        ///           represents the concrete type of the Impl.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            // Hands out one static instance built from TheThing_TypeName, so all accessors of this
            // class report the same model type object.
            get { return sADataModelType; }
        }


        internal bool InvokeImplRemovingHandlers(IImplVogelModel impl)
        {
            // Exposes the protected base OnImplRemoving to other code in the assembly and passes
            // its result straight back.
            return OnImplRemoving(impl);
        }


        internal static VogelModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            // Each call builds a new accessor rather than reusing an existing one.
            return new VogelModelSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// This member and the other explicit interface members forward to the single
        /// IImplVogelModel methods. Returning that result as IImplModelItem or IImplCompletionModel
        /// compiles only because IImplVogelModel derives from both interfaces, so every view yields
        /// the same objects.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Override to support unmapped attribute.
        /// </summary>
        /// <param name="propertyName">The name of the property to look up.</param>
        /// <param name="partName">the name of the part to work with.</param>
        /// <param name="attributeNames">the name of the attributes to set.</param>
        /// <returns>True if the property is mapped by this accessor.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName,
           out string partName,
           out IList<string> attributeNames)
        {
            // Each branch matches one property name and reports it with a null part name and
            // exactly one stored attribute name. Any name not matched falls through to the base
            // lookup.
            if (AbsoluteOpenFlowPotential_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new[] { AbsoluteOpenFlowPotential_PropertyName };

                return true;
            }

            if (VogelCoefficient_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new[] { VogelCoefficient_PropertyName };

                return true;
            }

            if (Meta_Oid_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new[] { Meta_Oid_PropertyName };

                return true;
            }

            // From here on, some properties map to attribute constants that differ from the
            // property constant itself. LObjectType and SDebug use their own _AttributeName
            // constants, so the two names can diverge.
            if (LObjectType_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new[] { LObjectType_AttributeName };

                return true;
            }

            if (SDebug_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new[] { SDebug_AttributeName };

                return true;
            }

            // The relative-path property is resolved to ResourceURI_AttributeName. __ResourceURI
            // below is resolved to its own property name constant instead.
            if (__ResourceRelPath_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new[] { ResourceURI_AttributeName };

                return true;
            }

            if (__ResourceName_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new[] { ResourceName_AttributeName };

                return true;
            }

            if (__ResourceURI_PropertyName == propertyName)
            {
                partName = null;
                attributeNames = new[] { __ResourceURI_PropertyName };

                return true;
            }

            // Any other name, including null (the equality tests above are then all false when the
            // constants are non-null), is left to the base class, which sets both out values and
            // the result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        protected override string[] GetPartConditionsAndParameters(string partName, 
                                                                   IModel metaModel, 
                                                                   IStructuredQueryFactory queryFactory, 
                                                                   GetSimpleTableReference getSimpleTableReference, 
                                                                    IDictionary<string, ISimpleTableReference> tableReferences, 
                                                                    IList<IValueOperand> parameterBindings, 
                                                                    IList<IConditional> conditions, 
                                                                    IList<IJoinedTableReference> joins,
                                                                    IList<string> otherAttributes)
        {

            // Requires metaModel to define TheThing_TypeName. getSimpleTableReference is called
            // for TheThing_AliasName on each call, whatever partName is.
            IEntityDefinition entityDef = metaModel.GetEntity(TheThing_TypeName);
            ISimpleTableReference mainTableReference = getSimpleTableReference(TheThing_AliasName, entityDef);
            bool isPartIsNullOrEmpty = string.IsNullOrEmpty(partName);
           
            // For every partName the result is an empty array, and none of the passed-in lists are
            // changed here.
            return new string[] { };
        }

        #endregion ImplAccessor Protected Members

        #region IAbstract*ImplAccessor Implementation

        /// <summary>
        /// Both HasImpl views ask the same underlying store, so an id answers the same through
        /// either interface.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        private void OnVogelModelImplRemoving(object sender, ImplDeletingEventArgs<IImplVogelModel> e)
        {
            // Converts the impl to its facade and asks the facade's accessor whether deletion may
            // proceed. A false answer cancels the removal through the event args. When no facade
            // comes back, the removal goes ahead without asking.
            VogelModel facade = Host.Admin.ToFacade<VogelModel>(e.Impl);
            Accessor<VogelModel, IImplVogelModel> accessor = (Accessor<VogelModel, IImplVogelModel>)Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
                return;
            }
        }

        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Reaches the rootPart overload below, so impls made through this interface are also
            // registered and get a facade.
            return MakeNewImpl(rootPart);
        }

        protected override IImplVogelModel MakeNewImpl(object[] initValuePairs)
        {
            // Unlike the rootPart overload, this builds the impl from initial values without
            // registering it in ImplCache or creating a facade here.
            return new VogelModelSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        protected override IImplVogelModel MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The cast requires rootPart to be a DataObject. Any other IDictionaryObjectEx throws
            // InvalidCastException before anything is registered.
            IImplVogelModel impl = new VogelModelSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            // Register new impl with the impl cache
            ImplCache.Register(impl);
            // This will force a new facade to be made
            Host.Admin.ToFacade<VogelModel>(impl);
            return impl;
        }

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Returns the nested QueryProcessor, so queries from this accessor use the VogelModel
            // criteria handling below.
            return new QueryProcessor(metaModel);
        }

        public override bool DeleteImpl(IImplVogelModel impl)
        {
            // The && chain short-circuits. An impl that is not good is left untouched and false is
            // returned. If VogelModelSeabedImpl.Delete returns false, the base removal is skipped.
            // Both casts require impl to be a VogelModelSeabedImpl that implements
            // IDomainObjectImpl, else InvalidCastException is thrown.
            return ((IDomainObjectImpl)impl).IsGood && ((VogelModelSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Created once when the type initialises and read only through DataModelType.
        /// </summary>
        private static StringDataModelType sADataModelType = new StringDataModelType(TheThing_TypeName);

        [ExcludeFromCodeCoverage]
        internal new partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Passes the meta model to the CompletionModel processor. The methods below read it
            /// back through Model.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            protected override string RootEntityTypeName
            {
                get
                {
                    // The root entity is the same type whose alias, TheThing_AliasName, every
                    // method below uses for its main table reference.
                    return TheThing_TypeName;
                }
            }

            /// <summary>
            /// Builds one condition on the AbsoluteOpenFlowPotential column of the TheThing alias.
            /// The caller must have set criteria.AbsoluteOpenFlowPotential and its Operator, since
            /// both are read without checks.
            /// </summary>
            protected IConditional GetAbsoluteOpenFlowPotential(VogelModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference mainTableReference = base.GetSimpleTableReference(TheThing_AliasName, Model.GetEntity(TheThing_TypeName));
                // IS_NULL and IS_NOT_NULL make a unary predicate and add no parameter binding.
                if (criteria.AbsoluteOpenFlowPotential.Operator == PredicateOperator.IS_NULL || criteria.AbsoluteOpenFlowPotential.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute(AbsoluteOpenFlowPotential_PropertyName), mainTableReference), criteria.AbsoluteOpenFlowPotential.Operator);
                    return conditional; 
                }
                // Other operators except BETWEEN and NOT_BETWEEN make a binary predicate. Its
                // parameter operand index is parameterBindings.Count taken before the value is
                // added, so it equals the slot the new binding takes. With two bindings already
                // present, the operand refers to index 2 and the value is appended as the third
                // entry.
                if (criteria.AbsoluteOpenFlowPotential.Operator != PredicateOperator.NOT_BETWEEN && criteria.AbsoluteOpenFlowPotential.Operator != PredicateOperator.BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute(AbsoluteOpenFlowPotential_PropertyName), mainTableReference), criteria.AbsoluteOpenFlowPotential.Operator, 
                                                                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Unit_MeterCubedPerDay_Name));
                    
                    // When set values are present they are bound together as one array value.
                    // Otherwise the single constraint value is bound, so this path always adds
                    // exactly one binding.
                    if (criteria.AbsoluteOpenFlowPotential.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.AbsoluteOpenFlowPotential.SetConstraintValues))));
                        
                    }
                    else
                    {
                        double constraintValue = criteria.AbsoluteOpenFlowPotential.SingletonConstraintValue;
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValue)));
                        
                    }
                    return conditional;
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN reach this branch and return null with no binding
                    // added.
                    return conditional; 
                }
            }

            protected override string[] GetConcreteSubtypeNames()
            {
                // Reports TheThing_TypeName as the only concrete subtype.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Same construction as GetAbsoluteOpenFlowPotential, applied to the VogelCoefficient
            /// column. The parameter operand is likewise typed DOUBLE with
            /// Unit_MeterCubedPerDay_Name, and the same index rule ties it to the binding added
            /// next.
            /// </summary>
            protected IConditional GetVogelCoefficient(VogelModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference mainTableReference = base.GetSimpleTableReference(TheThing_AliasName, Model.GetEntity(TheThing_TypeName));
                if (criteria.VogelCoefficient.Operator == PredicateOperator.IS_NULL || criteria.VogelCoefficient.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute(VogelCoefficient_PropertyName), mainTableReference), criteria.VogelCoefficient.Operator);
                    return conditional; 
                }
                if (criteria.VogelCoefficient.Operator != PredicateOperator.NOT_BETWEEN && criteria.VogelCoefficient.Operator != PredicateOperator.BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(mainTableReference.QueryEntity.GetAttribute(VogelCoefficient_PropertyName), mainTableReference), criteria.VogelCoefficient.Operator, 
                                                                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Unit_MeterCubedPerDay_Name));
                    
                    // As above, either the whole set is bound as one array value or the singleton
                    // value is bound, never both.
                    if (criteria.VogelCoefficient.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.VogelCoefficient.SetConstraintValues))));
                        
                    }
                    else
                    {
                        double constraintValue = criteria.VogelCoefficient.SingletonConstraintValue;
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValue)));
                        
                    }
                    return conditional;
                }
                else
                {
                    return conditional; 
                }
            }

            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entityDef = Model.GetEntity(TheThing_TypeName);
                // Rows are identified by the single Meta_Oid attribute on the TheThing alias.
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute(Meta_Oid_PropertyName), base.GetSimpleTableReference(TheThing_AliasName, entityDef)) };
            }

            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The cast requires xcriteria to be VogelModelAccessor.QueryCriteria, else
                // InvalidCastException is thrown.
                VogelModelAccessor.QueryCriteria criteria = (VogelModelAccessor.QueryCriteria)xcriteria;
                bool retVal = true;
                IEntityDefinition entityDef = null;
                ISimpleTableReference mainTableReference = null;
                
                // For each of the two attributes whose criterion object is set, a condition is
                // added only when it carries an operator. The ordering call runs whenever the
                // criterion exists, so a criterion with no operator can still sort the results.
                // These conditions and bindings are added before the base call, so they come first
                // in both lists.
                if (criteria.AbsoluteOpenFlowPotential != null)
                {
                    if (criteria.AbsoluteOpenFlowPotential.Operator != null)
                    {
                        AddIfNonNull(conditions, GetAbsoluteOpenFlowPotential(criteria, parameterBindings));
                    }
                    ISimpleTableReference absoluteOpenFlowPotential_attrib_mainTableReference = GetSimpleTableReference(TheThing_AliasName, Model.GetEntity(TheThing_TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(absoluteOpenFlowPotential_attrib_mainTableReference.QueryEntity.GetAttribute(AbsoluteOpenFlowPotential_PropertyName), absoluteOpenFlowPotential_attrib_mainTableReference),
                                            criteria.AbsoluteOpenFlowPotential.Ordering, criteria.AbsoluteOpenFlowPotential.OrderRank);
                }
                if (criteria.VogelCoefficient != null)
                {
                    if (criteria.VogelCoefficient.Operator != null)
                    {
                        AddIfNonNull(conditions, GetVogelCoefficient(criteria, parameterBindings));
                    }
                    ISimpleTableReference vogelCoefficient_attrib_mainTableReference = GetSimpleTableReference(TheThing_AliasName, Model.GetEntity(TheThing_TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(vogelCoefficient_attrib_mainTableReference.QueryEntity.GetAttribute(VogelCoefficient_PropertyName), vogelCoefficient_attrib_mainTableReference),
                                            criteria.VogelCoefficient.Ordering, criteria.VogelCoefficient.OrderRank);
                }
                
                // The base processor adds the criteria defined at the CompletionModel level, and
                // its result is what this method returns.
                retVal = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // After the base call, the TheThing alias entry in TableReferences is assigned a
                // newly created simple table reference for the root entity.
                TableReferences[TheThing_AliasName] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(TheThing_TypeName), TheThing_AliasName);
                entityDef = Model.GetEntity(TheThing_TypeName);
                mainTableReference = GetSimpleTableReference(TheThing_AliasName, entityDef);
                
                return retVal;
            }

            /// <summary>
            /// Single-entry array shared by all processors and returned as is by
            /// GetConcreteSubtypeNames.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { TheThing_TypeName };

        }

        #endregion
    }
}
