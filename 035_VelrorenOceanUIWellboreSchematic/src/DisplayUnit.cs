using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// Represents how an value in the Wellbore model is displayed in the WellboreView.
	/// </summary>
	/// <remarks>
	/// Conversion when <see cref="DisplayUnit"/> is used in WellboreView:
	/// <c>DisplayedValue = ConversionFactor * ModelValue</c>.
	/// </remarks>
	public class DisplayUnit
	{
		/// <summary>
		/// Format template placed after the number; it is concatenated into a composite format
		/// string, so braces in it are read as format items.
		/// </summary>
		string symbol;
		double conversionFactor;
		int decimals;
		internal event EventHandler<PropertyChangedEventArgs> PropertyChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="Velroren.Ocean.UI.WellboreSchematic.DisplayUnit"/> class.
		/// </summary>
		/// <param name="symbol">The format string that is expected in <see cref="System.String.Format(System.IFormattable)"/>.</param>
		/// <param name="conversionFactor">The factor to convert from the model value to the displayed value.</param>
		/// <param name="decimals">The number of decimals that is to be displayed.</param>
		public DisplayUnit(string symbol, double conversionFactor, int decimals)
		{
			// No range checks here: a negative decimals count fails only when ToString(double)
			// builds the format.
			this.symbol = symbol;
			this.conversionFactor = conversionFactor;
			this.decimals = decimals;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Velroren.Ocean.UI.WellboreSchematic.DisplayUnit"/> class.
		/// </summary>
		public DisplayUnit()
		{
			// Empty symbol and factor 1 show the model value unchanged; decimals stays 0, so
			// values print as whole numbers.
			this.symbol = "";
			this.conversionFactor = 1;
		}

		/// <summary>
		/// Gets or sets the format string that is expected in <see cref="System.String.Format(System.IFormattable)"/>.
		/// </summary>
		/// <value>The symbol.</value>
		public string Symbol
		{
			get { return this.symbol; }
			set
			{
				// Equal values return early so listeners are notified only on a real change.
				if (this.symbol == value)
					return;
				this.symbol = value;
				this.OnPropertyChanged("Symbol");
			}
		}

		/// <summary>
		/// Gets or sets the factor to convert from the model value to the displayed value.
		/// </summary>
		/// <value>The conversion factor.</value>
		public double ConversionFactor
		{
			get { return this.conversionFactor; }
			set
			{
				// Exact double comparison: a factor that differs by rounding noise still raises a
				// change.
				if (this.conversionFactor == value)
					return;
				this.conversionFactor = value;
				this.OnPropertyChanged("ConversionFactor");
			}
		}


		/// <summary>
		/// Gets or sets the number of decimals that is to be displayed.
		/// </summary>
		/// <value>The decimals.</value>
		public int Decimals
		{
			get { return this.decimals; }
			set
			{
				if (this.decimals == value)
					return;
				this.decimals = value;
				this.OnPropertyChanged("Decimals");
			}
		}

		/// <summary>
		/// Converts the given value to a culture specific string representation.
		/// </summary>
		/// <param name="value">The numeric value to convert.</param>
		/// <returns>A localized string representation of the given value.</returns>
		public string ToString(double value)
		{
			// Example: decimals 2, symbol "m", factor 3.28084 and value 10 give "32.81 m".
			// Decimals is spliced into "F{n}", and number formatting follows the current culture.
			return string.Format("{0:F" + this.Decimals.ToString() + "}" + " " + this.Symbol, value * this.ConversionFactor);
		}

		#region property specific helpers
		/// <summary>
		/// Raised only when someone has subscribed; DisplayUnits relays these to its own listeners.
		/// </summary>
		void OnPropertyChanged(string name)
		{
			if (PropertyChanged == null)
				return;
			PropertyChanged(this, new PropertyChangedEventArgs(name, Wellbore.PropertyChangedEvent, this));
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object, the symbol.
		/// </returns>
		public override string ToString()
		{
			// Returns only the symbol, so a unit shows as its symbol wherever it is bound as text.
			return Symbol;
		}
		#endregion
	}
}
