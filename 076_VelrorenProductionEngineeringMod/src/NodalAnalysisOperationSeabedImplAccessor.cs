/*
 * Connects NodalAnalysisOperation facades to their Seabed impl objects and builds store queries
 * for them. The accessor creates, looks up and deletes impls, maps domain property names to store
 * attributes, and at construction registers an ImplRemoving handler that lets the facade layer
 * veto a removal. Its explicit interface members forward to the same impl methods, so one instance
 * also answers for the single-branch operation, operation and model item impl types. The nested
 * QueryProcessor turns NodalAnalysisOperation criteria into predicates on table alias "T1". Each
 * parameterised predicate takes its parameter index from the current binding count and appends one
 * binding, and the criteria this class does not handle go to the single-branch operation processor
 * it derives from.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>NodalAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplNodalAnalysisOperation mapped to the Seabed data store.
	/// </summary>
	[Description("<b>NodalAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplNodalAnalysisOperation mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class NodalAnalysisOperationSeabedImplAccessor : ImplAccessor<IImplNodalAnalysisOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// One shared StringDataModelType naming the "NodalAnalysisOperation" model type; being
		/// static and readonly, every accessor instance returns this same object from
		/// DataModelType.
		/// </summary>
		private static readonly StringDataModelType emptyDataModelType = new StringDataModelType("NodalAnalysisOperation");

		protected override StringDataModelType DataModelType
		{
			get { return emptyDataModelType; }
		}

		/// <summary>
		/// Private, so instances come only from Create. Besides handing the data source, host and
		/// association service to ImplAccessor, it hooks ImplRemoving so that an impl removal
		/// raised by the base class first passes through the facade check below.
		/// </summary>
		private NodalAnalysisOperationSeabedImplAccessor(OdtDataSource dataSource,IDomainObjectHost host,IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource,host,associationService)
		{
			// Calling SetCancelled on the event args is how this handler vetoes a removal; when it
			// returns without that call, the removal goes on.
			base.ImplRemoving += delegate(object sender, ImplDeletingEventArgs<IImplNodalAnalysisOperation> ev)
			{ 
				NodalAnalysisOperation facade = this.Host.Admin.ToFacade<NodalAnalysisOperation>(ev.Impl);
				// The cast goes through object, so the compiler accepts it whatever
				// GetFacadeAccessor is declared to return; if the runtime accessor is not an
				// Accessor<NodalAnalysisOperation, IImplNodalAnalysisOperation>, this line throws
				// InvalidCastException, and it does so before the facade null check.
				Accessor <NodalAnalysisOperation,IImplNodalAnalysisOperation> accessor = (Accessor<NodalAnalysisOperation,IImplNodalAnalysisOperation>)(object)this.Host.Admin.GetFacadeAccessor(ev.Impl);
				// Only an existing facade whose OnFacadeDeleting returns false cancels the
				// removal. Example: facade present and OnFacadeDeleting false leads to
				// SetCancelled; a null facade means OnFacadeDeleting is not called and the removal
				// continues.
				if (facade != null && !accessor.OnFacadeDeleting(facade)) {
					ev.SetCancelled();
				}
			};
		}

		/// <summary>
		/// Exposes the protected base OnImplRemoving to code in the same assembly and returns its
		/// result unchanged.
		/// </summary>
		internal bool OnImplRemovingPublic(IImplNodalAnalysisOperation impl){ 
		return base.OnImplRemoving(impl); 
		}

		/// <summary>
		/// The only way to build this accessor, since the constructor is private; each call yields
		/// a new instance with its own ImplRemoving handler.
		/// </summary>
		internal static NodalAnalysisOperationSeabedImplAccessor Create(OdtDataSource dataSource,IDomainObjectHost host,IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new NodalAnalysisOperationSeabedImplAccessor(dataSource,host,associationService);
		}

		/// <summary>
		/// The explicit GetImpl members for the model item, operation and single-branch operation
		/// interfaces all forward to the one base GetImpl; the return compiles because
		/// IImplNodalAnalysisOperation converts implicitly to each of those interfaces, so a caller
		/// holding any of them gets the same object for a given DurableId.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId oid)
		{
			return GetImpl(oid);
		}

		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId oid)
		{
			return GetImpl(oid);
		}

		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId oid)
		{
			return GetImpl(oid);
		}

		/// <summary>
		/// Translates a domain property name into the store attribute that holds it, with partName
		/// null on every branch here. Matching uses C# string equality, which is ordinal and
		/// case-sensitive, so "wellname" matches nothing here and falls through to the base class.
		/// Example: "Well" sets partName null and attributeNames {"WellID"}, and returns true.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out System.Collections.Generic.IList<string> attributeNames)
		{
			if ("OutletPressure" == propertyName) { partName = null; attributeNames = new string[]{"OutletPressure"}; return true; } 
			if ("Duration" == propertyName) { partName = null; attributeNames = new string[] { "Duration" }; return true; } 
			if ("Name" == propertyName) { partName = null; attributeNames = new string[] { "Name" }; return true; } 
			if ("Description" == propertyName) { partName = null; attributeNames = new string[] { "Description" }; return true; } 
			if ("IsUnitSystemEditable" == propertyName) { partName = null; attributeNames = new string[] { "IsUnitSystemEditable" }; return true; } 
			if ("ClearLawDescription" == propertyName) { partName = null; attributeNames = new string[] { "ClearLawDescription" }; return true; } 
			if ("InflowType" == propertyName) { partName = null; attributeNames = new string[] { "InflowType" }; return true; } 
			if ("WellName" == propertyName) { partName = null; attributeNames = new string[] { "WellName" }; return true; } 
			if ("WithInflow" == propertyName) { partName = null; attributeNames = new string[] { "WithInflow" }; return true; } 
			if ("DOTDataObjectId" == propertyName) { partName = null; attributeNames = new string[] { "DOTDataObjectId" }; return true; } 
			// These four reference properties map to ID columns rather than to a column of the
			// same name: Well to WellID, CopyFromOperation to CopyFromOperationID, CriteriaSet to
			// CriteriaSetID and SensitivityVariation to NodalAnalysisSensVarID. The properties
			// after them again use same-named columns.
			if ("Well" == propertyName) { partName = null; attributeNames = new string[]{"WellID"}; return true; } 
			if ("CopyFromOperation" == propertyName) { partName = null; attributeNames = new string[]{"CopyFromOperationID"}; return true; } 
			if ("CriteriaSet" == propertyName) { partName = null; attributeNames = new string[]{"CriteriaSetID"}; return true; } 
			if ("SensitivityVariation" == propertyName) { partName = null; attributeNames = new string[]{"NodalAnalysisSensVarID"}; return true; } 
			if ("InflowJumpSafetyLimit" == propertyName) { partName = null; attributeNames = new string[] { "InflowJumpSafetyLimit" }; return true; } 
			if ("IPRType" == propertyName) { partName = null; attributeNames = new string[] { "IPRType" }; return true; } 
			if ("DisableRatioChecks" == propertyName) { partName = null; attributeNames = new string[] { "DisableRatioChecks" }; return true; } 
			if ("WithOutflow" == propertyName) { partName = null; attributeNames = new string[] { "WithOutflow" }; return true; }
			// Any name not matched above is passed on unchanged; the base call sets both out
			// parameters and decides the result.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Returns an empty array for any partName and does not itself add to conditions, joins,
		/// parameterBindings or otherAttributes; the only calls it makes are the entity lookup and
		/// the table-reference delegate.
		/// </summary>
		protected override String[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes)
		{
			IEntityDefinition nodalAnalysisOperationDefn = metaModel.GetEntity("NodalAnalysisOperation");
			ISimpleTableReference tblModelItem = getSimpleTableReference("ModelItem",nodalAnalysisOperationDefn);
			return new String[0];
		}

		/// <summary>
		/// The three explicit HasImpl members forward to the base HasImpl, so an existence check by
		/// DurableId gives the same answer whichever interface the caller uses.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId oid)
		{
			return HasImpl(oid);
		}

		bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId oid)
		{
			return HasImpl(oid);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId oid)
		{
			return HasImpl(oid);
		}

		/// <summary>
		/// Wraps a root part loaded from the store in a new impl, registers it in ImplCache, then
		/// passes it to ToFacade before returning it. rootPart must actually be a DataObject; any
		/// other IDictionaryObjectEx makes the cast throw InvalidCastException before anything is
		/// registered.
		/// </summary>
		protected override IImplNodalAnalysisOperation MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplNodalAnalysisOperation impl = new NodalAnalysisOperationSeabedImpl(
				base.Cache,this,this.DataSource,((DataObject)rootPart)
			);
			// Registration comes before the facade call, so the impl is already in the cache when
			// ToFacade receives it.
			base.ImplCache.Register(impl);

			// The returned facade is not kept; the method returns the impl either way.
			this.Host.Admin.ToFacade<NodalAnalysisOperation>(impl);
			return impl;
		}

		/// <summary>
		/// The single-branch, operation and model item MakeNewImpl interface members route to the
		/// root-part overload above, so impls made through them are also cached and also passed to
		/// ToFacade.
		/// </summary>
		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Builds an impl from initValuePairs instead of a stored root part. Unlike the root-part
		/// overload, it neither registers the impl in ImplCache nor calls ToFacade here.
		/// </summary>
		protected override IImplNodalAnalysisOperation MakeNewImpl(object[] initValuePairs)
		{
			return new NodalAnalysisOperationSeabedImpl(
				base.Cache,this,this.DataSource,initValuePairs
			);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Each call returns a new QueryProcessor bound to the given metaModel; the accessor keeps
		/// no reference to it.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new NodalAnalysisOperationSeabedImplAccessor.QueryProcessor(metaModel);
		}

		/// <summary>
		/// Deletion runs in three short-circuited steps: the impl must report IsGood, the Seabed
		/// impl's own Delete must then return true, and only then does the base DeleteImpl run.
		/// Example: an impl that is not good returns false and neither Delete is called; if the
		/// impl's Delete returns false, the base deletion is skipped. The cast requires impl to be
		/// a NodalAnalysisOperationSeabedImpl, or an InvalidCastException is thrown.
		/// </summary>
		public override bool DeleteImpl(IImplNodalAnalysisOperation impl)
		{
			return ((IDomainObjectImpl) impl).IsGood && ((NodalAnalysisOperationSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>
		/// Builds store queries for NodalAnalysisOperation criteria. It handles OutletPressure and
		/// four reference criteria, each through a Get method that returns one predicate and
		/// appends that predicate's parameter values. Everything else is left to the single-branch
		/// operation query processor it derives from. Every predicate built here targets the table
		/// alias "T1".
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor: global::Velroren.Production.Engineering.Model.StandardDomain.SingleBranchOperationSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// The root entity name, the same entity this class looks up and places under alias
			/// "T1".
			/// </summary>
			protected override String RootEntityTypeName
			{
				get { return "NodalAnalysisOperation"; }
			}

			public QueryProcessor(IModel metaModel): base(metaModel)
			{
			}

			/// <summary>
			/// Returns the shared static array holding only "NodalAnalysisOperation", so this
			/// processor reports a single concrete type; the same array instance is handed out on
			/// every call.
			/// </summary>
			protected override String[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}       

			/// <summary>
			/// Builds the predicate on the LimitsID column of alias "T1" for criteria.Limits,
			/// choosing the branch by operator. IS_NULL and IS_NOT_NULL need no parameter. The
			/// comparison and set operators create an INTEGER parameter operand and append exactly
			/// one binding holding the DOTDataObjectId of the referenced limits object or objects.
			/// Any other operator returns null, which MakeQueryFromCriteria treats as failure.
			/// </summary>
			protected IConditional GetLimits(NodalAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition operationDefinition = Model.GetEntity("NodalAnalysisOperation");
				ISimpleTableReference operationTable = GetSimpleTableReference("T1", operationDefinition);
				IModel model = Model;
				if (criteria.Limits.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("LimitsID"), operationTable), PredicateOperator.IS_NULL);
				}
				if (criteria.Limits.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("LimitsID"), operationTable), PredicateOperator.IS_NOT_NULL);
				}
				// The parameter index is parameterBindings.Count, read before the Add below, so
				// the operand points at the slot that Add fills. Example: with two bindings
				// already present, the operand gets index 2 and the limits id is appended at index
				// 2.
				if (criteria.Limits.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("LimitsID"), operationTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					// The referenced facade is mapped to its NodalAnalysisLimitsSeabedImpl, and
					// the bound value is the DOTDataObjectId integer read from that impl's root
					// part, requested with EntityCreateOption.CREATE_IF_NULL.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<NodalAnalysisLimitsSeabedImpl>(criteria.Limits.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					return predicate;
				}
				if (criteria.Limits.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("LimitsID"), operationTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<NodalAnalysisLimitsSeabedImpl>(criteria.Limits.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					return predicate;
				}
				// For IN, a non-null SetConstraintValues is converted element by element into an
				// int array that is bound as one value. The collection must be castable to
				// IList<NodalAnalysisLimits>, or the cast in the loop throws. Example: three
				// limits objects with ids 4, 9 and 12 bind the single value {4, 9, 12}; an empty
				// set binds an empty array.
				if (criteria.Limits.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("LimitsID"), operationTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					if (criteria.Limits.SetConstraintValues != null)
					{
						int[] intValues = new int[criteria.Limits.SetConstraintValues.Count];
						for (int count = 0; count < criteria.Limits.SetConstraintValues.Count; count++)
						{
							intValues[count] = ((AbstractDOGObject)base.ToImpl<NodalAnalysisLimitsSeabedImpl>(((IList<NodalAnalysisLimits>)criteria.Limits.SetConstraintValues)[count])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues)));
					}
					else
					{
						// With no set, the singleton value is bound instead, so IN then binds one
						// integer rather than an array.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<NodalAnalysisLimitsSeabedImpl>(criteria.Limits.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					}
					return predicate;
				}
				// NOT_IN mirrors the IN branch and differs only in the operator passed to the
				// predicate.
				if (criteria.Limits.Operator == PredicateOperator.NOT_IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("LimitsID"), operationTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					if (criteria.Limits.SetConstraintValues != null)
					{
						int[] intValues2 = new int[criteria.Limits.SetConstraintValues.Count];
						for (int count2 = 0; count2 < criteria.Limits.SetConstraintValues.Count; count2++)
						{
							intValues2[count2] = ((AbstractDOGObject)base.ToImpl<NodalAnalysisLimitsSeabedImpl>(((IList<NodalAnalysisLimits>)criteria.Limits.SetConstraintValues)[count2])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues2)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<NodalAnalysisLimitsSeabedImpl>(criteria.Limits.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					}
					return predicate;
				}
				// Reached for any operator not listed above, BETWEEN included; no binding is added
				// in that case.
				return null;
			}

			/// <summary>
			/// Same scheme as GetLimits, applied to criteria.MeasurementPoint: the predicate
			/// targets the WellPointID column of "T1", and the bound values are DOTDataObjectId
			/// integers read from MeasurementPointSeabedImpl root parts.
			/// </summary>
			protected IConditional GetMeasurementPoint(NodalAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition operationDefinition = Model.GetEntity("NodalAnalysisOperation");
				ISimpleTableReference operationTable = GetSimpleTableReference("T1", operationDefinition);
				IModel model = Model;
				if (criteria.MeasurementPoint.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WellPointID"), operationTable), PredicateOperator.IS_NULL);
				}
				if (criteria.MeasurementPoint.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WellPointID"), operationTable), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.MeasurementPoint.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WellPointID"), operationTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<MeasurementPointSeabedImpl>(criteria.MeasurementPoint.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					return predicate;
				}
				if (criteria.MeasurementPoint.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WellPointID"), operationTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<MeasurementPointSeabedImpl>(criteria.MeasurementPoint.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					return predicate;
				}
				// As in GetLimits, the set must be castable to IList<MeasurementPoint>, and each
				// element contributes one id to the single array binding.
				if (criteria.MeasurementPoint.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WellPointID"), operationTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					if (criteria.MeasurementPoint.SetConstraintValues != null)
					{
						int[] intValues = new int[criteria.MeasurementPoint.SetConstraintValues.Count];
						for (int count = 0; count < criteria.MeasurementPoint.SetConstraintValues.Count; count++)
						{
							intValues[count] = ((AbstractDOGObject)base.ToImpl<MeasurementPointSeabedImpl>(((IList<MeasurementPoint>)criteria.MeasurementPoint.SetConstraintValues)[count])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<MeasurementPointSeabedImpl>(criteria.MeasurementPoint.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					}
					return predicate;
				}
				if (criteria.MeasurementPoint.Operator == PredicateOperator.NOT_IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WellPointID"), operationTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					if (criteria.MeasurementPoint.SetConstraintValues != null)
					{
						int[] intValues2 = new int[criteria.MeasurementPoint.SetConstraintValues.Count];
						for (int count2 = 0; count2 < criteria.MeasurementPoint.SetConstraintValues.Count; count2++)
						{
							intValues2[count2] = ((AbstractDOGObject)base.ToImpl<MeasurementPointSeabedImpl>(((IList<MeasurementPoint>)criteria.MeasurementPoint.SetConstraintValues)[count2])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues2)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<MeasurementPointSeabedImpl>(criteria.MeasurementPoint.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					}
					return predicate;
				}
				// A null result here makes MakeQueryFromCriteria return false for the whole query.
				return null;
			}

			/// <summary>
			/// Same scheme again, this time for criteria.OutflowFluidSensitivity on the
			/// WBNAOutflowFluidSensitivityID column, with ids taken from
			/// SpecialSensObjectSeabedImpl root parts.
			/// </summary>
			protected IConditional GetOutflowFluidSensitivity(NodalAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition operationDefinition = Model.GetEntity("NodalAnalysisOperation");
				ISimpleTableReference operationTable = GetSimpleTableReference("T1", operationDefinition);
				IModel model = Model;
				if (criteria.OutflowFluidSensitivity.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowFluidSensitivityID"), operationTable), PredicateOperator.IS_NULL);
				}
				if (criteria.OutflowFluidSensitivity.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowFluidSensitivityID"), operationTable), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.OutflowFluidSensitivity.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowFluidSensitivityID"), operationTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(criteria.OutflowFluidSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					return predicate;
				}
				if (criteria.OutflowFluidSensitivity.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowFluidSensitivityID"), operationTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(criteria.OutflowFluidSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					return predicate;
				}
				if (criteria.OutflowFluidSensitivity.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowFluidSensitivityID"), operationTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					if (criteria.OutflowFluidSensitivity.SetConstraintValues != null)
					{
						int[] intValues = new int[criteria.OutflowFluidSensitivity.SetConstraintValues.Count];
						for (int count = 0; count < criteria.OutflowFluidSensitivity.SetConstraintValues.Count; count++)
						{
							intValues[count] = ((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(((IList<SpecialSensObject>)criteria.OutflowFluidSensitivity.SetConstraintValues)[count])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(criteria.OutflowFluidSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					}
					return predicate;
				}
				if (criteria.OutflowFluidSensitivity.Operator == PredicateOperator.NOT_IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowFluidSensitivityID"), operationTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					if (criteria.OutflowFluidSensitivity.SetConstraintValues != null)
					{
						int[] intValues2 = new int[criteria.OutflowFluidSensitivity.SetConstraintValues.Count];
						for (int count2 = 0; count2 < criteria.OutflowFluidSensitivity.SetConstraintValues.Count; count2++)
						{
							intValues2[count2] = ((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(((IList<SpecialSensObject>)criteria.OutflowFluidSensitivity.SetConstraintValues)[count2])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues2)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(criteria.OutflowFluidSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					}
					return predicate;
				}
				return null;
			}

			/// <summary>
			/// Identical to GetOutflowFluidSensitivity except that it reads
			/// criteria.OutflowSystemSensitivity and targets the WBNAOutflowSystemSensitivityID
			/// column; both use SpecialSensObject impls for the bound ids.
			/// </summary>
			protected IConditional GetOutflowSystemSensitivity(NodalAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition operationDefinition = Model.GetEntity("NodalAnalysisOperation");
				ISimpleTableReference operationTable = GetSimpleTableReference("T1", operationDefinition);
				IModel model = Model;
				if (criteria.OutflowSystemSensitivity.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowSystemSensitivityID"), operationTable), PredicateOperator.IS_NULL);
				}
				if (criteria.OutflowSystemSensitivity.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowSystemSensitivityID"), operationTable), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.OutflowSystemSensitivity.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowSystemSensitivityID"), operationTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(criteria.OutflowSystemSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					return predicate;
				}
				if (criteria.OutflowSystemSensitivity.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowSystemSensitivityID"), operationTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(criteria.OutflowSystemSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					return predicate;
				}
				if (criteria.OutflowSystemSensitivity.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowSystemSensitivityID"), operationTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					if (criteria.OutflowSystemSensitivity.SetConstraintValues != null)
					{
						int[] intValues = new int[criteria.OutflowSystemSensitivity.SetConstraintValues.Count];
						for (int count = 0; count < criteria.OutflowSystemSensitivity.SetConstraintValues.Count; count++)
						{
							intValues[count] = ((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(((IList<SpecialSensObject>)criteria.OutflowSystemSensitivity.SetConstraintValues)[count])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(criteria.OutflowSystemSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					}
					return predicate;
				}
				if (criteria.OutflowSystemSensitivity.Operator == PredicateOperator.NOT_IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationDefinition.GetAttribute("WBNAOutflowSystemSensitivityID"), operationTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "${PRED_P}", 0));
					if (criteria.OutflowSystemSensitivity.SetConstraintValues != null)
					{
						int[] intValues2 = new int[criteria.OutflowSystemSensitivity.SetConstraintValues.Count];
						for (int count2 = 0; count2 < criteria.OutflowSystemSensitivity.SetConstraintValues.Count; count2++)
						{
							intValues2[count2] = ((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(((IList<SpecialSensObject>)criteria.OutflowSystemSensitivity.SetConstraintValues)[count2])).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intValues2)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<SpecialSensObjectSeabedImpl>(criteria.OutflowSystemSensitivity.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NULL).GetInt("DOTDataObjectId"))));
					}
					return predicate;
				}
				return null;
			}

			/// <summary>
			/// Builds the OutletPressure predicate on "T1". Unlike the reference getters, it
			/// resolves the attribute through the table reference's QueryEntity and binds a DOUBLE
			/// parameter. The criteria's operator is passed straight to the factory instead of
			/// being chosen branch by branch.
			/// </summary>
			protected IConditional GetOutletPressure(NodalAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicateOutletPressure = null;
				ISimpleTableReference tblNodalAnalysisOperation = GetSimpleTableReference("T1", Model.GetEntity("NodalAnalysisOperation"));
				// The null tests reuse the criteria's own operator, so one call covers both
				// IS_NULL and IS_NOT_NULL, and no parameter is added.
				if (criteria.OutletPressure.Operator == PredicateOperator.IS_NULL || criteria.OutletPressure.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicateOutletPressure = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tblNodalAnalysisOperation.QueryEntity.GetAttribute("OutletPressure"), tblNodalAnalysisOperation), criteria.OutletPressure.Operator);
					return predicateOutletPressure;
				}
				// Every operator other than BETWEEN and NOT_BETWEEN becomes one binary predicate
				// with one bound value.
				if (criteria.OutletPressure.Operator != PredicateOperator.BETWEEN && criteria.OutletPressure.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicateOutletPressure = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tblNodalAnalysisOperation.QueryEntity.GetAttribute("OutletPressure"), tblNodalAnalysisOperation), criteria.OutletPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "${PRED_P}"));
					if (criteria.OutletPressure.SetConstraintValues != null)
					{
						// The set is cast through object to Double[], so the criteria must hold an
						// actual double array, and any other collection type throws
						// InvalidCastException. Example: SetConstraintValues {100.0, 250.5} with
						// IN binds that array as a single value.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])(Object)criteria.OutletPressure.SetConstraintValues)));
					}
					else
					{
						// Without a set, the single pressure value is bound at the index the
						// operand above took from parameterBindings.Count.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OutletPressure.SingletonConstraintValue)));
					}
					return predicateOutletPressure;
				}
				return predicateOutletPressure;
			}

			/// <summary>
			/// The primary key is the single DOTDataObjectId column of the NodalAnalysisOperation
			/// entity under alias "T1"; the reference getters bind values of this same attribute
			/// taken from the related objects.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition nodalAnalysisOperationDefn = Model.GetEntity("NodalAnalysisOperation");
				return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(nodalAnalysisOperationDefn.GetAttribute("DOTDataObjectId"),GetSimpleTableReference("T1",nodalAnalysisOperationDefn))
				};
			}

			/// <summary>
			/// Adds this type's conditions and bindings in a fixed order: OutletPressure,
			/// MeasurementPoint, Limits, OutflowFluidSensitivity, OutflowSystemSensitivity, then
			/// whatever the base processor adds. Each predicate takes its parameter index from the
			/// current binding count, so indices stay aligned with the list whichever criteria are
			/// present. Example: OutletPressure EQUAL_TO binds at index 0, and a MeasurementPoint
			/// IN set then binds at index 1. xcriteria must be a
			/// NodalAnalysisOperationAccessor.QueryCriteria, or the cast throws.
			/// </summary>
			public override Boolean MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				var criteria = (NodalAnalysisOperationAccessor.QueryCriteria)xcriteria;
				bool status = true;
				// With a null Operator, OutletPressure adds no condition but its ordering is still
				// registered with the criteria's Ordering and OrderRank. A null predicate from
				// GetOutletPressure is dropped by AddIfNonNull without failing the query.
				if (criteria.OutletPressure != null)
				{
					if (criteria.OutletPressure.Operator != null)
					{
						AddIfNonNull(conditions, this.GetOutletPressure(criteria, parameterBindings));
					}
					ISimpleTableReference tblNodalAnalysisOperation = GetSimpleTableReference("T1", Model.GetEntity("NodalAnalysisOperation"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tblNodalAnalysisOperation.QueryEntity.GetAttribute("OutletPressure"), tblNodalAnalysisOperation), criteria.OutletPressure.Ordering, criteria.OutletPressure.OrderRank);
				}
				// For the reference criteria a null predicate is a failure: the method returns
				// false at once and leaves in the lists any conditions and bindings added earlier.
				// A non-None Ordering throws NotImplementedException after the condition has
				// already been added.
				if (criteria.MeasurementPoint != null)
				{
					IConditional conditional = GetMeasurementPoint(criteria, parameterBindings);
					if (conditional != null)
					{
						AddIfNonNull(conditions, conditional);
					}
					else
					{
						// A null Operator also ends here, because it matches no branch in
						// GetMeasurementPoint and produces null.
						return false;
					}
					if (criteria.MeasurementPoint.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}

				// Limits, and after it the two sensitivity criteria, follow the same rule as
				// MeasurementPoint: a null predicate returns false, and any Ordering other than
				// None throws.
				if (criteria.Limits != null)
				{
					IConditional conditional = GetLimits(criteria, parameterBindings);
					if (conditional != null)
					{
						AddIfNonNull(conditions, conditional);
					}
					else
					{
						return false;
					}
					if (criteria.Limits.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}

				if (criteria.OutflowFluidSensitivity != null)
				{
					IConditional conditional = GetOutflowFluidSensitivity(criteria, parameterBindings);
					if (conditional != null)
					{
						AddIfNonNull(conditions, conditional);
					}
					else
					{
						return false;
					}
					if (criteria.OutflowFluidSensitivity.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}

				if (criteria.OutflowSystemSensitivity != null)
				{
					IConditional conditional = GetOutflowSystemSensitivity(criteria, parameterBindings);
					if (conditional != null)
					{
						AddIfNonNull(conditions, conditional);
					}
					else
					{
						return false;
					}
					if (criteria.OutflowSystemSensitivity.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}

				// The inherited criteria are processed last, so their bindings follow this type's.
				// status is the base result, since every local failure has already returned false.
				status = base.MakeQueryFromCriteria(xcriteria,conditions,parameterBindings);
				// After the base call, the "T1" entry in TableReferences is replaced with a new
				// simple reference to the NodalAnalysisOperation entity, which overwrites whatever
				// the base stored under that alias.
				TableReferences["T1"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("NodalAnalysisOperation"), "T1");
				IEntityDefinition nodalAnalysisOperationDefn = Model.GetEntity("NodalAnalysisOperation");
				ISimpleTableReference tblModelItem = GetSimpleTableReference("T1",nodalAnalysisOperationDefn);
				return status;
			}

			/// <summary>
			/// Backs GetConcreteSubtypeNames; created once and shared by every QueryProcessor
			/// instance.
			/// </summary>
			private static readonly String[] ms_ConcreteSubtypeNames = new String[] { "NodalAnalysisOperation" };
		}
	}
}
