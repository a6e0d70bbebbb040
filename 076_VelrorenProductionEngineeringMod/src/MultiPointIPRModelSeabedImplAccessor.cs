/*
 * Maps IImplMultiPointIPRModel objects to the Seabed data store by creating, finding and deleting
 * implementation objects. The completion-model and model-item interfaces get the same objects by
 * casting the results of this accessor's own lookups and factories. A fixed set of property names
 * maps to single attributes of the same name with no part; any other name falls through to the
 * base mapping. Deletion is guarded twice: the removal event lets the facade accessor cancel, and
 * DeleteImpl needs the impl to be good and its own Delete to succeed before the base delete runs.
 * A nested query processor adapts the completion-model processor to this entity and its criteria.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// <b>MultiPointIPRModelSeabedImplAccessor</b> is the implementation accessor for IImplMultiPointIPRModel mapped to the Seabed data store.
    /// </summary>
    [Description("<b>MultiPointIPRModelSeabedImplAccessor</b> is the implementation accessor for IImplMultiPointIPRModel mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class MultiPointIPRModelSeabedImplAccessor : ImplAccessor<IImplMultiPointIPRModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// The constructor is private, so instances come only from Create. Subscribing here means
        /// every instance's ImplRemoving event reaches ms_OnImplDeleting, which can cancel the
        /// removal.
        /// </summary>
        private MultiPointIPRModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            base.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplMultiPointIPRModel>>(this.ms_OnImplDeleting);
        }

        #region Overriden members

        /// <seealso cref="ImplAccessor{T}.DataModelType"/>
        protected override StringDataModelType DataModelType
        {
            // Every instance returns the same static value, built once from the MultiPointIPRModel
            // entity name.
            get
            {
                return ms_DataModelType;
            }
        }

        /// <summary>
        /// Lets other classes in the assembly run the protected base removal check; the result is
        /// exactly what base.OnImplRemoving returns.
        /// </summary>
        internal bool OnImplRemovingForeign(IImplMultiPointIPRModel impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// The only way to build an accessor outside this class, because the constructor is
        /// private.
        /// </summary>
        internal static MultiPointIPRModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new MultiPointIPRModelSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Casts the result of the base GetImpl; a null result passes through the cast as null,
        /// while an object that does not implement the interface throws InvalidCastException.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return (IImplModelItem)GetImpl(id);
        }

        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(DurableId id)
        {
            return (IImplCompletionModel)GetImpl(id);
        }

        /// <seealso cref="ImplAccessor{T}.GetPartAndAttributeForProperty(string, out string, out IList{string})"/>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Each recognised name yields a null part name and a one-element attribute list
            // holding that same name, and returns true; for example, a propertyName equal to
            // IConstants.Kv gives attributeNames { IConstants.Kv }. The comparisons use string ==,
            // so they are ordinal and case-sensitive.
            if (IConstants.Name == propertyName)
            {
                partName = null;
                attributeNames = new string[] { IConstants.Name };
                return true;
            }
            if (IConstants.OperatorPoint_LeafDepc_MdObsId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { IConstants.OperatorPoint_LeafDepc_MdObsId };
                return true;
            }
            if (IConstants.Description == propertyName)
            {
                partName = null;
                attributeNames = new string[] { IConstants.Description };
                return true;
            }
            if (IConstants.DatumPressure == propertyName)
            {
                partName = null;
                attributeNames = new string[] { IConstants.DatumPressure };
                return true;
            }
            if (IConstants.Kv == propertyName)
            {
                partName = null;
                attributeNames = new string[] { IConstants.Kv };
                return true;
            }
            #region ASV Handling
            if (IConstants.IsAsv4Tc == propertyName)
            {
                partName = null;
                attributeNames = new string[] { IConstants.IsAsv4Tc };
                return true;
            }
            #endregion
            // Default
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <seealso cref="ImplAccessor{T}.GetPartConditionsAndParameters(string, IModel, IStructuredQueryFactory, GetSimpleTableReference, IDictionary{string, ISimpleTableReference}, IList{IValueOperand}, IList{IConditional}, IList{IJoinedTableReference}, IList{string})"/>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity(IConstants.MultiPointIPRModel);
            ISimpleTableReference tableReference = getSimpleTableReference(IConstants.RootItemDEntityName, entity);

            // Returns an empty array for every partName.
            return new string[0];
        }

        #region IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem> implementation

        /// <seealso cref="IAbstractEntityImplAccessor{T}.HasImpl(DurableId)"/>
        bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(DurableId id)
        {
            // Both interface views forward to the same base check, so they always agree on whether
            // an id exists.
            return HasImpl(id);
        }

        /// <seealso cref="IAbstractEntityImplAccessor{T}.HasImpl(DurableId)"/>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        /// <summary>
        /// Gets the facade and the facade accessor for the impl being removed. The removal is
        /// cancelled only when a facade exists and its accessor's OnFacadeDeleting returns false;
        /// when ToFacade returns null, the removal goes ahead without consulting the accessor.
        /// </summary>
        private void ms_OnImplDeleting(object sender, ImplDeletingEventArgs<IImplMultiPointIPRModel> e)
        {
            MultiPointIPRModel facade = this.Host.Admin.ToFacade<MultiPointIPRModel>(e.Impl);
            Accessor<MultiPointIPRModel, IImplMultiPointIPRModel> facAccessor
                = (Accessor<MultiPointIPRModel, IImplMultiPointIPRModel>)
                this.Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && !facAccessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }

        /// <seealso cref="IAbstractEntityImplAccessor{T}.MakeNewImpl(IDictionaryObjectEx)"/>
        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Goes through the protected rootPart overload, so the new impl is registered and
            // given a facade before the cast.
            return (IImplCompletionModel)MakeNewImpl(rootPart);
        }

        /// <seealso cref="ImplAccessor{T}.MakeNewImpl(object[])"/>
        protected override IImplMultiPointIPRModel MakeNewImpl(object[] initValuePairs)
        {
            // Builds the impl from init value pairs. Unlike the rootPart overload, it does not
            // register the impl in ImplCache or call ToFacade here.
            return new MultiPointIPRModelSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <seealso cref="IAbstractEntityImplAccessor{T}.MakeNewImpl(IDictionaryObjectEx)"/>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {

            // Also uses the protected overload, so the model-item view gets the same registration
            // and facade creation.
            return (IImplModelItem)MakeNewImpl((IDictionaryObjectEx)rootPart);
        }

        /// <seealso cref="ImplAccessor{T}.MakeNewImpl(IDictionaryObjectEx)"/>
        protected override IImplMultiPointIPRModel MakeNewImpl(IDictionaryObjectEx rootPart)
        {

            // rootPart must be a DataObject, or the cast throws InvalidCastException. The impl is
            // registered in ImplCache and then passed to ToFacade; the facade returned is not
            // kept, and the impl itself is returned.
            IImplMultiPointIPRModel impl = new MultiPointIPRModelSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);
            this.Host.Admin.ToFacade<MultiPointIPRModel>(impl);

            return impl;
        }

        /// <seealso cref="ImplAccessor{T}.MakeQueryProcessor(IModel)"/>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Each call returns a new processor bound to the given metamodel.
            return new MultiPointIPRModelSeabedImplAccessor.QueryProcessor(metaModel);
        }

        /// <seealso cref="ImplAccessor{T}.DeleteImpl(T)"/>
        public override bool DeleteImpl(IImplMultiPointIPRModel impl)
        {
            // The && chain stops at the first false. An impl that is not good returns false
            // without calling Delete or the base, and a failed Delete skips the base delete. The
            // cast requires a MultiPointIPRModelSeabedImpl.
            return impl.IsGood && ((MultiPointIPRModelSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }


        #endregion

        /// <summary>
        /// A static field, so all accessor instances share one StringDataModelType.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType(IConstants.MultiPointIPRModel);

        /// <summary>
        /// Inherits the completion-model query processor and narrows the root entity type and
        /// subtype list to MultiPointIPRModel.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Create an instance.
            /// </summary>
            /// <param name="metaModel">The IModel being used by the ODT system.</param>
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {

            }

            #region Overrides of CompletionModelSeabedImplAccessor.QueryProcessor

            protected override string RootEntityTypeName
            {
                get
                {
                    // The root entity name reported to the base processor for this entity's
                    // queries.
                    return IConstants.MultiPointIPRModel;
                }
            }

            /// <seealso cref="AbstractQueryProcessor.GetConcreteSubtypeNames()"/>
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Required to process all the concrete sub types")]
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the same static array on every call, not a copy, so all processors share
                // its contents.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Gets the conditional expression for the InflowData criterion in the MultiPointIPRModelAccessor.QueryCriteria.
            /// </summary>
            /// <param name="criteria">The MultiPointIPRModelAccessor.QueryCriteria</param>
            /// <param name="parameterBindings">The list of parameter bindings.</param>
            /// <returns>Always null; no condition is built.</returns>
            protected IConditional GetInflowData(MultiPointIPRModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition metaModelEntity = Model.GetEntity(IConstants.MultiPointIPRModel);
                ISimpleTableReference dataTableReference = GetSimpleTableReference(IConstants.RootItemDEntityName, metaModelEntity);

                IModel metaModel = this.Model;

                return null;

                #endregion
            }

            /// <seealso cref="AbstractQueryProcessor.GetPrimaryKeyAttributes()"/>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The primary key is a single operand: the Name attribute on the root item table
                // reference, so rows of this entity are keyed by Name alone.
                IEntityDefinition entity = this.Model.GetEntity(IConstants.MultiPointIPRModel);
                return new IOperand[] { AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(IConstants.Name), GetSimpleTableReference(IConstants.RootItemDEntityName, entity)) };
            }

            /// <summary>
            /// Implementation of query factory.
            /// </summary>
            /// <param name="xcriteria">The query criteria.</param>
            /// <param name="conditions">The collection of conditions on which to query.</param>
            /// <param name="parameterBindings">The collection of parameter bindings for the conditions.</param>
            /// <returns>true if query is made from the criteria; false if executing the query would return no results.</returns>
            /// <reqfunc>6.1.5.1 Add Query per Criteria for BatchRemap Support</reqfunc>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory factory = new StructuredQueryFactory();
                // xcriteria must be a MultiPointIPRModelAccessor.QueryCriteria, or the cast throws
                // InvalidCastException. The initial true in success is always overwritten by the
                // base call, so the return value reflects only the base criteria handling.
                MultiPointIPRModelAccessor.QueryCriteria criteria = (MultiPointIPRModelAccessor.QueryCriteria)xcriteria;
                bool success = true;
                // With no InflowData criterion, nothing is added here and control goes straight to
                // the base call.
                if (criteria.InflowData != null)
                {
                    if (criteria.InflowData.Operator != null)
                    {
                        // AddIfNonNull appends the InflowData condition only when GetInflowData
                        // returns one, and this is tried only when an operator was set.
                        AddIfNonNull(conditions, GetInflowData(criteria, parameterBindings));
                    }
                    if (criteria.InflowData.Ordering != Ordering.NoOrdering)
                    {
                        throw new NotImplementedException();
                    }
                }
                // The base processor adds the conditions and bindings for the inherited
                // completion-model criteria to the same lists.
                success = base.MakeQueryFromCriteria(criteria, conditions, parameterBindings);

                // Runs after the base call, so the entry under RootItemDEntityName becomes a fresh
                // table reference for the MultiPointIPRModel entity, replacing any reference the
                // base stored under that key.
                TableReferences[IConstants.RootItemDEntityName] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(IConstants.MultiPointIPRModel), IConstants.RootItemDEntityName);

                IEntityDefinition metaModelEntity = Model.GetEntity(IConstants.MultiPointIPRModel);
                ISimpleTableReference dataTableReference = GetSimpleTableReference(IConstants.RootItemDEntityName, metaModelEntity);
               

                return success;
            }

            /// <summary>
            /// Holds exactly one name, so this processor treats MultiPointIPRModel as its only
            /// concrete subtype; the trailing comma is legal C# array syntax.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[]
                {
                    IConstants.MultiPointIPRModel,
                };

            #endregion
        }
    }
}
