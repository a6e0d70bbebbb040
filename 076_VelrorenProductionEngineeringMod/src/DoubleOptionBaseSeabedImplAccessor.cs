/*
 * Maps an abstract double-valued option entity to the Seabed store by routing every object to one
 * of two concrete subtype accessors, DefaultOption or DoubleOption. The type name is taken from
 * the root part or from the durable id, and looked up in a lazily built map of subtype accessors
 * fetched from the host admin for the same data source. Get, has, create and make-new calls all
 * walk that map's list and return the first accessor result that is not null. The nested
 * QueryProcessor turns criteria on Value into predicates, parameter bindings and ordering before
 * the inherited option criteria are applied. Creating an object from initial value pairs is
 * rejected with NotSupportedException.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Dynamic;
	using System.Linq;
	using System.Threading;
	
	using System;
	
	using JetBrains.Annotations;
	using Velroren.Production.Common.Diagnostics;
	using System.ComponentModel;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using IStructuredDataSource = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IStructuredDataSource;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

	
	[Description("<b>DoubleOptionBaseSeabedImplAccessor</b> is the implementation accessor for IImplDoubleOptionBase mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public partial class DoubleOptionBaseSeabedImplAccessor : ImplAccessor<IImplDoubleOptionBase>, IAbstractEntityImplAccessor<IImplDoubleOptionBase>, IAbstractEntityImplAccessor<IImplOption>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		// The entity, alias, attribute and property names that this accessor reads as StandardDomain.X.
		private static class StandardDomain
		{
			/// <summary>
			/// Table is the entity that queries and the data model type are built on;
			/// TableReferenceName is the alias that query table references are registered under, so
			/// both must stay in step with the model.
			/// </summary>
			internal const string Table = "DoubleOptionBase";
			internal const string TableReferenceName = "DoubleOptionBase";
			internal const string DefaultOptionTable = "DefaultOption";
			internal const string DoubleOptionTable = "DoubleOption";
			internal const string Value = "Value";
			internal const string ValueParameterName = "Value";
			/// <summary>
			/// ValueAttributeName is mapped to a stored attribute of that same name, separate from
			/// Value.
			/// </summary>
			internal const string ValueAttributeName = "ValueAttributeName";
			internal const string DurableId = "DurableId";
			internal const string FullTypeName = "FullTypeName";
			internal const string HidingIdentifier = "HidingIdentifier";
			internal const string HidingIdentifierAttributeName = "HidingIdentifier";
			internal const string HiddenDateTime = "HiddenDateTime";
			internal const string HiddenDateTimeAttributeName = "HiddenDateTime";
			/// <summary>
			/// The property name IsHiddenObj resolves to the stored attribute IsHidden, so the two
			/// names are not interchangeable.
			/// </summary>
			internal const string IsHiddenObj = "IsHiddenObj";
			internal const string IsHiddenAttributeName = "IsHidden";
			internal const string DeletedIdentifier = "DeletedIdentifier";
			internal const string DeletedIdentifierAttributeName = "DeletedIdentifier";
		}

		/// <summary>
		/// Built once per type from the table name and returned by the DataModelType override for
		/// every instance.
		/// </summary>
		private static readonly StringDataModelType ms_DataModelType = new StringDataModelType(StandardDomain.Table);

		// Custom partition key to type name mapping - overridden for concrete subtypes
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplDoubleOptionBase>>> CustomPartKeyToTypeNameMap
		{
			// Lazy, thread-tolerant initialisation: several threads may each build a map, but
			// CompareExchange stores only the first one, and every caller then reads that stored
			// map.
			get
			{
				if (_CustomPartKeyToTypeNameMap == null)
				{
					// Building the map asks the host admin for the subtype accessors, which is why
					// it is deferred until first use instead of running in the constructor.
					Interlocked.CompareExchange(ref _CustomPartKeyToTypeNameMap, CreateCustomPartKeyToTypeNameMap(), null);
				}
				return _CustomPartKeyToTypeNameMap;
			}
		}

		/// <summary>
		/// Builds query conditions for the abstract root entity; results may belong to either
		/// concrete subtype.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : OptionSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// The meta model is kept by the base and is read through Model when resolving the root
			/// entity.
			/// </summary>
			public QueryProcessor([NotNull] IModel metaModel) : base(metaModel) { }

			/// <summary>
			/// Model entity root name.
			/// </summary>
			protected override string RootEntityTypeName => StandardDomain.Table;

			/// <summary>
			/// Array of concrete subtype entity names. May be null for concrete class accessor.
			/// For interface query processor, in general, one entity may map for one or more subtypes. Although each impl accessor in the instances service should have a query processor per-instance, it might still be useful to know, based on primary entity name alone, if a query might return objects for a given concrete subtype.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames() => ms_ConcreteSubtypeNames;
			/// <summary>
			/// The two concrete entity names listed here match the two keys of the subtype accessor
			/// map.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] {
				StandardDomain.DefaultOptionTable,
				StandardDomain.DoubleOptionTable
			};

			// Query for 'Value'
			protected IConditional GetValue([NotNull] DoubleOptionBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Stays null for BETWEEN and NOT_BETWEEN, which neither branch below handles, so
				// no Value condition is built for them.
				IConditional predicate = null;
				// The same alias is used for the condition here and for the ordering in
				// MakeQueryFromCriteria, so both refer to one table reference.
				ISimpleTableReference tableReference = GetSimpleTableReference(StandardDomain.TableReferenceName, Model.GetEntity(StandardDomain.Table));
				// Null tests compare the Value attribute only and add no parameter binding.
				if ((criteria.Value.Operator == PredicateOperator.IS_NULL) || (criteria.Value.Operator == PredicateOperator.IS_NOT_NULL))
				{
					predicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute(StandardDomain.Value), tableReference)
						, criteria.Value.Operator);
					return predicate;
				}
				else if ((criteria.Value.Operator != PredicateOperator.BETWEEN) && (criteria.Value.Operator != PredicateOperator.NOT_BETWEEN))
				{
					// The parameter index is the binding count before the add below, so the
					// operand and its value line up; with two existing bindings the operand takes
					// index 2 and its value is appended as the third entry.
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute(StandardDomain.Value), tableReference)
						, criteria.Value.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
					QueryDataTypes.DOUBLE, StandardDomain.ValueParameterName));
					// A set of values (for example for an IN-style operator) is bound as one array
					// value; otherwise the single constraint value is bound.
					if (criteria.Value.SetConstraintValues != null)
					{
						parameterBindings.Add(
					StarfishQueryFactory.CreateValueOperand(
					StarfishQueryFactory.CreateDataValue(criteria.Value.SetConstraintValues.ToArray())));
					}
					else
					{
						parameterBindings.Add(
					StarfishQueryFactory.CreateValueOperand(
					StarfishQueryFactory.CreateDataValue(criteria.Value.SingletonConstraintValue)));
					}
					return predicate;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, returning null.
				return predicate;
			}

			/// <summary>
			/// Gets output group criteria.
			/// </summary>
			/// <returns>Attribute names for output group criteria.</returns>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				// The key is the single DurableId attribute of the root entity, read through the
				// same table alias as the other conditions.
				IEntityDefinition entity = Model.GetEntity(StandardDomain.Table);
				return 
				
				new IOperand[]
				{StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(StandardDomain.DurableId), GetSimpleTableReference(StandardDomain.TableReferenceName, entity))};
			}

			/// <summary>
			/// Creates a query for the given ConcreteClassAccessor's criteria.
			/// </summary>
			/// <param name="xcriteria">The query criteria.</param>
			/// <param name="conditions">The query conditions.</param>
			/// <param name="parameterBindings">The parameter bindings for the query.</param>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				// The cast throws InvalidCastException if criteria of another accessor type are
				// passed in.
				DoubleOptionBaseAccessor.QueryCriteria criteria = (DoubleOptionBaseAccessor.QueryCriteria)xcriteria;
				var retVal = true;
				// No condition and no ordering on Value are added when the criteria do not mention
				// Value.
				if (criteria.Value != null)
				{
					if (criteria.Value.Operator != null)
					{
						// An operator-less Value criterion still reaches the ordering step, so
						// Value can be sorted on without being filtered.
						AddIfNonNull (conditions, GetValue(criteria, parameterBindings));
					}
					var tableReference = GetSimpleTableReference(StandardDomain.TableReferenceName, Model.GetEntity(StandardDomain.Table));
					// Ordering uses the criterion's own Ordering and OrderRank settings.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(StandardDomain.Value), tableReference), criteria.Value.Ordering, criteria.Value.OrderRank);
				}
				// The returned result comes from the base processor, which adds conditions for the
				// inherited option properties to the same lists.
				retVal = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				return retVal;
			}
		}

		/// <summary>
		/// Hide public constructor for this class. Expose the constructor on the ImplAccessorFactory only.
		/// </summary>
		private DoubleOptionBaseSeabedImplAccessor([NotNull] OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
		}

		/// <summary>
		/// Returns the custom partitioning mechanism of Seabed.
		/// </summary>
		/// <value>
		/// The model object part name.
		/// </value>
		protected override StringDataModelType DataModelType => ms_DataModelType;

		#region IImplFactory Members

		// Create a new DoubleOptionBaseSeabedImplAccessor
		internal static DoubleOptionBaseSeabedImplAccessor Create([NotNull] OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			// Only route to a new instance, since the constructor is private.
			return new DoubleOptionBaseSeabedImplAccessor(dataSource, host, associationService);
		}
		#endregion

		// Custom partition key to type name mapping - overridden for concrete subtypes
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplDoubleOptionBase>>> _CustomPartKeyToTypeNameMap;

		/// <summary>
		/// Each subtype name maps to a one-element list holding the accessor the host returns for
		/// that subtype interface and this data source, cast to the base interface; the cast throws
		/// if the host returns an accessor of another kind.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplDoubleOptionBase>>> CreateCustomPartKeyToTypeNameMap()
		{
			return new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplDoubleOptionBase>>>
			{
				{StandardDomain.DefaultOptionTable,new IAbstractEntityImplAccessor<IImplDoubleOptionBase>[]{(IAbstractEntityImplAccessor<IImplDoubleOptionBase>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDefaultOption))}},
				{StandardDomain.DoubleOptionTable,new IAbstractEntityImplAccessor<IImplDoubleOptionBase>[]{(IAbstractEntityImplAccessor<IImplDoubleOptionBase>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDoubleOption))}}
			};
		}

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for any type name other than the two
		/// subtype names, so callers here give no null result for unknown types.
		/// </summary>
		private IList<IAbstractEntityImplAccessor<IImplDoubleOptionBase>> GetImplAccessorsByTypeName(string typeName)
		{
			return CustomPartKeyToTypeNameMap[typeName];
		}
		/// <summary>
		/// Called by the associationService when this impl is being removed.
		/// </summary>
		/// <param name="impl">Abstract domain object.</param>
		internal bool OnImplRemoving(IImplDoubleOptionBase impl)
		{
			// Adds no behaviour of its own; it exposes the base removal hook with the specific
			// impl type.
			return base.OnImplRemoving(impl);
		}

		/// <summary>
		/// The three explicit GetImpl implementations let this accessor be used as an accessor of
		/// the option and model item base types, all routing to the dispatching GetImpl.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		IImplOption IAbstractEntityImplAccessor<IImplOption>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		IImplDoubleOptionBase IAbstractEntityImplAccessor<IImplDoubleOptionBase>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		// Get a value for the attribute by name.
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{

			// Each known property lives in the root part, shown by the null partName, and maps to
			// exactly one attribute; names not listed fall through to the base mapping.
			if (StandardDomain.Value == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StandardDomain.Value };
				return true;
			}

			if (StandardDomain.ValueAttributeName == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StandardDomain.ValueAttributeName };
				return true;
			}

			if (StandardDomain.DurableId == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StandardDomain.DurableId };
				return true;
			}

			if (StandardDomain.HidingIdentifier == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StandardDomain.HidingIdentifierAttributeName };
				return true;
			}

			if (StandardDomain.HiddenDateTime == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StandardDomain.HiddenDateTimeAttributeName };
				return true;
			}

			if (StandardDomain.IsHiddenObj == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StandardDomain.IsHiddenAttributeName };
				return true;
			}

			if (StandardDomain.DeletedIdentifier == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StandardDomain.DeletedIdentifierAttributeName };
				return true;
			}

			if (StandardDomain.FullTypeName == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StandardDomain.FullTypeName };
				return true;
			}

			// Inherited properties such as those of the option base are resolved by the base
			// accessor.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		// Get partition conditionals for each part for DoubleOptionBaseSeabedImplAccessor.
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
			GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			// The entity and table reference are resolved before the part check, so the root alias
			// is registered even though no condition is added.
			IEntityDefinition standardDomainEntity = metaModel.GetEntity(StandardDomain.Table);
			ISimpleTableReference standardDomainTableReference = getSimpleTableReference(StandardDomain.TableReferenceName, standardDomainEntity);
			// The root part has no partition conditions, so an empty array is returned.
			if (string.IsNullOrEmpty(partName))
			{
				//This is true for the DoubleOptionBaseSeabedImplAccessor.
				return new string[] { };
			}

			// Named parts likewise yield no conditions or extra attributes.
			return new string[] { };
		}

		/// <summary>
		/// The explicit HasImpl implementations all route to the dispatching HasImpl below.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplDoubleOptionBase>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		bool IAbstractEntityImplAccessor<IImplOption>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		/// <summary>
		/// The explicit MakeNewImpl implementations route to the dispatching override below.
		/// </summary>
		IImplDoubleOptionBase IAbstractEntityImplAccessor<IImplDoubleOptionBase>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		IImplOption IAbstractEntityImplAccessor<IImplOption>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Creates a new impl based on the root part.
		/// </summary>
		protected override IImplDoubleOptionBase MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The root part's type name selects the subtype accessors; for a DoubleOption root
			// part only the DoubleOption accessor is tried.
			IList<IAbstractEntityImplAccessor<IImplDoubleOptionBase>> accessors = GetImplAccessorsByTypeName(rootPart.Type.ToString());
			foreach (IAbstractEntityImplAccessor<IImplDoubleOptionBase> accessor in accessors)
			{
				// An accessor is asked only if it accepts the root part, and the first one that
				// produces an impl wins; null is returned when none does.
				if (accessor.IsCompatibleRootPart(rootPart))
				{
					var impl = accessor.MakeNewImpl(rootPart);
					if (impl != null)
					{
						return impl;
					}
				}
			}
			// Woah.  We apologize profusely!
			return null; // We could not create an impl for you, get over it
		}
		/// <summary>
		/// Objects of this family are never created from initial value pairs; this always throws
		/// NotSupportedException.
		/// </summary>
		protected override IImplDoubleOptionBase MakeNewImpl(object[] initValuePairs)
		{
			throw new NotSupportedException("Double Options cannot be created using create object or use object. Use the AddSearchOption present in PipesimWellsData instead.");
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		// Factory method calls CreateImpl on DOM or base classes
		public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
		{
			// Same routing as MakeNewImpl, but calls CreateImpl on the chosen subtype accessor and
			// returns its domain object impl.
			IList<IAbstractEntityImplAccessor<IImplDoubleOptionBase>> accessors = GetImplAccessorsByTypeName(rootPart.Type.ToString());
			foreach (IAbstractEntityImplAccessor<IImplDoubleOptionBase> accessor in accessors)
			{
				if (accessor.IsCompatibleRootPart(rootPart))
				{
					IDomainObjectImpl impl = accessor.CreateImpl(rootPart);
					if (impl != null)
					{
						return impl;
					}
				}
			}
			// Woah.  We apologize profusely!
			return null; // We could not create an impl for you, get over it
		}

		public override bool DeleteImpl(IImplDoubleOptionBase impl)
		{
			// Short-circuits in order: an impl that is not good is not deleted, the Seabed delete
			// runs next, and the base delete runs only if that succeeds; the cast throws
			// InvalidCastException for an impl of another class.
			return impl.IsGood && ((DoubleOptionBaseSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		public override IImplDoubleOptionBase GetImpl(DurableId DurableId)
		{
			// The subtype is read from the durable id, so lookup needs no stored root part; each
			// accessor in the list is tried and the first non-null impl is returned.
			IList<IAbstractEntityImplAccessor<IImplDoubleOptionBase>> accessors = GetImplAccessorsByTypeName(ObjectId.TypeNameOf(DurableId));
			foreach (IAbstractEntityImplAccessor<IImplDoubleOptionBase> accessor in accessors)
			{
				IImplDoubleOptionBase impl = accessor.GetImpl(DurableId);
				if (impl != null)
				{
					return impl;
				}
			}
			return null;
		}

		public override bool HasImpl(DurableId DurableId)
		{
			// True as soon as any subtype accessor for the id's type reports the object; false
			// when none does.
			IList<IAbstractEntityImplAccessor<IImplDoubleOptionBase>> accessors = GetImplAccessorsByTypeName(ObjectId.TypeNameOf(DurableId));
			foreach (IAbstractEntityImplAccessor<IImplDoubleOptionBase> accessor in accessors)
			{
				if (accessor.HasImpl(DurableId))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Accepts only root parts whose type is one of the two concrete subtype names; the
		/// abstract table name itself is not accepted.
		/// </summary>
		public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
		{
			if (StandardDomain.DefaultOptionTable == ((IDictionaryObject)obj).Type.ToString())
			{
				return true;
			}

			if (StandardDomain.DoubleOptionTable == ((IDictionaryObject)obj).Type.ToString())
			{
				return true;
			}

			return false;
		}
	}

}
