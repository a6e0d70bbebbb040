using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// defines a production log data item
	/// </summary>
	public interface IProductionLogData
	{	
		/// <summary>
		/// the date for which the production log data is applicable
		/// </summary>
		System.DateTime Date { get; set; }
		
		/// <summary>
		/// numeric value for the measurement
		/// </summary>
		double DoubleValue { get; set; }
		
		/// <summary>
		/// the property for which the measurement value is relevant
		/// </summary>
		string Measurement { get; set; }
	
		/// <summary>
		/// the property path in the object model
		/// </summary>
		string PropertyPath { get; set; }

		/// <summary>
		/// text value for the measurement
		/// </summary>
		string StringValue { get; set; }
	}
}
