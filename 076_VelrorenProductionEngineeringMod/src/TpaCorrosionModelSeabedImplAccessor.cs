/*
 * Maps the TpaCorrosionModel entity onto the Seabed data store: it creates and deletes impl
 * objects, resolves property names to stored attributes, and builds query predicates from typed
 * criteria. Instances come only from Create, whose private constructor hooks OnImplRemovingHandler
 * so that a facade's accessor can veto removal. Queries go through the nested QueryProcessor made
 * by MakeQueryProcessor. Its MakeQueryFromCriteria walks five criteria in a set order, and each
 * Get* method appends a conditional plus, when a value is compared, one parameter binding whose
 * index is the binding count at creation. The base processor adds its own filters afterwards, and
 * the explicit IAbstractEntityImplAccessor members forward to the typed members.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>TpaCorrosionModelSeabedImplAccessor</b> is the implementation accessor for IImplTpaCorrosionModel mapped to the Seabed data store.
    /// </summary>
    [Description("<b>TpaCorrosionModelSeabedImplAccessor</b> is the implementation accessor for IImplTpaCorrosionModel mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]      
    public partial class TpaCorrosionModelSeabedImplAccessor : ImplAccessor<IImplTpaCorrosionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Construction
        /// <summary>
        /// Private so that instances are made only through Create; the base receives the data
        /// source, host and association service, and the removal hook is attached here once per
        /// instance.
        /// </summary>
        private TpaCorrosionModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService): base(dataSource, host, associationService)
        {
            // Subscribing in the constructor means every accessor routes ImplRemoving through the
            // facade check in OnImplRemovingHandler from its first use.
            this.ImplRemoving += OnImplRemovingHandler;
        }
        #endregion

        /// <summary>
        /// Get the data model type.
        /// </summary>
        protected override StringDataModelType DataModelType 
        {
            get 
            {                
                // Returns the shared static instance built once from the entity name, so every
                // accessor reports the same object rather than a new one per call.
                return s_dataTypeInst;
            }
        }

        /// <summary>
        /// Gives internal callers access to the inherited OnImplRemoving check for a given impl and
        /// returns its result unchanged.
        /// </summary>
        internal bool OnImplRemoving_FacadeObjectCalled(IImplTpaCorrosionModel impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Sole way to construct the accessor from outside, since the constructor is private; each
        /// call yields a new instance with its own handler subscription.
        /// </summary>
        internal static TpaCorrosionModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host,IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {            
            return new TpaCorrosionModelSeabedImplAccessor(dataSource, host, associationService);
        }
        
        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        /// <summary>
        /// Lets code that holds the accessor as an IAbstractEntityImplAccessor of IImplModelItem
        /// look up an impl by durable id; the typed result is returned as the wider interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Each of the ten recognised property names maps to a null part name and a fresh
        /// one-element array holding the same attribute constant. For example, a propertyName equal
        /// to Attributes.FluidVelocity returns true with partName null and attributeNames
        /// containing only Attributes.FluidVelocity. The string == compare is ordinal and
        /// case-sensitive, so a name differing only in case is not matched here.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (TpaCorrosionModelAccessor.Attributes.CorrosionAssessmentYear == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.CorrosionAssessmentYear };
                return true;
            }
            if (TpaCorrosionModelAccessor.Attributes.FluidVelocity == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.FluidVelocity };
                return true;
            }
            if (TpaCorrosionModelAccessor.Attributes.ItemSourceDOGId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.ItemSourceDOGId };
                return true;
            }
            if (TpaCorrosionModelAccessor.Attributes.Name == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.Name };
                return true;
            }
            if (TpaCorrosionModelAccessor.Attributes.OxygenConcentration == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.OxygenConcentration };
                return true;
            }
            if (TpaCorrosionModelAccessor.Attributes.OxygenOrBacteria == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.OxygenOrBacteria };
                return true;
            }
            if (TpaCorrosionModelAccessor.Attributes.PipeDeploymentYear == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.PipeDeploymentYear };
                return true;
            }
            if (TpaCorrosionModelAccessor.Attributes.PowderOrDebris == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.PowderOrDebris };
                return true;
            }
            if (TpaCorrosionModelAccessor.Attributes.PreExistingDamage == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.PreExistingDamage };
                return true;
            }
            if (TpaCorrosionModelAccessor.Attributes.TotalCorrosionAnnualizedRate == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TpaCorrosionModelAccessor.Attributes.TotalCorrosionAnnualizedRate };
                return true;
            }
            // Any name not matched above, including null, is left to the base implementation,
            // which must also assign both out parameters.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);

        }
        
        /// <summary>
        /// filters an abstract entity's part list 
        /// </summary>
        /// <remarks>
        /// <para>
        /// the filter implements part subsetting for an abstract entity 
        /// which the inheriting classes may choose to use 
        /// for the <see cref="M: Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor.MakeFetchPartConditionsAndParameters(System.Collections.Generic.IList{System.String}, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor{Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem}.GetSimpleTableReference,System.Collections.Generic.IDictionary{System.String, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference},System.Collections.Generic.IDictionary{System.String, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference},System.Collections.Generic.IList{Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand},System.Collections.Generic.IList{Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional},System.Collections.Generic.IList{Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference},System.Collections.Generic.IList{System.String})" />
        /// or <see cref="M: Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor.MakeRefreshPartConditionsAndParameters(System.Collections.Generic.IList{System.String}, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor{Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem}.GetSimpleTableReference,System.Collections.Generic.IDictionary{System.String, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference},System.Collections.Generic.IDictionary{System.String, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference},System.Collections.Generic.IList{Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand},System.Collections.Generic.IList{Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional},System.Collections.Generic.IList{Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference},System.Collections.Generic.IList{System.String})" />
        /// overrides.
        /// </para>
        /// <para>
        /// Custom logic may be used to map entity names to tables
        /// if the names of entities/tables change in the metamodel.
        /// </para>
        /// </remarks>
        /// <param name="partName">The name of the part to filter.</param>
        /// <param name="metaModel">The model used to resolve entity names when mapping parts to modelobject tables.</param>
        /// <param name="queryFactory">A structured query factory</param>
        /// <param name="getSimpleTableReference">The lazy initializer of the simple table references</param>
        /// <param name="tableReferences">A collection to accumulate additional simple table references needed for fetching parts.</param>
        /// <param name="parameterBindings">A collection of query parameter bindings.</param>
        /// <param name="conditions">A list of conditionals fordetermining which parts to fetch.</param>
        /// <param name="joins">A list of joins required to to fetch conditional parameters</param>
        /// <param name="otherAttributes">A list of additional attributes required</param>
        /// <returns>An array of partnames. Sbclasses may subset some or all of the names supplies as a parameter.</returns>  
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplTpaCorrosionModel>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition hmentity = metaModel.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName);
            ISimpleTableReference table = getSimpleTableReference(SimpleTableReferenceName, hmentity);

            // An empty array means no part names are kept for this entity whatever partName is
            // passed, and nothing is added to conditions, joins, parameterBindings or
            // otherAttributes here.
            return new string[0];
        }

        /// <summary>
        /// Forwards to the inherited HasImpl so the abstract-entity interface answers existence
        /// checks the same way as the typed accessor.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        
        #endregion

        /// <summary>
        /// Runs on ImplRemoving: the impl is turned into its facade and the facade's accessor is
        /// asked whether deletion may go ahead.
        /// </summary>
        void OnImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplTpaCorrosionModel> e)
        {
            TpaCorrosionModel facadeObject = Host.Admin.ToFacade<TpaCorrosionModel>(e.Impl);
            // The cast requires the host to return an Accessor of TpaCorrosionModel and
            // IImplTpaCorrosionModel; any other accessor type throws InvalidCastException.
            Accessor<TpaCorrosionModel, IImplTpaCorrosionModel> accessor = (Accessor<TpaCorrosionModel, IImplTpaCorrosionModel>)Host.Admin.GetFacadeAccessor(e.Impl);
            // When no facade exists the && stops before accessor is used and removal proceeds;
            // only a facade whose accessor answers false from OnFacadeDeleting cancels the event.
            if (facadeObject != null && !accessor.OnFacadeDeleting(facadeObject))
            {
                e.SetCancelled();
            }
        }
        /// <summary>
        /// This API supports the Seabed framework and is not intended to be called directly from your code.
        /// Makes the ots impl.
        /// </summary>
        /// <param name="initValuePairs">The init value pairs.</param>
        /// <returns></returns>
        protected override IImplTpaCorrosionModel MakeNewImpl(object[] initValuePairs)
        {
            // Builds an impl from initial name-value pairs with the shared cache, this accessor
            // and the data source; unlike the root-part overload it does not register the impl in
            // ImplCache or request a facade here.
            return new TpaCorrosionModelSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// This API supports the Seabed framework and is not intended to be called directly from your code.
        /// </summary>
        /// <param name="rootPart">The root part.</param>
        /// <returns></returns>
        protected override IImplTpaCorrosionModel MakeNewImpl(IDictionaryObjectEx rootPart)
        {            
            // Wraps a loaded root part; the IDictionaryObjectEx is cast to IDictionaryObject for
            // the impl constructor.
            IImplTpaCorrosionModel impl = new TpaCorrosionModelSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
            // Registration comes before the facade request, so the impl is already in ImplCache
            // when ToFacade runs.
            ImplCache.Register(impl);
            // The facade returned here is not kept; the call is made before the impl is handed
            // back to the caller.
            Host.Admin.ToFacade<TpaCorrosionModel>(impl);
            return impl;
        }

        /// <summary>
        /// Exposes the root-part factory through the abstract-entity interface, so the same
        /// registration and facade steps run on either path.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        
        /// <summary>
        /// This API supports the Seabed framework and is not intended to be called directly from your code.
        /// </summary>
        /// <param name="metaModel">The meta model.</param>
        /// <returns></returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {            
            // Each call creates a new nested QueryProcessor over the given meta model; this
            // accessor keeps no processor of its own.
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Delete an instance from the data store.
        /// </summary>
        /// <param name="impl">The instance to delete.</param>
        public override bool DeleteImpl(IImplTpaCorrosionModel impl)
        {
            // The && chain runs left to right and stops at the first false: an impl that is not
            // IsGood is never deleted, and base.DeleteImpl runs only after the Seabed impl's own
            // Delete succeeds. The cast expects a TpaCorrosionModelSeabedImpl, the type both
            // MakeNewImpl overloads create.
            return impl.IsGood && ((TpaCorrosionModelSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Static readonly, so one instance keyed by the entity name is created with the type and
        /// shared by all accessors.
        /// </summary>
        private static readonly StringDataModelType s_dataTypeInst = new StringDataModelType(TpaCorrosionModelAccessor.EntityDef.EntityName);
       
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region Construction
            /// <summary>
            /// Forwards the meta model to the ModelItem processor this class extends.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel){}
            #endregion
            #region Overrided methods
            protected override string RootEntityTypeName
            {
                get
                {
                    // Queries are rooted on the TpaCorrosionModel entity name, the same name used
                    // for every table reference in this processor.
                    return TpaCorrosionModelAccessor.EntityDef.EntityName;
                }
            }
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the static one-entry array holding only the root entity name, so the
                // entity is its own sole concrete subtype; the same array instance is returned on
                // every call.
                return ms_ConcreteSubtypeNames;
            }
            #endregion
            
            #region Predicate Criteria Methods


            /// <summary>
            /// Builds the filter for the assessment year by operator. IS_NULL and IS_NOT_NULL give
            /// a unary predicate and add no binding. BETWEEN and NOT_BETWEEN build nothing and
            /// return null. Any other operator gives a binary predicate against an INTEGER
            /// parameter named p.
            /// </summary>
            protected IConditional GetCorrosionAssessmentYear(TpaCorrosionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference table = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                
                if ((criteria.CorrosionAssessmentYear.Operator == PredicateOperator.IS_NULL) || (criteria.CorrosionAssessmentYear.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.CorrosionAssessmentYear), table), criteria.CorrosionAssessmentYear.Operator);
                    return condition;
                }
                if ((criteria.CorrosionAssessmentYear.Operator != PredicateOperator.BETWEEN) && (criteria.CorrosionAssessmentYear.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is read from parameterBindings.Count before the value is
                    // added, so index and binding position match: with two bindings already
                    // present, the operand gets index 2 and the value added next lands at position
                    // 2.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.CorrosionAssessmentYear), table), criteria.CorrosionAssessmentYear.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "p"));

                    if (criteria.CorrosionAssessmentYear.SetConstraintValues != null)
                    {
                        // A set is bound as a single array value under one parameter index; the
                        // cast through Array only succeeds when SetConstraintValues really is an
                        // int[], otherwise InvalidCastException is thrown.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])(Array)criteria.CorrosionAssessmentYear.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the single constraint value is bound instead, so exactly
                        // one binding is added per call on this path.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CorrosionAssessmentYear.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }
            /// <summary>
            /// Same three-way split as the year filter, but this attribute is a boolean compared as
            /// INTEGER, so every bound value goes through ConvertToInt32Internal first.
            /// </summary>
            protected IConditional GetOxygenOrBacteria(TpaCorrosionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference table = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                
                if ((criteria.OxygenOrBacteria.Operator == PredicateOperator.IS_NULL) || (criteria.OxygenOrBacteria.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.OxygenOrBacteria), table), criteria.OxygenOrBacteria.Operator);
                    return condition;
                }
                if ((criteria.OxygenOrBacteria.Operator != PredicateOperator.BETWEEN) && (criteria.OxygenOrBacteria.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.OxygenOrBacteria), table), criteria.OxygenOrBacteria.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "p"));

                    if (criteria.OxygenOrBacteria.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.OxygenOrBacteria.SetConstraintValues.Count];
                        // The set must be a List of bool for this cast to succeed; values is sized
                        // to its count so each converted flag keeps its position.
                        List<bool> valueList = (List<bool>)criteria.OxygenOrBacteria.SetConstraintValues;
                        for (int i = 0; i < criteria.OxygenOrBacteria.SetConstraintValues.Count; i++)
                        {
                            values[i] = TpaCorrosionModelSeabedImpl.ConvertToInt32Internal(valueList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // A single flag is converted the same way, keeping the bound value
                        // consistent with the INTEGER parameter type declared above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TpaCorrosionModelSeabedImpl.ConvertToInt32Internal(criteria.OxygenOrBacteria.SingletonConstraintValue))));
                    }
                    return condition;
                }
                return condition;
            }
            /// <summary>
            /// Mirrors GetCorrosionAssessmentYear for the deployment year: unary predicate for the
            /// null checks, null for the between operators, otherwise one INTEGER parameter and one
            /// binding.
            /// </summary>
            protected IConditional GetPipeDeploymentYear(TpaCorrosionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference table = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                
                if ((criteria.PipeDeploymentYear.Operator == PredicateOperator.IS_NULL) || (criteria.PipeDeploymentYear.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.PipeDeploymentYear), table), criteria.PipeDeploymentYear.Operator);
                    return condition;
                }
                if ((criteria.PipeDeploymentYear.Operator != PredicateOperator.BETWEEN) && (criteria.PipeDeploymentYear.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.PipeDeploymentYear), table), criteria.PipeDeploymentYear.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "p"));

                    if (criteria.PipeDeploymentYear.SetConstraintValues != null)
                    {
                        // As for the assessment year, the set binds as one int[] value, and the
                        // cast fails at run time for any other collection type.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])(Array)criteria.PipeDeploymentYear.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PipeDeploymentYear.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }
            /// <summary>
            /// Boolean filter built like GetOxygenOrBacteria: each value is converted to an integer
            /// before binding, and the between operators yield null.
            /// </summary>
            protected IConditional GetPowderOrDebris(TpaCorrosionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference table = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                
                if ((criteria.PowderOrDebris.Operator == PredicateOperator.IS_NULL) || (criteria.PowderOrDebris.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.PowderOrDebris), table), criteria.PowderOrDebris.Operator);
                    return condition;
                }
                if ((criteria.PowderOrDebris.Operator != PredicateOperator.BETWEEN) && (criteria.PowderOrDebris.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.PowderOrDebris), table), criteria.PowderOrDebris.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "p"));

                    if (criteria.PowderOrDebris.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.PowderOrDebris.SetConstraintValues.Count];
                        // Throws InvalidCastException unless the set is a List of bool.
                        List<bool> valueList = (List<bool>)criteria.PowderOrDebris.SetConstraintValues;
                        for (int i = 0; i < criteria.PowderOrDebris.SetConstraintValues.Count; i++)
                        {
                            values[i] = TpaCorrosionModelSeabedImpl.ConvertToInt32Internal(valueList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TpaCorrosionModelSeabedImpl.ConvertToInt32Internal(criteria.PowderOrDebris.SingletonConstraintValue))));
                    }
                    return condition;
                }
                return condition;
            }
            /// <summary>
            /// Boolean filter built like the other flag filters; IS_NULL and IS_NOT_NULL add no
            /// parameter, so they do not shift the indices of parameters created after them.
            /// </summary>
            protected IConditional GetPreExistingDamage(TpaCorrosionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference table = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                
                if ((criteria.PreExistingDamage.Operator == PredicateOperator.IS_NULL) || (criteria.PreExistingDamage.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.PreExistingDamage), table), criteria.PreExistingDamage.Operator);
                    return condition;
                }
                if ((criteria.PreExistingDamage.Operator != PredicateOperator.BETWEEN) && (criteria.PreExistingDamage.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.PreExistingDamage), table), criteria.PreExistingDamage.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "p"));

                    if (criteria.PreExistingDamage.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.PreExistingDamage.SetConstraintValues.Count];
                        List<bool> valueList = (List<bool>)criteria.PreExistingDamage.SetConstraintValues;
                        for (int i = 0; i < criteria.PreExistingDamage.SetConstraintValues.Count; i++)
                        {
                            values[i] = TpaCorrosionModelSeabedImpl.ConvertToInt32Internal(valueList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // Exactly one binding is added on this path, matching the single parameter
                        // operand created with index parameterBindings.Count.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TpaCorrosionModelSeabedImpl.ConvertToInt32Internal(criteria.PreExistingDamage.SingletonConstraintValue))));
                    }
                    return condition;
                }
                return condition;
            }
            #endregion
            
            #region IImplAccessor implementations
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition hmentity = Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName);
                // The key is returned as a one-element array holding the ItemSourceDOGId attribute
                // on the root table reference.
                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(hmentity.GetAttribute(TpaCorrosionModelAccessor.Attributes.ItemSourceDOGId),GetSimpleTableReference(SimpleTableReferenceName,hmentity)),
                };
            }
            /// <summary>
            /// Fills conditions and parameterBindings from the typed criteria, then lets the base
            /// processor add its own. The five attributes are visited as OxygenOrBacteria,
            /// PreExistingDamage, PowderOrDebris, PipeDeploymentYear, CorrosionAssessmentYear, and
            /// that order decides parameter indices: with empty lists, an OxygenOrBacteria equality
            /// filter and a PipeDeploymentYear comparison get indices 0 and 1.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                // Throws InvalidCastException when criteria of another type are passed.
                TpaCorrosionModelAccessor.QueryCriteria criteria = (TpaCorrosionModelAccessor.QueryCriteria)xcriteria;
                bool promoteDistinctMember = true;
                
                if(criteria.OxygenOrBacteria != null){
                    // A criterion that is present but has no operator contributes no filter, yet
                    // still reaches the ordering step below.
                    if (criteria.OxygenOrBacteria.Operator != null){
                        AddIfNonNull(conditions, GetOxygenOrBacteria(criteria, parameterBindings));
                    }
                    ISimpleTableReference oxygenOrBacteriaTable = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                    // Ordering and OrderRank are passed on for every present criterion, whether or
                    // not a filter was added for it.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(oxygenOrBacteriaTable.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.OxygenOrBacteria), oxygenOrBacteriaTable), criteria.OxygenOrBacteria.Ordering, criteria.OxygenOrBacteria.OrderRank);
                }
               
                if (criteria.PreExistingDamage != null){
                    if (criteria.PreExistingDamage.Operator != null){
                        AddIfNonNull(conditions, GetPreExistingDamage(criteria, parameterBindings));
                    }
                    ISimpleTableReference preExistingDamageTable = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(preExistingDamageTable.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.PreExistingDamage), preExistingDamageTable), criteria.PreExistingDamage.Ordering, criteria.PreExistingDamage.OrderRank);
                }
               
                if (criteria.PowderOrDebris != null){
                    if (criteria.PowderOrDebris.Operator != null){
                        AddIfNonNull(conditions, GetPowderOrDebris(criteria, parameterBindings));
                    }
                    ISimpleTableReference powderOrDebrisTable = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(powderOrDebrisTable.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.PowderOrDebris), powderOrDebrisTable), criteria.PowderOrDebris.Ordering, criteria.PowderOrDebris.OrderRank);
                }
               
                if (criteria.PipeDeploymentYear != null){
                    if (criteria.PipeDeploymentYear.Operator != null){
                        AddIfNonNull(conditions, GetPipeDeploymentYear(criteria, parameterBindings));
                    }
                    ISimpleTableReference pipeDeploymentYearTable = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(pipeDeploymentYearTable.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.PipeDeploymentYear), pipeDeploymentYearTable), criteria.PipeDeploymentYear.Ordering, criteria.PipeDeploymentYear.OrderRank);
                }
               
                // CorrosionAssessmentYear is handled last of the five, so its parameter, if any,
                // follows those of the other four.
                if (criteria.CorrosionAssessmentYear != null){
                    if (criteria.CorrosionAssessmentYear.Operator != null){
                        AddIfNonNull(conditions, GetCorrosionAssessmentYear(criteria, parameterBindings));
                    }
                    ISimpleTableReference corrosionAssessmentYearTable = GetSimpleTableReference(SimpleTableReferenceName, Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(corrosionAssessmentYearTable.QueryEntity.GetAttribute(TpaCorrosionModelAccessor.Attributes.CorrosionAssessmentYear), corrosionAssessmentYearTable), criteria.CorrosionAssessmentYear.Ordering, criteria.CorrosionAssessmentYear.OrderRank);
                }
                
                // The base call runs after this class's filters, so any parameters it binds take
                // indices after those added above; its result becomes the return value.
                promoteDistinctMember = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings); 
                // After the base call, the root entry in TableReferences is replaced with a newly
                // created simple table reference for the entity under SimpleTableReferenceName.
                TableReferences[SimpleTableReferenceName] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName), SimpleTableReferenceName);
                
                IEntityDefinition hmentity = Model.GetEntity(TpaCorrosionModelAccessor.EntityDef.EntityName);
                ISimpleTableReference table = GetSimpleTableReference(SimpleTableReferenceName, hmentity);
                
                
                return promoteDistinctMember;
            }
            #endregion
            /// <summary>
            /// Static and shared by every processor instance; holds only the root entity name.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { TpaCorrosionModelAccessor.EntityDef.EntityName };

        }
    }
}
