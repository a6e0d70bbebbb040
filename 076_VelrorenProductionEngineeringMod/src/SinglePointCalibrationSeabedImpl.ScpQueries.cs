/*
 * Looks up five calibration factor records that are linked to a seabed single-point calibration
 * object, each through its own foreign-key field on the object's root data part. Every lookup
 * follows the same path: it reads the key from the root part, skips the query when the key is
 * DBNull, and otherwise builds a calibration-factor query on the shared meta model and fetches one
 * entity using the key as an integer value. Each method then passes its result to
 * SubscribeToObjectDeleted with OnReferenceDeleted as the handler and returns it. The methods
 * differ only in the field constant they read.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class SinglePointCalibrationSeabedImpl : BlackOilCalibrationSeabedImpl, IImplSinglePointCalibration
    {
        /// <summary>
        /// Related object associated with ScpCalfactorsSeabed
        /// </summary>
        private IImplCalibrationFactorData GetScpCalfactorsSeaBedQuery()
        {
            IImplCalibrationFactorData iImplCalibrationFactorData = null;
            // The key starts as DBNull.Value rather than null, so a missing root part and an empty
            // key field both land in the same no-key branch below.
            object foreignKey = System.DBNull.Value;
            // A null root part leaves the key at DBNull, so the method then skips the query and
            // returns null.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read);
            if (rootPart != null)
            {
                // The key field is the only input that varies between calls; it decides whether a
                // record is looked up at all and which one.
                foreignKey = rootPart.Get(Velroren.Production.Engineering.Model.StandardDomain.IApiConstantDefinition.SCP_CALFACTORS_SEA_BED_Field);
            }
            // Casting both sides to object makes this a reference comparison. DBNull.Value is a
            // single shared instance, so only that value skips the query, while any other value,
            // including a plain null or zero, goes on to the lookup.
            if ((global::System.Object) foreignKey != (global::System.Object) System.DBNull.Value)
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
                // A new query object is built on every call, and its table reference is reused as
                // the entity table in the QueryEntity call below.
                query = CreateCalibrationFactorDataQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (iImplCalibrationFactorData == null)
                {
                    // The key is wrapped as an INTEGER data value tagged with this object's
                    // runtime type name. For example, a stored key of 42 becomes the value operand
                    // 42, which QueryEntity uses to pick the calibration factor record from the
                    // query's table.
                    iImplCalibrationFactorData = QueryEntity<IImplCalibrationFactorData>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(foreignKey,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, this.GetType().FullName)));
                }
            }
            // This runs on every path, even when no key was found and the result is still null, so
            // OnReferenceDeleted on this object is tied to whatever record the lookup produced.
            SubscribeToObjectDeleted(iImplCalibrationFactorData, this, OnReferenceDeleted);

            // The result is null when the root part is missing or the key field is DBNull;
            // otherwise it is whatever QueryEntity returned for the key.
            return iImplCalibrationFactorData;
        }

        /// <summary>
        /// Related object associated with ScpMidpointDiameterSeabedOp
        /// </summary>
        private IImplCalibrationFactorData GetScpMidpointDiaSeaBedOpQuery()
        {
            IImplCalibrationFactorData iImplCalibrationFactorData = null;
            object foreignKey = System.DBNull.Value;
            // As in the first lookup, the Read option is used, and a missing root part leaves the
            // key at DBNull.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read);
            if (rootPart != null)
            {
                // Only the field constant SCP_MIDPOINT_DIA_SEA_BED_OP_Field differs; every later
                // step matches GetScpCalfactorsSeaBedQuery.
                foreignKey = rootPart.Get(Velroren.Production.Engineering.Model.StandardDomain.IApiConstantDefinition.SCP_MIDPOINT_DIA_SEA_BED_OP_Field);
            }
            // Only the DBNull sentinel skips the query; a null or zero key is still queried.
            if ((global::System.Object) foreignKey != (global::System.Object) System.DBNull.Value)
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
                query = CreateCalibrationFactorDataQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (iImplCalibrationFactorData == null)
                {
                    // The same integer wrapping applies, so a key read as 7 is queried as the
                    // integer operand 7.
                    iImplCalibrationFactorData = QueryEntity<IImplCalibrationFactorData>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(foreignKey,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, this.GetType().FullName)));
                }
            }
            // The subscription runs whether or not a record was found.
            SubscribeToObjectDeleted(iImplCalibrationFactorData, this, OnReferenceDeleted);

            return iImplCalibrationFactorData;
        }

        /// <summary>
        /// Related object associated with ScpMidptDensitySeabedOp
        /// </summary>
        private IImplCalibrationFactorData GetScpMidptDensitySeabedOpQuery()
        {
            IImplCalibrationFactorData iImplCalibrationFactorData = null;
            object foreignKey = System.DBNull.Value;
            // The root part is read with the same option as in the other lookups, and a null part
            // means no query is run.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read);
            if (rootPart != null)
            {
                // This key comes from SCP_MIDPT_DENSITY_SEABED_OP_Field, whose constant name has
                // no underscore between SEA and BED, unlike its neighbours.
                foreignKey = rootPart.Get(Velroren.Production.Engineering.Model.StandardDomain.IApiConstantDefinition.SCP_MIDPT_DENSITY_SEABED_OP_Field);
            }
            if ((global::System.Object) foreignKey != (global::System.Object) System.DBNull.Value)
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
                query = CreateCalibrationFactorDataQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (iImplCalibrationFactorData == null)
                {
                    // The key is queried as an INTEGER value, just like the other four lookups.
                    iImplCalibrationFactorData = QueryEntity<IImplCalibrationFactorData>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(foreignKey,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, this.GetType().FullName)));
                }
            }
            // The result, null or not, is registered for deletion notices before it is returned.
            SubscribeToObjectDeleted(iImplCalibrationFactorData, this, OnReferenceDeleted);

            return iImplCalibrationFactorData;
        }

        /// <summary>
        /// Related object associated with ScpMidptHoldupsOilOp
        /// </summary>
        private IImplCalibrationFactorData GetScpMidptHldpSeaBedOpQuery()
        {
            IImplCalibrationFactorData iImplCalibrationFactorData = null;
            object foreignKey = System.DBNull.Value;
            // A missing root part again short-circuits the lookup to a null result.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read);
            if (rootPart != null)
            {
                // This method reads SCP_MIDPT_HLDP_SEA_BED_OP_Field, even though its summary
                // mentions ScpMidptHoldupsOilOp.
                foreignKey = rootPart.Get(Velroren.Production.Engineering.Model.StandardDomain.IApiConstantDefinition.SCP_MIDPT_HLDP_SEA_BED_OP_Field);
            }
            // The reference comparison with DBNull.Value works the same way here as in the other
            // methods.
            if ((global::System.Object) foreignKey != (global::System.Object) System.DBNull.Value)
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
                query = CreateCalibrationFactorDataQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (iImplCalibrationFactorData == null)
                {
                    iImplCalibrationFactorData = QueryEntity<IImplCalibrationFactorData>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(foreignKey,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, this.GetType().FullName)));
                }
            }
            // The handler is the same OnReferenceDeleted used by every lookup in this class.
            SubscribeToObjectDeleted(iImplCalibrationFactorData, this, OnReferenceDeleted);

            return iImplCalibrationFactorData;
        }

        /// <summary>
        /// Related object associated with ScpMidptVelocitySeaBedOp
        /// </summary>
        private IImplCalibrationFactorData GetScpMidptVelocitySeaBedOpQuery()
        {
            IImplCalibrationFactorData iImplCalibrationFactorData = null;
            object foreignKey = System.DBNull.Value;
            // The root part is obtained with the Read option before the key field is read.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Read);
            if (rootPart != null)
            {
                // The key for the velocity lookup is read from
                // SCP_MIDPT_VELOCITY_SEA_BED_OP_Field.
                foreignKey = rootPart.Get(Velroren.Production.Engineering.Model.StandardDomain.IApiConstantDefinition.SCP_MIDPT_VELOCITY_SEA_BED_OP_Field);
            }
            if ((global::System.Object) foreignKey != (global::System.Object) System.DBNull.Value)
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
                query = CreateCalibrationFactorDataQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (iImplCalibrationFactorData == null)
                {
                    // The lookup uses the same table reference, query and integer key operand as
                    // the four methods above.
                    iImplCalibrationFactorData = QueryEntity<IImplCalibrationFactorData>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IQuery)query).TableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(foreignKey,Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, this.GetType().FullName)));
                }
            }
            SubscribeToObjectDeleted(iImplCalibrationFactorData, this, OnReferenceDeleted);

            // The return value follows the same null rules as the other four lookups.
            return iImplCalibrationFactorData;
        }
    }
}
