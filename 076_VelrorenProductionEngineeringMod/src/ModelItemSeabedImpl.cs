namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// The Seabed implementation that every model item's implementation builds on: the
    /// identity and audit columns of the root part, and the delete protocol of the domain model.
    /// </summary>
    public abstract partial class ModelItemSeabedImpl : SeabedDOGObject, IImplModelItem
    {
        internal ModelItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ModelItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public int Id
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "Id"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "Id", value, false); }
        }

        public DateTime InsertDate
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "InsertDate"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "InsertDate", value, false); }
        }

        public string InsertUser
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "InsertUser"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "InsertUser", value, false, 0); }
        }

        public DateTime UpdateDate
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "UpdateDate"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "UpdateDate", value, false); }
        }

        public string UpdateUser
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "UpdateUser"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "UpdateUser", value, false, 0); }
        }

        /// <summary>
        /// The integer a flag or enum value is stored as, for binding it to a query parameter.
        /// </summary>
        internal static int ConvertToInt32Internal(object value)
        {
            return System.Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The text an enum value is stored and queried as: its name.</summary>
        internal static string ConvertToString<TEnum>(TEnum originalValue) where TEnum : struct, Enum
        {
            return originalValue.ToString();
        }

        bool IEquatable<IImplModelItem>.Equals(IImplModelItem other)
        {
            return Equals((object)other);
        }

        /// <summary>
        /// Adds to <paramref name="affectedObjects"/> what must go with this item and tells whether
        /// it may be deleted; overrides add their dependents before calling this.
        /// </summary>
        internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> affectedObjects)
        {
            return CanDeleteSource(affectedObjects);
        }

        /// <summary>Deletes this item with what <see cref="CanDelete"/> collects.</summary>
        internal virtual bool Delete()
        {
            var affectedObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(affectedObjects))
            {
                return false;
            }

            return Delete(affectedObjects);
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IModel, System.Collections.Generic.Dictionary<string, ISelectQuery>> keyQueries =
            new System.Runtime.CompilerServices.ConditionalWeakTable<IModel, System.Collections.Generic.Dictionary<string, ISelectQuery>>();

        /// <summary>
        /// The select of every attribute of <paramref name="entityName"/>'s rows whose key attributes
        /// equal the parameters in their order: the last key is an integer key, the ones before it
        /// are text. It is built once per metamodel.
        /// </summary>
        protected static ISelectQuery SelectByKey(IModel model, IStructuredQueryFactory factory, string entityName, params string[] keyAttributes)
        {
            System.Collections.Generic.Dictionary<string, ISelectQuery> queries = keyQueries.GetOrCreateValue(model);
            string name = entityName + "(" + string.Join(",", keyAttributes) + ")";
            lock (queries)
            {
                ISelectQuery query;
                if (queries.TryGetValue(name, out query))
                {
                    return query;
                }
                IEntityDefinition entity = model.GetEntity(entityName);
                ISimpleTableReference table = factory.CreateSimpleTableReference(entity, entityName);
                IConditional condition = null;
                for (int i = 0; i < keyAttributes.Length; i++)
                {
                    bool isKey = i == keyAttributes.Length - 1;
                    IConditional predicate = factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute(keyAttributes[i]), table), PredicateOperator.EQUAL_TO,
                        factory.CreateParameterOperand(i, isKey ? QueryDataTypes.INTEGER : QueryDataTypes.VARCHAR, isKey ? "System.Int32" : "System.String"));
                    condition = condition == null ? predicate : factory.CreateBinaryConditional(condition, LogicalOperator.AND, predicate);
                }
                query = factory.CreateSelectQuery(factory.CreateAttributeExpression(true, false), table, condition);
                queries.Add(name, query);
                return query;
            }
        }

        /// <summary>The heat transfer options row with the key of parameter 0.</summary>
        protected static ISelectQuery CreateHeatTransferOptionsQuery(IModel model, IStructuredQueryFactory factory)
        {
            return SelectByKey(model, factory, "HeatTransferOptions", "Id");
        }

        /// <summary>The TPA corrosion model row with the key of parameter 0.</summary>
        protected static ISelectQuery CreateTpaCorrosionModelQuery(IModel model, IStructuredQueryFactory factory)
        {
            return SelectByKey(model, factory, "TpaCorrosionModel", "Id");
        }

        /// <summary>Drops the cached references to this item's nearest relatives.</summary>
        internal virtual void UncacheImmidiateRelatives(bool nonpersistent)
        {
            Uncache();
        }
    }
}
