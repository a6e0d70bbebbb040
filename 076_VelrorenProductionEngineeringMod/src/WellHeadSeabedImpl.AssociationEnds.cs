/*
 * Loads the objects that a WellHead points to, one private loader per association: Model,
 * FlowCorrelation, DeWaardCorrosionModel, TpaCorrosionModel and HeatTransferOptions. Each loader
 * follows the same path: it reads a stored id from the root part, builds a select query if that id
 * is set, and runs the query through QueryEntity with the id bound as an INTEGER value. Each
 * loader then registers its matching On...Deleted handler for the returned object through
 * SubscribeToObjectDeleted. The loaders share no fields, so they can be called in any order.
 */
using System;
using System.ServiceModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Generic Domain Object Impl for the domain WellHead, allowing
	/// the definition of the mapping of the domain object on a physical table.
	/// 
	/// This class is implementing the following domain interfaces : 
	/// IImplWellHead.</summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public partial class WellHeadSeabedImpl : EquipmentSeabedImpl, IImplWellHead 
	{
		
		#region  AssociationEnd Model

		/// <summary>
		/// Returns the Model linked to this WellHead, or null when the root part is missing or
		/// holds DBNull for the link id.
		/// </summary>
		private IImplModel LoadModel()
		{
			IImplModel result = null;
			object id_ = System.DBNull.Value;
			// The root part is fetched with EntityCreateOption.LocalPartly. It is the only source
			// of the link id, so a null root part leaves id_ at DBNull and skips the query.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart_ = base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.LocalPartly);
			
			if (rootPart_ != null)
			{
				// The key passed to Get comes from mf5ztghr with 31204. Each loader in this class
				// uses its own number here, so each loader reads a different id.
				id_ = rootPart_.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 31204));
			}
			
			// Only DBNull.Value skips the lookup, because this is a reference comparison. Any
			// other value returned by Get goes on to the query, including a null reference.
			if (id_ != DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query_ = null;
				// GetIdQueryA builds the query from the data source's StarfishMetaModel and the
				// shared StarfishQueryFactory. FlowCorrelation and DeWaardCorrosionModel use the
				// same builder.
				query_ = GetIdQueryA(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if ((result == null))
				{
					// The query's TableReference is cast to ISimpleTableReference, so the builder
					// must return a query over a simple table. The id is wrapped as one INTEGER
					// data value, so a stored id such as 42 becomes the single bound operand. The
					// third argument comes from mf5ztghr with 40227, and all five loaders use that
					// same value.
					result = this.QueryEntity<IImplModel>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)query_.TableReference, query_, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(id_, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)))});
				}
			}
			// This call sits outside the id check, so it runs even when no object was found and
			// result is null. OnModelDeleted is the handler this loader attaches.
			base.SubscribeToObjectDeleted(result, this, OnModelDeleted);
			return result;
		}

		#endregion

		#region  AssociationEnd FlowCorrelation

		/// <summary>
		/// Returns the FlowCorrelation linked to this WellHead, or null when no id is stored. It
		/// follows the same steps as LoadModel.
		/// </summary>
		private IImplFlowCorrelation LoadFlowCorrelation()
		{
			IImplFlowCorrelation result = null;
			object id_ = System.DBNull.Value;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart_ = base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.LocalPartly);
			
			if (rootPart_ != null)
			{
				// The id for this association is read with the key from mf5ztghr with 26327.
				id_ = rootPart_.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 26327));
			}
			
			if (id_ != DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query_ = null;
				// This loader reuses GetIdQueryA, so a change to that builder also changes the
				// Model and DeWaardCorrosionModel lookups.
				query_ = GetIdQueryA(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if ((result == null))
				{
					result = this.QueryEntity<IImplFlowCorrelation>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)query_.TableReference, query_, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(id_, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)))});
				}
			}
			// OnFlowCorrelationDeleted is attached whether or not an object was found.
			base.SubscribeToObjectDeleted(result, this, OnFlowCorrelationDeleted);
			return result;
		}

		#endregion
		
		#region  AssociationEnd DeWaardCorrosionModel

		/// <summary>
		/// Returns the DeWaardCorrosionModel linked to this WellHead, or null when no id is stored.
		/// The id is read with the key from mf5ztghr with 27282.
		/// </summary>
		private IImplDeWaardCorrosionModel LoadDeWaardCorrosionModel()
		{
			IImplDeWaardCorrosionModel result = null;
			object id_ = System.DBNull.Value;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart_ = base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.LocalPartly);
			
			if (rootPart_ != null)
			{
				id_ = rootPart_.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 27282));
			}
			
			if (id_ != DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query_ = null;
				// This is the third loader that builds its query with GetIdQueryA.
				query_ = GetIdQueryA(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if ((result == null))
				{
					result = this.QueryEntity<IImplDeWaardCorrosionModel>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)query_.TableReference, query_, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(id_, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)))});
				}
			}
			// OnDeWaardCorrosionModelDeleted is attached even when result is null.
			base.SubscribeToObjectDeleted(result, this, OnDeWaardCorrosionModelDeleted);
			return result;
		}

		#endregion
		
		#region  AssociationEnd TpaCorrosionModel

		/// <summary>
		/// Returns the TpaCorrosionModel linked to this WellHead, or null when no id is stored. The
		/// id is read with the key from mf5ztghr with 44189.
		/// </summary>
		private IImplTpaCorrosionModel LoadTpaCorrosionModel()
		{
			IImplTpaCorrosionModel result = null;
			object id_ = System.DBNull.Value;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart_ = base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.LocalPartly);
			
			if (rootPart_ != null)
			{
				id_ = rootPart_.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 44189));
			}
			
			if (id_ != DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query_ = null;
				// Unlike the first three loaders, this one builds its query with
				// CreateTpaCorrosionModelQuery. It still binds the id the same way: one INTEGER
				// value with the 40227 key.
				query_ = CreateTpaCorrosionModelQuery(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if ((result == null))
				{
					result = this.QueryEntity<IImplTpaCorrosionModel>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)query_.TableReference, query_, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(id_, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)))});
				}
			}
			// OnTpaCorrosionModelDeleted is attached on every call, including when no id was
			// stored.
			base.SubscribeToObjectDeleted(result, this, OnTpaCorrosionModelDeleted);
			return result;
		}

		#endregion
		
		#region  AssociationEnd HeatTransferOptions
		/// <summary>
		/// Returns the HeatTransferOptions linked to this WellHead, or null when no id is stored.
		/// The id is read with the key from mf5ztghr with 25478.
		/// </summary>
		private IImplHeatTransferOptions LoadHeatTransferOptions()
		{
			IImplHeatTransferOptions result = null;
			object id_ = System.DBNull.Value;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart_ = base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.LocalPartly);
			
			if (rootPart_ != null)
			{
				id_ = rootPart_.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 25478));
			}
			
			if (id_ != DBNull.Value)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query_ = null;
				// This loader uses its own builder, CreateHeatTransferOptionsQuery, in place of
				// GetIdQueryA.
				query_ = CreateHeatTransferOptionsQuery(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if ((result == null))
				{
					result = this.QueryEntity<IImplHeatTransferOptions>((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)query_.TableReference, query_, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(id_, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)))});
				}
			}
			// OnHeatTransferOptionsDeleted is attached after the lookup, whatever its outcome, and
			// the found object or null is then returned.
			base.SubscribeToObjectDeleted(result, this, OnHeatTransferOptionsDeleted);
			return result;
		}
		#endregion
    }
}
