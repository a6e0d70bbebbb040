/*
 * Turns single-column criteria on the BlackOilFluid table into query predicates, with one method
 * per column, each following the same steps. Each method resolves the table reference and then
 * chooses the predicate shape from the criterion's operator. IS_NULL and IS_NOT_NULL give a unary
 * predicate with no parameter. BETWEEN and NOT_BETWEEN give null. Any other operator gives a
 * binary predicate whose parameter operand takes its index from the current size of
 * parameterBindings, and the matching value is then appended to that list, so positions in the
 * list line up with parameter indices.
 */
#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	/// <summary>
	/// Summary for the <see cref="BlackOilFluidSeabedImplAccessor"/>
	/// </summary>
	public partial class BlackOilFluidSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplBlackOilFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Summary for the QueryProcessor class.
		/// Encapsulates query processing capability.
		/// </summary>
		internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
		{
#region Query Methods

			/// <summary>
			/// Builds the LiveOilViscosityCorr predicate and is the only method here that binds
			/// NVARCHAR. Each LiveOilViscosityCorrelation value is turned into a string by
			/// BlackOilFluidSeabedImpl.ConvertToString before binding, so the value is compared as
			/// text.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetLiveOilViscosityCorr(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional pred = null;
				// The table reference is resolved again on every call, and the attribute operands
				// below are built against it.
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tab = this.GetSimpleTableReference("BlackOilFluid", this.Model.GetEntity("BlackOilFluid"));

				// Null tests carry no value, so parameterBindings is left unchanged and the next
				// parameter index is not used up.
				if (criteria.LiveOilViscosityCorr.Operator == PredicateOperator.IS_NULL || criteria.LiveOilViscosityCorr.Operator == PredicateOperator.IS_NOT_NULL)
				{
					pred = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("LiveOilViscosityCorr"), tab), criteria.LiveOilViscosityCorr.Operator);
					return pred;
				}
				
				// BETWEEN and NOT_BETWEEN skip this block, add no binding, and reach the final
				// return with pred still null.
				if (criteria.LiveOilViscosityCorr.Operator != PredicateOperator.BETWEEN && criteria.LiveOilViscosityCorr.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is read from parameterBindings.Count before the value is
					// added below. With two bindings already present, this operand gets index 2
					// and its value lands at position 2. Adding to the list before this call would
					// shift the index by one.
					pred = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("LiveOilViscosityCorr"), tab), criteria.LiveOilViscosityCorr.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "LiveOilViscosityCorr"));
					// A set of values, as opposed to a single value, is bound as one array value
					// under the one parameter index, not as one binding per element.
					if (criteria.LiveOilViscosityCorr.SetConstraintValues != null)
					{
						String[] values = new String[criteria.LiveOilViscosityCorr.SetConstraintValues.Count];
						// The cast throws InvalidCastException unless the set is actually held as
						// a List<LiveOilViscosityCorrelation>.
						List<LiveOilViscosityCorrelation> vals = (List<LiveOilViscosityCorrelation>)criteria.LiveOilViscosityCorr.SetConstraintValues;
						for (int i = 0; i < criteria.LiveOilViscosityCorr.SetConstraintValues.Count; i++)
						{
							// Elements are converted in list order, so three set values produce a
							// string array of length three in the same order.
							values[i] = BlackOilFluidSeabedImpl.ConvertToString(vals[i]);
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						// With no set, the single value is converted through the same
						// ConvertToString path and bound as a single string.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilFluidSeabedImpl.ConvertToString(criteria.LiveOilViscosityCorr.SingletonConstraintValue))));
					}

					return pred;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, and returns null.
				return pred;
			}

			/// <summary>
			/// Builds the N2Fraction predicate as a DOUBLE parameter, binding the stored values
			/// directly with no conversion, unlike the string-based correlation criterion.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetN2Fraction(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional pred = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tab = this.GetSimpleTableReference("BlackOilFluid", this.Model.GetEntity("BlackOilFluid"));

				if (criteria.N2Fraction.Operator == PredicateOperator.IS_NULL || criteria.N2Fraction.Operator == PredicateOperator.IS_NOT_NULL)
				{
					pred = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("N2Fraction"), tab), criteria.N2Fraction.Operator);
					return pred;
				}
				
				if (criteria.N2Fraction.Operator != PredicateOperator.BETWEEN && criteria.N2Fraction.Operator != PredicateOperator.NOT_BETWEEN)
				{
					pred = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("N2Fraction"), tab), criteria.N2Fraction.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "N2Fraction"));
					if (criteria.N2Fraction.SetConstraintValues != null)
					{
						// The cast requires the set to be stored as a Double[]. Any other
						// collection type throws InvalidCastException.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.N2Fraction.SetConstraintValues)));
					}
					else
					{
						// The single value is passed straight to CreateDataValue.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.N2Fraction.SingletonConstraintValue)));
					}

					return pred;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, and returns null.
				return pred;
			}

			/// <summary>
			/// Builds the OGR predicate with the same DOUBLE binding steps as N2Fraction: the
			/// attribute name and parameter name are both "OGR".
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetOGR(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional pred = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tab = this.GetSimpleTableReference("BlackOilFluid", this.Model.GetEntity("BlackOilFluid"));

				if (criteria.OGR.Operator == PredicateOperator.IS_NULL || criteria.OGR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					pred = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("OGR"), tab), criteria.OGR.Operator);
					return pred;
				}
				
				if (criteria.OGR.Operator != PredicateOperator.BETWEEN && criteria.OGR.Operator != PredicateOperator.NOT_BETWEEN)
				{
					pred = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("OGR"), tab), criteria.OGR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OGR"));
					if (criteria.OGR.SetConstraintValues != null)
					{
						// The set must be a Double[] for this cast to succeed.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.OGR.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OGR.SingletonConstraintValue)));
					}

					return pred;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, and returns null.
				return pred;
			}

			/// <summary>
			/// Builds the Richardsonkoiw predicate. The entity attribute is looked up as
			/// "RichardsonKOIW", while the parameter operand is named "Richardsonkoiw", so the two
			/// strings are not interchangeable when edited.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetRichardsonkoiw(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional pred = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tab = this.GetSimpleTableReference("BlackOilFluid", this.Model.GetEntity("BlackOilFluid"));

				if (criteria.Richardsonkoiw.Operator == PredicateOperator.IS_NULL || criteria.Richardsonkoiw.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// The attribute string must match the BlackOilFluid entity's attribute name
					// exactly as the model returns it.
					pred = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("RichardsonKOIW"), tab), criteria.Richardsonkoiw.Operator);
					return pred;
				}
				
				if (criteria.Richardsonkoiw.Operator != PredicateOperator.BETWEEN && criteria.Richardsonkoiw.Operator != PredicateOperator.NOT_BETWEEN)
				{
					pred = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("RichardsonKOIW"), tab), criteria.Richardsonkoiw.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Richardsonkoiw"));
					if (criteria.Richardsonkoiw.SetConstraintValues != null)
					{
						// The set must be a Double[] for this cast to succeed.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.Richardsonkoiw.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Richardsonkoiw.SingletonConstraintValue)));
					}

					return pred;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, and returns null.
				return pred;
			}

			/// <summary>
			/// Builds the Richardsonkwio predicate, looking up the attribute "RichardsonKWIO" and
			/// naming the parameter "Richardsonkwio", the same split as the method above.
			/// </summary>
			protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetRichardsonkwio(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional pred = null;
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tab = this.GetSimpleTableReference("BlackOilFluid", this.Model.GetEntity("BlackOilFluid"));

				if (criteria.Richardsonkwio.Operator == PredicateOperator.IS_NULL || criteria.Richardsonkwio.Operator == PredicateOperator.IS_NOT_NULL)
				{
					pred = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("RichardsonKWIO"), tab), criteria.Richardsonkwio.Operator);
					return pred;
				}
				
				if (criteria.Richardsonkwio.Operator != PredicateOperator.BETWEEN && criteria.Richardsonkwio.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// As in every method here, the index comes from parameterBindings.Count, and
					// the binding is appended immediately afterwards to keep positions aligned.
					pred = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(tab.QueryEntity.GetAttribute("RichardsonKWIO"), tab), criteria.Richardsonkwio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Richardsonkwio"));
					if (criteria.Richardsonkwio.SetConstraintValues != null)
					{
						// The set must be a Double[] for this cast to succeed.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.Richardsonkwio.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Richardsonkwio.SingletonConstraintValue)));
					}

					return pred;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, and returns null.
				return pred;
			}
#endregion
		} // End of Partial class QueryProcessor
	}
}

#pragma warning restore 1591
