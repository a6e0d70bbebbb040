/*
 * Maps the single-phase flow correlation entity onto the SINGLE_PHASE_FLOW_CORRELATION table. The
 * accessor creates, deletes and looks up implementation objects, and its nested QueryProcessor
 * turns typed query criteria into conditions, parameter bindings and orderings against that table
 * under the alias TABLE17. A removal first passes through a handler that lets the facade accessor
 * refuse it. A deletion goes ahead only if the implementation's own Delete and the base deletion
 * both succeed. Property names resolve to column names with no part, and any name not listed falls
 * back to the base mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    //--------------------------------------------------------------------------------------------------
    /// <summary> <b>SinglePhaseFlowCorrelationSeabedImplAccessor</b> is the implementation accessor for IImplSinglePhaseFlowCorrelation mapped to the Seabed data store. </summary>
    //--------------------------------------------------------------------------------------------------
    [Description("<b>SinglePhaseFlowCorrelationSeabedImplAccessor</b> is the implementation accessor for IImplSinglePhaseFlowCorrelation mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class SinglePhaseFlowCorrelationSeabedImplAccessor : ImplAccessor<IImplSinglePhaseFlowCorrelation>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Constructor, Finalizer, "Disposer"

		//------------------------------------------------------------
        private SinglePhaseFlowCorrelationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) 
			: base(dataSource, host, associationService) 
		//------------------------------------------------------------
		{
			// Subscribing here routes each ImplRemoving event raised by this accessor to
			// HandleImplRemoving, so a refusal at the facade level can cancel the removal. Without
			// it the facade accessor would not be asked.
			this.ImplRemoving += HandleImplRemoving;
		}




//------------------------------------------------------------
protected override StringDataModelType DataModelType { get { return ms_DataModelType; } }
//------------------------------------------------------------
	
		internal bool RaiseImplRemoving(IImplSinglePhaseFlowCorrelation impl) { return OnImplRemoving(impl); }
		
		//------------------------------------------------------------
		internal static SinglePhaseFlowCorrelationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) { return new SinglePhaseFlowCorrelationSeabedImplAccessor(dataSource, host, associationService); }
		
		#endregion
		
		/// <summary>
		/// Explicit interface member that exposes the typed GetImpl lookup through the
		/// IImplModelItem accessor interface. It returns the same object, seen as the base
		/// interface.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
		{ return GetImpl(id); }
//------------------------------------------------------------
protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
{
// Each listed property maps to exactly one column of the root table, so partName stays null. For
// example, NetGenericFlowEfficiencyValue resolves to the single attribute NET_GEN_FLOW_EFFICIENCY
// and the method returns true.
switch (propertyName)
{
// The first seven cases use the column name itself as the property name.
case "CORRELATION" :
  { partName = null; attributeNames = new string[] { "CORRELATION"}; return true; }
case "AGA_DRAG_FACTOR" :
  { partName = null; attributeNames = new string[] { "AGA_DRAG_FACTOR"}; return true; }
case "PAN_HANDLE_A_EFFICIENCY" :
  { partName = null; attributeNames = new string[] { "PAN_HANDLE_A_EFFICIENCY"}; return true; }
case "PAN_HANDLE_B_EFFICIENCY" :
  { partName = null; attributeNames = new string[] { "PAN_HANDLE_B_EFFICIENCY"}; return true; }
case "C_FACTOR" :
  { partName = null; attributeNames = new string[] { "C_FACTOR"}; return true; }
case "WEYMOUTH_EFFICIENCY" :
  { partName = null; attributeNames = new string[] { "WEYMOUTH_EFFICIENCY"}; return true; }
case "SINGLE_PHASE_FLOW_CORRELATION_ID" :
  { partName = null; attributeNames = new string[] { "SINGLE_PHASE_FLOW_CORRELATION_ID"}; return true; }
// From here on, the property names differ from their columns, so a rename on either side must be
// mirrored in the string pair. The Source properties map to columns of their own, such as
// NG_PIPERUGOSITY_SRC.
case "NetGenericPipelineRugosityValue" :
  { partName = null; attributeNames = new string[] { "NET_GENERIC_PIPE_RUGOSITY"}; return true; }
case "NetGenericPipelineRugosityValueSource" :
  { partName = null; attributeNames = new string[] { "NG_PIPERUGOSITY_SRC"}; return true; }
case "NetGenericFlowEfficiencyValue" :
  { partName = null; attributeNames = new string[] { "NET_GEN_FLOW_EFFICIENCY"}; return true; }
case "NetGenericFlowEfficiencyValueSource" :
  { partName = null; attributeNames = new string[] { "NG_FLW_EFF_SRC"}; return true; }
} // switch
// Any name not matched above is resolved by the base mapping, which then sets the out parameters
// and the return value.
return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
}
//------------------------------------------------------------
protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
   GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, 
	IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
{
IEntityDefinition table17;
ISimpleTableReference joinTable17;

 // Looks up the root table by name and asks the supplied delegate for its reference under TABLE17,
 // the same alias the query processor uses.
 table17 = metaModel.GetEntity("SINGLE_PHASE_FLOW_CORRELATION");
 joinTable17 = getSimpleTableReference("TABLE17", table17);

// This entity contributes no part conditions or parameters, so an empty array is returned.
return new string[] {};
}
		
		#region IAbstractEntityImplAccessor<IImplModelItem> Members
		
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
		{ return HasImpl(id); }
		
		#endregion

//------------------------------------------------------------
private static StringDataModelType ms_DataModelType = new StringDataModelType(Constants._SINGLE_PHASE_FLOW_CORRELATION);
//------------------------------------------------------------
private void HandleImplRemoving (object sender, ImplDeletingEventArgs<IImplSinglePhaseFlowCorrelation> e)
{
// Resolves the facade for the implementation being removed and the accessor that owns it. The cast
// requires the host to return an accessor typed for this facade and implementation pair.
SinglePhaseFlowCorrelation xfacade = Host.Admin.ToFacade<SinglePhaseFlowCorrelation>(e.Impl);
Accessor<SinglePhaseFlowCorrelation, IImplSinglePhaseFlowCorrelation> xlambda = (Accessor<SinglePhaseFlowCorrelation, IImplSinglePhaseFlowCorrelation>)Host.Admin.GetFacadeAccessor(e.Impl);
// The null check short-circuits, so the facade accessor is consulted only when a facade exists. A
// false answer from OnFacadeDeleting marks the removal cancelled; otherwise the removal proceeds.
if (xfacade != null && xlambda.OnFacadeDeleting(xfacade) == false)
	e.SetCancelled();
}
//------------------------------------------------------------
protected override IImplSinglePhaseFlowCorrelation MakeNewImpl(object[] initValuePairs)
{
	// Builds a new implementation from name and value pairs. Unlike the rootPart overload, it
	// neither registers the result in ImplCache nor requests a facade here.
	return new SinglePhaseFlowCorrelationSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
}
//------------------------------------------------------------
protected override IImplSinglePhaseFlowCorrelation MakeNewImpl(IDictionaryObjectEx rootPart)
{
	// Wraps an existing data object. The cast means rootPart must be a DataObject, or an
	// InvalidCastException is thrown.
	IImplSinglePhaseFlowCorrelation xnew = new SinglePhaseFlowCorrelationSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
    // The new implementation is registered in ImplCache before it is handed to the host for a
    // facade. The ToFacade result is discarded, and callers receive the implementation itself.
    this.ImplCache.Register(xnew);
	this.Host.Admin.ToFacade<SinglePhaseFlowCorrelation>(xnew);
	return xnew;
}
		
		#region IAbstractEntityImplAccessor<IImplModelItem> Members
		
		/// <summary>
		/// Forwards to the typed overload above, so registration and the facade request also happen
		/// when the call comes through the interface.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{ return MakeNewImpl(rootPart); }
		
		#endregion

//------------------------------------------------------------
protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
{
	// Queries against this accessor are handled by the nested QueryProcessor, built on the given
	// meta model.
	return new QueryProcessor(metaModel);
}
//------------------------------------------------------------
public override bool DeleteImpl(IImplSinglePhaseFlowCorrelation impl)
{
	// The && chain short-circuits. An implementation that is not IsGood returns false with nothing
	// deleted, and if its own Delete returns false, base.DeleteImpl is never called. The cast
	// requires impl to be a SinglePhaseFlowCorrelationSeabedImpl.
	return impl.IsGood && ((SinglePhaseFlowCorrelationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
}
		#region SinglePhaseFlowCorrelationSeabedImplAccessor.QueryProcessor class

        /// <summary>
        /// Extends the model item query processor with the columns of
        /// SINGLE_PHASE_FLOW_CORRELATION. The Get methods each build one condition, and
        /// MakeQueryFromCriteria calls them before passing the criteria on to the base.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
                    public QueryProcessor (IModel metaModel) : base (metaModel) { }

			/// <summary>
			/// Names the entity type this processor queries. It is also the only entry in the
			/// concrete subtype list below.
			/// </summary>
			protected override string	RootEntityTypeName	{ get { return Constants._SINGLE_PHASE_FLOW_CORRELATION; } }


    /// <summary>
    /// Builds the condition on AGA_DRAG_FACTOR. IS_NULL and IS_NOT_NULL need no value, so they get
    /// a unary predicate and add no binding. BETWEEN and NOT_BETWEEN match neither branch and
    /// return null, which AddIfNonNull then skips.
    /// </summary>
    protected IConditional GetAGADragFactor(SinglePhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
    {
		IConditional cond = null;
// Each builder requests the TABLE17 reference for the same entity, so all conditions refer to one
// table alias.
ISimpleTableReference joinTable17 = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
		
        if (criteria.AGADragFactor.Operator == PredicateOperator.IS_NULL || criteria.AGADragFactor.Operator == PredicateOperator.IS_NOT_NULL)
        {
            cond = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("AGA_DRAG_FACTOR"), joinTable17), criteria.AGADragFactor.Operator);
            return cond;
        }

        else if (criteria.AGADragFactor.Operator != PredicateOperator.BETWEEN &&
                        criteria.AGADragFactor.Operator != PredicateOperator.NOT_BETWEEN)
        {
            // The parameter index is taken from parameterBindings.Count before the value is added,
            // so the placeholder and its value share a position. For example, with two earlier
            // bindings the operand gets index 2 and the value added next lands at index 2.
            cond = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("AGA_DRAG_FACTOR"), joinTable17), criteria.AGADragFactor.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE-PARMETER"));
			
			// A set of values is bound as one double array in a single binding; otherwise the
			// singleton value is bound. Either way, each call on this path adds exactly one
			// binding.
			if (criteria.AGADragFactor.SetConstraintValues != null)
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.AGADragFactor.SetConstraintValues)));
			}
			else
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AGADragFactor.SingletonConstraintValue)));
			}

            return cond;
        }
		
        return cond;
    }

    /// <summary>
    /// Same pattern as GetAGADragFactor, applied to the C_FACTOR column with double parameters.
    /// </summary>
    protected IConditional GetCFactor(SinglePhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
    {
		IConditional cond = null;
ISimpleTableReference joinTable17 = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
		
        if (criteria.CFactor.Operator == PredicateOperator.IS_NULL || criteria.CFactor.Operator == PredicateOperator.IS_NOT_NULL)
        {
            cond = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("C_FACTOR"), joinTable17), criteria.CFactor.Operator);
            return cond;
        }

        else if (criteria.CFactor.Operator != PredicateOperator.BETWEEN &&
                        criteria.CFactor.Operator != PredicateOperator.NOT_BETWEEN)
        {
            cond = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("C_FACTOR"), joinTable17), criteria.CFactor.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE-PARMETER"));
			
			if (criteria.CFactor.SetConstraintValues != null)
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.CFactor.SetConstraintValues)));
			}
			else
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CFactor.SingletonConstraintValue)));
			}

            return cond;
        }
		
        return cond;
    }

    	/// <summary>
    	/// The list holds a single entry, this entity's own type name.
    	/// </summary>
    	protected override string[] GetConcreteSubtypeNames() 
		{	return ms_ConcreteSubtypeNames; }
		private static string[] ms_ConcreteSubtypeNames = {Constants._SINGLE_PHASE_FLOW_CORRELATION, };

    /// <summary>
    /// String builder for CORRELATION, using NVARCHAR parameters. Unlike the numeric builders, it
    /// supports case-insensitive matching.
    /// </summary>
    protected IConditional GetCorrelation(SinglePhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
    {
		IConditional cond = null;
ISimpleTableReference joinTable17 = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
		
        if (criteria.Correlation.Operator == PredicateOperator.IS_NULL || criteria.Correlation.Operator == PredicateOperator.IS_NOT_NULL)
        {
            cond = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("CORRELATION"), joinTable17), criteria.Correlation.Operator);
            return cond;
        }

        else if (criteria.Correlation.Operator != PredicateOperator.BETWEEN &&
                        criteria.Correlation.Operator != PredicateOperator.NOT_BETWEEN)
        {
           // Case-insensitive matching applies UPPER to the column and upper-cases every bound
           // value, so both sides compare in upper case. For example, a criterion value weymouth
           // is bound as WEYMOUTH and compared with UPPER(CORRELATION).
           if (criteria.Correlation.IsCaseInsensitive)
            {
                cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("CORRELATION"), joinTable17)), 
						criteria.Correlation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR-PARMETER"));
				
				if (criteria.Correlation.SetConstraintValues != null)
				{
					// The set is copied into a new array before upper-casing, which leaves the
					// caller's SetConstraintValues unchanged.
					var addrUpper = new string[criteria.Correlation.SetConstraintValues.Count];
					
					criteria.Correlation.SetConstraintValues.CopyTo(addrUpper, 0);
					
					for (int i = 0; i < addrUpper.Length; i++)
					{
						addrUpper[i] = addrUpper[i].ToUpper();
					}
					
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(addrUpper)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Correlation.SingletonConstraintValue.ToUpper())));
				}
            }
            else
            {
                // The case-sensitive path compares the raw column with the values as given, with
                // UPPER on neither side.
                cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("CORRELATION"), joinTable17), criteria.Correlation.Operator,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR-PARMETER"));
				
				if (criteria.Correlation.SetConstraintValues != null)
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.String[])criteria.Correlation.SetConstraintValues)));
				}
				else
				{
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Correlation.SingletonConstraintValue)));
				}
            }

            return cond;
        }
		
        return cond;
    }

    /// <summary>
    /// Same double-valued pattern as GetAGADragFactor, on the PAN_HANDLE_A_EFFICIENCY column.
    /// </summary>
    protected IConditional GetPanHandleAEfficiency(SinglePhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
    {
		IConditional cond = null;
ISimpleTableReference joinTable17 = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
		
        if (criteria.PanHandleAEfficiency.Operator == PredicateOperator.IS_NULL || criteria.PanHandleAEfficiency.Operator == PredicateOperator.IS_NOT_NULL)
        {
            cond = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("PAN_HANDLE_A_EFFICIENCY"), joinTable17), criteria.PanHandleAEfficiency.Operator);
            return cond;
        }

        else if (criteria.PanHandleAEfficiency.Operator != PredicateOperator.BETWEEN &&
                        criteria.PanHandleAEfficiency.Operator != PredicateOperator.NOT_BETWEEN)
        {
            cond = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("PAN_HANDLE_A_EFFICIENCY"), joinTable17), criteria.PanHandleAEfficiency.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE-PARMETER"));
			
			if (criteria.PanHandleAEfficiency.SetConstraintValues != null)
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.PanHandleAEfficiency.SetConstraintValues)));
			}
			else
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PanHandleAEfficiency.SingletonConstraintValue)));
			}

            return cond;
        }
		
        return cond;
    }

    /// <summary>
    /// Same double-valued pattern, on the PAN_HANDLE_B_EFFICIENCY column.
    /// </summary>
    protected IConditional GetPanHandleBEfficiency(SinglePhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
    {
		IConditional cond = null;
ISimpleTableReference joinTable17 = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
		
        if (criteria.PanHandleBEfficiency.Operator == PredicateOperator.IS_NULL || criteria.PanHandleBEfficiency.Operator == PredicateOperator.IS_NOT_NULL)
        {
            cond = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("PAN_HANDLE_B_EFFICIENCY"), joinTable17), criteria.PanHandleBEfficiency.Operator);
            return cond;
        }

        else if (criteria.PanHandleBEfficiency.Operator != PredicateOperator.BETWEEN &&
                        criteria.PanHandleBEfficiency.Operator != PredicateOperator.NOT_BETWEEN)
        {
            cond = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("PAN_HANDLE_B_EFFICIENCY"), joinTable17), criteria.PanHandleBEfficiency.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE-PARMETER"));
			
			if (criteria.PanHandleBEfficiency.SetConstraintValues != null)
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.PanHandleBEfficiency.SetConstraintValues)));
			}
			else
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PanHandleBEfficiency.SingletonConstraintValue)));
			}

            return cond;
        }
		
        return cond;
    }

    /// <summary>
    /// Same double-valued pattern, on the WEYMOUTH_EFFICIENCY column.
    /// </summary>
    protected IConditional GetWeymouthEfficiency(SinglePhaseFlowCorrelationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
    {
		IConditional cond = null;
ISimpleTableReference joinTable17 = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
		
        if (criteria.WeymouthEfficiency.Operator == PredicateOperator.IS_NULL || criteria.WeymouthEfficiency.Operator == PredicateOperator.IS_NOT_NULL)
        {
            cond = StarfishQueryFactory.CreatePredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("WEYMOUTH_EFFICIENCY"), joinTable17), criteria.WeymouthEfficiency.Operator);
            return cond;
        }

        else if (criteria.WeymouthEfficiency.Operator != PredicateOperator.BETWEEN &&
                        criteria.WeymouthEfficiency.Operator != PredicateOperator.NOT_BETWEEN)
        {
            cond = StarfishQueryFactory.CreateBinaryPredicate(
                StarfishQueryFactory.CreateAttributeOperand(joinTable17.QueryEntity.GetAttribute("WEYMOUTH_EFFICIENCY"), joinTable17), criteria.WeymouthEfficiency.Operator,
                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE-PARMETER"));
			
			if (criteria.WeymouthEfficiency.SetConstraintValues != null)
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((System.Double[])criteria.WeymouthEfficiency.SetConstraintValues)));
			}
			else
			{
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WeymouthEfficiency.SingletonConstraintValue)));
			}

            return cond;
        }
		
        return cond;
    }

			/// <summary>
			/// The primary key is the SINGLE_PHASE_FLOW_CORRELATION_ID column read through the
			/// TABLE17 alias, returned as a one-element operand array.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
            	IEntityDefinition rootTable = Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION");
                return new IOperand[] { 
                    StarfishQueryFactory.CreateAttributeOperand(rootTable.GetAttribute("SINGLE_PHASE_FLOW_CORRELATION_ID"), GetSimpleTableReference("TABLE17", rootTable))
                    };
			}

            /// <summary>
            /// Criteria are handled in a fixed order: Correlation, AGADragFactor,
            /// PanHandleAEfficiency, PanHandleBEfficiency, CFactor, WeymouthEfficiency, then the
            /// base criteria. That order fixes the parameter indices. For example, with Correlation
            /// equal to one value and CFactor greater than 0.5, the correlation value takes binding
            /// 0 and the C factor takes binding 1.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				// The cast throws InvalidCastException if criteria of another type are passed in.
				SinglePhaseFlowCorrelationAccessor.QueryCriteria criteria =
								(SinglePhaseFlowCorrelationAccessor.QueryCriteria)xcriteria;

				bool result = true;{
IEntityDefinition rootTable; ISimpleTableReference joinTable17;
// A null criterion is skipped entirely. A criterion with no Operator adds no condition but still
// passes its Ordering and OrderRank on, so a column can be used only for sorting.
if (criteria.Correlation != null)
{
	if (criteria.Correlation.Operator != null)
		AddIfNonNull(conditions, GetCorrelation(criteria, parameterBindings));

	ISimpleTableReference xtable = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
	AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtable.QueryEntity.GetAttribute("CORRELATION"), xtable), criteria.Correlation.Ordering, criteria.Correlation.OrderRank);

}
	

// The numeric criteria below follow the same sequence as Correlation: presence check, optional
// condition, then ordering.
if (criteria.AGADragFactor != null)
{
	if (criteria.AGADragFactor.Operator != null)
		AddIfNonNull(conditions, GetAGADragFactor(criteria, parameterBindings));

	ISimpleTableReference xtable = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
	AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtable.QueryEntity.GetAttribute("AGA_DRAG_FACTOR"), xtable), criteria.AGADragFactor.Ordering, criteria.AGADragFactor.OrderRank);

}
	

if (criteria.PanHandleAEfficiency != null)
{
	if (criteria.PanHandleAEfficiency.Operator != null)
		AddIfNonNull(conditions, GetPanHandleAEfficiency(criteria, parameterBindings));

	ISimpleTableReference xtable = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
	AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtable.QueryEntity.GetAttribute("PAN_HANDLE_A_EFFICIENCY"), xtable), criteria.PanHandleAEfficiency.Ordering, criteria.PanHandleAEfficiency.OrderRank);

}
	

if (criteria.PanHandleBEfficiency != null)
{
	if (criteria.PanHandleBEfficiency.Operator != null)
		AddIfNonNull(conditions, GetPanHandleBEfficiency(criteria, parameterBindings));

	ISimpleTableReference xtable = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
	AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtable.QueryEntity.GetAttribute("PAN_HANDLE_B_EFFICIENCY"), xtable), criteria.PanHandleBEfficiency.Ordering, criteria.PanHandleBEfficiency.OrderRank);

}
	

if (criteria.CFactor != null)
{
	if (criteria.CFactor.Operator != null)
		AddIfNonNull(conditions, GetCFactor(criteria, parameterBindings));

	ISimpleTableReference xtable = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
	AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtable.QueryEntity.GetAttribute("C_FACTOR"), xtable), criteria.CFactor.Ordering, criteria.CFactor.OrderRank);

}
	

if (criteria.WeymouthEfficiency != null)
{
	if (criteria.WeymouthEfficiency.Operator != null)
		AddIfNonNull(conditions, GetWeymouthEfficiency(criteria, parameterBindings));

	ISimpleTableReference xtable = GetSimpleTableReference("TABLE17", Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"));
	AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtable.QueryEntity.GetAttribute("WEYMOUTH_EFFICIENCY"), xtable), criteria.WeymouthEfficiency.Ordering, criteria.WeymouthEfficiency.OrderRank);

}
	

// Base criteria are processed after this entity's columns, so their conditions and bindings follow
// the ones added above. The base result becomes the return value.
result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

// After the base call, the TABLE17 entry in TableReferences is replaced by a new simple table
// reference to the same entity under that alias.
TableReferences["TABLE17"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION"), "TABLE17");
rootTable = Model.GetEntity("SINGLE_PHASE_FLOW_CORRELATION");
joinTable17 = GetSimpleTableReference("TABLE17", rootTable);
return result;}
			}
		}

			#endregion SinglePhaseFlowCorrelationSeabedImplAccessor.QueryProcessor class
	}

}
