using System;

namespace Velroren.Ocean.UI.WellboreSchematic
{
  /// <summary>
  /// Event arguments for the TubularAdded event.
  /// </summary>
  public class WellboreTubularAddedEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="WellboreTubularAddedEventArgs"/> class.
    /// </summary>
    /// <param name="newString">The new tubular string that was added.</param>
    public WellboreTubularAddedEventArgs(TubularString newString)
    {
      // Null is rejected here, so handlers can rely on TubularString being set.
      if (newString == null)
      {
        throw new ArgumentNullException("newString");
      }

      this.TubularString = newString;
    }

    /// <summary>
    /// Gets the tubular string that was added.
    /// </summary>
    public TubularString TubularString { get; private set; }
  }
}
