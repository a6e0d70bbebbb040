/*
 * Serves as the Seabed-store accessor for base variables filed under the AggregationVariable data
 * model type. It builds no objects itself: create, fetch and existence checks go to the accessor
 * of the concrete subtype named by the stored type name. Those subtype accessors come from
 * Host.Admin and are cached in a map keyed by type name, which is built on first use; a type name
 * outside the map makes the lookup throw. Domain property names are translated into stored
 * attribute names on the root part. The nested QueryProcessor turns a
 * BaseVariableAccessor.QueryCriteria into conditions over the BASEVARIABLES table, joining
 * DIMENSIONITEMS for owner links. Each parameter value is appended at the same index that its
 * placeholder took.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain 
{
	[global::System.ComponentModel.Description("<b>BaseVariableSeabedImplAccessor</b> is the implementation accessor for IImplBaseVariable mapped to the Seabed data store.")]
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public partial class BaseVariableSeabedImplAccessor : ImplAccessor<IImplBaseVariable>, IAbstractEntityImplAccessor<IImplBaseVariable>, IAbstractEntityImplAccessor<IImplModelItem> 
	{
		#region Data members

		/// <summary>
		/// Shared by all instances and returned by the DataModelType override, so every accessor of
		/// this class reports the AggregationVariable model type rather than either concrete
		/// subtype name.
		/// </summary>
		private static global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType ms_DataModelType = new global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("AggregationVariable");

		/// <summary>
		/// Per-instance cache from stored type name to the accessors that may own objects of that
		/// type; it stays null until the first read through DerivedTypeImplAccessorMap fills it.
		/// </summary>
		Dictionary<string,IList<IAbstractEntityImplAccessor<IImplBaseVariable>>> m_DerivedTypeImplAccessorMap;
	    #endregion
		#region Public Methods

		/// <summary>
		/// Private, so instances come only from Create; all three arguments go straight to the base
		/// ImplAccessor, and the subtype map is built later, on first use, not here.
		/// </summary>
		private BaseVariableSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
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

		Dictionary<string,IList<IAbstractEntityImplAccessor<IImplBaseVariable>>> DerivedTypeImplAccessorMap
		{
			get
			{
				if (m_DerivedTypeImplAccessorMap == null)
				{
					// CompareExchange stores the built map only if the field is still null. If two
					// threads race, both may call BuildDerivedTypeImplAccessorMap, but only the
					// first result is kept and the other is dropped, so every caller reads the
					// same dictionary afterwards.
					Interlocked.CompareExchange(ref m_DerivedTypeImplAccessorMap, BuildDerivedTypeImplAccessorMap(), null);
				}
				return m_DerivedTypeImplAccessorMap;
			}
		}

		/// <summary>
		/// Lets other code in the assembly reach the protected OnImplRemoving hook for a given
		/// impl, and returns its result unchanged.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument can't be null")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Argument can't be null")]
		internal bool CallOnImplRemoving(IImplBaseVariable impl)
		{
			return OnImplRemoving(impl);
		}

		/// <summary>
		/// Factory used inside the assembly in place of the private constructor; each call yields a
		/// new accessor with its own empty subtype cache.
		/// </summary>
		internal static BaseVariableSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new BaseVariableSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Resolves one accessor per concrete subtype from Host.Admin for this accessor's
		/// DataSource and casts it to the IImplBaseVariable accessor interface; the cast throws
		/// InvalidCastException if the returned accessor does not implement it. Each list holds
		/// exactly one accessor, so the candidate loops below make one call per lookup.
		/// </summary>
		Dictionary<string,IList<IAbstractEntityImplAccessor<IImplBaseVariable>>> BuildDerivedTypeImplAccessorMap()
		{
			Dictionary<string,IList<IAbstractEntityImplAccessor<IImplBaseVariable>>> map = new Dictionary<string,IList<IAbstractEntityImplAccessor<IImplBaseVariable>>>();
			// Keys must match the stored type names exactly as rootPart.Type.ToString() and
			// ObjectId.TypeNameOf produce them; Dictionary.Add throws on a duplicate key.
			map.Add("CalculationVariable", new IAbstractEntityImplAccessor<IImplBaseVariable>[] {(IAbstractEntityImplAccessor<IImplBaseVariable>)(Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCalculationVariable)))});
			map.Add("SensitivityVariable", new IAbstractEntityImplAccessor<IImplBaseVariable>[] {(IAbstractEntityImplAccessor<IImplBaseVariable>)(Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSensitivityVariable)))});
			return map;
		}

		/// <summary>
		/// Uses the indexer, not TryGetValue: a type name other than CalculationVariable or
		/// SensitivityVariable raises KeyNotFoundException, so GetImpl, HasImpl, MakeNewImpl and
		/// CreateImpl throw for an unknown type rather than returning null or false.
		/// </summary>
		IList<IAbstractEntityImplAccessor<IImplBaseVariable>> GetCandidateImplAccessors(string typeName)
		{
			return DerivedTypeImplAccessorMap[typeName];
		}

		#region IAbstractEntityImplAccessor<IImplModelItem> members

		/// <summary>
		/// Explicit model-item form; it forwards to the public GetImpl, so lookups made through
		/// IImplModelItem also dispatch to the subtype accessors.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			return this.GetImpl(durableId);
		}

		#endregion

		#region IAbstractEntityImplAccessor<IImplBaseVariable> members


		/// 
		/// <b>GetImpl</b> retrieves an implementation instance, by DurableId
		/// 
		IImplBaseVariable IAbstractEntityImplAccessor<IImplBaseVariable>.GetImpl(DurableId durableId)
		{
			// Same forwarding as the model-item form; the result is whatever the matching subtype
			// accessor returns, or null.
			return this.GetImpl(durableId);
		}

		#endregion

		/// <summary>
		/// Translates a domain property name into the attribute that stores it. partName is null in
		/// every matched case, meaning the value lives on the root part. Most names map to an
		/// attribute of the same name, but some differ: Accuracy maps to VariableAccuracy,
		/// Description to VariableDescription and InternalUnits to UnitsInternal. Matching is
		/// ordinal and case-sensitive, so "name" is not matched and goes to the base
		/// implementation.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, 
			out IList<string> attributeNames)
		{
			if ("Name" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Name" };
				return true;
			}

			if ("ValuesType" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ValuesType" };
				return true;
			}

			if ("UnitMeasurementName" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UnitMeasurementName" };
				return true;
			}

			// Dictionary-style property paths are split: the Value side is stored in Values and
			// the Key side, further down, in AggregationProperty.
			if ("AggregationVariableProperties.Value" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Values" };
				return true;
			}

			if ("Units" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Units" };
				return true;
			}

			if ("PropertyName" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PropertyName" };
				return true;
			}

			if ("Id" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Id" };
				return true;
			}

			if ("AggregationVariableProperties.Key" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "AggregationProperty" };
				return true;
			}

			if ("Accuracy" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "VariableAccuracy" };
				return true;
			}

			if ("Description" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "VariableDescription" };
				return true;
			}

			if ("InternalUnits" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "UnitsInternal" };
				return true;
			}

			if ("DIMENSIONITEMSBASEOBJECT" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "DIMENSIONITEMSBASEOBJECT" };
				return true;
			}

			if ("ImplKey" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ImplKey" };
				return true;
			}

			if ("PropertyOwner" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PropertyOwner" };
				return true;
			}

			// Names not matched here go to the base class, which must assign both out values as
			// the language requires of any out parameter.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Reports extra conditions for a named part of this entity. Both branches return an empty
		/// array and add nothing to joins, conditions, otherAttributes or parameterBindings, so
		/// neither the root part nor any other part name contributes here.
		/// </summary>
		protected override String[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
			GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
			IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition baseVariablesEntity = metaModel.GetEntity("AggregationVariable");
			ISimpleTableReference baseVariablesTableReference = getSimpleTableReference("BASEVARIABLES", baseVariablesEntity);

			if (string.IsNullOrEmpty(partName))
			{
				// Root part of this entity
				return new String[0];
			}

			// No part name matched for this entity.
			return new String[0];
		}

		/// <summary>
		/// Both HasImpl interface forms route to the public HasImpl, so existence checks dispatch
		/// by type name in the same way as GetImpl.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplBaseVariable>.HasImpl(DurableId durableId)
		{
			return this.HasImpl(durableId);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return this.HasImpl(durableId);
		}

		/// <summary>
		/// Builds an impl from an already loaded root part by handing it to the accessor registered
		/// for the part's type. A candidate is used only if it accepts the part and returns
		/// non-null, and the first such result wins. Example: a root part of type
		/// SensitivityVariable finds one candidate, the SensitivityVariable accessor; if that
		/// accessor rejects the part, the method returns null.
		/// </summary>
		protected override IImplBaseVariable MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IList<IAbstractEntityImplAccessor<IImplBaseVariable>> candidateAccessors = GetCandidateImplAccessors(rootPart.Type.ToString());

			for (int i = 0; i < candidateAccessors.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplBaseVariable> candidateAccessor = candidateAccessors[i];
				if (candidateAccessor.IsCompatibleRootPart(rootPart))
				{
					IImplBaseVariable impl = candidateAccessor.MakeNewImpl(rootPart);
					// A null result from a compatible candidate is not final; the loop moves on to
					// the next candidate, if there is one.
					if (impl != null)
					{
						return impl;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Explicit interface form that forwards to the protected override, so callers holding only
		/// the interface get the same dispatch.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument can't be null")]
		IImplBaseVariable IAbstractEntityImplAccessor<IImplBaseVariable>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return this.MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Name/value pairs don't say which concrete subtype to build, so this path always throws;
		/// objects have to be made through a subtype accessor or from a typed root part.
		/// </summary>
		protected override IImplBaseVariable MakeNewImpl(object[] initValuePairs)
		{
			throw new NotSupportedException("Can't create a BaseVariable without knowing the derived type.");
		}

		/// <summary>
		/// Model-item form of MakeNewImpl; the IImplBaseVariable result is returned as
		/// IImplModelItem.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument can't be null")]
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return this.MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Same dispatch as MakeNewImpl, but it calls the candidate's CreateImpl and returns an
		/// IDomainObjectImpl; the result is null when no compatible candidate produces one.
		/// </summary>
		public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
		{
			IList<IAbstractEntityImplAccessor<IImplBaseVariable>> candidateAccessors = GetCandidateImplAccessors(rootPart.Type.ToString());

			for (int i = 0; i < candidateAccessors.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplBaseVariable> candidateAccessor = candidateAccessors[i];
				if (candidateAccessor.IsCompatibleRootPart(rootPart))
				{
					IDomainObjectImpl impl = candidateAccessor.CreateImpl(rootPart);
					if (impl != null)
					{
						return impl;
					}
				}
			}

			return null;
		}

		public override bool DeleteImpl(IImplBaseVariable impl)
		{
			// The three steps are joined with short-circuit &&. An impl whose IsGood is false
			// returns false at once and is not touched. Otherwise the impl's own Delete must
			// succeed before base.DeleteImpl runs. The cast expects a BaseVariableSeabedImpl; any
			// other impl type throws InvalidCastException.
			return impl.IsGood &&
				   ((BaseVariableSeabedImpl)impl).Delete() &&
				   base.DeleteImpl(impl);
		}

		/// <summary>
		/// The type name encoded in the durable id picks the candidate accessors, and the first
		/// non-null result among them is returned. Null means no candidate found the object; an id
		/// whose type name is not one of the two subtypes throws in GetCandidateImplAccessors.
		/// </summary>
		public override IImplBaseVariable GetImpl(DurableId DurableId)
		{
			IList<IAbstractEntityImplAccessor<IImplBaseVariable>> candidateImplAccessors = GetCandidateImplAccessors(ObjectId.TypeNameOf(DurableId));

			for (int i = 0; i < candidateImplAccessors.Count; i++) 
			{
				IAbstractEntityImplAccessor<IImplBaseVariable> candidateImplAccessor = candidateImplAccessors[i];
				IImplBaseVariable retrievedImpl = candidateImplAccessor.GetImpl(DurableId);
				if (retrievedImpl != null) 
				{
					return retrievedImpl;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns true as soon as one candidate reports the id, and false once all candidates have
		/// declined.
		/// </summary>
		public override bool HasImpl(DurableId DurableId)
		{
			IList<IAbstractEntityImplAccessor<IImplBaseVariable>> candidateImplAccessors = GetCandidateImplAccessors(ObjectId.TypeNameOf(DurableId));

			for (int i = 0; i < candidateImplAccessors.Count; i++)
			{
				IAbstractEntityImplAccessor<IImplBaseVariable> candidateImplAccessor = candidateImplAccessors[i];
				if (candidateImplAccessor.HasImpl(DurableId))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Accepts a root part only when its type name is one of the two concrete subtypes; a part
		/// typed with the AggregationVariable model name itself is rejected. These names must stay
		/// in step with the keys in BuildDerivedTypeImplAccessorMap, or a compatible part would
		/// have no candidate accessor and the lookup would throw.
		/// </summary>
		public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
		{
			if ("CalculationVariable" == obj.Type.ToString())
			{
				return true;
			}

			if ("SensitivityVariable" == obj.Type.ToString())
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Builds query conditions for BaseVariable criteria against the BASEVARIABLES table and
		/// leaves the criteria it doesn't handle to the model-item processor it derives from. Each
		/// Get method handles one criterion field, returns its condition and appends its parameter
		/// values to parameterBindings.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			#region Operand Decomposition

			#region Static Data Members

			/// <summary>
			/// Returned by GetConcreteSubtypeNames; the names match the keys of the accessor's
			/// subtype map. The array is static, so a caller that writes into the returned array
			/// changes it for every instance.
			/// </summary>
			static string [] ms_ConcreteSubtypeNames =
				new string [] {
					"CalculationVariable",
					"SensitivityVariable",
				};
			
			#endregion

			public QueryProcessor(IModel metaModel) : base (metaModel) {}
			
			/// <summary>
			/// Root entity name given to the base processor; it is the AggregationVariable model
			/// name, not either concrete subtype name.
			/// </summary>
			protected override string RootEntityTypeName 
			{
				get { return "AggregationVariable"; }
			}

			/// <summary>
			/// Builds the BaseObject condition by matching dimension item rows that link to a base
			/// variable. For EQUAL_TO it is DIMENSIONITEMS.ValueReference = parameter AND
			/// DIMENSIONITEMS.BaseObject = BASEVARIABLES.Id AND DIMENSIONITEMS.JaulNTable =
			/// 'DIMENSIONITEMSBASEOBJECT', with the parameter bound to the constraint object's Id.
			/// An operator with no branch, including a null operator, returns null, and
			/// MakeQueryFromCriteria then returns false.
			/// </summary>
			protected IConditional GetBaseObject(BaseVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
			{
				IEntityDefinition baseVariablesEntity = Model.GetEntity("AggregationVariable");
				IEntityDefinition dimensionItemEntity = Model.GetEntity("XYPlotPartDimensionItem");
				ISimpleTableReference baseVariablesTableReference = GetSimpleTableReference("BASEVARIABLES", baseVariablesEntity);
				ISimpleTableReference dimensionItemTableReference = GetSimpleTableReference("DIMENSIONITEMS", dimensionItemEntity);
				ISimpleTableReference baseVariablesForBaseObjectTableReference = GetSimpleTableReference("DIMENSIONITEMSPROPERTYOWNER", dimensionItemEntity);


				IModel metaModel = this.Model;
				if (criteria.BaseObject.Operator == PredicateOperator.IS_NULL)
				{
					// IS_NULL and IS_NOT_NULL both yield the constant predicate 1 = 1, which holds
					// for every row, so these operators add no restriction and bind no parameter.
					IConditional expression = StarfishQueryFactory.
						CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1,
						QueryDataTypes.INTEGER, "1")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1,
						QueryDataTypes.INTEGER, "1")));
					return expression;
				}
				else if (criteria.BaseObject.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional expression = StarfishQueryFactory.
						CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1,
						QueryDataTypes.INTEGER, "1")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1,
						QueryDataTypes.INTEGER, "1")));
					return expression;
				}
				else if (criteria.BaseObject.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional where;
					where = StarfishQueryFactory.CreateBinaryConditional(
								StarfishQueryFactory.CreateBinaryPredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											dimensionItemEntity.GetAttribute("ValueReference"), dimensionItemTableReference),
											PredicateOperator.EQUAL_TO,
											StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
			QueryDataTypes.INTEGER, "1", 0)), LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateAttributeOperand(dimensionItemEntity.GetAttribute("BaseObject"), dimensionItemTableReference), PredicateOperator.EQUAL_TO,
																StarfishQueryFactory.CreateAttributeOperand(
																	baseVariablesEntity.GetAttribute("Id"), baseVariablesTableReference)),
															LogicalOperator.AND,
										StarfishQueryFactory.CreateBinaryPredicate(
													StarfishQueryFactory.CreateAttributeOperand(
														dimensionItemEntity.GetAttribute("JaulNTable"), dimensionItemTableReference),
														PredicateOperator.EQUAL_TO,
														StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("DIMENSIONITEMSBASEOBJECT", QueryDataTypes.VARCHAR, "50")
													))));
						// The value is bound after the placeholder took index
						// parameterBindings.Count, so it lands at exactly that index. Example:
						// with two earlier bindings the placeholder is index 2, and this Add puts
						// the Id at index 2. Swapping the two steps would move the placeholder one
						// index past its value.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BaseObject.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "1")));
					
					return where;
				}
				else if (criteria.BaseObject.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// NOT_EQUAL_TO builds the same three-part shape but reads dimension items
					// through the DIMENSIONITEMSPROPERTYOWNER alias of the same entity. Only the
					// ValueReference test is negated; the BaseObject join and the JaulNTable
					// filter still use equality.
					IConditional where;
					where = StarfishQueryFactory.CreateBinaryConditional(
								StarfishQueryFactory.CreateBinaryPredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											dimensionItemEntity.GetAttribute("ValueReference"), baseVariablesForBaseObjectTableReference),
											PredicateOperator.NOT_EQUAL_TO,
											StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
			QueryDataTypes.INTEGER, "1", 0)), LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateAttributeOperand(dimensionItemEntity.GetAttribute("BaseObject"), baseVariablesForBaseObjectTableReference), PredicateOperator.EQUAL_TO,
																StarfishQueryFactory.CreateAttributeOperand(
																	baseVariablesEntity.GetAttribute("Id"), baseVariablesTableReference)),
															LogicalOperator.AND,
										StarfishQueryFactory.CreateBinaryPredicate(
													StarfishQueryFactory.CreateAttributeOperand(
														dimensionItemEntity.GetAttribute("JaulNTable"), baseVariablesForBaseObjectTableReference),
														PredicateOperator.EQUAL_TO,
														StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("DIMENSIONITEMSBASEOBJECT", QueryDataTypes.VARCHAR, "50")
													))));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BaseObject.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "1")));
					return where;
				}
				else if (criteria.BaseObject.Operator == PredicateOperator.IN)
				{
					throw new NotImplementedException();
				}
				else if (criteria.BaseObject.Operator == PredicateOperator.NOT_IN)
				{
					throw new NotImplementedException();
				}

				// Reached only for operators with no branch above, such as BETWEEN or a null
				// operator.
				return null;
			}

			

			/// <summary>
			/// Hands the base class the two concrete subtype names held in the shared static array.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Builds the condition on the Name column for the DisplayName criterion. IS_NULL and
			/// IS_NOT_NULL become a plain predicate with no parameter. BETWEEN and NOT_BETWEEN have
			/// no branch and leave the result null. Every other operator compares Name with one
			/// NVARCHAR placeholder of size 255. A set of values is bound as a single array
			/// binding; without a set, the singleton value is bound.
			/// </summary>
			protected IConditional GetDisplayName(BaseVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
			{
				IConditional where = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
				
				if (criteria.DisplayName.Operator == PredicateOperator.IS_NULL || 
					criteria.DisplayName.Operator == PredicateOperator.IS_NOT_NULL) 
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Name"), tableReference),
						criteria.DisplayName.Operator);
				}
				else if (criteria.DisplayName.Operator != PredicateOperator.BETWEEN && 
					criteria.DisplayName.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Case-insensitive matching wraps the column in UPPER and upper-cases the
					// bound values with String.ToUpper, which uses the current culture, so both
					// sides compare in upper case; a singleton "Pressure" is bound as "PRESSURE".
					if (criteria.DisplayName.IsCaseInsensitive) 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
							new IAttributeOperand[] {StarfishQueryFactory.CreateAttributeOperand(
								tableReference.QueryEntity.GetAttribute("Name"), tableReference)}), 
							criteria.DisplayName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						// The set is copied into a new array before upper-casing, so the strings
						// held by the criteria stay unchanged; a null element throws
						// NullReferenceException at ToUpper.
						if (criteria.DisplayName.SetConstraintValues != null) 
						{
							String[] setConstraintValues = new String[criteria.DisplayName.SetConstraintValues.Count];
							criteria.DisplayName.SetConstraintValues.CopyTo(setConstraintValues, 0);
							for (int i = 0; i < setConstraintValues.Length; i++) 
							{
								setConstraintValues[i] = setConstraintValues[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DisplayName.SingletonConstraintValue.ToUpper())));
						}
					}
					else 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
							tableReference.QueryEntity.GetAttribute("Name"), tableReference), criteria.DisplayName.Operator, 
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						// The case-sensitive path casts SetConstraintValues straight to string[];
						// the cast throws InvalidCastException unless the collection really is a
						// string array.
						if (criteria.DisplayName.SetConstraintValues != null) 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.DisplayName.SetConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DisplayName.SingletonConstraintValue)));
						}
					}
				}
				 

				// Null when the operator is BETWEEN or NOT_BETWEEN; in that case no parameter has
				// been bound either.
				return where;
			}

			/// <summary>
			/// Same pattern as GetDisplayName, applied to the PropertyName column of BASEVARIABLES,
			/// with the same UPPER-based case-insensitive matching and the same null result for
			/// BETWEEN and NOT_BETWEEN.
			/// </summary>
			protected IConditional GetPropertyName(BaseVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
			{
				IConditional where = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
				
				if (criteria.PropertyName.Operator == PredicateOperator.IS_NULL || 
					criteria.PropertyName.Operator == PredicateOperator.IS_NOT_NULL) 
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PropertyName"), tableReference),
						criteria.PropertyName.Operator);
				}
				else if (criteria.PropertyName.Operator != PredicateOperator.BETWEEN && 
					criteria.PropertyName.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.PropertyName.IsCaseInsensitive) 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
							new IAttributeOperand[] {StarfishQueryFactory.CreateAttributeOperand(
								tableReference.QueryEntity.GetAttribute("PropertyName"), tableReference)}), 
							criteria.PropertyName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						if (criteria.PropertyName.SetConstraintValues != null) 
						{
							String[] setConstraintValues = new String[criteria.PropertyName.SetConstraintValues.Count];
							criteria.PropertyName.SetConstraintValues.CopyTo(setConstraintValues, 0);
							for (int i = 0; i < setConstraintValues.Length; i++) 
							{
								setConstraintValues[i] = setConstraintValues[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PropertyName.SingletonConstraintValue.ToUpper())));
						}
					}
					else 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
							tableReference.QueryEntity.GetAttribute("PropertyName"), tableReference), criteria.PropertyName.Operator, 
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						if (criteria.PropertyName.SetConstraintValues != null) 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.PropertyName.SetConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PropertyName.SingletonConstraintValue)));
						}
					}
				}
				 

				return where;
			}

			/// <summary>
			/// Mirrors GetBaseObject, but the dimension item link is filtered by JaulNTable =
			/// 'PropertyOwner' instead of 'DIMENSIONITEMSBASEOBJECT'. EQUAL_TO uses the
			/// DIMENSIONITEMS alias and NOT_EQUAL_TO uses the DIMENSIONITEMSPROPERTYOWNER alias.
			/// Operators without a branch return null, and MakeQueryFromCriteria then returns
			/// false.
			/// </summary>
			protected IConditional GetPropertyOwner(BaseVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
			{
				IEntityDefinition baseVariablesEntity = Model.GetEntity("AggregationVariable");
				IEntityDefinition dimensionItemEntity = Model.GetEntity("XYPlotPartDimensionItem");
				ISimpleTableReference baseVariablesTableReference = GetSimpleTableReference("BASEVARIABLES", baseVariablesEntity);
				ISimpleTableReference dimensionItemTableReference = GetSimpleTableReference("DIMENSIONITEMS", dimensionItemEntity);
				ISimpleTableReference baseVariablesForPropertyOwnerTableReference = GetSimpleTableReference("DIMENSIONITEMSPROPERTYOWNER", dimensionItemEntity);


				IModel metaModel = this.Model;
				// As in GetBaseObject, IS_NULL and IS_NOT_NULL both give the 1 = 1 predicate,
				// which every row satisfies, and bind nothing.
				if (criteria.PropertyOwner.Operator == PredicateOperator.IS_NULL)
				{
					IConditional expression = StarfishQueryFactory.
						CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1,
						QueryDataTypes.INTEGER, "1")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1,
						QueryDataTypes.INTEGER, "1")));
					return expression;
				}
				else if (criteria.PropertyOwner.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional expression = StarfishQueryFactory.
						CreateBinaryPredicate(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1,
						QueryDataTypes.INTEGER, "1")), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1,
						QueryDataTypes.INTEGER, "1")));
					return expression;
				}
				else if (criteria.PropertyOwner.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional where;
					where = StarfishQueryFactory.CreateBinaryConditional(
								StarfishQueryFactory.CreateBinaryPredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											dimensionItemEntity.GetAttribute("ValueReference"), dimensionItemTableReference),
											PredicateOperator.EQUAL_TO,
											StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
			QueryDataTypes.INTEGER, "1", 0)), LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateAttributeOperand(dimensionItemEntity.GetAttribute("BaseObject"), dimensionItemTableReference), PredicateOperator.EQUAL_TO,
																StarfishQueryFactory.CreateAttributeOperand(
																	baseVariablesEntity.GetAttribute("Id"), baseVariablesTableReference)),
															LogicalOperator.AND,
										StarfishQueryFactory.CreateBinaryPredicate(
													StarfishQueryFactory.CreateAttributeOperand(
														dimensionItemEntity.GetAttribute("JaulNTable"), dimensionItemTableReference),
														PredicateOperator.EQUAL_TO,
														StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("PropertyOwner", QueryDataTypes.VARCHAR, "50")
													))));
						// Binds the owner's Id at the index reserved by the placeholder above; a
						// null SingletonConstraintValue throws NullReferenceException here.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PropertyOwner.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "1")));
					
					return where;
				}
				else if (criteria.PropertyOwner.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional where;
					where = StarfishQueryFactory.CreateBinaryConditional(
								StarfishQueryFactory.CreateBinaryPredicate(
									StarfishQueryFactory.CreateAttributeOperand(
											dimensionItemEntity.GetAttribute("ValueReference"), baseVariablesForPropertyOwnerTableReference),
											PredicateOperator.NOT_EQUAL_TO,
											StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
			QueryDataTypes.INTEGER, "1", 0)), LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
							StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateAttributeOperand(dimensionItemEntity.GetAttribute("BaseObject"), baseVariablesForPropertyOwnerTableReference), PredicateOperator.EQUAL_TO,
																StarfishQueryFactory.CreateAttributeOperand(
																	baseVariablesEntity.GetAttribute("Id"), baseVariablesTableReference)),
															LogicalOperator.AND,
										StarfishQueryFactory.CreateBinaryPredicate(
													StarfishQueryFactory.CreateAttributeOperand(
														dimensionItemEntity.GetAttribute("JaulNTable"), baseVariablesForPropertyOwnerTableReference),
														PredicateOperator.EQUAL_TO,
														StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("PropertyOwner", QueryDataTypes.VARCHAR, "50")
													))));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PropertyOwner.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "1")));
					return where;
				}
				else if (criteria.PropertyOwner.Operator == PredicateOperator.IN)
				{
					throw new NotImplementedException();
				}
				else if (criteria.PropertyOwner.Operator == PredicateOperator.NOT_IN)
				{
					throw new NotImplementedException();
				}

				return null;
			}

			/// <summary>
			/// Same string-criterion pattern as GetDisplayName, applied to the UnitMeasurementName
			/// column.
			/// </summary>
			protected IConditional GetUnitMeasurementName(BaseVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
			{
				IConditional where = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
				
				if (criteria.UnitMeasurementName.Operator == PredicateOperator.IS_NULL || 
					criteria.UnitMeasurementName.Operator == PredicateOperator.IS_NOT_NULL) 
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UnitMeasurementName"), tableReference),
						criteria.UnitMeasurementName.Operator);
				}
				else if (criteria.UnitMeasurementName.Operator != PredicateOperator.BETWEEN && 
					criteria.UnitMeasurementName.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.UnitMeasurementName.IsCaseInsensitive) 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
							new IAttributeOperand[] {StarfishQueryFactory.CreateAttributeOperand(
								tableReference.QueryEntity.GetAttribute("UnitMeasurementName"), tableReference)}), 
							criteria.UnitMeasurementName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						if (criteria.UnitMeasurementName.SetConstraintValues != null) 
						{
							String[] setConstraintValues = new String[criteria.UnitMeasurementName.SetConstraintValues.Count];
							criteria.UnitMeasurementName.SetConstraintValues.CopyTo(setConstraintValues, 0);
							for (int i = 0; i < setConstraintValues.Length; i++) 
							{
								setConstraintValues[i] = setConstraintValues[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UnitMeasurementName.SingletonConstraintValue.ToUpper())));
						}
					}
					else 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
							tableReference.QueryEntity.GetAttribute("UnitMeasurementName"), tableReference), criteria.UnitMeasurementName.Operator, 
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						if (criteria.UnitMeasurementName.SetConstraintValues != null) 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.UnitMeasurementName.SetConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UnitMeasurementName.SingletonConstraintValue)));
						}
					}
				}
				 

				return where;
			}

			/// <summary>
			/// Same string-criterion pattern, applied to the Units column. Example: a
			/// case-insensitive IN with the set {"m", "kg"} binds the array {"M", "KG"} and
			/// compares it against UPPER(Units).
			/// </summary>
			protected IConditional GetUnits(BaseVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
			{
				IConditional where = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
				
				if (criteria.Units.Operator == PredicateOperator.IS_NULL || 
					criteria.Units.Operator == PredicateOperator.IS_NOT_NULL) 
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Units"), tableReference),
						criteria.Units.Operator);
				}
				else if (criteria.Units.Operator != PredicateOperator.BETWEEN && 
					criteria.Units.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.Units.IsCaseInsensitive) 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
							new IAttributeOperand[] {StarfishQueryFactory.CreateAttributeOperand(
								tableReference.QueryEntity.GetAttribute("Units"), tableReference)}), 
							criteria.Units.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						if (criteria.Units.SetConstraintValues != null) 
						{
							String[] setConstraintValues = new String[criteria.Units.SetConstraintValues.Count];
							criteria.Units.SetConstraintValues.CopyTo(setConstraintValues, 0);
							for (int i = 0; i < setConstraintValues.Length; i++) 
							{
								setConstraintValues[i] = setConstraintValues[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Units.SingletonConstraintValue.ToUpper())));
						}
					}
					else 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
							tableReference.QueryEntity.GetAttribute("Units"), tableReference), criteria.Units.Operator, 
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						if (criteria.Units.SetConstraintValues != null) 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Units.SetConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Units.SingletonConstraintValue)));
						}
					}
				}
				 

				return where;
			}

			/// <summary>
			/// Same string-criterion pattern on the Values column, which is the attribute
			/// GetPartAndAttributeForProperty maps AggregationVariableProperties.Value to.
			/// </summary>
			protected IConditional GetValues(BaseVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
			{
				IConditional where = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
				
				if (criteria.Values.Operator == PredicateOperator.IS_NULL || 
					criteria.Values.Operator == PredicateOperator.IS_NOT_NULL) 
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Values"), tableReference),
						criteria.Values.Operator);
				}
				else if (criteria.Values.Operator != PredicateOperator.BETWEEN && 
					criteria.Values.Operator != PredicateOperator.NOT_BETWEEN)
				{
					if (criteria.Values.IsCaseInsensitive) 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
							new IAttributeOperand[] {StarfishQueryFactory.CreateAttributeOperand(
								tableReference.QueryEntity.GetAttribute("Values"), tableReference)}), 
							criteria.Values.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						if (criteria.Values.SetConstraintValues != null) 
						{
							String[] setConstraintValues = new String[criteria.Values.SetConstraintValues.Count];
							criteria.Values.SetConstraintValues.CopyTo(setConstraintValues, 0);
							for (int i = 0; i < setConstraintValues.Length; i++) 
							{
								setConstraintValues[i] = setConstraintValues[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Values.SingletonConstraintValue.ToUpper())));
						}
					}
					else 
					{
						where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
							tableReference.QueryEntity.GetAttribute("Values"), tableReference), criteria.Values.Operator, 
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
						if (criteria.Values.SetConstraintValues != null) 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Values.SetConstraintValues)));
						}
						else 
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Values.SingletonConstraintValue)));
						}
					}
				}
				 

				return where;
			}

			/// <summary>
			/// Filters on the SensVariablesRange column, which is compared with the integer Id of a
			/// range's root part. Each Range from the criteria becomes that Id through
			/// ToImpl&lt;RangeSeabedImpl&gt;, GetRootPart with EntityCreateOption.DoNotCreate, and
			/// GetInt("Id"). Unlike the linked criteria, IS_NULL and IS_NOT_NULL here test the
			/// column itself, and IN and NOT_IN are supported; any other operator returns null.
			/// </summary>
			protected IConditional GetValuesRange(BaseVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
			{
				IEntityDefinition baseVariablesEntity = Model.GetEntity("AggregationVariable");
				ISimpleTableReference baseVariablesTableReference = GetSimpleTableReference("BASEVARIABLES", baseVariablesEntity);
				IModel metaModel = this.Model;
				if (criteria.ValuesRange.Operator == PredicateOperator.IS_NULL)
				{
					IConditional expression = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(baseVariablesEntity.GetAttribute("SensVariablesRange"), baseVariablesTableReference), 
						PredicateOperator.IS_NULL);
					return expression;
				}
				else if (criteria.ValuesRange.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional expression = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(baseVariablesEntity.GetAttribute("SensVariablesRange"), baseVariablesTableReference), 
						PredicateOperator.IS_NOT_NULL);
					return expression;
				}
				else if (criteria.ValuesRange.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(baseVariablesEntity.GetAttribute("SensVariablesRange"), baseVariablesTableReference), 
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

					// The placeholder index is taken first, and then the Id is added at that
					// index; the criteria value is cast to IDomainObject, so a value of any other
					// type throws InvalidCastException.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<RangeSeabedImpl>((IDomainObject)criteria.ValuesRange.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
					return expression;
				}
				else if (criteria.ValuesRange.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(baseVariablesEntity.GetAttribute("SensVariablesRange"), baseVariablesTableReference), 
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<RangeSeabedImpl>((IDomainObject)criteria.ValuesRange.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
					return expression;
				}
				else if (criteria.ValuesRange.Operator == PredicateOperator.IN)
				{
					IConditional expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(baseVariablesEntity.GetAttribute("SensVariablesRange"), baseVariablesTableReference), 
						PredicateOperator.IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

					// For IN, a set is bound as one int array of root part Ids in the same order
					// as the set; without a set, the singleton Range's Id is bound. Example:
					// ranges whose root parts have Ids 4 and 9 bind {4, 9}.
					if (criteria.ValuesRange.SetConstraintValues != null) 
					{
						int[] setConstraintValues = new int[criteria.ValuesRange.SetConstraintValues.Count];
						for (int i = 0; i < criteria.ValuesRange.SetConstraintValues.Count; i++) 
						{
							// The set is cast to IList<Range> to read element i; a collection that
							// is not such a list throws InvalidCastException.
							setConstraintValues[i] = ToImpl<RangeSeabedImpl>((IDomainObject)((IList<Range>)criteria.ValuesRange.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
					}
					else 
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<RangeSeabedImpl>((IDomainObject)criteria.ValuesRange.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
					}
					return expression;
				}
				else if (criteria.ValuesRange.Operator == PredicateOperator.NOT_IN)
				{
					// NOT_IN mirrors IN exactly apart from the operator, including the choice
					// between a set array and a singleton Id.
					IConditional expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(baseVariablesEntity.GetAttribute("SensVariablesRange"), baseVariablesTableReference), 
						PredicateOperator.NOT_IN,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "1", 0));

					if (criteria.ValuesRange.SetConstraintValues != null) 
					{
						int[] setConstraintValues = new int[criteria.ValuesRange.SetConstraintValues.Count];
						for (int i = 0; i < criteria.ValuesRange.SetConstraintValues.Count; i++) 
						{
							setConstraintValues[i] = ToImpl<RangeSeabedImpl>((IDomainObject)((IList<Range>)criteria.ValuesRange.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
					}
					else 
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<RangeSeabedImpl>((IDomainObject)criteria.ValuesRange.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
					}
					return expression;
				}

				// BETWEEN, NOT_BETWEEN or a null operator fall through to null, and
				// MakeQueryFromCriteria then returns false.
				return null;
			}

			/// <summary>
			/// Builds the condition on the ValuesType column. Each SensValuesType is turned into a
			/// string by BaseVariableSeabedImpl.ConvertToString before binding. There is no
			/// case-insensitive path, and BETWEEN and NOT_BETWEEN return null with nothing bound.
			/// </summary>
			protected IConditional GetValuesType(BaseVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) 
			{
				IConditional where = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
				
				if (criteria.ValuesType.Operator == PredicateOperator.IS_NULL || 
					criteria.ValuesType.Operator == PredicateOperator.IS_NOT_NULL) 
				{
					where = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ValuesType"), tableReference),
						criteria.ValuesType.Operator);
				}
				else if (criteria.ValuesType.Operator != PredicateOperator.BETWEEN && 
					criteria.ValuesType.Operator != PredicateOperator.NOT_BETWEEN)
				{
					where = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
						tableReference.QueryEntity.GetAttribute("ValuesType"), tableReference), criteria.ValuesType.Operator, 
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "255"));
						
					if (criteria.ValuesType.SetConstraintValues != null) 
					{
						String[] setConstraintValues = new String[criteria.ValuesType.SetConstraintValues.Count];
						// The set must really be a List<SensValuesType>; any other collection type
						// throws InvalidCastException here.
						List<SensValuesType> setConstraints = (List<SensValuesType>)criteria.ValuesType.SetConstraintValues;
						for (int i = 0; i < criteria.ValuesType.SetConstraintValues.Count; i++) 
						{
							setConstraintValues[i] = BaseVariableSeabedImpl.ConvertToString(setConstraints[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
					}
					else 
					{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BaseVariableSeabedImpl.ConvertToString(criteria.ValuesType.SingletonConstraintValue))));
					}
				}
				 

				return where;
			}
			#endregion

			#region Conditionals Decomposition
			/// <summary>
			/// The key is the single Id attribute of BASEVARIABLES, read through the same table
			/// alias that the conditions above use.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes() 
			{
				IEntityDefinition baseVariablesEntity = Model.GetEntity("AggregationVariable");
				return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(baseVariablesEntity.GetAttribute("Id"), GetSimpleTableReference("BASEVARIABLES", baseVariablesEntity))}; 
			}

			#endregion

			/// <summary>
			/// Visits the criteria fields in a fixed order: DisplayName, ValuesType,
			/// UnitMeasurementName, Values, Units, PropertyName, BaseObject, ValuesRange,
			/// PropertyOwner. Each field that is set adds at most one condition and appends its
			/// parameters, so this order fixes the parameter indexes. The method returns false as
			/// soon as BaseObject, ValuesRange or PropertyOwner yields no condition. Otherwise the
			/// base class gets the same lists and its result is returned.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
				IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				// The cast throws InvalidCastException if a criteria object of another type is
				// passed.
				BaseVariableAccessor.QueryCriteria criteria = (BaseVariableAccessor.QueryCriteria) xcriteria;

				// A set field adds its ordering even when its Operator is null, so a criterion can
				// sort by Name without filtering on it.
				if(criteria.DisplayName != null) 
				{
					if(criteria.DisplayName.Operator != null) 
					{
						AddIfNonNull(conditions, GetDisplayName(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Name"), tableReference), 
						criteria.DisplayName.Ordering, criteria.DisplayName.OrderRank);
				}
				

				if(criteria.ValuesType != null) 
				{
					if(criteria.ValuesType.Operator != null) 
					{
						AddIfNonNull(conditions, GetValuesType(criteria, parameterBindings));
					}
					if(criteria.ValuesType.Ordering != Ordering.NONE) 
					{
						throw new NotImplementedException();
					}
				}
				

				if(criteria.UnitMeasurementName != null) 
				{
					if(criteria.UnitMeasurementName.Operator != null) 
					{
						AddIfNonNull(conditions, GetUnitMeasurementName(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UnitMeasurementName"), tableReference), 
						criteria.UnitMeasurementName.Ordering, criteria.UnitMeasurementName.OrderRank);
				}
				

				if(criteria.Values != null) 
				{
					if(criteria.Values.Operator != null) 
					{
						AddIfNonNull(conditions, GetValues(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Values"), tableReference), 
						criteria.Values.Ordering, criteria.Values.OrderRank);
				}
				

				if(criteria.Units != null) 
				{
					if(criteria.Units.Operator != null) 
					{
						AddIfNonNull(conditions, GetUnits(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Units"), tableReference), 
						criteria.Units.Ordering, criteria.Units.OrderRank);
				}
				

				if(criteria.PropertyName != null) 
				{
					if(criteria.PropertyName.Operator != null) 
					{
						AddIfNonNull(conditions, GetPropertyName(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference("BASEVARIABLES", Model.GetEntity("AggregationVariable"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PropertyName"), tableReference), 
						criteria.PropertyName.Ordering, criteria.PropertyName.OrderRank);
				}
				

				// For the three linked fields the Get method runs even when Operator is null; a
				// null operator yields no condition, and the method then ends with false.
				if(criteria.BaseObject != null) 
				{
					IConditional whereConditon = GetBaseObject(criteria, parameterBindings);
					if (whereConditon != null)
					{
						AddIfNonNull(conditions, whereConditon);
					}
					else
					{
						// Returning false here skips the remaining criteria and the base class,
						// although conditions and bindings added earlier stay in the lists.
						return false;
					}
					if(criteria.BaseObject.Ordering != Ordering.NONE) 
					{
						throw new NotImplementedException();
					}
				}
				

				if(criteria.ValuesRange != null) 
				{
					IConditional whereConditon = GetValuesRange(criteria, parameterBindings);
					if (whereConditon != null)
					{
						AddIfNonNull(conditions, whereConditon);
					}
					else
					{
						return false;
					}
					if(criteria.ValuesRange.Ordering != Ordering.NONE) 
					{
						throw new NotImplementedException();
					}
				}
				

				if(criteria.PropertyOwner != null) 
				{
					IConditional whereConditon = GetPropertyOwner(criteria, parameterBindings);
					if (whereConditon != null)
					{
						AddIfNonNull(conditions, whereConditon);
					}
					else
					{
						return false;
					}
					if(criteria.PropertyOwner.Ordering != Ordering.NONE) 
					{
						throw new NotImplementedException();
					}
				}
				
				// Reached only when none of the three linked criteria failed; the base class
				// receives the lists as filled so far and decides the final result.
				return base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
			}
		}
		#endregion

		
	}
}
