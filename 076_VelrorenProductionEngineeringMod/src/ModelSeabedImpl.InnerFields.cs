/*
 * Loads a model's child records from the data store when they are asked for. Each method reads a
 * key from the root part without creating that part. If the key is present, it builds a select
 * query from the metadata model and query factory, binds the key as an integer against the primary
 * key column, and runs the query. The single-object getters return one entity or null, and the
 * collection getters return collections marked as fully retrieved. Before it returns, each method
 * subscribes its result to a delete dispatcher on this object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ServiceModel;
using System.CodeDom.Compiler;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel>
    {
        #region Fields Inner Implementation

        /// <summary>
        /// Gets the inner GIS settings
        /// </summary>
        private IImplGISSettings GetInnerGISSettings()
        {
            // Stays null when there is no root part or it holds no key, and that null is then
            // returned.
            IImplGISSettings returnValue = null;

            // DBNull.Value marks "no key"; it is kept when the root part is missing, so the query
            // below is skipped.
            object childEntityKey = DBNull.Value;
            // With DoNotCreate, reading this field never creates a root part; a null result just
            // means there is nothing to look up.
            IDictionaryObjectEx rootPart = base.GetRootPart(EntityCreateOption.DoNotCreate);
            if (rootPart != null)
            {
                // The field is addressed by the decimal string of the number, and the stored value
                // is passed on unchanged as the child key.
                childEntityKey = rootPart.Get(7407742933823512938L.ToString());
            }

            if (!DBNull.Value.Equals(childEntityKey))
            {
                ISelectQuery query = null;

                query = CreateGISSettingsQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // The key is bound as an INTEGER value matched against the primary key column, so
                // the query selects the child row with that key.
                returnValue = this.QueryEntity<IImplGISSettings>((ISimpleTableReference)query.TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(childEntityKey, QueryDataTypes.INTEGER, CommonConstants.PRIMARY_KEY_COLUMN_NAME)));
            }

            // This runs on every path, including when the result is null, so the GIS settings
            // delete handler is tied to whatever this call returns.
            base.SubscribeToObjectDeleted(returnValue, this, DispatchGisSettingsDeleted);
            return returnValue;
        }

        /// <summary>
        /// Gets the inner risk index limits
        /// </summary>
        private IImplRiskIndexLimits GetInnerRiskIndexLimits()
        {
            IImplRiskIndexLimits returnValue = null;

            object childEntityKey = DBNull.Value;
            IDictionaryObjectEx rootPart = base.GetRootPart(EntityCreateOption.DoNotCreate);
            if (rootPart != null)
            {
                childEntityKey = rootPart.Get(7407742931579210158L.ToString());
            }

            // Same rule as the GIS settings getter: without a key no query runs and the result
            // stays null.
            if (!DBNull.Value.Equals(childEntityKey))
            {
                ISelectQuery query = null;

                query = CreateRiskIndexLimitsQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                returnValue = this.QueryEntity<IImplRiskIndexLimits>((ISimpleTableReference)query.TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(childEntityKey, QueryDataTypes.INTEGER, CommonConstants.PRIMARY_KEY_COLUMN_NAME)));
            }

            // The risk index limits result is wired to its own delete dispatcher, again even when
            // it is null.
            base.SubscribeToObjectDeleted(returnValue, this, DispatchRiskIndexLimits3Deleted);
            return returnValue;
        }

        #endregion
        #region Fields Inner Implementation

        /// <summary>
        /// Gets the inner model properties
        /// </summary>
        private DomainObjectCollection<IImplModelProperty> GetInnerModelProperties()
        {
            // Created up front so the caller gets this new collection rather than the query's own
            // collection.
            DomainObjectCollection<IImplModelProperty> returnValue = DomainObjectCollectionFactory<IImplModelProperty>.NewCollection();
            DomainObjectCollection<IImplModelProperty> _tempObjectArray;
            IDictionaryObjectEx rootPart = base.GetRootPart(EntityCreateOption.DoNotCreate);
            object fkValue = DBNull.Value;
            if (rootPart != null)
            {
                // Read with GetInt; the later (int) cast relies on any value other than DBNull
                // here being a boxed int.
                fkValue = rootPart.GetInt(6889765820175234681L.ToString());
            }

            if (DBNull.Value.Equals(fkValue))
            {
                _tempObjectArray = null;
            }
            else
            {
                ISelectQuery query = CreateModelPropertiesQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // For a root part that is new, the local entity cache is bypassed when querying.
                bool useLocalEntityCache = !rootPart.IsNew;
                _tempObjectArray = this.QueryEntities<IImplModelProperty>((ISimpleTableReference)query.TableReference, query, useLocalEntityCache, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)fkValue, QueryDataTypes.INTEGER, CommonConstants.PRIMARY_KEY_COLUMN_NAME)));
                // Marks the query result as holding every matching row.
                _tempObjectArray.CacheState = CollectionCacheState.FullyRetrieved;
            }

            // Results are copied into the new collection, which is then marked fully retrieved as
            // well.
            returnValue.AddRange(_tempObjectArray);
            if (returnValue != null)
            {
                returnValue.CacheState = CollectionCacheState.FullyRetrieved;
            }
            
            base.SubscribeToObjectDeleted(returnValue, this, DispatchModelPropertyDeleted);
            return returnValue;
        }

        /// <summary>
        /// Gets the inner model property networks
        /// </summary>
        private DomainObjectCollection<IImplNetwork> GetInnerModelPropNetworks()
        {
            // Unlike model properties, the query's collection is returned directly with no copy,
            // and it is null when no key exists.
            DomainObjectCollection<IImplNetwork> _tempObjectArray;
            IDictionaryObjectEx rootPart = base.GetRootPart(EntityCreateOption.DoNotCreate);
            object fkValue = DBNull.Value;
            if (rootPart != null)
            {
                // This is the same key field the model properties getter reads, so both
                // collections filter on the same value.
                fkValue = rootPart.GetInt(6889765820175234681L.ToString());
            }

            if (DBNull.Value.Equals(fkValue))
            {
                _tempObjectArray = null;
            }
            else
            {
                ISelectQuery query = CreateModelPropNetworksQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                bool useLocalEntityCache = !rootPart.IsNew;
                _tempObjectArray = this.QueryEntities<IImplNetwork>((ISimpleTableReference)query.TableReference, query, useLocalEntityCache, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)fkValue, QueryDataTypes.INTEGER, CommonConstants.PRIMARY_KEY_COLUMN_NAME)));
                _tempObjectArray.CacheState = CollectionCacheState.FullyRetrieved;
            }

            // Subscribes the networks delete dispatcher, even when the collection is null.
            base.SubscribeToObjectDeleted(_tempObjectArray, this, DispatchNetworkDeleted);
            return _tempObjectArray;
        }

        #endregion
    }
}
