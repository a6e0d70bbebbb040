/*
 * Defines a numeric range by a start value, an end value and a step. A RangeType value tags the
 * kind of range.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IRange
	{
		double EndValue { get; set; }
				
		RangeType RangeType { get; set; }
		
		double StartValue { get; set; }
		
		double Step { get; set; }
	}
}
