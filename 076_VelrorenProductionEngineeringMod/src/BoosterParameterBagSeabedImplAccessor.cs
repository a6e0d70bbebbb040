/*
 * Routes booster parameter bag operations to the accessor for the stored record's type name, and
 * builds query conditions for booster parameter bags. The outer accessor keeps a lazily built map
 * from the type names MULTIPHASE_BOOSTER, SUB_PUMP and WET_GAS_COMPRESSOR to one-element lists of
 * type-specific accessors obtained from Host.Admin for the same DataSource. Creating, fetching and
 * existence checks read a type name from a root part or durable id, look up that list and return
 * the first non-null or true answer. The nested QueryProcessor turns booster criteria into a
 * predicate on the SINGLETON_CONSTRAINT column of MULTIPHASE_BOOSTER, appending bound values to
 * parameterBindings, then defers to the model item processor for other criteria.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>BoosterParameterBagSeabedImplAccessor</b> is the implementation accessor for IImplBoosterParameterBag mapped to the Seabed data store.
	/// </summary>
	[Description("<b>BoosterParameterBagSeabedImplAccessor</b> is the implementation accessor for IImplBoosterParameterBag mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public  partial class BoosterParameterBagSeabedImplAccessor : ImplAccessor<IImplBoosterParameterBag>, IAbstractEntityImplAccessor<IImplBoosterParameterBag>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Private, so instances come only from Create, which passes the same three dependencies
		/// through to the base accessor.
		/// </summary>
		private  BoosterParameterBagSeabedImplAccessor(
			OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
		}

		
		protected override StringDataModelType DataModelType
		{
			get
			{
				return ms_DataModelType;
			}
		}
	
		/// <summary>
		/// Static, so every instance reports the same data model type; its name matches the root
		/// entity name used by QueryProcessor.
		/// </summary>
		private static  StringDataModelType ms_DataModelType = new  StringDataModelType("MULTIPHASE_BOOSTER");

		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBoosterParameterBag>>> m_AccessorsByTypeName;
		/// <summary>
		/// Built on first use. CompareExchange stores a map only while the field is still null, so
		/// threads racing here may each build one but all read back the single stored instance.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBoosterParameterBag>>> AccessorsByTypeName
		{
			get
			{
				if( m_AccessorsByTypeName == null)
				{
					System.Threading.Interlocked.CompareExchange(ref m_AccessorsByTypeName, CreateAccessorsByTypeName(), null);
				}
				return m_AccessorsByTypeName;
			}
		}
		
		

		/// <summary>
		/// Gives internal callers a way to fire the protected removal notification; its result is
		/// whatever OnImplRemoving returns.
		/// </summary>
		internal  bool RaiseImplRemoving(IImplBoosterParameterBag impl)
		{
			return base.OnImplRemoving(impl);
		}

		internal static  BoosterParameterBagSeabedImplAccessor Create(
			OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new  BoosterParameterBagSeabedImplAccessor(dataSource, host, associationService);
		}
		
		/// <summary>
		/// Each type name maps to a one-element list holding the accessor registered for a more
		/// specific interface. The cast throws InvalidCastException if the accessor Host.Admin
		/// returns does not implement IAbstractEntityImplAccessor&lt;IImplBoosterParameterBag&gt;.
		/// </summary>
		private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBoosterParameterBag>>> CreateAccessorsByTypeName()
		{
			var dic = new  Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBoosterParameterBag>>>();
			dic.Add( "MULTIPHASE_BOOSTER", new[] { (IAbstractEntityImplAccessor<IImplBoosterParameterBag>) Host.Admin.GetImplAccessor( DataSource, typeof(IImplGenericBoosterParameterBag) ) });
			dic.Add( "SUB_PUMP", new[] { (IAbstractEntityImplAccessor<IImplBoosterParameterBag>) Host.Admin.GetImplAccessor( DataSource, typeof(IImplMelteToBoosterParameterBag) ) });
			dic.Add( "WET_GAS_COMPRESSOR", new[] { (IAbstractEntityImplAccessor<IImplBoosterParameterBag>) Host.Admin.GetImplAccessor( DataSource, typeof(IImplMelteToWetGasCompressorParameterBag) ) });
			return dic;
		}
		
		/// <summary>
		/// The indexer throws KeyNotFoundException for any type name other than the three keys, so
		/// callers must pass a name from a compatible root part or durable id.
		/// </summary>
		private IList<IAbstractEntityImplAccessor<IImplBoosterParameterBag>> GetAccessors(string typeName)
		{
			return AccessorsByTypeName[ typeName];
		}
		
		
		

		/// <summary>
		/// Both explicit GetImpl implementations forward to the public GetImpl, so lookup through
		/// either interface dispatches by type name the same way.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}

		IImplBoosterParameterBag IAbstractEntityImplAccessor<IImplBoosterParameterBag>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}

		/// <summary>
		/// Maps domain property names to stored attribute names with no part name. Only
		/// ATTRIBUTE_TEMPLATE_NAME is renamed, to TEMPLATE_NAME; the other five keep their own
		/// names, and any other property falls through to the base mapping.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			    if ("ATTRIBUTE_TYPE" == propertyName)
				{
				partName = null;
				attributeNames = new [] { "ATTRIBUTE_TYPE" };
				return true;
				}
				if ("ATTRIBUTE_TEMPLATE_NAME" == propertyName)
				{
				partName = null;
				attributeNames = new [] { "TEMPLATE_NAME" };
				return true;
				}
				if ("KEEP_IN_TOPSIDE_ABC_FORMAT" == propertyName)
				{
				partName = null;
				attributeNames = new [] { "KEEP_IN_TOPSIDE_ABC_FORMAT" };
				return true;
				}
				if ("PUSH_BACK_CONTROL" == propertyName)
				{
				partName = null;
				attributeNames = new [] { "PUSH_BACK_CONTROL" };
				return true;
				}
				if ("INCLUDE_PUMP_POWER_COST" == propertyName)
				{
				partName = null;
				attributeNames = new [] { "INCLUDE_PUMP_POWER_COST" };
				return true;
				}
				if ("BOOSTER_TYPE" == propertyName)
				{
				partName = null;
				attributeNames = new [] { "BOOSTER_TYPE" };
				return true;
				}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Adds no conditions, joins, parameters or extra attributes, and returns an empty array of
		/// part names.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition boosterPartDef = metaModel.GetEntity("MULTIPHASE_BOOSTER");
			ISimpleTableReference boosterPartRef = getSimpleTableReference("MULTIPHASE_BOOSTER", boosterPartDef);
			string.IsNullOrEmpty(partName);
			return new string[0];
		}

		/// <summary>
		/// Both explicit HasImpl implementations forward to the public HasImpl.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplBoosterParameterBag>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}
		/// <summary>
		/// For a root part of type SUB_PUMP, the list holds only the
		/// IImplMelteToBoosterParameterBag accessor. If that accessor accepts the part, its impl is
		/// returned. If no accessor accepts it or all return null, the result is null.
		/// </summary>
		protected override IImplBoosterParameterBag MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IList<IAbstractEntityImplAccessor<IImplBoosterParameterBag>> list = GetAccessors( rootPart.Type.ToString());
			for (int i = 0; i < list.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplBoosterParameterBag> accessor = list[i];
				if (accessor.IsCompatibleRootPart(rootPart))
				{
					IImplBoosterParameterBag impl = accessor.MakeNewImpl(rootPart);
					if (impl != null) return impl;
				}
			}
			return null;
		}

		IImplBoosterParameterBag IAbstractEntityImplAccessor<IImplBoosterParameterBag>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Building from name/value pairs is not offered here; new impls come only from an existing
		/// root part.
		/// </summary>
		protected override IImplBoosterParameterBag MakeNewImpl(object[] initValuePairs)
		{
			throw new System.NotSupportedException();
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Same dispatch as MakeNewImpl but calls each candidate's CreateImpl, returning the first
		/// non-null IDomainObjectImpl or null.
		/// </summary>
		public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
		{
			IList<IAbstractEntityImplAccessor<IImplBoosterParameterBag>> list = GetAccessors( rootPart.Type.ToString());
			for (int i = 0; i < list.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplBoosterParameterBag> accessor = list[i];
				if (accessor.IsCompatibleRootPart(rootPart))
				{
					IDomainObjectImpl impl = accessor.CreateImpl(rootPart);
					if (impl != null) return impl;
				}
			}
			return null;
		}

		/// <summary>
		/// The &amp;&amp; chain stops at the first false: an impl that is not IsGood is not
		/// touched, and the base deletion runs only after the impl's own Delete succeeds. The cast
		/// throws InvalidCastException if impl is not a BoosterParameterBagSeabedImpl.
		/// </summary>
		public override bool DeleteImpl(IImplBoosterParameterBag impl)
		{
			return impl.IsGood && ((BoosterParameterBagSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>
		/// The type name comes from the durable id itself. Unlike creation, there is no
		/// compatibility check; each accessor in the list is asked in turn and the first non-null
		/// impl wins.
		/// </summary>
		public override IImplBoosterParameterBag GetImpl(DurableId DurableId)
		{
			IList<IAbstractEntityImplAccessor<IImplBoosterParameterBag>> list = GetAccessors( ObjectId.TypeNameOf(DurableId));
			for (int i = 0; i < list.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplBoosterParameterBag> accessor = list[i];
				IImplBoosterParameterBag impl = accessor.GetImpl(DurableId);
				if (impl != null) return impl;
			}
			return null;
		}

		/// <summary>
		/// True as soon as any accessor listed for the id's type name reports the impl; false only
		/// after all of them decline.
		/// </summary>
		public override bool HasImpl(DurableId DurableId)
		{
			IList<IAbstractEntityImplAccessor<IImplBoosterParameterBag>> list = GetAccessors( ObjectId.TypeNameOf(DurableId));
			for (int i = 0; i < list.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplBoosterParameterBag> accessor = list[i];
				if (accessor.HasImpl(DurableId)) return true;
			}
			return false;
		}

		
		/// <summary>
		/// Accepts exactly the three keys of AccessorsByTypeName, so a root part that passes here
		/// never makes GetAccessors throw.
		/// </summary>
		public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
		{
			if ( "MULTIPHASE_BOOSTER" == obj.Type.ToString() ) return true;
			if ( "SUB_PUMP" == obj.Type.ToString() ) return true;
			if ( "WET_GAS_COMPRESSOR" == obj.Type.ToString() ) return true;
			return false;
		}
		
		/// <summary>
		/// Builds query conditions for booster parameter bags against the MULTIPHASE_BOOSTER table,
		/// treating the three booster type names as its concrete subtypes.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal new class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			protected override string RootEntityTypeName
			{
				get { return "MULTIPHASE_BOOSTER"; }
			}

			/// <summary>
			/// Turns criteria.Booster into one predicate on SINGLETON_CONSTRAINT. IS_NULL and
			/// IS_NOT_NULL bind nothing. Comparison operators give their parameter the index
			/// parameterBindings.Count and then append the value, so index and list position agree:
			/// with two existing bindings, the parameter gets index 2 and the booster ID becomes
			/// bindings[2]. Any other operator yields null.
			/// </summary>
			protected IConditional GetBooster(BoosterParameterBagAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
   				IEntityDefinition boosterClassDef = Model.GetEntity("MULTIPHASE_BOOSTER");
   				ISimpleTableReference boosterClassRef = GetSimpleTableReference("MULTIPHASE_BOOSTER", boosterClassDef);
   				IModel model = Model;
				if (criteria.Booster.Operator == PredicateOperator.IS_NULL)
				{
					 return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boosterClassDef.GetAttribute("SINGLETON_CONSTRAINT"),boosterClassRef), PredicateOperator.IS_NULL);
				}
				if (criteria.Booster.Operator == PredicateOperator.IS_NOT_NULL)
				{
					 return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boosterClassDef.GetAttribute("SINGLETON_CONSTRAINT"),boosterClassRef), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.Booster.Operator == PredicateOperator.EQUAL_TO)
				{
					 IConditional condSingleton = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boosterClassDef.GetAttribute("SINGLETON_CONSTRAINT"), boosterClassRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Singleton_constraint", 0));
					 // The bound value is the integer ID column of the referenced booster's root
					 // part, which must already exist.
					 parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiphaseBoosterSeabedImpl>(criteria.Booster.SingletonConstraintValue).GetRootPart(EntityCreateOption.ExpectExisting).GetInt("ID"))));
					 return condSingleton;
				}
				if (criteria.Booster.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					 IConditional condSingleton = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boosterClassDef.GetAttribute("SINGLETON_CONSTRAINT"), boosterClassRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Singleton_constraint", 0));
					 parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiphaseBoosterSeabedImpl>(criteria.Booster.SingletonConstraintValue).GetRootPart(EntityCreateOption.ExpectExisting).GetInt("ID"))));
					 return condSingleton;
				}
				if (criteria.Booster.Operator == PredicateOperator.IN)
				{
					 IConditional condSingleton = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boosterClassDef.GetAttribute("SINGLETON_CONSTRAINT"), boosterClassRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Singleton_constraint", 0));
					 // With a set supplied, each element is cast to MultiphaseBooster and reduced
					 // to its root part ID. For example, three boosters with IDs 4, 9 and 12 bind
					 // the array {4, 9, 12}, and an empty set binds an empty array. Without a set,
					 // the single value is bound instead.
					 if(criteria.Booster.SetConstraintValues != null)
					 {
					 	int[] singletonConstraints_i = new int[criteria.Booster.SetConstraintValues.Count];
					 	for (int singletonConstraints_n=0;singletonConstraints_n < criteria.Booster.SetConstraintValues.Count;singletonConstraints_n++)
					 	{
						 	singletonConstraints_i[singletonConstraints_n] = ToImpl<MultiphaseBoosterSeabedImpl>(((IList<Velroren.Production.Engineering.Model.StandardDomain.MultiphaseBooster>)criteria.Booster.SetConstraintValues)[singletonConstraints_n]).GetRootPart(EntityCreateOption.ExpectExisting).GetInt("ID");
						}
					 	 parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(singletonConstraints_i)));
					 }
					 else
					 {
					 	 parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiphaseBoosterSeabedImpl>(criteria.Booster.SingletonConstraintValue).GetRootPart(EntityCreateOption.ExpectExisting).GetInt("ID"))));
					 }
					 return condSingleton;
				}
				if (criteria.Booster.Operator == PredicateOperator.NOT_IN)
				{
					 IConditional condSingleton = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boosterClassDef.GetAttribute("SINGLETON_CONSTRAINT"), boosterClassRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Singleton_constraint", 0));
					 // Same binding as the IN case, with NOT_IN as the operator.
					 if(criteria.Booster.SetConstraintValues != null)
					 {
					 	int[] singletonConstraints_i = new int[criteria.Booster.SetConstraintValues.Count];
					 	for (int singletonConstraints_n=0;singletonConstraints_n < criteria.Booster.SetConstraintValues.Count;singletonConstraints_n++)
					 	{
						 	singletonConstraints_i[singletonConstraints_n] = ToImpl<MultiphaseBoosterSeabedImpl>(((IList<Velroren.Production.Engineering.Model.StandardDomain.MultiphaseBooster>)criteria.Booster.SetConstraintValues)[singletonConstraints_n]).GetRootPart(EntityCreateOption.ExpectExisting).GetInt("ID");
						}
					 	 parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(singletonConstraints_i)));
					 }
					 else
					 {
					 	 parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiphaseBoosterSeabedImpl>(criteria.Booster.SingletonConstraintValue).GetRootPart(EntityCreateOption.ExpectExisting).GetInt("ID"))));
					 }
					 return condSingleton;
				}
				return null;
			}

			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// The only key column is the ID attribute of MULTIPHASE_BOOSTER, the same ID whose
			/// values GetBooster binds for singleton constraints.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
			   IEntityDefinition boosterClassDef = Model.GetEntity("MULTIPHASE_BOOSTER");
			   return new [] {
				   StarfishQueryFactory.CreateAttributeOperand(boosterClassDef.GetAttribute("ID"), GetSimpleTableReference("MULTIPHASE_BOOSTER", boosterClassDef))
				};
			}

			/// <summary>
			/// Booster criteria are handled first. A null predicate from GetBooster returns false
			/// before the base runs, and a booster Ordering other than None throws
			/// NotImplementedException. When there are no booster criteria, or the predicate is
			/// added, the base handles the remaining criteria and its result is returned.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory factory = new StructuredQueryFactory();
				BoosterParameterBagAccessor.QueryCriteria criteria = (BoosterParameterBagAccessor.QueryCriteria) xcriteria;
				bool returnValue = true;
				if (criteria.Booster != null)
				{
					IConditional condSingleton = GetBooster(criteria, parameterBindings);
					if (condSingleton != null)
						AddIfNonNull(conditions, condSingleton);
					else return false;
					if (criteria.Booster.Ordering != Ordering.None)
					{
						throw new System.NotImplementedException();
					}
				}
				returnValue = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				return returnValue;
			}
			
		 /// <summary>
		 /// Lists the same three type names as the outer accessor's map keys and
		 /// IsCompatibleRootPart.
		 /// </summary>
		 private static string[] ms_ConcreteSubtypeNames = new [] {
		 "MULTIPHASE_BOOSTER",
		 "SUB_PUMP",
		 "WET_GAS_COMPRESSOR"
		 };
		}
	}
}
