/*
 * Fits a two-coefficient inflow model to completion test points, for either gas or liquid as
 * chosen by IsGasModel. Calculate clears the active pair of coefficients to NaN, keeps the test
 * points that report themselves defined at the formation pressure, and turns them into (rate,
 * drawdown divided by rate) points through TransformTestPointToXYPoint. With two or more points, a
 * straight-line fit gives coefficient A as the slope and coefficient B as the intercept, while a
 * single point is passed to UseTestData. The coefficients and the gas flag live in an
 * implementation object reached through Impl, and name-keyed getter and setter tables expose them
 * for generic access.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class JonesCompletionModel : CompletionModel, IJonesCompletionModel
    {
        #region CompletionModel Implementation

        public override bool IsGasCompletion => IsGasModel;
        
        public override string GetMainCode()
        {
            return nameof(JonesCompletionModel);
        }
        
        public override bool CanUseTestDataForIPRCalculation => true;
        
        /// <summary>
        /// Writes only the coefficient pair of the active phase, so the other phase's pair keeps
        /// whatever it held before.
        /// </summary>
        protected override void Calculate()
        {
    
            // The reset comes first so that every early return and every failed fit leaves NaN
            // rather than a result from an earlier run.
            if (IsGasCompletion)
            {
                GasCoefficientA = Double.NaN;
                GasCoefficientB = Double.NaN;
            }
            else
            {
                LiquidCoefficientA = Double.NaN;
                LiquidCoefficientB = Double.NaN;
            }
    
            var formationPressure = GetFormationPressure();
            var testData = FluidLink.TestData.Where(x => x.IsDefined(IsGasCompletion, FluidLink, formationPressure, true))
                .ToList();
            
            // A single point cannot define a line, so it is handed to UseTestData and the line fit
            // is skipped.
            if (testData.Count == 1)
            {
                UseTestData(formationPressure, testData[0]);
                return;
            }
            
            // Only the empty case reaches here, and it returns with both coefficients still NaN.
            if (testData.Count <= 1)
            {
                return;
            }
                    
            var points = TransformTestDataToXYPoints(testData, formationPressure);
            // When FitStraightLine returns false, the coefficients stay NaN.
            if (FitStraightLine(points, out var m, out var y0))
            {
                // A falling line is replaced by a flat one through the mean of the y values: for y
                // values 2, 3 and 4, m becomes 0 and y0 becomes 3.
                if (m < 0)
                {
                    var sumy = points.Sum(item => item.Item2);
                    m = 0;
                    y0 = sumy/points.Length;
                }
                // This also filters out a NaN slope, because both m < 0 and m >= 0 are false for
                // NaN, which leaves the coefficients at NaN.
                if (m >= 0)
                {
                    if (IsGasCompletion)
                    {
                        GasCoefficientA = m;
                        GasCoefficientB = y0;
                    }
                    else
                    {
                        LiquidCoefficientA = m;
                        LiquidCoefficientB = y0;
                    }
                }
            }
        }
        
        /// <summary>
        /// Maps one test point to x = rate and y = drawdown divided by rate, where drawdown is pr²
        /// − pwf² for gas and pr − pwf for liquid. Liquid example: pr 3000, pwf 2000 and rate 500
        /// give (500, 2). Gas example: pr 3000, pwf 2000 and rate 1000 give (1000, 5000).
        /// </summary>
        protected override Tuple<double, double> TransformTestPointToXYPoint(CompletionTestPoint testPoint, double formationPressure, int counter)
        {
            var bhfp = testPoint.BottomHoleFlowingPressure;
            var pr = testPoint.GetEffectiveReservoirPressure(FluidLink, formationPressure);
            var noInflow = bhfp >= pr;
            if (IsGasCompletion)
            {
                var q = testPoint.GasFlowRate;
                // A null result is possible only for the first point (counter 0), when it shows no
                // inflow and its rate is NaN or almost zero. A zero rate at any later point is
                // still divided, which yields an infinite or NaN y.
                if (noInflow && counter == 0 && DataHelper.IsNaNOrAlmostZero(q))
                    return null;
                return new Tuple<double, double>(q, (Math.Pow(pr, 2) - Math.Pow(bhfp, 2)) / q);
            }
            else
            {
                var q = testPoint.LiquidFlowRate;
                if (noInflow && counter == 0 && DataHelper.IsNaNOrAlmostZero(q))
                    return null;
                return new Tuple<double, double>(q, (pr - bhfp) / q);
            }
        }
        
        /// <summary>
        /// Maps the sub codes g and ga to gas coefficients A and B, and l and la to liquid
        /// coefficients A and B. The second tuple element is false in every case, and an unknown
        /// code returns an empty name.
        /// </summary>
        public override ValueTuple<string, bool> GetPropertyKeyFromSubCode(string subCode)
        {
            switch (subCode)
            {
                //gas
                case "g":
                    return new ValueTuple<string, bool>(nameof(GasCoefficientA), false);
                case "ga":
                    return new ValueTuple<string, bool>(nameof(GasCoefficientB), false);
                //liquid
                case "l":
                    return new ValueTuple<string, bool>(nameof(LiquidCoefficientA), false);
                case "la":
                    return new ValueTuple<string, bool>(nameof(LiquidCoefficientB), false);
            }
            return new ValueTuple<string, bool>(string.Empty, false);
        }
        
        /// <summary>
        /// Uses the same mapping as GetPropertyKeyFromSubCode, but returns null instead of an empty
        /// string for an unknown code.
        /// </summary>
        public override string GetPropertyName(string subCode)
        {
            switch (subCode)
            {
                //gas
                case "g":
                    return "GasCoefficientA";
                case "ga":
                    return "GasCoefficientB";
                //liquid
                case "l":
                    return "LiquidCoefficientA";
                case "la":
                    return "LiquidCoefficientB";
            }
            return null;
        }
        
        #endregion
        
        #region Private Methods
        
        /// <summary>
        /// Fills in exactly one missing coefficient of the active phase from a single test point,
        /// using the other coefficient as known. It returns without change when both coefficients
        /// are NaN. When neither is NaN, no branch matches and nothing changes.
        /// </summary>
        void UseTestData(double formationPressure, CompletionTestPoint testPoint)
        {
            if (IsGasCompletion && double.IsNaN(GasCoefficientA) && double.IsNaN(GasCoefficientB)) return;
            if (!IsGasCompletion && double.IsNaN(LiquidCoefficientA) && double.IsNaN(LiquidCoefficientB)) return;

            var pr = testPoint.GetEffectiveReservoirPressure(FluidLink, formationPressure);
            var bhfp = testPoint.BottomHoleFlowingPressure;
            if (IsGasCompletion)
            {
                var q = testPoint.GasFlowRate;
                if (double.IsNaN(GasCoefficientA))
                    GasCoefficientA = (Math.Pow(pr, 2) - Math.Pow(bhfp, 2)) / (Math.Pow(q, 2) - GasCoefficientB / q);
                else if (double.IsNaN(GasCoefficientB))
                    GasCoefficientB = (Math.Pow(pr, 2) - Math.Pow(bhfp, 2)) / (Math.Pow(q, 2) - GasCoefficientA * q);
            }
            else
            {
                var q = testPoint.LiquidFlowRate;
                if (double.IsNaN(LiquidCoefficientA))
                    LiquidCoefficientA = (pr - bhfp) / (Math.Pow(q, 2)) - LiquidCoefficientB / q;
                else if (double.IsNaN(LiquidCoefficientB))
                    LiquidCoefficientB = (pr - bhfp) / q - LiquidCoefficientA * q;
            }
        }
        
        #endregion
        
        #region ModelBase Members
        internal JonesCompletionModel (IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }
        internal JonesCompletionModel (IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }
        #endregion
        
        #region ModelGenerated Members
        /// <summary>
        /// The cast throws InvalidCastException if Implementation holds an object of any other
        /// type.
        /// </summary>
        private IImplJonesCompletionModel Impl => (IImplJonesCompletionModel)Implementation;
		
		public static Type InterfaceType => typeof(IImplJonesCompletionModel);
		
		[UnitMeasurement("Jones_Gas_Coeff_A")]
		[Description("Gas Coefficient A")]
		[Sensitivity("ga","JONES")]
		[SensitivityResourceKey("SV_Gas_Coefficient_A")]
		public double GasCoefficientA
		{
			get { return Impl.GasCoefficientA; }
			// Each coefficient and flag setter calls Util.WriteAccess on this object before it
			// stores the value in Impl.
			set
    		{
    			Util.WriteAccess(this);
    			Impl.GasCoefficientA = value;
    		}
		}
		
		[UnitMeasurement("Jones_Gas_Coeff_B")]
		[Description("Gas Coefficient B")]
		[Sensitivity("gb","JONES")]
		[SensitivityResourceKey("SV_Gas_Coefficient_B")]
		public double GasCoefficientB
		{
			get { return Impl.GasCoefficientB; }
			set
    		{
    			Util.WriteAccess(this);
    			Impl.GasCoefficientB = value;
    		}
		}
		
		[Description("Is Gas Model")]
		public bool IsGasModel
		{
			get { return Impl.IsGasModel; }
			set
    		{
    			Util.WriteAccess(this);
    			Impl.IsGasModel = value;
    		}
		}
		
		[UnitMeasurement("Jones_Liquid_Coeff_A")]
		[Description("Liquid Coefficient A")]
		[Sensitivity("la","JONES")]
		[SensitivityResourceKey("SV_Liquid_Coefficient_A")]
		public double LiquidCoefficientA
		{
			get { return Impl.LiquidCoefficientA; }
			set
    		{
    			Util.WriteAccess(this);
    			Impl.LiquidCoefficientA = value;
    		}
		}
		
		[UnitMeasurement("Jones_Liquid_Coeff_B")]
		[Description("Liquid Coefficient B")]
		[Sensitivity("lb","JONES")]
		[SensitivityResourceKey("SV_Liquid_Coefficient_B")]
		public double LiquidCoefficientB
		{
			get { return Impl.LiquidCoefficientB; }
			set
    		{
    			Util.WriteAccess(this);
    			Impl.LiquidCoefficientB = value;
    		}
		}
		
        /// <summary>
        /// Gets the value from the host's ToFacade when it is given null.
        /// </summary>
        public virtual JonesCompletionModel NullObject { get { return FacadeAccessor.Host.Admin.ToFacade<JonesCompletionModel>(null); } }
        public static bool operator !=(JonesCompletionModel jonesCompletionModel1, JonesCompletionModel jonesCompletionModel2){return !(jonesCompletionModel1 == jonesCompletionModel2);}
        /// <summary>
        /// Equality is delegated to OperatorEqualEqualHelper, and != is defined as its negation.
        /// </summary>
        public static bool operator ==(JonesCompletionModel jonesCompletionModel1, JonesCompletionModel jonesCompletionModel2) { return OdtDomainObjectBase.OperatorEqualEqualHelper(jonesCompletionModel1, jonesCompletionModel2); }
        
		// Class to be used to create a new JonesCompletionModel domain obj4ect
		[ExcludeFromCodeCoverage]
		public class JonesCompletionModelCreateArgs : ICreateArgs
		{
			string m_Name;
			public string name
			{
				get
				{
					return m_Name;
				}
				set
				{
					m_Name = value;
				}
			}
		}
		
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			// IDictionary.Add throws if the key already exists, which is why DurableId is added
			// only when it is not yet present.
			dict.Add(nameof(GasCoefficientA), me =>(me as JonesCompletionModel).GasCoefficientA);
			dict.Add(nameof(GasCoefficientB), me =>(me as JonesCompletionModel).GasCoefficientB);
			dict.Add(nameof(IsGasModel), me =>(me as JonesCompletionModel).IsGasModel);
			dict.Add(nameof(LiquidCoefficientA), me =>(me as JonesCompletionModel).LiquidCoefficientA);
			dict.Add(nameof(LiquidCoefficientB), me =>(me as JonesCompletionModel).LiquidCoefficientB);
			if (!dict.ContainsKey("DurableId"))
			{
			    dict.Add("DurableId", me =>((OdtDomainObjectBase)(me as JonesCompletionModel)).DurableId);
			}
		
			// The base class runs after these entries are added, so it sees them already in the
			// table.
			base.GetAttributeValue(dict);
		}
		
		protected override void OnUncache()
		{
			base.OnUncache();
		}
		
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			// The indexer overwrites existing entries, and base runs afterwards, so any entry it
			// sets under the same key replaces these. The casts unbox, so the value must be a
			// boxed double or bool of exactly that type.
			dict[nameof(GasCoefficientA)] = (me, value) =>(me as JonesCompletionModel).GasCoefficientA = (double) value;
			dict[nameof(GasCoefficientB)] = (me, value) =>(me as JonesCompletionModel).GasCoefficientB = (double) value;
			dict[nameof(IsGasModel)] = (me, value) =>(me as JonesCompletionModel).IsGasModel = (bool) value;
			dict[nameof(LiquidCoefficientA)] = (me, value) =>(me as JonesCompletionModel).LiquidCoefficientA = (double) value;
			dict[nameof(LiquidCoefficientB)] = (me, value) =>(me as JonesCompletionModel).LiquidCoefficientB = (double) value;
		
			base.SetAttributeValue(dict);
		}
		
		public override bool Equals(object o)
		{
			var otherInst = o as JonesCompletionModel;
			// A non-null object of another type is unequal. A null argument still goes through ==,
			// so the helper decides how it compares with this instance.
			if (o != null && otherInst is null) return false;
			return this == otherInst;
		}
		public override int GetHashCode()
		{
			// Hashes on DurableId, which matches Equals only insofar as the equality helper
			// compares by that identity.
			return DurableId.GetHashCode();
		}
        #endregion
    }
}
