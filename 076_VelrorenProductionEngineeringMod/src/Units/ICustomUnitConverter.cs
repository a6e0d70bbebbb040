namespace Velroren.Production.Engineering.Model.StandardDomain.Units
{
	/// <summary>
	/// Interface for a custom unit converter.
	/// </summary>
	public interface ICustomUnitConverter
	{
		#region Properties

		/// <summary>
		/// Gets or sets the display symbol to be used.
		/// </summary>
		string DisplaySymbol { get; set; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Gets all of the possible symbols supported by the converter.
		/// </summary>
		/// <returns>list of supported symbols</returns>
		System.Collections.Generic.IList<string> GetSymbols();

		#endregion Methods
		/// <summary>
		/// 	Gets or sets a Boolean indicating whether the current string value has a symbol
		/// 	on the end or not.
		/// </summary>
		bool ValueHasSymbol { get; set; }

		#region Properties

		/// <summary>
		/// 	Gets the default display unit's symbol.
		/// </summary>
		string DefaultDisplaySymbol { get; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// converts the specified symbol to it's value in SI units.
		/// </summary>
		/// <param name="val">The value that needs to be converted back to SI</param>
		/// <param name="symbol">the chosen symbol to convert from</param>
		/// <returns>returns the specified value, converted back to it's SI value</returns>
		double ConvertToSI(double val, string symbol);

		#endregion Methods
	}
}
