/*
 * Finds the calibration points and calibration factor data linked to a single-point calibration.
 * Each loader reads a stored value from the root part's dictionary and passes it as the value
 * operand of an entity select query. The nine point loaders and three factor-data loaders share
 * one pattern and differ only in the dictionary key they read, the query builder they call and the
 * deletion callback they attach. Each loader reads the root part again on every call, so its
 * result reflects what the dictionary holds at that moment. Each registers its deletion callback
 * before returning the entity.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class SinglePointCalibrationSeabedImpl : BlackOilCalibrationSeabedImpl, IImplSinglePointCalibration, IImplBlackOilCalibration, IImplModelItem, IDomainObjectImpl, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBlackOilCalibration>, IEquatable<IImplSinglePointCalibration>
    {
        /// <summary>
        /// Returns the first calibration point, or null when nothing is stored. It fetches the root
        /// part, reads the value under this method's own key and, when that value is not DBNull,
        /// runs the calibration point query with the value wrapped as an INTEGER operand. For
        /// example, a stored 42 becomes an INTEGER data value handed to QueryEntity. A missing root
        /// part or a DBNull entry skips the query and leaves result null.
        /// </summary>
        private IImplCalibrationPoint LoadCalibrationPoint1()
        {
            IImplCalibrationPoint result = null;
            // Starting at DBNull.Value lets the single reference check below cover both a missing
            // root part and an empty stored value.
            object obj = DBNull.Value;
            // Execution continues even when this is null. That path only leaves obj at DBNull, so
            // no query runs.
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                // This key is the only thing tying the method to its own slot. A loader copied
                // without changing its key would return another slot's entity.
                obj = rootPart.Get(dh17u8.mf5ztghr(".3%", 25611));
            }
            // This is a reference comparison with the DBNull singleton. A plain null returned by
            // Get is not DBNull.Value, so it would still reach the query.
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                // The query is rebuilt on every call from the data source's meta model and the
                // shared query factory, so no query object is kept between loads.
                selectQuery = CreateCalibrationPointQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // The cast through object is checked at run time and throws InvalidCastException
                // if the query's table reference is not an ISimpleTableReference. The last
                // argument to CreateDataValue is identical in all twelve loaders; only the value
                // taken from the root part changes.
                result = QueryEntity<IImplCalibrationPoint>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            // This runs on both paths, including when result is still null, and attaches
            // OnCalibrationPoint1Deleted as this object's callback for the loaded point.
            SubscribeToObjectDeleted(result, this, OnCalibrationPoint1Deleted);
            // The entity is returned only after the callback is attached, so callers never receive
            // a point that lacks its deletion subscription.
            return result;
        }

        /// <summary>
        /// Follows the same steps as LoadCalibrationPoint1 but reads the second slot's key and
        /// attaches OnCalibrationPoint2Deleted.
        /// </summary>
        private IImplCalibrationPoint LoadCalibrationPoint2()
        {
            IImplCalibrationPoint result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr(">'%", 53588));
            }
            // When nothing is stored for this slot, no query runs and the method returns null.
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationPointQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationPoint>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            // The second point gets its own callback, so deleting it is reported separately from
            // the other slots.
            SubscribeToObjectDeleted(result, this, OnCalibrationPoint2Deleted);
            return result;
        }

        /// <summary>
        /// Third calibration point slot. Its key, query and null rules match the other point
        /// loaders, and only the key and callback differ.
        /// </summary>
        private IImplCalibrationPoint LoadCalibrationPoint3()
        {
            IImplCalibrationPoint result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("t~m", 59793));
            }
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationPointQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationPoint>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            // The callback is specific to slot 3. Pairing it with the wrong key would report a
            // deletion against the wrong slot.
            SubscribeToObjectDeleted(result, this, OnCalibrationPoint3Deleted);
            return result;
        }

        /// <summary>
        /// Fourth point slot. The root part is looked up again here rather than shared with the
        /// other loaders, so each call sees the current dictionary contents.
        /// </summary>
        private IImplCalibrationPoint LoadCalibrationPoint4()
        {
            IImplCalibrationPoint result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("q`", 10992));
            }
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationPointQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationPoint>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            // This registers OnCalibrationPoint4Deleted even when no point was found.
            SubscribeToObjectDeleted(result, this, OnCalibrationPoint4Deleted);
            return result;
        }

        /// <summary>
        /// Fifth point slot. It builds the same calibration point query, filled from this slot's
        /// stored value.
        /// </summary>
        private IImplCalibrationPoint LoadCalibrationPoint5()
        {
            IImplCalibrationPoint result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("/|i", 51370));
            }
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationPointQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationPoint>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            SubscribeToObjectDeleted(result, this, OnCalibrationPoint5Deleted);
            return result;
        }

        /// <summary>
        /// Sixth point slot. It follows the same DBNull check and INTEGER wrapping as the earlier
        /// point loaders.
        /// </summary>
        private IImplCalibrationPoint LoadCalibrationPoint6()
        {
            IImplCalibrationPoint result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("(pb", 11577));
            }
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationPointQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationPoint>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            SubscribeToObjectDeleted(result, this, OnCalibrationPoint6Deleted);
            return result;
        }

        /// <summary>
        /// Seventh point slot. Its key is read with the same Get call as the other slots, and a
        /// DBNull result yields null.
        /// </summary>
        private IImplCalibrationPoint LoadCalibrationPoint7()
        {
            IImplCalibrationPoint result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("!", 1121));
            }
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationPointQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationPoint>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            SubscribeToObjectDeleted(result, this, OnCalibrationPoint7Deleted);
            return result;
        }

        /// <summary>
        /// Eighth point slot, with OnCalibrationPoint8Deleted as its deletion callback.
        /// </summary>
        private IImplCalibrationPoint LoadCalibrationPoint8()
        {
            IImplCalibrationPoint result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("ja}", 38392));
            }
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationPointQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationPoint>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            SubscribeToObjectDeleted(result, this, OnCalibrationPoint8Deleted);
            return result;
        }

        /// <summary>
        /// Ninth and last point slot, using the same query builder and operand construction as slot
        /// 1.
        /// </summary>
        private IImplCalibrationPoint LoadCalibrationPoint9()
        {
            IImplCalibrationPoint result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("0j/", 61705));
            }
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationPointQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationPoint>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            // Last of the point subscriptions. Every point loader attaches exactly one
            // slot-specific callback before it returns.
            SubscribeToObjectDeleted(result, this, OnCalibrationPoint9Deleted);
            return result;
        }

        /// <summary>
        /// Returns the first calibration factor data, or null. It follows the point loaders' steps
        /// but builds its query with CreateCalibrationFactorDataQuery and types the result as
        /// IImplCalibrationFactorData.
        /// </summary>
        private IImplCalibrationFactorData LoadCalibrationFactorData1()
        {
            IImplCalibrationFactorData result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("96 ", 47372));
            }
            // As with the points, a DBNull stored value means the factor query is never built.
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                // Only the query builder changes here. The stored value is still wrapped as an
                // INTEGER operand with the same last argument used by the point loaders.
                selectQuery = CreateCalibrationFactorDataQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationFactorData>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            // This attaches OnCalibrationFactorData1Deleted for the loaded factor data, or for
            // null when nothing was stored.
            SubscribeToObjectDeleted(result, this, OnCalibrationFactorData1Deleted);
            return result;
        }

        /// <summary>
        /// Second factor-data slot. Only its dictionary key and deletion callback differ from
        /// LoadCalibrationFactorData1.
        /// </summary>
        private IImplCalibrationFactorData LoadCalibrationFactorData2()
        {
            IImplCalibrationFactorData result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("{pp", 42585));
            }
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationFactorDataQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationFactorData>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            SubscribeToObjectDeleted(result, this, OnCalibrationFactorData2Deleted);
            return result;
        }

        /// <summary>
        /// Third and last factor-data slot, built the same way as the other two factor-data
        /// loaders.
        /// </summary>
        private IImplCalibrationFactorData LoadCalibrationFactorData3()
        {
            IImplCalibrationFactorData result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.KeepLastProxy);
            if (rootPart != null)
            {
                obj = rootPart.Get(dh17u8.mf5ztghr("j>8", 41979));
            }
            if (!object.ReferenceEquals(obj, DBNull.Value))
            {
                ISelectQuery selectQuery = null;
                selectQuery = CreateCalibrationFactorDataQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                result = QueryEntity<IImplCalibrationFactorData>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("(pb=<hf", 40227))));
            }
            // This registers the slot-3 factor callback before the entity, or null, is returned.
            SubscribeToObjectDeleted(result, this, OnCalibrationFactorData3Deleted);
            return result;
        }
    }
}
