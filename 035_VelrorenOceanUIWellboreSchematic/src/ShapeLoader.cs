namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System.Windows;

    /// <summary>
    /// Load shapes delegate signature.
    /// </summary>
    /// <param name="stencil">The stencil.</param>
    /// <param name="shape">The shape.</param>
    /// <param name="view">The view.</param>
    /// <returns>Filled visio shape</returns>
	public delegate Shape ShapeLoader(string stencil, string shape, WellboreItemView view);
}
