/*
 * Maps the GIS layer property entity onto the Seabed data store. The accessor builds impl
 * instances, resolves each logical property to its storage attribute, and runs deletion through
 * the facade layer, which can veto it. Instances come only from Create, and the constructor
 * subscribes the removal handler. The root-part MakeNewImpl registers each new impl in ImplCache
 * and then gets its facade. DeleteImpl runs the impl's own Delete before the base removal. The
 * nested QueryProcessor turns each criteria field into a conditional plus positional parameter
 * bindings, appending to shared lists, and then hands the named-item criteria to its base
 * processor.
 */
#region Using
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System;
#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <p><b>GISLayerPropertySeabedImplAccessor</b> is the implementation accessor for
	/// IImplGISLayerProperty mapped to the Seabed data store.</p>
	/// </summary>
	[ExcludeFromCodeCoverage]
	[global::System.ComponentModel.Description("<b>GISLayerPropertySeabedImplAccessor</b> is the implementation accessor for IImplGISLayerProperty mapped to the Seabed data store.")]
	public class GISLayerPropertySeabedImplAccessor : ImplAccessor<IImplGISLayerProperty>, IAbstractEntityImplAccessor<IImplNamedItem>,
		IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Attributes

		/// <summary>
		/// Built once for the type from the GIS layer property class name and shared by every
		/// accessor instance; DataModelType hands back this same object instead of building one per
		/// call.
		/// </summary>
		private static StringDataModelType ms_DataModelType = new StringDataModelType(StarfishConstants.GISLayerPropertyClassName);

		#endregion

		#region Constructor

		/// <summary>
		/// Private, so instances come only from Create. Each new accessor subscribes its own
		/// OnGISLayerPropertyImplRemoving handler to ImplRemoving. A removal raised through this
		/// accessor is therefore first offered to the facade layer, which may cancel it. The
		/// subscription lasts as long as the accessor.
		/// </summary>
		private GISLayerPropertySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
		{
			// Establish any event hookups to other facades or implAccessors their managed instances
			// have a dependency on to maintain intra instance ref. integrity.
			this.ImplRemoving += OnGISLayerPropertyImplRemoving;
		}

		#endregion

		#region DataModelType

		/// <summary>
		/// The stream/table/category/class/etc within the logical datastore supporting the
		/// logical entity mapped to this Accessor.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				// Returns the shared static instance, so every call on every accessor yields the
				// same object.
				return ms_DataModelType;
			}
		}

		#endregion

		#region Non-public accessor methods

		/// <summary>
		/// Calls the protected <code>Accessor.OnImplRemoving()</code> method on behalf
		/// of its <code>GISLayerPropertySeabedImpl</code> impl.  Required since the
		/// <code>AbstractEntityImpl.Delete()</code> method must be able to reference it.
		/// </summary>
		/// <param name="impl">Impl being deleted.</param>
		/// <returns><code>True</code> iff the object can be deleted.</returns>
		internal bool OnImplRemoving_session(IImplGISLayerProperty impl)
		{
			// Only forwards to the inherited protected OnImplRemoving and returns its answer
			// unchanged, giving internal callers a way to reach that protected member.
			return OnImplRemoving(impl);
		}

		#endregion

		#region Protected accessor method overrides

		/// <summary>
		/// The only way to build this accessor, since the constructor is private. Each call yields
		/// a distinct accessor with its own removal subscription; nothing here caches or reuses
		/// accessors.
		/// </summary>
		internal static GISLayerPropertySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new GISLayerPropertySeabedImplAccessor(dataSource, host, associationService);
		}


		/// <summary>
		/// Explicit interface member that forwards to the inherited GetImpl and returns the result
		/// typed as IImplModelItem. This compiles because IImplGISLayerProperty is assignable to
		/// that interface, so no conversion or copy is involved.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}

		/// <summary>
		/// Same forwarding as the IImplModelItem version, so both interfaces resolve a durable id
		/// through the one inherited lookup.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}

		/// <summary>
		/// Create the physical hooks required to find data for the logical properties
		/// of the ImplAccessors entity type.
		/// </summary>
		/// <param name="propertyName">Name of managed object's logical property.</param>
		/// <param name="partName">Out param - var to assign name of Physical "table" part of underlying
		/// datastore.  Null ref indicating managed object constructor argument.</param>
		/// <param name="attributeNames">Output storage for underlying data store attributes of part
		/// as a method of moving data from the underlying store to the managed (in-memory) object.
		/// Null indicates no data required, impl will have to always return its correct default value.
		/// There may be multiple part's that contribute to a single
		/// logical property. This holds the 'key' that is present in the part's dictionary</param>
		/// <returns></returns>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// Each recognized property maps to a single attribute with the same name and a null
			// part name. The comparison is C# string equality, which is ordinal and
			// case-sensitive. Example: "ModifiedDate" sets partName to null and attributeNames to
			// {"ModifiedDate"}, and returns true. "modifieddate" matches no branch and falls
			// through to the base class.
			if ((StarfishConstants.NamedItemDisplayNamePropertyName) == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {StarfishConstants.NamedItemDisplayNamePropertyName};
				return true;
			}
			else if ((StarfishConstants.GISLayerPropertyDisplayOrderPropertyName) == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {StarfishConstants.GISLayerPropertyDisplayOrderPropertyName};
				return true;
			}
			else if ((StarfishConstants.NamedItemIsVisiblePropertyName) == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {StarfishConstants.NamedItemIsVisiblePropertyName};
				return true;
			}
			else if ((StarfishConstants.NamedItemIDPropertyName) == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {StarfishConstants.NamedItemIDPropertyName};
				return true;
			}
			else if ((StarfishConstants.NamedItemIDPropertyName) == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {StarfishConstants.NamedItemIDPropertyName};
				return true;
			}
			else if (("GISLayerProperties") == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {"GISLayerProperties"};
				return true;
			}
			else if (("GISArcGISLayerProperty") == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {"GISArcGISLayerProperty"};
				return true;
			}
			else if (("GISShapeFileLayerProperty") == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {"GISShapeFileLayerProperty"};
				return true;
			}
			else if (("GISWMSLayerProperty") == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {"GISWMSLayerProperty"};
				return true;
			}
			else if (("ModifiedDate") == (propertyName))
			{
				partName = null;
				attributeNames = new string[] {"ModifiedDate"};
				return true;
			}
			else
			{
				// Any name not listed is resolved by the base accessor, which then decides both
				// out values and the return value.
				return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
			}
		}

		/// <summary>
		/// Create the conditionals, joins and orderings required to correctly describe the access
		/// to a part of this impl.
		/// </summary>
		/// <param name="partName">Name of Physical "table" part of underlying
		/// datastore referred to by the logical entity.
		/// Empty reference indicating the PK bearing metadata part which
		/// has to be connected first.</param>
		/// <param name="metaModel">MetaModel containing logical attribute info.</param>
		/// <param name="queryFactory">Factory for instantiating new conditionals, orderings and joins.</param>
		/// <param name="getSimpleTableReference">Delegate to return a simple table reference for logical entity attribute access.</param>
		/// <param name="tableReferences">Dictionary being used to track simple table references to prevent duplicates.</param>
		/// <param name="parameterBindings">List of operand to receive the values of parameterized conditions.</param>
		/// <param name="conditions">List of conditions to receive constructed conditions.</param>
		/// <param name="joins">List of joins to receive constructed joins.</param>
		/// <param name="otherAttributes">List to receive names of attributes NOT in the part but logically connected to the impl.</param>
		/// <returns></returns>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			// Returns an empty attribute array for every part name, whether null, empty or
			// anything else. Apart from the table reference requested through the delegate, the
			// body adds nothing to conditions, joins, parameterBindings or otherAttributes.
			IEntityDefinition gISLayerPropertyEntity = metaModel.GetEntity(StarfishConstants.GISLayerPropertyClassName);
			ISimpleTableReference gISLayerPropertyTableRef = getSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  gISLayerPropertyEntity);
			if ((string.IsNullOrEmpty(partName)))
				return new string[] {};
			return new string[]
			       	{			       	}
			       	;
		}

		/// <summary>
		/// Forwards to the inherited HasImpl, so membership checks through IImplNamedItem and
		/// through the typed accessor give the same answer.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}

		/// <summary>
		/// Same forwarding for IImplModelItem, so all three views of this accessor share one
		/// existence check.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}

		/// <summary>
		/// Runs for each ImplRemoving event raised on this accessor. It maps the impl to its facade
		/// and looks up the facade accessor that manages it. When a facade exists and that
		/// accessor's OnFacadeDeleting returns false, the event is marked cancelled and the removal
		/// is vetoed. The handler never deletes or changes data itself.
		/// </summary>
		private void OnGISLayerPropertyImplRemoving(object sender, ImplDeletingEventArgs<IImplGISLayerProperty>instanceEventArgs)
		{
			// ToFacade maps the impl being removed to its managed facade; a null result means
			// there is no facade, and nothing is vetoed in that case.
			GISLayerProperty managedInstance = this.Host.Admin.ToFacade<GISLayerProperty>(instanceEventArgs.Impl);
			// The accessor is looked up and cast before the null check. It must be an Accessor of
			// GISLayerProperty and IImplGISLayerProperty, otherwise the cast throws
			// InvalidCastException.
			Accessor<GISLayerProperty, IImplGISLayerProperty> accessor = (Accessor<GISLayerProperty, IImplGISLayerProperty>) this.Host.Admin.GetFacadeAccessor(instanceEventArgs.Impl);
			// The && short-circuits, so OnFacadeDeleting is never called with a null facade.
			if (managedInstance != null && !accessor.OnFacadeDeleting(managedInstance))
			{
				// Cancelling the event args is the only way this handler affects the removal.
				instanceEventArgs.SetCancelled();
			}
		}

		/// <summary>
		/// Routes through the root-part overload below. An impl made via the IImplNamedItem
		/// interface is therefore also registered in ImplCache and given a facade.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Create a physical stream of data for the new impl.  This will create the new
		/// impl 'vanilla' and with no identity popluated.
		/// </summary>
		/// <param name="initValuePairs">null ref to self otherwise none.</param>
		/// <returns>New impl based on newly constructed managed object.</returns>
		protected override IImplGISLayerProperty MakeNewImpl(object[] initValuePairs)
		{
			// This overload does not itself register the new impl in ImplCache or request a
			// facade. It passes initValuePairs straight to the impl constructor, together with the
			// shared cache, this accessor and the data source.
			return new GISLayerPropertySeabedImpl(base.Cache, this, this.DataSource, initValuePairs);
		}

		/// <summary>
		/// Same routing as the IImplNamedItem version: impls created through IImplModelItem get the
		/// registering root-part path.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// This routine called to prepare for a multi-part create of a new impl instance.
		/// It is also the point where the first part instance is created so it
		/// is the first point where the id can be populated.
		/// </summary>
		/// <param name="rootPart">Root dictionary part to use as construction
		/// basis of first part.  Could be a reference to self or a pristine
		/// real part (one with real attributes).</param>
		/// <returns>New impl based on part and supporting ctor args.</returns>
		protected override IImplGISLayerProperty MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The root part must be a DataObject at run time. Any other IDictionaryObjectEx makes
			// this cast throw InvalidCastException before any impl exists.
			IImplGISLayerProperty newInstance = new GISLayerPropertySeabedImpl(base.Cache, this, this.DataSource, (DataObject) rootPart);
			// Registration happens before the facade is requested, so the impl is already in the
			// cache when ToFacade runs.
			base.ImplCache.Register(newInstance);
			// Called for its effect only; the facade it returns is discarded, and the caller
			// receives the impl.
			Host.Admin.ToFacade<GISLayerProperty>(newInstance);
			return newInstance;
		}

		/// <summary>
		/// Create an impl specific query processor.
		/// </summary>
		/// <param name="metaModel">MetaModel to use to translate logical column names in query's
		/// to their physical counterparts.</param>
		/// <returns>New impl-specific query processor based on supplied MetaModel.</returns>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			// Each call returns a new QueryProcessor bound to the given meta model. All criteria
			// translation for this entity lives in the nested class below.
			return new QueryProcessor(metaModel);
		}

		public override bool DeleteImpl(IImplGISLayerProperty impl)
		{
			// Both checks short-circuit. An impl whose IsGood is false returns false without
			// Delete being called, and a false from the impl's own Delete also stops here. The
			// second cast requires impl to be a GISLayerPropertySeabedImpl, the type both
			// MakeNewImpl overloads create.
			if (!((IDomainObjectImpl) impl).IsGood || !((GISLayerPropertySeabedImpl) impl).Delete())
				return false;

			// Reached only after the impl-level Delete succeeded; the base removal's result
			// becomes this method's result.
			return base.DeleteImpl(impl);
		}


		#endregion

		/// <summary>
		/// Class responsible to create a structured query corresponding to an
		/// an Accessor query criteria.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Only passes the meta model to the named-item query processor. The root entity name,
			/// the subtype list and the criteria handling below specialise it for GIS layer
			/// properties.
			/// </summary>
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			#region Abstract Implementations

			/// <summary>
			/// Names the GIS layer property entity as the root entity this processor queries.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get { return StarfishConstants.GISLayerPropertyClassName; }
			}

			/// <summary>
			/// Returns the shared static array, which holds just the GIS layer property class name.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}
			#endregion

			#region Criteria Processing Methods

		/// <summary>
		/// Builds the DisplayOrder condition on the display order attribute, reached through the
		/// IAM table reference. IS_NULL and IS_NOT_NULL give a unary predicate and bind nothing.
		/// Any other operator except BETWEEN and NOT_BETWEEN gives a binary predicate with one
		/// integer parameter and appends exactly one binding. For BETWEEN or NOT_BETWEEN neither
		/// branch runs, so the result is null and nothing is bound.
		/// </summary>
		protected IConditional GetDisplayOrder(GISLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional condition = null;
			ISimpleTableReference starLayerPropertyRef = GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  Model.GetEntity(StarfishConstants.GISLayerPropertyClassName) );

			if (criteria.DisplayOrder.Operator == PredicateOperator.IS_NULL || criteria.DisplayOrder.Operator == PredicateOperator.IS_NOT_NULL)
			{
				condition =  StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(starLayerPropertyRef.QueryEntity.GetAttribute(StarfishConstants.GISLayerPropertyDisplayOrderPropertyName), starLayerPropertyRef), criteria.DisplayOrder.Operator);
				return condition;
			}
			if (criteria.DisplayOrder.Operator != PredicateOperator.BETWEEN && criteria.DisplayOrder.Operator != PredicateOperator.NOT_BETWEEN)
			{
				// The parameter operand takes parameterBindings.Count as its index before the
				// value is appended, so the index and the list position line up. With two bindings
				// already present, the operand gets index 2 and the value added next lands at
				// position 2. Appending first would shift the index by one.
				condition =  StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(starLayerPropertyRef.QueryEntity.GetAttribute(StarfishConstants.GISLayerPropertyDisplayOrderPropertyName), starLayerPropertyRef), criteria.DisplayOrder.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P0") );
				// A set of values is bound as one int array and must be an int[] at run time, or
				// the cast throws. Otherwise the single value is bound. Either way exactly one
				// binding is added.
				if (criteria.DisplayOrder.SetConstraintValues != null)
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (int[]) criteria.DisplayOrder.SetConstraintValues ) ) );
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.DisplayOrder.SingletonConstraintValue ) ) );
				return condition;
			}
			return condition;
		}
		/// <summary>
		/// Translates the ArcGIS layer reference criterion into a condition on the
		/// GISArcGISLayerProperty attribute. Null checks bind nothing. EQUAL_TO, NOT_EQUAL_TO, IN
		/// and NOT_IN each bind one value built from the integer ID read off the referenced impl's
		/// root part, so rows are matched by stored ID. Any other operator returns null, which
		/// makes MakeQueryFromCriteria return false.
		/// </summary>
		protected IConditional GetGISArcGISLayerProperty(GISLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IEntityDefinition gISLayerPropertyEntity = Model.GetEntity(StarfishConstants.GISLayerPropertyClassName);
			ISimpleTableReference gISLayerPropertyTableRef = GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  gISLayerPropertyEntity );
			IModel modelIn = Model;
			if( criteria.GISArcGISLayerProperty.Operator  == PredicateOperator.IS_NULL  )
			{
				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISArcGISLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.IS_NULL );
			}
			else if( criteria.GISArcGISLayerProperty.Operator  == PredicateOperator.IS_NOT_NULL  )
			{
				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISArcGISLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.IS_NOT_NULL );
			}
			else if( criteria.GISArcGISLayerProperty.Operator  == PredicateOperator.EQUAL_TO  )
			{
				// Same index rule as elsewhere: the operand's index is the binding count taken
				// just before the matching Add on the next line.
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISArcGISLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				// The facade is converted to its Seabed impl, its root part is requested with
				// EntityCreateOption.FAIL, and the integer read under the NamedItemID name becomes
				// the bound value.
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ToImpl<GISArcGISLayerPropertySeabedImpl>( criteria.GISArcGISLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.GISArcGISLayerProperty.Operator  == PredicateOperator.NOT_EQUAL_TO  )
			{
				// Identical to the EQUAL_TO branch except for the operator passed to the binary
				// predicate.
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISArcGISLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ToImpl<GISArcGISLayerPropertySeabedImpl>( criteria.GISArcGISLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.GISArcGISLayerProperty.Operator  == PredicateOperator.IN  )
			{
				// IN still creates a single parameter operand; the whole set travels as one bound
				// array value, not as one parameter per element.
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISArcGISLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				if( criteria.GISArcGISLayerProperty.SetConstraintValues != null )
				{
					// Each referenced layer becomes one ID in a single array bound at one
					// position: layers with IDs 5, 9 and 12 give {5, 9, 12}. SetConstraintValues
					// must be an IList of GISArcGISLayerProperty for the per-item cast to succeed.
					int[] idList = new int[ criteria.GISArcGISLayerProperty.SetConstraintValues.Count ];
					for ( int i = 0; i < criteria.GISArcGISLayerProperty.SetConstraintValues.Count; ++i )
						idList[i] = ToImpl<GISArcGISLayerPropertySeabedImpl>( ((IList<GISArcGISLayerProperty>) criteria.GISArcGISLayerProperty.SetConstraintValues)[i] ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName);
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( idList ) ) );
				}
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<GISArcGISLayerPropertySeabedImpl>( criteria.GISArcGISLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.GISArcGISLayerProperty.Operator  == PredicateOperator.NOT_IN  )
			{
				// NOT_IN mirrors IN step for step; only the operator handed to the binary
				// predicate differs.
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISArcGISLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				if( criteria.GISArcGISLayerProperty.SetConstraintValues != null )
				{
					int[] idList = new int[ criteria.GISArcGISLayerProperty.SetConstraintValues.Count ];
					for ( int i = 0; i < criteria.GISArcGISLayerProperty.SetConstraintValues.Count; ++i )
						idList[i] = ToImpl<GISArcGISLayerPropertySeabedImpl>( ((IList<GISArcGISLayerProperty>) criteria.GISArcGISLayerProperty.SetConstraintValues)[i] ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName);
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( idList ) ) );
				}
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<GISArcGISLayerPropertySeabedImpl>( criteria.GISArcGISLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			// Reached only for operators outside the six handled above.
			return null;
		}
		/// <summary>
		/// Same pattern as the ArcGIS method, applied to the GISShapeFileLayerProperty attribute,
		/// with references resolved through GISShapeFileLayerPropertySeabedImpl. A change to the
		/// operator handling in one of these three reference methods usually needs the same change
		/// in the other two.
		/// </summary>
		protected IConditional GetGISShapeFileLayerProperty(GISLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IEntityDefinition gISLayerPropertyEntity = Model.GetEntity(StarfishConstants.GISLayerPropertyClassName);
			ISimpleTableReference gISLayerPropertyTableRef = GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  gISLayerPropertyEntity );
			IModel modelIn = Model;
			if( criteria.GISShapeFileLayerProperty.Operator  == PredicateOperator.IS_NULL  )
			{
				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISShapeFileLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.IS_NULL );
			}
			else if( criteria.GISShapeFileLayerProperty.Operator  == PredicateOperator.IS_NOT_NULL  )
			{
				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISShapeFileLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.IS_NOT_NULL );
			}
			else if( criteria.GISShapeFileLayerProperty.Operator  == PredicateOperator.EQUAL_TO  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISShapeFileLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ToImpl<GISShapeFileLayerPropertySeabedImpl>( criteria.GISShapeFileLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.GISShapeFileLayerProperty.Operator  == PredicateOperator.NOT_EQUAL_TO  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISShapeFileLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ToImpl<GISShapeFileLayerPropertySeabedImpl>( criteria.GISShapeFileLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.GISShapeFileLayerProperty.Operator  == PredicateOperator.IN  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISShapeFileLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				if( criteria.GISShapeFileLayerProperty.SetConstraintValues != null )
				{
					// An empty set gives a zero-length int array; the loop is skipped and that
					// empty array is still bound as one parameter.
					int[] idList = new int[ criteria.GISShapeFileLayerProperty.SetConstraintValues.Count ];
					for ( int i = 0; i < criteria.GISShapeFileLayerProperty.SetConstraintValues.Count; ++i )
						idList[i] = ToImpl<GISShapeFileLayerPropertySeabedImpl>( ((IList<GISShapeFileLayerProperty>) criteria.GISShapeFileLayerProperty.SetConstraintValues)[i] ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName);
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( idList ) ) );
				}
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<GISShapeFileLayerPropertySeabedImpl>( criteria.GISShapeFileLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.GISShapeFileLayerProperty.Operator  == PredicateOperator.NOT_IN  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISShapeFileLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				if( criteria.GISShapeFileLayerProperty.SetConstraintValues != null )
				{
					int[] idList = new int[ criteria.GISShapeFileLayerProperty.SetConstraintValues.Count ];
					for ( int i = 0; i < criteria.GISShapeFileLayerProperty.SetConstraintValues.Count; ++i )
						idList[i] = ToImpl<GISShapeFileLayerPropertySeabedImpl>( ((IList<GISShapeFileLayerProperty>) criteria.GISShapeFileLayerProperty.SetConstraintValues)[i] ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName);
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( idList ) ) );
				}
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<GISShapeFileLayerPropertySeabedImpl>( criteria.GISShapeFileLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			// Null here means an unhandled operator, and the caller turns that into a false query
			// result.
			return null;
		}
		/// <summary>
		/// Same shape again for the GISWMSLayerProperty attribute, resolving each referenced layer
		/// through GISWMSLayerPropertySeabedImpl to its stored integer ID.
		/// </summary>
		protected IConditional GetGISWMSLayerProperty(GISLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IEntityDefinition gISLayerPropertyEntity = Model.GetEntity(StarfishConstants.GISLayerPropertyClassName);
			ISimpleTableReference gISLayerPropertyTableRef = GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  gISLayerPropertyEntity );
			IModel modelIn = Model;
			if( criteria.GISWMSLayerProperty.Operator  == PredicateOperator.IS_NULL  )
			{
				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISWMSLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.IS_NULL );
			}
			else if( criteria.GISWMSLayerProperty.Operator  == PredicateOperator.IS_NOT_NULL  )
			{
				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISWMSLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.IS_NOT_NULL );
			}
			else if( criteria.GISWMSLayerProperty.Operator  == PredicateOperator.EQUAL_TO  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISWMSLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ToImpl<GISWMSLayerPropertySeabedImpl>( criteria.GISWMSLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.GISWMSLayerProperty.Operator  == PredicateOperator.NOT_EQUAL_TO  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISWMSLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ToImpl<GISWMSLayerPropertySeabedImpl>( criteria.GISWMSLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.GISWMSLayerProperty.Operator  == PredicateOperator.IN  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISWMSLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				if( criteria.GISWMSLayerProperty.SetConstraintValues != null )
				{
					// The array length comes from the set's Count and the loop fills it by index,
					// so the IDs keep the set's order: the set's first element fills index 0.
					int[] idList = new int[ criteria.GISWMSLayerProperty.SetConstraintValues.Count ];
					for ( int i = 0; i < criteria.GISWMSLayerProperty.SetConstraintValues.Count; ++i )
						idList[i] = ToImpl<GISWMSLayerPropertySeabedImpl>( ((IList<GISWMSLayerProperty>) criteria.GISWMSLayerProperty.SetConstraintValues)[i] ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName);
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( idList ) ) );
				}
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<GISWMSLayerPropertySeabedImpl>( criteria.GISWMSLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.GISWMSLayerProperty.Operator  == PredicateOperator.NOT_IN  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute("GISWMSLayerProperty"), gISLayerPropertyTableRef ), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				if( criteria.GISWMSLayerProperty.SetConstraintValues != null )
				{
					int[] idList = new int[ criteria.GISWMSLayerProperty.SetConstraintValues.Count ];
					for ( int i = 0; i < criteria.GISWMSLayerProperty.SetConstraintValues.Count; ++i )
						idList[i] = ToImpl<GISWMSLayerPropertySeabedImpl>( ((IList<GISWMSLayerProperty>) criteria.GISWMSLayerProperty.SetConstraintValues)[i] ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName);
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( idList ) ) );
				}
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<GISWMSLayerPropertySeabedImpl>( criteria.GISWMSLayerProperty.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			// Null for any operator other than the six handled above.
			return null;
		}
		/// <summary>
		/// Builds the IsVisible condition with the same operator split as GetDisplayOrder. Null
		/// checks bind nothing, BETWEEN and NOT_BETWEEN return null, and every other operator binds
		/// one value. Boolean criteria values are converted to integers before binding because the
		/// parameter is declared as INTEGER.
		/// </summary>
		protected IConditional GetIsVisible(GISLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IConditional condition = null;
			ISimpleTableReference starLayerPropertyRef = GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  Model.GetEntity(StarfishConstants.GISLayerPropertyClassName) );

			if (criteria.IsVisible.Operator == PredicateOperator.IS_NULL || criteria.IsVisible.Operator == PredicateOperator.IS_NOT_NULL)
			{
				condition =  StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(starLayerPropertyRef.QueryEntity.GetAttribute(StarfishConstants.NamedItemDisplayNamePropertyName), starLayerPropertyRef), criteria.IsVisible.Operator);
				return condition;
			}
			if (criteria.IsVisible.Operator != PredicateOperator.BETWEEN && criteria.IsVisible.Operator != PredicateOperator.NOT_BETWEEN)
			{
				condition =  StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(starLayerPropertyRef.QueryEntity.GetAttribute(StarfishConstants.NamedItemDisplayNamePropertyName), starLayerPropertyRef), criteria.IsVisible.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P0") );
				if (criteria.IsVisible.SetConstraintValues != null)
				{
					// The set must be a List of bool at run time, or this cast throws
					// InvalidCastException. Each element is converted by
					// NamedItemSeabedImpl.ConvertToInt32Internal, and the results are bound
					// together as one int array. For example, a two-element set yields a
					// two-element array at one binding position.
					List<bool> setConstraintValues = (List<bool>) criteria.IsVisible.SetConstraintValues;
					int[] constraintList = new int[criteria.IsVisible.SetConstraintValues.Count];
					for (int i=0; i<criteria.IsVisible.SetConstraintValues.Count; i++)
					{
						constraintList[i] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
					}
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( constraintList ) ) );
				}
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsVisible.SingletonConstraintValue))) );

				return condition;
			}
			return condition;
		}
		/// <summary>
		/// Filters on the owning model reference stored in the attribute named by
		/// ModelItemModelPropertyName. Model facades are resolved through ModelSeabedImpl to their
		/// integer IDs. Operator handling and binding match the GIS layer reference methods above,
		/// including the null return for unhandled operators.
		/// </summary>
		protected IConditional GetModel(GISLayerPropertyAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IEntityDefinition gISLayerPropertyEntity = Model.GetEntity(StarfishConstants.GISLayerPropertyClassName);
			ISimpleTableReference gISLayerPropertyTableRef = GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  gISLayerPropertyEntity );
			IModel modelIn = Model;
			if( criteria.Model.Operator  == PredicateOperator.IS_NULL  )
			{
				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute(StarfishConstants.ModelItemModelPropertyName), gISLayerPropertyTableRef ), PredicateOperator.IS_NULL );
			}
			else if( criteria.Model.Operator  == PredicateOperator.IS_NOT_NULL  )
			{
				return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute(StarfishConstants.ModelItemModelPropertyName), gISLayerPropertyTableRef ), PredicateOperator.IS_NOT_NULL );
			}
			else if( criteria.Model.Operator  == PredicateOperator.EQUAL_TO  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute(StarfishConstants.ModelItemModelPropertyName), gISLayerPropertyTableRef ), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ToImpl<ModelSeabedImpl>( criteria.Model.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.Model.Operator  == PredicateOperator.NOT_EQUAL_TO  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute(StarfishConstants.ModelItemModelPropertyName), gISLayerPropertyTableRef ), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( ToImpl<ModelSeabedImpl>( criteria.Model.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.Model.Operator  == PredicateOperator.IN  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute(StarfishConstants.ModelItemModelPropertyName), gISLayerPropertyTableRef ), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				if( criteria.Model.SetConstraintValues != null )
				{
					// One ID per model in set order, bound together as a single array;
					// SetConstraintValues must be an IList of Model for the cast to succeed.
					int[] idList = new int[ criteria.Model.SetConstraintValues.Count ];
					for ( int i = 0; i < criteria.Model.SetConstraintValues.Count; ++i )
						idList[i] = ToImpl<ModelSeabedImpl>( ((IList<Model>) criteria.Model.SetConstraintValues)[i] ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName);
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( idList ) ) );
				}
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<ModelSeabedImpl>( criteria.Model.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			else if( criteria.Model.Operator  == PredicateOperator.NOT_IN  )
			{
				IConditional condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute(StarfishConstants.ModelItemModelPropertyName), gISLayerPropertyTableRef ), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "P0", 0 ) );
				if( criteria.Model.SetConstraintValues != null )
				{
					int[] idList = new int[ criteria.Model.SetConstraintValues.Count ];
					for ( int i = 0; i < criteria.Model.SetConstraintValues.Count; ++i )
						idList[i] = ToImpl<ModelSeabedImpl>( ((IList<Model>) criteria.Model.SetConstraintValues)[i] ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName);
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( idList ) ) );
				}
				else
					parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<ModelSeabedImpl>( criteria.Model.SingletonConstraintValue ).GetRootPart(EntityCreateOption.FAIL).GetInt(StarfishConstants.NamedItemIDPropertyName) )));
				return condition;
			}
			// Null signals an unhandled operator and makes MakeQueryFromCriteria stop with false.
			return null;
		}
			#endregion
			/// <summary>
			/// The key is a single operand: the NamedItemID attribute of the GIS layer property
			/// entity, read through the IAM table reference. Results are therefore identified by
			/// that integer ID alone.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition gISLayerPropertyEntity = Model.GetEntity(StarfishConstants.GISLayerPropertyClassName);
				return new IOperand[]
				       		{
				       			StarfishQueryFactory.CreateAttributeOperand( gISLayerPropertyEntity.GetAttribute(StarfishConstants.NamedItemIDPropertyName), GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  gISLayerPropertyEntity) )
				       		}
				       	;
			}

			/// <summary>
			/// Set the base query factory and anything else the query processor uses
			/// when processing criteria instances.
			/// </summary>
			/// <param name="xcriteria">The criteria instance.</param>
			/// <param name="conditions">List of conditions that will comprise the query.</param>
			/// <param name="parameterBindings">List of parameter values matched up with condition.</param>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				// Fields are processed in a fixed order: IsVisible, DisplayOrder, Model,
				// ShapeFile, WMS, ArcGIS, and then the base class. Every parameter index comes
				// from the live binding count, so this order decides which binding position each
				// value takes. Reordering the blocks changes positions, but indices and values
				// stay matched.
				IStructuredQueryFactory factory = new StructuredQueryFactory();
				// Any criteria object that is not this entity's QueryCriteria type makes this cast
				// throw InvalidCastException.
				GISLayerPropertyAccessor.QueryCriteria criteria = (GISLayerPropertyAccessor.QueryCriteria) xcriteria;
				bool rVal = true;

				//Process the criteria...
		if( criteria.IsVisible !=  null)
		{
			// With no operator, no condition is added, but the ordering below is still requested,
			// so a criterion can be used for sorting alone.
			if( criteria.IsVisible.Operator !=  null)
				AddIfNonNull(conditions, (GetIsVisible(criteria, parameterBindings)));
			ISimpleTableReference starLayerPropertyRef = GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  Model.GetEntity(StarfishConstants.GISLayerPropertyClassName) );
			AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(starLayerPropertyRef.QueryEntity.GetAttribute(StarfishConstants.NamedItemDisplayNamePropertyName), starLayerPropertyRef) ,criteria.IsVisible.Ordering, criteria.IsVisible.OrderRank);
		}
		if( criteria.DisplayOrder !=  null)
		{
			if( criteria.DisplayOrder.Operator !=  null)
				AddIfNonNull(conditions, (GetDisplayOrder(criteria, parameterBindings)));
			ISimpleTableReference starLayerPropertyRef = GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  Model.GetEntity(StarfishConstants.GISLayerPropertyClassName) );
			// Sorting uses the display order attribute, the same one the DisplayOrder condition
			// filters on, with the criterion's ordering and rank.
			AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(starLayerPropertyRef.QueryEntity.GetAttribute(StarfishConstants.GISLayerPropertyDisplayOrderPropertyName), starLayerPropertyRef) ,criteria.DisplayOrder.Ordering, criteria.DisplayOrder.OrderRank);
		}
		if( criteria.Model != null )
		{
			// Reference criteria are stricter than the scalar ones. A null condition, meaning an
			// operator the helper does not handle, makes the whole method return false at once.
			// Later criteria and the base class never run, and any bindings already added stay in
			// the list.
			IConditional condition = GetModel(criteria, parameterBindings);
			if( condition != null )
				AddIfNonNull(conditions, condition);
			else
				return false;
			// Ordering on a reference criterion is not supported: any value other than NO_ORDERING
			// throws NotImplementedException, after the condition and its binding have already
			// been added.
			if( criteria.Model.Ordering != Ordering.NO_ORDERING )
				throw new NotImplementedException ();
		}

		if( criteria.GISShapeFileLayerProperty != null )
		{
			// Same rule as Model: an unhandled operator returns false and any ordering throws.
			IConditional condition = GetGISShapeFileLayerProperty(criteria, parameterBindings);
			if( condition != null )
				AddIfNonNull(conditions, condition);
			else
				return false;
			if( criteria.GISShapeFileLayerProperty.Ordering != Ordering.NO_ORDERING )
				throw new NotImplementedException ();
		}

		if( criteria.GISWMSLayerProperty != null )
		{
			// Same rule again for the WMS layer reference.
			IConditional condition = GetGISWMSLayerProperty(criteria, parameterBindings);
			if( condition != null )
				AddIfNonNull(conditions, condition);
			else
				return false;
			if( criteria.GISWMSLayerProperty.Ordering != Ordering.NO_ORDERING )
				throw new NotImplementedException ();
		}

		if( criteria.GISArcGISLayerProperty != null )
		{
			// Last of the reference criteria, with the same false-or-throw rules.
			IConditional condition = GetGISArcGISLayerProperty(criteria, parameterBindings);
			if( condition != null )
				AddIfNonNull(conditions, condition);
			else
				return false;
			if( criteria.GISArcGISLayerProperty.Ordering != Ordering.NO_ORDERING )
				throw new NotImplementedException ();
		}
				// The base processor handles the inherited named-item criteria and appends its
				// conditions and bindings after those above. A false from it makes the overall
				// result false.
				rVal &= base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base call, the entry under the IAM reference name is replaced with a
				// new simple table reference for the GIS layer property entity, overwriting
				// whatever the base processing stored there.
				TableReferences[StarfishConstants.ModelItemIAMRefName] = StarfishQueryFactory.CreateSimpleTableReference (Model.GetEntity( StarfishConstants.GISLayerPropertyClassName ), StarfishConstants.ModelItemIAMRefName);
				IEntityDefinition gISLayerPropertyEntity = Model.GetEntity(StarfishConstants.GISLayerPropertyClassName);
				ISimpleTableReference gISLayerPropertyTableRef = GetSimpleTableReference( StarfishConstants.ModelItemIAMRefName,  gISLayerPropertyEntity );

				// True unless the base processing returned false; reference-criteria failures
				// already returned false above.
				return rVal;
			}

			#region Attributes

			/// <summary>
			/// Single-entry array shared by every processor instance; GetConcreteSubtypeNames
			/// returns this same array on each call.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] {StarfishConstants.GISLayerPropertyClassName};

			#endregion
		}
	}
}
