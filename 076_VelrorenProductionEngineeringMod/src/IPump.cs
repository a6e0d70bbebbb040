/*
 * Describes a pump's settings: its catalog data, efficiency, power, pressure, pressure
 * differential and pressure ratio, plus a UseCurves flag.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IPump
	{
		BaseCatalogPumpData CatalogData { get; set;}

		double Efficiency { get; set;}
		
		double Power { get; set;}
		
		double Pressure { get; set;}
		
		double PressureDifferential { get; set;}
		
		double PressureRatio { get; set;}
		
		bool UseCurves { get; set;}
	}
}
