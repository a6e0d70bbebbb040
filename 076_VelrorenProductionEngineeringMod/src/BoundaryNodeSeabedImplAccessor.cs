/*
 * Maps boundary node entities onto the data store, building impl objects either from a stored root
 * part or from init value pairs. It also acts as the accessor for the equipment, named item and
 * model item interfaces by forwarding explicit interface calls to its own typed GetImpl, HasImpl
 * and MakeNewImpl. Removal is routed through the inherited ImplRemoving event, which the
 * constructor hooks so that the facade's accessor can veto a deletion. Facade property names are
 * translated to stored attribute names here. A nested query processor, derived from the equipment
 * one, fixes the root entity and its subtypes and keys queries on the Number attribute.
 */
#pragma warning disable warnings

// ReSharper disable InconsistentNaming
// ReSharper disable ConvertToLocalFunction
// ReSharper disable PartialViewInspection

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Collections.Generic;

	/// <summary>
	/// <b>BoundaryNodeSeabedImplAccessor</b> is the implementation accessor for IImplBoundaryNode mapped to the Seabed data store.
	/// </summary>
	/// 
	[System.ComponentModel.Description("<b>BoundaryNodeSeabedImplAccessor</b> is the implementation accessor for IImplBoundaryNode mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class BoundaryNodeSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplBoundaryNode>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Constructors
		/// <summary>
		/// The constructor is private, so instances are obtained through Create, which passes the
		/// same three arguments straight to the base accessor.
		/// </summary>
		private BoundaryNodeSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// Hooks the handler defined further down onto the inherited ImplRemoving event, so the
			// facade-level deleting check runs whenever the base raises that event.
			this.ImplRemoving += this.BoundaryNodeImpl_Event_BoundaryNodeImpl_ImplRemoving;
		}
		#endregion Constructors

		#region ImplAccessor overrides
		/// <summary>
		/// Get the DataModelType for the entity mapped by this data accessor.
		/// </summary>
		/// 
		protected override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType
		{
			// Every instance returns the one static "BoundaryNode" data model type declared in the
			// initialized data region.
			get { return ms_BoundaryNodeSeabedImplAccessor_DataSourceType; }
		}
		#endregion
		
		#region CRUD
		/// <summary>
		/// Gives other code in the assembly a way to run the inherited removal check, and returns
		/// the result of OnImplRemoving unchanged.
		/// </summary>
		internal bool BoundaryNode_OnImplRemoving(IImplBoundaryNode impl)
		{
			return this.OnImplRemoving(impl);
		}
		#endregion CRUD

		#region Factory methods
		//
		// Factory method
		//
		internal static BoundaryNodeSeabedImplAccessor Create(
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource,
				Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host,
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService)
		{
			return new BoundaryNodeSeabedImplAccessor(dataSource, host, associationService);
		}


		/// <summary>
		/// The conversion from the typed GetImpl result compiles only because IImplBoundaryNode
		/// converts to IImplEquipment. The caller therefore gets the same boundary node impl,
		/// viewed through the wider interface.
		/// </summary>
		IImplEquipment Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId key)
		{
			return GetImpl(key);
		}

		/// <summary>
		/// Same forwarding as above, exposing the boundary node impl as a named item.
		/// </summary>
		IImplNamedItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId key)
		{
			return GetImpl(key);
		}

		/// <summary>
		/// Same forwarding, exposing the boundary node impl as a model item.
		/// </summary>
		IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId key)
		{
			return GetImpl(key);
		}



        /// <summary>
        /// Translates a facade property name into the stored attributes that back it. A null part
        /// name means the attribute lives on the root part. Most names map to an attribute of the
        /// same name, but three are renamed: "EquipmentConnectedStatusForType" reads "Compliance",
        /// "IsEditableIDBool" reads "Status" and "Model" reads "ModelData".
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
			// Names are compared with ordinal, case-sensitive string equality, so "faults" does
			// not match this branch. Each hit returns a one-element array.
			if (propertyName == "Faults")
			{
				partName = null;
				attributeNames = (new[] { "Faults" });
				return true;
			}
			
			if (propertyName == "Name")
			{
				partName = null;
				attributeNames = (new[] { "Name" });
				return true;
			}
			
			if (propertyName == "Number")
			{
				partName = null;
				attributeNames = (new[] { "Number" });
				return true;
			}
			
			// This is one of the renamed mappings: the property name differs from the attribute
			// name it reads.
			if (propertyName == "EquipmentConnectedStatusForType")
			{
				partName = null;
				attributeNames = (new[] { "Compliance" });
				return true;
			}
			
			if (propertyName == "Terminals")
			{
				partName = null;
				attributeNames = (new[] { "Terminals" });
				return true;
			}
			
			if (propertyName == "IsEditableIDBool")
			{
				partName = null;
				attributeNames = (new[] { "Status" });
				return true;
			}
			
			if (propertyName == "Model")
			{
				partName = null;
				attributeNames = (new[] { "ModelData" });
				return true;
			}
			
			if (propertyName == "DefaultName")
			{
				partName = null;
				attributeNames = (new[] { "DefaultName" });
				return true;
			}
			
			if (propertyName == "EquipmentConnectedStatus")
			{
				partName = null;
				attributeNames = (new[] { "EquipmentConnectedStatus" });
				return true;
			}
			
			if (propertyName == "Position")
			{
				partName = null;
				attributeNames = (new[] { "Position" });
				return true;
			}
			
			// Any name not listed above, for example "Description", is resolved by the base
			// accessor, including its outputs and its return value.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Looks up the "BoundaryNode" entity and its "T0" table reference. It returns an empty
		/// array whether or not a part name is given, so no extra conditions or parameter bindings
		/// are produced for any part.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference> tableReferences, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition structuredQueryEntity;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference;

			structuredQueryEntity = metaModel.GetEntity("BoundaryNode");
			tableReference = getSimpleTableReference("T0", structuredQueryEntity);

			if (string.IsNullOrEmpty(partName))
			{
				return new string[0];
			}
			
			return new string[0];
		}
		
		#endregion Operations

		#region Relationships
		
		/// <summary>
		/// Each HasImpl view forwards to the typed HasImpl, so all three interfaces answer the same
		/// existence check for a key.
		/// </summary>
		bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId key)
		{
			return HasImpl(key);
		}

		bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId key)
		{
			return HasImpl(key);
		}

		bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId key)
		{
			return HasImpl(key);
		}

		/// <summary>
		/// Turns the impl being removed into its facade and fetches that facade's accessor through
		/// the host admin. If a facade exists and its accessor's OnFacadeDeleting returns false,
		/// the event is marked cancelled.
		/// </summary>
		private void BoundaryNodeImpl_Event_BoundaryNodeImpl_ImplRemoving(object source, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplBoundaryNode> e)
		{
			var boundaryNodeX = this.Host.Admin.ToFacade<BoundaryNode>(e.Impl);
			// The explicit cast throws InvalidCastException if the returned accessor is not the
			// BoundaryNode/IImplBoundaryNode accessor type.
			var boundaryNodeXAccessor = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<BoundaryNode, IImplBoundaryNode>)this.Host.Admin.GetFacadeAccessor(e.Impl);
			// Short-circuit evaluation means OnFacadeDeleting is not called when no facade is
			// returned, and in that case the event is left uncancelled.
			if (boundaryNodeX != null && boundaryNodeXAccessor.OnFacadeDeleting(boundaryNodeX) == false)
			{
				e.SetCancelled();
			}
        }

		/// <summary>
		/// The equipment and named item views of MakeNewImpl both forward to the root-part overload
		/// below, so they get the same registered impl.
		/// </summary>
		IImplEquipment Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		IImplNamedItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Wraps an existing stored root part. The double cast goes through DataObject, so a root
		/// part of any other runtime type throws InvalidCastException.
		/// </summary>
		protected override IImplBoundaryNode MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
		{
			var boundaryNode = new BoundaryNodeSeabedImpl(
				this.Cache,
				this, // ImplAccessor
				this.DataSource,
				(Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObject)rootPart);

			// The new impl is registered in ImplCache before the facade call, and the result of
			// ToFacade is not kept; that call is made only for its effect on the host.
			this.ImplCache.Register(boundaryNode);
			this.Host.Admin.ToFacade<BoundaryNode>(boundaryNode);
			return boundaryNode;
		}

		/// <summary>
		/// The model item view also forwards to the root-part overload.
		/// </summary>
		IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Builds an impl from init value pairs. Unlike the root-part overload, it neither
		/// registers the impl in ImplCache nor calls ToFacade here.
		/// </summary>
		protected override IImplBoundaryNode MakeNewImpl(object[] initValuePairs)
		{
			var boundaryNode = new BoundaryNodeSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);

			return boundaryNode;
		}
		#endregion Relationships

		#region ImplAccessor members

		/// <summary>
		/// Produces a query processor specific to the domain object impl.
		/// </summary>
		protected override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor MakeQueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
		{
			// Each call creates a new nested QueryProcessor for the given meta model.
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Runs three steps in order, stopping at the first false. The impl must report IsGood,
		/// then the impl's own Delete must succeed, and only then is base.DeleteImpl called. The
		/// cast throws if the impl is not a BoundaryNodeSeabedImpl.
		/// </summary>
		public override bool DeleteImpl(IImplBoundaryNode impl)
		{
			return impl.IsGood &&
				((BoundaryNodeSeabedImpl)impl).Delete() &&
				base.DeleteImpl(impl);
		}


		#endregion ImplAccessor members

		#region Initialized Data
		//
		private static Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType ms_BoundaryNodeSeabedImplAccessor_DataSourceType = new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("BoundaryNode");
		#endregion Initialized data

		#region Nested classes
		
		/// <summary>
		/// Specializes the equipment query processor for boundary nodes by overriding the root
		/// entity name, subtype list, primary key and criteria handling.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			#region Constructors

			public QueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
				: base(metaModel)
			{
				// No-op.
			}
			#endregion Constructors
	
			#region Query Processor specializations
			protected override string RootEntityTypeName
			{
				get { return "BoundaryNode"; }
			}

			/// <summary>
			/// Returns the same static array on every call, so its single entry "BoundaryNode" is
			/// the only concrete subtype this processor reports.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

            /// <summary>
            /// The primary key is a single operand: the "Number" attribute of the BoundaryNode
            /// entity, read through the "T0" table alias.
            /// </summary>
            public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes()
            {
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition query_entity;
                query_entity = base.Model.GetEntity("BoundaryNode");

                return new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]
                    {
                        StarfishQueryFactory.CreateAttributeOperand(
                            query_entity.GetAttribute("Number"),
                            base.GetSimpleTableReference("T0", query_entity))
                    };
            }

			/// <summary>
			/// Lets the base processor translate the shared criteria first and keeps its result.
			/// The incoming criteria must be a BoundaryNodeAccessor.QueryCriteria, or the cast
			/// throws.
			/// </summary>
			public override bool MakeQueryFromCriteria(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryCriteria xcriteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				var criteria = (BoundaryNodeAccessor.QueryCriteria)xcriteria;
				var matched = true;
				matched = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				var query_entity_0 = base.Model.GetEntity("BoundaryNode");
				// Assigning through the indexer replaces whatever the base stored under "T0" with
				// a fresh reference to the BoundaryNode entity.
				base.TableReferences["T0"] = StarfishQueryFactory.CreateSimpleTableReference(
											query_entity_0,
											"T0");

				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition query_entity;
				query_entity = base.Model.GetEntity("BoundaryNode");
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference query_table;
				query_table = base.GetSimpleTableReference("T0", query_entity);


				// The value returned is exactly the match result from the base translation.
				return matched;
			}
			#endregion Query Processor specializations
			#region Initialized data
	
			/// <summary>
			/// Abstract syntax for subtypes of BoundaryNode.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { "BoundaryNode" };

			#endregion Initialized data
 

		}
		#endregion
	}
}

#pragma warning restore warnings
