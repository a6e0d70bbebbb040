namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
	#region Using Directives

	using System;

	#endregion Using Directives

	/// <summary>
	/// Interface for accessing a result of engine run
	/// </summary>
	/// <remarks>
	/// Represents a result where the values are stored in a List
	/// </remarks>
	public interface IResultVector
	{
		#region Properties

		/// <summary>
		/// Gets the name of the variable.
		/// </summary>
		/// <value>The name of the variable.</value>
		string Name { get; }

		/// <summary>
		/// Gets the values as an array of doubles.
		/// </summary>
		/// <value>The values.</value>
		double[] DoubleValues { get; }

		/// <summary>
		/// Gets the values as an array of strings.
		/// </summary>
		/// <value>The string values.</value>
		string[] StringValues { get; }

		/// <summary>
		/// Gets the values as an array of Booleans.
		/// </summary>
		/// <value>The string values.</value>
		bool[] BooleanValues { get; }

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
		/// 	<c>true</c> if this instance is boolean; otherwise, <c>false</c>.
		/// </value>
		bool IsBoolean { get; }

		#endregion
	}
}
