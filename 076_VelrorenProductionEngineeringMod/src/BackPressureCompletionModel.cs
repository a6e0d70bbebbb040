using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverage]
	public partial class BackPressureCompletionModel : CompletionModel, IBackPressureConversion, IBackPressureCompletionModel
	{
		/// <inheritdoc />
		public double GetBackPressureConstantInFieldUnit()
		{
			return EngineHelper.GetBackPressureConstantFromSiToFieldUnit(ConstantC, SlopeN);
		}

		/// <summary>
		/// Return true if it is completion model for gas completion.
		/// </summary>
		public override bool IsGasCompletion
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the main code, as seen in the sensitivity manager GUI.
		/// </summary>
		/// <returns>Main code.</returns>
		public override string GetMainCode()
		{
			return "BACKPRES";
		}

		/// <summary>
		/// Gets flag which indicates whether test data are used or not in calculations of IPR terms.
		/// </summary>
		public override bool CanUseTestDataForIPRCalculation
		{
			get { return true; }
		}

		/// <summary>
		/// Calculates the terms C and n.
		/// </summary>
		protected override void Calculate()
		{
			if (!IsGasCompletion) return;

			var previousSlopeN = SlopeN;
			var previousConstantC = ConstantC;
			SlopeN = Double.NaN;
			ConstantC = Double.NaN;

			var pressure = GetFormationPressure();
			if (FluidLink.CompletionTestType == CompletionTestType.Flowing
				&& pressure < 0)
			{
				return;
			}

			var list = FluidLink.TestData.Where(x => x.IsDefined(IsGasCompletion, FluidLink, pressure, true)).ToList();
			if (list.Count == 1)
			{
				// the one-point routine works from the terms the model held before the reset
				SlopeN = previousSlopeN;
				ConstantC = previousConstantC;
				WellTestOnePointProccess(pressure, list[0]);
			}
			else if (list.Count > 1)
			{
				var convertedPoints = TransformTestDataToXYPoints(list, pressure);

				if (FitStraightLine(convertedPoints, out var slope, out var intercept))
				{
					if (slope < 1)
					{
						slope = 1;
						FitIntercept(convertedPoints, slope, out intercept);
					}
					else if (slope > 2)
					{
						slope = 2;
						FitIntercept(convertedPoints, slope, out intercept);
					}
				}

				// if the slope is zero, the values stay undefined
				if (slope != 0)
				{
					// log(C) = -b/a
					var interceptN = -1 * (intercept / slope);

					// C = 10^log(C), n = 1/a
					var interceptC = Math.Pow(10, interceptN);
					var oneDivSlope = 1 / slope;

					SlopeN = oneDivSlope;
					ConstantC = interceptC;

				}
			}
		}

		public override (string, bool) GetPropertyKeyFromSubCode(string subCode)
		{
			switch (subCode)
			{
				case StringKeyNames.ModelNSlope_Gas:
					return (StringKeyNames.ModelNSlope_Gas, false);
				case StringKeyNames.ModelC_Gas:
					return (StringKeyNames.ModelC_Gas, false);
			}

			// Should not go to here
			return (string.Empty, false);
		}


		/// <summary>
		/// Get the actual property name for the constant and slope.
		/// </summary>
		/// <param name="subCode">A sub code that match the character in ChorenName
		/// before the first appearance of '&'.</param>
		/// <returns>The updated prop key and name for the subCode.</returns>
		public override string GetPropertyName(string subCode)
		{
			switch (subCode)
			{
				case StringKeyNames.ModelNSlope_Gas:
					return nameof(SlopeN);
				case StringKeyNames.ModelC_Gas:
					return nameof(ConstantC);
			}

			// Should not go to here
			return null;
		}


		private void WellTestOnePointProccess(double pressure, CompletionTestPoint testPoint)
		{
			if (double.IsNaN(SlopeN) && double.IsNaN(ConstantC))
			{
				//At this stage there is no previous data to use.
				return;
			}

			var gasFlowRate = testPoint.GasFlowRate;
			var bhfp = testPoint.BottomHoleFlowingPressure;
			var reservoirP = testPoint.GetEffectiveReservoirPressure(FluidLink, pressure);

			// we know n and we are using the same n to calculate C
			if (double.IsNaN(ConstantC))
			{
				ConstantC = gasFlowRate / Math.Pow(Math.Pow(reservoirP, 2) - Math.Pow(bhfp, 2), SlopeN);
			}
			// when n is not set but C is set
			else if (double.IsNaN(SlopeN))
			{
				// use the C in current model definition to keep the constant C as consistent as possible
				var currentConstantC = ConstantC;
				var currentSlopeN = Math.Log10(gasFlowRate / currentConstantC) / Math.Log10(Math.Pow(reservoirP, 2) - Math.Pow(bhfp, 2));
				if (currentSlopeN > 1) { currentSlopeN = 1; }
				
				SlopeN = currentSlopeN;
			}
		}


		#region BEGIN AUTO-GENERATED CODE

#pragma warning disable 1591

		#region ODT Implementation object access

		internal BackPressureCompletionModel(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
			: base(accessor, domainObjectImpl)
		{
		}

		#endregion ODT Implementation object access

		#region ODT Naked Constructor

		internal BackPressureCompletionModel(IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl)
		{
		}

		#endregion ODT Naked Constructor

		#region ODT Helper indirect/index variable
		private IImplBackPressureCompletionModel Implementation { get { return (IImplBackPressureCompletionModel)base.Implementation; } }
		#endregion ODT Helper indirect/index variable

		#region ODT Interface support

		public static Type InterfaceType
		{
			get { return typeof(IImplBackPressureCompletionModel); }
		}

		#endregion ODT Interface support

		#region ODT CreateArgs class

		/// <summary>
		/// Wrapper for arguments to Create function.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public class BackPressureCompletionModelCreateArgs : ICreateArgs
		{
			// non-optional fields
			private String m_Name;

			public string name // required
			{
				get { return m_Name; }
				set { m_Name = value; }
			}
		}

		#endregion ODT CreateArgs class

		// properties:
		#region MAV Constant C
		[UnitMeasurement("BackPressureEquation")]
		[Description("Constant C")]
		[Sensitivity("c", "BACKPRES")]
		[SensitivityResourceKey("SV_Constant_C")]
		public Double ConstantC
		{
			get
			{
				return Implementation.ConstantC;
			}
			set
			{
				Util.WriteAccess(this);
				Implementation.ConstantC = value;
			}
		}
		#endregion MAV Constant C


		#region ODT Null Object retrieval
		public virtual BackPressureCompletionModel NullObject
		{
			get
			{
				return FacadeAccessor.Host.Admin.ToFacade<BackPressureCompletionModel>((IDomainObjectImpl)null);
			}
		}
		#endregion ODT Null Object retrieval


		#region MAV Slope n
		[Description("Slope n")]
		[Sensitivity("n", "BACKPRES")]
		[SensitivityResourceKey("SV_Slope_n")]
		public Double SlopeN
		{
			get
			{
				return Implementation.SlopeN;
			}
			set
			{
				Util.WriteAccess(this);
				Implementation.SlopeN = value;
			}
		}
		#endregion MAV Slope n

		#region ODT GetAttributeValue support
		// IDictionary-based optimized variant of GetAttributeValue
		protected override void GetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Getter> dict)
		{
			dict.Add(nameof(ConstantC), delegate(object me) { return (object)((BackPressureCompletionModel)me).ConstantC; });
			dict.Add(nameof(SlopeN), delegate(object me) { return (object)((BackPressureCompletionModel)me).SlopeN; });
			if (!dict.ContainsKey("DurableId"))
			{
				dict.Add("DurableId", delegate(object me) { return ((OdtDomainObjectBase)me).DurableId; });
			}
			base.GetAttributeValue(dict);
		}
		#endregion ODT GetAttributeValue support

		#region ODT Custom constructor callback

		protected override void OnUncache()
		{
			base.OnUncache();
		}

		#endregion ODT Custom constructor callback

		#region ODT SetAttributeValue support
		// IDictionary-based optimized variant of SetAttributeValue
		protected override void SetAttributeValue(System.Collections.Generic.IDictionary<string, OdtDictionaryBase.Setter> dict)
		{
			dict[nameof(ConstantC)] = delegate(object me, object value) { ((BackPressureCompletionModel)me).ConstantC = (double)value; };
			dict[nameof(SlopeN)] = delegate(object me, object value) { ((BackPressureCompletionModel)me).SlopeN = (double)value; };
			base.SetAttributeValue(dict);
		}
		#endregion ODT SetAttributeValue support

		#region ODT Equality methods
		public override Boolean Equals(Object o)
		{
			BackPressureCompletionModel oc = o as BackPressureCompletionModel;
			return o == null || oc != null ? this == oc : false;
		}

		public override int GetHashCode()
		{
			return DurableId.GetHashCode();
		}

		public static bool operator !=(BackPressureCompletionModel backPressureCompletionModel1, BackPressureCompletionModel backPressureCompletionModel2)
		{
			return !(backPressureCompletionModel1 == backPressureCompletionModel2);
		}

		public static bool operator ==(BackPressureCompletionModel backPressureCompletionModel1, BackPressureCompletionModel backPressureCompletionModel2)
		{
			return OdtDomainObjectBase.OperatorEqualEqualHelper<BackPressureCompletionModel>(backPressureCompletionModel1, backPressureCompletionModel2);
		}
		#endregion ODT Equality methods

#pragma warning restore 1591

		#endregion END AUTO-GENERATED CODE
	}
}
