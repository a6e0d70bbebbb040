/*
 * Gathers the completion models for a fluid link by running eleven query builders against the data
 * source's meta model and appending each query's results to one collection. Every query gets the
 * same two bound values, both read from the root part. The filled collection is marked with a
 * cache state and subscribed to object deletions before it is returned.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	
	public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplFluidLink> {
		/// <summary>
		/// Starts from an empty collection from the factory, and nothing is filtered between
		/// queries: each result set is appended as returned.
		/// </summary>
		private DomainObjectCollection<IImplCompletionModel> CreateCompletionModelCollection() {
			DomainObjectCollection<IImplCompletionModel> collection = DomainObjectCollectionFactory<IImplCompletionModel>.NewCollection();
			void AddCompletionModels(ISelectQuery query) {
				// The third argument is false while the root part is new. The two value operands
				// are the root part's type name as a string and an integer field read from the
				// root part.
				collection.AddRange(QueryEntities<IImplCompletionModel>((ISimpleTableReference)((IQuery)query).TableReference, query, !this.GetRootPart().IsNew, new IValueOperand[] {StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.GetRootPart().Type.ToString())), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("ٌ١", 1541))))}));
			}
			// Queries run in numeric order, so the collection holds query 1's results first and
			// query 11's last.
			AddCompletionModels(BuildCompletionModelQuery1(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery2(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery3(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery4(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery5(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery6(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery7(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery8(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery9(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery10(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			AddCompletionModels(BuildCompletionModelQuery11(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory));
			// Set only after all eleven queries have added their results.
			collection.CacheState = CollectionCacheState.IsModifiedCollection;
			// Registers OnCompletionModelDeleted against this collection and this object before
			// the collection is returned.
			this.SubscribeToObjectDeleted(collection, this, new ObjectDeletedDispatchedHandler(OnCompletionModelDeleted));
			return collection;
		}
	}
}
