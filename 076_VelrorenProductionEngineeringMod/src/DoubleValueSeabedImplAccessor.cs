/*
 * Connects DoubleValue facades to their Seabed-store impl objects and supplies the query processor
 * used to search them. Impls are built either from init-value pairs or from an existing root data
 * part. Only the root-part path registers the new impl in the impl cache and creates its facade.
 * Deletion runs the impl's own Delete and then the base delete, and a removing handler set in the
 * constructor lets the facade's accessor cancel the removal first. The nested QueryProcessor turns
 * value and sensitivity-variable criteria into predicates and parameter bindings on the
 * "AliasDoubleValue" table reference, with Index as the only key.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using ResolveCacheItem = System.Tuple<Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl, System.Collections.Generic.IList<System.Tuple<uint, System.Collections.Generic.IList<(string, object)>>>>;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>DoubleValueSeabedImplAccessor</b> is the implementation accessor for IImplDoubleValue mapped to
	/// the Seabed data store.
	/// </summary>
	[Description("<b>DoubleValueSeabedImplAccessor</b> is the implementation accessor for IImplDoubleValue mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class DoubleValueSeabedImplAccessor : ImplAccessor<IImplDoubleValue>, IAbstractEntityImplAccessor<IImplModelItem>
	{


		/// <summary>
		/// Constructs a new accessor for IImplDoubleValue.
		/// </summary>
		/// <param name="dataSource">
		/// Used to set DataSource.
		/// </param>
		/// <param name="host">
		/// Used to set Host.
		/// </param>
		/// <param name="associationService">
		/// Used to set AssociationService.
		/// </param>
		private DoubleValueSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
		{

			// The handler converts the impl to its facade and casts the facade accessor to the
			// typed DoubleValue accessor, which throws InvalidCastException if another accessor
			// type comes back. Removal is cancelled only when a facade exists and OnFacadeDeleting
			// returns false. A null facade lets removal proceed, and short-circuiting means the
			// accessor is then never dereferenced.
			this.ImplRemoving += delegate (object sender, ImplDeletingEventArgs<IImplDoubleValue> e)
			{
				DoubleValue facade = this.Host.Admin.ToFacade<DoubleValue>(e.Impl);
				Accessor<DoubleValue, IImplDoubleValue> accessor = (Accessor<DoubleValue, IImplDoubleValue>)this.Host.Admin.GetFacadeAccessor(e.Impl);
				if (facade != null && !accessor.OnFacadeDeleting(facade))
				{
					e.SetCancelled();
				}
			};
		}

		/// <summary>
		/// One instance is shared by every accessor of this type, so DataModelType always returns
		/// the same "DoubleValue" object.
		/// </summary>
		static readonly StringDataModelType __DataModelType = new StringDataModelType("DoubleValue");

		/// <summary>
		/// DataModelType
		/// </summary>
		protected override StringDataModelType DataModelType { get { return __DataModelType; } }

		/// <summary>
		/// Used only for unit-tests
		/// </summary>
		internal bool TestOnImplRemoving(IImplDoubleValue impl)
		{
			// Passes straight through to the protected base OnImplRemoving, so tests can reach it
			// without subclassing.
			return this.OnImplRemoving(impl);
		}


		#region Enhanced Model Methods


		/// <summary>Factory Method to create a new accessor</summary>
		/// <param name="associationService"></param>
		/// <param name="dataSource"></param>
		/// <param name="host"></param>
		internal static DoubleValueSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) { return new DoubleValueSeabedImplAccessor(dataSource, host, associationService); }

		/// <summary>
		/// Gets the implementation class for this accessor.
		/// </summary>
		/// <param name="durableId"></param>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			// Explicit interface member that forwards to the typed GetImpl, widening the
			// IImplDoubleValue result to IImplModelItem.
			return GetImpl(durableId);
		}


		#region Negotiating Ahead Part and Attribute Names

		/// <summary>
		/// Each recognised property maps to no part and to a single attribute of the same name. For
		/// example, "LinkedDepthTVD" yields a null partName and {"LinkedDepthTVD"}. The comparison
		/// is ordinal and case-sensitive, so "index" falls through to the base mapping, as does any
		/// other unknown name.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if ("DoubleValue" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "DoubleValue" };
				return true;
			}
			if ("Index" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Index" };
				return true;
			}
			if ("UniqueKey" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UniqueKey" };
				return true;
			}
			if ("LinkedDepthTVD" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "LinkedDepthTVD" };
				return true;
			}
			if ("VolumePercent" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "VolumePercent" };
				return true;
			}
			if ("CreationTime" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "CreationTime" };
				return true;
			}
			if ("LastModificationTime" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "LastModificationTime" };
				return true;
			}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}


		/// <summary>
		/// DoubleValue has no subparts, so nothing is added to the tables, parameters, conditions,
		/// joins or other attributes collections.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			// just root is fine because no subparts for this entity
			IEntityDefinition entity = metaModel.GetEntity("DoubleValue");
			// The alias table reference is only requested here; an empty condition array is
			// returned for any partName.
			ISimpleTableReference entityTableRef = getSimpleTableReference("AliasDoubleValue", entity);

			return new string[] { };
		}


		#endregion Negotiating Ahead Part and Attribute Names
		/// <summary>
		/// Return whether or not this accessor has an impl for the given entity in the repository layer.
		/// </summary>
		/// <param name="durableId"></param>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			// Explicit interface member forwarding to the typed HasImpl with the same durable id.
			return this.HasImpl(durableId);
		}

		/// <summary>Factory Method to create a new impl.</summary>
		/// <param name="initValuePairs"></param>
		protected override IImplDoubleValue MakeNewImpl(object[] initValuePairs)
		{
			// Unlike the root-part overload, this path neither registers the impl in ImplCache nor
			// creates a facade.
			return new DoubleValueSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
		}

		/// <summary>Factory Method to create a new impl.</summary>
		/// <param name="rootPart"></param>
		protected override IImplDoubleValue MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplDoubleValue doubleValueImpl;
			doubleValueImpl = new DoubleValueSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);

			// Registration comes before facade creation. The ToFacade result is discarded, so the
			// call is made only for what it does to the host.
			this.ImplCache.Register(doubleValueImpl);
			this.Host.Admin.ToFacade<DoubleValue>(doubleValueImpl);
			return doubleValueImpl;
		}

		/// <summary>Factory Method to create a new impl.</summary>
		/// <param name="rootPart"></param>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// Interface form of the root-part factory; it returns the impl already registered and
			// given a facade by the typed overload.
			return this.MakeNewImpl(rootPart);
		}


		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			// Each call returns a new nested QueryProcessor bound to the given metamodel.
			return new QueryProcessor(metaModel);
		}


		public override bool DeleteImpl(IImplDoubleValue impl)
		{
			// If the impl is not good, the method returns false without calling Delete or the base
			// method. The base delete runs only after the Seabed Delete succeeds. A
			// non-DoubleValueSeabedImpl argument makes the cast throw InvalidCastException.
			return impl.IsGood
				&& ((DoubleValueSeabedImpl)impl).Delete()
				&& base.DeleteImpl(impl);
		}

		#endregion

		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// A single static array is returned by reference to every caller, so entries must not
			/// be changed in place.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = { "DoubleValue" };

			/// <summary>
			/// Public constructor for the Query for testing purposes.
			/// </summary>
			public QueryProcessor(IModel metaModel) : base(metaModel) { }

			protected override string RootEntityTypeName => "DoubleValue";

			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}
			#region Query conditions

			/// <summary>
			/// Returns a predicate on the "DoubleValue" attribute, or null when no condition
			/// applies.
			/// </summary>
			protected IConditional GetValue(DoubleValueAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				// establish root class and table being used
				ISimpleTableReference rootTableRef = GetSimpleTableReference("AliasDoubleValue", Model.GetEntity("DoubleValue"));

				// Null tests become unary predicates and add no parameter binding.
				if (criteria.Value.Operator == PredicateOperator.IS_NULL || criteria.Value.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("DoubleValue"), rootTableRef), criteria.Value.Operator);
					return conditional;
				}

				// BETWEEN and NOT_BETWEEN skip this branch and fall through to return null, so
				// MakeQueryFromCriteria adds no value condition for them.
				if (criteria.Value.Operator != PredicateOperator.BETWEEN && criteria.Value.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter operand's index is the current binding count, and the value is
					// appended right after. With two existing bindings, the operand refers to
					// index 2 and the new value lands at index 2.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("DoubleValue"), rootTableRef), criteria.Value.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "SingletonConstraintValue"));
					if (criteria.Value.SetConstraintValues != null)
					{
						// A set of values takes precedence over the singleton and must be a
						// double[], otherwise the cast throws.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Value.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Value.SingletonConstraintValue)));
					}

					return conditional;
				}

				return conditional;
			}
			/// <summary>
			/// Filters on the integer "Sensitivity" attribute, comparing it with the root-part
			/// "Index" of the referenced SensitivityVariable. Operators other than the six handled
			/// here return null, which makes MakeQueryFromCriteria return false.
			/// </summary>
			protected IConditional GetVariable(DoubleValueAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition aliasEntity = Model.GetEntity("DoubleValue");
				ISimpleTableReference aliasTableRef = GetSimpleTableReference("AliasDoubleValue", aliasEntity);
				IModel aliasModel = Model;

				if (criteria.Variable.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(aliasEntity.GetAttribute("Sensitivity"), aliasTableRef), PredicateOperator.IS_NULL);
				}
				else if (criteria.Variable.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(aliasEntity.GetAttribute("Sensitivity"), aliasTableRef), PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.Variable.Operator == PredicateOperator.EQUAL_TO)
				{
					// The singleton must be a SensitivityVariable. It is converted to its
					// SensitivityVariableSeabedImpl so its stored Index can be bound as the
					// INTEGER parameter at the current binding count.
					IConditional comparison1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(aliasEntity.GetAttribute("Sensitivity"), aliasTableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "SensitivitySingletonConstraintValue", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>((SensitivityVariable)criteria.Variable.SingletonConstraintValue).GetRootPart().GetInt("Index"))));
					return comparison1;
				}
				else if (criteria.Variable.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Same binding scheme as EQUAL_TO with the comparison negated.
					IConditional comparison2 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(aliasEntity.GetAttribute("Sensitivity"), aliasTableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "SensitivitySingletonConstraintValue", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>((SensitivityVariable)criteria.Variable.SingletonConstraintValue).GetRootPart().GetInt("Index"))));
					return comparison2;
				}
				else if (criteria.Variable.Operator == PredicateOperator.IN)
				{
					// One parameter operand stands for the whole set; the bound value is either an
					// int array or a single Index.
					IConditional setConstraintIN1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(aliasEntity.GetAttribute("Sensitivity"), aliasTableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "SensitivitySingletonConstraintValue", 0));
					if (criteria.Variable.SetConstraintValues != null)
					{
						// Indexes are collected in list order. Variables with indexes 4, 7 and 9
						// become {4, 7, 9}, bound as one value. An empty set gives an empty array.
						int[] id1 = new int[criteria.Variable.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Variable.SetConstraintValues.Count; i++)
						{
							id1[i] = ToImpl<SensitivityVariableSeabedImpl>(criteria.Variable.SetConstraintValues[i]).GetRootPart().GetInt("Index");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(id1)));
					}
					else
					{
						// Without a set, the singleton's Index is bound alone.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>((SensitivityVariable)criteria.Variable.SingletonConstraintValue).GetRootPart().GetInt("Index"))));
					}
					return setConstraintIN1;
				}
				else if (criteria.Variable.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with NOT_IN.
					IConditional setConstraintNotIN1 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(aliasEntity.GetAttribute("Sensitivity"), aliasTableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "SensitivitySingletonConstraintValue", 0));
					if (criteria.Variable.SetConstraintValues != null)
					{
						int[] id2 = new int[criteria.Variable.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Variable.SetConstraintValues.Count; i++)
						{
							id2[i] = ToImpl<SensitivityVariableSeabedImpl>(criteria.Variable.SetConstraintValues[i]).GetRootPart().GetInt("Index");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(id2)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>((SensitivityVariable)criteria.Variable.SingletonConstraintValue).GetRootPart().GetInt("Index"))));
					}
					return setConstraintNotIN1;
				}
				return null;
			}
			#endregion Query conditions

			/// <summary>
			/// Override the primary key with the full correct set of keys for the entity type
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				// The key is the single "Index" attribute of the aliased DoubleValue table.
				IEntityDefinition entity = Model.GetEntity("DoubleValue");
				ISimpleTableReference tableRef = GetSimpleTableReference("AliasDoubleValue", entity);
				IOperand[] keys = new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Index"), tableRef) };
				return keys;
			}
			/// <summary>
			/// Part of the query processor, constructs the game plan for fetching results.
			/// </summary>
			/// <param name="xcriteria"></param>
			/// <param name="parameterBindings"></param>
			/// <param name="conditions"></param>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				// The cast throws InvalidCastException for criteria of any other type. Conditions
				// from this type are appended before those the base adds.
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				DoubleValueAccessor.QueryCriteria criteria = (DoubleValueAccessor.QueryCriteria)xcriteria;
				bool ret = true;


				// Value ordering is registered whenever Value is present, even when Operator is
				// null and no value condition is added.
				if (criteria.Value != null)
				{
					if (criteria.Value.Operator != null)
					{
						// handle conditions

						AddIfNonNull(conditions, GetValue(criteria, parameterBindings));

					}
					// handle ordering
					ISimpleTableReference ra = GetSimpleTableReference("AliasDoubleValue", Model.GetEntity("DoubleValue"));
					// The sort is on the "DoubleValue" attribute, using the criteria's Ordering
					// and OrderRank.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(ra.QueryEntity.GetAttribute("DoubleValue"), ra), criteria.Value.Ordering, criteria.Value.OrderRank);
				}

				// Handled after the value criteria, so its parameter binding follows any value
				// binding.
				if (criteria.Variable != null)
				{
					IConditional temp = GetVariable(criteria, parameterBindings);
					if (temp != null)
					{
						AddIfNonNull(conditions, temp);
					}
					else
					{
						// Returning here skips the base criteria and the table-reference reset
						// below. The conditions and bindings added so far stay in the lists.
						return false;
					}

					// handle ordering
					if (criteria.Variable.Ordering != Ordering.None)
					{
						// Ordering by sensitivity variable throws NotSupportedException, after its
						// condition has already been added.
						throw new NotSupportedException();
					}
				}

				// The base result becomes the return value, replacing the initial true.
				ret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				// Replaces the alias entry with a fresh table reference for the DoubleValue entity
				// after the base has run.
				TableReferences["AliasDoubleValue"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("DoubleValue"), "AliasDoubleValue");

				IEntityDefinition entityTarget = Model.GetEntity("DoubleValue");
				ISimpleTableReference entityTargetTableRef = GetSimpleTableReference("AliasDoubleValue", entityTarget);

				return ret;
			}
		}
	}
}
