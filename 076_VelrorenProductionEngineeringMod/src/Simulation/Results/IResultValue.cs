namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	#region Using Directives

	using System;

	#endregion Using Directives

	/// <summary>
	/// A single named engine result value. Read DoubleValue only when IsDouble is true and
	/// BooleanValue only when IsBoolean is true; otherwise use StringValue.
	/// </summary>
	public interface IResultValue
	{
		#region Properties

		/// <summary>
		/// Gets the name of the variable.
		/// </summary>
		/// <value>The name of the variable.</value>
		string Name { get; }

		/// <summary>
		/// Gets the value as a double.
		/// </summary>
		/// <value>The value.</value>
		double DoubleValue { get; }

		/// <summary>
		/// Gets the value as a bool
		/// </summary>
		/// <value>The value.</value>
		bool BooleanValue { get; }

		/// <summary>
		/// Gets the value as a string.
		/// </summary>
		/// <value>The value.</value>
		string StringValue { get; }

		/// <summary>
		/// Gets the measurement.
		/// </summary>
		/// <value>The measurement.</value>
		string Measurement { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is double.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is double; otherwise, <c>false</c>.
		/// </value>
		bool IsDouble { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is Boolean.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is Boolean; otherwise, <c>false</c>.
		/// </value>
		bool IsBoolean { get; }

		#endregion
	}
}
