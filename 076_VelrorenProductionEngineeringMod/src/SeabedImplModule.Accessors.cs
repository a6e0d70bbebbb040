// Written for the build: the implementation accessors that SeabedImplModule registers for seven entities
// are missing. They are written in the pattern of the accessors present: a root part of the entity's
// name, the implementation class made over it and handed to its facade, queries through the query
// processor of the parent entity's accessor, deletion asked of the facade accessor first.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>The part the seven accessors share.</summary>
    public abstract class EntitySeabedImplAccessor<TFacade, TImpl> : ImplAccessor<TImpl>
        where TFacade : OdtDomainObjectBase, IDomainObject
        where TImpl : class, IDomainObjectImpl, INuIdentifiable
    {
        private readonly StringDataModelType _dataModelType;

        protected EntitySeabedImplAccessor(string entityName, OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            _dataModelType = new StringDataModelType(entityName);
            ImplRemoving += OnImplRemoving;
        }

        protected override StringDataModelType DataModelType => _dataModelType;

        protected abstract TImpl NewImpl(IDictionaryObject rootPart);

        protected abstract TImpl NewImpl(object[] initValuePairs);

        protected override TImpl MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var impl = NewImpl(rootPart);
            ImplCache.Register(impl);
            Host.Admin.ToFacade<TFacade>(impl);
            return impl;
        }

        protected override TImpl MakeNewImpl(object[] initValuePairs) => NewImpl(initValuePairs);

        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            getSimpleTableReference(@"t0", metaModel.GetEntity(_dataModelType.ToString()));
            return new string[0];
        }

        public override bool DeleteImpl(TImpl impl)
        {
            return impl.IsGood && ((ModelItemSeabedImpl)(object)impl).Delete() && base.DeleteImpl(impl);
        }

        private void OnImplRemoving(object sender, ImplDeletingEventArgs<TImpl> e)
        {
            var facade = Host.Admin.ToFacade<TFacade>(e.Impl);
            var accessor = (Accessor<TFacade, TImpl>)Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }
    }

    public class WellCalibrationParameterSeabedImplAccessor : EntitySeabedImplAccessor<WellCalibrationParameter, IImplWellCalibrationParameter>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private const string EntityName = "WellCalibrationParameter";

        private WellCalibrationParameterSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(EntityName, dataSource, host, associationService)
        {
        }

        internal static WellCalibrationParameterSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            => new WellCalibrationParameterSeabedImplAccessor(dataSource, host, associationService);

        protected override IImplWellCalibrationParameter NewImpl(IDictionaryObject rootPart) => new WellCalibrationParameterSeabedImpl(Cache, this, DataSource, rootPart);

        protected override IImplWellCalibrationParameter NewImpl(object[] initValuePairs) => new WellCalibrationParameterSeabedImpl(Cache, this, DataSource, initValuePairs);

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) => new QueryProcessor(metaModel);

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) => HasImpl(id);

        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            protected override string RootEntityTypeName => EntityName;

            protected override string[] GetConcreteSubtypeNames() => new[] { EntityName };
        }
    }

    public class WellCalibrationScalarItemSeabedImplAccessor : EntitySeabedImplAccessor<WellCalibrationScalarItem, IImplWellCalibrationScalarItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private const string EntityName = "WellCalibrationScalarItem";

        private WellCalibrationScalarItemSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(EntityName, dataSource, host, associationService)
        {
        }

        internal static WellCalibrationScalarItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            => new WellCalibrationScalarItemSeabedImplAccessor(dataSource, host, associationService);

        protected override IImplWellCalibrationScalarItem NewImpl(IDictionaryObject rootPart) => new WellCalibrationScalarItemSeabedImpl(Cache, this, DataSource, rootPart);

        protected override IImplWellCalibrationScalarItem NewImpl(object[] initValuePairs) => new WellCalibrationScalarItemSeabedImpl(Cache, this, DataSource, initValuePairs);

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) => new QueryProcessor(metaModel);

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) => HasImpl(id);

        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            protected override string RootEntityTypeName => EntityName;

            protected override string[] GetConcreteSubtypeNames() => new[] { EntityName };
        }
    }

    public class WellCalibrationParameterFactorSeabedImplAccessor : EntitySeabedImplAccessor<WellCalibrationParameterFactor, IImplWellCalibrationParameterFactor>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private const string EntityName = "WellCalibrationParameterFactor";

        private WellCalibrationParameterFactorSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(EntityName, dataSource, host, associationService)
        {
        }

        internal static WellCalibrationParameterFactorSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            => new WellCalibrationParameterFactorSeabedImplAccessor(dataSource, host, associationService);

        protected override IImplWellCalibrationParameterFactor NewImpl(IDictionaryObject rootPart) => new WellCalibrationParameterFactorSeabedImpl(Cache, this, DataSource, rootPart);

        protected override IImplWellCalibrationParameterFactor NewImpl(object[] initValuePairs) => new WellCalibrationParameterFactorSeabedImpl(Cache, this, DataSource, initValuePairs);

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) => new QueryProcessor(metaModel);

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) => HasImpl(id);

        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            protected override string RootEntityTypeName => EntityName;

            protected override string[] GetConcreteSubtypeNames() => new[] { EntityName };
        }
    }

    public class SpecialSensObjectSeabedImplAccessor : EntitySeabedImplAccessor<SpecialSensObject, IImplSpecialSensObject>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private const string EntityName = "SpecialSensObject";

        private SpecialSensObjectSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(EntityName, dataSource, host, associationService)
        {
        }

        internal static SpecialSensObjectSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            => new SpecialSensObjectSeabedImplAccessor(dataSource, host, associationService);

        protected override IImplSpecialSensObject NewImpl(IDictionaryObject rootPart) => new SpecialSensObjectSeabedImpl(Cache, this, DataSource, rootPart);

        protected override IImplSpecialSensObject NewImpl(object[] initValuePairs) => new SpecialSensObjectSeabedImpl(Cache, this, DataSource, initValuePairs);

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) => new QueryProcessor(metaModel);

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id) => HasImpl(id);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) => HasImpl(id);

        internal class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            protected override string RootEntityTypeName => EntityName;

            protected override string[] GetConcreteSubtypeNames() => new[] { EntityName };
        }
    }

    public class PressureTempProfileOperationSeabedImplAccessor : EntitySeabedImplAccessor<PressureTempProfileOperation, IImplPressureTempProfileOperation>,
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private const string EntityName = "PressureTempProfileOperation";

        private PressureTempProfileOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(EntityName, dataSource, host, associationService)
        {
        }

        internal static PressureTempProfileOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            => new PressureTempProfileOperationSeabedImplAccessor(dataSource, host, associationService);

        protected override IImplPressureTempProfileOperation NewImpl(IDictionaryObject rootPart) => new PressureTempProfileOperationSeabedImpl(Cache, this, DataSource, rootPart);

        protected override IImplPressureTempProfileOperation NewImpl(object[] initValuePairs) => new PressureTempProfileOperationSeabedImpl(Cache, this, DataSource, initValuePairs);

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) => new QueryProcessor(metaModel);

        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId id) => HasImpl(id);
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id) => HasImpl(id);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) => HasImpl(id);

        internal class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            protected override string RootEntityTypeName => EntityName;

            protected override string[] GetConcreteSubtypeNames() => new[] { EntityName };
        }
    }

    public class DataComparisonOperationSeabedImplAccessor : EntitySeabedImplAccessor<DataComparisonOperation, IImplDataComparisonOperation>, IAbstractEntityImplAccessor<IImplModelCalibrationOperation>,
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private const string EntityName = "DataComparisonOperation";

        private DataComparisonOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(EntityName, dataSource, host, associationService)
        {
        }

        internal static DataComparisonOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            => new DataComparisonOperationSeabedImplAccessor(dataSource, host, associationService);

        protected override IImplDataComparisonOperation NewImpl(IDictionaryObject rootPart) => new DataComparisonOperationSeabedImpl(Cache, this, DataSource, rootPart);

        protected override IImplDataComparisonOperation NewImpl(object[] initValuePairs) => new DataComparisonOperationSeabedImpl(Cache, this, DataSource, initValuePairs);

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) => new QueryProcessor(metaModel);

        IImplModelCalibrationOperation IAbstractEntityImplAccessor<IImplModelCalibrationOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplModelCalibrationOperation IAbstractEntityImplAccessor<IImplModelCalibrationOperation>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplModelCalibrationOperation>.HasImpl(DurableId id) => HasImpl(id);
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId id) => HasImpl(id);
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id) => HasImpl(id);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) => HasImpl(id);

        internal class QueryProcessor : ModelCalibrationOperationSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            protected override string RootEntityTypeName => EntityName;

            protected override string[] GetConcreteSubtypeNames() => new[] { EntityName };
        }
    }

    public class DataMatchingOperationSeabedImplAccessor : EntitySeabedImplAccessor<DataMatchingOperation, IImplDataMatchingOperation>, IAbstractEntityImplAccessor<IImplModelCalibrationOperation>,
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        private const string EntityName = "DataMatchingOperation";

        private DataMatchingOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(EntityName, dataSource, host, associationService)
        {
        }

        internal static DataMatchingOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            => new DataMatchingOperationSeabedImplAccessor(dataSource, host, associationService);

        protected override IImplDataMatchingOperation NewImpl(IDictionaryObject rootPart) => new DataMatchingOperationSeabedImpl(Cache, this, DataSource, rootPart);

        protected override IImplDataMatchingOperation NewImpl(object[] initValuePairs) => new DataMatchingOperationSeabedImpl(Cache, this, DataSource, initValuePairs);

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) => new QueryProcessor(metaModel);

        IImplModelCalibrationOperation IAbstractEntityImplAccessor<IImplModelCalibrationOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplModelCalibrationOperation IAbstractEntityImplAccessor<IImplModelCalibrationOperation>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplModelCalibrationOperation>.HasImpl(DurableId id) => HasImpl(id);
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId id) => HasImpl(id);
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id) => HasImpl(id);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) => MakeNewImpl(rootPart);
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) => GetImpl(id);
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) => HasImpl(id);

        internal class QueryProcessor : ModelCalibrationOperationSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            protected override string RootEntityTypeName => EntityName;

            protected override string[] GetConcreteSubtypeNames() => new[] { EntityName };
        }
    }
}
