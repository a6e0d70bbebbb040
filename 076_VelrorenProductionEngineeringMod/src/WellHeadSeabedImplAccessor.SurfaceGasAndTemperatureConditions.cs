/*
 * Builds query predicates that filter WellHead records on columns of the "Inj_Well" table, one
 * method per criterion. Each method reads its criterion's operator. Null tests get a predicate
 * with no value. BETWEEN and NOT_BETWEEN yield null. Every other operator gets a binary predicate
 * with a parameter operand, and the matching value is appended to the caller's parameterBindings
 * list. That list is shared across calls, and each parameter index is its count when the operand
 * is made, so the order in which the caller invokes these methods fixes each value's position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Transactions;

using JetBrains.Annotations;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>WellHeadSeabedImplAccessor</b> is the implementation accessor for IImplWellHead mapped to the Seabed data store. 
    /// </summary>
    public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the predicate for the pressure gradient type criterion on column
            /// "Inj_Well.Grad_Type", binding values as NVARCHAR text. For BETWEEN or NOT_BETWEEN
            /// neither branch runs, so it returns null and leaves parameterBindings unchanged.
            /// </summary>
            protected IConditional GetPressureGradientType(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
	            IConditional predicate = null;
	            // The table reference is resolved on every call from the "Inj_Well" table name and
	            // the "StandardDomain::WellHead" entity; the column attribute is then looked up
	            // through its QueryEntity.
	            ISimpleTableReference tableReference = this.GetSimpleTableReference("Inj_Well", this.Model.GetEntity("StandardDomain::WellHead"));
	            // IS_NULL and IS_NOT_NULL test the column alone, so the predicate takes no
	            // parameter operand and nothing is added to parameterBindings.
	            if ((criteria.PressureGradientType.Operator == PredicateOperator.IS_NULL || criteria.PressureGradientType.Operator == PredicateOperator.IS_NOT_NULL))
	            {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Grad_Type"), tableReference), criteria.PressureGradientType.Operator);
		            return predicate;
	            }
	            // Only BETWEEN and NOT_BETWEEN are kept out here; every other operator is paired
	            // with exactly one parameter operand and exactly one binding.
	            if ((criteria.PressureGradientType.Operator != PredicateOperator.BETWEEN && criteria.PressureGradientType.Operator != PredicateOperator.NOT_BETWEEN))
	            {
		            // The operand index is parameterBindings.Count read before the Add below, so
		            // it names the slot the value is about to fill. For example, with two bindings
		            // already present the operand gets index 2 and the added value becomes element
		            // 2. Adding first would make the index point one past the value.
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Grad_Type"), tableReference), criteria.PressureGradientType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "p_dpgrac_7"));
		            // A non-null set list wins over the singleton value, and the whole set goes
		            // into a single binding as one array rather than one binding per element.
		            if ((criteria.PressureGradientType.SetConstraintValues != null))
		            {
			            // Count-1 + 1 equals Count, so three set values give a three-element array
			            // that the loop fills at indexes 0, 1 and 2.
			            string[] values = new String[criteria.PressureGradientType.SetConstraintValues.Count-1 + 1];
			            // The cast needs SetConstraintValues to be a List<PressureGradientType> at
			            // runtime; any other IList implementation throws InvalidCastException
			            // here.
			            List<PressureGradientType> list = (List<PressureGradientType>)criteria.PressureGradientType.SetConstraintValues;
			            for (int i = 0; i <= criteria.PressureGradientType.SetConstraintValues.Count-1; i++)
			            {
				            // Each enum value is turned into its string form so the array element
				            // type matches the NVARCHAR parameter.
				            values[i] = WellHeadSeabedImpl.ConvertToString(list[i]);
			            }
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
		            }
		            else
		            {
			            // With no set list, the singleton value is converted the same way and
			            // bound as one string.
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellHeadSeabedImpl.ConvertToString(criteria.PressureGradientType.SingletonConstraintValue))));
		            }
		            return predicate;
	            }
	            // Reached only for BETWEEN or NOT_BETWEEN, where predicate is still null.
	            return predicate;
            }


            /// <summary>
            /// Same flow as GetPressureGradientType, but for column "Inj_Well.Tf_Pi" with DOUBLE
            /// parameters, so values are bound without conversion.
            /// </summary>
            protected IConditional GetSurfaceGasPressure(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
	            IConditional predicate = null;
	            ISimpleTableReference tableReference = this.GetSimpleTableReference("Inj_Well", this.Model.GetEntity("StandardDomain::WellHead"));
	            if ((criteria.SurfaceGasPressure.Operator == PredicateOperator.IS_NULL || criteria.SurfaceGasPressure.Operator == PredicateOperator.IS_NOT_NULL))
	            {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Tf_Pi"), tableReference), criteria.SurfaceGasPressure.Operator);
		            return predicate;
	            }
	            if ((criteria.SurfaceGasPressure.Operator != PredicateOperator.BETWEEN && criteria.SurfaceGasPressure.Operator != PredicateOperator.NOT_BETWEEN))
	            {
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Tf_Pi"), tableReference), criteria.SurfaceGasPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_dsgpre_8"));
		            if ((criteria.SurfaceGasPressure.SetConstraintValues != null))
		            {
			            // The explicit cast to double[] succeeds only when the set list object is
			            // itself a double array; a List<double> would throw InvalidCastException.
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SurfaceGasPressure.SetConstraintValues)));
		            }
		            else
		            {
			            // The singleton double is bound directly as one value.
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SurfaceGasPressure.SingletonConstraintValue)));
		            }
		            return predicate;
	            }
	            return predicate;
            }

            /// <summary>
            /// Same flow for column "Inj_Well.Temp" with DOUBLE parameters. It uses the same
            /// parameter name string as GetSurfaceGasPressure, so a value's position comes from the
            /// index taken from parameterBindings.Count.
            /// </summary>
            protected IConditional GetSurfaceGasTemperature(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
	            IConditional predicate = null;
	            ISimpleTableReference tableReference = this.GetSimpleTableReference("Inj_Well", this.Model.GetEntity("StandardDomain::WellHead"));
	            if ((criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NULL || criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NOT_NULL))
	            {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Temp"), tableReference), criteria.SurfaceGasTemperature.Operator);
		            return predicate;
	            }
	            if ((criteria.SurfaceGasTemperature.Operator != PredicateOperator.BETWEEN && criteria.SurfaceGasTemperature.Operator != PredicateOperator.NOT_BETWEEN))
	            {
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Temp"), tableReference), criteria.SurfaceGasTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_dsgpre_8"));
		            if ((criteria.SurfaceGasTemperature.SetConstraintValues != null))
		            {
			            // As with pressure, the set list must be a double[] at runtime for this
			            // cast to succeed.
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SurfaceGasTemperature.SetConstraintValues)));
		            }
		            else
		            {
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SurfaceGasTemperature.SingletonConstraintValue)));
		            }
		            return predicate;
	            }
	            return predicate;
            }

            /// <summary>
            /// Same flow for column "Inj_Well.Tf_Qi" with DOUBLE parameters, again reusing the
            /// "p_dsgpre_8" name with its own positional index.
            /// </summary>
            protected IConditional GetTargetInjectionRate(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
	            IConditional predicate = null;
	            ISimpleTableReference tableReference = this.GetSimpleTableReference("Inj_Well", this.Model.GetEntity("StandardDomain::WellHead"));
	            if ((criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NULL || criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NOT_NULL))
	            {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Tf_Qi"), tableReference), criteria.TargetInjectionRate.Operator);
		            return predicate;
	            }
	            if ((criteria.TargetInjectionRate.Operator != PredicateOperator.BETWEEN && criteria.TargetInjectionRate.Operator != PredicateOperator.NOT_BETWEEN))
	            {
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Tf_Qi"), tableReference), criteria.TargetInjectionRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_dsgpre_8"));
		            if ((criteria.TargetInjectionRate.SetConstraintValues != null))
		            {
			            // The set list must be a double[] for this cast, and the whole array
			            // becomes one binding.
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TargetInjectionRate.SetConstraintValues)));
		            }
		            else
		            {
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TargetInjectionRate.SingletonConstraintValue)));
		            }
		            return predicate;
	            }
	            return predicate;
            }

            /// <summary>
            /// Same flow for column "Inj_Well.Tgrad_Startdepth" with DOUBLE parameters and the same
            /// parameter name string.
            /// </summary>
            protected IConditional GetTempCorrectionStartingDepth(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
	            IConditional predicate = null;
	            ISimpleTableReference tableReference = this.GetSimpleTableReference("Inj_Well", this.Model.GetEntity("StandardDomain::WellHead"));
	            if ((criteria.TempCorrectionStartingDepth.Operator == PredicateOperator.IS_NULL || criteria.TempCorrectionStartingDepth.Operator == PredicateOperator.IS_NOT_NULL))
	            {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Tgrad_Startdepth"), tableReference), criteria.TempCorrectionStartingDepth.Operator);
		            return predicate;
	            }
	            if ((criteria.TempCorrectionStartingDepth.Operator != PredicateOperator.BETWEEN && criteria.TempCorrectionStartingDepth.Operator != PredicateOperator.NOT_BETWEEN))
	            {
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Tgrad_Startdepth"), tableReference), criteria.TempCorrectionStartingDepth.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "p_dsgpre_8"));
		            if ((criteria.TempCorrectionStartingDepth.SetConstraintValues != null))
		            {
			            // The set list must be a double[] at runtime, and it is bound as a single
			            // array value.
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TempCorrectionStartingDepth.SetConstraintValues)));
		            }
		            else
		            {
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TempCorrectionStartingDepth.SingletonConstraintValue)));
		            }
		            return predicate;
	            }
	            return predicate;
            }

            /// <summary>
            /// Builds the predicate for the boolean temperature correction criterion on column
            /// "Inj_Well.Tgrad_Enabled". The column is compared as INTEGER, so each bool is
            /// converted to an int before binding. BETWEEN and NOT_BETWEEN yield null with no
            /// binding.
            /// </summary>
            protected IConditional GetTemperatureCorrection(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
	            IConditional predicate = null;
	            ISimpleTableReference tableReference = this.GetSimpleTableReference("Inj_Well", this.Model.GetEntity("StandardDomain::WellHead"));
	            if ((criteria.TemperatureCorrection.Operator == PredicateOperator.IS_NULL || criteria.TemperatureCorrection.Operator == PredicateOperator.IS_NOT_NULL))
	            {
		            predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Tgrad_Enabled"), tableReference), criteria.TemperatureCorrection.Operator);
		            return predicate;
	            }
	            if ((criteria.TemperatureCorrection.Operator != PredicateOperator.BETWEEN && criteria.TemperatureCorrection.Operator != PredicateOperator.NOT_BETWEEN))
	            {
		            // The operand index is taken from parameterBindings.Count before either Add
		            // below, which keeps the operand and its value at the same position.
		            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Inj_Well.Tgrad_Enabled"), tableReference), criteria.TemperatureCorrection.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "p_dtcorac_11"));
		            if ((criteria.TemperatureCorrection.SetConstraintValues != null))
		            {
			            // The array length equals the number of set values. For example, two bools
			            // give a two-element int array.
			            int[] values = new Int32[criteria.TemperatureCorrection.SetConstraintValues.Count-1 + 1];
			            // The cast needs SetConstraintValues to be a List<bool> at runtime, or it
			            // throws InvalidCastException.
			            List<bool> list = (List<bool>)criteria.TemperatureCorrection.SetConstraintValues;
			            for (int i = 0; i <= criteria.TemperatureCorrection.SetConstraintValues.Count-1; i++)
			            {
				            // NamedItemSeabedImpl.ConvertToInt32Internal maps each bool to the int
				            // stored in the column, so the array matches the INTEGER parameter
				            // type.
				            values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(list[i]);
			            }
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
		            }
		            else
		            {
			            // The singleton bool goes through the same conversion and is bound as one
			            // int.
			            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.TemperatureCorrection.SingletonConstraintValue))));
		            }
		            return predicate;
	            }
	            return predicate;
            }
        }
    }
}
