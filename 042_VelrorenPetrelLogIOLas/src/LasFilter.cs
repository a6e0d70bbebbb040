using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Petrel.Log.IO.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
  /// <summary>
  /// Class that is used for filtering when reading LAS files.
  /// </summary>
  public sealed class LasFilter : Filter
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LasFilter"/> class.
    /// </summary>
    public LasFilter()
    {
      // Starts as an empty, modifiable collection so callers can add channel filters directly; the
      // public setter can still replace it, so readers should not assume this instance persists.
      ChannelFilters = new Collection<string>();
    }

    /// <summary>
    /// Gets or sets filter for selecting channels when reading only individual channels.
    /// </summary>
    /// <value>The filter for selecting channels.</value>
    public ICollection<string> ChannelFilters { get; set; }
  }
}
