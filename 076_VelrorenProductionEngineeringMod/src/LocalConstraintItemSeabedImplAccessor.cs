using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using StandardDomain = Velroren.Production.Engineering.Model.StandardDomain;

 namespace Velroren.Production.Engineering.Model.StandardDomain
 {
    /// <summary>
    /// <b>LocalConstraintItemSeabedImplAccessor</b> is the implementation accessor for IImplLocalConstraintItem mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>LocalConstraintItemSeabedImplAccessor</b> is the implementation accessor for IImplLocalConstraintItem mapped to the Seabed data store.")]
    public partial class LocalConstraintItemSeabedImplAccessor : ImplAccessor<IImplLocalConstraintItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private LocalConstraintItemSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += delegate(object sender, ImplDeletingEventArgs<IImplLocalConstraintItem> e)
                                {
                                    LocalConstraintItem facade = Host.Admin.ToFacade<LocalConstraintItem>(e.Impl);
                                    var accessor = (Accessor<LocalConstraintItem, IImplLocalConstraintItem>) Host.Admin.GetFacadeAccessor(e.Impl);
                                    if (null != facade) // if there exists a facade implementation for the domain object impl.
                                    {
                                        if (!accessor.OnFacadeDeleting(facade))
                                        {
                                            e.SetCancelled();
                                        }
                                    }
                                };
        }

        protected override StringDataModelType DataModelType { get { return dataModelType; } }
        internal bool RaiseImplRemoving(IImplLocalConstraintItem impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Creates a new accessor instance.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="host">The domain object host.</param>
        /// <param name="associationService">The association service.</param>
        /// <returns>The new accessor.</returns>
        internal static LocalConstraintItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new LocalConstraintItemSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Gets the implementation instance of IImplLocalConstraintItem with the specified id.
        /// </summary>
        /// <param name="id">The durable identity of the required item.</param>
        /// <returns>The item if found; null otherwise.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Gets the implementation instance of IImplLocalConstraintItem with the specified id.
        /// </summary>
        /// <param name="id">The durable identity of the required item.</param>
        /// <returns>The item if found; null otherwise.</returns>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>
        /// Get the implementation property name and attribute name for a specified facade property name.
        /// </summary>
        /// <param name="propertyName">The name of the property to be mapped.</param>
        /// <param name="partName">Contains the name of the impl part on return if the method succeeds.</param>
        /// <param name="attributeNames">Contains the list of data source attribute names on return if the method succeeds.</param>
        /// <returns>true if the method succeeds; false otherwise.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (LocalConstraintItem.PropertyNames.Calc == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Calc };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Checksum == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Checksum };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Comment == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Comment };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.CompilableCommentDisplay == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.CompilableCommentDisplay };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.CompilableCommentEdit == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.CompilableCommentEdit };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ConsoleWindowEditorAdditionalProperties == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ConsoleWindowEditorAdditionalProperties };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.CreatedBy == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.CreatedBy };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.DateCreated == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.DateCreated };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.DateLastModified == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.DateLastModified };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Filename == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Filename };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ID == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ID };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.LastModifiedBy == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.LastModifiedBy };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Lock == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Lock };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Name == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Name };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.NewChecksum == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.NewChecksum };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.NewCompilableCommentDisplay == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.NewCompilableCommentDisplay };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.NewCompilableCommentEdit == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.NewCompilableCommentEdit };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.NewConsoleWindowEditorAdditionalProperties == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.NewConsoleWindowEditorAdditionalProperties };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.NewExpansionEvents == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.NewExpansionEvents };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Origin == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Origin };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.OriginalID == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.OriginalID };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.OwnerInstance == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.OwnerInstance };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Payload == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Payload };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.PropertiesOverride == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.PropertiesOverride };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Status == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Status };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Temperature == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Temperature };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Threshold == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Threshold };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ValueChecksum == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ValueChecksum };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.Version == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.Version };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ValueDwyerNumber == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ValueDwyerNumber };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ValueErrorCount == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ValueErrorCount };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ValueFilename == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ValueFilename };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ValueFunctionErrorCount == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ValueFunctionErrorCount };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ValueFunctionErrors == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ValueFunctionErrors };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ValueFunctionName == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ValueFunctionName };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ValueWarningCount == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ValueWarningCount };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.ValueWarnings == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.ValueWarnings };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.LinkedItemDependsOnGraphPath == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.LinkedItemDependsOnGraphPath };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.LinkedItemInfoGraphPath == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.LinkedItemInfoGraphPath };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.SourceItemDependsOnGraphPath == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.SourceItemDependsOnGraphPath };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.SourceItemInfoGraphPath == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.SourceItemInfoGraphPath };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.TargetItemDependsOnGraphPath == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.TargetItemDependsOnGraphPath };
                return true;
            }
            if (LocalConstraintItem.PropertyNames.TargetItemInfoGraphPath == propertyName)
            {
                partName = null;
                attributeNames = new[] { LocalConstraintItem.PropertyNames.TargetItemInfoGraphPath };
                return true;
            }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Get the conditions and parameters used to constrain the loading of the specified part.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <param name="metaModel">The meta-model.</param>
        /// <param name="queryFactory">The query factory to be used to generate parameter objects.</param>
        /// <param name="getSimpleTableReference">Delegate used to get a table reference for a specific entity.</param>
        /// <param name="tableReferences">The set of <see cref="ISimpleTableReference"/> objects that are available for complex objects.</param>
        /// <param name="parameterBindings">The set of parameter bindings associated with the current constraints.</param>
        /// <param name="conditions">The list of conditions that should be appended with any new new conditions.</param>
        /// <param name="joins">The list of joins that should be appended with any new required joins.</param>
        /// <param name="otherAttributes">The other attributes that expected to be returned and are not attributes on table associated with the part, or who do not already appear in the impl constraints.</param>
        /// <returns>The array of part constraints.</returns>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entityDefinition = metaModel.GetEntity(ModelRootEntityDefn);
            ISimpleTableReference tableReference = getSimpleTableReference(RootTableName, entityDefinition);
            if (string.IsNullOrEmpty(partName))
            {
                return new string[0];
            }

            return new string[0];
        }

        /// <summary>
        /// Implements IAbstractEntityImplAccessor.HasImpl().
        /// </summary>
        /// <param name="id">The durable identity of the required item.</param>
        /// <returns>TRUE if found; FALSE otherwise.</returns>
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        /// <summary>
        /// Implements IAbstractEntityImplAccessor.HasImpl().
        /// </summary>
        /// <param name="id">The durable identity of the required item.</param>
        /// <returns>TRUE if found; FALSE otherwise.</returns>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        /// <summary>
        /// Implements IAbstractEntityImplAccessor.MakeNewImpl().
        /// </summary>
        /// <param name="rootPart">The root part for the destination.</param>
        /// <returns>A new impl instance.</returns>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Constructs a MakeNewImpl.
        /// </summary>
        /// <param name="initValuePairs">A list of name-value pairs to be used during the construction of the new instance. The name-value pairs are of type [string, object].</param>
        /// <returns>A new instance of a IImplLocalConstraintItem.</returns>
        protected override IImplLocalConstraintItem MakeNewImpl(object[] initValuePairs)
        {
            return new LocalConstraintItemSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Implements IAbstractEntityImplAccessor.MakeNewImpl().
        /// </summary>
        /// <param name="rootPart">The root part for the destination.</param>
        /// <returns>A new impl instance.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        protected override IImplLocalConstraintItem MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplLocalConstraintItem impl = new LocalConstraintItemSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            this.ImplCache.Register(impl);
            this.Host.Admin.ToFacade<LocalConstraintItem>(impl);

            return impl;
        }

        /// <summary>
        /// Construct and return the table query processor to be used by this data source.
        /// </summary>
        /// <param name="metaModel">The meta-model to be associated with the query processor.</param>
        /// <returns>The new query processor.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        public override bool DeleteImpl(IImplLocalConstraintItem impl)
        {
            return impl.IsGood && ((LocalConstraintItemSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        private static StringDataModelType dataModelType = new StringDataModelType(ModelRootEntityDefn);

        /// <summary>
        /// <b>QueryProcessor</b> provides query processing support required by the common query framework.
        /// The class name for the query processor is formatted as "[StorageTechnologyName][LocalConstraintItem]QueryProcessor".
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : StandardDomain.NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="LocalConstraintItemSeabedImplAccessor.QueryProcessor" /> class.
            /// </summary>
            /// <param name="metaModel">The meta model.</param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            protected override string RootEntityTypeName { get { return ModelRootEntityDefn; } }
        }
    }
 }
