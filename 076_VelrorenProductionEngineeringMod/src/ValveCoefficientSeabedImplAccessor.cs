/*
 * Creates, deletes and looks up valve-coefficient impl objects in a data source, and builds store
 * queries for them. Instances come only from Create, whose constructor hooks HandleImplRemoving so
 * every removal first asks the facade accessor whether it may go ahead. New impls from a root part
 * are registered in ImplCache and then passed to the admin to get a facade; DeleteImpl runs the
 * impl's own Delete before the base delete. The nested QueryProcessor turns QueryCriteria into
 * conditions, orderings and parameter bindings. Each parameter operand takes its index from the
 * current count of the shared parameterBindings list, so bindings must be appended in the same
 * order the predicates are built.
 */
using System;
using System.Collections.Generic;

using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.IO;

using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Accessor for IImplValveCoefficient impls. It also implements
	/// IAbstractEntityImplAccessor&lt;IImplModelItem&gt;, so code that only knows the model-item
	/// interface can look up, test and create these impls through the explicit members below.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[System.ComponentModel.Description("<b>ValveCoefficientSeabedImplAccessor</b> is the implementation accessor for IImplValveCoefficient mapped to " +
		 "the Seabed data store.")]
	public class ValveCoefficientSeabedImplAccessor : ImplAccessor<IImplValveCoefficient>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Constructors

		/// <summary>
		/// The constructor is private, so Create is the only way to build an instance. The base
		/// class receives the data source, host and association service, and members such as Cache,
		/// DataSource, Host and ImplCache are used from it.
		/// </summary>
		private ValveCoefficientSeabedImplAccessor(
			OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// The handler is subscribed on every instance, so no removal of an impl from this
			// accessor can skip the facade veto in HandleImplRemoving.
			ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplValveCoefficient>>(HandleImplRemoving);
		}
	
		#endregion Constructors

		#region Inherited Abstract Members

		/// <summary>
		/// Returns the one static model type built from the same entity name the query processor
		/// uses as its root entity, so all instances report the same type.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get { return ms_ModelType; }
		}

        /// <summary>
        /// Gives other types in the assembly a way to call the base removal check directly and get
        /// its result.
        /// </summary>
        internal bool BaseOnImplRemoving(IImplValveCoefficient impl)
		{
			return base.OnImplRemoving(impl);
		}

		#endregion Inherited Abstract Members

        #region Implementation

        /// <summary>
        /// Factory used in place of the private constructor. Each call makes a new accessor with
        /// its own ImplRemoving subscription.
        /// </summary>
        internal static ValveCoefficientSeabedImplAccessor Create(
			OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new ValveCoefficientSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Explicit interface member that forwards to the typed GetImpl, so callers through the
		/// interface get the same result typed as IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{
			return GetImpl(id);
		}

		/// <summary>
		/// Maps a facade property name to where it is stored. Each recognised name yields a null
		/// partName, meaning the root part, and exactly one attribute name. Names are compared with
		/// == in a fixed order, and the first match wins. For example, a name equal to the value
		/// for key 43313 maps to the attribute with that same key. Any name not listed is handed to
		/// the base class.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if (StringDecoder.Get("", 43313) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 43313) };
				return true;
			}
			if (StringDecoder.Get("", 29114) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 29114) };
				return true;
			}
			if (StringDecoder.Get("", 34987) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 34987) };
				return true;
			}
			if (StringDecoder.Get("", 37438) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 37438) };
				return true;
			}
			if (StringDecoder.Get("", 1541) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 1541) };
				return true;
			}
			// Unlike the branches above, the compared property name and the returned attribute
			// name come from different decoder calls here and in the next three branches, so the
			// stored attribute can be named differently from the property.
			if (StringDecoder.Get("ϣτϙϏϘϞϿϙϏϘ", 938) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 50336) };
				return true;
			}
			if (StringDecoder.Get("", 25802) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 64642) };
				return true;
			}
			if (StringDecoder.Get("", 37841) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 47889) };
				return true;
			}
			if (StringDecoder.Get("", 62186) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 19869) };
				return true;
			}
			if (StringDecoder.Get("", 4557) == propertyName)
			{
				partName = null;
				attributeNames = new string[] { StringDecoder.Get("", 4557) };
				return true;
			}
			// Names not handled here are resolved by the base accessor, which also sets both out
			// parameters.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entityDefinition1 = metaModel.GetEntity(StringDecoder.Get("", 54042));
			ISimpleTableReference simpleTableReference = getSimpleTableReference(StringDecoder.Get("", 1184), entityDefinition1);
			if (string.IsNullOrEmpty(partName))
			{
				return new string[] { };
			}
			return new string[] { };
		}

		/// <summary>
		/// Explicit interface member that forwards to the typed HasImpl check for the same id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{
			return HasImpl(id);
		}

		/// <summary>
		/// Runs before an impl is removed. The impl is turned into its facade, and the facade's
		/// accessor is cast to the typed Accessor; a different accessor type would throw
		/// InvalidCastException. If a facade exists and OnFacadeDeleting returns false, the removal
		/// is cancelled. If there is no facade, nothing is cancelled.
		/// </summary>
		private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplValveCoefficient> e)
		{
			ValveCoefficient valveCoefficient = Host.Admin.ToFacade<ValveCoefficient>(e.Impl);
			Accessor<ValveCoefficient, IImplValveCoefficient> accessor = (Accessor<ValveCoefficient, IImplValveCoefficient>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (null != valveCoefficient && !accessor.OnFacadeDeleting(valveCoefficient))
			{
				e.SetCancelled();
			}
		}

        #endregion Implementation
        #region Factory Implementation

        /// <summary>
        /// Builds a new impl from init value pairs. Unlike the root-part overload, this overload
        /// does not register it in ImplCache or notify the admin itself.
        /// </summary>
        protected override IImplValveCoefficient MakeNewImpl(object[] initValuePairs)
		{
			return new ValveCoefficientSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Wraps an existing root part in a new impl. It is registered in ImplCache before the
		/// admin is asked for its facade, so it is already cached when the facade is created.
		/// </summary>
		protected override IImplValveCoefficient MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplValveCoefficient valveCoefficientImpl = new ValveCoefficientSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
			ImplCache.Register(valveCoefficientImpl);

			// Notify admin that a new impl has been created - IMPORTANT!
			Host.Admin.ToFacade<ValveCoefficient>(valveCoefficientImpl);
			return valveCoefficientImpl;
		}

		/// <summary>
		/// Explicit interface member that routes creation from a root part through the typed
		/// overload, so registration and admin notification still happen.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		#endregion Factory Implementation

        #region Queries

        /// <summary>
        /// Each call returns a new QueryProcessor bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		#endregion Queries

		#region Lifetime

		/// <summary>
		/// Cascade impl delete operation to ValveCoefficientSeabedImpl
		/// </summary>
		public override bool DeleteImpl(IImplValveCoefficient impl)
		{
            // The && chain stops at the first false. An impl that is not IsGood is never touched,
            // and if the impl's own Delete fails, base.DeleteImpl is not called. The cast means
            // only ValveCoefficientSeabedImpl instances can be deleted here.
            return impl.IsGood && ((ValveCoefficientSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		#endregion Lifetime

		#region Member Declarations

		/// <summary>
		/// Static and shared by all accessors. It holds the same entity name used for the root
		/// entity type, the concrete subtype list and table lookups.
		/// </summary>
		private static StringDataModelType ms_ModelType = new StringDataModelType(StringDecoder.Get("", 54042));

		#endregion Member Declarations

		#region Private Implementation

		#region ValveCoefficientSeabedImplAccessor.QueryProcessor

		/// <summary>
		/// Builds query conditions for valve coefficients on top of the ModelItem query processor.
		/// Every predicate refers to the one table reference fetched by the same alias and entity,
		/// so all conditions apply to the same table.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			#region Constructors and Inherited Abstract Members

			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			/// <summary>
			/// The root entity name is the same one used for the model type and for every table
			/// lookup in this class.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get { return StringDecoder.Get("", 54042); }
			}

			/// <summary>
			/// Returns the shared static array, which has a single entry equal to the root entity
			/// name.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			#endregion Constructors and Inherited Abstract Members

			#region Query Criteria Processor

			/// <summary>
			/// Builds the condition for GasFlowCoefficient. IS_NULL and IS_NOT_NULL give a unary
			/// predicate and add no binding. Other handled operators create a DOUBLE parameter
			/// operand whose index is parameterBindings.Count before the matching value is
			/// appended. For example, with two bindings already present, the operand index is 2 and
			/// the new value lands at position 2. A non-null SetConstraintValues is bound as an
			/// array; otherwise the single value is bound.
			/// </summary>
			protected IConditional GetGasFlowCoefficient(ValveCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference(StringDecoder.Get("", 1184), Model.GetEntity(StringDecoder.Get("", 54042)));
				if (criteria.GasFlowCoefficient.Operator == PredicateOperator.IS_NULL || criteria.GasFlowCoefficient.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 37438)), simpleTableReference), criteria.GasFlowCoefficient.Operator);
					return predicate;
				}
				if (criteria.GasFlowCoefficient.Operator != PredicateOperator.BETWEEN && criteria.GasFlowCoefficient.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The index must be read before Add below, so that operand and value line up
					// in the bindings list.
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 37438)), simpleTableReference), criteria.GasFlowCoefficient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, StringDecoder.Get("", 42544)));
					if (criteria.GasFlowCoefficient.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.GasFlowCoefficient.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasFlowCoefficient.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Same steps as GetGasFlowCoefficient, applied to the LiquidFlowCoefficient criterion
			/// and its own attribute, also with a DOUBLE parameter.
			/// </summary>
			protected IConditional GetLiquidFlowCoefficient(ValveCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference(StringDecoder.Get("", 1184), Model.GetEntity(StringDecoder.Get("", 54042)));
				if (criteria.LiquidFlowCoefficient.Operator == PredicateOperator.IS_NULL || criteria.LiquidFlowCoefficient.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 34987)), simpleTableReference), criteria.LiquidFlowCoefficient.Operator);
					return predicate;
				}
				if (criteria.LiquidFlowCoefficient.Operator != PredicateOperator.BETWEEN && criteria.LiquidFlowCoefficient.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 34987)), simpleTableReference), criteria.LiquidFlowCoefficient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, StringDecoder.Get("", 42544)));
					if (criteria.LiquidFlowCoefficient.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.LiquidFlowCoefficient.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidFlowCoefficient.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Same steps as GetGasFlowCoefficient, applied to the OpeningArea criterion and its
			/// own attribute, with a DOUBLE parameter.
			/// </summary>
			protected IConditional GetOpeningArea(ValveCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference(StringDecoder.Get("", 1184), Model.GetEntity(StringDecoder.Get("", 54042)));
				if (criteria.OpeningArea.Operator == PredicateOperator.IS_NULL || criteria.OpeningArea.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 29114)), simpleTableReference), criteria.OpeningArea.Operator);
					return predicate;
				}
				if (criteria.OpeningArea.Operator != PredicateOperator.BETWEEN && criteria.OpeningArea.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 29114)), simpleTableReference), criteria.OpeningArea.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, StringDecoder.Get("", 42544)));
					if (criteria.OpeningArea.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.OpeningArea.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OpeningArea.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Same steps as the flow methods, but Position binds an INTEGER parameter under a
			/// different parameter name key.
			/// </summary>
			protected IConditional GetPosition(ValveCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference(StringDecoder.Get("", 1184), Model.GetEntity(StringDecoder.Get("", 54042)));
				if (criteria.Position.Operator == PredicateOperator.IS_NULL || criteria.Position.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 43313)), simpleTableReference), criteria.Position.Operator);
					return predicate;
				}
				if (criteria.Position.Operator != PredicateOperator.BETWEEN && criteria.Position.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 43313)), simpleTableReference), criteria.Position.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringDecoder.Get("", 40227)));
					if (criteria.Position.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.Position.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Position.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Builds the condition for the ValveCatalogData reference. The stored reference
			/// attribute is compared with integer keys read from the referenced
			/// ValveCatalogDataSeabedImpl root parts. The attribute read there is the one this
			/// accessor returns from GetPrimaryKeyAttributes. Only IS_NULL, IS_NOT_NULL, EQUAL_TO,
			/// NOT_EQUAL_TO, IN and NOT_IN produce a predicate.
			/// </summary>
			protected IConditional GetValveCatalogData(ValveCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entityDefinition1 = Model.GetEntity(StringDecoder.Get("", 54042));
				ISimpleTableReference simpleTableReference = GetSimpleTableReference(StringDecoder.Get("", 1184), entityDefinition1);
				IModel model = Model;
				if (criteria.ValveCatalogData.Operator == PredicateOperator.IS_NULL)
				{
					// The null tests compare only the stored reference attribute, so they bind no
					// parameter.
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute(StringDecoder.Get("", 57884)), simpleTableReference), PredicateOperator.IS_NULL);
				}
				if (criteria.ValveCatalogData.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute(StringDecoder.Get("", 57884)), simpleTableReference), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.ValveCatalogData.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute(StringDecoder.Get("", 57884)), simpleTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringDecoder.Get("", 40227), 0));
					// The referenced object is converted to its impl, and its integer key from the
					// root part becomes the bound value, at the index taken just before this Add.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(StringDecoder.Get("", 1541)))));
					return predicate;
				}
				if (criteria.ValveCatalogData.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute(StringDecoder.Get("", 57884)), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringDecoder.Get("", 40227), 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(StringDecoder.Get("", 1541)))));
					return predicate;
				}
				if (criteria.ValveCatalogData.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute(StringDecoder.Get("", 57884)), simpleTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringDecoder.Get("", 40227), 0));
					if (criteria.ValveCatalogData.SetConstraintValues != null)
					{
						// Converts each referenced object to its key, keeping the order of
						// SetConstraintValues. All keys go into one int array, which is bound as a
						// single parameter for the IN test.
						int[] numbers = new int[criteria.ValveCatalogData.SetConstraintValues.Count];
						for (int i = 0; i < criteria.ValveCatalogData.SetConstraintValues.Count; i++)
						{
							numbers[i] = ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Create).GetInt(StringDecoder.Get("", 1541));
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(numbers)));
					}
					else
					{
						// When no set is given, the single value is bound instead, so IN then
						// tests against one key.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(StringDecoder.Get("", 1541)))));
					}
					return predicate;
				}
				if (criteria.ValveCatalogData.Operator == PredicateOperator.NOT_IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute(StringDecoder.Get("", 57884)), simpleTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, StringDecoder.Get("", 40227), 0));
					if (criteria.ValveCatalogData.SetConstraintValues != null)
					{
						// Same conversion as in the IN branch, giving one int array for the NOT_IN
						// test.
						int[] numbers = new int[criteria.ValveCatalogData.SetConstraintValues.Count];
						for (int j = 0; j < criteria.ValveCatalogData.SetConstraintValues.Count; j++)
						{
							numbers[j] = ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SetConstraintValues[j]).GetRootPart(EntityCreateOption.Create).GetInt(StringDecoder.Get("", 1541));
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(numbers)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ValveCatalogDataSeabedImpl>(criteria.ValveCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(StringDecoder.Get("", 1541)))));
					}
					return predicate;
				}
				// Any other operator, including a null one, gives null, and MakeQueryFromCriteria
				// then abandons the query by returning false.
				return null;
			}
			#endregion Query Criteria Processor

			#region Query Processing

			/// <summary>
			/// The primary key is a single attribute operand on the aliased table. It is the same
			/// integer attribute read from referenced catalog impls when filtering by
			/// ValveCatalogData.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entityDefinition1 = Model.GetEntity(StringDecoder.Get("", 54042));
				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute(StringDecoder.Get("", 1541)), GetSimpleTableReference(StringDecoder.Get("", 1184), entityDefinition1)) };
			}
			/// <summary>
			/// The criteria are handled in a fixed order: Position, OpeningArea,
			/// LiquidFlowCoefficient, GasFlowCoefficient, then ValveCatalogData. This order sets
			/// the order of conditions and parameter bindings before the base class adds its own.
			/// The cast requires a ValveCoefficientAccessor.QueryCriteria and throws
			/// InvalidCastException for any other type.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
													   IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory stack = new Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();

				ValveCoefficientAccessor.QueryCriteria criteria = (ValveCoefficientAccessor.QueryCriteria)xcriteria;

				var flag = true;


				// A criterion present without an Operator adds no condition, but its ordering is
				// still passed on below.
				if (criteria.Position != null)
				{
					if (criteria.Position.Operator != null)
					{
						AddIfNonNull(conditions, GetPosition(criteria, parameterBindings));
					}
					ISimpleTableReference simpleTableReference = GetSimpleTableReference(StringDecoder.Get("", 1184), Model.GetEntity(StringDecoder.Get("", 54042)));
					// The ordering operand uses the same attribute as the condition, together with
					// the criterion's Ordering and OrderRank, so rank decides its place among
					// several orderings.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 43313)), simpleTableReference), criteria.Position.Ordering, criteria.Position.OrderRank);
				}

				if (criteria.OpeningArea != null)
				{
					if (criteria.OpeningArea.Operator != null)
					{
						AddIfNonNull(conditions, GetOpeningArea(criteria, parameterBindings));
					}
					ISimpleTableReference simpleTableReference = GetSimpleTableReference(StringDecoder.Get("", 1184), Model.GetEntity(StringDecoder.Get("", 54042)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 29114)), simpleTableReference), criteria.OpeningArea.Ordering, criteria.OpeningArea.OrderRank);
				}

				if (criteria.LiquidFlowCoefficient != null)
				{
					if (criteria.LiquidFlowCoefficient.Operator != null)
					{
						AddIfNonNull(conditions, GetLiquidFlowCoefficient(criteria, parameterBindings));
					}
					ISimpleTableReference simpleTableReference = GetSimpleTableReference(StringDecoder.Get("", 1184), Model.GetEntity(StringDecoder.Get("", 54042)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 34987)), simpleTableReference), criteria.LiquidFlowCoefficient.Ordering, criteria.LiquidFlowCoefficient.OrderRank);
				}

				if (criteria.GasFlowCoefficient != null)
				{
					if (criteria.GasFlowCoefficient.Operator != null)
					{
						AddIfNonNull(conditions, GetGasFlowCoefficient(criteria, parameterBindings));
					}
					ISimpleTableReference simpleTableReference = GetSimpleTableReference(StringDecoder.Get("", 1184), Model.GetEntity(StringDecoder.Get("", 54042)));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(StringDecoder.Get("", 37438)), simpleTableReference), criteria.GasFlowCoefficient.Ordering, criteria.GasFlowCoefficient.OrderRank);
				}

				// GetValveCatalogData is called even when Operator is null. A null result returns
				// false at once, leaving in place the conditions and bindings already added above,
				// and the base class is never called.
				if (criteria.ValveCatalogData != null)
				{
					IConditional catalogDataCondition = GetValveCatalogData(criteria, parameterBindings);
					if (catalogDataCondition != null)
					{
						AddIfNonNull(conditions, catalogDataCondition);
					}
					else
					{
						return false;
					}
					if (criteria.ValveCatalogData.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}

				// The base class adds the criteria it handles to the same lists, and its result
				// becomes the return value.
				flag = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				// The table reference for the root entity is stored under the same alias that
				// every predicate above used.
				TableReferences[StringDecoder.Get("", 1184)] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(StringDecoder.Get("", 54042)), StringDecoder.Get("", 1184));

				IEntityDefinition entityDefinition1 = Model.GetEntity(StringDecoder.Get("", 54042));
				ISimpleTableReference simpleTableReference4 = GetSimpleTableReference(StringDecoder.Get("", 1184), entityDefinition1);
				return flag;
			}
			#endregion Query Processing

			#region Member Declarations

			/// <summary>
			/// Shared static array with the root entity name as its only entry, returned as is by
			/// GetConcreteSubtypeNames.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames
				= new[] { StringDecoder.Get("", 54042) };

			#endregion Member Declarations
		}
		#endregion ValveCoefficientSeabedImplAccessor.QueryProcessor

		#endregion Private Implementation
	}
}
