using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class FlowControlValve</summary>
	public partial interface IImplFlowControlValve: IImplEquipment, IEquatable<IImplFlowControlValve>
	{
		/// <summary>Interface implementation for CalculateCriticalPressureRatio</summary>
				[DefaultValue(false)]
		 bool CalculateCriticalPressureRatio
		{
			// Default false, so the entered CriticalPressureRatio is the one in use.
			get;
			set;
		}

		/// <summary>Interface implementation for CriticalPressureRatio</summary>
				[DefaultValue(double.NaN)]
		 double CriticalPressureRatio
		{
			get;
			set;
		}

		/// <summary>Interface implementation for EquivalentChokeArea</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Small_Area")]		 double EquivalentChokeArea
		{
			// Small_Area unit; EquivalentChokeArea is also the default GenericValveOption.
			get;
			set;
		}

		/// <summary>Interface implementation for GasFlowCoefficient</summary>
				[DefaultValue(double.NaN)]
		 double GasFlowCoefficient
		{
			get;
			set;
		}

		/// <summary>Interface implementation for GenericValveOption</summary>
				[DefaultValue(GenericValveOptions.EquivalentChokeArea)]
		 GenericValveOptions GenericValveOption
		{
			get;
			set;
		}

		/// <summary>Interface implementation for IsGeneric</summary>
				[DefaultValue(false)]
		 bool IsGeneric
		{
			// Default false.
			get;
			set;
		}

		/// <summary>Interface implementation for LiquidFlowCoefficient</summary>
				[DefaultValue(double.NaN)]
		 double LiquidFlowCoefficient
		{
			get;
			set;
		}

		/// <summary>Interface implementation for MaxFlowRateType</summary>
				[DefaultValue(MaximumFcvFlowRateType.LiquidFlowRate)]
		 MaximumFcvFlowRateType MaxFlowRateType
		{
			// Default LiquidFlowRate; each of the four limit fields below carries its own unit
			// (gas, liquid, mass, water).
			get;
			set;
		}

		/// <summary>Interface implementation for MaxGasFlowThroughValve</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Gas_Flowrate")]		 double MaxGasFlowThroughValve
		{
			get;
			set;
		}

		/// <summary>Interface implementation for MaxLiquidFlowThroughValve</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Liquid_Flowrate")]		 double MaxLiquidFlowThroughValve
		{
			get;
			set;
		}

		/// <summary>Interface implementation for MaxMassFlowThroughValve</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Mass_Flowrate")]		 double MaxMassFlowThroughValve
		{
			get;
			set;
		}

		/// <summary>Interface implementation for MaxWaterFlowThroughValve</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Liquid_Flowrate")]		 double MaxWaterFlowThroughValve
		{
			get;
			set;
		}

		/// <summary>Interface implementation for NumberOfPorts</summary>
				[DefaultValue(int.MinValue)]
		 int NumberOfPorts
		{
			// int.MinValue marks an unset port count.
			get;
			set;
		}

		/// <summary>Interface implementation for PortDiameter</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Inside_Diameter")]		 double PortDiameter
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PressureDropRatio</summary>
				[DefaultValue(double.NaN)]
		 double PressureDropRatio
		{
			get;
			set;
		}

		/// <summary>Interface implementation for SubCriticalEquation</summary>
				[DefaultValue(FCValveSubCriticalCorrelation.Mechanistic)]
		 FCValveSubCriticalCorrelation SubCriticalEquation
		{
			// Default is FCValveSubCriticalCorrelation.Mechanistic.
			get;
			set;
		}

		/// <summary>Interface implementation for ValveCatalogData</summary>
			
		 IImplValveCatalogData ValveCatalogData
		{
			// Reference that may be null until valve catalogue data is assigned.
			get;
			set;
		}
	} //IImplFlowControlValve
} //end of root namespace
