/*
 * Routes storage operations for unstructured data items to per-subtype accessors and builds the
 * query parts for them. Every lookup, creation and existence check reads a type name from the root
 * part or durable id, picks the accessor list for that name from a lazily built dictionary, and
 * returns the first non-null answer from that list. Property names are mapped to attribute names
 * on the DataItem table. The nested QueryProcessor turns DictionaryKey criteria into predicates,
 * parameter bindings and ordering on that table, then hands the remaining criteria to the DataItem
 * processor it derives from.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	///<summary>
	///<b>UnstructureDataItemSeabedImplAccessor</b> is the implementation accessor for IImplUnstructureDataItem mapped to the Seabed data store.
	///</summary>
	[Description("<b>UnstructureDataItemSeabedImplAccessor</b> is the implementation accessor for IImplUnstructureDataItem mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public partial class  UnstructureDataItemSeabedImplAccessor : ImplAccessor<IImplUnstructureDataItem>, IAbstractEntityImplAccessor<IImplUnstructureDataItem>, IAbstractEntityImplAccessor<IImplDataItem>
	{
		#region Class Data Model Type
		/// <summary>
		/// Provides access to the string dictionary data model type.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType ms_DataModelType = new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("DataItem");

		/// <summary>
		/// Provides access to the string DataModelType constant.
		/// </summary>

		protected override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType { get { return ms_DataModelType; } }
		#endregion

		/// <summary>
		/// Holds null until first read; after that it maps each subtype name to the accessors that
		/// handle it.
		/// </summary>
		private Dictionary<string, System.Collections.Generic.IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>>> m_SubtypeAccessors;
		private Dictionary<string, System.Collections.Generic.IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>>> SubtypeAccessors
		{
			get
			{
				if (m_SubtypeAccessors == null)
				{
					// If two threads race here, each may build a dictionary, but only the first
					// one stored is kept, and every caller returns that same instance.
					System.Threading.Interlocked.CompareExchange<Dictionary<string, System.Collections.Generic.IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>>>>(ref m_SubtypeAccessors, CreateSubtypeAccessors(), null);
				}
				return m_SubtypeAccessors;
			}
		}

		/// <summary>
		/// With no access modifier this constructor is private, so outside code gets instances only
		/// through Create.
		/// </summary>
		UnstructureDataItemSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) :
			base(dataSource, host, associationService)
		{
		}

		/// <summary>
		/// Gives code in the same assembly a way to call the protected base removal hook.
		/// </summary>
		internal bool OnImplRemovingInternal(IImplUnstructureDataItem impl)
		{
			return base.OnImplRemoving(impl);
		}

		internal static UnstructureDataItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new UnstructureDataItemSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Builds one list per subtype name, each with a single accessor obtained from the host
		/// admin for this same data source.
		/// </summary>
		private Dictionary<string, System.Collections.Generic.IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>>> CreateSubtypeAccessors()
		{
			var a = new Dictionary<string, System.Collections.Generic.IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>>>();

			// The cast requires the accessor registered for IImplBinaryDataItem to also implement
			// the unstructured-item interface; otherwise it throws InvalidCastException when the
			// dictionary is first built.
			a.Add("BinaryDataItem", new IAbstractEntityImplAccessor<IImplUnstructureDataItem>[] { (IAbstractEntityImplAccessor<IImplUnstructureDataItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplBinaryDataItem)) });

			a.Add("ScalarDataItem", new IAbstractEntityImplAccessor<IImplUnstructureDataItem>[] { (IAbstractEntityImplAccessor<IImplUnstructureDataItem>)Host.Admin.GetImplAccessor(DataSource, typeof(IImplScalarDataItem)) });
			return a;
		}

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for any name other than
		/// BinaryDataItem or ScalarDataItem, so callers must pass a supported subtype name.
		/// </summary>
		private IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>> GetSubtypeAccessors(string typeName)
		{
			return SubtypeAccessors[typeName];
		}

		IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
		{
			return GetImpl(durableId);
		}

		IImplUnstructureDataItem IAbstractEntityImplAccessor<IImplUnstructureDataItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
		{
			return GetImpl(durableId);
		}

		/// <summary>
		/// A null partName places every mapped attribute on the root part. Most properties map to
		/// an attribute of the same name, but UnstructuredDataItemId maps to
		/// SyntheticDictionaryKey. Any other name falls through to the base mapping.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if ("DictionaryKey" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"DictionaryKey"};
				return true;
			}

			if ("DataItemId" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"DataItemId"};
				return true;
			}

			if ("UnstructuredDataItemId" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"SyntheticDictionaryKey"};
				return true;
			}

			if ("StorageCategory" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"StorageCategory"};
				return true;
			}

			if ("DictionaryKeyType" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"DictionaryKeyType"};
				return true;
			}

			if ("Label" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"Label"};
				return true;
			}

			if ("Description" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"Description"};
				return true;
			}

			if ("LastUpdatedItemType" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"LastUpdatedItemType"};
				return true;
			}

			if ("MinorVersion" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"MinorVersion"};
				return true;
			}

			if ("ValidationStatus" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"ValidationStatus"};
				return true;
			}

			if ("ValidationStatusExpiration" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"ValidationStatusExpiration"};
				return true;
			}

			if ("WellDataId" == propertyName)
			{
				partName = null;
				attributeNames = new string[]{"WellDataId"};
				return true;
			}

			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Resolves the DataItem entity and its table reference through the supplied delegate, then
		/// returns an empty array, so this type reports no extra attributes for any part.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			var a = metaModel.GetEntity("DataItem");
			var b = getSimpleTableReference.Invoke("DataItem", a);
			string.IsNullOrEmpty(partName);

			return new string[]{};
		}

		bool IAbstractEntityImplAccessor<IImplUnstructureDataItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
		{
			return HasImpl(durableId);
		}

		bool IAbstractEntityImplAccessor<IImplDataItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
		{
			return HasImpl(durableId);
		}

		/// <summary>
		/// The root part's dictionary type picks the accessor list. For example, a root part of
		/// type ScalarDataItem yields the scalar accessor, which is asked to build the impl only if
		/// it accepts the part. Null is returned when no accessor accepts the part or all of them
		/// return null.
		/// </summary>
		protected override IImplUnstructureDataItem MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			System.Collections.Generic.IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>> a = GetSubtypeAccessors(((Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)rootPart).Type.ToString());

			for (int b = 0; b < a.Count; b++)
			{
				var c = a[b];
				if (c.IsCompatibleRootPart(rootPart))
				{
					var d = c.MakeNewImpl(rootPart);
					if (d != null)
					{
						return d;
					}
				}
			}
			return null;
		}

		IImplUnstructureDataItem IAbstractEntityImplAccessor<IImplUnstructureDataItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Creation from name/value pairs is refused at this level, so new items come only from an
		/// existing root part or from a concrete subtype accessor.
		/// </summary>
		protected override IImplUnstructureDataItem MakeNewImpl(object[] initValuePairs)
		{
			throw new NotSupportedException("Create a concrete subtype (eg RatedEquipment or ClampOnEquipment) instead.");
		}

		IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Follows the same dispatch as MakeNewImpl, but returns the generic domain object impl
		/// from the subtype accessor's CreateImpl.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
		{
			System.Collections.Generic.IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>> a = GetSubtypeAccessors(((Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)rootPart).Type.ToString());
			for (int b = 0; b < a.Count; b++)
			{
				var c = a[b];
				if (c.IsCompatibleRootPart(rootPart))
				{
					var d = c.CreateImpl(rootPart);
					if (d != null)
					{
						return d;
					}
				}
			}
			return null;
		}

		public override bool DeleteImpl(IImplUnstructureDataItem impl)
		{
			// The checks short-circuit in order: an impl that is not good returns false without
			// calling Delete, and a failed Delete returns false without running the base deletion.
			return ((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)impl).IsGood && ((UnstructureDataItemSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>
		/// Takes the subtype name from the durable id rather than from a root part, then returns
		/// the first impl a subtype accessor finds, or null.
		/// </summary>
		public override IImplUnstructureDataItem GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId)
		{
			System.Collections.Generic.IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>> a = GetSubtypeAccessors(Velroren.Production.Engineering.Model.Infrastructure.Hosting.ObjectId.TypeNameOf(DurableId));
			for (int b = 0; b < a.Count; b++)
			{
				var c = a[b];
				IImplUnstructureDataItem d = c.GetImpl(DurableId);
				if (d != null)
				{
					return d;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns true as soon as any accessor for the id's subtype reports the impl, and false
		/// when none does.
		/// </summary>
		public override bool HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId DurableId)
		{
			System.Collections.Generic.IList<IAbstractEntityImplAccessor<IImplUnstructureDataItem>> a = GetSubtypeAccessors(Velroren.Production.Engineering.Model.Infrastructure.Hosting.ObjectId.TypeNameOf(DurableId));
			for (int b = 0; b < a.Count; b++)
			{
				var c = a[b];
				if (c.HasImpl(DurableId))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Accepts only the two subtype names that have entries in the subtype dictionary, so a
		/// part that passes here never triggers a missing-key lookup.
		/// </summary>
		public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
		{
			if ("BinaryDataItem" == ((Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)obj).Type.ToString())
			{
				return true;
			}

			if ("ScalarDataItem" == ((Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)obj).Type.ToString())
			{
				return true;
			}
			return false;
		}

		#region QueryProcessor Class
		/// <summary>
		/// QueryProcessor knows how to interpret query criteria specific to this type as well as
		/// getting a db connection and actually executing it to get data.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class  QueryProcessor : DataItemSeabedImplAccessor.QueryProcessor
		{
			#region Constructors
			/// <summary>
			/// Initializes a new instance of the <see cref="UnstructureDataItemSeabedImplAccessor+QueryProcessor"/> class.
			/// </summary>
			/// <param name="metaModel">Reflects the Seabed data model.</param>
			public QueryProcessor(IModel metaModel) : base(metaModel)
			{
			}
			#endregion

			/// <summary>
			/// The primary key is the single DataItemId attribute on the DataItem table reference.
			/// </summary>
			public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = base.Model.GetEntity("DataItem");

				return new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]{ StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DataItemId"), GetSimpleTableReference("DataItem", entity)) };
			}

			/// <summary>
			/// Builds the DictionaryKey criterion first and then calls the base processor for the
			/// shared DataItem criteria. The value the method returns comes only from the base
			/// call.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory factory = new StructuredQueryFactory();
				UnstructureDataItemAccessor.QueryCriteria criteria = (UnstructureDataItemAccessor.QueryCriteria)xcriteria;
				bool rv = true;

				if (criteria.DictionaryKey != null)
				{
					if (criteria.DictionaryKey.Operator != null)
					{
						// A DictionaryKey criterion with no operator adds no condition but can
						// still add ordering below.
						AddIfNonNull(conditions, GetDictionaryKey(criteria, parameterBindings));
					}

					ISimpleTableReference c = GetSimpleTableReference("DataItem", Model.GetEntity("DataItem"));

					// Ordering is requested whenever a DictionaryKey criterion is present. Whether
					// it takes effect depends on the criterion's Ordering and OrderRank values.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(c.QueryEntity.GetAttribute("DictionaryKey"), c), criteria.DictionaryKey.Ordering, criteria.DictionaryKey.OrderRank);
				}

				rv = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				return rv;
			}

			/// <summary>
			/// Queries for this type are rooted at the same DataItem entity that the property
			/// mapping and primary key use.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return "DataItem";
				}
			}

			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Returns the DictionaryKey predicate and appends at most one parameter value. The
			/// parameter operand takes parameterBindings.Count as its index before the value is
			/// added. For example, with two bindings already present, the operand refers to index 2
			/// and the appended value becomes element 2.
			/// </summary>
			protected IConditional GetDictionaryKey(UnstructureDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional rv = null;
				ISimpleTableReference b = GetSimpleTableReference("DataItem", Model.GetEntity("DataItem"));

				// Null tests compare the attribute with no constraint, so no parameter binding is
				// added.
				if (criteria.DictionaryKey.Operator == PredicateOperator.IS_NULL || criteria.DictionaryKey.Operator == PredicateOperator.IS_NOT_NULL)
				{
					rv = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(b.QueryEntity.GetAttribute("DictionaryKey"), b), criteria.DictionaryKey.Operator);
					return rv;
				}

				// For BETWEEN and NOT_BETWEEN this method builds nothing and returns null, so the
				// caller's AddIfNonNull adds no DictionaryKey condition.
				if (criteria.DictionaryKey.Operator != PredicateOperator.BETWEEN && criteria.DictionaryKey.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// A string attribute that will be compared to case insensitive constraints
					// must be uppercased before comparing.
					if (criteria.DictionaryKey.IsCaseInsensitive)
					{
						// The attribute is wrapped in UPPER and bound as an NVARCHAR input
						// parameter.
						rv = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(b.QueryEntity.GetAttribute("DictionaryKey"), b)), criteria.DictionaryKey.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ParameterMode.IN));

						// Since the attribute is uppercased in the query, we must also uppercase the
						// specified constraint.
						if (criteria.DictionaryKey.SetConstraintValues != null)
						{
							// Copies the set values into a new array so they can be uppercased
							// without changing the caller's criteria. A null element would throw
							// at the ToUpper call.
							string[] values = new string[criteria.DictionaryKey.SetConstraintValues.Count];
							criteria.DictionaryKey.SetConstraintValues.CopyTo(values,0);

							for (int c=0; c < values.Length; ++c)
							{
								values[c] = values[c].ToUpper();
							}

							// The whole set is bound as one value at the index reserved above.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
						}
						else
						{
							// With no set values present, the singleton value must be non-null
							// here or ToUpper throws.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DictionaryKey.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive matching compares the raw attribute with the same
						// parameter indexing as the uppercase branch.
						rv = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(b.QueryEntity.GetAttribute("DictionaryKey"), b), criteria.DictionaryKey.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ParameterMode.IN));

						if (criteria.DictionaryKey.SetConstraintValues != null)
						{
							// The cast requires the set collection to be a string array at
							// runtime; any other collection type throws InvalidCastException.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])criteria.DictionaryKey.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DictionaryKey.SingletonConstraintValue)));
						}
					}
				}
				return rv;
			}

			/// <summary>
			/// These names match the keys of the accessor dictionary in the outer class.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[]{"BinaryDataItem","ScalarDataItem"};
		}
		#endregion
	}
}
