/*
 * Builds Seabed-store queries for SpotReport records and manages the lifecycle of their
 * implementation objects. The nested QueryProcessor reads a SpotReport criteria object one column
 * at a time. For each criterion that is present it appends a predicate to a shared condition list,
 * appends the matching value to a shared parameter-binding list, and registers any ordering; it
 * then hands off to the equipment processor it derives from. The outer accessor creates, looks up
 * and deletes SpotReport implementations and maps property names to same-named store attributes.
 * It also routes the GetImpl, HasImpl and MakeNewImpl calls of three broader accessor interfaces
 * to its own typed members. Removal can be vetoed through the facade accessor, and deletion stops
 * at the first step that fails.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>SpotReportSeabedImplAccessor</b> is the implementation accessor for IImplSpotReport mapped to the Seabed data store.
	/// </summary>
	[System.ComponentModel.Description("<b>SpotReportSeabedImplAccessor</b> is the implementation accessor for IImplSpotReport mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public partial class SpotReportSeabedImplAccessor : ImplAccessor<IImplSpotReport>
		, IAbstractEntityImplAccessor<IImplEquipment>
		, IAbstractEntityImplAccessor<IImplNamedItem>
		, IAbstractEntityImplAccessor<IImplModelItem>
	{

		/// <summary>
		/// Internal class providing a query processor to handle seabed implementation queries.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Inherited class constructor
			/// </summary>
			/// <param name="metaModel">Originating meta model.</param>
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}

			/// <summary>
			/// The name of the root entity within the seabed relational mapping.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					// Every Model.GetEntity lookup in this processor goes through this name,
					// including the table references built by the column helpers and by
					// GetPrimaryKeyAttributes. Changing it changes which entity definition all
					// column attributes are resolved against.
					return "SpotReport";
				}
			}

			/// <summary>
			/// Argument wrapper method for SpotReport CompositionDetails
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetCompositionDetails(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Stays null when the operator is BETWEEN or NOT_BETWEEN, because neither branch
				// below handles those two. In that case the caller receives null and nothing is
				// added to parameterBindings.
				IConditional retval = null;
				// Looked up again on each call under the same key used everywhere in this
				// processor, so this attribute operand and the ones MakeQueryFromCriteria builds
				// for ordering refer to the same table alias.
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// The null tests are unary and take no value, so this branch builds a plain
				// predicate and leaves parameterBindings untouched. No parameter index is used up.
				if ( criteria.CompositionDetails.Operator == PredicateOperator.IS_NULL ||  criteria.CompositionDetails.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("COMPOSITIONDETAILS"), tableReference), criteria.CompositionDetails.Operator);
				} else if( criteria.CompositionDetails.Operator != PredicateOperator.BETWEEN &&  criteria.CompositionDetails.Operator != PredicateOperator.NOT_BETWEEN) {
					// The placeholder index is parameterBindings.Count taken before the Add below,
					// so it equals the position the value will occupy. For example, with two
					// bindings already present, the operand gets index 2 and the value added next
					// becomes element 2. Creating the operand after the Add would shift it by one.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("COMPOSITIONDETAILS"), tableReference), criteria.CompositionDetails.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_COMPOSITIONDETAILS));
					// A non-null set list takes precedence over the singleton value, and the whole
					// set is bound under one placeholder.
					if( criteria.CompositionDetails.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.CompositionDetails.SetConstraintValues.Count];
						// The cast requires the set collection to be an actual List<bool>. Any
						// other implementation of the collection type throws InvalidCastException
						// here.
						List<bool> list = (List<bool>)criteria.CompositionDetails.SetConstraintValues;
						for(int i=0;i<criteria.CompositionDetails.SetConstraintValues.Count;++i) {
							// Each bool goes through NamedItemSeabedImpl.ConvertToInt32Internal,
							// so the bound values match the INTEGER parameter type declared above.
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// The converted array is wrapped as one data value. An empty set list
						// yields an empty int array, not a skipped binding.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// The singleton is converted the same way as set members, so a
						// single-value comparison and a set comparison bind the same integer form.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.CompositionDetails.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Provide the list of entity type names for all the entity types whose instances we would expect to find
			/// in the individual tables that comprise SpotReport.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				// Returns the shared static array itself, so a caller that writes into it changes
				// the answer for every later call.
				return ms_ConcreteSubtypeNames;
			}


			/// <summary>
			/// Argument wrapper method for SpotReport CumulativeValues
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetCumulativeValues(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the CUMULATIVEVALUES column.
				// BETWEEN and NOT_BETWEEN return null with no binding added.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// IS_NULL and IS_NOT_NULL consume no parameter slot.
				if ( criteria.CumulativeValues.Operator == PredicateOperator.IS_NULL ||  criteria.CumulativeValues.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUMULATIVEVALUES"), tableReference), criteria.CumulativeValues.Operator);
				} else if( criteria.CumulativeValues.Operator != PredicateOperator.BETWEEN &&  criteria.CumulativeValues.Operator != PredicateOperator.NOT_BETWEEN) {
					// The index comes from the binding count before the value is appended, which
					// keeps the placeholder and the bound value aligned.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUMULATIVEVALUES"), tableReference), criteria.CumulativeValues.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_CUMULATIVEVALUES));
					if( criteria.CumulativeValues.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.CumulativeValues.SetConstraintValues.Count];
						// Requires the set to be a List<bool> at runtime, or the cast throws.
						List<bool> list = (List<bool>)criteria.CumulativeValues.SetConstraintValues;
						for(int i=0;i<criteria.CumulativeValues.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// The whole converted set is bound as one value under the single
						// placeholder created above.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// The singleton flag is converted to its integer form, just like set
						// members.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.CumulativeValues.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Argument wrapper method for SpotReport Custom
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetCustom(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the CUSTOM column, with INTEGER
				// parameters built from converted bool values.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests build a parameterless predicate.
				if ( criteria.Custom.Operator == PredicateOperator.IS_NULL ||  criteria.Custom.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOM"), tableReference), criteria.Custom.Operator);
				} else if( criteria.Custom.Operator != PredicateOperator.BETWEEN &&  criteria.Custom.Operator != PredicateOperator.NOT_BETWEEN) {
					// The placeholder index equals the position the value is about to take in
					// parameterBindings.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOM"), tableReference), criteria.Custom.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_CUSTOM));
					if( criteria.Custom.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.Custom.SetConstraintValues.Count];
						// Relies on the set collection being a List<bool>.
						List<bool> list = (List<bool>)criteria.Custom.SetConstraintValues;
						for(int i=0;i<criteria.Custom.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// One binding holds the entire converted set.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// Singleton path: exactly one binding is appended.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.Custom.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}


			/// <summary>
			/// Argument wrapper method for SpotReport CustomKeywords
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetCustomKeywords(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Handles the NVARCHAR column CUSTOMKEYWORDS. Unlike the integer helpers it has a
				// case-insensitive variant and binds strings without conversion.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests need no value, so no binding is added and no case handling applies.
				if ( criteria.CustomKeywords.Operator == PredicateOperator.IS_NULL ||  criteria.CustomKeywords.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOMKEYWORDS"), tableReference), criteria.CustomKeywords.Operator);
				} else if( criteria.CustomKeywords.Operator != PredicateOperator.BETWEEN &&  criteria.CustomKeywords.Operator != PredicateOperator.NOT_BETWEEN) {
					// In case-insensitive mode both sides are upper-cased: the column through the
					// store's UPPER function, and each value through string.ToUpper, which uses
					// the current culture. For example, a stored "Abc" and a search value "aBC"
					// both compare as "ABC".
					if (criteria.CustomKeywords.IsCaseInsensitive)
					{
						retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOMKEYWORDS"), tableReference)), criteria.CustomKeywords.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _SPOTREPORT_CUSTOMKEYWORDS));
						if (criteria.CustomKeywords.SetConstraintValues != null)
						{
							// The values are copied into a new array first, so upper-casing them
							// does not modify the collection held by the criteria.
							string [ ] setConstraints = new string[criteria.CustomKeywords.SetConstraintValues.Count];
							criteria.CustomKeywords.SetConstraintValues.CopyTo(setConstraints, 0);
							for(int i = 0; i < setConstraints.Length; i ++)
							{
								// A null entry in the set throws NullReferenceException here,
								// before any binding is added.
								setConstraints[i] = setConstraints[i].ToUpper();
							}
							// The upper-cased copy is bound as a single value under the
							// placeholder created above.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints)));
						}
						else
						{
							// A null singleton value throws NullReferenceException on ToUpper in
							// this mode.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CustomKeywords.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
					// The case-sensitive path compares the raw column to the raw value, with no
					// function applied on either side.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOMKEYWORDS"), tableReference), criteria.CustomKeywords.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _SPOTREPORT_CUSTOMKEYWORDS));

					if( criteria.CustomKeywords.SetConstraintValues != null) {
						// This path casts the set collection straight to string[], so it must be a
						// real array at runtime. No copy is made, so the criteria's own array is
						// what gets bound.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string [])criteria.CustomKeywords.SetConstraintValues ) ) );
					}
					else {
						// A null singleton is bound as is here, unlike the case-insensitive branch
						// where it would throw.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CustomKeywords.SingletonConstraintValue) ) );
					}
					 }
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Argument wrapper method for SpotReport CustomReportName
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetCustomReportName(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCustomKeywords, against the NVARCHAR column
				// CUSTOMREPORTNAME, including the optional upper-casing of both sides.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests add a predicate without using a parameter slot.
				if ( criteria.CustomReportName.Operator == PredicateOperator.IS_NULL ||  criteria.CustomReportName.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOMREPORTNAME"), tableReference), criteria.CustomReportName.Operator);
				} else if( criteria.CustomReportName.Operator != PredicateOperator.BETWEEN &&  criteria.CustomReportName.Operator != PredicateOperator.NOT_BETWEEN) {
					// Case-insensitive mode wraps the column in UPPER and upper-cases the bound
					// values, so matching ignores case.
					if (criteria.CustomReportName.IsCaseInsensitive)
					{
						retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOMREPORTNAME"), tableReference)), criteria.CustomReportName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _SPOTREPORT_CUSTOMREPORTNAME));
						if (criteria.CustomReportName.SetConstraintValues != null)
						{
							// Copying into a fresh array keeps the criteria's own values in their
							// original case.
							string [ ] setConstraints = new string[criteria.CustomReportName.SetConstraintValues.Count];
							criteria.CustomReportName.SetConstraintValues.CopyTo(setConstraints, 0);
							for(int i = 0; i < setConstraints.Length; i ++)
							{
								// Each set member must be non-null, or ToUpper throws.
								setConstraints[i] = setConstraints[i].ToUpper();
							}
							// The upper-cased set becomes one binding.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints)));
						}
						else
						{
							// The singleton must be non-null in this mode.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CustomReportName.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
					// The case-sensitive comparison uses the column directly.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOMREPORTNAME"), tableReference), criteria.CustomReportName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _SPOTREPORT_CUSTOMREPORTNAME));

					if( criteria.CustomReportName.SetConstraintValues != null) {
						// Requires the set collection to actually be a string[]. The array is
						// bound without copying.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string [])criteria.CustomReportName.SetConstraintValues ) ) );
					}
					else {
						// The raw singleton, null included, is bound unchanged.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CustomReportName.SingletonConstraintValue) ) );
					}
					 }
					return retval;
				}
				return retval;
			}


			/// <summary>
			/// Argument wrapper method for SpotReport FlowingFluid
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetFlowingFluid(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the FLOWINGFLUID column.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests take no value.
				if ( criteria.FlowingFluid.Operator == PredicateOperator.IS_NULL ||  criteria.FlowingFluid.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("FLOWINGFLUID"), tableReference), criteria.FlowingFluid.Operator);
				} else if( criteria.FlowingFluid.Operator != PredicateOperator.BETWEEN &&  criteria.FlowingFluid.Operator != PredicateOperator.NOT_BETWEEN) {
					// The binding count before the Add fixes the placeholder index.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("FLOWINGFLUID"), tableReference), criteria.FlowingFluid.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_FLOWINGFLUID));
					if( criteria.FlowingFluid.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.FlowingFluid.SetConstraintValues.Count];
						// The set must be a List<bool> at runtime.
						List<bool> list = (List<bool>)criteria.FlowingFluid.SetConstraintValues;
						for(int i=0;i<criteria.FlowingFluid.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// The entire set is bound as one value.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// The singleton bool is converted to its integer form before binding.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.FlowingFluid.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Argument wrapper method for SpotReport FlowMap
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetFlowMap(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the FLOWMAP column.
				// MakeQueryFromCriteria calls it first, so when it binds a value it takes the
				// lowest new parameter index.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests take no value.
				if ( criteria.FlowMap.Operator == PredicateOperator.IS_NULL ||  criteria.FlowMap.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("FLOWMAP"), tableReference), criteria.FlowMap.Operator);
				} else if( criteria.FlowMap.Operator != PredicateOperator.BETWEEN &&  criteria.FlowMap.Operator != PredicateOperator.NOT_BETWEEN) {
					// The placeholder index is the current binding count, matching the slot the
					// value is about to fill.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("FLOWMAP"), tableReference), criteria.FlowMap.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_FLOWMAP));
					if( criteria.FlowMap.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.FlowMap.SetConstraintValues.Count];
						// Relies on a List<bool> set collection.
						List<bool> list = (List<bool>)criteria.FlowMap.SetConstraintValues;
						for(int i=0;i<criteria.FlowMap.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// One binding for the whole set.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// The singleton is converted like set members.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.FlowMap.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Argument wrapper method for SpotReport HeatTransferValues
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetHeatTransferValues(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the HEATTRANSFERVALUES column.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests use no parameter.
				if ( criteria.HeatTransferValues.Operator == PredicateOperator.IS_NULL ||  criteria.HeatTransferValues.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("HEATTRANSFERVALUES"), tableReference), criteria.HeatTransferValues.Operator);
				} else if( criteria.HeatTransferValues.Operator != PredicateOperator.BETWEEN &&  criteria.HeatTransferValues.Operator != PredicateOperator.NOT_BETWEEN) {
					// The index is taken before the value is appended.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("HEATTRANSFERVALUES"), tableReference), criteria.HeatTransferValues.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_HEATTRANSFERVALUES));
					if( criteria.HeatTransferValues.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.HeatTransferValues.SetConstraintValues.Count];
						// The set must be a List<bool>.
						List<bool> list = (List<bool>)criteria.HeatTransferValues.SetConstraintValues;
						for(int i=0;i<criteria.HeatTransferValues.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// The converted set becomes a single binding.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// The singleton is converted and bound once.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.HeatTransferValues.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Argument wrapper method for SpotReport MultiPhaseFlowValues
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetMultiPhaseFlowValues(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the MULTIPHASEFLOWVALUES
				// column.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests use no parameter.
				if ( criteria.MultiPhaseFlowValues.Operator == PredicateOperator.IS_NULL ||  criteria.MultiPhaseFlowValues.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MULTIPHASEFLOWVALUES"), tableReference), criteria.MultiPhaseFlowValues.Operator);
				} else if( criteria.MultiPhaseFlowValues.Operator != PredicateOperator.BETWEEN &&  criteria.MultiPhaseFlowValues.Operator != PredicateOperator.NOT_BETWEEN) {
					// The placeholder index aligns with the binding appended below.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MULTIPHASEFLOWVALUES"), tableReference), criteria.MultiPhaseFlowValues.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_MULTIPHASEFLOWVALUES));
					if( criteria.MultiPhaseFlowValues.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.MultiPhaseFlowValues.SetConstraintValues.Count];
						// The set must be a List<bool>.
						List<bool> list = (List<bool>)criteria.MultiPhaseFlowValues.SetConstraintValues;
						for(int i=0;i<criteria.MultiPhaseFlowValues.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// The whole set is bound under one placeholder.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// One converted singleton binding.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.MultiPhaseFlowValues.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Argument wrapper method for SpotReport PhaseEnvelope
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetPhaseEnvelope(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the PHASEENVELOPE column.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests use no parameter.
				if ( criteria.PhaseEnvelope.Operator == PredicateOperator.IS_NULL ||  criteria.PhaseEnvelope.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PHASEENVELOPE"), tableReference), criteria.PhaseEnvelope.Operator);
				} else if( criteria.PhaseEnvelope.Operator != PredicateOperator.BETWEEN &&  criteria.PhaseEnvelope.Operator != PredicateOperator.NOT_BETWEEN) {
					// The index equals the binding count before appending.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PHASEENVELOPE"), tableReference), criteria.PhaseEnvelope.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_PHASEENVELOPE));
					if( criteria.PhaseEnvelope.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.PhaseEnvelope.SetConstraintValues.Count];
						// The set must be a List<bool>.
						List<bool> list = (List<bool>)criteria.PhaseEnvelope.SetConstraintValues;
						for(int i=0;i<criteria.PhaseEnvelope.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// The converted set becomes one value.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// The singleton path appends exactly one binding.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.PhaseEnvelope.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Argument wrapper method for SpotReport PiggingValues
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetPiggingValues(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the PIGGINGVALUES column.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests use no parameter.
				if ( criteria.PiggingValues.Operator == PredicateOperator.IS_NULL ||  criteria.PiggingValues.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PIGGINGVALUES"), tableReference), criteria.PiggingValues.Operator);
				} else if( criteria.PiggingValues.Operator != PredicateOperator.BETWEEN &&  criteria.PiggingValues.Operator != PredicateOperator.NOT_BETWEEN) {
					// The placeholder index is fixed before the value is added.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PIGGINGVALUES"), tableReference), criteria.PiggingValues.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_PIGGINGVALUES));
					if( criteria.PiggingValues.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.PiggingValues.SetConstraintValues.Count];
						// The set must be a List<bool>.
						List<bool> list = (List<bool>)criteria.PiggingValues.SetConstraintValues;
						for(int i=0;i<criteria.PiggingValues.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// One binding carries the whole set.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// The singleton is converted before binding.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.PiggingValues.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Argument wrapper method for SpotReport SluggingValues
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetSluggingValues(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the SLUGGINGVALUES column.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests use no parameter.
				if ( criteria.SluggingValues.Operator == PredicateOperator.IS_NULL ||  criteria.SluggingValues.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("SLUGGINGVALUES"), tableReference), criteria.SluggingValues.Operator);
				} else if( criteria.SluggingValues.Operator != PredicateOperator.BETWEEN &&  criteria.SluggingValues.Operator != PredicateOperator.NOT_BETWEEN) {
					// The index comes from the current binding count.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("SLUGGINGVALUES"), tableReference), criteria.SluggingValues.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_SLUGGINGVALUES));
					if( criteria.SluggingValues.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.SluggingValues.SetConstraintValues.Count];
						// The set must be a List<bool>.
						List<bool> list = (List<bool>)criteria.SluggingValues.SetConstraintValues;
						for(int i=0;i<criteria.SluggingValues.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// The converted set is bound as one value.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// The singleton is converted and bound.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.SluggingValues.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}

			/// <summary>
			/// Argument wrapper method for SpotReport StockTankFluid
			/// </summary>
			/// <param name="criteria">Originating quarry criteria.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>The newly qualified conditional progam flow.</returns>
			protected IConditional GetStockTankFluid(SpotReportAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetCompositionDetails, against the STOCKTANKFLUID column.
				IConditional retval = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
				// Null tests use no parameter.
				if ( criteria.StockTankFluid.Operator == PredicateOperator.IS_NULL ||  criteria.StockTankFluid.Operator == PredicateOperator.IS_NOT_NULL) {
					retval = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("STOCKTANKFLUID"), tableReference), criteria.StockTankFluid.Operator);
				} else if( criteria.StockTankFluid.Operator != PredicateOperator.BETWEEN &&  criteria.StockTankFluid.Operator != PredicateOperator.NOT_BETWEEN) {
					// The placeholder index matches the slot the value will fill.
					retval = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("STOCKTANKFLUID"), tableReference), criteria.StockTankFluid.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _SPOTREPORT_STOCKTANKFLUID));
					if( criteria.StockTankFluid.SetConstraintValues != null) {
						int[] setConstraints = new int[criteria.StockTankFluid.SetConstraintValues.Count];
						// The set must be a List<bool>.
						List<bool> list = (List<bool>)criteria.StockTankFluid.SetConstraintValues;
						for(int i=0;i<criteria.StockTankFluid.SetConstraintValues.Count;++i) {
							setConstraints[i] = NamedItemSeabedImpl.ConvertToInt32Internal( list[i]);
						}
						// One binding for the set.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraints) ) );
					}
					else {
						// The singleton is converted and bound.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal( criteria.StockTankFluid.SingletonConstraintValue) ) ) );
					}
					return retval;
				}
				return retval;
			}



			/// <summary>
			/// Provides the primary key attributes.
			/// </summary>
			/// <returns>List of primary key attributes</returns>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				// OBJECTID is the only key column: the returned array always has exactly one
				// operand, resolved against the same table reference key as the column predicates.
				IEntityDefinition queryEntity = Model.GetEntity(RootEntityTypeName);
				return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(queryEntity.GetAttribute("OBJECTID"), GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, queryEntity))};
			}

			/// <summary>
			/// Actual argument processor to interrogate the criteria object to provide the appropriate SQL predicate statements
			/// and inject args.
			/// </summary>
			/// <param name="xcriteria">Originating quarry criteria.</param>
			/// <param name="conditions">Conditions list.</param>
			/// <param name="parameterBindings">Asserted parameter collection.</param>
			/// <returns>If the criteria was evaluated successfully.</returns>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				// Not referenced again in this method; every operand and predicate below comes
				// from StarfishQueryFactory.
				IStructuredQueryFactory queryFactory = new Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				// The cast requires the criteria to be a SpotReportAccessor.QueryCriteria. Any
				// other criteria type throws InvalidCastException before any condition is added.
				SpotReportAccessor.QueryCriteria criteria = ( SpotReportAccessor.QueryCriteria)xcriteria;
				bool retval = true;
				// Every column block follows the same rule. A null criterion is skipped entirely.
				// A criterion whose Operator is null adds no condition but still registers
				// ordering. The fixed order of the blocks sets the order of conditions and
				// parameter indexes. For example, if FlowMap and StockTankFluid both carry
				// singleton comparisons, FlowMap binds at the current count n and StockTankFluid
				// at n+1.
				if (criteria.FlowMap != null)
				{
					if (criteria.FlowMap.Operator != null)
					{
						// The helper may return null, for instance for BETWEEN or NOT_BETWEEN,
						// which is why its result goes through AddIfNonNull.
						AddIfNonNull( conditions, GetFlowMap(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Ordering is registered whether or not an operator was set, using the
					// criterion's Ordering and OrderRank, so a criterion can sort results without
					// filtering them.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("FLOWMAP"), tableReference), criteria.FlowMap.Ordering, criteria.FlowMap.OrderRank);
				}
				if (criteria.PhaseEnvelope != null)
				{
					// Runs after FlowMap, so any PhaseEnvelope binding follows FlowMap's binding.
					if (criteria.PhaseEnvelope.Operator != null)
					{
						AddIfNonNull(conditions, GetPhaseEnvelope(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Sorting on PHASEENVELOPE is requested independently of any filter on it.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PHASEENVELOPE"), tableReference), criteria.PhaseEnvelope.Ordering, criteria.PhaseEnvelope.OrderRank);
				}
				if (criteria.CompositionDetails != null)
				{
					// Only an explicit operator produces a filter on COMPOSITIONDETAILS.
					if (criteria.CompositionDetails.Operator != null)
					{
						AddIfNonNull( conditions, GetCompositionDetails(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// OrderRank is passed along with the ordering.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("COMPOSITIONDETAILS"), tableReference), criteria.CompositionDetails.Ordering, criteria.CompositionDetails.OrderRank);
				}
				if (criteria.StockTankFluid != null)
				{
					// The StockTankFluid filter is built only when an operator is given.
					if (criteria.StockTankFluid.Operator != null)
					{
						AddIfNonNull(conditions, GetStockTankFluid(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Ordering for STOCKTANKFLUID is registered even without a filter.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("STOCKTANKFLUID"), tableReference), criteria.StockTankFluid.Ordering, criteria.StockTankFluid.OrderRank);
				}
				if (criteria.FlowingFluid != null)
				{
					// The FlowingFluid condition follows any earlier ones in the list.
					if (criteria.FlowingFluid.Operator != null)
					{
						AddIfNonNull( conditions, GetFlowingFluid(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Sorting on FLOWINGFLUID is requested separately from filtering.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("FLOWINGFLUID"), tableReference), criteria.FlowingFluid.Ordering, criteria.FlowingFluid.OrderRank);
				}
				if (criteria.CumulativeValues != null)
				{
					// CumulativeValues is filtered only with an operator.
					if (criteria.CumulativeValues.Operator != null)
					{
						AddIfNonNull(conditions, GetCumulativeValues(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Ordering on CUMULATIVEVALUES uses the criterion's own rank.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUMULATIVEVALUES"), tableReference), criteria.CumulativeValues.Ordering, criteria.CumulativeValues.OrderRank);
				}
				if (criteria.MultiPhaseFlowValues != null)
				{
					// MultiPhaseFlowValues is filtered only with an operator.
					if (criteria.MultiPhaseFlowValues.Operator != null)
					{
						AddIfNonNull(conditions, GetMultiPhaseFlowValues(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Ordering registration is unconditional once the criterion exists.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MULTIPHASEFLOWVALUES"), tableReference), criteria.MultiPhaseFlowValues.Ordering, criteria.MultiPhaseFlowValues.OrderRank);
				}
				if (criteria.SluggingValues != null)
				{
					// SluggingValues is filtered only with an operator.
					if (criteria.SluggingValues.Operator != null)
					{
						AddIfNonNull(conditions, GetSluggingValues(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Ordering on SLUGGINGVALUES is independent of the filter.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("SLUGGINGVALUES"), tableReference), criteria.SluggingValues.Ordering, criteria.SluggingValues.OrderRank);
				}
				if (criteria.PiggingValues != null)
				{
					// PiggingValues is filtered only with an operator.
					if (criteria.PiggingValues.Operator != null)
					{
						AddIfNonNull(conditions, GetPiggingValues(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Ordering on PIGGINGVALUES is registered with its rank.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PIGGINGVALUES"), tableReference), criteria.PiggingValues.Ordering, criteria.PiggingValues.OrderRank);
				}
				if (criteria.HeatTransferValues != null)
				{
					// HeatTransferValues is filtered only with an operator.
					if (criteria.HeatTransferValues.Operator != null)
					{
						AddIfNonNull( conditions, GetHeatTransferValues(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Ordering on HEATTRANSFERVALUES is registered whenever the criterion is
					// present.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("HEATTRANSFERVALUES"), tableReference), criteria.HeatTransferValues.Ordering, criteria.HeatTransferValues.OrderRank);
				}
				if (criteria.Custom != null)
				{
					// Custom is filtered only with an operator.
					if (criteria.Custom.Operator != null)
					{
						AddIfNonNull(conditions, GetCustom(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Ordering on CUSTOM is registered with its rank.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOM"), tableReference), criteria.Custom.Ordering, criteria.Custom.OrderRank);
				}
				if (criteria.CustomReportName != null)
				{
					// The string helper may apply upper-casing depending on the criterion.
					if (criteria.CustomReportName.Operator != null)
					{
						AddIfNonNull(conditions, GetCustomReportName(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Ordering uses the raw column even when the filter is case-insensitive.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOMREPORTNAME"), tableReference), criteria.CustomReportName.Ordering, criteria.CustomReportName.OrderRank);
				}
				if (criteria.CustomKeywords != null)
				{
					// CustomKeywords is the last column handled here, so its binding, if any,
					// comes after all the others added by this method.
					if (criteria.CustomKeywords.Operator != null)
					{
						AddIfNonNull(conditions, GetCustomKeywords(criteria, parameterBindings));
					}
					ISimpleTableReference tableReference = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, Model.GetEntity(RootEntityTypeName));
					// Sorting on CUSTOMKEYWORDS uses the raw column value.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CUSTOMKEYWORDS"), tableReference), criteria.CustomKeywords.Ordering, criteria.CustomKeywords.OrderRank);
				}

				// The inherited processor then handles the criteria it knows about, appending its
				// conditions and bindings after the ones above. Its result replaces retval, so
				// this method's success value is whatever the base returns.
				retval = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base call, a newly created simple table reference is stored under the
				// SpotReport key. It replaces any entry already in TableReferences for that key.
				TableReferences[_SPOTREPORT_SEABED_ENTITYNAME] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(RootEntityTypeName), _SPOTREPORT_SEABED_ENTITYNAME);
				IEntityDefinition queryEntity = Model.GetEntity(RootEntityTypeName);
				ISimpleTableReference tableReference1 = GetSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME, queryEntity);

				return retval;
			}

			/// <summary>
			/// Concrete entity type names stored in the SpotReport table.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] {
				"SpotReport"		};
		}

		 #region Class level Model Constants

		 /// <summary>
		 /// The base entity type which defines a standard EM item with which this class is associated in mapping EM entities to various storage mechanisms.
		 /// </summary>
		 private static StringDataModelType s_DataModelType = new StringDataModelType("SpotReport");

        #endregion

		/// <summary>
		/// Private, so instances come only from Create. The handler is attached once per instance,
		/// so every removal this accessor raises passes through OnImplRemoving and can be cancelled
		/// there.
		/// </summary>
		private SpotReportSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			// Without this subscription, the facade accessor would never get a chance to veto
			// removal of a SpotReport implementation.
			ImplRemoving += new System.EventHandler<ImplDeletingEventArgs<IImplSpotReport>>(OnImplRemoving);
		}

		/// <summary>
		/// Seabed model type
		/// </summary>
		protected override StringDataModelType DataModelType
		{ get{ return s_DataModelType; } }

        /// <summary>
        /// Gives other internal code access to the single-argument OnImplRemoving and returns its
        /// result unchanged.
        /// </summary>
        internal bool PublicOnImplRemoving(IImplSpotReport impl)
		{
			return OnImplRemoving(impl);
		}

		/// <summary>
		/// The new modifier hides an inherited static Create. Each call returns a distinct accessor
		/// that has its own removal subscription.
		/// </summary>
		internal static new SpotReportSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new SpotReportSeabedImplAccessor(dataSource, host, associationService);
		    
		}

		/// <summary>
		/// The typed GetImpl result is returned as IImplModelItem, so callers of the broader
		/// interface get the same object as typed callers.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			return GetImpl( durableId);
		}
		        
		/// <summary>
		/// Forwards to the typed lookup; the result is only widened to IImplNamedItem.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId durableId)
		{
			return GetImpl( durableId);
		}
		
		/// <summary>
		/// Forwards to the typed lookup; the result is only widened to IImplEquipment.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId durableId)
		{
			return GetImpl( durableId);
		}
		
		/// <summary>
		/// Collate domain model to dictionary cache string attribute mapping
		/// </summary>
		/// <param name="propertyName">Stated property name.</param>
		/// <param name="partName">Return the part constructor.</param>
		/// <param name="attributeNames">Return the attribute constructor.</param>
		/// <returns>The collated mapped information.</returns>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// The match is exact and case-sensitive against upper-case names, so "FlowingFluid" is
			// not matched here and falls through to the base. Each matched name maps to no part
			// (null) and a one-element list naming the same attribute.
			if ("FLOWINGFLUID"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FLOWINGFLUID" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("CUMULATIVEVALUES"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "CUMULATIVEVALUES" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("COMPOSITIONDETAILS"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "COMPOSITIONDETAILS" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("STOCKTANKFLUID"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "STOCKTANKFLUID" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("PHASEENVELOPE"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PHASEENVELOPE" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("FLOWMAP"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "FLOWMAP" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("MULTIPHASEFLOWVALUES"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "MULTIPHASEFLOWVALUES" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("SLUGGINGVALUES"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SLUGGINGVALUES" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("PIGGINGVALUES"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "PIGGINGVALUES" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("HEATTRANSFERVALUES"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "HEATTRANSFERVALUES" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("CUSTOM"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "CUSTOM" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("CUSTOMREPORTNAME"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "CUSTOMREPORTNAME" };
				return true;
			}
			// Same one-to-one mapping with a null part.
			if ("CUSTOMKEYWORDS"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "CUSTOMKEYWORDS" };
				return true;
			}
			// The key column is mapped too, so property lookups can resolve OBJECTID without going
			// to the base.
			if ("OBJECTID"    == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "OBJECTID" };
				return true;
			}
			// Any other name, including null, is resolved by the inherited mapping, which sets
			// both out values and the result.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}
		/// <summary>
		/// Collate the query conditions from legacy criteria.
		/// </summary>
		/// <param name="partName">Mapped part name.</param>
		/// <param name="metaModel">Meta model instance.</param>
		/// <param name="queryFactory">Reference to the query factory.</param>
		/// <param name="getSimpleTableReference">Details of the tables for the search.</param>
		/// <param name="tableReferences">Meta model reference.</param>
		/// <param name="parameterBindings">Parameters being used.</param>
		/// <param name="conditions">Asserted search criteria.</param>
		/// <param name="joins">List of joined tables within the processor.</param>
		/// <param name="otherAttributes">Definition of query output attributes.</param>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			#region Class Implementation
			// The entity is resolved by the literal name "SpotReport", not through
			// RootEntityTypeName.
			IEntityDefinition queryEntity = metaModel.GetEntity("SpotReport");
						ISimpleTableReference nameTableReference = getSimpleTableReference(_SPOTREPORT_SEABED_ENTITYNAME,queryEntity);
			// Always returns an empty array and adds nothing to conditions, parameterBindings,
			// joins or otherAttributes.
			return new string[0];
			#endregion Class Implementation
		}
        
		/// <summary>
		/// Forwards to the typed existence check, so every interface gives the same answer for the
		/// same id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId durableId)
		{
		  return HasImpl( durableId);
		}

		 /// <summary>
		 /// Same forwarding as the IImplEquipment version.
		 /// </summary>
		 bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId durableId)
		{
		  return HasImpl( durableId);
		}

		 /// <summary>
		 /// Same forwarding as the IImplEquipment version.
		 /// </summary>
		 bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
		  return HasImpl( durableId);
		}

		#region Remove References

		/// <summary>
		///Handle the event raised when the DOG object is removing.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="impl">The implementation areg.</param>
		void OnImplRemoving( object sender, ImplDeletingEventArgs<IImplSpotReport> impl)
		{
			// Converts the implementation to its SpotReport facade. A null result skips the veto
			// check below, so the removal goes ahead.
			SpotReport spotreport = Host.Admin.ToFacade<SpotReport>(impl.Impl);
			// The facade accessor must be an Accessor<SpotReport, IImplSpotReport>, or the cast
			// throws InvalidCastException before any veto is possible.
			Accessor<SpotReport, IImplSpotReport> accessor = (Accessor<SpotReport, IImplSpotReport>)Host.Admin.GetFacadeAccessor(impl.Impl);
			// Removal is cancelled only when a facade exists and OnFacadeDeleting returns false.
			// Otherwise the event arguments are left untouched.
			if ( (spotreport != null) && !accessor.OnFacadeDeleting(spotreport)) {
				impl.SetCancelled();
			}
		}

		#endregion Remove References

		protected override IImplSpotReport MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// The root part must be a DataObject, or the cast throws before anything is
			// registered.
			IImplSpotReport spotreport = new SpotReportSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			// The new implementation is registered in ImplCache before its facade is requested.
			ImplCache.Register(spotreport);
			// The returned facade is not kept here; only the call itself is needed.
			Host.Admin.ToFacade<SpotReport>(spotreport);
			return spotreport;
		}
		            
		/// <summary>
		/// Delegates to the typed rootPart factory, so cache registration and facade creation
		/// happen for this interface too.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl( rootPart);
		}
		            
		/// <summary>
		/// Same delegation as the IImplEquipment factory.
		/// </summary>
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl( rootPart);
		}
		

		/// <summary>
		/// Unlike the rootPart overload, this one neither registers the result in ImplCache nor
		/// requests a facade.
		/// </summary>
		protected override IImplSpotReport MakeNewImpl(object[] initValuePairs)
		{
			return new SpotReportSeabedImpl(Cache, this, DataSource, initValuePairs);
		}
        
		/// <summary>
		/// Same delegation as the IImplEquipment factory.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl( rootPart);
		}

		/// <summary>
		/// Each call returns a new QueryProcessor bound to the given model, so processors share no
		/// state apart from the static subtype-name array.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}		

		#region DeleteImpl Override		

     	/// <summary>
     	/// The steps short-circuit left to right. A non-good implementation deletes nothing. If the
     	/// implementation's own Delete fails, the base deletion is never attempted. The cast
     	/// requires the implementation to be a SpotReportSeabedImpl.
     	/// </summary>
     	public override bool DeleteImpl(IImplSpotReport impl) 
		{
			return
			  impl.IsGood &&
			  ((SpotReportSeabedImpl) impl).Delete() && // Delete the DOM implementation's part(s)
			  base.DeleteImpl(impl);		   // Then delete the accessors notion of it
        		
		}	
		#endregion

	}

}
