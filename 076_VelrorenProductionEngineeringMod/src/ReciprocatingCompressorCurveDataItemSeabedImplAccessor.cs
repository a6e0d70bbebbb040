/*
 * Maps a reciprocating compressor curve data item entity onto a store through an implementation
 * accessor. It builds impl objects, sends impl removal through the facade accessor, and maps
 * property names to stored attribute names. A nested query processor turns typed query criteria
 * into conditionals, parameter bindings and orderings. Criteria enter at MakeQueryFromCriteria,
 * which calls one Get method per field; each method appends to the shared conditions and
 * parameterBindings lists. Every parameter operand takes its index from the current bindings
 * count, so a binding must be appended right after its operand is made.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Description("<b>ReciprocatingCompressorCurveDataItemSeabedImplAccessor</b> is the implementation accessor for IImplReciprocatingCompressorCurveDataItem mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class ReciprocatingCompressorCurveDataItemSeabedImplAccessor : ImplAccessor<IImplReciprocatingCompressorCurveDataItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// One static instance naming the entity type, shared by every accessor instance and
		/// returned by DataModelType.
		/// </summary>
		private static readonly StringDataModelType s_StringDataModelType = new StringDataModelType("ReciprocatingCompressorCurveDataItem");
		/// <summary>
		/// Private, so instances come only from Create. The constructor hooks the removal handler,
		/// so a removal raised through ImplRemoving first asks the facade accessor whether deletion
		/// may go ahead.
		/// </summary>
		private ReciprocatingCompressorCurveDataItemSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			ImplRemoving += OnImplRemoving;
		}

		protected override StringDataModelType DataModelType => s_StringDataModelType;

		[ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
              /// <summary>
              /// Holds only the entity's own name. The same array instance is returned on every
              /// GetConcreteSubtypeNames call.
              /// </summary>
              private static string[] ms_ConcreteSubtypeNames = new string[] { "ReciprocatingCompressorCurveDataItem" };
       public QueryProcessor(IModel metaModel)
				: base(metaModel)
		{
		}
	
		protected override string RootEntityTypeName  => "ReciprocatingCompressorCurveDataItem";

		protected override string[] GetConcreteSubtypeNames() 
		{
			return ms_ConcreteSubtypeNames;
		}

	/// <summary>
	/// Builds the Efficiency filter in three cases. IS_NULL and IS_NOT_NULL give a unary predicate
	/// and bind nothing. Other operators, apart from BETWEEN and NOT_BETWEEN, give a binary
	/// predicate with one parameter and append exactly one binding. BETWEEN and NOT_BETWEEN reach
	/// the final return and yield null. Example: with two bindings already present, the operand
	/// gets index 2 and its value is stored at position 2.
	/// </summary>
	protected IConditional GetEfficiency(ReciprocatingCompressorCurveDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				// Resolves the table reference under the alias "Base", which every filter and
				// ordering in this processor uses for the entity.
				ISimpleTableReference tableReference0 = GetSimpleTableReference("Base", Model.GetEntity("ReciprocatingCompressorCurveDataItem"));
				if (criteria.Efficiency.Operator == PredicateOperator.IS_NULL || criteria.Efficiency.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("Efficiency"), tableReference0), criteria.Efficiency.Operator);
					return conditional;
				}
				if (criteria.Efficiency.Operator != PredicateOperator.BETWEEN && criteria.Efficiency.Operator != PredicateOperator.NOT_BETWEEN)
				{
					conditional = 
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("Efficiency"), tableReference0), criteria.Efficiency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Flt64"));
					// A non-null set is bound as one double[] value, so one parameter slot holds
					// the whole set. Otherwise the single value is bound. In either case exactly
					// one entry is added.
					if (criteria.Efficiency.SetConstraintValues != null) parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Efficiency.SetConstraintValues)));
					else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Efficiency.SingletonConstraintValue)));
					return conditional;
				}
			return conditional;
			}
	/// <summary>
	/// Same three-case shape as GetEfficiency, applied to the Flowrate attribute.
	/// </summary>
	protected IConditional GetFlowrate(ReciprocatingCompressorCurveDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference tableReference0 = GetSimpleTableReference("Base", Model.GetEntity("ReciprocatingCompressorCurveDataItem"));
				if (criteria.Flowrate.Operator == PredicateOperator.IS_NULL || criteria.Flowrate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("Flowrate"), tableReference0), criteria.Flowrate.Operator);
					return conditional;
				}
				if (criteria.Flowrate.Operator != PredicateOperator.BETWEEN && criteria.Flowrate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					conditional = 
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("Flowrate"), tableReference0), criteria.Flowrate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Flt64"));
					if (criteria.Flowrate.SetConstraintValues != null) parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Flowrate.SetConstraintValues)));
					else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Flowrate.SingletonConstraintValue)));
					return conditional;
				}
			return conditional;
			}
	/// <summary>
	/// Same three-case shape as GetEfficiency, applied to the Power attribute.
	/// </summary>
	protected IConditional GetPower(ReciprocatingCompressorCurveDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference tableReference0 = GetSimpleTableReference("Base", Model.GetEntity("ReciprocatingCompressorCurveDataItem"));
				if (criteria.Power.Operator == PredicateOperator.IS_NULL || criteria.Power.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("Power"), tableReference0), criteria.Power.Operator);
					return conditional;
				}
				if (criteria.Power.Operator != PredicateOperator.BETWEEN && criteria.Power.Operator != PredicateOperator.NOT_BETWEEN)
				{
					conditional = 
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("Power"), tableReference0), criteria.Power.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Flt64"));
					if (criteria.Power.SetConstraintValues != null) parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Power.SetConstraintValues)));
					else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Power.SingletonConstraintValue)));
					return conditional;
				}
			return conditional;
			}
		/// <summary>
		/// Filters on the owning curve data object, which is stored in the "Parent" attribute. Null
		/// tests bind nothing. EQUAL_TO and NOT_EQUAL_TO bind the owner's integer ObjectId. IN and
		/// NOT_IN bind an int[] of ObjectIds. Any other operator returns null, and
		/// MakeQueryFromCriteria treats that as failure.
		/// </summary>
		protected IConditional GetReciprocatingCompressorCurveData(ReciprocatingCompressorCurveDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		{
			IEntityDefinition entityDefinition0 = Model.GetEntity("ReciprocatingCompressorCurveDataItem");
			ISimpleTableReference tableReference0 = GetSimpleTableReference("Base", entityDefinition0);
			IModel model = Model;
			if (criteria.ReciprocatingCompressorCurveData.Operator == PredicateOperator.IS_NULL)
			{
				return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition0.GetAttribute("Parent"), tableReference0), PredicateOperator.IS_NULL);
			}
			if (criteria.ReciprocatingCompressorCurveData.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition0.GetAttribute("Parent"), tableReference0), PredicateOperator.IS_NOT_NULL);
			}
			if (criteria.ReciprocatingCompressorCurveData.Operator == PredicateOperator.EQUAL_TO)
			{
				IConditional conditional0 = 
					StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition0.GetAttribute("Parent"), tableReference0), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParentId", 0));
				// Converts the criterion's facade value to its impl, fetches the existing root
				// part, and reads its integer ObjectId. That id is the value compared with Parent.
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ReciprocatingCompressorCurveDataSeabedImpl>(criteria.ReciprocatingCompressorCurveData.SingletonConstraintValue).GetRootPart(EntityCreateOption.GetExisting).GetInt("ObjectId"))));
				return conditional0;
			}
			if (criteria.ReciprocatingCompressorCurveData.Operator == PredicateOperator.NOT_EQUAL_TO)
			{
				IConditional conditional0 = 
					StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition0.GetAttribute("Parent"), tableReference0), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParentId", 0));
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ReciprocatingCompressorCurveDataSeabedImpl>(criteria.ReciprocatingCompressorCurveData.SingletonConstraintValue).GetRootPart(EntityCreateOption.GetExisting).GetInt("ObjectId"))));
				return conditional0;
			}
			if (criteria.ReciprocatingCompressorCurveData.Operator == PredicateOperator.IN)
			{
				IConditional conditional0 = 
					StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition0.GetAttribute("Parent"), tableReference0), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParentId", 0));
				if (criteria.ReciprocatingCompressorCurveData.SetConstraintValues != null)
				{
					// Builds one id per set element, in set order. Example: a set of three owners
					// with ObjectIds 5, 9 and 12 gives [5, 9, 12], bound as one value at index
					// parameterBindings.Count.
					int[] values0 = new int[criteria.ReciprocatingCompressorCurveData.SetConstraintValues.Count];
					for (int i0 = 0; i0 < criteria.ReciprocatingCompressorCurveData.SetConstraintValues.Count; ++i0)
						values0[i0] = ToImpl<ReciprocatingCompressorCurveDataSeabedImpl>(criteria.ReciprocatingCompressorCurveData.SetConstraintValues[i0]).GetRootPart(EntityCreateOption.GetExisting).GetInt("ObjectId");
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values0)));
			}
				else
				{
					// When no set is given, IN binds only the single value's ObjectId, still to
					// the one parameter slot.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ReciprocatingCompressorCurveDataSeabedImpl>(criteria.ReciprocatingCompressorCurveData.SingletonConstraintValue).GetRootPart(EntityCreateOption.GetExisting).GetInt("ObjectId"))));
				}
				return conditional0;
			}
			if (criteria.ReciprocatingCompressorCurveData.Operator == PredicateOperator.NOT_IN)
			{
				IConditional conditional0 = 
					StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition0.GetAttribute("Parent"), tableReference0), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParentId", 0));
				if (criteria.ReciprocatingCompressorCurveData.SetConstraintValues != null)
				{
					int[] values0 = new int[criteria.ReciprocatingCompressorCurveData.SetConstraintValues.Count];
					for (int i0 = 0; i0 < criteria.ReciprocatingCompressorCurveData.SetConstraintValues.Count; ++i0)
						values0[i0] = ToImpl<ReciprocatingCompressorCurveDataSeabedImpl>(criteria.ReciprocatingCompressorCurveData.SetConstraintValues[i0]).GetRootPart(EntityCreateOption.GetExisting).GetInt("ObjectId");
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values0)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ReciprocatingCompressorCurveDataSeabedImpl>(criteria.ReciprocatingCompressorCurveData.SingletonConstraintValue).GetRootPart(EntityCreateOption.GetExisting).GetInt("ObjectId"))));
				}
				return conditional0;
			}
			// Reached for any operator not handled above, such as BETWEEN.
			return null;
		}
		/// <summary>
		/// Same three-case shape as GetEfficiency, applied to the SuctionPressure attribute.
		/// </summary>
		protected IConditional GetSuctionPressure(ReciprocatingCompressorCurveDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference tableReference0 = GetSimpleTableReference("Base", Model.GetEntity("ReciprocatingCompressorCurveDataItem"));
				if (criteria.SuctionPressure.Operator == PredicateOperator.IS_NULL || criteria.SuctionPressure.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("SuctionPressure"), tableReference0), criteria.SuctionPressure.Operator);
					return conditional;
				}
				if (criteria.SuctionPressure.Operator != PredicateOperator.BETWEEN && criteria.SuctionPressure.Operator != PredicateOperator.NOT_BETWEEN)
				{
					conditional = 
						StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("SuctionPressure"), tableReference0), criteria.SuctionPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Flt64"));
					if (criteria.SuctionPressure.SetConstraintValues != null) parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SuctionPressure.SetConstraintValues)));
					else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SuctionPressure.SingletonConstraintValue)));
					return conditional;
				}
			return conditional;
			}
      /// <summary>
      /// The key is the single ObjectId attribute on the "Base" table reference.
      /// </summary>
      public override IOperand[] GetPrimaryKeyAttributes() 
      {
        IEntityDefinition entityDefinition = Model.GetEntity("ReciprocatingCompressorCurveDataItem");
        return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ObjectId"), GetSimpleTableReference("Base", entityDefinition)), };
      }

      /// <remarks>Make the Where clauses</remarks>
	  public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
      {
        IStructuredQueryFactory Factory = new StructuredQueryFactory();
        // An explicit cast, so criteria of another runtime type throw InvalidCastException here.
        ReciprocatingCompressorCurveDataItemAccessor.QueryCriteria criteria = (ReciprocatingCompressorCurveDataItemAccessor.QueryCriteria)xcriteria;
				// Overwritten by the base call before it is returned. The only other way out is
				// the early false return below.
				bool ok = true;
				#region Process Flowrate (RealCurveDataItem)
				// The order of these regions fixes the order of parameter bindings: Flowrate,
				// SuctionPressure, Efficiency, Power, then the owner. A filter is added only when
				// Operator is set. An ordering is added whenever the criterion object exists, even
				// without an operator. Example: Flowrate EQUAL_TO and Power LESS_THAN bind at
				// indices 0 and 1.
				if (criteria.Flowrate != null) 
				 {
					if(criteria.Flowrate.Operator != null) {
						AddIfNonNull(conditions, GetFlowrate(criteria, parameterBindings));
          }
					ISimpleTableReference tableReference0 = GetSimpleTableReference("Base", Model.GetEntity("ReciprocatingCompressorCurveDataItem"));
					 AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("Flowrate"), tableReference0), criteria.Flowrate.Ordering, criteria.Flowrate.OrderRank);
				}
				#endregion
				#region Process SuctionPressure (RealCurveDataItem)
				// Same handling as the Flowrate region, for SuctionPressure.
				if (criteria.SuctionPressure != null) 
				 {
					if(criteria.SuctionPressure.Operator != null) {
						AddIfNonNull(conditions, GetSuctionPressure(criteria, parameterBindings));
          }
					ISimpleTableReference tableReference0 = GetSimpleTableReference("Base", Model.GetEntity("ReciprocatingCompressorCurveDataItem"));
					 AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("SuctionPressure"), tableReference0), criteria.SuctionPressure.Ordering, criteria.SuctionPressure.OrderRank);
				}
				#endregion
				#region Process Efficiency (RealCurveDataItem)
				// Same handling as the Flowrate region, for Efficiency.
				if (criteria.Efficiency != null) 
				 {
					if(criteria.Efficiency.Operator != null) {
						AddIfNonNull(conditions, GetEfficiency(criteria, parameterBindings));
          }
					ISimpleTableReference tableReference0 = GetSimpleTableReference("Base", Model.GetEntity("ReciprocatingCompressorCurveDataItem"));
					 AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("Efficiency"), tableReference0), criteria.Efficiency.Ordering, criteria.Efficiency.OrderRank);
				}
				#endregion
				#region Process Power (RealCurveDataItem)
				// Same handling as the Flowrate region, for Power.
				if (criteria.Power != null) 
				 {
					if(criteria.Power.Operator != null) {
						AddIfNonNull(conditions, GetPower(criteria, parameterBindings));
          }
					ISimpleTableReference tableReference0 = GetSimpleTableReference("Base", Model.GetEntity("ReciprocatingCompressorCurveDataItem"));
					 AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("Power"), tableReference0), criteria.Power.Ordering, criteria.Power.OrderRank);
				}
				#endregion
				#region Process ReciprocatingCompressorCurveData (ReciprocatingCompressorCurveDataItem --> ReciprocatingCompressorCurveData) for QueryEntity
				// Unlike the scalar regions, this one has no Operator check, so any present owner
				// criterion goes straight to GetReciprocatingCompressorCurveData.
				if (criteria.ReciprocatingCompressorCurveData != null) 
				 {
					IConditional conditional0 = GetReciprocatingCompressorCurveData(criteria, parameterBindings);
          if (conditional0 != null) {
						AddIfNonNull(conditions, conditional0);
          }
          else {
						// An unsupported owner operator aborts with false before base criteria are
						// processed. Conditions and bindings already appended for earlier fields
						// stay in the lists.
						return false;
          }
					// Ordering by owner is not handled. Any value other than NONE throws, after
					// the owner condition has already been added.
					if (criteria.ReciprocatingCompressorCurveData.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
          }
				}
				#endregion
         // Base criteria are processed after this entity's own, so their bindings follow the ones
         // added above.
         ok = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
         // Replaces the "Base" entry in TableReferences with a newly created simple reference for
         // the entity, after the base call has run.
         TableReferences["Base"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("ReciprocatingCompressorCurveDataItem"), "Base");
				IEntityDefinition entityDefinition0 = Model.GetEntity("ReciprocatingCompressorCurveDataItem");
				ISimpleTableReference tableReference00 = GetSimpleTableReference("Base", entityDefinition0);
         return ok;
		}

        }
		/// <summary>
		/// Handles ImplRemoving by finding the facade for the impl and its facade accessor. Removal
		/// is cancelled only when a facade exists and OnFacadeDeleting returns false. When no
		/// facade is found, removal goes ahead.
		/// </summary>
		private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplReciprocatingCompressorCurveDataItem> e)
		{
			ReciprocatingCompressorCurveDataItem entity = Host.Admin.ToFacade<ReciprocatingCompressorCurveDataItem>(e.Impl);
			// The cast throws if the facade accessor for this impl is not of the expected generic
			// accessor type.
			Accessor<ReciprocatingCompressorCurveDataItem, IImplReciprocatingCompressorCurveDataItem> accessor = (Accessor<ReciprocatingCompressorCurveDataItem, IImplReciprocatingCompressorCurveDataItem>)Host.Admin.GetFacadeAccessor(e.Impl);
			if(entity != null && !accessor.OnFacadeDeleting(entity))
			{
				e.SetCancelled();
			}
		}

		/// <summary>
		/// Gives internal callers access to the protected base OnImplRemoving. That is the base
		/// method, not the private event handler of the same name.
		/// </summary>
		internal bool OnImplRemovingCaller(IImplReciprocatingCompressorCurveDataItem impl)
		{
			return base.OnImplRemoving(impl);
		}

		/// <summary>
		/// The only way to construct the accessor, since the constructor is private.
		/// </summary>
		internal static ReciprocatingCompressorCurveDataItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new ReciprocatingCompressorCurveDataItemSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// These explicit interface members forward to the class's own methods, so the accessor can
		/// also serve callers that use the base model item interface.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId valueId)
		{
			return GetImpl(valueId);
		}

		/// <summary>
		/// Maps a facade property name to stored attribute names, using case-sensitive ordinal
		/// string comparison. Every match here returns a null part name. Names not matched here go
		/// to the base class.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if(propertyName == "Flowrate")
			{
				partName = null;
				attributeNames = new string[] { "Flowrate" };
				return true;
			}

			if(propertyName == "SuctionPressure")
			{
				partName = null;
				attributeNames = new string[] { "SuctionPressure" };
				return true;
			}

			if(propertyName == "Efficiency")
			{
				partName = null;
				attributeNames = new string[] { "Efficiency" };
				return true;
			}

			if(propertyName == "Power")
			{
				partName = null;
				attributeNames = new string[] { "Power" };
				return true;
			}

			if(propertyName == "ObjectId")
			{
				partName = null;
				attributeNames = new string[] { "ObjectId" };
				return true;
			}

			// The owner property maps to "Parent", the same attribute the query processor filters
			// on.
			if(propertyName == "ReciprocatingCompressorCurveData")
			{
				partName = null;
				attributeNames = new string[] { "Parent" };
				return true;
			}

			// The key property maps to the same "ObjectId" attribute as the plain ObjectId
			// property.
			if(propertyName == "ObjectId_Key")
			{
				partName = null;
				attributeNames = new string[] { "ObjectId" };
				return true;
			}

			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Returns an empty array and adds nothing to conditions, joins or bindings.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entityDefinition0 = metaModel.GetEntity("ReciprocatingCompressorCurveDataItem");
			ISimpleTableReference tableReference0 = getSimpleTableReference("Base", entityDefinition0);
			return new string[0];
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId valueId)
		{
			return HasImpl(valueId);
		}

		/// <summary>
		/// Short-circuits in order. An impl that is not IsGood returns false without any delete.
		/// The concrete impl's Delete runs next. The base delete runs only if that succeeds. The
		/// cast throws for an impl of another class.
		/// </summary>
		public override bool DeleteImpl(IImplReciprocatingCompressorCurveDataItem impl)
		{
			return impl.IsGood && ((ReciprocatingCompressorCurveDataItemSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>
		/// Builds an impl from initial value pairs. Unlike the root-part overload, it neither
		/// registers the impl in ImplCache nor creates a facade.
		/// </summary>
		protected override IImplReciprocatingCompressorCurveDataItem MakeNewImpl(object[] initValuePairs)
		{
			return new ReciprocatingCompressorCurveDataItemSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Wraps an existing root part, which must be a DataObject or the cast throws. The impl is
		/// registered in ImplCache before ToFacade is called, and the facade that ToFacade returns
		/// is discarded.
		/// </summary>
		protected override IImplReciprocatingCompressorCurveDataItem MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplReciprocatingCompressorCurveDataItem impl = new ReciprocatingCompressorCurveDataItemSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			ImplCache.Register(impl);
			Host.Admin.ToFacade<ReciprocatingCompressorCurveDataItem>(impl);
			return impl;
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx obj)
		{
			return MakeNewImpl(obj);
		}

		/// <summary>
		/// Creates a new QueryProcessor on each call, bound to the given meta model.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}
	}
}
