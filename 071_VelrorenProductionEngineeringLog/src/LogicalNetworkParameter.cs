/*
 * Lists the logical network view settings and actions, each tagged with a ParameterValue attribute
 * that gives a display name, a string value matching the member name, and a value kind.
 */
using Velroren.Production.Engineering.Common.Ribbon.Commands;

namespace Velroren.Production.Engineering.LogicalNetwork
{
	/// <summary>
	/// Values are explicit, so the number, not the declaration order, identifies each member.
	/// </summary>
	internal enum LogicalNetworkParameter
	{
		/// <summary>
		/// StringValue members carry a text setting, Bool members a toggle, and None members no
		/// value at all.
		/// </summary>
		[ParameterValue(DisplayName = "Grid Size", NameType = ParameterNameType.Description, Value = "GridSize", ValueType = ParameterValueType.StringValue)]
		GridSize = 0,
		[ParameterValue(DisplayName = "Grid Style", NameType = ParameterNameType.Description, Value = "GridStyle", ValueType = ParameterValueType.StringValue)]
		GridStyle = 1,
		[ParameterValue(DisplayName = "Show Node Labels", NameType = ParameterNameType.Description, Value = "ShowNodeLabels", ValueType = ParameterValueType.Bool)]
		ShowNodeLabels = 2,
		[ParameterValue(DisplayName = "Show Link Labels", NameType = ParameterNameType.Description, Value = "ShowLinkLabels", ValueType = ParameterValueType.Bool)]
		ShowLinkLabels = 3,
		[ParameterValue(DisplayName = "Show Profile Directions", NameType = ParameterNameType.Description, Value = "ShowProfileDirections", ValueType = ParameterValueType.Bool)]
		ShowProfileDirections = 4,
		[ParameterValue(DisplayName = "Show Overview", NameType = ParameterNameType.Description, Value = "ShowOverview", ValueType = ParameterValueType.Bool)]
		ShowOverview = 5,
		[ParameterValue(DisplayName = "Print Network", NameType = ParameterNameType.Description, Value = "PrintNetwork", ValueType = ParameterValueType.None)]
		PrintNetwork = 6,
		/// <summary>
		/// IconSizeIncrease is 8 even though it is declared before IconSizeDecrease, which is 7;
		/// anything stored by number depends on these values, not on their position.
		/// </summary>
		[ParameterValue(DisplayName = "Increase Icon Size", NameType = ParameterNameType.Description, Value = "IconSizeIncrease", ValueType = ParameterValueType.None)]
		IconSizeIncrease = 8,
		[ParameterValue(DisplayName = "Decrease Icon Size", NameType = ParameterNameType.Description, Value = "IconSizeDecrease", ValueType = ParameterValueType.None)]
		IconSizeDecrease = 7,
		[ParameterValue(DisplayName = "Reset Icon Size", NameType = ParameterNameType.Description, Value = "IconSizeReset", ValueType = ParameterValueType.None)]
		IconSizeReset = 9,
		/// <summary>
		/// The only member restricted to a fixed list of valid values; the list order is the order
		/// given here.
		/// </summary>
		[ParameterValue(DisplayName = "Icon Size", NameType = ParameterNameType.Description, Value = "IconSize", ValueType = ParameterValueType.ValidValuesList,
			ValidValues = new[] { "Normal", "250 %", "200 %", "150 %", "75 %" })]
		IconSize = 10,
		[ParameterValue(DisplayName = "Rescale To GIS", NameType = ParameterNameType.Description, Value = "RescaleToGIS", ValueType = ParameterValueType.None)]
		RescaleToGIS = 11,
	}
}
