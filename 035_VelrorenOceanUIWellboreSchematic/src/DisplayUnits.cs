using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// Contains the units for standard quantities which can be displayed in the  WellboreView.
	/// </summary>
	public class DisplayUnits
	{
		/// <summary>
		/// Each unit is subscribed to while assigned, so edits to its fields reach this object's
		/// listeners.
		/// </summary>
		DisplayUnit depth, diameter, massOverLength;
		internal event EventHandler<PropertyChangedEventArgs> PropertyChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="Velroren.Ocean.UI.WellboreSchematic.DisplayUnits"/> class.
		/// </summary>
		/// <remarks>
		/// The default conversion factors are:<br />
		/// Depth: 1 to 1<br />
		/// Diameter: 1 to 1<br />
		/// MassOverLength: 1 to 1
		/// </remarks>
		public DisplayUnits()
		{
			// Depth shows 0 decimals, diameter 3 and mass over length 2, all with factor 1.
			Depth = new DisplayUnit(WellboreResourceManager.GetInstance().GetString("UnitSymbolDepth"), 1, 0);
			Diameter = new DisplayUnit(WellboreResourceManager.GetInstance().GetString("UnitSymbolDiameter"), 1, 3);
			MassOverLength = new DisplayUnit(WellboreResourceManager.GetInstance().GetString("UnitSymbolMassOverLength"), 1, 2);
		}
		
		/// <summary>
		/// Gets or sets the display unit for depth.
		/// </summary>
		/// <value>The depth unit.</value>
		public DisplayUnit Depth
		{
			get { return depth; }
			set
			{
				SetDisplayUnit(ref depth, value, "Depth");
			}
		}

		/// <summary>
		/// Gets or sets the display unit for diameter.
		/// </summary>
		/// <value>The diameter unit.</value>
		public DisplayUnit Diameter
		{
			get { return diameter; }
			set
			{
				SetDisplayUnit(ref diameter, value, "Diameter");
			}
		}

		/// <summary>
		/// Gets or sets the display unit for mass over length.
		/// </summary>
		/// <value>The mass over length unit.</value>
		public DisplayUnit MassOverLength
		{
			get { return massOverLength; }
			set
			{
				SetDisplayUnit(ref massOverLength, value, "MassOverLength");
			}
		}

		/// <summary>
		/// Detaches from the old unit before attaching to the new one, so a replaced unit stops
		/// raising events here. A null value is allowed and leaves nothing attached.
		/// </summary>
		private void SetDisplayUnit(ref DisplayUnit displayUnit, DisplayUnit value, string name)
		{
			if (displayUnit != null)
				displayUnit.PropertyChanged -= displayUnit_PropertyChanged;

			displayUnit = value;

			if (displayUnit != null)
				displayUnit.PropertyChanged += displayUnit_PropertyChanged;
			// Raised even when the same instance is assigned again.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name, Wellbore.PropertyChangedEvent, this));

		}

		/// <summary>
		/// Passes the unit's own event args on unchanged, so the property name is the unit's, such
		/// as "Symbol", not "Depth".
		/// </summary>
		void displayUnit_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (PropertyChanged == null)
				return;
			PropertyChanged(this, e);
		}
	}
}
